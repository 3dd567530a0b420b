/*
 * Computes stock per company SKU in a single depot by summing location quantities, and can add
 * reserved quantities from pending remitos and suspended invoices. One zero row is seeded per
 * requested SKU and indexed by SKU id in a dictionary. Each query result is added into the row
 * that FindConsultaStockDeposito returns for it. When the SKU list is short, filtering happens in
 * the database with Contains; otherwise the query reads the whole depot and filtering happens in
 * memory with a join.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Linq;
using MileLio.Common.BL.Model;
using MileLio.Commons.Utils;
using MileLio.Entities;

namespace MileLio.Common.BL
{
    public partial class StockCommonMgr : BLManager
    {
        /// <summary>
        /// A null selection means no SKU filter, while an empty list returns an empty result;
        /// calcularReservados adds the remito and suspended-invoice queries.
        /// </summary>
        public List<ConsultaStock> GetConsultaStockSKUEmpresaEnDeposito(List<SKUEmpresaSelectionData> skusEmpresaSel, long idDeposito, bool calcularReservados, bool ignoreStockZero = false)
        {
            var retorno = new List<ConsultaStock>();
            var retornoTable = new Dictionary<long, List<ConsultaStock>>();

            // Duplicates are removed so the same selection does not seed two rows.
            if (skusEmpresaSel != null) skusEmpresaSel = skusEmpresaSel.Distinct().ToList();

            // Only an empty list returns here; null continues and is treated as all SKUs.
            if (skusEmpresaSel != null && !skusEmpresaSel.Any()) return new List<ConsultaStock>();

            var deposito = Context.EmptyDepositoSet
                .Include(x => x.Sucursal)
                .SingleOrDefault(x => x.IDDeposito == idDeposito);

            // An unknown depot id fails here instead of producing rows with a null depot.
            if(deposito == null) { throw new System.ArgumentNullException("deposito"); }

            List<long> idsSKUs = null;

            if (skusEmpresaSel != null)
                idsSKUs = skusEmpresaSel.Select(x => x.ID).ToList();

            if (idsSKUs != null)
            {
                foreach (var sel in skusEmpresaSel)
                {
                    retorno.Add(new ConsultaStock
                                    {
                                        SKUEmpresaData = sel,
                                        Sucursal = deposito.Sucursal,
                                        Deposito = deposito,
                                        Ubicacion = null,
                                        CantDeposito = 0
                                    });
                }

                // Rows sharing a SKU id go into one list under that id, so later lookups by SKU id
                // find them.
                foreach (var x in retorno)
                {
                    if (retornoTable.ContainsKey(x.SKUEmpresaData.ID))
                        retornoTable[x.SKUEmpresaData.ID].Add(x);
                    else
                        retornoTable.Add(x.SKUEmpresaData.ID, new List<ConsultaStock> { x });
                }
            }

            // The threshold comes from the ContainsQueryMax property, and int.Parse throws if it
            // is not numeric; for example, with a maximum of 1000 and 1500 ids, filtering moves
            // into memory.
            var usarContains = idsSKUs != null && (idsSKUs.Count <= int.Parse(PropertiesManager.GetStaticApplicationProperty("ContainsQueryMax")));

            // Location quantities are grouped by SKU and depot, so two locations holding 3 and 5
            // give a CantDeposito of 8.
            var query =
                Context.EmptySKUEmpresaUbicacionSet.Where(
                    SkuUbic => SkuUbic.Ubicacion.IDDeposito == idDeposito)
                    .GroupBy(SkuUbic => new { SkuUbic.IDSKUEmpresa, SkuUbic.Ubicacion.Deposito })
                    .Select(
                        dep =>
                        new { dep.Key.IDSKUEmpresa, dep.Key.Deposito.IDSucursal, dep.Key.Deposito, CantDeposito = dep.Sum(x => x.Cantidad) });
          
            // This filter applies to the grouped sum, so locations holding +2 and -2 drop out
            // together.
            if (ignoreStockZero)
                query = query.Where(x => x.CantDeposito != 0);
            if (idsSKUs != null && idsSKUs.Any() && usarContains)
                query = query.Where(SkuUbic => idsSKUs.Contains(SkuUbic.IDSKUEmpresa));

            var queryResult = query.ToList();

            if (idsSKUs != null && idsSKUs.Any() && !usarContains)
            {
                // This is the in-memory counterpart of the Contains filter, keeping only rows
                // whose SKU id is in the list.
                queryResult = queryResult.Join(idsSKUs, x => x.IDSKUEmpresa, y => y, (x, y) => x).ToList();
            }
            // Amounts are added with += onto the row returned by the lookup, rather than assigned.
            queryResult.ForEach(x => FindConsultaStockDeposito(retornoTable, x.IDSKUEmpresa, x.Deposito, true).CantDeposito += x.CantDeposito);

            if (calcularReservados)
            {
                // Remito lines whose origin is this depot and whose tEstado is below 2 count as
                // reserved, summed per SKU by CantidadEnviar.
                var queryRemitoLinea = Context.EmptyRemitoLineaSet
                        .Where(rl => rl.Remito.IDDepositoOrigen == idDeposito &&
                                     rl.Remito.tEstado < 2)
                                     .GroupBy(rl => new { rl.Remito.IDDepositoOrigen, rl.IDSKUEmpresa })
                        .Select(
                            SkuSucursal =>
                            new { SkuSucursal.Key.IDDepositoOrigen, SkuSucursal.Key.IDSKUEmpresa, CantEnviar = SkuSucursal.Sum(x => x.CantidadEnviar) });
                if (idsSKUs != null && idsSKUs.Any() && usarContains)
                    queryRemitoLinea = queryRemitoLinea.Where(rl => idsSKUs.Contains(rl.IDSKUEmpresa));
                var queryResultRemitoLinea = queryRemitoLinea.ToList();

                if (idsSKUs != null && idsSKUs.Any() && !usarContains)
                {
                    queryResultRemitoLinea = queryResultRemitoLinea.Join(idsSKUs, x => x.IDSKUEmpresa, y => y, (x, y) => x).ToList();
                }

                // Suspended invoices count toward this depot when their branch's sales depot is
                // this depot.
                var queryFacturasSuspendidas = Context.EmptyFacturaLineaSet
                    .Where(fl =>
                        fl.Factura.Suspendida &&
                        fl.Factura.Sucursal.IDDepositoVentas == idDeposito).GroupBy(fl =>
                        new { fl.Factura.Sucursal.IDDepositoVentas, fl.IDSKUEmpresa })
                    .Select(SkuSucursal =>
                        new { SkuSucursal.Key.IDSKUEmpresa, SkuSucursal.Key.IDDepositoVentas, Cantidad = SkuSucursal.Sum(lin => lin.Cantidad) });

                if (idsSKUs != null && idsSKUs.Any() && usarContains)
                    queryFacturasSuspendidas = queryFacturasSuspendidas.Where(fl => idsSKUs.Contains(fl.IDSKUEmpresa));
                var queryResultFacturasSuspendidas = queryFacturasSuspendidas.ToList();

                if (idsSKUs != null && idsSKUs.Any() && !usarContains)
                {
                    queryResultFacturasSuspendidas = queryResultFacturasSuspendidas.Join(idsSKUs, x => x.IDSKUEmpresa, y => y, (x, y) => x).ToList();
                }

                // Both sources add into the same CantReservada, so 4 units on remitos plus 1 on
                // suspended invoices gives 5.
                foreach (var remLin in queryResultRemitoLinea)
                {
                    FindConsultaStockDeposito(retornoTable, remLin.IDSKUEmpresa, deposito, true).CantReservada += remLin.CantEnviar;
                }
                foreach (var facLin in queryResultFacturasSuspendidas)
                {
                    FindConsultaStockDeposito(retornoTable, facLin.IDSKUEmpresa, deposito, true).CantReservada += facLin.Cantidad;
                }


            }
            // With a null selection no rows were seeded, so the result is gathered from the
            // dictionary entries.
            if (StringUtils.IsEmpty(retorno))
            {
                retornoTable.ToList().ForEach(x => retorno.AddRange(x.Value));
            }

            foreach (var consultaStock in retorno)
            {
                // Each row is normalised by SetZeroIfMinValue before the list is returned.
                consultaStock.SetZeroIfMinValue();
            }

            return retorno;
        }
    }
}
