/*
 * Resolves sale prices for company SKUs and converts amounts between currencies. Price lists form
 * chains: a list either stores a fixed price per SKU or marks up the price found in its base list,
 * and a SKU missing from a list falls through to that base list. GetPreciosSKUsEmpresaForSales
 * picks a list for each SKU in a set order: the override list, then the client's list or client
 * category's list, then the branch's valid lists by search order. It merges that SKU's prices into
 * a preloaded structure shared across the loop, and converts the result with ConvertPrecio.
 * Conversions go through the company's local currency using the latest rate for the branch.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using MileLio.Commons;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Commons.Properties;
using MileLio.Entities;
using System;

namespace MileLio.Common.BL
{
    public partial class ProductoCommonMgr : BLManager
    {
        [System.Diagnostics.DebuggerStepThrough]
        public ProductoCommonMgr(MileLioEntities context, Usuario callerUser, Empresa empresa, Sucursal sucursal)
            : base(context, callerUser, empresa, sucursal) { 
        }

        /// <summary>
        /// Recibe la estructura de listas de precios ya cargada para no volver a consultarla por cada SKU
        /// </summary>
        public decimal? GetPrecioRealSKUEmpresa(long idSKUEmpresa, EntityID<ListaPrecio> IDlistaPrecio, List<ListaPrecioSelectionData> AllListaPrecioSelectionDataWithFullStructureLoaded)
        {
            // The list ID is required. The preloaded structure is optional and is loaded here when
            // null, which costs a full load on every such call.
            if (IDlistaPrecio == null) throw new ArgumentNullException("IDlistaPrecio");

            if (AllListaPrecioSelectionDataWithFullStructureLoaded == null)
                AllListaPrecioSelectionDataWithFullStructureLoaded = GetAllListaPrecioSelectionDataWithFullStructureLoaded();

            // ToDictionary throws ArgumentException if two loaded lists share an ID.
            Dictionary<long, ListaPrecioSelectionData> dicPrecioByIDListaPrecio = AllListaPrecioSelectionDataWithFullStructureLoaded.ToDictionary(x => x.ID);

            //Traer los precios para el sku seleccionado.  Se trae aparte para evitar tener que cargar todos en el dictionary
            //(a la hora de relatri "Cálculo de Precios según vencimiento del cliente " da el siguiente error:

            //""Error: LINQ to Entities does not recognize the method 'Boolean ContainsKey(Int64)' method, and this method cannot be translated into a store expression.

            IQueryable<PrecioSKU> qPrecios = Context.EmptyPrecioSKUSet.Where(p => p.IDSKUEmpresa == idSKUEmpresa);

            // Only four columns are projected and materialized, so the per-list merge below runs
            // in memory.
            var qP = qPrecios.Select(p => new { p.IDListaPrecio, p.Precio, p.Porcentaje, p.IDSKUEmpresa }).ToList();
            foreach (var precioItem in qP)
            {
                //Por alguna razón, algunos precios se están perdiendo cuando se consulta con las ByteArray de SubCatalogoSetting (si quito el join a subCatalogoSetting funciona), por lo tanto se valida que esté presente
                if (dicPrecioByIDListaPrecio[precioItem.IDListaPrecio].Precios.ContainsKey(idSKUEmpresa) == false)
                {
                    // The caller's list objects are changed in place. A structure reused across
                    // calls keeps these prices, so later lookups for this SKU need no new query.
                    dicPrecioByIDListaPrecio[precioItem.IDListaPrecio].Precios.Add(idSKUEmpresa, new PrecioSKUSelectionData()
                    {
                        IDSKUEmpresa = precioItem.IDSKUEmpresa,
                        Precio = precioItem.Precio,
                        Porcentaje = precioItem.Porcentaje,
                        IDListaPrecio = precioItem.IDListaPrecio
                    });
                }
                else {
                    // An entry already present is left unchanged; only a debugger break is
                    // requested.
                    WindowExtensions.BreakIntoDebugger();
                }
            }

            // First throws InvalidOperationException when the requested list is not in the
            // structure.
            ListaPrecioSelectionData listaPrecioSelectionData = AllListaPrecioSelectionDataWithFullStructureLoaded.Where(x => x.ID == IDlistaPrecio.ID).First();


            decimal? precioReal = GetPrecioRealSKUEmpresa(listaPrecioSelectionData, idSKUEmpresa);
            return precioReal;
        }


        /// <summary>
        /// Walks a price list chain recursively through ListaPrecioBase and returns null when the
        /// chain ends without a price.
        /// </summary>
        public static decimal? GetPrecioRealSKUEmpresa(ListaPrecioSelectionData listaPrecio, long idSKUEmpresa)
        {
            if (listaPrecio != null)
            {
                PrecioSKUSelectionData precio = null;
                // TryGetValue leaves precio null when the SKU has no entry in this list.
                listaPrecio.Precios.TryGetValue(idSKUEmpresa, out precio);

                if (precio != null)
                {
                    if (listaPrecio.TipoPreciosLista == TipoPreciosLista.Fijo)
                    {
                        return precio.Precio;
                    }
                    else if (listaPrecio.TipoPreciosLista == TipoPreciosLista.Dinamico)
                    {
                        // A dynamic list depends on the price from its base chain. If the base
                        // yields none, the result is null instead of falling further back.
                        decimal? precioBase = GetPrecioRealSKUEmpresa(listaPrecio.ListaPrecioBase, idSKUEmpresa);
                        if (precioBase.HasValue == false) return null;

                        // Porcentaje is a percent markup: 10 gives 1.10, so a base price of 200
                        // becomes 220; -5 gives 0.95.
                        decimal porc = 1 +  (decimal)precio.Porcentaje / 100;
                        
                        return precioBase * porc;
                    }
                }

                // Reached when the SKU is absent from this list, or the list type is neither fixed
                // nor dynamic. The base list is tried next, ending at null when there is no base.
                return GetPrecioRealSKUEmpresa(listaPrecio.ListaPrecioBase, idSKUEmpresa);
            }
            else return null;
        }


        /// <summary>
        /// Devuelve un diccionario idSKUEmpresa - precio aplicando las listas de precios correspondientes del cliente o de la sucursal
        /// </summary>
        public List<KeyValuePair<long, decimal>> GetPreciosSKUsEmpresaForSales(List<long> skusEmpresa, long? idCliente, Moneda moneda, ListaPrecio listaOverride, Sucursal sucursalConsultar)
        {
            if (skusEmpresa == null) throw new NullReferenceException("skusEmpresa");
            // The branch defaults to the logged-in one, and having no branch at all is a
            // programming error.
            if (sucursalConsultar == null) sucursalConsultar = Sucursal;
            if (sucursalConsultar == null) throw new ErrorDeProgramacionException("No se debe llamar a GetPreciosSKUsEmpresaForSales desde el Manager sin Sucursal logueada");


            if(listaOverride != null)
            {
                // An override list is rejected only when it is assigned to the branch and not
                // valid. An override not assigned to the branch is accepted.
                ListaPrecioSucursal lpSuc = this.GetListaPrecioSucursal(sucursalConsultar.ID, listaOverride.ID);
                if (lpSuc != null && !lpSuc.Vigente)
                    throw new BusinessException(string.Format(ExceptionsMsgs.ListaPreciosNoVigente, listaOverride.Nombre), ExceptionType.Information);

            }
            List<KeyValuePair<long, decimal>> res = new List<KeyValuePair<long, decimal>>();

            // The output currency defaults to the company's currency.
            if (moneda == null) moneda = Empresa.Moneda;

            // All list assignments of the branch are loaded with their lists once, outside the SKU
            // loop.
            List<ListaPrecioSucursal> listPreciosSucursal = Context.EmptyListaPrecioSucursalSet.Include(x => x.ListaPrecio).Where(x => x.IDSucursal == sucursalConsultar.ID).ToList();

            List<ListaPrecioSelectionData> AllListaPrecioSelectionDataWithFullStructureLoaded = GetAllListaPrecioSelectionDataWithFullStructureLoaded();    

            ListaPrecio listaCliente = null;
            if (idCliente != null)
            {
                // A wholesale client's own list comes first. If it has none, the list of the
                // client's category is used, but only when that category is enabled.
                listaCliente = Context.EmptyClienteMayoristaSet.Where(x => x.IDCliente == idCliente).Select(x => x.ListaPrecios).FirstOrDefault();

                if (listaCliente == null)
                {
                    //Consultar la lista de categoria del cliente
                    CategoriaClienteRetail categoria = Context.EmptyClienteSet.Where(x => x.IDCliente == idCliente).Select(x => x.CategoriaCliente).FirstOrDefault();
                    if (categoria != null && categoria.Habilitado)
                    {
                        listaCliente = new ClienteCommonMgr(Context, CallerUser, Empresa, Sucursal).GetListaPreciosCategoriaCliente(categoria, IDsHelper.GetEntityID(sucursalConsultar));
                    }
                }
            }

            foreach (long idSKUEmpresa in skusEmpresa)
            {
                ListaPrecio listaUsada = null;

                decimal? precio = null;
                // yaConsulto records whether this SKU's prices were already queried and merged
                // into the shared structure. Once they are, later lists are priced through the
                // static overload without another database query.
                bool yaConsulto = false;

                if (listaOverride != null)
                {
                    // The override takes precedence over the client list. If it gives no price,
                    // the client list is tried next, then the branch lists.
                    listaUsada = listaOverride;
                    precio = GetPrecioRealSKUEmpresa(idSKUEmpresa, IDsHelper.GetEntityID(listaUsada), AllListaPrecioSelectionDataWithFullStructureLoaded);
                    yaConsulto = true;
                }

                if (precio.HasValue == false && listaCliente != null )
                {
                    listaUsada = listaCliente;
                    precio = GetPrecioRealSKUEmpresa(idSKUEmpresa, IDsHelper.GetEntityID(listaUsada), AllListaPrecioSelectionDataWithFullStructureLoaded);
                    yaConsulto = true;
                }

                if (precio.HasValue == false)
                {
                    // Branch lists are tried in ascending Ordenbusqueda, starting at 1.
                    int ordenLista = 1;
                    listaUsada = null;

                    //verifica que tenga precio y si tiene ninguna lista entra en el while y alguna tiene que tener precio para el articulo que busque
                    while (precio.HasValue == false)
                    {
                        // Advances through orders until a valid list is found, skipping orders
                        // that have no valid assignment. Orders above the number of assignments
                        // are never reached. Example: with order 1 not valid and order 2 valid,
                        // order 1 is skipped, order 2's list is used, and ordenLista is left at 3.
                        while (listaUsada == null && ordenLista <= listPreciosSucursal.Count)
                        {
                            ListaPrecioSucursal lpSuc = listPreciosSucursal.FirstOrDefault(x => x.Ordenbusqueda == ordenLista && x.Vigente);
                            if (lpSuc != null) listaUsada = lpSuc.ListaPrecio;
                            ordenLista++;
                        }

                        
                        // No further valid list remains, so this SKU stays without a price.
                        if (listaUsada == null)
                        {
                            //Si busco el precio y no encuentro ningun precio con ninguna lista termino
                            break;
                        }
                        else
                        {
                            if (!yaConsulto)
                            {
                                precio = GetPrecioRealSKUEmpresa(idSKUEmpresa, new EntityID<ListaPrecio>(listaUsada.IDListaPrecio), AllListaPrecioSelectionDataWithFullStructureLoaded);
                                yaConsulto = true;
                            }
                            else
                            {
                                // The SKU's prices are already merged, so only the in-memory chain
                                // is walked. First throws if the list is missing from the
                                // structure.
                                ListaPrecioSelectionData listaPrecioSelectionData = AllListaPrecioSelectionDataWithFullStructureLoaded.Where(x => x.ID == listaUsada.IDListaPrecio).First(); 

                                precio = GetPrecioRealSKUEmpresa(listaPrecioSelectionData, idSKUEmpresa);
                            }


                            // Clearing listaUsada makes the inner loop resume from the next order
                            // on the following pass.
                            if (precio.HasValue == false)
                                listaUsada = null; //Para que vuelva a buscar el próximo
                        }
                    }
                }

                // SKUs without a price are left out, so the result can be shorter than
                // skusEmpresa. Each price is converted from the currency of the list that produced
                // it, using the consulted branch's rates.
                if (precio.HasValue)
                    res.Add(new KeyValuePair<long, decimal>(idSKUEmpresa, ConvertPrecio(precio.Value, IDsHelper.GetReferenceEntityID<ListaPrecio, Moneda>(listaUsada, x => x.Moneda), IDsHelper.GetEntityID(moneda), idSucursal: IDsHelper.GetEntityID(sucursalConsultar))));

            }

            return res;
        }

            

        /// <summary>
        /// Retorna la primer lista de precios vigente de la sucursal especificada, buscando por orden uno, dos...
        /// </summary>
        public ListaPrecioSucursal GetPrimeraListaPrecioSucursalVigente(EntityID<Sucursal> sucursalConsultar)
        {
            // Stays null when the branch has no valid list at any probed order.
            ListaPrecioSucursal listaPrecioSucursal = null;

            // The number of lists assigned to the branch caps the orders probed, from 1 up to that
            // count. The first order that returns a valid list ends the loop.
            int cantListasExistentes = Context.EmptyListaPrecioSucursalSet.Where(x => x.IDSucursal == sucursalConsultar.ID).Count();

            int ordenBusqueda = 1;

            while (listaPrecioSucursal==null && ordenBusqueda <= cantListasExistentes)
            {
                listaPrecioSucursal = GetListaPrecioSucursalVigente(sucursalConsultar, ordenBusqueda);

                ordenBusqueda = ordenBusqueda + 1;
            }


            return listaPrecioSucursal;
            
        }


        /// <summary>
        /// Consulta el precio del artículo según el cliente. Si no encuentra precio para el artículo lanza PrecioNotFoundException,
        /// ya que si un articulo no tiene precio entonces el precio total del comprobante en fact electronica falla
        /// </summary>
        public decimal GetPrecioSKUEmpresaForFacturacion(long idSKUEmpresa, long? idCliente, Moneda moneda, ListaPrecio listaOverride, Sucursal sucursalAConsultar)
        {
            // Reuses the sales pricing for a single SKU, so the same list precedence and currency
            // conversion apply.
            List<KeyValuePair<long, decimal>> prices = GetPreciosSKUsEmpresaForSales(new List<long>() { idSKUEmpresa }, idCliente, moneda, listaOverride, sucursalAConsultar);

            decimal? precio = prices.Where(x => x.Key == idSKUEmpresa).Select(x => (decimal?)x.Value).FirstOrDefault();

            // With no price, PrecioNotFoundException carries three values: the product name, its
            // internal barcode, and either the client's name plus company or GENÉRICO when there
            // is no client.
            if (precio != null)
                return precio.Value;
            else
                throw new PrecioNotFoundException(Context.EmptySKUEmpresaSet.Where(x => x.IDSKUEmpresa == idSKUEmpresa).Select(x => x.SKU.Producto.Nombre).First(),
                                                  Context.EmptyCodigoBarraSet.Where(x => x.IDSKUEmpresa == idSKUEmpresa && x.EsInterno).Select(x => x.CodigoBarras).First(),
                                                  idCliente!=null ? Context.EmptyClienteSet.Where(x => x.IDCliente == idCliente).Select(x => x.Nombre + " " + x.EmpresaCliente).First() : "GENÉRICO");
        }


        /// <summary>
        /// Converts through the company's local currency: origin to local multiplies by a rate, and
        /// local to destination divides by a rate and rounds to 4 decimals.
        /// </summary>
        public decimal ConvertPrecio(decimal precio, EntityID<Moneda> monedaOrigen, EntityID<Moneda> monedaDestino, bool invertirValoresCompraVentaAUtilizar = false, EntityID<Sucursal> idSucursal = null, 
            decimal? ValorCotizacion = null)
        {
            if (monedaOrigen == null) throw new ArgumentNullException("monedaOrigen");
            if (monedaDestino == null) throw new ArgumentNullException("monedaDestino");

            if (idSucursal == null)
            {
                // Without an explicit branch, the logged-in branch supplies the rates. Having
                // neither is a programming error.
                if (Sucursal == null) throw new ErrorDeProgramacionException("Error al obtener la cotización: Sucursal = NULL");
                idSucursal = IDsHelper.GetEntityID(Sucursal);
            }

            // The same currency is returned unchanged, with no rounding and no rate lookup.
            if (monedaOrigen.ID == monedaDestino.ID) return precio;

            //Se separa el this.Empresa que puede ser null del idSucursal mediante la ramificación y la tercer linea
            Empresa empresa = Empresa;
            if (empresa == null && idSucursal == null && Sucursal == null) throw new ErrorDeProgramacionException("No se puede llamar a ConvertPrecio sin Empresa logueada, Sucursal logueada o idSucursal");
            // The company is taken from the logged-in company, then the logged branch's company,
            // then the company of idSucursal.
            if (empresa == null)
            {
                if (Sucursal != null) empresa = Sucursal.Empresa;
                if (empresa == null) empresa = Context.EmptySucursalSet.Where(x => x.IDSucursal == idSucursal.ID).Select(x => x.Empresa).FirstOrDefault();
            }

            if (empresa.IDMonedaLocal == null) throw new BusinessException("No se ha configurado la moneda local para la empresa " + empresa.Nombre, ExceptionType.Alert);
            

            long idMonedaLocal = empresa.IDMonedaLocal.Value;

            // Two foreign currencies with no explicit rate are first converted to local by a
            // recursive call, then continue as a local-to-destination conversion. A supplied
            // ValorCotizacion skips this hop.
            if (monedaOrigen.ID != idMonedaLocal && monedaDestino.ID != idMonedaLocal && ValorCotizacion.HasValue == false)
            {
                precio = ConvertPrecio(precio, monedaOrigen, new EntityID<Moneda>(idMonedaLocal), invertirValoresCompraVentaAUtilizar, idSucursal, ValorCotizacion);
                monedaOrigen = new EntityID<Moneda>(idMonedaLocal);
            }

            decimal calculoPrecioLocal;

            DateTime fechaActual = CommonFacade.FechaActual();

            FacturacionCommonMgr facMgr = new FacturacionCommonMgr(Context, CallerUser, empresa, Sucursal);

            if (monedaOrigen.ID == idMonedaLocal)
            {
                calculoPrecioLocal = precio;
            }
            else
            {
                if (ValorCotizacion.HasValue == false)
                {
                    MonedaCotizacion ultCotizacion = facMgr.GetCotizacionMoneda(idSucursal, monedaOrigen, fechaActual);

                    // Converting into local uses the Compra rate, or Venta when
                    // invertirValoresCompraVentaAUtilizar is true. A supplied ValorCotizacion is
                    // used as given.
                    ValorCotizacion = invertirValoresCompraVentaAUtilizar ? ultCotizacion.Venta : ultCotizacion.Compra;
                }
                calculoPrecioLocal = precio * ValorCotizacion.Value;
            }

            //Para Guarani..
            if (monedaDestino.ID == idMonedaLocal)
            {
                return calculoPrecioLocal;
            }


            //Para todas las demás monedas
            if (ValorCotizacion.HasValue ==false)
            {
                MonedaCotizacion ultCotizacion = facMgr.GetCotizacionMoneda(idSucursal, monedaDestino, fechaActual);

                // Converting out of local mirrors the origin step: it uses Venta, or Compra when
                // inverted.
                ValorCotizacion = invertirValoresCompraVentaAUtilizar ? ultCotizacion.Compra : ultCotizacion.Venta;
            }

            // Example: 10 at a Compra rate of 7000 gives 70000 local. With a destination Venta
            // rate of 8000, that becomes 8.75.
            decimal precioEnMonedaDestino = Math.Round(calculoPrecioLocal / ValorCotizacion.Value, 4);

            return precioEnMonedaDestino;
        }

        /// <summary>
        /// Convierte el precio usando la cotización interbancaria:
        ///  se multiplica por la cotización de la moneda origen y se divide por la cotización de la moneda destino
        /// </summary>
        public decimal ConvertPrecioCotizInterbancaria(decimal precio, EntityID<Moneda> monedaOrigen, EntityID<Moneda> monedaDestino)
        {
            if (monedaOrigen == null) throw new ArgumentNullException("monedaOrigen");
            if (monedaDestino == null) throw new ArgumentNullException("monedaDestino");

            if (monedaOrigen.ID == monedaDestino.ID) return precio;

            // Unlike ConvertPrecio, this requires a logged-in company and takes no branch. It uses
            // a single interbank value per currency, with no buy or sell choice.
            if (Empresa.IDMonedaLocal == null) throw new BusinessException("No se ha configurado la moneda local para la empresa " + Empresa.Nombre, ExceptionType.Alert);

            long idMonedaLocal = Empresa.IDMonedaLocal.Value;

            decimal calculoPrecioLocal;

            DateTime fechaActual = CommonFacade.FechaActual();

            FacturacionCommonMgr facMgr = new FacturacionCommonMgr(Context, CallerUser, Empresa, Sucursal);

            if (monedaOrigen.ID == idMonedaLocal)
            {
                calculoPrecioLocal = precio;
            }
            else
            {                
                CotizacionInterbancaria ultCotizacion = facMgr.GetCotizacionInterbancaria(monedaOrigen, fechaActual, true);

                    calculoPrecioLocal = precio * ultCotizacion.Valor;
                
            }

            //Para GuaranI..
            if (monedaDestino.ID == idMonedaLocal)
            {
                return calculoPrecioLocal;
            }


            //Para todas las demás monedas
            
                CotizacionInterbancaria ultCotizacion2 = facMgr.GetCotizacionInterbancaria(monedaDestino, fechaActual, true);

            // Unlike ConvertPrecio, the result is not rounded. Example: 100 at 7300 gives 730000
            // local, which is then divided by the destination's 7900.
            decimal precioEnMonedaDestino = calculoPrecioLocal / ultCotizacion2.Valor;

            return precioEnMonedaDestino;
        }
    }
}
