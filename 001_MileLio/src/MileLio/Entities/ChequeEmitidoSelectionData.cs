/*
 * Display row for an issued cheque, filled from outside. A few read-only properties derive from
 * the stored values: the serial-number label, the effective due date, a deferred-payment flag and
 * the amount written out as text.
 */
using MileLio.Commons.Utils;
using System;

namespace MileLio.Entities
{
    public class ChequeEmitidoSelectionData : EntitySelectionData<ChequeEmitido>
    {
        public bool Selected { get; set; }

        public string Serie { get; set; }
        
        public long Numero { get; set; }

        public string MonedaCod { get; set; }

        public string PagueseA { get; set; }
        
        /// <summary>
        /// Unlike its neighbours this is a public field, not a property.
        /// </summary>
        public short? DiasVencimiento;
        
        public DateTime? FechaPagoDiferido { get; set; }
        
        public bool IngresoManual { get; set; }
        
        public DateTime FechaEmision { get; set; }
        
        public long? IDMoneda { get; set; }

        public string MonedaSimbolo { get; set; }
        
        public EstadoChequeEmitido Estado { get; set; }
       
        public long? IDProveedor { get; set; }
        
        public DateTime? FechaImpresion { get; set; }

        public string BancoNombre { get; set; }

        public long? IDBanco { get; set; }

        public decimal Importe { get; set; }

        public string Proveedor { get; set; }
        /// <summary>
        /// Joins series and number with a hyphen, e.g. Serie "A" and Numero 152 give "A-152".
        /// </summary>
        public string SerieNumero { get { return string.Format("{0}-{1}", Serie, Numero); } }
        
        /// <summary>
        /// A deferred cheque is due on its deferred payment date; any other cheque falls back to
        /// its issue date.
        /// </summary>
        public DateTime Vencimiento { get { return this.FechaPagoDiferido ?? this.FechaEmision; } }
        
        public bool PagoDiferido { get { return this.FechaPagoDiferido != null; } }

        /// <summary>
        /// The spelled-out amount comes from StringUtils.FromDecimalToText applied to Importe.
        /// </summary>
        public string MontoAsText { get { return StringUtils.FromDecimalToText(this.Importe); } }

        public string ProveedorCod { get; set; }
    }
}
