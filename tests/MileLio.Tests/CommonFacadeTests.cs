using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Branch.BL;
using MileLio.Common.BL;
using MileLio.Common.BL.Model;
using MileLio.Common.BL.ParamObjects;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Reports.ListadosOperativos.Adapters;
using DevExpress.XtraReports.UI;
using Xunit;

namespace MileLio.Tests
{
    /// <summary>
    /// CommonFacade's data jobs (db-survey groups 1-10) on the database through the SQL Server stand-in, on the sample
    /// shop and on rows each test makes (names carry a fresh tag, so reruns on the same database don't collide).
    /// </summary>
    [Collection("Database")]
    public class CommonFacadeTests
    {
        static CommonFacadeTests() { EF4Resources.ResourceBridge.Register(); }

        /// <summary>The host gives the facades its connection (kept per thread); the gadgets' facades take the configured one.</summary>
        public CommonFacadeTests() { CommonFacade.ConnectionString = SampleShop.Connection; }

        /// <summary>The facade as the back office's common jobs create it: the demo user on company 1, branch 1.</summary>
        static CommonFacade Facade() => new CommonFacade(SampleShop.Usuario, SampleShop.Empresa, SampleShop.Sucursal);

        /// <summary>A new SKU of product 1 for company 1 (its own stock), first quality, in units.</summary>
        static long NuevoSKUEmpresa()
        {
            long sku = SampleShop.Id("insert into SKU (Contabiliza_Stock, ID_Producto, Usr_Creacion, Fecha_Creacion, Borrado) values (1, 1, 1, getdate(), 0)");
            return SampleShop.Id("insert into SKU_Empresa (ID_SKU, Es_Saldo, Estado, ID_Producto_Empresa, ID_Empresa, ID_Unidad_Stock, ID_Unidad_Venta, ID_Calidad, " +
                "ACTIVE_FOR_REPLICATION, Usr_Creacion, Fecha_Creacion, Borrado) values (@p0, 0, 0, 1, 1, 1, 1, 1, 1, 1, getdate(), 0)", sku);
        }

        /// <summary>Maps a document type on POS 1 to printer 1 with the ticket layout, as the printer set-up does.</summary>
        static void Mapear(CommonFacade facade, long idTipo)
        {
            var mapa = facade.GetMapeoImpresoraLocal(new EntityID<POS>(SampleShop.POS));
            mapa.Add(new MapeoImpresoraLocal { IDTipoDocumento = idTipo, IDImpresoraVirtual = SampleShop.Impresora, NombreImpresoraSistema = "TICKETS", IDReporteLayout = 1 });
            facade.SaveMapeoImpresoraLocal(mapa, new EntityID<POS>(SampleShop.POS));
        }

        /// <summary>A new enabled seller (customer, retail customer, employee, user) with no permissions.</summary>
        static long NuevoUsuario(string nombre, string password)
        {
            long idCliente = Convert.ToInt64(SampleShop.Sql("insert into Cliente (Nombre, Suspendido, ID_Empresa, Condicion_IVA, Borrado, Usr_Creacion, " +
                "Fecha_Creacion, Estado_Avisos) values (@p0, 0, 1, 0, 0, 1, getdate(), 0); select cast(scope_identity() as bigint)", nombre));
            SampleShop.Sql("insert into Cliente_Retail (ID_Cliente, Apellido, ID_Tipo_Doc_Identidad, Documento_Identidad, Estado_Civil, Sexo) " +
                "values (@p0, 'Prueba', 1, @p1, 1, 1)", idCliente, nombre);
            SampleShop.Sql("insert into Empleado (ID_Cliente, Numero_Empleado, Empleado_Habilitado, Limite_Mes_Monto, Limite_Mes_Unidades, Monto_Restante_Mes, " +
                "Unidades_Restantes_Mes, ID_Tipo_Empleado, Fecha_Inicio_Trabajo) values (@p0, @p0, 1, 0, 0, 0, 0, 1, '2020-01-01')", idCliente);
            return Convert.ToInt64(SampleShop.Sql("insert into Usuario (Nombre_Usuario, Password, Tope_Descuento_Linea_Factura, Tope_Descuento_Total_Factura, " +
                "ID_Cliente, Usr_Creacion, Fecha_Creacion, Borrado) values (@p0, @p1, 0, 0, @p2, 1, getdate(), 0); " +
                "select cast(scope_identity() as bigint)", nombre, password, idCliente));
        }

        #region 1. Login audit, permissions, users, gadget settings

        [Fact]
        public void Usuarios_AuditoriaPermisosClaveYGadgets()
        {
            string tag = SampleShop.Tag();
            long idUsuario = NuevoUsuario("u" + tag, "clave");
            var facade = new CommonFacade(idUsuario, SampleShop.Empresa, SampleShop.Sucursal);

            // The login audit entry goes to AUDIT_LOG on the caller's connection.
            using (var ctx = CommonFacade.CreateEmptyContext())
                facade.AddAuiditLog(ctx, "LOGIN", "login " + tag, dato1: tag);
            Assert.Equal("LOGIN", SampleShop.Sql("select AUDIT_TYPE from AUDIT_LOG where OBSERVACIONES = @p0 and ID_SUCURSAL = 1 and DATO1 = @p1",
                "login " + tag, tag));

            // A new user holds no function; a role on the branch gives it the role's functions.
            var sucursal = facade.Sucursal;
            Assert.False(facade.UsuarioTienePermiso("LOGIN_SALES", sucursal, idUsuario));
            Assert.True(facade.UsuarioTienePermiso("LOGIN_SALES", sucursal, SampleShop.Usuario));
            SampleShop.Sql("insert into Permiso_Seguridad (ID_Entidad_Sistema, ID_Usuario, ID_Rol, Entidad, Usr_Creacion, Fecha_Creacion) " +
                "values (1, @p0, 1, 2, 1, getdate())", idUsuario);
            Assert.True(facade.UsuarioTienePermiso("LOGIN_SALES", sucursal, idUsuario));
            Assert.Contains(facade.GetAllPermisosUsuario(), p => p.NombreFuncion == "LOGIN_SALES");

            // The new password is stored as the MD5 of its upper case; the login finds the user by it.
            facade.CambiarClaveUsr("clave", "nueva");
            Assert.Equal("NUEVA".EncryptMD5(true), SampleShop.Sql("select Password from Usuario where ID_Usuario = @p0", idUsuario));
            Assert.Equal(idUsuario, facade.GetUsuario("u" + tag, "NUEVA".EncryptMD5(true)).IDUsuario);
            Assert.Equal("u" + tag, facade.GetUsuariosByFilters(null, "u" + tag, null, null, true).Single().NombreUsuario);

            // A branch gadget on a new window of the user: its settings saved through the gadget facade are read back.
            var branch = new BranchFacade(new EntityID<Usuario>(idUsuario), new EntityID<Sucursal>(SampleShop.Sucursal), new EntityID<POS>(SampleShop.POS));
            var ventana = branch.CreateNewGadgetWindow();
            branch.SaveUserGadegtWindow(ventana);
            var gadget = new GadgetUsuario { IDGadgetWindow = ventana.IDGadgetWindowUsuario, ImplGadget = 7, Width = 2, Height = 1, Pagina = 1 };
            branch.SaveUserGadget(gadget);
            new GadgetBranchFacade(branch.CallerUser, branch.Sucursal, branch.Pos)
                .SaveGadgetSettings(branch.Empresa, branch.CallerUser, 7, gadget.IDGadgetUsuario, "<Settings><Moneda>UYU</Moneda></Settings>");
            Assert.Equal("<Settings><Moneda>UYU</Moneda></Settings>", branch.GetUserGadgets(1).Single().Settings);
        }

        [Fact]
        public void Usuarios_CambioDeClaveRechazaLaClaveViejaErronea()
        {
            long idUsuario = NuevoUsuario("u" + SampleShop.Tag(), "clave");
            var facade = new CommonFacade(idUsuario, SampleShop.Empresa, SampleShop.Sucursal);

            Assert.Throws<BusinessException>(() => facade.CambiarClaveUsr("otra", "nueva"));
            Assert.Throws<BusinessException>(() => facade.CambiarClaveUsr("clave", " "));
            Assert.Equal("clave", SampleShop.Sql("select Password from Usuario where ID_Usuario = @p0", idUsuario));
        }

        [Fact]
        public void Autorizaciones_DeUnaVentaGuardadasListadasYAuditadas()
        {
            string tag = SampleShop.Tag();
            var pos = SampleShop.AbrirCaja(SampleShop.Branch());
            var facade = Facade();

            // A supervisor's authorisation given at POS 1 on a sale (the sale as its entity) is listed with the sale.
            var venta = SampleShop.Vender(pos, SampleShop.SKUEmpresa1, 1);
            facade.SaveAutorizacion(new Autorizacion { Entidad = typeof(Factura).Name, EntityTemp = venta, IDUsuarioAutorizaAccion = SampleShop.Usuario,
                IDUsuarioAutorizaSistema = SampleShop.Usuario, TextoAutorizacion = "Descuento " + tag, Fecha = DateTime.Now, IDPos = SampleShop.POS });
            var autorizacion = Assert.Single(facade.GetAutorizacionesFactura(venta.IDDocumento));
            Assert.Equal("Descuento " + tag, autorizacion.TextoAutorizacion);
            Assert.Equal(1, autorizacion.POSNumero);
            Assert.Equal(EstadoAuditoriaAutorizacion.PENDIENTE_AUDITAR, autorizacion.EstadoAuditoriaAutorizacion);

            // The back office audits it; the audited ones of the day show the auditor and the comment; an unknown one is refused.
            facade.AuditarAutorizacion(new EntityID<Autorizacion>(autorizacion.ID), EstadoAuditoriaAutorizacion.AUDITADO_OK, "ok " + tag);
            var auditada = facade.GetAutorizaciones(DateTime.Today, null, SampleShop.Usuario, null, EstadoAuditoriaAutorizacion.AUDITADO_OK)
                .Single(a => a.ID == autorizacion.ID);
            Assert.Equal("ok " + tag, auditada.ComentariosAuditoria);
            Assert.Equal(SampleShop.User, auditada.NombreUsuarioAuditoria);
            Assert.Throws<EntityNotFoundException>(() => facade.AuditarAutorizacion(new EntityID<Autorizacion>(-1), EstadoAuditoriaAutorizacion.AUDITADO_OK, "x"));
        }

        #endregion

        #region 2. Infrastructure: branch flag, SQL, interface log, category tables, stock rebuild

        [Fact]
        public void Infraestructura_SqlLogTablasDeCategoriasYStock()
        {
            string tag = SampleShop.Tag();
            var facade = Facade();

            Assert.False(CommonFacade.EsSucursalDB());      // the sample database is central ('N')
            Assert.Equal("DEMO", facade.ExecuteSelectSQL("select Codigo from Empresa where ID_Empresa = 1").Rows[0][0]);

            facade.WriteInterfaceLog("PRUEBA", "OK", "Factura", tag, "enviada", "<Factura/>", async: false);
            Assert.Equal("enviada|<Factura/>", SampleShop.Sql("select LOG_MESSAGE + '|' + Dato1 from LOG_INTERFACES where Referencia = @p0", tag));

            // A management unit whose structure has a product category: product 1 gets a value of it, and the rebuilt
            // Producto_All_Categorias has the value under NOM_CAT_<category>.
            long ug = SampleShop.Id("insert into Unidad_Gestion (Nivel, Nombre, Codigo, Usa_Talles, Es_Abstracta, Largo_Max_Cod_Prod, Largo_Max_Talle, " +
                "Largo_Max_Calidad, Largo_Max_Cod_Temporada, ID_Unidad_Medida_Default, ID_Tipo_Producto_Default, Usr_Creacion, Fecha_Creacion, " +
                "Cod_Prod_Automatico) values (0, @p0, @p0, 0, 0, 10, 3, 2, 3, 1, 1, 1, getdate(), 0)", "UG" + tag);
            long cat = SampleShop.Id("insert into Categoria_Producto (Codigo, Nombre, Cantidad_Digitos, Usr_Creacion, Fecha_Creacion, Es_Numerico, Borrado, " +
                "Permite_Repetir_Codigos) values (@p0, @p0, 3, 1, getdate(), 0, 0, 0)", "COL" + tag);
            long val = SampleShop.Id("insert into Valor_Categoria (Codigo, Valor, ID_Categoria_Producto, Usr_Creacion, Fecha_Creacion, Borrado) " +
                "values ('001', @p0, @p1, 1, getdate(), 0)", "Rojo " + tag, cat);
            SampleShop.Sql("insert into Estructura_Unidad_Gestion (Define_SKU, Todos_Valores, Orden_Despliegue, ID_Categoria_Producto, ID_Unidad_Gestion, " +
                "Usr_Creacion, Fecha_Creacion, Requerido) values (0, 1, 1, @p0, @p1, 1, getdate(), 0)", cat, ug);
            SampleShop.Sql("insert into Producto_Valores_Asignados (ID_Producto, ID_Valor_Categoria) values (1, @p0)", val);
            facade.CreateCategoriasTables();
            Assert.Equal("Rojo " + tag, SampleShop.Sql("select NOM_CAT_" + cat + " from Producto_All_Categorias where ID_PRODUCTO = 1"));

            // The stock summary is rebuilt from the movements of a new SKU (type 101 adds).
            long sku = NuevoSKUEmpresa();
            foreach (var cantidad in new[] { 3, 4 })
                SampleShop.Sql("insert into Movimiento_Stock (Fecha, ID_SKU_Empresa, Cantidad, ID_Deposito_Ubicacion, ID_SUCURSAL, ID_Tipo_Movimiento_Stock, " +
                    "ID_Usr_Responsable, Auditado, Usr_Creacion, Fecha_Creacion) values (getdate(), @p0, @p1, 1, 1, 101, 2, 0, 1, getdate())", sku, cantidad);
            SampleShop.Sql("delete from Resumen_Stock_Actual where ID_SKU_Empresa = @p0", sku);
            facade.RegenerateStock();
            Assert.Equal(7.0, Convert.ToDouble(SampleShop.Sql("select Cant_Actual from Resumen_Stock_Actual where ID_SKU_Empresa = @p0 and ID_Sucursal = 1", sku)));
        }

        [Fact]
        public void Infraestructura_BaseDeSucursalSoloConS()
        {
            try
            {
                SampleShop.Sql("update CONFIGURATION_DB set VALOR = 's' where CLAVE = 'ES_SUCURSAL'");
                Assert.True(CommonFacade.EsSucursalDB());
                SampleShop.Sql("update CONFIGURATION_DB set VALOR = 'SI' where CLAVE = 'ES_SUCURSAL'");
                Assert.False(CommonFacade.EsSucursalDB());
            }
            finally { SampleShop.Sql("update CONFIGURATION_DB set VALOR = 'N' where CLAVE = 'ES_SUCURSAL'"); }
        }

        #endregion

        #region 3. Master data: banks, parameters, branches, currencies, document types, code mappings

        [Fact]
        public void DatosMaestros_BancosParametrosSucursalesYMapeos()
        {
            string tag = SampleShop.Tag();
            var facade = Facade();

            var banco = new Banco { Nombre = "Banco " + tag, Codigo = tag, IDPais = 1 };
            facade.SaveBanco(banco);
            Assert.Contains(facade.GetBancos(), b => b.IDBanco == banco.IDBanco && b.Nombre == "Banco " + tag);
            facade.DeleteBanco(banco.GetEntityID());
            Assert.DoesNotContain(facade.GetBancos(true), b => b.IDBanco == banco.IDBanco);

            // A parameter set on the company and on POS 1: the POS has its own value, the branch inherits the company's.
            long par = SampleShop.Id("insert into Parametro (Codigo, Nombre, Tipo_Parametro, Usr_Creacion, Fecha_Creacion) values (@p0, @p0, 0, 1, getdate())", "P" + tag);
            SampleShop.Sql("insert into Parametro_Inst (ID_Parametro, Entidad, ID_Entidad_Sistema, Valor_Primitivo, Usr_Creacion, Fecha_Creacion) " +
                "values (@p0, 1, 1, 'empresa', 1, getdate()), (@p0, 4, 1, 'pos', 1, getdate())", par);
            var pos = facade.GetObjectByID<POS>(SampleShop.POS);
            Assert.Equal("pos", facade.GetValorParametro(pos, "P" + tag).GetString());
            Assert.Equal("empresa", facade.GetValorParametro(facade.Sucursal, "P" + tag).GetString());
            Assert.Null(facade.GetValorParametro(facade.Sucursal, "P" + tag, recursivo: false));

            Assert.Equal("Sucursal Centro", facade.GetSucursalesByFilters(null, "001").Single().Nombre);
            Assert.Equal("UYU", facade.GetMonedaLocal().Codigo);
            var factura = facade.GetTiposDocumento(TipoDoc.Factura).Single(t => t.IDTipoDocumento == SampleShop.TipoDocumentoFactura);
            Assert.Equal("FCA", facade.GetPrefijoDocumento(factura, facade.Sucursal));

            // The card validator's codes: VISA <-> 1 both ways; an unknown code is refused or null, as asked.
            var mapeos = facade.GetAllMapeosSistemaExterno("transact_t4_api_credit_validator");
            Assert.Equal("1", facade.GetMapeoSistemaExterno(mapeos, MapeCodigosSistemaTipoEntidad.TARJETA_CREDITO, " visa "));
            Assert.Equal("UYU", facade.GetMapeoMileLio(mapeos, MapeCodigosSistemaTipoEntidad.MONEDA, "858"));
            Assert.Null(facade.GetMapeoSistemaExterno(mapeos, MapeCodigosSistemaTipoEntidad.TARJETA_CREDITO, "MASTER", false));
            Assert.Throws<BusinessException>(() => facade.GetMapeoMileLio(mapeos, MapeCodigosSistemaTipoEntidad.TARJETA_CREDITO, "9"));
        }

        #endregion

        #region 4. Invoices: lines, prices, totals, tax; the saved invoice read and amended

        [Fact]
        public void Facturas_LineaPrecioTotalesEImpuesto_YLaFacturaGuardada()
        {
            string tag = SampleShop.Tag();
            var facade = Facade();
            var pos = SampleShop.AbrirCaja(SampleShop.Branch());        // the lines and prices are the point of sale's
            var peso = facade.GetMonedaLocal();

            // Price list 1 in force at the branch: 500 before tax; the line adds the product's 22 % IVA and its text follows
            // TXT_LIN_FACTURA.
            Assert.Equal(500m, pos.GetPrecioSKUEmpresaRetail(SampleShop.SKUEmpresa1, pos.Sucursal));
            var sku = facade.GetSKUEmpresaByID(new EntityID<SKUEmpresa>(SampleShop.SKUEmpresa1), false);
            var linea = pos.CreateLineaFacturaRetail(sku, 2, null, peso, null, pos.Sucursal, null, new List<CategoriaProducto>(), true, null);
            Assert.Equal(22m, linea.Impuesto);
            Assert.Equal(1220m, Math.Round(linea.PrecioLineaImpuestoInc, 2));
            Assert.Contains("Remera básica x2", linea.TextoLinea);

            // Totals with a 10 % invoice discount: 1098 with tax, 198 of it tax.
            var factura = new Factura { Moneda = peso, Descuento = 10 };
            factura.Lineas.Add(linea);
            facade.CalculateFacturaTotals(factura);
            Assert.Equal(1098m, Math.Round(factura.TotalFinalIVAIncl, 2));
            Assert.Equal(198m, Math.Round(factura.TotalImpuestos, 2));
            // A tax other than the plain rate is an extension's: with none installed for IVA's implementation it is refused.
            Assert.Throws<BusinessException>(() => facade.CalculateImpuesto(factura, linea, 500m));

            // The POS saves a sale; the common jobs read it back and amend its notes, message and seller.
            var venta = SampleShop.Vender(pos, SampleShop.TipoDocumentoFactura, (SampleShop.SKUEmpresa1, 1), (SampleShop.SKUEmpresa2, 2));
            var id = venta.GetEntityID<Factura>();
            long otroVendedor = NuevoUsuario("v" + tag, "x");
            facade.ModificarObservacionesFactura(id, "obs " + tag);
            facade.ModificarMensajeFactura(id, "gracias " + tag);
            facade.ModificarVendedor(id, new Usuario { IDUsuario = otroVendedor });
            var leida = facade.GetFactura(id);
            Assert.Equal(3538m, leida.TotalFinalIVAIncl);      // (500 + 2 x 1200) + 22 %
            Assert.Equal(2, leida.Lineas.Count);
            Assert.Equal("obs " + tag, leida.Observaciones);
            Assert.Equal("gracias " + tag, leida.Mensaje);
            Assert.Equal(otroVendedor, leida.IDVendedor);
            Assert.Throws<EntityNotFoundException>(() => facade.ModificarObservacionesFactura(new EntityID<Factura>(-1), "x"));
        }

        [Fact]
        public void Facturas_LaFacturaLeidaTraeSusMediosDePago()
        {
            var venta = SampleShop.Vender(SampleShop.Branch(), SampleShop.SKUEmpresa1, 1);
            var pago = Assert.Single(Facade().GetFactura(venta.GetEntityID<Factura>()).AllMediosPago);
            Assert.Equal(TipoMPago.Efectivo, pago.TipoMedioPago);
            Assert.Equal(venta.TotalFinalIVAIncl, pago.Monto);
        }

        #endregion

        #region 5. Numbering, forms, printer mapping, print and reprint, form voids

        /// <summary>The last document the report stand-in printed on the sample POS's ticket printer.</summary>
        static string UltimoTicket() => XtraReport.PrintJournal["TICKETS"].Last();

        [Fact]
        public void Impresion_NumeraImprimeReimprimeYAnulaFormularios()
        {
            string tag = SampleShop.Tag();
            var pos = SampleShop.AbrirCaja(SampleShop.Branch());
            var facade = Facade();
            var tipo = new EntityID<TipoDocumento>(SampleShop.TipoDocumentoFactura);
            var idPos = new EntityID<POS>(SampleShop.POS);
            var impresora = new EntityID<FormularioNumerador>(SampleShop.Impresora);
            long motivo = SampleShop.Id("insert into Motivo_Reimpresion_Documento (Motivo, Usr_Creacion, Fecha_Creacion, Borrado) values (@p0, 1, getdate(), 0)", "M" + tag);

            // The POS's mapping sends type 100 to printer 1 with the sale ticket's layout.
            var mapeo = facade.GetMapeoImpresoraLocal(idPos).Single(m => m.IDTipoDocumento == SampleShop.TipoDocumentoFactura);
            Assert.Equal(SampleShop.Impresora, mapeo.IDImpresoraVirtual);
            Assert.True(facade.CanPrint(facade.GetObjectByID<TipoDocumento>(SampleShop.TipoDocumentoFactura), out _, SampleShop.POS));

            // Printing numbers the sale, takes the next form of printer 1 and prints the ticket; a roll ticket that has its
            // form is not reprinted.
            var venta = SampleShop.Vender(pos, SampleShop.SKUEmpresa1, 1);
            var siguiente = pos.GetSiguienteNumeroPreimpreso(tipo, idPos);
            var impresa = pos.PrintFactura(venta.IDDocumento, idPos, false, null, false);
            Assert.Equal(siguiente.Serie, impresa.SeriePreImpresaFormVia1);
            Assert.Equal(siguiente.Numero, impresa.NumeroPreImpresoFormVia1);
            Assert.True(impresa.NumeroInterno > 0);
            Assert.Contains(impresa.SerieInterna + "-" + impresa.NumeroInterno, UltimoTicket());
            Assert.Throws<BusinessException>(() => pos.ReimprimirDocumento(venta.IDDocumento, motivo, SampleShop.POS, "x"));

            // An invoice type on sheets of 20 lines, mapped on the POS like type 100: its reprint voids the form the sale
            // was on and prints it on the next one.
            long hojas = SampleShop.TipoDocumento((int)TipoDoc.FACTURA, "FH" + tag, 20, 0);
            Mapear(facade, hojas);
            Assert.Equal(SampleShop.Impresora, facade.FindMapeoImpresora(hojas, SampleShop.POS).IDImpresoraVirtual);

            venta = SampleShop.Vender(pos, SampleShop.SKUEmpresa1, 1, hojas);
            siguiente = pos.GetSiguienteNumeroPreimpreso(new EntityID<TipoDocumento>(hojas), idPos);
            impresa = pos.PrintFactura(venta.IDDocumento, idPos, false, null, false);
            pos.ReimprimirDocumento(venta.IDDocumento, motivo, SampleShop.POS, "copia " + tag);
            Assert.Contains(impresa.SerieInterna + "-" + impresa.NumeroInterno, UltimoTicket());
            long nuevoFormulario = Convert.ToInt64(SampleShop.Sql("select Numero_Pre_Imp from Documento_Formulario where ID_Documento = @p0", venta.IDDocumento));
            Assert.Equal(siguiente.Numero + 1, nuevoFormulario);

            // A spoiled blank form is voided by hand; the control of forms lists the print and both voids.
            facade.AnularFormulario(DateTime.Now, siguiente.Serie, nuevoFormulario + 1, nuevoFormulario + 1, new EntityID<MotivoReimpresionDocumento>(motivo),
                impresora, idPos, "rota " + tag, null, false, false);
            var anulaciones = facade.GetAnulacionesFormularios(DateTime.Today, DateTime.Today.AddDays(1), facade.Sucursal.GetEntityID(), idPos)
                .Where(a => a.Motivo == "M" + tag).Select(a => a.NumeroOriginal).OrderBy(n => n);
            Assert.Equal(new[] { siguiente.Numero, nuevoFormulario + 1 }, anulaciones);
            var control = facade.GetControlFormularios(facade.Sucursal.GetEntityID(), impresora, DateTime.Today, DateTime.Today.AddDays(1),
                siguiente.Serie, siguiente.Numero, nuevoFormulario + 1);
            Assert.Contains(control, c => c.NumeroPreImpreso == nuevoFormulario && c.NumeroInterno == impresa.NumeroInterno);
            Assert.Equal(2, control.Count(c => c.TipoRegistro == TipoRegistroControl.ANULACION_FORMUALRIO));

            // A printed form can't be voided, nor a document reprinted for a reason that doesn't exist.
            Assert.Throws<BusinessException>(() => facade.AnularFormulario(DateTime.Now, siguiente.Serie, nuevoFormulario, nuevoFormulario,
                new EntityID<MotivoReimpresionDocumento>(motivo), impresora, idPos, "x", null, false, false));
            Assert.Throws<BusinessException>(() => pos.ReimprimirDocumento(venta.IDDocumento, -1, SampleShop.POS, "x"));
        }

        [Fact]
        public void Numeracion_NumeradorDeLaSucursalDaElNumeroDelDocumentoImpreso_YSeCorrigeAMano()
        {
            string tag = SampleShop.Tag();
            var pos = SampleShop.AbrirCaja(SampleShop.Branch());
            var facade = Facade();
            var idPos = new EntityID<POS>(SampleShop.POS);
            long tipo = SampleShop.TipoDocumento((int)TipoDoc.FACTURA, "FN" + tag, 0, 0);
            Mapear(facade, tipo);

            // The branch numbers the new type in series N from 41: the next number is 42, which the printed sale takes.
            facade.SaveListaSucursalNumeradorDoc(new List<SucursalNumeradorDoc> { new SucursalNumeradorDoc { IDSucursal = SampleShop.Sucursal,
                IDTipoDocumento = tipo, SerieInt = "N", NumeroInt = 41 } }, new List<SucursalNumeradorDoc>());
            var siguiente = facade.GetSiguienteNumeroDocumento(new EntityID<TipoDocumento>(tipo));
            Assert.Equal(("N", 42L), (siguiente.Serie, siguiente.Numero));
            var impresa = pos.PrintFactura(SampleShop.Vender(pos, SampleShop.SKUEmpresa1, 1, tipo).IDDocumento, idPos, false, null, false);
            Assert.Equal(("N", 42L), (impresa.SerieInterna, impresa.NumeroInterno));
            Assert.Equal(43L, facade.GetSiguienteNumeroDocumento(new EntityID<TipoDocumento>(tipo)).Numero);

            // The number is corrected by hand.
            facade.ModificarNroDocumento(new EntityID<Documento>(impresa.ID), "Z", 7);
            Assert.Equal("Z-7", SampleShop.Sql("select Serie_Interna + '-' + cast(Numero_Interno as varchar(20)) from Documento where ID_Documento = @p0", impresa.ID));
        }

        #endregion

        #region 6. Card vouchers

        [Fact]
        public void Tarjetas_VoucherDeUnaVentaConTarjeta()
        {
            string tag = SampleShop.Tag();
            var pos = SampleShop.AbrirCaja(SampleShop.Branch());
            var facade = Facade();
            Assert.True(facade.CanPrintVoucherTC(SampleShop.POS));     // the POS maps vouchers to VOUCHERS

            // The voucher of a VISA payment of one instalment, authorised by the card terminal, for a printed sale.
            var impresa = pos.PrintFactura(SampleShop.Vender(pos, SampleShop.SKUEmpresa2, 1).IDDocumento, new EntityID<POS>(SampleShop.POS), false, null, false);
            var pago = new FacturaMedioPago { TipoMedioPago = facade.GetObjectByID<TipoMedioPago>(SampleShop.MedioPagoTarjeta), Moneda = facade.GetMonedaLocal(),
                Monto = impresa.TotalFinalIVAIncl, TarjetaCreditoPlanPagos = facade.GetObjectByID<PlanPagos>(1, null, true, x => x.TarjetaCredito),
                TarjetaCreditoNumero = 4321, TarjetaCreditoAutorizacion = "A" + tag };
            facade.ImprimirVoucherTc(impresa, pago, SampleShop.POS);
            var copias = XtraReport.PrintJournal["VOUCHERS"].Skip(XtraReport.PrintJournal["VOUCHERS"].Count - 2).ToList();
            Assert.Equal(2, copias.Count);      // the customer's and the shop's
            Assert.All(copias, v =>
            {
                Assert.Contains("VISA 4321", v);
                Assert.Contains("Autorización: A" + tag, v);
                Assert.Contains(impresa.SerieInterna + " " + impresa.NumeroInterno, v);
                Assert.Contains("Importe: $ " + impresa.TotalFinalIVAIncl, v);
            });
            // The card terminal is the point of sale's: the common facade has none to give.
            Assert.Throws<NotImplementedException>(() => facade.CreateCreditValidator(null));
        }

        #endregion

        #region 7. Vouchers: create, search, expiry, gift card, print, from CSV

        [Fact]
        public void Vales_CrearBuscarVencerImprimirYDesdeCSV()
        {
            string tag = SampleShop.Tag();
            var facade = Facade();
            long tipo = SampleShop.TipoDocumento((int)TipoDoc.VALE, "VA" + tag, 0, 60);
            var peso = new EntityID<Moneda>(1);
            var cliente = new EntityID<Cliente>(1);

            // A voucher of 122 for customer 1 at branch 001: 100 before tax, due in the type's 60 days; found by its gift card.
            facade.CrearVale(cliente, peso, 122m, new EntityID<TipoDocumento>(tipo), "regalo " + tag, "001", null, null, SampleShop.Empresa, "G" + tag);
            var hallado = facade.SearchVale("G" + tag);
            Assert.Equal(EstadoVale.DISPONIBLE, hallado.EstadoVale);
            Assert.Equal(100m, Math.Round(hallado.Vale.MontoSinIVA, 2));
            Assert.Equal(DateTime.Today.AddDays(60), hallado.FechaVencimiento);
            var vale = hallado.Vale.GetEntityID<Vale>();

            // The branch still takes a voucher up to 5 days past its due date (DIAS_ACEPT_VALE_VENC), not later.
            facade.CambiarVencimientoVale(vale, DateTime.Today.AddDays(-5));
            Assert.Equal(EstadoVale.DISPONIBLE, facade.SearchVale(vale.ID.ToString()).EstadoVale);
            facade.CambiarVencimientoVale(vale, DateTime.Today.AddDays(-6));
            Assert.Equal(EstadoVale.VENCIDO, facade.SearchVale(vale.ID.ToString()).EstadoVale);

            // Printed on the POS (numbered, on the ticket printer), then stamped with its print date.
            Mapear(facade, tipo);
            facade.PrintVale(vale.ID, SampleShop.POS);
            Assert.Contains("VA" + tag, UltimoTicket());
            var fecha = DateTime.Today.AddHours(10);
            facade.SetFechaImpresionVales(new List<long> { vale.ID }, fecha);
            Assert.Equal(fecha, Convert.ToDateTime(SampleShop.Sql("select Fecha_Impresion from Documento where ID_Documento = @p0", vale.ID)));

            // From a CSV of customers by identity document; the gift card code of a voucher still in use can't be taken.
            facade.CrearValePorCSV(new List<ValeSelectionData> { new ValeSelectionData { ClienteDocumento = "11111111", MontoIVAInc = 244m,
                SucursalCodigo = "001", Vencimiento = DateTime.Today.AddDays(10), CodigoGiftCard = "C" + tag } }, peso, new EntityID<TipoDocumento>(tipo));
            var csv = facade.SearchVale("C" + tag);
            Assert.Equal(EstadoVale.DISPONIBLE, csv.EstadoVale);
            Assert.Equal(1L, csv.Vale.IDCliente);
            Assert.Throws<BusinessException>(() => facade.AsociarGiftCardVale(vale, "C" + tag));
            Assert.Throws<BusinessException>(() => facade.CrearValePorCSV(new List<ValeSelectionData> { new ValeSelectionData { ClienteDocumento = "X" + tag,
                MontoIVAInc = 1m, SucursalCodigo = "001", Vencimiento = DateTime.Today } }, peso, new EntityID<TipoDocumento>(tipo)));
        }

        #endregion

        #region 8. Loyalty points, promotions, commissions, coupons

        [Fact]
        public void Fidelizacion_PuntosMovimientosYConversion()
        {
            string tag = SampleShop.Tag();
            var facade = Facade();
            long numero = 900000000 + new Random().Next(99999999);
            // A card programme of company 1: 10 pesos earn a point, a point is worth 2 pesos; customer 1 holds card `numero`.
            long programa = SampleShop.Id("insert into Tarjeta_Fidelizacion (Nombre, ID_Empresa, Tasa_Conversion_ML_Puntos, Tasa_Conversion_Puntos_ML, Usr_Creacion, " +
                "Fecha_Creacion, Borrado) values (@p0, 1, 10, 2, 1, getdate(), 0)", "Club " + tag);
            long idTarjeta = SampleShop.Id("insert into Fidelizacion_Cliente (Numero, Puntos, ID_Cliente, ID_Tarjeta_Fidelizacion, Usr_Creacion, Fecha_Creacion, Borrado) " +
                "values (@p0, 0, 1, @p1, 1, getdate(), 0)", numero, programa);
            var tarjeta = facade.SearchTarjetaFidelizacion(numero);
            Assert.Equal(idTarjeta, tarjeta.IDFidelizacionCliente);
            var id = tarjeta.GetEntityID<FidelizacionCliente>();
            var programaTarjeta = facade.GetObjectByID<TarjetaFidelizacion>(programa);
            Assert.Equal(50m, facade.ConvertMonedaToPuntos(500m, new EntityID<Moneda>(1), programaTarjeta, true));
            Assert.Equal(100m, facade.ConvertPuntosToMoneda(50m, programaTarjeta));

            // Manual movements add and take points, each leaving its movement; none may leave the card below zero.
            facade.MovimientoFidelizacionManual(id, 120m, true, "alta " + tag);
            facade.MovimientoFidelizacionManual(id, 20m, false, "ajuste " + tag);
            Assert.Contains("puntos negativos", Assert.ThrowsAny<Exception>(() => facade.MovimientoFidelizacionManual(id, 101m, false, "x")).Message);
            Assert.Equal(100m, facade.SearchTarjetaFidelizacion(numero).Puntos);
            var movimientos = facade.GetMovimientosFidelizacionByCliente(new EntityID<Cliente>(1), new EntityID<TarjetaFidelizacion>(programa));
            Assert.Equal(new[] { 120m, -20m }, movimientos.Select(m => m.Puntos));
            Assert.Equal(100m, movimientos.Last().Saldo);

            // A job sets the balance itself, with no movement.
            facade.UpdatePuntosTarjetaFid(id, 40m);
            Assert.Equal(40m, facade.GetTarjetasFidelizacionByCliente(new EntityID<Cliente>(1)).Single(t => t.Numero == numero).Puntos);
            Assert.Equal(2, facade.GetMovimientosFidelizacionByCliente(new EntityID<Cliente>(1), new EntityID<TarjetaFidelizacion>(programa)).Count);
        }

        [Fact]
        public void Promociones_YComisiones_ReglasGuardadasYAplicadas()
        {
            string tag = SampleShop.Tag();
            var facade = Facade();
            Func<string, TipoPromocionComision, string, string, Promocion> regla = (nombre, tipo, condicion, accion) => new Promocion { IDEmpresa = 1,
                Nombre = nombre, Descripcion = nombre, Habilitada = true, VigenciaDesde = DateTime.Now.AddMinutes(-1), TextoCondicion = condicion, TextoCADA = "",
                TextoAccion = accion, TipoPromocionComision = tipo };

            // A promotion rule is compiled before it is saved: an action the engine lacks is refused.
            Assert.Throws<BusinessException>(() => facade.SaveReglaPromocion(regla("X" + tag, TipoPromocionComision.Promocion, "Factura.TotalFinalIVAIncl > 0", "REGALAR(1)")));
            var promo = regla("P" + tag, TipoPromocionComision.Promocion, "Factura.TotalFinalIVAIncl > 100", "APLICARDESCUENTOFACTURA(15)");
            facade.SaveReglaPromocion(promo);
            Assert.Single(facade.GetPromocionesByFilters("P" + tag, TipoPromocionComision.Promocion));

            // In a group of the company, read back and run on invoices: 15 % off above 100, nothing below.
            var grupo = new PromocionesGrupo { IDEmpresa = 1, Nombre = "G" + tag, Descripcion = "G" + tag, VigenciaDesde = DateTime.Today.AddDays(-1) };
            grupo.PromocionesEnGrupo.Add(new PromocionEnGrupo { IDPromocion = promo.IDPromocion, Orden = 1, IDTipoEmpleado = 1 });
            facade.SaveGrupoPromociones(grupo);
            var enGrupo = facade.GetPromocionesEnGrupo(grupo.GetEntityID<PromocionesGrupo>(), new List<EntityID<Promocion>> { promo.GetEntityID<Promocion>() }, null);
            var factura = new Factura { TotalFinalIVAIncl = 500m };
            Assert.Single(facade.EjecutarPromociones(factura, enGrupo, new List<VariableNegocio>()).PromocionesAplicadas);
            Assert.Equal(15d, factura.DescuentoPromoReglas);
            var chica = new Factura { TotalFinalIVAIncl = 50m };
            Assert.Empty(facade.EjecutarPromociones(chica, enGrupo, new List<VariableNegocio>()).PromocionesAplicadas);
            Assert.Equal(0d, chica.DescuentoPromoReglas);

            // A seller's commission rule (3 % on invoices above 100) in a commission group: it pays on the big invoice only.
            var comision = regla("C" + tag, TipoPromocionComision.PromoComision, "Factura.TotalFinalIVAIncl > 100", "APLICARDESCUENTOFACTURA(0)");
            comision.TipoComision = TipoReglaComision.Vendedor;
            facade.SaveReglaComsion(comision);
            var comisiones = new PromocionesGrupo { IDEmpresa = 1, Nombre = "GC" + tag, Descripcion = "GC" + tag, VigenciaDesde = DateTime.Today.AddDays(-1),
                TipoPromocionComision = TipoPromocionComision.PromoComision };
            comisiones.PromocionesEnGrupo.Add(new PromocionEnGrupo { IDPromocion = comision.IDPromocion, Orden = 1, IDTipoEmpleado = 1, PtajeComision = 3 });
            facade.SaveGrupoPromociones(comisiones);
            comisiones.PromocionesEnGrupo[0].Promocion = comision;
            var vendedor = new EntityID<TipoEmpleado>(1);
            Assert.Equal(3d, facade.GenerateComisionVendedor(new Factura { TotalFinalIVAIncl = 500m }, vendedor, comisiones, new List<VariableNegocio>(), true).DescuentoAplicado);
            Assert.Null(facade.GenerateComisionVendedor(new Factura { TotalFinalIVAIncl = 50m }, vendedor, comisiones, new List<VariableNegocio>(), true));
        }

        [Fact]
        public void Cupones_PorCorreoGeneradoReencontradoYUsadoEnUnaVenta()
        {
            string tag = SampleShop.Tag();
            var facade = Facade();
            // The branch's mail coupon: 10% off for 15 days, printed with layout 1.
            foreach (var (codigo, valor) in new[] { ("CUPON_CAMBIO_MAIL_REPORTE", "1"), ("CUPON_CAMBIO_MAIL_VIGENCIA", "15"),
                ("CUPON_CAMBIO_MAIL_DTO", "10"), ("CUPON_CAMBIO_MAIL_TEXTO_CUPON", "Gracias") })
                SampleShop.Sql("insert into Parametro_Inst (ID_Parametro, Entidad, ID_Entidad_Sistema, Valor_Primitivo, Usr_Creacion, Fecha_Creacion) " +
                    "select ID_Parametro, 2, 1, @p1, 1, getdate() from Parametro p where Codigo = @p0 " +
                    "and not exists (select 1 from Parametro_Inst i where i.ID_Parametro = p.ID_Parametro)", codigo, valor);

            // A customer who gave a mail address gets the coupon; it is found again by the address.
            var cliente = new ClienteFinalRetail { Nombre = "Cupon" + tag, Apellido = "Prueba", IDTipoDocIdentidad = 1, DocumentoIdentidad = "C" + tag,
                IDEmpresa = SampleShop.Empresa, Email = tag + "@example.com" };
            cliente.IDCliente = facade.SaveClienteFinalRetail(cliente);
            var cupon = facade.GenerarCuponDescuento(cliente).Item1;
            Assert.Equal(DateTime.Today.AddDays(15), cupon.Vencimiento);
            Assert.Equal(10d, cupon.ValorDto);
            Assert.Equal(cupon.IDCuponPromo, facade.GetUltimoCupon(new EntityID<Cliente>(-1), tag + "@example.com").Item1.IDCuponPromo);

            // The POS reads it by its printed code, reserves it during a sale and marks it used by the invoice.
            var pos = SampleShop.AbrirCaja(SampleShop.Branch());
            var leido = pos.ObtenerCuponPromo(cupon.CodigoEncriptado);
            pos.ReservarCupon(leido.GetEntityID<CuponPromo>());
            var venta = SampleShop.Vender(pos, SampleShop.SKUEmpresa1, 1);
            pos.MarcarCuponesUsados(venta.GetEntityID<Factura>());
            Assert.Equal(venta.IDDocumento, Convert.ToInt64(SampleShop.Sql("select ID_DOCUMENTO_USO from CUPON_PROMO where ID_CUPON_PROMO = @p0", cupon.IDCuponPromo)));
        }

        #endregion

        #region 9. Cash: movements, counts and their audit, the count report, issued cheques

        [Fact]
        public void Caja_MovimientosArqueosReporteYCheques()
        {
            string tag = SampleShop.Tag();
            var pos = SampleShop.AbrirCaja(SampleShop.Branch());
            var facade = Facade();
            var caja = new EntityID<Caja>(SampleShop.Caja);
            var apertura = facade.GetAperturaCajaActual(pos.Pos).Item1;

            // The sale's cash movement, in the open till; its time is corrected by the back office.
            var venta = SampleShop.Vender(pos, SampleShop.SKUEmpresa1, 3);
            var movimiento = facade.GetMovimientosCajaByFilter(null, null, null, null, null, null, caja, apertura, false)
                .Single(m => m.ID_Documento == venta.IDDocumento);
            var hora = DateTime.Today.AddHours(7).AddMinutes(13);
            facade.UpdateMovimientoCaja(new EntityID<MovimientoCaja>(movimiento.ID_Movimiento_Caja), hora);
            Assert.Equal(hora, facade.GetMovimientosCajaByFilter(null, null, null, null, null, null, caja, apertura, false)
                .Single(m => m.ID_Movimiento_Caja == movimiento.ID_Movimiento_Caja).Fecha_Hora);

            // A count of the till with the expected amounts in view (the POS takes it); its report lists the session's movements; the count is audited.
            var cuenta = pos.CreateNewArqueoCaja(TipoArqueo.VISTO);
            foreach (var valor in cuenta.Valores) valor.MontoReal = valor.MontoTeorico;      // all there
            var conteo = pos.SaveArqueoCaja(cuenta, false);
            var datos = ((List<CierreDeCajaData>)facade.CreateCierreCajaReport(conteo.GetEntityID<ArqueoCaja>()).DataSource).Single();
            Assert.Contains(datos.Movimientos, m => m.ID_Documento == venta.IDDocumento);
            facade.AuditarArqueoCaja(conteo.GetEntityID<ArqueoCaja>(), EstadoAuditoria.AUDITADO, "visto " + tag);
            var arqueo = facade.GetArqueosCaja(conteo.GetEntityID<ArqueoCaja>(), null, null, DateTime.Today, DateTime.Today.AddDays(1), null, null).Single();
            Assert.Equal(EstadoAuditoria.AUDITADO, arqueo.EstadoAuditoria);
            Assert.Equal("visto " + tag, arqueo.ComentariosAuditoria);
            // Only a count with differences is passed as OK_OP.
            Assert.Throws<BusinessException>(() => facade.AuditarArqueoCaja(conteo.GetEntityID<ArqueoCaja>(), EstadoAuditoria.OK_OP, "x"));

            // A cheque issued to a payee, printed, then deleted.
            long numero = new Random().Next(1, int.MaxValue);
            facade.SaveChequesEmitidos(new List<ChequeEmitidoSelectionData> { new ChequeEmitidoSelectionData { Serie = "CH", Numero = numero,
                FechaEmision = DateTime.Today, FechaPagoDiferido = DateTime.Today.AddDays(30), Importe = 1500m, IDMoneda = 1, PagueseA = "Proveedor " + tag,
                Estado = EstadoChequeEmitido.CARTERA } });
            var cheque = facade.GetChequesEmitidosByFilter("CH", numero, numero, null, PagueseA: tag).Single();
            Assert.Equal(DateTime.Today.AddDays(30), cheque.Vencimiento);
            facade.SetFechaImpresionCheques(new List<long> { cheque.ID }, DateTime.Today);
            Assert.Equal(DateTime.Today, facade.GetChequesEmitidosByFilter("CH", numero, numero, null).Single().FechaImpresion);
            facade.DeleteChequeEmitido(new EntityID<ChequeEmitido>(cheque.ID));
            Assert.Empty(facade.GetChequesEmitidosByFilter("CH", numero, numero, null));
            Assert.Throws<EntityNotFoundException>(() => facade.DeleteChequeEmitido(new EntityID<ChequeEmitido>(cheque.ID)));
        }

        [Fact]
        public void Caja_ElReporteDelCierreResumeLasVentasSinFormulariosPreimpresos()
        {
            // A session of its own at the POS with a cash sale on the ticket printer (no preprinted form), then closed.
            var (apertura, venta) = SampleShop.SesionConUnaVenta();
            long cierre = Convert.ToInt64(SampleShop.Sql("select ID_Arqueo_Caja from Arqueo_Caja where ID_Apertura_Caja = @p0 and Tipo_Arqueo = @p1",
                apertura, (int)TipoArqueo.Cierre));

            // The closing report sums the session's sales by currency all the same: the VAT and the cash sales.
            var datos = ((List<CierreDeCajaData>)Facade().CreateCierreCajaReport(new EntityID<ArqueoCaja>(cierre)).DataSource).Single();
            Assert.Equal(venta.TotalImpuestos, Assert.Single(datos.ResumenIVA).IVA);
            Assert.Equal(venta.TotalFinalIVAIncl - venta.TotalImpuestos, Assert.Single(datos.ResumenVentaContado).VentaGravada);
        }

        #endregion

        #region 10. Receipts, receivables and balances

        [Fact]
        public void Cobranza_VentaACreditoReciboSaldosImpresionYBorrado()
        {
            string tag = SampleShop.Tag();
            var (cliente, tipoCredito, tipoRecibo, termino) = SampleShop.CuentaCorriente(tag);
            var pos = SampleShop.AbrirCaja(SampleShop.Branch());
            var facade = Facade();
            var idCliente = new EntityID<Cliente>(cliente);

            // The sale on account leaves its whole total pending in one instalment, due in 30 days.
            var factura = SampleShop.VentaCredito(pos, cliente, tipoCredito, termino, (SampleShop.SKUEmpresa1, 2));
            decimal total = factura.TotalFinalIVAIncl, pago = Math.Round(total / 2, 2);
            var vencimiento = Assert.Single(facade.GetVencimientosFromCliente(cliente));
            Assert.Equal(total, vencimiento.Data.ImportePendiente);

            // Half is paid in cash by a receipt: the invoice keeps the rest pending, the customer's balance says so.
            var recibo = SampleShop.Cobro(pos, cliente, tipoRecibo, factura.IDDocumento, pago);
            var idRecibo = new EntityID<Recibo>(recibo.ID);
            var leido = Assert.Single(facade.GetRecibosByFilter(idRecibo));
            Assert.Equal(pago, leido.MontoTotal);
            Assert.Equal(total - pago, Convert.ToDecimal(SampleShop.Sql("select Importe_Pendiente from Factura where ID_Documento = @p0", factura.IDDocumento)));
            Assert.Equal(total - pago, Assert.Single(facade.GetSaldosCliente(idCliente, DateTime.Today.AddDays(1))).SALDO);
            Assert.Equal(total - pago, facade.GetSaldoClienteML(idCliente).Item1);
            Assert.Equal(total - pago, Assert.Single(facade.GetFacturasPendientesFromCliente(facade.GetObjectByID<Cliente>(cliente),
                TipoConexion.Local, true)).ImportePendiente);
            facade.ModificarObservacionesRecibo(idRecibo, "obs " + tag);
            Assert.Equal("obs " + tag, SampleShop.Sql("select Observaciones from RECIBO where ID_DOCUMENTO = @p0", recibo.ID));

            // Printed at the POS once its type has a printer there: numbered by its type.
            Assert.Throws<BusinessException>(() => facade.PrintRecibo(idRecibo, SampleShop.POS));
            Mapear(facade, tipoRecibo);
            facade.PrintRecibo(idRecibo, SampleShop.POS);
            Assert.True(Convert.ToInt64(SampleShop.Sql("select Numero_Interno from Documento where ID_Documento = @p0", recibo.ID)) > 0);

            // Deleted: the invoice owes its whole total again.
            facade.DeleteRecibo(idRecibo, new EntityID<POS>(SampleShop.POS));
            Assert.Equal(total, Convert.ToDecimal(SampleShop.Sql("select Importe_Pendiente from Factura where ID_Documento = @p0", factura.IDDocumento)));
        }

        /// <summary>A card of the customer holding 500 points, in a new programme where a point is worth 2 pesos.</summary>
        static long TarjetaConPuntos(long cliente, string tag)
        {
            long programa = SampleShop.Id("insert into Tarjeta_Fidelizacion (Nombre, ID_Empresa, Tasa_Conversion_ML_Puntos, Tasa_Conversion_Puntos_ML, Usr_Creacion, " +
                "Fecha_Creacion, Borrado) values (@p0, 1, 10, 2, 1, getdate(), 0)", "Club " + tag);
            return SampleShop.Id("insert into Fidelizacion_Cliente (Numero, Puntos, ID_Cliente, ID_Tarjeta_Fidelizacion, Usr_Creacion, Fecha_Creacion, Borrado) " +
                "values (@p0, 500, @p1, @p2, 1, getdate(), 0)", 700000000 + new Random().Next(99999999), cliente, programa);
        }

        /// <summary>A receipt of 400 on the invoice, 300 paid in cash and 100 in points of the card (a new points payment type, Medio_Pago 4).</summary>
        static Recibo CobroConPuntos(BranchFacade pos, long cliente, long tipoRecibo, long idFactura, long tarjeta, string tag)
        {
            long puntos = SampleShop.Id("insert into Tipo_Medio_Pago (Nombre, Medio_Pago, Codigo, Descripcion, Es_Depositable, Habilitado_Cobranza, Cierre_Caja_Negativo, " +
                "Solicitar_En_Arqueo, Usr_Creacion, Fecha_Creacion, Borrado, Modificar_Cobranza_Caja_Cerrada) values (@p0, 4, @p0, @p0, 0, 1, 0, 0, 1, getdate(), 0, 0)", "PTS" + tag);
            var recibo = new Recibo { TipoDocumento = pos.GetObjectByID<TipoDocumento>(tipoRecibo), Moneda = pos.GetMonedaLocal(), IDCliente = cliente,
                IDUsuarioCobrador = pos.CallerUser.ID, FechaDocumento = DateTime.Now, MontoTotal = 400, IDSucursalRecibo = SampleShop.Sucursal };
            recibo.DocumentosPagos.Add(new ReciboDocumentoPago { IDDocumentoPago = idFactura, MontoPago = 400, ValorCotizacion = 1 });
            var pagoPuntos = new ReciboMedioPago { TipoMedioPago = pos.GetObjectByID<TipoMedioPago>(puntos), IDTipoMedioPago = puntos,
                IDMoneda = pos.GetMonedaLocal().IDMoneda, Monto = 100, ValorCotizacion = 1, TarjetaFidIDFidelizacionCliente = tarjeta };
            pos.SaveRecibo(recibo, pos.Pos.GetEntityID(), new List<ReciboMedioPago> { SampleShop.Efectivo(pos, 300), pagoPuntos }, TipoConexion.Local);
            return recibo;
        }

        static decimal Puntos(long tarjeta) => Convert.ToDecimal(SampleShop.Sql("select Puntos from Fidelizacion_Cliente where ID_Fidelizacion_Cliente = @p0", tarjeta));

        [Fact]
        public void Cobranza_ElReciboDeUnMayoristaSinDireccionSeLista()
        {
            // An amount on account of wholesale customer 2 (VISA), who has no address recorded.
            var pos = SampleShop.AbrirCaja(SampleShop.Branch());
            long tipoRecibo = SampleShop.TipoDocumento(6, "REC" + SampleShop.Tag(), 0, 0);
            var recibo = new Recibo { TipoDocumento = pos.GetObjectByID<TipoDocumento>(tipoRecibo), Moneda = pos.GetMonedaLocal(), IDCliente = 2,
                IDUsuarioCobrador = pos.CallerUser.ID, FechaDocumento = DateTime.Now, IDSucursalRecibo = SampleShop.Sucursal, MontoTotal = 50, MontoPendienteAsignar = 50 };
            pos.SaveRecibo(recibo, pos.Pos.GetEntityID(), new List<ReciboMedioPago> { SampleShop.Efectivo(pos, 50) }, TipoConexion.Local);

            // The receipt is listed with its customer and no address.
            var leido = Assert.Single(Facade().GetRecibosByFilter(new EntityID<Recibo>(recibo.ID)));
            Assert.Equal("VISA", leido.ClienteNombre);
            Assert.Null(leido.DireccionCalle);
        }

        [Fact]
        public void Cobranza_BorrarUnReciboPagadoEnParteConPuntosDevuelveLosPuntosGastadosALaTarjetaConQueSePago()
        {
            string tag = SampleShop.Tag();
            var (cliente, tipoCredito, tipoRecibo, termino) = SampleShop.CuentaCorriente(tag);
            var pos = SampleShop.AbrirCaja(SampleShop.Branch());
            var factura = SampleShop.VentaCredito(pos, cliente, tipoCredito, termino, (SampleShop.SKUEmpresa1, 1));
            // The customer holds two cards and pays 100 of the receipt with the second one (50 points): it keeps 450.
            long otra = TarjetaConPuntos(cliente, tag + "A"), tarjeta = TarjetaConPuntos(cliente, tag);
            var recibo = CobroConPuntos(pos, cliente, tipoRecibo, factura.IDDocumento, tarjeta, tag);
            Assert.Equal(450m, Puntos(tarjeta));

            // Deleted: the 50 points spent come back to that card, not the whole receipt's worth, nor to the other card.
            Facade().DeleteRecibo(new EntityID<Recibo>(recibo.ID), new EntityID<POS>(SampleShop.POS));
            Assert.Equal(500m, Puntos(tarjeta));
            Assert.Equal(500m, Puntos(otra));
        }

        [Fact]
        public void Cobranza_RechazaPagarMasQueElPendienteOSinDocumentos_YElAtrasoSigueAlVencimiento()
        {
            string tag = SampleShop.Tag();
            var (cliente, tipoCredito, tipoRecibo, termino) = SampleShop.CuentaCorriente(tag);
            var pos = SampleShop.AbrirCaja(SampleShop.Branch());
            var facade = Facade();
            var factura = SampleShop.VentaCredito(pos, cliente, tipoCredito, termino, (SampleShop.SKUEmpresa1, 1));
            decimal total = factura.TotalFinalIVAIncl;

            // A receipt may not pay more than the invoice owes, nor pay nothing with nothing left on account; neither is saved.
            Assert.Throws<BusinessException>(() => SampleShop.Cobro(pos, cliente, tipoRecibo, factura.IDDocumento, total + 1));
            Recibo ACuenta(decimal monto) => new Recibo { TipoDocumento = pos.GetObjectByID<TipoDocumento>(tipoRecibo), Moneda = pos.GetMonedaLocal(),
                IDCliente = cliente, IDUsuarioCobrador = pos.CallerUser.ID, FechaDocumento = DateTime.Now, IDSucursalRecibo = SampleShop.Sucursal,
                MontoTotal = monto, MontoPendienteAsignar = monto };
            Assert.Equal(MileLio.Commons.Properties.Messages.Recibos_NoDocumentSelected, Assert.Throws<BusinessException>(() =>
                pos.SaveRecibo(ACuenta(0), pos.Pos.GetEntityID(), null, TipoConexion.Local)).Message);
            Assert.Equal(total, Convert.ToDecimal(SampleShop.Sql("select Importe_Pendiente from Factura where ID_Documento = @p0", factura.IDDocumento)));
            Assert.Equal(0L, Convert.ToInt64(SampleShop.Sql("select count(*) from RECIBO where ID_CLIENTE = @p0", cliente)));

            // With nothing to pay, an amount left on account is a receipt: it stays pending to assign to later invoices.
            pos.SaveRecibo(ACuenta(50), pos.Pos.GetEntityID(), new List<ReciboMedioPago> { SampleShop.Efectivo(pos, 50) }, TipoConexion.Local);
            Assert.Equal(50m, Assert.Single(facade.GetRecibosPendientesFromCliente(new EntityID<Cliente>(cliente), TipoConexion.Local, true)).MontoPendienteAsignar);

            // The delay is counted from the oldest unpaid instalment: due in 30 days (-30), then moved 10 days back.
            var idCliente = new EntityID<Cliente>(cliente);
            Assert.Equal(-30, facade.GetDiasAtrasoMaximoCliente(idCliente));
            var vencimiento = facade.GetVencimientosFromCliente(cliente).Single(v => v.Vencimiento != null).Vencimiento;
            facade.CambiarVencimientoFactura(new EntityID<FacturaVencimiento>(vencimiento.ID), DateTime.Today.AddDays(-10));
            Assert.Equal(10, facade.GetDiasAtrasoMaximoCliente(idCliente));

            // The POS bills the delay: the article and the yearly rate come from the branch's parameters; the 10 days at
            // 36.5% a year are 1% of the pending amount, and the instalment keeps the day its late fee was billed.
            foreach (var (codigo, valor) in new[] { ("ART_FACTURAR_POR_MORA", SampleShop.CodigoBarras1), ("TASA_MORA_MONEDA_LOCAL", "36.5") })
                SampleShop.Sql("insert into Parametro_Inst (ID_Parametro, Entidad, ID_Entidad_Sistema, Valor_Primitivo, Usr_Creacion, Fecha_Creacion) " +
                    "select ID_Parametro, 2, 1, @p1, 1, getdate() from Parametro p where Codigo = @p0 " +
                    "and not exists (select 1 from Parametro_Inst i where i.ID_Parametro = p.ID_Parametro)", codigo, valor);
            var mora = pos.CreateFacturaForMora(idCliente, new EntityID<Moneda>(factura.IDMoneda.Value), new EntityID<TipoDocumento>(tipoCredito),
                new EntityID<TerminoPago>(termino), null, new List<long> { vencimiento.ID });
            Assert.Equal(Math.Round(total / 100, 2), Math.Round(mora.TotalFinalIVAIncl, 2));
            Assert.Equal(DateTime.Today, Convert.ToDateTime(SampleShop.Sql("select FECHA_GEN_MORA from FACTURA_VENCIMIENTO where ID_FACTURA_VENCIMIENTO = @p0", vencimiento.ID)));
        }

        #endregion
    }
}
