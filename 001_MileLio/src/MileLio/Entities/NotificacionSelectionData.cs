using MileLio.Commons.Utils;
using System;
using System.Collections.Generic;

namespace MileLio.Entities
{
    /// <summary>
    /// Alertas y notificaciones.
    /// </summary>
    public class NotificacionSelectionData : EntitySelectionData<Notificacion>, System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given property name only when a handler is attached.
        /// </summary>
        private void NotifyPropertyChanged(String prop)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(prop));
        }

        /// <summary>
        /// Tipo de notificación (alerta o notificación habitual)
        /// </summary>
        public TipoNotificacion TipoNotificacion
        {
            get;
            set;
        }

        /// <summary>
        /// Titulo de la notificacion
        /// </summary>
        public String Titulo
        {
            get;
            set;
        }

        /// <summary>
        /// Mensaje de la notificacion
        /// </summary>
        public String Mensaje
        {
            get;
            set;
        }

        /// <summary>
        /// Estado de la notificacion (nuevo, leido, procesado, cerrado)
        /// </summary>
        public EstadoNotificacion EstadoNotificacion
        {
            get;
            set;
        }

        /// <summary>
        /// Fecha limite para procesar la notificacion
        /// </summary>
        public DateTime? FechaLimite
        {
            get;
            set;
        }

        /// <summary>
        /// Entidad asociada a la notificacion
        /// </summary>
        public EntidadNotificacion Entidad
        {
            get;
            set;
        }

        /// <summary>
        /// ID de entidad asociada a la notificacion
        /// </summary>
        public Int64? IDEntidad
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de la empresa de la notificacion
        /// </summary>
        public String Empresa
        {
            get;
            set;
        }

        /// <summary>
        /// ID de sucursal origen
        /// </summary>
        public Int64? IDSucursalOrigen
        {
            get;
            set;
        }

        /// <summary>
        /// Sucursal de origen
        /// </summary>
        public String SucursalOrigen
        {
            get;
            set;
        }

        /// <summary>
        /// ID de sucursal destino
        /// </summary>
        public Int64? IDSucursalDestino
        {
            get;
            set;
        }

        /// <summary>
        /// Sucursal de destino
        /// </summary>
        public String SucursalDestino
        {
            get;
            set;
        }

        /// <summary>
        /// Area asociada a la notificacion (Deposito, Ventas, etc)
        /// </summary>
        public String Area
        {
            get;
            set;
        }

        /// <summary>
        /// Usuario asignado
        /// </summary>
        public String UsuarioAsignado
        {
            get;
            set;
        }

        /// <summary>
        /// Fecha de notificacion
        /// </summary>
        public DateTime FechaNotificacion
        {
            get;
            set;
        }

        /// <summary>
        /// Acciones de la notificacion
        /// </summary>
        public IEnumerable<AccionNotificacionSelectionData> Acciones
        {
            get;
            set;
        }

        /// <summary>
        /// Shortens Mensaje with the same rule Notificacion uses for its own description.
        /// </summary>
        public string GetShortDescription()
        {
            return Notificacion.GetShortDescription(Mensaje);
        }
    }
}
