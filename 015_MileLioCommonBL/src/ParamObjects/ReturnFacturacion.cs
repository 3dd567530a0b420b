using MileLio.Entities;

namespace MileLio.Common.BL.ParamObjects
{
    /// <summary>
    /// Result of invoicing: change amounts, loyalty points, the card used, and any credit note
    /// generated automatically.
    /// </summary>
    public class ReturnFacturacion
    {
        /// <summary>
        /// El importe del vuelto en efectivo convertido a la moneda de la factura.
        /// </summary>
        public decimal VueltoEfectivoEnMonedaFactura { get; set; }

        /// <summary>
        /// El importe del vuelto en vales convertido a la moneda de la factura.
        /// </summary>
        public decimal VueltoValeEnMonedaFactura { get; set; }

        /// <summary>
        /// Puntos de Fidelización generados.
        /// </summary>
        public decimal PuntosGenerados { get; set; }

        /// <summary>
        /// Puntos de Fidelización utilizados en la factura.
        /// </summary>
        public decimal PuntosUsados { get; set; }

        /// <summary>
        /// Tarjeta de fidelización utilizada en la factura.
        /// </summary>
        public string TarjetaFidelizacion { get; set; }

        /// <summary>
        /// Nota de crédito autogenerada por importes negativos.
        /// </summary>
        public Factura NotaDeCreditoAutoGeneradaPorNegativos { get; set; }
    }
}
