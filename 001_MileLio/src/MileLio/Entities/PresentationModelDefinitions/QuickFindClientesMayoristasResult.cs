/*
 * Adds Codigo and Nombre to the client fields shared through QuickFindClientesResult; both are
 * plain strings whose accessors only store and return the value.
 */
namespace MileLio.Entities.PresentationModelDefinitions {
    public class QuickFindClientesMayoristasResult : QuickFindClientesResult {
        
        private string _codigo;
        public string Codigo {
            get {
                return _codigo;
            }
            set {
                _codigo = value;
            }
        }

        private string _nombre;
        public string Nombre {
            get {
                return _nombre;
            }
            set {
                _nombre = value;
            }
        }
    }
}
