/*
 * Record of one commission recalculation: branch, seller, position, date range, the user who ran
 * it, how many invoices it touched, and when it ran.
 */
using System;

namespace MileLio.Entities
{
    public class RecalculoComisionSelectionData : EntitySelectionData<RecalculoComision>
    {
        public string NombreSucursal { get; set; }
        public string NombreVendedor{get;set;}
        public DateTime FechaDesde { get; set; }
        public DateTime FechaHasta { get; set; }

        public string Puesto { get; set; }
        public string NombreUsuarioProceso { get; set; }
        public int CantFacturasAfectadas { get; set; }
        public DateTime FechaCreacion { get; set; }
        public long IDUsuarioProceso { get; set; }
    }
}
