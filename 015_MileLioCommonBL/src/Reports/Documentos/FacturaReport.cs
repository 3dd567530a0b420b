using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Reports.Documentos
{
    /// <summary>
    /// Built-in layout: Factura.
    /// </summary>
    public class FacturaReport : XtraReport, IReporteLayout
    {

        public FacturaReport()
        {
            Layout = "[TipoDocumentoNombre] [Serie] [Numero]\n[Fecha]\n[ClienteNombre]\nTotal: [MonedaSimbolo] [Total]";
        }

        public TipoReporte TipoReporte
        {
            get { return TipoReporte.DOCUMENTO_FACTURA; }
        }

        public string Nombre
        {
            get { return "Factura"; }
        }

        public long ID
        {
            get { return 0; }
        }
    }
}
