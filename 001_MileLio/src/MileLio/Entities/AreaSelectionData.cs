/*
 * Selection row for an area, holding its ID through the base class plus a code and a name.
 */
namespace MileLio.Entities
{
    public class AreaSelectionData : EntitySelectionData<Area>
    {
        public string Codigo { get; set; }

        public string Nombre { get; set; }
    }
}
