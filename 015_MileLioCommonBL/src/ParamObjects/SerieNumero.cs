/*
 * Pairs a series and number with form and via numbers and an optional form ID. ToString formats
 * the series and number through Documento.GetSerieYNumero.
 */
using MileLio.Entities;

namespace MileLio.Common.BL.ParamObjects
{
    public class SerieNumero
    {
        public int NumeroFormulario { get; set; }
        public int NumeroVia { get; set; }
        public string Serie { get; set; }
        public long Numero { get; set; }
        public long? IDFormulario { get; set; }

        public override string ToString()
        {
            return Documento.GetSerieYNumero(Serie, Numero);
        }
    }
}
