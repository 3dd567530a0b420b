/*
 * SKU expected at a branch through a delivery note (remito), with origin, destination, dates and
 * serial/lot numbers. It derives display text for the note number and status, the days in transit,
 * and a short serial summary.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace MileLio.Entities
{
    public class SKUsARecibirSelectionData : EntitySelectionData<SKUEmpresa>
    {
        public SKUEmpresaSelectionData SKUEmpresa { get; set; }
        public double Cantidad { get; set; }
        public string SucursalOrigenNombre { get; set; }
        public string SucursalDestinoNombre { get; set; }
        public string RemitoSerieInterna { get; set; }
        public long RemitoNumeroInterno { get; set; }

        public string RemitoSerieYNumeroInterno
        {
            get
            {
                // The serie and number are combined by the shared document formatter.
                return Documento.GetSerieYNumero(RemitoSerieInterna, this.RemitoNumeroInterno);
            }
        }

        public Commons.Utils.EstadoRemito EstadoRemito { get; set; }
        public string EstadoRemitoLabel
        {
            get
            {
                // The status label comes from the same converter the UI uses for remito states.
                return new Commons.Utils.EstadoRemitoLabelConverter().Convert(EstadoRemito, null, null, null).ToString();
            }
        }
        public DateTime? FechaEstimadaArriboRemito { get; set; }
        public DateTime? FechaEnvio { get; set; }
        public DateTime? FechaEntrega { get; set; }
        public int DiasTransito
        {
            get
            {
                // Whole days elapsed since FechaEntrega, or 0 when it is unset. A delivery 3.5
                // days ago gives 3, and a future date gives a negative count.
                if(!FechaEntrega.HasValue) return 0;
                var hoy = DateTime.Now;
                return hoy.Subtract(FechaEntrega.Value).Days;
            }
        }

        public long IDRemito { get; set; }

        /// <summary>
        /// Public field rather than a property; callers fill it directly.
        /// </summary>
        public List<string> LstSeries;
        public string NumerosSerieLote
        {
            get
            {
                // Quantities above 1 or below -1 show the first serial followed by "...(+)", so
                // Cantidad 5 with ["S1","S2"] gives "S1...(+)". Smaller quantities show only the
                // first serial, and a null or empty list gives "".
                if(Cantidad < -1 || Cantidad > 1)
                {
                    if(LstSeries == null || LstSeries.Count == 0) return "";
                    return string.Format("{0}...(+)", LstSeries[0]);
                }
                else
                {
                    if (LstSeries == null || LstSeries.Count == 0) return "";
                    return LstSeries[0];
                }
            }
        }
    }
}
