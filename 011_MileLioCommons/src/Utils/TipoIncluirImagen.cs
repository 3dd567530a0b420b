namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Image inclusion level.
    /// </summary>
    public enum TipoIncluirImagen
    {
        NO,
        THUMBNAIL,        
        COMPLETA,
        // Names the callers use; an alias takes the value of the member it means.
        Default = 3,
        THUMB = THUMBNAIL,
        noIncluirImagenProducto = NO,
        None = NO,
        NoIncluir = NO,
        NINGUNO = NO,
    }
}
