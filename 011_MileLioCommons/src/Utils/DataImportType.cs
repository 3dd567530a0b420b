/*
 * Members without explicit values number from INVENTARIO at 0 to LIMITES_EMPLEADOS at 16.
 * Inserting or moving one therefore shifts every later number.
 */
namespace MileLio.Commons.Utils
{
    public enum DataImportType
    {
        // El orden debe ser inalterable
        INVENTARIO,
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
        LIMITES_EMPLEADOS,
        /// <summary>
        /// These five are new values 17 to 21, distinct from PROPIEDADES_PRODUCTO through
        /// LIMITES_EMPLEADOS (12 to 16). The names after them are aliases of earlier members.
        /// </summary>
        PropiedadesProductos = 17,
        FormatoCSVPreciosSKU = 18,
        ProductosCategoriasWeb = 19,
        SKUCategoriasWeb = 20,
        LimitesCreditoEmpleados = 21,
        Inventario = INVENTARIO,
        RemitoLineas = REMITO_LINEAS,
        OrdenPedido = PEDIDO,
        RemitoCompleto = REMITO_COMPLETO,
        OrdenCompleta = ORDEN_COMPLETA,
        FormatoCSVProducto = IMPORT_PRODUCTOS,
        ListaPrecios = PRECIOS_PRODUCTOS,
        PlanDiario = PLAN_DIARIO,
        ImportChequesTxt = CHEQUES,
        FacturaLineas = FACTURA_LINEAS,
        ValesClientes = VALES_CLIENTES,
        Empleados = EMPLEADO,
    }
}
