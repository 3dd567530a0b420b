// Stand-in for the TransAct v4 concentrator web service (not to be had here): a posted card query,
// transaction or batch close, found again by its token while it is polled.
using MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference;

namespace TransActV4ConcentradorWS.TransActV4Concentrador
{
    public class Operacion
    {
        public string Token;
        public Terminal Terminal;
        public ITarjetasTransaccion_400Transaccion Transaccion;   // null for a card query or a close
        public bool EsCierre, Finalizada, Cancelada;
        public Tarjeta Tarjeta;
        public ITarjetasTransaccion_400RespuestaConsultarTransaccion Respuesta;
    }
}
