/*
 * Returns the IDs of non-suspended Factura rows that have no CFEData, fall within an inclusive
 * date range and match one of two pairs of document modes. The query is composed in stages and
 * runs only at the final ToList.
 */
using MileLio.Commons.Utils;
using MileLio.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MileLio.Common.BL
{
    public partial class FacturacionCommonMgr : BLManager
    {
        internal List<long> GetFacturasSinFirma(DateTime? fechaDesde, DateTime? fechaHasta, Boolean facturasDeContingencia)
        {
            IQueryable<Factura> result;
            // A null bound becomes DateTimeUtil's min or max date, which leaves that side of the
            // range effectively open.
            fechaDesde = fechaDesde ?? DateTimeUtil.GetMinDate();
            fechaHasta = fechaHasta ?? DateTimeUtil.GetMaxDate();

            result = Context.EmptyFacturaSet
                .Where(f => f.FechaDocumento >= fechaDesde && f.FechaDocumento <= fechaHasta
                        && f.CFEData == null
                        && f.Suspendida == false);
          
            
            // The flag picks one pair of modes, so no single call returns both pairs.
            if (facturasDeContingencia)
                result = result.Where(f => f.TipoDocumento.tModo == (byte)ModoTipoDocumento.FACPCON
                                        || f.TipoDocumento.tModo == (byte)ModoTipoDocumento.NCPCON);
            else
                result = result.Where(f => f.TipoDocumento.tModo == (byte)ModoTipoDocumento.FACP
                                        || f.TipoDocumento.tModo == (byte)ModoTipoDocumento.NCP);
          
            // Only IDs are fetched. The result is an empty list when nothing matches.
            return result.Select(f => f.IDDocumento).ToList();
        }
    }
}
