/*
 * A built-in card voucher layout. The EsCliente parameter, true by default, is created with the
 * object and registered in Parameters before Layout is set. It reports kind DOCUMENTO, a fixed
 * name and id 0.
 */
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Reports.Documentos
{
    /// <summary>
    /// Built-in layout: Voucher de tarjeta.
    /// </summary>
    public class VoucherTCReport : XtraReport, IReporteLayout
    {
        /// <summary>True prints the customer copy, false the merchant copy.</summary>
        public Parameter EsCliente { get; } = new Parameter { Name = "EsCliente", Value = true };

        public VoucherTCReport()
        {
            // The parameter must be registered in Parameters for the report to expose it.
            Parameters.Add(EsCliente);
            Layout = "[Empresa] - [Sucursal]\n[Documento] [Fecha]\n[TarjetaNombre] [NumeroTarjeta]\nAutorización: [Autorizacion]\nCuotas: [Cuotas]\nImporte: [MonedaSimbolo] [Importe]";
        }

        public TipoReporte TipoReporte
        {
            get { return TipoReporte.DOCUMENTO; }
        }

        public string Nombre
        {
            get { return "Voucher de tarjeta"; }
        }

        public long ID
        {
            // Always 0 for this built-in layout.
            get { return 0; }
        }
    }
}
