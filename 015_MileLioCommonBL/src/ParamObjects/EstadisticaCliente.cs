/*
 * Holds a customer's sales totals and derives net items, average ticket and average product price,
 * returning 0 instead of dividing by zero.
 */
using MileLio.Entities;

namespace MileLio.Common.BL.ParamObjects
{
    public class EstadisticaCliente
    {
        public long TotalArtVentas { get; set; }
        public long TotalArtDevoluciones { get; set; }
        public long TotalArtNeto { get => TotalArtVentas - TotalArtDevoluciones; }
        public decimal TotalImporteNeto { get; set; }
        public int TotalFacutras { get; set; }
        public decimal TicketPromedio
        {
            get
            {
                if (TotalFacutras == 0)
                    return 0;
                else
                    return TotalImporteNeto / TotalFacutras;
            }
        }
        public decimal ProductoPrecioPromedio
        {
            get
            {
                // Net items can be zero even with invoices, e.g. 10 sold and 10 returned, so both
                // counts are checked.
                if (TotalFacutras == 0 || TotalArtNeto == 0)
                    return 0;
                else
                    return TotalImporteNeto / TotalArtNeto;
            }
        }
    }
}
