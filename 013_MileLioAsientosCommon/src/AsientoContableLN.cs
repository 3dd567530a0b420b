/*
 * Holds one debit or credit line of an entry, with its amount in original currency (ImporteMO) and
 * local currency (ImporteML), and derives the exchange rate between them.
 */
using System;

namespace MileLio.AsientosCommon
{
    public class AsientoContableLN
    {
        public string Cta { get; set; }
        public string Auxiliar { get; set; }
        public string CC { get; set; }
        public string Comentarios { get; set; }
        public Boolean EsDebe { get; set; }
        public decimal ImporteMO { get; set; }
        public decimal ImporteML { get; set; }
        public string CodMoneda { get; set; }
        public string NombreAuxiliar { get; set; }
        public AsientoContableLN()
        {
            // Starts Comentarios empty so callers that never set it still hold a non-null string.
            Comentarios = "";
        }
        public override String ToString()
        {
            return (EsDebe ? "(D)" : "(C)") + CodMoneda + " " + Cta + " " + NombreAuxiliar + ": " + Auxiliar + " " + CC + " " + Comentarios + " [" + ImporteMO.ToString() + "]";
        }
        public decimal Cotizacion
        {
            get
            {
                if (ImporteMO == decimal.Zero)
                    return decimal.Zero;
                // Rate is ML per MO unit rounded to 2 digits, e.g. 1000 / 25 gives 40; a zero MO
                // returns 0 instead of dividing by zero.
                return Math.Round(ImporteML / ImporteMO, 2);
            }
        }
    }
}
