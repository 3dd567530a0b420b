/*
 * Removes the printed-form rows and the CFE data row linked to one document from the shared
 * Context. Each method can raise a friendly BusinessException when nothing matches, or stay silent
 * when throwExceptions is false. Both only call DeleteObject and never save, so the deletions take
 * effect only when the caller saves the Context.
 */
using System.Linq;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Common.BL.ParamObjects;

namespace MileLio.Common.BL
{
    public partial class DocumentoCommonMgr : BLManager
    {
        #region private methods

        /// <summary>
        /// Loads every form row whose IDDocumento equals the document's ID and marks each one for
        /// deletion; with throwExceptions true, an empty result throws before anything is marked.
        /// </summary>
        internal void EliminarDocumentoFormularios(EntityID<Documento> factura, 
            bool throwExceptions = true)
        {
            var datos = Context.EmptyDocumentoFormularioSet.Where(x => x.IDDocumento == factura.ID).ToList();
            if (throwExceptions && (datos == null || !datos.Any()))
                throw new BusinessException(ExceptionsMsgs.EliminarFormularios_FacturaNotPrinted, ExceptionType.FriendlyException);
     
            datos.ToList().ForEach(x => Context.DeleteObject(x));
        }

        /// <summary>
        /// Deletes only the first CFE data row matching the document; other matches, if any, are
        /// left untouched.
        /// </summary>
        internal void EliminarCFEData(EntityID<Documento> idDocumento, 
            bool throwExceptions = true)
        {
            var data = Context.EmptyCFE_DATA.Where(x => x.IDDocumento == idDocumento.ID)
                                            .FirstOrDefault();
            if (data != null)
                Context.DeleteObject(data);
            else if (throwExceptions)
                throw new BusinessException("No se encontró Firma a Eliminar", ExceptionType.FriendlyException);
        }

        #endregion
    }
}
