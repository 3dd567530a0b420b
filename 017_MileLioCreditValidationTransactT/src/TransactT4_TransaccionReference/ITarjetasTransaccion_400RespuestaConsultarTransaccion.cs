/*
 * Holds the reply to a transaction query as a WCF data contract. It carries the approval flag,
 * authorisation number, batch, ticket and card fields, the nested transaction data, and the
 * service's result code, error message, token and seconds value. ExtensionData keeps any elements
 * this class does not declare.
 */
namespace MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference {
    [System.Runtime.Serialization.DataContractAttribute(Name="ITarjetasTransaccion_400.RespuestaConsultarTransaccion", Namespace="http://schemas.datacontract.org/2004/07/TransActV4ConcentradorWS.TransActV4Concentrador")]
    public class ITarjetasTransaccion_400RespuestaConsultarTransaccion : object, System.Runtime.Serialization.IExtensibleDataObject {

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }

        /// <summary>
        /// Aprobada and Resp_TransaccionFinalizada are separate flags, so a reply can carry either
        /// one without the other.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Aprobada { get; set; }

        /// <summary>
        /// Nested contract; if the reply leaves it out, this stays null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ITarjetasTransaccion_400DatosTransaccion DatosTransaccion { get; set; }

        /// <summary>
        /// Lote and Ticket arrive as integers here.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Lote { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MsgRespuesta { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NroAutorizacion { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Resp_CodigoRespuesta { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Resp_MensajeError { get; set; }

        /// <summary>
        /// The seconds value and TokenNro come back together in this reply, like the token pair in
        /// the close reply contract.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Resp_TokenSegundosReConsultar { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Resp_TransaccionFinalizada { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TarjetaId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TarjetaTipo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Ticket { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TokenNro { get; set; }
    }
}
