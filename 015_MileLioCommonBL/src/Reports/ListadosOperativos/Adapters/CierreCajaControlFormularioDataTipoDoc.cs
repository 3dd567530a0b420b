/*
 * Carries, for one document type printed on a preprinted form, its first and last serie and number
 * and its document count, as plain settable properties.
 */
using System;
using System.Collections.Generic;
using MileLio.Entities;

namespace MileLio.Reports.ListadosOperativos.Adapters
{
    /// <summary>
    /// Documents of one type printed on a preprinted form.
    /// </summary>
    public class CierreCajaControlFormularioDataTipoDoc
    {
        public string TipoDocumento { get; set; }
        public int Vias { get; set; }
        public string SerieDesde { get; set; }
        /// <summary>
        /// The numbers are nullable, so either end of the range can be left unset.
        /// </summary>
        public long? NumeroDesde { get; set; }
        public string SerieHasta { get; set; }
        public long? NumeroHasta { get; set; }
        public int TotalDocumentos { get; set; }
    }
}
