using System;
using System.Collections.Generic;
using MileLio.Entities;

namespace MileLio.Reports.ListadosOperativos.Adapters
{
    /// <summary>
    /// Card totals of a cash session: collected (Resumen) and handed in (Rendido).
    /// </summary>
    public class CierreCajaResumenTC
    {
        public string Tarjeta { get; set; }
        public string Moneda { get; set; }
        public decimal Rendido { get; set; }
        public decimal Resumen { get; set; }
    }
}
