/*
 * Represents a size set, TalleriaProducto, as a selection row; TallesAsString lists its sizes
 * sorted by Orden.
 */
using System.Text;
using System.Linq;

namespace MileLio.Entities
{
    public class TalleriaSelectionData : EntitySelectionData<TalleriaProducto>
    {
        public string Nombre { get; set; }
        public TrackableCollection<Talle> Talles { get; set; }

        public string TallesAsString
        {
            get
            {
                var retorno = "";
                var lista = Talles.OrderBy(x => x.Orden).ToList();
                var sb = new StringBuilder();
                foreach (var t in lista)
                    sb.Append(t.ToString() + ", ");
                retorno = sb.ToString();
                // Each size is followed by ", ", so the final two characters are cut off; sizes
                // printing as S, M and L give "S, M, L", and an empty set gives empty text.
                if (retorno.Length > 0)
                    retorno = retorno.Substring(0, retorno.Length - 2);
                return retorno;
            }
        }
    }
}
