/*
 * Describes one card transaction as a WCF data contract: the amount with its currency,
 * instalments, card number and IIN, issuer, operation, a decree number with its amount, and a
 * nested contract for the extended fields. It is the DatosTransaccion member of the query reply
 * contract in this namespace. ExtensionData keeps any elements the service sends that this class
 * does not declare.
 */
namespace MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference {
    [System.Runtime.Serialization.DataContractAttribute(Name="ITarjetasTransaccion_400.DatosTransaccion", Namespace="http://schemas.datacontract.org/2004/07/TransActV4ConcentradorWS.TransActV4Concentrador")]
    public class ITarjetasTransaccion_400DatosTransaccion : object, System.Runtime.Serialization.IExtensibleDataObject {

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }

        /// <summary>
        /// A DataMember without a Name goes on the wire under the property name, so renaming a
        /// property changes the element the serializer looks for.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Cuotas { get; set; }

        /// <summary>
        /// Both amounts in this contract are doubles, so code that works in decimal has to convert
        /// them.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DecretoLeyMonto { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DecretoLeyNro { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EmisorId { get; set; }

        /// <summary>
        /// Nested contract; if the reply leaves it out, this stays null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ITarjetasTransaccion_400DatosTransaccionExtendida Extendida { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MonedaISO { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Monto { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Operacion { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TarjetaIIN { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TarjetaNro { get; set; }
    }
}
