/*
 * FACTURACION is 0 and ENVIO 1; Facturacion is an alias of FACTURACION.
 */
namespace MileLio.Commons.Utils
{
    public enum TipoDireccion
    {
        FACTURACION,
        ENVIO,
        Facturacion = FACTURACION,
    }
}
