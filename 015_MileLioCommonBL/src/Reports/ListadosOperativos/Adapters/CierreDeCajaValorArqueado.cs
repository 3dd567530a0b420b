/*
 * Holds the figures for one counted value: its currency, value name and optional card name. It
 * also carries the collected, rendered and opening amounts and the difference, with separate ML
 * properties for Rendido and Diferencia.
 */
using System;
using System.Collections.Generic;
using MileLio.Entities;

namespace MileLio.Reports.ListadosOperativos.Adapters
{
    /// <summary>
    /// One counted value of a cash session.
    /// </summary>
    public class CierreDeCajaValorArqueado
    {
        public string Moneda { get; set; }
        public string NombreValorArqueo { get; set; }
        public string TarjetaNombre { get; set; }
        public decimal Recaudado { get; set; }
        public decimal Rendido { get; set; }
        public decimal RendidoML { get; set; }
        public decimal RendidoApertura { get; set; }
        public decimal Diferencia { get; set; }
        public decimal DiferenciaML { get; set; }
    }
}
