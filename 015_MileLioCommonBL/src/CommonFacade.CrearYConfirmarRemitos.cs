/*
 * Implements the remito (delivery note) operations of the business facade: creating one from an
 * order or from one order item, changing its destination, deleting it, confirming it and resolving
 * quantity differences. Each public method opens its own context from CreateNewContext and
 * disposes it before returning, so no context or transaction is shared between calls. Stock and
 * document work goes to StockCommonMgr and DocumentoCommonMgr, built on the same context with the
 * caller's user, company and branch. Other steps call stored procedures directly. Every failure,
 * including argument checks, is passed through BLExceptionHandler.HandleException, and what it
 * returns is thrown.
 */
using System;
using System.Linq.Expressions;
using System.Data.Objects;
using System.Data.SqlClient;
using System.Transactions;
using MileLio.Commons;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Entities.Utils;
using IPointContext = MileLio.Entities.MileLioEntities;
using System.Linq;
using System.Data.SqlTypes;
using MileLio.Common.BL.Utils;
using System.Collections.Generic;
using MileLio.Common.BL.Model;
using MileLio.Common.BL.ParamObjects;

namespace MileLio.Common.BL
{
    /// <summary>
    /// Expone los servicios de las diferentes entidades de la lógica de negocios y toma decisiones acerca de los datos a utilizar.
    /// Posee el conocimiento acerca de los DataMgr a utilizar y cuándo.
    /// </summary>
    public partial class CommonFacade
    {
        #region Remito

        /// <summary>
        /// Builds a remito from an order, saves it and commits it in one explicit transaction, then
        /// returns the entity that was saved. Only the ID of pedidoUI is read; the order itself is
        /// reloaded from the database.
        /// </summary>
        public Remito CrearRemitoDePedido(Pedido pedidoUI, EntityID<TipoDocumento> tipoDocID)
        {
            try
            {
                // Both null checks run inside the try, so even these ArgumentNullExceptions reach
                // the caller through BLExceptionHandler.
                if (pedidoUI == null)
                    throw new ArgumentNullException("pedidoUI");

                if (tipoDocID == null)
                    throw new ArgumentNullException("tipoDocID");

                using (IPointContext ctx = CreateNewContext())
                {
                    // BeginTransaction needs an open connection, and opening it here keeps it open
                    // for every step up to the commit.
                    if (ctx.Connection.State != System.Data.ConnectionState.Open)
                        ctx.Connection.Open();

                    using (var tran = ctx.Connection.BeginTransaction())
                    {
                        // Loads the order together with its source and destination branches and
                        // the source branch's deposits, because the deposit fallback below walks
                        // those navigation properties.
                        Pedido pedido = GetEmptyObjectByID<Pedido>(pedidoUI.ID, null, true,
                           x => x.SucursalDestino,
                           x => x.SucursalOrigen,
                           x => x.SucursalOrigen.Depositos);

                        // Uses the order's own source deposit when it has one; otherwise it takes
                        // the first deposit of the source branch not marked Borrado. Example: no
                        // DepositoOrigen, and deposits A (borrado) and B, so B is used.
                        var deposito = pedido.DepositoOrigen ?? pedido.SucursalOrigen.Depositos.Where(x => !x.Borrado).FirstOrDefault();

                        // The order has no explicit deposit and every deposit of its source branch
                        // is deleted or missing, so a rule violation naming the branch is raised
                        // before anything is created.
                        if (deposito == null)
                            throw new BusinessException(string.Format(Commons.Properties.ExceptionsMsgs.SucursalSinDepositos, pedido.SucursalOrigen.Nombre), Commons.Exceptions.ExceptionType.RuleViolated);

                        // The remito is built from the IDs of the reloaded order and the chosen
                        // deposit, not from the UI object.
                        var remitoToSave = new StockCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal)
                            .CrearRemitoDePedido(IDsHelper.GetEntityID(pedido), tipoDocID, IDsHelper.GetEntityID(deposito), true);

                        new DocumentoCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal).SaveRemito(remitoToSave);

                        // Changes are written first and then committed. An exception before Commit
                        // leaves the transaction uncommitted, and it is disposed by the using
                        // block.
                        ctx.SaveChanges();
                        tran.Commit();

                        return remitoToSave;
                    }
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        /// <summary>
        /// Creates a Remito for a specified item of an order, and decreases pending quantity.
        /// </summary>
        /// <param name="item">The order number and item id, and quantity used to create the remito</param>
        /// <param name="tipodoc">Tipo de documento that will be used to create the remito for this order</param>
        /// <param name="depositoOrigen">Deposit from where we'll take stock</param>
        public void CrearRemitoDePedidoPorProductoItem(ServirPedidoPorProductoItem item, EntityID<TipoDocumento> tipodoc, EntityID<Deposito> depositoOrigen)
        {
            // Creates a remito for one order item through StockCommonMgr and then refreshes the
            // order's state, without an explicit transaction around the two steps.
            try
            {
                using (IPointContext ctx = CreateNewContext())
                {
                    new StockCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal).CrearRemitoDePedidoPorProductoItem(item, tipodoc, depositoOrigen);
                    ctx.SaveChanges();
                    // Runs after SaveChanges, so the new remito rows are already stored when
                    // SP_UPDATE_ESTADO_PEDIDO is given the order ID.
                    ctx.ExecuteStoreProcedure("SP_UPDATE_ESTADO_PEDIDO", 30,
                            new StoredProcedureParameter("ID_PEDIDO", item.IDPedido, System.Data.DbType.Int64, false, System.Data.ParameterDirection.Input));
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Hands the whole destination change to the Change_Remito_Destination procedure: remito
        /// ID, wrong and right branch IDs, wrong and right deposit codes, and a flag passed as
        /// forzar_cambio_aunque_no_sea_Manual. Nothing is loaded or validated here, and the ID
        /// parameters are dereferenced without null checks.
        /// </summary>
        public void ChangeRemitoDestination(EntityID<Remito> RemitoID, EntityID<Sucursal> SucursalIDMal, EntityID<Sucursal> SucursalIDBien,
            string CodDepositoMal, string CodDepositoBien, bool forzarCambio)
        {
            try
            {
                using (IPointContext ctx = CreateNewContext())
                {
                    ctx.ExecuteStoreProcedure("Change_Remito_Destination", 30,
                        new StoredProcedureParameter("ID_REMITO", RemitoID.ID, System.Data.DbType.Int64, false, System.Data.ParameterDirection.Input),
                        new StoredProcedureParameter("ID_SUCURSAL_MAL", SucursalIDMal.ID, System.Data.DbType.Int64, false, System.Data.ParameterDirection.Input),
                        new StoredProcedureParameter("ID_SUCURSAL_BIEN", SucursalIDBien.ID, System.Data.DbType.Int64, false, System.Data.ParameterDirection.Input),
                        new StoredProcedureParameter("Codigo_Deposito_Mal", CodDepositoMal, System.Data.DbType.String, false, System.Data.ParameterDirection.Input),
                        new StoredProcedureParameter("Codigo_Deposito_Bien", CodDepositoBien, System.Data.DbType.String, false, System.Data.ParameterDirection.Input),
                        new StoredProcedureParameter("forzar_cambio_aunque_no_sea_Manual", forzarCambio, System.Data.DbType.Boolean, false, System.Data.ParameterDirection.Input)
                        );
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Deletes a remito only through the Delete_Remito procedure, passing the three flags
        /// unchanged. The rules for printed, received or synchronized remitos are decided inside
        /// the procedure.
        /// </summary>
        public void DeleteRemito(EntityID<Remito> RemitoID, bool ignore_Impresion, bool ignore_Recepcion, bool controla_Sincronizacion)
        {
            try
            {
                using (IPointContext ctx = CreateNewContext())
                {
                    ctx.ExecuteStoreProcedure("Delete_Remito", 160,
                        new StoredProcedureParameter("ID_REMITO", RemitoID.ID, System.Data.DbType.Int64, false, System.Data.ParameterDirection.Input),
                        new StoredProcedureParameter("IGNORE_IMPRESION", ignore_Impresion, System.Data.DbType.Boolean, false, System.Data.ParameterDirection.Input),
                        new StoredProcedureParameter("IGNORE_RECEPCION", ignore_Recepcion, System.Data.DbType.Boolean, false, System.Data.ParameterDirection.Input),
                        new StoredProcedureParameter("CONTROLADA_SINCRONIZACION", controla_Sincronizacion, System.Data.DbType.Boolean, false, System.Data.ParameterDirection.Input)
                        );
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        /// <summary>
        /// Actualiza el remito, remitolíneas y aplica los cambios de stock.
        /// </summary>
        /// <param name="remitoUI"></param>
        /// <param name="useMainServerConnection"></param>
        public void ConfirmarRemito(Remito remitoUI, bool useMainServerConnection = false)
        {
            try
            {
                if (remitoUI == null)
                    throw new ArgumentNullException("remitoUI");

                // Only an existing remito can be confirmed, because the stored copy is looked up
                // by IDDocumento.
                if (remitoUI.IsNewEntity())
                    throw new ErrorDeProgramacionException("No se puede confirmar un remito nuevo.");

                string connstring = null;
                // When the flag is false, connstring stays null and is passed to CreateNewContext
                // as is.
                if (useMainServerConnection)
                {
                    connstring = GetMainServerConnectionString();
                }

                using (IPointContext ctx = CreateNewContext(connstring))
                {
                    if (ctx.Connection.State != System.Data.ConnectionState.Open)
                        ctx.Connection.Open();

                    using (var tran = ctx.Connection.BeginTransaction())
                    {
                        // Lines and TipoDocumento are loaded eagerly, so StockCommonMgr and CopyTo
                        // get them without further queries.
                        var remitoToSave = ctx.EmptyRemitoSet.Include(x => x.Lineas).Include(x => x.TipoDocumento)
                            .SingleOrDefault(x => x.IDDocumento == remitoUI.IDDocumento);

                        // si la traigo de una sucu diferente puedo recibir id = 0
                        if (remitoToSave == null)
                            throw new EntityNotFoundException(typeof(Remito), remitoUI.ID);
                        
                        // es para tener referencia de lo que se modificó
                        var res = remitoUI.CopyTo(remitoToSave);

                        res.Item1.ForEach(x => ctx.ApplyChanges(x));
                        res.Item2.ForEach(x => ctx.DeleteObject(x));
                        if (res.Item3 != null)
                            ctx.ApplyChanges(res.Item3);

                        // StockCommonMgr receives the negation of useMainServerConnection as its
                        // second argument. Example: a main-server confirmation passes false.
                        new StockCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal).ConfirmarRemito(remitoToSave, !useMainServerConnection);
                        ctx.SaveChanges();

                        // Refreshes the order's state only when the remito belongs to an order. It
                        // runs after SaveChanges and before Commit, so it commits or rolls back
                        // with the remito.
                        if (remitoToSave.IDPedido.HasValue)
                            ctx.ExecuteStoreProcedure("SP_UPDATE_ESTADO_PEDIDO", 30,
                                new StoredProcedureParameter("ID_PEDIDO", remitoToSave.IDPedido.Value, System.Data.DbType.Int64, false, System.Data.ParameterDirection.Input));

                        tran.Commit();

                        // After the commit, re-reads NumeroInterno, SerieInterna, FechaImpresion
                        // and IDPOS from the database. The object returned through remitoUI then
                        // carries the stored values for these columns, not only what the context
                        // held in memory.
                        var info = ctx.EmptyRemitoSet.Where(x => x.IDDocumento == remitoToSave.ID).Select(x => new
                        {
                            NumeroInterno = x.NumeroInterno,
                            SerieInterna = x.SerieInterna,
                            FechaImpresion = x.FechaImpresion,
                            IDPOS = x.IDPOS
                        }).First();

                        remitoToSave.SerieInterna = info.SerieInterna;
                        remitoToSave.NumeroInterno = info.NumeroInterno;
                        remitoToSave.FechaImpresion = info.FechaImpresion;
                        remitoToSave.IDPOS = info.IDPOS;

                        // Copying back to remitoUI is the last step; if anything earlier throws,
                        // the caller's object is not overwritten by this call.
                        remitoToSave.CopyTo(remitoUI);
                    }
                }
            }
            catch (Exception ex)
            {
                // This overload hands the UI remito itself to the exception handler, while the
                // others pass only the type name.
                throw BLExceptionHandler.HandleException(ex, remitoUI);
            }
        }
        /// <summary>
        /// Confirma el remito aplicando los cambios de stock pertinentes.
        /// </summary>
        public void ConfirmarRemito(EntityID<Remito> remitoID)
        {
            try
            {
                if (remitoID == null)
                    throw new ArgumentNullException("remitoID");

                using (IPointContext ctx = CreateNewContext())
                {
                    // A missing remito gives EntityNotFoundException instead of a null reference
                    // later.
                    var remitoToSave = ctx.EmptyRemitoSet.Include(x => x.Lineas).Include(x => x.TipoDocumento)
                            .SingleOrDefault(x => x.IDDocumento == remitoID.ID);

                    if (remitoToSave == null)
                        throw new EntityNotFoundException(typeof(Remito), remitoID.ID);

                    // Calls the one-argument StockCommonMgr.ConfirmarRemito, unlike the UI
                    // overload, which also passes a flag.
                    new StockCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal).ConfirmarRemito(remitoToSave);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, typeof(Remito).Name);
            }
        }
        /// <summary>
        /// Realiza el resolutorio de los artículos dentro del remito y corrige el archivo de stock.
        /// </summary>
        /// <param name="remitoUI">Remito con las modificaciones realizadas en la UI</param>
        /// <param name="acciones">Acciones que se tomaran sobre cada artículo.</param>
        public void ResolverDiferenciasRemito(Remito remitoUI, List<ArticuloRemito> acciones)
        {
            try
            {
                if (remitoUI == null)
                    throw new ArgumentNullException("remitoUI");

                if (remitoUI.IsNewEntity())
                    throw new ErrorDeProgramacionException("No se puede resolver diferencias de un remito nuevo.");

                // A line counts as unresolved only if its Diferencia is not zero and it has no
                // AccionDiferencia. Example: difference 3 with no action raises the rule
                // violation; difference 0 with no action is accepted.
                bool hayDiferenciasSinResolver = acciones.Where(x => !x.AccionDiferencia.HasValue && (x.Linea.Diferencia != 0)).Any();

                if (hayDiferenciasSinResolver)
                    throw new BusinessException(Commons.Properties.ExceptionsMsgs.ResolverDiferenciaRemito_DiferenciaSinResolver,
                        Commons.Exceptions.ExceptionType.RuleViolated);

                using (IPointContext ctx = CreateNewContext())
                {
                    if (ctx.Connection.State != System.Data.ConnectionState.Open)
                        ctx.Connection.Open();

                    using (var tran = ctx.Connection.BeginTransaction())
                    {
                        // Unlike confirmation, only the lines are loaded eagerly here;
                        // TipoDocumento is not included.
                        var remitoToSave = ctx.EmptyRemitoSet.Include(x => x.Lineas)
                            .SingleOrDefault(x => x.IDDocumento == remitoUI.IDDocumento);

                        if (remitoToSave == null)
                            throw new EntityNotFoundException(typeof(Remito), remitoUI.ID);

                        // es para tener referencia de lo que se modificó
                        var res = remitoUI.CopyTo(remitoToSave);

                        // The change sets returned by CopyTo are applied in the same way as in
                        // ConfirmarRemito.
                        res.Item1.ForEach(x => ctx.ApplyChanges(x));
                        res.Item2.ForEach(x => ctx.DeleteObject(x));
                        if (res.Item3 != null)
                            ctx.ApplyChanges(res.Item3);

                        // aplicar las acciones correspondientes y actualizar el stock
                        new StockCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal).ResolverDiferenciasRemito(remitoToSave, acciones);

                        // StockCommonMgr's changes and the merged UI changes are written together
                        // and committed as one unit.
                        ctx.SaveChanges();

                        tran.Commit();

                        // Only the internal number and series are re-read after the commit, before
                        // the stored remito is copied back onto remitoUI.
                        var info = ctx.EmptyRemitoSet.Where(x => x.IDDocumento == remitoToSave.ID).Select(x => new
                        {
                            NumeroInterno = x.NumeroInterno,
                            SerieInterna = x.SerieInterna
                        }).First();

                        remitoToSave.SerieInterna = info.SerieInterna;
                        remitoToSave.NumeroInterno = info.NumeroInterno;

                        remitoToSave.CopyTo(remitoUI);
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the UI overload of ConfirmarRemito, only the type name goes to the
                // handler, not remitoUI.
                throw BLExceptionHandler.HandleException(ex, typeof(Remito).Name);
            }
        }
        #endregion

    }
}
