// Stand-in for the TransAct v4 card API (TransActV4.API.NET.Tarjetas) and the PIN pad behind it,
// which can't be had here. Only the members MileLio calls. Amounts are in cents, as the API takes them.
// The PIN pad keeps its state per company and terminal (EmpCod|TermCod), across API instances:
// - the card on the reader: a credit card (id 1, IIN 450799, last four 1234) with 50,000.00 of
//   available credit; an approved sale takes its amount from it, an approved refund gives it back;
// - approval: a sale (VTA) is approved when its amount is within the available credit, otherwise it
//   is declined "FONDOS INSUFICIENTES"; a refund (DEV) is approved when TicketOriginal is the ticket
//   of a confirmed sale on this terminal, otherwise declined "TICKET ORIGINAL NO ENCONTRADO";
// - an approved transaction waits as pending until ConfirmarTransaccion; only confirmed ones go to
//   the open batch's journal, and pending ones are dropped at the close;
// - the batch close answers "NO HAY CIERRES PENDIENTES" at once on an empty batch; otherwise it gives
//   a token, and ConsultarEstadoCierre(token) ends it with the batch totals and opens the next batch.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace TransActV4.API.NET.Tarjetas
{
    public interface ITransActAPI_Tarjetas_v400
    {
        Transaccion Transaccion { get; }
        Configuracion Configuracion { get; }
        CierreLote CierreLote { get; }
    }

    public class TransActAPI_Tarjetas_v400 : ITransActAPI_Tarjetas_v400
    {
        public Transaccion Transaccion { get; } = new Transaccion();
        public Configuracion Configuracion { get; } = new Configuracion();
        public CierreLote CierreLote { get; } = new CierreLote();
    }

    public class Configuracion
    {
        public Impresion Impresion { get; } = new Impresion();
        public int POSTipoCnx { get; set; }
        public string POSDireccionIP { get; set; }
    }

    public class Impresion
    {
        public int ImpresionTipo { get; set; }
        public int ImpresionTipoImpresora { get; set; }
        public string ImpresionNombreImpresora { get; set; }
    }

    public class Comportamiento
    {
        public bool ModificarCuotas { get; set; }
        public bool ModificarPlan { get; set; }
        public bool ModificarMontos { get; set; }
    }

    public class TransaccionExtendida
    {
        public int Cuotas { get; set; }
    }

    public class DatosTarjeta
    {
        public int TarjetaId { get; set; }
        public string TarjetaTipo { get; set; }
        public string TarjetaNro { get; set; }
        public string TarjetaUlt4 { get; set; }
        public string TarjetaIIN { get; set; }
        public int EmisorId { get; set; }
    }

    public class DatosTransaccionExtendida
    {
        public string TerminalID { get; set; }
        public string TarjetaNombre { get; set; }
        public string TarjetaTitular { get; set; }
        public string TarjetaVencimiento { get; set; }
        public string TarjetaDocIdentidad { get; set; }
        public string TipoCuentaNombre { get; set; }
        public double FacturaNro { get; set; }
    }

    public class DatosTransaccion
    {
        public DatosTransaccionExtendida Extendida { get; } = new DatosTransaccionExtendida();
        public string Operacion { get; set; }
        public int Cuotas { get; set; }
        public double Monto { get; set; }
        public string MonedaISO { get; set; }
        public string TarjetaIIN { get; set; }
        public int EmisorId { get; set; }
        public double DecretoLeyMonto { get; set; }
        public int DecretoLeyNro { get; set; }
    }

    public class RespuestaTransaccion
    {
        public DatosTransaccion DatosTransaccion { get; } = new DatosTransaccion();
        public bool Aprobada { get; set; }
        public string MsgRespuesta { get; set; }
        public double TransaccionId { get; set; }
        public string NroAutorizacion { get; set; }
        public int Lote { get; set; }
        public int Ticket { get; set; }
        public string TarjetaTipo { get; set; }
    }

    public class Transaccion
    {
        public Comportamiento Comportamiento { get; private set; }
        public TransaccionExtendida Extendida { get; private set; }
        public DatosTarjeta DatosTarjeta { get; private set; }
        public RespuestaTransaccion Respuesta { get; private set; }
        public string EmpCod { get; set; }
        public string TermCod { get; set; }
        public string Operacion { get; set; }
        public int TarjetaId { get; set; }
        public int EmisorId { get; set; }
        public double Monto { get; set; }
        public double MontoTAP { get; set; }
        public double MontoPropina { get; set; }
        public string MonedaISO { get; set; }
        public double FacturaNro { get; set; }
        public double FacturaMonto { get; set; }
        public double FacturaMontoGravado { get; set; }
        public double FacturaMontoIVA { get; set; }
        public bool FacturaConsumidorFinal { get; set; }
        public int TicketOriginal { get; set; }

        public Transaccion() { NuevaTransaccion(); }

        public void NuevaTransaccion()
        {
            Comportamiento = new Comportamiento();
            Extendida = new TransaccionExtendida();
            DatosTarjeta = new DatosTarjeta();
            Respuesta = new RespuestaTransaccion();
            Operacion = "VTA";
        }

        /// <summary>Reads the card on the reader (each transaction reads it again); a card id sent by the POS is kept.</summary>
        public bool CargarDatosTarjeta()
        {
            PinPad.Get(EmpCod, TermCod);
            DatosTarjeta.TarjetaId = TarjetaId > 0 ? TarjetaId : 1;
            DatosTarjeta.TarjetaTipo = "CRE";
            DatosTarjeta.TarjetaNro = "4507990000001234";
            DatosTarjeta.TarjetaIIN = "450799";
            DatosTarjeta.TarjetaUlt4 = "1234";
            DatosTarjeta.EmisorId = 1;
            Respuesta.TarjetaTipo = DatosTarjeta.TarjetaTipo;
            Respuesta.MsgRespuesta = "TARJETA LEIDA";
            return true;
        }

        public bool ProcesarTransaccion()
        {
            CargarDatosTarjeta();
            var pad = PinPad.Get(EmpCod, TermCod);
            bool dev = Operacion == "DEV";
            var r = Respuesta;
            r.Aprobada = dev ? pad.Diario.Any(m => m.Operacion == "VTA" && m.Ticket == TicketOriginal) : Monto <= pad.Disponible;
            r.TransaccionId = 0;
            if (!r.Aprobada)
            {
                r.MsgRespuesta = dev ? "TICKET ORIGINAL NO ENCONTRADO" : "FONDOS INSUFICIENTES";
                return false;
            }
            pad.Disponible += dev ? Monto : -Monto;
            var mov = new Movimiento { Id = ++PinPad.UltimoId, Operacion = Operacion, Monto = Monto, Ticket = ++pad.UltimoTicket };
            pad.Pendientes[mov.Id] = mov;
            r.TransaccionId = mov.Id;
            r.NroAutorizacion = mov.Id.ToString("000000");
            r.Lote = pad.Lote;
            r.Ticket = mov.Ticket;
            r.MsgRespuesta = "APROBADA";
            var d = r.DatosTransaccion;
            d.Operacion = Operacion;
            d.Cuotas = Extendida.Cuotas;
            d.Monto = Monto;
            d.MonedaISO = MonedaISO;
            d.TarjetaIIN = DatosTarjeta.TarjetaIIN;
            d.EmisorId = DatosTarjeta.EmisorId;
            d.Extendida.TerminalID = TermCod;
            d.Extendida.TarjetaNombre = "VISA";
            d.Extendida.TarjetaTitular = "TITULAR DE PRUEBA";
            d.Extendida.TarjetaVencimiento = "12/30";
            d.Extendida.TipoCuentaNombre = "CREDITO";
            d.Extendida.FacturaNro = FacturaNro;
            return true;
        }

        public bool ConfirmarTransaccion(double transaccionId)
        {
            var pad = PinPad.Get(EmpCod, TermCod);
            if (!pad.Pendientes.TryGetValue((long)transaccionId, out var mov))
            {
                Respuesta.MsgRespuesta = "TRANSACCION NO ENCONTRADA";
                return false;
            }
            pad.Pendientes.Remove(mov.Id);
            pad.Diario.Add(mov);
            pad.Abiertas.Add(mov);
            Respuesta.MsgRespuesta = "CONFIRMADA";
            return true;
        }
    }

    public class RespuestaCierre
    {
        public bool Finalizado { get; set; }
        public string Estado { get; set; }
        public string TokenCierre { get; set; }
    }

    public class CierreLote
    {
        public RespuestaCierre Respuesta { get; private set; } = new RespuestaCierre();
        public string EmpCod { get; set; }
        public string TermCod { get; set; }
        public int ProcesadorId { get; set; }

        public void ProcesarCierre()
        {
            var pad = PinPad.Get(EmpCod, TermCod);
            pad.Pendientes.Clear();
            Respuesta = pad.Abiertas.Count == 0
                ? new RespuestaCierre { Finalizado = true, Estado = "NO HAY CIERRES PENDIENTES" }
                : new RespuestaCierre { Finalizado = false, Estado = "CIERRE EN PROCESO", TokenCierre = pad.TokenCierre = "CIERRE-" + pad.Lote };
        }

        public bool ConsultarEstadoCierre(string token)
        {
            var pad = PinPad.Get(EmpCod, TermCod);
            Respuesta = new RespuestaCierre { Finalizado = true, TokenCierre = token };
            if (token == null || token != pad.TokenCierre)
            {
                Respuesta.Estado = "TOKEN DE CIERRE INVALIDO";
                return false;
            }
            var vtas = pad.Abiertas.Where(m => m.Operacion == "VTA").ToList();
            var devs = pad.Abiertas.Where(m => m.Operacion == "DEV").ToList();
            Respuesta.Estado = string.Format(CultureInfo.InvariantCulture, "CIERRE FINALIZADO LOTE {0}: VENTAS {1} {2:0.00} DEVOLUCIONES {3} {4:0.00}",
                pad.Lote, vtas.Count, vtas.Sum(m => m.Monto) / 100, devs.Count, devs.Sum(m => m.Monto) / 100);
            pad.Abiertas.Clear();
            pad.Lote++;
            pad.TokenCierre = null;
            return true;
        }
    }

    internal class Movimiento
    {
        public long Id;
        public string Operacion;
        public double Monto;
        public int Ticket;
    }

    internal class PinPad
    {
        private static readonly Dictionary<string, PinPad> Terminales = new Dictionary<string, PinPad>();
        internal static long UltimoId;
        internal double Disponible = 5000000;
        internal int Lote = 1, UltimoTicket;
        internal string TokenCierre;
        internal readonly Dictionary<long, Movimiento> Pendientes = new Dictionary<long, Movimiento>();
        internal readonly List<Movimiento> Diario = new List<Movimiento>(), Abiertas = new List<Movimiento>();

        internal static PinPad Get(string empCod, string termCod)
        {
            lock (Terminales)
            {
                var key = empCod + "|" + termCod;
                if (!Terminales.TryGetValue(key, out var pad)) Terminales[key] = pad = new PinPad();
                return pad;
            }
        }
    }
}
