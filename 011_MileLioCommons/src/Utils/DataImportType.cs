namespace MileLio.Commons.Utils
{
    public enum DataImportType
    {
        // El orden debe ser inalterable
        INVENTARIO,
        /// <summary>
        /// Values follow declaration order, so new types must be added after LIMITES_EMPLEADOS.
        /// </summary>
        REMITO_LINEAS,
        PEDIDO,

        REMITO_COMPLETO,
        IMPORT_PRODUCTOS,
        PRECIOS_PRODUCTOS,
        PLAN_DIARIO,
        CHEQUES,
        FACTURA_LINEAS,
        VALES_CLIENTES,
        ORDEN_COMPLETA,
        EMPLEADO,

        PROPIEDADES_PRODUCTO,
        PRECIOS_SKU,
        CATEGORIAS_WEB_PRODUCTO,
        CATEGORIAS_WEB_SKU,
        LIMITES_EMPLEADOS
    }
}
