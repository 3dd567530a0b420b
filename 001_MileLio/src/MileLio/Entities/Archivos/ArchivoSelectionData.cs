/*
 * Holds one file entry for a selection list: its id, its user id, name, description and upload
 * date, all set by the constructor and all writable afterwards.
 */
using System;

namespace MileLio.Entities.Archivos {
    public class ArchivoSelectionData {

        public long Ref { get; set; }
        public string NombreDelArchivo { get; set; }
        public string Descripcion { get; set; }
        public DateTime FechaDeSubida { get; set; }
		public long Usuario { get; set; }

		public ArchivoSelectionData(long id, long idUsuario, string nombre, string desc, DateTime fSubida) {
            Ref = id;
			Usuario = idUsuario;
			NombreDelArchivo = nombre;
            Descripcion = desc;
            FechaDeSubida = fSubida;
        }

    }
}
