/*
 * Selection row for an accounting account: code, name, description and the owning company's ID.
 */
namespace MileLio.Entities
{
    public class CuentaContableSelectionData : EntitySelectionData<CuentaContable>
    {
        public string Codigo { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }

        public long IDEmpresa { get; set; }
    }
}
