using System.IO;
using System.Text;
using DevExpress.XtraReports.UI;

namespace MileLio.Reports
{
    /// <summary>
    /// Loads a report layout kept in the database (ReporteLayout.Layout) into a report.
    /// </summary>
    public static class ReportsUtils
    {
        public static void LoadLayout(string layout, XtraReport report)
        {
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(layout ?? "")))
                report.LoadLayout(stream);
        }

        public static void LoadLayoutFromXml(string layout, XtraReport report)
        {
            LoadLayout(layout, report);
        }
    }
}
