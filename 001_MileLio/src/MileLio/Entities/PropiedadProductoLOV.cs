/*
 * One product property name with its current values, for value lists; IsNew starts false.
 */
using System.Collections.Generic;

namespace MileLio.Entities
{
    public class PropiedadProductoLOV
    {
        public string Nombre { get; set; }
        public bool IsNew { get; set; }

        public List<string> ValoresActuales { get; set; }

        public PropiedadProductoLOV()
        {
            IsNew = false;
        }

        public override string ToString()
        {
            return Nombre;
        }

    }
}
