/*
 * Selection row listing a user as a seller, with name, employee type and number.
 */
namespace MileLio.Entities
{
    public class VendedorSelectionData : EntitySelectionData<Usuario>
    {
        public string NombreUsuario { get; set; }

        public string Nombre { get; set; }

        public string Apellido { get; set; }

        public string TipoEmpleado { get; set; }

        public long NumeroEmpleado { get; set; }
    }
}
