/*
 * Editable name/value property attached to a company product identified by ID and code.
 */
namespace MileLio.Entities
{
    public class PropiedadProductoEdit : EntitySelectionData<PropiedadProducto>
    {
        public long ID_ProductoEmpresa { get; set; }
        public string CodigoProducto { get; set; }
        public string Nombre_Propiedad { get; set; }
        public string Valor_Propiedad { get; set; }

        public override string ToString()
        {
            // Renders the product ID with the property name and value.
            return string.Format("ID Prod_Emp: {0}  |  {1} - {2}", ID_ProductoEmpresa, Nombre_Propiedad, Valor_Propiedad);
        }
    }
}
