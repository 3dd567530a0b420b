namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Remito state. The value is stored, so keep the member order.
    /// </summary>
    public enum EstadoRemito
    {
        NUEVO,
        CONFIRMADO,
        SURTIDO,
        ENVIADO,
        RECEPCIONADO_SIN_DIF,
        RECEPCIONADO_CON_DIF,
        RESUELTO,
        EN_RECEPCION = 8,
        ENTREGADO = 9,
        SIN_ENTREGAR = 10,
        Anulado = 11,
        Cerrado = 12,
        PendienteRecepcion = 14,
        FACTURADO = 15,
        PENDIENTE_FACT = 16,
        PreRemito = 17,
        Completado = 18,
        RecepcionStock = 19,
        RECIBIDO = RECEPCIONADO_SIN_DIF,
        Recibido = RECEPCIONADO_SIN_DIF,
        Generado = NUEVO,
        Confirmado = CONFIRMADO,
        Entregado = SURTIDO,    // taken out of the origin warehouse (EntregarRemito), then sent (EnviarRemito)
        Controlado = ENVIADO,   // a branch note sent: RecepcionarRemito takes it
        RECIBIDO_CON_DIFEENCIAS = RECEPCIONADO_CON_DIF,
        DIFERENCIA_RESUELTA = RESUELTO,
        ANULADO = Anulado,
        Pendiente = NUEVO,
        PENDIENTE = NUEVO,      // a new note (Remito()) is the Generado one ConfirmarRemito takes
        Recepcionado = RECEPCIONADO_SIN_DIF,
    }
}
