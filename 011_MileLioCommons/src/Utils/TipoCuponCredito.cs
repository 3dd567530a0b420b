/*
 * ONLINE is 0, OFFLINE 1, MANUAL 2, SISTEMA_EXTERNO 3 and Credito 4. ExternoManual and Manual both
 * equal MANUAL.
 */
namespace MileLio.Commons.Utils
{
    public enum TipoCuponCredito
    {
        ONLINE,
        OFFLINE,
        MANUAL,
        SISTEMA_EXTERNO,
        Credito = 4,
        ExternoManual = MANUAL,
        Externo = SISTEMA_EXTERNO,
        Manual = MANUAL,
    }
}
