/*
 * Editable name/value property attached to a SKU identified by ID and barcode, optionally built
 * from a product-level property.
 */
namespace MileLio.Entities
{
    public class PropiedadSKUEdit : EntitySelectionData<PropiedadProducto>
    {
        public PropiedadSKUEdit()
        {
        }

        /// <summary>
        /// The product code becomes the barcode, while ID_SKUEmpresa stays 0 until the caller sets
        /// it.
        /// </summary>
        public PropiedadSKUEdit(PropiedadProductoEdit propiedadProductoEdit)
        {
            this.CodigoBarras = propiedadProductoEdit.CodigoProducto;
            this.Nombre_Propiedad = propiedadProductoEdit.Nombre_Propiedad;
            this.Valor_Propiedad = propiedadProductoEdit.Valor_Propiedad;
        }

        public long ID_SKUEmpresa { get; set; }
        public string CodigoBarras { get; set; }
        public string Nombre_Propiedad { get; set; }
        public string Valor_Propiedad { get; set; }

        public override string ToString()
        {
            // The label text reads "Prod_Emp", but the number shown is ID_SKUEmpresa.
            return string.Format("ID Prod_Emp: {0}  |  {1} - {2}", ID_SKUEmpresa, Nombre_Propiedad, Valor_Propiedad);
        }
    }
}
