using System;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using MileLio.CreditValidation.GEOITD.GEOITDReference;
using MileLio.CreditValidation.TransactT4WS.TransactT4_CierreReference;
using MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference;
using Xunit;
using Geo = POSInterface.AppWCF;
using T4 = TransActV4ConcentradorWS.TransActV4Concentrador;

namespace MileLio.Tests.CardSoap
{
    // The GEOITD and TransAct T4 WS wrappers keep their WPF wait window in an instance field, and Mono
    // has no WPF, so their classes can't load here: these tests run the layer below the window, the
    // project's proxies (endpoints from App.config) against the service stand-ins, with the requests
    // the wrappers send and the answers the wrappers check. Mono resolves a configured client contract
    // by scanning every loaded assembly's types, which fails on those WPF types, so the clients are
    // built from the configured address instead of by endpoint name.
    public sealed class Host<T> : IDisposable where T : new()
    {
        public static EndpointAddress Address(string contract)
        {
            var client = (ClientSection)ConfigurationManager.GetSection("system.serviceModel/client");
            return new EndpointAddress(client.Endpoints.Cast<ChannelEndpointElement>().Single(e => e.Contract == contract).Address);
        }


        public readonly T Service = new T();
        private readonly ServiceHost host;
        public Host() { host = new ServiceHost(Service); host.Open(); }
        public void Dispose() { host.Close(); }
    }

    // Mono's configuration and HTTP listener tables are not thread-safe: these classes run one at a time.
    [Collection("CardSoap")]
    public class GeoItdServiceTests : IClassFixture<Host<Geo.POSInterfaceService>>
    {
        private readonly Geo.POSInterfaceService terminal;
        private readonly POSInterfaceServiceClient service = new POSInterfaceServiceClient(new BasicHttpBinding(), Host<Geo.POSInterfaceService>.Address("GEOITDReference.IPOSInterfaceService"));

        public GeoItdServiceTests(Host<Geo.POSInterfaceService> host) { terminal = host.Service; }

        // GEOITDWrapper: ReadCard opens the purchase and polls 10 -> 12, DoQuery confirms and polls to 0.
        private PurchaseQueryResponse Venta(string pos, string amount, decimal saldo)
        {
            var purchase = service.processFinancialPurchase(new PurchaseRequest { PosID = pos, SystemId = "EMP", Branch = "SUC", Plan = 0, Amount = amount, Quotas = 1, Currency = "858", TaxRefound = 1, InvoiceAmount = amount, NeedToReadCard = true });
            var query = new PurchaseQueryRequest { TransacctionId = purchase.TransacctionId, PosID = pos, SystemId = "EMP" };
            Assert.Equal(10, service.processFinancialPurchaseQuery(query).ResponseCode);
            terminal.PasarTarjeta(new Geo.Tarjeta { Numero = "4507990000004905", Issuer = "1", AcquirerId = "10", Ci = "12345672", Saldo = saldo });
            var read = service.processFinancialPurchaseQuery(query);
            Assert.Equal(12, read.ResponseCode);
            Assert.Equal("1", read.Issuer);
            var confirm = service.processConfirmFinancialPurchase(new ConfirmPurchaseRequest { PosID = pos, SystemId = "EMP", TransacctionId = purchase.TransacctionId, Amount = amount, Quotas = 1, Currency = "858", TaxRefound = 1, InvoiceAmount = amount, InvoiceNumber = "1234" });
            Assert.Equal(0, confirm.ResponseCode);
            return service.processFinancialPurchaseQuery(query);
        }

        [Fact]
        public void Sale_is_authorised_after_the_card_is_read_and_confirmed()
        {
            var end = Venta("POS1", "150000", 5000);
            Assert.Equal(0, end.ResponseCode);
            Assert.Equal("00", end.PosResponseCode);
            Assert.False(string.IsNullOrEmpty(end.AuthorizationCode));
            Assert.EndsWith("4905", end.CardNumber);
        }

        [Fact]
        public void Sale_over_the_card_balance_is_declined_with_51()
        {
            var end = Venta("POS2", "150000", 1000);
            Assert.Equal(0, end.ResponseCode);
            Assert.Equal("51", end.PosResponseCode);   // the wrapper raises Transaction_SaldoInsuficiente
        }

        [Fact]
        public void Last_close_reports_totals_per_acquirer_and_issuer()
        {
            Venta("POS3", "150000", 5000);
            Venta("POS3", "2550", 5000);
            terminal.CerrarLote("POS3");
            var close = service.processQueryLastNClose(new QueryLastNCloseRequest { TerminalNum = "POS3", SystemId = "EMP", LastNCloseReg = 1, FromDateyyyyMMddHHmmss = "", ToDateyyyyMMddHHmmss = "" });
            var totals = Assert.Single(Assert.Single(close.Acquirers).AcquirersClose).CloseTotals;
            Assert.Equal(1525.50m, Assert.Single(totals).TotalAmount);
            Assert.Equal(2, totals[0].TransactionsCount);
            Assert.Equal("858", totals[0].Currency);
        }
    }

    [Collection("CardSoap")]
    public class TransactT4WSServiceTests : IClassFixture<Host<T4.ConcentradorService>>
    {
        private readonly T4.ConcentradorService concentrador;
        private readonly TarjetasTransaccion_400Client service = new TarjetasTransaccion_400Client(new BasicHttpBinding(), Host<T4.ConcentradorService>.Address("TransactT4_TransaccionReference.ITarjetasTransaccion_400"));

        public TransactT4WSServiceTests(Host<T4.ConcentradorService> host)
        {
            concentrador = host.Service;
            concentrador.SegundosConsultar = 0;
        }

        // TransactT4WSWrapper: InitComponent splits Caja "TERM_COD|HASH"; DoQuery sends cents.
        private ITarjetasTransaccion_400RespuestaConsultarTransaccion Venta(string term, double cents, decimal saldo)
        {
            concentrador.AltaTerminal("EMP", term, "HASH");
            concentrador.PasarTarjeta(term, new T4.Tarjeta { TarjetaId = 2, TarjetaTipo = "DEB", Numero = "5413330000000019", EmisorId = 7, Titular = "ANA PEREZ", Saldo = saldo });
            var tx = new ITarjetasTransaccion_400Transaccion { EmpCod = "EMP", TermCod = term, EmpHASH = "HASH", Operacion = "VTA", TarjetaId = 2, Monto = cents, MonedaISO = "0858", FacturaNro = 1234, Extendida = new ITarjetasTransaccion_400TransaccionExtendida { Cuotas = 1 } };
            var posted = service.PostearTransaccion(tx);
            Assert.Equal(0, posted.Resp_CodigoRespuesta);
            return service.ConsultarTransaccion(posted.TokenNro);
        }

        [Fact]
        public void Card_read_reports_type_iin_and_last_four()
        {
            concentrador.AltaTerminal("EMP", "T10", "HASH");
            var posted = service.PostearConsultaDatosTarjeta(new ITarjetasTransaccion_400ConsultaTarjeta { EmpCod = "EMP", TermCod = "T10", EmpHASH = "HASH" });
            Assert.False(service.ConsultarDatosTarjeta(posted.TokenNro).Resp_TransaccionFinalizada);
            concentrador.PasarTarjeta("T10", new T4.Tarjeta { TarjetaId = 1, TarjetaTipo = "CRE", Numero = "4507990000004905", EmisorId = 3 });
            var card = service.ConsultarDatosTarjeta(posted.TokenNro);
            Assert.True(card.Resp_TransaccionFinalizada);
            Assert.Equal("4905", card.TarjetaUlt4);
            Assert.Equal("450799", card.TarjetaIIN);
        }

        [Fact]
        public void Sale_is_approved_with_its_transaction_data()
        {
            var r = Venta("T11", 14000, 500);
            Assert.True(r.Resp_TransaccionFinalizada && r.Aprobada);
            Assert.Equal(14000, r.DatosTransaccion.Monto);
            Assert.Equal("VTA", r.DatosTransaccion.Operacion);
            Assert.Equal("ANA PEREZ", r.DatosTransaccion.Extendida.TarjetaTitular);
        }

        [Fact]
        public void Sale_over_the_card_balance_is_not_approved()
        {
            var r = Venta("T12", 14000, 100);
            Assert.True(r.Resp_TransaccionFinalizada);
            Assert.False(r.Aprobada);
        }

        [Fact]
        public void Batch_close_finishes_and_opens_a_new_batch()
        {
            Assert.Equal(1, Venta("T13", 1000, 500).Lote);
            var cierre = new TarjetasCierre_400Client(new BasicHttpBinding(), Host<T4.ConcentradorService>.Address("TransactT4_CierreReference.ITarjetasCierre_400"));
            var posted = cierre.PostearCierre(new ITarjetasCierre_400Cierre { EmpCod = "EMP", TermCod = "T13", EmpHASH = "HASH", ProcesadorId = 0 });
            Assert.True(cierre.ConsultarCierre(posted.TokenNro).Resp_CierreFinalizado);
            concentrador.PasarTarjeta("T13", new T4.Tarjeta { TarjetaId = 2, TarjetaTipo = "DEB", Numero = "5413330000000019", Saldo = 500 });
            var tx = service.PostearTransaccion(new ITarjetasTransaccion_400Transaccion { EmpCod = "EMP", TermCod = "T13", EmpHASH = "HASH", Operacion = "VTA", Monto = 1000, MonedaISO = "0858" });
            Assert.Equal(2, service.ConsultarTransaccion(tx.TokenNro).Lote);
        }
    }
}
