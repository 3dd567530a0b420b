/*
 * One permission row: a user allowed a function on an entity, with IDUnidadGestion null when not
 * given.
 */
using MileLio.Commons.Utils;

namespace MileLio.Common.BL.Model
{
    public class PermisoFuncionUsuario
    {
        public long IDUsuario { get; set; }
        public long? IDUnidadGestion { get; set; }
        public long IDEntidad { get; set; }
        public Entidad Entidad { get; set; }
        public long IDFuncion { get; set; }
        public string NombreFuncion { get; set; }
    }
}
