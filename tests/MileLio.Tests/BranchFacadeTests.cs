/*
 * Exercises the point-of-sale work of BranchFacade on the sample shop's database: login, invoices
 * and their printing, suspension, voiding and rollback, card validation, cash openings and
 * closings, vouchers, receipts and late interest, purchase invoices, coupons, loyalty points, the
 * time clock, replication and branch-database upkeep. Each test takes its facade from
 * SampleShop.Branch and inserts the rows it needs with plain SQL, under names made unique by
 * Unico. Invoices are built with NuevaFactura, or saved at once with Vender, which opens the
 * register first. Several tests change branch parameters or settings and reset some of them in
 * finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.ServiceModel.Configuration;
using MileLio.Branch.BL.MilelioWS;
using MileLio.Tests.CardSoap;
using DevExpress.XtraReports.UI;
using MileLio.Branch.BL;
using MileLio.Common.BL;
using MileLio.Common.BL.ParamObjects;
using MileLio.Commons.CreditValidations;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Entities.PresentationModelDefinitions;
using Xunit;

namespace MileLio.Tests
{
    /// <summary>
    /// The point-of-sale jobs of BranchFacade on the database, through the facade as the point of sale creates it (the
    /// sample shop's seller at branch 1, POS 1), on rows each test makes beside the sample shop.
    /// </summary>
    [Collection("Database")]
    public class BranchFacadeTests
    {

        /// <summary>
        /// Runs once, before any test of the class builds a facade, to register
        /// EF4Resources.ResourceBridge.
        /// </summary>
        static BranchFacadeTests() { EF4Resources.ResourceBridge.Register(); }

        /// <summary>
        /// Appends the first eight hex digits of a fresh GUID, e.g. "cajero" + "3f2a9c1b", so rows
        /// inserted by one run don't share names with rows of another.
        /// </summary>
        static string Unico(string prefijo) => prefijo + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>An enabled employee of type 1 with a user of that name (password "clave", no role): (employee, user).</summary>
        static Tuple<long, long> NuevoEmpleado(string nombre)
        {
            // The retail and employee rows hang off the new Cliente row. Its scope_identity id is
            // reused as the Empleado's ID_Cliente and as its Numero_Empleado, which is why Item1
            // serves later as the employee id.
            long cliente = Convert.ToInt64(SampleShop.Sql("insert into Cliente (Nombre, Suspendido, ID_Empresa, Condicion_IVA, Borrado, Usr_Creacion, Fecha_Creacion, Estado_Avisos) " +
                "values (@p0, 0, 1, 0, 0, 1, getdate(), 0); select scope_identity()", nombre));
            SampleShop.Sql("insert into Cliente_Retail (ID_Cliente, Apellido, ID_Tipo_Doc_Identidad, Estado_Civil, Sexo) values (@p0, 'Prueba', 1, 1, 1)", cliente);
            SampleShop.Sql("insert into Empleado (ID_Cliente, Numero_Empleado, Empleado_Habilitado, Limite_Mes_Monto, Limite_Mes_Unidades, Monto_Restante_Mes, " +
                "Unidades_Restantes_Mes, ID_Tipo_Empleado, Fecha_Inicio_Trabajo) values (@p0, @p0, 1, 0, 0, 0, 0, 1, getdate())", cliente);
            // The user is tied to the same Cliente and gets no role row, which the login test
            // relies on to see the sales permission refused.
            long usuario = Convert.ToInt64(SampleShop.Sql("insert into Usuario (Nombre_Usuario, Password, Tope_Descuento_Linea_Factura, Tope_Descuento_Total_Factura, ID_Cliente, " +
                "Usr_Creacion, Fecha_Creacion, Borrado) values (@p0, 'clave', 0, 0, @p1, 1, getdate(), 0); select scope_identity()", nombre, cliente));
            return Tuple.Create(cliente, usuario);
        }

        /// <summary>Sets (or with null removes) a text parameter's value at branch 1 (Entidad 2), as the back office keeps it.</summary>
        internal static void ParametroSucursal(string codigo, string valor)
        {
            // Deleting first keeps at most one value per parameter at branch 1, so a second call
            // replaces the value rather than duplicating it. A code missing from Parametro makes
            // both statements touch no rows.
            SampleShop.Sql("delete from Parametro_Inst where Entidad = 2 and ID_Entidad_Sistema = 1 and ID_Parametro = (select ID_Parametro from Parametro where Codigo = @p0)", codigo);
            if (valor != null)
                SampleShop.Sql("insert into Parametro_Inst (ID_Parametro, Entidad, ID_Entidad_Sistema, Valor_Primitivo, Usr_Creacion, Fecha_Creacion) " +
                    "select ID_Parametro, 2, 1, @p1, 1, getdate() from Parametro where Codigo = @p0", codigo, valor);
        }

        /// <summary>An invoice of that type with one line per barcode (one unit each), totalled, paid in cash.</summary>
        internal static Factura NuevaFactura(BranchFacade caja, long tipoDocumento, params string[] codigosBarras) =>
            NuevaFactura(caja, caja.GetTiposDocumento(TipoDoc.Factura).Single(t => t.ID == tipoDocumento), codigosBarras);

        /// <summary>
        /// Builds the invoice in the local currency at exchange rate 1, with the logged-in user as
        /// seller, and adds one quantity-1 line per barcode; with no barcodes the invoice has no
        /// lines.
        /// </summary>
        static Factura NuevaFactura(BranchFacade caja, TipoDocumento tipo, params string[] codigosBarras)
        {
            var moneda = caja.GetMonedaLocal();
            var factura = new Factura { IDTipoDocumento = tipo.ID, TipoDocumento = tipo, IDMoneda = moneda.ID, Moneda = moneda, IDVendedor = caja.CallerUser.ID,
                IDEmpresa = caja.Empresa.ID, IDImpuestoIVA = caja.Empresa.IDImpuestoIVA, FechaDocumento = DateTime.Now, ValorCotizacion = 1 };
            // Categories are read once and handed to every line's creation.
            var categorias = caja.GetAllCategoriaProducto(false);
            foreach (var codigo in codigosBarras)
                factura.Lineas.Add(caja.CreateLineaFacturaRetail(caja.GetSKUEmpresaByCodigoBarras(codigo, null, null, false), 1, null, moneda, null,
                    caja.Sucursal, null, categorias, tipo.CalculaImpuestos, codigo));
            // Totals must be computed before the cash payment is added, because the payment amount
            // is taken from TotalFinalIVAIncl.
            caja.CalculateFacturaTotals(factura);
            // The single payment is cash in the local currency at rate 1, described by the payment
            // type's name.
            var efectivo = caja.GetTipoMedioPagoEfectivo();
            factura.MediosPago.Add(new FacturaMedioPago { IDTipoMedioPago = efectivo.ID, TipoMedioPago = efectivo, IDMoneda = moneda.ID, Moneda = moneda,
                Monto = factura.TotalFinalIVAIncl, ValorCotizacion = 1, Descripcion = efectivo.Nombre });
            return factura;
        }

        /// <summary>
        /// Opens the register first because CreateFactura refuses a sale while it is closed; Item2
        /// of the returned tuple is the saved invoice.
        /// </summary>
        static Factura Vender(BranchFacade caja, long tipoDocumento, params string[] codigosBarras)
        {
            SampleShop.AbrirCaja(caja);
            return caja.CreateFactura(NuevaFactura(caja, tipoDocumento, codigosBarras), null, null, 0, 0, null, null).Item2;
        }

        // ---------------------------------------------------------------- login and start-up

        [Fact]
        public void Login_ElVendedorEntraConSuClave_OtraClaveOSinPermisoDeVentasNo()
        {
            // SampleShop.Branch logs in as the seller "demo" at the sample branch and POS.
            var caja = SampleShop.Branch();
            Assert.Equal("demo", caja.CallerUser.NombreUsuario);
            Assert.Equal(SampleShop.POS, caja.Pos.ID);
            Assert.True(caja.UsuarioTienePermiso(FuncionesSeguridadCodes.LOGIN_SALES, caja.Sucursal, caja.CallerUser.ID));

            // With a wrong password the constructor throws before any facade exists, with the
            // invalid-user message.
            var mal = Assert.Throws<BusinessException>(() => new BranchFacade(SampleShop.User, "otra", new EntityID<Sucursal>(SampleShop.Sucursal),
                new EntityID<POS>(SampleShop.POS), connectionString: SampleShop.Connection));
            Assert.Equal(Messages.Facade_UsuarioInvalido, mal.Message);

            // An enabled employee whose user holds no role anywhere.
            string nombre = Unico("cajero");
            NuevoEmpleado(nombre);
            // A valid user without roles gets past the password check but is refused with the
            // message that names the branch.
            var sinPermiso = Assert.Throws<BusinessException>(() => new BranchFacade(nombre, "clave", new EntityID<Sucursal>(SampleShop.Sucursal),
                new EntityID<POS>(SampleShop.POS), connectionString: SampleShop.Connection));
            Assert.Equal(string.Format(Messages.Facade_NoPermiso_EntrarSucursal, caja.Sucursal.Nombre), sinPermiso.Message);
        }

        [Fact]
        public void Arranque_LaPropiedadDelPOSLoHabilitaYLaBaseNoEsDeSucursal()
        {
            var caja = SampleShop.Branch();
            var sucursal = new EntityID<Sucursal>(SampleShop.Sucursal);
            var pos = new EntityID<POS>(SampleShop.POS);
            // Loads the branch and POS by id without logging in; their names are compared with
            // those the logged-in facade holds.
            BranchFacade.GetSucursalAndPOSForLogin(out Sucursal suc, out POS p, sucursal, pos, SampleShop.Connection);
            Assert.Equal(caja.Sucursal.Nombre, suc.Nombre);
            Assert.Equal(caja.Pos.Descripcion, p.Descripcion);

            Assert.True(BranchFacade.CanStartUpApp(sucursal, pos));                 // no property: allowed
            try
            {
                // Writing 'False' into this property for branch 1 and POS 1 turns start-up off.
                // The finally removes the row by key, so later tests start without it.
                SampleShop.Sql("insert into Propiedades_Sucursal (ID_SUCURSAL, ID_POS, Clave, Valor, EDITABLE_USUARIO) values (1, 1, 'PROPIEDAD_SUCURSAL_APP_SALES_HABILITADA', 'False', 0)");
                Assert.False(BranchFacade.CanStartUpApp(sucursal, pos));
            }
            finally
            {
                SampleShop.Sql("delete from Propiedades_Sucursal where Clave = 'PROPIEDAD_SUCURSAL_APP_SALES_HABILITADA'");
            }

            Assert.False(BranchFacade.EsSucursalDB());                             // the sample shop is the central database
            Assert.True(BranchFacade.ConectadoAlServidor());
            Assert.Null(caja.GetMainServerConnection());
        }

        // ---------------------------------------------------------------- the invoice

        [Fact]
        public void Venta_LineasConElPrecioDeLaLista_TotalesYTicketFiscalNumeradoPorLaImpresora()
        {
            var caja = SampleShop.Branch();
            // Prices are read from the branch's list before the invoice is built, so the lines can
            // be checked against them.
            decimal precio1 = caja.GetPrecioSKUEmpresaRetail(SampleShop.SKUEmpresa1, caja.Sucursal);
            decimal precio2 = caja.GetPrecioSKUEmpresaRetail(SampleShop.SKUEmpresa2, caja.Sucursal);
            var factura = NuevaFactura(caja, SampleShop.TipoDocumentoTicketFiscal, SampleShop.CodigoBarras1, SampleShop.CodigoBarras2);
            Assert.Equal(new[] { precio1, precio2 }, factura.Lineas.Select(l => l.PrecioUnitario));
            // Each line's VAT-inclusive amount is rounded to cents on its own, and only then are
            // the two added.
            Assert.Equal(Math.Round(precio1 * 1.22m, 2) + Math.Round(precio2 * 1.22m, 2), factura.TotalFinalIVAIncl);    // IVA 22 %
            Assert.StartsWith(SampleShop.CodigoBarras1 + " Remera", factura.Lineas[0].TextoLinea);                          // TXT_LIN_FACTURA

            SampleShop.AbrirCaja(caja);
            // The saved invoice must carry the id of the opening returned by
            // GetAperturaCajaActual.
            var creada = caja.CreateFactura(factura, null, null, 0, 0, null, null).Item2;
            Assert.Equal(caja.GetAperturaCajaActual().Item1.ID, creada.IDArqueoApertura);
            // Two lines give two stock movements of type 100, and the invoice's cash movements add
            // up to its total.
            Assert.Equal(2L, Convert.ToInt64(SampleShop.Sql("select count(*) from Movimiento_Stock where ID_Documento = @p0 and ID_Tipo_Movimiento_Stock = 100", creada.ID)));
            Assert.Equal(factura.TotalFinalIVAIncl, Convert.ToDecimal(SampleShop.Sql("select sum(Monto) from Movimiento_Caja where ID_Documento = @p0", creada.ID)));

            // A second sale is printed right after the first, so its internal number can be
            // compared with the first one's.
            var impresa = caja.PrintFactura(creada.ID, caja.Pos.GetEntityID(), false, null, false);
            var segunda = caja.PrintFactura(Vender(caja, SampleShop.TipoDocumentoTicketFiscal, SampleShop.CodigoBarras2).ID, caja.Pos.GetEntityID(), false, null, false);
            Assert.Equal("0001", impresa.SerieInterna);                             // the POS's fiscal number
            Assert.Equal(impresa.NumeroInterno + 1, segunda.NumeroInterno);         // the printer's next number
            // Printing sets FechaImpresion, read back here through SearchFactura.
            Assert.NotNull(caja.SearchFactura(creada.GetEntityID(), true).FechaImpresion);
            Assert.Throws<BusinessException>(() => caja.PrintFactura(creada.ID, caja.Pos.GetEntityID(), false, null, false));   // a fiscal ticket prints once
        }

        [Fact]
        public void Factura_SeSuspendeYSeReanudaConSusLineas()
        {
            var caja = SampleShop.Branch();
            var factura = NuevaFactura(caja, SampleShop.TipoDocumentoFactura, SampleShop.CodigoBarras1, SampleShop.CodigoBarras2);
            // Suspending saves the invoice and returns its id without making it a sale.
            long id = caja.SuspenderFactura(factura);

            // The resumable list is filtered by document type and currency, and it must include
            // the suspended invoice.
            Assert.Contains(caja.GetFacturasForReaundacion(factura.TipoDocumento, factura.Moneda), f => f.ID == id);
            // Resuming loads the invoice with its lines and clears Suspendida, which also drops it
            // from the resumable list.
            var reanudada = caja.ReanudarFactura(new EntityID<Factura>(id), caja.GetAllCategoriaProducto(false), true);
            Assert.False(reanudada.Suspendida);
            // The SKU ids are sorted, so the check doesn't depend on the order in which the lines
            // come back.
            Assert.Equal(new long?[] { SampleShop.SKUEmpresa1, SampleShop.SKUEmpresa2 }, reanudada.Lineas.Select(l => (long?)l.IDSKUEmpresa).OrderBy(x => x));
            Assert.DoesNotContain(caja.GetFacturasForReaundacion(factura.TipoDocumento, factura.Moneda), f => f.ID == id);
        }

        [Fact]
        public void Factura_ImpresaSeAnulaConNotaDeCredito_NoImpresaSeDeshace()
        {
            var caja = SampleShop.Branch();
            var factura = Vender(caja, SampleShop.TipoDocumentoFactura, SampleShop.CodigoBarras1);
            // Voiding needs a printed invoice, so this first attempt fails.
            Assert.Throws<BusinessException>(() => caja.AnularFactura(factura.GetEntityID(), "", null, 0));  // not printed yet
            var impresa = caja.PrintFactura(factura.ID, caja.Pos.GetEntityID(), false, null, false, false);      // numbered on printer 1's form
            Assert.NotNull(impresa.NumeroPreImpresoFormVia1);

            // Voiding a printed invoice creates a credit note of the note type, linked by
            // IDFacturaAnulacion and with the same total, and marks the invoice Extornada.
            var nota = caja.AnularFactura(factura.GetEntityID(), "devuelve", null, 0);
            Assert.Equal(SampleShop.TipoDocumentoNotaCredito, nota.IDTipoDocumento);
            Assert.Equal(factura.ID, nota.IDFacturaAnulacion);
            Assert.Equal(factura.TotalFinalIVAIncl, nota.TotalFinalIVAIncl);
            Assert.True(caja.SearchFactura(factura.GetEntityID(), true).Extornada);
            // Movements with Signo 0 count as positive and the rest as negative. Across the
            // invoice and its note the unit sold comes back, so the sum is zero.
            Assert.Equal(0m, Convert.ToDecimal(SampleShop.Sql("select sum(case when t.Signo = 0 then m.Cantidad else -m.Cantidad end) from Movimiento_Stock m " +
                "join Tipo_Movimiento_Stock t on t.ID_Tipo_Movimiento_Stock = m.ID_Tipo_Movimiento_Stock where m.ID_Documento in (@p0, @p1)", factura.ID, nota.ID)));  // the unit is back
            Assert.Throws<BusinessException>(() => caja.AnularFactura(factura.GetEntityID(), "", null, 0));  // already voided
            Assert.Throws<BusinessException>(() => caja.RollBackFactura(factura.GetEntityID()));              // printed: can't be undone

            // An unprinted sale can be rolled back: afterwards its Factura row and its stock
            // movements are gone.
            var temporal = Vender(caja, SampleShop.TipoDocumentoFactura, SampleShop.CodigoBarras2);
            caja.RollBackFactura(temporal.GetEntityID());
            Assert.Null(SampleShop.Sql("select ID_Documento from Factura where ID_Documento = @p0", temporal.ID));
            Assert.Equal(0L, Convert.ToInt64(SampleShop.Sql("select count(*) from Movimiento_Stock where ID_Documento = @p0", temporal.ID)));
        }

        [Fact]
        public void DevolucionIVAPromo_AbsorcionesDeSignoOpuestoDeUnaFacturaDevuelvenSuNeto()
        {
            var caja = SampleShop.Branch();
            // The invoice only supplies a document id and a currency for the payment data. The
            // three parameters are set at branch 1 for the generation and removed again in the
            // finally.
            var factura = Vender(caja, SampleShop.TipoDocumentoFactura, SampleShop.CodigoBarras1);
            ParametroSucursal(ParametrosCodes.DEV_PROMO_TARJETA_TIPO_DOC, SampleShop.TipoDocumentoFactura.ToString());
            ParametroSucursal(ParametrosCodes.DEV_PROMO_TARJETA_MEDIO_PAGO, SampleShop.MedioPagoEfectivo.ToString());
            ParametroSucursal(ParametrosCodes.DEV_PROMO_TARJETA_CODBARRAS, SampleShop.CodigoBarras2);
            try
            {
                // Two card payments of the invoice: the company absorbs 30 of one and gives back 10 of the other.
                var pagos = new[] { 60m, -20m }.Select(d => new ConsultaMediosPagoData { IDDocumento = factura.ID, IDMoneda = factura.IDMoneda.Value,
                    DescuentoEstadoCuenta = 10, PorcentajeAbosrcionPromo = 50, MontoDescuentoEstadoCtaSinSigno = d }).ToList();
                // The context is created empty and gets the caller user before the manager uses
                // it; the using block disposes it.
                using (var ctx = CommonFacade.CreateEmptyContext())
                {
                    ctx.CallerUser = caja.CallerUser;
                    // GenerarDocumentosDevolucionIVAPromo is non-public, so it is found by
                    // reflection. It is invoked on a FacturacionMgr built on that context with the
                    // user, branch and POS, and takes the payment list as its one argument.
                    var docs = (List<Factura>)typeof(FacturacionMgr).GetMethod("GenerarDocumentosDevolucionIVAPromo", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(new FacturacionMgr(ctx, caja.CallerUser, caja.Sucursal, caja.Pos), new object[] { pagos });
                    // 60 × 50 % = 30 and −20 × 50 % = −10 net to 20. The result is expected as a
                    // single document whose total and single payment are both 20.
                    var doc = docs.Single();
                    Assert.Equal((20m, 20m), (doc.TotalFinalIVAIncl, doc.MediosPago.Single().Monto));
                }
            }
            finally
            {
                ParametroSucursal(ParametrosCodes.DEV_PROMO_TARJETA_TIPO_DOC, null);
                ParametroSucursal(ParametrosCodes.DEV_PROMO_TARJETA_MEDIO_PAGO, null);
                ParametroSucursal(ParametrosCodes.DEV_PROMO_TARJETA_CODBARRAS, null);
            }
        }

        [Fact]
        public void TicketDeCambio_DeUnaFacturaImpresaSeNumeraComoDocumentoInterno()
        {
            var caja = SampleShop.Branch();
            var factura = Vender(caja, SampleShop.TipoDocumentoTicketFiscal, SampleShop.CodigoBarras1, SampleShop.CodigoBarras2);
            // The change ticket needs a printed invoice; before printing, the call fails with the
            // temporary-invoice message.
            var noImpresa = Assert.Throws<BusinessException>(() => caja.ImprimirTicketCambio(factura.GetEntityID(), false));
            Assert.Equal(Messages.Impresion_TicketCambio_FacturaTemporal, noImpresa.Message);
            // Printing the invoice is what makes the change tickets possible.
            caja.PrintFactura(factura.ID, caja.Pos.GetEntityID(), false, null, false);

            var tipo = caja.GetTipoDocumentoInterno(Enums.TipoDocumento_TicketCambio_Code);
            // Reads the change ticket type's next number before printing; it can be null when the
            // type has no numbering yet.
            var antes = caja.GetSiguienteNumeroDocumento(tipo.GetEntityID());
            caja.ImprimirTicketCambio(factura.GetEntityID(), true);                 // one ticket per article
            // The two articles get two tickets, so the next number rises by 2: after 7 it is 9,
            // and from null it is 3.
            Assert.Equal((antes?.Numero ?? 1) + 2, caja.GetSiguienteNumeroDocumento(tipo.GetEntityID()).Numero);   // the first takes 1
        }

        // ---------------------------------------------------------------- card payments

        [Fact]
        public void Tarjeta_ElValidadorDelParametro_BinesYCierreDeLoteImpreso()
        {
            var caja = SampleShop.Branch();
            // The validator named by the branch parameter is created here and disposed by the
            // using block.
            using (var validador = caja.CreateCreditValidator())
            {
                Assert.IsType<MileLio.CreditValidation.TransactT4Api.TransactT4Wrapper>(validador);
                // A charge of 100 in UYU by VISA in one instalment must be approved.
                var cobro = validador.DoQuery(new CreditValidatorParams { Operacion = CreditValidatorParams.TipoOperacion.COBRO, Monto = 100, MileLioMonedaCode = "UYU",
                    TarjetaCod = "VISA", Cuotas = 1, TotalFacturaIVAInc = 100, CotizacionConversionFacturaEnMonedaMP = 1 });
                Assert.True(cobro.Aprobado);
                Assert.Equal("VISA", cobro.MileLioTarjetaCode);                     // the branch's mapping of the card's code
            }

            // Six hex characters from a fresh GUID make a BIN that no earlier run has saved.
            string bin = Unico("").Substring(0, 6);
            long banco = Convert.ToInt64(SampleShop.Sql("insert into Banco (Nombre, Codigo, ID_Pais, Usr_Creacion, Fecha_Creacion, Borrado) values (@p0, @p0, 1, 1, getdate(), 0); " +
                "select scope_identity()", Unico("Banco ")));
            // Saves the BIN for the new bank, card 1 and country 1, with 16-digit card numbers.
            // CheckBINTarjeta then finds that bank, and an unknown BIN gives null.
            caja.SaveIdentificacionTarjetaBanco(new EntityID<Banco>(banco), new EntityID<TarjetaCredito>(1), new EntityID<Pais>(1), bin, 16);
            Assert.Equal(banco, caja.CheckBINTarjeta(bin, null).IDBanco);
            Assert.Null(caja.CheckBINTarjeta("000000", null));

            // A terminal that doesn't print its batch close (GEOITD's format) has it printed on the vouchers' printer.
            int impresos = XtraReport.PrintJournal.TryGetValue("VOUCHERS", out var diario) ? diario.Count : 0;
            // The vouchers' journal is counted before printing, taking 0 when it has no entry yet.
            // Exactly one more entry is expected, and its text names the card and the batch.
            caja.ImprimirCierreDeLote("$1500::CAJA1::01::12::20261213120000::1500@@0@@1@@24@@858!!GEOITDUNPARSEDDATA");
            Assert.Equal(impresos + 1, XtraReport.PrintJournal["VOUCHERS"].Count);
            Assert.Contains("Cierre de lote Visa - Lote 12", XtraReport.PrintJournal["VOUCHERS"].Last());
        }

        [Fact]
        public void Tarjeta_SinValidadorEnElParametroNoHayCobroConTarjeta()
        {
            var caja = SampleShop.Branch();
            const string param = "(select ID_Parametro from Parametro where Codigo = 'VALIDADOR_TX_CREDITO')";
            // Keeps the current value id of VALIDADOR_TX_CREDITO at branch 1, so the finally can
            // put it back whatever the assertions do.
            object actual = SampleShop.Sql("select ID_Parametro_Valor from Parametro_Inst where ID_Parametro = " + param + " and Entidad = 2 and ID_Entidad_Sistema = 1");
            try
            {
                // Points the branch instance at the NONE value of the same parameter, found by its
                // code.
                SampleShop.Sql("update Parametro_Inst set ID_Parametro_Valor = (select ID_Parametro_Valor from Parametro_Valor where Codigo = @p0 and ID_Parametro = " + param + ") " +
                    "where ID_Parametro = " + param + " and Entidad = 2 and ID_Entidad_Sistema = 1", ParametrosValues.VALIDADOR_TX_CREDITO_NONE);
                // With NONE no validator is created, and the error names the unconfigured
                // parameter.
                var ex = Assert.Throws<BusinessException>(() => caja.CreateCreditValidator());
                Assert.Equal(string.Format(ExceptionsMsgs.ParameterNotConfigured, ParametrosCodes.VALIDADOR_TX_CREDITO), ex.Message);
            }
            finally
            {
                SampleShop.Sql("update Parametro_Inst set ID_Parametro_Valor = @p0 where ID_Parametro = " + param + " and Entidad = 2 and ID_Entidad_Sistema = 1", actual);
            }
        }

        // ---------------------------------------------------------------- cash

        [Fact]
        public void Caja_AperturaMovimientoManualArqueoYCierre_ConLaCajaCerradaNoSeVende()
        {
            var caja = SampleShop.Branch();
            // Closing first makes the register's state known, whatever earlier tests left.
            SampleShop.CerrarCaja(caja);
            Assert.False(caja.IsCajaDelPOSAbierta());
            var cerrada = Assert.Throws<BusinessException>(() => caja.CreateFactura(NuevaFactura(caja, SampleShop.TipoDocumentoFactura, SampleShop.CodigoBarras1),
                null, null, 0, 0, null, null));
            Assert.Equal(ExceptionsMsgs.Caja_Cerrada, cerrada.Message);

            // Counts equal to the theoretical amounts make the opening balanced. Saving it opens
            // the register, and a second opening while it is open is refused.
            var apertura = caja.CreateNewArqueoCaja(TipoArqueo.Apertura);
            foreach (var v in apertura.Valores) v.MontoReal = v.MontoTeorico;
            var abierta = caja.SaveArqueoCaja(apertura, false);
            Assert.True(caja.IsCajaDelPOSAbierta());
            Assert.Equal(abierta.ID, caja.GetAperturaCajaActual().Item1.ID);
            var otra = caja.CreateNewArqueoCaja(TipoArqueo.Apertura);
            foreach (var v in otra.Valores) v.MontoReal = v.MontoTeorico;
            Assert.Equal(Messages.ArqueoCaja_CajaAlreadyAbierta, Assert.Throws<BusinessException>(() => caja.SaveArqueoCaja(otra, false)).Message);

            // A manual movement type with Signo 0, enabled for manual use and needing neither
            // authorisation nor a description, under a unique code.
            long tipoManual = Convert.ToInt64(SampleShop.Sql("insert into Tipo_Movimiento_Caja (Codigo, Nombre, Interno_Sistema, Habilitado_Mov_Manual, Requiere_Autorizacion, " +
                "Requiere_Descripcion, Signo, Es_Deposito, ID_Usuario_Autoriza, ID_Rol_Autoriza, Usr_Creacion, Fecha_Creacion, Borrado) " +
                "values (@p0, 'Ingreso manual', 0, 1, 0, 0, 0, 0, 1, 1, 1, getdate(), 0); select scope_identity()", Unico("ING")));
            var efectivo = caja.GetTipoMedioPagoEfectivo();
            // The cash expected at closing is measured before the movement of 250 and the sale, so
            // the later closing must exceed it by exactly those two.
            decimal teorico = caja.CreateNewArqueoCaja(TipoArqueo.Cierre).Valores.Where(v => v.TipoMedioPago?.ID == efectivo.ID).Sum(v => v.MontoTeorico);
            caja.CreateMovimientoCajaManual(new EntityID<TipoMovimientoCaja>(tipoManual), efectivo.GetEntityID(), caja.GetMonedaLocal().GetEntityID(), null,
                250, "fondo", "1");
            // NuevaFactura pays the sale in cash, so its total also lands in the expected cash.
            var venta = Vender(caja, SampleShop.TipoDocumentoFactura, SampleShop.CodigoBarras2);

            var cierre = caja.CreateNewArqueoCaja(TipoArqueo.Cierre);
            Assert.Equal(teorico + 250 + venta.TotalFinalIVAIncl, cierre.Valores.Where(v => v.TipoMedioPago?.ID == efectivo.ID).Sum(v => v.MontoTeorico));
            foreach (var v in cierre.Valores) v.MontoReal = v.MontoTeorico;
            // Counting the expected amounts gives a zero difference. The closing closes the
            // register, and the test reopens it so later tests can sell.
            var guardado = caja.SaveArqueoCaja(cierre, true);
            Assert.Equal(0, guardado.MontoDiferencia);
            Assert.True(guardado.NumeroInterno > 0);                               // the Z closing's internal number
            Assert.False(caja.IsCajaDelPOSAbierta());
            SampleShop.AbrirCaja(caja);
        }

        [Fact]
        public void Caja_ElCierreConEfectivoDeMenosGuardaLaDiferenciaYSuMovimiento_LaAperturaSiguienteLoLee()
        {
            var caja = SampleShop.Branch();
            Vender(caja, SampleShop.TipoDocumentoFactura, SampleShop.CodigoBarras1);
            // The opening id is kept while the register is still open, to find the difference
            // movement recorded against it.
            long apertura = caja.GetAperturaCajaActual().Item1.ID;
            var efectivo = caja.GetTipoMedioPagoEfectivo();
            var cierre = caja.CreateNewArqueoCaja(TipoArqueo.Cierre);
            foreach (var v in cierre.Valores) v.MontoReal = v.MontoTeorico;
            var contado = cierre.Valores.Single(v => v.TipoMedioPago?.ID == efectivo.ID);
            contado.MontoReal -= 37.50m;                                            // the cash counted 37.50 short
            // With every other count exact, the −37.50 becomes the closing's difference and a
            // DIF_CAJA movement of the same amount.
            var guardado = caja.SaveArqueoCaja(cierre, false);
            Assert.Equal(-37.50m, guardado.MontoDiferencia);
            Assert.Equal(-37.50m, Convert.ToDecimal(SampleShop.Sql("select sum(m.Monto) from Movimiento_Caja m join Tipo_Movimiento_Caja t on " +
                "t.ID_Tipo_Movimiento_Caja = m.ID_Tipo_Movimiento_Caja where t.Codigo = 'DIF_CAJA' and m.ID_Arqueo_Apertura = @p0", apertura)));

            var siguiente = caja.CreateNewArqueoCaja(TipoArqueo.Apertura);      // the next opening starts from the cash counted
            // The next opening's theoretical cash equals the amount counted at the closing, not
            // the amount expected.
            Assert.Equal(contado.MontoReal, siguiente.Valores.Single(v => v.TipoMedioPago?.ID == efectivo.ID).MontoTeorico);
            SampleShop.AbrirCaja(caja);
        }

        // ---------------------------------------------------------------- vouchers

        [Fact]
        public void Vale_ElVueltoQueSuperaAlEfectivoQuedaEnUnValeDelCliente_SinClienteNoHayVale()
        {
            var caja = SampleShop.Branch();
            SampleShop.AbrirCaja(caja);
            // A random eight-digit identity document lets the customer be found by document alone.
            string documento = new Random().Next(10000000, 99999999).ToString();
            long cliente = Convert.ToInt64(SampleShop.Sql("insert into Cliente (Nombre, Suspendido, ID_Empresa, Condicion_IVA, Borrado, Usr_Creacion, Fecha_Creacion, Estado_Avisos) " +
                "values (@p0, 0, 1, 0, 0, 1, getdate(), 0); select scope_identity()", Unico("cliente ")));
            SampleShop.Sql("insert into Cliente_Retail (ID_Cliente, Apellido, ID_Tipo_Doc_Identidad, Documento_Identidad, Estado_Civil, Sexo) values (@p0, 'Vale', 1, @p1, 1, 1)",
                cliente, documento);

            // Paid 50 over the total by card, with no cash: the change is a voucher of the invoice type's voucher type (103).
            Factura PagadaConTarjeta(long? idCliente)
            {
                var factura = NuevaFactura(caja, SampleShop.TipoDocumentoFactura, SampleShop.CodigoBarras1);
                factura.IDCliente = idCliente;
                // NuevaFactura's cash payment is turned into a credit-card payment, with the
                // branch's first payment plan and an authorisation code.
                var pago = factura.MediosPago[0];
                var tarjeta = caja.GetTipoMedioPagoTarjetaCredito();
                var plan = caja.GetPlanesPagoSucursal().First();
                // The card pays 50 more than the total and no cash payment is left, so the 50 of
                // change must become a voucher.
                pago.IDTipoMedioPago = tarjeta.ID; pago.TipoMedioPago = tarjeta; pago.Monto = factura.TotalFinalIVAIncl + 50;
                pago.Descripcion = plan.TarjetaCredito.Nombre; pago.TarjetaCreditoPlanPagos = plan; pago.TarjetaCreditoAutorizacion = "000001";
                return factura;
            }
            // Without a customer the invoice is refused with the customer-not-set message.
            Assert.Equal(Messages.CreacionVale_ClienteNotSetted, Assert.Throws<BusinessException>(() =>
                caja.CreateFactura(PagadaConTarjeta(null), null, null, 0, 0, null, null)).Message);

            var venta = caja.CreateFactura(PagadaConTarjeta(cliente), null, null, 0, 0, null, null).Item2;
            var vale = Assert.Single(caja.GetVales(documento, false, false));
            Assert.Equal(50m, vale.MontoIVAInc);
            Assert.True(vale.IsValeAutoGenerado);
            Assert.Equal(DateTime.Today.AddDays(30), vale.Vencimiento);
            Assert.Equal(venta.NumeroInterno, vale.DocEmisionNumero);
            // The document rewritten with a dash and a trailing 9, e.g. 12345678 → 1234567-89,
            // must find no voucher.
            Assert.Empty(caja.GetVales(documento.Substring(0, 7) + "-" + documento.Substring(7) + "9", true, true));
        }

        /// <summary>
        /// A voucher of that amount of the voucher type 103 sold alone to a new customer (paid in cash), and a new invoice of the
        /// article(s) paid with it beside the cash payment of NuevaFactura: (customer, voucher, invoice).
        /// </summary>
        static (long cliente, Vale vale, Factura factura) PagoConValeVendido(BranchFacade caja, decimal monto, params string[] codigosBarras)
        {
            // The register is opened because two invoices are saved here.
            SampleShop.AbrirCaja(caja);
            long cliente = Convert.ToInt64(SampleShop.Sql("insert into Cliente (Nombre, Suspendido, ID_Empresa, Condicion_IVA, Borrado, Usr_Creacion, Fecha_Creacion, Estado_Avisos) " +
                "values (@p0, 0, 1, 0, 0, 1, getdate(), 0); select scope_identity()", Unico("regalo ")));
            var moneda = caja.GetMonedaLocal();
            // An invoice without lines sells only the voucher. Totals are recalculated after the
            // voucher is attached, so the cash payment can be set to match them.
            var venta = NuevaFactura(caja, SampleShop.TipoDocumentoFactura);
            venta.IDCliente = cliente;
            // The voucher is of type 103, dated now, in the local currency, for the given amount.
            venta.ValeVendido = caja.CreateVale(new EntityID<Cliente>(cliente), DateTime.Now, moneda.GetEntityID(), monto, new EntityID<TipoDocumento>(103), null);
            caja.CalculateFacturaTotals(venta);
            venta.MediosPago[0].Monto = venta.TotalFinalIVAIncl;
            // The saved invoice's ID_Vale column gives the voucher's id, which SearchVale takes as
            // text.
            var vendido = SampleShop.Sql("select ID_Vale from Factura where ID_Documento = @p0", caja.CreateFactura(venta, null, null, 0, 0, null, null).Item2.ID);
            var vale = caja.SearchVale(vendido.ToString()).Vale;

            // The second invoice keeps NuevaFactura's cash payment at the total before the
            // voucher. Callers must set or remove that payment after the totals are recalculated
            // with the voucher.
            var factura = NuevaFactura(caja, SampleShop.TipoDocumentoFactura, codigosBarras);
            var tipoVale = caja.GetTipoMedioPagoVale();
            factura.MediosPago.Add(new FacturaMedioPago { IDTipoMedioPago = tipoVale.ID, TipoMedioPago = tipoVale, IDMoneda = moneda.ID, Moneda = moneda,
                Monto = monto, ValorCotizacion = 1, Descripcion = tipoVale.Nombre, Vale = vale, ValeTemp = vale });
            caja.CalculateFacturaTotals(factura);
            return (cliente, vale, factura);
        }

        [Fact]
        public void Vale_ElValeVendidoPagaUnaVentaPosteriorConElRestoEnEfectivo()
        {
            var caja = SampleShop.Branch();
            // A voucher of 1500 (it carries the VAT) pays 1500 of the two articles (610 + 1464), the rest in cash.
            var (_, vale, factura) = PagoConValeVendido(caja, 1500, SampleShop.CodigoBarras1, SampleShop.CodigoBarras2);
            // 1500 / 1.22 = 1229.508…, rounded to 1229.51 without VAT.
            Assert.Equal(1229.51m, Math.Round(vale.MontoSinIVA, 2));
            // 2074 − 1500 = 574 is left to pay, and the cash payment is set to that amount.
            Assert.Equal(574m, factura.TotalFinalIVAIncl);
            factura.MediosPago[0].Monto = factura.TotalFinalIVAIncl;
            var creada = caja.CreateFactura(factura, null, null, 0, 0, null, null).Item2;
            Assert.Equal(574m, Convert.ToDecimal(SampleShop.Sql("select Total_Final_Iva_Incl from Factura where ID_Documento = @p0", creada.ID)));
            // Once the sale is saved, the voucher is marked used.
            Assert.Equal(EstadoVale.UTILIZADO, caja.SearchVale(vale.ID.ToString()).EstadoVale);
        }

        [Fact]
        public void Vale_ElValeVendidoQueSuperaLaVentaLaDejaEnCero_ElRestoEnUnValeDeCambio()
        {
            var caja = SampleShop.Branch();
            // A voucher of 1000 alone pays the article of 610: the total is 0 and the 390 left over a change voucher of 103.
            var (cliente, vale, factura) = PagoConValeVendido(caja, 1000, SampleShop.CodigoBarras1);
            // The voucher of 1000 covers the article of 610, leaving a total of 0.
            Assert.Equal(0m, factura.TotalFinalIVAIncl);
            // The second invoice has no customer of its own. The change voucher needs one, as the
            // refused sale in the first voucher test shows.
            factura.IDCliente = cliente;
            // With nothing left to pay, the cash payment is removed.
            factura.MediosPago.RemoveAt(0);
            var creada = caja.CreateFactura(factura, null, null, 0, 0, null, null).Item2;
            Assert.Equal(0m, Convert.ToDecimal(SampleShop.Sql("select Total_Final_Iva_Incl from Factura where ID_Documento = @p0", creada.ID)));
            Assert.Equal(EstadoVale.UTILIZADO, caja.SearchVale(vale.ID.ToString()).EstadoVale);
            // The change voucher's id is read from the saved invoice's ID_Vale_AutoGen.
            var cambio = caja.SearchVale(SampleShop.Sql("select ID_Vale_AutoGen from Factura where ID_Documento = @p0", creada.ID).ToString());
            Assert.Equal(EstadoVale.DISPONIBLE, cambio.EstadoVale);
            Assert.Equal(103L, cambio.Vale.IDTipoDocumento);
            // 1000 − 610 = 390 with VAT; 390 / 1.22 = 319.67 without it.
            Assert.Equal(390m, cambio.Vale.MontoIVAInc);
            Assert.Equal(319.67m, Math.Round(cambio.Vale.MontoSinIVA, 2));
            Assert.Equal(DateTime.Today.AddDays(30), cambio.Vale.Vencimiento);
        }

        // ---------------------------------------------------------------- receipts

        [Fact]
        public void Recibo_CobraParteDeUnaFacturaACredito_YLaMoraDelVencimientoSeFactura_SinDocumentosOArticuloDeMoraNo()
        {
            var caja = SampleShop.Branch();
            SampleShop.AbrirCaja(caja);
            long apertura = caja.GetAperturaCajaActual().Item1.ID;
            long cliente = Convert.ToInt64(SampleShop.Sql("insert into Cliente (Nombre, Suspendido, ID_Empresa, Condicion_IVA, Borrado, Usr_Creacion, Fecha_Creacion, Estado_Avisos) " +
                "values (@p0, 0, 1, 0, 0, 1, getdate(), 0); select scope_identity()", Unico("deudor ")));
            // A credit invoice of 1000 still owed in full, and a sales receipt type (Tipo 6) that moves cash in (100).
            long factura = Convert.ToInt64(SampleShop.Sql("insert into Documento (Fecha_Documento, ID_Tipo_Documento, ID_Empresa, ID_Moneda, ID_Sucursal_Emision, Numero_Interno, " +
                "Usr_Creacion, Fecha_Creacion, Borrado, Renumerando, ACTIVE_FOR_REPLICATION) values (getdate(), 100, 1, 1, 1, 0, 2, getdate(), 0, 0, 0); select scope_identity()"));
            // The Factura row carries 1000 both as total and as Importe_Pendiente, with the
            // customer and the current opening, so the receipt has an open balance to pay.
            SampleShop.Sql("insert into Factura (ID_Documento, ID_Sucursal_Factura, Monto, Total_Impuestos, Total_Descuentos, Total_Descuentos_Sin_Iva, Total_Final_Iva_Incl, Redondeo, " +
                "Recargo, Descuento, Dto_Promo_Reglas, Ptaje_Dto_Total, Extornada, Ingreso_Manual, Suspendida, Tipo, Fecha_Vencimiento, ID_Usuario_Cajero, ID_Usuario_Vendedor, " +
                "ID_Cliente, Valor_Cotizacion, ID_ARQUEO_APERTURA, Total_Neto_Sin_IVA, Total_Dto_Usuario_SIN_IVA, Total_Dto_Promo_Financieras_IVA_INC, " +
                "Total_Dto_Promo_Reglas_SIN_IVA, Total_Dto_Promo_Reglas_IVA_inc, Factor_Puntos_Generados, Comision_Vendedor, ACTIVE_FOR_REPLICATION, Importe_Pendiente) " +
                "values (@p0, 1, 1000, 0, 0, 0, 1000, 0, 0, 0, 0, 0, 0, 0, 0, 0, getdate(), 2, 2, @p1, 1, @p2, 1000, 0, 0, 0, 0, 0, 0, 0, 1000)", factura, cliente, apertura);
            // The sales receipt type is created only when missing, so reruns reuse it.
            if (SampleShop.Sql("select ID_Tipo_Documento from Tipo_Documento where Codigo = 'RECIBO_VENTA'") == null)
                SampleShop.Sql("insert into Tipo_Documento (Tipo, Codigo, Nombre, Interno_Sistema, Admite_Cancelacion, Calcula_Impuestos, Genera_Asiento, Mueve_Stock, Ventas, " +
                    "Es_Contado, Es_Devolucion, Cant_Vias_Imprimir, Cant_Lineas_Formulario, PreImpreso_Correlativo, Requiere_Factura, Dias_Vencimiento, " +
                    "ID_Tipo_Movimiento_Caja, Condicion_IVA, Usr_Creacion, Fecha_Creacion, Borrado, Modo_Impresion, Modo) " +
                    "values (6, 'RECIBO_VENTA', 'Recibo de cobranza', 0, 1, 0, 0, 0, 1, 1, 0, 1, 0, 0, 0, 0, 100, 0, 1, getdate(), 0, 0, 0)");
            // Only the type with this code is taken from the sales receipt types.
            var tipo = caja.GetTiposDocumento(TipoDoc.ReciboVenta).Single(t => t.Codigo == "RECIBO_VENTA");
            var moneda = caja.GetMonedaLocal();
            var efectivo = caja.GetTipoMedioPagoEfectivo();
            // Each call builds a fresh receipt of 600 for the customer, and EnEfectivo builds a
            // matching cash payment. The refused attempt therefore shares nothing with the saved
            // one.
            Recibo NuevoRecibo() => new Recibo { IDTipoDocumento = tipo.ID, TipoDocumento = tipo, IDMoneda = moneda.ID, IDCliente = cliente,
                IDUsuarioCobrador = caja.CallerUser.ID, IDEmpresa = caja.Empresa.ID, FechaDocumento = DateTime.Now, MontoTotal = 600 };
            List<ReciboMedioPago> EnEfectivo() => new List<ReciboMedioPago> { new ReciboMedioPago { IDTipoMedioPago = efectivo.ID, TipoMedioPago = efectivo, IDMoneda = moneda.ID, Monto = 600,
                ValorCotizacion = 1, Descripcion = efectivo.Nombre } };

            // A receipt that pays no document is refused.
            Assert.Equal(Messages.Recibos_NoDocumentSelected, Assert.Throws<BusinessException>(() =>
                caja.SaveRecibo(NuevoRecibo(), caja.Pos.GetEntityID(), EnEfectivo(), TipoConexion.Local)).Message);

            var recibo = NuevoRecibo();
            recibo.DocumentosPagos.Add(new ReciboDocumentoPago { IDDocumentoPago = factura, MontoPago = 600, ValorCotizacion = 1 });
            // Paying 600 of the 1000 leaves 400 pending, and the receipt's cash movements in this
            // opening add up to 600.
            caja.SaveRecibo(recibo, caja.Pos.GetEntityID(), EnEfectivo(), TipoConexion.Local);
            Assert.Equal(400m, Convert.ToDecimal(SampleShop.Sql("select Importe_Pendiente from Factura where ID_Documento = @p0", factura)));
            Assert.Equal(600m, Convert.ToDecimal(SampleShop.Sql("select sum(m.Monto) from Movimiento_Caja m join RECIBO r on r.ID_DOCUMENTO = m.ID_Documento " +
                "join RECIBO_DOCUMENTO_PAGO p on p.ID_RECIBO = r.ID_DOCUMENTO where p.ID_DOCUMENTO_PAGO = @p0 and m.ID_Arqueo_Apertura = @p1", factura, apertura)));

            // Late payment: the instalment still owing 400 is 10 days overdue; at 73 % a year that is 8, invoiced on the article that
            // ART_FACTURAR_POR_MORA names, with one payment term for the whole, on a credit invoice type.
            long vencimiento = Convert.ToInt64(SampleShop.Sql("insert into FACTURA_VENCIMIENTO (ID_FACTURA, CUOTA, TOTAL_CUOTAS, Monto, Monto_Pago, FECHA_VENCIMIENTO, " +
                "ID_Sucursal_Emision, Usr_Creacion, Fecha_Creacion, ACTIVE_FOR_REPLICATION) values (@p0, 1, 1, 1000, 600, @p1, 1, 1, getdate(), 0); select scope_identity()",
                factura, DateTime.Today.AddDays(-10)));
            // A payment term with a single due date and no down payment, under a unique code.
            long termino = Convert.ToInt64(SampleShop.Sql("insert into Termino_Pago (Codigo, Nombre, Cant_Vencimientos, Dias_Vencimiento_Factura, Ptaje_Pago_Contado, Usr_Creacion, " +
                "Fecha_Creacion) values (@p0, 'Contado', 1, 0, 0, 1, getdate()); select scope_identity()", Unico("TP")));
            long credito = TipoFacturaCredito();
            // Bills late interest on the given instalment to the customer, on the credit invoice
            // type with the term just created.
            Factura PorMora() => caja.CreateFacturaForMora(new EntityID<Cliente>(cliente), moneda.GetEntityID(), new EntityID<TipoDocumento>(credito),
                new EntityID<TerminoPago>(termino), null, new List<long> { vencimiento });
            // With the article parameter removed, the call fails naming it; then the article and a
            // 73 % rate are set.
            ParametroSucursal(ParametrosCodes.ART_FACTURAR_POR_MORA, null);
            Assert.Equal("No se definió el parámetro 'ART_FACTURAR_POR_MORA'", Assert.Throws<BusinessException>(() => PorMora()).Message);
            ParametroSucursal(ParametrosCodes.ART_FACTURAR_POR_MORA, SampleShop.CodigoBarras2);
            ParametroSucursal(ParametrosCodes.TASA_MORA_MONEDA_LOCAL, "73");
            var mora = PorMora();
            // 1000 − 600 = 400 owed, 10 days late at 73 % a year: 400 × 0.73 × 10 / 365 = 8.
            Assert.Equal(8m, mora.TotalFinalIVAIncl);
            Assert.Equal(SampleShop.SKUEmpresa2, Assert.Single(mora.Lineas).IDSKUEmpresa);
            // The instalment records today as the date its late interest was generated.
            Assert.Equal(DateTime.Today, Convert.ToDateTime(SampleShop.Sql("select FECHA_GEN_MORA from FACTURA_VENCIMIENTO where ID_FACTURA_VENCIMIENTO = @p0", vencimiento)));
        }

        [Fact]
        public void FacturaCredito_ConEntregaYCuotaAFinDeMes_LaCuotaVenceElMesSiguiente()
        {
            var caja = SampleShop.Branch();
            SampleShop.AbrirCaja(caja);
            long cliente = Convert.ToInt64(SampleShop.Sql("insert into Cliente (Nombre, Suspendido, ID_Empresa, Condicion_IVA, Borrado, Usr_Creacion, Fecha_Creacion, Estado_Avisos) " +
                "values (@p0, 0, 1, 0, 0, 1, getdate(), 0); select scope_identity()", Unico("deudor ")));
            // One instalment due at the end of a month (Dias_Vencimiento_Factura -1) after a 10 % down payment.
            long termino = Convert.ToInt64(SampleShop.Sql("insert into Termino_Pago (Codigo, Nombre, Cant_Vencimientos, Dias_Vencimiento_Factura, Ptaje_Pago_Contado, Usr_Creacion, " +
                "Fecha_Creacion) values (@p0, 'Fin de mes', 1, -1, 10, 1, getdate()); select scope_identity()", Unico("TP")));
            // The invoice uses the credit type and is paid through the term rather than in cash,
            // so NuevaFactura's cash payment is cleared.
            long credito = TipoFacturaCredito();
            var factura = NuevaFactura(caja, credito, SampleShop.CodigoBarras1);
            factura.IDCliente = cliente;
            factura.MediosPago.Clear();
            factura.TerminosPago.Add(new FacturaTerminoPago { IDTerminoPago = termino, IDMoneda = factura.IDMoneda.Value, Monto = factura.TotalFinalIVAIncl,
                ValorCotizacion = 1, Descripcion = "Fin de mes" });

            // AddMonths(1) and DaysInMonth give the last day of the month after the invoice date.
            // Instalment 2 follows the down payment.
            var creada = caja.CreateFactura(factura, null, null, 0, 0, null, null).Item2;
            var mesSiguiente = creada.FechaDocumento.AddMonths(1);
            Assert.Equal(new DateTime(mesSiguiente.Year, mesSiguiente.Month, DateTime.DaysInMonth(mesSiguiente.Year, mesSiguiente.Month)),
                Convert.ToDateTime(SampleShop.Sql("select FECHA_VENCIMIENTO from FACTURA_VENCIMIENTO where ID_FACTURA = @p0 and CUOTA = 2", creada.ID)).Date);
        }

        /// <summary>The credit invoice type, made on first use.</summary>
        private static long TipoFacturaCredito()
        {
            // The type is created only if missing and then read back, so every caller gets the
            // same id.
            if (SampleShop.Sql("select ID_Tipo_Documento from Tipo_Documento where Codigo = 'FAC_CREDITO'") == null)
                SampleShop.Sql("insert into Tipo_Documento (Tipo, Codigo, Nombre, Interno_Sistema, Admite_Cancelacion, Calcula_Impuestos, Genera_Asiento, Mueve_Stock, Ventas, " +
                    "Es_Contado, Es_Devolucion, Cant_Vias_Imprimir, Cant_Lineas_Formulario, PreImpreso_Correlativo, Requiere_Factura, Dias_Vencimiento, " +
                    "ID_Tipo_Movimiento_Stock, ID_Tipo_Movimiento_Stock1, ID_Tipo_Movimiento_Caja, Condicion_IVA, Usr_Creacion, Fecha_Creacion, Borrado, Modo_Impresion, Modo) " +
                    "values (0, 'FAC_CREDITO', 'Factura crédito', 0, 1, 1, 0, 1, 1, 0, 0, 1, 0, 0, 0, 0, 100, 101, 100, 0, 1, getdate(), 0, 0, 0)");
            return Convert.ToInt64(SampleShop.Sql("select ID_Tipo_Documento from Tipo_Documento where Codigo = 'FAC_CREDITO'"));
        }

        // ---------------------------------------------------------------- purchase invoices

        [Fact]
        public void FacturaCompra_ElPagoAlProveedorSaleDeLaCaja()
        {
            var caja = SampleShop.Branch();
            SampleShop.AbrirCaja(caja);
            // A cash purchase invoice type (Tipo 7), cash out (101), the supplier's own number entered by hand (Modo 2); it moves no stock
            // (GenerateMovimientosStockFactura knows the directions of sales invoices and delivery notes only: goods come in by delivery note).
            if (SampleShop.Sql("select ID_Tipo_Documento from Tipo_Documento where Codigo = 'FAC_COMPRA'") == null)
                SampleShop.Sql("insert into Tipo_Documento (Tipo, Codigo, Nombre, Interno_Sistema, Admite_Cancelacion, Calcula_Impuestos, Genera_Asiento, Mueve_Stock, Ventas, " +
                    "Es_Contado, Es_Devolucion, Cant_Vias_Imprimir, Cant_Lineas_Formulario, PreImpreso_Correlativo, Requiere_Factura, Dias_Vencimiento, " +
                    "ID_Tipo_Movimiento_Stock, ID_Tipo_Movimiento_Stock1, ID_Tipo_Movimiento_Caja, Condicion_IVA, Usr_Creacion, Fecha_Creacion, Borrado, Modo_Impresion, Modo) " +
                    "values (7, 'FAC_COMPRA', 'Factura de compra', 0, 1, 1, 0, 0, 0, 1, 0, 1, 0, 0, 0, 0, null, null, 101, 0, 1, getdate(), 0, 0, 2)");
            // Only the type with this code is taken from the purchase types.
            var tipo = caja.GetTiposDocumento(TipoDoc.FACTURA_COMPRA).Single(t => t.Codigo == "FAC_COMPRA");
            var factura = NuevaFactura(caja, tipo, SampleShop.CodigoBarras2);
            factura.IDSucursal = caja.Sucursal.ID;                                  // the purchase window's branch, as the host fills it
            factura.SerieInterna = "P";
            // A random number keeps series P plus number unique, because the saved invoice is
            // found again by type, series and number.
            factura.NumeroInterno = new Random().Next(1, 1000000000);

            // The supplier is given by hand, through its name and RUT.
            caja.SaveFacturaCompra(factura, new FacturaCompraParams { NombreEmpresaProveedorManual = "Proveedor", RUTProveedorManual = "210000000011" });
            long id = Convert.ToInt64(SampleShop.Sql("select ID_Documento from Documento where ID_Tipo_Documento = @p0 and Serie_Interna = 'P' and Numero_Interno = @p1",
                tipo.ID, factura.NumeroInterno));
            Assert.Equal("Proveedor", SampleShop.Sql("select Emisor_Empresa from C_Factura_Compra where ID_Documento = @p0", id));
            Assert.Equal(SampleShop.SKUEmpresa2, Convert.ToInt64(SampleShop.Sql("select ID_SKU_Empresa from C_Factura_Compra_Linea where ID_Factura_Compra = @p0", id)));
            // The invoice's movements of type 101 add up to its total.
            Assert.Equal(factura.TotalFinalIVAIncl, Convert.ToDecimal(SampleShop.Sql("select sum(Monto) from Movimiento_Caja where ID_Documento = @p0 and ID_Tipo_Movimiento_Caja = 101", id)));
        }

        // ---------------------------------------------------------------- coupons and loyalty

        [Fact]
        public void CuponYFidelizacion_ElCuponReservadoQuedaUsadoPorLaVentaQueSumaPuntosALaTarjeta_ElLiberadoNo()
        {
            var caja = SampleShop.Branch();
            string alta = "insert into CUPON_PROMO (Valor_Importe, ID_Moneda_Importe, ID_Sucursal_Emision, ACTIVE_FOR_REPLICATION, Texto_Cupon, Usr_Creacion, Fecha_Creacion) " +
                "values (100, 1, 1, 1, @p0, 1, getdate()); select scope_identity()";
            // Two coupons of 100: one to be used, one to be released.
            long usado = Convert.ToInt64(SampleShop.Sql(alta, Unico("cupon "))), liberado = Convert.ToInt64(SampleShop.Sql(alta, Unico("cupon ")));

            // GetCodigo turns the coupon's id into the code that finds it, with its value of 100.
            var cupon = caja.ObtenerCuponPromo(CuponPromo.GetCodigo(usado));
            Assert.Equal(usado, cupon.ID);
            Assert.Equal(100m, cupon.ValorImporte);
            // An id 1000 past the second coupon is expected not to exist, so no coupon comes back.
            Assert.Null(caja.ObtenerCuponPromo(CuponPromo.GetCodigo(liberado + 1000)));

            // The customer's loyalty card (a programme where 10 pesos earn a point) read by its number, as the point of sale does.
            long cliente = Convert.ToInt64(SampleShop.Sql("insert into Cliente (Nombre, Suspendido, ID_Empresa, Condicion_IVA, Borrado, Usr_Creacion, Fecha_Creacion, Estado_Avisos) " +
                "values (@p0, 0, 1, 0, 0, 1, getdate(), 0); select scope_identity()", Unico("socio ")));
            SampleShop.Sql("insert into Cliente_Retail (ID_Cliente, Apellido, ID_Tipo_Doc_Identidad, Estado_Civil, Sexo) values (@p0, 'Socio', 1, 1, 1)", cliente);
            // A random card number from 800000000 upward.
            long numero = 800000000 + new Random().Next(99999999);
            long programa = Convert.ToInt64(SampleShop.Sql("insert into Tarjeta_Fidelizacion (Nombre, ID_Empresa, Tasa_Conversion_ML_Puntos, Tasa_Conversion_Puntos_ML, " +
                "Usr_Creacion, Fecha_Creacion, Borrado) values (@p0, 1, 10, 2, 1, getdate(), 0); select scope_identity()", Unico("Club ")));
            // The customer's loyalty record starts with 0 points.
            SampleShop.Sql("insert into Fidelizacion_Cliente (Numero, Puntos, ID_Cliente, ID_Tarjeta_Fidelizacion, Usr_Creacion, Fecha_Creacion, Borrado) " +
                "values (@p0, 0, @p2, @p1, 1, getdate(), 0)", numero, programa, cliente);
            var tarjeta = caja.SearchTarjetaFidelizacion(numero);

            // The clearing comes between the two reservations, so only the first coupon is
            // released and the second stays reserved for the sale.
            caja.ReservarCupon(new EntityID<CuponPromo>(liberado));
            caja.ClearCuponesNoUsados();                                            // the sale was given up
            caja.ReservarCupon(cupon.GetEntityID());
            SampleShop.AbrirCaja(caja);
            var factura = NuevaFactura(caja, SampleShop.TipoDocumentoFactura, SampleShop.CodigoBarras1);
            factura.IDCliente = cliente;
            factura.IDFidelizacionCliente = tarjeta.ID;
            // The loyalty card is passed to CreateFactura so the sale earns points at total / 10;
            // for example, 610 gives 61.
            var venta = caja.CreateFactura(factura, null, tarjeta, 0, 0, null, null).Item2;
            Assert.Equal(factura.TotalFinalIVAIncl / 10, caja.SearchTarjetaFidelizacion(numero).Puntos);      // points earned on the total
            // Marking the reserved coupons used records the sale's id and a use date, on the
            // reserved coupon only.
            caja.MarcarCuponesUsados(venta.GetEntityID());
            Assert.Equal(venta.ID, Convert.ToInt64(SampleShop.Sql("select ID_DOCUMENTO_USO from CUPON_PROMO where ID_CUPON_PROMO = @p0", usado)));
            Assert.NotNull(SampleShop.Sql("select Fecha_uso from CUPON_PROMO where ID_CUPON_PROMO = @p0", usado));
            Assert.Null(SampleShop.Sql("select ID_DOCUMENTO_USO from CUPON_PROMO where ID_CUPON_PROMO = @p0", liberado));
        }

        // ---------------------------------------------------------------- employees and the time clock

        [Fact]
        public void Reloj_EntradaYSalidaDelEmpleado_ConUnaEntradaAbiertaNoHayOtra()
        {
            var caja = SampleShop.Branch();
            var usuario = new EntityID<Usuario>(NuevoEmpleado(Unico("reloj")).Item2);
            var tipo = new EntityID<TipoEmpleado>(1);
            // Entering eight hours ago makes entry + 8 h, the exit used below, the current time.
            DateTime entrada = DateTime.Now.AddHours(-8);
            caja.SaveEntrada(usuario, entrada, tipo, "entra");
            // The latest record has no exit and appears among the branch's open entries.
            var abierta = caja.GetUltimoRegistroEntradaSalida(usuario);
            Assert.Null(abierta.Salida);
            Assert.Contains(caja.GetEntradasSalidasActivasSucursal(), e => e.ID == abierta.ID);
            // While that entry is open, another entry is refused, and an exit earlier than the
            // entry is refused as an invalid time.
            Assert.Equal(ExceptionsMsgs.EntradaSalida_RegistroPendiente,
                Assert.Throws<BusinessException>(() => caja.SaveEntrada(usuario, DateTime.Now, tipo, "")).Message);
            Assert.Equal(ExceptionsMsgs.EntradaSalida_HoraInvalida,
                Assert.Throws<BusinessException>(() => caja.SaveSalida(abierta.GetEntityID(), entrada.AddHours(-1), "")).Message);

            // The exit closes the same record, which then leaves the open list. The check allows
            // less than a second between the given and the stored times.
            caja.SaveSalida(abierta.GetEntityID(), entrada.AddHours(8), "sale");
            var cerrada = caja.GetUltimoRegistroEntradaSalida(usuario);
            Assert.Equal(abierta.ID, cerrada.ID);
            Assert.True(Math.Abs((cerrada.Salida.Value - entrada.AddHours(8)).TotalSeconds) < 1);
            Assert.DoesNotContain(caja.GetEntradasSalidasActivasSucursal(), e => e.ID == abierta.ID);
        }

        [Fact]
        public void Empleado_LaSucursalGuardaSusExcepcionesPeroNoAlEmpleado()
        {
            var caja = SampleShop.Branch();
            // Item1 is the employee's id, shared with its Cliente row.
            var empleado = new EntityID<Empleado>(NuevoEmpleado(Unico("excepcion")).Item1);
            // The exception gets the facade's branch even though none is passed.
            var excepcion = caja.SaveExcepcionEmpleado(empleado, new EntityID<TipoEmpleado>(1), DateTime.Today, DateTime.Today.AddDays(7), "cubre vacaciones");
            Assert.Equal(SampleShop.Sucursal, excepcion.IDSucursal);
            Assert.Contains(caja.GetExcepcionesEmpleado(empleado, null, null, null), x => x.ID == excepcion.ID && x.Comentarios == "cubre vacaciones");
            Assert.Throws<ErrorDeProgramacionException>(() => caja.SaveEmpleado(new Empleado()));      // the point of sale never saves employees
        }

        // ---------------------------------------------------------------- replication

        [Fact]
        public void Sincronizacion_ElAgenteDeMezclaDeLaConfiguracionDejaSuSesion_SinUsuarioDelPublicadorNoArranca()
        {
            // The host's own connection string, from which the agent gets the subscriber database.
            var caja = new BranchFacade(SampleShop.User, SampleShop.Password, new EntityID<Sucursal>(SampleShop.Sucursal), new EntityID<POS>(SampleShop.POS),
                connectionString: ConfigurationManager.ConnectionStrings["MileLioEntities"].ConnectionString);
            // Replaces the three publication settings the agent reads, so their values are known
            // whatever earlier runs left.
            SampleShop.Sql("delete from CONFIGURATION_DB where CLAVE in ('PUBLICATION_NAME', 'PUBLISHER_SERVER_NAME', 'PUBLISHER_DB')");
            SampleShop.Sql("insert into CONFIGURATION_DB (CLAVE, VALOR) values ('PUBLICATION_NAME', 'MileLioPub'), ('PUBLISHER_SERVER_NAME', 'CENTRAL'), ('PUBLISHER_DB', 'MileLio')");
            // Without the sync user the agent doesn't start, and the error names the parameter.
            ParametroSucursal(ParametrosCodes.USUARIO_SINCRONIZACION, null);
            Assert.Equal("No se definió el parámetro USUARIO_SINCRONIZACION en mileLio Manager",
                Assert.Throws<BusinessException>(() => caja.InvokeReplicationSyncAgent()).Message);

            // With the sync user and password set, the agent runs and reports its publication and
            // publisher.
            ParametroSucursal(ParametrosCodes.USUARIO_SINCRONIZACION, "sa");
            ParametroSucursal(ParametrosCodes.PASSWORD_SINCRONIZACION, "milelio");
            var salida = new List<string>();
            // The agent's output lines go to the callback and are collected for the assertion.
            caja.InvokeReplicationSyncAgent(salida.Add);                           // REPLMERG.EXE of the setting ReplMergPath
            Assert.Contains(salida, l => l.StartsWith("Agente de mezcla: publicación MileLioPub de CENTRAL.MileLio"));

            Assert.Equal("SIN SINCRO", caja.GetLastMergeSessionStatus().LastSyncSummary);   // not a branch database
            // Marking the database as a branch makes the status come from the last merge session;
            // the finally sets it back to 'N'.
            SampleShop.Sql("update CONFIGURATION_DB set VALOR = 'S' where CLAVE = 'ES_SUCURSAL'");
            try
            {
                var estado = caja.GetLastMergeSessionStatus();
                Assert.Equal(2, estado.LastSyncStatus);
                Assert.Equal("All jobs have executed successfully.", estado.LastSyncStatusDesc);
                Assert.True(estado.LastSyncDate > DateTime.Now.AddMinutes(-5));
            }
            finally
            {
                SampleShop.Sql("update CONFIGURATION_DB set VALOR = 'N' where CLAVE = 'ES_SUCURSAL'");
            }
        }

        [Fact]
        public void Cliente_ParaFacturarTraeLaListaDePreciosDeSuCategoriaEnLaSucursal()
        {
            var caja = SampleShop.Branch();
            // A customer category with the sample price list, and the same list on its row for
            // branch 1, so both places can be checked.
            long categoria = SampleShop.Id("insert into Categoria_Cliente_Retail (Nombre, Descuento, Habilitado, Limite_Compra_Monto, Limite_Compra_Unidades, " +
                "ID_Lista_Precio, Usr_Creacion, Fecha_Creacion, Borrado) values (@p0, 0, 1, 0, 0, @p1, 1, getdate(), 0)", Unico("Categoria "), SampleShop.ListaPrecio);
            SampleShop.Sql("insert into Categoria_Cliente_Retail_Sucursal (ID_Categoria_Cliente_Retail, ID_Sucursal, Descuento, Limite_Compra_Monto, " +
                "Limite_Compra_Unidades, ID_Lista_Precio, Usr_Creacion, Fecha_Creacion, Borrado) values (@p0, @p1, 0, 0, 0, @p2, 1, getdate(), 0)",
                categoria, SampleShop.Sucursal, SampleShop.ListaPrecio);
            // The customer is given the new category and a retail record.
            long cliente = SampleShop.Id("insert into Cliente (Nombre, Suspendido, ID_Empresa, Condicion_IVA, ID_Categoria_Cliente, Borrado, Usr_Creacion, " +
                "Fecha_Creacion, Estado_Avisos) values (@p0, 0, 1, 0, @p1, 0, 1, getdate(), 0)", Unico("cliente "), categoria);
            SampleShop.Sql("insert into Cliente_Retail (ID_Cliente, Apellido, ID_Tipo_Doc_Identidad, Estado_Civil, Sexo) values (@p0, 'Categoria', 1, 1, 1)", cliente);

            // Fetched for invoicing, the customer comes back as ClienteRetail, with its category's
            // list and the category's single branch row loaded.
            var elegido = caja.GetClienteForFacturacion(cliente, null);
            Assert.IsAssignableFrom<ClienteRetail>(elegido);
            Assert.Equal(SampleShop.ListaPrecio, elegido.CategoriaCliente.ListaPrecio.ID);
            var enSucursal = Assert.Single(elegido.CategoriaCliente.Sucursales);
            Assert.Equal(SampleShop.Sucursal, enSucursal.IDSucursal);
            Assert.Equal(SampleShop.ListaPrecio, enSucursal.ListaPrecio.ID);
        }

        [Fact]
        public void MovimientoManual_ElTipoQuePideDescripcionNoSeGuardaSinElla()
        {
            var caja = SampleShop.Branch();
            SampleShop.AbrirCaja(caja);
            // A withdrawal type (Signo 1) that requires a description.
            long tipo = SampleShop.Id("insert into Tipo_Movimiento_Caja (Codigo, Nombre, Interno_Sistema, Habilitado_Mov_Manual, Requiere_Autorizacion, " +
                "Requiere_Descripcion, Signo, Es_Deposito, ID_Usuario_Autoriza, ID_Rol_Autoriza, Usr_Creacion, Fecha_Creacion, Borrado) " +
                "values (@p0, 'Retiro con motivo', 0, 1, 0, 1, 1, 0, 1, 1, 1, getdate(), 0)", Unico("RET"));
            MovimientoCaja Retiro(string descripcion) => caja.CreateMovimientoCajaManual(new EntityID<TipoMovimientoCaja>(tipo),
                caja.GetTipoMedioPagoEfectivo().GetEntityID(), caja.GetMonedaLocal().GetEntityID(), null, 40, descripcion, "1");

            // A description made of a single space is refused, and nothing is written.
            Assert.Throws<MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException>(() => Retiro(" "));
            Assert.Equal(0L, Convert.ToInt64(SampleShop.Sql("select count(*) from Movimiento_Caja where ID_Tipo_Movimiento_Caja = @p0", tipo)));
            // With a real description the movement is saved along with it.
            Retiro("cambio para el banco");
            Assert.Equal("cambio para el banco", SampleShop.Sql("select Descripcion from Movimiento_Caja where ID_Tipo_Movimiento_Caja = @p0", tipo));
        }

        [Fact]
        public void BaseDeSucursal_ElScriptPosteriorAlSnapshotRehaceElStockActual()
        {
            var caja = SampleShop.Branch();
            // The sale first moves the stock of SKU 1 at the branch.
            Vender(caja, SampleShop.TipoDocumentoFactura, SampleShop.CodigoBarras1);
            const string stock = "select Cant_Actual from Resumen_Stock_Actual where ID_SKU_Empresa = @p0 and ID_Sucursal = @p1";
            object actual = SampleShop.Sql(stock, SampleShop.SKUEmpresa1, SampleShop.Sucursal);
            // The stored value is overwritten with 999, so the check can tell whether the script
            // rebuilt it.
            SampleShop.Sql("update Resumen_Stock_Actual set Cant_Actual = 999 where ID_SKU_Empresa = @p0 and ID_Sucursal = @p1", SampleShop.SKUEmpresa1, SampleShop.Sucursal);
            // Removing the executed flag and marking the database as a branch make
            // FinishConfigDBIfNeeded run the script; the finally unmarks the database.
            SampleShop.Sql("delete from CONFIGURATION_DB where CLAVE = 'POSTSNAPSHOT_EJECUTADO'");
            SampleShop.Sql("update CONFIGURATION_DB set VALOR = 'S' where CLAVE = 'ES_SUCURSAL'");
            try
            {
                caja.FinishConfigDBIfNeeded();                                      // PostSnapshotScript.sql beside the program
                // Running the script sets the flag to S and brings the stock row back to its value
                // before the overwrite.
                Assert.Equal("S", SampleShop.Sql("select VALOR from CONFIGURATION_DB where CLAVE = 'POSTSNAPSHOT_EJECUTADO'"));
                Assert.Equal(actual, SampleShop.Sql(stock, SampleShop.SKUEmpresa1, SampleShop.Sucursal));
            }
            finally
            {
                SampleShop.Sql("update CONFIGURATION_DB set VALOR = 'N' where CLAVE = 'ES_SUCURSAL'");
            }
        }

        [Fact]
        public void BaseDeSucursal_ElMantenimientoReindexaLasTablas()
        {
            var caja = SampleShop.Branch();
            // Removing the last rebuild date makes the maintenance due, and removing PUBLISHER_DB
            // makes the central lookup after it fail.
            SampleShop.Sql("delete from CONFIGURATION_DB where CLAVE in ('INDEXES_LAST_REBUILD', 'PUBLISHER_DB')");
            ParametroSucursal(ParametrosCodes.USUARIO_SINCRONIZACION, "sa");
            ParametroSucursal(ParametrosCodes.PASSWORD_SINCRONIZACION, "milelio");
            SampleShop.Sql("update CONFIGURATION_DB set VALOR = 'S' where CLAVE = 'ES_SUCURSAL'");
            try
            {
                // The re-index runs and is recorded; the sync control after it needs the central database, which isn't named
                // here (its res://* metadata would cost the test host this configuration, see App.config).
                var sinCentral = Assert.Throws<BusinessException>(() => caja.DoDBMaintenanceIfNeeded());
                Assert.Equal("Error al obtener el parámetro del Servidor Central: CONFIG_DB_PARAM_PUBLISHER_DB", sinCentral.Message);
                // The re-index is recorded as today's date in dd/MM/yy before the failure
                // surfaces.
                Assert.Equal(string.Format("{0:dd/MM/yy}", DateTime.Today), SampleShop.Sql("select VALOR from CONFIGURATION_DB where CLAVE = 'INDEXES_LAST_REBUILD'"));
            }
            finally
            {
                SampleShop.Sql("update CONFIGURATION_DB set VALOR = 'N' where CLAVE = 'ES_SUCURSAL'");
            }
        }
    }

    /// <summary>The head-office web service through BranchFacade (WS_URL, WS_USUARIO), against its stand-in.</summary>
    [Collection("Database")]
    public class BranchFacadeWSTests : IClassFixture<Host<MileLioWS.MileLioWSService>>
    {
        /// <summary>
        /// The hosted service whose Facturas and Precios dictionaries the test fills and reads.
        /// </summary>
        readonly MileLioWS.MileLioWSService servidor;
        public BranchFacadeWSTests(Host<MileLioWS.MileLioWSService> host) { servidor = host.Service; }

        [Fact]
        public void ServicioCentral_LaSucursalTraeUnaFacturaYMandaUnPrecioASuLista()
        {
            var caja = SampleShop.Branch();
            // The branch is pointed at the address of the MileLioWSSoap client endpoint in the
            // configuration, under user SUCURSAL1.
            string url = ((ClientSection)ConfigurationManager.GetSection("system.serviceModel/client")).Endpoints.Cast<ChannelEndpointElement>()
                .Single(e => e.Name == "MileLioWSSoap").Address.ToString();
            BranchFacadeTests.ParametroSucursal(ParametrosCodes.WS_URL, url);
            BranchFacadeTests.ParametroSucursal(ParametrosCodes.WS_USUARIO, "SUCURSAL1");
            // Invoice 5 has one line whose product id is the text "77" and whose price is a
            // double.
            servidor.Facturas[5] = new FacturaDTO_V1 { IDFacturaDTO = 5, IDMoneda = 1, SerieNumero = "A 5", FacturaLineas = new[] { new FacturaLineaDTO_V1 {
                IDFacturaLineaDTO = 9, IDSKUEmpresa = "77", PrecioUnitario = 10.5, Cantidad = 2, TotalLinea = 21, PrecioUnitarioPagadoIVAInc = 12.81m } } };

            // The branch reads the invoice through the service and converts the line to its own
            // types: 77 as a long and 10.5 as a decimal.
            var factura = caja.SearchFacturaWS(new EntityID<Factura>(5), false);
            Assert.Equal("A 5", factura.SerieNumero);
            Assert.Equal(77L, factura.FacturaLineas[0].IDSKUEmpresa);
            Assert.Equal(10.5m, factura.FacturaLineas[0].PrecioUnitario);

            Assert.True(caja.UpdatePrecioWS(77, 3, 2, 99.5m));                      // product, price list, quality
            // The service keys prices by (list, product as text, quality), so the call's 77, 3, 2
            // is found under (3, "77", 2), with 99.5 stored as a double.
            Assert.Equal(99.5, servidor.Precios[Tuple.Create(3L, "77", 2L)]);
        }
    }
}
