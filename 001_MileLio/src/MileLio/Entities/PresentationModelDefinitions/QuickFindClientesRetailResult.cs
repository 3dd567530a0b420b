/*
 * Extends QuickFindClientesResult with an identity document number and a full name; the accessors
 * pass values through unchanged, so an unset value reads as null.
 */
using MileLio.Commons.Utils;

namespace MileLio.Entities.PresentationModelDefinitions {
    public class QuickFindClientesRetailResult : QuickFindClientesResult {
        private string _documentoIdentidad;
        public string DocumentoIdentidad {
            get {
                return _documentoIdentidad;
            }
            set {
                _documentoIdentidad = value;
            }
        }

        private string _fullNombre;
        public string FullNombre {
            get {
                return _fullNombre;
            }
            set {
                _fullNombre = value;
            }
        }
    }
}
