using System;
using System.Collections.Generic;
using MileLio.Commons.Utils;
using System.Linq.Expressions;


namespace MileLio.Entities.Utils
{
    public class MyFacturaDTO_V1
    {
        public long IDFacturaDTO { get; set; }

        public DateTime Fecha { get; set; }

        public long IDVendedor { get; set; }

        public long IDMoneda { get; set; }

        public long IDSucursal { get; set; }

        /// <summary>
        /// Filled only when the country is Paraguay.
        /// </summary>
        public string SerieNumero { get; set; }  // esto pasa SÓLO si el pais es paraguay!!! validar en el metodo no se   

        public List<MyFacturaLineaDTO_V1> FacturaLineas { get; set; }
    }

    public class MyFacturaLineaDTO
    {
        public long IDFacturaLineaDTO { get; set; }

        public long IDSKUEmpresa { get; set; }

        public decimal PrecioUnitario { get; set; }

        public decimal Descuento { get; set; }

        /// <summary>
        /// DescuentoPromoReglas and Cantidad are double, while the amounts are decimal.
        /// </summary>
        public double DescuentoPromoReglas { get; set; }

        public double Cantidad { get; set; }
        //Es cantidad por factoreo ya viene calculadaaaaaaa

        //SUBTOTAL Stotal
        //ES EL TOTAL
        public decimal TotalLinea { get; set; }

        public MyFacturaLineaDTO()
        {

        }

        /// <summary>
        /// Cantidad is taken as an int here, so this constructor cannot pass a fractional quantity.
        /// </summary>
        public MyFacturaLineaDTO(long IDFacturaLineaDTO, long IDSKUEmpresa, decimal PrecioUnitario, decimal Descuento, double DescuentoPromoReglas, int Cantidad, decimal TotalLinea)
        {
            this.IDFacturaLineaDTO = IDFacturaLineaDTO;

            this.IDSKUEmpresa = IDSKUEmpresa;

            this.PrecioUnitario = PrecioUnitario;

            this.Descuento = Descuento;

            this.DescuentoPromoReglas = DescuentoPromoReglas;

            this.Cantidad = Cantidad;

            this.TotalLinea = TotalLinea;
        }
    }

    /// <summary>
    /// Adds amounts that include the invoice-level discount and VAT to the basic line.
    /// </summary>
    public class MyFacturaLineaDTO_V1 : MyFacturaLineaDTO
    {
        public decimal PrecioUnitarioIVAINC { get; set; }
        //SubTotal + IVA
        //ES EL TOTAL
        public decimal TotalLineaConDtoFactura { get; set; }

        //SubTotal
        public decimal TotalLineaConDtoFacturaSINIVA { get; set; }

        //precio al que realmente se vendió el producto
        public decimal PrecioUnitarioPagadoIVAInc { get; set; }
    }
}
