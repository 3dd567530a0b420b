/*
 * Builds ConsultaStock rows (one per SKU, with branch, deposit or location and a quantity) and
 * builds a Remito with lines from a finished Pedido. The product and product-by-branch queries
 * resolve product IDs to company SKU selections and pass them on to the overload that takes SKU
 * selections and branch IDs. The per-location query reads quantities straight from
 * SKUEmpresaUbicacion. The stock-at-date query seeds one zero row per SKU, indexes the rows by SKU
 * ID, fills in current deposit stock, then subtracts the movements recorded since the given date.
 * The two Find helpers look up those rows in the index or add them.
 */
using MileLio.Commons.Utils;
using MileLio.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using MileLio.Entities.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using System.Data.Objects;
using MileLio.Common.BL.ParamObjects;
using MileLio.Common.BL.Model;

namespace MileLio.Common.BL
{
    public partial class StockCommonMgr : BLManager
    {
        public List<ConsultaStock> GetConsultaStockSKUsEmpresa(List<long> idsProductos, List<long> idsSucursales, bool calcularStockTeorico)
        {
            List<long> skusEmpresaIDs = new List<long>();
            // Joins SKU_Empresa to Producto_Empresa and keeps only rows whose ID_Producto is in
            // the table-valued parameter @param_PROD, which is built from idsProductos, so the
            // result is every company SKU of those products.
            string query = "select ID_SKU_Empresa from SKU_Empresa " +
                       " inner join Producto_Empresa on SKU_Empresa.ID_Producto_Empresa = Producto_Empresa.ID_Producto_Empresa " +
                       " inner join (SELECT ID FROM @param_PROD) filter on filter.id = Producto_Empresa.ID_Producto";
            DataTable dt = Context.ExecuteQuery(query, StoredProcedureParameter.CreateIDsTableParameter("param_PROD", idsProductos));
            foreach (DataRow dr in dt.Rows)
                skusEmpresaIDs.Add((long)dr[0]);

            List<SKUEmpresaSelectionData> sEmpresas;

            // When no SKU matched, the product manager is not called and an empty selection list
            // is passed on instead.
            if (skusEmpresaIDs.Any())
                sEmpresas = new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal).GetSKUsEmpresaByFilter(null, null, true, false, new ProductoFilterParam(skusEmpresaIDs), null, false, null, false);
            else
                sEmpresas = new List<SKUEmpresaSelectionData>();

            return GetConsultaStockSKUsEmpresa(sEmpresas, idsSucursales, calcularStockTeorico);
        }

        public List<ConsultaStock> GetConsultaStockSKUEmpresaEnUbicacion(List<SKUEmpresaSelectionData> sKUsEmpresaSelection, long idDepositoUbicacion)
        {
            List<ConsultaStock> retorno = new List<ConsultaStock>();

            // Single throws unless exactly one location has this ID; Deposito, its Sucursal and
            // the aisle, rack and shelf are loaded so every row can share the same object graph.
            DepositoUbicacion ubicacion = Context.EmptyDepositoUbicacionSet.
                                    Include(x => x.Deposito.Sucursal)
                                    .Include(x => x.Pasillo)
                                    .Include(x => x.Estanteria)
                                    .Include(x => x.Estante)
                                    .Single(x => x.IDDepositoUbicacion == idDepositoUbicacion);


            List<long> idsSKUSEmpresa = sKUsEmpresaSelection.Select(x => x.ID).ToList();

            // Fetches the stored quantity of each requested SKU at this location in one query;
            // ToDictionary throws if a SKU has more than one row at the same location.
            var cantidades = Context.EmptySKUEmpresaUbicacionSet.Where(x => x.IDUbicacion == idDepositoUbicacion && idsSKUSEmpresa.Contains(x.IDSKUEmpresa))
                                            .ToDictionary(x => x.IDSKUEmpresa, x => x.Cantidad);

            foreach (var skuEmpresaSel in sKUsEmpresaSelection)
            {

                double cantDeposito = 0;
                // A SKU with no row at the location gets 0 from TryGetValue, so every selected SKU
                // still produces a row.
                cantidades.TryGetValue(skuEmpresaSel.ID, out cantDeposito);

                retorno.Add(new ConsultaStock
                {
                    SKUEmpresaData = skuEmpresaSel,
                    Deposito = ubicacion.Deposito,
                    Ubicacion = ubicacion,
                    Sucursal = ubicacion.Deposito.Sucursal,
                    CantDeposito = cantDeposito,
                });
            }

            return retorno;
        }

        public List<ConsultaStock> GetConsultaStockProducto(long idProductoEmpresa, bool calcularStockTeorico = false, EntityID<Sucursal> idSucursalStock = null)
        {
            ProductoEmpresa productoEmpresa = new GenericCommonMgr(Context, CallerUser, Empresa, Sucursal).GetObjectByID<ProductoEmpresa>(idProductoEmpresa);
            List<ConsultaStock> retorno = new List<ConsultaStock>();
            List<long> idsDestino = new List<long>(); //Si no vino idSucursalStock hay que buscar los stocks de todas las sucursales del producto.

            // When the manager is bound to a branch, only that branch may be queried, and a null
            // idSucursalStock is replaced by it.
            if(Sucursal != null)
            {
                if (idSucursalStock != null && idSucursalStock.ID != this.Sucursal.ID)
                    throw new ErrorDeProgramacionException("No se puede consultar el Stock de Otra sucursal estando logueado a una Sucursal");

                idSucursalStock = Sucursal.GetEntityID<Sucursal>();
            }

            if(idSucursalStock != null)
                idsDestino.Add(idSucursalStock.ID);
            else
            {
                // Without a branch, stock is gathered for every branch of the company that owns
                // the product. The current Empresa is reused when it owns the product; otherwise
                // the product's Empresa has its Sucursales loaded.
                Empresa emp = null;
                if (Empresa != null && productoEmpresa.IDEmpresa == Empresa.IDEmpresa)
                    emp = Empresa;
                else
                {
                    emp = productoEmpresa.Empresa;
                    Context.LoadProperty(emp, x => x.Sucursales);
                }

                // If the Sucursales collection is empty, the branch IDs are queried from
                // SucursalSet by company ID instead.
                if (emp.Sucursales.Any())
                    idsDestino.AddRange(emp.Sucursales.Select(x => x.IDSucursal));
                else
                    idsDestino.AddRange(Context.SucursalSet.Where(x => x.IDEmpresa == emp.IDEmpresa).Select(x => x.IDSucursal).ToList());
            }

            if (productoEmpresa == null)
                return null;

            // The product ID, not the ProductoEmpresa ID, is passed, because the product overload
            // filters on Producto_Empresa.ID_Producto.
            retorno = GetConsultaStockSKUsEmpresa(new List<long>() { productoEmpresa.IDProducto }, idsDestino, calcularStockTeorico);

            return retorno;
        }




        /// <summary>
        /// Dada una lista de sku's empresa nos devuelve una lista de ConsultaStock, esta vez no considera los STOCK's Reservados
        /// </summary>
        public List<ConsultaStock> GetStocksRealAFecha(List<SKUEmpresaSelectionData> skusEmpresaSel, EntityID<Deposito> idDeposito, DateTime fecha, bool ignoreStockZero)
        {
            List<ConsultaStock> retorno = new List<ConsultaStock>();
            // An empty list returns at once with no rows. A null list means no SKU filter: the
            // deposit query and the movements are then taken for all SKUs.
            if (skusEmpresaSel != null && !skusEmpresaSel.Any())
                return new List<ConsultaStock>();

            // The deposit's Sucursal is loaded because every row, including rows created later by
            // FindConsultaStockDeposito, copies it.
            Deposito deposito = Context.EmptyDepositoSet.Include(x => x.Sucursal).SingleOrDefault(x => x.IDDeposito == idDeposito.ID);

            if (deposito == null)
                throw new ArgumentNullException("deposito");

            // Indexes the rows by SKU ID. The lists hold the same objects as retorno, so
            // quantities set through the Find helpers show up in the returned rows.
            Dictionary<long, List<ConsultaStock>> dicperItems = new Dictionary<long, List<ConsultaStock>>();
            if (skusEmpresaSel != null)
            {
                foreach (var skEmp in skusEmpresaSel)
                {
                    retorno.Add(new ConsultaStock()
                    {
                        SKUEmpresaData = skEmp,
                        Sucursal = deposito.Sucursal,
                        Deposito = deposito,
                        CantDeposito = 0
                    });
                }

                foreach (var item in retorno)
                {
                    if (dicperItems.ContainsKey(item.SKUEmpresaData.ID))
                        dicperItems[item.SKUEmpresaData.ID].Add(item);
                    else
                        dicperItems.Add(item.SKUEmpresaData.ID, new List<ConsultaStock>() { item });
                }
            }

            var idsSKUsEmpresa = skusEmpresaSel == null ? null : skusEmpresaSel.Select(x => x.ID).ToList();
            // Compares the SKU count with the ContainsQueryMax application property. At or under
            // it, the SKU filter is applied inside the database query; above it, the grouped
            // movements for the deposit are loaded and filtered in memory.
            bool isContainsQueryBajoElMaximo = idsSKUsEmpresa != null && idsSKUsEmpresa.Count <= int.Parse(PropertiesManager.GetStaticApplicationProperty("ContainsQueryMax"));

            var cantidadStock = GetConsultaStockSKUEmpresaEnDeposito(skusEmpresaSel, deposito.ID, false, ignoreStockZero);

            foreach (var item in cantidadStock)
            {
                // Rows are created on demand, so a SKU returned here that had no seeded row still
                // gets one.
                var cStock = FindConsultaStockDeposito(dicperItems, item.IDSkuEmpresa, deposito, true);
                cStock.CantDeposito = item.CantDeposito;
            }

            // Sums quantities since fecha (inclusive) per SKU and per TipoMovimiento sign, for
            // locations in this deposit only.
            var movimientos = Context.MovimientoStockSet.Where(mov => mov.Fecha >= fecha && mov.Ubicacion.IDDeposito == idDeposito.ID)
                                        .GroupBy(mov => new { mov.IDSKUEmpresa, Signo = mov.TipoMovimiento.tSigno })
                                        .Select(MovSigno => new { MovSigno.Key.IDSKUEmpresa, MovSigno.Key.Signo, Cantidad = MovSigno.Sum(x => x.Cantidad) });

            if (idsSKUsEmpresa != null && idsSKUsEmpresa.Any() && isContainsQueryBajoElMaximo)
                movimientos = movimientos.Where(mov => idsSKUsEmpresa.Contains(mov.IDSKUEmpresa));

            var movs = movimientos.ToList();

            if (idsSKUsEmpresa != null && idsSKUsEmpresa.Any() && !isContainsQueryBajoElMaximo)
            {
                // In-memory filter for the case over the configured maximum: the join keeps only
                // movements of requested SKUs.
                movs = movs.Join(idsSKUsEmpresa, x => x.IDSKUEmpresa, y => y, (x, y) => x).ToList();
            }

            //CantidadSKUsEmpresaEnDeposito=CantidadSKUsEmpresaEnDeposito-CantidadStockIngresadosDespuesDeUnaFecha
            var movSku = movs.GroupBy(x => x.IDSKUEmpresa)
                           .Select(x => new { IDSKUEmpresa = x.Key, CantidadConSigno = x.Sum(y => y.Cantidad * (y.Signo == 0 ? 1 : -1)) });

            foreach (var mov in movSku.ToList())
            {
                ConsultaStock csdep = FindConsultaStockDeposito(dicperItems, mov.IDSKUEmpresa, deposito, true);
                csdep.CantDeposito -= (double)mov.CantidadConSigno;
            }

            // retorno only gets rows in the seeding branch; when skusEmpresaSel was null, the rows
            // created on demand in dicperItems are copied in here.
            if (MileLio.Commons.Utils.StringUtils.IsEmpty(retorno))
                dicperItems.ToList().ForEach(x => retorno.AddRange(x.Value));

            foreach (var item in retorno)
                item.SetZeroIfMinValue();

            return retorno;
        }

        /// <summary>
        /// Returns the row for the SKU and branch ID. When createIfNull is true, a missing row is
        /// created with only those two IDs, stored in the table and returned; when it is false, a
        /// missing row gives null.
        /// </summary>
        private ConsultaStock FindConsultaStockSucursal(Dictionary<long, List<ConsultaStock>> table, long idSkuEmpresa, long idSucursal, bool createIfNull)
        {
            if (table.ContainsKey(idSkuEmpresa))
            {
                var item = table[idSkuEmpresa].Where(x => x.IDSucursal == idSucursal).FirstOrDefault();

                if (item != null || !createIfNull)
                    return item;

                ConsultaStock csNew = new ConsultaStock() { IDSucursal = idSucursal, IDSkuEmpresa = idSkuEmpresa };
                table[idSkuEmpresa].Add(csNew);
                return csNew;
            }
            else
            {
                if (!createIfNull)
                    return null;

                ConsultaStock csNew = new ConsultaStock() { IDSucursal = idSucursal, IDSkuEmpresa = idSkuEmpresa };
                table.Add(idSkuEmpresa, new List<ConsultaStock>() { csNew });
                return csNew;
            }
        }

        /// <summary>
        /// Same lookup as FindConsultaStockSucursal but matched on Deposito.ID, so every row
        /// already in the table must have a Deposito set. New rows copy the deposit and its
        /// Sucursal.
        /// </summary>
        private ConsultaStock FindConsultaStockDeposito(Dictionary<long, List<ConsultaStock>> table, long idSkuEmpresa, Deposito deposito, bool createIfNull)
        {
            if (table.ContainsKey(idSkuEmpresa))
            {
                var item = table[idSkuEmpresa].Where(x => x.Deposito.ID == deposito.ID).FirstOrDefault();

                if (item != null || !createIfNull)
                    return item;

                ConsultaStock csNew = new ConsultaStock() { Deposito = deposito, Sucursal = deposito.Sucursal, IDSkuEmpresa = idSkuEmpresa };
                table[idSkuEmpresa].Add(csNew);
                return csNew;
            }
            else
            {
                if (!createIfNull)
                    return null;

                ConsultaStock csNew = new ConsultaStock() { Deposito = deposito, Sucursal = deposito.Sucursal, IDSkuEmpresa = idSkuEmpresa };
                table.Add(idSkuEmpresa, new List<ConsultaStock>() { csNew });
                return csNew;
            }
        }   
        #region Crear Remito
        
        public Remito CrearRemitoDePedido(EntityID<Pedido> pedidoId, EntityID<TipoDocumento> tipoDoc, EntityID<Deposito> depositoOrigen, bool createLineas = true)
        {
            // All three IDs are required. depositoOrigen is only used when the Pedido has no
            // origin deposit of its own.
            if (pedidoId == null) throw new ArgumentNullException("pedidoId");
            if (tipoDoc == null) throw new ArgumentNullException("tipoDoc");
            if (depositoOrigen == null) throw new ArgumentNullException("depositoOrigen");
            
            // Loads the Pedido with its SKU lines and the deposits of both branches, so deposit
            // fallbacks below can be chosen in memory.
            Pedido pedido = new GenericCommonMgr(Context, CallerUser, Empresa, Sucursal).GetEmptyObjectByID<Pedido>(pedidoId.ID, true, x => x.SKUs
                                                                                                                                , x => x.SucursalDestino.Depositos
                                                                                                                                , x => x.SucursalOrigen.Depositos);

            Context.LoadPropertiesIfNull(pedido, x => x.DepositoDestino
                                                    , x => x.DepositoOrigen);

            if (pedido == null)
                throw new ArgumentNullException("pedido");

            // A Pedido must go either to a branch or to a client; when both IDs are 0, a
            // programming error is thrown.
            if (pedido.IDSucursalDestino == 0 && pedido.IDCliente == 0)
                throw new ErrorDeProgramacionException("Falta el Destino del Pedido ID: " + pedido.ID);

            // Only Pedidos in the Finalizado state can produce a Remito; any other state is a
            // business error that reports the current and the required state.
            if (pedido.EstadoPedido != EstadoPedido.Finalizado) throw new BusinessException(string.Format(Messages.Pedido_CrearRemito_InvalidEstado, pedido.EstadoPedido, EstadoPedido.Finalizado));

            // Company and branch of the Remito come from the origin branch, and the delivery
            // address comes from the Pedido.
            Remito rem = new Remito()
            {
                IDCliente = pedido.IDCliente,
                Descripcion = pedido.Descripcion,
                IDPedido = pedido.ID,
                IDEmpresa = pedido.SucursalOrigen.IDEmpresa,
                IDSucursal = pedido.SucursalOrigen.IDSucursal,
                IDDireccionDestino = pedido.IDDireccion
            };

            if (pedido.DepositoOrigen != null)
                rem.DepositoOrigen = pedido.DepositoOrigen;
            else
                rem.DepositoOrigen = pedido.SucursalOrigen.Depositos.SingleOrDefault(x => x.ID == depositoOrigen.ID);

            // A destination deposit is set only for branch destinations; without one on the
            // Pedido, the destination branch's first deposit is used.
            if (pedido.SucursalDestino != null)
            {
                if (pedido.DepositoDestino != null)
                    rem.DepositoDestino = pedido.DepositoDestino;
                else
                    rem.DepositoDestino = pedido.SucursalDestino.Depositos.FirstOrDefault();
            }
            
            rem.IDTipoDocumento = tipoDoc.ID;

            if (createLineas)
            {
                foreach (var pskLinea in pedido.SKUs)
                {
                    // Only lines still pending are copied, each sending its whole pending quantity
                    // and pointing back to the PedidoSKU line it supplies.
                    if (pskLinea.CantidadPendiente > 0)
                    {
                        rem.Lineas.Add(new RemitoLinea
                        {
                            IDSKUEmpresa = pskLinea.IDSKUEmpresa,
                            CantidadEnviar = pskLinea.CantidadPendiente,
                            IDPedidoSKUAbastece = pskLinea.ID,
                            EsSaldo = pskLinea.EsSaldo
                        });
                    }
                }
            }

            return rem;
        }
        #endregion
    }
}
