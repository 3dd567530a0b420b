/*
 * Holds one reply of the remote service as a WCF data contract: a numeric result code, an error
 * message, a token and a number of seconds. ExtensionData keeps any elements this class does not
 * declare, so they survive a read and write-back.
 */
namespace MileLio.CreditValidation.TransactT4WS.TransactT4_CierreReference {
    /// <summary>
    /// The serializer matches the Name and Namespace on this attribute, not the class name, so the
    /// class can be renamed but changing either string breaks the match with the service.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ITarjetasCierre_400.RespuestaPostearCierre", Namespace="http://schemas.datacontract.org/2004/07/TransActV4ConcentradorWS.TransActV4Concentrador")]
    public class ITarjetasCierre_400RespuestaPostearCierre : object, System.Runtime.Serialization.IExtensibleDataObject {

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Resp_CodigoRespuesta { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Resp_MensajeError { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TokenNro { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TokenSegundosConsultar { get; set; }
    }
}
