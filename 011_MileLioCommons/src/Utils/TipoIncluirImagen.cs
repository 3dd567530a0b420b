namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Image inclusion level.
    /// </summary>
    public enum TipoIncluirImagen
    {
        NO,
        THUMBNAIL,        
        COMPLETA
    }
}
