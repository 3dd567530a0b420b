/*
 * Adds read-only display values taken from the loaded payment term and currency, and a ToString
 * that shows the currency symbol, the amount and the payment term.
 */
using System;

namespace MileLio.Entities
{
    public partial class FacturaTerminoPago 
    {
        #region Propiedades Auxiliares

        public string TerminoPagoCodigo
        {
            get
            {
                return this.TerminoPago.Codigo;
            }
        }

        public string TerminoPagoNombre
        {
            get
            {
                return this.TerminoPago.Nombre;
            }
        }


        public string MonedaNombre
        {
            get
            {
                return this.Moneda.Nombre;
            }
        }

        public string MonedaSimbolo
        {
            get
            {
                if (this.Moneda == null)
                    return "";
                // Returns an empty symbol when no currency is loaded.
                return this.Moneda.Simbolo;
            }
        }
        #endregion Propiedades Auxiliares
        public override String ToString()
        {
            // The amount uses grouping and two decimals in the current culture, for example 1234.5
            // gives "1,234.50" with English separators.
            return string.Format("{0} {1:0,0.00} - {2}", MonedaSimbolo, Monto, TerminoPago);
        }


    }
}
