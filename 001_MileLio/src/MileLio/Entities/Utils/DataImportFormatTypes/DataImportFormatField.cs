/*
 * Describes one import column: the name used to look it up, its mapping, whether it is required
 * and an optional description. Equality and hashing go by the name alone.
 */
using MileLio.Commons.Utils;

namespace MileLio.Entities.Utils.DataImportFormatTypes {
    public class DataImportFormatField {

        public DataImportFormatField(string name, string mapping, bool required) {
            Nombre = name;
            Mapeo = mapping;
            Requerido = required;
        }
        /// <summary>
        /// The three-argument constructor leaves Descripcion null; this one sets it as well.
        /// </summary>
        public DataImportFormatField(string name, string mapping, bool required, string desc) {
            Nombre = name;
            Mapeo = mapping;
            Requerido = required;
            Descripcion = desc;
        }

        public string Nombre { get; set; }
        public string Mapeo { get; set; }
        public bool Requerido { get; set; }
        public string Descripcion { get; set; }

        /// <summary>
        /// Two fields with the same Nombre are equal regardless of mapping or flags. When Nombre is
        /// null, == on this class compares references, so only the same instance matches.
        /// </summary>
        public override bool Equals(object obj) {
            var other = obj as DataImportFormatField;
            if (other == null)
                return false;
            if (Nombre == null)
                return other == this;
            return Nombre.Equals(other.Nombre);
        }

        public override int GetHashCode() {
            return Nombre.GetHashCode();
        }

        public override string ToString() {
            return Nombre ?? "";
        }
    }
}
