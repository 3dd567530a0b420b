/*
 * Runs one scripted day as a console program. Main first checks that a wrong password is refused
 * and then logs in once. It passes that single BranchFacade through AbrirCaja, Vender, CerrarCaja
 * and PrecioEnOficina, in that order. The first failure in any step ends the run with exit code 1,
 * and only a full pass returns 0. PrecioEnOficina opens a second facade for the back office and
 * then reads the new price back through the branch facade.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using MileLio.Branch.BL;
using MileLio.Common.BL.ParamObjects;
using MileLio.Commons.CreditValidations;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Server.BL;

namespace MileLio.Example
{
    /// <summary>
    /// The host's part of the branch point of sale and the back office, as a console program: it logs in through the
    /// facades with the settings of its App.config, opens the till, sells two products paid in cash and by card, prints
    /// the invoice on the fiscal printer the database maps, counts and closes the till, then changes a price in the back
    /// office and shows the price the next sale gets. The business rules are the facades'; this only calls them.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Read when the type is first used; a missing key gives null.
        /// </summary>
        static readonly string Usuario = ConfigurationManager.AppSettings["Usuario"];
        static readonly string Clave = ConfigurationManager.AppSettings["Clave"];

        public static int Main()
        {
            // Must come before any facade call, because the resource handler only helps lookups
            // made after it is attached; a second call does nothing.
            EF4Resources.ResourceBridge.Register();
            // These parses come before the try, so a missing or non-numeric Sucursal or POS
            // setting ends the program with an unhandled exception, not with exit code 1.
            var sucursal = new EntityID<Sucursal>(long.Parse(ConfigurationManager.AppSettings["Sucursal"]));
            var pos = new EntityID<POS>(long.Parse(ConfigurationManager.AppSettings["POS"]));
            try
            {
                Console.WriteLine("== Inicio del punto de venta (sucursal {0}, POS {1})", sucursal.ID, pos.ID);
                Console.WriteLine("Base de sucursal: {0}; puede iniciar: {1}", BranchFacade.EsSucursalDB(), BranchFacade.CanStartUpApp(sucursal, pos));
                try
                {
                    // A wrong password must raise BusinessException. If the login succeeds, the
                    // run stops with 1; any other exception type falls to the outer catch.
                    new BranchFacade(Usuario, Clave + "-mal", sucursal, pos);
                    Console.WriteLine("Clave incorrecta aceptada");
                    return 1;
                }
                catch (BusinessException ex)
                {
                    Console.WriteLine("Clave incorrecta: {0}", ex.Message);
                }
                var caja = new BranchFacade(Usuario, Clave, sucursal, pos);
                Console.WriteLine("Ingresó {0} en {1}, {2}", caja.CallerUser.NombreUsuario, caja.Sucursal.Nombre, caja.Pos.Descripcion);

                AbrirCaja(caja);
                // Codes are split on commas without trimming, so "A, B" gives the code " B". A
                // missing setting raises NullReferenceException, which the outer catch turns into
                // 1.
                Vender(caja, ConfigurationManager.AppSettings["Articulos"].Split(','));
                CerrarCaja(caja);
                PrecioEnOficina(caja, sucursal);
                return 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine("ERROR: " + ex);
                return 1;
            }
        }

        static void AbrirCaja(BranchFacade caja)
        {
            // Skipping when the till is already open lets the program run again without a second
            // opening.
            if (caja.IsCajaDelPOSAbierta())
            {
                Console.WriteLine("La caja ya estaba abierta");
                return;
            }
            var apertura = caja.CreateNewArqueoCaja(TipoArqueo.Apertura);
            // Each counted amount is set equal to the expected one, so the opening count shows no
            // difference.
            foreach (var v in apertura.Valores) v.MontoReal = v.MontoTeorico;
            var guardada = caja.SaveArqueoCaja(apertura, false);
            Console.WriteLine("== Apertura de caja {0} ({1:g}); caja abierta: {2}", guardada.IDArqueoCaja, guardada.Fecha, caja.IsCajaDelPOSAbierta());
        }

        static void Vender(BranchFacade caja, string[] codigosBarras)
        {
            var menu = caja.GetTipoDocumentoDefaultForFacturacion();
            // Single throws if no invoice document type, or more than one, has the default ID.
            var tipoDoc = caja.GetTiposDocumento(TipoDoc.Factura).Single(t => t.ID == menu.IDTipoDocumento);
            var moneda = caja.GetMonedaLocal();
            var formato = caja.GetValorParametro(caja.Sucursal, ParametrosCodes.TXT_LIN_FACTURA).GetString();
            var categorias = caja.GetAllCategoriaProducto(false);
            var factura = new Factura
            {
                IDTipoDocumento = tipoDoc.ID, TipoDocumento = tipoDoc, IDMoneda = moneda.ID, Moneda = moneda, IDVendedor = caja.CallerUser.ID,
                IDEmpresa = caja.Empresa.ID, IDImpuestoIVA = caja.Empresa.IDImpuestoIVA, FechaDocumento = DateTime.Now, ValorCotizacion = 1,
            };
            Console.WriteLine("== Venta: {0} en {1}", tipoDoc.Nombre, moneda.Nombre);
            foreach (var codigo in codigosBarras)
            {
                var sku = caja.GetSKUEmpresaByCodigoBarras(codigo, null, null, false);
                // Each code gives one line of quantity 1, so a code listed twice sells two
                // separate lines.
                var linea = caja.CreateLineaFacturaRetail(sku, 1, null, moneda, null, caja.Sucursal, formato, categorias, tipoDoc.CalculaImpuestos, codigo);
                factura.Lineas.Add(linea);
                Console.WriteLine("  {0,-30} {1,10:N2}", linea.TextoLinea, linea.TotalLinea);
            }
            // Totals must be computed before the payment split below, which reads
            // TotalFinalIVAIncl.
            caja.CalculateFacturaTotals(factura);
            Console.WriteLine("  Total IVA incluido {0,21:N2}", factura.TotalFinalIVAIncl);

            // Half in cash, the rest by card through the validator of the branch's VALIDADOR_TX_CREDITO parameter.
            decimal efectivo = Math.Round(factura.TotalFinalIVAIncl / 2, 0), tarjeta = factura.TotalFinalIVAIncl - efectivo;
            var tipoEfectivo = caja.GetTipoMedioPagoEfectivo();
            factura.MediosPago.Add(new FacturaMedioPago { IDTipoMedioPago = tipoEfectivo.ID, TipoMedioPago = tipoEfectivo, IDMoneda = moneda.ID, Moneda = moneda,
                Monto = efectivo, ValorCotizacion = 1, Descripcion = tipoEfectivo.Nombre });

            // First throws if the branch has no payment plans; otherwise the first plan sets the
            // card and the number of instalments.
            var plan = caja.GetPlanesPagoSucursal().First();
            CreditValidatorResult autorizacion;
            // The validator is disposed at the end of this block, also when a refusal or a failed
            // print throws out of it.
            using (var validador = caja.CreateCreditValidator())
            {
                autorizacion = validador.DoQuery(new CreditValidatorParams
                {
                    Operacion = CreditValidatorParams.TipoOperacion.COBRO, Monto = tarjeta, MileLioMonedaCode = moneda.Codigo, TarjetaCod = plan.TarjetaCredito.Codigo,
                    Cuotas = (short)plan.Cuotas, TotalFacturaIVAInc = factura.TotalFinalIVAIncl, TotalFacturaSinIVA = factura.TotalFinalSinIVA,
                    FacturaMontoGravado = factura.TotalFinalSinIVA, CotizacionConversionFacturaEnMonedaMP = 1,
                });
                Console.WriteLine("  Tarjeta {0} {1}: {2} (autorización {3}, ticket {4})", autorizacion.Tarjeta, autorizacion.NroTarjeta,
                    autorizacion.Aprobado ? "aprobada" : autorizacion.Respuesta, autorizacion.NroAutorizacion, autorizacion.NroTicket);
                // The throw comes before CreateFactura, so a refused card leaves no invoice saved;
                // the cash payment only existed in memory.
                if (!autorizacion.Aprobado) throw new BusinessException("Tarjeta no aprobada: " + autorizacion.Respuesta);
                var tipoTarjeta = caja.GetTipoMedioPagoTarjetaCredito();
                factura.MediosPago.Add(new FacturaMedioPago
                {
                    IDTipoMedioPago = tipoTarjeta.ID, TipoMedioPago = tipoTarjeta, IDMoneda = moneda.ID, Moneda = moneda, Monto = tarjeta, ValorCotizacion = 1,
                    Descripcion = plan.TarjetaCredito.Nombre, TarjetaCreditoPlanPagos = plan, TarjetaCreditoAutorizacion = autorizacion.NroAutorizacion,
                    TarjetaCreditoNroTicket = autorizacion.NroTicket, TarjetaCreditoLote = int.TryParse(autorizacion.Lote, out int lote) ? lote : (int?)null,
                    TarjetaCreditoBIN = autorizacion.TarjetaBin, TarjetaCreditoIDTerminal = autorizacion.IDTerminal, TarjetaCreditoCodComercio = autorizacion.CodComercio,
                });

                // The second item of the returned tuple is the created invoice, whose ID the print
                // call uses.
                var creada = caja.CreateFactura(factura, null, null, 0, 0, null, null).Item2;
                var impresa = caja.PrintFactura(creada.ID, caja.Pos.GetEntityID(), false, null, false);
                // The card transaction is confirmed only after printing and with the printed
                // series and number. If printing throws, no confirmation is sent.
                validador.ConfirmTransaction(impresa.SerieYNroInterno, autorizacion);
                Console.WriteLine("  Factura {0} impresa en la impresora fiscal: {1} {2}, total {3:N2}", creada.ID, impresa.SerieInterna, impresa.NumeroInterno,
                    impresa.TotalFinalIVAIncl);
            }
        }

        static void CerrarCaja(BranchFacade caja)
        {
            // The closing count uses the same rule as the opening, so the difference it saves
            // should come out as zero.
            var cierre = caja.CreateNewArqueoCaja(TipoArqueo.Cierre);
            Console.WriteLine("== Cierre de caja");
            foreach (var v in cierre.Valores)
            {
                v.MontoReal = v.MontoTeorico;
                Console.WriteLine("  {0,-30} {1,10:N2}", v.Nombre, v.MontoReal);
            }
            var guardado = caja.SaveArqueoCaja(cierre, true);
            Console.WriteLine("  Cierre {0} {1}; diferencia {2:N2}; caja abierta: {3}", guardado.SerieInterna, guardado.NumeroInterno, guardado.MontoDiferencia,
                caja.IsCajaDelPOSAbierta());
            // The card batch close; a terminal that doesn't print its own reports gets it printed by the point of sale.
            var comportamiento = caja.GetCreditValidatorBehaviour(caja.GetValorParametro(caja.Sucursal, ParametrosCodes.VALIDADOR_TX_CREDITO),
                caja.GetValorParametro(caja.Pos, ParametrosCodes.RUTA_ARCH_CONECION_VAL_TC));
            using (var validador = caja.CreateCreditValidator())
            {
                // The returned batch text is what ImprimirCierreDeLote prints when the terminal
                // does not print its own reports.
                string lote = validador.DoCloseOfTransactions();
                if (!comportamiento.AutomaticSelfPrintTransactions) caja.ImprimirCierreDeLote(lote);
                Console.WriteLine("  Cierre de lote de tarjetas: {0}", lote);
            }
        }

        static void PrecioEnOficina(BranchFacade caja, EntityID<Sucursal> sucursal)
        {
            // The price is read for the first article code, which the sale has already used.
            string codigo = ConfigurationManager.AppSettings["Articulos"].Split(',')[0];
            // The back-office facade logs in again with the same credentials, for the company and
            // branch the till reported.
            var oficina = new ServerFacade(Usuario, Clave, caja.Empresa, caja.Sucursal);
            var sku = caja.GetSKUEmpresaByCodigoBarras(codigo, null, null, false);
            var precios = oficina.GetPreciosSKU(new List<SKUEmpresaSelectionData> { new SKUEmpresaSelectionData { ID = sku.ID } }, sucursal.ID);
            var precio = precios.First();
            Console.WriteLine("== Oficina central: {0} en la lista {1}: {2:N2} sin IVA", codigo, precio.ListaPrecio, precio.Precio);
            // A 10% rise rounded to cents: 100.00 becomes 110.00, and 9.99 becomes 10.989, which
            // rounds to 10.99.
            precio.Precio = Math.Round(precio.Precio * 1.1m, 2);
            oficina.SaveEdicionPrecios(new List<SKUPrecioEdit> { precio });
            // Built after the save, so the total shows the stored price. Two arguments differ from
            // the sale: a null line format stands where the sale passed the TXT_LIN_FACTURA text,
            // and true stands where it passed CalculaImpuestos. No invoice is created from this
            // line.
            var linea = caja.CreateLineaFacturaRetail(sku, 1, null, caja.GetMonedaLocal(), null, caja.Sucursal, null, caja.GetAllCategoriaProducto(false), true, codigo);
            Console.WriteLine("  Nuevo precio {0:N2}; la próxima venta lo cobra {1:N2} IVA incluido", precio.Precio, linea.TotalLinea);
        }
    }
}
