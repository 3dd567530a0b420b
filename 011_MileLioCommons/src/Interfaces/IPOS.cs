/*
 * Read-only point-of-sale identity: ID, number and description.
 */
namespace MileLio.Commons.Interfaces
{
    public interface IPOS
    {
        long ID { get; }
        int Numero { get; }
        string Descripcion { get; }
    }
}
