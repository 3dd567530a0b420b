/*
 * Minimal contract that exposes only a read-only long ID.
 */
namespace MileLio.Commons.Interfaces
{
    public interface IArqueoCaja
    {
        long ID { get; }
    }
}
