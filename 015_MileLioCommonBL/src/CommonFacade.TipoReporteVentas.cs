/*
 * Adds a nested three-member enum to the partial CommonFacade class.
 */
namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {
        #region Enum
        public enum TipoReporteVentas
        {
            /// <summary>
            /// Members take int values 0, 1 and 2 in this order, so reordering changes their
            /// numbers.
            /// </summary>
            HISTORICO_COSTO_PRECIOS_SALDO,
            RESUMEN_MONEDA_COSTO_SALDO,
            UNIDADES_SKU_SUCURSAL,
        }
        #endregion Enum
    }
}
