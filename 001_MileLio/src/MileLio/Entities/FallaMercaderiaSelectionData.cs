/*
 * Selection row pairing a merchandise fault description with its type text.
 */
namespace MileLio.Entities
{
    public class FallaMercaderiaSelectionData : EntitySelectionData<FallaMercaderia>
    {
        public string Falla { get; set; }

        public string Tipo { get; set; }
    }
}
