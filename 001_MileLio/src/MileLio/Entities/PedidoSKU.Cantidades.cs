/*
 * Adds derived quantities, line totals and copy and barcode helpers to PedidoSKU, reading the
 * tracked fields and navigation properties declared in the other part of the class.
 * CantidadPendiente is built from CantidadPendienteSinReservada minus CantidadReservada, and the
 * latter is summed on each read from the linked RemitoLinea rows whose remito is still
 * undelivered. CalularTotales writes ImporteLinea and Total_Linea through their tracked setters,
 * so a changed total marks the entity Modified unless it is Added or Deleted. CopyTo and
 * GetCodigoBarrasAdicionales work on their own, without other members calling them.
 */
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MileLio.Entities
{
    public partial class PedidoSKU
    {
        public PedidoSKU()
        {
            CantidadPedida = 0;
            CantidadReservadaDB = 0;
            CantidadAbastecida = 0;
            CantidadNoAbastecer = 0;
        }

        /// <summary>
        /// Devuelve cuanto falta para abastecer. Funciona también en el caso c de la regla 3 que hay que abastecer con otra sucursal.
        /// </summary>
        //NO SE PUEDE PONER EN LA BASE PORQUE HACE FALTA PORQUE PUEDE QUE SE ABASTEZCA CON MAS DE UN REMITO.
        public double CantidadPendiente { get { return Math.Max(CantidadPendienteSinReservada - CantidadReservada, 0); } }

        public double CantidadPendienteSinReservada 
        {
            get 
            {
                // Subtracts from the ordered amount the part flagged not to supply and the part
                // already supplied, and clamps the result at 0. With pedida 10, no abastecer 2 and
                // abastecida 3, this gives 5. CantidadPendiente then subtracts the reserved
                // amount, so 4 reserved leaves 1, and 7 reserved gives 0 rather than -2.
                return Math.Max((CantidadPedida - CantidadNoAbastecer) - CantidadAbastecida, 0);
            }
        }

        public override bool Equals(object o)
        {
            // Equality goes through IsEntityEqual. GetHashCode in the other part of the class uses
            // the positive ID when there is one.
            return this.IsEntityEqual(o);
        }

        
        /// <summary>
        /// Devuelve la cantidad reservada (aquella que todavía no stá commiteada porque el remito no fue entregado) para este producto pedido.
        /// </summary>
        public double CantidadReservada
        {
            get
            {
                double cantidad = 0;

                // Recomputed on every read and never cached. Only lines already loaded into
                // RemitoLineasAbastecidas are counted, and lines whose remito is in any other
                // state add nothing.
                foreach (var item in RemitoLineasAbastecidas)
                {
                    if (item.Remito.EstadoRemito == EstadoRemito.SIN_ENTREGAR)
                        cantidad += item.CantidadEnviar;
                }

                return cantidad;
            }
        }

        public string PedidoSucursalOrigenYDestnio
        {
            get
            {
                // All three references must be set. Otherwise the result is an empty string rather
                // than a partial label.
                if(Pedido != null && Pedido.SucursalOrigen != null && Pedido.SucursalDestino != null)
                    return Pedido.SucursalOrigen.Nombre + " --> " + Pedido.SucursalDestino.Nombre;

                return "";
            }
        }

        /// <summary>
        /// Has no DataMember attribute, so the DataContract serializer used by this class leaves it
        /// out and it arrives as 0 after deserialization.
        /// </summary>
        public int StockActual { get; set; }

        public void CopyTo(PedidoSKU destino)
        {
            if (destino == null) throw new ArgumentNullException(nameof(destino));
            // The IDPedidoProducto setter throws if destino is being tracked and is not in the
            // Added state, so copy only into untracked or newly added entities.
            destino.IDPedidoProducto = this.IDPedidoProducto;
            destino.CantidadAbastecida = this.CantidadAbastecida;
            destino.CantidadNoAbastecer = this.CantidadNoAbastecer;
            destino.CantidadPedida = this.CantidadPedida;
            destino.CantidadReservadaDB = this.CantidadReservadaDB;
            // UsrCreacion, UsrModificacion, RowVersion, StockActual, CodigosBarrasAdicionales, the
            // navigation properties and the ChangeTracker are not copied.
            destino.Dato1 = this.Dato1;
            destino.Dato2 = this.Dato2;
            destino.Dato3 = this.Dato3;
            destino.Dato4 = this.Dato4;
            destino.Dato5 = this.Dato5;
            destino.Dato6 = this.Dato6;
            destino.FechaCreacion = this.FechaCreacion;
            destino.FechaModificacion = this.FechaModificacion;
            destino.EsSaldo = this.EsSaldo;
            // Both IDs come from IDsHelper.ReferenceID using the navigation-property selectors,
            // not from this entity's ID fields. If destino holds a Pedido or SKUEmpresa whose ID
            // differs from the new value, its ID setter nulls that reference.
            destino.IDPedido = IDsHelper.ReferenceID(this, m => m.Pedido);
            destino.IDSKUEmpresa = IDsHelper.ReferenceID(this, m => m.SKUEmpresa);
            destino.Vigente = this.Vigente;
            destino.PrecioUnitario = PrecioUnitario;
            destino.Total_Linea = this.Total_Linea;
            destino.ImporteLinea = this.ImporteLinea;
            destino.Descuento1 = this.Descuento1;
            destino.Descuento2 = this.Descuento2;
        }

        public void CalularTotales()
        {
            // With PrecioUnitario 10, a MultipicarDescuentos result of 0.1 and CantidadPedida 3,
            // ImporteLinea is 10 × 0.9 × 3 = 27, rounded to 4 decimals.
            ImporteLinea = Math.Round(PrecioUnitario * (1 - Factura.MultipicarDescuentos((decimal)Descuento1, (decimal)Descuento2)) * (decimal)CantidadPedida, 4);
            // When there is no Impuesto, Total_Linea keeps its previous value. With Tasa 21, the
            // 27 above becomes 27 × 1.21 = 32.67, rounded to 2 decimals.
            if (this.SKUEmpresa?.ProductoEmpresa?.Impuesto != null)
                Total_Linea = Math.Round(ImporteLinea * (1 + (decimal)this.SKUEmpresa.ProductoEmpresa.Impuesto.Tasa / 100), 2);
        }

        public decimal PrecioIvaInc
        {
            get
            {
                return PrecioUnitario * (1 + (decimal)this.SKUEmpresa.ProductoEmpresa.Impuesto.Tasa / 100);
            }
        }

        public List<CodigoBarraSelectionData> CodigosBarrasAdicionales { get; set; }
        public string GetCodigoBarrasAdicionales(int numero)
        {
            // With no additional codes, the SKU's own internal barcode is returned, whatever
            // numero is.
            if (CodigosBarrasAdicionales == null || CodigosBarrasAdicionales.Count == 0)
                return SKUEmpresa.CodigoInterno.CodigoBarras;
            else if (CodigosBarrasAdicionales.Count < numero)
            {
                // When numero is beyond the list, the last code that differs from the base barcode
                // is returned, or the first code if every entry equals the base. Otherwise numero
                // is taken as 1-based, so numero 1 reads index 0.
                var codigosSinProductoBase = CodigosBarrasAdicionales.Where(x => !x.CodigoBarras.Equals(SKUEmpresa.CodigoInterno.CodigoBarras)).ToList();
                if (codigosSinProductoBase == null || codigosSinProductoBase.Count == 0)
                    return CodigosBarrasAdicionales.First().CodigoBarras;
                else
                    return codigosSinProductoBase[codigosSinProductoBase.Count - 1].CodigoBarras;
            }
            else
                return CodigosBarrasAdicionales[numero - 1].CodigoBarras;
        }
    }
}
