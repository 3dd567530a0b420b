/*
 * Loads every TipoMovimientoStock entity from Context whose Borrado flag is false.
 */
using System.Collections.Generic;
using System.Linq;

namespace MileLio.Common.BL
{
    public partial class StockCommonMgr : BLManager
    {

        public List<Entities.TipoMovimientoStock> GetAllTipoMovimientoStock()
        {
            // ToList runs the query now, so callers get a filled list rather than a deferred
            // query.
            return Context.TipoMovimientoStockSet.Where(x => !x.Borrado).ToList();
        }

    }
}
