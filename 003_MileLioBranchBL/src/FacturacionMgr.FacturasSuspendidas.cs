/*
 * Tells whether the current company has any suspended, non-deleted invoice on a POS sharing the
 * current POS's accumulating cash box.
 */
using System.Linq;
using System.Data.Objects;
using MileLio.Entities;
using MileLio.Commons.Utils;

namespace MileLio.Branch.BL
{
    public partial class FacturacionMgr
    {
        internal bool AreFacturasSuspendidas()
        {
            return Context.EmptyFacturaSet
                    .FilterEmpresaAndBorrados(base.Empresa)
                    .Where(x => x.POS.IDCajaAcumula == Pos.IDCajaAcumula && x.Suspendida)
                    .Any();
        }
    }
}
