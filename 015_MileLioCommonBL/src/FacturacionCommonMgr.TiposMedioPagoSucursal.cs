/*
 * Returns a branch's enabled payment method types, loading each one's company-level payment
 * methods.
 */
using MileLio.Entities;
using System.Collections.Generic;
using System.Linq;

namespace MileLio.Common.BL
{
    public partial class FacturacionCommonMgr : BLManager
    {
        internal List<TipoMedioPago> GetTiposMedioPagoSucursalHabilitados(Sucursal sucursal) {
            // Falls back to this manager's Sucursal; -1 turns off the branch filter, so any
            // branch's first row is used.
            long idSucursal = (sucursal != null) ? sucursal.ID : (Sucursal != null) ? Sucursal.ID : -1;
            // First throws if no row matches; Distinct drops repeated types.
            return Context.EmptySucursalSet
                .Include(x => x.TiposMediosPagoHabilitados[0].TiposMediosPagoEmpresa)
                .Where(x => (idSucursal == -1) || x.IDSucursal == idSucursal)
                .First().TiposMediosPagoHabilitados.Distinct().ToList();
        }
    }
}
