using System.Collections.Generic;

namespace MileLio.Reports.ListadosOperativos.Adapters
{
    /// <summary>
    /// One row of the card batch-close report: the batch of one acquirer, with its totals per issuer.
    /// </summary>
    public class CierreDeLoteData
    {
        public string BranchName { get; set; }
        public string RUT { get; set; }
        public string Direccion { get; set; }
        public string PrintDate { get; set; }
        public string TotalAmount { get; set; }
        public string PosId { get; set; }
        public string Aquirer { get; set; }
        public string Batch { get; set; }
        public string TransactionDate { get; set; }
        public List<CierreDeLoteTransData> TransData { get; set; }
    }
}
