/*
 * CARTERA to COBRADO are 0 to 3, FACTURADO is 4 and Pendiente 5. Emitido and SinUsar both equal
 * CARTERA.
 */
namespace MileLio.Commons.Utils
{
    public enum EstadoChequeEmitido
    {
        CARTERA,
        DEPOSITADO,
        CUSTODIA,
        COBRADO,
        FACTURADO = 4,
        Pendiente = 5,
        Emitido = CARTERA,
        Entregado = COBRADO,
        SinUsar = CARTERA,
    }
}
