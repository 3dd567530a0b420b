using System;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    /// <summary>
    /// Acciones realizadas sobre una notificacion.
    /// </summary>
    public class AccionNotificacionSelectionData : EntitySelectionData<NotificacionAccion>
    {
        /// <summary>
        /// Usuario que realizo la accion
        /// </summary>
        public String Usuario
        {
            get;
            set;
        }

        /// <summary>
        /// Tipo accion
        /// </summary>
        public TipoAccionNotificacion TipoAccion
        {
            get;
            set;
        }

        /// <summary>
        /// Comentarios
        /// </summary>
        public String Comentarios
        {
            get;
            set;
        }

    }
}
