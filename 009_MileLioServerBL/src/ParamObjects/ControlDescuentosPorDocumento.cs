/*
 * Holds one document's totals for a discount report, with derived signed values that are negated
 * when EsDevolucion is set. Article-line discounts come from the gross and discounted product
 * amounts. The remaining document-level discount is what is left of the combined discount total
 * after those. Card-payment promotion details are read from MediosPagoPromocion, which is joined
 * or summed on each read.
 */
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Common.BL.ParamObjects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MileLio.Server.BL.ParamObjects
{
    public class ControlDescuentosPorDocumento
    {
        private const int CIFRAS_REDONDEO = 2; //20150115 - para que salgan las mismas cifras que el listado en pantalla
        public long IDDocumento { get; set; }
        public string Sucursal { get; set; }
        public DateTime FechaDocumento { get; set; }
        public string Serie { get; set; }
        public long Numero { get; set; }
        public string SerieYNumero { get { return Documento.GetSerieYNumero(this.Serie, this.Numero); } }
        public string ListaPrecios { get; set; }
        public double DtoUsuario { get; set; }
        public double DtoPromociones { get; set; }
        public decimal MontoDtoTarjetas { get; set; }

        public decimal TotalFinalIVAInc { get; set; }
        public decimal TotalImpuestos { get; set; }
        public decimal TotalDescuentosDocumentoYArticulos { get; set; }
        public decimal? TotalDescuentosArticulosConSigno
        {
            get
            {
                // Null when either product amount is null, since lifted arithmetic propagates
                // null. Example: 1000 gross and 850 discounted gives 150, or -150 for a return.
                decimal? x = ((decimal?)this.ImporteProductosSinDto - this.ImporteProductosConDtosLineas);
                decimal y = (EsDevolucion ? -1 : 1);
                return x * y;
            }
        }
        public decimal? TotalDescuentosMontoConSigno
        {
            get
            {
                decimal totalDescuentosDocumentoYArticulosConSigno = this.TotalDescuentosDocumentoYArticulosConSigno;
                decimal? totalDescuentosArticulosConSigno = this.TotalDescuentosArticulosConSigno;
                // Document-level discount is the rounded signed combined total minus the signed
                // article discounts. Example: 200 - 150 = 50. It is null whenever the article
                // figure is null.
                return(null == totalDescuentosArticulosConSigno ? (decimal?)null : (totalDescuentosDocumentoYArticulosConSigno - totalDescuentosArticulosConSigno.GetValueOrDefault()));
            }
        }

        /// <summary>
        /// Rounded to 2 decimals after applying the sign, like the next two properties.
        /// </summary>
        public decimal TotalFinalIVAIncConSigno { get { return Math.Round(this.TotalFinalIVAInc * (EsDevolucion ? -1.00m : 1.00m), CIFRAS_REDONDEO); ; } }
        public decimal TotalImpuestosConSigno { get { return Math.Round(this.TotalImpuestos * (EsDevolucion ? -1.00m : 1.00m), CIFRAS_REDONDEO); ; } }
        public decimal TotalDescuentosDocumentoYArticulosConSigno { get { return Math.Round(this.TotalDescuentosDocumentoYArticulos * (EsDevolucion ? -1.00m : 1.00m), CIFRAS_REDONDEO); } }
        /// <summary>
        /// Unlike the nullable signed amounts below, a missing count gives 0 rather than null.
        /// </summary>
        public double TotalArticulosConSigno { get { return this.TotalArticulos.HasValue ? this.TotalArticulos.Value * (EsDevolucion ? -1.00 : 1.00) : 0.00; } }
        public double? ImporteProductosSinDtoConSigno { get { return null == this.ImporteProductosSinDto ? (double?)null : this.ImporteProductosSinDto.Value * (EsDevolucion ? -1.00 : 1.00); } }
        public decimal? ImporteProductosConDtosLineasConSigno { get { return null == this.ImporteProductosConDtosLineas ? (decimal?)null : this.ImporteProductosConDtosLineas.Value * (EsDevolucion ? -1.00m : 1.00m); } }

        /// <summary>
        /// Card discount as a percentage of the amount before it was taken off, which is the final
        /// total minus the surcharge plus the card amount. Example: total 900, surcharge 0 and card
        /// 100 give 100 / 1000 * 100 = 10.
        /// </summary>
        public double DtoTarjetas
        {
            get
            {
                decimal VAL = 0;
                // A zero or negative base yields 0 instead of dividing by it.
                if (TotalFinalIVAInc - this.Recargo + this.MontoDtoTarjetas > 0)
                    VAL = Math.Round((this.MontoDtoTarjetas / (TotalFinalIVAInc - this.Recargo + this.MontoDtoTarjetas) * 100), 8);
                return (double)VAL;
            }
        }

        /// <summary>
        /// Settable here, unlike the computed combined rate of the per-article class.
        /// </summary>
        public double DtoTotal { get; set; }
        public string Cliente { get; set; }
        public string CategoriaCliente { get; set; }
        public string Comentarios { get; set; }
        public string UsuarioAudiatado { get; set; }
        public long? IDUsuarioAuditado { get; set; }
        public bool EsDevolucion { get; set; }
        public string PromocionesReglas { get; set; }
        public decimal Recargo { get; set; }
        /// <summary>
        /// Not rounded, unlike the other signed money totals.
        /// </summary>
        public decimal RecargoConSigno { get { return this.Recargo * (EsDevolucion ? -1.00m : 1.00m); } }

        public IEnumerable<ConsultaMediosPagoData> MediosPagoPromocion { get; set; }
        public string PromocionesFinancieras
        {
            get
            {
                // Null without payment data; otherwise each entry's value is passed to Flatten
                // with a comma separator.
                return null == MediosPagoPromocion ? null : MediosPagoPromocion.Select(x => x.PromocionFinanciera).Flatten(",");
            }
        }
        public string Bancos
        {
            get
            {
                return null == MediosPagoPromocion ? null : MediosPagoPromocion.Select(x => x.Banco).Flatten(",");
            }
        }
        public decimal? MontoAbsorcionPromoEmpresa
        {
            get
            {
                // An empty sequence sums to 0 rather than null.
                return null == MediosPagoPromocion ? (decimal?)null : MediosPagoPromocion.Sum(x => x.MontoAbsorcionPromoEmpresa);
            }
        }
        public decimal? MontoAbsorcionPromoBanco
        {
            get
            {
                return null == MediosPagoPromocion ? (decimal?)null : MediosPagoPromocion.Sum(x => x.MontoAbsorcionPromoBanco);
            }
        }

        public double? TotalArticulos { get; set; }
        public decimal? ImporteProductosConDtosLineas { get; set; }
        public double? ImporteProductosSinDto { get; set; }
        public decimal Redondeo { get; set; }

        public string CajeroNombreUsuario { get; set; }

        public string VendedorNombreUsuario { get; set; }
    }
}
