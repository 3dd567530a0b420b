/*
 * Declares the line members that a line view reads and edits: product, SKU and image, quantity,
 * the discounts and pending authorizations, and prices with and without tax. FacturaLineaGroup
 * implements it, so one or several invoice lines can sit behind a single view row.
 */
using MileLio.Commons.Interfaces;
using System.Collections.Generic;

namespace MileLio.Entities.PresentationModelDefinitions {
    public interface IFacturaLineaUI {
        Imagen ImagenPrincipal { get; }
        Producto Producto { get; }
        SKUEmpresa SKUEmpresa { get; }
        double Cantidad { get; set; }
        double DescuentoPromoReglas { get; set; }
        decimal Descuento { get; set; }
        decimal DescuentoAutorizado { get; set; }
        List<Autorizacion> AutorizacionesPendientes { get; }
        decimal PrecioUnitarioImpuestoInc { get; set; }
        decimal PrecioUnitario { get; set; }
        bool CambiarPrecio { get; }
        bool PrecioManual { get; set; }
        string TextoLinea { get; }
        decimal PrecioUnitarioListaImpuestoInc { get; }
        decimal PrecioOriginalTemp { get; set; }
	}
}
