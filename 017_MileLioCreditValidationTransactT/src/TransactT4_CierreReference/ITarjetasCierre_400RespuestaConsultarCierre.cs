/*
 * A data contract for a service response that carries a finished flag, a numeric response code, an
 * error message and a seconds value. DataContractSerializer maps it by the name and namespace set
 * in its attribute.
 */
namespace MileLio.CreditValidation.TransactT4WS.TransactT4_CierreReference {
    [System.Runtime.Serialization.DataContractAttribute(Name="ITarjetasCierre_400.RespuestaConsultarCierre", Namespace="http://schemas.datacontract.org/2004/07/TransActV4ConcentradorWS.TransActV4Concentrador")]
    public class ITarjetasCierre_400RespuestaConsultarCierre : object, System.Runtime.Serialization.IExtensibleDataObject {

        /// <summary>
        /// Because of IExtensibleDataObject, members in the message that are not declared here are
        /// kept in this property instead of being dropped.
        /// </summary>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Resp_CierreFinalizado { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Resp_CodigoRespuesta { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Resp_MensajeError { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Resp_TokenSegundosReConsultar { get; set; }
    }
}
