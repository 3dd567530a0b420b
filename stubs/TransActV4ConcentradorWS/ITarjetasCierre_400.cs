// Stand-in for the TransAct v4 concentrator web service (not to be had here): the service side of the
// batch close operations the TransactT4WS wrapper calls.
using System.ServiceModel;
using MileLio.CreditValidation.TransactT4WS.TransactT4_CierreReference;

namespace TransActV4ConcentradorWS.TransActV4Concentrador
{
    [ServiceContract(Name = "ITarjetasCierre_400")]
    public interface ITarjetasCierre_400
    {
        [OperationContract] ITarjetasCierre_400RespuestaPostearCierre PostearCierre(ITarjetasCierre_400Cierre Cierre);
        [OperationContract] ITarjetasCierre_400RespuestaConsultarCierre ConsultarCierre(string TokenNro);
    }
}
