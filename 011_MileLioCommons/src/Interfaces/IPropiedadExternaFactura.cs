/*
 * A reader contract and its result contract. The reader identifies its system, holds connection
 * text, runs RequestData and exposes Result. The result carries an authorization flag, result
 * text, a property ID and extra key-value data. RequestData's bool and Result are separate
 * members, so read Result after the call.
 */
using MileLio.Commons.Utils;
using System.Collections.Generic;
using System.Windows.Controls;

namespace MileLio.Commons.Interfaces
{
    public interface IPropiedadExternaFactura
    {
        string Propiedad { get; }
        bool Autorizado { get; }
        string Resultado { get; }
        long IDPropiedad { get; }

        Dictionary<string, string> DatosAdicionales { get; }
    }

    
    public interface IPropiedadExternaFacturaReader
    {
        string Sistema { get; }
        long IDReader { get; }
        bool RequestData();
        string ImageAdress { get; }
        string ConnectionData { get; set; }
        IPropiedadExternaFactura Result { get; }     
    }
}
