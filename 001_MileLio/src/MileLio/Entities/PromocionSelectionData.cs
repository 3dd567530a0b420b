/*
 * Promotion row with its name, description, enabled flag, company ID and promotion/commission
 * type.
 */
namespace MileLio.Entities
{
    public class PromocionSelectionData : EntitySelectionData<Promocion>
    {
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public bool Habilitada { get; set; }
        public long IDEmpresa { get; set; }
        public Commons.Utils.TipoPromocionComision Tipo { get; set; }
    }
}
