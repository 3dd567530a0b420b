/*
 * Reverses an issued invoice. It first confirms that the point of sale's cash register is open,
 * then loads the invoice and rejects cases that cannot be reversed. It marks the invoice as
 * reversed and builds a new counter-document of the matching contra type, copying the header,
 * lines, applied promotions, payment methods and payment terms. Along the way it cancels vouchers
 * tied to the invoice, releases a voucher used as payment, and credits back monthly units and
 * amount to an employee customer. The new document goes through CreateFactura, and if the original
 * was wholly unpaid, both documents' due dates are marked settled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using MileLio.Commons;
using MileLio.Commons.Exceptions;
using MileLio.Entities;

using MileLio.Common.BL;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;

namespace MileLio.Branch.BL
{
    public partial class FacturacionMgr : BranchBLManager
    {
        #region Métodos Internos
        /// <summary>
        /// Returns the new counter-document. obs becomes its Observaciones, and
        /// serieDocumentoExtorno and numeroDocumentomExtorno are used only when the contra document
        /// type is manual. Checks run in a fixed order: register open, POS has a register, a
        /// current opening exists, then the invoice-level rules. A closed register is therefore
        /// reported before anything about the invoice.
        /// </summary>
        internal Factura AnularFactura(EntityID<Factura> facturaID, string obs, string serieDocumentoExtorno, long numeroDocumentomExtorno)
        {
            LogHelper.LogFacturacionMessage("Iniciando Anular Factura");
            // Only facturaID is checked for null. obs is copied into Observaciones as given.
            if (facturaID == null) throw new ArgumentNullException("facturaID");

            #region Primero chequea si la caja está abierta
            //Primero chequear si esta caja esta abierta
            if (!IsCajaDelPOSAbierta())
                throw new BusinessException(MileLio.Commons.Properties.ExceptionsMsgs.AnulacionFactura_CajaCerrada, ExceptionType.Error);

            // FirstOrDefault yields null both when the POS row is missing and when its
            // IDCajaAcumula is empty, and either case stops the reversal. The value itself is not
            // read again.
            long? IDCajaAcumula = (from x in Context.EmptyPOSSet where x.IDPOS == Pos.ID select x.IDCajaAcumula).FirstOrDefault();
            if (!IDCajaAcumula.HasValue)
                throw new BusinessException(MileLio.Commons.Properties.ExceptionsMsgs.AnulacionFactura_PosSinCaja, ExceptionType.Error);

            // A second manager over the same Context, user, branch and POS supplies the current
            // register opening. Its Item1.ID becomes the new document's IDArqueoApertura, so the
            // reversal is booked to the session open now, not to the original invoice's session.
            var CajaActualInfo = new FacturacionMgr(Context, CallerUser, Sucursal, Pos).GetAperturaCajaActual();
            if (CajaActualInfo == null)
                throw new BusinessException(MileLio.Commons.Properties.ExceptionsMsgs.AnulacionFactura_CajaCerrada, ExceptionType.Warning);
            #endregion

            // Single throws if no document has that ID. The included navigations are what the
            // validations below read: TipoDocumento for AdmiteCancelacion, and both vouchers for
            // their used or cancelled state.
            var factura = Context.EmptyFacturaSet
                                    .Include(x => x.Cliente)
                                    .Include(x => x.TipoDocumento)
                                    .Include(x => x.PromocionesAplicadas)
                                    .Include(x => x.ValeAutoGenerado)
                                    .Include(x => x.ValeVendido)
                                    .Single(x => x.IDDocumento == facturaID.ID);

            LogHelper.LogFacturacionMessage(StringUtils.FormatString("Iniciando Factura id {0} obtenida", factura?.ID));
            #region Validaciones

            // A document already flagged as reversed cannot be reversed again. The message carries
            // the requested ID.
            if (factura.Extornada)
                throw new BusinessException(StringUtils.FormatString(ExceptionsMsgs.AnulacionFactura_FacturaYaAnulada, facturaID.ID), ExceptionType.Error);

            // The document type decides whether cancellation is allowed at all. The message shows
            // the type's name.
            if (!factura.TipoDocumento.AdmiteCancelacion)
                throw new BusinessException(StringUtils.FormatString(ExceptionsMsgs.AnulacionFactura_TipoDocNoAdmiteCancelacion, factura.TipoDocumento.Nombre), ExceptionType.Error);

            // Suspended invoices are refused with a warning rather than an error.
            if (factura.Suspendida)
            {
                throw new BusinessException(Messages.FacturaSelecion_TipoContrDoc_TIpoFacturaSuspendida, ExceptionType.Warning);
            }

            // An invoice without a print date is refused with a warning as well.
            if (!factura.FechaImpresion.HasValue)
            {
                throw new BusinessException(Messages.FacturaSelecion_TipoContrDoc_TipoFacturaTemporal, ExceptionType.Warning);
            }

            // A voucher generated by this invoice that was already used or cancelled blocks the
            // reversal. The message shows the use date, or the cancellation date when there is no
            // use date.
            if (factura.ValeAutoGenerado != null && (factura.ValeAutoGenerado.Utilizado || factura.ValeAutoGenerado.Cancelado))
            {
                throw new BusinessException(StringUtils.FormatString(Messages.AnularFactura_TieneValeAutogeneradoYaUsado, factura.ID, factura.ValeAutoGenerado.FechaUso ?? factura.ValeAutoGenerado.FechaCancelacion.Value), ExceptionType.Warning);
            }
            // The same rule applies to a voucher sold on this invoice.
            if (factura.ValeVendido != null && (factura.ValeVendido.Utilizado || factura.ValeVendido.Cancelado))
            {
                throw new BusinessException(StringUtils.FormatString(Messages.AnularFactura_TieneValeVendidoYaUsado, factura.ID, factura.ValeVendido.FechaUso ?? factura.ValeVendido.FechaCancelacion.Value), ExceptionType.Warning);
            }
            #endregion

            #region ANULAR LA FACTURA
            // StartTracking comes before the flag change so that the self-tracking entity records
            // Extornada as modified when ApplyChanges runs.
            factura.StartTracking();
            factura.Extornada = true;
            Context.ApplyChanges(factura);

            //busco tipo de documento que le corresponde a la anulacion de este tipo
            TipoDocumento NewTipoDocumentoPadre = GetTipoDocumentoContraDocumento(factura.ReferenceID<TipoDocumento>(x => x.TipoDocumento));

            #region Creo la nueva Factura
            //Creo la nueva factura
            var newFactura = new Factura
            {
                IDArqueoApertura = CajaActualInfo.Item1.ID,
                Descuento = factura.Descuento,
                EmpresaCliente = factura.EmpresaCliente,
                FechaDocumento = CommonFacade.FechaActual(),
                FechaVencimiento = CommonFacade.FechaActual(),
                Direccion = factura.Direccion,
                IDCajero = factura.IDCajero,
                IDCliente = factura.IDCliente,
                IDEmpresa = factura.IDEmpresa,
                IDFidelizacionCliente = factura.IDFidelizacionCliente,
                IDImpuestoIVA = factura.IDImpuestoIVA,
                IDListaPrecio = factura.IDListaPrecio,
                IDMoneda = factura.IDMoneda,
                IDPedido = factura.IDPedido,
                IDPOS = factura.IDPOS,
                IDSucursal = factura.IDSucursal,
                IDTipoDocumento = NewTipoDocumentoPadre.ID,
                IDVendedor = factura.IDVendedor,
                IngresoManual = false,
                Mensaje = factura.Mensaje,
                Monto = factura.Monto,
                NumRegImpositivo = factura.NumRegImpositivo,
                Observaciones = obs,
                OrdenCompraCliente = factura.OrdenCompraCliente,
                Recargo = factura.Recargo,
                Redondeo = factura.Redondeo,
                Suspendida = factura.Suspendida,
                TipoFactura = factura.TipoFactura,
                TotalDescuentos = factura.TotalDescuentos,
                TotalDescuentosSinIVA = factura.TotalDescuentosSinIVA,
                TotalFinalIVAIncl = factura.TotalFinalIVAIncl,
                TotalImpuestos = factura.TotalImpuestos,
                ValeAutoGenerado = factura.ValeAutoGenerado,
                ValeVendido = factura.ValeVendido,

                IDFacturaAnulacion = factura.ID,
                SerieFacturaAnulacion = factura.SerieInterna,
                NumeroFacturaAnulacion = factura.NumeroInterno,

                DescuentoPromoReglas = factura.DescuentoPromoReglas,
                DescuentoTotalPorcentaje = factura.DescuentoTotalPorcentaje,
                DescuentoTotalPromoFinancierasIVAInc = factura.DescuentoTotalPromoFinancierasIVAInc,
                DescuentoTotalPromoReglasIVAInc = factura.DescuentoTotalPromoReglasIVAInc,
                DescuentoTotalPromoReglasSinIVA = factura.DescuentoTotalPromoReglasSinIVA,
                DescuentoTotalPuntosIVAInc = factura.DescuentoTotalPuntosIVAInc,
                DescuentoTotalUsuarioSinIVA = factura.DescuentoTotalUsuarioSinIVA,
                ComisionVendedor = factura.ComisionVendedor,
                ComisionVendedorColor = factura.ComisionVendedorColor,
                IDTipoEmpleadoVendedor = factura.IDTipoEmpleadoVendedor,

                ExpoClausulaVenta = factura.ExpoClausulaVenta,
                ExpoModoVenta = factura.ExpoModoVenta,
                ExpoViaTransporte = factura.ExpoViaTransporte,

                Dato1 = factura.Dato1,
                Dato2 = factura.Dato2,
                Dato3 = factura.Dato3,
                Dato5 = factura.Dato5,
                Dato6 = factura.Dato6
            };

            //Se replican las promos aplicadas, esto es informacion de las promos reuslativas a la misma factura, y no a lo facturado
            foreach (var promo in factura.PromocionesAplicadas)
            {
                // newFactura above copies the original's amounts, customer, seller and voucher
                // data. It takes the current date, the contra type from
                // GetTipoDocumentoContraDocumento, the caller's obs and the current opening, and
                // links back through IDFacturaAnulacion plus the original's internal series and
                // number. Header promotions are rebuilt as new PromocionAplicada objects carrying
                // only the discount, points factor and promotion IDs.
                var newPromo = new PromocionAplicada()
                {
                    DescuentoAplicado = promo.DescuentoAplicado,
                    FactorPuntosGenerados = promo.FactorPuntosGenerados,
                    IDPromocion = promo.IDPromocion,
                    IDPromocionesGrupo = promo.IDPromocionesGrupo
                };
                Context.ApplyChanges(newPromo);

                newFactura.PromocionesAplicadas.Add(newPromo);
            }

            //Si es cta cte hacia atras con un Vale Vendido, intenta regularizar el tema del vale para que quede todo en orden
            if (factura.ValeVendido != null)
            {
                // A sold voucher is checked again here by its use date alone, and the error
                // message shows that date.
                if (factura.ValeVendido.FechaUso != null)
                    throw new BusinessException(StringUtils.FormatString(ExceptionsMsgs.AnulacionFactura_FacturaValeUsado, factura.ValeVendido.FechaUso), ExceptionType.Error);

                // Related entities are loaded before tracking starts, so they are present when the
                // cancelled voucher is applied back to Context.
                factura.ValeVendido.LoadPropertiesIfNull(Context, x => x.TipoDocumento, x => x.ImpuestoIVA, x => x.Cliente, x => x.Moneda);
                factura.ValeVendido.StartTracking();

                // Cancelling the sold voucher stamps the current date and a fixed comment. Its use
                // fields are left untouched.
                factura.ValeVendido.FechaCancelacion = CommonFacade.FechaActual();
                factura.ValeVendido.ComentariosCancelacion = Messages.AnulacionFactura_CancelacionValeVendido_ComentarioConcelacion;

                Context.ApplyChanges(factura.ValeVendido);
            }

            // The voucher this invoice generated gets the same treatment, with its own
            // cancellation comment.
            if (factura.ValeAutoGenerado != null)
            {
                if (factura.ValeAutoGenerado.FechaUso != null)
                    throw new BusinessException(StringUtils.FormatString(ExceptionsMsgs.AnulacionFactura_FacturaValeUsado, factura.ValeAutoGenerado.FechaUso), ExceptionType.Error);

                factura.ValeAutoGenerado.LoadPropertiesIfNull(Context, x => x.TipoDocumento, x => x.ImpuestoIVA, x => x.Cliente, x => x.Moneda);
                factura.ValeAutoGenerado.StartTracking();

                factura.ValeAutoGenerado.FechaCancelacion = CommonFacade.FechaActual();
                factura.ValeAutoGenerado.ComentariosCancelacion = Messages.AnulacionFactura_CancelacionValeAutoGenerado_ComentarioConcelacion;

                Context.ApplyChanges(factura.ValeAutoGenerado);
            }

            // Loads the invoice lines and each line's applied promotions, which both the employee
            // block and the line-copy loop below read.
            factura.LoadPropertiesIfNull(Context, x => x.Lineas[0].PromocionesAplicadas);

            //Devuelve el saldo al cliente si es empleado
            if (factura.Cliente is Empleado)
            {
                // An employee customer is reloaded through GenericCommonMgr by the customer's ID
                // so that its monthly limits can be credited back.
                Empleado empleado = new GenericCommonMgr(Context, CallerUser, Empresa, Sucursal).GetEmpleadoByID(factura.Cliente.IDCliente);

                // Units come back as the invoice's TotalArticulos. For example, an employee with 7
                // units left and a 3-item invoice ends with 10.
                empleado.UnidadesRestantesMes += factura.TotalArticulos;
                // The amount is converted from the invoice currency to the company currency before
                // being added, so the monthly amount stays in one currency. An invoice of 100 in
                // another currency adds its converted value, not 100.
                empleado.MontoRestanteMes += new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal).ConvertPrecio(factura.TotalFinalIVAIncl, factura.ReferenceID<Moneda>(x => x.Moneda), IDsHelper.GetEntityID(Empresa.Moneda));

                // Each line needs its SKU, product company and product loaded, because the limit
                // loop filters by the product's IDUnidadGestion.
                foreach (var li in factura.Lineas)
                    li.LoadPropertiesIfNull(Context, x=>x.SKUEmpresa.ProductoEmpresa.Producto);                

                foreach (var lim in empleado.EMPLEADO_LIMITES_UG)
                {
                    // Each management-unit limit gets back the quantities of the lines whose
                    // product belongs to that unit. For example, lines of 2 and 1 in unit A and 4
                    // in unit B add 3 to A's limit and 4 to B's, while a limit with no matching
                    // line adds 0.
                    lim.UnidadesRestantesMes += factura.Lineas.Where(x => x.SKUEmpresa.ProductoEmpresa.Producto.IDUnidadGestion == lim.IDUnidadGestion).Sum(x => x.Cantidad);
                    Context.ApplyChanges(lim);
                }

                Context.ApplyChanges(empleado);
            }

            // Each line becomes a new FacturaLinea with the same quantity, prices, taxes, totals,
            // cost and stock figures. Its line promotions are duplicated the same way as the
            // header ones.
            foreach (var linea in factura.Lineas)
            {
                var newLinea = new FacturaLinea
                {
                    Cantidad = linea.Cantidad,
                    Comentario = linea.Comentario,
                    Descuento = linea.Descuento,
                    EsSaldo = linea.EsSaldo,
                    IDSKUEmpresa = linea.IDSKUEmpresa,
                    IDUnidadVenta = linea.IDUnidadVenta,
                    Impuesto = linea.Impuesto,
                    IDImpuestoIVA = linea.IDImpuestoIVA,
                    PrecioManual = linea.PrecioManual,
                    PrecioUnitario = linea.PrecioUnitario,
                    TextoLinea = linea.TextoLinea,
                    TextoLote = linea.TextoLote,
                    TotalLinea = linea.TotalLinea,
                    DescuentoPromoReglas = linea.DescuentoPromoReglas,
                    FactorPuntosGeneradosPromociones = linea.FactorPuntosGeneradosPromociones,
                    PrecioUnitarioLista = linea.PrecioUnitarioLista,
                    CostoSKU = linea.CostoSKU,
                    ProductoPropiedades = linea.ProductoPropiedades,
                    StockActual = linea.StockActual
                };
                Context.ApplyChanges(newLinea);

                //Se replican las promos aplicadas, esto es informacion de las promos reuslativas a la misma factura, y no a lo facturado
                foreach (var promo in linea.PromocionesAplicadas)
                {
                    var newPromo = new PromocionAplicada()
                    {
                        DescuentoAplicado = promo.DescuentoAplicado,
                        FactorPuntosGenerados = promo.FactorPuntosGenerados,
                        IDPromocion = promo.IDPromocion,
                        IDPromocionesGrupo = promo.IDPromocionesGrupo
                    };
                    Context.ApplyChanges(newPromo);

                    newLinea.PromocionesAplicadas.Add(newPromo);
                }

                newFactura.Lineas.Add(newLinea);
            }

            //Medios pago
            List<FacturaMedioPago> medios = Context.EmptyFacturaMedioPagoSet
                                                .Include(x => x.TipoMedioPago)
                                                .Include(x => x.Moneda)
                                                .Where(x => x.IDFactura == facturaID.ID).ToList();
            // Payment methods are reloaded by the invoice ID with type and currency included. Each
            // gets a new counterpart with the same amount, currency and rate, and the switch below
            // sets the type-specific fields.
            foreach (FacturaMedioPago fmp in medios)
            {
                FacturaMedioPago fmpNew = new FacturaMedioPago
                {
                    IDCotizacion = fmp.IDCotizacion,
                    IDMoneda = fmp.IDMoneda,
                    Monto = fmp.Monto,
                    TipoMedioPago = fmp.TipoMedioPago
                };

                // Types not listed here keep only the common fields and get no Descripcion. Cash
                // gets the reversal prefix as its whole description. Every other listed type
                // appends " | " and the prefix to the original text, so "Cheque 123" becomes
                // "Cheque 123 | " followed by the prefix.
                switch (fmp.TipoMPago)
                {
                    case TipoMPago.Efectivo:
                        fmpNew.EfectivoComentarios = fmp.EfectivoComentarios;
                        fmpNew.Descripcion = Messages.AnulacionFactura_MedioPago_DescripcionPrefijo;
                        break;
                    case TipoMPago.Cheque:
                        fmpNew.Descripcion = fmp.Descripcion + " | " + Messages.AnulacionFactura_MedioPago_DescripcionPrefijo;
                        fmpNew.ChequeFecha = fmp.ChequeFecha;
                        fmpNew.IDChequeBanco = fmp.IDChequeBanco;
                        fmpNew.ChequeNumero = fmp.ChequeNumero;
                        fmpNew.ChequeSerie = fmp.ChequeSerie;
                        fmpNew.ChequeTitular = fmp.ChequeTitular;
                        break;
                    case TipoMPago.Externo:
                        fmpNew.ExternoComentarios = fmp.ExternoComentarios;
                        fmpNew.Descripcion = fmp.Descripcion + " | " + Messages.AnulacionFactura_MedioPago_DescripcionPrefijo;

                        fmpNew.ExternoNumero = fmp.ExternoNumero;
                        fmpNew.ExternoVencimiento = fmp.ExternoVencimiento;
                        break;
                    case TipoMPago.Tarjeta:
                        // The card plan, its interest tax, the financial promotion and the bank
                        // are loaded so that the new payment can reference the same objects.
                        fmp.LoadPropertiesIfNull(Context, x => x.TarjetaCreditoPlanPagos);
                        fmp.LoadPropertiesIfNull(Context, x => x.TarjetaCreditoPlanPagos.ImpuestoIvaInteres);
                        fmp.LoadPropertiesIfNull(Context, x => x.TarjetaCreditoPromocionFinanciera);
                        fmp.LoadPropertiesIfNull(Context, x => x.TarjetaCreditoBanco);

                        fmpNew.Descripcion = fmp.Descripcion + " | " + Messages.AnulacionFactura_MedioPago_DescripcionPrefijo;
                        fmpNew.TarjetaCreditoPlanPagos = fmp.TarjetaCreditoPlanPagos;
                        fmpNew.TarjetaCreditoPromocionFinanciera = fmp.TarjetaCreditoPromocionFinanciera;
                        fmpNew.TarjetaCreditoBanco = fmp.TarjetaCreditoBanco;
                        fmpNew.TarjetaCreditoAutorizacion = fmp.TarjetaCreditoAutorizacion;
                        fmpNew.TarjetaCreditoAutorizacionExterna = fmp.TarjetaCreditoAutorizacionExterna;
                        fmpNew.TarjetaCreditoLecturaManual = fmp.TarjetaCreditoLecturaManual;
                        fmpNew.TarjetaCreditoAutorizacionManual = fmp.TarjetaCreditoAutorizacionManual;
                        fmpNew.TarjetaCreditoVencimiento = fmp.TarjetaCreditoVencimiento;
                        fmpNew.TarjetaCreditoTipoTarjeta = fmp.TarjetaCreditoTipoTarjeta;
                        // The refund flag comes from the contra document type, not from the
                        // original payment. A reversal through a return type therefore marks the
                        // card movement as a refund.
                        fmpNew.TarjetaCreditoEsDevolucion = NewTipoDocumentoPadre.EsDevolucion;
                        fmpNew.TarjetaCreditoIDTerminal = fmp.TarjetaCreditoIDTerminal;
                        fmpNew.TarjetaCreditoFechaCobro = fmp.TarjetaCreditoFechaCobro;
                        fmpNew.TarjetaCreditoNumero = fmp.TarjetaCreditoNumero;
                        fmpNew.TarjetaCreditoBIN = fmp.TarjetaCreditoBIN;
                        fmpNew.TarjetaCreditoMontoInteres = fmp.TarjetaCreditoMontoInteres;
                        fmpNew.TarjetaCreditoMontoArancel = fmp.TarjetaCreditoMontoArancel;
                        fmpNew.TarjetaCreditoMontoAbsInteresBanco = fmp.TarjetaCreditoMontoAbsInteresBanco;
                        fmpNew.TarjetaCreditoMontoAbsInteresEmpresa = fmp.TarjetaCreditoMontoAbsInteresEmpresa;
                        fmpNew.TarjetaCreditoLote = fmp.TarjetaCreditoLote;
                        fmpNew.TarjetaCreditoTitular = fmp.TarjetaCreditoTitular;
                        fmpNew.TarjetaCreditoDocIdentidad = fmp.TarjetaCreditoDocIdentidad;
                        fmpNew.TarjetaCreditoNroTicket = fmp.TarjetaCreditoNroTicket;
                        fmpNew.TarjetaCreditoFechaDevuelto = fmp.TarjetaCreditoFechaDevuelto;
                        fmpNew.TarjetaCreditoCodComercio = fmp.TarjetaCreditoCodComercio;
                        fmpNew.TarjetaCreditoMontoDtoFactura = fmp.TarjetaCreditoMontoDtoFactura;
                        fmpNew.TarjetaCreditoMontoDtoEstadoCta = fmp.TarjetaCreditoMontoDtoEstadoCta;
                        fmpNew.TarjetaCreditoDevIVATexto = fmp.TarjetaCreditoDevIVATexto;
                        fmpNew.TarjetaCreditoMontoReintegroImp = fmp.TarjetaCreditoMontoReintegroImp;
                        fmpNew.TarjetaCreditoTextoReintegroImp = fmp.TarjetaCreditoTextoReintegroImp;
                        fmpNew.TarjetaCreditoTipoCuenta = fmp.TarjetaCreditoTipoCuenta;

                        break;
                    case TipoMPago.Fidelizacion:
                        fmpNew.Descripcion = fmp.Descripcion + " | " + Messages.AnulacionFactura_MedioPago_DescripcionPrefijo;
                        fmpNew.TarjetaFidIDFidelizacionCliente = fmp.TarjetaFidIDFidelizacionCliente;
                        break;
                    case TipoMPago.Vale:
                        // The voucher's type and tax are loaded before the voucher is copied into
                        // ValeTemp.
                        fmp.LoadPropertiesIfNull(Context, x => x.Vale.TipoDocumento, x => x.Vale.ImpuestoIVA);
                        fmpNew.Descripcion = fmp.Descripcion + " | " + Messages.AnulacionFactura_MedioPago_DescripcionPrefijo;
                        fmpNew.IsValeViaConsulta = fmp.IsValeViaConsulta;
                        fmpNew.ValeIDDocumento = fmp.ValeIDDocumento;
                        fmpNew.ValeTemp = fmp.Vale;

                        //Actualiza el vale que paso a usada la factura.
                        Vale vale = Context.EmptyValeSet.Single(x => x.IDDocumento == fmp.ValeIDDocumento);
                        // The voucher that paid the original is released: clearing FechaUso and
                        // IDFacturaMedioPagoUso lets it be used again. The Single lookup above
                        // throws if that voucher record is missing.
                        vale.StartTracking();
                        vale.FechaUso = null;
                        vale.IDFacturaMedioPagoUso = null;
                        Context.ApplyChanges(vale);
                        break;
                }

                newFactura.MediosPago.Add(fmpNew);
            }

            //storedFacturaTerminos
            List<FacturaTerminoPago> terminos = Context.EmptyFacturaTerminoPagoSet.Where(x => x.IDFactura == facturaID.ID).ToList();
            // Payment terms are copied with the same amount, currency, rate and term, with the
            // reversal prefix appended to the description.
            foreach (FacturaTerminoPago t in terminos)
            {
                FacturaTerminoPago ftp = new FacturaTerminoPago
                {
                    Descripcion = t.Descripcion + " | " + Messages.AnulacionFactura_MedioPago_DescripcionPrefijo,
                    ValorCotizacion = t.ValorCotizacion,
                    IDTerminoPago = t.IDTerminoPago,
                    IDMoneda = t.IDMoneda,
                    Monto = t.Monto,
                };
                newFactura.TerminosPago.Add(ftp);
            }

            // Only manual contra types take the caller's series and number. Otherwise those two
            // arguments go unused.
            if (NewTipoDocumentoPadre.Manual)
            {
                newFactura.SerieInterna = serieDocumentoExtorno;
                newFactura.NumeroInterno = numeroDocumentomExtorno;
            }
            // The depot comes from the first stock movement of the original. With no movement,
            // FirstOrDefault gives 0 and that ID is passed on.
            long IDDeposito = (from x in Context.EmptyMovimientoStockSet where x.IDDocumento == factura.IDDocumento select x.Ubicacion.IDDeposito).FirstOrDefault();

            #region menores diferencias
            #region CreateFactura
            LogHelper.LogFacturacionMessage("Iniciando CreateFactura");
            // The assembled document goes through CreateFactura with that depot. The other
            // arguments are fixed nulls, zeros and flags.
            CreateFactura(newFactura, null, null, decimal.Zero, decimal.Zero, true, new EntityID<Deposito>(IDDeposito), null, false);
            #endregion

            // Only a fully unpaid original is settled here. A total of 500 with 500 pending
            // qualifies, while 300 pending after a payment of 200 skips this block and leaves both
            // balances as they are.
            if (factura.ImportePendiente == factura.TotalFinalIVAIncl)
            {
                //Actualiza los importePago de los vencimientos.
                var uvencimientos = Context.EmptyFacturaVencimientoSet.Where(x => x.IDFactura == facturaID.ID).ToList();
                // The original's due dates are marked paid in full on the new document's date.
                foreach (var uv in uvencimientos)
                {
                    uv.StartTracking();
                    uv.MontoPago = uv.Monto;
                    uv.FechaSaldado = newFactura.FechaDocumento;
                    Context.ApplyChanges(uv);
                }
                // The new document's due dates, as they stand after CreateFactura, are settled the
                // same way, so each document offsets the other.
                foreach (var uv in newFactura.Vencimientos)
                {
                    uv.MontoPago = uv.Monto;
                    uv.FechaSaldado = newFactura.FechaDocumento;
                    Context.ApplyChanges(uv);
                }
                // Both pending amounts drop to zero.
                factura.ImportePendiente = 0;
                newFactura.ImportePendiente = 0;
            }

            // The new document graph is applied last, after CreateFactura and the due-date
            // changes. This method makes no save call.
            Context.ApplyChanges(newFactura);
            #endregion
           
            #endregion

            #endregion

            // The caller receives the new counter-document, not the reversed original.
            return newFactura;
        }       
        #endregion
    }
}
