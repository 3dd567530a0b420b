/*
 * The members from MENSAJE to ErrorEnEnvioDeRemitos take the values 0 to 15 in order. The names
 * after them only alias those values.
 */
namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Notification kind. The value is stored, so keep the member order.
    /// </summary>
    public enum TipoNotificacion
    {
        MENSAJE,
        TAREA,
        PEDIDO,
        REMITO,
        ENVIAR_REMITO,
        RECEP_REMITO,
        VER_REMITO,
        ENTREGAR_REMITO,
        RESOLVER_DIF_REMITO,
        DIF_REMITO_RESULTAS,
        /// <summary>
        /// Value 10. TipoNotificacionHelper routes it and AUDITORIA_HOLD (11) to CLIENT.
        /// </summary>
        DIF_APERTURA_CIERRE_CAJA,
        AUDITORIA_HOLD,
        AtrasoEnEncuentroDePedido,
        NoseEncontroRemito,
        NumeroSecuenciaComprobante,
        ErrorEnEnvioDeRemitos,
        /// <summary>
        /// Each alias stores its target's value: REMITO_ENVIAR_ORIGEN, for example, is saved as
        /// ENTREGAR_REMITO, 7.
        /// </summary>
        MENSAJE_USUARIO = MENSAJE, Informacion = MENSAJE,
        REMITO_ENVIAR_ORIGEN = ENTREGAR_REMITO, REMITO_RECEPCIONAR_DESTINO = RECEP_REMITO,
        REMITO_DIFERENCIAS_REQ_RESOLVER = RESOLVER_DIF_REMITO, REMITO_DIFERENCIAS_INFO = VER_REMITO,
        REMITO_DIFERENCIA_RESUELTA_DESTINO = DIF_REMITO_RESULTAS, AUDIT_APERTURA_CIERRE_CAJA_CON_DIFS = DIF_APERTURA_CIERRE_CAJA,
        PEDIDO_MERCADERIA_CONFIRMADO = PEDIDO, MERCADERIA_EN_HOLD = AUDITORIA_HOLD,
    }
}
