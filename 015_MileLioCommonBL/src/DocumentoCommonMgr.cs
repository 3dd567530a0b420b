/*
 * Saves remitos and updates their package count through the shared Context. SaveRemito fills in a
 * missing branch from the origin depot. For new entities it also defaults the document date and
 * sets CreadoEnDestino. It then marks manual CF documents in Dato4, rejects duplicates found by
 * CheckDocumentoManualExistente, and only then calls ApplyChanges. ModificarCantBultosRemito loads
 * a remito by ID and stores a new Bultos value.
 */
#region

using System;
using System.Linq;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Entities;

#endregion

namespace MileLio.Common.BL
{
    public partial class DocumentoCommonMgr : BLManager
    {
        #region Constructors

        [System.Diagnostics.DebuggerStepThrough]
        public DocumentoCommonMgr(MileLioEntities context, Usuario callerUser, Empresa empresa, Sucursal sucursal)
            : base(context, callerUser, empresa, sucursal)
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// The branch is resolved first because the CreadoEnDestino comparison below reads the
        /// remito's Sucursal reference.
        /// </summary>
        public void SaveRemito(Remito remito)
        {
            // Si no especificaron sucursal del docuemnto, se asocia con la del depósito origen
            if (remito.IDSucursal == 0)
                if (remito.DepositoOrigen == null)
                    remito.IDSucursal = Context.GetEmptyDepositoSet()
                        .Where(x => x.IDDeposito == remito.IDDepositoOrigen)
                        .Select(x => x.IDSucursal)
                        .First();
                else
                    remito.IDSucursal = remito.DepositoOrigen.ReferenceID(x => x.Sucursal);

            if (remito.IsNewEntity())
            {
                // The date is defaulted only for new entities whose date was never set; an
                // existing remito keeps its value.
                if (remito.FechaDocumento == DateTime.MinValue)
                    remito.FechaDocumento = CommonFacade.FechaActual();

                // True when the manager's branch differs from the remito's, e.g. manager
                // Sucursal.ID 3 and remito branch 5 gives true. It is null when the manager has no
                // branch.
                if (Sucursal != null)
                    remito.CreadoEnDestino = Sucursal.ID != remito.ReferenceID(x => x.Sucursal);
                else
                    remito.CreadoEnDestino = null;
            }

            // Si es un remito manual, el KEY del cliente se llama "FACTURA_MANUAL"
            var modo = remito.TipoDocumento != null && remito.TipoDocumento.Manual
                ? remito.TipoDocumento.Modo
                : remito.TipoDocumento == null && remito.IDTipoDocumento != 0
                ? (ModoTipoDocumento)Context.GetEmptyTipoDocumentoSet()
                    .Where(x => x.IDTipoDocumento == remito.IDTipoDocumento).Select(x => x.tModo).First()
                : (ModoTipoDocumento?)null;

            // modo is null when a loaded TipoDocumento is not manual, or when there is no type ID.
            // When the type is not loaded, its mode is read from the database without checking the
            // Manual flag.
            if (modo == ModoTipoDocumento.CF_Manual)
                remito.Dato4 = "FACTURA_MANUAL";


            // Verificar si no existe otro documento con los mismos datos
            var docsWithExistentSerialNumber = CheckDocumentoManualExistente(remito);
            // A non-null result aborts the save with a validation error naming the type, series,
            // number and the conflicting result.
            if (docsWithExistentSerialNumber != null)
            {
                // Obtengo el nombre del tipo de documento
                var tipoDocumentoName = remito.TipoDocumento != null
                    ? remito.TipoDocumento.Nombre
                    : Context.GetEmptyTipoDocumentoSet().Where(x => x.IDTipoDocumento == remito.IDTipoDocumento)
                        .Select(x => x.Nombre).First();

                // Lanzo excepción
                throw new BusinessException(
                    Messages.DocumentoManual_ExisteSerieNumero.FormatString(tipoDocumentoName,
                        remito.SerieInterna, remito.NumeroInterno, docsWithExistentSerialNumber),
                    ExceptionType.Validation);
            }

            Context.ApplyChanges(remito);
        }
        public void ModificarCantBultosRemito(long remitoID , int cantidad)
        {
            // Zero is treated as a missing ID.
            if (remitoID == 0)
                throw new ArgumentNullException("remitoID");

            // SingleOrDefault throws if more than one remito matches the ID.
            Remito remito = Context.EmptyRemitoSet.SingleOrDefault(x => x.IDDocumento == remitoID);

            if (remito == null)
                throw new EntityNotFoundException(typeof(Remito), remitoID);

            // cantidad is stored as given, with no range check.
            remito.Bultos = cantidad;
            Context.ApplyChanges(remito);
        }

        #endregion Methods
    }
}
