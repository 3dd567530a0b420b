/*
 * Prints and signs receipts, builds the cash-close report and reprints documents found by series
 * and number. PrintRecibo opens one context and one transaction on its connection. It loads the
 * receipt and its document type, and for an RZE connection copies the series and number counters
 * from the local database into the context before printing. It then either signs the receipt as an
 * electronic document through PrintReciboPrivate or prepares a printer mapping. It prints, writes
 * the document's series and number back to the local counter for RZE, and commits.
 * ReimprimirDocumento resolves an ID from series and number and hands it to the ID-based overload.
 */
using DevExpress.XtraReports.UI;
using MileLio.Commons;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Common.BL.Model;
using MileLio.Common.BL.Utils;
using MileLio.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Web.Script.Serialization;
using MileLio.Common;
using Azure.Storage.Blobs.Models;

namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {
        #region Private Methods

        /// <summary>
        /// Signs a receipt as an electronic fiscal document (CFE) within the caller's context and
        /// returns the data that GenerarFirmaDocumento produces. It rejects document types whose
        /// mode is not CFE, and types set to print that are not electronic.
        /// </summary>
        private CFEDataSelectionData PrintReciboPrivate(MileLioEntities ctx, ReciboSelectionData reciboSel, long idPos,
            MapeoImpresoraLocal mapeo = null)
        {
            DocumentoCommonMgr docCommonMgr = new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal);
            ConfiguracionCommonMgr commonMgr = new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal);

            TipoDocumento tipDoc = ctx.EmptyTipoDocumentoSet.SingleOrDefault(x => x.IDTipoDocumento == reciboSel.IDTipoDocumento);

            if (tipDoc.ModoImpresion != ModoImpresion.NoImprime && !tipDoc.EsCFE)
                throw new BusinessException(String.Format(Messages.ConfiguracionImpresoras_TipoDocNotConfiguredForPrinting, tipDoc.Nombre));

            if (tipDoc.Modo != ModoTipoDocumento.CFE)
                throw new BusinessException("Solo se soporta el firmado de recibos con tipo de documento CFE");

            // The company's tax registration number and name are copied onto the selection before
            // signing, so GenerarFirmaDocumento receives them with the receipt data.
            reciboSel.NroRegImpositivoSucursal = Empresa.NroRegImpositivo;
            reciboSel.EmpresaNombre = Empresa.Nombre;
            CFEDataSelectionData cfeData = null;
            try
            {
                cfeData = GenerarFirmaDocumento(ctx, reciboSel, new EntityID<POS>(idPos),
                docCommonMgr, commonMgr, tipDoc);
            }
            catch (Exception ex)
            {
                // Any signing failure is wrapped in a BusinessException that tells the user the
                // receipt was already saved and can be signed again from the receipt query, with
                // the original exception kept as the inner exception.
                throw new BusinessException("El Recibo fue guardado con éxito " +
                    " pero ocurrió un error al firmar el documento. " +
                    "Puede reintentar firmarlo desde Consulta de Recibos", ex);
            }

            return cfeData;
        }

        #endregion

        #region Print Methods
        /// <summary>
        /// Only document types whose print mode is NoImprime pass the check below. Every other type
        /// throws, so the receipt is either signed or prepared, but never sent to a printer mapping
        /// that is configured to print.
        /// </summary>
        public void PrintRecibo(EntityID<Recibo> reciboID, long idPos, TipoConexion tipoConexion = TipoConexion.Local, List<PagoFacturaSelectionData> vencimientosPedientesToShow = null)
        {
            try
            {
                if (reciboID == null) throw new ArgumentNullException("idRecibo");
                long idRecibo = reciboID.ID;

                //Si es para imprimir desde RZE, obtengo la cadena de conexion. Si no, uso a la que esta conectada actualmente, la de la Caja local
                string cnnString = tipoConexion == TipoConexion.RZE ? GetMainServerConnectionString() : null;

                using (var ctx = this.CreateNewContext(cnnString))
                {
                    // The connection is opened explicitly because the transaction below is started
                    // on ctx.Connection, and BeginTransaction needs an open connection.
                    if (ctx.Connection.State != System.Data.ConnectionState.Open)
                        ctx.Connection.Open();

                    DocumentoCommonMgr docCommMgr = new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal);

                    //Se usa siempre el mismo contexto, ya que estos metodos de abajo los deben ejecutar en una misma Transaccion
                    FacturacionCommonMgr facMgr = new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal);

                    //Obtengo la Venta con sus datos para Impresion. 
                    var recibo = facMgr.GetReciboForPrint(reciboID, this.EsMultiEmpresa, vencimientosPedientesToShow);

                    TipoDocumento tipDoc = null;
                    tipDoc = ctx.EmptyTipoDocumentoSet.Single(x => x.IDTipoDocumento == recibo.IDTipoDocumento);

                    if (tipDoc.ModoImpresion != ModoImpresion.NoImprime)
                        throw new BusinessException(String.Format(Messages.ConfiguracionImpresoras_TipoDocNotConfiguredForPrinting, tipDoc.Nombre));

                    //Si es para imprimir desde RZE, traigo el numerador de remoto. Si no, no hay que traer nada, ya que estoy usando el mismo contexto que del
                    //numerador, por lo tanto ya me trae el numerador
                    SucursalNumeradorDoc numerador = null;
                    // With an RZE connection, ctx points at the main server.
                    // CreateEmptyContext(null) then reads the counter for this document type from
                    // the local database, so its series and number can be copied into the main
                    // server's counter before a number is assigned.
                    if (tipoConexion == TipoConexion.RZE && cnnString != null)
                    {
                        using (var ctxRem = CreateEmptyContext(null))
                        {
                            numerador = new DocumentoCommonMgr(ctxRem, CallerUser, Empresa, Sucursal).GetSucursalNumeradorDocumento(tipDoc.GetEntityID());
                        }
                    }

                    using (var transaction = ctx.Connection.BeginTransaction())
                    {
                        //Si es V@, entonces acualizo el numerador en ese caso, que es el que estoy usando
                        SucursalNumeradorDoc numeradorLocal = null;
                        if (numerador != null)
                        {
                            numeradorLocal = new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetSucursalNumeradorDocumento(tipDoc.GetEntityID());

                            // The series and number from the local counter overwrite the ones in
                            // ctx and are saved inside the transaction. The document prepared
                            // below then follows the local sequence.
                            numeradorLocal.SerieInt = numerador.SerieInt;
                            numeradorLocal.NumeroInt = numerador.NumeroInt;
                            ctx.SaveChanges();
                        }

                        // The printer mapping is looked up for this document type and POS. The
                        // non-CFE branch replaces it with the mapping that PreparePrintDocument
                        // returns.
                        MapeoImpresoraLocal mapImp = new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal).FindMapeoImpresoraLocal(tipDoc.GetEntityID(), new EntityID<POS>(idPos));

                        // After the print-mode check above, NoImprime is always true here. The
                        // branch therefore depends on the CFE mode, a current POS and the receipt
                        // document type, and when taken it signs with Pos.IDPOS rather than the
                        // idPos argument.
                        if (tipDoc.Modo == ModoTipoDocumento.CFE && tipDoc.ModoImpresion == ModoImpresion.NoImprime &&
                            this.Pos != null && tipDoc.Tipo == TipoDoc.Recibo)
                        {
                            //Me devuelve 2 QRs, el de la Venta y el del DGI. 
                            recibo.CFEData = PrintReciboPrivate(ctx, recibo, Pos.IDPOS, mapeo: mapImp);
                        }
                        else
                        {
                            // Preparation receives the number of payment lines on the receipt as
                            // its last argument.
                            mapImp = docCommMgr.PreparePrintDocument(new EntityID<Documento>(idRecibo),
                            tipDoc.GetEntityID(), new EntityID<POS>(idPos), recibo.DocumentosPagos.Count);
                        }

                        // Pending changes from signing or preparation are saved before the
                        // document row is read again, so the query sees the series, number and
                        // dates assigned in this transaction.
                        ctx.SaveChanges();

                        var docNumNum = ctx.EmptyDocumentoSet.Where(x => x.IDDocumento == idRecibo).Select(x => new
                        {
                            Serie = x.SerieInterna,
                            Numero = x.NumeroInterno,
                            FechaDocumento = x.FechaDocumento,
                            FechaImpresion = x.FechaImpresion
                        }).FirstOrDefault();

                        // The stored series, number, document date and print date replace the
                        // values loaded earlier for printing. The printed receipt then shows what
                        // the database holds.
                        recibo.SerieInterna = docNumNum.Serie;
                        recibo.NumeroInterno = docNumNum.Numero;
                        recibo.FechaDocumento = docNumNum.FechaDocumento;
                        recibo.FechaImpresion = docNumNum.FechaImpresion;

                        docCommMgr.RealPrintDocument(recibo, tipDoc, mapImp);

                        //Si es V@, actualizo mi numerador, sino el remoto
                        if (tipoConexion == TipoConexion.RZE && cnnString != null)
                        {
                            // For RZE, the series and number just stored on the document are
                            // written back to the local counter through a separate context. That
                            // context saves on its own, outside the transaction on ctx.
                            numerador = new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetSucursalNumeradorDocumento(tipDoc.GetEntityID());
                            using (var ctxRem = CreateEmptyContext(null))
                            {
                                numeradorLocal = new DocumentoCommonMgr(ctxRem, CallerUser, Empresa, Sucursal).GetSucursalNumeradorDocumento(tipDoc.GetEntityID());

                                numeradorLocal.StartTracking();
                                numeradorLocal.SerieInt = docNumNum.Serie;
                                numeradorLocal.NumeroInt = docNumNum.Numero;
                                ctxRem.SaveChanges();
                            }
                        }

                        // The commit comes only after the print call and the counter sync. An
                        // exception before this point leaves the transaction uncommitted when it
                        // is disposed.
                        transaction.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception, including the BusinessExceptions thrown above, goes through
                // BLExceptionHandler before it reaches the caller.
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Loads into ctx the related entities a document needs for printing, chosen by the generic
        /// type T. For T other than Vale or Pedido, only the company list, reprints and forms are
        /// loaded.
        /// </summary>
        private void LoadDocumentoPropertiesForImpresion<T>(MileLioEntities ctx, Documento documento)
        {
            // All companies are read into the context so that later navigation to them resolves
            // from memory.
            var zonas = ctx.EmpresaSet.ToList();

            // Reprints and forms are reloaded even when already present. The type-specific
            // properties below are loaded only when null.
            ctx.LoadPropertiesForced(documento,
                x => x.ReimpresionesDocumentos,
                x => x.Formularios);

            if (typeof(T) == typeof(Vale))
            {
                var documentoTipado = documento as Vale;

                ctx.LoadPropertiesIfNull(documentoTipado,
                    x => x.TipoDocumento,
                    x => x.ImpuestoIVA,
                    x => x.Moneda,
                    x => x.POS,
                    x => x.Sucursal.Direccion,
                    x => x.Sucursal.ImagenReportes,
                    x => x.Cliente,
                    x => x.FacturasAutoGenerado,
                    x => x.FacturasVendido,
                    x => x.UsuarioCancelacion);
            }
            else if (typeof(T) == typeof(Pedido))
            {
                var documentoTipado = documento as Pedido;

                ///Trago estas entidades en colecciones separadas, porque en el Contexto utilizado aqui, se utiliza LazyLoading, 
                //por lo tanto si no las tengo en memoria, al querer recorrerlas me va a traer las entidades de a 1
                ctx.EmptyCategoriaProductoSet.ToList();
                // The query results are discarded on purpose. Only the tracking of the entities in
                // the context matters here.
                ctx.EmptyValorCategoriaSet.ToList();
                ctx.EmptyTalleSet.ToList();
                ctx.EmptyCalidadSet.ToList();

                ctx.LoadPropertiesIfNull(documentoTipado,
                    x => x.TipoDocumento,
                    x => x.ImpuestoIVA,
                    x => x.Moneda,
                    x => x.POS,
                    x => x.Sucursal.Direccion,
                    x => x.Cliente,
                    x => x.Direccion,
                    x => x.Proveedor,
                    x => x.SKUs[0].SKUEmpresa.SKU.Producto,
                    x => x.SKUs[0].SKUEmpresa.CodigosBarras,
                    x => x.SKUs[0].SKUEmpresa.ProductoEmpresa.Impuesto,
                    x => x.SKUs[0].SKUEmpresa.SKU.Valores,
                    x => x.SucursalDestino,
                    x => x.SucursalOrigen.ImagenReportes,
                    x => x.DepositoDestino,
                    x => x.VendedorMayorista,
                    x => x.SKUs[0].SKUEmpresa.ProductoEmpresa.Producto.ImagenPrincipal);

                // The logo comes from the origin branch's report image and stays null when that
                // branch has no image.
                documentoTipado.LogoSucursal = documentoTipado.SucursalOrigen.ImagenReportes?.Img;
            }
        }

        public XtraReport PreviewDocument<T>(long idDocumento) where T : Documento
        {
            try
            {
                return null;
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public XtraReport CreateCierreCajaReport(EntityID<ArqueoCaja> idArqueo)
        {
            try
            {
                using (var ctx = this.CreateNewContext(null))
                {
                    // The report is built while the context is still open, and the context is
                    // disposed when the method returns.
                    return new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal).CreateCierreCajaReport(idArqueo);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Reprints a document found by type, series and number within the current branch. For
        /// example, series "a" with number 15 is looked up as series "A", number 15.
        /// </summary>
        public void ReimprimirDocumento(long idTipoDocumento, string serieInterna, long numeroInterno, long idMotivo, long idPos, string comentarios,
            MapeoImpresoraLocal mapeoImp = null)
        {
            try
            {
                long? idDocumento = null;
                using (var ctx = this.CreateNewContext(null))
                {
                    // Both the argument and the stored series are uppercased, so the match ignores
                    // case.
                    serieInterna = serieInterna.ToUpper();

                    // The projection to long? makes FirstOrDefault return null instead of 0 when
                    // nothing matches. HasValue can then tell a missing document apart.
                    idDocumento = ctx.EmptyDocumentoSet
                        .Where(d => d.IDTipoDocumento == idTipoDocumento && d.SerieInterna.ToUpper() == serieInterna &&
                            d.NumeroInterno == numeroInterno && d.IDSucursal == Sucursal.IDSucursal)
                        .Select(d => (long?)d.IDDocumento)
                        .FirstOrDefault();

                    if (!idDocumento.HasValue)
                        throw new BusinessException(String.Format(Messages.ImpresionDocs_DocumentoSerieNumeroNotFound, serieInterna, numeroInterno),
                            ExceptionType.NotFound);
                }

                // The lookup context is disposed before the ID-based overload runs, so that
                // overload works with a context of its own.
                ReimprimirDocumento(idDocumento.Value, idMotivo, idPos, comentarios, mapeoImp);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        #endregion
    }
}
