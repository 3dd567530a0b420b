/*
 * Works out an invoice's money totals in place and offers related cash-box lookups through one
 * partial manager that shares Context, Empresa, Sucursal and CallerUser. CalculateFacturaTotals
 * walks the real lines, voucher payments and card payments, then sets net, tax, discount,
 * surcharge, rounding and discount-percentage fields on the Factura. Its boolean argument picks
 * between two modes: the voucher mode books voucher payments as lines and skips currency rounding,
 * while the other mode rounds by the invoice currency's rule and derives the discount percentage
 * from the percentages themselves. GetSaldoInicialCaja turns the last closing count of a cash box
 * into a local-currency opening balance, and three small queries fetch system-internal cash
 * movement types by code.
 */
#region  Types

using System;
using System.Linq;
using System.Collections.Generic;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Common.Utils;
using MileLio.Entities;
using System.Windows;


#endregion  "Types"

namespace MileLio.Common.BL
{
	public partial class FacturacionCommonMgr : BLManager
	{
		/// <summary>
		/// Retorna el saldo inicial de la caja (en moneda local) según el último arqueo de cierre, junto con la fecha de ese arqueo
		/// </summary>
		public Tuple<decimal, DateTime> GetSaldoInicialCaja(DateTime? fechaDesde, EntityID<TipoMedioPago> tipoMedioPago, EntityID<Moneda> moneda, EntityID<Sucursal> sucursal, Caja caja)
		{
			// The box's ID selects the closing count and its IDSucursal selects the exchange
			// rates, so a null box cannot proceed.
			if (caja == null) throw new ArgumentNullException("caja");

			// The normalized date is read through .Value in the next call, so from here on it is
			// always a concrete date.
			fechaDesde = DateTimeUtil.GetDateFloorOrMinDate(fechaDesde);

			// Only counts of type CajaAlCierre dated before the normalized date are considered,
			// and the latest one wins.
			ArqueoCaja arq = GetUltimoArqueoCajaAntesDeFecha(TipoArqueo.CajaAlCierre, IDsHelper.GetEntityID(caja), fechaDesde.Value);
			if (arq == null)
			{
				// With no earlier closing count the balance is zero and the returned date is
				// 1900-01-01.
				return new Tuple<decimal, DateTime>(0, new DateTime(1900, 01, 01));
			}
			else
			{
				// Only payment-medium values are kept; a null tipoMedioPago or moneda means that
				// field is not filtered.
				var valoresCajaTodos = arq.Valores.Where(x => (x.TipoValorArqueo== TipoValorArqueo.TipoMedioPago
				&& (tipoMedioPago == null || x.IDTipoMedioPago == tipoMedioPago.ID)
				&& (moneda == null || x.IDMoneda == moneda.ID)
			)).ToList();
				
				var moneList = valoresCajaTodos.Select(x => x.Moneda).Distinct().ToList();
				// Rates are read for the box's branch at the count's own date, so conversion uses
				// the rates in force when the box was closed.
				var cotizaciones = GetCotizaciones(caja.IDSucursal,arq.Fecha);
				decimal saldoInicialInMonedaLocal = 0;
				foreach (var valor in valoresCajaTodos)
				{
					// Local-currency amounts are added as they are; others are multiplied by the
					// buy rate, e.g. 100 units at Compra 40 add 4000.
					if (valor.IDMoneda == Empresa.IDMonedaLocal)
						saldoInicialInMonedaLocal += valor.MontoTeorico;
					else {
						// First throws when no rate exists for that currency on that date, so
						// every foreign currency in the count needs a rate.
						var cot = cotizaciones.Where(x => x.IDMoneda == valor.IDMoneda).First();
						saldoInicialInMonedaLocal += valor.MontoTeorico * cot.Compra;
					}
				}

				return new Tuple<decimal, DateTime>(saldoInicialInMonedaLocal, arq.Fecha);
			}
		}

		

		/// <summary>
		/// Devuelve el TipoMovimiento correspondiente a una compensación de medio de pago entre cajas
		/// </summary>
		public TipoMovimientoCaja GetTipoMovimientoCajaCompensasionMedioPago()
		{
			// Matches only InternoSistema rows with the code, loads RolAutoriza with them, and
			// yields null when no row matches.
			return Context.EmptyTipoMovimientoCajaSet
				.Include(x => x.RolAutoriza)
				.Where(x => x.InternoSistema && x.Codigo == TipoMovimientoCaja_COMP_MEDIO_PAGO)
				.FirstOrDefault();
		}


		/// <summary>
		/// Devuelve el TipoMovimiento correspondiente a una compensación de moneda entre cajas
		/// </summary>
		internal TipoMovimientoCaja GetTipoMovimientoCajaCompensasionMoneda()
		{
			// Same lookup as the payment-medium compensation, keyed by the currency compensation
			// code.
			return Context.EmptyTipoMovimientoCajaSet
				.Include(x => x.RolAutoriza)
				.Where(x => x.InternoSistema && x.Codigo == TipoMovimientoCaja_COMP_MONEDA)
				.FirstOrDefault();
		}


		/// <summary>
		/// Devuelve el TipoMovimiento correspondiente a la transferencia de fondos entre cajas
		/// </summary>
		internal TipoMovimientoCaja GetTipoMovimientoCajaTransferenciaEntreCajas()
		{
			// Same lookup pattern, keyed by the between-boxes transfer code.
			return Context.EmptyTipoMovimientoCajaSet
				.Include(x => x.RolAutoriza)
				.Where(x => x.InternoSistema && x.Codigo == TipoMovimientoCaja_TRANSFERENCIA_ENTRE_CAJAS)
				.FirstOrDefault();
		}

		#region Calculo de Totales


		/// <summary>
		/// The call shape of 003's FacturacionMgr.MoraEImpresion (second argument by that name): the same computation.
		/// </summary>
		public void CalculateFacturaTotals(Factura factura, bool? updateCotizacionVenta)
		{
			// A null flag counts as true, so this overload runs the full voucher mode unless false
			// is passed.
			CalculateFacturaTotals(factura, updateCotizacionVenta ?? true);
		}

		/// <summary>
		/// Calculo los subtotales e impuestos
		/// </summary>
		public void CalculateFacturaTotals(Factura factura, bool calculateMedioPagoVale = true)
		{
			// A null invoice is ignored and nothing is written.
			if (factura == null)
			{
				return;
			}
			//1 Calculo los totales por Lineas
			Empresa empresa = factura.Empresa;
			// The invoice's company is preferred; the manager's Empresa is the fallback, and with
			// neither one, or no IVA tax, the base rate is 0.
			if (empresa == null)
				empresa = Empresa;

			double impuestoBasico = empresa == null || empresa.ImpuestoIVA == null ? 0 : empresa.ImpuestoIVA.Tasa;
			// Taxes are calculated unless the document type says otherwise; with no TipoDocumento
			// they are on.
			bool calculoImpuestos = true;
			if (factura.TipoDocumento != null)
				calculoImpuestos = factura.TipoDocumento.CalculaImpuestos;

			// Used only to convert voucher and card amounts from their currency into the invoice
			// currency.
			ProductoCommonMgr prCMgr = new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal);

			// subtotal gathers net amounts after line discounts, while
			// subTotalPrecioConDescuentoInc gathers tax-inclusive line prices before any discount.
			decimal subtotal = 0;
			decimal subTotalPrecioConDescuentoInc = 0;
			decimal totalImpuestos = 0;

			// Each invoice-level discount is tracked both with and without IVA so that gross and
			// net totals can be built from the same pass.
			decimal descuentoTotalPromoReglasIVAInc = 0;
			decimal descuentoTotalPromoReglasSinIVA = 0;
			decimal descuentoTotalUsuarioIVAInc = 0;
			decimal descuentoTotalUsuarioSinIVA = 0;
			decimal descuentoTotalPromoLineas = 0;
			decimal descuentoTotalLineas = 0;
			decimal totalImpuestosDescuentos = 0;

			decimal descuentosFacturaSinIVA = 0;
			decimal totalImpuestosTarjetas = 0;


			decimal totalDescuentoTarjetasIVAIncl = 0;

			// The invoice currency comes from the loaded Moneda, else from IDMoneda; if both are
			// missing .Value throws.
			EntityID<Moneda> valorIDMoneda = IDsHelper.GetEntityID(factura.Moneda);
			if (valorIDMoneda == null)
				valorIDMoneda = new EntityID<Moneda>(factura.IDMoneda.Value);

			//1 Pago con vales. Si hay vale autogenerado, paso los descuentos de la factura a las lineas
			decimal descuentoMedioPagoVale = 0;
			if (calculateMedioPagoVale && factura.TotalPagoVales > 0)
			{ //y hay medios de pago vale?
				if (factura.ValeAutoGenerado != null)
				{
					if (factura.DescuentoUsuarioYPromoReglas > 0)
					{
						// The marker written to Observaciones stops the move from happening twice
						// when totals are recalculated.
						if (!factura.Observaciones.Contains("<<DESCUENTO ENVIADO A LINEAS |"))
						{
							descuentoMedioPagoVale = factura.DescuentoUsuarioYPromoReglas;
							factura.AddObservaciones("<<DESCUENTO ENVIADO A LINEAS | Libre:{0}% y Promos:{1}%>>".FormatString(factura.Descuento,factura.DescuentoPromoReglas));
							factura.Descuento = 0;
							factura.DescuentoPromoReglas = 0;
						}
					}
				}
			}
			//2 Recorro las lineas
			foreach (IFacturaLinea linea in factura.LineasReales)
			{
				// Voucher payment lines count as sales in voucher mode and are skipped entirely
				// otherwise.
				if (linea.IsValeMedioPago)
				{
					if (calculateMedioPagoVale)
					{
						FacturaMedioPago fpVale = (linea as FacturaMedioPago);
						EntityID<Moneda> fpValeIDMoneda = IDsHelper.GetEntityID(fpVale.Moneda);
						if (fpValeIDMoneda == null)
							fpValeIDMoneda = new EntityID<Moneda>(fpVale.IDMoneda.Value);

						// The voucher's net amount is converted to the invoice currency and
						// multiplied by the line quantity.
						decimal monto = prCMgr.ConvertPrecio(fpVale.Vale.MontoSinIVA, fpValeIDMoneda, valorIDMoneda);
						subtotal += monto * (decimal)linea.Cantidad; //lo pagado con vales (en divisa factura)
						subTotalPrecioConDescuentoInc += prCMgr.ConvertPrecio(fpVale.Vale.MontoIVAInc, fpValeIDMoneda, valorIDMoneda) * (decimal)linea.Cantidad;
						// Tax is the net amount times the line's Impuesto percentage, e.g. 100 at
						// 22 with quantity 1 gives 22.
						decimal imp = (monto * (linea.Impuesto / 100)) * (decimal)linea.Cantidad;
						totalImpuestos += imp;
						totalImpuestosDescuentos += imp;
					}
				}
				else  //2.1 Linea
				{
					// Net and tax-inclusive line amounts are rounded to 2 decimals before any
					// discount is applied.
					decimal importeLineaRedondeado = Math.Round(linea.ImporteLinea, 2);
					decimal imp = Math.Round(linea.PrecioLineaImpuestoInc, 2);
					decimal descuentoPorPromocion;
					decimal rtadescuentoActual;
					decimal descuentoUsuarioSinIVAActual;
					decimal descuentoActualPromocion;
					decimal descuentoYpromocionesSinIVAactualUsuario;
					subTotalPrecioConDescuentoInc += imp;
					if (!linea.IsValeAutoGenerado)
					{
						if (!linea.IsVale) //descuentos y promos con excepcion de vales
							linea.Descuento = Factura.MultipicarDescuentos(linea.Descuento, descuentoMedioPagoVale);

						// Line promo first, then the user discount on what remains, e.g. 122 with
						// 10% promo leaves 109.8, and 5% user discount takes 5.49, leaving 104.31.
						descuentoActualPromocion = imp * ((decimal)linea.DescuentoPromoReglas / 100);
						descuentoYpromocionesSinIVAactualUsuario = importeLineaRedondeado * ((decimal)linea.DescuentoPromoReglas / 100);
						rtadescuentoActual = (imp - descuentoActualPromocion) * (linea.Descuento / 100);
						descuentoUsuarioSinIVAActual = (importeLineaRedondeado - descuentoYpromocionesSinIVAactualUsuario) * (linea.Descuento / 100);
						descuentoTotalPromoLineas += descuentoActualPromocion;
						descuentoTotalLineas += rtadescuentoActual;
						imp = imp - descuentoActualPromocion - rtadescuentoActual;
						importeLineaRedondeado = importeLineaRedondeado - descuentoYpromocionesSinIVAactualUsuario - descuentoUsuarioSinIVAActual;

						// The invoice promo applies to the already line-discounted amount, rounded
						// to 2 decimals with IVA and to 4 without.
						descuentoPorPromocion = Math.Round((imp * ((decimal)factura.DescuentoPromoReglas / 100)),2);

						descuentoTotalPromoReglasIVAInc += descuentoPorPromocion;

						decimal descuentoPromoReglasSinIVA = Math.Round((importeLineaRedondeado * ((decimal)factura.DescuentoPromoReglas / 100)), 4);
						descuentoTotalPromoReglasSinIVA += descuentoPromoReglasSinIVA;

						// The invoice user discount applies after the invoice promo, e.g. 100 with
						// 10% promo and 5% user gives 100 × 0.9 × 0.05 = 4.5.
						descuentoTotalUsuarioIVAInc += imp * (1 - (decimal)factura.DescuentoPromoReglas / 100) * ((decimal)factura.Descuento / 100);

						decimal descuentoUsuarioSinIVA = importeLineaRedondeado * (1 - (decimal)factura.DescuentoPromoReglas / 100) * ((decimal)factura.Descuento / 100);
						descuentoTotalUsuarioSinIVA += descuentoUsuarioSinIVA;
						// The net invoice-level discounts are kept apart so that TotalNeto can
						// subtract them from subtotal later.
						descuentosFacturaSinIVA += descuentoUsuarioSinIVA + descuentoPromoReglasSinIVA;
					}

					// TotalLinea reflects line discounts only, never invoice-level discounts.
					linea.TotalLinea = imp;

					//impuesto de la linea: diferencia entre el importe con IVA y sin IVA
					decimal impuestosLinea = imp - importeLineaRedondeado;


					//sub total

					totalImpuestos += impuestosLinea; //sum impuestos de todas las lineas
					// With any invoice discount, the line tax is scaled by the combined invoice
					// percentage, e.g. 20 of tax and a 10% combined discount add 18.
					if (!linea.IsValeAutoGenerado && (factura.Descuento>0 || factura.DescuentoPromoReglas >0))
						totalImpuestosDescuentos += impuestosLinea * (1.0m - factura.DescuentoUsuarioYPromoReglas / 100); //impuestos de linea con los descuentos de factura
					else
						totalImpuestosDescuentos += impuestosLinea;

					// subtotal stays net of line discounts but not of invoice discounts, which are
					// subtracted for TotalNeto.
					subtotal += importeLineaRedondeado;
				}
			}//foreach linea


            //3. CALCULO TOTALES
            factura.Recargo = 0;

            #region Calculo Recargos tarjetas
            // Recargo was just reset to 0, so it is rebuilt from scratch from every card payment
            // on each call.
            foreach (var fpTarjeta in factura.GetMediosPagoTarjeta())
            {
                // Temporary promo and plan values take precedence over the stored ones.
                var promoFin = fpTarjeta.PromocionFinancieraTemp ?? fpTarjeta.TarjetaCreditoPromocionFinanciera;
                var planPago = fpTarjeta.PlanPagosTemp ?? fpTarjeta.TarjetaCreditoPlanPagos;

                // The plan's interest tax must be loaded, or the calculation stops with a
                // programming error.
                if (planPago.ImpuestoIvaInteres == null)
                    throw new ErrorDeProgramacionException("No está cargado el ImpuestoIVAInteres del Plan de Pagos");

                var impuestoIvaInteres = planPago.ImpuestoIvaInteres.Tasa;

                double porcInteresPagaCliente;
                double porcDescuentoEnFactura = 0;
                if (promoFin != null)
                {
                    porcInteresPagaCliente = promoFin.InteresPagaCliente;
                    porcDescuentoEnFactura = promoFin.DescuentoEnFactura.GetValueOrDefault();
                }
                else porcInteresPagaCliente = planPago.InteresPagaCliente;

                EntityID<Moneda> fpTarjetaIDMoneda = IDsHelper.GetEntityID(fpTarjeta.Moneda);
                if (fpTarjetaIDMoneda == null)
                    fpTarjetaIDMoneda = new EntityID<Moneda>(fpTarjeta.IDMoneda.Value);


                //La suma de descuentos promo financiera
                totalDescuentoTarjetasIVAIncl += prCMgr.ConvertPrecio(fpTarjeta.TarjetaCreditoMontoDtoFactura.GetValueOrDefault(), fpTarjetaIDMoneda, valorIDMoneda);
                //Calculo Importe Interés Tarjeta
                decimal absInteresTarjeta = prCMgr.ConvertPrecio(fpTarjeta.TarjetaCreditoMontoAbsInteresCliente, fpTarjetaIDMoneda, valorIDMoneda);
                // Card interest paid by the client is converted to the invoice currency, rounded
                // to 2 decimals and added to the surcharge.
                absInteresTarjeta = Math.Round(absInteresTarjeta, 2);
                factura.Recargo += absInteresTarjeta; //suma de todos los recargos de tarjeta del cliente.

                //Suma Impuestos Recargo Tarjeta
                double impSumaRecargoTarjeta = (1 / (1 + impuestoIvaInteres / 100)) * (impuestoIvaInteres / 100);

                // The factor is the tax share inside a tax-inclusive amount, e.g. at 22% it is
                // 0.22/1.22 ≈ 0.1803, so 100 of interest carries about 18.03 of tax.
                if (calculoImpuestos)
                    totalImpuestosTarjetas += absInteresTarjeta * (decimal)impSumaRecargoTarjeta;  //totalImpuestosTarjetas = impuestos del recargo de pago con tarjeta de credito

            }
			#endregion
			//3.1 Subtotales
			decimal valorrr = factura.ValeAutoGenerado != null ? factura.ValeAutoGenerado.MontoIVAInc : 0;
            decimal  valor2 = factura.ValeAutoGenerado != null ? factura.ValeAutoGenerado.PrecioUnitario : 0;


            #region Calculo por Tipos Redondeo
            // Voucher mode never rounds; otherwise the invoice currency's rule applies.
            TipoRedondeo tipoRedondeo =  calculateMedioPagoVale ? TipoRedondeo.SinRedondeo : GetTipoRedondeoMonedaFactura(factura);
			#endregion

			#region Calculo de Totales

			#region Calculo Descuentos

			factura.DescuentoTotalPromoReglasSinIVA = Math.Round(descuentoTotalPromoReglasSinIVA, 2);
			factura.DescuentoTotalPromoReglasIVAInc = Math.Round(descuentoTotalPromoReglasIVAInc, 2);
			factura.DescuentoTotalPromoFinancierasIVAInc = Math.Round(totalDescuentoTarjetasIVAIncl, 2);

			factura.Monto = Math.Round(subtotal, 2); //Total sin IVA de las lineas
			// In voucher mode a slightly negative net total between -0.9 and 0 becomes 0.
			if (calculateMedioPagoVale && factura.Monto < 0 && factura.Monto > -0.9m)
			{
				factura.Monto = 0;
			}
			factura.DescuentoTotalUsuarioSinIVA = descuentoTotalUsuarioSinIVA;
			// All line and invoice discounts with IVA, excluding card promos and points, which are
			// added separately.
			decimal descuentoMasLinea = descuentoTotalUsuarioIVAInc + factura.DescuentoTotalPromoReglasIVAInc + descuentoTotalPromoLineas + descuentoTotalLineas;
			factura.TotalDescuentos = Math.Round((
				descuentoMasLinea +
				factura.DescuentoTotalPromoFinancierasIVAInc +
                (factura.DescuentoTotalPuntosIVAInc ?? 0)
				), 2);
			factura.TotalImpuestos = totalImpuestosDescuentos;

            #endregion

            #region Calculo de Redondeo
            // Tax-inclusive total after line and invoice discounts but before card promos, points
            // and surcharges.
            decimal totalFinalIVAIncl = subTotalPrecioConDescuentoInc - descuentoMasLinea;
            //En el totalFinalIVAIncl ya viene aplicado los descuentos usuario y promo regla.
            decimal[] totalRedondeado = MathUtils.RoundDecimal(totalFinalIVAIncl, tipoRedondeo);
            // Element 1 of the rounding result becomes Redondeo; without rounding, the Redondeo
            // already on the invoice is added back so it carries into the total.
            if (tipoRedondeo != TipoRedondeo.SinRedondeo)
            {
                factura.Redondeo = Math.Round(totalRedondeado[1], 2);
            }
            else
            {
                totalRedondeado[0] += factura.Redondeo;
            }

            // Card promo discounts and points are subtracted after rounding, and card surcharges
            // are added.
            factura.TotalFinalIVAIncl = Math.Round(totalRedondeado[0], 2) - (factura.DescuentoTotalPromoFinancierasIVAInc + (factura.DescuentoTotalPuntosIVAInc??0)) + factura.Recargo;

            #endregion
			// Taxes are scaled down by the card promo share combined with the points share, so a
			// discount given after rounding also lowers tax.
			if (factura.TotalFinalIVAIncl != 0) //Hago esto para evitar errores de redondeo, en el total de dtos aplico un porcentaje, repartiendolos entre los totales con y sin descuentos.
			{
                // Points expressed as a percentage of the rounded total before card promos, points
                // and surcharges.
                var descPorc = (factura.DescuentoTotalPuntosIVAInc ?? 0) * 100;
                var descPorcBase = factura.TotalFinalIVAIncl + factura.DescuentoTotalPromoFinancierasIVAInc - factura.Recargo + (factura.DescuentoTotalPuntosIVAInc??0);
                var porcDto = descPorc / descPorcBase;

				// E.g. a final total of 900, no surcharge and 100 of card promo give 10%, so taxes
				// are multiplied by 0.9.
				var porcCuotas = factura.DescuentoTotalPromoFinancierasIVAInc / (factura.TotalFinalIVAIncl - factura.Recargo + factura.DescuentoTotalPromoFinancierasIVAInc) * 100;
				var descFinancierasAplicado = Factura.MultipicarDescuentos(porcCuotas, porcDto);  //Aplico el descuento por cuotas--> el impuesto SiN IVA debe de ser menor.
				factura.TotalImpuestos = factura.TotalImpuestos * (1 - (descFinancierasAplicado / 100));
			}
			// Card interest tax is added after the scaling, so card promos do not reduce it.
			factura.TotalImpuestos = factura.TotalImpuestos + totalImpuestosTarjetas;
			factura.TotalImpuestos = Math.Round(factura.TotalImpuestos, 2);
			if (totalFinalIVAIncl != 0)
			{
				// Net-to-gross ratio of the discounted total, e.g. 1220 with 220 of tax gives
				// about 0.82, turning 122 of card promo into 100 net.
				var coefDevIva = (totalFinalIVAIncl - totalImpuestosDescuentos) / totalFinalIVAIncl;
				factura.DescuentoTotalPromoFinancierasSinIVA = Math.Round(factura.DescuentoTotalPromoFinancierasIVAInc * coefDevIva, 2);
			}
			else
			{
				// With a zero total the base rate is used instead, or no tax at all when the
				// document does not calculate taxes.
				factura.DescuentoTotalPromoFinancierasSinIVA = Math.Round(factura.DescuentoTotalPromoFinancierasIVAInc / (1 + (calculoImpuestos ? (decimal)impuestoBasico : 0) / 100), 2);
			}

			// Points are converted to net with the base rate, giving 0 when there are no points or
			// the rate is 0.
			var descTotalPuntosSinIvaBonifBasico = factura.DescuentoTotalPuntosIVAInc == null || impuestoBasico == 0 ? 0 : factura.DescuentoTotalPuntosIVAInc.Value / (1 + (decimal)impuestoBasico / 100);

			factura.TotalNeto = Math.Round(subtotal - descuentosFacturaSinIVA - factura.DescuentoTotalPromoFinancierasSinIVA - descTotalPuntosSinIvaBonifBasico, 2);
			factura.TotalDescuentosSinIVA = Math.Round(descuentoTotalPromoReglasSinIVA + descuentoTotalUsuarioSinIVA + factura.DescuentoTotalPromoFinancierasSinIVA + descTotalPuntosSinIvaBonifBasico, 2);

			#endregion Calculo de Totales

			//4. CALCULO PORCENTAJES
			#region Calculo Porcentajes de dto
			if (calculateMedioPagoVale)
			{
				// With a net amount of 0.1 or less the percentage is not recomputed and is only
				// rounded below.
				if (Math.Abs(factura.Monto) > 0.1m)
				{
					if (factura.Descuento == 0 && factura.DescuentoPromoReglas == 0 && factura.DescuentoTotalPromoFinancierasIVAInc == 0 && (factura.DescuentoTotalPuntosIVAInc ?? 0) == 0)
					{//"En el caso de no haber descuento alguno debería valer cero. y no como calcula ahora: "
						factura.DescuentoTotalPorcentaje = 0;
					}
					else
					{//"(1-(TotalLineas/(TotalFinalFacturaJVC))*100"
						// One minus the amount actually paid over net plus tax, e.g. net 1000 with
						// 220 tax and 1098 paid gives 10%.
						factura.DescuentoTotalPorcentaje = Math.Round((double)(1 - ((totalFinalIVAIncl - (factura.DescuentoTotalPromoFinancierasIVAInc + (factura.DescuentoTotalPuntosIVAInc ?? 0))) / (factura.Monto + totalImpuestos))) * 100, 2);
						// Values just over 100, up to 102, are clamped to 100; anything higher is
						// mailed to support with the stack trace and thrown as a
						// BusinessException.
						if (factura.DescuentoTotalPorcentaje > 100 && factura.DescuentoTotalPorcentaje <= 102)
						{
							WindowExtensions.BreakIntoDebugger();
							factura.DescuentoTotalPorcentaje = 100;
						}
						if (factura.DescuentoTotalPorcentaje > 100)
						{
							WindowExtensions.BreakIntoDebugger();
							var ex = new BusinessException("Error en calculo de descuentos: Descuento total = {0}".FormatString(factura.DescuentoTotalPorcentaje), ExceptionType.System); 

							Common.Utils.MailUtils.SendMailToSupport("Factura.DescuentoTotalPorcentaje > 100 en línea 868 FacturacionCommonMgr. Descuento{0} ".FormatString(factura.DescuentoTotalPorcentaje) + ex.StackTrace, "Descuento > 100 en {0}".FormatString(Sucursal.Nombre),true);
							throw(ex);
						}
					}
				}
			}
			else
			{
				// Without voucher mode the factors are composed, e.g. no card promo, 10% user and
				// 5% promo give 1 - 0.9 × 0.95 = 14.5%.
				decimal pagoCuotasEquivSinIva = 1;
				if (((factura.DescuentoTotalPromoFinancierasIVAInc + factura.TotalFinalIVAIncl) != 0))
					pagoCuotasEquivSinIva = (1 - (factura.DescuentoTotalPromoFinancierasIVAInc / (factura.DescuentoTotalPromoFinancierasIVAInc + factura.TotalFinalIVAIncl)));

				factura.DescuentoTotalPorcentaje = (double)(1 - pagoCuotasEquivSinIva * (1 - ((decimal)factura.Descuento / 100)) * (1 - ((decimal)factura.DescuentoPromoReglas / 100))) * 100 ;

				if (factura.DescuentoTotalPorcentaje > 100 && factura.DescuentoTotalPorcentaje <= 102)
					factura.DescuentoTotalPorcentaje = 100;

			}
			// After rounding, anything below 0.1% counts as no discount.
			factura.DescuentoTotalPorcentaje = Math.Round(factura.DescuentoTotalPorcentaje, 2);
			if (factura.DescuentoTotalPorcentaje < 0.1)
				factura.DescuentoTotalPorcentaje = 0;

			#endregion Calculo Porcentajes de dto
			//5.  Controles en centinelas
			if (calculateMedioPagoVale)
			{
				//Si algun total queda negativo, se anulan los totales
				if (factura.TotalFinalSinIVA < 0 || factura.TotalFinalIVAIncl < 0 || factura.TotalImpuestos < 0)
				{
					// In voucher mode a negative total wipes the main amounts, including Redondeo,
					// to zero.
					factura.Monto = factura.TotalImpuestos = factura.Redondeo = factura.TotalNeto = factura.TotalFinalIVAIncl = 0;
				}
			}
			// A zero total on an invoice with lines gets REDONDEO_WHEN_ZERO, read from Sucursal,
			// else Empresa, else the first GrupoComercial; if taxes apply, the tax share of
			// Redondeo at the base rate is then added to TotalImpuestos.
			if (factura.TotalFinalIVAIncl == 0 && factura.LineasReales.Count > 0)
			{//Si con los redondeos, los descuentos y recargos el total de la venta queda en 0, se aplica el redondeo configurado para ese caso
				ISTEntity entityConfigDefecto = (ISTEntity)Sucursal ?? (ISTEntity)Empresa ?? Context.EmptyGrupoComercialSet.First();
				decimal redondeoWhenCero = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal).GetValorParametro(entityConfigDefecto, ParametrosCodes.REDONDEO_WHEN_ZERO, true).GetDecimal();
				factura.Redondeo += redondeoWhenCero;
				factura.TotalFinalIVAIncl = Math.Round(factura.TotalFinalIVAIncl + redondeoWhenCero, 2);
			}

			//6. Control de Redondeos, Impuesto o impuestoBasico
			if (factura.Redondeo != 0 & calculoImpuestos)
				factura.TotalImpuestos = factura.TotalImpuestos + factura.Redondeo * (1 - (1 / (1 + (decimal)impuestoBasico / 100)));
		}

        /// <summary>
        /// Credit notes, a specific VersionApp value and clients whose CondicionesFacturacion holds
        /// the no-rounding marker are never rounded, checked in that order.
        /// </summary>
        private TipoRedondeo GetTipoRedondeoMonedaFactura(MileLio.Entities.Factura factura)
        {
            //PARA N/C
            if (factura.TipoDocumento != null && (factura.TipoDocumento.Tipo == TipoDoc.NotaCreditoVenta))
                return TipoRedondeo.SinRedondeo;

            //Fenicio API
            if (StringUtils.EqualsIgnoreCase(factura.VersionApp, "FenicioAPI"))
                return TipoRedondeo.SinRedondeo;

            //parche para no redondear
            if (factura.Cliente != null && factura.Cliente.CondicionesFacturacion != null && factura.Cliente.CondicionesFacturacion.Contains("*NO_REDONDEAR*"))
                return TipoRedondeo.SinRedondeo;

            // Otherwise the currency's own rounding type is used, read from the database when
            // Moneda is not loaded; First throws if IDMoneda matches no currency.
            if (factura.Moneda != null)
                return factura.Moneda.TipoRedondeo;
            else return (TipoRedondeo)(int)Context.EmptyMonedaSet.Where(x => x.IDMoneda == factura.IDMoneda).Select(x => x.tTipoRedondeo).First();
        }
        #endregion  "Calculo de Totales"
    }
}
