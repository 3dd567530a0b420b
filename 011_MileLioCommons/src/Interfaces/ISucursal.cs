/*
 * Branch identity: ID, code and name.
 */
namespace MileLio.Commons.Interfaces
{
    public interface ISucursal
    {
        long ID { get; }

        string Codigo { get; }

        string Nombre { get; }        
    }
}
