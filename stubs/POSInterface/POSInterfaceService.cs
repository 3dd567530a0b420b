// Stand-in for the GEOITD POSInterface web service and the PIN pad behind it (not to be had here).
// It keeps the terminal's state: open transactions and their polling state (10 waiting for the card,
// 12 card read, 0 finished), the card on the PIN pad, ticket/authorisation counters, the open batch
// and the batches closed at the terminal; every answer comes from that state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using MileLio.CreditValidation.GEOITD.GEOITDReference;

namespace POSInterface.AppWCF
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class POSInterfaceService : IPOSInterfaceService
    {
        private readonly Dictionary<long, Transaccion> transacciones = new Dictionary<long, Transaccion>();
        private readonly List<Cierre> cierres = new List<Cierre>();
        private Tarjeta tarjetaEnPinPad;
        private long ultimoId, ultimaAutorizacion;
        private int ultimoTicket, loteActual = 1;

        /// <summary>The customer swipes a card on the PIN pad; the next transaction waiting for a card takes it.</summary>
        public void PasarTarjeta(Tarjeta tarjeta) { lock (this) tarjetaEnPinPad = tarjeta; }

        /// <summary>The cashier closes the batch on the terminal.</summary>
        public void CerrarLote(string posId)
        {
            lock (this)
            {
                var lote = transacciones.Values.Where(t => t.PosId == posId && t.Batch == loteActual.ToString() && t.PosResponseCode == "00").ToList();
                cierres.Add(new Cierre { PosId = posId, Batch = loteActual.ToString(), Fecha = DateTime.Now, Transacciones = lote });
                loteActual++;
            }
        }

        public PurchaseResponse processFinancialPurchase(PurchaseRequest request)
        {
            var t = Abrir(request, "VTA", request.Amount, request.Currency, string.IsNullOrEmpty(request.InvoiceNumber));
            t.IssuerPedido = request.Issuer;
            return new PurchaseResponse { ResponseCode = 0, TransacctionId = t.Id };
        }

        public PurchaseVoidResponse processFinancialPurchaseVoidByTicket(PurchaseVoidRequest request)
        {
            var t = Abrir(request, "ANU", null, null, false);
            t.TicketOriginal = request.TicketNumber;
            return new PurchaseVoidResponse { ResponseCode = 0, TransacctionId = t.Id };
        }

        public PurchaseRefundResponse processFinancialPurchaseRefund(PurchaseRefundRequest request)
        {
            var t = Abrir(request, "DEV", request.Amount, request.Currency, string.IsNullOrEmpty(request.InvoiceNumber));
            return new PurchaseRefundResponse { ResponseCode = 0, TransacctionId = t.Id };
        }

        public ConfirmPurchaseResponse processConfirmFinancialPurchase(ConfirmPurchaseRequest request)
        {
            lock (this)
            {
                Transaccion t;
                if (!transacciones.TryGetValue(request.TransacctionId, out t) || !t.EsperaConfirmacion || t.Estado != 12)
                    return new ConfirmPurchaseResponse { ResponseCode = 999 };
                t.Monto = Importe(request.Amount);
                t.Currency = request.Currency;
                t.Confirmada = true;
                return new ConfirmPurchaseResponse { ResponseCode = 0 };
            }
        }

        public CancelPurchaseResponse cancelFinancialPurchase(CancelPurchaseRequest request)
        {
            lock (this)
            {
                Transaccion t;
                if (!transacciones.TryGetValue(request.TransacctionId, out t) || t.Estado == 0)
                    return new CancelPurchaseResponse { ResponseCode = 999 };
                t.Estado = 0;
                t.PosResponseCode = "CT";
                return new CancelPurchaseResponse { ResponseCode = 0 };
            }
        }

        public PurchaseQueryResponse processFinancialPurchaseQuery(PurchaseQueryRequest request)
        {
            lock (this)
            {
                Transaccion t;
                if (!transacciones.TryGetValue(request.TransacctionId, out t))
                    return new PurchaseQueryResponse { ResponseCode = 999 };
                if (t.Estado == -1)
                    t.Estado = 10;
                else if (t.Estado == 10 && tarjetaEnPinPad != null)
                {
                    t.Tarjeta = tarjetaEnPinPad;
                    tarjetaEnPinPad = null;
                    t.Estado = 12;
                }
                else if (t.Estado == 12 && (!t.EsperaConfirmacion || t.Confirmada))
                    Autorizar(t);

                var r = new PurchaseQueryResponse { ResponseCode = t.Estado, PosResponseCode = t.PosResponseCode, AuthorizationCode = t.AuthorizationCode, Ticket = t.Ticket, Batch = t.Batch };
                if (t.Tarjeta != null)
                {
                    r.Issuer = t.Tarjeta.Issuer;
                    r.AcquirerId = t.Tarjeta.AcquirerId;
                    r.Ci = t.Tarjeta.Ci;
                    r.CardNumber = new string('*', Math.Max(0, t.Tarjeta.Numero.Length - 4)) + t.Tarjeta.Numero.Substring(Math.Max(0, t.Tarjeta.Numero.Length - 4));
                }
                return r;
            }
        }

        public QueryLastNCloseResponse processQueryLastNClose(QueryLastNCloseRequest request)
        {
            lock (this)
            {
                var desde = Fecha(request.FromDateyyyyMMddHHmmss, DateTime.MinValue);
                var hasta = Fecha(request.ToDateyyyyMMddHHmmss, DateTime.MaxValue);
                var ultimos = cierres.Where(c => c.PosId == request.TerminalNum && c.Fecha >= desde && c.Fecha <= hasta)
                    .OrderByDescending(c => c.Fecha).Take(request.LastNCloseReg).ToList();
                if (ultimos.Count == 0)
                    return new QueryLastNCloseResponse { ResponseCode = 0 };

                var acquirers = ultimos.SelectMany(c => c.Transacciones).Select(t => t.Tarjeta.AcquirerId).Distinct().ToList();
                return new QueryLastNCloseResponse
                {
                    ResponseCode = 0,
                    Acquirers = acquirers.Select(a => new Acquirer
                    {
                        AcquirerCode = a,
                        AcquirersClose = ultimos.Select(c => new AcquirerClose
                        {
                            Batch = c.Batch,
                            CloseDate = c.Fecha.ToString("yyyyMMddHHmmss"),
                            CloseTotals = c.Transacciones.Where(t => t.Tarjeta.AcquirerId == a && t.Tipo != "ANU" && !t.Anulada)
                                .GroupBy(t => new { t.Tarjeta.Issuer, t.Currency })
                                .Select(g => new CloseTotal
                                {
                                    Issuer = g.Key.Issuer,
                                    Currency = g.Key.Currency,
                                    TotalAmount = g.Sum(t => t.Tipo == "VTA" ? t.Monto : -t.Monto),
                                    TotalTaxRefundAmount = 0, // the stand-in applies no tax refund
                                    TransactionsCount = g.Count()
                                }).ToArray()
                        }).ToArray()
                    }).ToArray()
                };
            }
        }

        private Transaccion Abrir(Request request, string tipo, string amount, string currency, bool esperaConfirmacion)
        {
            lock (this)
            {
                var t = new Transaccion { Id = ++ultimoId, PosId = request.PosID, Tipo = tipo, Monto = Importe(amount), Currency = currency, EsperaConfirmacion = esperaConfirmacion, Fecha = DateTime.Now };
                transacciones.Add(t.Id, t);
                return t;
            }
        }

        // Host side of the authorisation: the card must be the issuer asked for, cover the amount
        // (sales) and, for a void, the original ticket must be in the open batch.
        private void Autorizar(Transaccion t)
        {
            t.Estado = 0;
            Transaccion original = null;
            if (!string.IsNullOrEmpty(t.IssuerPedido) && t.IssuerPedido != t.Tarjeta.Issuer)
                t.PosResponseCode = "57";
            else if (t.Tipo == "VTA" && t.Monto > t.Tarjeta.Saldo)
                t.PosResponseCode = "51";
            else if (t.Tipo == "ANU" && (original = transacciones.Values.FirstOrDefault(o => o.Tipo == "VTA" && o.PosId == t.PosId && o.Ticket == t.TicketOriginal
                         && o.Batch == loteActual.ToString() && o.PosResponseCode == "00" && !o.Anulada && o.Tarjeta.Numero == t.Tarjeta.Numero)) == null)
                t.PosResponseCode = "25";
            else
            {
                if (original != null)
                {
                    original.Anulada = true;
                    t.Monto = original.Monto;
                    t.Currency = original.Currency;
                }
                t.Tarjeta.Saldo += t.Tipo == "VTA" ? -t.Monto : t.Monto;
                t.PosResponseCode = "00";
                t.AuthorizationCode = (++ultimaAutorizacion).ToString("000000");
                t.Ticket = (++ultimoTicket).ToString();
                t.Batch = loteActual.ToString();
            }
        }

        private static decimal Importe(string centesimos)
        {
            return string.IsNullOrEmpty(centesimos) ? 0 : decimal.Parse(centesimos, CultureInfo.InvariantCulture) / 100;
        }

        private static DateTime Fecha(string yyyyMMddHHmmss, DateTime siVacia)
        {
            return string.IsNullOrEmpty(yyyyMMddHHmmss) ? siVacia : DateTime.ParseExact(yyyyMMddHHmmss, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
        }
    }
}
