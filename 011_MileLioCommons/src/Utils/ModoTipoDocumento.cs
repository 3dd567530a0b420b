namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Document mode. The value is stored, so keep the member order.
    /// </summary>
    public enum ModoTipoDocumento
    {
        PREIMPRESO,
        FISCAL,
        MANUAL,
        CFE,
        CFE_EXPO,
        CFE_CONTINGENCIA,
        CFE_EXPO_CONTINGENCIA
    }
}
