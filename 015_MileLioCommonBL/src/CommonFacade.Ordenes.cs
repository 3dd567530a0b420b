/*
 * Holds the business operations for Orden records and their partial deliveries
 * (OrdenEntregaParcial), plus two queries about branch objectives. Each method opens its own
 * context with CreateNewContext inside a using block, and sends any exception through
 * BLExceptionHandler.HandleException before throwing what it returns. The two save methods follow
 * the same sequence: load the stored entity with its children, snapshot it into a fresh object,
 * and copy the caller's values onto it. StockCommonMgr then applies its logic with both versions,
 * and added and removed children are registered before one SaveChanges. The saved state is copied
 * back to the caller's object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Entities;
using std = MileLio.Commons;
using MileLio.Entities.Utils;
using MileLio.Common.BL.Utils;
using MileLio.Server.BL.Model;
using MileLio.Server.BL.Model.ReportsDTO;

namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {
        /// <summary>
        /// Inserts when ordenUI is new and updates otherwise, returning the stored IDOrden. For a
        /// new order ordenOriginal stays null, so StockCommonMgr.SaveOrden receives null as the
        /// previous version.
        /// </summary>
        public long SaveOrden(Orden ordenUI, bool esRemitoIngreso)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    Orden orden = null;
                    Orden ordenOriginal = null;
                    if (ordenUI.IsNewEntity())
                        orden = new Orden();
                    else
                    {
                        // SKUs and partial deliveries are loaded with the order so that CopyTo and
                        // the stock step below work against the stored children.
                        orden = ctx.EmptyOrdenSet
                            .Include(x => x.SKUs.ElementAt(0).SKUEmpresa)
                            .Include(x => x.EntregasParciales.ElementAt(0).Proveedor)
                            .Include(x => x.EntregasParciales.ElementAt(0).SKUs)
                            .SingleOrDefault(x => x.IDOrden == ordenUI.ID);

                        // A non-new ID with no stored row is rejected rather than inserted as a
                        // new order.
                        if (orden == null)
                            throw new EntityNotFoundException(typeof(Orden), ordenUI.ID);

                        // The snapshot must be taken before ordenUI is copied onto orden, or the
                        // stock step would see the new values as the original.
                        ordenOriginal = new Orden();
                        orden.CopyTo(ordenOriginal);
                    }

                    // CopyTo overwrites orden and reports which SKUs, deliveries and delivery SKUs
                    // were added or removed by the caller.
                    OrdenCloneReturn cloneReturn = ordenUI.CopyTo(orden);
                    orden.StartTracking();

                    StockCommonMgr stockCommonMgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    // Runs with the merged order, the pre-edit snapshot and the change lists, and
                    // before anything is saved, so its work is committed in the same SaveChanges.
                    stockCommonMgr.SaveOrden(orden,
                                esRemitoIngreso,
                                ordenOriginal,
                                cloneReturn);

                    // New children are attached with ApplyChanges and dropped ones are marked for
                    // deletion, so all three child levels are written in the single SaveChanges
                    // below.
                    cloneReturn.SKUsNuevos.ForEach(x => ctx.ApplyChanges(x));
                    cloneReturn.SKUsBorrados.ForEach(x => ctx.DeleteObject(x));
                    cloneReturn.EntregasNuevas.ForEach(x => ctx.ApplyChanges(x));
                    cloneReturn.EntregasBorradas.ForEach(x => ctx.DeleteObject(x));
                    cloneReturn.EntregaSKUsNuevos.ForEach(x => ctx.ApplyChanges(x));
                    cloneReturn.EntregaSKUsBorrados.ForEach(x => ctx.DeleteObject(x));

                    ctx.SaveChanges();
                    // Copying back lets the caller's object pick up values produced by the save,
                    // such as the ID of a newly inserted order.
                    orden.CopyTo(ordenUI);

                    return orden.IDOrden;
                }
            }
            catch (Exception ex)
            {
                // ordenUI is passed so the handler can relate the error to the entity being saved.
                throw Common.BL.Utils.BLExceptionHandler.HandleException(ex, ordenUI);
            }
        }

        /// <summary>
        /// Only updates an existing delivery and never creates one. It returns true when
        /// SaveChanges reports at least one affected row, so an edit that changes nothing yields
        /// false.
        /// </summary>
        public bool SaveOrdenEntregaParcial(OrdenEntregaParcial entregaUI)
        {
            try
            {
                bool success = false;
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    // The parent order is loaded with its SKUs and all of its deliveries' SKUs,
                    // alongside this delivery's own SKUs.
                    OrdenEntregaParcial entrega = ctx.EmptyOrdenEntregaParcialSet
                                                    .Include(x => x.Orden.SKUs)
                                                    .Include(x => x.Orden.EntregasParciales.ElementAt(0).SKUs)
                                                    .Include(x => x.SKUs.ElementAt(0).SKUEmpresa)
                                                    .FirstOrDefault(x => x.IDOrdenEntregaParcial == entregaUI.ID);

                    if (entrega == null)
                        throw new EntityNotFoundException(typeof(OrdenEntregaParcial), entregaUI.ID);

                    // The snapshot of the stored delivery is what StockCommonMgr compares against
                    // after the caller's values are applied.
                    OrdenEntregaParcial entregaOriginal = new OrdenEntregaParcial();
                    entrega.CopyTo(entregaOriginal);

                    // Item1 holds delivery SKUs added by the caller and Item2 those removed.
                    // Unlike SaveOrden, they are registered with the context before tracking
                    // starts.
                    Tuple<List<OrdenEntregaParcialSKU>, List<OrdenEntregaParcialSKU>> returnClone = entregaUI.CopyTo(entrega);
                    returnClone.Item1.ForEach(x => ctx.ApplyChanges(x));
                    returnClone.Item2.ForEach(x => ctx.DeleteObject(x));

                    entrega.StartTracking();

                    StockCommonMgr stockCommonMgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    stockCommonMgr.SaveOrdenEntregaParcial(entrega, entregaOriginal);

                    // Saves the merged delivery, its SKU changes and whatever the stock step
                    // changed, all in one SaveChanges.
                    success = ctx.SaveChanges() > 0;
                    entrega.CopyTo(entregaUI);
                }
                
                return success;
            }
            catch (Exception ex)
            {
                throw Common.BL.Utils.BLExceptionHandler.HandleException(ex, entregaUI);
            }
        }

        /// <summary>
        /// Deletes an order through the DeleteOrden stored procedure after detaching a Remito that
        /// still points to it.
        /// </summary>
        public void DeleteOrden(EntityID<Orden> ordenID)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    // Este paso es necesario porque en la base de datos queda una relacion entre
                    // UnionPedidoRemito y un remito, entonces si se intenta borrar la orden, sale por error de 
                    // FK al intentar borrar ese futuro remito.
                    Remito futuroRemito = ctx.EmptyRemitoSet
                                    .Where(x => x.IDOrdenAnulacion == ordenID.ID)
                                    .FirstOrDefault();

                    if (futuroRemito != null)
                    {
                        // Saved on its own so the cleared reference is committed before the stored
                        // procedure runs.
                        futuroRemito.IDOrdenAnulacion = null;
                        ctx.SaveChanges();
                    }

                    //Llamo stored procedure
                    ctx.ExecuteStoreProcedure("DeleteOrden", 30,
                                              new StoredProcedureParameter("ID_ORDEN", ordenID.ID, System.Data.DbType.Int64,
                                                                           false, System.Data.ParameterDirection.Input),
                                              new StoredProcedureParameter("USAR_FECHA_MOVIMIENTOS_ORIGINALES_PARA_CONTRAMOVIMIENTOS", true,
                                                                           System.Data.DbType.Boolean,
                                                                           true, System.Data.ParameterDirection.Input)
                                             );
                }
            }
            catch (Exception ex)
            {
                throw Common.BL.Utils.BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Cambia el estado de la Orden indicada a cerrado, para indicar que la corresponiente orden no recibirá más entregas parciales.
        /// </summary>
        /// <param name="idOrden"></param>
        /// <returns></returns>
        public bool CerrarOrden(EntityID<Orden> idOrden)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    // Passing true closes the order. The result is whatever UpdateEstadoOrden
                    // returns.
                    return new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal).UpdateEstadoOrden(idOrden, true);
                }
            }
            catch (Exception ex)
            {
                throw Common.BL.Utils.BLExceptionHandler.HandleException(ex, typeof(Pedido).Name);
            }
        }

        /// <summary>
        /// Cambia el estado de la Orden indicada a abierto, para indicar que la orden indicada está habilitada para recibir Entregas Parciales.
        /// </summary>
        /// <param name="idOrden"></param>
        /// <returns></returns>
        public bool AbrirOrden(EntityID<Orden> idOrden)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    // Passing false reopens the order, the reverse of CerrarOrden.
                    return new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal).UpdateEstadoOrden(idOrden, false);
                }
            }
            catch (Exception ex)
            {
                throw Common.BL.Utils.BLExceptionHandler.HandleException(ex, typeof(Pedido).Name);
            }
        }

        /// <summary>
        /// Deletes a partial delivery only through the Delete_Entrega_Parcial stored procedure.
        /// Nothing is loaded and StockCommonMgr is not involved.
        /// </summary>
        public void DeleteEntregaParcialST(EntityID<OrdenEntregaParcial> idOrdenEntregaParcial)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    ctx.ExecuteStoreProcedure("Delete_Entrega_Parcial", 30,
                                              new StoredProcedureParameter("ID_ORDEN_ENTREGA_PARCIAL", idOrdenEntregaParcial.ID, System.Data.DbType.Int64,
                                                                           false, System.Data.ParameterDirection.Input)
                                             );
                }
            }
            catch (Exception ex)
            {
                throw Common.BL.Utils.BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Delegates to SucursalCommonMgr with the given branch. includeObjetivoDiario is passed
        /// through unchanged.
        /// </summary>
        public List<RptObjetivoSucursal> GetObjetivosActualesSucursal(EntityID<Sucursal> sucursal, bool includeObjetivoDiario)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    return new SucursalCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetObjetivosActualesSucursal(sucursal, includeObjetivoDiario);
                }
            }
            catch (Exception ex)
            {
                throw Common.BL.Utils.BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Delegates to SucursalCommonMgr, and each call opens and disposes its own context.
        /// </summary>
        public List<string> GetNombresObjetivos()
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    return new SucursalCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetNombresObjetivos();
                }
            }
            catch (Exception ex)
            {
                throw Common.BL.Utils.BLExceptionHandler.HandleException(ex);
            }
        }
    }
}
