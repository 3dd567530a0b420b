/*
 * RETAIL is 0, MAYORISTA 1, then distinct explicit values from Contado at 2 to Compra at 7.
 */
namespace MileLio.Commons.Utils
{
    public enum TipoFactura
    {
        RETAIL,
        MAYORISTA,
        Contado = 2,
        Credito = 3,
        A_Pedido = 4,
        Normal = 5,
        CreditoConFactura = 6,
        Compra = 7,
    }
}
