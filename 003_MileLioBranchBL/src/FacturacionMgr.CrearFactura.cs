/*
 * Validates and saves a sales invoice, with its payments, installments, vouchers, loyalty points
 * and stock and cash movements, inside the shared Context. The data passes through in a fixed
 * order: resolve the deposit and document type, validate the payments, customer and employee
 * limits, and consume any voucher payments. GetReturnFactura then works out change and points, and
 * the invoice is bound to the open cash session and applied. After that the totals are
 * recalculated, due dates are built and change, cheques and exchange rates are recorded.
 * Electronic invoices with negative lines may be split into an automatic credit note, and stock
 * and cash movements come last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Common.BL;
using MileLio.Entities;
using MileLio.Commons.Utils;
using MileLio.Common.BL.ParamObjects;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;

namespace MileLio.Branch.BL
{
	public partial class FacturacionMgr : BranchBLManager
	{
		// Invoices that are not annulments: delivery notes, late fees and the POS (PagoContado is the down payment).
		internal ReturnFacturacion CreateFactura(Factura factura, Vale valeManual = null, EntityID<FidelizacionCliente> idTarjetaFidelizacion = null,
			decimal vueltoMonedaLocal = 0, decimal vueltoMonedaUSD = 0, EntityID<Deposito> idDepositoFacturacion = null, decimal? PagoContado = null, bool mantenerSucursal = false)
		{
			// Forwards with isAnulacion false, so callers of this overload always get the sale
			// path: voucher payments are checked and consumed, and employee limits are enforced.
			return CreateFactura(factura, valeManual, idTarjetaFidelizacion, vueltoMonedaLocal, vueltoMonedaUSD, false, idDepositoFacturacion, PagoContado, mantenerSucursal);
		}

		/// <summary>
		/// Entity changes are registered with Context.ApplyChanges and the invoice is never saved
		/// here. Configuration and user errors throw BusinessException, and states the code treats
		/// as inconsistent throw ErrorDeProgramacionException. The result is the object built by
		/// GetReturnFactura, to which an automatic credit note may have been attached.
		/// </summary>
		internal ReturnFacturacion CreateFactura(Factura factura, Vale valeManual,
			EntityID<FidelizacionCliente> idTarjetaFidelizacion,
			decimal vueltoMonedaLocal, decimal vueltoMonedaUSD, bool isAnulacion,
			EntityID<Deposito> idDepositoFacturacion, decimal? ImporteEntrega,
			bool mantenerSucursal = false)
		{
			Deposito deposito;
			// An explicit deposit ID of 0 is treated like no ID and falls back to the branch's
			// sales deposit. First throws when the ID matches no deposit. Either way the deposit
			// needs a default location, and it is the one later passed to stock movement
			// generation.
			if (idDepositoFacturacion != null && idDepositoFacturacion.ID != 0)
			{
				deposito = Context.EmptyDepositoSet.Where(x => x.IDDeposito == idDepositoFacturacion.ID).First();
				if (deposito.IDUbicacionDefault == null)
					throw new BusinessException(StringUtils.FormatString(ExceptionsMsgs.Facturacion_DepositoVentasSucursal_MalConfigurado, Sucursal.Nombre), ExceptionType.ErrorUsuario);
			}
			else
			{
				if (Sucursal.DepositoVentas == null || Sucursal.DepositoVentas.IDUbicacionDefault == null)
					throw new BusinessException(StringUtils.FormatString(ExceptionsMsgs.Facturacion_DepositoVentasSucursal_MalConfigurado, Sucursal.Nombre), ExceptionType.ErrorUsuario);

				deposito = Sucursal.DepositoVentas;
				idDepositoFacturacion = deposito.GetEntityID();
			}
			if (deposito == null)
				throw new BusinessException(Messages.Facturacion_DepositoVentasNoConfigurado, ExceptionType.FichaError);

			// Single throws when the type is missing. The manual, credit, cash, return, fiscal and
			// electronic decisions below all read this entity.
			TipoDocumento tipoDocumento = Context.EmptyTipoDocumentoSet.Single(x => x.IDTipoDocumento == factura.IDTipoDocumento);

			// A credit document needs a customer, either as a loaded navigation or as an ID.
			if (tipoDocumento.EsCredito && factura.Cliente == null && factura.IDCliente == null)
				throw new BusinessException(ExceptionsMsgs.Facturacion_SelectClienteFacturaCredito, ExceptionType.ErrorUsuario);

			// Manual documents keep the number and date typed by the user. They are tied to this
			// branch and rejected if the same series and number already exist; otherwise their
			// series, number and date are validated.
			if (tipoDocumento.Manual)
			{
				factura.IngresoManual = true;
				factura.Dato4 = "FACTURA_MANUAL";
				factura.IDSucursal = Sucursal.ID;

				// A non-null result is the ID of the existing document, and it is reported in the
				// message together with the type name, series and number.
				long? idExiste = new DocumentoCommonMgr(Context, CallerUser, Empresa, Sucursal)
					.CheckDocumentoManualExistente(factura);
				if (idExiste.HasValue)
				{
					// The type name comes from the loaded navigation if present, otherwise from a
					// query.
					string nombreTipoDocumento = factura.TipoDocumento != null ? factura.TipoDocumento.Nombre :
						Context.EmptyTipoDocumentoSet.Where(x => x.IDTipoDocumento == factura.IDTipoDocumento).Select(x => x.Nombre).First();
					throw new BusinessException(StringUtils.FormatString(Messages.DocumentoManual_ExisteSerieNumero,
						nombreTipoDocumento, factura.SerieInterna, factura.NumeroInterno, idExiste)
						, ExceptionType.ErrorUsuario);
				}
				CheckFacturaManualSerieNumeroFecha(factura);
			}
			else
			{
				// This must be set before any rate lookup below, because every GetCotizacionMoneda
				// call uses FechaDocumento as the quote date.
				factura.FechaDocumento = DateTime.Now;
			}

			// A form limit of 0 means unlimited. With a limit of 20, an invoice of 21 lines
			// throws.
			if (tipoDocumento.CantLineasFormulario != 0 && factura.CantLineas > tipoDocumento.CantLineasFormulario)
				throw new BusinessException(string.Format(Messages.Facturacion_LimiteLineas, tipoDocumento.Nombre, tipoDocumento.CantLineasFormulario), ExceptionType.FichaError);

			// The tax number is validated only on fiscal types and only when one is given, so a
			// blank number passes.
			if (tipoDocumento.Modo == ModoTipoDocumento.Fiscal && !StringUtils.IsNullOrWhiteSpace(factura.NumRegImpositivo))
			{
				NumRegImpositivoResult res = MileLio.Commons.Utils.NumRegImpositivoUtils.ValidarCUIT(factura.NumRegImpositivo);
				if (!res.IsValid)
					throw new BusinessException(res.Message, ExceptionType.FichaError);
			}

			// Payment types are loaded once, and tiposMP is reused by every later loop over
			// MediosPago.
			List<long?> idsTiposMP = factura.MediosPago.Select(x => x.IDTipoMedioPago).ToList();
			List<TipoMedioPago> tiposMP = Context.EmptyTipoMedioPagoSet.Where(x => idsTiposMP.Contains(x.IDTipoMedioPago)).ToList();
			// BranchFacade hands over a clone without navigations; the payments get their types back, which the change
			// and cash steps below read.
			foreach (FacturaMedioPago mp in factura.MediosPago.Where(x => x.TipoMedioPago == null))
				mp.TipoMedioPago = tiposMP.Single(x => x.IDTipoMedioPago == mp.IDTipoMedioPago);

			FacturacionCommonMgr commonMgr = new FacturacionCommonMgr(Context, CallerUser, Empresa, Sucursal);

			// Each payment and credit term is converted into the invoice currency and rounded to 2
			// decimals before summing. For example, payments of 600.004 and 399.994 against a
			// total of 1000 sum to 999.99 and the invoice is rejected.
			decimal totalPagadoEnMonedaFactura = 0;
			foreach (FacturaMedioPago mp in factura.MediosPago)
			{
				long idMonedaMP = mp.IDMoneda.Value;
				// When a payment is in the company's local currency, the quote requested is the
				// invoice currency's own. For example, a USD invoice paid in local currency asks
				// for the USD quote. Payments keep the whole quote object, while credit terms keep
				// only its buying value.
				if (idMonedaMP != factura.IDMoneda.Value)
				{
					long idMoneda = idMonedaMP;
					if (idMoneda == Empresa.IDMonedaLocal && factura.IDMoneda.HasValue)
						idMoneda = factura.IDMoneda.Value;
					mp.Cotizacion = commonMgr.GetCotizacionMoneda(Sucursal.GetEntityID(), new EntityID<Moneda>(idMoneda), factura.FechaDocumento);
				}

				totalPagadoEnMonedaFactura += Math.Round((new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal)).ConvertPrecio(mp.Monto, new EntityID<Moneda>(idMonedaMP), factura.GetReferenceEntityID(x => x.Moneda)), 2);
			}

			foreach (FacturaTerminoPago terminoPago in factura.TerminosPago)
			{
				if (terminoPago.IDMoneda != factura.IDMoneda.Value)
				{
					//hack - "si no habia cotización credito taMBIen va por acá"
					long idMoneda = terminoPago.IDMoneda;
					if (idMoneda == Empresa.IDMonedaLocal && factura.IDMoneda.HasValue)
						idMoneda = factura.IDMoneda.Value;
					terminoPago.ValorCotizacion = commonMgr.GetCotizacionMoneda(Sucursal.GetEntityID(), new EntityID<Moneda>(idMoneda), factura.FechaDocumento).Compra;
				}

				totalPagadoEnMonedaFactura += Math.Round((new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal)).ConvertPrecio(terminoPago.Monto, new EntityID<Moneda>(terminoPago.IDMoneda), factura.GetReferenceEntityID(x => x.Moneda)), 2);
			}

			// Only underpayment is rejected; a surplus passes on to the change calculation.
			if (totalPagadoEnMonedaFactura < factura.TotalFinalIVAIncl)
				throw new BusinessException(Messages.Facturacion_TotalNoPago, ExceptionType.FichaError);

			// With only credit terms, the whole total is marked pending. That value is overwritten
			// later by the step keyed on EsCredito.
			if (!factura.MediosPago.Any() && factura.TerminosPago.Any())
			{
				factura.ImportePendiente = factura.TotalFinalIVAIncl;
				if (tipoDocumento.EsContado)
					throw new ErrorDeProgramacionException("No se puede guardar una factura \"Contado\" sin medios de Pago pero con Terminos de Pago");
			}

			// SingleOrDefault yields null for an unknown customer ID, and the employee checks are
			// then skipped.
			Cliente cliente = null;
			if (factura.IDCliente != null)
				cliente = Context.EmptyClienteSet.SingleOrDefault(x => x.IDCliente == factura.IDCliente);

			//chequear limite empleado
			if ((cliente != null) && !isAnulacion)
			{
				// Limits are compared in the company currency. For example, with 500 left this
				// month and an invoice worth 600 there, the sale throws. Returns are exempt. The
				// counters are only reduced after the invoice has been applied.
				if (cliente is Empleado)
				{
					Empleado emp = (new GenericCommonMgr(Context, CallerUser, Empresa, Sucursal)).GetEmpleadoByID(cliente.IDCliente);

					if (emp.MontoRestanteMes < (new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal)).ConvertPrecio(factura.TotalFinalIVAIncl, factura.GetReferenceEntityID(x => x.Moneda), Empresa.Moneda.GetEntityID()))
						if (!tipoDocumento.EsDevolucion)
							throw new BusinessException(Messages.Facturacion_LimiteEmpleadoMes_MonedaLocal, ExceptionType.FichaError);

					if (emp.UnidadesRestantesMes < factura.TotalArticulos)
						if (!tipoDocumento.EsDevolucion)
							throw new BusinessException(Messages.Facturacion_LimiteEmpleadoMes_Unidades, ExceptionType.FichaError);
				}
			}

			// This VAT condition needs a tax number, a company name and an address, and each may
			// not be blank.
			if (tipoDocumento.CondicionIVA == CondicionIVA.InscSinResp)
			{
				if (StringUtils.IsNullOrWhiteSpace(factura.NumRegImpositivo) || StringUtils.IsNullOrWhiteSpace(factura.EmpresaCliente) || StringUtils.IsNullOrWhiteSpace(factura.Direccion))
					throw new BusinessException(Messages.Facturacion_ConvicionIVA_Inscriptio_RUT_Empresa_Direccion_Empty, ExceptionType.FichaError);
			}

			factura.Suspendida = false;

			// chequeo de datos de la factura
			factura.IDEmpresa = Empresa.ID;
			// With mantenerSucursal the POS, branch and cashier already on the invoice are kept;
			// otherwise they come from the current session. The company is always overwritten.
			if (!mantenerSucursal)
			{
				factura.IDPOS = Pos.ID;
				factura.IDSucursal = Sucursal.ID;
				factura.IDCajero = CallerUser.ID;
			}

			// The sale branch is filled in only when empty, whatever mantenerSucursal says.
			if (factura.IDSucursalVenta == null)
				factura.IDSucursalVenta = Sucursal.ID;

			// Only EsContado is read here, so any type that is not cash is stored as Credito.
			factura.TipoFactura = tipoDocumento.EsContado ? TipoFactura.Contado : TipoFactura.Credito;

			if (idTarjetaFidelizacion != null)
				factura.IDFidelizacionCliente = idTarjetaFidelizacion.ID;

			// An empty string makes the first note appended below start without a leading line
			// break.
			if (factura.Observaciones == null)
				factura.Observaciones = "";

			//marcar los medios de pago
			foreach (FacturaMedioPago fmp in factura.MediosPago)
			{
				// actualizo algunos records relacionados
				TipoMedioPago tipoMP = tiposMP.Single(x => x.IDTipoMedioPago == fmp.IDTipoMedioPago);
				// si el tipo es vale
				if (tipoMP.TipoMPago == TipoMPago.Vale)
				{
					// On annulments, voucher payments are neither validated here nor consumed in
					// the next loop.
					if (!isAnulacion)
					{
						//viene dado de un lado o de otro
						Vale mpVale = fmp.Vale ?? fmp.ValeTemp;
						if (mpVale == null)
						{
							throw new ErrorDeProgramacionException(StringUtils.FormatString("mpVale IS NULL. Medio Pago desc: {0} ", fmp.Descripcion));
						}

						// A customerless invoice adopts the voucher's customer. A change voucher
						// created later requires a customer.
						if (factura.ReferenceNulleableID(x => x.Cliente) == null)
							factura.IDCliente = mpVale.ReferenceID(x => x.Cliente);

						//chequear si es vale vencido para autorizar su uso
						if (mpVale.Vencido && !mpVale.UsoValeVencidoAutorizadoPor.HasValue)
						{
							bool canUse = new DocumentoMgr(Context, CallerUser, Sucursal, Pos).CanUseValeVencidoAutomaticamente(mpVale);
							if (!canUse)
								throw new BusinessException(StringUtils.FormatString(Messages.Facturacion_ValeVencidoNoAutorizado, mpVale), ExceptionType.FichaError);
						}

						if (fmp.IsValeViaConsulta)
						{
							factura.Observaciones += ((string.IsNullOrEmpty(factura.Observaciones) ? "" : Environment.NewLine) +
								StringUtils.FormatString(Messages.Facturacion_ValeViaConsulta_Message, mpVale));
						}

						// First throws if the authorizing user does not exist. The name is taken
						// from that user's employee record.
						if (mpVale.UsoValeVencidoAutorizadoPor.HasValue)
						{
							String usuarioQueAutorizo = Context.UsuarioSet.Where(x => x.IDUsuario == mpVale.UsoValeVencidoAutorizadoPor)
								.Select(x => x.Empleado.Nombre + " " + x.Empleado.Apellido).First();
							factura.Observaciones += ((string.IsNullOrEmpty(factura.Observaciones) ? "" : Environment.NewLine) +
								StringUtils.FormatString(Messages.Facturacion_AutorizacionValeVencido_Message, mpVale, usuarioQueAutorizo));
						}
					}
				}
			}

			// The comparison is strict. A shipment dated 30 days ago keeps its date, while one
			// dated 31 days ago is moved to today.
			if (factura.EnvioVenta != null && factura.EnvioVenta.Fecha < DateTime.Today.AddDays(-30))
				factura.EnvioVenta.Fecha = DateTime.Today;

			//transacciones vale
			foreach (FacturaMedioPago fmp in factura.MediosPago)
			{
				TipoMedioPago tipoMP = tiposMP.Single(x => x.IDTipoMedioPago == fmp.IDTipoMedioPago);
				if (tipoMP.TipoMPago == TipoMPago.Vale)
				{
					if (!isAnulacion)
					{
						Vale vale = fmp.Vale ?? Context.EmptyValeSet.Single(x => x.IDDocumento == fmp.ValeIDDocumento);
						vale.StartTracking();
						vale.FechaUso = factura.FechaDocumento;
						if (!vale.IsNewEntity())
						{
							vale.FacturaMedioPagoUso = fmp;
							Context.ApplyChanges<Vale>(vale);
						}
					}
				}
			}

			// A sold voucher must have a non-zero amount and takes the invoice's customer when
			// there is one. When its type calculates taxes, the net amount is backed out of the
			// rate. For example, 122 at a 22 rate gives 122 / 1.22 = 100. Without taxes, net
			// equals gross.
			if (factura.ValeVendido != null)
			{
				if (factura.ValeVendido.MontoIVAInc == 0)
					throw new BusinessException(Messages.Facturacion_ValeVendidoMontoCero, ExceptionType.ErrorUsuario);

				if (factura.IDCliente != null)
					factura.ValeVendido.IDCliente = (long)factura.IDCliente;

				factura.ValeVendido.TipoDocumento = Context.EmptyTipoDocumentoSet.Single(x => x.IDTipoDocumento == factura.ValeVendido.IDTipoDocumento);
				factura.ValeVendido.Empresa = Context.EmpresaSet.Single(x => x.IDEmpresa == factura.ValeVendido.IDEmpresa);
				if (factura.ValeVendido.TipoDocumento.CalculaImpuestos)
				{
					double tasaIVAVale = Context.EmptyImpuestoSet.Where(x => x.IDImpuesto == factura.ValeVendido.IDImpuestoIVA).Select(x => x.Tasa).First();
					factura.ValeVendido.MontoSinIVA = factura.ValeVendido.MontoIVAInc / (decimal)(1 + (decimal)tasaIVAVale / 100);
				}
				else
					factura.ValeVendido.MontoSinIVA = factura.ValeVendido.MontoIVAInc;
			}

			// chequear si se cargó o no el número de la tarjeta
			FidelizacionCliente fidCL = null;
			// Without a card argument, the card is taken from the invoice's loyalty record. fidCL
			// is looked up by the invoice's IDFidelizacionCliente, and when nothing matches it
			// stays null and the points step is skipped.
			if (idTarjetaFidelizacion == null && factura.IDFidelizacionCliente != null)
			{
				FidelizacionCliente fideliza = Context.FidelizacionClienteSet.Where(x => x.IDFidelizacionCliente == factura.IDFidelizacionCliente).First();
				idTarjetaFidelizacion = new EntityID<FidelizacionCliente>(fideliza.IDTarjetaFidelizacion);
			}
			if (idTarjetaFidelizacion != null)
				fidCL = Context.EmptyFidelizacionClienteSet
					.Include(x => x.TarjetaFidelizacion)
					.Where(x => x.IDFidelizacionCliente == factura.IDFidelizacionCliente)
					.FirstOrDefault();

			// The change counts voucher payments as paid, so it is worked out on the total with the vouchers as payments; a
			// caller's total with them already taken off as lines would turn the voucher into change (the last totals net them).
			if (factura.TotalPagoVales > 0)
				commonMgr.CalculateFacturaTotals(factura, false);
			// ret carries the change to be issued as a voucher and the points generated and used.
			// A null result is treated as an inconsistency and throws below.
			ReturnFacturacion ret = GetReturnFactura(factura, fidCL != null ? fidCL.TarjetaFidelizacion : null, tipoDocumento.EsDevolucion, isAnulacion);
			if (ret != null)
			{
				// hacer el vale, si aplicara
				if (ret.VueltoValeEnMonedaFactura > 0)
				{
					// Change given as a voucher needs a customer, which may have been adopted from
					// a paying voucher above.
					if (factura.IDCliente == null)
						throw new BusinessException(Messages.CreacionVale_ClienteNotSetted, ExceptionType.FichaError);

					TipoDocumento tipoDocVale = GetTipoDocumentoValeAutoGenerado(tipoDocumento);
					if (tipoDocVale == null)
						throw new BusinessException(Messages.CreacionVale_TipoDocVale_NoDefinido, ExceptionType.FichaError);

					Vale valeGenerado = null;
					// A caller-supplied voucher is used as given, with only its type and company
					// reloaded, and its amount is not taken from ret. Otherwise a new voucher is
					// created for the change amount, customer, currency and document date.
					if (valeManual != null)
					{
						valeGenerado = valeManual;
						valeGenerado.TipoDocumento = Context.EmptyTipoDocumentoSet.Single(x => x.IDTipoDocumento == valeGenerado.IDTipoDocumento);
						valeGenerado.Empresa = Context.EmpresaSet.Single(x => x.IDEmpresa == valeGenerado.IDEmpresa);
					}
					else
						valeGenerado = new DocumentoMgr(Context, CallerUser, Sucursal, Pos).CreateVale(factura.GetReferenceEntityID(x => x.Cliente), factura.GetReferenceEntityID(x => x.Moneda), ret.VueltoValeEnMonedaFactura, factura.FechaDocumento, tipoDocVale.GetEntityID(), null);
					factura.ValeAutoGenerado = valeGenerado;
				}

				// puntos de fidelización
				if (fidCL != null)
				{
					// Sales add the generated points and subtract the used ones, and returns
					// reverse both. For example, 50 generated and 20 used give +50 and -20 on a
					// sale, and -50 and +20 on a return. The used points are converted to company
					// money, then to invoice currency, to give the points discount.
					SumarPuntosTarjetaFidelizacion(fidCL, factura, ret.PuntosGenerados * (tipoDocumento.EsDevolucion ? -1 : 1), true);
					SumarPuntosTarjetaFidelizacion(fidCL, factura, ret.PuntosUsados * (tipoDocumento.EsDevolucion ? 1 : -1), false);
					decimal convertPuntosMoneda = (new FacturacionCommonMgr(Context, CallerUser, Empresa, Sucursal)).ConvertPuntosToMoneda(ret.PuntosUsados, fidCL.TarjetaFidelizacion);
					factura.DescuentoTotalPuntosIVAInc = (new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal)).ConvertPrecio(convertPuntosMoneda, Empresa.Moneda.GetEntityID(), factura.GetReferenceEntityID(x => x.Moneda));
				}

				// On credit types the first payment line is detached and deleted, and each credit
				// term is reduced by the points discount. For example, a term of 1000 with a 50
				// discount becomes 950.
				if (tipoDocumento.EsCredito && factura.MediosPago.Count > 0)
				{
					FacturaMedioPago mpCredito = factura.MediosPago.First();
					Context.Detach(mpCredito);
					factura.MediosPago.RemoveWithDelete(mpCredito);
					//if puntos, reduzco los TP
					foreach (FacturaTerminoPago ftp in factura.TerminosPago)
					{
						ftp.Monto = ftp.Monto - factura.DescuentoTotalPuntosIVAInc.Value;
						Context.ApplyChanges(ftp);
					}
				}
				// Change-type payment lines are zeroed. The actual change is recorded further down
				// as negative cash lines.
				foreach (FacturaMedioPago fmp in factura.MediosPago)
				{
					TipoMedioPago tipoMP = tiposMP.Single(x => x.IDTipoMedioPago == fmp.IDTipoMedioPago);
					if (tipoMP.TipoMPago == TipoMPago.Vuelto)
					{
						fmp.Monto = 0;
					}
				}
			}
			else
				throw new ErrorDeProgramacionException("Falto verificar algo en la creación de la factura, porque no se obtuvo ningún retorno en GetReturnFactura");

			// The invoice must belong to an open cash session, and it stores that session's
			// opening ID. With no open session the sale throws.
			Tuple<EntityID<ArqueoCaja>, DateTime> tu = new FacturacionMgr(Context, CallerUser, Sucursal, Pos).GetAperturaCajaActual();
			if (tu == null)
				throw new BusinessException(ExceptionsMsgs.Caja_Cerrada, ExceptionType.FichaError);

			factura.IDArqueoApertura = tu.Item1.ID;

			//guardar los datos
			Context.ApplyChanges(factura);

			// The counters move after the invoice is applied. A sale subtracts from them, while an
			// annulment or return adds back. For example, 10 units left and 3 sold leave 7, and a
			// return of 3 gives 13. The amount is converted to the company currency first.
			if (cliente is Empleado)
			{
				Empleado emp = (new GenericCommonMgr(Context, CallerUser, Empresa, Sucursal)).GetEmpleadoByID(cliente.IDCliente);

				emp.UnidadesRestantesMes -= factura.TotalArticulos * (!isAnulacion && !factura.TipoDocumentoEsDevolucion ? 1 : -1);
				emp.MontoRestanteMes -= (new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal)).ConvertPrecio(factura.TotalFinalIVAIncl, factura.GetReferenceEntityID(x => x.Moneda), Empresa.Moneda.GetEntityID())
					* (!isAnulacion && !factura.TipoDocumentoEsDevolucion ? 1 : -1);

				//primero me cargo los limites de UG que correspondan
				foreach (FacturaLinea linea in factura.Lineas)
				{
					// The product must be loaded before the per-unit limits below filter lines by
					// the product's management unit.
					Context.LoadPropertiesIfNull(linea, x => x.SKUEmpresa.ProductoEmpresa.Producto); //lo traemos ya que el propertychanged de abajo acede a esto
				}
				// Each management-unit limit is reduced by the summed quantity of the lines in
				// that unit, with the same sign rule, converted to an integer.
				foreach (EmpleadoLimitesUG lim in emp.EMPLEADO_LIMITES_UG)
				{
					lim.UnidadesRestantesMes -= Convert.ToInt32(factura.Lineas.Where(x => x.SKUEmpresa.ProductoEmpresa.Producto.IDUnidadGestion == lim.IDUnidadGestion)
						.Sum(x => x.Cantidad) * (!isAnulacion && !factura.TipoDocumentoEsDevolucion ? 1 : -1));
					Context.ApplyChanges(lim);
				}
			}

			// Final totals, which the installment schedules below and the later checks are based
			// on.
			commonMgr.CalculateFacturaTotals(factura, true);

			// A return against an original invoice with credit terms follows the original's due
			// dates that are still pending and not yet due. Each gets this total times its share
			// of all pending, rounded to whole units, and the last absorbs the difference. For
			// example, three of 100 pending and a return of 100 give 33, 33 and 34. If 200 is
			// overdue and 800 is still to come in one installment, a return of 500 gives 400, then
			// 500.
			if (tipoDocumento.EsDevolucion && factura.IDFacturaAnulacion != null && factura.TerminosPago.Any())
			{
				Factura original = Context.EmptyFacturaSet.Where(x => x.IDDocumento == factura.IDFacturaAnulacion.Value).FirstOrDefault();
				FacturaSelectionData dataFac = commonMgr.GetFactura(original.GetEntityID());

				int yearNow = DateTime.Now.Year;//año y mes ahora.
				int monthNow = DateTime.Now.Month;//año y mes ahora.
				decimal totalPendiente = dataFac.Vencimientos.SumIfAny(x => x.ImportePendiente);
				List<FacturaVencimientoSelectionData> vencimientosPendientes =
					dataFac.Vencimientos.Where(x => x.ImportePendiente > 0
							&& DateTime.Compare(DateTime.Now, x.FechaVencimiento) <= 0).ToList();
				decimal montoVenc = 0;
				decimal montoFactura = factura.TotalFinalIVAIncl;
				long idTerminoPago = factura.TerminosPago.First().IDTerminoPago;
				TerminoPago tpFactura = Context.EmptyTerminoPagoSet.Where(x => x.IDTerminoPago == idTerminoPago).First();
				decimal? sumCuotasPendientes;
				int cuota = 1;

				if (totalPendiente > 0 && vencimientosPendientes.Any())
				{
					FacturaVencimiento fvCuota = null;
					foreach (FacturaVencimientoSelectionData venc in vencimientosPendientes)
					{
						fvCuota = new FacturaVencimiento();
						fvCuota.Factura = factura;
						fvCuota.Cuota = cuota++;
						fvCuota.TotalCuotas = vencimientosPendientes.Count();
						fvCuota.Sucursal = factura.Sucursal;
						fvCuota.IDSucursalEmision = factura.IDSucursal;

						// For monthly terms the share is the pending sum of every due date in the
						// same calendar month number.
						if (tpFactura.EsMensualidades)
							sumCuotasPendientes = dataFac.Vencimientos.Where(x => x.FechaVencimiento.Month == venc.FechaVencimiento.Month).SumIfAny(x => x.ImportePendiente);
						else
							sumCuotasPendientes = venc.ImportePendiente;

						decimal porcentaje = sumCuotasPendientes.Value / totalPendiente;

						fvCuota.FechaVencimiento = venc.FechaVencimiento;
						fvCuota.Monto = Math.Round(factura.TotalFinalIVAIncl * porcentaje, 0);
						montoVenc += fvCuota.Monto;
						Context.ApplyChanges(fvCuota);
					}
					if (montoVenc != montoFactura)
					{
						fvCuota.Monto += montoFactura - montoVenc;
						montoVenc = montoFactura;
					}
				}
				else
				{
					// With nothing pending or due, one installment is created for the whole total,
					// due on the last day of the current month.
					FacturaVencimiento fv = new FacturaVencimiento();
					fv.Factura = factura;
					fv.Cuota = 1;
					fv.TotalCuotas = 1;
					fv.Sucursal = factura.Sucursal;
					fv.IDSucursalEmision = factura.IDSucursal;
					fv.FechaVencimiento = new DateTime(yearNow, monthNow, DateTime.DaysInMonth(yearNow, monthNow));
					fv.Monto = factura.TotalFinalIVAIncl;
					montoVenc += fv.Monto;
					Context.ApplyChanges(fv);
				}
			}
			else if (factura.TerminosPago.Any())
			{
				// Only the first credit term's plan is used. With no caller amount, the down
				// payment is the plan's percentage of the total, rounded to whole units. For
				// example, 20% of 1000 gives 200.
				long IdTerminoPago = factura.TerminosPago.First().IDTerminoPago;
				TerminoPago tp = Context.TerminoPagoSet.Single(x => x.IDTerminoPago == IdTerminoPago);

				ImporteEntrega = ImporteEntrega ?? Math.Round(factura.TotalFinalIVAIncl * Convert.ToDecimal(tp.PtajePagoContado) / 100, 0);

				// An explicit down payment on a plan with no down payment percentage is rejected.
				if (tp.PtajePagoContado == 0 && ImporteEntrega > 0)
					throw new ErrorDeProgramacionException("No se puede ingresar un importe de Entrega en un Término de Pago sin PtajePagoContado");

				decimal montoVenc = 0;
				// A down payment adds a first installment due on the document date. For example,
				// 1000 with 200 down over 3 installments gives 200, 267, 267 and 266. The rounded
				// running sum reaches 801, so the last one gives back 1.
				decimal montoFactura = factura.TotalFinalIVAIncl - ImporteEntrega.Value;
				int cantCuotas = ImporteEntrega > 0 ? tp.CantidadVencimientos + 1 : tp.CantidadVencimientos;
				for (int cuota = 0; cuota < cantCuotas; cuota++)
				{
					FacturaVencimiento fv = new FacturaVencimiento();
					fv.Factura = factura;
					fv.Cuota = cuota + 1;
					fv.TotalCuotas = cantCuotas;
					fv.Sucursal = factura.Sucursal;
					fv.IDSucursalEmision = factura.IDSucursal;
					if (ImporteEntrega > 0 && cuota == 0)
					{
						fv.FechaVencimiento = factura.FechaDocumento;
						fv.Monto = ImporteEntrega.Value;
					}
					else
					{
						// A value of -1 places each installment at a month end. Whether or not
						// there is a down payment, the first regular installment falls at the end
						// of the month after the document month.
						if (tp.DiasVencimientoFactura == -1)
						{//quiere decir que la FV sera el Ultimo día del mes que corresponde a la cuota.
							DateTime f = new DateTime(factura.FechaDocumento.Year, factura.FechaDocumento.Month, 1);
							DateTime date = f.AddMonths(1 + (ImporteEntrega > 0 ? cuota : cuota + 1));
							fv.FechaVencimiento = date.AddDays(-1);
						}
						else
						{
							// The days are split by integer division. For example, 90 days over 3
							// installments gives due dates 30, 60 and 90 days after the document
							// date.
							int diasDivision = tp.DiasVencimientoFactura / tp.CantidadVencimientos;
							int cuotaATomar = cuota == 0 ? 1 : ImporteEntrega > 0 ? cuota : cuota + 1;
							int diasAumentar = diasDivision * cuotaATomar;
							fv.FechaVencimiento = factura.FechaDocumento.AddDays(diasAumentar);
						}
						fv.Monto = Math.Round(montoFactura / tp.CantidadVencimientos, 0);
						montoVenc += fv.Monto;
					}
					if (cuota + 1 == cantCuotas) //si estoy en la última cuota, como esto esta hecho por redondeo necesito que la suma sea exactamente lo mismo
						fv.Monto += montoFactura - montoVenc;
					Context.ApplyChanges(fv);
				}
			}

			// Credit types owe their full final total, and other types owe nothing.
			if (tipoDocumento.EsCredito)
				factura.ImportePendiente = factura.TotalFinalIVAIncl;
			else factura.ImportePendiente = null;

			// Change is stored as negative cash payment lines, one in the company currency and one
			// looked up by the code USD. First throws if that currency is missing.
			TipoMedioPago tipoMPEfectivo = commonMgr.GetTipoMedioPagoEfectivo();
			//si vuelto monedaLocal - se crea un medio de pago negativo
			if (vueltoMonedaLocal > 0)
			{
				Moneda mLocal = Empresa.Moneda;
				if (mLocal == null)
					mLocal = Context.EmptyMonedaSet.Where(x => x.IDMoneda == Empresa.IDMonedaLocal).First();
				FacturaMedioPago facturaMPV = new FacturaMedioPago()
				{
					IDMoneda = mLocal.ID,
					Monto = -vueltoMonedaLocal,
					TipoMedioPago = tipoMPEfectivo,
					Descripcion = Messages.FacturaMedioPago_Vuelto_Desc + " " + mLocal.Simbolo
				};
				Context.ApplyChanges(facturaMPV);
				factura.MediosPago.Add(facturaMPV);
			}

			//si hay un vuelto en dolar - tb se cambia
			if (vueltoMonedaUSD > 0)
			{
				//tomo U$S X defecto -la otra es poca probable que se use
				Moneda mUSD = Context.EmptyMonedaSet.Where(x => x.Codigo == "USD").First();
				FacturaMedioPago facturaMPV = new FacturaMedioPago()
				{
					IDMoneda = mUSD.ID,
					Monto = -vueltoMonedaUSD,
					TipoMedioPago = tipoMPEfectivo,
					Descripcion = Messages.FacturaMedioPago_Vuelto_Desc + " " + mUSD.Simbolo
				};
				Context.ApplyChanges(facturaMPV);
				factura.MediosPago.Add(facturaMPV);
			}

			// On returns, every received cheque with the same number and bank is deleted.
			// Otherwise a received cheque is created from the payment's cheque fields and linked
			// to it.
			List<FacturaMedioPago> cheques = factura.MediosPago.Where(x => x.IDChequeBanco != null).ToList();
			foreach (FacturaMedioPago c in cheques)
			{
				// si es una devolucion, elimino el cheque recibido
				if (factura.TipoDocumentoEsDevolucion)
				{
					List<ChequeRecibido> lCR = Context.ChequesRecibidosSet.Where(x => x.ChequeNumero == c.ChequeNumero
						&& x.ChequeIDBanco == c.IDChequeBanco).ToList();
					foreach (ChequeRecibido cr in lCR)
					{
						Context.DeleteObject(cr);
					}
				}
				else
				{
					// creo ChequeRecibido
					ChequeRecibido cr = new ChequeRecibido()
					{
						ChequeCodigoAutorizacion = c.ChequeCodigoAutorizacion,
						ChequeFecha = c.ChequeFecha,
						ChequeIDBanco = c.IDChequeBanco,
						ChequeNumero = c.ChequeNumero,
						ChequeSerie = c.ChequeSerie,
						ChequeTitular = c.ChequeTitular
					};
					Context.ApplyChanges(cr);
					c.Cheque_Recibido = new TrackableCollection<ChequeRecibido>() { cr };
				}
			}

			//pongo cotizaciones aca - tanto para la moneda de esta y la moneda en cada medio de pago
			MonedaCotizacion cotizacionSucursal =
				commonMgr.GetCotizacionMoneda(factura.GetReferenceEntityID(x => x.Sucursal), factura.GetReferenceEntityID(x => x.Moneda), factura.FechaDocumento);
			factura.ValorCotizacion = cotizacionSucursal != null ? cotizacionSucursal.Compra : 1;

			///Todos los medios de pagos y los terminos de pagos de una factura, deben tener la misma cotizacion de la factura
			foreach (FacturaMedioPago mp in factura.MediosPago)
			{
				MonedaCotizacion cotizacionMP = cotizacionSucursal;
				if (mp.ReferenceNulleableID(x => x.Moneda) != null && mp.ReferenceNulleableID(x => x.Moneda) != factura.ReferenceID(x => x.Moneda))
					cotizacionMP = commonMgr.GetCotizacionMoneda(factura.GetReferenceEntityID(x => x.Sucursal), mp.GetReferenceEntityID(x => x.Moneda), factura.FechaDocumento);
				mp.ValorCotizacion = cotizacionMP != null ? cotizacionMP.Compra : 1;
			}

			// Agregamos la cotizacionInterbancaria del Dolar para saber la equivalencia.
			CotizacionInterbancaria cotInter = commonMgr.GetCotizacionInterbancaria(new EntityID<Moneda>(3), factura.TipoDocumento.Manual ? factura.FechaDocumento : DateTime.Today, false);
			if (cotInter != null)
				factura.CotizacionUSD = cotInter.Valor;


			foreach (FacturaTerminoPago mp in factura.TerminosPago)
			{
				MonedaCotizacion cotizacionTP = cotizacionSucursal;
				if (mp.ReferenceNulleableID(x => x.Moneda) != null && mp.ReferenceNulleableID(x => x.Moneda) != factura.ReferenceID(x => x.Moneda))
					cotizacionTP = commonMgr.GetCotizacionMoneda(factura.GetReferenceEntityID(x => x.Sucursal), mp.GetReferenceEntityID(x => x.Moneda), factura.FechaDocumento);
				mp.ValorCotizacion = cotizacionTP != null ? cotizacionTP.Compra : 1;
			}

			// The original is marked as reversed only when the absolute totals match. For example,
			// 1000 against -1000 is marked, but -400 against 1000 leaves it unmarked.
			if (factura.IDFacturaAnulacion != null)
			{
				Factura facturaPadre = Context.EmptyFacturaSet.Where(x => x.IDDocumento == factura.IDFacturaAnulacion.Value).FirstOrDefault();
				if (facturaPadre != null && Math.Abs(facturaPadre.TotalFinalIVAIncl) == Math.Abs(factura.TotalFinalIVAIncl))
				{
					facturaPadre.StartTracking();
					facturaPadre.Extornada = true;
					Context.ApplyChanges(facturaPadre);
				}
			}
			///Generación Factura de Negativa Automática
			if (factura.TipoDocumento.EsCFE && !factura.TipoDocumento.Manual && factura.LineasReales.Any(x => x.Cantidad < 0))
			{
				ConfiguracionCommonMgr configMgr = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal);

				ParametroInst param = configMgr.GetValorParametro(Sucursal, ParametrosCodes.GENERAR_NC_ITEMS_NEGATIVOS_CFE, true);
				bool itemsPendienteAuto = (param != null && param.GetBoolean()) ||
					(factura.HasValeAutogeneradoOrMedioPago && factura.DescuentoTotalPromoFinancierasIVAInc > 0);

				if (itemsPendienteAuto || HayIvaNegativo(factura))
				{
					TipoMedioPago tipoMpAjusteNCAutomatica = commonMgr.GetTipoMedioPagoAjusteNCAutomatica();

					//Creo el documento
					Factura facturaItemsNeg = new Factura();
					facturaItemsNeg.StartTracking();
					// The note starts as a copy of the invoice header, with its lines, payments,
					// authorizations and points discount cleared.
					facturaItemsNeg = factura.Clone(false);

					facturaItemsNeg.AutorizacionesPendientes.Clear();
					facturaItemsNeg.Lineas.Clear();
					facturaItemsNeg.MediosPago.Clear();
					facturaItemsNeg.DescuentoTotalPuntosIVAInc = 0;

					// The note's type is the invoice type's configured counter-document. It must
					// be set, and it must share the cash or credit nature of the invoice type.
					if (factura.TipoDocumento.IDTipoDocContraDoc == null)
						throw new BusinessException(StringUtils.FormatString("No se configuró el Contradocumento de {0} para poder hacer la N/C sobre los items negativos y vales cobrados", factura.TipoDocumento), ExceptionType.FichaError);

					facturaItemsNeg.TipoDocumento = Context.EmptyTipoDocumentoSet.Single(x => x.IDTipoDocumento == factura.TipoDocumento.IDTipoDocContraDoc.Value); ;

					if (factura.TipoDocumento.EsContado != facturaItemsNeg.TipoDocumento.EsContado)
						throw new BusinessException(StringUtils.FormatString("Para poder generar una N/C automática, el tipo de pago (CONTADO / CREDITO) debe ser igual en {0}  y en {1} ", factura.TipoDocumento, facturaItemsNeg.TipoDocumento), ExceptionType.FichaError);

					//Lo de tildar o destildar lo resolví directamente con el parámetro
					bool existeVale =
						(factura.MediosPago.Where(x => x.TipoMPago == TipoMPago.Vale).Any() || factura.ValeAutoGenerado != null)
						&& factura.DescuentoUsuarioYPromoReglas != 0;

					//Paso los últimos p.bonif. ya calculados de los items negativos a la factura original
					//sacando los items negativos de la original y ponténdolos en la NC
					foreach (FacturaLinea linea in factura.Lineas.ToList())
					{
						if (existeVale)
						{
							linea.Descuento = Factura.MultipicarDescuentos(linea.Descuento, factura.DescuentoUsuarioYPromoReglas);
						}

						// Each negative line moves to the note with its quantity made positive.
						if (linea.Cantidad < 0)
						{
							factura.Lineas.Remove(linea);
							facturaItemsNeg.Lineas.Add(linea);
							linea.Cantidad = linea.Cantidad * -1;
						}
					}

					//siempre que encuentro un medio de pago vale lo copio a la doc. de NC automatico
					foreach (FacturaMedioPago mpVale in factura.MediosPago.Where(x => x.TipoMPago == TipoMPago.Vale).ToList())
					{
						factura.MediosPago.Remove(mpVale);
						facturaItemsNeg.MediosPago.Add(mpVale);
						mpVale.Monto = mpVale.Monto * -1;
					}

					if (existeVale)
					{
						//lo pongo en 0 porque las promos de items negativas va en la factura negativa y uso el descuento usuario es de los vales,
						//por lo que no coinciden con los items de nc autogenerada
						facturaItemsNeg.Descuento = factura.Descuento = 0;
						facturaItemsNeg.DescuentoPromoReglas = factura.DescuentoPromoReglas = 0;
					}

					//Calculo totales de ambas facturas
					commonMgr.CalculateFacturaTotals(factura, true);
					commonMgr.CalculateFacturaTotals(facturaItemsNeg, true);

					if (factura.LineasReales.Count == 0)
						throw new BusinessException("No hay ítems para generar la Factura. Debe generar una Nota de Crédito; no una Factura. Cancele este documento.", ExceptionType.FichaError);

					//creo pagos y guardo en DB
					if (factura.TipoDocumento.EsContado)
					{
						FacturaMedioPago pago = new FacturaMedioPago()
						{
							TipoMedioPago = tipoMpAjusteNCAutomatica,
							Monto = facturaItemsNeg.TotalFinalIVAIncl,
							ValorCotizacion = factura.ValorCotizacion,
							IDMoneda = factura.IDMoneda,
							FechaCreacion = DateTime.Now,
							UsrCreacion = CallerUser.ID
						};

						FacturaMedioPago pagoOriginal = new FacturaMedioPago()
						{
							TipoMedioPago = tipoMpAjusteNCAutomatica,
							Monto = facturaItemsNeg.TotalFinalIVAIncl,
							ValorCotizacion = factura.ValorCotizacion,
							IDMoneda = factura.IDMoneda,
							FechaCreacion = DateTime.Now,
							UsrCreacion = CallerUser.ID
						};

						Context.ApplyChanges(facturaItemsNeg);
						Context.ApplyChanges(pagoOriginal);

						facturaItemsNeg.MediosPago.Add(pago);
						factura.MediosPago.Add(pagoOriginal);
					}
					else
					{
						FacturaTerminoPago tpOriginal = factura.TerminosPago.First();
						tpOriginal.Monto = (new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal)).ConvertPrecio(factura.TotalFinalIVAIncl, new EntityID<Moneda>(factura.IDMoneda.Value), new EntityID<Moneda>(factura.TerminosPago.First().IDMoneda));
						FacturaTerminoPago tpItemsNeg = facturaItemsNeg.TerminosPago.First();
						tpItemsNeg.Monto = (new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal)).ConvertPrecio(facturaItemsNeg.TotalFinalIVAIncl, new EntityID<Moneda>(factura.IDMoneda.Value), new EntityID<Moneda>(factura.TerminosPago.First().IDMoneda));
					}

					Context.ApplyChanges(facturaItemsNeg);

					// The caller receives the note through the result.
					ret.NotaDeCreditoAutoGeneradaPorNegativos = facturaItemsNeg;

					//Hago los movimientos.
					if (factura.Remitos.Count == 0)
					{//evitar descontar dos veces si viene de pvc.
						GenerateMovimientosStockFactura(facturaItemsNeg, facturaItemsNeg.TipoDocumento, deposito);
					}

					GenerateMovimientosDeCajaFactura(facturaItemsNeg, facturaItemsNeg.TipoDocumento, 0, 0);
				}
			}

			// When the whole total is rounding and nothing but vouchers pays it, a cash payment
			// marked AUTO covers it.
			if (factura.TotalFinalIVAIncl == factura.Redondeo && !factura.MediosPagoSinVale.Any())
			{
				//en caso de un medio de pago creado por el sistema por el redondeo, me aseguro de que tiene el medio de pago de tipo efectivo.
				FacturaMedioPago facturaMPV = new FacturaMedioPago()
				{
					IDMoneda = factura.IDMoneda,
					Monto = factura.Redondeo,
					TipoMedioPago = tipoMPEfectivo,
					Descripcion = "AUTO",
					ValorCotizacion = factura.ValorCotizacion
				};
				Context.ApplyChanges(facturaMPV);
				factura.MediosPago.Add(facturaMPV);
			}
			//el iva me podia quedar en negativo, en ese caso no creamos la factura
			if (tipoDocumento.Modo == ModoTipoDocumento.Fiscal && HayIvaNegativo(factura))
				throw new BusinessException(ExceptionsMsgs.Facturacion_Fiscal_IVA_Negativo, ExceptionType.FichaError);

			//stock moviments - si esta en true, el movimiento de stock se hizo en otro momento - en vista del caso remitos hasta facturacion
			if (factura.Remitos.Count == 0)
			{
				GenerateMovimientosStockFactura(factura, tipoDocumento, deposito);
			}
			GenerateMovimientosDeCajaFactura(factura, tipoDocumento, vueltoMonedaLocal, vueltoMonedaUSD);

			// The discount code is copied to the customer only when the customer navigation is
			// loaded.
			if (!StringUtils.IsNullOrWhiteSpace(factura.CodigoDescuento) && factura.Cliente != null)
			{
				factura.Cliente.Dato6 = factura.CodigoDescuento;
			}

			return ret;
		}
	}
}
