/*
 * Gathers stock movements for a branch, deposit and date range, then attaches the matching company
 * SKU data to each movement. When a non-empty product filter is given, SKUs are resolved first and
 * their ids narrow the movement query. Otherwise movements are read first, and their distinct SKU
 * ids drive the SKU lookup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MileLio.Commons.Utils;
using MileLio.Common.BL.ParamObjects;
using MileLio.Entities;

namespace MileLio.Common.BL
{
    public partial class StockCommonMgr : BLManager
    {
        public List<MovimientoStockSelectionData> GetAllMovimientosDeStock(ProductoFilterParam productoFilter, bool incluirCategorias, EntityID<Sucursal> idSucursal, EntityID<Deposito> idDeposito, DateTime fechaDesde, DateTime fechaHasta, List<UnidadGestion> allUnidadesGestionFiltradas, bool usarHoras = false, EntityID<TipoMovimientoStock> idTipoMovimientoStock = null)
        {
            var skusEmpresaDictionary = productoFilter != null  && !productoFilter.IsEmpty() ? (new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal)).GetSKUsEmpresaByFilter(null, allUnidadesGestionFiltradas, incluirCategorias, false, productoFilter, null).ToDictionary(x => x.ID) : null;

            // A filter that matches no SKU returns an empty list here, so no movement query runs.
            if (skusEmpresaDictionary != null && !skusEmpresaDictionary.Any())
                return new List<MovimientoStockSelectionData>();
            
            List<MovimientoStockSelectionData> movimientoStockSelectionDataList = GetAllMovimientosDeStockSinSKUData(skusEmpresaDictionary != null ? skusEmpresaDictionary.Keys.ToList() : null, idSucursal, idDeposito, fechaDesde, fechaHasta, usarHoras, productoFilter != null && !productoFilter.IsEmpty(), idTipoMovimientoStock);
            // Without a filter, SKUs are fetched only for ids found in the movements; for example,
            // five movements on two SKUs give a two-entry dictionary.
            if (skusEmpresaDictionary == null)
                skusEmpresaDictionary = new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal).GetSKUsEmpresaByFilter(null, null, incluirCategorias, false, new ProductoFilterParam(movimientoStockSelectionDataList.Select(x => x.IDSKUEmpresa).Distinct().ToList()), null).ToDictionary(x => x.ID);

            if (skusEmpresaDictionary.Any())
            {
                foreach (var dataItem in movimientoStockSelectionDataList)
                {
                    SKUEmpresaSelectionData skuEmpresaSelectionData;
                    // A movement whose SKU is not in the dictionary is left unchanged but still
                    // returned.
                    if (!skusEmpresaDictionary.TryGetValue(dataItem.IDSKUEmpresa, out skuEmpresaSelectionData))
                        continue;

                    dataItem.SKUEmpresa = skuEmpresaSelectionData;
                    dataItem.CodigoInternoSKU = skuEmpresaSelectionData.CodigoInterno;
                }
            }
            return movimientoStockSelectionDataList;
        }
    }
}
