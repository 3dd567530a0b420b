/*
 * Read-only identity of a company: numeric ID, code and name.
 */
namespace MileLio.Commons.Interfaces
{
    public interface IEmpresa
    {
        long ID { get; }
        string Codigo { get; }
        string Nombre { get; }
    }
}
