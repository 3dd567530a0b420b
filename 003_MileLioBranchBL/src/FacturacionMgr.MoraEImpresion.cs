/*
 * Builds late-payment interest invoices and prints exchange tickets, card-payment vouchers, a
 * printer test page and a batch-close report for the current point of sale. The interest invoice
 * turns each overdue, unsettled installment into one line priced with a daily rate from a branch
 * parameter. It then stamps the installment's mora date, totals the invoice, attaches one payment
 * term for the whole amount and saves it through CreateFactura. The printing methods look up a
 * printer mapping for the POS, then either pass the data to a custom Imprimible or fill a
 * DevExpress report and print it on the mapped system printer. They draw on the manager's Context,
 * CallerUser, Empresa, Sucursal and Pos.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MileLio.Common.BL.Model;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Common.BL;
using MileLio.Commons.Interfaces;
using System.Transactions;
using MileLio.Common.BL.ParamObjects;

using System.Data.Objects;
using DevExpress.XtraReports.UI;
using MileLio.Reports;
using MileLio.Reports.Documentos;
using MileLio.Reports.ListadosOperativos.Adapters;
using MileLio.Common.Utils;

namespace MileLio.Branch.BL
{
	public partial class FacturacionMgr : BranchBLManager
	{
		// Los Vencimientos se pasan por si no puedo generar la Factura, no pierdo las últimas modificaciones a los mismos que estoy haciendo en la pantalla.
		internal Factura CreateFacturaForMora(EntityID<Cliente> cliente, EntityID<Moneda> moneda, EntityID<TipoDocumento> tipoDocumento, EntityID<TerminoPago> terminoPago, EntityID<Usuario> idUsuarioVendedor, List<long> VencimientosIds)
		{
			if (idUsuarioVendedor == null) throw new ArgumentNullException("idUsuarioVendedor");
			var queryable = Context.EmptyFacturaVencimientoSet;
			// Keeps only the requested installments that fell due before today and have no
			// FechaSaldado. If none are left, the next line throws instead of creating an empty
			// invoice.
			List<FacturaVencimiento> listVencimientosConInteres = queryable.Where(x => VencimientosIds.Contains(x.IDFacturaVencimiento) && x.FechaVencimiento < DateTime.Today && x.FechaSaldado == null).ToList();
			if (!listVencimientosConInteres.Any()) throw new ErrorDeProgramacionException("No existe ningun Vencimiento para el IDCliente: " + cliente.ID);

			// An open cash register is required because its opening id becomes the invoice's
			// IDArqueoApertura. A closed register stops the process before anything is built.
			var cajaActual = new FacturacionCommonMgr(Context, CallerUser, Empresa, Sucursal).GetAperturaCajaActual(Pos);
			if (cajaActual == null) throw new BusinessException(ExceptionsMsgs.AnulacionFactura_CajaCerrada, ExceptionType.Info);

			var factura = new Factura
				{
					IDArqueoApertura = cajaActual.Item1.ID,
					IDCliente = cliente.ID,
					FechaDocumento = CommonFacade.FechaActual(),
					FechaVencimiento = CommonFacade.FechaActual(),
					IDCajero = CallerUser.ID,
					IDEmpresa = Empresa.IDEmpresa,
					IDImpuestoIVA = Empresa.IDImpuestoIVA,
					IDListaPrecio = null,
					IDMoneda = moneda.ID,
					IDPOS = Pos.ID,
					IDSucursal = Sucursal.ID,
					IDTipoDocumento = tipoDocumento.ID,
					IDVendedor = idUsuarioVendedor.ID,
					IngresoManual = false,
					Mensaje = null,
					Suspendida = false,
					TipoFactura = TipoFactura.Normal
				};

			if (listVencimientosConInteres.Any())
			{
				//Me traigo el ARTICULO intereses.
				ConfiguracionCommonMgr configuracionCommonMgr = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal);
				// The parameter holds the barcode of the article billed on every mora line. A
				// missing or blank value is a validation error.
				ParametroInst paramCodigoBarra = configuracionCommonMgr.GetValorParametro(Sucursal, ParametrosCodes.ART_FACTURAR_POR_MORA, true);
				if (paramCodigoBarra == null || paramCodigoBarra.GetString().IsNullOrWhiteSpace()) throw new BusinessException("No se definió el parámetro 'ART_FACTURAR_POR_MORA'", ExceptionType.Validation);
				ProductoCommonMgr productoMgr = new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal);
				// The first SKU found for that barcode is used, and an empty result throws on the
				// following lines.
				var ArticulosMora = productoMgr.GetSKUsEmpresaByCodigoBarras(new List<string> { paramCodigoBarra.GetString() }, null, null, null, true, false, false);
				SKUEmpresa artMora = ArticulosMora.FirstOrDefault();
				if (artMora == null) throw new BusinessException("No se encontro el artículo con Código de Barras: " + paramCodigoBarra.GetString(), ExceptionType.Validation);

				decimal interes = 0;
				ParametroInst tasa = null;
				// El interes por mora se calcula en Base a la Tasa Estática Parametrizada.
				if (Empresa.Moneda.ID == moneda.ID)
				{
					tasa = configuracionCommonMgr.GetValorParametro(Sucursal, ParametrosCodes.TASA_MORA_MONEDA_LOCAL, true);
					if (tasa == null) throw new BusinessException("No se definió el parámetro 'TASA_MORA_MONEDA_LOCAL'", ExceptionType.Validation);
				}
				else
				{
					tasa = configuracionCommonMgr.GetValorParametro(Sucursal, ParametrosCodes.TASA_MORA_MONEDA_EXTRANJERA, true);
					if (tasa == null) throw new BusinessException("No se definió el parámetro 'TASA_MORA_MONEDA_EXTRANJERA'", ExceptionType.Validation);
				}
				// The rate is read as an annual percentage; the line calculation below divides it
				// by 100 and by 365.
				interes = tasa.GetDecimal();

				foreach (FacturaVencimiento vencInteres in listVencimientosConInteres)
				{
					// El interes se calcula sobre el Importe Pendiente, no el Total de la Cuota
					decimal importe = vencInteres.ImportePendiente * ((interes / 100) / 365) * vencInteres.DiasAtrasadoParaGenerarMora;
					string comentario = string.Format("Mora Vencimiento {0} , {1} Días", vencInteres.NroCuotaString, vencInteres.DiasAtrasadoParaGenerarMora);

					// The line reads the installment's previous FechaGeneracionDeMora before the
					// loop overwrites it with today. Reversing that order would put today's date
					// in the comment.
					FacturaLinea facturaLinea = new FacturaLinea
					{
						Cantidad = 1,
						Comentario = vencInteres.FechaGeneracionDeMora.ToString() ?? "",
						IDSKUEmpresa = artMora.ID,
						IDUnidadVenta = artMora.UnidadVentas.ID,
						Impuesto = (decimal)artMora.ProductoEmpresa.Impuesto.Tasa,
						IDImpuestoIVA = artMora.ProductoEmpresa.IDImpuesto,
						PrecioManual = false,
						PrecioUnitarioImpuestoInc = importe,
						TextoLinea = comentario,
						CostoSKU = null,
						TotalLinea = importe,
						StockActual = 0,
						SKUEmpresa = artMora,
					};
					// Each overdue installment adds one line with quantity 1, so an invoice for
					// three installments has three lines of the same article.
					factura.Lineas.Add(facturaLinea);

					// Vencimientos
					vencInteres.FechaGeneracionDeMora = DateTime.Today;
					// Today becomes the installment's new mora date, and the change is registered
					// on the same Context the invoice is created through.
					Context.ApplyChanges(vencInteres);
				}
			}

			// Calculo totales
			FacturacionCommonMgr mgr = new FacturacionCommonMgr(Context, CallerUser, Empresa, Sucursal);
			// Totals must be calculated before the payment term is built, because its Monto is
			// taken from TotalFinalIVAIncl.
			mgr.CalculateFacturaTotals(factura, updateCotizacionVenta: true);
			//Termino Pago
			TerminoPago terminoPagoTC = Context.EmptyTerminoPagoSet.Where(x => x.IDTerminoPago == terminoPago.ID).FirstOrDefault();
			// A single payment term in the invoice currency covers the whole final amount.
			FacturaTerminoPago facturaTerminoPago = new FacturaTerminoPago()
			{
				IDMoneda = (long)factura.IDMoneda,
				Monto = factura.TotalFinalIVAIncl,
				IDTerminoPago = terminoPago.ID,
				Descripcion = "",
			};
			Context.ApplyChanges<FacturaTerminoPago>(facturaTerminoPago);
			factura.TerminosPago.Add(facturaTerminoPago);


			// The invoice is created only after its lines, totals and payment term are attached.
			this.CreateFactura(factura);

			//Actualizo Los Vencimientos
			Context.ApplyChanges(factura);

			return factura;
		}



		/// <summary>
		/// Prints exchange tickets for a printed, non-suspended invoice, either one ticket per unit
		/// of each eligible line or numeroTickets tickets for the whole invoice.
		/// </summary>
		public void ImprimirTicketCambio(EntityID<Factura> facturaID, bool imprimir1PorArticulo, int? numeroTickets = 1)
		{
			if (facturaID == null) throw new ArgumentNullException("factura");

			DocumentoCommonMgr docMgr = new DocumentoCommonMgr(Context, CallerUser, Empresa, Sucursal);
			TipoDocumento tipoDocTicketCambio = docMgr.GetTipoDocumentoInterno(Enums.TipoDocumento_TicketCambio_Code);

			// Busco la apertura de caja actual (antes que todo setee el valor de aperturacActual asi no procede a hacer luego la impresion del ticket)
			Tuple<EntityID<ArqueoCaja>, DateTime> aperturacActual = GetAperturaCajaActual();
			// The cash opening is required here because its id is stored on every preprinted-form
			// record written below.
			if (aperturacActual == null) throw new BusinessException(Messages.MovimientoCaja_CajaCerrada, ExceptionType.Info);

			FacturacionCommonMgr facMgr = new FacturacionCommonMgr(Context, CallerUser, Empresa, Sucursal);

			FacturaSelectionData facSelData = facMgr.GetFactura(facturaID);

			// Suspended invoices and invoices with no FechaImpresion are rejected before any
			// ticket numbers are used.
			if (facSelData.Suspendida)
			{
				throw new BusinessException(Messages.Impresion_TicketCambio_FacturaSuspendida, ExceptionType.Validation);
			}
			if (facSelData.FechaImpresion == null)
			{
				throw new BusinessException(Messages.Impresion_TicketCambio_FacturaTemporal, ExceptionType.Validation);
			}

			ConfiguracionCommonMgr configMgr = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal);
			bool esFormularioPreimpreso = true;
			// The mapping for the exchange-ticket document type counts as a preprinted form. If
			// there is none, the mapping with id -1000 is tried and the form is treated as not
			// preprinted.
			MapeoImpresoraLocal mapeo = configMgr.FindMapeoImpresoraLocal(new EntityID<TipoDocumento>(tipoDocTicketCambio.ID), IDsHelper.GetEntityID<POS>(Pos));
			if (null == mapeo)
			{
				mapeo = configMgr.FindMapeoImpresoraLocal(new EntityID<TipoDocumento>(-1000L), IDsHelper.GetEntityID<POS>(Pos));
				esFormularioPreimpreso = false;
			}

			// With no mapping from either lookup, the method returns without printing and without
			// error.
			if (mapeo != null)
			{
				ParametroInst paramHeader = configMgr.GetValorParametro(Sucursal, ParametrosCodes.TICKET_CAMBIO_HEADER, true);
				string headerTicket = paramHeader != null ? paramHeader.GetString() : null;
				ParametroInst paramFooter = configMgr.GetValorParametro(Sucursal, ParametrosCodes.TICKET_CAMBIO_FOOTER, true);
				string footerTicket = paramFooter != null ? paramFooter.GetString() : null;
				if (paramHeader == null) throw new BusinessException(Messages.Impresion_TicketCambio_ParamHEADER_NoDefinido, ExceptionType.Validation);
				if (paramFooter == null) throw new BusinessException(Messages.Impresion_TicketCambio_ParamFOOTER_NoDefinido, ExceptionType.Validation);

				Imprimible implImprimible = null;
				XtraReport report = null;

				// A custom mapping prints through its Imprimible. Any other mapping loads the
				// stored layout into an XtraReport that is reused for every ticket.
				if (mapeo.IsImpresionCustomizada) implImprimible = docMgr.GetImprimible(mapeo.ImplImprimible.Value);
				else
				{
					ReporteLayout rep = Context.EmptyReporteLayoutSet.Where(x => x.IDReporteLayout == mapeo.IDReporteLayout).FirstOrDefault();
					report = new XtraReport();
					ReportsUtils.LoadLayout(rep.Layout, report);
				}

				// Header and footer texts are split into lines on '#', and empty pieces are
				// dropped, so "A##B#" gives "A" and "B".
				List<string> headerLineas = headerTicket != null ? headerTicket.Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries).ToList() : null;
				List<string> footerLineas = footerTicket != null ? footerTicket.Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries).ToList() : null;

				// Voucher lines of any kind and lines with quantity zero or less are excluded from
				// the tickets.
				List<IFacturaLinea> facturaStockingArticles = facSelData.LineasReales.Where(x => !x.IsVale && !x.IsValeAutoGenerado && !x.IsValeMedioPago && x.Cantidad > 0).ToList();

				SerieNumero ticketPreimpreso = null;
				bool primerPreimpreso = true;
				if (tipoDocTicketCambio != null && esFormularioPreimpreso)
				{
					// One preprinted form number is taken here for the first ticket. Every further
					// ticket printed in this call takes its own next form number, each with its
					// own document number.
					ticketPreimpreso = docMgr.GetSiguienteNumeroPreimpreso(new EntityID<FormularioNumerador>(mapeo.IDImpresoraVirtual.Value), true, true);
				}

				// In per-article mode a line with Cantidad 3 prints three tickets, each showing
				// only that line.
				if (imprimir1PorArticulo)
				{
					List<long?> idsSkuEmpresa = facSelData.Lineas.Select(x => x.IDSKUEmpresa).Distinct().ToList();

					// Collects the barcodes of SKUs that have an internal barcode and are excluded
					// from statistics reports. Invoice lines whose CodigoSKU matches one of these
					// get no ticket.
					var skusNoImprimir =
					Context.ALL_SKU_INFO.Where(
					x => idsSkuEmpresa.Contains(x.ID_SKU_Empresa) && x.Estadistica_Reportes == false
					&& x.COD_BARRA_ES_INTERNO == true
					).Select(x => x.Codigo_Barras).ToList();

					foreach (IFacturaLinea lineaFac in facturaStockingArticles.Where(x => !skusNoImprimir.Contains(x.CodigoSKU)).ToList())
					{
						for (int j = 0; j < lineaFac.Cantidad; j++)
						{
							var lineaAux = new List<IFacturaLinea>();
							lineaAux.Add(lineaFac);
							// Every ticket draws its own next document number for the branch, even
							// tickets printed for the same line.
							var numeroTCAux = docMgr.GetNextNumeroTipoDocumento(new EntityID<TipoDocumento>(tipoDocTicketCambio.ID), new EntityID<Sucursal>(Sucursal.ID));

							if (mapeo.IsImpresionCustomizada)
							{
								implImprimible.PrintTicketCambio(facSelData, lineaAux, headerLineas, footerLineas, mapeo.GetParamsImpresora(), numeroTCAux.ToString());
							}
							else
							{
								report.DataSource = new List<FacturaSelectionData> { facSelData };
								// The report shows only facSelData.Lineas, so it is replaced with
								// the single current line before each print. It stays replaced
								// after the method ends.
								facSelData.Lineas = lineaAux.Cast<FacturaSelectionData.FacturaLineaSelectionData>().ToList();
								report.CreateDocument();
								report.Print(mapeo.NombreImpresoraSistema);
							}
							if (ticketPreimpreso != null)
							{
								// After the first ticket, each further ticket takes a fresh form
								// number before its record is written.
								if (!primerPreimpreso) ticketPreimpreso = docMgr.GetSiguienteNumeroPreimpreso(new EntityID<FormularioNumerador>(mapeo.IDImpresoraVirtual.Value), true, true);
								primerPreimpreso = false;
								// Para asegurarme que no se repita
								DocumentoFormularioOtros docFormPreimpreso = new DocumentoFormularioOtros()
								{
									IDTipoDocumento = tipoDocTicketCambio.ID,
									IDCliente = facSelData.IDCliente,
									Detalle = facSelData.SerieYNroInterno,
									IDSucursal = Sucursal.ID,
									IDPos = Pos.ID,
									IDFormularioNumerador = mapeo.IDImpresoraVirtual.Value,
									FormularioSerie = ticketPreimpreso.Serie,
									FormularioNumero = ticketPreimpreso.Numero,
									DocumentoSerie = numeroTCAux.Serie,
									DocumentoNumero = numeroTCAux.Numero,
									IDArqueoApertura = aperturacActual.Item1.ID
								};
								// The record links the form serie and number to the ticket's
								// document serie and number, the invoice and the cash opening.
								Context.ApplyChanges<DocumentoFormularioOtros>(docFormPreimpreso);
							}
						}
					}
				}
				else
				{
					// If numeroTickets is null, the comparison is false and no ticket is printed.
					for (int j = 0; j < numeroTickets; j++)
					{
						var numeroTCAux = docMgr.GetNextNumeroTipoDocumento(new EntityID<TipoDocumento>(tipoDocTicketCambio.ID), new EntityID<Sucursal>(Sucursal.ID));

						if (mapeo.IsImpresionCustomizada)
						{
							implImprimible.PrintTicketCambio(facSelData, facturaStockingArticles, headerLineas, footerLineas, mapeo.GetParamsImpresora(), numeroTCAux.ToString());
						}
						else
						{
							// Unlike per-article mode, Lineas is left unchanged here, so each
							// ticket shows all of the invoice's lines.
							report.DataSource = new List<FacturaSelectionData> { facSelData };
							report.CreateDocument();
							report.Print(mapeo.NombreImpresoraSistema);
						}

						if (ticketPreimpreso != null)
						{
							if (!primerPreimpreso) ticketPreimpreso = docMgr.GetSiguienteNumeroPreimpreso(new EntityID<FormularioNumerador>(mapeo.IDImpresoraVirtual.Value), true, true);
							primerPreimpreso = false;
							// Para asegurarme que no se repita
							DocumentoFormularioOtros docFormPreimpreso = new DocumentoFormularioOtros()
							{
								IDTipoDocumento = tipoDocTicketCambio.ID,
								IDCliente = facSelData.IDCliente,
								Detalle = facSelData.SerieYNroInterno,
								IDSucursal = Sucursal.ID,
								IDPos = Pos.ID,
								IDFormularioNumerador = mapeo.IDImpresoraVirtual.Value,
								FormularioSerie = ticketPreimpreso.Serie,
								FormularioNumero = ticketPreimpreso.Numero,
								DocumentoSerie = numeroTCAux.Serie,
								DocumentoNumero = numeroTCAux.Numero,
								IDArqueoApertura = aperturacActual.Item1.ID
							};
							Context.ApplyChanges<DocumentoFormularioOtros>(docFormPreimpreso);
						}
					}
				}
			}
		}

		/// <summary>
		/// Prints the card-payment voucher on the printer mapped for card vouchers at this POS.
		/// </summary>
		internal void ImprimirVoucherTC(IFactura factura, IFacturaMedioPagoTC medioPagoTC)
		{
			var configMgr = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal);

			var mapeo = configMgr.GetMapeoImpresoraVouchersTC(Pos.ID);

			if (mapeo.IsImpresionCustomizada)
			{
				MileLio.Commons.Interfaces.Imprimible implImprimible = new DocumentoCommonMgr(Context, CallerUser, Empresa, Sucursal).GetImprimible(mapeo.ImplImprimible.Value);
				// When the custom implementation cannot be loaded, support is notified by mail
				// first and a validation error is then raised for the user.
				if (implImprimible == null)
				{
					MailUtils.SendMailToSupport("No se encontró el IMPRIMIBLE para el " + mapeo.ImplImprimible.Value.ToString(), "Imprimible not found " + Sucursal.Nombre, true);
					throw new BusinessException("Error al cargar la impresión customizada: " + mapeo.ImplImprimible.Value.ToString() + ". Actualice las extensiones y reinicie la aplicación.\nSi el error persiste comuníquese con soporte", ExceptionType.Validation);
				}
				implImprimible.PrintVoucherTC(factura, medioPagoTC, mapeo.GetParamsImpresora());
			}
			else
			{
				VoucherData voucherData = new VoucherData(factura, medioPagoTC);

				VoucherTCReport report = new VoucherTCReport();
				report.ShowPrintMarginsWarning = false;
				report.DataSource = new List<VoucherData> { voucherData };

				// The standard report prints two copies, first with EsCliente true and then false.
				// CreateDocument is called again after the parameter changes so that the second
				// copy is rebuilt.
				report.EsCliente.Value = true;
				report.CreateDocument();
				report.Print(mapeo.NombreImpresoraSistema);

				report.EsCliente.Value = false;
				report.CreateDocument();
				report.Print(mapeo.NombreImpresoraSistema);
			}
		}

		/// <summary>
		/// Sends a test page to the exchange-ticket printer. The mapping lookup and fallback match
		/// ImprimirTicketCambio, but the preprinted flag is not used here.
		/// </summary>
		internal void PrintTest()
		{
			ConfiguracionCommonMgr configMgr = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal);
			DocumentoCommonMgr docMgr = new DocumentoCommonMgr(Context, CallerUser, Empresa, Sucursal);
			TipoDocumento tipoDocTicketCambio = docMgr.GetTipoDocumentoInterno(Enums.TipoDocumento_TicketCambio_Code);
			MapeoImpresoraLocal mapeo =
				configMgr.FindMapeoImpresoraLocal(new EntityID<TipoDocumento>(tipoDocTicketCambio.ID),
												  IDsHelper.GetEntityID(Pos));

			// Si no existe una impresora especifica, trato de buscar la impresora por defecto.
			if (null == mapeo)
			{
				mapeo = configMgr.FindMapeoImpresoraLocal(new EntityID<TipoDocumento>(-1000L),
														  IDsHelper.GetEntityID(Pos));
			}
			if (mapeo != null)
			{
				if (mapeo.IsImpresionCustomizada)
				{
				MileLio.Commons.Interfaces.Imprimible implImprimible =
					docMgr.GetImprimible(mapeo.ImplImprimible.Value);

				implImprimible.PrintTest(mapeo.NombreImpresoraSistema);
				}
				else
				{
					ReporteLayout rep = Context.EmptyReporteLayoutSet.Where(x => x.IDReporteLayout == mapeo.IDReporteLayout).FirstOrDefault();
					XtraReport report = new XtraReport();
					ReportsUtils.LoadLayout(rep.Layout, report);
					report.CreateDocument();
					report.Print(mapeo.NombreImpresoraSistema);
				}
			}
			else
			{
				// Unlike ticket printing, a missing mapping is reported to the user here instead
				// of being skipped.
				throw new BusinessException("No hay una impresora de Ticket de Cambio configurada para realizar la prueba de Impresión", ExceptionType.Info);
			}
		}



		/// <summary>
		/// Turns the raw data string into report rows through CreateCierreDeLoteDatasource and
		/// prints a single copy on the card-voucher printer of this POS. The standard report is
		/// used even when that mapping is marked as custom.
		/// </summary>
		internal void ImprimirCierreDeLote(string data)
		{
			ConfiguracionCommonMgr configMgr = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal);
			MapeoImpresoraLocal mapeo = configMgr.GetMapeoImpresoraVouchersTC(Pos.ID);
			var report = new CierreDeLoteReport();
			List<CierreDeLoteData> dat = CreateCierreDeLoteDatasource(data);
			report.DataSource = dat;
			report.CreateDocument();
			report.Print(mapeo.NombreImpresoraSistema);
		}
	}
}
