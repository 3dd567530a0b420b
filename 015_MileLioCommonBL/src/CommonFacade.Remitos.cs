/*
 * Implements the business-layer entry points for delivery notes (remitos): filtered lookup, the
 * note tied to an invoice, save, linking to an annulment order, reception and delivery. Most
 * methods open their own context with CreateNewContext. GetRemitoOfFactura instead works on the
 * context of the QueryHelper it is given. The business rules are delegated to DocumentoCommonMgr,
 * StockCommonMgr or FacturacionCommonMgr, each built from the shared CallerUser, Empresa and
 * Sucursal, and the context is then saved. SaveRemito and RecepcionarRemito share a pattern: open
 * the connection, start a DbTransaction, load the stored note, merge the UI copy with CopyTo,
 * apply line changes and commit. After that they reread the numbering fields and copy the result
 * back onto the caller's object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Entities;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;
using System.Data.Objects;
using System.Data;
using System.Data.Common;
using System.Transactions;
using MileLio.Common.BL.Utils;

namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {
        #region Remitos

        /// <summary>
        /// Single-ID overload that forwards to the same manager query as the list overload below.
        /// The returned List is fully built before the context is disposed at the end of the using
        /// block.
        /// </summary>
        public List<RemitoSelectionData> GetRemitosByFilter( EntityID<Remito> remitoID
                                                            , EntityID<Sucursal> idSucursalOrigen
                                                            , EntityID<Deposito> idDepositoOrigen
                                                            , EntityID<Sucursal> idSucursalDestino
                                                            , EstadoRemito? estado
                                                            , DateTime? desde
                                                            , DateTime? hasta
                                                            , EntityID<Cliente> idCliente
                                                            , EntityID<TipoDocumento> tipoDocID
                                                            , string numeroSerie_Lote = null
                                                            , EntityID<Deposito> idDepositoDestino = null)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    // A missing remitoID becomes a null list, not an empty one; for example, ID 57
                    // becomes the list [57].
                    List<long> remitosID = remitoID == null ? null : new List<long> { remitoID.ID };
                    // Notes of every kind, not only normal ones: the manager filters on no kind.
                    return new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal)
                        .GetRemitosByFilter(remitosID, idSucursalOrigen, idDepositoOrigen, idSucursalDestino, estado
                                            , desde, hasta, idCliente, tipoDocID, numeroSerie_Lote, idDepositoDestino);
                }
            }
            catch (Exception ex)
            {
                // Every exception, including one from creating the context, is passed to
                // BLExceptionHandler, and whatever it returns is what gets thrown.
                throw Utils.BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Same query as the overload above, but the caller supplies the list of note IDs directly;
        /// the list is passed to the manager as given.
        /// </summary>
        public List<RemitoSelectionData> GetRemitosByFilter(List<long> remitosID
                                                            , EntityID<Sucursal> idSucursalOrigen
                                                            , EntityID<Deposito> idDepositoOrigen
                                                            , EntityID<Sucursal> idSucursalDestino
                                                            , EstadoRemito? estado
                                                            , DateTime? desde
                                                            , DateTime? hasta
                                                            , EntityID<Cliente> idCliente
                                                            , EntityID<TipoDocumento> tipoDocID
                                                            , string numeroSerie_Lote = null
                                                            , EntityID<Deposito> idDepositoDestino = null)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    // Notes of every kind, not only normal ones: the manager filters on no kind.
                    return new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal)
                        .GetRemitosByFilter(remitosID, idSucursalOrigen, idDepositoOrigen, idSucursalDestino, estado
                                            , desde, hasta, idCliente, tipoDocID, numeroSerie_Lote, idDepositoDestino);
                }
            }
            catch (Exception ex)
            {
                throw Utils.BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Opens no context of its own, so the returned note stays attached to the caller's
        /// QueryHelper context and takes part in the caller's unit of work. SingleOrDefault returns
        /// null when the invoice has no note and throws when more than one note carries that
        /// IDFactura.
        /// </summary>
        public Remito GetRemitoOfFactura(EntityID<Factura> facturaID, QueryHelper qHelper)
        {
            if (qHelper == null)
                throw new ErrorDeProgramacionException("Se debe pasar un query helper a 'GetRemitoOfFactura'");
            var ctx = qHelper.GetContext();
            // TipoDocumento is included so the caller can read the document type without another
            // query.
            Remito result = ctx.EmptyRemitoSet
                                .Include(x => x.TipoDocumento)
                                .Where(x => x.IDFactura == facturaID.ID)
                                .SingleOrDefault();
            return result;
        }        
        
        /// <summary>
        /// Creates or updates a note inside one explicit transaction, and may link it to the
        /// current cash opening and prepare it for printing before the commit. Everything before
        /// the commit is rolled back if any step throws, because disposing an uncommitted
        /// transaction discards it.
        /// </summary>
        public void SaveRemito(Remito remitoUI)
        {
            try
            {
                if (remitoUI == null)
                    throw new ArgumentNullException("remitoUI");

                using (var ctx = CreateNewContext())
                {
                    // Opening the connection by hand lets BeginTransaction run, and keeps the
                    // several SaveChanges calls below on this one connection and transaction.
                    if (ctx.Connection.State != ConnectionState.Open)
                        ctx.Connection.Open();
                    using (DbTransaction transaction = ctx.Connection.BeginTransaction())
                    {
                        Remito remitoToSave = null;
                        // A new UI entity gets a fresh Remito. An existing one is reloaded with
                        // its lines, type and forms so that CopyTo can compare lines and the
                        // stored forms can be inspected.
                        if (remitoUI.IsNewEntity())
                            remitoToSave = new Remito();
                        else
                            remitoToSave = ctx.EmptyRemitoSet
                                              .Include(x => x.Lineas)
                                              .Include(x => x.TipoDocumento)
                                              .Include(x=>x.Formularios)
                                              .SingleOrDefault(x => x.IDDocumento == remitoUI.IDDocumento);// NOLOCK eliminado por la transaccion
                        if (remitoToSave == null)
                            throw new EntityNotFoundException(typeof(Remito), remitoUI.ID);

                        // This snapshot is taken before CopyTo changes remitoToSave, so it holds
                        // the forms as stored before this save. For a new note it is empty.
                        List<DocumentoFormulario> formsAlmacenados = remitoToSave.Formularios.ToList();

                        // Ahora al resto de las propiedades
                        var lineasUpdate_Delete = remitoUI.CopyTo(remitoToSave);

                        #region Lineas Update-Delete
                        // CopyTo returns a tuple: the entities in Item1 get ApplyChanges, those in
                        // Item2 are deleted, and Item3 is applied only when it is not null.
                        lineasUpdate_Delete.Item1.ForEach(x => ctx.ApplyChanges(x));
                        lineasUpdate_Delete.Item2.ForEach(x => ctx.DeleteObject(x));
                        if (lineasUpdate_Delete.Item3 != null)
                            ctx.ApplyChanges(lineasUpdate_Delete.Item3);
                        #endregion // Lineas Update-Delete

                        // The manager works on remitoToSave before the first SaveChanges, so its
                        // changes are written in the same call.
                        new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal).SaveRemito(remitoToSave);
                        // This first write gives a new note its database ID. The cash-opening link
                        // and the print preparation below both rely on remitoToSave.ID.
                        ctx.SaveChanges();

                        #region Asociar el remito a la apertura de caja actual si es nuevo
                        // The check reads remitoUI, which is not updated from remitoToSave until
                        // the end of the method. IsNewEntity therefore still reflects the state
                        // from before this save.
                        if (Pos != null && remitoToSave.IDSucursal == Sucursal.ID && !remitoToSave.IDArqueoApertura.HasValue && remitoUI.IsNewEntity())
                        {
                            var p = ctx.EmptyPOSSet.Where(x => x.IDPOS == Pos.ID).FirstOrDefault();

                            if (p == null)
                                throw new EntityNotFoundException(typeof(POS), Pos.ID);

                            // A null result means no cash opening is current. The
                            // BusinessException then stops the method before the commit, so the
                            // saved note is rolled back as well.
                            var apertura = new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetAperturaCajaActual(p);
                            if (apertura == null)
                                throw new BusinessException(Commons.Properties.ExceptionsMsgs.Caja_Cerrada);

                            // Tracking is restarted so that the change to IDArqueoApertura is
                            // recorded and written by the second SaveChanges.
                            remitoToSave.StartTracking();
                            remitoToSave.IDArqueoApertura = apertura.Item1.ID;
                            ctx.SaveChanges();
                        }
                        #endregion //Asociar el remito a la apertura de caja actual si es nuevo

                        // Print preparation runs only in the SALES_MANAGER application, only for
                        // notes of the current branch, and only when no forms were stored before
                        // this save. A missing POS there is treated as a programming error.
                        if (ApplicationHelper.GetCurrentApplication() == ApplicationID.SALES_MANAGER &&
                            remitoToSave.IDSucursal == Sucursal.IDSucursal && !formsAlmacenados.Any())
                        {
                            if (Pos == null) throw new ErrorDeProgramacionException("Pos no puede ser NULL en Sales");

                            #region Documentos Internos Impresos
                            // If TipoDocumento is loaded, printing needs mode Interno and
                            // ImprimirDocumentoInterno set to true. Otherwise only the mode is
                            // read from the database, and First throws if no such type row exists.
                            if (remitoToSave.TipoDocumento != null ? remitoToSave.TipoDocumento.Modo == ModoTipoDocumento.Interno && remitoToSave.TipoDocumento.ImprimirDocumentoInterno == true : ctx.EmptyTipoDocumentoSet.Where(x => x.IDTipoDocumento == remitoToSave.IDTipoDocumento).Select(x => (ModoTipoDocumento)x.tModo).First() == ModoTipoDocumento.Interno)
                            {
                                new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal).PreparePrintDocument(new EntityID<Documento>(remitoToSave.ID), remitoToSave.GetReferenceEntityID(x => x.TipoDocumento), new EntityID<POS>(Pos.ID), remitoToSave.CantLineas, remitoToSave.FechaDocumento, remitoToSave.SerieInterna, remitoToSave.NumeroInterno, isReimpresion: false);
                                ctx.SaveChanges();
                            }
                            #endregion
                        }

                        // Commit comes after every SaveChanges, so the cash link, the print
                        // preparation and the note itself are committed together.
                        transaction.Commit();

                        // Y finalmente copiar los valores en el objeto original
                        var datos = ctx.EmptyRemitoSet.Where(x => x.IDDocumento == remitoToSave.ID).Select(x => new { x.NumeroInterno, x.SerieInterna, FechaImpresion = x.FechaImpresion, IDPOS = x.IDPOS }).First();
                        remitoToSave.SerieInterna = datos.SerieInterna;
                        remitoToSave.NumeroInterno = datos.NumeroInterno;
                        remitoToSave.FechaImpresion = datos.FechaImpresion;
                        remitoToSave.IDPOS = datos.IDPOS;
                        remitoToSave.CopyTo(remitoUI);
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers in this file, this one also receives remitoUI along
                // with the exception.
                throw Utils.BLExceptionHandler.HandleException(ex, remitoUI);
            }
        }

        /// <summary>
        /// Uses no transaction and no exception handler. If no order has the given ID,
        /// FirstOrDefault yields null and the note's OrdenAnulacion is set to null.
        /// </summary>
        public void AsociarRemitoOrdenAnulacion(long idRemito, long idOrdenAnulucion)
        {
            using (var ctx = CreateNewContext())
            {
                var remito = ctx.EmptyRemitoSet.Where(x => x.IDDocumento == idRemito).FirstOrDefault();
                remito.OrdenAnulacion = ctx.EmptyOrdenSet.Where(x => x.IDOrden == idOrdenAnulucion).FirstOrDefault();
                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Receives every line of the note through StockCommonMgr and saves the result. It then
        /// reloads the note to decide on the web-order follow-up steps.
        /// </summary>
        public void RecepcionarRemitoCompleto(EntityID<Remito> remitoID, EntityID<Usuario> idUsuarioRecepcion)
        {
            using (var ctx = CreateNewContext())
            {
                new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal)
                    .RecepcionarRemitoCompleto(remitoID, idUsuarioRecepcion);

                ctx.SaveChanges();

                Remito remito = ctx.EmptyRemitoSet.Where(x => x.IDDocumento == remitoID.ID).FirstOrDefault();
                
                // The state is read after SaveChanges, so it reflects what the stock manager set.
                // A confirmed note tied to a web order triggers the final-line step and the state
                // update, in that order.
                if (remito.EstadoRemito == EstadoRemito.CONFIRMADO && RemitoAsociadoOrdenWeb(remitoID ))
                {
                    AgregarLineaRemitoFinalOrdenWeb(remitoID);
                    UpdateEstadoOrdenWebEnCambioRemito(remitoID);
                }
            }
        }

        /// <summary>
        /// Receives a note that already exists, following the same load, merge and line-change
        /// steps as SaveRemito. New notes are refused.
        /// </summary>
        public void RecepcionarRemito(Remito remitoUI, EntityID<DepositoUbicacion> idDepositoUbicacion, 
                                                       EntityID<Usuario> idUsuarioRecepcion)
        {
            try
            {
                if (remitoUI == null)
                    throw new ArgumentNullException("remitoUI");
                if (remitoUI.IsNewEntity())
                    throw new ErrorDeProgramacionException("No se puede recepcionar un remito nuevo.");
                using (var ctx = CreateNewContext())
                {
                    if (ctx.Connection.State != ConnectionState.Open)
                        ctx.Connection.Open();
                    using (DbTransaction transaction = ctx.Connection.BeginTransaction())
                    {
                        Remito remitoToSave = ctx.EmptyRemitoSet
                                              .Include(x => x.Lineas)
                                              .SingleOrDefault(x => x.IDDocumento == remitoUI.IDDocumento);//// TipoDocumento eliminado por problema de permisos de acceso a la tabla TipoDocumento
                        if (remitoToSave == null)
                            throw new EntityNotFoundException(typeof(Remito), remitoUI.ID);
                        
                         // Ahora al resto de las propiedades
                        var lineasUpdate_Delete = remitoUI.CopyTo(remitoToSave);

                        #region Lineas Update-Delete
                        lineasUpdate_Delete.Item1.ForEach(x => ctx.ApplyChanges(x));
                        lineasUpdate_Delete.Item2.ForEach(x => ctx.DeleteObject(x));
                        if (lineasUpdate_Delete.Item3 != null)
                            ctx.ApplyChanges(lineasUpdate_Delete.Item3);
                        #endregion // Lineas Update-Delete

                        // The stock manager is told whether the UI note carries a web order,
                        // through IDOrdenWeb.HasValue. Its changes and those of DocumentoCommonMgr
                        // are written by one SaveChanges.
                        new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal)
                            .RecepcionarRemito(remitoToSave, idDepositoUbicacion, idUsuarioRecepcion, remitoUI.IDOrdenWeb.HasValue);
                        new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal).SaveRemito(remitoToSave);
                        ctx.SaveChanges();

                        transaction.Commit();

                        // These web-order steps run after the commit, so a failure in them does
                        // not undo the reception. Their exception still reaches the handler below.
                        if( remitoToSave.EstadoRemito == EstadoRemito.CONFIRMADO && RemitoAsociadoOrdenWeb(remitoToSave.GetEntityID()))
                        {
                            AgregarLineaRemitoFinalOrdenWeb(remitoToSave.GetEntityID());
                            UpdateEstadoOrdenWebEnCambioRemito(remitoToSave.GetEntityID());

                        }

                        // Y finalmente copiar los valores en el objeto original
                        var datos = ctx.EmptyRemitoSet.Where(x => x.IDDocumento == remitoToSave.ID).Select(x => new { x.NumeroInterno, x.SerieInterna, FechaImpresion = x.FechaImpresion, IDPOS = x.IDPOS }).First();
                        // As in SaveRemito, the numbering and print fields are refreshed from the
                        // database before the merged note is copied back onto remitoUI.
                        remitoToSave.SerieInterna = datos.SerieInterna;
                        remitoToSave.NumeroInterno = datos.NumeroInterno;
                        remitoToSave.FechaImpresion = datos.FechaImpresion;
                        remitoToSave.IDPOS = datos.IDPOS;
                        remitoToSave.CopyTo(remitoUI);
                    }
                }
            }
            catch (Exception ex)
            {
                throw Utils.BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Delivers a note's lines from stock, without an explicit transaction. The manager
        /// receives (location ID, line ID) pairs.
        /// </summary>
        public void EntregarRemito( EntityID<Remito> idRemito, List<Common.BL.Model.ArticuloRemito> ubicaciones, EntityID<Usuario> idUsuarioEntrega)
        {
            try
            {
                if (idRemito == null)
                    throw new ArgumentNullException("idRemito");
                using (var ctx = CreateNewContext())
                {
                    Remito remitoToSave = ctx.EmptyRemitoSet
                                          .Include(x => x.Lineas)
                                          .SingleOrDefault(x => x.IDDocumento == idRemito.ID);
                    if (remitoToSave == null)
                        throw new EntityNotFoundException(typeof(Remito), idRemito.ID);

                    List<Tuple<long, long>> ubicacionesEntrega;
                    if (ubicaciones == null)
                    {
                        // Only Lineas was included in the query, so the origin deposit and its
                        // default location are loaded here when not already present.
                        ctx.LoadPropertiesIfNull(remitoToSave, x=> x.DepositoOrigen.UbicacionDefault );
                        ubicacionesEntrega = remitoToSave.Lineas.Select(x => new Tuple<long, long>(remitoToSave.DepositoOrigen.IDUbicacionDefault.Value, x.ID )).ToList();
                    }
                    else
                    {
                        // Each entry of the caller's list becomes Item1 = location ID and Item2 =
                        // line ID, the same order as the default case.
                        ubicacionesEntrega = ubicaciones.Select(x => new Tuple<long, long>(x.Ubicacion.ID, x.Linea.ID)).ToList();
                    }

                    new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal)
                        .EntregarRemito(remitoToSave, ubicacionesEntrega, idUsuarioEntrega);

                    ctx.SaveChanges();

                    // The order-state procedure runs only for notes linked to an order (IDPedido).
                    // It runs after SaveChanges, so it sees the delivery already written.
                    if (remitoToSave.IDPedido != null)
                    {
                        ctx.ExecuteStoreProcedure("SP_UPDATE_ESTADO_PEDIDO", 30, new Entities.Utils.StoredProcedureParameter("ID_PEDIDO", remitoToSave.IDPedido.Value, DbType.Int64, false, ParameterDirection.Input));
                    }
                }
            }
            catch (Exception ex)
            {
                throw Utils.BLExceptionHandler.HandleException(ex);
            }
        }
        #endregion // Remitos
    }
}
