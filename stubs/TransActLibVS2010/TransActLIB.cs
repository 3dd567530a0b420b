// Stand-in for the TransAct client component (TransActLibVS2010.TransActLIB) and the PIN pad it
// drives, which can't be had here. Only the members MileLio calls. It never contacts DireccionIP.
// The terminal keeps its state per Empresa|Deposito|Caja, across component instances:
// - the card on the reader: VISA credit (id 1, 4507990000001234) with 50,000.00 of available credit,
//   in the currency the POS sends (858 when none is sent);
// - approval: a sale (Operacion 0) is approved when Monto is within the available credit, otherwise
//   declined "SALDO INSUFICIENTE"; a void (Operacion 1) is approved when NroDocOriginal is the
//   document of a confirmed, not yet voided sale, otherwise declined "DOCUMENTO ORIGINAL NO ENCONTRADO";
// - an approved transaction is pending until ConfirmarTransaccion(document), which puts it in the open
//   batch; a new query drops an unconfirmed one (and gives its credit back);
// - ProcesarCierre answers the open batch's totals and opens the next batch.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace TransActLibVS2010
{
    public class TransActLIB
    {
        private class Movimiento { public int Operacion; public decimal Monto; public string Ticket, Documento; public bool Anulada; }

        private class EstadoTerminal
        {
            public decimal Disponible = 50000m;
            public int Lote = 1, Ticket;
            public Movimiento Pendiente, Ultima;
            public readonly List<Movimiento> Abiertas = new List<Movimiento>();
        }

        private static readonly Dictionary<string, EstadoTerminal> Terminales = new Dictionary<string, EstadoTerminal>();
        private EstadoTerminal terminal;

        // Settings
        public string DireccionIP { get; set; }
        public string RutaUDL { get; set; }
        public bool Imprime { get; set; }
        public int TipoImpresora { get; set; }
        public int ModeloImpresora { get; set; }
        public string NombreImpresora { get; set; }
        public short Copias { get; set; }
        public string RucComercio { get; set; }
        public string Comercio { get; set; }
        public string DirTel { get; set; }
        public string Empresa { get; set; }
        public string Deposito { get; set; }
        public string Caja { get; set; }
        public bool HabConfig { get; set; }
        public bool SiempreVisible { get; set; }
        public bool ModificarMonto { get; set; }
        public bool ModificarMoneda { get; set; }
        public bool ModificarOperacion { get; set; }
        public bool ModificarPlan { get; set; }
        public bool ModificarCuota { get; set; }

        // Transaction in and out
        public int Operacion { get; set; }
        public decimal Monto { get; set; }
        public short Moneda { get; set; }
        public short IdTarjeta { get; set; }
        public bool Debito { get; set; }
        public short Cuotas { get; set; }
        public int Plan { get; set; }
        public int ConsumidorFinal { get; set; }
        public int TipoImpresion { get; set; }
        public string NroFanFold { get; set; }
        public string NroDocOriginal { get; set; }
        public bool Aprobado { get; private set; }
        public bool LecturaManual { get; private set; }
        public bool AutorizacionManual { get; private set; }
        public string Autorizacion { get; private set; }
        public string Tarjeta { get; private set; }
        public string NroTarjeta { get; private set; }
        public string Titular { get; private set; }
        public string Vencimiento { get; private set; }
        public string Lote { get; private set; }
        public string Ticket { get; private set; }
        public string CodComercio { get; private set; }
        public string IDTerminal { get; private set; }
        public string DevIVATexto { get; private set; }
        public string CI { get; private set; }
        public string BancoCodigo { get; private set; }
        public decimal MontoImp { get; private set; }
        public string MontoImpTexto { get; private set; }
        public string TipoCuenta { get; private set; }
        public string Respuesta { get; private set; }

        public void IniciarComponente()
        {
            if (string.IsNullOrWhiteSpace(Empresa) || string.IsNullOrWhiteSpace(Deposito) || string.IsNullOrWhiteSpace(Caja))
                throw new InvalidOperationException("Empresa, Deposito y Caja son requeridos.");
            lock (Terminales)
            {
                var key = Empresa + "|" + Deposito + "|" + Caja;
                if (!Terminales.TryGetValue(key, out terminal)) Terminales[key] = terminal = new EstadoTerminal();
            }
        }

        public void Liberar()
        {
            Terminal();
            terminal = null;
        }

        private EstadoTerminal Terminal()
        {
            return terminal ?? throw new InvalidOperationException("Componente no iniciado.");
        }

        public bool LeerTarjeta()
        {
            Terminal();
            IdTarjeta = 1;
            Debito = false;
            if (Moneda == 0) Moneda = 858;
            Tarjeta = "VISA";
            NroTarjeta = "4507990000001234";
            Titular = "TITULAR DE PRUEBA";
            Vencimiento = "12/30";
            LecturaManual = false;
            Respuesta = "TARJETA LEIDA";
            return true;
        }

        public void RealizarConsulta()
        {
            var t = Terminal();
            if (t.Pendiente != null && t.Pendiente.Operacion == 0) t.Disponible += t.Pendiente.Monto;
            t.Pendiente = null;
            LeerTarjeta();
            Movimiento original = Operacion == 1 ? t.Abiertas.FirstOrDefault(m => m.Operacion == 0 && !m.Anulada && m.Documento == NroDocOriginal) : null;
            Aprobado = Operacion == 1 ? original != null : Monto <= t.Disponible;
            if (!Aprobado)
            {
                Respuesta = Operacion == 1 ? "DOCUMENTO ORIGINAL NO ENCONTRADO" : "SALDO INSUFICIENTE";
                return;
            }
            if (original != null) original.Anulada = true;
            t.Disponible += Operacion == 1 ? Monto : -Monto;
            t.Pendiente = new Movimiento { Operacion = Operacion, Monto = Monto, Ticket = (++t.Ticket).ToString() };
            Autorizacion = (t.Lote * 10000 + t.Ticket).ToString("000000");
            Lote = t.Lote.ToString();
            Ticket = t.Pendiente.Ticket;
            CodComercio = Deposito;
            IDTerminal = Caja;
            AutorizacionManual = false;
            TipoCuenta = "CREDITO";
            Respuesta = "APROBADA ";
        }

        public bool ConfirmarTransaccion(string documento)
        {
            var t = Terminal();
            if (t.Pendiente == null)
            {
                Respuesta = "NO HAY TRANSACCION PENDIENTE";
                return false;
            }
            t.Pendiente.Documento = documento;
            t.Abiertas.Add(t.Ultima = t.Pendiente);
            t.Pendiente = null;
            Respuesta = "CONFIRMADA";
            return true;
        }

        public bool ImprimirTransaccion()
        {
            var ultima = Terminal().Ultima;
            Respuesta = ultima == null ? "NO HAY TRANSACCION PARA IMPRIMIR" : "IMPRESO TICKET " + ultima.Ticket;
            return ultima != null;
        }

        public void ProcesarCierre()
        {
            var t = Terminal();
            var ventas = t.Abiertas.Where(m => m.Operacion == 0).ToList();
            var anulaciones = t.Abiertas.Where(m => m.Operacion == 1).ToList();
            Respuesta = string.Format(CultureInfo.InvariantCulture, "CIERRE LOTE {0}: VENTAS {1} {2:0.00} ANULACIONES {3} {4:0.00}",
                t.Lote, ventas.Count, ventas.Sum(m => m.Monto), anulaciones.Count, anulaciones.Sum(m => m.Monto));
            t.Abiertas.Clear();
            t.Lote++;
        }
    }
}
