/*
 * Flattens an AnulacionFormulario entity into a row of plain values for selection lists.
 * CreateSelectionDataFromEntity copies the entity's scalars and follows its optional POS, branch,
 * reason and form references with null guards, so a partly loaded entity still maps.
 * NumeroYSerieOriginal formats the original preprinted series and number through
 * Documento.GetSerieYNumero each time it is read. UsuarioNombre is not filled by the mapper and
 * stays null unless a caller sets it.
 */
using System;

namespace MileLio.Entities
{
    public class AnulacionFormularioSelectionData : EntitySelectionData<AnulacionFormulario>
    {
        public String SerieOriginal
        {
            get;
            set;
        }

        public Int64 NumeroOriginal
        {
            get;
            set;
        }

        public DateTime Fecha
        {
            get;
            set;
        }

        public String Motivo
        {
            get;
            set;
        }

        public String Sucursal
        {
            get;
            set;
        }

        public Int32 POS
        {
            get;
            set;
        }
        public String UsuarioNombre
        {
            get;
            set;
        }

        public Int64 UsuarioID
        {
            get;
            set;
        }

        public String Comentario
        {
            get;
            set;
        }

        public Int64 IDPos
        {
            get;
            set;
        }

        public String NumeroYSerieOriginal
        {
            get
            {
                return Entities.Documento.GetSerieYNumero(this.SerieOriginal, this.NumeroOriginal);
            }
        }

        public Int64? IDFormulario
        {
            get;
            set;
        }

        /// <summary>
        /// Reads only the given entity. When POS or Formulario is not loaded, it falls back to the
        /// raw IDPOS and IDFormulario keys. A missing POS number becomes 0, and a missing reason or
        /// branch name becomes null. UsuarioID is taken from UsrCreacion.
        /// </summary>
        public override EntitySelectionData<AnulacionFormulario> CreateSelectionDataFromEntity(AnulacionFormulario entity)
        {
            AnulacionFormulario entidad = entity;

            return new AnulacionFormularioSelectionData
            {
                ID = entidad.IDAnulacionFormulario,
                Fecha = entidad.FechaHora,
                Motivo = entidad.MotivoReimpresionDocumento?.Motivo,
                Sucursal = entidad.POS?.Sucursal?.Nombre,
                POS = entidad.POS != null ? entidad.POS.Numero : 0,
                IDPos = entidad.POS != null ? entidad.POS.ID : entidad.IDPOS,
                IDFormulario = entidad.Formulario != null ? entidad.Formulario.ID : entidad.IDFormulario,
                SerieOriginal = entidad.SeriePreImpOriginal,
                NumeroOriginal = entidad.NumeroPreImpOriginal,
                Comentario = entidad.Comentario,
                UsuarioID = entidad.UsrCreacion
            };
        }
    }
}
