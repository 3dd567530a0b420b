/*
 * Lists the non-deleted document types whose tTipo equals 2, read into a list.
 */
using MileLio.Entities;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using System.Linq;
using System.Collections.Generic;

namespace MileLio.Branch.BL
{
    public partial class FacturacionMgr
    {
        internal List<TipoDocumento> GetTiposDocumentosForVentaVale()
        {
            return Context.TipoDocumentoSet.Where(t => !t.Borrado && t.tTipo == 2).ToList();
        }
    }
}
