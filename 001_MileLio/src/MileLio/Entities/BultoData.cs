/*
 * Holds the label data for one package of a shipment document: its position out of the total, a
 * barcode text made from the document ID and package number, and the document's type, series and
 * number.
 */
namespace MileLio.Entities
{
    public class BultoData
    {
        public long Total { get; set; }
        public long NumeroBulto { get; set; }

        public string BultoString
        {
            get { return string.Format("BULTO {0} de {1}", NumeroBulto, Total); }
        }

        public string CodigoBarra
        {
            // Example: IdRemito 57 with NumeroBulto 2 gives "57-2".
            get { return string.Format("{0}-{1}", IdRemito, NumeroBulto); }
        }

        public string Origen { get; set; }
        public string Destino { get; set; }
        public string Serie { get; set; }
        public long Numero { get; set; }
        public long IdRemito { get; set; }
        public string TipoDocumento { get; set; }
        public string RemitoString
        {
            get
            {
                return string.Format("{0} SALIDA {1}-{2}", TipoDocumento.ToUpper(), Serie, Numero); 
            }
        }
    }
}
