namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Where a notification kind is shown: SERVER kinds in every application, CLIENT kinds in the
    /// back office only (the cash and stock audits), WIN_CONTROLPRECIOS kinds in the price control
    /// application only.
    /// </summary>
    public static class TipoNotificacionHelper
    {
        public enum TipoNotificacionDestinoType
        {
            SERVER,
            CLIENT,
            WIN_CONTROLPRECIOS
        }

        public static TipoNotificacionDestinoType GetNotificationType(TipoNotificacion tipo)
        {
            switch (tipo)
            {
                case TipoNotificacion.DIF_APERTURA_CIERRE_CAJA:
                case TipoNotificacion.AUDITORIA_HOLD:
                    return TipoNotificacionDestinoType.CLIENT;
                default:
                    return TipoNotificacionDestinoType.SERVER;
            }
        }
    }
}
