// Stand-in for the TransAct v4 concentrator web service (not to be had here): a card as the PIN pad
// reads it, with the balance its issuer would authorise against.
namespace TransActV4ConcentradorWS.TransActV4Concentrador
{
    public class Tarjeta
    {
        public int TarjetaId { get; set; }
        public string TarjetaTipo { get; set; }   // CRE or DEB
        public string Nombre { get; set; }
        public string Numero { get; set; }
        public int EmisorId { get; set; }
        public string Titular { get; set; }
        public string Vencimiento { get; set; }
        public string DocIdentidad { get; set; }
        public decimal Saldo { get; set; }
    }
}
