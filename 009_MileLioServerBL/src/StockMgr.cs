/*
 * Holds the server-side stock business rules. It validates, deletes and lists stock movement
 * types, and turns replenishment or rotation items into unsaved order drafts grouped by branch. It
 * saves and accepts orders, resolves held stock with new movements, and computes current and
 * month-by-month availability. Most work is delegated to StockCommonMgr, DocumentoCommonMgr,
 * ProductoCommonMgr and GenericCommonMgr, each built over this manager's Context, caller user,
 * company and branch, so their changes land in the same context. The hold commands set Auditado on
 * the original hold movement, which removes it from GetAllMovimientosHoldSinAuditar, since that
 * query keeps only unaudited rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Entities;
using MileLio.Commons.Exceptions;
using MileLio.Common.BL.ParamObjects;
using MileLio.Commons.Properties;
using MileLio.Common.BL;
using MileLio.Commons.Utils;
using MileLio.Common.BL.Model;
using MileLio.Server.BL.ParamObjects;
using MileLio.Commons.Interfaces;

namespace MileLio.Server.BL
{
    /// <summary>
    /// Inherits Context, CallerUser, Empresa and Sucursal from ServerBLManager; every method below
    /// reuses these four values when it creates a helper manager.
    /// </summary>
    internal class StockMgr : ServerBLManager
    {
        /// <summary>
        /// Only forwards the context, user, company and branch to the base manager; there is no
        /// other setup.
        /// </summary>
        public StockMgr(MileLioEntities context, Usuario callerUser, Empresa empresa, Sucursal sucursal)
            : base(context, callerUser, empresa, sucursal)
        {
        }

        /// <summary>
        /// Validates an edited or new movement type against its stored copy, then applies it to
        /// Context; the method itself does not save.
        /// </summary>
        public void SaveTipoMovimientoStock(TipoMovimientoStock e)
        {
            // Reads the stored copy through a separate context from CreateEmptyContext, not
            // through Context, so the comparisons below are made against that context's copy
            // rather than against any entity Context already tracks.
            var mgr = new GenericCommonMgr(CommonFacade.CreateEmptyContext(null), CallerUser, Empresa, Sucursal);
            var dBTipo = mgr.GetObjectByID<TipoMovimientoStock>(e.ID, true);
            // Runs the restricted-field check when the incoming type is flagged internal, or when
            // an existing type is internal in storage, so clearing the flag on the incoming object
            // does not skip it.
            if (e.InternoSistema || (!e.IsNewEntity() && dBTipo.InternoSistema))
            {
                var editablePrimitiveFields =new string[] { "Nombre", "Prefijo", "AdmiteCancelacion", "CalculaImpuestos", "GeneraAsiento", "IDIImprimible", "CantViasImprimir", "CantLineasFormulario" };
                // If the stored and incoming types do not pass the comparison over these field
                // names, the whole save is rejected with a BusinessException before anything is
                // applied.
                if (!dBTipo.CompareTwoEntitiesByGivenEditablePrimitiveFields(e, editablePrimitiveFields))
                {
                    throw new BusinessException(ExceptionsMsgs.tipoMovimientoStockUpdateFail, ExceptionType.MileLioEntities);
                }
            }

            // New types skip this check because no stored movement can refer to them yet.
            if (!e.IsNewEntity())
            {
                // A change to Signo is refused only while movements of this type exist, because
                // those movements were recorded under the old sign.
                if (!dBTipo.CompareTwoEntitiesByGivenEditablePrimitiveFields(e, "Signo"))
                {
                    if (Context.MovimientoStockSet.Any(x => x.IDTipoMovimiento == e.IDTipoMovimientoStock))
                        throw new BusinessException(ExceptionsMsgs.MovimientoStock_UpdateSignoHavingMovimientos, ExceptionType.MileLioEntities);
                }
            }

            // Reached only when every check above passed; any exception before this leaves Context
            // untouched by this call.
            Context.ApplyChanges(e);
        }

        /// <summary>
        /// Refuses deletion when either the passed object or the stored row is internal; checking
        /// both keeps a stale InternoSistema flag on the argument from allowing the delete.
        /// </summary>
        public void DeleteTipoMovimientoStock(TipoMovimientoStock tipo)
        {
            if (tipo.InternoSistema || Context.TipoMovimientoStockSet.Any(x => x.IDTipoMovimientoStock == tipo.IDTipoMovimientoStock && x.InternoSistema))
                throw new BusinessException(ResourceHelper.GetExceptionMsg("tipoMovimientoStockDeleteFail"), ExceptionType.MileLioEntities);

            // Deletion goes through GenericCommonMgr on this manager's Context, unlike the read in
            // SaveTipoMovimientoStock.
            var mgr = new GenericCommonMgr(Context, CallerUser, Empresa, Sucursal);
            mgr.DeleteObject(tipo);
        }

        /// <summary>
        /// Returns the types offered for manual movements: those needing no document that are not
        /// internal to the system.
        /// </summary>
        public List<MileLio.Entities.TipoMovimientoStock> GetAllTipoMovimientoStockParaMovimientoManual()
        {
            return Context.TipoMovimientoStockSet.Where(x => x.RequiereDocumento == false &&
                                                                   x.InternoSistema == false)
                                                         .ToList();
        }

        /// <summary>
        /// Returns document-free types filtered by sign, for auditing held stock.
        /// </summary>
        public List<MileLio.Entities.TipoMovimientoStock> GetAllTipoMovimientoStockParaAuditoriaHold(bool confirmacionHold)
        {
            // true maps to tSigno 1 and false to tSigno 0; no other sign value can be selected
            // here.
            var signo = confirmacionHold ? 1 : 0;
            return Context.TipoMovimientoStockSet.Where(x => 
                                                                  //sin documento
                                                                  x.RequiereDocumento == false &&
                                                                  //signo+ o signo-
                                                                  x.tSigno == signo
                                                         ).ToList();
        }

        /// <summary>
        /// Looks up the internal type with code RES_HOLD; First throws InvalidOperationException if
        /// that row is missing, so both hold commands below fail without it.
        /// </summary>
        public MileLio.Entities.TipoMovimientoStock GetTipoMovimientoResolucionDeHold()
        {
            return Context.TipoMovimientoStockSet.Where(x => x.InternoSistema && x.Codigo.Equals("RES_HOLD"))
                                                    .First(); //tiene que existir
        }

        // ------------- COMANDOS DE PEDIDOS ---------------------------------------
        public void SavePedidos(List<PedidoSelectionData> pedidos)
        {
            // For each selection, builds a new Pedido with its SKU lines and hands it to
            // StockCommonMgr.PreparePedidoForSave; the selection type matches what the two Create
            // methods below return.
            var mgr = new DocumentoCommonMgr(Context, CallerUser, Empresa, Sucursal);
            foreach (var pedidoSelectionData in pedidos)
            {
                Pedido pedido = new Pedido();
                pedido.IDSucursalOrigen = pedidoSelectionData.IDSucursalOrigen;
                pedido.IDSucursalDestino = pedidoSelectionData.IDSucursalDestino;
                pedido.IDTipoDocumento = pedidoSelectionData.IDTipoDocumento;
                pedido.IDDepositoDestino = pedidoSelectionData.IDDepositoDestino;
                pedido.FechaPedido = pedidoSelectionData.FechaPedido;
                pedido.Fechalimite = pedidoSelectionData.FechaLimite;
                pedido.IDDireccion = pedidoSelectionData.IDDireccion;
                pedido.IDCliente = pedidoSelectionData.IDCliente;
                pedido.EstadoPedido = pedidoSelectionData.EstadoPedido;

                // Each selection line becomes one PedidoSKU; a selection with null Lineas throws
                // here.
                foreach (var pedidoLineaSelectionData in pedidoSelectionData.Lineas)
                {
                    var pedidoSKU = new PedidoSKU();
                    // SKUEmpresa.ID is read, so each line needs a non-null SKUEmpresa even though
                    // the final ID comes from the next assignment.
                    pedidoSKU.IDSKUEmpresa = pedidoLineaSelectionData.SKUEmpresa.ID;
                    pedidoSKU.CantidadPedida = pedidoLineaSelectionData.Cantidad;

                    // This assignment is the last one, so the line's own IDSKUEmpresa is the value
                    // kept on the PedidoSKU.
                    pedidoSKU.IDSKUEmpresa = pedidoLineaSelectionData.IDSKUEmpresa;
                    pedido.SKUs.Add(pedidoSKU);
                }

                // A fresh StockCommonMgr is built for every order, all over the same Context, and
                // receives the order only after all of its SKU lines are attached.
                var mgrStock = new StockCommonMgr(Context, CallerUser, Empresa, Sucursal);
                mgrStock.PreparePedidoForSave(pedido);
            }
        }

        /// <summary>
        /// Accepts orders one at a time in list order; an exception from AceptarPedido stops the
        /// loop and the remaining IDs are not processed.
        /// </summary>
        public void AceptarPedidos(List<EntityID<Pedido>> idsPedidos)
        {
            var mgr = new StockCommonMgr(Context, CallerUser, Empresa, Sucursal);
            foreach (var idPedido in idsPedidos)
            {
                mgr.AceptarPedido(idPedido);
            }
        }


        /// <summary>
        /// Builds unsaved order drafts from replenishment items (Item1 = company SKU ID, Item2 =
        /// destination branch ID, Item3 = quantity), one draft per destination branch, all from the
        /// given origin.
        /// </summary>
        public List<PedidoSelectionData> CreatePedidosFromReposicionLocales(EntityID<Sucursal> idSucursalOrigen, List<Tuple<long, long, double>> items)
        {
            if (idSucursalOrigen == null)
                throw new ArgumentNullException("idSucursalOrigen");

            // An empty item list returns null, not an empty list, so callers must check for null.
            if (!items.Any())
                return null;

            var ret = new List<PedidoSelectionData>();
            var docMgr = new DocumentoCommonMgr(Context, CallerUser, Empresa, Sucursal);

            // Single throws if the origin branch does not exist.
            var origen = Context.SucursalSet.Single(x => x.IDSucursal == idSucursalOrigen.ID);
            var idsSucursalesDestino = items.Select(x => x.Item2).Distinct().ToList();
            // Branches and SKUs are loaded once up front into dictionaries keyed by ID; an item
            // whose branch or SKU is missing makes the later lookup throw KeyNotFoundException.
            var sucursales = Context.SucursalSet.Where(x => idsSucursalesDestino.Contains(x.IDSucursal)).ToDictionary(x => x.IDSucursal);
            var idsSkusEmpresa = items.Select(x => x.Item1).Distinct().ToList();
            var paramSkus = new ProductoFilterParam(idsSkusEmpresa);
            var skusEmpresa = new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal).GetSKUsEmpresaByFilter(null, null, true, false, paramSkus).ToDictionary(x => x.ID);
            // Every draft uses the internal order document type matched by this tTipo and code;
            // First throws if none exists.
            var tipoDocPedidoInterno = Context.TipoDocumentoSet.Where(x => x.InternoSistema && x.tTipo == 3
                                                                                               && x.Codigo == MileLio.Commons.Properties.Enums.TipoDocumento_PedidoInterno_Code
                                                                              ).First();

            foreach (var dr in items)
            {
                var idSkuEmpresa = dr.Item1;
                var idSucursalDestino = dr.Item2;
                var cantidad = dr.Item3;

                // Items with zero or negative quantity, or whose destination is the origin itself,
                // are skipped. Example: origin 4 with items (10,5,3), (11,5,2), (10,7,0), (12,4,1)
                // yields one draft to branch 5 with two lines.
                if (cantidad <= 0 || idSucursalOrigen.ID == idSucursalDestino)
                    continue;

                //creo o acutalizo el pedido por cada sucursal destino que se debe solicitar mercaaderia

                Sucursal sucursalDestino = sucursales[idSucursalDestino];

                // Linear search of the drafts built so far; the first item for a destination
                // creates its draft and later items add lines to it.
                var pedido = ret.Where(x => x.IDSucursalDestino == sucursalDestino.IDSucursal).FirstOrDefault();
                if (pedido == null)
                {
                    pedido = new PedidoSelectionData()
                    {
                          IDSucursalOrigen = origen.IDSucursal
                        , IDSucursalDestino = sucursalDestino.IDSucursal
                        , SucursalOrigen = origen.Nombre
                        , SucursalDestino = sucursalDestino.Nombre
                        , CodSucursalOrigen = origen.Codigo
                        , CodSucursalDestino = sucursalDestino.Codigo
                        , IDTipoDocumento = tipoDocPedidoInterno.ID
                        , TipoDocumentoNombre = tipoDocPedidoInterno.Nombre
                        , IDDireccion = sucursalDestino.Direccion.IDDireccion
                        , IDDepositoDestino = sucursalDestino.IDDepositoTransferencias
                    };
                    ret.Add(pedido);
                }

                // Several items with the same SKU and destination become separate lines, not one
                // summed line.
                var sku = skusEmpresa[idSkuEmpresa];
                var pedidoLinea = new PedidoSelectionData.PedidoLineaSelectionData()
                {
                      Pedido = pedido
                    , SKUEmpresa = sku
                    , CodigoSKU = sku.CodigoInterno
                    , Cantidad = cantidad
                    , IDSKUEmpresa = idSkuEmpresa
                };

                // Lineas may start null on a new draft, so it is initialised before use.
                if (pedido.Lineas == null)
                    pedido.Lineas = new List<PedidoSelectionData.PedidoLineaSelectionData>();

                // The lines are copied to a new list, extended and reassigned, so the collection
                // Lineas held before is not modified in place.
                var lLineasPedido = pedido.Lineas.ToList();
                lLineasPedido.Add(pedidoLinea);
                pedido.Lineas = lLineasPedido;
            }

            return ret;
        }

        /// <summary>
        /// Builds unsaved order drafts from rotation items (Item1 = SKU, Item2 = origin branch,
        /// Item3 = destination branch, Item4 = quantity), one draft per origin and destination
        /// pair.
        /// </summary>
        public List<PedidoSelectionData> CreatePedidosFromRotacionStock(List<Tuple<EntityID<SKUEmpresa>, EntityID<Sucursal>, EntityID<Sucursal>, double>> items)
        {
            // As in the replenishment method, an empty list returns null.
            if (!items.Any())
                return null;

            var ret = new List<PedidoSelectionData>();

            // Origin and destination IDs are merged and deduplicated so one query loads every
            // branch referenced by either side.
            var IDsSucursales = items.Select(x => x.Item2.ID).ToList();
            IDsSucursales.AddRange(items.Select(x => x.Item3.ID).ToList());
            IDsSucursales = IDsSucursales.Distinct().ToList();
            var sucursales = Context.SucursalSet.Where(x => IDsSucursales.Contains(x.IDSucursal)).ToDictionary(x => x.IDSucursal);
            var idsSkusEmpresa = items.Select(x => x.Item1.ID).Distinct().ToList();
            var paramSkus = new ProductoFilterParam(idsSkusEmpresa);
            var skusEmpresa = new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal).GetSKUsEmpresaByFilter(null, null, true, false, paramSkus).ToDictionary(x => x.ID);
            var docMgr = new DocumentoCommonMgr(Context, CallerUser, Empresa, Sucursal);

            // Unlike the replenishment method, this loop does not skip zero or negative quantities
            // or pairs whose origin equals the destination.
            foreach (var dr in items)
            {
                var idSkuEmpresa = dr.Item1.ID;
                var sucursalOrigen = sucursales[dr.Item2.ID];
                var sucursalDestino = sucursales[dr.Item3.ID];
                var cantidad = dr.Item4;

                //creo o acutalizo el pedido por cada sucursal destino que se debe solicitar mercaaderia

                var pedido = ret.Where(x => x.IDSucursalDestino == sucursalDestino.ID && x.IDSucursalOrigen == sucursalOrigen.ID).FirstOrDefault();
                // The document type query runs on every iteration, and First throws if the
                // internal order type is missing.
                var tipoDocPedidoInterno = Context.TipoDocumentoSet.Where(x => x.InternoSistema && x.tTipo == 3
                                                                                                       && x.Codigo == MileLio.Commons.Properties.Enums.TipoDocumento_PedidoInterno_Code
                                                                              ).First();
                if (pedido == null)
                {
                    pedido = new PedidoSelectionData() {
                        IDSucursalOrigen = sucursalOrigen.IDSucursal
                        , IDSucursalDestino = sucursalDestino.IDSucursal
                        , SucursalOrigen = sucursalOrigen.Nombre
                        , SucursalDestino = sucursalDestino.Nombre
                        , CodSucursalOrigen = sucursalOrigen.Codigo
                        , CodSucursalDestino = sucursalDestino.Codigo
                        , IDTipoDocumento = tipoDocPedidoInterno.ID
                        , TipoDocumentoNombre = tipoDocPedidoInterno.Nombre
                        ,IDDireccion= sucursalDestino.IDDireccion
                        ,IDDepositoDestino = sucursalDestino.IDDepositoTransferencias
                    };
                    ret.Add(pedido);
                }

                var sku = skusEmpresa[idSkuEmpresa];
                var pedidoLinea = new PedidoSelectionData.PedidoLineaSelectionData()
                {
                    Pedido = pedido
                    , SKUEmpresa = sku
                    , CodigoSKU = sku.CodigoInterno
                    , Cantidad = cantidad
                    , IDSKUEmpresa = idSkuEmpresa
                };

                if (pedido.Lineas == null)
                    pedido.Lineas = new List<PedidoSelectionData.PedidoLineaSelectionData>();

                // Same copy, append and reassign of Lineas as in the replenishment method.
                var lLineasPedido = pedido.Lineas.ToList();
                lLineasPedido.Add(pedidoLinea);
                pedido.Lineas = lLineasPedido;
            }

            return ret;
        }

        /// <summary>
        /// Records one stock movement for a SKU given by ID; all logic lives in StockCommonMgr.
        /// </summary>
        public void CreateMovimientosStock(EntityID<SKUEmpresa> idSkuEmpresa, EntityID<TipoMovimientoStock> idTipoMovimientoStock, EntityID<DepositoUbicacion> idUubicacion, decimal cantidad, EntityID<Documento> idDdocumento, DateTime fechaMovimiento, string observaciones)
        {
            var mgr = new StockCommonMgr(Context, CallerUser, Empresa, Sucursal);
            mgr.CreateMovimientosStock(idSkuEmpresa, idTipoMovimientoStock, idUubicacion, cantidad, idDdocumento, fechaMovimiento, observaciones);
        }

        /// <summary>
        /// Same as the overload above but takes the loaded SKUEmpresa entity instead of its ID.
        /// </summary>
        public void CreateMovimientosStock(SKUEmpresa skuEmpresa, EntityID<TipoMovimientoStock> idTipoMovimientoStock, EntityID<DepositoUbicacion> idUubicacion, decimal cantidad, EntityID<Documento> idDdocumento, DateTime fechaMovimiento, string observaciones)
        {
            var mgr = new StockCommonMgr(Context, CallerUser, Empresa, Sucursal);
            mgr.CreateMovimientosStock(skuEmpresa, idTipoMovimientoStock, idUubicacion, cantidad, idDdocumento, fechaMovimiento, observaciones);
        }

        // ------------- FALTANTE PARA HOLD --------------

        /// <summary>
        /// COMANDO: Crea movimientos para registrar la operacion de faltantes para hold
        /// 
        /// 2 movimientos: 1 que resuelve el hold y otro para registrar cuanto falta
        /// </summary>
        /// <param name="idMovimientoHold"></param>
        /// <param name="idTipoMovimientoFalta"></param>
        /// <param name="observaciones"></param>
        public void ConfirmarFaltanteHold(EntityID<MovimientoStock> idMovimientoHold, EntityID<TipoMovimientoStock> idTipoMovimientoFalta, string observaciones)
        {
            // Both IDs are required; missing rows then make Single throw
            // InvalidOperationException.
            if (idMovimientoHold == null)
                throw new ArgumentNullException("idMovimientoHold");
            if (idTipoMovimientoFalta == null)
                throw new ArgumentNullException("idTipoMovimientoFalta");

            // The hold movement and the chosen shortage type are loaded from Context, so the edits
            // below are made on entities Context holds.
            MovimientoStock movHold = Context.MovimientoStockSet.Single(x => x.IDMovimientoStock == idMovimientoHold.ID);
            TipoMovimientoStock tipoMovimientoFalta = Context.TipoMovimientoStockSet.Single(x => x.IDTipoMovimientoStock == idTipoMovimientoFalta.ID);

            // Tracking is started on the hold movement before its Auditado and Observaciones
            // edits; setting Auditado removes it from GetAllMovimientosHoldSinAuditar.
            movHold.StartNulleableTracking();
            movHold.Auditado = true;

            // String concatenation treats a null Observaciones as empty. Example: "lote 3" with
            // observaciones "ok" and type "Faltante" gives "lote 3 CONF: ok / Faltante".
            movHold.Observaciones = movHold.Observaciones + " CONF: " + observaciones + " / " + tipoMovimientoFalta.Nombre;

            // The first movement resolves the hold with the full held quantity and carries the
            // combined note; the second records the same quantity under the shortage type with
            // only the caller's note.
            var tipoMovimientoHold = GetTipoMovimientoResolucionDeHold();
            // Both movements have no document and use separate DateTime.Now readings, so their
            // timestamps can differ slightly.
            CreateMovimientosStock(movHold.GetReferenceEntityID(x => x.SKUEmpresa),
                                  tipoMovimientoHold.GetEntityID(),
                                  movHold.GetReferenceEntityID(x => x.Ubicacion),
                                  movHold.Cantidad, //ya está multiplicado por el signo entonces está ok
                                  null, //no se tiene dato del movimeitno
                                  DateTime.Now,
                                  movHold.Observaciones
                                  );

            CreateMovimientosStock(movHold.GetReferenceEntityID(x => x.SKUEmpresa),
                                  tipoMovimientoFalta.GetEntityID(),
                                  movHold.GetReferenceEntityID(x => x.Ubicacion),
                                  movHold.Cantidad, //ya está multiplicado por el signo entonces está ok
                                  null, //no se tiene dato del movimeitno
                                  DateTime.Now,
                                  observaciones
                                  );
        }

        /// <summary>
        /// COMANDO: Crea movimiento para revertir lo q estaba en hold a la nada de nuevo
        /// </summary>
        /// <param name="idMovimientoHold"></param>
        /// <param name="observaciones"></param>
        public void RechazarFaltanteHold(EntityID<MovimientoStock> idMovimientoHold, string observaciones)
        {
            // Rejecting writes only the RES_HOLD resolution movement, with no shortage movement,
            // unlike ConfirmarFaltanteHold.
            if (idMovimientoHold == null)
                throw new ArgumentNullException("idMovimientoHold");

            MovimientoStock movHold = Context.MovimientoStockSet.Single(x => x.IDMovimientoStock == idMovimientoHold.ID);

            movHold.StartNulleableTracking();
            movHold.Auditado = true;
            // Appends the caller's note with a single space, without the CONF prefix used on
            // confirmation.
            movHold.Observaciones = movHold.Observaciones + " " + observaciones;

            // The resolution movement reuses the hold's SKU, location and full quantity.
            var tipoMovimientoHold = GetTipoMovimientoResolucionDeHold();
            CreateMovimientosStock(movHold.GetReferenceEntityID(x => x.SKUEmpresa),
                                  tipoMovimientoHold.GetEntityID(),
                                  movHold.GetReferenceEntityID(x => x.Ubicacion),
                                  movHold.Cantidad, //ya está multiplicado por el signo entonces está ok
                                  null, //no se tiene dato del movimeitno
                                  DateTime.Now,
                                  observaciones
                                  );
        }

        // ------------ M E T H O D S --------------------------------------------

        public List<MovimientoStockSelectionData> GetAllMovimientosHoldSinAuditar(DateTime? fechaDesde, DateTime? fechaHasta, EntityID<Deposito> idDeposito, EntityID<ProductoEmpresa> idProducto)
        {
            // A null start becomes the minimum date and a null end the maximum, so missing bounds
            // leave the date range unlimited.
            fechaDesde = DateTimeUtil.GetDateFloorOrMinDate(fechaDesde);
            fechaHasta = DateTimeUtil.GetDateCeilingOrMaxDate(fechaHasta);

            // Only movements of the hold type returned by StockCommonMgr are listed.
            var idMovHold = new StockCommonMgr(Context, CallerUser, Empresa, Sucursal).GetTipoMovimientoHold().IDTipoMovimientoStock;
            // A null deposit or product filter becomes -1, and each -1 check in the query then
            // disables that filter.
            long _idDeposito = idDeposito.GetIDOrMenos1IfNull();
            long _idProducto = idProducto.GetIDOrMenos1IfNull();

            // Limits results to locations whose branch belongs to the current company, and to
            // unaudited movements, ordered by date.
            var query = Context.EmptyMovimientoStockSet.Where(mov => mov.Ubicacion.Deposito.Sucursal.IDEmpresa == Empresa.IDEmpresa
                                                                && mov.Fecha >= fechaDesde && mov.Fecha <= fechaHasta
                                                                && (_idDeposito == -1 || mov.Ubicacion.IDDeposito == _idDeposito)
                                                                && (_idProducto == -1 || mov.SKUEmpresa.IDProductoEmpresa == _idProducto)
                                                                && mov.IDTipoMovimiento == idMovHold
                                                                && mov.Auditado == false
                                               )
                                    .OrderBy(mov => mov.Fecha);

            // The projection runs inside the query, so only the listed columns are read.
            var ret = query.Select(mov => new MovimientoStockSelectionData()
            {
                ID = mov.IDMovimientoStock,
                IDSKUEmpresa = mov.IDSKUEmpresa,
                Fecha = mov.Fecha,
                TipoMovimiento = mov.TipoMovimiento.Nombre,
                Cantidad = (double)mov.Cantidad * (mov.TipoMovimiento.tSigno == (int)MileLio.Commons.Properties.Enums.Signo_tSigno.Negativo ? -1 : 1),

                Pasillo = mov.Ubicacion.Pasillo.Nombre,
                Estanteria = mov.Ubicacion.Estanteria.Nombre,
                Lado = mov.Ubicacion.Estanteria.tLado,
                Estante = mov.Ubicacion.Estante.Nombre,

                Usuario = mov.Usuario.NombreUsuario,
                DocumentoSerieInterna = mov.Documento.SerieInterna,
                DocumentoNumeroInterno = mov.Documento.NumeroInterno,
                DocumentoID = mov.Documento.IDDocumento,
                Observaciones = mov.Observaciones,

                SucursalNombre = mov.Ubicacion.Deposito.Sucursal.Nombre,
                SucursalCodigo = mov.Ubicacion.Deposito.Sucursal.Codigo,

                DepositoID = mov.Ubicacion.IDDeposito,
                DepositoNombre = mov.Ubicacion.Deposito.Nombre,
                DepositoCodigo = mov.Ubicacion.Deposito.Codigo,

                CodigoInternoSKU = mov.SKUEmpresa.CodigosBarras.Where(x => x.EsInterno).First().CodigoBarras,

                TipoDocumentoNombre = mov.Documento == null ? null : mov.Documento.TipoDocumento.Nombre,
                TipoDocumentoID = mov.Documento == null ? (long?)null : mov.Documento.IDTipoDocumento,
                tTipoDocumentoTipoDoc = mov.Documento == null ? (int?)null : mov.Documento.TipoDocumento.tTipo,

                IDOrdenEntregaParcial = mov.IDEntregaParcial,
                IDOrden = mov.IDEntregaParcial != null ? mov.OrdenEntregaParcial.IDOrden : (long?)null,
                NroOrden = mov.IDEntregaParcial != null ? mov.OrdenEntregaParcial.Orden.NroOrdenProveedor : null,

                IDSucursal = mov.IDSucursal,
            });

            return ret.ToList();
        }

        #region STOCK

        /// <summary>
        /// Obtiene el stock actual y los disponibles por mes de los SKUs en la sucursal indicada
        /// </summary>
        /// <param name="fechaDesde">Fecha desde para calculr el disponible. Por ejemplo a partir del mes que viene</param>
        /// <param name="fechaHasta">Fecha hasta para clacular. Hasta el mes que viene</param>
        internal List<SKUEmpresaDisponible> GetSKUsEmpresaDisponible(List<SKUEmpresaSelectionData> skus, EntityID<Sucursal> sucursal, DateTime? fechaDesde, DateTime fechaHasta)
        {
            // A null branch throws, and a null or empty SKU list returns an empty list before any
            // query runs.
            if (sucursal == null)
                throw new ArgumentNullException("sucursal");
            if (skus == null || !skus.Any())
                return new List<SKUEmpresaDisponible>();

            // Only current availability is supported as the start, so any non-null fechaDesde
            // throws NotImplementedException.
            if (fechaDesde != null)
                throw new NotImplementedException("No se ha implementado sacar el disponible a una fecha distinta de hoy");

            var mgrStock = new StockCommonMgr(Context, CallerUser, Empresa, Sucursal);
            // First query: the current stock snapshot for the given SKUs in the one branch.
            var consultaStockBase = mgrStock.GetConsultaStockSKUsEmpresa(skus, new List<long>() { sucursal.ID }, false, false);

            var ret = new Dictionary<long, SKUEmpresaDisponible>(consultaStockBase.Count);

            foreach (var csb in consultaStockBase)
            {
                // SKUs whose snapshot amounts are all zero get no entry at this stage.
                if (csb.AreAllZero())
                    continue;

                var skuDisponible = new SKUEmpresaDisponible()
                {
                    SKUEmpresa = csb.SKUEmpresaData,
                    StockActual = csb.CantDeposito
                };
                // Key 0 holds the current snapshot: in-transit plus to-ship, to-ship, and
                // theoretical available.
                skuDisponible.Disponible.Add(0, new DisponibleCant(
                                                         csb.CantARemitir + csb.CantEnTransitoRecibir,
                                                        csb.CantARemitir,
                                                        csb.CantDisponibleTeorica
                        ));
                ret.Add(csb.IDSkuEmpresa, skuDisponible);
            }

            //Completo los disponibles a futuro con calificacion de compras.

            fechaHasta = DateTimeUtil.GetDateCeiling(DateTimeUtil.GetFirstDayOfMonth(fechaHasta));
            //quiero que siempre este calculando por meses hasta el mes de la fecha hasta, salvo que el mes del final sea = al mes actual. O sea que todos sean meses
            var primerFecha = DateTimeUtil.GetDateFloor(DateTimeUtil.GetFirstDayOfMonth(DateTime.Now)).AddMonths(1);
            for (DateTime fecha = primerFecha; fecha < fechaHasta; fecha = fecha.AddMonths(1))
            {
                // Each monthly query covers the window [fecha, fecha + 1 month) with the third
                // flag set to true, unlike the snapshot query.
                var consultaStock = mgrStock.GetConsultaStockSKUsEmpresa(skus, new List<long>() { sucursal.ID }, true, false, fecha, fecha.AddMonths(1));

                foreach (var csb in consultaStock)
                {
                    if (csb.AreAllZero())
                        continue;

                    SKUEmpresaDisponible skuDisponible;
                    // A SKU that was all zero in the snapshot but has amounts in a future month
                    // gets its entry here, with StockActual from that month's query.
                    ret.TryGetValue(csb.IDSkuEmpresa, out skuDisponible);
                    if (skuDisponible == null)
                    {
                        skuDisponible = new SKUEmpresaDisponible()
                        {
                            SKUEmpresa = csb.SKUEmpresaData,
                            StockActual = csb.CantDeposito
                        };
                        ret.Add(csb.IDSkuEmpresa, skuDisponible);
                    }

                    // Future months are keyed by fecha.Month (1 to 12), and 0 is the current
                    // snapshot. A range longer than twelve months adds 12 for each full year past
                    // primerFecha (13 to 24 in the second year), so no key repeats. For future
                    // months the first amount is CantPedida plus in-transit, where the current
                    // snapshot uses CantARemitir plus in-transit.
                    skuDisponible.Disponible.Add(fecha.Month + 12 * (((fecha.Year - primerFecha.Year) * 12 + fecha.Month - primerFecha.Month) / 12), new DisponibleCant(
                                                                csb.CantPedida + csb.CantEnTransitoRecibir,
                                                                csb.CantARemitir,
                                                                csb.CantDisponibleTeorica
                                                ));

                }
            }

            // Returns one entry per SKU that had non-zero amounts in the snapshot or in any month.
            return ret.Values.ToList();
        }

        #endregion
    }
}
