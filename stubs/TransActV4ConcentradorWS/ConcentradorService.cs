// Stand-in for the TransAct v4 concentrator web service and the PIN pads behind it (not to be had
// here). It keeps each registered terminal's state (card on the PIN pad, ticket/authorisation/batch
// counters, open batch) and every posted query, transaction and close under its token; a token is
// finished when the card it waits for is on the PIN pad, and every answer comes from that state.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference;
using MileLio.CreditValidation.TransactT4WS.TransactT4_CierreReference;

namespace TransActV4ConcentradorWS.TransActV4Concentrador
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class ConcentradorService : ITarjetasTransaccion_400, ITarjetasCierre_400
    {
        /// <summary>Seconds the client is told to wait before (re)querying a token.</summary>
        public int SegundosConsultar { get; set; } = 1;

        private readonly List<Terminal> terminales = new List<Terminal>();
        private readonly Dictionary<string, Operacion> operaciones = new Dictionary<string, Operacion>();
        private int ultimoToken;

        public Terminal AltaTerminal(string empCod, string termCod, string hash)
        {
            lock (this)
            {
                var t = new Terminal { EmpCod = empCod, TermCod = termCod, Hash = hash };
                terminales.Add(t);
                return t;
            }
        }

        /// <summary>The customer swipes a card on the terminal's PIN pad.</summary>
        public void PasarTarjeta(string termCod, Tarjeta tarjeta) { lock (this) terminales.Single(t => t.TermCod == termCod).TarjetaEnPinPad = tarjeta; }

        public ITarjetasTransaccion_400RespuestaPostearConsultaDatosTarjeta PostearConsultaDatosTarjeta(ITarjetasTransaccion_400ConsultaTarjeta ConsultaTarjeta)
        {
            string error;
            var op = Postear(ConsultaTarjeta.EmpCod, ConsultaTarjeta.TermCod, ConsultaTarjeta.EmpHASH, out error);
            return new ITarjetasTransaccion_400RespuestaPostearConsultaDatosTarjeta { Resp_CodigoRespuesta = op == null ? 1 : 0, Resp_MensajeError = error, TokenNro = op?.Token, TokenSegundosConsultar = SegundosConsultar };
        }

        public ITarjetasTransaccion_400RespuestaConsultarDatosTarjeta ConsultarDatosTarjeta(string TokenNro)
        {
            lock (this)
            {
                Operacion op;
                if (!operaciones.TryGetValue(TokenNro ?? "", out op))
                    return new ITarjetasTransaccion_400RespuestaConsultarDatosTarjeta { Resp_CodigoRespuesta = 2, Resp_MensajeError = "Token inexistente" };
                LeerTarjeta(op);
                var r = new ITarjetasTransaccion_400RespuestaConsultarDatosTarjeta { TokenNro = TokenNro, Resp_TransaccionFinalizada = op.Finalizada, Resp_TokenSegundosReConsultar = SegundosConsultar };
                if (op.Tarjeta != null)
                {
                    r.TarjetaId = op.Tarjeta.TarjetaId;
                    r.TarjetaTipo = op.Tarjeta.TarjetaTipo;
                    r.TarjetaIIN = op.Tarjeta.Numero.Substring(0, 6);
                    r.TarjetaUlt4 = op.Tarjeta.Numero.Substring(op.Tarjeta.Numero.Length - 4);
                    r.TarjetaLargo = op.Tarjeta.Numero.Length;
                    r.EmisorId = op.Tarjeta.EmisorId;
                }
                return r;
            }
        }

        public ITarjetasTransaccion_400RespuestaPostearTransaccion PostearTransaccion(ITarjetasTransaccion_400Transaccion Transaccion)
        {
            string error;
            var op = Postear(Transaccion.EmpCod, Transaccion.TermCod, Transaccion.EmpHASH, out error);
            if (op != null)
                op.Transaccion = Transaccion;
            return new ITarjetasTransaccion_400RespuestaPostearTransaccion { Resp_CodigoRespuesta = op == null ? 1 : 0, Resp_MensajeError = error, TokenNro = op?.Token, TokenSegundosConsultar = SegundosConsultar };
        }

        public ITarjetasTransaccion_400RespuestaConsultarTransaccion ConsultarTransaccion(string TokenNro)
        {
            lock (this)
            {
                Operacion op;
                if (!operaciones.TryGetValue(TokenNro ?? "", out op) || op.Transaccion == null)
                    return new ITarjetasTransaccion_400RespuestaConsultarTransaccion { Resp_CodigoRespuesta = 2, Resp_MensajeError = "Token inexistente" };
                if (!op.Finalizada && LeerTarjeta(op))
                    op.Respuesta = Autorizar(op);
                return op.Respuesta ?? new ITarjetasTransaccion_400RespuestaConsultarTransaccion { TokenNro = TokenNro, Resp_TokenSegundosReConsultar = SegundosConsultar, Resp_MensajeError = op.Cancelada ? "Transacción cancelada" : null };
            }
        }

        public ITarjetasTransaccion_400RespuestaCancelarTransaccion CancelarTransaccion(string TokenNro)
        {
            lock (this)
            {
                Operacion op;
                if (!operaciones.TryGetValue(TokenNro ?? "", out op) || op.Finalizada)
                    return new ITarjetasTransaccion_400RespuestaCancelarTransaccion { Resp_CodigoRespuesta = 2, Resp_MensajeError = "No hay transacción pendiente con ese token" };
                op.Cancelada = true;
                return new ITarjetasTransaccion_400RespuestaCancelarTransaccion { Resp_CodigoRespuesta = 0 };
            }
        }

        public ITarjetasCierre_400RespuestaPostearCierre PostearCierre(ITarjetasCierre_400Cierre Cierre)
        {
            string error;
            var op = Postear(Cierre.EmpCod, Cierre.TermCod, Cierre.EmpHASH, out error);
            if (op != null)
                op.EsCierre = true;
            return new ITarjetasCierre_400RespuestaPostearCierre { Resp_CodigoRespuesta = op == null ? 1 : 0, Resp_MensajeError = error, TokenNro = op?.Token, TokenSegundosConsultar = SegundosConsultar };
        }

        /// <summary>The close runs on the first query: the open batch is closed and a new one opened.</summary>
        public ITarjetasCierre_400RespuestaConsultarCierre ConsultarCierre(string TokenNro)
        {
            lock (this)
            {
                Operacion op;
                if (!operaciones.TryGetValue(TokenNro ?? "", out op) || !op.EsCierre)
                    return new ITarjetasCierre_400RespuestaConsultarCierre { Resp_CodigoRespuesta = 2, Resp_MensajeError = "Token inexistente" };
                if (!op.Finalizada)
                {
                    op.Terminal.LoteAbierto.Clear();
                    op.Terminal.Lote++;
                    op.Finalizada = true;
                }
                return new ITarjetasCierre_400RespuestaConsultarCierre { Resp_CierreFinalizado = true, Resp_TokenSegundosReConsultar = SegundosConsultar };
            }
        }

        private Operacion Postear(string empCod, string termCod, string hash, out string error)
        {
            lock (this)
            {
                var terminal = terminales.FirstOrDefault(t => t.EmpCod == empCod && t.TermCod == termCod && t.Hash == hash);
                error = terminal == null ? "Terminal no habilitada o HASH incorrecto" : null;
                if (terminal == null)
                    return null;
                var op = new Operacion { Token = (++ultimoToken).ToString("D8"), Terminal = terminal };
                operaciones.Add(op.Token, op);
                return op;
            }
        }

        // A card query or transaction takes the card on the PIN pad; a card query is then finished.
        private static bool LeerTarjeta(Operacion op)
        {
            if (op.Tarjeta == null && !op.Cancelada && op.Terminal.TarjetaEnPinPad != null)
            {
                op.Tarjeta = op.Terminal.TarjetaEnPinPad;
                op.Terminal.TarjetaEnPinPad = null;
                op.Finalizada = op.Transaccion == null;
            }
            return op.Tarjeta != null;
        }

        // Host side: the card must be the one asked for and cover a sale; a refund needs its
        // original ticket in the terminal's open batch. Amounts travel in cents.
        private static ITarjetasTransaccion_400RespuestaConsultarTransaccion Autorizar(Operacion op)
        {
            var tx = op.Transaccion;
            var card = op.Tarjeta;
            var terminal = op.Terminal;
            decimal monto = (decimal)tx.Monto / 100;
            bool venta = tx.Operacion == "VTA";
            string rechazo = null;
            if (tx.TarjetaId.GetValueOrDefault() > 0 && tx.TarjetaId != card.TarjetaId)
                rechazo = "Tarjeta no corresponde";
            else if (venta && monto > card.Saldo)
                rechazo = "Saldo insuficiente";
            else if (!venta && !terminal.LoteAbierto.Any(o => o.Respuesta.Ticket == tx.TicketOriginal && o.Tarjeta.Numero == card.Numero))
                rechazo = "Ticket original inexistente";

            op.Finalizada = true;
            var r = new ITarjetasTransaccion_400RespuestaConsultarTransaccion
            {
                TokenNro = op.Token, Resp_TransaccionFinalizada = true, Aprobada = rechazo == null, MsgRespuesta = rechazo ?? "APROBADA",
                TarjetaId = card.TarjetaId, TarjetaTipo = card.TarjetaTipo
            };
            if (rechazo != null)
                return r;

            card.Saldo += venta ? -monto : monto;
            r.NroAutorizacion = (++terminal.UltimaAutorizacion).ToString("000000");
            r.Ticket = ++terminal.UltimoTicket;
            r.Lote = terminal.Lote;
            r.DatosTransaccion = new ITarjetasTransaccion_400DatosTransaccion
            {
                Operacion = tx.Operacion, Monto = tx.Monto, MonedaISO = tx.MonedaISO, Cuotas = tx.Extendida?.Cuotas ?? 1, EmisorId = card.EmisorId,
                TarjetaIIN = card.Numero.Substring(0, 6), TarjetaNro = new string('*', card.Numero.Length - 4) + card.Numero.Substring(card.Numero.Length - 4),
                DecretoLeyMonto = 0, DecretoLeyNro = "", // the stand-in applies no tax refund law
                Extendida = new ITarjetasTransaccion_400DatosTransaccionExtendida
                {
                    FacturaNro = tx.FacturaNro.GetValueOrDefault(), TarjetaNombre = card.Nombre, TarjetaTitular = card.Titular, TarjetaVencimiento = card.Vencimiento,
                    TarjetaDocIdentidad = card.DocIdentidad, TerminalID = terminal.TermCod, TipoCuentaNombre = card.TarjetaTipo == "DEB" ? "Caja de ahorro" : ""
                }
            };
            terminal.LoteAbierto.Add(op);
            return r;
        }
    }
}
