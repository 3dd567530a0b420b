/*
 * Row for one partial delivery of an order. It derives a group label, the counterparty and the
 * total delivered quantity from the linked order and its SKU lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MileLio.Entities
{
    public class OrdenEntregaParcialSelectionData : EntitySelectionData<OrdenEntregaParcial>
    {
        public OrdenSelectionData Orden { get; set; }
        public string OrdenGroupID
        {
            get
            {
                // Formats the order's ID into a localized message; with no linked order the label
                // is an empty string.
                if(this.Orden != null)
                    return Commons.Utils.StringUtils.FormatString(Commons.Properties.Messages.OrdenEntregaParcialSelection_OrdenGroupText, this.Orden.ID);
                else
                    return "";
            }
        }
        public string Proveedor { get; set; }
        /// <summary>
        /// Like OrdenGroupID, rows without an order yield an empty value.
        /// </summary>
        public string Cliente { get { return this.Orden != null ? this.Orden.Cliente : ""; } }
        public long? IDFacturaTerceros { get; set; }

        /// <summary>
        /// Uses Proveedor unless it is blank or whitespace, and otherwise uses Cliente. With
        /// neither a supplier nor an order, the result is "".
        /// </summary>
        public string Origen { get { return Commons.Utils.StringUtils.IsNullOrWhiteSpace(this.Proveedor) ? this.Cliente : this.Proveedor; } }
        public string NroDocProveedor { get; set; }
        public DateTime? FechaDocProveedor { get; set; }
        public DateTime? FechaRecepcion { get; set; }

        public override string ToString()
        {
            // A null FechaRecepcion yields an empty date part, and the order is rendered through
            // its own ToString.
            return string.Format("Orden: {0} | Nro Doc Proveedor: {1} | {2:dd/MM/yyyy}",this.Orden, this.NroDocProveedor, this.FechaRecepcion);
        }
        public List<OrdenEntregaParcialSKUSelectionData> SKUs { get; set; }
        public long IDUsuario { get; set; }
        public string NombreUsuario { get; set; }
        public double CantidadTotalEntregada
        {
            get
            {
                // Null SKUs gives 0; otherwise the delivered quantities are added up, so 2.5 and 3
                // give 5.5.
                if(SKUs == null)
                    return 0;
                return SKUs.Sum(x => x.CantEntregada);
            }
        }

        public string Comentarios { get; set; }        
    }
}
