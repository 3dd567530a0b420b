// Stand-in for the VPI terminal session (vpiCSharpWrapper.VPIDisposableWrapper) and the LaPOS PIN pad
// on its serial port, which can't be had here. The terminal keeps its state per port, across sessions:
// - a port other than COM1..COM255 can't be opened: every call answers VPI_RET_COMMS;
// - the card presented has 50,000.00 of available credit: a purchase within it is approved (online
//   or offline) and takes the amount; a larger one is VPI_RET_DECLINED;
// - a void is approved for the ticket of a sale in the open batch not yet voided; a refund for the
//   ticket of a sale made on the given original date; otherwise VPI_RET_DECLINED;
// - the batch close ends the open batch and opens the next; the ticket reprint needs a last ticket.
using System;
using System.Collections.Generic;
using System.Linq;
using static vpiCSharpWrapper.vpiFunctions;

namespace vpiCSharpWrapper
{
    public class VPIDisposableWrapper : IDisposable
    {
        private VPITerminal instance;

        public VPIDisposableWrapper(string port, ushort baud, ushort bits, char parity, ushort stop)
        {
            instance = VPITerminal.Open(port);
        }

        public VPITerminal Instance => instance ?? throw new ObjectDisposedException(nameof(VPIDisposableWrapper));

        public void Dispose()
        {
            instance = null;
        }
    }

    public class VPITerminal
    {
        private class Movimiento { public string Tipo, Ticket; public decimal Monto; public DateTime Fecha; public bool Anulada; }

        private static readonly Dictionary<string, VPITerminal> Puertos = new Dictionary<string, VPITerminal>();
        private readonly bool comunica;
        private readonly string puerto;
        private DateTime apertura = DateTime.MinValue;
        private decimal disponible = 50000m;
        private int lote = 1, ticket;
        private Movimiento ultimo;
        private readonly List<Movimiento> diario = new List<Movimiento>();

        private VPITerminal(string port)
        {
            puerto = port;
            comunica = port != null && port.StartsWith("COM") && int.TryParse(port.Substring(3), out var n) && n >= 1 && n <= 255;
        }

        internal static VPITerminal Open(string port)
        {
            lock (Puertos)
            {
                if (!Puertos.TryGetValue(port ?? "", out var t)) Puertos[port ?? ""] = t = new VPITerminal(port);
                return t;
            }
        }

        public Tuple<vpiReturn, vpiTrxOut_t> PurchaseWrapper(decimal amount, string doc, short cuotas, string card, string plan, decimal tip,
            string merchantCode, string merchantName, string taxId, bool online)
        {
            return Registrar("VENTA", amount + tip, amount + tip <= disponible, null);
        }

        public Tuple<vpiReturn, vpiTrxOut_t> VoidWrapper(string ticketOrig, string card, string merchantName, string taxId)
        {
            var original = diario.FirstOrDefault(m => m.Tipo == "VENTA" && m.Ticket == ticketOrig && !m.Anulada && m.Fecha >= apertura);
            return Registrar("ANULACION", original?.Monto ?? 0, original != null, original);
        }

        public Tuple<vpiReturn, vpiTrxOut_t> RefundWrapper(decimal amount, string doc, short cuotas, string card, string plan, string merchantCode,
            string merchantName, string taxId, bool online, string ticketOrig, DateTime dateOrig)
        {
            var original = diario.FirstOrDefault(m => m.Tipo == "VENTA" && m.Ticket == ticketOrig && m.Fecha.Date == dateOrig.Date);
            return Registrar("DEVOLUCION", amount, original != null && amount <= original.Monto, null);
        }

        public vpiReturn BatchCloseWrapper()
        {
            if (!comunica) return vpiReturn.VPI_RET_COMMS;
            apertura = DateTime.Now;
            lote++;
            return vpiReturn.VPI_RET_SUCCESS;
        }

        public vpiReturn PrintTicketWrapper()
        {
            if (!comunica) return vpiReturn.VPI_RET_COMMS;
            return ultimo != null ? vpiReturn.VPI_RET_SUCCESS : vpiReturn.VPI_RET_DECLINED;
        }

        private Tuple<vpiReturn, vpiTrxOut_t> Registrar(string tipo, decimal monto, bool aprobada, Movimiento anulada)
        {
            var salida = new vpiTrxOut_t { terminalID = puerto };
            if (!comunica) return Tuple.Create(vpiReturn.VPI_RET_COMMS, salida);
            if (!aprobada) return Tuple.Create(vpiReturn.VPI_RET_DECLINED, salida);
            if (anulada != null) anulada.Anulada = true;
            disponible += tipo == "VENTA" ? -monto : monto;
            ultimo = new Movimiento { Tipo = tipo, Monto = monto, Ticket = (++ticket).ToString(), Fecha = DateTime.Now };
            diario.Add(ultimo);
            salida.authCode = (lote * 10000 + ticket).ToString("000000");
            salida.ticketNumber = ultimo.Ticket;
            salida.batchNumber = lote.ToString();
            salida.hostRespCode = "00";
            salida.hostMessage = "APROBADA";
            salida.customerName = "TITULAR DE PRUEBA";
            salida.panLast4 = "1234";
            salida.panFirst6 = "450799";
            return Tuple.Create(vpiReturn.VPI_RET_SUCCESS, salida);
        }
    }
}
