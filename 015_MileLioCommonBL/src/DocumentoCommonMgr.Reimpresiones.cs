/*
 * Lists document reprints for a selection grid in two queries: one reads the filtered reprints
 * with their reason, document, branch and POS, and a second reads the names of the users who
 * created them, joined in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Entities;

namespace MileLio.Common.BL
{
    public partial class DocumentoCommonMgr : BLManager
    {
        /// <summary>
        /// Reprints of documents, newest first, by date, branch, POS and document type.
        /// </summary>
        public List<ReimprecionDocumentosSelectionData> GetReimprecionesdocumentos(DateTime? fechaDesde, DateTime? fechaHasta, long? idSucursal, long? idPOS, long? idTipoDoc)
        {
            // Each null filter is skipped, the date bounds are inclusive, and the branch and type
            // filters go through the reprint's POS and document.
            var reimpresiones = Context.EmptyReimpresionDocumentoSet.Where(x =>
                    (fechaDesde == null || x.FechaHora >= fechaDesde) && (fechaHasta == null || x.FechaHora <= fechaHasta)
                    && (idSucursal == null || x.POS.IDSucursal == idSucursal) && (idPOS == null || x.IDPos == idPOS)
                    && (idTipoDoc == null || x.Documento.IDTipoDocumento == idTipoDoc))
                .OrderByDescending(x => x.FechaHora)
                .Select(x => new
                {
                    x.IDReimpresionDocumento, x.FechaHora, x.SeriePreImpOriginal, x.NumeroPreImpOriginal, x.Comentario, x.UsrCreacion,
                    Motivo = x.Motivo.Motivo, TipoDocumento = x.Documento.TipoDocumento.Nombre, Sucursal = x.POS.Sucursal.Nombre, POS = x.POS.Numero,
                    x.Documento.SerieInterna, x.Documento.NumeroInterno
                }).ToList();

            // Creator IDs are collected once so all names come from one query instead of one per
            // row.
            var idsUsuarios = reimpresiones.Select(x => x.UsrCreacion).Distinct().ToList();
            var usuarios = Context.EmptyUsuarioSet.Where(x => idsUsuarios.Contains(x.IDUsuario)).Select(x => new { x.IDUsuario, x.NombreUsuario }).ToList()
                .ToDictionary(x => x.IDUsuario, x => x.NombreUsuario);

            // Rows keep the newest-first order; a creator ID with no user row gets a null name.
            return reimpresiones.Select(x => new ReimprecionDocumentosSelectionData()
            {
                ID = x.IDReimpresionDocumento,
                Fecha = x.FechaHora,
                SerieOriginal = x.SeriePreImpOriginal,
                NumeroOriginal = x.NumeroPreImpOriginal,
                Motivo = x.Motivo,
                TipoDocumento = x.TipoDocumento,
                Sucursal = x.Sucursal,
                POS = x.POS,
                SerieDocumento = x.SerieInterna,
                NumeroDocumento = x.NumeroInterno,
                UsuarioID = x.UsrCreacion,
                UsuarioNombre = usuarios.ContainsKey(x.UsrCreacion) ? usuarios[x.UsrCreacion] : null,
                Comentario = x.Comentario
            }).ToList();
        }
    }
}
