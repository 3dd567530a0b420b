/*
 * Server-side entry points for coupon reconciliation, SKU and barcode maintenance, a VAT
 * sub-journal report, payment types and terms, size charts, suppliers and orders. Most write
 * methods follow one pattern: open a fresh context with CreateNewContext, let a manager
 * (FacturacionMgr, ProductoMgr or StockMgr) built with the caller user, company and branch do the
 * work, then call SaveChanges. Query methods with an optional QueryHelper get their context from
 * GetContext and return it through DisposeIfNeeded in a finally block. Every public method catches
 * any exception and throws the one returned by BLExceptionHandler.HandleException. SaveSKUEmpresa
 * chains several contexts in a fixed order: the SKU first, then its comments, then components,
 * then category values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Common.BL;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Common.BL.Utils;
using MileLio.Commons.Interfaces;
using MileLio.Entities.Utils;
using System.Xml.Serialization;
using MileLio.Common.BL.ParamObjects;
using MileLio.Server.BL.ParamObjects;
using MileLio.Reports.ReportesLegales;
using MileLio.Reports.ListadosOperativos;
using MileLio.Reports.ListadosOperativos.Adapters;

namespace MileLio.Server.BL
{
    partial class ServerFacade : CommonFacade
    {

        #region Consolidator

        /// <summary>
        /// Both lists go to the manager on one context and are written by the single SaveChanges
        /// below. If the manager throws, SaveChanges is never reached.
        /// </summary>
        public void SaveConciliacion(List<CuponesConciliacion> changes, List<CuponesConciliacion> toDelete)
        {
            try
            {
                using (var c = CreateNewContext())
                {
                    new FacturacionMgr(c, this.CallerUser, this.Empresa, this.Sucursal).SaveConciliacion(changes, toDelete);
                    c.SaveChanges();

                }
            }
            catch (Exception ex)
            {
                // The exception returned by HandleException is thrown, not the caught one, so
                // callers see the handler's translated exception.
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Metodo usado para cambiar el tipo de autorizacion de una forma TC-Extrna (Manual / Automatica)
        /// </summary>
        /// <param name="autorizacionManual"></param>
        public void ChangeTipoAutorizacionTCExterna(FacturaSelectionData factura, FacturaSelectionData.FacturaMedioPagoSelectionData medioPago, bool autorizacionManual)
        {
            try
            {
                using (var c = CreateNewContext())
                {
                    // The manager applies the manual or automatic flag to the given invoice and
                    // payment method. The flag is persisted only if the manager returns without
                    // throwing.
                    new FacturacionMgr(c, this.CallerUser, this.Empresa, this.Sucursal).ChangeTipoAutorizacionTCExterna(factura, medioPago, autorizacionManual);
                    c.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        #endregion


        /// <summary>
        /// This method makes no SaveChanges call itself and only returns what the manager builds
        /// from the value combinations.
        /// </summary>
        public List<SKU> GenerateSKUsFromCombinations(int cantSKUs, int cantValoresPerSKU, List<ISTEntity> valores, bool skusContabilizanStock, EntityID<Temporada> temporada, bool productoRequiereTalle, QueryHelper qHelper = null)
        {
            var context = GetContext(qHelper);
            try
            {
                return new ProductoMgr(context, this.CallerUser, this.Empresa, this.Sucursal).GenerateSKUsFromCombinations(cantSKUs, cantValoresPerSKU, valores, skusContabilizanStock, temporada, productoRequiereTalle);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                // The finally block passes the context back with qHelper on success and on
                // failure, so a shared context is handled the same way in both cases.
                DisposeIfNeeded(qHelper, context);
            }
        }


        public void SaveSKUEmpresa(SKUEmpresa skuEmp, List<SKUComponente> componentes)
        {
            try
            {
                using (var c = CreateNewContext())
                {
                    // The SKUEmpresa is saved and committed on context c before anything else, so
                    // the rows read by the later contexts already include it.
                    new ProductoMgr(c, this.CallerUser, this.Empresa, this.Sucursal).SaveSKUEmpresa(skuEmp);
                    c.SaveChanges();
                    // A separate context reloads the stored SKU by IDSKU and copies only
                    // Comentarios from the incoming SKU onto it. No other SKU field is written by
                    // this step.
                    using (var c1 = CreateNewContext())
                    {
                        var sku = c1.SKUSet.Where(x => x.IDSKU == skuEmp.IDSKU).FirstOrDefault();
                        sku.Comentarios = skuEmp.SKU.Comentarios;
                        c1.ApplyChanges(sku);
                        c1.SaveChanges();
                    }

                    // When componentes is null, component syncing and the category-value update
                    // are both skipped. Only the SKUEmpresa and its comments are saved.
                    if (componentes != null)
                    {
                        // Components held by skuEmp but missing from the new list are marked for
                        // removal. New, unsaved ones are left out because they have no row to
                        // delete. Only the IDs are kept, so the rows can be loaded in another
                        // context. For example, stored {A,B} and new {B,C} gives toDelete = [id of
                        // A].
                        var toDelete = skuEmp.Componentes.Except(componentes).Where(x => !x.IsNewEntity()).Select(x => x.IDSKUEmpresaComponente).ToList();

                        // With the same example, stored {A,B} and new {B,C}, only C is attached
                        // and inserted. Except compares entities with their own equality, so the
                        // match depends on how SKUComponente defines it.
                        var listComponentesAdd = componentes.Except(skuEmp.Componentes).ToList();
                        foreach (var skuComp in listComponentesAdd)
                        {
                            // Components that are only in the new list are attached to c and
                            // saved right after this loop.
                            c.ApplyChanges(skuComp);
                        }
                        // This call runs even when nothing was attached.
                        c.SaveChanges();

                        if (toDelete.Any())
                        {
                            // Rows to remove are fetched by ID in a fresh context and deleted
                            // there, so this step does not depend on what context c tracks. The
                            // category values are then saved by SaveNewSKUVCat.
                            using (var c1 = CreateNewContext())
                            {
                                var skuCompDelete = c1.EmptySKUComponenteSet.Where(x => toDelete.Contains(x.IDSKUEmpresaComponente)).ToList();
                                foreach (var dr in skuCompDelete)
                                {
                                    c1.DeleteObject(dr);
                                }

                                c1.SaveChanges();
                            }
                        }

                        //Se guarda en la nueva tabla SKUValorCategoria si corresponde
                        this.SaveNewSKUVCat(skuEmp);
                    }

                }
            }
            catch (Exception ex)
            {
                // skuEmp is passed to the handler together with the exception.
                throw BLExceptionHandler.HandleException(ex, skuEmp);
            }
        }

        public void SaveCodigosBarra(List<SKUEmpresaCodigo> skus)
        {
            try
            {
                using (var c = CreateNewContext())
                {
                    // All barcode rows are handed to the manager at once and committed by one
                    // SaveChanges.
                    new ProductoMgr(c, this.CallerUser, this.Empresa, this.Sucursal).SaveCodigosBarra(skus);
                    c.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Builds the report from two sources: invoices returned by GetFacturas, and external
        /// invoices from the GET_Facturante_Facturas_no_milelio function. Both use the same date
        /// range, widened to the start of desde's day and the end of hasta's day. startPage goes to
        /// the report constructor.
        /// </summary>
        public LibroIVASucursal GenerarSubDiarioIVAReport(DateTime desde, DateTime hasta, SucursalSelectionData sucursal, int startPage)
        {
            try
            {
                using (var c = CreateNewContext())
                {
                    LibroIVASucursal report = new LibroIVASucursal(startPage);
                    
                    
                    TipoFactura? tf = null;
                    // Apart from the dates and the branch entity ID, every filter is passed as
                    // null or false.
                    List<FacturaSelectionData> resData = GetFacturas(tf, null, null, false, null, null, desde.GetDateFloor(), hasta.GetDateCeiling(), null, null, null, null, sucursal.GetSelectionEntityID(), null, null, null);

                    // sucursal?.ID passes null when no branch is selected.
                    var lsGetSucFact = c.GET_Facturante_Facturas_no_milelio(desde.GetDateFloor(), hasta.GetDateCeiling(), sucursal?.ID).ToList();

                    // All branches are loaded with their addresses into a dictionary keyed by
                    // IDSucursal. It is used to fill branch name and address on the external rows.
                    var sucursales = c.EmptySucursalSet.Include(x => x.Direccion).ToList().ToDictionary(x => x.IDSucursal);

                    // Each external row becomes one FacturaSelectionData. Serie and Numero fill
                    // both the internal and the pre-printed fields. A single line holds the whole
                    // total, with quantity 1 and the row's VAT rate.
                    var fResData = lsGetSucFact.Select(x =>
                    {
                        var to = new FacturaSelectionData();
                        to.FechaDocumento = x.fecha.Value;
                        to.TipoDocumentoNombre = x.tipo_comprobante_desc;
                        to.SerieInterna = x.Serie;
                        to.SeriePreImpresaFormVia1 = x.Serie;
                        to.NumeroInterno = x.Numero;
                        to.IDSucursal = x.ID_SUCURSAL;
                        // Rows with tipo_fac "B" get an empty RUT, and every other row gets the
                        // fixed text RUTGENERICO.
                        to.ClienteRUT = x.tipo_fac == "B" ? "" : "RUTGENERICO"; //Considero que es documento genérico si esta asignado al cliente generico (No tiene RUT ni Documento), y en caso de la Factura Local 
                        to.NumeroPreImpresoFormVia1 = x.Numero;
                        // total and iva are cast to decimal and tasa_iva to double, to match the
                        // report model's types.
                        to.TotalFinalIVAIncl = (decimal)x.total;
                        to.TotalImpuestos = (decimal)x.iva;
                        to.TipoDocumentoEsDevolucion = x.Es_Devolucion;
                        to.ImpuestoEmpresaTasa = (double)x.tasa_iva;

                        to.Lineas = new List<FacturaSelectionData.FacturaLineaSelectionData>()
                        {
                            new FacturaSelectionData.FacturaLineaSelectionData() { Impuesto= (decimal)x.tasa_iva, TotalLinea = (decimal)x.total, Cantidad = 1},
                        };

                        return to;
                    }).ToList();

                    fResData.ForEach(x =>
                    {
                        // The dictionary indexer throws KeyNotFoundException if an external row's
                        // ID_SUCURSAL is not among the loaded branches.
                        var suc = sucursales[x.IDSucursal];
                        x.SucursalNombre = suc.Nombre;
                        x.SucursalDireccionCalle = suc.Direccion.Calle;
                        x.SucursalDireccionNumero = suc.Direccion.Numero;
                        x.SucursalDireccionApto = suc.Direccion.Apartamento;

                    });


                    // suc1 is the selection data of the first branch in the dictionary. It is used
                    // only when no branch was passed in, at the Sucursal assignment below.
                    var suc1 = GetSucursalesByFilters(IDsHelper.GetEntityID<Sucursal>(sucursales.Values.First())).First();

                    // Internal invoices come first in the list, followed by the external ones.
                    resData.AddRange(fResData);
                    
                    var fSum = resData.First().MontoGravadoConSigno; //Por mientras, para imprimir en el label final deben ser el "MontoGravado"
                    LibroIVAData lib1 = new LibroIVAData();
                    lib1.FechaDesde = desde;
                    lib1.FechaHasta = hasta;
                    lib1.Sucursal = sucursal ?? suc1;   // Si es Nulo viene todas las Sucursal
                    lib1.Facturas = resData;
                    // The report's data source is a one-element list holding the whole period.
                    report.DataSource = new List<LibroIVAData>() { lib1 };
                    return report;
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public void UpateCodigoBarrasInterno(CodigoBarra internoActual, CodigoBarra internoNuevo)
        {
            try
            {
                using (var c = CreateNewContext())
                {
                    // The manager receives both the current and the new internal barcode, and the
                    // change is committed in one SaveChanges.
                    new ProductoMgr(c, this.CallerUser, this.Empresa, this.Sucursal).UpateCodigoBarrasInterno(internoActual, internoNuevo);
                    c.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public void SaveConfiguracionNivelStock(ProductoFilterParam filter, List<SKUNivelStock> data, List<Calidad> allCalidades, List<UnidadGestion> allUnidadesGestionFiltradas)
        {
            try
            {
                using (var c = CreateNewContext())
                {
                    // The filter, data and full lists of qualities and management units are all
                    // passed to the manager. The result is written by one SaveChanges.
                    new ProductoMgr(c, this.CallerUser, this.Empresa, this.Sucursal).SaveConfiguracionNivelStock(filter, data, allCalidades, allUnidadesGestionFiltradas);
                    c.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public List<SKUSucursal> GetSKUsSucursal(List<long> idsSkus, List<long> idsSucursales, QueryHelper qHelper = null)
        {
            var context = GetContext(qHelper);

            try
            {
                var sucursales = context.EmptySucursalSet.Where(x => idsSucursales.Contains(x.IDSucursal)).ToList();
                // The query is built once, filtered by branch. Each batch below adds its own SKU
                // filter to it.
                var q = context.EmptySKUSucursalSet.Where(x => idsSucursales.Contains(x.IDSucursal));
                List<SKUSucursal> ret = new List<SKUSucursal>();

                // The batch size comes from the ContainsQueryMax application property. int.Parse
                // throws if the value is missing or not a number. With a value of 0, the first
                // Take is empty and the method returns an empty list.
                int CANT_PER_SKIP = int.Parse(PropertiesManager.GetStaticApplicationProperty("ContainsQueryMax"));
                int cantSkips = 0;
                // Duplicates are removed first, so the same SKU ID cannot appear in two batches
                // and yield repeated rows.
                idsSkus = idsSkus.Distinct().ToList();
                bool seguir = true;
                // Example: 2500 IDs with a batch size of 1000 give batches of 1000, 1000 and 500.
                // The fourth batch is empty and ends the loop. An empty idsSkus stops the loop on
                // the first pass.
                while (seguir)
                {
                    List<long> idsSkuEmpresaToFilter = idsSkus.Skip(cantSkips * CANT_PER_SKIP).Take(CANT_PER_SKIP).ToList();
                    cantSkips++;

                    if (idsSkuEmpresaToFilter != null && idsSkuEmpresaToFilter.Any())
                    {
                        ret.AddRange(q.Where(x => idsSkuEmpresaToFilter.Contains(x.IDSKUEmpresa)).ToList());
                    }
                    else
                        seguir = false;

                }

                return ret;
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                DisposeIfNeeded(qHelper, context);
            }
        }

        /// <summary>
        /// Replaces the stored category values of the SKU with the ones on the incoming SKU. This
        /// only happens when the incoming list differs from the stored one, either by a value
        /// added or by a value removed.
        /// </summary>
        private void SaveNewSKUVCat(SKUEmpresa sku)
        {
            using (var c = CreateNewContext())
            {
                // idvalores is a deferred projection over the incoming values. It is re-evaluated
                // each time it is used in the query and in the comparison.
                var vcatCurrents = sku.SKU.Valores.ToList();
                var idvalores = vcatCurrents.Select(y => y.IDValorCategoria);
                // The same values are loaded through this context, so they can be attached to the
                // stored SKU without mixing entities from other contexts.
                var vcatDB = c.EmptyValorCategoriaSet.Where(x => idvalores.Contains(x.IDValorCategoria)).ToList();

                var skuChangeVCat = c.SKUSet.Include(x => x.Valores).Where(x => x.IDSKU == sku.SKU.IDSKU).FirstOrDefault();

                // The first test finds incoming values the stored SKU lacks, using entity
                // equality. The second finds stored values whose ID is not incoming. Example:
                // incoming {1,2} and stored {1,3} triggers the replace because of 3. Equal sets
                // skip all writes.
                if (sku.SKU.Valores.Any(x => !skuChangeVCat.Valores.Contains(x)) || skuChangeVCat.Valores.Any(x => !idvalores.Contains(x.IDValorCategoria)))
                {
                    // The collection is cleared and refilled with the instances loaded on this
                    // context.
                    skuChangeVCat.Valores.Clear();

                    foreach (var v in vcatDB)
                    {
                        skuChangeVCat.Valores.Add(v);
                    }

                    c.ApplyChanges(skuChangeVCat);
                    c.SaveChanges();
                }
            }
        }


        public void SaveTipoMedioPago(TipoMedioPago e)
        {
            try
            {
                using (var c = CreateNewContext())
                {
                    c.ApplyChanges(e);
                    c.SaveChanges();
                    // AcceptChanges runs only after a successful save. If SaveChanges throws, the
                    // entity keeps its pending changes. SaveTerminoPago, SaveTalleriaProducto and
                    // SaveProveedor follow the same order.
                    e.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, e);
            }
        }

        public void SaveTerminoPago(TerminoPago e)
        {
            try
            {
                using (var c = CreateNewContext())
                {
                    c.ApplyChanges(e);
                    c.SaveChanges();
                    e.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, e);
            }
        }

        public bool TipoMPagoHasMovCaja(TipoMedioPagoEmpresa mpEmpresa)
        {
            try
            {
                using (var c = CreateNewContext())
                {
                    TipoMedioPago tipoMPAsociado = mpEmpresa.TipoMedioPago;
                    // Without an associated TipoMedioPago on the passed object, the answer is
                    // false and no query is run.
                    if (tipoMPAsociado == null)
                    {
                        return false;
                    }
                    else
                    {
                        var movCaja = c.EmptyMovimientoCajaSet
                            .Where(x => x != null  &&
                                                x.TipoMedioPago != null && 
                                                x.TipoMedioPago.IDTipoMedioPago == tipoMPAsociado.IDTipoMedioPago );

                        if (movCaja == null)
                        {
                            return false;
                        }
                        else
                        {
                            // Count runs the query. Any cash movement linked to the same
                            // IDTipoMedioPago gives true.
                            if (movCaja.Count() != 0)
                                return true;
                            else
                                return false;
                            
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public void DeleteTipoMPEmpresa(TipoMedioPagoEmpresa mpEmpresa)
        {
            try
            {
                using (var c = CreateNewContext())
                {


                    TipoMedioPago tipoMPAsociado = mpEmpresa.TipoMedioPago;
                    // Nothing is deleted when the passed object has no TipoMedioPago.
                    if (tipoMPAsociado != null) //si tiene un TipoMPago asociado hay que borrar ese tambien
                    {
                        // The company entry is reloaded by ID with its TipoMedioPago included, so
                        // both tracked entities can be deleted on this context.
                        var tmpe = c.EmptyTipoMedioPagoEmpresaSet.Include(x => x.TipoMedioPago).Where(x => x != null && x.IDTipoMedioPagoEmpresa == mpEmpresa.IDTipoMedioPagoEmpresa).FirstOrDefault();
                        TipoMedioPago tmp = tmpe.TipoMedioPago;

                        c.DeleteObject(tmpe);
                        c.DeleteObject(tmp);
                        // The company entry and its payment type are removed by one SaveChanges.
                        c.SaveChanges();
                    }
                }

            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        public void SaveTalleriaProducto(TalleriaProducto e)
        {
            try
            {
                using (var c = CreateNewContext())
                {
                    c.ApplyChanges(e);
                    c.SaveChanges();
                    e.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, e);
            }
        }

        public List<CurvaTalles> GetCurvasTallesProductos(List<long> idsProductos,QueryHelper qHelper = null)
        {
            var context = this.GetContext(qHelper);
            try
            {
                // Only the curve IDs of the given products are read here. Products that share a
                // curve repeat its ID.
                var curvasID = context.EmptyProductoSet.Include(x=> x.CurvaTalles.Items).Where(x => idsProductos.Contains(x.IDProducto)).Select(x=> x.IDCurvaTalles).ToList();

                // Repeated IDs still yield each curve once, loaded with its products and items.
                var curvas =  context.EmptyCurvaTallesSet.Include(x => x.Productos).Include(x => x.Items).Where(x => curvasID.Contains(x.IDCurvaTalles)).ToList();

                return curvas;
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                this.DisposeIfNeeded(qHelper, context);
            }
        }

        public void SaveProveedor(Proveedor e)
        {
            try
            {
                using (var c = CreateNewContext())
                {
                    c.ApplyChanges(e);
                    c.SaveChanges();
                    e.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, e);
            }
        }

        public void SavePedidos(List<PedidoSelectionData> pedidos)
        {
            try
            {
                using (var c = CreateNewContext())
                {
                    // StockMgr receives all orders at once, and the result is committed by one
                    // SaveChanges on this context.
                    new StockMgr(c, this.CallerUser, this.Empresa, this.Sucursal).SavePedidos(pedidos);
                    c.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
    }
}
