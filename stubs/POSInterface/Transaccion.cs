// Stand-in for the GEOITD POSInterface web service (not to be had here): one transaction as the
// service keeps it while it is polled.
using System;

namespace POSInterface.AppWCF
{
    public class Transaccion
    {
        public long Id;
        public string PosId;
        public string Tipo;              // VTA, ANU (void by ticket), DEV (refund)
        public int Estado = -1;          // -1 created, 10 waiting for card, 12 card read, 0 done, 999 error
        public bool EsperaConfirmacion;  // the invoice comes with the confirmation
        public bool Confirmada;
        public decimal Monto;
        public string Currency;
        public string IssuerPedido;
        public string TicketOriginal;
        public Tarjeta Tarjeta;
        public string PosResponseCode, AuthorizationCode, Ticket, Batch;
        public bool Anulada;
        public DateTime Fecha;
    }
}
