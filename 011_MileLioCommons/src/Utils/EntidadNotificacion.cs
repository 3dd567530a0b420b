/*
 * MANUAL to ARQUEO_CAJA are 0 to 3. Ninguna (4) and NINGUNA (6) are distinct values, while
 * DOCUMENTO and ARQUEOCAJA are aliases.
 */
namespace MileLio.Commons.Utils
{
    public enum EntidadNotificacion
    {
        MANUAL,
        PEDIDO,
        REMITO,
        ARQUEO_CAJA,
        Ninguna = 4,
        Documento = 5,
        NINGUNA = 6,
        DOCUMENTO = Documento,
        ARQUEOCAJA = ARQUEO_CAJA,
    }
}
