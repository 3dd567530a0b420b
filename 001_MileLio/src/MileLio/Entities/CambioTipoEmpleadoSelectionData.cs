/*
 * Selection row for a recalculation that changes employee type from one named type to another,
 * with a day count and either one branch or all branches.
 */
namespace MileLio.Entities
{
    public class CambioTipoEmpleadoSelectionData : EntitySelectionData<RecalculoComision>
    {
        public string NombreTipoEmpleadoDesde { get; set; }
        public string NombreTipoEmpleadoHasta { get; set; }
        public int DiasCambio { get; set; }
        public long? IdSucursal { get; set; }
        public string NombreSucursal { get; set; }
        public bool TodasLasSucursales { get; set; }
    }
}
