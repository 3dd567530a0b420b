/*
 * Issues, at a point of sale, the documents that give back the company-absorbed part of card
 * promotions on earlier invoices, and links each returned payment to the document that settled it.
 * GenerarDocumentosDevolucionIVAPromo checks that the POS has an accumulation cash box with an
 * open session and reads the branch's configured document type, payment type, barcode and optional
 * seller. It then groups the pending payments by original invoice. For each group
 * CreateFacturaForDevolucionIVA builds the header; the caller adds one line per payment, computes
 * totals, adds a single balancing payment and saves it through CreateFactura. A preprinted series
 * and number for a manual type is carried by reference across all documents of one call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MileLio.Entities;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Common.BL;
using MileLio.Common.BL.ParamObjects;
using MileLio.Commons.Properties;
using MileLio.Commons.Interfaces;
using MileLio.Commons;

namespace MileLio.Branch.BL
{
    public partial class FacturacionMgr : BranchBLManager
    {
        /// <summary>
        /// Returns the generated documents, one per original invoice. If every entry is already
        /// returned, or zero in both amounts, the configuration checks still run and the result is
        /// an empty list.
        /// </summary>
        internal List<Factura> GenerarDocumentosDevolucionIVAPromo(List<ConsultaMediosPagoData> mediosPagoADevolver)
        {
            // Shared by reference with every CreateFacturaForDevolucionIVA call in this method, so
            // a manual document type reads its next preprinted number only once and later
            // documents continue from it.
            SerieNumero serieNumero = null;

            #region Precondiciones

            if (mediosPagoADevolver == null)
                throw new ArgumentNullException("mediosPago");

            // Sucursal is required because every parameter lookup and every created document uses
            // it.
            if (Sucursal == null)
                throw new ErrorDeProgramacionException("Solo se puede llamar a este metodo desde Sales.");

            #endregion

            //verifica que el pos tenga caja la cual acumular
            if (!Context.EmptyPOSSet.Where(x => x.IDPOS == Pos.ID).Select(x => x.IDCajaAcumula).FirstOrDefault().HasValue)
                throw new BusinessException(ExceptionsMsgs.AnulacionFactura_PosSinCaja, ExceptionType.Warning);

            //se fija si la caja correspondiente a la del pos esta abierta
            var ultimaApertura = new FacturacionCommonMgr(Context, CallerUser, Empresa, Sucursal).GetAperturaCajaActual(Pos);
            // Without an open cash session there is no arqueo to attach the new documents to,
            // since CreateFacturaForDevolucionIVA takes IDArqueoApertura from this value.
            if (ultimaApertura == null)
                throw new BusinessException(ExceptionsMsgs.AnulacionFactura_CajaCerrada, ExceptionType.Warning);

            //Solo crea Factura/NC si hay alguna tarjeta con devolución de IVA promo
            var facturacionCommonMgr = new FacturacionCommonMgr(Context, CallerUser, Empresa, Sucursal);
            // Keeps only payments not yet returned whose company absorption or statement discount
            // is non-zero. The lines below price only the absorption, so an entry kept solely for
            // its discount gives a line priced 0.
            mediosPagoADevolver = mediosPagoADevolver.Where(x => x.TarjetaCreditoIvaPromoDevuelto == false && (x.MontoAbsorcionPromoEmpresa != 0 || x.MontoDescuentoEstadoCta != 0)).ToList();

            var monedas = mediosPagoADevolver.Select(x => x.IDMoneda).Distinct().ToList();

            var docs = new List<Factura>();

            var configCommonMgr = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal);
            var docCommonMgr = new DocumentoCommonMgr(Context, CallerUser, Empresa, Sucursal);

            // All five parameters are read for the current branch. Document type, payment type and
            // barcode are mandatory; the seller and the maximum amount may be absent.
            var tipDocContraDoc = configCommonMgr.GetValorParametro(Sucursal, MileLio.Commons.Properties.ParametrosCodes.DEV_PROMO_TARJETA_TIPO_DOC, true);
            var medioPagoContraDoc = configCommonMgr.GetValorParametro(Sucursal, MileLio.Commons.Properties.ParametrosCodes.DEV_PROMO_TARJETA_MEDIO_PAGO, true);
            var codBarrasDev = configCommonMgr.GetValorParametro(Sucursal, MileLio.Commons.Properties.ParametrosCodes.DEV_PROMO_TARJETA_CODBARRAS, true);
            var vendedor = configCommonMgr.GetValorParametro(Sucursal, MileLio.Commons.Properties.ParametrosCodes.DEV_PROMO_TARJETA_VENDEDOR, true);
            var importeMaxFactura = configCommonMgr.GetValorParametro(Sucursal, MileLio.Commons.Properties.ParametrosCodes.DEV_PROMO_TARJETA_IMPORTE_MAXIMO_FACTURA, true);

            // The barcode is checked with IsNullOrWhiteSpace, so a blank value counts as not
            // configured.
            if (tipDocContraDoc == null || !tipDocContraDoc.GetIDEntidad().HasValue || medioPagoContraDoc == null || !medioPagoContraDoc.GetIDEntidad().HasValue
                || codBarrasDev == null || string.IsNullOrWhiteSpace(codBarrasDev.GetString()))
                throw new BusinessException(string.Format(ExceptionsMsgs.DevPromoTarjeta_NotConfigured, Sucursal.Nombre), ExceptionType.Warning);

            var idTipoContraDoc = tipDocContraDoc.GetIDEntidad().Value;
            // First throws if the configured type ID has no row. Its counter-document type is kept
            // for invoices whose net absorption is negative.
            var tipoDocumentoContraDoc = Context.TipoDocumentoSet.Where(x => x.IDTipoDocumento == idTipoContraDoc).First();
            var tipoContraDoc = tipoDocumentoContraDoc.TipoDocContraDoc;

            var productoMgr = new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal);
            var codBarras = new List<string>();
            codBarras.Add(codBarrasDev.GetString());
            // Looks up the single configured barcode; only the first SKU found is used for every
            // line of every document.
            var skuEmpresa = productoMgr.GetSKUsEmpresaByCodigoBarras(codBarras, null, null, null, false, false, false).FirstOrDefault();

            var idMedioPagoContraDoc = medioPagoContraDoc.GetIDEntidad().Value;
            var medioPago = Context.TipoMedioPagoSet.Where(x => x.IDTipoMedioPago == idMedioPagoContraDoc).First();
            // Null when no seller parameter exists, in which case CreateFacturaForDevolucionIVA
            // falls back to the calling user.
            long? idUsuarioVendedor = vendedor?.GetIDEntidad();

            // A missing, zero or negative maximum is normalised to -1.
            decimal maxImporte = (importeMaxFactura != null ? importeMaxFactura.GetDecimal() : -1);
            if (maxImporte <= 0)
                maxImporte = -1;

            // A configured seller that does not exist as a user raises an error instead of falling
            // back to the caller.
            if (idUsuarioVendedor.HasValue && !Context.EmptyUsuarioSet.Where(x => x.IDUsuario == idUsuarioVendedor).Any())
            {
                throw new EntityNotFoundException(typeof(Usuario), idUsuarioVendedor.Value);
            }

            if (skuEmpresa == null)
                throw new BusinessException(string.Format(ExceptionsMsgs.SKUNotFound_CodBarras, codBarrasDev.GetString()), ExceptionType.Warning);

            #region Facturas - Ticket - Mensajería

            // One document per original invoice: entries are grouped by IDDocumento, so three
            // payments of the same invoice become three lines on one document.
            var consultasPorDoc = mediosPagoADevolver.GroupBy(x => x.IDDocumento).ToList();

            //se crea un diccionario que tiene clave = Factura generada y valor = idsFacturaMedioPago que se devolvieron
            var devFacturasANCs = new Dictionary<Factura, List<long>>();
            var facturasGeneradas = new List<Factura>();

            foreach (var facturaConsultas in consultasPorDoc)
            {
                var consultaMediosPago = facturaConsultas.FirstOrDefault();

                #region Factura original

                // Loads the client together with the invoice so its data can be copied to the new
                // header.
                var facturaOriginal = Context.EmptyFacturaSet.Include(x => x.Cliente).Where(x => x.IDDocumento == consultaMediosPago.IDDocumento).FirstOrDefault();
                var cliente = facturaOriginal.Cliente;

                #endregion

                var monedaCambio = consultaMediosPago.IDMoneda;
                // The rate uses the first entry's currency at the current time. When no rate is
                // found, the payment below records a rate of 1.
                var cotizacionMoneda = facturacionCommonMgr.GetCotizacionMoneda(Sucursal.GetEntityID(), new EntityID<Moneda>(monedaCambio), DateTime.Now);

                #region Creo la NCA/Factura

                // Example: absorptions 15 and 5 sum to 20, which is not negative, so the
                // configured type is used.
                var tipoDocFactura = facturaConsultas.Sum(x => x.MontoAbsorcionPromoEmpresa) < 0 ? tipoContraDoc : tipoDocumentoContraDoc;
                // nombreTarjeta is passed empty, so the observations text is formatted with an
                // empty card name. The original's ID, series and number are stored as the
                // referenced document.
                var facturaContraDoc = CreateFacturaForDevolucionIVA(ultimaApertura, cliente, facturaOriginal.EmpresaCliente, facturaOriginal.NumRegImpositivo,
                                                                     facturaOriginal.ClienteDireccion,
                                                                     string.Empty, monedaCambio, tipoDocFactura, idUsuarioVendedor, ref serieNumero, docCommonMgr, facturaOriginal.IDDocumento,
                                                                     facturaOriginal.SerieInterna, facturaOriginal.NumeroInterno);
                // Each new document starts with an empty list of payment IDs. The line loop fills
                // it, and after the loop it is used to link the original payments back.
                devFacturasANCs.Add(facturaContraDoc, new List<long>());
                FacturaLinea lineaFactura = null;
                facturasGeneradas.Add(facturaContraDoc);

                // Each original invoice yields one document. It uses the configured type, or its
                // counter-document type only when the summed company
                // absorption is negative. Example: -30 and +10 sum to -20, so the counter-document
                // type is used.
                if (facturaConsultas.Sum(x => x.MontoAbsorcionPromoEmpresa) < 0)
                {
                    facturaContraDoc.IDTipoDocumento = tipoContraDoc.IDTipoDocumento;
                    facturaContraDoc.TipoDocumento = tipoContraDoc;
                }

                #endregion

                #region Líneas de la factura

                foreach (var consultaMediosPago1 in facturaConsultas)
                {
                    // With absorptions -30 and +10 (sum -20), the -30 line gets quantity 1 at
                    // price 30 and the +10 line gets quantity -1 at price 10, netting 20. An
                    // absorption of zero counts as non-negative here.
                    lineaFactura = new FacturaLinea
                    {
                        // A payment whose absorption has the other sign than the document's sum
                        // takes one unit back, so the lines net to that sum.
                        Cantidad = (consultaMediosPago1.MontoAbsorcionPromoEmpresa < 0) == (facturaConsultas.Sum(x => x.MontoAbsorcionPromoEmpresa) < 0) ? 1 : -1,
                        Comentario = null,
                        IDSKUEmpresa = skuEmpresa.ID,
                        IDUnidadVenta = skuEmpresa.UnidadVentas.ID,
                        Impuesto = (decimal)skuEmpresa.ProductoEmpresa.Impuesto.Tasa,
                        IDImpuestoIVA = skuEmpresa.ProductoEmpresa.IDImpuesto,
                        PrecioManual = false,
                        PrecioUnitarioImpuestoInc = Math.Abs(consultaMediosPago1.MontoAbsorcionPromoEmpresa.GetValueOrDefault()),
                        TextoLinea = string.Format(Messages.DevTarjetaCreditoPromo_TextoLinea, consultaMediosPago1.PromocionFinanciera),
                        PrecioUnitarioLista = Math.Abs(consultaMediosPago1.MontoAbsorcionPromoEmpresa.GetValueOrDefault()),
                        CostoSKU = null,
                        TotalLinea = Math.Abs(consultaMediosPago1.MontoAbsorcionPromoEmpresa.GetValueOrDefault()),
                        StockActual = 0.0
                    };

                    facturaContraDoc.Lineas.Add(lineaFactura);

                    // Records which original payment this line returns, for the linking step after
                    // the loop.
                    devFacturasANCs[facturaContraDoc].Add(consultaMediosPago1.IDFacturaMedioPago);
                }

                #endregion
                // Totals must be computed before the payment is added, because its amount is
                // TotalFinalIVAIncl.
                facturacionCommonMgr.CalculateFacturaTotals(facturaContraDoc, true);

                #region Medios de pago

                // A single payment of the configured type covers the whole total, in the
                // document's currency, at the purchase rate.
                facturaContraDoc.MediosPago.Add(new FacturaMedioPago
                {
                    ValorCotizacion = (cotizacionMoneda != null ? cotizacionMoneda.Compra : 1),
                    IDMoneda = monedaCambio,
                    Monto = facturaContraDoc.TotalFinalIVAIncl,
                    IDTipoMedioPago = medioPago.ID,
                    TipoMedioPago = medioPago
                });

                #endregion

                // Persists each document inside the loop, before its original payments are linked
                // below.
                CreateFactura(facturaContraDoc, null, null, 0, 0, false, null, null, false);
            }

            #region agrego el id del doc. que se genero al medio de pago efectivo de cada factura
            // Sets DocDevolucionIVAPromo on each original payment to the document generated for
            // its invoice.
            foreach (var docMedioPago in devFacturasANCs)
            {
                var idsMediosPagoDevueltos = docMedioPago.Value;
                var mediosPagoAFacturaDevuelta = Context.EmptyFacturaMedioPagoSet.Where(x => idsMediosPagoDevueltos.Contains(x.IDFacturaMediopago)).ToList();

                foreach (var mp in mediosPagoAFacturaDevuelta)
                {
                    // Tracking is started before the change so that ApplyChanges records the new
                    // reference as a modification.
                    mp.StartTracking();
                    mp.DocDevolucionIVAPromo = docMedioPago.Key;
                    Context.ApplyChanges(mp);
                }
            }
            #endregion

            #endregion
            return facturasGeneradas;
        }

        /// <summary>
        /// Builds an unsaved header dated today. The cashier is the caller, and the seller is the
        /// configured user or else the caller.
        /// </summary>
        private Factura CreateFacturaForDevolucionIVA(Tuple<EntityID<ArqueoCaja>, DateTime> ultimaApertura, Cliente clienteContraDoc, string clienteEmpresa, string numeroRegistroImpositivoCliente, string direccionCliente, string nombreTarjeta,
                                                      long moneda, TipoDocumento tipoContraDoc, long? idUsuarioVendedor, ref MileLio.Common.BL.ParamObjects.SerieNumero serieNumeroManual, DocumentoCommonMgr docCommonMgr,
                                                      long facturaAnular, string serieDocAnular, long numeroDocAnular)
        {
            // The tax registration number is left empty for a non-taxed document type; otherwise
            // the linked client's number takes precedence over the number passed in.
            var factura = new Factura
            {
                IDArqueoApertura = ultimaApertura.Item1.ID,
                IDCliente = clienteContraDoc?.ID,
                EmpresaCliente = clienteEmpresa,
                FechaDocumento = CommonFacade.FechaActual(),
                FechaVencimiento = CommonFacade.FechaActual(),
                IDCajero = CallerUser.ID,
                IDEmpresa = Empresa.IDEmpresa,
                IDImpuestoIVA = Empresa.IDImpuestoIVA,
                IDFacturaAnulacion = facturaAnular,
                SerieFacturaAnulacion = serieDocAnular,
                NumeroFacturaAnulacion = numeroDocAnular,
                IDListaPrecio = null,
                IDMoneda = moneda,
                IDPOS = Pos.ID,
                IDSucursal = Sucursal.ID,
                IDTipoDocumento = tipoContraDoc.ID,
                TipoDocumento = tipoContraDoc,
                IDVendedor = idUsuarioVendedor.HasValue ? idUsuarioVendedor.GetValueOrDefault() : CallerUser.ID,
                IngresoManual = false,
                Mensaje = null,
                Direccion = direccionCliente,
                NumRegImpositivo = tipoContraDoc.CondicionIVA == CondicionIVA.NoGravado
                                    ? null
                                    : (clienteContraDoc != null
                                        ? clienteContraDoc.NumeroRegistroImpositivo
                                        : numeroRegistroImpositivoCliente),
                Observaciones = string.Format(Messages.DevTarjetaCreditoPromo_Observaciones, nombreTarjeta),
                Suspendida = false,
                TipoFactura = TipoFactura.Contado
            };

            // Manual types take a preprinted series and number, fetched only when none is carried
            // yet. For non-roll printing the number is then advanced: if the fetch returns 100,
            // the first document gets 100 and the next one in the same call gets 101. Roll
            // printing keeps the same number for every document in the call.
            if (tipoContraDoc.Manual)
            {
                if (serieNumeroManual == null)
                    serieNumeroManual = docCommonMgr.GetSiguienteNumeroPreimpreso(tipoContraDoc.GetEntityID(), Pos.GetEntityID());
                if (serieNumeroManual != null)
                {
                    factura.SerieInterna = serieNumeroManual.Serie;
                    factura.NumeroInterno = serieNumeroManual.Numero;
                }
                if (!tipoContraDoc.ImpresionEnRollo) // Si no es rollo
                    serieNumeroManual.Numero++;
            }
            // Lines, totals and payments are added by the caller.
            return factura;
        }
    }
}
