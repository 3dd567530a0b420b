/*
 * Plain data holder that each reader fills to report an external property applied to an invoice:
 * its ID, property name, authorization flag, result value and extra key/value data.
 */
namespace MileLio.ConectoresExternos
{
    using System.Collections.Generic;

    public class PropiedadExternaFacturaBasic : MileLio.Commons.Interfaces.IPropiedadExternaFactura
    {
        public PropiedadExternaFacturaBasic(long idPropiedad)
        {
            this.IDPropiedad = idPropiedad;
            // Starts empty so readers can add entries directly; Autorizado starts false and the
            // strings start null.
            DatosAdicionales = new Dictionary<string, string>();
        }

        public string Propiedad
        {
            get;
            set;
        }

        public bool Autorizado
        {
            get;
            set;
        }

        public string Resultado
        {
            get;
            set;
        }

        public long IDPropiedad
        {
            get;
            set;
        }

        public Dictionary<string, string> DatosAdicionales
        {
            get;
            set;
        }
    }
}
