// Stand-in for the TALink loyalty-card client (TAPuntoICliente.TAPunto) and its card reader, which
// can't be had here. Only the members MileLio calls, plus PasarTarjeta, the card swipe. It never
// contacts DireccionIP.
// Each Caja has a reader that keeps the cards swiped on it, in order, with the card data and discount
// the TALink server holds for them. LeerTarjeta takes the next card swiped on its Caja and fills
// BandaTarjetaId, Titular, CI and PorcDesc; with no card waiting (or the company, branch, Caja or
// server not set) it reads nothing and returns false. Liberar closes the reader until the next read.
using System;
using System.Collections.Generic;

namespace TAPuntoICliente
{
    public class TAPunto
    {
        public enum COMP_PROCESA { Caller }

        private class Tarjeta { public long Banda; public string Titular, CI; public decimal PorcDesc; }

        private static readonly Dictionary<string, Queue<Tarjeta>> Lectores = new Dictionary<string, Queue<Tarjeta>>();

        public bool Componente { get; set; }
        public COMP_PROCESA ComProcesa { get; set; }
        public string Empresa { get; set; }
        public string Caja { get; set; }
        public string Deposito { get; set; }
        public string DireccionIP { get; set; }
        public bool HabConfig { get; set; }
        public bool Imprime { get; set; }
        public long BandaTarjetaId { get; private set; }
        public string Titular { get; private set; }
        public string CI { get; private set; }
        public decimal PorcDesc { get; private set; }
        private bool lectorAbierto;

        /// <summary>A loyalty card swiped on the reader of the given Caja.</summary>
        public static void PasarTarjeta(string caja, long bandaTarjetaId, string titular, string ci, decimal porcDesc)
        {
            lock (Lectores)
            {
                if (!Lectores.ContainsKey(caja)) Lectores[caja] = new Queue<Tarjeta>();
                Lectores[caja].Enqueue(new Tarjeta { Banda = bandaTarjetaId, Titular = titular, CI = ci, PorcDesc = porcDesc });
            }
        }

        public bool LeerTarjeta()
        {
            if (string.IsNullOrWhiteSpace(Empresa) || string.IsNullOrWhiteSpace(Deposito) || string.IsNullOrWhiteSpace(DireccionIP) || Caja == null)
                return false;
            lectorAbierto = true;
            Tarjeta t;
            lock (Lectores)
            {
                if (!Lectores.TryGetValue(Caja, out var cola) || cola.Count == 0) return false;
                t = cola.Dequeue();
            }
            BandaTarjetaId = t.Banda;
            Titular = t.Titular;
            CI = t.CI;
            PorcDesc = t.PorcDesc;
            return true;
        }

        public void Liberar()
        {
            lectorAbierto = false;
        }
    }
}
