/*
 * Order summary row linking its partial deliveries and lines. From those collections it derives
 * received and invoiced counts, total delivered quantity, pending quantity, total amount and a
 * display label. Every derived property enumerates EntregasParciales or Lineas, so those
 * collections must be assigned before the properties are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    public class OrdenSelectionData : EntitySelectionData<Orden>
    {
        public string Proveedor { get; set; }
        public string Cliente { get; set; }
        public string Origen { get { return Commons.Utils.StringUtils.IsNullOrWhiteSpace(this.Proveedor) ? this.Cliente : this.Proveedor; } }
        public string Sucursal { get; set; }
        public string NroOrdenProveedor { get; set; }
        public DateTime? FechaEntregaComlpetoEstimado { get; set; }
        public Commons.Utils.TipoOrden TipoOrden { get; set; }
        public bool Finalizado { get; set; }
        public DateTime FechaCreacion { get; set; }
        public int Recepcionado {
            get
            {
                // Counts one per partial delivery, whatever its quantity.
                return EntregasParciales.Count();
            }
        }

        public int Facturado
        {
            get
            {                
                // Counts only the partial deliveries already linked to a third-party invoice.
                return EntregasParciales.Where(x=>x.IDFacturaTerceros.HasValue).Count();
            }
        }

        public IEnumerable<OrdenEntregaParcialSelectionData> EntregasParciales { get; set; }
        public IEnumerable<OrdenLineaSelectionData> Lineas { get; set; }

        public override string ToString()
        {
            // Builds "ID - order-type label | origin | Nro.<supplier order no> | creation date".
            // The type label comes from the same converter the UI uses.
            return ID.ToString() + " - " + new Commons.Utils.TipoOrdenLabelConverter().Convert(TipoOrden, null, null, null) + " | " + Origen + " | Nro."+this.NroOrdenProveedor+" | "+FechaCreacion.ToString("dd/MM/yyyy");
        }

        public double CantidadTotalEnviada { get; set; }
        
        public double Entregado {
            get
            {
                // Sums CantEntregada over every SKU of every partial delivery.
                return EntregasParciales.SumIfAny(x => x.SKUs.SumIfAny(y => y.CantEntregada));
            }
        }

        public double Pendiente {
            get
            {
                // Sent minus delivered, floored at zero. 100 sent and 40 delivered gives 60; 120
                // delivered gives 0.
                return Math.Max(this.CantidadTotalEnviada - this.Entregado,0);
            }
        }

        public bool HayEntregasParciales
        {
            get
            {
                // True once at least one partial delivery exists.
                return EntregasParciales.Any();
            }
        }

        public decimal ImporteTotal
        {
            get
            {
                // Each line's quantity is cast to decimal before multiplying by its unit price, so
                // 3 units at 12.50 add 37.50.
                return Lineas.SumIfAny(x => (decimal)x.Cantidad * x.PrecioUnitario);
            }
        }

        public string Comentarios { get; set; }
    }
}
