/*
 * Returns the document type set to generate the voucher for a given document type. That reference
 * is loaded first when unset, and a null input throws.
 */
using System;
using MileLio.Entities;
using MileLio.Commons.Utils;
using MileLio.Common.BL;

namespace MileLio.Branch.BL
{
    public partial class FacturacionMgr
    {
        internal TipoDocumento GetTipoDocumentoValeAutoGenerado(TipoDocumento tipoDoc)
        {
            if (tipoDoc == null)
                throw new ArgumentNullException("tipoDoc");

            Context.LoadPropertiesIfNull(tipoDoc, 
                x => x.TipoDocGeneracionVale);

            return tipoDoc.TipoDocGeneracionVale;
        }
    }
}
