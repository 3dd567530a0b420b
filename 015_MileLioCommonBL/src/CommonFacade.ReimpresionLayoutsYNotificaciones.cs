/*
 * Reprints documents, hands out next document numbers, manages report layouts and moves
 * notifications between states, all as methods of CommonFacade. Almost every method opens its own
 * entity context with CreateNewContext. The GetSiguiente* methods instead take one from
 * GetContext(qHelper) and release it through DisposeIfNeeded. The work goes to a manager
 * (DocumentoCommonMgr, FacturacionCommonMgr, ConfiguracionCommonMgr, StockCommonMgr or
 * NotificacionesCommonMgr) built with the caller user, Empresa and Sucursal, and any exception is
 * rethrown through BLExceptionHandler.HandleException. ReimprimirDocumento is the longest path:
 * one transaction records the reprint, finds a printer mapping, loads print data for the document
 * type and sends it to a CFE, custom-printer or standard print path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Configuration;
using System.Data.Common;
using SystemConfig = System.Configuration.ConfigurationManager;

// Entidades
using Entidades = MileLio.Entities;
using Errores = MileLio.Commons.Exceptions;

using MileLio.Commons.Exceptions;
using System.Data.Objects;

using System.Reflection.Emit;
using MileLio.Commons.Utils;

using MileLio.Commons.Properties;
using MileLio.Commons.Interfaces;

using DevExpress.XtraReports.UI;

using MileLio.Entities;


using MileLio.Common.BL.Model;
using MileLio.Common.BL.Utils;
using MileLio.Common.Utils;
using static MileLio.Entities.NotificacionSelectionData;

namespace MileLio.Common.BL
{
    /// <summary>
    /// Clase Control de acceso a la funcionalidad relacionada con facturacion etc...
    /// Debe ser usada antes de todo para decimirle a la BL que clase(usuario,cuyo un entidad Cliente ya esta relacionada con el td) esta usando las funcionalidades
    /// </summary>
    ///
    public partial class CommonFacade
    {
        #region metodos

        /// <summary>
        /// Registers the reprint through docMgr and saves it, then branches on
        /// doc.TipoDocumento.Tipo to find the printer mapping and print. The returned selection
        /// data is set for invoice, Remito and ReciboDeDinero documents. For NotaDePedido and Vale
        /// the entity itself is printed, so the method returns null. mapeoImp is read only in the
        /// Remito case.
        /// </summary>
        public IDocumentoSelectionData ReimprimirDocumento(long idDocumento, long idMotivo, long idPos, string comentarios, MapeoImpresoraLocal mapeoImp = null)
        {
            // Stays null for any document type the switch below does not assign, including types
            // that match no case at all.
            IDocumentoSelectionData selectionData = null;

            try
            {
                using (MileLioEntities context = this.CreateNewContext())
                {
                    // BeginTransaction is called on context.Connection directly, so the connection
                    // must already be open; the later SaveChanges calls then run inside this one
                    // transaction.
                    if (context.Connection.State != ConnectionState.Open)
                        context.Connection.Open();

                    using (DbTransaction transaction = context.Connection.BeginTransaction())
                    {
                        var docMgr = new DocumentoCommonMgr(context, this.CallerUser, this.Empresa, this.Sucursal);

                        // The tuple's mapping may come back null; each case then looks one up by
                        // document type and POS.
                        var (doc, mapeoImpresora) = docMgr.ReimprimirDocumento(idDocumento, idMotivo, idPos, comentarios);

                        // The reprint record is saved before any printing, but it only becomes
                        // permanent at the commit below or in the CFE error path.
                        context.SaveChanges();// SI hay que guardar, cinadie olvidarlo!...
                        // doc's tracked changes are accepted after the save, so doc counts as
                        // saved before it is reused for printing.
                        doc.AcceptChanges();
                        bool showClientVencimientos = false;
                        switch (doc.TipoDocumento.Tipo)
                        {
                            case TipoDoc.Docento:
                                {
                                    // When docMgr supplied no mapping, one is looked up for this
                                    // document type and POS; if none exists, a BusinessException
                                    // naming the document type stops the reprint.
                                    if (mapeoImpresora == null)
                                        mapeoImpresora = new ConfiguracionCommonMgr(context, CallerUser, Empresa, Sucursal).FindMapeoImpresoraLocal(new EntityID<TipoDocumento>(doc.TipoDocumento.ID), new EntityID<POS>(idPos));
                                    if (mapeoImpresora == null)
                                        throw new Errores.BusinessException(StringUtils.FormatString(Commons.Properties.Messages.BadPrinterConfiguration_MapeoNotFound, doc.TipoDocumento.Nombre), ExceptionType.Normal);

                                    // The invoice selection data is loaded once; all three print
                                    // paths below (CFE, custom printer, standard) read it.
                                    selectionData = new FacturacionCommonMgr(context, this.CallerUser, this.Empresa, this.Sucursal).GetFactura(new EntityID<Factura>(doc.ID));

                                    // The client's pending invoices are fetched only for a credit
                                    // invoice with a client. If that call fails, the reprint goes
                                    // on with a null list and an extra line in Mensaje.
                                    if (showClientVencimientos && (selectionData as FacturaSelectionData).IDCliente.HasValue && !(selectionData as FacturaSelectionData).EsContado)
                                    {
                                        try
                                        {
                                            (selectionData as FacturaSelectionData).FacturasClientePendientesPago = this.GetVencimientosFromCliente((selectionData as FacturaSelectionData).IDCliente.Value);
                                        }
                                        catch
                                        {
                                            (selectionData as FacturaSelectionData).FacturasClientePendientesPago = null;
                                            (selectionData as FacturaSelectionData).Mensaje += Environment.NewLine + "*** No se pudo obtener los vencimientos ***";
                                        }
                                    }

                                    if (doc.TipoDocumento.EsCFE) // Reimprimir CFE
                                    {
                                        // A CFE without any stored form is sent through
                                        // PrintFacturaPrivate, which signs it and prints it for
                                        // real (its realPrint default); it has no PDF generator. A
                                        // CFE that already has a stored form is printed locally
                                        // from the data already held.
                                        if (!doc.Formularios.Any()) // Ningún CFE resguardo
                                        {
                                            // Only a FE_WebService_Error_Rta exception commits the
                                            // transaction before rethrowing, which keeps the work
                                            // saved so far. Any other BusinessException is
                                            // rethrown without a commit, and the transaction is
                                            // rolled back when the using block disposes it.
                                            try
                                            {
                                                // The last argument is the pending-invoice list,
                                                // which is still null unless the block above loaded
                                                // it.
                                                this.PrintFacturaPrivate(context, doc.ID, doc.POS.GetEntityID(), false, (selectionData as FacturaSelectionData).FacturasClientePendientesPago);
                                            }
                                            catch (BusinessException be)
                                            {
                                                if (be.ExceptionType == ExceptionType.FE_WebService_Error_Rta) //SERIE AGOTADA
                                                {
                                                    transaction.Commit();//Commit numeraror updated
                                                }
                                                throw; //SE RE-THROW EXCEPCION BASE DE NEGOCIOS ORIGINAL
                                            }
                                        }
                                        else // Tiene CFE resguardo - Reimpresión local
                                            docMgr.RealPrintDocument(selectionData, doc.TipoDocumento, mapeoImpresora);

                                    }
                                    else if (mapeoImpresora.IsImpresionCustomizada)
                                    {
                                        // The custom implementation is resolved from the mapping's
                                        // ImplImprimible value; a null result becomes a
                                        // BusinessException that quotes that value.
                                        var imprimible = this.GetImprimible(mapeoImpresora.ImplImprimible.Value);
                                        if (imprimible == null)
                                            throw new Errores.BusinessException(StringUtils.FormatString(Messages.ImpresionDocumento_Customizada_DLLImplNotFound, mapeoImpresora.ImplImprimible.Value), ExceptionType.Normal);

                                        // Printers that hand back the invoice number go through
                                        // the number reconciliation below; all others print
                                        // through RealPrintDocument like a standard mapping.
                                        if (imprimible.PrintFacturaRetornaNroFactura)
                                        {
                                            // First throws when no POS row has idPos.
                                            var pos = context.EmptyPOSSet.Where(x => x.IDPOS == idPos).First();

                                            RetornoPrintFactura retorno = null;

                                            // If GetStatus reports false, nothing is printed and
                                            // no number is stored, yet the SaveChanges and commit
                                            // further down still run, so the method returns
                                            // normally.
                                            var imprimibleOK = imprimible.GetStatus(mapeoImpresora.GetParamsImpresora());
                                            if (imprimibleOK)
                                            {
                                                // This flag chooses between two branches. When true,
                                                // the printer's last number is compared with the
                                                // local counter. When false, the next form number is
                                                // voided before printing.
                                                var thereArePreviousPendingDocumentToPrint = imprimible.LastDocumentPrintedOK(mapeoImpresora.GetParamsImpresora());

                                                // The POS fiscal number is required before the
                                                // printer is queried for its last document.
                                                if (pos.NumeroFiscal == null) { throw new BusinessException(ExceptionsMsgs.ImpresionFiscal_NumeroFiscalPosNull, ExceptionType.Warning); }
                                                // The printer's last document is queried by the
                                                // document type's CondicionIVA and return flag
                                                // (EsDevolucion), for this POS's fiscal number.
                                                var retornoUltimaFacturaImpresa = imprimible.GetLastPrintedDocument(doc.TipoDocumento.CondicionIVA, doc.TipoDocumento.EsDevolucion, (long)pos.NumeroFiscal.Value, mapeoImpresora.GetParamsImpresora());
                                                // proxNro is the UltimoNumeroImpreso of the
                                                // numerator tied to the mapping's virtual printer.
                                                // First throws if no such row exists, and .Value
                                                // throws if the number is null.
                                                var proxNro = context.EmptyFormularioNumeradorSet.Where(x => x.IDImpresora == mapeoImpresora.IDImpresoraVirtual).Select(x => x.UltimoNumeroImpreso).First().Value;

                                                // Control Secuencia
                                                if (thereArePreviousPendingDocumentToPrint)
                                                {
                                                    // Example: the printer reports 120 while the local
                                                    // counter holds 119. The printer's last document
                                                    // becomes retorno, no new print is sent, and 120 is
                                                    // stored below. If both are 120, retorno stays null
                                                    // and the invoice is printed.
                                                    if (retornoUltimaFacturaImpresa.NumeroLong != proxNro) // Revisamos que el numerador local coincidicera con el último retorno de factura
                                                    {
                                                        retorno = retornoUltimaFacturaImpresa;
                                                    }
                                                }

                                                if (retorno == null)
                                                {
                                                    // With the flag false and a fiscal document type,
                                                    // the form after the local counter is voided. For
                                                    // example, proxNro 119 voids 120 through 120, using
                                                    // the first reprint motive found and the printer's
                                                    // series. Any failure is logged and mailed to
                                                    // support, and printing goes on.
                                                    if (!thereArePreviousPendingDocumentToPrint)
                                                    {
                                                        // Anular el formulario 
                                                        try
                                                        {
                                                            if (doc.TipoDocumento.Fiscal)
                                                            {
                                                                var primerIDMotivoReimpFiscalConfigurado = context.EmptyMotivoReimpresionDocumentoSet.Select(x => x.IDMotivoReimpDoc).FirstOrDefault();

                                                                docMgr.AnularFormulario(
                                                                    DateTime.Now,
                                                                    retornoUltimaFacturaImpresa.Serie,
                                                                    proxNro + 1,
                                                                    proxNro + 1,
                                                                    new EntityID<MotivoReimpresionDocumento>(primerIDMotivoReimpFiscalConfigurado),
                                                                    new EntityID<FormularioNumerador>(mapeoImpresora.IDImpresoraVirtual.Value),
                                                                    pos.GetEntityID(),
                                                                    "ANULACION AUTOMATICA",
                                                                    null,
                                                                    false,
                                                                    true // propagateFormularioContext
                                                                    );
                                                            }
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            // LogUnhandledException returns a pair; both parts
                                                            // go into the support mail, with a subject line
                                                            // naming the automatic void.
                                                            var mailPack = ex.LogUnhandledException(context: null);
                                                            MailUtils.SendMailToSupport(mailPack.Item1, "Anular Formulario Automatico\n" + mailPack.Item2 + " INFO MAIL");
                                                        }
                                                    }

                                                    // Footer lines come from configuration. The
                                                    // printer's return gives the series and number it
                                                    // assigned, which PreparePrintDocument then stores.
                                                    var footerLines = new ConfiguracionCommonMgr(context, this.CallerUser, this.Empresa, this.Sucursal).GetFacturaFooterLines();
                                                    // The fiscal number is checked again right before
                                                    // printing, with the same warning.
                                                    if (pos.NumeroFiscal == null) { throw new BusinessException(ExceptionsMsgs.ImpresionFiscal_NumeroFiscalPosNull, ExceptionType.Warning); }
                                                    retorno = imprimible.PrintFactura(
                                                            selectionData as IFactura,
                                                            0,// paperSource, //<!--Default bandeja impresora facturas, 2 es para el cheque-->
                                                            "",// footer, //<!--Pie de página de la factura, si hay texto se imprime, en caso contrario no-->
                                                            footerLines, // lineaspie,
                                                            (long)pos.NumeroFiscal.Value, //Valor de cada pos o 0 para todas las impresoras
                                                            mapeoImpresora.GetParamsImpresora()
                                                            );
                                                }

                                                // The number comes from the printer's return
                                                // (retorno), so the local sequence must not advance:
                                                // given a series and number, PreparePrintDocument
                                                // stores them on the document (PrepareForPrint then
                                                // takes no next number) and sets the form numerator
                                                // to them. doNotUpdateNumerador stays false, as true
                                                // would drop the printer's number. retorno is null
                                                // here only if PrintFactura returned null.
                                                mapeoImpresora = docMgr.PreparePrintDocument(doc.GetEntityID(), doc.GetReferenceEntityID(e => e.TipoDocumento), new EntityID<POS>(idPos), doc.CantLineas, null, retorno.Serie, retorno.NumeroLong);
                                            }

                                            // Saves what PreparePrintDocument changed on the
                                            // document and numerator, still inside the transaction
                                            // that is committed at the end.
                                            context.SaveChanges();
                                        }
                                        else
                                            docMgr.RealPrintDocument(selectionData, doc.TipoDocumento, mapeoImpresora);
                                    }
                                    else
                                        docMgr.RealPrintDocument(selectionData, doc.TipoDocumento, mapeoImpresora);
                                    break;
                                }
                            case TipoDoc.NotaDePedido:
                                {
                                    // Same mapping lookup and missing-mapping error as the invoice
                                    // case.
                                    if (mapeoImpresora == null)
                                        mapeoImpresora = new ConfiguracionCommonMgr(context, CallerUser, Empresa, Sucursal).FindMapeoImpresoraLocal(new EntityID<TipoDocumento>(doc.TipoDocumento.ID), new EntityID<POS>(idPos));
                                    if (mapeoImpresora == null)
                                        throw new Errores.BusinessException(StringUtils.FormatString(Commons.Properties.Messages.BadPrinterConfiguration_MapeoNotFound, doc.TipoDocumento.Nombre), ExceptionType.Normal);

                                    //Cargar el pedido del cual puedo sacar los datos del pedido y demas cosas para la impresion 
                                    context.Refresh(System.Data.Objects.RefreshMode.StoreWins, doc);

                                    // The refresh above overwrites doc's in-memory values with the
                                    // database row (StoreWins) before the print properties are
                                    // loaded onto it.
                                    this.LoadDocumentoPropertiesForImpresion<Pedido>(context, doc);

                                    var stockMgr = new StockCommonMgr(context, CallerUser, Empresa, Sucursal);
                                    // Stock figures are loaded into the order's SKU lines for the
                                    // origin branch (IDSucursalOrigen), so the printed order shows
                                    // them.
                                    stockMgr.LoadStockIntoLineasPedido((doc as Pedido).SKUs, (doc as Pedido).IDSucursalOrigen);

                                    // When an origin branch exists but the order has no logo, the
                                    // report image is taken from the facade's own Sucursal, not
                                    // from the origin branch.
                                    if ((doc as Pedido).SucursalOrigen != null && (doc as Pedido).LogoSucursal == null)
                                        (doc as Pedido).LogoSucursal = context.SucursalSet.Where(x => x.IDSucursal == this.Sucursal.IDSucursal).Select(x => x.ImagenReportes.Img).FirstOrDefault();

                                    // This overload receives the Pedido entity, not selection
                                    // data, so selectionData stays null for this case.
                                    docMgr.RealPrintDocument(doc, mapeoImpresora);
                                    break;
                                }
                            case TipoDoc.Remito:
                                // A caller-supplied mapping overrides any mapping docMgr returned;
                                // the lookup below runs only when both are null.
                                if (mapeoImp != null)
                                    mapeoImpresora = mapeoImp;
                                if (mapeoImpresora == null)
                                    mapeoImpresora = new ConfiguracionCommonMgr(context, CallerUser, Empresa, Sucursal).FindMapeoImpresoraLocal(new EntityID<TipoDocumento>(doc.TipoDocumento.ID), new EntityID<POS>(idPos));
                                if (mapeoImpresora == null)
                                    throw new Errores.BusinessException(StringUtils.FormatString(Commons.Properties.Messages.BadPrinterConfiguration_MapeoNotFound, doc.TipoDocumento.Nombre), ExceptionType.Normal);

                                // A separate DocumentoCommonMgr on the same context loads the
                                // delivery note by the document ID.
                                var remito = new DocumentoCommonMgr(context, this.CallerUser, this.Empresa, this.Sucursal).GetRemitoByID(new EntityID<Remito>(doc.ID)).FirstOrDefault();

                                // A null or zero-length logo is filled from the origin branch's
                                // report image; FirstOrDefault leaves it null when the branch has
                                // none.
                                if (remito.LogoSucursal == null || remito.LogoSucursal.Length == 0)
                                {
                                    remito.LogoSucursal = context.EmptySucursalSet.Where(x => x.IDSucursal == remito.IDSucursalOrigen).Select(x => x.ImagenReportes.Img).FirstOrDefault();
                                }

                                // The delivery note becomes the result and is what gets printed.
                                selectionData = remito;
                                docMgr.RealPrintDocument(selectionData, doc.TipoDocumento, mapeoImpresora);
                                break;
                            case TipoDoc.Vale:
                                // Same mapping lookup and missing-mapping error as the other
                                // cases.
                                if (mapeoImpresora == null)
                                    mapeoImpresora = new ConfiguracionCommonMgr(context, CallerUser, Empresa, Sucursal).FindMapeoImpresoraLocal(new EntityID<TipoDocumento>(doc.TipoDocumento.ID), new EntityID<POS>(idPos));
                                if (mapeoImpresora == null)
                                    throw new Errores.BusinessException(StringUtils.FormatString(Commons.Properties.Messages.BadPrinterConfiguration_MapeoNotFound, doc.TipoDocumento.Nombre), ExceptionType.Normal);
                                // As with orders, the entity is refreshed from the store with
                                // StoreWins and then printed itself, so selectionData stays null.
                                context.Refresh(System.Data.Objects.RefreshMode.StoreWins, doc);

                                this.LoadDocumentoPropertiesForImpresion<Vale>(context, doc);

                                docMgr.RealPrintDocument(doc, mapeoImpresora);
                                break;
                            case TipoDoc.ReciboDeDinero:
                                if (mapeoImpresora == null)
                                    mapeoImpresora = new ConfiguracionCommonMgr(context, CallerUser, Empresa, Sucursal).FindMapeoImpresoraLocal(new EntityID<TipoDocumento>(doc.TipoDocumento.ID), new EntityID<POS>(idPos));
                                if (mapeoImpresora == null)
                                    throw new Errores.BusinessException(StringUtils.FormatString(Commons.Properties.Messages.BadPrinterConfiguration_MapeoNotFound, doc.TipoDocumento.Nombre), ExceptionType.Normal);

                                // Passed to GetReciboForPrint as null, so no pending-payment list
                                // is supplied for the receipt.
                                List<PagoFacturaSelectionData> pendientesPago = null;

                                var r = new FacturacionCommonMgr(context, this.CallerUser, this.Empresa, this.Sucursal).GetRecibosByFilter(new List<long> { doc.ID }, this.EsMultiEmpresa).First();

                                // The receipt's print data is built for doc.ID, honouring
                                // EsMultiEmpresa.
                                selectionData = new FacturacionCommonMgr(context, this.CallerUser, this.Empresa, this.Sucursal)
                                    .GetReciboForPrint(new EntityID<Recibo>(doc.ID), this.EsMultiEmpresa, pendientesPago);

                                docMgr.RealPrintDocument(selectionData, doc.TipoDocumento, mapeoImpresora);
                                break;
                        }

                        // One commit covers the reprint record and any number updates. It is
                        // reached for every document type that did not throw, including types with
                        // no case.
                        transaction.Commit();
                        return selectionData;
                    }
                }
            }
            catch (Exception ex)
            {
                // An uncommitted transaction is rolled back when disposed, so a failure anywhere
                // above undoes the reprint record, except where the CFE branch already committed.
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Reprints an invoice through DocumentoCommonMgr.ReimprimirFacturaOMS. There is no
        /// explicit transaction and no SaveChanges in this method. The mapping is resolved as in
        /// ReimprimirDocumento and the invoice data is returned after printing.
        /// </summary>
        public IDocumentoSelectionData PrintFacturaOMS(long idDocumento, long idPos)
        {
            try
            {
                using (MileLioEntities context = this.CreateNewContext())
                {
                    DocumentoCommonMgr bMgr = new DocumentoCommonMgr(context, this.CallerUser, this.Empresa, this.Sucursal);

                    // Opened before the manager call, matching ReimprimirDocumento.
                    if (context.Connection.State != ConnectionState.Open)
                        context.Connection.Open();


                    var (doc, mapeoImpresora) = bMgr.ReimprimirFacturaOMS(idDocumento, idPos);

                    // The invoice selection data is loaded before the mapping check, so it is read
                    // even when a missing mapping then stops the print.
                    var factura = new FacturacionCommonMgr(context, this.CallerUser, this.Empresa, this.Sucursal).GetFactura(new EntityID<Factura>(doc.ID));

                    // Falls back to the mapping configured for this document type and POS; if
                    // there is none, a BusinessException is thrown.
                    if (mapeoImpresora == null)
                        mapeoImpresora = new ConfiguracionCommonMgr(context, CallerUser, Empresa, Sucursal).FindMapeoImpresoraLocal(new EntityID<TipoDocumento>(doc.TipoDocumento.ID), new EntityID<POS>(idPos));
                    if (mapeoImpresora == null)
                        throw new Errores.BusinessException(StringUtils.FormatString(Commons.Properties.Messages.BadPrinterConfiguration_MapeoNotFound, doc.TipoDocumento.Nombre), ExceptionType.Normal);


                    // Printing goes through the standard path only; there is no CFE or
                    // custom-printer handling here.
                    bMgr.RealPrintDocument(factura, doc.TipoDocumento, mapeoImpresora);

                    return factura;
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Realiza la desasignacion de los pagos relacionados a un recibo y deja todo en cero
        /// </summary>
        /// <param name="idDocumento"></param>
        /// <param name="qHelper"></param>
        public void DesasignarRecibo(long idDocumento, QueryHelper qHelper = null)
        {
            try
            {
                // The stored procedure does the work in the database, so nothing is tracked in the
                // context and no SaveChanges follows; qHelper is not read.
                using (MileLioEntities context = this.CreateNewContext())
                {
                    // Ejecuto el procedimiento que desasigna los pagos del recibo
                    context.ExecuteStoreProcedure("DESASIGNAR_PAGOS_RECIBO ", 30,
                        new MileLio.Entities.Utils.StoredProcedureParameter("ID_RECIBO", idDocumento, DbType.Int64));
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// The context may come from the caller's qHelper. The finally block passes both to
        /// DisposeIfNeeded, on success and on failure alike.
        /// </summary>
        public ParamObjects.SerieNumero GetSiguienteNumeroPreimpreso(EntityID<TipoDocumento> idTipoDocumento, EntityID<POS> idPos, QueryHelper qHelper = null)
        {
            MileLioEntities context = this.GetContext(qHelper);
            try
            {
                // Returns the next pre-printed series and number for the given document type and
                // POS.
                return new DocumentoCommonMgr(context, this.CallerUser, this.Empresa, this.Sucursal).GetSiguienteNumeroPreimpreso(idTipoDocumento, idPos);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally { this.DisposeIfNeeded(qHelper, context); }
        }

        /// <summary>
        /// Same as above, but keyed by the form numerator (impresora) and whether printing is on a
        /// roll.
        /// </summary>
        public ParamObjects.SerieNumero GetSiguienteNumeroPreimpreso(EntityID<FormularioNumerador> impresora, bool impresionEnRollo, QueryHelper qHelper = null)
        {
            MileLioEntities context = this.GetContext(qHelper);
            try
            {
                // The manager decides the number; this method only wraps the context handling and
                // the exception translation.
                return new DocumentoCommonMgr(context, this.CallerUser, this.Empresa, this.Sucursal).GetSiguienteNumeroPreimpreso(impresora, impresionEnRollo);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally { this.DisposeIfNeeded(qHelper, context); }
        }

        /// <summary>
        /// Retorna un objeto que contiene la Serie y el Numero que se debería utilizar para un documento a crear.
        /// </summary>
        /// <param name="tipoDocumento"></param>
        /// <returns></returns>
        public ParamObjects.SerieNumero GetSiguienteNumeroDocumento(EntityID<TipoDocumento> tipoDocumento, QueryHelper qHelper = null)
        {
            // Uses the same context borrowing and release pattern as the pre-printed number
            // methods.
            MileLioEntities context = this.GetContext(qHelper);
            try
            {
                // Gives the series and number for the next document of this type without creating
                // it.
                return new DocumentoCommonMgr(context, this.CallerUser, this.Empresa, Sucursal).GetSiguienteNumeroDocumento(tipoDocumento);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally { this.DisposeIfNeeded(qHelper, context); }
        }

        #region ReporteLayouts

        /// <summary>
        ///  Retorna el reporte Layout con el Layout --  Sin el archivo de layout en CLOB
        ///  Lo retorna en el caso de TipoReporte = XML el archivo de layout en un string
        /// </summary>
        /// <param name="nombreReporteComienzaCon"></param>
        /// <param name="tipoReporte"></param>
        /// <param name="soloDB"></param>
        /// <param name="includeXMLLayout"></param>
        /// <returns></returns>
        public List<IReporteLayout> GetAllReprteLayout(string nombreReporteComienzaCon, TipoReporte? tipoReporte, bool soloDB, bool includeXMLLayout)
        {
            try
            {
                using (MileLioEntities context = this.CreateNewContext())
                {
                    // A null id makes the manager list layouts by name prefix and optional report
                    // type rather than fetch a single one.
                    return new DocumentoCommonMgr(context, this.CallerUser, this.Empresa, Sucursal).GetAllReprteLayout(null, nombreReporteComienzaCon, tipoReporte, soloDB, includeXMLLayout);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Por el ID de layout seleccionado
        /// </summary>
        /// <param name="id"></param>
        /// <param name="soloDB"></param>
        /// <param name="includeXMLLayout">Trae el contenido del layout en un atributo del reporte el reporte</param>
        /// <returns></returns>
        public IReporteLayout GetReporteLayoutById(long id, bool soloDB, bool includeXMLLayout)
        {
            try
            {
                using (MileLioEntities context = this.CreateNewContext())
                {
                    // Uses the same query with only the id set. SingleOrDefault returns null when
                    // the id matches nothing and throws if it matches more than one.
                    return new DocumentoCommonMgr(context, CallerUser, Empresa, Sucursal).GetAllReprteLayout(id, null, null, soloDB, includeXMLLayout).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Salva un reporte del tipo REPORTLAYOUT con todos los objetos que contengan informacion
        /// </summary>
        /// <param name="e"></param>
        public void SaveReporteLayout(ReporteLayout e)
        {
            try
            {
                using (MileLioEntities context = this.CreateNewContext())
                {
                    // For an existing layout, the stored row is loaded and e's values are copied
                    // onto it before changes are applied. If the row no longer exists,
                    // EntityNotFoundException is thrown with e's ID.
                    if (!e.IsNewEntity())
                    {
                        var oldReporte = context.EmptyReporteLayoutSet.Where(x => x.IDReporteLayout == e.IDReporteLayout).FirstOrDefault();
                        if (oldReporte == null)
                            throw new MileLio.Commons.Exceptions.EntityNotFoundException(typeof(ReporteLayout), e.ID);
                        e.CopyTo(oldReporte);
                        context.ApplyChanges(oldReporte);
                    }
                    else
                    {
                        // A new layout is attached and applied as it stands.
                        context.ApplyChanges(e);
                    }
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // The layout being saved is passed to the handler together with the exception.
                throw BLExceptionHandler.HandleException(ex, e);
            }
        }

        public void DeleteReporteLayout(ReporteLayout reporte)
        {
            try
            {
                using (MileLioEntities context = this.CreateNewContext())
                {
                    // The manager marks the deletion; the SaveChanges that follows writes it.
                    new DocumentoCommonMgr(context, this.CallerUser, this.Empresa, Sucursal).DeleteReporteLayout(reporte);
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        #endregion

        #region Notificaciones

        public void TomarNotificacion(long idNotificacion)
        {
            try
            {
                using (MileLioEntities context = this.CreateNewContext())
                {
                    // The manager changes the notification; SaveChanges writes it and nothing is
                    // returned.
                    new NotificacionesCommonMgr(context, this.CallerUser, this.Empresa, this.Sucursal)
                        .TomarNotificacion(idNotificacion);
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public NotificacionSelectionData CerrarNotificacion(long idNotificacion, string comentarios)
        {
            try

            {
                using (MileLioEntities context = this.CreateNewContext())
                {
                    // The save comes before AcceptChanges, so the notification is marked as saved
                    // before it is turned into selection data.
                    var notificacion = new NotificacionesCommonMgr(context, this.CallerUser, this.Empresa, this.Sucursal).CerrarNotificacion(idNotificacion, comentarios);
                    context.SaveChanges();
                    notificacion.AcceptChanges();

                    return NotificacionesCommonMgr.CreateSelectionDataFromNotificacion(notificacion);
                }
            }
            catch (Exception ex)
            {
                // The entity type name Notificacion is passed to the handler for the notification
                // methods.
                throw BLExceptionHandler.HandleException(ex, typeof(Notificacion).Name);
            }
        }

        public NotificacionSelectionData NotificationUsuarioAsignadoChanged(long idNotification, long? idUsuario, string comentarios)
        {
            try

            {
                using (MileLioEntities context = this.CreateNewContext())
                {
                    // idUsuario is passed through unchanged, null included, together with the
                    // comments.
                    var notificacion = new NotificacionesCommonMgr(context, CallerUser, Empresa, Sucursal)
                        .NotificationUsuarioAsignadoChanged(idNotification, idUsuario, comentarios);
                    context.SaveChanges();
                    notificacion.AcceptChanges();

                    // Builds the result from the saved notification, as CerrarNotificacion does.
                    return NotificacionesCommonMgr.CreateSelectionDataFromNotificacion(notificacion);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, typeof(Notificacion).Name);
            }
        }

        public NotificacionSelectionData ReabrirNotificacion(long idNotificacion, string comentarios)
        {
            try

            {
                using (MileLioEntities context = this.CreateNewContext())
                {
                    // Reopens the notification and then follows the same save, AcceptChanges and
                    // build steps as the close.
                    var notificacion = new NotificacionesCommonMgr(context, this.CallerUser, this.Empresa, this.Sucursal).ReabrirNotificacion(idNotificacion, comentarios);
                    context.SaveChanges();
                    notificacion.AcceptChanges();

                    return NotificacionesCommonMgr.CreateSelectionDataFromNotificacion(notificacion);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, typeof(Notificacion).Name);
            }
        }

        public List<NotificacionSelectionData> GetNotificacionesInbox(NotificationFilterType filterType, DateTime? fechaDesde, DateTime? fechaHasta, bool mostrarCerradas)
        {
            try
            {
                using (MileLioEntities context = this.CreateNewContext())
                {
                    // Read-only query: the filter type, date range and closed-item flag go
                    // straight to the manager, and there is no SaveChanges.
                    return new NotificacionesCommonMgr(context, this.CallerUser, this.Empresa, this.Sucursal)
                        .GetNotificacionesInbox(filterType, fechaDesde, fechaHasta, mostrarCerradas);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        #endregion

        #endregion metodos
    }
}
