/*
 * User identity: ID and user name.
 */
namespace MileLio.Commons.Interfaces
{
    public interface IUsuario
    {
        long ID { get; }

        string NombreUsuario { get; }
    }
}
