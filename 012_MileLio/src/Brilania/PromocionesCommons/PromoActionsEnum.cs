namespace Brilania.PromocionesCommons
{
    /// <summary>
    /// What a promotion action does to the invoice. The second names are the same actions as the
    /// business layer calls them.
    /// </summary>
    public enum PromoActionsEnum
    {
        /// <summary>Descuento % a la factura.</summary>
        Discount,
        /// <summary>Descuento % a una línea.</summary>
        ProductDiscount,
        /// <summary>Precio final de una línea.</summary>
        Promo3xPrice,
        DiscountInvoice = Discount,
        DiscountArticle = ProductDiscount,
        SetPrecioFinalArticulo = Promo3xPrice
    }
}
