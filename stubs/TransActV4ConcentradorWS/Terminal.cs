// Stand-in for the TransAct v4 concentrator web service (not to be had here): a PIN pad registered
// with the concentrator, with its counters, the card on it and its open batch.
using System.Collections.Generic;

namespace TransActV4ConcentradorWS.TransActV4Concentrador
{
    public class Terminal
    {
        public string EmpCod, TermCod, Hash;
        public Tarjeta TarjetaEnPinPad;
        public int Lote = 1, UltimoTicket, UltimaAutorizacion;
        public List<Operacion> LoteAbierto = new List<Operacion>();
    }
}
