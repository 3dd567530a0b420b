/*
 * Per-SKU line of a partial delivery, with delivered and estimated quantities.
 */
namespace MileLio.Entities
{
    public class OrdenEntregaParcialSKUSelectionData : EntitySelectionData<OrdenEntregaParcialSKU>
    {
        public double CantEntregada { get; set; }
        public double CantEstimada { get; set; }
        public long IDSKUEmpresa { get; set; }
    }
}
