/*
 * Holds optional filters for querying notifications. SetNullableTypesNotNull gives each unset ID
 * filter the value -1 and passes both creation dates through DateTimeUtil helpers.
 */
using System;
using MileLio.Commons.Utils;

namespace MileLio.Common.BL.ParamObjects
{
    public class NotificacionesFilterParam
    {
        public long? IDUsuarioAsignado { get; set; }
        public long? IDUsuarioCreacion { get; set; }
        public long? IDArea { get; set; }
        public TipoNotificacion? Tipo { get; set; }
        public EstadoNotificacion? Estado { get; set; }
        public DateTime? FechaCreacionDesde { get; set; }
        public DateTime? FechaCreacionHasta { get; set; }
        public long? IDSucursalOrigen { get; set; }
        public long? IDSucursalDestino { get; set; }
        public string TituloMensaje { get; set; }

        /// <summary>
        /// Para que no pegue a los tipos, se cambian ciertos null por default;
        /// </summary>
        public void SetNullableTypesNotNull()
        {
            //Ids's
            if (IDUsuarioAsignado == null)
                IDUsuarioAsignado = -1;

            // -1 marks an unused ID filter, so consumers must treat it as unset; Tipo, Estado and
            // TituloMensaje are left null.
            if (IDUsuarioCreacion == null)
                IDUsuarioCreacion = -1;

            if (IDArea == null)
                IDArea = -1;

            if (IDUsuarioAsignado == null)
                IDUsuarioAsignado = -1;

            if (IDSucursalOrigen == null)
                IDSucursalOrigen = -1;

            if (IDSucursalDestino == null)
                IDSucursalDestino = -1;

            //Fechas
            FechaCreacionDesde = DateTimeUtil.GetDateFloorOrMinDate(FechaCreacionDesde);
            FechaCreacionHasta = DateTimeUtil.GetDateCeilingOrMaxDate(FechaCreacionHasta);
        }
    }
}
