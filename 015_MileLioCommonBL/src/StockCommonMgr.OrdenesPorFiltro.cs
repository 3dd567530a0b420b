/*
 * Builds order summaries for the current company, either for one order by ID or for all orders
 * matching optional filters, and then fills in extra data in memory. A single composed query
 * projects each order together with its partial deliveries and lines. After that, the delivered
 * SKU rows and the user names for all those deliveries are loaded in bulk and matched to each
 * order. Each line then gets its delivered quantity and its SKU data from ProductoCommonMgr, and
 * each delivery gets a link back to its order. If a line's SKU record is missing,
 * ErrorDeProgramacionException is thrown.
 */
using System;
using System.Data.SqlTypes;
using System.Linq;
using System.Collections.Generic;

using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Entities;
using System.Linq.Expressions;

using MileLio.Common.BL.ParamObjects;



namespace MileLio.Common.BL
{
    public partial class StockCommonMgr : BLManager
    {
        #region ORDENES EN GENERAL

        public List<OrdenSelectionData> GetOrdenesByFilter(EntityID<Orden> ordenID, TipoOrden? tipoOrden = null, bool soloAbiertas = false, EntityID<Proveedor> proveedor = null, EntityID<Cliente> cliente = null, EntityID<Sucursal> sucursal = null, DateTime? ordenDesde = null, DateTime? ordenHasta = null)
        {
            var retObj = new List<OrdenSelectionData>();

            // Both date bounds are normalized by these extensions before any filtering; the null
            // checks further down still guard the date filters.
            ordenDesde = ordenDesde.GetDateFloorOrMinDate();
            ordenHasta = ordenHasta.GetDateCeilingOrMaxDate();

            // Select(o => o) yields a query that each filter below wraps; nothing runs until the
            // ToList in the projection.
            var query = Context.EmptyOrdenSet.Select(o => o);

            // The company scope applies on every path, including the lookup by ID.
            if (Empresa != null)
                query = query.Where(x => x.SucursalRecepcion.IDEmpresa == Empresa.ID);

            // When an ID is given, it is the only filter added besides the company scope, and
            // every other argument is ignored.
            if (ordenID != null)
                query = 
                    from 
                        o in query
                    where 
                        o.IDOrden == ordenID.ID
                    select o;
            else
            {
                // Each block wraps the previous query, so all supplied filters combine with AND.
                if (soloAbiertas)
                {
                    query = 
                        from 
                            o in query
                        where 
                            o.Finalizada == false
                        select o;
                }

                if (tipoOrden != null)
                {
                    query = 
                        from 
                            o in query
                        where 
                            o.tTipoOrden == (int)tipoOrden
                        select o;
                }

                if (proveedor != null)
                {
                    query = 
                        from 
                            o in query
                        where 
                            o.Proveedor.IDProveedor == proveedor.ID
                        select o;
                }

                if (cliente != null)
                {
                    query = 
                        from 
                            o in query
                        where 
                            o.Cliente.IDCliente == cliente.ID
                        select o;
                }

                if (sucursal != null)
                {
                    query = 
                        from 
                            o in query
                        where 
                            o.IDSucursalRecepcion == sucursal.ID
                        select o;
                }

                // Both date bounds are inclusive on FechaCreacion.
                if (ordenDesde != null)
                {
                    query = 
                        from 
                            o in query
                        where 
                            o.FechaCreacion >= ordenDesde
                        select o;
                }

                if (ordenHasta != null)
                {
                    query = 
                        from 
                            o in query
                        where 
                            o.FechaCreacion <= ordenHasta
                        select o;
                }
            }

            // The nested EntregasParciales and Lineas collections are built inside the same
            // projection. The Any() check makes an order with no SKUs report 0 instead of summing
            // an empty set. For example, lines with Cantidad 3 and 5 give CantidadTotalEnviada 8.
            retObj = 
                query
                .Select(o => new OrdenSelectionData
                {
                    ID = o.IDOrden,
                    FechaCreacion = o.FechaCreacion,
                    FechaEntregaComlpetoEstimado = o.Entregacompletaest,
                    Finalizado = o.Finalizada,
                    NroOrdenProveedor = o.NroOrdenProveedor,
                    Sucursal = (o.SucursalRecepcion != null) ? o.SucursalRecepcion.Nombre : null,
                    Proveedor = (o.Proveedor != null) ? o.Proveedor.Nombre : null,
                    Cliente = (o.Cliente != null) ? o.Cliente.Nombre : null,
                    TipoOrden = (TipoOrden)o.tTipoOrden,
                    Comentarios = o.Comentarios,
                    EntregasParciales =
                        (o.EntregasParciales.Select(x => new OrdenEntregaParcialSelectionData
                        {
                            FechaDocProveedor = x.FechaDocProveedor,
                            FechaRecepcion = x.FechaRecepcionReal,
                            ID = x.IDOrdenEntregaParcial,
                            NroDocProveedor = x.NroDocProveedor,
                            Proveedor = (x.Proveedor != null) ? x.Proveedor.Nombre : null,
                            IDUsuario = x.UsrCreacion,
                            IDFacturaTerceros = x.IDFacturaCompraTerceros,
                            Comentarios = x.Comentarios,
                        })
                    ),
                    Lineas = (
                        o.SKUs.Select(x => new OrdenLineaSelectionData
                        {
                            ID = x.IDOrdenSKU,
                            IDSKUEmpresa = x.IDSKUEmpresa,
                            PrecioUnitario = x.PrecioUnitario,
                            Cantidad = x.Cantidad,
                        })
                    ),
                    CantidadTotalEnviada = ((o.SKUs.Any()) ? o.SKUs.Sum(x => x.Cantidad) : 0),
                })
                .ToList();

            // Holds the distinct SKU IDs across all returned lines; these feed the barcode load
            // and the single bulk SKU lookup below.
            var iDsSKUsEmpresa = retObj.SelectMany(o => o.Lineas).Select(l => l.IDSKUEmpresa).Distinct().ToList();

            Dictionary<long, SKUEmpresaSelectionData> dErrors = null;

            // The product manager shares this manager's context, user, company and branch.
            var skuMgr = new ProductoCommonMgr(this.Context, this.CallerUser, this.Empresa, this.Sucursal);
            
            // Extra barcodes are loaded only for a single-order lookup; FirstOrDefault yields null
            // when no order matched, and that value is passed on unchanged.
            if (ordenID != null)
            {
                var oder = retObj.FirstOrDefault();
                LoadCodigoBarrasAdicionalOrden(oder, iDsSKUsEmpresa);
            }

            // IDs are collected across all orders, so two queries cover every delivery instead of
            // one query per delivery.
            var iDsEntregasParciales = retObj.SelectMany(x => x.EntregasParciales.Select(y => y.ID)).ToList();
            var iDsUsuariosEntregasParciales = retObj.SelectMany(x => x.EntregasParciales.Select(y => y.IDUsuario)).ToList();

            var skusEEntregasParciales = Context.EmptyOrdenEntregaParcialSKUSet.Where(o => iDsEntregasParciales.Contains(o.IDEntregaParcial));


            // The delivery SKU rows are materialized once, so the per-delivery and per-line
            // filtering below runs in memory.
            var skusEEntregasParcialesList = skusEEntregasParciales.ToList();
            // Maps user ID to user name for the users who created the deliveries.
            var dUsuariosEntregasParciales =
                (from x in Context.EmptyUsuarioSet where iDsUsuariosEntregasParciales.Contains(x.IDUsuario) select new { x.IDUsuario, x.NombreUsuario })
                .ToDictionary(x => x.IDUsuario, x => x.NombreUsuario);

            foreach (var ordenSelObj in retObj)
            {
                foreach (var ep in ordenSelObj.EntregasParciales)
                {
                    // Each delivery keeps only the rows whose IDEntregaParcial equals its own ID.
                    ep.SKUs = skusEEntregasParcialesList.Where(x => x.IDEntregaParcial == ep.ID).ToList().Select(x => new OrdenEntregaParcialSKUSelectionData
                    {
                        ID = x.IDOrdenEntregaParcialSKU,
                        CantEntregada = x.CantEntregada,
                        CantEstimada = x.CantEstimada,
                        IDSKUEmpresa = x.IDSKUEmpresa,
                    }
                    ).ToList();

                    string un = null;
                    // A delivery whose user is not found in the map keeps NombreUsuario unset.
                    if (dUsuariosEntregasParciales.TryGetValue(ep.IDUsuario, out un))
                        ep.NombreUsuario = un;
                }

                //entregas
                foreach (var ordLn in ordenSelObj.Lineas)
                {
                    // A line's delivered quantity is the sum of CantEntregada over rows that
                    // belong to this order's deliveries and have the same SKU. For example, two
                    // deliveries bringing 2 and 4 units of SKU 10 give 6.
                    var ordEntregasIds = ordenSelObj.EntregasParciales.Select(x => x.ID).ToList();
                    ordLn.CantidadEntregada = MileLio.Commons.Utils.LinqExtensions.SumIfAny(skusEEntregasParcialesList.Where(x => ordEntregasIds.Contains(x.IDEntregaParcial) && x.IDSKUEmpresa == ordLn.IDSKUEmpresa).ToList(), y => y.CantEntregada);
                }

            }

            #region ACTUALIZA LOCAL DICTIONARY dErrors
            // All SKU IDs are resolved in one call instead of one call per line.
            var productoFilterParam = new ProductoFilterParam(iDsSKUsEmpresa);
            var skusEmpresaSelData = skuMgr.GetSKUsEmpresaByFilter(null, null, false, false, productoFilterParam, null, false, null, false);

            // Keyed by SKU ID; every line's IDSKUEmpresa is expected to be present in this map.
            dErrors = skusEmpresaSelData.ToDictionary(x => x.ID);
            #endregion

            foreach (var ord in retObj)
            {
                foreach (var line in ord.Lineas)
                {
                    try
                    {
                        // An indexer miss throws, and the catch turns it into a programming error
                        // that names the missing ID.
                        line.SKUEmpresa = dErrors[line.IDSKUEmpresa];
                    }
                    catch (Exception)
                    {
                        throw new ErrorDeProgramacionException(string.Format("No se encontró el SKUEmpresa ID {0}.", line.IDSKUEmpresa));
                    }
                }
            }

            foreach (var ord in retObj)
            {
                foreach (var entrega in ord.EntregasParciales)
                {
                    // The link back lets code that holds only a delivery reach its order and the
                    // order's lines.
                    entrega.Orden = ord;
                }
            }

            // When no order matched, the result is an empty list.
            return retObj;
        }

        #endregion //ORDENES EN GENERAL
    }
}
