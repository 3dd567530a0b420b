using DevExpress.XtraReports.UI;

namespace MileLio.Reports.Documentos
{
    /// <summary>
    /// Built-in layout: Cierre de lote de tarjetas, one page per acquirer batch.
    /// </summary>
    public class CierreDeLoteReport : XtraReport
    {
        public CierreDeLoteReport()
        {
            Layout = "[BranchName]\nRUT: [RUT]\n[Direccion]\nCierre de lote [Aquirer] - Lote [Batch] - POS [PosId]\nFecha: [TransactionDate]\nTotal: [TotalAmount]\nImpreso: [PrintDate]";
        }
    }
}
