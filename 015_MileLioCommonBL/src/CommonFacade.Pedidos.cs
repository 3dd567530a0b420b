using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Entities;
using MileLio.Commons.Exceptions;
using MileLio.Entities.Utils;
using System.Data;
using MileLio.Common.BL.ParamObjects;
using MileLio.Common.BL.Utils;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System.Transactions;

namespace MileLio.Common.BL
{
    /// <summary>
    /// Clase con los casos de uso publicos para el acceso de todas las funcionalidades de la logica de negocio.
    /// Los parametros de los métodos son simples.
    /// Todos los atributos deben asignarse por este medio, y no por medios internos de la base de datos.
    /// </summary>
    public partial class CommonFacade
    {
        #region Pedido

        /// <summary>
        /// Saves pedidoUI as a new Pedido. CopyTo returns the lines to update, the lines to delete
        /// and the address to apply.
        /// </summary>
        public Pedido ReplicarPedido(Pedido pedidoUI)
        {
            try
            {
                if (pedidoUI == null)
                    throw new ArgumentNullException("pedidoUI");
                using (MileLioEntities ctx = CreateNewContext())
                {
                    Pedido pedido = new Pedido();
                    //1. Copia el Pedido
                    Tuple<List<PedidoSKU>, List<PedidoSKU>, Direccion> reslt = pedidoUI.CopyTo(pedido);
                    //2. Actualiza los productos que teniam antes.
                    reslt.Item1.ForEach(x => ctx.ApplyChanges(x));
                    //3. Elimina los que no volvieron
                    reslt.Item2.ForEach(x => ctx.DeleteObject(x));
                    if (reslt.Item3 != null)
                        ctx.ApplyChanges(reslt.Item3);

                    // The copy starts with series TEMP and number 0 instead of the source's
                    // numbering.
                    pedido.SerieInterna = "TEMP";
                    pedido.NumeroInterno = 0;
                    // For example, an external number A-12 becomes "Copia de A-12".
                    pedido.NroPedidoExterno = StringUtils.FormatString("Copia de {0}", pedidoUI.NroPedidoExterno);
                    StockCommonMgr mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgr.SavePedido(pedido);
                    // Must run before IDDocumento and the item IDs are read below, since they are
                    // assigned on save.
                    ctx.SaveChanges();

                    if (pedidoUI.IsNewEntity())
                        pedidoUI.IDDocumento = pedido.IDDocumento;

                    foreach (PedidoSKU itemPedido in pedido.SKUs)
                    {
                        //Copiar el ID de los items del pedido original
                        PedidoSKU itemActualizar = pedidoUI.SKUs.Where(x => x.ID == 0 && x.IDSKUEmpresa == itemPedido.IDSKUEmpresa).FirstOrDefault();
                        if (itemActualizar != null)
                        {
                            itemActualizar.IDPedidoProducto = itemPedido.ID;
                            itemActualizar.FechaCreacion = itemPedido.FechaCreacion;
                        }
                    }
                    // Runs last so the IDs and dates copied back don't count as pending changes on
                    // pedidoUI.
                    pedidoUI.AcceptChanges();
                    return pedido;
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e, pedidoUI);
            }
        }

        /// <summary>
        /// Inserts a new pedido or updates the stored one. Single throws if IDDocumento isn't
        /// found.
        /// </summary>
        public void SavePedido(Pedido pedidoUI)
        {
            try
            {
                if (pedidoUI == null)
                    throw new ArgumentNullException("pedidoUI");
                using (MileLioEntities ctx = CreateNewContext())
                {
                    Pedido pedidoToSave = null;
                    if (pedidoUI.IsNewEntity())
                        pedidoToSave = new Pedido();
                    else
                        pedidoToSave = ctx.EmptyPedidoSet.Include(x => x.SKUs).Single(x => x.IDDocumento == pedidoUI.IDDocumento);

                    //Recalcula los totales antes de guardar
                    pedidoUI.CalularTotales();
                    // Must follow CalularTotales so the saved copy carries the recalculated
                    // totals.
                    Tuple<List<PedidoSKU>, List<PedidoSKU>, Direccion> reslt = pedidoUI.CopyTo(pedidoToSave);
                    //Actualiza los productos que teniam antes.
                    reslt.Item1.ForEach(x => ctx.ApplyChanges(x));
                    //Elimina los que no volvieron
                    reslt.Item2.ForEach(x => ctx.DeleteObject(x));
                    if (reslt.Item3 != null)
                        ctx.ApplyChanges(reslt.Item3);

                    // All changes go out in the single SaveChanges below. An exception before it
                    // leaves nothing saved.
                    StockCommonMgr mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgr.SavePedido(pedidoToSave);
                    ctx.SaveChanges();

                    if (pedidoUI.IsNewEntity())
                        pedidoUI.IDDocumento = pedidoToSave.IDDocumento;

                    foreach (PedidoSKU itemPedido in pedidoToSave.SKUs)
                    {
                        //Copiar el ID de los items del pedido original
                        PedidoSKU itemActualizar = pedidoUI.SKUs.Where(x => x.ID == 0 && x.IDSKUEmpresa == itemPedido.IDSKUEmpresa).FirstOrDefault();
                        if (itemActualizar != null)
                        {
                            itemActualizar.IDPedidoProducto = itemPedido.ID;
                            itemActualizar.FechaCreacion = itemPedido.FechaCreacion;
                        }
                    }
                    pedidoUI.AcceptChanges();
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e, pedidoUI);
            }
        }

        public void BorrarPedido(EntityID<Pedido> pedidoID)
        {
            try
            {
                if (pedidoID == null)
                    throw new ArgumentNullException("pedidoID");

                using (MileLioEntities ctx = CreateNewContext())
                {
                    StockCommonMgr mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    // The deletion rules live in the manager. Nothing is written unless
                    // SaveChanges is reached.
                    mgr.BorrarPedido(pedidoID);
                    ctx.SaveChanges();
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e, typeof(Remito).Name);
            }
        }

        /// <summary>
        /// Each state change uses its own context and one SaveChanges. If the manager throws,
        /// nothing is written.
        /// </summary>
        public void ConfirmarPedidoPorSolicitante(EntityID<Pedido> idPedido)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    StockCommonMgr mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgr.ConfirmarPedidoPorSolicitante(idPedido);
                    ctx.SaveChanges();
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e, typeof(Pedido).Name);
            }
        }
        public void AceptarPedido(EntityID<Pedido> idPedido)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    StockCommonMgr mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgr.AceptarPedido(idPedido);
                    ctx.SaveChanges();
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e, typeof(Pedido).Name);
            }
        }
        /// <summary>
        /// Metodo para volver un pedido  a su estado anterior. Es util cuando se han creado sus remitos correspondientes.
        /// </summary>
        /// <param name="idPedido"></param>
        public void VolverPedidoAEstadoAnterior(EntityID<Pedido> idPedido)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    StockCommonMgr mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgr.VolverPedidoAEstadoAnterior(idPedido);
                    ctx.SaveChanges();
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e, typeof(Pedido).Name);
            }
        }

        public void AbrirPedido(EntityID<Pedido> idPedido)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    StockCommonMgr mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgr.AbrirPedido(idPedido);
                    ctx.SaveChanges();
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e, typeof(Pedido).Name);
            }
        }

        public void CerrarPedido(EntityID<Pedido> idPedido)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    StockCommonMgr mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgr.CerrarPedido(idPedido);
                    ctx.SaveChanges();
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e, typeof(Pedido).Name);
            }
        }

        public void VolverRemitoAEstadoAnterior(EntityID<Remito> idRemito)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    StockCommonMgr mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    // SaveChanges commits the reverted remito before the procedure runs, so the
                    // procedure sees the new state. If the procedure then fails, the remito change
                    // stays saved.
                    var remi = mgr.VolverRemitoAEstadoAnterior(idRemito);
                    ctx.SaveChanges();

                    //ACTUALIZA EL ESTADO DEL PEDIDO
                    if (remi.IDPedido != null)
                        ctx.ExecuteStoreProcedure("SP_UPDATE_ESTADO_PEDIDO", 30,
                            new StoredProcedureParameter("ID_PEDIDO", remi.IDPedido.Value, System.Data.DbType.Int64));
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e, typeof(Pedido).Name);
            }
        }
        public void CancelarPedido(EntityID<Pedido> idPedido)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    StockCommonMgr mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgr.CancelarPedido(idPedido);
                    ctx.SaveChanges();
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e, typeof(Pedido).Name);
            }
        }
        /// <summary>
        /// Only stored pedidos can be reactivated. Afterwards pedidoUI is overwritten with the
        /// saved state, including its numbering.
        /// </summary>
        public void ReactivarPedido(Pedido pedidoUI)
        {
            try
            {
                if (pedidoUI == null)
                    throw new ArgumentNullException("pedidoUI");

                if (pedidoUI.IsNewEntity())
                    throw new ErrorDeProgramacionException("No se puede reactivar un pedido nuevo.");

                using (MileLioEntities ctx = CreateNewContext())
                {
                    var pedidoToSave = ctx.EmptyPedidoSet.Include(x => x.SKUs).Single(x => x.IDDocumento == pedidoUI.IDDocumento);

                    if (pedidoToSave == null)
                        throw new EntityNotFoundException(typeof(Remito), pedidoUI.ID);

                    // CopyTo runs on the tracked entity with its SKUs loaded, so removed lines are
                    // deleted.
                    Tuple<List<PedidoSKU>, List<PedidoSKU>, Direccion> reslt = pedidoUI.CopyTo(pedidoToSave);
                    //Actualiza los productos que teniam antes.
                    reslt.Item1.ForEach(x => ctx.ApplyChanges(x));
                    //Elimina los que no volvieron
                    reslt.Item2.ForEach(x => ctx.DeleteObject(x));
                    if (reslt.Item3 != null)
                        ctx.ApplyChanges(reslt.Item3);

                    StockCommonMgr mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgr.ReactivarPedido(pedidoToSave);
                    ctx.SaveChanges();

                    //Obtengo los datos del Número de pedido para refrescar el objeto Pedido
                    var dato = ctx.EmptyPedidoSet.Where(x => x.IDDocumento == pedidoToSave.ID).Select(x => new
                    {
                        NumeroInterno = x.NumeroInterno,
                        SerieInterna = x.SerieInterna,
                        FechaImpresion = x.FechaImpresion,
                        IDPOS = x.IDPOS
                    }).First();

                    pedidoToSave.SerieInterna = dato.SerieInterna;
                    pedidoToSave.NumeroInterno = dato.NumeroInterno;
                    pedidoToSave.FechaImpresion = dato.FechaImpresion;
                    pedidoToSave.IDPOS = dato.IDPOS;

                    //Refresco el objeto pedido que recibió el webservice.
                    pedidoToSave.CopyTo(pedidoUI);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e, typeof(Pedido).Name);
            }
        }

        /// <summary>
        /// Read only, with no SaveChanges. The manager's result is returned before the context is
        /// disposed.
        /// </summary>
        public List<PedidoSelectionData> GetPedidosByFilter(EntityID<Pedido> idPedido, EntityID<Sucursal> idSucursalOrigen, EntityID<Sucursal> idSucursalDestino, EntityID<ClienteMayorista> idClienteMayorista, EstadoPedido? estado,
                                                            DateTime? desde, DateTime? hasta, DateTime? limiteDesde, DateTime? limiteHasta, bool mostrarCancelados, string NroPedidoExterno, bool mostrarPedidosSinAceptarPorSolicitante, EntityID<Temporada> idTemporada)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    StockCommonMgr mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    return mgr.GetPedidosByFilter(idPedido, idSucursalOrigen, idSucursalDestino, idClienteMayorista, estado, desde, hasta, limiteDesde, limiteHasta, mostrarCancelados, NroPedidoExterno, mostrarPedidosSinAceptarPorSolicitante, idTemporada);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Read only, with no SaveChanges. The filtering rules live in the manager.
        /// </summary>
        public List<ServirPedidoPorProductoItem> GetItemsForServirPedidoPorProducto(ProductoFilterParam filter, bool mostrarSuspendidosPorCredito,
                                                                                    DateTime fechaLimitePosteriorA, DateTime? fechaStock,
                                                                                    List<UnidadGestion> allUnidadesGestionFiltradas)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    StockCommonMgr mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    return mgr.GetItemsForServirPedidoPorProducto(filter, mostrarSuspendidosPorCredito, fechaLimitePosteriorA, fechaStock, allUnidadesGestionFiltradas);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Lookup only, with no SaveChanges. The context is disposed on return.
        /// </summary>
        public Remito GetPrimerRemitoAbiertoDePedido(EntityID<TipoDocumento> tipoDoc, EntityID<Deposito> depositoOrigen, long idPedido)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    StockCommonMgr mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    return mgr.GetPrimerRemitoAbiertoDePedido(tipoDoc, depositoOrigen, idPedido);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }
        #endregion
    }
}
