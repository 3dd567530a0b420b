/*
 * Holds the extra details of a card transaction as a WCF data contract: an invoice number, the
 * cardholder's identity document, name and holder, expiry, terminal ID and account type name. It
 * reaches callers through the Extendida member of the transaction contract.
 */
namespace MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference {
    [System.Runtime.Serialization.DataContractAttribute(Name="ITarjetasTransaccion_400.DatosTransaccion.Extendida", Namespace="http://schemas.datacontract.org/2004/07/TransActV4ConcentradorWS.TransActV4Concentrador")]
    public class ITarjetasTransaccion_400DatosTransaccionExtendida : object, System.Runtime.Serialization.IExtensibleDataObject {

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }

        /// <summary>
        /// The invoice number is carried as a double, not as a string or integer.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FacturaNro { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TarjetaDocIdentidad { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TarjetaNombre { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TarjetaTitular { get; set; }

        /// <summary>
        /// Expiry is kept as plain text; no format is set here.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TarjetaVencimiento { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TerminalID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TipoCuentaNombre { get; set; }
    }
}
