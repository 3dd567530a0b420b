/*
 * Declares the WCF contract ITarjetasTransaccion_400 and the progress-state enum its messages use.
 * The contract posts and queries card data, posts single or batch transactions, confirms a batch
 * posting, and queries or cancels a transaction. Operations that send data take a request object,
 * while lookups, cancellation and confirmation take only a token string. Since
 * ESTADOAVANCE_SINDEFINIR is 0, any enum field left unassigned reads as that state.
 */
namespace MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference {
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ITarjetasTransaccion_400.TipoEstadoAvance", Namespace="http://schemas.datacontract.org/2004/07/TransActV4ConcentradorWS.TransActV4Concentr" +
        "ador")]
    public enum ITarjetasTransaccion_400TipoEstadoAvance {
        
        /// <remarks/>
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ESTADOAVANCE_SINDEFINIR = 0,
        
        /// <remarks/>
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ESTADOAVANCE_PENDIENTE_PROCESO = 1,
        
        /// <remarks/>
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ESTADOAVANCE_ENPROCESO = 2,
        
        /// <remarks/>
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ESTADOAVANCE_PROCESADA_SIN_CONFIRMAR = 3,
        
        /// <remarks/>
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ESTADOAVANCE_FINALIZADA_CORRECTAMENTE = 4,
        
        /// <remarks/>
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ESTADOAVANCE_FINALIZADA_ERROR = 5,
        
        /// <remarks/>
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ESTADOAVANCE_CANCELADA = 6,
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.ServiceContractAttribute(ConfigurationName="TransactT4_TransaccionReference.ITarjetasTransaccion_400")]
    public interface ITarjetasTransaccion_400 {
        
        /// <summary>
        /// Posting card data sends an ITarjetasTransaccion_400ConsultaTarjeta, while
        /// ConsultarDatosTarjeta below looks data up by token alone.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITarjetasTransaccion_400/PostearConsultaDatosTarjeta", ReplyAction="http://tempuri.org/ITarjetasTransaccion_400/PostearConsultaDatosTarjetaResponse")]
        MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference.ITarjetasTransaccion_400RespuestaPostearConsultaDatosTarjeta PostearConsultaDatosTarjeta(MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference.ITarjetasTransaccion_400ConsultaTarjeta ConsultaTarjeta);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITarjetasTransaccion_400/ConsultarDatosTarjeta", ReplyAction="http://tempuri.org/ITarjetasTransaccion_400/ConsultarDatosTarjetaResponse")]
        MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference.ITarjetasTransaccion_400RespuestaConsultarDatosTarjeta ConsultarDatosTarjeta(string TokenNro);
        
        /// <summary>
        /// Sends a single ITarjetasTransaccion_400Transaccion and returns the PostearTransaccion
        /// response type.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITarjetasTransaccion_400/PostearTransaccion", ReplyAction="http://tempuri.org/ITarjetasTransaccion_400/PostearTransaccionResponse")]
        MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference.ITarjetasTransaccion_400RespuestaPostearTransaccion PostearTransaccion(MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference.ITarjetasTransaccion_400Transaccion Transaccion);
        
        /// <summary>
        /// Takes the same transaction object as PostearTransaccion plus Referencia, Descripcion and
        /// MinutosExpira as separate message parts, and returns the same response type, so callers
        /// can read both replies alike.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITarjetasTransaccion_400/PostearTransaccionBatch", ReplyAction="http://tempuri.org/ITarjetasTransaccion_400/PostearTransaccionBatchResponse")]
        MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference.ITarjetasTransaccion_400RespuestaPostearTransaccion PostearTransaccionBatch(MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference.ITarjetasTransaccion_400Transaccion Transaccion, int Referencia, string Descripcion, int MinutosExpira);
        
        /// <summary>
        /// Returns a bare bool rather than a response object, so a false result carries no code or
        /// message explaining it.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITarjetasTransaccion_400/ConfirmarPosteoTransaccionBatch", ReplyAction="http://tempuri.org/ITarjetasTransaccion_400/ConfirmarPosteoTransaccionBatchResponse")]
        bool ConfirmarPosteoTransaccionBatch(string TokenNro);
        
        /// <summary>
        /// Looks up a transaction by its token and returns a dedicated response type, distinct from
        /// the one that posting returns.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITarjetasTransaccion_400/ConsultarTransaccion", ReplyAction="http://tempuri.org/ITarjetasTransaccion_400/ConsultarTransaccionResponse")]
        MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference.ITarjetasTransaccion_400RespuestaConsultarTransaccion ConsultarTransaccion(string TokenNro);
        
        /// <summary>
        /// Cancellation is also keyed by token only, so the caller must hold the token string for
        /// the transaction it wants to cancel.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITarjetasTransaccion_400/CancelarTransaccion", ReplyAction="http://tempuri.org/ITarjetasTransaccion_400/CancelarTransaccionResponse")]
        MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference.ITarjetasTransaccion_400RespuestaCancelarTransaccion CancelarTransaccion(string TokenNro);
    }
}
