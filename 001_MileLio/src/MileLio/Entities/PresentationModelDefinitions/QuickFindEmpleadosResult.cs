/*
 * Row for an employee quick-find holding employee number, user name and full name. The accessors
 * hold no logic, so an unset number reads as 0 and unset strings read as null.
 */
using MileLio.Commons.Utils;

namespace MileLio.Entities.PresentationModelDefinitions {
    public class QuickFindEmpleadosResult {
        private long _numeroEmpleado;
        public long NumeroEmpleado {
            get {
                return _numeroEmpleado;
            }
            set {
                _numeroEmpleado = value;
            }
        }

        private string _nombreUsuario;
        public string NombreUsuario {
            get {
                return _nombreUsuario;
            }
            set {
                _nombreUsuario = value;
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
