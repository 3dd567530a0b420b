/*
 * Searches the company's notifications through a view, applying optional filters from a parameter
 * object. Results come newest first as selection rows, with the stored integer codes cast to their
 * enums.
 */
using System.Collections.Generic;
using System.Linq;
using MileLio.Common.BL;
using MileLio.Common.BL.ParamObjects;
using MileLio.Commons.Utils;
using MileLio.Entities;

namespace MileLio.Server.BL
{
    /// <summary>
    /// Server-side search over every notification of the company.
    /// </summary>
    internal class NotificacionesMgr : ServerBLManager
    {
        public NotificacionesMgr(MileLioEntities context, Usuario callerUser, Empresa empresa, Sucursal sucursal)
            : base(context, callerUser, empresa, sucursal)
        {
        }

        /// <summary>
        /// Filter ids left null (-1 after SetNullableTypesNotNull) match any value; the text is
        /// looked for in the title or the message.
        /// </summary>
        internal List<NotificacionSelectionData> SearchNotificaciones(NotificacionesFilterParam filter)
        {
            // This must run before the .Value reads below, because those reads depend on it having
            // filled every nullable id.
            filter.SetNullableTypesNotNull();
            // Each id is then compared against -1, which lets any value through for that filter.
            long idAsignado = filter.IDUsuarioAsignado.Value, idCreacion = filter.IDUsuarioCreacion.Value, idArea = filter.IDArea.Value;
            long idOrigen = filter.IDSucursalOrigen.Value, idDestino = filter.IDSucursalDestino.Value;
            // Type and state stay nullable; a null leaves that filter out.
            int? tipo = (int?)filter.Tipo, estado = (int?)filter.Estado;
            string texto = filter.TituloMensaje;
            // Both creation-date bounds are inclusive. A null or empty text matches everything;
            // otherwise it must appear in the title or the message.
            var data = Context.VWNotificacionesSet.Where(n => n.IDEmpresa == Empresa.IDEmpresa
                && n.FechaNotificacion >= filter.FechaCreacionDesde && n.FechaNotificacion <= filter.FechaCreacionHasta
                && (idAsignado == -1 || n.IDUsuarioAsignado == idAsignado)
                && (idCreacion == -1 || n.UsrCreacion == idCreacion)
                && (idArea == -1 || n.IDArea == idArea)
                && (idOrigen == -1 || n.IDSucursalOrigen == idOrigen)
                && (idDestino == -1 || n.IDSucursalDestino == idDestino)
                && (tipo == null || n.tTipoNotificacion == tipo)
                && (estado == null || n.tEstado == estado)
                && (texto == null || texto == "" || n.Titulo.Contains(texto) || n.Mensaje.Contains(texto)));

            // The enum casts take the stored codes as they are, so a code with no named member
            // passes through as a bare number.
            return data.OrderByDescending(n => n.FechaNotificacion).Select(n => new NotificacionSelectionData()
            {
                TipoNotificacion = (TipoNotificacion)n.tTipoNotificacion,
                ID = n.IDNotificacion,
                Titulo = n.Titulo,
                Mensaje = n.Mensaje,
                EstadoNotificacion = (EstadoNotificacion)n.tEstado,
                Entidad = (EntidadNotificacion)n.tEntidad,
                IDEntidad = n.IDEntidad,
                Empresa = n.Empresa,
                IDSucursalOrigen = n.IDSucursalOrigen,
                SucursalOrigen = n.SucursalOrigenNombre,
                IDSucursalDestino = n.IDSucursalDestino,
                SucursalDestino = n.SucursalDestinoNombre,
                Area = n.Area,
                UsuarioAsignado = n.UsuarioAsignado,
                FechaNotificacion = n.FechaNotificacion,
                FechaLimite = n.FechaLimite,
            }).ToList();
        }
    }
}
