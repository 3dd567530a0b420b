/*
 * Selection row for a query view, carrying only its name.
 */
namespace MileLio.Entities
{
    public class ConsultaSQLViewSelectionData : EntitySelectionData<ConsultaSQLView>
    {
        public string Nombre { get; set; }
    }
}
