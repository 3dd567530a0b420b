/*
 * Wraps a payment-method entry so its amount can be read and edited and its currency read, and
 * renders it as a currency amount or as points. All reads and writes pass through to the wrapped
 * entry.
 */
using System;

namespace MileLio.Entities
{
    public class FacturaMedioPagoMontoWrapper
    {
        private FacturaMedioPago FMP;

        public FacturaMedioPagoMontoWrapper(FacturaMedioPago fmp)
        {
            FMP = fmp;
        }

        public decimal Monto
        {
            get { return FMP.Monto;  }
            set { FMP.Monto = value; }
        }

        public Moneda Moneda
        {
            get { return FMP.Moneda; }
        }

        public override string ToString()
        {
            // A TipoMPago of 0 is shown as points with no currency symbol; for example, 1234.5
            // gives "1,234.5 ptos." with comma grouping, otherwise "$ 1,234.50" if the symbol is
            // "$".
            if (FMP.TipoMPago != 0)
                return String.Format(Moneda.Simbolo + " {0:0,0.00}",Monto);

            return String.Format("{0:0,#.##} ptos.", Monto);
        }
    }
}
