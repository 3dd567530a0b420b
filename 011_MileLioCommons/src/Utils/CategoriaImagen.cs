/*
 * Eight image categories, numbered 0 (PRODUCTO) to 7 (SISTEMA_EXTERNO) by declaration order.
 */
namespace MileLio.Commons.Utils
{
    public enum CategoriaImagen
    {
        PRODUCTO,
        USUARIO,
        TARJETA_CREDITO,
        EMPRESA_SUCURSAL,
        FONDO_APLICACION,
        TIPO_DOCUMENTO,
        GADGET_WINDOW,
        SISTEMA_EXTERNO
    }
}
