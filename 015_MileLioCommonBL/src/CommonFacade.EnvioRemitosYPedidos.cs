/*
 * Runs operations on remitos and pedidos: each public method gets an object context, passes the
 * work to StockCommonMgr or DocumentoCommonMgr, persists with SaveChanges and sends any exception
 * through BLExceptionHandler.HandleException, whose result is rethrown. Context lifetime differs
 * by method. GetRemitoForEdit borrows a context from a required QueryHelper and leaves it open.
 * Methods with an optional QueryHelper pair GetContext with DisposeIfNeeded, and most others
 * create and dispose their own. The read methods eager-load a remito, its lines and lookup tables
 * into one context so the returned object graph can be navigated. ImportRemitos wraps its two
 * SaveChanges calls in one database transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Entities;
using System.Data;

namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {
        #region Remitos 

        public Remito GetRemitoForEdit(EntityID<Remito> remitoID, Utils.QueryHelper qHelper)
        {
            // The QueryHelper owns the context here, and the method never disposes it, so the
            // returned remito stays attached to a context the caller still controls.
            if (qHelper == null)
                throw new ErrorDeProgramacionException("Se debe pasar un query helper a 'GetRemitoForEdit'");
            var ctx = qHelper.GetContext();
            // Selects by primary key, so SingleOrDefault yields null for an unknown ID, and the
            // method returns null instead of throwing.
            var remito = ctx.EmptyRemitoSet
                             .Include(x => x.DepositoOrigen.UbicacionDefault)
                             .Include(x => x.DepositoDestino.UbicacionDefault)
                             .Include(x => x.TipoDocumento)
                             .Include(x => x.UsuarioRecepcion)
                             .Include(x => x.UsuarioSalida)
                             .Include(x => x.UsuarioConfirmacion)
                             .Where(x => x.IDDocumento == remitoID.ID)
                             .SingleOrDefault();
            if (remito == null)
                return null;

            // The query results are not read in this method. The queries matter for what they load
            // into the shared context, where later access to related entities on the remito and
            // its lines can find them.
            var allCalidades = ctx.EmptyCalidadSet.ToList();
            var allTalles = ctx.EmptyTalleSet.ToList();
            var allImpuestos = ctx.EmptyImpuestoSet.ToList();

            var lineas = ctx.EmptyRemitoLineaSet
                              .Include(x => x.PedidoSKUAbastece)
                              .Include(x => x.Remito)
                              .Include(x => x.RemitoLineaUnidadFisica)
                              .Include(x => x.SKUEmpresa.Costo)
                              .Where(x => x.IDRemito == remitoID.ID).ToList();

            // Only navigations still null are loaded, which avoids querying again for properties
            // the Include calls above already filled.
            ctx.LoadPropertiesIfNull(remito, x => x.Sucursal, x => x.Cliente, x => x.DireccionDestino, x => x.DepositoDestino.Sucursal, x => x.Pedido.Cliente);

            // The IDs are deduplicated so that lines sharing a SKU or product add no repeated
            // values to the Contains filters of the three batch queries below.
            var skus = lineas.Select(x => x.SKUEmpresa).ToList();
            var idsSKUEmpresa = skus.Select(x => x.IDSKUEmpresa).Distinct().ToList();
            var idsSKUs = skus.Select(x => x.IDSKU).Distinct().ToList();
            var idsProductosEmpresa = skus.Select(x => x.IDProductoEmpresa).Distinct().ToList();
            var codigosBarra = ctx.EmptyCodigoBarraSet.Where(x => idsSKUEmpresa.Contains(x.IDSKUEmpresa)).ToList();
            var valoresSKUs = ctx._EmptySKUSet.Include(x => x.Valores).Where(x => idsSKUs.Contains(x.IDSKU)).ToList();
            var productosEmpresa = ctx._EmptyProductoEmpresaSet
                                        .Include(x => x.Propiedades)
                                        .Include(x => x.Producto.ValoresCategoria)
                                        .Where(x => idsProductosEmpresa.Contains(x.IDProductoEmpresa)).ToList();

            // Lines without a PedidoSKUAbastece are skipped. When no line has one, the Pedido
            // query is not run at all, which avoids an empty Contains filter.
            var idsPedidosAbastece = lineas.Where(x => x.PedidoSKUAbastece != null).Select(x => x.PedidoSKUAbastece.IDPedido).Distinct().ToList();
            if (idsPedidosAbastece.Any())
                ctx.EmptyPedidoSet.Where(x => idsPedidosAbastece.Contains(x.IDDocumento)).ToList();

            return remito;

        }

        public List<Remito> GetRemitos(List<long> lstRemitoID)
        {
            // The context is disposed on return, so callers get only what was loaded inside this
            // block.
            using (var ctx = CreateNewContext())
            {
                var remitos = ctx.EmptyRemitoSet
                                .Include(x => x.DepositoOrigen.UbicacionDefault)
                                .Include(x => x.DepositoDestino.UbicacionDefault)
                                .Include(x => x.TipoDocumento)
                                .Where(x => lstRemitoID.Contains(x.IDDocumento))
                                .ToList();

                // When no IDs match, the method returns null rather than an empty list, so callers
                // must check for null.
                if (remitos == null || remitos.Count == 0)
                    return null;

                var allCalidades = ctx.EmptyCalidadSet.ToList();
                var allTalles = ctx.EmptyTalleSet.ToList();
                var allImpuestos = ctx.EmptyImpuestoSet.ToList();

                // One query loads the lines of every requested remito at once, instead of one
                // query per remito.
                var lineas = ctx.EmptyRemitoLineaSet
                                  .Include(x => x.Remito)
                                  .Include(x => x.RemitoLineaUnidadFisica)
                                  .Include(x => x.SKUEmpresa.CodigosBarras)
                                  .Where(x => lstRemitoID.Contains(x.IDRemito)).ToList();

                foreach (var remito in remitos)
                {
                    ctx.LoadPropertiesIfNull(remito, x => x.Sucursal, x => x.DepositoDestino.Sucursal);
                }

                return remitos;
            }
        }

        public void EnviarRemitos(List<EntityID<Remito>> remitos, string comentarios, bool paraOMS = false)
        {
            try
            {
                // A null or empty list throws inside the try, so the ArgumentNullException also
                // passes through BLExceptionHandler.
                if (remitos == null || !remitos.Any())
                    throw new ArgumentNullException("remitos");
                using (var ctx = CreateNewContext())
                {
                    var idsRemitos = remitos.Select(x => x.ID).ToArray();
                    var remitosDB = ctx.EmptyRemitoSet.Include(x => x.DepositoDestino)
                                           .Where(x => idsRemitos.Contains(x.IDDocumento))
                                           .ToList();
                    // The database returns each matching remito once. Duplicate IDs in the input
                    // therefore also trip this check: for IDs [5, 5] the database returns one row,
                    // 2 != 1, and the operation is cancelled.
                    if (remitos.Count != remitosDB.Count)
                        throw new ErrorDeProgramacionException("Hay Remitos que no se pudieron obtener de la base de datos. " +
                                                                "Revise consistencia de los datos. Se cancelará la operación");

                    // At most 10 unprinted numbers are collected, which bounds the length of the
                    // message. The query is deferred over the in-memory list and runs for both Any
                    // and Flatten.
                    var sinImprimir = remitosDB.Where(x => !x.FechaImpresion.HasValue)
                                               .Take(10)
                                               .Select(x => x.SerieYNroInterno);
                    // Unprinted remitos block the send unless paraOMS is set. In that case they
                    // are sent without the printing check.
                    if (sinImprimir.Any() && !paraOMS)
                        throw new BusinessException(StringUtils.FormatString("Existen Remitos No Impresos, debe imprimir estos remitos para poder realizar el Envío {0}.", sinImprimir.Flatten(",")));

                    foreach (var remito in remitosDB)
                    {
                        // Blank or whitespace comments leave Descripcion unchanged. Other comments
                        // are appended after " - ", or become the whole Descripcion when it was
                        // null: "A" plus "B" gives "A - B".
                        if (!StringUtils.IsNullOrWhiteSpace(comentarios))
                        {
                            if (remito.Descripcion == null)
                                remito.Descripcion = comentarios;
                            else
                                remito.Descripcion += " - " + comentarios;
                        }
                        // Each manager shares ctx, so the changes made by every EnviarRemito call
                        // build up in one context.
                        var stockMgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                        stockMgr.EnviarRemito(remito);
                    }

                    // One SaveChanges persists every remito's changes together. An exception
                    // before this point leaves nothing saved by this context.
                    ctx.SaveChanges(); //grabo todo

                }
            }
            catch (Exception ex)
            {
                throw Utils.BLExceptionHandler.HandleException(ex);
            }
        }

        public void EntregarRemitos(List<EntityID<Remito>> remitos, EntityID<Usuario> idUsuarioEntrega)
        {
            try
            {
                if (remitos == null || !remitos.Any())
                    throw new ArgumentNullException("remitos");
                using (var ctx = CreateNewContext())
                {
                    var idsRemitos = remitos.Select(x => x.ID).ToArray();
                    // The context here is used only to check that every ID exists. It is disposed
                    // before any remito is delivered.
                    var remitosDB = ctx.EmptyRemitoSet.Include(x => x.DepositoDestino)
                                           .Where(x => idsRemitos.Contains(x.IDDocumento))
                                           .ToList();
                    if (remitos.Count != remitosDB.Count)
                        throw new ErrorDeProgramacionException("Hay Remitos que no se pudieron obtener de la base de datos. " +
                                                                "Revise consistencia de los datos. Se cancelará la operación");

                }

                // The loop walks the caller's list, not remitosDB, and calls EntregarRemito once
                // per ID. Each call does its own work outside the context above.
                foreach (var remito in remitos)
                {
                    EntregarRemito(remito, null, idUsuarioEntrega);
                }

            }
            catch (Exception ex)
            {
                throw Utils.BLExceptionHandler.HandleException(ex);
            }
        }

        #endregion

        #region Pedidos - Remitos pendientes del cliente


        public List<PedidoSKU> GetUnidadesPendienteCliente(Cliente cliente, Utils.QueryHelper qHelper = null)
        {
            // GetContext and DisposeIfNeeded are paired on the same qHelper, so the context is
            // released in finally on success and on failure alike.
            var ctx = GetContext(qHelper);
            try
            {
                var commonMgr = new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                return commonMgr.GetUnidadesPendienteCliente(cliente);
            }
            catch (Exception ex)
            {
                throw Utils.BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }

        #endregion

        #region Common - Abstract Methods Implement
        public void BorrarRemito(EntityID<Remito> remitoID, EntityID<Usuario> idUsuarioAutorizacion = null, bool solosucursalorigen = true, Utils.QueryHelper qHelper = null, bool useMainConnectionString = false)
        {
            var ctx = GetContext(qHelper);
            try
            {
                // This check runs inside the try, so a null ID is also reported through the
                // handler along with the Remito type name.
                if (remitoID == null)
                    throw new ArgumentNullException("remitoID");

                // When this flag is set, ctx is replaced by a context on the main server's
                // connection string. The delete, the save and DisposeIfNeeded in finally then all
                // use the replacement.
                if (useMainConnectionString)
                {
                    var cns = GetMainServerConnectionString();
                    ctx = CreateNewContext(cns);
                }
                var stockMgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                stockMgr.BorrarRemito(remitoID, idUsuarioAutorizacion, solosucursalorigen);
                // The save runs after StockCommonMgr has made its changes, so the deletion is
                // persisted only if BorrarRemito completes without throwing.
                ctx.SaveChanges();
            }
            catch (Exception ex)
            {
                throw Utils.BLExceptionHandler.HandleException(ex, typeof(Remito).Name);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }

        /// <summary>
        /// Importar Remitos y dejarlos en estado ENVIADO.
        /// </summary>
        public List<long> ImportRemitos(List<RemitoSelectionData> remitosToImport, EstadoRemito estadoADejarRemitos,
                                        EntityID<TipoDocumento> tipoDocumento)
        {
            List<long> ret = null;
            try
            {
                // Only ENVIADO is accepted. Any other target state fails at once, before a context
                // is created.
                if (estadoADejarRemitos != EstadoRemito.ENVIADO)
                    throw new NotImplementedException("No se ha implementado generar remitos en un estado diferente a ENVIADO");
                using (var ctx = CreateNewContext())
                {
                    // The connection is opened explicitly so that the transaction started on it
                    // covers both SaveChanges calls below.
                    if (ctx.Connection.State != ConnectionState.Open)
                        ctx.Connection.Open();
                    using (var transaction = ctx.Connection.BeginTransaction())
                    {
                        var commonMgr = new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                        var stockMgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                        // Only ENVIADO gets past the check above, so this conditional always
                        // passes FACTURADO to the import. The send to ENVIADO happens later, after
                        // the first save.
                        List<Remito> remitos = stockMgr.ImportRemitos(remitosToImport,
                                                        (estadoADejarRemitos == EstadoRemito.ENVIADO) ? EstadoRemito.FACTURADO : estadoADejarRemitos,
                                                        tipoDocumento);
                        foreach (var remito in remitos)
                        {
                            LogHelper.LogMessage(MileLio.Commons.Utils.StringUtils.FormatString("Importación de Remitos - Save Remito {0}", remito.SerieYNroInterno));
                            commonMgr.SaveRemito(remito);
                            LogHelper.LogMessage(MileLio.Commons.Utils.StringUtils.FormatString("Importación de Remitos - Fin Save Remito {0}", remito.SerieYNroInterno));
                        }

                        LogHelper.LogMessage("Importación de Remitos - Inicio SaveChanges 1");
                        // The first save writes the imported remitos. The returned IDs are taken
                        // after it, once the rows exist.
                        ctx.SaveChanges();
                        LogHelper.LogMessage("Importación de Remitos - Fin SaveChanges 1");
                        ret = remitos.Select(x => x.ID).ToList();
                        if (estadoADejarRemitos == EstadoRemito.ENVIADO)
                        {
                            foreach (var remito in remitos)
                            {
                                LogHelper.LogMessage(MileLio.Commons.Utils.StringUtils.FormatString("Importación de Remitos - ENVIAR Remito {0}", remito.SerieYNroInterno));
                                // Sending runs only after the remitos are saved, and all the sends
                                // share the same context and transaction.
                                stockMgr.EnviarRemito(remito);
                                LogHelper.LogMessage(MileLio.Commons.Utils.StringUtils.FormatString("Importación de Remitos - Fin ENVIAR Remito {0}", remito.SerieYNroInterno));
                            }
                            LogHelper.LogMessage("Importación de Remitos - Inicio SaveChanges 2");
                            ctx.SaveChanges();
                            LogHelper.LogMessage("Importación de Remitos - Fin SaveChanges 2");
                        }
                        // Both saves are committed together. If an exception leaves the block
                        // before this line, the transaction is disposed without Commit and the
                        // imported rows are rolled back.
                        transaction.Commit();
                    }
                }


            }
            catch (Exception ex)
            {
                throw Utils.BLExceptionHandler.HandleException(ex);
            }
            // Success is the only way to reach this return, since every exception is rethrown, so
            // ret holds the IDs of the saved remitos.
            return ret;

        }
        #endregion

        #region Pedidos

        public void AsignarSucursalYDepositoPedido(List<long> lstIdPedido, long idSucursal, long idDeposito)
        {
            try
            {
                // Each Pedido operation below follows the same pattern: a fresh context, one
                // manager call, one SaveChanges, and disposal when the using block ends.
                using (var ctx = CreateNewContext())
                {
                    var mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgr.AsignarSucursalYDepositoPedido(lstIdPedido, idSucursal, idDeposito);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw Utils.BLExceptionHandler.HandleException(ex);
            }

        }

        public void AsingarUsuarioPickingPedido(long idPedido, long idUsuarioPicking)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    var mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgr.AsignarUsuarioPickingPedido(idPedido, idUsuarioPicking);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // The Pedido type name is passed to the handler, as in the next two methods, so
                // errors are reported against that entity.
                throw MileLio.Common.BL.Utils.BLExceptionHandler.HandleException(ex, typeof(Pedido).Name);
            }
        }

        public void DesasingarUsuarioPickingPedido(long idPedido)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    var mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgr.DesasignarUsuarioPickingPedido(idPedido);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw MileLio.Common.BL.Utils.BLExceptionHandler.HandleException(ex, typeof(Pedido).Name);
            }
        }

        public void ModificarObservacionPedido(long idPedido, string obs)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    var mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgr.ModificarObservacionPedido(idPedido, obs);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw MileLio.Common.BL.Utils.BLExceptionHandler.HandleException(ex, typeof(Pedido).Name);
            }
        }

        public void CancelarPedidosProducto(string codProducto, bool cancelarSucursales, bool cancelarClientes)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    // Cancelar Pedidos Facturacion
                    var cmd = ctx.ExecuteStoreProcedure("CANCELAR_PEDIDOS_PRODUCTO", 108000
                        , new MileLio.Entities.Utils.StoredProcedureParameter("cod_producto", codProducto, System.Data.DbType.String, false, System.Data.ParameterDirection.Input)
                        , new MileLio.Entities.Utils.StoredProcedureParameter("CANCELAR_SUCURSALES", cancelarSucursales, System.Data.DbType.Boolean, false,System.Data.ParameterDirection.Input)
                        , new MileLio.Entities.Utils.StoredProcedureParameter("CANCELAR_CLIENTES", cancelarClientes, System.Data.DbType.Boolean, false, System.Data.ParameterDirection.Input));
                    // Any exception from ExecuteReader is caught and dropped here, so it never
                    // reaches the outer handler. Only failures while building the command are
                    // rethrown.
                    try
                    {
                        var reader = cmd.ExecuteReader();
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                throw Utils.BLExceptionHandler.HandleException(ex);
            }

        }
        public void SavePedidos(List<PedidoSelectionData> pedidos)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    // The manager applies every pedido to one context, and a single SaveChanges
                    // then persists them together.
                    new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal).SavePedidos(pedidos);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw Utils.BLExceptionHandler.HandleException(ex);
            }
        }
        public List<PedidoSelectionData> CreatePedidosFromPedidosPull(long SucursalOrigen, List<Tuple<long, long, double, long>> items, int cantLineasPorPedido)
        {
            try
            {
                // Nothing is saved with this context. The PedidoSelectionData objects are only
                // built and returned, and cantLineasPorPedido is passed through unchanged to the
                // manager.
                using (var ctx = CreateEmptyContext())
                {
                    return new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal).CreatePedidosFromPedidosPull(SucursalOrigen, items, cantLineasPorPedido);
                }
            }
            catch (Exception ex)
            {
                throw Utils.BLExceptionHandler.HandleException(ex);
            }
        }
        #endregion

    }
}
