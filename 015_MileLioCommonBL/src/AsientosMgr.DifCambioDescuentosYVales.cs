/*
 * Builds ledger lines for an accounting entry: exchange-difference lines from the opening and
 * closing counts and cash movements, discount and discount-tax lines, voucher and voucher-tax
 * lines, and per-currency lines for both counts. Account lookups go through configuration lists
 * passed in by the caller, and a missing account raises a BusinessException naming the account
 * type or tax and the currency. The line builders pick debit or credit from the sign of the
 * amount, inverting it for returns or purchases. They store the absolute amount in the line's
 * currency and convert it to local currency by multiplying by the given rate.
 * AgregarLineasDifCambio appends its lines to the entry's Lineas, while the static builders return
 * a line for the caller to add.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using MileLio.Entities;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.AsientosCommon;
using System.Diagnostics;

namespace MileLio.Common.BL
{
    internal partial class AsientosMgr : BLManager
    {
        /// <summary>
        /// Returns the account of the first general-account configuration that matches both the
        /// type and the currency's ID. When none matches and throwException is true it throws; with
        /// throwException false the caller gets null and must handle it.
        /// </summary>
        private CuentaContable GetCuentaGen(List<ConfContableEmpresaGen> allConfEmpresaGen, TipoCuentaContableGeneral tipoCuenta, Moneda moneda, bool throwException = true)
        {
            var cCont = allConfEmpresaGen.Where(x => x.TipoCuenta == tipoCuenta && x.IDMoneda == moneda.ID).Select(x => x.CuentaContable).FirstOrDefault();
            if (cCont == null && throwException)
            {
                // Only the eight listed account types have a user-facing message; any other type
                // reaching here throws ErrorDeProgramacionException instead of a
                // BusinessException.
                switch (tipoCuenta)
                {
                    case TipoCuentaContableGeneral.Redondeos: throw new BusinessException(StringUtils.FormatString("No se definió la cuenta contable de REDONDEOS para la moneda {0}", moneda.Nombre));
                    case TipoCuentaContableGeneral.Recargos: throw new BusinessException(StringUtils.FormatString("No se definió la cuenta contable de RECARGOS para la moneda {0}", moneda.Nombre));
                    case TipoCuentaContableGeneral.DeudoresVariosEmpleados: throw new BusinessException(StringUtils.FormatString("No se definió la cuenta contable de DEUDORES_VARIOS_EMPLEADOS para la moneda {0}", moneda.Nombre));
                    case TipoCuentaContableGeneral.DeudoresVariosMayorista: throw new BusinessException(StringUtils.FormatString("No se definió la cuenta contable de DEUDORES_VARIOS_MAYORISTA para la moneda {0}", moneda.Nombre));
                    case TipoCuentaContableGeneral.DeudoresVariosRetail: throw new BusinessException(StringUtils.FormatString("No se definió la cuenta contable de DEUDORES_VARIOS_RETAIL para la moneda {0}", moneda.Nombre));
                    case TipoCuentaContableGeneral.DifCambioGanada: throw new BusinessException(StringUtils.FormatString("No se definió la cuenta contable de DIF_CAMBIO_GANADA para la moneda {0}", moneda.Nombre));
                    case TipoCuentaContableGeneral.DifCambioPerdida: throw new BusinessException(StringUtils.FormatString("No se definió la cuenta contable de DIF_CAMBIO_PERDIDA para la moneda {0}", moneda.Nombre));
                    case TipoCuentaContableGeneral.AcreedoresVarios: throw new BusinessException(StringUtils.FormatString("No se definió la cuenta contable de ACREEDORES_VARIOS para la moneda {0}", moneda.Nombre));
                    default: throw new ErrorDeProgramacionException(StringUtils.FormatString("Falta el error para el tipo de Cuenta {0}", tipoCuenta));
                }
            }
            return cCont;
        }
        private void AgregarLineasDifCambio(ArqueoCaja apertura, ArqueoCaja cierreCaja, AsientoContable asiento, List<MovimientoCaja> movimientosCaja, ConfiguracionContableEmpresa confContEmpresa, Moneda MonedaLocal, List<ConfContableEmpresaGen> confConbtableEmpresaGen)
        {
            // A currency needs an exchange-difference check when any movement used a rate other
            // than 1, or when an opening value's local-currency theoretical amount differs from
            // its own-currency amount; the second Distinct merges currencies found by both rules.
            List<Moneda> monedasAProcesar = movimientosCaja.Where(x => x.Cotizacion != Decimal.One).Select(x => x.Moneda).Distinct().ToList();
            monedasAProcesar.AddRange(apertura.Valores.Where(x => x.MontoTeoricoML != x.MontoTeorico).Select(x => x.Moneda).Distinct());
            monedasAProcesar = monedasAProcesar.Distinct().ToList();
            foreach (var moneda in monedasAProcesar)
            {
                try
                {
                    // The opening rate is the local-currency total divided by the own-currency
                    // total counted at opening, e.g. 4000 / 100 = 40. With no opening amount, the
                    // rate of the earliest movement in that currency is used instead; First throws
                    // InvalidOperationException if there is none, which is caught below.
                    var mAper = apertura.Valores.Where(x => x.IDMoneda == moneda.ID).SumIfAny(x => x.MontoReal);
                    var mApl = apertura.Valores.Where(x => x.IDMoneda == moneda.ID).SumIfAny(x => x.MontoRealML);
                    var cotizacionApertura = Decimal.Zero;

                    if (mAper != Decimal.Zero) cotizacionApertura = mApl / mAper;
                    else cotizacionApertura = movimientosCaja.OrderBy(x => x.FechaCreacion).Where(x => x.IDMoneda == moneda.ID).First().Cotizacion;

                    // The closing rate is derived the same way from the closing count and falls
                    // back to the latest movement's rate, e.g. 6300 / 150 = 42.
                    var mCierre = cierreCaja.Valores.Where(x => x.IDMoneda == moneda.ID).SumIfAny(x => x.MontoReal);
                    var cML = cierreCaja.Valores.Where(x => x.IDMoneda == moneda.ID).SumIfAny(x => x.MontoRealML);
                    var cotizacionCierre = Decimal.Zero;

                    if (mCierre != Decimal.Zero) cotizacionCierre = cML / mCierre;
                    else cotizacionCierre = movimientosCaja.OrderByDescending(x => x.FechaCreacion).Where(x => x.IDMoneda == moneda.ID).First().Cotizacion;

                    // The difference applies to the amount held at the opening rate: the opening
                    // amount plus the signed movements whose rate equals the opening rate exactly.
                    // Example: 100 opening units plus +20 at rate 40 gives 120, and 120 × (42 −
                    // 40) = 240, a gain.
                    var valorCambio = cotizacionCierre - cotizacionApertura;
                    var valApertura = mAper + movimientosCaja.Where(x => x.IDMoneda == moneda.ID).Where(x => x.Cotizacion == cotizacionApertura).Sum(x => x.MontoConSigno);
                    var valCant = valApertura * valorCambio;
                    // No line is added when the result is zero. Otherwise a positive result goes
                    // to the gain account as a credit and a negative one to the loss account as a
                    // debit.
                    if (valCant != 0)
                    {
                        var lineaCambio = new AsientoContableLN();
                        var cuentaDif = valCant > 0 ? this.GetCuentaGen(confConbtableEmpresaGen, TipoCuentaContableGeneral.DifCambioGanada, moneda) : this.GetCuentaGen(confConbtableEmpresaGen, TipoCuentaContableGeneral.DifCambioPerdida, moneda);

                        SetCuentaToAsientoLinea(lineaCambio, cierreCaja.Caja.Sucursal, cuentaDif, confContEmpresa.NombreAuxiliarSucursales);
                        lineaCambio.Comentarios = StringUtils.FormatString("DIF. CAMBIO {0}", valCant > 0 ? "GANADA" : "PERDIDA");
                        lineaCambio.EsDebe = valCant < 0;
                        // The result is already in local currency, so both amounts hold the same
                        // absolute value under the local currency code.
                        lineaCambio.CodMoneda = MonedaLocal.Codigo;
                        lineaCambio.ImporteMO = Math.Abs(valCant);
                        lineaCambio.ImporteML = Math.Abs(valCant);
                        asiento.Lineas.Add(lineaCambio);
                    }
                }
                catch (InvalidOperationException ioe)
                {
                    throw new Exception(StringUtils.FormatString("Error al intentar obtener la Cotización de la moneda {0}. Es posible que esto se deba a que aún faltan movimientos de caja por sincronizar. Cantidad de Movimientos de Caja ahora {1}", moneda.Nombre, movimientosCaja.Count), ioe);
                }
            }
        }

        /// <summary>
        /// Builds the tax line for a discount, or returns null when the computed tax is zero, so
        /// callers must skip a null result.
        /// </summary>
        private static AsientoContableLN GenerarLineaIVADescuento(Moneda monedaVta, List<ImpuestoEmpresa> confContImpuesto, decimal TotalMontoDescuento, decimal ValorCotizacion, decimal ImpuestoTasa, Int64 IDImpuestoIVA, bool TipoDocumento_EsDevolucion, Sucursal sucursal, string NombreAuxiliarSucursales, string comentarios, bool esVenta)
        {
            const decimal c100 = 100m;
            // Tax is the absolute discount times the rate taken as a percentage, e.g. 200 at 22
            // gives 200 × 22 / 100 = 44.
            var ImpuestoValor = Math.Abs(TotalMontoDescuento) * ImpuestoTasa / c100;
            if (ImpuestoValor == Decimal.Zero) return null;

            AsientoContableLN lineaIva = new AsientoContableLN();
            // A return reverses the discount's sign. A positive result is a debit for sales, and
            // purchases invert the side. Example: a sales discount of 200 on a return becomes
            // −200, so the line is a credit.
            var valorDedescuento = TotalMontoDescuento * (TipoDocumento_EsDevolucion ? -1 : 1);
            lineaIva.EsDebe = valorDedescuento > Decimal.Zero;
            if (!esVenta) lineaIva.EsDebe = !lineaIva.EsDebe;

            // The tax account is looked up by sale currency and tax ID; sales use CuentaContable
            // and purchases use CuentaContableCompras of the same configuration.
            var ctaD = confContImpuesto.FirstOrDefault(x => x.IDMoneda == monedaVta.ID && x.IDImpuesto == IDImpuestoIVA);

            if (ctaD == null)
                throw new BusinessException(StringUtils.FormatString("No se definió la cuenta contable para el impuesto ID: {0} y la moneda {1}", IDImpuestoIVA, monedaVta.Nombre));

            var cc = esVenta ? ctaD.CuentaContable : ctaD.CuentaContableCompras;
            SetCuentaToAsientoLinea(lineaIva, sucursal, cc, NombreAuxiliarSucursales);

            if (cc.Codigo == "0")
            {
                if (Debugger.IsAttached) Debugger.Break();
            }

            lineaIva.Comentarios = comentarios;
            lineaIva.CodMoneda = monedaVta.Codigo;
            lineaIva.ImporteMO = ImpuestoValor;
            // The local amount uses the rate unrounded, unlike GenerarLineaDescuento, which rounds
            // it to two decimals.
            lineaIva.ImporteML = lineaIva.ImporteMO * ValorCotizacion;

            return lineaIva;
        }

        /// <summary>
        /// Builds the discount line itself on the given account, using the same debit/credit rule
        /// as the discount's tax line.
        /// </summary>
        private static AsientoContableLN GenerarLineaDescuento(ConfiguracionContableEmpresa confContEmpresa, CuentaContable cuentaContable, Sucursal sucursal, bool TipoDocumento_EsDevolucion, decimal TotalMontoDescuento, decimal ValorCotizacion, Moneda monedaVta, string comentarios, bool esVenta)
        {
            AsientoContableLN lineaAje = new AsientoContableLN();
            var valorDedescuento = TotalMontoDescuento * (TipoDocumento_EsDevolucion ? -1 : 1);
            lineaAje.EsDebe = valorDedescuento > Decimal.Zero;
            if (!esVenta) lineaAje.EsDebe = !lineaAje.EsDebe;

            SetCuentaToAsientoLinea(lineaAje, sucursal, cuentaContable, confContEmpresa.NombreAuxiliarSucursales);

            lineaAje.CodMoneda = monedaVta.Codigo;
            lineaAje.ImporteMO = Math.Abs(TotalMontoDescuento);
            // The rate is rounded to two decimals before converting, e.g. 100 at rate 40.126 gives
            // 100 × 40.13 = 4013.
            lineaAje.ImporteML = lineaAje.ImporteMO * Math.Round(ValorCotizacion, 2);
            lineaAje.Comentarios = comentarios;
            return lineaAje;
        }

        /// <summary>
        /// Builds the line for a voucher's amount before tax, on the issue account configured for
        /// its document type and currency.
        /// </summary>
        private static AsientoContableLN GetLineaAsientoVale(Vale vale, List<Moneda> monedas, List<ConfiguracionContableVale> configContVale, Sucursal sucursal, decimal valorCotizacion, ConfiguracionContableEmpresa confContEmpresa, bool esDevolucion)
        {
            // First throws InvalidOperationException if the voucher's currency is not in the list.
            var mon = monedas.Where(x => x.IDMoneda == vale.IDMoneda).First();
            var cuentas = configContVale.Where(x => x.IDTipoDocumento == vale.IDTipoDocumento && x.IDMoneda == vale.IDMoneda).FirstOrDefault();

            // A configuration row without an issue account counts as missing.
            if (cuentas == null || cuentas.CuentaEmision == null)
                throw new BusinessException(StringUtils.FormatString("No se definió  la cuenta contable de emisión para el Tipo de Vale {0} en Moneda {1}", vale.TipoDocumento, mon));

            AsientoContableLN lineaSeña = new AsientoContableLN();
            SetCuentaToAsientoLinea(lineaSeña, sucursal, cuentas.CuentaEmision, confContEmpresa.NombreAuxiliarSucursales);
            lineaSeña.Comentarios = vale.TipoDocumento.Nombre;
            // A negative voucher amount is a debit and a positive one a credit, and returns swap
            // the side. Amounts are stored as absolute values and converted with the unrounded
            // rate.
            lineaSeña.EsDebe = vale.MontoSinIVA < Decimal.Zero;
            if (esDevolucion) lineaSeña.EsDebe = !lineaSeña.EsDebe;
            lineaSeña.CodMoneda = mon.Codigo;
            lineaSeña.ImporteMO = Math.Abs(vale.MontoSinIVA);
            lineaSeña.ImporteML = lineaSeña.ImporteMO * valorCotizacion;
            return lineaSeña;
        }

        /// <summary>
        /// Builds the tax line for a voucher from its tax amount, always on the sales tax account
        /// (CuentaContable) for the voucher's currency and tax ID.
        /// </summary>
        private static AsientoContableLN GetLineaAsientoValeIVA(Vale vale, List<Moneda> monedas, List<ImpuestoEmpresa> confContImpuesto, Sucursal sucursal, decimal valorCotizacion, ConfiguracionContableEmpresa confContEmpresa, bool esDevolucion)
        {
            //IVA ventas señas
            AsientoContableLN lineaIvaV = new AsientoContableLN();
            var mon = monedas.Where(x => x.IDMoneda == vale.IDMoneda).First();
            var cImp = confContImpuesto.FirstOrDefault(x => x.IDMoneda == vale.IDMoneda && x.IDImpuesto == vale.IDImpuestoIVA);

            if (cImp == null) throw new BusinessException(StringUtils.FormatString("No se definió la cuenta contable para el impuesto {0} y la moneda {1}", vale.ImpuestoIVA.Nombre, monedas.Single(x => x.ID == vale.IDMoneda).Nombre));

            SetCuentaToAsientoLinea(lineaIvaV, sucursal, cImp.CuentaContable, confContEmpresa.NombreAuxiliarSucursales);

            lineaIvaV.Comentarios = "IVA Ventas Señas";
            // Uses the same side rule as the voucher line: negative tax is a debit, flipped for
            // returns.
            lineaIvaV.EsDebe = vale.MontoImpuestos < Decimal.Zero;
            if (esDevolucion) lineaIvaV.EsDebe = !lineaIvaV.EsDebe;
            lineaIvaV.CodMoneda = mon.Codigo;
            lineaIvaV.ImporteMO = Math.Abs(vale.MontoImpuestos);
            lineaIvaV.ImporteML = lineaIvaV.ImporteMO * valorCotizacion;

            return lineaIvaV;
        }

        /// <summary>
        /// Agrega las líneas de cada Moneda usada en el arqueo de APERTURA y CIERRE
        /// </summary>
        private static void AgregarLineasAsientoRendicion(
            List<ConfiguracionContableTarjetaCredito> confContTC,
            List<ConfiguracionContableVale> configContVale,
            List<TipoMedioPagoEmpresa> confContTipoMedioPago,
            List<TipoMovimientoCajaEmpresa> confContMovCaja,
            List<ImpuestoEmpresa> confContImpuesto,
            ArqueoCaja apertura,
            ArqueoCaja cierreCaja,
            AsientoContable asiento,
            ConfiguracionContableEmpresa confContEmpresa, Impuesto ImpuestoIvaLocal)
        {
            // Delegates to the overload once per count, opening first with false and closing
            // second with true, so the opening count is processed before the closing one.
            AgregarLineasAsientoRendicion(confContTC, configContVale, confContTipoMedioPago, confContMovCaja, confContImpuesto, apertura, false, asiento, confContEmpresa, ImpuestoIvaLocal);
            AgregarLineasAsientoRendicion(confContTC, configContVale, confContTipoMedioPago, confContMovCaja, confContImpuesto, cierreCaja, true, asiento, confContEmpresa, ImpuestoIvaLocal);
        }
    }
}
