using System;
using System.Collections.Generic;
using MileLio.Entities;

namespace MileLio.Reports.ReportesLegales
{
    /// <summary>
    /// Everything the branch VAT sub-journal prints: the range, the branch and its invoices.
    /// </summary>
    public class LibroIVAData
    {
        public DateTime FechaDesde { get; set; }
        public DateTime FechaHasta { get; set; }
        public SucursalSelectionData Sucursal { get; set; }
        public List<FacturaSelectionData> Facturas { get; set; }
    }
}
