/*
 * Holds one imported product row: descriptive fields, six list prices, cost, classification codes
 * and SKU-level flags. A nested SKU selection object is created up front.
 */
namespace MileLio.Entities
{
    /// <summary>
    /// Clase que representa en si al Producto de Importación.
    /// Puede que al mismo tiempo se use como SelectionData.
    /// </summary>
    public class ImportProductoSelectionData : EntitySelectionData<SKUEmpresa>
    {
        public ImportProductoSelectionData()
        {
            // Created here so callers can set nested SKU fields straight away without a null
            // check.
            this.SkuEmpresa = new SKUEmpresaSelectionData();
            // Starts as an empty string rather than null.
            this.DescripcionProducto = "";
        }

        //Producto Empresa
        public SKUEmpresaSelectionData SkuEmpresa { get; set; }
        public string DescripcionProducto { get; set; }
        /// <summary>
        /// The nullable flags and amounts can be left unset, which is distinct from false or zero.
        /// </summary>
        public bool? Bloqueado { get; set; }
        public string RazonBloqueo { get; set; }
        public decimal? PrecioLista1 { get; set; }
        public decimal? PrecioLista2 { get; set; }
        public decimal? PrecioLista3 { get; set; }
        public decimal? PrecioLista4 { get; set; }
        public decimal? PrecioLista5 { get; set; }
        public decimal? PrecioLista6 { get; set; }
        public string Temporalidad { get; set; }
        public decimal? Costo { get; set; }
        public long? IDMonedaCosto { get; set; }
        public string CodigoTemporada { get; set; }
        public string CodigoProveedor { get; set; }
        public bool? EsSaldo { get; set; }
        public string CodigoUnidadGestion { get; set; }
        public string CodigoImpuestoIva { get; set; }
        public string DescripcionAbreviada { get; set; }
        public bool? Importado { get; set; }

        //SKUSEmpresa
        public bool? TagOn { get; set; }
        public bool? SaldoANivelProducto { get; set; }
        public bool? CostoANivelPorducto { get; set; }
    }
}
