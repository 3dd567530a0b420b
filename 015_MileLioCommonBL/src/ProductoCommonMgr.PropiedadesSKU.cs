/*
 * Keeps product data for company SKUs: named property values per SKU, reserved service products
 * offered to retail customers, price lists, merchandise faults, sizes, seasons and bulk
 * liquidation flags. The property methods work on `PropiedadProducto` rows linked to `SKUEmpresa`
 * rows and key each row by the first SKU it is linked to. Reads go to the shared `Context` sets,
 * and writes are only registered on that `Context` through `ApplyChanges` or `DeleteObject`. The
 * suggested-products method first loads the price list with the highest ID, then filters by stock
 * and image, then attaches thumbnails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Common.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Entities;

namespace MileLio.Common.BL
{
 public partial class ProductoCommonMgr : BLManager
        {
            #region Local Consts
            //Constantes para únicos productos reservados del sistema
            public const string CODIGO_FLETE = "0050502";
            /// <summary>
            /// `GetProductosSugeridosCliente` looks up each of these codes with its own filter
            /// call, so each service is fetched independently of the others.
            /// </summary>
            public const string CODIGO_ARMADO = "300650001";
            public const string CODIGO_IVA = "70500";
            #endregion

            #region SKU Propiadades
            /// <summary>
            /// Builds a value list per property name from every property row, whether or not it is
            /// linked to a SKU. For example, rows (Color, Rojo), (Color, Rojo) and (Color, Azul)
            /// give one entry, Color, with values [Rojo, Azul].
            /// </summary>
            internal List<PropiedadProductoLOV> GetPropiedadesProductos()
            {
                List<PropiedadProductoLOV> ret = new List<PropiedadProductoLOV>();

                var data = Context.EmptyPropiedadProductoSet;

                // Distinct runs on name/value pairs before grouping, so no value repeats within a
                // name's list.
                var distinct = data
                    .Select(x => new { Nombre = x.Nombre, Valor = x.Valor })
                    .Distinct()
                    .ToList();

                foreach (var item in distinct.GroupBy(x => x.Nombre))
                {
                    ret.Add(new PropiedadProductoLOV()
                    {
                        Nombre = item.Key,
                        ValoresActuales = item.Select(y => y.Valor).ToList()
                    });
                }

                return ret;
            }

            /// <summary>
            /// Returns, for each SKU ID, a map from property name to value, limited to the
            /// requested property names.
            /// </summary>
            internal Dictionary<long, Dictionary<string, string>> GetPropiedadesSKUsAsignadas(List<long> idsSKUsEmpresa, List<string> nombresPropiedades)
            {
                Dictionary<long, Dictionary<string, string>> ret = new Dictionary<long, Dictionary<string, string>>();

                // Rows with no linked SKU are dropped here, because the grouping and ID filter
                // below read the first linked SKU's ID.
                IQueryable<PropiedadProducto> data = Context.EmptyPropiedadProductoSet
                                                            .Where(x => x.SKUsEmpresa.Any());

                // The ID filter is applied only for fewer than 20 IDs. With 20 or more, every SKU
                // holding one of the requested properties is returned, not only the listed ones.
                if (idsSKUsEmpresa.Count < 20)
                {
                    data = data.Where(x => idsSKUsEmpresa.Contains(x.SKUsEmpresa.FirstOrDefault().IDSKUEmpresa));
                }

                data = data.Where(x => nombresPropiedades.Contains(x.Nombre));

                try
                {
                    // The inner `ToDictionary` throws if one SKU has the same property name twice.
                    // The catch below rethrows with a hint about repeated values and keeps the
                    // original exception as inner.
                    ret = data.GroupBy(x => x.SKUsEmpresa.FirstOrDefault().IDSKUEmpresa)
                                     .ToDictionary(x => x.Key,
                                                   x => x.ToDictionary(y => y.Nombre,
                                                                       y => y.Valor));
                }
                catch (Exception ex)
                {
                    throw new Exception("ERROR: " + ex.Message + Environment.NewLine +  "Revise además si algún productos tienen valores repetidos para la misma Propiedad", ex);
                }

                return ret;
            }
            #endregion

            #region SKU Hojas
            /// <summary>
            /// Applies each edit to the property named in it for the given SKU: it updates an
            /// existing row, deletes it when the new value is blank, or creates a new row.
            /// </summary>
            internal void SavePopiedadesSKU(List<PropiedadSKUEdit> _changes)
            {
                // Both checks run before any query, so a single bad entry rejects the whole batch
                // and nothing is registered.
                if (_changes.Any(x => x.ID_SKUEmpresa == 0))
                {
                    throw new ErrorDeProgramacionException("Todos los datos de propiedades deben tener cargado el ID_SKU_EMPRESA");
                }
                if (_changes.Any(x => x.Nombre_Propiedad.IsNullOrWhiteSpace()))
                {
                    throw new ErrorDeProgramacionException("Todos los datos de propiedades deben tener cargado el Nombre de Propiedad");
                }

                var idsSKUEmpresa = _changes.Select(x => x.ID_SKUEmpresa).Distinct().ToList();
                var Nombrespropiedades = _changes.Select(z => z.Nombre_Propiedad).Distinct().ToList();

                var SKUEmpresasAll = Context.EmptySKUEmpresaSet.Where(x => idsSKUEmpresa.Contains(x.IDSKUEmpresa)).ToList();
                // The SKU links are included so the `Contains` test in the loop can run on the
                // loaded list without further queries.
                var PropiedadesProductosAll = Context.EmptyPropiedadProductoSet.Include(x => x.SKUsEmpresa).Where(x => x.SKUsEmpresa.Any() && Nombrespropiedades.Contains(x.Nombre));

                var PropiedadesProductosList = PropiedadesProductosAll.ToList();

                foreach (var skuEdt in _changes)
                {
                    // This is null when the ID is not in the database. No existing row can then
                    // match, and the `Single` call in the creation branch throws.
                    var actualSKUEmpresa = SKUEmpresasAll.Where(x => x.IDSKUEmpresa == skuEdt.ID_SKUEmpresa).FirstOrDefault();

                    var existing = PropiedadesProductosList.Where(x => x.Nombre.Equals(skuEdt.Nombre_Propiedad)
                                                                   && x.SKUsEmpresa.Contains(actualSKUEmpresa)).ToList();
                    // Only the first match is updated or deleted. Any further rows with the same
                    // name for this SKU are left untouched.
                    var PropActualSKU = existing.FirstOrDefault();
                    if (PropActualSKU != null)
                    {
                        // A blank value deletes only an existing row. In the creation branch a
                        // blank value is still stored as a new row.
                        if (skuEdt.Valor_Propiedad.IsNullOrWhiteSpace())
                        {
                            Context.DeleteObject(PropActualSKU);
                        }
                        else
                        {
                            PropActualSKU.Valor = skuEdt.Valor_Propiedad;
                        } 

                        Context.ApplyChanges(PropActualSKU);
                    }
                    else
                    {
                        var Prop = new PropiedadProducto();
                        Prop.Nombre = skuEdt.Nombre_Propiedad;
                        Prop.Valor = skuEdt.Valor_Propiedad;
                        // `Single` re-reads the same SKU list and throws when the ID is missing.
                        Prop.SKUsEmpresa.Add(SKUEmpresasAll.Single(x => x.IDSKUEmpresa == skuEdt.ID_SKUEmpresa));

                        Context.ApplyChanges(Prop);
                    }
                }
            }
            #endregion

            internal List<SKUEmpresaSelectionData> GetProductosSugeridosCliente(ClienteFinalRetail cliente, List<UnidadGestion> allUnidadesGestionFiltradas)
            {
                //Obtenemos la lista de precios de mayor ID
                var listaPrecio = new GenericCommonMgr(Context, CallerUser, Empresa, Sucursal).GetAllEmptyObject<ListaPrecio>(true).OrderByDescending(x => x.IDListaPrecio).First();

                //Primero: Agregamos los servicios de Flete, Armado e IVA, que no pueden faltar bajo ningún concepto
                var all = GetSKUsEmpresaByFilter(null, allUnidadesGestionFiltradas, false, true, new MileLio.Common.BL.ParamObjects.ProductoFilterParam { IncluirImagen = true, CodigosInternoProducto = new List<string> { CODIGO_FLETE } }, listaPrecio.GetEntityID(), true);
                all.AddRange(GetSKUsEmpresaByFilter(null, allUnidadesGestionFiltradas, false, true, new MileLio.Common.BL.ParamObjects.ProductoFilterParam { IncluirImagen = true, CodigosInternoProducto = new List<string> { CODIGO_ARMADO} }, listaPrecio.GetEntityID(), true));
                all.AddRange(GetSKUsEmpresaByFilter(null, allUnidadesGestionFiltradas, false, true, new MileLio.Common.BL.ParamObjects.ProductoFilterParam { IncluirImagen = true, CodigosInternoProducto = new List<string> { CODIGO_IVA} }, listaPrecio.GetEntityID(), true));

                //Segundo: nos quedamos con aquellos con stock mayor a cero y con Imagen
                var ret = all.Where(x => x.StockSucursal > 0 && x.IDImagen.HasValue).ToList();

                //Cargamos las imágenes y se la asociamos a los productos en memoria
                var list = ret.Select(x => x.IDImagen);
                // Maps image ID to image, so each product's thumbnail is found by key in memory.
                var imagenes = Context.ImagenSet.Where(x => list.Contains(x.IDImagen)).ToDictionary(x => x.IDImagen);

                long? idImagenNotFound = null;

                ret.Where(x => x.IDImagen != null).ToList().ForEach(x =>
                {
                    // Reset for every product so that one missing image is not reported again for
                    // later products.
                    idImagenNotFound = null;

                    try
                    {
                        // The dictionary indexer throws when the image ID was not returned by the
                        // query. That case is caught below and recorded.
                        x.Thumbnail = imagenes[x.IDImagen.Value].Thumbnail;
                    }
                    catch
                    {
                        idImagenNotFound = x.IDImagen;
                    }

                    if (idImagenNotFound != null)
                    {
                        // Each missing image is logged and mailed to support separately. The
                        // product stays in the result without a thumbnail.
                        var mailInfo = LogHelper.LogUnhandledException(new Exception($"ID_IMAGEN: {idImagenNotFound} no encontrado en la base de datos de {Sucursal}"));
                        MailUtils.SendMailToSupport(mailInfo.Item1, $"INFO:{mailInfo.Item2}", true);
                    }
                });

                return ret;
            }

            /// <summary>
            /// Deletes a price list only when no branch uses it and it has no child lists.
            /// </summary>
            internal void DeleteListaPrecio(EntityID<ListaPrecio> idListaPrecio)
            {
                if (idListaPrecio == null) throw new ArgumentNullException("idListaPrecio");

                // Both collections are included so the `Any` checks below see their loaded
                // contents.
                var listaPrecio = Context.ListaPrecioSet
                                    .Include(x => x.ListasHijas)
                                    .Include(x => x.Sucursales)
                                    .Where(x => x.IDListaPrecio == idListaPrecio.ID).FirstOrDefault();

                if (listaPrecio == null) throw new EntityNotFoundException(typeof(ListaPrecio), idListaPrecio.ID);
                if (listaPrecio.Sucursales.Any()) throw new BusinessException(string.Format(Commons.Properties.ExceptionsMsgs.ProductoCommonMgr_DeleteListaPrecios_ListaAsociada, listaPrecio.Sucursales.Flatten(",")), ExceptionType.NotSpecified);
                if (listaPrecio.ListasHijas.Any()) throw new BusinessException(Commons.Properties.ExceptionsMsgs.ProductoCommonMgr_DeleteListaPrecios_ListaPadre, ExceptionType.NotSpecified);

                Context.DeleteObject(listaPrecio);
            }

            /// <summary>
            /// Records a quantity of one fault type on a SKU, adding to the count if that type is
            /// already present. For example, 3 recorded plus 2 more gives 5.
            /// </summary>
            public void RegistrarFallaMercaderia(SKUEmpresa skuOrigen, FallaMercaderia falla, int cantidad)
            {
                // Fault entries are loaded first so the match below sees the ones already stored.
                Context.LoadPropertiesIfNull(skuOrigen, x => x.Fallas);

                //Manejar el caso de que se registre una falla para un producto que en el mismo SKU ya tenía ese tipo de falla registrada.. 
                //En ese caso, se debe actualizar la cantidad
                SKUEmpresaFalla f = skuOrigen.Fallas.Where(x => x.FallaMercaderia.IDFallaSKU == falla.IDFallaSKU).FirstOrDefault();

                if (f == null)
                {
                    //Agregar la falla al SKU
                    f = new SKUEmpresaFalla()
                    {
                        SKUEmpresa = skuOrigen,
                        Cantidad = cantidad,
                        FallaMercaderia = falla
                    };
                }
                else
                {
                    // Tracking starts before the quantity changes so the change is recorded as a
                    // modification.
                    f.StartTracking();
                    //Incrementar la cantidad de fallas registradas
                    f.Cantidad = f.Cantidad + cantidad;
                }

                Context.ApplyChanges(f);
            }

            /// <summary>
            /// The "undefined" size is left out unless internal sizes are requested.
            /// </summary>
            public List<Talle> GetAllTalles(bool includeInternalTalles)
            {
                if (includeInternalTalles) return Context.TalleSet.ToList();
                else return Context.TalleSet.Where(x => x.IDTalle != (long)TalleID.SinDefinir).ToList();
            }

            /// <summary>
            /// Sets the active flag of a price list. It throws when the ID is null or when no list
            /// has that ID.
            /// </summary>
            internal void ActivarListaDePrecios(EntityID<ListaPrecio> idListaPrecio, bool activar)
            {
                if (idListaPrecio == null) throw new ArgumentNullException("idListaPrecio");

                var listaPrecio = Context.ListaPrecioSet
                                    .Where(x => x.IDListaPrecio == idListaPrecio.ID).FirstOrDefault();

                if (listaPrecio == null) throw new EntityNotFoundException(typeof(ListaPrecio), idListaPrecio.ID);

                listaPrecio.Activa = activar;
                Context.ApplyChanges(listaPrecio);
            }

            /// <summary>
            /// Sets a product's main image by ID. It does not check that the image exists.
            /// </summary>
            internal void SetImagenProducto(EntityID<Producto> idProducto, EntityID<Imagen> idImagen)
            {
                if (idProducto == null) throw new ArgumentNullException("idProducto");
                if (idImagen == null) throw new ArgumentNullException("idImagen");

                Producto p = Context.EmptyProductoSet.Where(x => x.IDProducto == idProducto.ID).FirstOrDefault();
                if (p == null) throw new EntityNotFoundException(typeof(Producto), idProducto.ID);

                // Tracking starts before the assignment so the new image ID is recorded as a
                // change.
                p.StartTracking();
                p.IDImagenPrincipal = idImagen.ID;
                Context.ApplyChanges(p);
            }

            public Temporada GetTemporadaByID(EntityID<Temporada> idTemporada)
            {
                // The company check comes first, so a call without a company fails even when the
                // ID is valid.
                if (Empresa == null) throw new ErrorDeProgramacionException("No se puede llamar a GetTemporadaByID(Temporada) si no se está logueado a una empresa");
                if (idTemporada == null) throw new ArgumentNullException("idTemporada");

                // Returns null when no season has this ID, and throws if more than one matches.
                return Context.TemporadaSet.SingleOrDefault(x => x.IDTemporada == idTemporada.ID);
            }

            /// <summary>
            /// Método que se utiliza en los pasajes del Control de Stock por Excel. Se ponen a liquidar masivamente
            /// los productos que son liquidables para poder pasarlos sin tener que hacerlo checkbox por checkbox
            /// </summary>
            /// <param name="codigosProd"></param>
            /// <param name="idEmpresa"></param>
            /// <returns></returns>
            public List<string> PasajeMasivoLiquidacion(List<string> codigosProd, long idEmpresa)
            {
                //ELiminamos los duplicados
                codigosProd = codigosProd.Distinct().ToList();

                // Products are matched by internal code within the given company only.
                var prodEmp = Context.EmptyProductoEmpresaSet.Include(x => x.Producto).Where(x => codigosProd.Contains(x.Producto.CodigoInterno) && x.IDEmpresa == idEmpresa).ToList();
                foreach(var p in prodEmp)
                {
                    // Each matched code is removed from the deduplicated list. For example, input
                    // [A, A, B, C] where A and B exist flags A and B and returns [C].
                    codigosProd.Remove(p.Producto.CodigoInterno);
                    p.ALiquidar = true;
                    Context.ApplyChanges(p);
                }
                // The returned codes are those with no product in the company. The caller's list
                // is not changed, because a new list was assigned above.
                return codigosProd;
            }
        }
}
