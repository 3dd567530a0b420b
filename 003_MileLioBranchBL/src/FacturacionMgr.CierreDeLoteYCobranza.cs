/*
 * Handles the invoicing work of batch-close reports, temporary and suspended invoices, card
 * payment lookups, changes to how an invoice was paid, and saving purchase invoices. Reads go
 * through the shared Context entity sets. Writes are staged through StartTracking,
 * Context.ApplyChanges and Context.DeleteObject. Several methods depend on the current POS, its
 * accumulating cash box and the open cash session from GetAperturaCajaActual, and return null or
 * throw when that session is missing. Cash and stock movements come from
 * GenerateMovimientosDeCajaFactura and GenerateMovimientosStockFactura. When payments are
 * replaced, the old cash movements are reversed before the old lines are deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Reports.ListadosOperativos.Adapters;



namespace MileLio.Branch.BL
{
    /// <summary>
    /// Es el 'top-level manager' para toda la parte de Facturación de Mostrador y Venta Externa.
    /// <para>Hereda de <see cref="BranchBLManager"/></para>
    /// </summary>
    public partial class FacturacionMgr : BranchBLManager
    {
        #region CierreDeLoteTransData
        /// <summary>
        /// Builds one CierreDeLoteData per batch-close record from a delimited string. Records are
        /// separated by "!!" and their fields by "::". Field 5 holds per-issuer totals separated by
        /// "&amp;&amp;", and each total has "@@"-separated values. Records whose first field is the
        /// unparsed-data marker are skipped. Codes become display names through the two lookup
        /// tables below, and a code missing from a table makes the indexer throw
        /// KeyNotFoundException.
        /// </summary>
        private List<CierreDeLoteData> CreateCierreDeLoteDatasource(string data)
        {
            List<CierreDeLoteData> cierresTrans = new List<CierreDeLoteData>();

            // Maps the acquirer code in field 2 of a record to the name shown in the report.
            Dictionary<string, string> Adquirentes = new Dictionary<string, string>()
            {
                { "02" , "American Express" },
                { "78" , "Anda" },
                { "03" , "Cabal" },
                { "25" , "Creditel" },
                { "06" , "Créditos Directos" },
                { "04" , "Edenred" },
                { "08" , "First Data" },
                { "19" , "Mides" },
                { "05" , "OCA" },
                { "90" , "Passcard" },
                { "01" , "Visa" }
            };

            // Maps the issuer code, the fourth value of each total, to its display name. Both "8"
            // and "08" are listed because keys are matched as exact strings.
            Dictionary<string, string> TipoSistema = new Dictionary<string, string>()
            {
                { "02" , "Amex" },
                { "74" , "Anda" },
                { "05" , "Cabal" },
                { "06" , "Cabal BPS" },
                { "07" , "CABALDEBIT" },
                { "55" , "Creditel" },
                { "57" , "Creditel Prepaga" },
                { "58" , "Creditel BPS" },
                { "04" , "C. DIRECTOS" },
                { "10" , "Edenred" },
                { "52" , "Mastercard" },
                { "54" , "Mastercard prepaga" },
                { "70" , "Mastercard JCB" },
                { "8" , "Diners" },
                { "08" , "Diners" },
                { "15" , "Maestro" },
                { "16" , "Maestro BPS" },
                { "13" , "Lider" },
                { "14" , "Lider BPS" },
                { "86" , "Lider Sodexo" },
                { "19" , "Mides" },
                { "21" , "OCA Card" },
                { "35" , "OCA BPS" },
                { "75" , "Passcard" },
                { "24" , "VISA" },
                { "34" , "VISA Debito" },
                { "11" , "VISA DEBITO BPS PRESTACIONES" },
                { "44" , "VISA ALIMENTACIÓN" },
                { "---" , "---" }

            };


            // StringSplitOptions.None keeps empty pieces, so the number of records is the number
            // of "!!" separators plus one.
            string[] parsedCierre = data.Split(new string[] { "!!" }, StringSplitOptions.None);
            foreach (var item in parsedCierre)
            {
                string[] sinParsear = item.Split(new string[] { "::" }, StringSplitOptions.None);
                // Record layout after the split: 0 total amount, 1 POS id, 2 acquirer code, 3
                // batch, 4 timestamp, 5 per-issuer totals.
                if (sinParsear[0] != "GEOITDUNPARSEDDATA")
                {
                    var transData = new List<CierreDeLoteTransData>();

                    string[] transaustrans = sinParsear[5].Split(new string[] { "&&" }, StringSplitOptions.None);
                    foreach (var ts in transaustrans)
                    {
                        //TransData
                        string[] ttrans = ts.Split(new string[] { "@@" }, StringSplitOptions.None);
                        // A piece without "@@", such as the empty piece after a trailing "&&",
                        // splits into one element and is skipped.
                        if (ttrans.Length == 1) { continue; }
                        // Example: "1500@@90@@3@@24@@858" gives TotalAmount "$ 1500",
                        // TotalTaxRefoundAmount "$ 90", TransactionsCount "3" and the issuer name
                        // stored under "24". Any currency value other than "858" gets the "US$ "
                        // prefix instead.
                        var transaType = new CierreDeLoteTransData()
                        {
                            TotalAmount = ttrans[4] == "858" ? "$ " + ttrans[0] : "US$ " + ttrans[0],
                            TotalTaxRefoundAmount = ttrans[4] == "858" ? "$ " + ttrans[1] : "US$ " + ttrans[1],
                            TransactionsCount = ttrans[2],
                            Issuer = TipoSistema[ttrans[3]]

                        };
                        transData.Add(transaType);
                    }

                    // Header fields come from the current branch and company, and PrintDate is
                    // taken when the list is built. The timestamp must match yyyyMMddHHmmss
                    // exactly, or ParseExact throws FormatException. With a null provider, parsing
                    // and the ToString output use the current culture.
                    var cierreDeLoteData = new CierreDeLoteData()
                    {
                        BranchName = this.Sucursal.Nombre,
                        RUT = this.Empresa.NroRegImpositivo,
                        Direccion = this.Sucursal.Direccion.DireccionCorta,
                        PrintDate = DateTime.Now.ToShortDateString(),
                        TotalAmount = sinParsear[0],
                        PosId = sinParsear[1],
                        Aquirer = Adquirentes[sinParsear[2]],
                        Batch = sinParsear[3],
                        TransactionDate = DateTime.ParseExact(sinParsear[4], "yyyyMMddHHmmss", null).ToString(),
                        TransData = transData
                    };

                    cierresTrans.Add(cierreDeLoteData);
                }
            }

            return cierresTrans;
        }
        #endregion
        #region ActualizarFechaFacturaManual
        /// <summary>
        /// Changes the document date of an existing invoice and stages the change. Throws
        /// ArgumentNullException for a null id and EntityNotFoundException when no invoice has that
        /// id.
        /// </summary>
        internal void UpdateFechaFacturaManual(EntityID<Factura> facturaID, DateTime fechaDocumento)
        {
            if (facturaID == null) throw new ArgumentNullException("facturaID");

            var entity = Context.EmptyFacturaSet.Where(x => x.IDDocumento == facturaID.ID).FirstOrDefault();
            if (entity == null) throw new EntityNotFoundException(typeof(Factura), facturaID.ID);

            // Tracking is started before the date is assigned, so the assignment happens while the
            // entity is tracking changes.
            entity.StartTracking();
            entity.FechaDocumento = fechaDocumento;

            // The check runs on the new date and before ApplyChanges, so an exception from it
            // leaves the change unstaged.
            CheckFacturaManualSerieNumeroFecha(entity); //esto revisa si existe una factura manual con ese rango de fecha Serie y numero

            Context.ApplyChanges<Factura>(entity);
        }




        #endregion

        #region FacturasTemporales
        /// <summary>
        /// Devuelve si hay facturas temporales en la caja del pos
        /// </summary>
        /// <returns></returns>
        internal Boolean AreFacturasTemporalesEnCajaDelPos()
        {
            // Passes false, so temporary invoices from any POS in the current cash session count,
            // not only those of this POS.
            return this.UltimoIDFacturaTemp(false) != null;
        }

        /// <summary>
        /// Devuelve el ID de la ultima factura temporal en la caja del pos
        /// </summary>
        /// <returns>Nulo si no hay</returns>
        internal EntityID<Factura> UltimoIDFacturaTemp(Boolean soloDePosActual)
        {
            if (!Pos.IDCajaAcumula.HasValue)
                throw new ErrorDeProgramacionException("El POS que no utiliza CAJA");

            var apertura = this.GetAperturaCajaActual();
            if (apertura == null)
                return null; //si la caja esta cerrada

            var qry = Context.EmptyFacturaSet.Where(x => x.IDArqueoApertura == apertura.Item1.ID //solo de esta apertura
                && x.Suspendida == false //que no esten suspendidas
                && x.FechaImpresion == null //que no esten impresas
            );

            if (soloDePosActual) qry = qry.Where(x => x.IDPOS == Pos.ID);

            // FirstOrDefault on the projected id yields 0 when no row matches, and that 0 is
            // turned into null below.
            var out_idDoc = qry.OrderByDescending(x => x.FechaDocumento).Select(x => x.IDDocumento).FirstOrDefault();

            if (out_idDoc == 0)
                return null;

            return new EntityID<Factura>(out_idDoc);
        }

        /// <summary>
        /// Devuelve un listado con todas las facturas temporales
        /// </summary>
        /// <param name="soloDePosActual">Especifica si devolver solouna temporal del POS actual o de todo el caja</param>
        /// <returns></returns>
        internal List<Factura> GetFacturasTemporales(Boolean soloDePosActual)
        {
            var set = new List<Factura>();

            if (!Pos.IDCajaAcumula.HasValue) throw new ErrorDeProgramacionException("El POS que no utiliza CAJA");
            var apertura = this.GetAperturaCajaActual();
            if (apertura == null) return null;

            var qry = Context.EmptyFacturaSet.Where(x => x.POS.IDCajaAcumula == Pos.IDCajaAcumula &&
                                                    x.IDArqueoApertura == apertura.Item1.ID //solo de esta apertura
                                                    && !x.Formularios.Any() //esto es que no tengan un d informativo
                                                    && x.Suspendida == false); //que no esten suspendidas

            if (soloDePosActual) qry = qry.Where(x => x.IDPOS == Pos.ID);
            return qry.ToList();
        }


        #endregion

        #region STransact
        /// <summary>
        /// True when any payment line in this cash box belongs to a suspended invoice, has medio de
        /// pago type 4 and is not marked as externally authorised.
        /// </summary>
        internal Boolean AreFacturasSuspendidasTransact()
        {

            return Context.EmptyFacturaMedioPagoSet.Where(x => x.Factura.Suspendida &&
                         x.Factura.POS.IDCajaAcumula == Pos.IDCajaAcumula &&
                         x.TipoMedioPago.tMedioPago == 4 && //Tipo Medio de pago
                         x.TarjetaCreditoAutorizacionExterna == false //Que se transacte
                                                               ).Any();
        }



        /// <summary>
        /// Devuelve un listado de solo 1 medio de pago
        /// </summary>
        /// <param name="docTransact"></param>
        /// <returns></returns>
        internal List<FacturaMedioPago> SearchMedioPagoTC(string docTransact)
        {
            var compare1 = docTransact.ToUpper().PadLeft(4, '0');
            var compare2 = docTransact.ToUpper().PadLeft(6, '0');


            if (docTransact.IsNullOrWhiteSpace()) throw new ArgumentNullException("docTransact");

            // The Include calls load, in the same query, the invoice with its client, POS, branch
            // address and company, plus the payment type, currency, bank and card plan with its
            // card. Callers can then read these without further loads.
            return Context.EmptyFacturaMedioPagoSet.Include(x => x.Factura.Cliente)
                                               .Include(x => x.Factura.POS)
                                               .Include(x => x.Factura.Sucursal.Direccion)
                                               .Include(x => x.Factura.Sucursal.Empresa)
                                               .Include(x => x.TipoMedioPago)
                                               .Include(x => x.Moneda)
                                               .Include(x => x.TarjetaCreditoBanco)
                                               .Include(x => x.TarjetaCreditoPlanPagos.TarjetaCredito)
                                               .Where(x => (x.TarjetaCreditoDocTransact.ToUpper() == docTransact.ToUpper() || x.TarjetaCreditoNroTicket.ToUpper() == docTransact.ToUpper() || x.TarjetaCreditoNroTicket.ToUpper() == compare1 || x.TarjetaCreditoNroTicket.ToUpper() == compare2) &&
                                                           x.Factura.IDSucursalFactura == this.Sucursal.IDSucursal).ToList();
        }


        /// <summary>
        /// Se usa en Ventas y en Anulaciones
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        internal FacturaMedioPago GetMedioPagoTarjetaCredito(EntityID<FacturaMedioPago> id)
        {
            var result = Context.EmptyFacturaMedioPagoSet.Include(x => x.Factura.Cliente)
                                               .Include(x => x.Factura.POS)
                                               .Include(x => x.Factura.Sucursal.Direccion)
                                               .Include(x => x.Factura.Sucursal.Empresa)
                                               .Include(x => x.TipoMedioPago)
                                               .Include(x => x.Moneda)
                                               .Include(x => x.TarjetaCreditoBanco)
                                               .Include(x => x.TarjetaCreditoPlanPagos.TarjetaCredito)
                                               .Where(x => x.IDFacturaMediopago == id.ID)
                                               .FirstOrDefault();
            result.TarjetaCreditoNroDGI = result.Factura.SerieYNroInterno;
            return result;
        }
        #endregion

        #region Tarjeta Fidelidad
        /// <summary>
        /// Returns the client's first loyalty record, or null when the client is null or has none.
        /// </summary>
        internal FidelizacionCliente GetTarjetaFidelizacion(ClienteRetail cliente)
        {
            if (cliente != null)
            {
                return cliente.Fidelizaciones.FirstOrDefault();
            }
            return null;

        }
        #endregion

        #region Monedas HabilitadasSucursal
        /// <summary>
        /// Takes the currencies from the company's payment types, not the branch's, after
        /// FilterEmpresaAndBorrados. Duplicates are removed and the list is sorted by name.
        /// </summary>
        internal List<Moneda> GetMonedasHabilitadasSucursal()
        {
            return Context.EmptyTipoMedioPagoEmpresaSet.FilterEmpresaAndBorrados(this.Empresa).Select(x => x.Moneda).Distinct().OrderBy(x => x.Nombre).ToList();
        }
        #endregion

        #region ModificarCobranza
        /// <summary>
        /// Replaces all payment lines of an invoice with copies of the given ones. The steps run in
        /// order: build the new lines, reverse the cash movements tied to the old lines, delete the
        /// old lines with their own-cheque records, attach the new lines with new cheque records,
        /// and regenerate cash movements unless the invoice is suspended. First() throws
        /// InvalidOperationException when no invoice has the id.
        /// </summary>
        internal void ModificarCobranza(EntityID<Factura> facturaID, List<FacturaMedioPago> LstFmp)
        {


            var query = Context.EmptyFacturaSet.Include(x => x.MediosPago).Include(x => x.TipoDocumento).Include(x => x.MovimientosCaja);
            var fact = query.Include(x => x.MediosPago[0].TipoMedioPago).Where(x => x.IDDocumento == facturaID.ID).First();

            // Only invoices whose stored payments share one currency can be modified. The check
            // looks at the existing payments, not at LstFmp.
            if (fact.MediosPago.Select(x => x.IDMoneda).Distinct().Count() > 1)
                throw new BusinessException("!!! Solo es posible modificar cobranzas donde los pagos sean en la misma moneda", ExceptionType.Warning);

            var mp = fact.MediosPago.First();

            //Creo los nuevos
            var fmps = new List<FacturaMedioPago>();
            foreach (var fmp in LstFmp)
            {
                // Each incoming line is cloned and given the payment type loaded from the context
                // by its id, with currency and exchange rate copied from the source line. First()
                // throws if that type id does not exist.
                var newFMP = fmp.Clone(false);
                newFMP.TipoMedioPago = Context.TipoMedioPagoSet.Where(x => x.IDTipoMedioPago == newFMP.IDTipoMedioPago).First();
                newFMP.IDMoneda = fmp.IDMoneda;
                newFMP.ValorCotizacion = fmp.ValorCotizacion;
                Context.ApplyChanges<FacturaMedioPago>(newFMP);
                fmps.Add(newFMP);
            }

            // Only movements tied to a payment line are reversed, and other movements of the
            // invoice are kept.
            var MovimientosCajaAntiguos = fact.MovimientosCaja.Where(x => x.IDFacturaMedioPago.HasValue).ToList();

            foreach (var mov in MovimientosCajaAntiguos)
            {
                // Each old movement is reversed with this reason text. Its link to the payment
                // line is then cleared, since that line is deleted below.
                ExtornarMovimientoCaja(mov.GetEntityID(), "Modificación de Cobranza", true);
                mov.IDFacturaMedioPago = null;
                mov.FacturaMedioPago = null;

            }

            //Archivo los otros
            var fmpss = fact.MediosPago.ToList();

            foreach (var mpOriginal in fmpss)
            {
                List<ChequeRecibido> cheques = new List<ChequeRecibido>();
                // For own cheques, the received-cheque records matching the number and bank are
                // gathered so they are deleted along with the payment line.
                if (mpOriginal.TipoMPago.Equals(TipoMPago.CHEQUE_PROPIO))
                    cheques = Context.ChequesRecibidosSet.Where(x => x.ChequeNumero == mpOriginal.ChequeNumero && x.ChequeIDBanco == mpOriginal.IDChequeBanco).ToList();

                // The line's links to the invoice and its movements are cleared, and the line is
                // removed from the invoice's collection, before DeleteObject.
                mpOriginal.Factura = null;
                mpOriginal.MovimientoCaja.Clear();

                fact.MediosPago.Remove(mpOriginal);

                Context.DeleteObject(mpOriginal);
                foreach (var c in cheques) { Context.DeleteObject(c); };
            }

            foreach (var fmp in fmps)
            {
                fact.MediosPago.Add(fmp);
                // Each new own-cheque payment gets a fresh ChequeRecibido built from its cheque
                // fields and attached to the line.
                if (fmp.TipoMPago.Equals(TipoMPago.CHEQUE_PROPIO))
                {
                    var chequeNuevo = new ChequeRecibido()
                    {
                        ChequeCodigoAutorizacion = fmp.ChequeCodigoAutorizacion,
                        ChequeFecha = fmp.ChequeFecha,
                        ChequeIDBanco = fmp.IDChequeBanco,
                        ChequeNumero = fmp.ChequeNumero,
                        ChequeSerie = fmp.ChequeSerie,
                        ChequeTitular = fmp.ChequeTitular
                    };

                    Context.ApplyChanges<ChequeRecibido>(chequeNuevo);

                    fmp.Cheque_Recibido = new TrackableCollection<ChequeRecibido>() { chequeNuevo };

                }
            }

            // A suspended invoice gets no new cash movements, although its old ones were still
            // reversed above.
            if (!fact.Suspendida)
                this.GenerateMovimientosDeCajaFactura(fact, fact.TipoDocumento, 0, 0);
        }
        #endregion

        #region FacturaCompra

        /// <summary>
        /// Stages a purchase invoice. It saves the supplier prices the invoice carries, ties it to
        /// the open cash session, sets Dato4, and generates cash and stock movements, using the
        /// branch sales deposit when no deposit is given. Throws ErrorDeProgramacionException when
        /// the cash box is closed, after tracking has started and prices have been saved.
        /// </summary>
        internal void GuardarFacturaCompra(FacturaCompra fCompra, TipoDocumento tipoDoc, Deposito deposito = null)
        {
            fCompra.StartTracking();
            this.GuardarPreciosProveedorDeFactura(fCompra);
            var apc = this.GetAperturaCajaActual();
            if (apc == null) throw new ErrorDeProgramacionException("La Caja está cerrada");

            fCompra.IDArqueoApertura = apc.Item1.ID;

            fCompra.Dato4 = "FACTURA_MANUAL";
            var deposStk = deposito == null ? Sucursal.DepositoVentas : deposito;

            this.GenerateMovimientosDeCajaFactura(fCompra, tipoDoc, 0, 0);
            this.GenerateMovimientosStockFactura(fCompra, tipoDoc, deposStk);
            // For each payment with a cheque bank, a matching received cheque gets the current
            // time as its deposit date and becomes the invoice's cheque collection. A matching
            // issued cheque is marked FACTURADO.
            foreach (var fcmp in fCompra.MediosPago.Where(x => x.ChequeIDBanco.HasValue).ToList())
            {
                //SI ES UN CHEQUE PROPIO ACTUALIZO EL TRACKABLE DE ChequeRecibido
                var cheque = Context.ChequesRecibidosSet.Where(x => x.ChequeIDBanco == fcmp.ChequeIDBanco && x.ChequeNumero == fcmp.ChequeNumero).FirstOrDefault();
                if (cheque != null)
                {
                    cheque.FechaDeposito = DateTime.Now;
                    // Each match replaces the collection with a new one holding only this cheque.
                    fCompra.Cheque_Recibido = new TrackableCollection<ChequeRecibido>() { cheque };
                }

                // The cheque number is converted to long so it can be compared with the
                // issued-cheque number. A non-numeric value makes Convert.ToInt64 throw
                // FormatException, and null converts to 0.
                var chequeNumero = Convert.ToInt64(fcmp.ChequeNumero);
                var cheque2 = Context.ChequeEmitidoSet.Where(x => x.IDBanco == fcmp.ChequeIDBanco && x.Numero == chequeNumero).FirstOrDefault();
                if (cheque2 != null)
                {
                    cheque2.Estado = EstadoChequeEmitido.FACTURADO;
                    Context.ApplyChanges<ChequeEmitido>(cheque2);
                }

            }
            Context.ApplyChanges<FacturaCompra>(fCompra);

        }

        #endregion



    }
}
