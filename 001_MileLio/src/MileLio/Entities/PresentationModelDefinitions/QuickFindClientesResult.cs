/*
 * Holds the client fields shared by the quick-find results: email, phone, RUT and company name.
 * Each property only stores and returns its backing field, with no validation or formatting.
 */
using MileLio.Commons.Utils;

namespace MileLio.Entities.PresentationModelDefinitions {
    /// <summary>
    /// Both QuickFindClientesMayoristasResult and QuickFindClientesRetailResult derive from this
    /// class.
    /// </summary>
    public class QuickFindClientesResult {
        private string _email;
        public string Email {
            get {
                return _email;
            }
            set {
                _email = value;
            }
        }

        private string _telefono;
        public string Telefono {
            get {
                return _telefono;
            }
            set {
                _telefono = value;
            }
        }

        private string _rut;
        public string Rut {
            get {
                return _rut;
            }
            set {
                _rut = value;
            }
        }

        private string _razonSocial;
        public string RazonSocial {
            get {
                return _razonSocial;
            }
            set {
                _razonSocial = value;
            }
        }


    }
}
