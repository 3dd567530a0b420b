using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Data.Objects;
using System.Transactions;

using MileLio.Entities;
using MileLio.Commons;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using Microsoft.Extensions.Logging;
using MileLio.Common.BL;
using MileLio.AsientosCommon;

namespace MileLio.Common.BL
{
    internal partial class AsientosMgr : BLManager
    {
        /// <summary>
        /// Entries of one cash session: the register movements (one entry per document or day unless
        /// tipoAsientoGenerar limits them), the sales side and the customer side of the session's
        /// documents and the receipts deleted in it, each entry netted on cuentasQueNetean and rounded
        /// to 2 decimals, a difference under maxDifRedondeoInternoAutomatico going to REDONDEOS. The
        /// opening and closing counts and the exchange difference stand for the payment lines only in
        /// AsientoUnicoPorDia, the one mode where the movements leave those lines out.
        /// </summary>
        private List<AsientoContable> GenerarAsiento(List<Moneda> monedas, ConfiguracionContableEmpresa configEmpresa, List<ConfiguracionContableTarjetaCredito> configTC,
            List<ConfiguracionContableUnidadGestion> configReglaUG, List<TipoMovimientoCajaEmpresa> configTMC, List<TipoMedioPagoEmpresa> configTMP,
            List<ConfiguracionContableVale> confCbleValeEmpresa, List<ImpuestoEmpresa> confCbleImpuestoEmpresa, List<ConfContableEmpresaGen> confCeEmpr,
            Impuesto impuestoIvaEmpr, List<UnidadGestion> reglasUG, ArqueoCaja cierreCaja, ArqueoCaja apertura, List<string> cuentasQueNetean, Moneda monedaEmpr,
            int maxDifRedondeoInternoAutomatico, TipoAsientoGenerar tipoAsientoGenerar, string logFile, long? idDocumentoGenerar, bool eliminarAsientosVacios)
        {
            var asiento = new AsientoContable(cierreCaja.ID, apertura.Fecha, cierreCaja.Caja.Sucursal.Codigo);
            var asientos = new Dictionary<string, AsientoContable> { { "CIERRE", asiento } };
            var movimientos = Context.MovimientoCajaSet.Include(x => x.TipoMovimientoCaja).Include(x => x.Moneda)
                .Where(x => x.IDArqueoApertura == apertura.IDArqueoCaja && (idDocumentoGenerar == null || x.IDDocumento == idDocumentoGenerar)).ToList();
            if (tipoAsientoGenerar == TipoAsientoGenerar.AsientoUnicoPorDia)
            {
                AgregarLineasAsientoRendicion(configTC, confCbleValeEmpresa, configTMP, configTMC, confCbleImpuestoEmpresa, apertura, cierreCaja, asiento, configEmpresa, impuestoIvaEmpr);
                AgregarLineasDifCambio(apertura, cierreCaja, asiento, movimientos, configEmpresa, monedaEmpr, confCeEmpr);
            }
            AgregarLineasMovimientosDeCaja(asientos, movimientos, configTC, confCbleValeEmpresa, configTMP, configTMC, confCbleImpuestoEmpresa, configEmpresa, impuestoIvaEmpr, cierreCaja, tipoAsientoGenerar);
            AgregarLineasVentas(asientos, movimientos, monedas, configEmpresa, configReglaUG, confCbleValeEmpresa, confCbleImpuestoEmpresa, confCeEmpr, reglasUG, cierreCaja, tipoAsientoGenerar);
            GenerarLineasRecibosEliminados(monedas, configEmpresa, confCeEmpr, cierreCaja, asiento, movimientos);
            foreach (var a in asientos.Values)
            {
                a.SumarizarLineas(cuentasQueNetean);
                a.RedondearLineas(2);
                // The difference (credits less debits) balanced on the rounding account.
                if (a.NecesitaAjustarRedondeo(2, maxDifRedondeoInternoAutomatico))
                    a.Lineas.Add(GenerarLineaDescuento(configEmpresa, GetCuentaGen(confCeEmpr, TipoCuentaContableGeneral.Redondeos, monedaEmpr), cierreCaja.Caja.Sucursal, false,
                        a.DiferenciaDebeHaber(), 1, monedaEmpr, "Redondeo", true));
                if (eliminarAsientosVacios) a.EliminarLineasEnCero();
            }
            LogLine(StringUtils.FormatString("{0} movimientos, {1} asientos", movimientos.Count, asientos.Count), logFile);
            return asientos.Values.Where(a => !eliminarAsientosVacios || a.Lineas.Any()).ToList();
        }

        /// <summary>
        /// The sales side of the sales documents the movements name, in the entry of their payment
        /// lines: each line's net before discounts on the sales account of its management unit,
        /// quality, VAT and esSaldo (GetConfiguracionUG) and its VAT on the tax's account; the line's
        /// and the invoice's discounts on the unit's discount account, with their VAT; the voucher the
        /// document issues (change or sold), net and VAT; its surcharge on RECARGOS and its rounding on
        /// REDONDEOS. A sale credits them and a return debits them. The customer's general account by
        /// kind is debited the part on account (the payment terms) of a sale and credited that of a
        /// return, and credited each receipt the movements name.
        /// </summary>
        private void AgregarLineasVentas(Dictionary<string, AsientoContable> asientos, List<MovimientoCaja> movimientos, List<Moneda> monedas, ConfiguracionContableEmpresa configEmpresa,
            List<ConfiguracionContableUnidadGestion> configReglaUG, List<ConfiguracionContableVale> confCbleValeEmpresa, List<ImpuestoEmpresa> confCbleImpuestoEmpresa,
            List<ConfContableEmpresaGen> confCeEmpr, List<UnidadGestion> reglasUG, ArqueoCaja cierreCaja, TipoAsientoGenerar tipoAsientoGenerar)
        {
            var idsDocumentos = movimientos.Where(x => x.IDDocumento.HasValue).Select(x => x.IDDocumento.Value).Distinct().ToList();
            var facturas = Context.FacturaSet.Include(x => x.Lineas[0].SKUEmpresa.ProductoEmpresa.Producto).Include(x => x.ValeAutoGenerado).Include(x => x.ValeVendido)
                .Include(x => x.TerminosPago).Where(x => idsDocumentos.Contains(x.IDDocumento)).ToList();
            var recibos = Context.EmptyReciboSet.Where(x => idsDocumentos.Contains(x.IDDocumento) && x.IDCliente != null).ToList();
            var idsClientes = facturas.Select(x => x.IDCliente ?? 0).Concat(recibos.Select(x => x.IDCliente.Value)).Distinct().ToList();
            var mayoristas = Context.EmptyClienteMayoristaSet.Where(x => idsClientes.Contains(x.IDCliente)).ToDictionary(x => (long)x.IDCliente);
            var empleados = Context.EmptyEmpleadoSet.Where(x => idsClientes.Contains(x.IDCliente)).ToDictionary(x => (long)x.IDCliente);
            var sucursal = cierreCaja.Caja.Sucursal;
            var aux = configEmpresa.NombreAuxiliarSucursales;
            AsientoContable AsientoDe(long idDocumento)
            {
                AsientoContable asiento;
                if (tipoAsientoGenerar != TipoAsientoGenerar.NoLimitarAsientos || !asientos.TryGetValue("DOC_" + idDocumento, out asiento))
                    asiento = asientos.First().Value;
                return asiento;
            }
            foreach (var r in recibos)
            {
                var mov = movimientos.First(x => x.IDDocumento == r.IDDocumento);
                AsientoDe(r.IDDocumento).Lineas.Add(GenerarLineaCliente(configEmpresa, confCeEmpr, cierreCaja, monedas.First(x => x.IDMoneda == r.IDMoneda), r.IDCliente.Value,
                    mayoristas, empleados, "(Recibo) " + r.SerieYNroInterno, false, r.MontoTotal, r.MontoTotal * mov.Cotizacion));
            }
            foreach (var f in facturas)
            {
                var asiento = AsientoDe(f.IDDocumento);
                var moneda = monedas.First(x => x.IDMoneda == f.IDMoneda);
                var esDevolucion = f.TipoDocumento.EsDevolucion;
                foreach (var l in f.Lineas)
                {
                    var producto = l.SKUEmpresa.ProductoEmpresa.Producto;
                    var idIva = l.IDImpuestoIVA ?? f.IDImpuestoIVA.Value;
                    var conf = GetConfiguracionUG(reglasUG.First(x => x.ID == producto.IDUnidadGestion), new EntityID<Calidad>(l.SKUEmpresa.IDCalidad), new EntityID<Impuesto>(idIva), l.EsSaldo,
                                                  configReglaUG.Where(x => x.IDMoneda == moneda.ID).ToList());
                    if (conf == null)
                        throw new BusinessException(StringUtils.FormatString("No se definió la cuenta contable de ventas para el producto {0} en Moneda {1}", producto.Nombre, moneda.Nombre), ExceptionType.BusinessRule);
                    // The sale is the opposite of a discount of its amount, so the discount helpers
                    // give its sides too.
                    var neto = Math.Round(l.ImporteLinea, 2);
                    var descuento = neto * Factura.MultipicarDescuentos(l.DescuentoUsuarioYPromoReglas, f.DescuentoUsuarioYPromoReglas) / 100;
                    var lineas = new List<AsientoContableLN> {
                        GenerarLineaDescuento(configEmpresa, conf.CuentaContable, sucursal, esDevolucion, -neto, f.ValorCotizacion, moneda, "Ventas", true),
                        GenerarLineaIVADescuento(moneda, confCbleImpuestoEmpresa, -neto, f.ValorCotizacion, l.Impuesto, idIva, esDevolucion, sucursal, aux, "IVA Ventas", true) };
                    if (descuento != 0)
                    {
                        lineas.Add(GenerarLineaDescuento(configEmpresa, conf.CuentaDescuentos, sucursal, esDevolucion, descuento, f.ValorCotizacion, moneda, "Descuentos", true));
                        lineas.Add(GenerarLineaIVADescuento(moneda, confCbleImpuestoEmpresa, descuento, f.ValorCotizacion, l.Impuesto, idIva, esDevolucion, sucursal, aux, "IVA Descuentos", true));
                    }
                    asiento.Lineas.AddRange(lineas.Where(x => x != null));
                }
                foreach (var vale in new[] { f.ValeAutoGenerado, f.ValeVendido }.Where(x => x != null))
                {
                    asiento.Lineas.Add(GetLineaAsientoVale(vale, monedas, confCbleValeEmpresa, sucursal, f.ValorCotizacion, configEmpresa, esDevolucion));
                    if (vale.MontoImpuestos != 0)
                        asiento.Lineas.Add(GetLineaAsientoValeIVA(vale, monedas, confCbleImpuestoEmpresa, sucursal, f.ValorCotizacion, configEmpresa, esDevolucion));
                }
                foreach (var (tipo, monto) in new[] { (TipoCuentaContableGeneral.Recargos, f.Recargo), (TipoCuentaContableGeneral.Redondeos, f.Redondeo) }.Where(x => x.Item2 != 0))
                    asiento.Lineas.Add(GenerarLineaDescuento(configEmpresa, GetCuentaGen(confCeEmpr, tipo, moneda), sucursal, esDevolucion, -monto, f.ValorCotizacion, moneda, tipo.ToString(), true));
                var aCuenta = f.TerminosPago.Sum(x => x.Monto);
                if (aCuenta != 0)
                    asiento.Lineas.Add(GenerarLineaCliente(configEmpresa, confCeEmpr, cierreCaja, moneda, f.IDCliente ?? 0, mayoristas, empleados, "(Cuenta) " + f.SerieYNroInterno,
                        !esDevolucion, aCuenta, aCuenta * f.ValorCotizacion));
            }
        }
    }
}
