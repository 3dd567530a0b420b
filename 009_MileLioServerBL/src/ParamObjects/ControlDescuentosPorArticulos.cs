/*
 * Holds one article line of a document for a discount report, mostly as settable fields, plus
 * derived values. The combined discount rate, the discount amount and the signed totals are all
 * computed on read from the stored quantity, price, tax rate and line total. For returns, the
 * quantity and the two signed money totals are negated.
 */
using MileLio.Entities;
using System;

namespace MileLio.Server.BL.ParamObjects
{
    public class ControlDescuentosPorArticulos
    {
        /// <summary>
        /// Used only by the two signed money totals, which are rounded to 2 decimals.
        /// </summary>
        private const int CIFRAS_REDONDEO = 2; //20150115 - para que salgan las mismas cifras que el listado en pantalla
        public long IDDocumento { get; set; }
        public long IDSKUEmpresa { get; set; }
        public string Cliente { get; set; }
        public string CategoriaCliente { get; set; }
        public SKUEmpresaSelectionData SKUEmpresa { get; set; }

        public string Sucursal { get; set; }
        public DateTime FechaDocumento { get; set; }
        public string Serie { get; set; }
        public long Numero { get; set; }
        public string SerieYNumero { get { return Documento.GetSerieYNumero(this.Serie, this.Numero); } }
        public double DtoUsuario { get; set; }
        public double DtoPromociones { get; set; }
        /// <summary>
        /// Both rates go through decimal for the combination and come back as double.
        /// </summary>
        public double DtoTotal { get { return (double)Factura.MultipicarDescuentos((decimal)this.DtoUsuario, (decimal)this.DtoPromociones); } }
        public string Comentarios { get; set; }
        public decimal TotalLineaIVAInc { get; set; }
        /// <summary>
        /// Discount amount is the gross line with tax minus the stored line total, using the
        /// unsigned quantity so it stays positive for returns. Example: 2 units at 100 with 21 tax
        /// gives 2 * 100 * 1.21 = 242, and 242 - 200 = 42.
        /// </summary>
        public decimal TotalDescuentosMonto { get { return (decimal)this._CantArticulosSinSigno * this.PrecioUnitario * (1.00M + this.ImpuestoTasa / 100) - TotalLineaIVAInc; } }

        public bool DocEsDevolucion { get; set; }
        public double _CantArticulosSinSigno { get; set; }
        /// <summary>
        /// Negated when DocEsDevolucion is set, so returns carry negative quantities.
        /// </summary>
        public double CantArticulos { get { return this._CantArticulosSinSigno * (this.DocEsDevolucion ? -1.00 : 1.00); } }
        public decimal PrecioUnitario { get; set; }
        public decimal ImporteLinea { get { return (decimal)this.CantArticulos * PrecioUnitario; } }
        /// <summary>
        /// The sign is applied first and rounding second. Example: a return with 121.456 gives
        /// -121.46.
        /// </summary>
        public decimal TotalLineaIVAIncConSigno { get { return Math.Round(this.TotalLineaIVAInc * (DocEsDevolucion ? -1.00m : 1.00m), CIFRAS_REDONDEO); } }
        public decimal TotalDescuentosMontoConSigno { get { return Math.Round(this.TotalDescuentosMonto * (DocEsDevolucion ? -1.00m : 1.00m), CIFRAS_REDONDEO); } }

        public string Promocion { get; set; }

        public decimal ImpuestoTasa { get; set; }
        public long IDTipoDocumento { get; set; }
        public string TipoDocumento { get; set; }
        public string Proveedor { get; set; }

        public string CajeroNombreUsuario { get; set; }

        public string VendedorNombreUsuario { get; set; }
    }
}
