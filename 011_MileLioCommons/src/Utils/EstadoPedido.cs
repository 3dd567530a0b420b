/*
 * NUEVO to PENDIENTE_SERVIDO are 0 to 7, and SINDEFINIR to PreConfirmado are explicit values 8 to
 * 14. The remaining names are aliases.
 */
namespace MileLio.Commons.Utils
{
    public enum EstadoPedido
    {
        NUEVO,
        CONFIRMADO_SOLICITANTE,
        PENDIENTE,
        REMITIDO,
        CANCELADO,
        CERRADO,
        PENDIENTE_BACKORDER,
        PENDIENTE_SERVIDO,
        SINDEFINIR = 8,
        EnPreparacion = 9,
        PreparadoSinAbastecimiento = 10,
        ParcialmentePreparado = 11,
        Preparado = 12,
        Finalizado = 13,
        PreConfirmado = 14,
        Cerrado = CERRADO,
        Pendiente = PENDIENTE,
        Confirmado = CONFIRMADO_SOLICITANTE,
        Remitado = REMITIDO,
        Cancelado = CANCELADO,
        /// <summary>
        /// Equals PENDIENTE_BACKORDER (6); it is not a separate state.
        /// </summary>
        parcial = PENDIENTE_BACKORDER,
    }
}
