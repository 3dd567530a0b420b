// Stand-in for the TransAct v4 concentrator web service (not to be had here): the service side of the
// transaction operations the TransactT4WS wrapper calls, on the project's own proxy data contracts.
using System.ServiceModel;
using MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference;

namespace TransActV4ConcentradorWS.TransActV4Concentrador
{
    [ServiceContract(Name = "ITarjetasTransaccion_400")]
    public interface ITarjetasTransaccion_400
    {
        [OperationContract] ITarjetasTransaccion_400RespuestaPostearConsultaDatosTarjeta PostearConsultaDatosTarjeta(ITarjetasTransaccion_400ConsultaTarjeta ConsultaTarjeta);
        [OperationContract] ITarjetasTransaccion_400RespuestaConsultarDatosTarjeta ConsultarDatosTarjeta(string TokenNro);
        [OperationContract] ITarjetasTransaccion_400RespuestaPostearTransaccion PostearTransaccion(ITarjetasTransaccion_400Transaccion Transaccion);
        [OperationContract] ITarjetasTransaccion_400RespuestaConsultarTransaccion ConsultarTransaccion(string TokenNro);
        [OperationContract] ITarjetasTransaccion_400RespuestaCancelarTransaccion CancelarTransaccion(string TokenNro);
    }
}
