/*
 * Lists authorization records for display. Both public methods only build a filtered query and
 * hand it to ToSelectionData. That helper runs the query once, ordered by date, then runs a second
 * query for the series and number of the invoices the records point to, and merges the two in
 * memory by document id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Utils;
using MileLio.Entities;

namespace MileLio.Common.BL
{
    public partial class SeguridadCommonMgr : BLManager
    {
        public List<AutorizacionSelectionData> GetAutorizaciones(DateTime? fechaDesde, DateTime? fechaHasta, long? idUsuarioAutorizaAccion, long? idUsuarioAutorizaSistema, EstadoAuditoriaAutorizacion? estado)
        {
            // Converts the enum filter to int? because EstadoAuditoria is compared as an integer;
            // a null estado stays null and disables that condition, like every other null filter
            // here.
            int? tEstado = (int?)estado;
            return ToSelectionData(Context.EmptyAutorizacion.Where(x =>
                (fechaDesde == null || x.Fecha >= fechaDesde) && (fechaHasta == null || x.Fecha <= fechaHasta)
                && (idUsuarioAutorizaAccion == null || x.IDUsuarioAutorizaAccion == idUsuarioAutorizaAccion)
                && (idUsuarioAutorizaSistema == null || x.IDUsuarioAutorizaSistema == idUsuarioAutorizaSistema)
                && (tEstado == null || x.EstadoAuditoria == tEstado)));
        }

        /// <summary>
        /// Links a record to an invoice by the entity name string from typeof(Factura).Name plus
        /// the document id, so records of other entity types with the same id are excluded.
        /// </summary>
        public List<AutorizacionSelectionData> GetAutorizacionesFactura(long idDocumento)
        {
            string entidad = typeof(Factura).Name;
            return ToSelectionData(Context.EmptyAutorizacion.Where(x => x.Entidad == entidad && x.IDEntidad == idDocumento));
        }

        private List<AutorizacionSelectionData> ToSelectionData(IQueryable<Autorizacion> query)
        {
            // The POS number is cast to int? so a record without a POS yields null instead of
            // failing to materialise a non-nullable int.
            var autorizaciones = query.OrderBy(x => x.Fecha).Select(x => new
            {
                x.IDAutorizacion, x.Entidad, x.IDEntidad, x.Fecha, x.TextoAutorizacion, x.TextoAutorizacionUsuario, x.EstadoAuditoria, x.ComentariosAuditoria,
                UsuarioAutorizaAccion = x.UsuarioAutorizaAccion.NombreUsuario,
                UsuarioAutorizaSistema = x.UsuarioAutorizaSistema.NombreUsuario,
                UsuarioAuditoria = x.UsuarioAuditoria.NombreUsuario,
                Sucursal = x.POS.Sucursal.Nombre,
                POSNumero = (int?)x.POS.Numero
            }).ToList();

            string entidadFactura = typeof(Factura).Name;
            // Only records whose Entidad is the invoice type name contribute ids; Distinct keeps
            // the Contains list short when several records share an invoice.
            var idsFacturas = autorizaciones.Where(x => x.Entidad == entidadFactura).Select(x => x.IDEntidad).Distinct().ToList();
            var facturas = Context.EmptyDocumentoSet.Where(x => idsFacturas.Contains(x.IDDocumento))
                .Select(x => new { x.IDDocumento, x.SerieInterna, x.NumeroInterno }).ToList().ToDictionary(x => x.IDDocumento);

            // For non-invoice records, or when the invoice id is not found, SerieInterna is null
            // and NumeroInterno is 0.
            return autorizaciones.Select(x => new AutorizacionSelectionData()
            {
                ID = x.IDAutorizacion,
                Entity = x.Entidad,
                EntityID = x.IDEntidad,
                Fecha = x.Fecha,
                UsuarioAutorizaAccion = x.UsuarioAutorizaAccion,
                UsuarioAutorizaSistema = x.UsuarioAutorizaSistema,
                TextoAutorizacion = x.TextoAutorizacion,
                TextoAutorizacionUsuario = x.TextoAutorizacionUsuario,
                Sucursal = x.Sucursal,
                POSNumero = x.POSNumero,
                SerieInterna = x.Entidad == entidadFactura && facturas.ContainsKey(x.IDEntidad) ? facturas[x.IDEntidad].SerieInterna : null,
                NumeroInterno = x.Entidad == entidadFactura && facturas.ContainsKey(x.IDEntidad) ? facturas[x.IDEntidad].NumeroInterno : 0,
                EstadoAuditoriaAutorizacion = (EstadoAuditoriaAutorizacion)x.EstadoAuditoria,
                ComentariosAuditoria = x.ComentariosAuditoria,
                NombreUsuarioAuditoria = x.UsuarioAuditoria
            }).ToList();
        }
    }
}
