/*
 * Holds a document reprint record as display values: the reprinted document, the original
 * preprinted series and number, the reason, branch, POS and user. It has no mapper of its own, and
 * both of its computed strings go through Documento.GetSerieYNumero on each read.
 */
using System;

namespace MileLio.Entities
{
    /// <summary>
    /// Reimpresion de documento.
    /// </summary>
    public class ReimprecionDocumentosSelectionData : EntitySelectionData<ReimpresionDocumento>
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

        public String TipoDocumento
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

        public String SerieDocumento
        {
            get;
            set;
        }

        public Int64 NumeroDocumento
        {
            get;
            set;
        }

        /// <summary>
        /// Combines SerieDocumento and NumeroDocumento, the reprinted document's own series and
        /// number.
        /// </summary>
        public String Documento
        {
            get => Entities.Documento.GetSerieYNumero(this.SerieDocumento, this.NumeroDocumento);
        }

        /// <summary>
        /// Applies the same formatting to the original preprinted series and number, so both
        /// columns render alike.
        /// </summary>
        public String NumeroYSerieOriginal
        {
            get
            {
                return Entities.Documento.GetSerieYNumero(this.SerieOriginal, this.NumeroOriginal);
            }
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
    }
}
