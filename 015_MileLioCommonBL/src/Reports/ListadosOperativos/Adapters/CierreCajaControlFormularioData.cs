using System;
using System.Collections.Generic;
using MileLio.Entities;

namespace MileLio.Reports.ListadosOperativos.Adapters
{
    /// <summary>
    /// Preprinted forms used in a cash session, first and last number and the documents printed on them.
    /// </summary>
    public class CierreCajaControlFormularioData
    {
        public string Formulario { get; set; }
        public string FirstSerie { get; set; }
        public long? FirstNumero { get; set; }
        public string LastSerie { get; set; }
        public long? LastNumero { get; set; }
        public List<CierreCajaControlFormularioDataTipoDoc> Documentos { get; } = new List<CierreCajaControlFormularioDataTipoDoc>();
    }
}
