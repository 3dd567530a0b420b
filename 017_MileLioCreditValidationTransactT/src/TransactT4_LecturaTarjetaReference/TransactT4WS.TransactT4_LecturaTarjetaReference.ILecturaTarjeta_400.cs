/*
 * Declares the WCF service contract ILecturaTarjeta_400, whose two operations post a card-reading
 * request and look one up by token. It also declares the progress-state enum carried in this
 * contract's messages. Its members and values, 0 through 6, repeat those of the other service
 * references, yet it is a separate type under its own data contract name, so values move between
 * them only by cast.
 */
namespace MileLio.CreditValidation.TransactT4WS.TransactT4_LecturaTarjetaReference {
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.ServiceContractAttribute(ConfigurationName="TransactT4_LecturaTarjetaReference.ILecturaTarjeta_400")]
    public interface ILecturaTarjeta_400 {
        
        /// <summary>
        /// The request travels as one ILecturaTarjeta_400LecturaTarjeta argument, and the reply is
        /// returned as the type named in the signature.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILecturaTarjeta_400/PostearLecturaTarjeta", ReplyAction="http://tempuri.org/ILecturaTarjeta_400/PostearLecturaTarjetaResponse")]
        MileLio.CreditValidation.TransactT4WS.TransactT4_LecturaTarjetaReference.ILecturaTarjeta_400RespuestaPostearLecturaTarjeta PostearLecturaTarjeta(MileLio.CreditValidation.TransactT4WS.TransactT4_LecturaTarjetaReference.ILecturaTarjeta_400LecturaTarjeta LecturaTarjeta);
        
        /// <summary>
        /// The lookup carries only the token string; the SOAP action URIs above and here must match
        /// the service's for dispatch to succeed.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILecturaTarjeta_400/ConsultarLecturaTarjeta", ReplyAction="http://tempuri.org/ILecturaTarjeta_400/ConsultarLecturaTarjetaResponse")]
        MileLio.CreditValidation.TransactT4WS.TransactT4_LecturaTarjetaReference.ILecturaTarjeta_400RespuestaConsultarLecturaTarjeta ConsultarLecturaTarjeta(string TokenNro);
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ILecturaTarjeta_400.TipoEstadoAvance", Namespace="http://schemas.datacontract.org/2004/07/TransActV4ConcentradorWS.TransActV4Concentr" +
        "ador")]
    public enum ILecturaTarjeta_400TipoEstadoAvance {
        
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
}
