/*
 * Builds price rows for SKUs across price lists and reads price lists for the current Empresa.
 * GetPreciosSKU adds each requested list's chain of base lists, loads the stored SKU prices for
 * all of them into a lookup keyed by SKU and list, and then emits one row per requested list and
 * SKU. Each row takes a direct price, else the nearest base list's price marked as inherited, else
 * a zero price. The other two methods read price lists, one by ID and one by name, description and
 * active filters.
 */
using MileLio.Common.BL.ParamObjects;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MileLio.Common.BL
{
    public partial class ProductoCommonMgr : BLManager
    {
        public List<SKUPrecioEdit> GetPreciosSKU(List<SKUEmpresaSelectionData> skus, List<EntityID<ListaPrecio>> listasDePrecioIDs)
        {
            if (listasDePrecioIDs != null && listasDePrecioIDs.Any())
            {
                // Starts as the requested IDs and grows below with every base-list ID, so the
                // price query also covers prices that can be inherited.
                var listasConHerenciaIDs = listasDePrecioIDs.Select(x => x.ID).ToList();

                var ms = Context.EmptyMonedaSet.ToList();
                var listas = Context.EmptyListaPrecioSet.Include(x => x.ListaBase.ListaPrecio).ToList();

                //obtengo las listas que ya creo el usuario q contengan herencia
                var listasTotales = listas.Where(x => listasConHerenciaIDs.Contains(x.ID)).ToList();
                //obtengo las listas totales
                foreach (var listaActual in listasTotales)
                {
                    var linq = listaActual;
                    // Walks the chain of base lists upward; the Contains check keeps an ID from
                    // being added twice when several lists share a base.
                    while (linq != null && linq.ListaBase != null)
                    {
                        if (!listasConHerenciaIDs.Contains(linq.ListaBase.IDListaPrecio))
                            listasConHerenciaIDs.Add(linq.ListaBase.IDListaPrecio);
                        linq = linq.ListaBase.ListaPrecio;
                    }
                }

                var skuPreciosQuery = Context.EmptyPrecioSKUSet.Where(x => listasConHerenciaIDs.Contains(x.IDListaPrecio)).Select(x => new SKUPrecioEdit
                {
                    IDPrecioSKU = x.IDPrecioSKU,
                    IDListaPrecio = x.IDListaPrecio,
                    IDSKUEmpresa = x.IDSKUEmpresa,
                    Precio = x.Precio,
                });

                // Defaults to 1000; the empty catch keeps that default when the property is
                // missing or not a valid integer.
                int containsQueryMax = 1000;
                try
                {
                    containsQueryMax = int.Parse(PropertiesManager.GetStaticApplicationProperty("ContainsQueryMax"));
                }
                catch { } //por si la propiedad no existe

                // Narrows by SKU only below the limit; otherwise prices for every SKU in those
                // lists are loaded, and the per-SKU lookups below still pick out only the
                // requested SKUs.
                if (skus.Count < containsQueryMax)
                {
                    var skusIDs = skus.Select(x => x.ID).ToList();
                    skuPreciosQuery = skuPreciosQuery.Where(x => skusIDs.Contains(x.IDSKUEmpresa));
                }

                // Keys join SKU and list IDs, e.g. SKU 12 in list 3 gives "12|3"; ToDictionary
                // throws if two stored prices share a key.
                var skuPrecios = skuPreciosQuery.ToDictionary(x => x.IDSKUEmpresa.ToString() + "|" + x.IDListaPrecio.ToString());

                var newPrecios = new List<SKUPrecioEdit>();
                // Only the requested lists produce rows; base lists added above serve only as
                // sources of inherited prices.
                foreach (var lista in listasTotales)
                {
                    foreach (var sku in skus)
                    {
                        SKUPrecioEdit precio;
                        skuPrecios.TryGetValue(sku.ID.ToString() + "|" + lista.ID.ToString(), out precio);
                        if (precio != null)
                        {
                            // A direct price keeps its IDPrecioSKU and gets this list's type and
                            // currency symbol.
                            precio.TipoListaPrecio = lista.TipoListaPrecios;
                            precio.SimboloMoneda = lista.Moneda.Simbolo;
                        }
                        else
                        {
                            var listaBaseAux = lista.ListaBase;
                            while (listaBaseAux != null)
                            {
                                skuPrecios.TryGetValue(sku.ID.ToString() + "|" + listaBaseAux.IDListaPrecio.ToString(), out precio);
                                if (precio != null)
                                {
                                    // The inherited row copies the base price and its IDPrecioSKU
                                    // but takes this list's ID, type and currency symbol, so it
                                    // appears under the requested list with EsHeredado set.
                                    precio = new SKUPrecioEdit
                                    {
                                        IDPrecioSKU = precio.IDPrecioSKU,
                                        EsHeredado = true,
                                        IDListaPrecio = lista.ID,
                                        IDSKUEmpresa = precio.IDSKUEmpresa,
                                        Precio = precio.Precio,
                                        TipoListaPrecio = lista.TipoListaPrecios,
                                        SimboloMoneda = lista.Moneda.Simbolo,
                                    };
                                    break;
                                }
                                // Moves one level up to the base's own base; the walk stops at the
                                // first ancestor holding a price.
                                listaBaseAux = listaBaseAux.ListaPrecio.ListaBase;
                            }
                            if (precio == null)
                            {
                                // No price in the list or any ancestor, so the row has a price of
                                // 0 and no IDPrecioSKU.
                                precio = new SKUPrecioEdit
                                {
                                    IDListaPrecio = lista.ID,
                                    IDSKUEmpresa = sku.ID,
                                    Precio = 0,
                                    TipoListaPrecio = lista.TipoListaPrecios,
                                    SimboloMoneda = lista.Moneda.Simbolo,
                                };
                            }
                        }
                        precio.ListaPrecio = lista.Nombre;
                        precio.SKU = sku;
                        newPrecios.Add(precio);
                    }
                }
                return newPrecios;
            }
            else
            {
                // With no lists given, each SKU gets one row carrying only its ID and the SKU
                // itself.
                return skus.Select(x => new SKUPrecioEdit { IDSKUEmpresa = x.ID, SKU = x }).ToList();
            }
        }

        public ListaPrecio GetListaPreciosByID(long id)
        {
            // Throws a user-level BusinessException when no Empresa is set, since results are
            // limited to that Empresa.
            if (Empresa == null)
                throw new BusinessException(Messages.Seguridad_GetListaPreciosRequiresLoggedEmpresa, ExceptionType.User);

            var lists = Context._ListaPrecioSet.Include(x => x.ListaBase).ToList();
            // Returns null when the ID is unknown or the list belongs to another Empresa.
            return lists.Where(x => x.IDListaPrecio == id && x.IDEmpresa == Empresa.ID).FirstOrDefault();
        }

        public List<ListaPrecioSelectionData> GetListasPreciosByFilters(string nombre, string descripcion, bool soloActivas)
        {
            var qlp = Context.EmptyListaPrecioSet.FilterEmpresaAndBorrados(Empresa).Select(a => a);

            // Blank or whitespace filters are skipped; non-blank ones need an exact match.
            if (!StringUtils.IsNullOrWhiteSpace(nombre))
                qlp = qlp.Where(x => x.Nombre == nombre);

            if (!StringUtils.IsNullOrWhiteSpace(descripcion))
                qlp = qlp.Where(x => x.Descripcion == descripcion);

            // With soloActivas false no filter is applied, so active and inactive lists are both
            // returned.
            if (soloActivas)
                qlp = qlp.Where(x => x.Activa == soloActivas);

            return qlp
                .Select(a => new ListaPrecioSelectionData
                {
                    ID = a.IDListaPrecio,
                    Nombre = a.Nombre,
                    Descripcion = a.Descripcion,
                    TipoPreciosLista = (TipoPreciosLista)a.tTipoPrecios,
                    TipoListaPrecios = (TipoListaPrecios)a.tTipoLista,
                    TipoRedondeo = (TipoRedondeo)a.tTipoRedondeo,
                    Temporada = a.Temporada.Nombre,
                    Moneda = a.Moneda.Nombre,
                    MonedaSimbolo = a.Moneda.Simbolo,
                    ColorFuente = a.ColorFuente,
                    ColorFondo = a.ColorFondo,
                    ListaPrecioBaseNombre = a.ListaBase != null ? a.ListaBase.ListaPrecio.Nombre : null,
                    Activa = a.Activa
                }).ToList();


        }
    }
}
