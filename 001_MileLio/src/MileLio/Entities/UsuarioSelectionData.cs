/*
 * Display row for a system user, showing the login name and the linked employee's name.
 */
namespace MileLio.Entities
{
    public class UsuarioSelectionData : EntitySelectionData<Usuario>
    {
        public string NombreUsuario { get; set; }

        public string Nombre { get; set; }

        public string Apellido { get; set; }

        public long NumeroEmpleado { get; set; }

        public string NombreApellido { get { return Nombre + " " + Apellido; } }

        public override string ToString()
        {
            return NombreApellido;
        }

        /// <summary>
        /// Name and surname are read from entity.Empleado, so the entity must have its employee
        /// loaded. NumeroEmpleado is not set here.
        /// </summary>
        public override EntitySelectionData<Usuario> CreateSelectionDataFromEntity(Usuario entity)
        {
            return new UsuarioSelectionData()
            {
                ID = entity.ID,
                NombreUsuario = entity.NombreUsuario,
                Nombre = entity.Empleado.Nombre,
                Apellido = entity.Empleado.Apellido
            };
        }
    }
}
