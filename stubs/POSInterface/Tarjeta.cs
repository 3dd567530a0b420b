// Stand-in for the GEOITD POSInterface web service (not to be had here): a card as the PIN pad
// reads it, with the balance its issuer would authorise against.
namespace POSInterface.AppWCF
{
    public class Tarjeta
    {
        public string Numero { get; set; }
        public string Issuer { get; set; }
        public string AcquirerId { get; set; }
        public string Ci { get; set; }
        public decimal Saldo { get; set; }
    }
}
