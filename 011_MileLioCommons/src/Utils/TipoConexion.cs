namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Connection target.
    /// </summary>
    public enum TipoConexion
    {
        Local,
        Servidor
    }
}
