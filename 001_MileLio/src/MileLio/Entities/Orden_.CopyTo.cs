/*
 * Copies one order's scalar values, SKU lines and partial deliveries onto another order, matching
 * lines by ID. It returns an OrdenCloneReturn listing which lines were created and which were
 * removed with delete.
 */
using MileLio.Commons.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MileLio.Entities
{
	public partial class Orden
	{
        /// <summary>
        /// Scalar fields go through the destination's setters, so a tracked destino records them as
        /// changes. IDOrden is copied too, which throws if destino is tracked, is not Added and
        /// holds a different ID.
        /// </summary>
        public OrdenCloneReturn CopyTo(Orden destino)
        {
            if (destino == null)
                throw new ArgumentNullException("destino");
                    
            OrdenCloneReturn ret = new OrdenCloneReturn();

            destino.Dato1 = this.Dato1;
			destino.Dato2 = this.Dato2;
			destino.Dato3 = this.Dato3;
			destino.Dato4 = this.Dato4;
			destino.Dato5 = this.Dato5;
			destino.Dato6 = this.Dato6;
			destino.Entregacompletaest = this.Entregacompletaest;
			destino.Fecha = this.Fecha;
			destino.FechaCreacion = this.FechaCreacion;
			destino.FechaModificacion = this.FechaModificacion;
			destino.Finalizada = this.Finalizada;
			destino.IDOrden = this.IDOrden;
			destino.IDProveedor = this.IDProveedor;
			destino.IDCliente = this.IDCliente;
			destino.IDSucursalRecepcion = this.IDSucursalRecepcion;
			destino.NroOrdenProveedor = this.NroOrdenProveedor;
			destino.RowVersion = this.RowVersion;
			destino.TipoOrden = this.TipoOrden;
			destino.UsrCreacion = this.UsrCreacion;
			destino.UsrModificacion = this.UsrModificacion;
			destino.Comentarios = this.Comentarios;

            //SKUs
            foreach (OrdenSKU linea in this.SKUs)
            {
                OrdenSKU nueva = null;

                // A new source line always gets a fresh destination line and is reported in
                // SKUsNuevos. An existing line is matched by ID, then by IDSKUEmpresa, and only if
                // both fail is a fresh line added, which is not reported.
                if (linea.IsNewEntity())
                {
                    //Nueva...
                    nueva = new OrdenSKU();
                    destino.SKUs.Add(nueva);
                    ret.SKUsNuevos.Add(nueva);
                }
                else
                {
                    //Busco la que corresponda en el destino...
                    nueva = destino.SKUs.SingleOrDefault(x => x.ID == linea.ID);

                    if (nueva == null)
                        //Si no la encuentro busco por IDSKUEmpresa...
                        nueva = destino.SKUs.FirstOrDefault(x => x.IDSKUEmpresa == linea.IDSKUEmpresa);
                    
                    if (nueva == null)
                    {
                        //No existe en la foto es nueva...
                        nueva = new OrdenSKU();
                        destino.SKUs.Add(nueva);
                    }
                }

                //OrdenSKU copiada
                linea.CopyTo(nueva);
            }

            //Los que estaban en destino y no estan en origen hay que borrarlos...
            ret.SKUsBorrados = destino.SKUs
                                .Where(x => x.ID != 0 && !SKUs.Select(y => y.ID).Contains(x.ID))
                                .ToList();

            // Destination lines whose nonzero ID matches no source line were listed above and are
            // now removed with RemoveWithDelete; lines with ID 0 are never listed.
            ret.SKUsBorrados.ForEach(x => destino.SKUs.RemoveWithDelete(x));

            foreach (var entrega in this.EntregasParciales)
            {
                OrdenEntregaParcial parcial = null;

                // Partial deliveries are matched the same way, but by ID only, with no second key.
                if (entrega.IsNewEntity())
                {
                    //Nueva...
                    parcial = new OrdenEntregaParcial();
                    destino.EntregasParciales.Add(parcial);
                    ret.EntregasNuevas.Add(parcial);
                }
                else
                {
                    //No es nueva, busco en destino...
                    parcial = destino.EntregasParciales.SingleOrDefault(x => x.ID == entrega.ID);

                    if (parcial == null)
                    {
                        //No la encuentro en destino la creo...
                        parcial = new OrdenEntregaParcial();
                        destino.EntregasParciales.Add(parcial);
                    }
                }

                //Copio valores en la entrega parcial
                var skusEntregaNuevos_skusEntregaBorrados = entrega.CopyTo(parcial);

                // Each delivery's CopyTo returns a pair: Item1 holds its new SKU lines and Item2
                // holds the ones it removed.
                ret.EntregaSKUsNuevos.AddRange(skusEntregaNuevos_skusEntregaBorrados.Item1);
                ret.EntregaSKUsBorrados.AddRange(skusEntregaNuevos_skusEntregaBorrados.Item2);
            }

            // Deliveries with a nonzero ID that no source delivery carries are removed. Their SKU
            // lines are first added to EntregaSKUsBorrados, since they are deleted along with the
            // delivery.
            ret.EntregasBorradas = destino.EntregasParciales
                                    .Where(x => x.ID != 0 && !EntregasParciales.Select(y => y.ID).Contains(x.ID))
                                    .ToList();

            //Las entregas borradas tambien borran sus SKUs...
            foreach (var entrega in ret.EntregasBorradas)
                ret.EntregaSKUsBorrados.AddRange(entrega.SKUs);

            ret.EntregasBorradas.ForEach(x => destino.EntregasParciales.RemoveWithDelete(x));

            return ret;
        }
	}
}
