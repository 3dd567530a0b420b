/*
 * A built-in layout for lending goods. Layout holds the bracketed fields for company, branch,
 * customer, depot, responsible user and comments. It reports kind DOCUMENTO, a fixed name and id
 * 0.
 */
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Reports.Documentos
{
    /// <summary>
    /// Built-in layout: Préstamo de mercadería.
    /// </summary>
    public class PrestamoReport : XtraReport, IReporteLayout
    {

        public PrestamoReport()
        {
            Layout = "[EmpresaNombre] - [Sucursal]\nPréstamo a [Cliente]\nDepósito: [Deposito]\nResponsable: [UsuarioResponsable]\n[Comentarios]";
        }

        public TipoReporte TipoReporte
        {
            get { return TipoReporte.DOCUMENTO; }
        }

        public string Nombre
        {
            get { return "Préstamo de mercadería"; }
        }

        public long ID
        {
            // Always 0 for this built-in layout.
            get { return 0; }
        }
    }
}
