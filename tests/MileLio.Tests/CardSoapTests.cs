using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using MileLio.Commons.CreditValidations;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Exceptions.CreditValidation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.CreditValidation.GEOITD;
using MileLio.CreditValidation.GEOITD.GEOITDReference;
using MileLio.CreditValidation.TransactT4WS;
using MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference;
using MileLio.Entities.Utils;
using Xunit;
using Geo = POSInterface.AppWCF;
using T4 = TransActV4ConcentradorWS.TransActV4Concentrador;

namespace MileLio.Tests.CardSoap
{
    // The GEOITD and TransAct T4 WS wrappers wait for the terminal in a modal WPF window while a
    // BackgroundWorker talks to the service. WPF does not run under Mono, so these tests run the
    // workers' DoWork handlers (what runs below the window) and the wrappers' calls that open no
    // window, against the service stand-ins at the addresses in App.config.
    public sealed class Host<T> : IDisposable where T : new()
    {
        /// <summary>
        /// Passing an object to ServiceHost makes the host serve that single instance, so the test
        /// and the wrapper see the same service state.
        /// </summary>
        public readonly T Service = new T();
        private readonly ServiceHost host;
        /// <summary>
        /// Opening in the constructor puts the listener up before the class's first test. xUnit
        /// builds one Host per fixture class and disposes it after that class's last test.
        /// </summary>
        public Host() { host = new ServiceHost(Service); host.Open(); }
        public void Dispose() { host.Close(); }
    }

    internal static class Wrapper
    {
        // The config BranchFacade.CreateCreditValidator gives the wrapper, with its mapping rows.
        public static CreditValidatorConfig Config(string caja, params MapeoBinDTO[] mapeos)
        {
            // Empresa and Sucursal are fixed. The T4 tests pass caja as "terminal | HASH",
            // matching the terminal they register under company EMP with hash HASH.
            return new CreditValidatorConfig { ImrimirTransaccion = true, Empresa = "EMP", Sucursal = "SUC", Caja = caja, ListaMapeos = mapeos.Cast<IMapeoCodigosSistema>().ToList() };
        }

        public static MapeoBinDTO Mapeo(MapeCodigosSistemaTipoEntidad entidad, string milelio, string externo)
        {
            return new MapeoBinDTO { Entidad = entidad, CodigoMileLio = milelio, CodigoExterno = externo };
        }

        public static void Work(object wrapper, string handler, object argument = null)
        {
            // A fresh worker with WorkerReportsProgress on stands in for the wrapper's own,
            // because ReportProgress throws when that flag is off. The handler runs on the test
            // thread, so its results are in the wrapper's fields by the time Work returns.
            Call(wrapper, handler, new BackgroundWorker { WorkerReportsProgress = true }, new DoWorkEventArgs(argument));
        }

        public static object Call(object wrapper, string method, params object[] args)
        {
            // Finds a private instance method by name only, so an overloaded name would throw
            // AmbiguousMatchException. The TargetInvocationException from Invoke is unwrapped so
            // that Assert.Throws sees the wrapper's own exception type.
            try { return wrapper.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(wrapper, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>
        /// GetField gives null for a name that doesn't exist, which surfaces here as a
        /// NullReferenceException.
        /// </summary>
        public static T Get<T>(object wrapper, string field) { return (T)wrapper.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wrapper); }

        public static void Set(object wrapper, string field, object value) { wrapper.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(wrapper, value); }
    }

    // Mono's configuration and HTTP listener tables are not thread-safe: these classes run one at a time.
    [Collection("CardSoap")]
    public class GeoItdWrapperTests : IClassFixture<Host<Geo.POSInterfaceService>>
    {
        private readonly Geo.POSInterfaceService terminal;

        /// <summary>
        /// The fixture's service is shared by every test in this class, so each test uses a
        /// different POS name.
        /// </summary>
        public GeoItdWrapperTests(Host<Geo.POSInterfaceService> host) { terminal = host.Service; }

        private static GEOITDWrapper Crear(string caja)
        {
            // Maps card code VISA to issuer 1 and currency UYU to 858. These are the issuer of the
            // card Venta passes and the currency the close report ends with.
            return new GEOITDWrapper(Wrapper.Config(caja, Wrapper.Mapeo(MapeCodigosSistemaTipoEntidad.TARJETA, "VISA", "1"), Wrapper.Mapeo(MapeCodigosSistemaTipoEntidad.MONEDA, "UYU", "858")));
        }

        // ReadCard's worker opens the sale and waits for the card; DoQuery(VENTA)'s worker confirms it
        // with the invoice and waits for the host's answer.
        private PurchaseQueryResponse Venta(GEOITDWrapper w, decimal monto, decimal saldo)
        {
            // The card goes on the terminal before the read worker runs. Its balance against the
            // amount decides the host's answer: 1500 against 5000 is approved, and 1500 against
            // 1000 is refused.
            terminal.PasarTarjeta(new Geo.Tarjeta { Numero = "4507990000004905", Issuer = "1", AcquirerId = "10", Ci = "12345672", Saldo = saldo });
            var p = new CreditValidatorParams { Operacion = CreditValidatorParams.TipoOperacion.VENTA, Monto = monto, MileLioMonedaCode = "UYU", TarjetaCod = "VISA", Cuotas = 1, NroDGI = "A-1234", TotalFacturaIVAInc = monto };
            Wrapper.Set(w, "service", new POSInterfaceServiceClient());   // ReadCard creates it before its window
            Wrapper.Work(w, "_backgroundWorker_DoWorkReadCard", p);
            // Issuer 1 from the card read must map back to VISA through the mapping rows.
            Assert.Equal("VISA", Wrapper.Call(w, "ConvertToCodTarjetaMilelio", Wrapper.Get<PurchaseQueryResponse>(w, "purchaseQueryResponse").Issuer));
            p.TransactionId = Wrapper.Get<PurchaseResponse>(w, "purchaseResponse").TransacctionId;   // ReadCard's result carries it back
            Wrapper.Set(w, "creditValidatorParams", p);   // RealizarVenta sets it before its window
            Wrapper.Work(w, "_backgroundWorker_DoWorkVenta");
            // The VENTA worker writes purchaseQueryResponse again, so the value returned here is
            // the answer to the sale, not to the card read.
            return Wrapper.Get<PurchaseQueryResponse>(w, "purchaseQueryResponse");
        }

        [Fact]
        public void Sale_is_authorised_and_confirmed()
        {
            var w = Crear("POS1");
            var r = Venta(w, 1500m, 5000m);
            // Both the host's ResponseCode of 0 and the wrapper's own check of the POS response
            // code must accept the sale.
            Assert.True(r.ResponseCode == 0 && (bool)Wrapper.Call(w, "CheckPosResponseCode", r.PosResponseCode));
            Assert.False(string.IsNullOrEmpty(r.AuthorizationCode));
            Assert.True(w.ConfirmTransaction("A-1234", new CreditValidatorResult()));
        }

        [Fact]
        public void Sale_over_the_card_balance_is_declined()
        {
            // The refusal comes out of one of Venta's workers as a CreditValidationException
            // carrying the host's text.
            var e = Assert.Throws<CreditValidationException>(() => Venta(Crear("POS2"), 1500m, 1000m));
            Assert.Equal("Saldo insuficiente.", e.Message);
        }

        [Fact]
        public void Batch_close_report_carries_the_closed_totals()
        {
            var w = Crear("POS3");
            Venta(w, 1500m, 5000m);
            terminal.CerrarLote("POS3");
            // GetCreditValidatorBehaviour is static, and the second call shows that it changes
            // what DoCloseOfTransactions does: with SELF_PRINT=false the report is built, with
            // SELF_PRINT=true a BusinessException is thrown.
            Assert.False(GEOITDWrapper.GetCreditValidatorBehaviour(new[] { "SELF_PRINT=false" }).AutomaticSelfPrintTransactions);
            var report = w.DoCloseOfTransactions();
            // The report's fields are separated by :: and its totals by @@. Here 1500 is the sale,
            // POS3 the POS, 10 the card's AcquirerId, and 858 the mapped currency.
            Assert.StartsWith("$ 1500::POS3::10::1::", report);
            Assert.EndsWith("::1500@@0@@1@@1@@858!!GEOITDUNPARSEDDATA", report);

            GEOITDWrapper.GetCreditValidatorBehaviour(new[] { "SELF_PRINT=true" });
            Assert.Throws<BusinessException>(() => w.DoCloseOfTransactions());   // closed on the terminal itself
        }
    }

    [Collection("CardSoap")]
    public class TransactT4WSWrapperTests : IClassFixture<Host<T4.ConcentradorService>>
    {
        private readonly T4.ConcentradorService concentrador;
        /// <summary>
        /// Each Crear call sets this field, so it always holds the terminal of the test that is
        /// running.
        /// </summary>
        private T4.Terminal terminal;

        public TransactT4WSWrapperTests(Host<T4.ConcentradorService> host)
        {
            concentrador = host.Service;
            // Runs before every test, since xUnit builds a new instance of the class per test, and
            // sets SegundosConsultar on the shared service each time.
            concentrador.SegundosConsultar = 0;
        }

        private TransactT4WSWrapper Crear(string term, decimal saldo)
        {
            // Registers the terminal under company EMP with hash HASH, then puts a debit card with
            // the given balance on it.
            terminal = concentrador.AltaTerminal("EMP", term, "HASH");
            concentrador.PasarTarjeta(term, new T4.Tarjeta { TarjetaId = 2, TarjetaTipo = "DEB", Numero = "5413330000000019", EmisorId = 7, Titular = "ANA PEREZ", Saldo = saldo });
            // Card id 2, of type DEB, maps to MAESTRO through external code 2(D). The first six
            // digits of the card number, 541333, map to bank BROU.
            return new TransactT4WSWrapper(Wrapper.Config(term + " | HASH",
                Wrapper.Mapeo(MapeCodigosSistemaTipoEntidad.TarjetasCredito, "MAESTRO", "2(D)"),
                Wrapper.Mapeo(MapeCodigosSistemaTipoEntidad.Monedas, "UYU", "0858"),
                Wrapper.Mapeo(MapeCodigosSistemaTipoEntidad.Bancos, "BROU", "541333")));
        }

        // DoQuery fills the transaction before its window; its worker posts it and polls the answer.
        private CreditValidatorResult Venta(TransactT4WSWrapper w, double centesimos, out bool aprobada)
        {
            // The wrapper already holds the transaction object, so the test fills it in place, as
            // DoQuery would.
            var tx = Wrapper.Get<ITarjetasTransaccion_400Transaccion>(w, "TransActTransaccion");
            tx.Operacion = "VTA";
            tx.Monto = centesimos;
            tx.MonedaISO = "0858";
            tx.TarjetaId = 2;
            // The worker posts the transaction and keeps the answer in the wrapper.
            // ConfirmTransaction then decides approval from that answer and fills result.
            Wrapper.Work(w, "_backgroundWorker_DoWorkConfirmarTransaccion", new CreditValidatorParams());
            var result = new CreditValidatorResult();
            aprobada = w.ConfirmTransaction("A-1234", result);
            return result;
        }

        [Fact]
        public void Card_read_maps_debit_card_bank_and_last_four()
        {
            var w = Crear("T10", 0);
            Wrapper.Set(w, "result", new CreditValidatorResult());   // ReadCard creates it before its window
            Wrapper.Work(w, "_backgroundWorker_DoWorkReadCard", new CreditValidatorParams { MileLioMonedaCode = "UYU" });
            var r = Wrapper.Get<CreditValidatorResult>(w, "result");
            // A balance of 0 doesn't stop the read. The last four digits 0019 come from the card
            // number.
            Assert.True(r.Aprobado && r.EsDebito);
            Assert.Equal("MAESTRO", r.MileLioTarjetaCode);
            Assert.Equal("0019", r.NroTarjeta);
            Assert.Equal("BROU", r.MileLioBancoCode);
        }

        [Fact]
        public void Sale_is_approved_and_confirmed_with_its_authorisation()
        {
            bool aprobada;
            // 14000 centésimos is 140.00, which is within the balance of 500 that Crear puts on
            // the card.
            var r = Venta(Crear("T11", 500), 14000, out aprobada);
            Assert.True(aprobada);
            // These are the authorisation and batch expected for the first sale on a newly
            // registered terminal.
            Assert.Equal("000001", r.NroAutorizacion);
            Assert.Equal("1", r.Lote);
        }

        [Fact]
        public void Sale_over_the_card_balance_is_not_confirmed()
        {
            bool aprobada;
            // The same 140.00 is over a balance of 100, so the host refuses it.
            var r = Venta(Crear("T12", 100), 14000, out aprobada);
            Assert.False(aprobada);
            // Respuesta carries the host's refusal text.
            Assert.Equal("Saldo insuficiente", r.Respuesta);
        }

        [Fact]
        public void Batch_close_is_posted_and_polled_until_finished()
        {
            var w = Crear("T13", 0);
            // No argument is passed, so the close handler gets a null DoWorkEventArgs.Argument.
            Wrapper.Work(w, "_backgroundWorker_DoWorkCierreLote");
            Assert.Equal(2, terminal.Lote);   // the terminal closed batch 1 and opened batch 2
        }
    }
}
