/*
 * Reads price lists, their inherited prices and the branch assignments that choose which list
 * applies. GetListaPreciosWithAllSKUsLoaded loads one list together with every list in its parent
 * sequence and links each list to its base. GetPreciosListaCompleta then flattens that chain into
 * one dictionary of effective prices. The branch methods read a branch's lists in search order,
 * and GetPreciosSKU takes each SKU's price from the first of those lists that gives it a nonzero
 * price.
 */
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Common.BL.ParamObjects;

namespace MileLio.Common.BL
{
    public partial class ProductoCommonMgr
    {
        #region PrecioProducto

        public ListaPrecioSelectionData GetListaPreciosWithAllSKUsLoaded(long idListaPrecios, bool recursivo,bool includeCategoriasSKU = false)
        {
            // An ID of zero means no list was chosen, so nothing is loaded and the caller gets
            // null.
            if (idListaPrecios == 0)
                return null;
            
            List<Moneda> monedas = Context.EmptyMonedaSet.ToList();
            List<Temporada> temporadas = Context.EmptyTemporadaSet.ToList();
            List<ListaPrecio> listas = Context.EmptyListaPrecioSet.Include(x => x.ListaBase).ToList();
            
            // Single throws if the ID is not among the loaded lists, so an unknown nonzero ID
            // fails here rather than returning null.
            ListaPrecio lista = listas.Single(x => x.ID == idListaPrecios);
            List<long> idsListasRelacionadas = lista.SecuenciaPadres.Select(x => x.ID).ToList();

            // Prices are fetched for the requested list and for every list in its parent sequence,
            // so the base lists can be linked further down.
            IQueryable<PrecioSKU> queryPre = Context.EmptyPrecioSKUSet.Where(x => idsListasRelacionadas.Contains(x.IDListaPrecio));
            List<PrecioSKUSelectionData> datas =
                queryPre.Select(x => new PrecioSKUSelectionData
                                         {
                                             ID = x.IDPrecioSKU,
                                             IDListaPrecio = x.IDListaPrecio, 
                                             Precio = x.Precio,
                                             OriginalPrecio = x.Precio,
                                             Porcentaje = x.Porcentaje,
                                             OriginalPorcentaje = x.Porcentaje,
                                             IDSKUEmpresa = x.IDSKUEmpresa
                                         }).ToList();
            List<SKUEmpresaSelectionData> skusEmpresaSel = null;
            if (includeCategoriasSKU)
                skusEmpresaSel = GetSKUsEmpresaByFilterConCategoriasProductoYSKU(null, null, new ProductoFilterParam(datas.Select(x => x.IDSKUEmpresa).Distinct().ToList()));
            else
            {
                // This branch loads the SKUs without categories and then fills the categories in
                // with a separate call.
                skusEmpresaSel = GetSKUsEmpresaByFilterSinCategorias(null, null, new ProductoFilterParam(datas.Select(x => x.IDSKUEmpresa).Distinct().ToList()));
                this.LoadCategoriasIntoSKUs(skusEmpresaSel, true);
            }
            // This is an inner join, so a price whose SKU is not in the loaded SKU data is dropped
            // from the result.
            datas = datas.Join(skusEmpresaSel, x => x.IDSKUEmpresa, sku => sku.ID, (x, sku) => new PrecioSKUSelectionData
            {
                ID = x.ID,
                IDListaPrecio = x.IDListaPrecio, 
                Precio = x.Precio,
                OriginalPrecio = x.OriginalPrecio,
                Porcentaje = x.Porcentaje,
                OriginalPorcentaje = x.OriginalPorcentaje,
                IDSKUEmpresa = x.IDSKUEmpresa,
                SKUEmpresa = sku
            }).ToList();

            // Within a list, prices are keyed by SKU ID, so ToDictionary throws if one list has
            // two prices for the same SKU.
            List<ListaPrecioSelectionData> dataByLista = datas.GroupBy(x => x.IDListaPrecio).Select(x => new ListaPrecioSelectionData
                                                                {
                                                                    ID = x.Key,
                                                                    Precios = x.ToDictionary(y => y.IDSKUEmpresa)
                                                                }).ToList();
            // Related lists that have no prices still get an entry. Without it they would have no
            // node in the chain, and base links to them would stay null.
            idsListasRelacionadas.Where(x => !dataByLista.Select(y => y.ID).Contains(x)).ToList().ForEach(x => dataByLista.Add(new ListaPrecioSelectionData{ID = x}));

            foreach (var listaSelectionData in dataByLista)
            {
                var listaCompleta = 
                    listas.SingleOrDefault(x => x.ID == listaSelectionData.ID);
                var listaPreciosPadre = listaCompleta.ListaBase;
                if (listaPreciosPadre != null)
                {
                        // A base list that is not among the loaded entries leaves ListaPrecioBase
                        // and IDListaPrecioBase unset, which ends the chain at this list.
                        listaSelectionData.ListaPrecioBase = dataByLista.SingleOrDefault(x => x.ID == listaPreciosPadre.ListaPrecio.ID);
                    if (listaSelectionData.ListaPrecioBase != null)
                        listaSelectionData.IDListaPrecioBase = listaSelectionData.ListaPrecioBase.ID;
                }

                listaSelectionData.Nombre = listaCompleta.Nombre;
                listaSelectionData.Descripcion = listaCompleta.Descripcion;
                listaSelectionData.TipoPreciosLista = listaCompleta.TipoPreciosLista;
                listaSelectionData.TipoListaPrecios = listaCompleta.TipoListaPrecios;
                listaSelectionData.TipoRedondeo = listaCompleta.TipoRedondeo;
                // A list without a season gets an empty name instead of null. The currency on the
                // next lines is read without a null check.
                listaSelectionData.Temporada = listaCompleta.Temporada == null ? "" : listaCompleta.Temporada.Nombre;
                listaSelectionData.Moneda = listaCompleta.Moneda.Nombre;
                listaSelectionData.MonedaSimbolo = listaCompleta.Moneda.Simbolo;
                listaSelectionData.ColorFuente = listaCompleta.ColorFuente;
                listaSelectionData.ColorFondo = listaCompleta.ColorFondo;
                listaSelectionData.Activa = listaCompleta.Activa;    
            }

            // The requested list's entry is returned, with its ListaPrecioBase chain already
            // linked for GetPreciosListaCompleta.
            var listaSel = dataByLista.SingleOrDefault(x => x.ID == idListaPrecios);
            if (listaSel == null)
                throw new ErrorDeProgramacionException("La lista consultada siempre debe estar en dataByLista porque se agrega a mano si no tiene precios");
            return listaSel;
        }

        public static ListaPrecioSelectionData GetPreciosListaCompleta(ListaPrecioSelectionData listaPrecio)
        {
            // The result copies the header fields of the given list but starts with an empty price
            // dictionary, which is filled from the chain below.
            var p = new ListaPrecioSelectionData
                        {
                            ID = listaPrecio.ID,
                            Nombre = listaPrecio.Nombre,
                            TipoPreciosLista = listaPrecio.TipoPreciosLista,
                            Descripcion = listaPrecio.Descripcion,
                            TipoListaPrecios = listaPrecio.TipoListaPrecios,
                            TipoRedondeo = listaPrecio.TipoRedondeo,
                            VigenciaDesde = listaPrecio.VigenciaDesde,
                            VigenciaHasta = listaPrecio.VigenciaHasta,
                            Temporada = listaPrecio.Temporada,
                            Moneda = listaPrecio.Moneda,
                            MonedaSimbolo = listaPrecio.MonedaSimbolo,
                            ColorFuente = listaPrecio.ColorFuente,
                            ColorFondo = listaPrecio.ColorFondo,
                            ListaPrecioBase = listaPrecio.ListaPrecioBase,
                            IDListaPrecioBase = listaPrecio.IDListaPrecioBase,
                            Activa = listaPrecio.Activa,
                            Precios = new Dictionary<long, PrecioSKUSelectionData>()
                        };
            // The walk goes from the given list up through each ListaPrecioBase, and the first
            // price found for an SKU wins. For example, if the child prices SKU 1 at 10 and its
            // base prices SKU 1 at 8 and SKU 2 at 5, the result is SKU 1 = 10 and SKU 2 = 5.
            ListaPrecioSelectionData listaRecursiva = listaPrecio;
            // Ahora los precios
            while (listaRecursiva != null)
            {
                foreach (var precio in listaRecursiva.Precios.Values)
                {
                    if (!p.Precios.ContainsKey(precio.IDSKUEmpresa))
                    {
                        if (listaRecursiva.TipoPreciosLista == TipoPreciosLista.Margen)
                        {
                            // On margin lists the stored Precio is replaced on the same object the
                            // source list holds, and a missing real price becomes 0.
                            precio.Precio = GetPrecioRealSKUEmpresa(listaRecursiva, precio.IDSKUEmpresa) ?? 0;    
                        }
                        
                        p.Precios.Add(precio.IDSKUEmpresa, precio);
                    }
                }

                listaRecursiva = listaRecursiva.ListaPrecioBase;
            }

            return p;
        }

        #endregion
        
        /// <summary>
        /// The explicit branch takes priority, with the logged-in branch as a fallback. It returns
        /// the first current list at the given search order, or null if there is none.
        /// </summary>
        private ListaPrecioSucursal GetListaPrecioSucursalVigente(EntityID<Sucursal> sucursalConsultar, int ordenLista)
        {
            if (sucursalConsultar == null && Sucursal == null)
                throw new BusinessException(MileLio.Commons.Properties.Messages.Seguridad_OperationRequiresLoggedSucursal,ExceptionType.Warning);

            if (sucursalConsultar == null)
                sucursalConsultar = Sucursal.GetEntityID();
            var sucursalDestino = Context.SucursalSet.Single(x => x.IDSucursal == sucursalConsultar.ID);
            // This loads each assigned list together with its currency before they are filtered.
            Context.LoadPropertiesIfNull(sucursalDestino, x => x.ListasPrecios[0].ListaPrecio.Moneda);
            return sucursalDestino.ListasPrecios.FirstOrDefault(x => x.Ordenbusqueda == ordenLista && x.Vigente);
        }
        public ListaPrecioSucursal GetListaPrecioSucursal(long idSucursal, long idListaPrecio)
        {
            // The result is null when there is no assignment, and SingleOrDefault throws if the
            // pair appears more than once.
            return Context.EmptyListaPrecioSucursalSet.SingleOrDefault(x => x.IDSucursal == idSucursal && x.IDListaPrecio == idListaPrecio);
        }

        internal List<ListaPrecioSucursal> GetListasPreciosSucursal(long idSucursal)
        {
            // The lists come back in the branch's search order (Ordenbusqueda), with currency,
            // base list and branch included.
            return
                Context.EmptyListaPrecioSucursalSet
                       .Include(x => x.ListaPrecio.Moneda)
                       .Include(x => x.ListaPrecio.ListaBase)
                       .Include(x => x.Sucursal)
                       .Where(x => x.IDSucursal == idSucursal)
                       .OrderBy(x => x.Ordenbusqueda)
                       .ToList();
        }
        /// <param name="skus"> SKUs whose prices are to be retrieved </param>
        /// <param name="idSucursal"> ID of the branch from which to retrieve the price lists </param>
        public List<SKUPrecioEdit> GetPreciosSKU(List<SKUEmpresaSelectionData> skus, long idSucursal)
        {
            // The lists are walked in search order, so an earlier list takes priority over later
            // ones.
            List<ListaPrecioSucursal> listasPreciosSucursal = 
                GetListasPreciosSucursal(idSucursal).OrderBy(x => x.Ordenbusqueda).ToList();

            var preciosSKUs = new List<SKUPrecioEdit>();
            // This copy is trimmed as prices are found, so the caller's list is not changed.
            List<SKUEmpresaSelectionData> pendingSkus = skus.ToList();
            foreach (ListaPrecioSucursal listaPS in listasPreciosSucursal)
            {
                // The loop stops early once every SKU has a price.
                if (!pendingSkus.Any())
                    break;

                var skusPrecios = GetPreciosSKU(pendingSkus, new List<EntityID<ListaPrecio>>{new EntityID<ListaPrecio>(listaPS.IDListaPrecio)});
                // A zero price counts as having no price, so that SKU stays pending for the next
                // list. For example, if list A gives X = 0 and Y = 7 and list B gives X = 4, the
                // result holds Y from A and X from B.
                var precios = skusPrecios.Where(x => x.Precio != 0).ToList();
                preciosSKUs.AddRange(precios);
                pendingSkus.RemoveAll(x => precios.Select(p => p.IDSKUEmpresa).Contains(x.ID));
            }

            // SKUs without a nonzero price in any of the branch's lists are left out of the
            // result.
            return preciosSKUs;
        }
    }
}
