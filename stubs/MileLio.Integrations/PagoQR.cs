// Stand-in for the QR wallet payment services (MercadoPago, Soy Santander QR and vouchers), which
// can't be had here. The service side is this ledger: each charge opens an order numbered in
// sequence, and a refund or cancellation acts on that order and answers from what is left of it.
// A wallet without its credential (the first key it names) approves nothing.
using System.Collections.Generic;
using MileLio.Commons.Interfaces;

namespace MileLio.Integrations
{
    public abstract class PagoQR : InterfacePagos
    {
        private class Orden { public decimal Monto, Devuelto; public string Moneda; public bool Cancelada; }

        private static readonly Dictionary<string, Orden> Ordenes = new Dictionary<string, Orden>();
        private readonly bool conCredencial;

        protected PagoQR(ApiPagosParams parametros, string credencial)
        {
            object valor = null;
            conCredencial = parametros?.CustomParams != null && parametros.CustomParams.TryGetValue(credencial, out valor) && !string.IsNullOrWhiteSpace(valor as string);
        }

        public InterfacePagosResult Cobrar(decimal amount, decimal amountPending, string mileLioMonedaCod, string NumeroDocumento = null)
        {
            if (!conCredencial || amount <= 0 || amount > amountPending)
                return new InterfacePagosResult { Aprobado = false, ResultInfo = conCredencial ? "Importe no válido" : "Sin credenciales" };
            lock (Ordenes)
            {
                string id = GetType().Name + "-" + (Ordenes.Count + 1);
                Ordenes[id] = new Orden { Monto = amount, Moneda = mileLioMonedaCod };
                return new InterfacePagosResult { Aprobado = true, ResultInfo = id, amount = amount };
            }
        }

        public InterfacePagosResult DevolucionOrden(string transactionInfo, decimal amount = 0, string mileLioMonedaCod = "", bool cancel = false)
        {
            lock (Ordenes)
            {
                Orden orden;
                if (!conCredencial || transactionInfo == null || !Ordenes.TryGetValue(transactionInfo, out orden) || orden.Cancelada)
                    return new InterfacePagosResult { Aprobado = false, ResultInfo = "Orden no encontrada" };
                decimal resto = orden.Monto - orden.Devuelto;
                decimal devolver = cancel || amount == 0 ? resto : amount;
                if (devolver > resto || (mileLioMonedaCod != "" && mileLioMonedaCod != orden.Moneda))
                    return new InterfacePagosResult { Aprobado = false, ResultInfo = "Importe o moneda no válidos" };
                orden.Devuelto += devolver;
                orden.Cancelada = cancel;
                return new InterfacePagosResult { Aprobado = true, ResultInfo = transactionInfo, amount = devolver };
            }
        }
    }
}
