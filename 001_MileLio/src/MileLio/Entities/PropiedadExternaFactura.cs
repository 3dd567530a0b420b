/*
 * Describes a discount property coming from an external system, with its authorization result,
 * discount amount and extra data. It derives the system's name from IDSistema and builds a lookup
 * key from that name and the property.
 */
using System.Collections.Generic;
using MileLio.Commons.Interfaces;

namespace MileLio.Entities
{
    public class PropiedadExternaFactura : IPropiedadExternaFactura
    {
        public long IDSistema { get; set; }
        /// <summary>
        /// Only IDs 1 to 6 map to fixed names; any other ID yields an empty string.
        /// </summary>
        public string SistemaNombre { get {
                if (IDSistema == 1) return "Groupon";
                else if (IDSistema == 2) return "LaNacion";
                else if (IDSistema == 3) return "ElPais";
                else if (IDSistema == 4) return "FACEBOOK";
                else if (IDSistema == 5) return "TA-PUNTO";
                else if (IDSistema == 6) return "mileLio";
                else
                {
          // Pauses only when a debugger is attached, flagging an unmapped ID; otherwise it has no
          // effect.
          if (System.Diagnostics.Debugger.IsAttached)
            System.Diagnostics.Debugger.Break();
                    return "";
                }
                } }
        public string ImagenSistema { get; set; }
        public string Propiedad { get; set; }
        public bool Autorizado { get; set; }
        public string Resultado { get; set; }
        public decimal? ImporteDescuento { get; set; }

        public long IDPropiedad { get; set; }

        /// <summary>
        /// For example, IDSistema 2 with Propiedad "X" gives "LaNacion.X"; an unmapped ID gives
        /// ".X".
        /// </summary>
        public string Key
        {
            get
            {
                return SistemaNombre + "." + Propiedad;
            }
        }

        public Dictionary<string, string> DatosAdicionales { get; set; }

    }
}
