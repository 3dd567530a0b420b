/*
 * Groups a voucher with its state, cancellation and use dates, an optional due date, cancellation
 * comments and currency as one parameter object.
 */
using System;
using MileLio.Entities;

namespace MileLio.Common.BL.ParamObjects
{
    public class SearchValeParam
    {
        public Vale Vale { get; set; }
        public EstadoVale EstadoVale { get; set; }
        public DateTime FechaCancelacion { get; set; }
        public DateTime FechaUtilizacion { get; set; }
        public DateTime? FechaVencimiento { get; set; }
        public string ComentariosCancelacion { get; set; }
        public Moneda MonedaVale { get; set; }
    }
}
