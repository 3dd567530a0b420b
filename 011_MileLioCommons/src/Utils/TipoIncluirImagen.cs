/*
 * NO is 0, THUMBNAIL 1, COMPLETA 2 and Default 3. Four aliases equal NO, and
 * default(TipoIncluirImagen) is NO, not the member named Default.
 */
namespace MileLio.Commons.Utils
{
    public enum TipoIncluirImagen
    {
        NO,
        THUMBNAIL,        
        COMPLETA,
        Default = 3,
        THUMB = THUMBNAIL,
        noIncluirImagenProducto = NO,
        None = NO,
        NoIncluir = NO,
        NINGUNO = NO,
    }
}
