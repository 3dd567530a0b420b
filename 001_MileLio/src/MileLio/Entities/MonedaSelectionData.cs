/*
 * Selection row for a currency with its code, name and symbol.
 */
namespace MileLio.Entities
{
    public class MonedaSelectionData : EntitySelectionData<Moneda>
    {
        public string Codigo { get; set; }

        public string Nombre { get; set; }

        public string Simbolo { get; set; }
    }
}
