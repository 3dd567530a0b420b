/*
 * Carries a document's series, number, form entries and a CFE flag for reprinting; ToString
 * formats series and number through Documento.GetSerieYNumero.
 */
using System.Collections.Generic;
using MileLio.Entities;

namespace MileLio.Common.BL.ParamObjects
{
    public class DocReimprimir
    {
        public string Serie { get; set; }
        public long Numero { get; set; }
        public IEnumerable<SerieNumero> Forms { get; set; }
        public override string ToString()
        {
            return Documento.GetSerieYNumero(Serie, Numero);
        }

        public bool EsCFE { get; set; }
    }
}
