/*
 * A built-in invoice layout. The bracketed names in Layout stand for the printed fields. The
 * report presents itself through IReporteLayout with kind DOCUMENTO_FACTURA, the name Factura and
 * id 0.
 */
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
            Layout = "[EmpresaNombre]\n[TipoDocumentoNombre] [SerieInterna] [NumeroInterno]\n[FechaDocumento]\n[ClienteString]\nTotal: [MonedaSimbolo] [TotalFinalIVAIncl]";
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
            // Always 0 for this built-in layout.
            get { return 0; }
        }
    }
}
