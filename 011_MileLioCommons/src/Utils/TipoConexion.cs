/*
 * Local is 0, Servidor 1, ADMIN 2 and RZE 3. Server, Remota, Central and MainServer all equal
 * Servidor.
 */
namespace MileLio.Commons.Utils
{
    public enum TipoConexion
    {
        Local,
        Servidor,
        ADMIN = 2,
        RZE = 3,
        Server = Servidor,
        Remota = Servidor,
        Central = Servidor,
        MainServer = Servidor,
    }
}
