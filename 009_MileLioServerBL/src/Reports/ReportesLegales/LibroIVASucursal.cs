using DevExpress.XtraReports.UI;

namespace MileLio.Reports.ReportesLegales
{
    /// <summary>
    /// Built-in layout: Subdiario de IVA ventas de la sucursal; its pages are numbered from startPage.
    /// </summary>
    public class LibroIVASucursal : XtraReport
    {
        public int StartPage { get; private set; }

        public LibroIVASucursal(int startPage)
        {
            StartPage = startPage;
            Layout = "Subdiario IVA Ventas - Hoja [StartPage]\n[Sucursal]\nDesde [FechaDesde] hasta [FechaHasta]";
            Parameters.Add(new DevExpress.XtraReports.Parameters.Parameter { Name = "StartPage", Value = startPage });
        }
    }
}
