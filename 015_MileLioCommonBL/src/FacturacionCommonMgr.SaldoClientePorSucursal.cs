/*
 * Computes a customer's open balance for the current company, split by branch and currency.
 * Invoice groups are summed first, with return documents counted as negative; each group's
 * unassigned receipt amount is then subtracted from the matching entry, or stored as a negative
 * entry if there is none. Keys are built from branch and currency selection objects loaded by the
 * branch and configuration managers, so every group ID must exist in those lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.SqlClient;
using MileLio.Entities;
using MileLio.Commons.Utils;

namespace MileLio.Common.BL
{
  public partial class FacturacionCommonMgr : BLManager
  {
    public Dictionary<Tuple<SucursalSelectionData, MonedaSelectionData>, decimal> GetSaldoClientePorSucursal(EntityID<Entities.Cliente> idCliente)
    {
      if (idCliente == null)
        throw new ArgumentNullException("idCliente");

      // Suspended invoices and those with nothing pending are skipped; the query runs in the
      // database, and ToList brings back one row per currency and branch pair.
      var facturasGroups = (from x in this.Context.EmptyFacturaSet
                           where
                             x.ImportePendiente != decimal.Zero
                             && x.IDCliente == (long?)idCliente.ID
                             && x.Suspendida == false
                             && x.IDEmpresa == this.Empresa.IDEmpresa
                           select new
                           {
                             x.IDMoneda,
                             x.IDSucursal,
                             x.ImportePendiente,
                             x.TipoDocumento.EsDevolucion

                           } into f
                           group f by new { f.IDMoneda, f.IDSucursal } into x
                           select new
                           {
                             x.Key.IDMoneda,
                             x.Key.IDSucursal,
                             TotalPendiente = x.Sum(f => f.ImportePendiente * (f.EsDevolucion ? -1 : 1))
                           }).ToList();

      var recibosGroups = (from x in this.Context.EmptyReciboSet
                          where
                            x.MontoPendienteAsignar != 0
                            && x.IDCliente == (long?)idCliente.ID
                            && x.IDEmpresa == this.Empresa.IDEmpresa
                          select new
                          {
                            x.IDMoneda,
                            x.IDSucursal,
                            x.MontoPendienteAsignar
                          } into x
                          group x by new { x.IDMoneda, x.IDSucursal } into x
                          select new
                          {
                            x.Key.IDMoneda,
                            x.Key.IDSucursal,
                            MontoPendienteAsignar = x.Sum(f => f.MontoPendienteAsignar)
                          }).ToList();

      // Both filters are null; the result is only used to look up currencies by ID.
      var monedas = new ConfiguracionCommonMgr(this.Context, this.CallerUser, this.Empresa, this.Sucursal)
        .GetMonedasByFilters(null, null);

      var sucursales = new SucursalCommonMgr(this.Context, this.CallerUser, this.Empresa, this.Sucursal)
        .SearchSucursales(null, null, null, null, null, false, true);

      var result = new Dictionary<Tuple<SucursalSelectionData, MonedaSelectionData>, decimal>();
      foreach (var f in facturasGroups)
      {
        // First throws if the ID is not in the list, and returns the same object for the same ID,
        // which lets the receipt loop find keys added here.
        var suc = sucursales.First(x => x.ID == f.IDSucursal);
        var mon = monedas.First(x => x.ID == f.IDMoneda.Value);

        var key = new Tuple<SucursalSelectionData, MonedaSelectionData>(suc, mon);

        // Invoice groups are unique per pair, so this Add does not collide; a null sum counts as
        // zero.
        result.Add(key, f.TotalPendiente.GetValueOrDefault());
      }

      foreach (var r in recibosGroups)
      {
        var suc = sucursales.First(x => x.ID == r.IDSucursal);
        var mon = monedas.First(x => x.ID == r.IDMoneda.Value);

        var key = new Tuple<SucursalSelectionData, MonedaSelectionData>(suc, mon);

        decimal tot;
        // Continuing the example, a pending receipt of 20 leaves 50; a group with only that
        // receipt gets -20.
        if (result.TryGetValue(key, out tot))
          result[key] = tot - r.MontoPendienteAsignar;
        else
          result.Add(key, -r.MontoPendienteAsignar);
      }

      return result;
    }
  }
}
