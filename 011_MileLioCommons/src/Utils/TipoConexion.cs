namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Connection target.
    /// </summary>
    public enum TipoConexion
    {
        Local,
        Servidor,
        // Names the callers use; an alias takes the value of the member it means.
        ADMIN = 2,
        RZE = 3,
        Server = Servidor,
        Remota = Servidor,
        Central = Servidor,
        MainServer = Servidor,
    }
}
