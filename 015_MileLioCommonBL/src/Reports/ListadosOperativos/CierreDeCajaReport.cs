/*
 * A built-in report of type CAJA, reached through IReporteLayout by the fixed name "Cierre de
 * caja" and ID 0. Its constructor sets Layout to a two-line text with bracketed field names.
 */
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Reports.ListadosOperativos
{
    /// <summary>
    /// Built-in layout: Cierre de caja.
    /// </summary>
    public class CierreDeCajaReport : XtraReport, IReporteLayout
    {

        public CierreDeCajaReport()
        {
            Layout = "[TipoArqueoTxt]\nMoneda local: [MonedaLocal]";
        }

        public TipoReporte TipoReporte
        {
            get { return TipoReporte.CAJA; }
        }

        public string Nombre
        {
            get { return "Cierre de caja"; }
        }

        public long ID
        {
            get { return 0; }
        }
    }
}
