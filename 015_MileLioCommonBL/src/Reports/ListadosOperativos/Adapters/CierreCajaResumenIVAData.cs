using System;
using System.Collections.Generic;
using MileLio.Entities;

namespace MileLio.Reports.ListadosOperativos.Adapters
{
    /// <summary>
    /// VAT summary of a cash session for one currency.
    /// </summary>
    public class CierreCajaResumenIVAData
    {
        public Moneda Moneda { get; set; }
        public decimal Tasa { get; set; }
        public decimal VentaGravada { get; set; }
        public decimal IVA { get; set; }
    }
}
