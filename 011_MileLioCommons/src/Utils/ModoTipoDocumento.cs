/*
 * PREIMPRESO to CFE_EXPO_CONTINGENCIA are 0 to 6, followed by explicit values 7 to 23. Digital,
 * FACP and NCP equal CFE (3), and FACPCON and NCPCON equal CFE_CONTINGENCIA (5). Pedidos (23)
 * comes after the Manual and Fiscal aliases but is a new value.
 */
namespace MileLio.Commons.Utils
{
    public enum ModoTipoDocumento
    {
        PREIMPRESO,
        FISCAL,
        MANUAL,
        CFE,
        CFE_EXPO,
        CFE_CONTINGENCIA,
        CFE_EXPO_CONTINGENCIA,
        Remito = 7,
        ExpoRemitoRepo = 8,
        ExpoRemito = 9,
        Legal = 10,
        Expo = 11,
        Normal = 12,
        Exportacion = 13,
        Ticket = 14,
        ConstanciaEConocimientoEmbarqueEnExpo = 15,
        FacturaDeExportacionElectronica = 16,
        NINGUNO = 17,
        ManualContingencia = 18,
        Contingencia = 19,
        Movimientos = 20,
        Interno = 21,
        CF_Manual = 22,
        Manual = MANUAL,
        Fiscal = FISCAL,
        Pedidos = 23,
        Digital = CFE,
        FACP = CFE,
        NCP = CFE,
        FACPCON = CFE_CONTINGENCIA,
        NCPCON = CFE_CONTINGENCIA,
    }
}
