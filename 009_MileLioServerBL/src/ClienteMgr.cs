/*
 * Reads loyalty-card rows for the server layer, filtering them by card, customer and point range
 * and returning them with their point total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Utils;
using MileLio.Entities;

namespace MileLio.Server.BL
{
    /// <summary>
    /// Server-side customers: loyalty cards and their points.
    /// </summary>
    internal class ClienteMgr : ServerBLManager
    {
        public ClienteMgr(MileLioEntities context, Usuario callerUser, Empresa empresa, Sucursal sucursal)
            : base(context, callerUser, empresa, sucursal)
        {
        }

        /// <summary>
        /// Loyalty rows of the card and/or customer with points in the bounds given, and the sum of
        /// their points.
        /// </summary>
        internal Tuple<List<FidelizacionClienteSelectionData>, decimal> GetFidelizacionesClientes(EntityID<TarjetaFidelizacion> idTarjetaFidelizacion, EntityID<ClienteRetail> idClienteRetail, decimal? puntosDesde, decimal? puntosHasta)
        {
            // Rows flagged Borrado never appear; each later filter is added only when its argument
            // is non-null, so all-null arguments return every remaining row.
            var q = Context.EmptyFidelizacionClienteSet.Where(x => !x.Borrado);
            if (idTarjetaFidelizacion != null) q = q.Where(x => x.IDTarjetaFidelizacion == idTarjetaFidelizacion.ID);
            if (idClienteRetail != null) q = q.Where(x => x.IDClienteRetail == idClienteRetail.ID);
            // Both bounds are inclusive: puntosDesde 10 and puntosHasta 50 keep rows with 10 to 50
            // points.
            if (puntosDesde != null) q = q.Where(x => x.Puntos >= puntosDesde.Value);
            if (puntosHasta != null) q = q.Where(x => x.Puntos <= puntosHasta.Value);

            var list = q.OrderBy(x => x.Numero).Select(x => new FidelizacionClienteSelectionData
            {
                ID = x.IDFidelizacionCliente,
                NumeroTarjeta = x.Numero,
                Cliente = x.ClienteRetail.Nombre + " " + x.ClienteRetail.Apellido,
                Puntos = x.Puntos,
                Vencimiento = x.Vencimiento,
            }).ToList();
            // The total sums the returned list, so it covers exactly the rows given back and is 0
            // when none match.
            return Tuple.Create(list, list.Sum(x => x.Puntos));
        }
    }
}
