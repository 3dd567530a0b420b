/*
 * Carries a supplier's code, names, tax and accounting numbers and an optional company ID as a
 * Proveedor selection row.
 */
namespace MileLio.Entities
{
    public class ProveedorSelectionData : EntitySelectionData<Proveedor>
    {
        public string Codigo { get; set; }
        public string Nombre { get; set; }
        public string NumRegImpositivo { get; set; }
        public string NroContabilidad { get; set; }
        public string RazonSocial { get; set; }

        public long? IDEmpresa { get; set; }
    }

}
