/*
 * Turns an existing delivery note (Remito) into a new invoice (Factura). It checks the arguments
 * and loads the remito with its client, company and line data. It then prices every line in the
 * requested currency and applies promotions, recomputing totals before and after them. Next it
 * attaches a payment term and/or a payment method, each for the full total. Finally it links the
 * invoice to the remito, hands it to CreateFactura or SuspenderFactura depending on the flag, and
 * registers both with Context.
 */
using MileLio.Common.BL;
using MileLio.Common.BL.ParamObjects;
using MileLio.Commons;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MileLio.Branch.BL
{
	public partial class FacturacionMgr : BranchBLManager
	{
		/// <summary>
		/// Returns the built invoice. terminoPago may be null; it is then defaulted when medioPago
		/// is also null. listaPreciosID may be null, leaving the invoice without a price list.
		/// </summary>
		internal Factura FacturarRemito(EntityID<Remito> remitoID, EntityID<TipoDocumento> tipoDocFacturaID, EntityID<Moneda> monedaID, EntityID<ListaPrecio> listaPreciosID, EntityID<TerminoPago> terminoPago, EntityID<TipoMedioPago> medioPago, bool dejarFacturaSuspendida, string descripcionTermiosPagos, List<PromocionEnGrupo> promocionesAAplicar)
		{
			if (remitoID == null)
			{
				throw new ArgumentNullException("remito");
			}
			if (tipoDocFacturaID == null)
			{
				throw new ArgumentNullException("tipoDocFactura");
			}
			if (monedaID == null)
			{
				throw new ArgumentNullException("moneda");
			}
			// The line-text format is read first because every invoice line's TextoLinea is built
			// from it. Without it nothing is billed.
			ParametroInst parametroInst = new ConfiguracionCommonMgr(Context, base.CallerUser, Empresa, Sucursal).GetValorParametro(Sucursal, ParametrosCodes.TXT_LIN_FACTURA, wrapUnChangedVariable: true);
			ProductoCommonMgr productoCommonMgr = new ProductoCommonMgr(Context, base.CallerUser, Empresa, Sucursal);
			if (parametroInst == null)
			{
				throw new BusinessException(ExceptionsMsgs.TXT_LIN_FACTURA_NotDefinedException);
			}
			string textLineFormat = parametroInst.GetString();
			TipoDocumento tipoDocFactura = Context.EmptyTipoDocumentoSet.SingleOrDefault((TipoDocumento x) => x.IDTipoDocumento == tipoDocFacturaID.ID);
			if (tipoDocFactura == null)
			{
				throw new EntityNotFoundException(typeof(TipoDocumento), tipoDocFacturaID.ID);
			}
			// Cash ("contado") documents must come with a payment method and credit documents must
			// not. A document type flagged as neither passes both checks.
			if (tipoDocFactura.EsContado && medioPago == null)
			{
				throw new ErrorDeProgramacionException(StringUtils.FormatString("Se envió Medio de Pago NULL en un tipo de documento CONTADO {0}", tipoDocFactura));
			}
			if (tipoDocFactura.EsCredito && medioPago != null)
			{
				throw new ErrorDeProgramacionException(StringUtils.FormatString("Se envió Medio de Pago != NULL en un tipo de documento CREDITO {0}", tipoDocFactura));
			}
			Remito remito = Context.EmptyRemitoSet.Include((Expression<Func<Remito, object>>)((Remito x) => x.Empresa)).Include((Expression<Func<Remito, object>>)((Remito x) => x.DireccionDestino)).SingleOrDefault((Remito x) => x.IDDocumento == remitoID.ID);
			ContextExtensions.LoadPropertiesIfNull<Remito>(Context, remito, new Expression<Func<Remito, object>>[3]
			{
				(Remito x) => x.Pedido.VendedorMayorista.Empleado.User,
				(Remito x) => x.Cliente.CategoriaCliente,
				(Remito x) => x.Lineas
			});
			if (remito == null)
			{
				throw new EntityNotFoundException(typeof(Remito), remitoID.ID);
			}
			// A remito that already points to an invoice cannot be billed a second time.
			if (remito.IDFactura.HasValue)
			{
				throw new BusinessException(StringUtils.FormatString(Messages.FacturarRemito_RemitoYaFacturado, remito.SerieYNroInterno));
			}
			if (remito.Cliente != null && remito.Cliente.Suspendido)
			{
				throw new BusinessException(StringUtils.FormatString(Messages.FacturarRemito_ClienteSuspendido, remito.SerieYNroInterno, remito.Cliente.FullNombre));
			}
			if (remito.ClienteMayorista != null)
			{
				ContextExtensions.LoadPropertiesIfNull<ClienteMayorista>(Context, remito.ClienteMayorista, new Expression<Func<ClienteMayorista, object>>[2]
				{
					(ClienteMayorista x) => x.ListaPrecios,
					(ClienteMayorista x) => x.TerminoPagoDefault
				});
			}
			// Defaults are only looked up when the caller gave neither a term nor a payment
			// method. The client's default comes first, then the company's. When only medioPago is
			// given, terminoPago stays null and no term is attached further down.
			if (terminoPago == null && medioPago == null)
			{
				if (remito.ClienteMayorista != null)
				{
					terminoPago = remito.ClienteMayorista.GetReferenceEntityID<ClienteMayorista, TerminoPago>((ClienteMayorista x) => x.TerminoPagoDefault);
				}
				if (terminoPago == null)
				{
					terminoPago = remito.Empresa.GetReferenceEntityID<Empresa, TerminoPago>((Empresa x) => x.TerminoPagoDefault);
				}
				if (terminoPago == null)
				{
					throw new BusinessException(Messages.FacturacionRemitos_ClienteOEmpresaSinTerminoPagoDef + StringUtils.FormatString(" Cliente {0}", remito.Cliente));
				}
			}
			// These are the SKU relations read in the line loop: tax rate, product-level and
			// SKU-level cost, and the SKU's properties and descriptive data.
			ContextExtensions.LoadCollectionPropertiesIfNull<RemitoLinea>(Context, remito.Lineas, new Expression<Func<RemitoLinea, object>>[8]
			{
				(RemitoLinea x) => x.SKUEmpresa.CodigosBarras,
				(RemitoLinea x) => x.SKUEmpresa.ProductoEmpresa.Impuesto,
				(RemitoLinea x) => x.SKUEmpresa.ProductoEmpresa.Costo,
				(RemitoLinea x) => x.SKUEmpresa.Costo,
				(RemitoLinea x) => x.SKUEmpresa.SKU.Producto,
				(RemitoLinea x) => x.SKUEmpresa.Calidad,
				(RemitoLinea x) => x.SKUEmpresa.SKU.Talle,
				(RemitoLinea x) => x.SKUEmpresa.SKU.Valores
			});
			// Tracking starts before any change to the remito, so that setting remito.Factura is
			// recorded when the remito is applied to Context.
			remito.StartTracking();
			if (remito.ClienteMayorista != null)
			{
				ContextExtensions.LoadPropertiesIfNull<ClienteMayorista>(Context, remito.ClienteMayorista, new Expression<Func<ClienteMayorista, object>>[1]
				{
					(ClienteMayorista x) => x.Vendedor.User
				});
			}
			// Seller precedence: the order's wholesale seller, then the wholesale client's seller,
			// then the calling user. The result goes into IDVendedor, while IDCajero is always the
			// caller.
			long idCajeroCalculaCotAC = 0L;
			if (remito.Pedido != null && remito.Pedido.VendedorMayorista != null)
			{
				idCajeroCalculaCotAC = remito.Pedido.VendedorMayorista.Empleado.User.ID;
			}
			else if (remito.ClienteMayorista != null && remito.ClienteMayorista.Vendedor != null)
			{
				idCajeroCalculaCotAC = remito.ClienteMayorista.Vendedor.User.ID;
			}
			else
			{
				idCajeroCalculaCotAC = base.CallerUser.ID;
			}
			// When no exchange rate exists for the currency and today's date, 1 is used for
			// ValorCotizacion here and again for the payment method.
			MonedaCotizacion cotizMoneda = new FacturacionCommonMgr(Context, base.CallerUser, Empresa, Sucursal).GetCotizacionMoneda(Sucursal.GetEntityID<Sucursal>(), monedaID, CommonFacade.FechaActual());
			// The invoice is tied to the POS's current cash-register opening through its ID.
			Tuple<EntityID<ArqueoCaja>, DateTime> aperturaCajaActual = new FacturacionMgr(Context, base.CallerUser, Sucursal, Pos).GetAperturaCajaActual();
			Factura factura = new Factura
			{
				IDArqueoApertura = aperturaCajaActual.Item1.ID,
				TipoFactura = TipoFactura.A_Pedido,
				IDEmpresa = Empresa.ID,
				IDSucursal = Sucursal.ID,
				IDPOS = Pos.ID,
				IDTipoDocumento = tipoDocFacturaID.ID,
				IDListaPrecio = ((listaPreciosID == null) ? null : new long?(listaPreciosID.ID)),
				IDMoneda = new long?(monedaID.ID),
				IDImpuestoIVA = new long?(Empresa.IDImpuestoIVA),
				IDCliente = remito.IDCliente,
				IDFidelizacionCliente = null,
				EmpresaCliente = ((remito.Cliente != null) ? remito.Cliente.EmpresaCliente : null),
				NumRegImpositivo = ((remito.Cliente != null) ? remito.Cliente.NumeroRegistroImpositivo : null),
				Direccion = ((remito.DireccionDestino != null) ? remito.DireccionDestino.ToString() : ""),
				IDPedido = remito.IDPedido,
				IDCajero = base.CallerUser.ID,
				IDVendedor = idCajeroCalculaCotAC,
				EnvioVenta = null,
				FechaDocumento = CommonFacade.FechaActual(),
				Mensaje = Sucursal.MensajeImpresion,
				Observaciones = "Remito " + remito.SerieYNroInterno + ((!string.IsNullOrWhiteSpace(remito.Descripcion)) ? (": " + remito.Descripcion) : ""),
				ValorCotizacion = ((cotizMoneda != null) ? cotizMoneda.Compra : 1m),
				Descuento = ((remito.Cliente != null) ? new ClienteCommonMgr(Context, base.CallerUser, Empresa, Sucursal).GetDescuentoCategoriaCliente(remito.Cliente.CategoriaClienteReal, null) : 0.0),
				Suspendida = dejarFacturaSuspendida,
				Dato5 = remitoID.ID.ToString() ?? ""
			};
			// Single throws if the currency ID does not exist, unlike the SingleOrDefault checks
			// above.
			Moneda monedaFac = Context.EmptyMonedaSet.Single((Moneda x) => x.IDMoneda == monedaID.ID);
			ListaPrecio listaPreciosFac = null;
			if (listaPreciosID != null)
			{
				listaPreciosFac = Context.EmptyListaPrecioSet.Single((ListaPrecio x) => x.IDListaPrecio == listaPreciosID.ID);
			}
			// Prices are fetched once for the distinct SKUs of the remito. The client, currency,
			// price list and branch are passed in, so the same SKU gets one price on every line.
			List<KeyValuePair<long, decimal>> precios = productoCommonMgr.GetPreciosSKUsEmpresaForSales(remito.Lineas.Select((RemitoLinea x) => x.IDSKUEmpresa).Distinct().ToList(), remito.IDCliente, monedaFac, listaPreciosFac, Sucursal);
			FacturacionCommonMgr facturacionCommonMgr = new FacturacionCommonMgr(Context, base.CallerUser, Empresa, Sucursal);
			foreach (RemitoLinea lineaRemito in remito.Lineas)
			{
				// A SKU missing from the price list is billed at 0. For example, if precios holds
				// only SKU 7 and the line has SKU 9, PrecioUnitario and PrecioUnitarioLista are
				// both 0.
				decimal precio = default(decimal);
				if (precios.Where((KeyValuePair<long, decimal> x) => x.Key == lineaRemito.IDSKUEmpresa).Any())
				{
					precio = precios.FirstOrDefault((KeyValuePair<long, decimal> x) => x.Key == lineaRemito.IDSKUEmpresa).Value;
				}
				// The quantity billed is the quantity to ship (CantidadEnviar). Descuento1 becomes
				// the line discount and Descuento2 the promotion-rule discount. Tax fields are
				// filled only when the document type calculates taxes; otherwise the line has no
				// tax ID and a rate of 0.
				FacturaLinea facturaLinea = new FacturaLinea
				{
					Cantidad = lineaRemito.CantidadEnviar,
					Comentario = lineaRemito.Comentario,
					Descuento = lineaRemito.Descuento1,
					DescuentoPromoReglas = (double)lineaRemito.Descuento2,
					EsSaldo = lineaRemito.SKUEmpresa.EsSaldo,
					IDImpuestoIVA = (tipoDocFactura.CalculaImpuestos ? new long?(lineaRemito.SKUEmpresa.ProductoEmpresa.IDImpuesto) : null),
					Impuesto = (tipoDocFactura.CalculaImpuestos ? ((decimal)lineaRemito.SKUEmpresa.ProductoEmpresa.Impuesto.Tasa) : 0m),
					IDSKUEmpresa = lineaRemito.IDSKUEmpresa,
					SKUEmpresa = lineaRemito.SKUEmpresa,
					IDUnidadVenta = lineaRemito.SKUEmpresa.IDUnidadVentas,
					PrecioUnitario = precio,
					PrecioUnitarioLista = precio,
					ProductoPropiedades = lineaRemito.SKUEmpresa.Propiedades.Flatten<PropiedadProducto>("-"),
					TextoLote = lineaRemito.TextoLote
				};
				Costo costo = null;
				// The product's CostoNivelProducto flag selects product-level or SKU-level cost.
				// The chosen cost is converted from its own currency to the invoice currency. With
				// no cost, CostoSKU is left unset.
				if (lineaRemito.SKUEmpresa.ProductoEmpresa.CostoNivelProducto)
				{
					costo = lineaRemito.SKUEmpresa.ProductoEmpresa.Costo;
				}
				else
				{
					costo = lineaRemito.SKUEmpresa.Costo;
				}
				if (costo != null)
				{
					facturaLinea.CostoSKU = productoCommonMgr.ConvertPrecioCotizInterbancaria(costo.CostoValor, costo.GetReferenceEntityID((Costo x) => x.Moneda), monedaFac.GetEntityID());
				}
				// The text is built after all other line fields are set, since it is produced from
				// the finished line and the configured format.
				facturaLinea.TextoLinea = facturacionCommonMgr.CreateTextoLineaFactura(facturaLinea, textLineFormat);
				Context.ApplyChanges(facturaLinea);
				factura.Lineas.Add(facturaLinea);
			}
			// Totals are computed on the plain priced lines so promotions can evaluate them. They
			// are recomputed after the promotions, which may change lines and discounts.
			facturacionCommonMgr.CalculateFacturaTotals(factura, true);
			List<VariableNegocio> allEffectiveVariablesNegocioForDate = new ComisionesCommonMgr(Context, base.CallerUser, Empresa, Sucursal).GetAllEffectiveVariablesNegocioForDate(factura.FechaDocumento);
			EjecucionPromosResult ejecucionPromosResult = new PromocionesCommonMgr(Context, base.CallerUser, Empresa, Sucursal).EjecutarPromociones(factura, promocionesAAplicar, allEffectiveVariablesNegocioForDate);
			// Promotion records created at invoice level and at line level are both registered
			// with Context.
			foreach (PromocionAplicada item in factura.PromocionesAplicadas)
			{
				Context.ApplyChanges(item);
			}
			foreach (FacturaLinea linea2 in factura.Lineas)
			{
				foreach (PromocionAplicada item2 in linea2.PromocionesAplicadas)
				{
					Context.ApplyChanges(item2);
				}
			}
			facturacionCommonMgr.CalculateFacturaTotals(factura, true);
			// One term covers the full tax-included total. The due date is today plus the term's
			// days; for example, a 30-day term gives today + 30.
			if (terminoPago != null)
			{
				TerminoPago terminoPagoFac = Context.EmptyTerminoPagoSet.Where((TerminoPago x) => x.IDTerminoPago == terminoPago.ID).FirstOrDefault();
				FacturaTerminoPago facturaTerminoPago = new FacturaTerminoPago
				{
					IDMoneda = factura.IDMoneda.Value,
					Monto = factura.TotalFinalIVAIncl,
					IDTerminoPago = terminoPago.ID,
					Descripcion = (descripcionTermiosPagos ?? "")
				};
				Context.ApplyChanges(facturaTerminoPago);
				factura.TerminosPago.Add(facturaTerminoPago);
				factura.FechaVencimiento = DateTime.Today.AddDays(terminoPagoFac.DiasVencimientoFactura);
			}
			// One payment method covers the full tax-included total, and the invoice falls due on
			// its document date. If a term was also attached, this later assignment replaces the
			// term's due date.
			if (medioPago != null)
			{
				TipoMedioPago tipoMedioPagoFactura = Context.EmptyTipoMedioPagoSet.Where((TipoMedioPago x) => x.IDTipoMedioPago == medioPago.ID).FirstOrDefault();
				FacturaMedioPago facturaMedioPago = new FacturaMedioPago
				{
					IDMoneda = factura.IDMoneda.Value,
					Monto = factura.TotalFinalIVAIncl,
					IDTipoMedioPago = medioPago.ID,
					ValorCotizacion = ((cotizMoneda != null) ? cotizMoneda.Compra : 1m)
				};
				Context.ApplyChanges(facturaMedioPago);
				factura.MediosPago.Add(facturaMedioPago);
				factura.FechaVencimiento = factura.FechaDocumento;
			}
			// Linking happens before creation or suspension, so both paths see the remito relation
			// on the invoice.
			remito.Factura = factura;
			if (!dejarFacturaSuspendida)
			{
				CreateFactura(factura);
			}
			else
			{
				SuspenderFactura(factura, tipoDocFactura);
			}
			// The invoice and the remito are applied after CreateFactura or SuspenderFactura has
			// run, so any changes those calls make are included.
			Context.ApplyChanges(factura);
			Context.ApplyChanges(remito);
			return factura;
		}
	}
}
