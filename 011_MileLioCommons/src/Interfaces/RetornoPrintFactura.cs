/*
 * Print results: series and number as text, with RetornoFirmaFactura adding CAE, QR, XML and
 * signing data.
 */
namespace MileLio.Commons.Interfaces
{
    public class RetornoPrintFactura
    {
        public string Serie { get; set; }
        public string Numero { get; set; }
        /// <summary>
        /// Parses Numero on every read: "000123" gives 123, while null throws ArgumentNullException
        /// and non-numeric text throws FormatException.
        /// </summary>
        public long NumeroLong
        {
            get { return System.Int64.Parse(Numero); }
        }
    }

    public class RetornoFirmaFactura : RetornoPrintFactura
    {
        public string CodSeguridad { get; set; }
        public string URL_QR { get; set; }
        public int TipoCFE { get; set; }
        public int Fin_CAE { get; set; }
        public int Inicio_CAE { get; set; }
        public string XML_GENERADO { get; set; }
        public System.DateTime? Hora_Firmado { get; set; }
        public System.DateTime? Vencimiento_CAE { get; set; }
        public long NumeroAutorizacionCAE { get; set; }
        public MileLio.Commons.Utils.EstadoCFE Estado { get; set; }
    }
}
