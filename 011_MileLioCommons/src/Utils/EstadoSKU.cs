/*
 * HABILITADO is 0, BLOQUEADO_VENTA 1 and Bloqueado a separate 2; Bloqueado_venta aliases 1.
 */
namespace MileLio.Commons.Utils
{
    public enum EstadoSKU
    {
        HABILITADO,
        BLOQUEADO_VENTA,
        Bloqueado = 2,
        Bloqueado_venta = BLOQUEADO_VENTA,
    }
}
