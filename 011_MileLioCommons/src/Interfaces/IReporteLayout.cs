/*
 * Identifies a report layout by ID, name and TipoReporte.
 */
using MileLio.Commons.Utils;

namespace MileLio.Commons.Interfaces
{
    public interface IReporteLayout
    {
        TipoReporte TipoReporte { get; }
        string Nombre { get; }
        long ID { get; }
    }
}
