using MileLio.Commons.Utils;

namespace MileLio.Commons.Interfaces
{
    /// <summary>
    /// Maps an external system's code to the MileLio code for one entity type.
    /// </summary>
    public interface IMapeoCodigosSistema
    {
        string NombreSistemaExterno { get; }

        string CodigoExterno { get; }

        string DescripcionExterna { get; }

        string DatosAdicionales { get; }

        string CodigoMileLio { get; }

        MapeCodigosSistemaTipoEntidad Entidad { get; }

        /// <summary>
        /// Null when the mapping is not tied to a branch.
        /// </summary>
        long? IDSucursal { get; }
    }
}
