namespace MileLio.Reports.ListadosOperativos.Adapters
{
    /// <summary>
    /// Totals of one card issuer within a closed batch.
    /// </summary>
    public class CierreDeLoteTransData
    {
        public string TotalAmount { get; set; }
        public string TotalTaxRefoundAmount { get; set; }
        public string TransactionsCount { get; set; }
        public string Issuer { get; set; }
    }
}
