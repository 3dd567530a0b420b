/*
 * Provides the server operations for a sucursal's enabled payment types, currency quotes, sucursal
 * groups, employees, productos, SKUs and temporadas. Most methods open a fresh MileLioEntities
 * context with CreateNewContext. Each then either applies self-tracking entity changes directly or
 * delegates to FacturacionMgr, SeguridadMgr or ProductoMgr, built from CallerUser, Empresa and
 * Sucursal. It then commits with SaveChanges and calls AcceptChanges on the entities passed in.
 * Read methods with an optional QueryHelper get their context through GetContext and hand it to
 * DisposeIfNeeded in a finally block. Exceptions are passed to BLExceptionHandler.HandleException
 * and its result is thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MileLio.Entities;
using MileLio.Entities.Utils;
using MileLio.Common.BL;
using MileLio.Common.BL.Utils;
using MileLio.Common.BL.ParamObjects;
using MileLio.Commons.Utils;
using System.Diagnostics;

namespace MileLio.Server.BL
{
    public partial class ServerFacade : CommonFacade
    {
        /// <summary>
        /// Adds the given payment types to the enabled list of one sucursal or, when sucursal is
        /// null, of every sucursal in grupo. An empty tipos list does nothing. When both sucursal
        /// and grupo are null, the types are applied to the context but SaveChanges is never
        /// called, so nothing is stored.
        /// </summary>
        public void SaveSucursalTiposMedioPago(Sucursal sucursal, GrupoSucursales grupo, List<TipoMedioPago> tipos)
        {
            try 
            {
                if (tipos.Any())
                {
                    using (MileLioEntities ctx = CreateNewContext())
                    {
                        // Applies each tipo to ctx before the sucursal is loaded, so the instances
                        // added to the collections below carry their tracked state into this
                        // context.
                        tipos.ForEach(x => ctx.ApplyChanges(x));

                        if (sucursal != null)
                        {
                            // Reloads the sucursal with its enabled types, replacing the instance
                            // passed in. Single throws when no row has that ID, and that error
                            // goes through the handler below.
                            sucursal = ctx.EmptySucursalSet.Include(x => x.TiposMediosPagoHabilitados)
                                                           .Single(x => x.IDSucursal == sucursal.ID);

                            // Tracking must start before the collection is changed, or the
                            // additions are not recorded for ApplyChanges.
                            sucursal.StartTracking();

                            foreach (var tipo in tipos)
                            {
                                // Skips types already linked by IDTipoMedioPago, so no type is
                                // added twice. For example, if the sucursal has type 3 and tipos
                                // holds 3 and 5, only 5 is added.
                                if (!sucursal.TiposMediosPagoHabilitados.Any(x => x.IDTipoMedioPago == tipo.ID))
                                    sucursal.TiposMediosPagoHabilitados.Add(tipo);
                            }

                            ctx.ApplyChanges<Sucursal>(sucursal);
                            ctx.SaveChanges();
                            // Resets the tracking state of the reloaded sucursal once the commit
                            // has succeeded.
                            sucursal.AcceptChanges();
                        }
                        else if(grupo != null)
                        {
                            // Copies the ID into a local before grupo is reassigned, so the query
                            // predicate reads the ID of the group that was passed in.
                            var idGrupo = grupo.ID;
                            // The include expression reaches from Sucursales to each sucursal's
                            // TiposMediosPagoHabilitados, so the loop below can check existing
                            // types. First throws when no group has that ID.
                            grupo = ctx.EmptyGrupoSucursalesSet.Include(x => x.Sucursales.First().TiposMediosPagoHabilitados).First(x => x.IDGrupoSucursales == idGrupo);

                            // Repeats the single-sucursal logic for each member of the group,
                            // deduplicating by IDTipoMedioPago in the same way.
                            foreach (Sucursal sucu in grupo.Sucursales)
                            {
                                sucu.StartTracking();

                                foreach (var tipo in tipos)
                                {
                                    if (!sucu.TiposMediosPagoHabilitados.Any(x => x.IDTipoMedioPago == tipo.ID))
                                        sucu.TiposMediosPagoHabilitados.Add(tipo);
                                }

                                ctx.ApplyChanges<Sucursal>(sucu);
                            }
                            
                            // A single SaveChanges commits the changes of all the group's
                            // sucursales together.
                            ctx.SaveChanges();
                            // ToList copies the collection so that ForEach can run AcceptChanges
                            // on each sucursal.
                            grupo.Sucursales.ToList().ForEach(x => x.AcceptChanges());
                        }                    
                    }
                }
            }
            catch (Exception dbEx)
            {
                throw BLExceptionHandler.HandleException(dbEx);
            }
        }

        /// <summary>
        /// Returns up to maxItemsToTake recent quotes for the currency, as computed by
        /// FacturacionMgr. The context is shared with qHelper when one is given.
        /// </summary>
        public List<MileLio.Entities.MonedaCotizacion> GetLastCotizaciones(MileLio.Commons.Utils.EntityID<MileLio.Entities.Moneda> idMoneda, int maxItemsToTake, QueryHelper qHelper=null)
        {
            // GetContext supplies the context to use. The same qHelper is later passed to
            // DisposeIfNeeded, which decides whether this context is released here.
            MileLioEntities contextToUse = GetContext(qHelper);

            try
            {
                return new FacturacionMgr(contextToUse, CallerUser, Empresa, Sucursal).GetLastCotizaciones(idMoneda, maxItemsToTake);
            }

            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
            finally
            {
                DisposeIfNeeded(qHelper, contextToUse);
            }
        }

        /// <summary>
        /// FacturacionMgr prepares the deletion in ctx, and SaveChanges then makes it permanent.
        /// </summary>
        public void DeleteMonedaCotizacion(MonedaCotizacion e)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    new FacturacionMgr(ctx, CallerUser, Empresa, Sucursal).DeleteMonedaCotizacion(e);
                    ctx.SaveChanges();
                }
            }
            catch (Exception dbEx)
            {
                throw BLExceptionHandler.HandleException(dbEx);
            }
        }

        /// <summary>
        /// Applies the whole group graph, commits it and resets its tracking. On failure the entity
        /// is passed to the handler along with the exception.
        /// </summary>
        public void SaveGrupoSucursales(GrupoSucursales e)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    ctx.ApplyChanges(e);
                    ctx.SaveChanges();
                    e.AcceptChanges();
                }
            }
            catch (Exception dbEx)
            {
                throw BLExceptionHandler.HandleException(dbEx, e);
            }
        }

        /// <summary>
        /// Overrides the base facade's save: SeguridadMgr applies the employee, with the optional
        /// idSucursal, to ctx before the commit.
        /// </summary>
        public override void SaveEmpleado(Empleado e, EntityID<Sucursal> idSucursal = null)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    new SeguridadMgr(ctx, CallerUser, Empresa, Sucursal).SaveEmpleado(e, idSucursal);
                    ctx.SaveChanges();
                    e.AcceptChanges();
                }
            }
            catch (Exception dbEx)
            {
                throw BLExceptionHandler.HandleException(dbEx, e);
            }
        }

        /// <summary>
        /// Saves several employees in one transaction-scoped SaveChanges. If any row fails, none of
        /// the list is committed by this call.
        /// </summary>
        public void SaveEmpleadoList(List<Empleado> emp, List<EmpleadoLimitesUG> limiteUG = null)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    foreach (var e in emp)
                    {
                        // Each employee's EMPLEADO_LIMITES_UG records are applied before the
                        // employee itself.
                        foreach (var l in e.EMPLEADO_LIMITES_UG)
                        {
                            ctx.ApplyChanges(l);
                        }
                    }
                    
                    emp.ForEach(x => ctx.ApplyChanges(x));
                    ctx.SaveChanges();
                    emp.ForEach(x => x.AcceptChanges());
                }
            }
            catch (Exception dbEx)
            {
                throw BLExceptionHandler.HandleException(dbEx);
            }
        }

        /// <summary>
        /// Applies every change record, commits them in one SaveChanges, then resets tracking on
        /// each record.
        /// </summary>
        public void SaveCambioTipoEmpleado(List<CambioTipoEmpleado> cte)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    cte.ForEach(x => ctx.ApplyChanges(x));
                    ctx.SaveChanges();
                    cte.ForEach(x => x.AcceptChanges());
                }
            }
            catch (Exception dbEx)
            {
                throw BLExceptionHandler.HandleException(dbEx);
            }
        }
     
        /// <summary>
        /// The list is produced inside the using block, and the context is disposed after the
        /// return value has been computed.
        /// </summary>
        public List<CambioTipoEmpleadoSelectionData> GetCambiosTipoEmpleado()
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    return new SeguridadMgr(ctx, CallerUser, Empresa, Sucursal).GetCambiosTipoEmpleado();
                }
            }
            catch (Exception dbEx)
            {
                throw BLExceptionHandler.HandleException(dbEx);
            }
        }

        /// <summary>
        /// SeguridadMgr prepares the removal of the record with this id, and SaveChanges commits
        /// it.
        /// </summary>
        public void DeleteCambioTipoEmpleado(long id)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    new SeguridadMgr(ctx, CallerUser, Empresa, Sucursal).DeleteCambioTipoEmpleado(id);
                    ctx.SaveChanges();
                }
            }
            catch (Exception dbEx)
            {
                throw BLExceptionHandler.HandleException(dbEx, typeof(Producto).Name);
            }
        }
        
        #region Producto                

        /// <summary>
        /// Saves a producto through ProductoMgr, passing along the optional prices, the saldo flag,
        /// the cost for added SKUs, the company SKU creation flag and the removed images. It then
        /// runs two stored procedures that derive category data.
        /// </summary>
        public void SaveProducto(Producto producto, List<SKUPrecioEdit> precios=null, bool esSaldo = false, decimal? costoSKUsAdded = null, bool crearSKUsEmpresa = true, List<ProductoImagen> imagenesRemoved = null)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    new ProductoMgr(ctx, CallerUser, Empresa, Sucursal).SaveProducto(producto, precios, esSaldo, costoSKUsAdded, crearSKUsEmpresa, imagenesRemoved);

                    // The producto is committed and its tracking reset before the stored
                    // procedures run. A failure in them does not undo the save.
                    ctx.SaveChanges();
                    producto.AcceptChanges();

                    try
                    {
                        // Refreshes category data for this product's ID. Any exception is caught
                        // here, and execution stops in the debugger only when one is attached.
                        ctx.ExecuteStoreProcedure("UPDATE_Producto_Categorias_Table", 10, new StoredProcedureParameter("ID_PRODUCTO", producto.ID, DbType.Int64));
                    }
                    catch (Exception e)
                    {
                        var ess = e.Message;

                        if (Debugger.IsAttached)
                            Debugger.Break();
                    }

                    try
                    {
                        // INSERT_CATEGORIAS_WEB runs only for products enabled for web channels,
                        // and is given a database null instead of the product ID.
                        if (producto.HabilitadoCanalesWeb)
                            ctx.ExecuteStoreProcedure("INSERT_CATEGORIAS_WEB", 10, new StoredProcedureParameter("ID_PRODUCTO", DBNull.Value, DbType.Int64));
                    }
                    catch (Exception e)
                    {
                        var ess = e.Message;

                        if (Debugger.IsAttached)
                            Debugger.Break();
                    }

                }
            }
            catch (Exception dbEx)
            {
                // Ignores the Entity Framework error that says the database changes were committed
                // but the object context could not be updated, checked on the exception and on its
                // inner exception in English and two Spanish wordings. Because the data is already
                // stored, the caller sees success. Matching depends on the message text, so any
                // other wording or language is rethrown through the handler along with producto.
                if (dbEx.Message.Contains("The changes to the database were committed successfully, but an error occurred while updating the object context") ||
                    dbEx.Message.Contains("Se realizaron los cambios en la base de datos correctamente, pero se produjo un error al actualizar el contexto del objeto") ||
                    dbEx.Message.Contains("Se confirmaron correctamente los cambios en la base de datos, pero se produjo un error al actualizar el contexto del objeto") ||
                    (dbEx.InnerException != null && dbEx.InnerException.Message.Contains("The changes to the database were committed successfully, but an error occurred while updating the object context")) ||
                    (dbEx.InnerException != null && dbEx.InnerException.Message.Contains("Se realizaron los cambios en la base de datos correctamente, pero se produjo un error al actualizar el contexto del objeto")) ||
                    (dbEx.InnerException != null && dbEx.InnerException.Message.Contains("Se confirmaron correctamente los cambios en la base de datos, pero se produjo un error al actualizar el contexto del objeto")))
                {
                }
                else
                    throw BLExceptionHandler.HandleException(dbEx, producto);
            }
        }

        /// <summary>
        /// ProductoMgr prepares the removal of the SKU with this ID, and SaveChanges commits it.
        /// </summary>
        public void DeleteSKU(MileLio.Commons.Utils.EntityID<SKU> sku)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    new ProductoMgr(ctx, CallerUser, Empresa, Sucursal).DeleteSKU(sku);
                    ctx.SaveChanges();
                }
            }
            catch (Exception dbEx)
            {
                throw BLExceptionHandler.HandleException(dbEx);
            }
        }

        /// <summary>
        /// Replaces the product's internal code through ProductoMgr and commits the change in the
        /// same context.
        /// </summary>
        public void CambiarCodigoInternoProducto(MileLio.Commons.Utils.EntityID<Producto> productoID, string nuevoCodigo)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    new ProductoMgr(ctx, CallerUser, Empresa, Sucursal).CambiarCodigoInternoProducto(productoID, nuevoCodigo);
                    ctx.SaveChanges();
                }
            }
            catch (Exception dbEx)
            {
                throw BLExceptionHandler.HandleException(dbEx);
            }
        }

        /// <summary>
        /// Moves the product to another UnidadGestion through ProductoMgr and commits the change.
        /// </summary>
        public void CambiarUGProducto(MileLio.Commons.Utils.EntityID<Producto> productoID, MileLio.Commons.Utils.EntityID<UnidadGestion> nuevaUG)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    new ProductoMgr(ctx, CallerUser, Empresa, Sucursal).CambiarUGProducto(productoID, nuevaUG);
                    ctx.SaveChanges();
                }
            }
            catch (Exception dbEx)
            {
                throw BLExceptionHandler.HandleException(dbEx);
            }
        }

        /// <summary>
        /// Assigns and unassigns the listed products for the given empresa, using the impuesto and
        /// the company-code flag. The manager's pair of counts is returned only after SaveChanges
        /// succeeds.
        /// </summary>
        public Tuple<int,int> AsignarProductosAEmpresa(List<ProductoSelectionData> productosAsignados, List<ProductoSelectionData> productosDesAsignados, EntityID<Empresa> emp, EntityID<Impuesto> imp, bool agregarCodigosEmpresas)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {

                    var res = new ProductoMgr(ctx, CallerUser, Empresa, Sucursal).AsignarProductosAEmpresa(productosAsignados, productosDesAsignados, emp, imp, agregarCodigosEmpresas);
                    ctx.SaveChanges();
                    return res;
                }
            }
            catch (Exception dbEx)
            {
                throw BLExceptionHandler.HandleException(dbEx);
            }
        }


        /// <summary>
        /// On failure the handler receives the Producto type name in place of an entity instance.
        /// </summary>
        public void DeleteProducto(MileLio.Commons.Utils.EntityID<Producto> id)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    new ProductoMgr(ctx, CallerUser, Empresa, Sucursal).DeleteProducto(id);

                    ctx.SaveChanges();
                }
            }
            catch (Exception dbEx)
            {
                throw BLExceptionHandler.HandleException(dbEx, typeof(Producto).Name);
            }
        }

        /// <summary>
        /// onlyFromLoggedEmpresa is forwarded to ProductoMgr, which limits the result to the logged
        /// Empresa when set.
        /// </summary>
        public List<SKUEmpresa> GetSKUsEmpresaProducto(Producto producto, bool onlyFromLoggedEmpresa)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    return new ProductoMgr(ctx, CallerUser, Empresa, Sucursal).GetSKUsEmpresaProducto(producto, onlyFromLoggedEmpresa);
                }
            }
            catch (Exception dbEx)
            {
                throw BLExceptionHandler.HandleException(dbEx);
            }
        }

        /// <summary>
        /// Gathers the inputs ProductoMgr needs to build one SKU's internal code, loading from the
        /// database any parts that are missing from the object graph.
        /// </summary>
        public string GenerateCodigoInternoSKU(SKU sku, EntityID<Calidad> idCalidad, QueryHelper qHelper=null)
        {
            MileLioEntities contextToUse = GetContext(qHelper);
           
            try
            {
                // Uses the SKU's loaded Producto when present, and otherwise queries it with its
                // category values. First throws if the product does not exist.
                Producto prod = sku.Producto ?? contextToUse.EmptyProductoSet.Include(x => x.ValoresCategoria).Where(x => x.IDProducto == sku.IDProducto).First();

                // The SKU's own temporada takes priority over the product's. For example, a SKU
                // with no temporada on a product with temporada 4 uses 4.
                EntityID<Temporada> idTemporada = sku.GetReferenceEntityID(x => x.Temporada) ?? prod.GetReferenceEntityID(x => x.Temporada);
                
                var valoresProducto = prod.ValoresCategoria;
                // An empty loaded collection is treated as not loaded and is queried again.
                // FirstOrDefault can yield null, which is then passed on as a null list.
                if(!valoresProducto.Any()) valoresProducto = contextToUse.EmptyProductoSet.Where(x => x.IDProducto == prod.IDProducto).Select(x => x.ValoresCategoria).FirstOrDefault();

                var valoresSKU = sku.Valores;
                // Same fallback for the SKU's values, looked up by IDSKU.
                if (!valoresSKU.Any()) valoresSKU = contextToUse.EmptySKUSet.Where(x => x.IDSKU == sku.IDSKU).Select(x => x.Valores).FirstOrDefault();

                // The code is built from the logged Empresa, the SKU's talle, the given calidad,
                // the product's UnidadGestion, the chosen temporada, the product's code and both
                // value lists.
                return new ProductoMgr(contextToUse, CallerUser, Empresa, Sucursal)
                       .GenerateCodigoInternoSKU(Empresa.GetEntityID(), sku.GetReferenceEntityID(x => x.Talle), idCalidad, prod.GetReferenceEntityID(x => x.UnidadGestion), idTemporada, prod.CodigoInterno, valoresProducto != null ? valoresProducto.ToList() : null, valoresSKU != null ? valoresSKU.ToList() : null);
            }
            catch (Exception en)
            {
                throw BLExceptionHandler.HandleException(en);
            }
            finally
            {
                DisposeIfNeeded(qHelper, contextToUse);
            }
        }

        /// <summary>
        /// Loads the product with its category values once and lets ProductoMgr build a code for
        /// each SKU, returned keyed by the SKU instance.
        /// </summary>
        public Dictionary<SKU, string> GenerateCodigosInternosSKUs(List<SKU> skus, EntityID<Producto> p)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    Producto prod = ctx.EmptyProductoSet.Include(x => x.ValoresCategoria).Where(x => x.IDProducto == p.ID).FirstOrDefault();

                    // A missing product raises ObjectNotFoundException, which is then passed
                    // through the handler like any other error.
                    if (prod == null) throw new ObjectNotFoundException();

                    return new ProductoMgr(ctx, CallerUser, Empresa, Sucursal).GenerateCodigosInternosSKUs(skus, prod);
                }
            }
            catch (Exception en)
            {
                throw BLExceptionHandler.HandleException(en);
            }
        }

        /// <summary>
        /// Resolves the product ID behind a company-level product record. The context is borrowed
        /// from qHelper when one is given.
        /// </summary>
        public long GetProductoID(EntityID<ProductoEmpresa> idProductoEmpresa, QueryHelper qHelper = null)
        {
            MileLioEntities contextToUse = GetContext(qHelper);

            try
            {
                return new ProductoMgr(contextToUse, CallerUser, Empresa, Sucursal).GetProductoID(idProductoEmpresa);
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
            finally
            {
                DisposeIfNeeded(qHelper, contextToUse);
            }
        }

        /// <summary>
        /// Sets the saldo-at-product-level flag through ProductoMgr and returns the updated record
        /// once the commit succeeds.
        /// </summary>
        public ProductoEmpresa UpdateProductoEmpresaSaldoNivelProducto(EntityID<ProductoEmpresa> producto, bool saldoNiveProducto)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    var res = new ProductoMgr(ctx, CallerUser, Empresa, Sucursal).UpdateProductoEmpresaSaldoNivelProducto(producto, saldoNiveProducto);
                    ctx.SaveChanges();
                    return res;
                }
            }
            catch (Exception dbEx)
            {
                throw BLExceptionHandler.HandleException(dbEx);
            }
        }

        /// <summary>
        /// Product-level overload: ProductoMgr processes the selected company products, and they
        /// are committed together.
        /// </summary>
        public void PasajeLiquidacionSaldo(List<ProductoEmpresaSelectionData> productos)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    new ProductoMgr(ctx, CallerUser, Empresa, Sucursal).PasajeLiquidacionSaldo(productos);
                    ctx.SaveChanges();
                }
            }
            catch (Exception dbEx)
            {
                throw BLExceptionHandler.HandleException(dbEx);
            }
        }

        /// <summary>
        /// SKU-level overload of the same operation, taking company SKU selections instead of
        /// products.
        /// </summary>
        public void PasajeLiquidacionSaldo(List<SKUEmpresaSelectionData> skus)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    new ProductoMgr(ctx, CallerUser, Empresa, Sucursal).PasajeLiquidacionSaldo(skus);
                    ctx.SaveChanges();
                }
            }
            catch (Exception dbEx)
            {
                throw BLExceptionHandler.HandleException(dbEx);
            }
        }

        /// <summary>
        /// Moves a SKU under another product and points each of its company SKU records at the new
        /// product's company record.
        /// </summary>
        public void ChangeProductoOFSKU(long idSKU, long idProducto)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    
                    // FirstOrDefault returns null for an unknown idSKU or idProducto. The
                    // dereferences that follow then throw, and that exception goes through the
                    // handler.
                    SKU sk = ctx.SKUSet.Include(x => x.SKUsEmpresa).Where(x => x.IDSKU == idSKU).FirstOrDefault();
                    Producto productoSKU = ctx.ProductoSet.Include(x => x.ProductosEmpresa).Where( x => x.IDProducto == idProducto).FirstOrDefault();
                    sk.Producto = productoSKU;
                    foreach (var item in sk.SKUsEmpresa)
                    {
                        // Every SKUEmpresa of the SKU receives the ProductoEmpresa whose IDEmpresa
                        // matches the logged Empresa, or null when the new product has none.
                        item.ProductoEmpresa = productoSKU.ProductosEmpresa.Where(x => x.IDEmpresa == Empresa.IDEmpresa).FirstOrDefault();
                    }
                    ctx.ApplyChanges(sk);
                    ctx.SaveChanges();
                    sk.AcceptChanges();
                }

            }
            catch (Exception dbEx)
            {
                throw BLExceptionHandler.HandleException(dbEx);
            }
        }
        #endregion
        /// <summary>
        /// Applies the temporada, commits it and resets its tracking. On failure the entity is
        /// passed to the handler.
        /// </summary>
        public void SaveTemporada(Temporada e)
        {
            try 
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    ctx.ApplyChanges(e);
                    ctx.SaveChanges();
                    e.AcceptChanges();
                }
            }
            catch (Exception dbEx)
            {
                throw BLExceptionHandler.HandleException(dbEx, e);
            }
        }
    }
}
