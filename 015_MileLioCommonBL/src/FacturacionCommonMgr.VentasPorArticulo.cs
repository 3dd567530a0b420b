/*
 * Builds the rows for two sales-by-item reports by querying the SQL table-valued functions
 * VW_Ventas_Articulos and VW_Ventas_Articulos_Historico over a date window and a set of branches.
 * Both methods follow the same path. They validate the dates, return an empty list when no
 * branches are given, run one query, map each DataRow to an RptVentasPorArticulo, and filter by
 * the selected SKUs. The ContainsQueryMax application property decides whether that filter runs in
 * SQL or in memory.
 */
using MileLio.Commons;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Entities.Utils;
using MileLio.Server.BL.Model.ReportsDTO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MileLio.Common.BL
{
    public partial class FacturacionCommonMgr : BLManager
    {
        #region Informe de Ventas Por Articulo
        /// <summary>
        ///Retorna la informacion correspondiente al informe de Ventas Por Articulo.
        /// </summary>
        internal List<RptVentasPorArticulo> GetVentasPorArticulo(List<SKUEmpresaSelectionData> skusEmpresaSel
            , List<long> idsSucursales, DateTime? fechaDesde, DateTime? fechaHasta, bool retornarRegistrosUnicosPorSKU_Sucursal)
        {
            //Valido rango de fechas
            if (fechaHasta < fechaDesde)
                throw new BusinessException(ExceptionsMsgs.RangoFechas_Invalido, ExceptionType.Normal);

            //Retorno vacio si no hay elementos a buscar
            if (idsSucursales == null || !idsSucursales.Any())
                return new List<RptVentasPorArticulo>();

            //Busco las Sucursales
            List<Sucursal> sucurs = Context.EmptySucursalSet.Where(x => idsSucursales.Contains(x.IDSucursal)).ToList();

            // A null selection means no SKU filter at all, since both later filters need a
            // non-null list.
            List<long> idsSKUEmpresa = skusEmpresaSel == null ? null : skusEmpresaSel.Select(x => x.ID).ToList();
            // True when the selection has at most ContainsQueryMax IDs: with a limit of 500, 300
            // IDs gives true and 800 gives false. True sends the IDs to SQL as the @param_SKU
            // table parameter. False leaves the query unfiltered by SKU and narrows the rows with
            // the Join below. int.Parse throws if the property is not an integer.
            bool idsSKUEmpresaSobreLimiteMaximo = idsSKUEmpresa != null && !(idsSKUEmpresa.Count > int.Parse(PropertiesManager.GetStaticApplicationProperty("ContainsQueryMax")));

            //Busco los artículos facturados
            string selectVentasPorArticulo = $"select * from {nameof(VW_Ventas_Articulos)}(@desde,@hasta) WHERE 1=1 "
                                                + (idsSKUEmpresaSobreLimiteMaximo ? "AND ID_SKU_EMPRESA in (SELECT ID FROM @param_SKU)" : "")
                                                + (idsSucursales.Any() ? "AND ID_SUCURSAL_FACTURA in (" + StringUtils.Flatten(idsSucursales, ",") + ")" : "");

            // Only the branch IDs are written into the SQL text itself; being longs, they join
            // into digits and commas. WHERE 1=1 lets each optional clause start with AND. The
            // branch clause is always added here because an empty branch list returned earlier.
            DataTable dtvaldata = base.Context.ExecuteQuery(selectVentasPorArticulo,
                new StoredProcedureParameter("desde", fechaDesde, DbType.DateTime, true, ParameterDirection.Input),
                new StoredProcedureParameter("hasta", fechaHasta, DbType.DateTime, true, ParameterDirection.Input),
                idsSKUEmpresaSobreLimiteMaximo ? StoredProcedureParameter.CreateIDsTableParameter("param_SKU", idsSKUEmpresa) : null
                );
            List<RptVentasPorArticulo> totales_Fl = new List<RptVentasPorArticulo>();
            if (retornarRegistrosUnicosPorSKU_Sucursal)
            {
                // Grouped rows carry only SKU, branch and summed CANTIDAD, while MonedaID and
                // Importe stay at their defaults. For example, rows (SKU 5, branch 1, 2 units) and
                // (SKU 5, branch 1, 3 units) become one row with 5 units.
                totales_Fl = dtvaldata.AsEnumerable().GroupBy(r => new { IDSkuEmpresa = (long)r["ID_SKU_EMPRESA"], IDSucursal = (long)r["ID_SUCURSAL_FACTURA"] }).Select(x => new RptVentasPorArticulo()
                {
                    IDSkuEmpresa = x.Key.IDSkuEmpresa,
                    IDSucursal = x.Key.IDSucursal,
                    Unidades = x.Sum(r => (double)r["CANTIDAD"]),
                }).ToList();
            }
            else
            {
                foreach (DataRow dr in dtvaldata.Rows)
                {
                    // One result per query row, with currency and amount. The unboxing casts need
                    // exact column types: CANTIDAD and Importe_Articulos must come back as double
                    // and the IDs as long. A DBNull value throws InvalidCastException.
                    totales_Fl.Add(new RptVentasPorArticulo()
                    {
                        IDSkuEmpresa = (long)dr["ID_SKU_EMPRESA"],
                        IDSucursal = (long)dr["ID_SUCURSAL_FACTURA"],
                        MonedaID = (long)dr["ID_MONEDA"],
                        Unidades = (double)dr["CANTIDAD"],
                        Importe = (decimal)(double)dr["Importe_Articulos"]
                    });
                }
            }
            //Filtro las filas por los skus seleccionados
            if (idsSKUEmpresa != null && idsSKUEmpresa.Any() && !idsSKUEmpresaSobreLimiteMaximo)
            {
                // The inner join keeps only rows whose SKU is in the selection, and a SKU listed
                // twice yields its rows twice. It runs only when the selection exceeded
                // ContainsQueryMax, so the query returned every SKU.
                totales_Fl = totales_Fl.Join(idsSKUEmpresa, x => x.IDSkuEmpresa, y => y, (x, y) => x).ToList();
            }

            return totales_Fl;
        }
        #endregion

        #region Informe de Ventas Históricas de Articulos en Unidades
        /// <summary>
        ///Retorna la informacion correspondiente al informe de Ventas Por Articulo historico.
        /// </summary>
        internal List<RptVentasPorArticulo> GetVentasPortArticutloHistorialEnUnidades(List<SKUEmpresaSelectionData> skusEmpresaSel
            , List<long> idsSucursales, DateTime? fechaDesde, DateTime? fechaHasta)
        {
            //Valido rango de fechas
            if (fechaHasta < fechaDesde)
                throw new BusinessException(ExceptionsMsgs.RangoFechas_Invalido, ExceptionType.Normal);

            //Retorno vacio si no hay elementos a buscar
            if (idsSucursales == null || !idsSucursales.Any())
                return new List<RptVentasPorArticulo>();

            //Busco las Sucursales
            List<Sucursal> sucurs = Context.EmptySucursalSet.Where(x => idsSucursales.Contains(x.IDSucursal)).ToList();

            List<long> idsSKUEmpresa = skusEmpresaSel == null ? null : skusEmpresaSel.Select(x => x.ID).ToList();
            bool idsSKUEmpresaSobreLimiteMaximo = idsSKUEmpresa != null && !(idsSKUEmpresa.Count > int.Parse(PropertiesManager.GetStaticApplicationProperty("ContainsQueryMax")));

            //Busco los artículos facturados
            string selectVentasPorArticuloHist = $"select * from {nameof(VW_Ventas_Articulos_Historico)}(@desde,@hasta) WHERE 1=1 "
                                                + (idsSKUEmpresaSobreLimiteMaximo ? "AND ID_SKU_EMPRESA in (SELECT ID FROM @param_SKU)" : "")
                                                + (idsSucursales.Any() ? "AND ID_SUCURSAL_FACTURA in (" + StringUtils.Flatten(idsSucursales, ",") + ")" : "");

            DataTable dtvaldata = base.Context.ExecuteQuery(selectVentasPorArticuloHist,
                new StoredProcedureParameter("desde", fechaDesde, DbType.DateTime, true, ParameterDirection.Input),
                new StoredProcedureParameter("hasta", fechaHasta, DbType.DateTime, true, ParameterDirection.Input),
                idsSKUEmpresaSobreLimiteMaximo ? StoredProcedureParameter.CreateIDsTableParameter("param_SKU", idsSKUEmpresa) : null
                );

            // Loads every currency once, so the per-row lookup below needs no further queries;
            // ToDictionary throws on a repeated IDMoneda.
            Dictionary<long, Moneda> allMonedas = Context._EmptyMonedaSet.ToDictionary(x => x.IDMoneda);
            List<RptVentasPorArticulo> totales_Fl = new List<RptVentasPorArticulo>(dtvaldata.Rows.Count);
            foreach (DataRow dr in dtvaldata.Rows)
            {
                // There is no grouping here: each row keeps its cost, tax, unit price, balance
                // flag and last sale date. COSTO_SKU, IMPUESTO and PRECIO_UNITARIO must be decimal
                // columns, and ULTIMA_VENTA must not be null.
                totales_Fl.Add(new RptVentasPorArticulo()
                {
                    IDSkuEmpresa = (long)dr["ID_SKU_EMPRESA"],
                    IDSucursal = (long)dr["ID_SUCURSAL_FACTURA"],
                    MonedaID = (long)dr["ID_MONEDA"],
                    Unidades = (double)dr["CANTIDAD"],
                    CostoVenta = (decimal)dr["COSTO_SKU"],
                    Impuesto = (decimal)dr["IMPUESTO"],
                    PrecioUnitario = (decimal)dr["PRECIO_UNITARIO"],
                    EsSaldoVenta = (bool)dr["ES_SALDO"],
                    UltimaVenta = (DateTime)dr["ULTIMA_VENTA"],
                });
            }

            //Filtro las filas por los skus seleccionados
            if (idsSKUEmpresa != null && idsSKUEmpresa.Any() && !idsSKUEmpresaSobreLimiteMaximo)
            {
                totales_Fl = totales_Fl.Join(idsSKUEmpresa, x => x.IDSkuEmpresa, y => y, (x, y) => x).ToList();
            }

            totales_Fl.ToList().ForEach(fl =>
            {
                // Runs after the SKU filter, so only kept rows are looked up. The indexer throws
                // KeyNotFoundException when a row's ID_MONEDA is missing from the loaded
                // currencies.
                fl.MonedaNombre = allMonedas[fl.MonedaID].Nombre;
                fl.MonedaSimbolo = allMonedas[fl.MonedaID].Simbolo;
            });

            return totales_Fl;
        }
        #endregion

    }
}
