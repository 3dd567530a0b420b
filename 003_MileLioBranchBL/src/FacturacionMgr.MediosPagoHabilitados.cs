/*
 * Checks that each payment type enabled for the current branch is also linked to the current
 * company. It returns false at the first type without such a link and true otherwise, including
 * when the branch enables no types.
 */
using System.Collections.Generic;
using System.Linq;
using MileLio.Common.BL;
using MileLio.Entities;
using MileLio.Commons.Utils;

namespace MileLio.Branch.BL
{
    public partial class FacturacionMgr
    {
        internal bool CheckMediosPagoHabilitadosForFacturacion()
        {
            List<TipoMedioPago> tiposMedioPago = GetTiposMedioPagoSucursalHabilitados();
            foreach (TipoMedioPago mp in tiposMedioPago)
            {
                if (!mp.TiposMediosPagoEmpresa.Any(x => x.IDEmpresa == Empresa.ID))
                    return false;
            }
            return true;
        }

        internal List<TipoMedioPago> GetTiposMedioPagoSucursalHabilitados()
        {
            // First throws when no branch row has the current branch ID. Each type's company links
            // are loaded eagerly so the check above needs no further queries.
            return Context.EmptySucursalSet
                .Include(x => x.TiposMediosPagoHabilitados.ElementAt(0).TiposMediosPagoEmpresa)
                .Where(x => x.IDSucursal == Sucursal.ID)
                .First().TiposMediosPagoHabilitados
                .ToList();
        }
    }
}
