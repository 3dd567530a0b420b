/*
 * Read contract for a selectable document, carrying internal and pre-printed series and numbers,
 * type, currency, branch, company and client fields. Getter-only members such as SerieYNroInterno,
 * SerieYNroPreimpreso and CantLineas can't be assigned through this interface.
 */
using System;
using MileLio.Commons.Utils;

namespace MileLio.Commons.Interfaces
{
    public interface IDocumentoSelectionData
    {
        long IDTipoDocumento { get; }
        DateTime FechaDocumento { get; set; }
        string SerieInterna { get; set; }
        long NumeroInterno { get; set; }
        string SerieYNroInterno { get; }
        string SeriePreImpresaFormVia1 { get; set; }
        /// <summary>
        /// Nullable, so a document without a pre-printed number holds null rather than 0.
        /// </summary>
        long? NumeroPreImpresoFormVia1 { get; set; }
        string SerieYNroPreimpreso { get; }
        string TipoDocumentoNombre { get; set; }
        bool TipoDocumentoEsDevolucion { get; set; }
        long IDMoneda { get; set; }
        string Moneda { get; set; }
        string MonedaSimbolo { get; set; }
        string SucursalNombre { get; set; }
        string SucursalDireccion { get; }
        int CantLineas { get; }
        long ID { get; set; }

        ModoTipoDocumento TipoDocumentoModo { get; set; }
        string NroRegImpositivoSucursal { get; set; }
        string EmpresaNombre { get; set; }
        bool TipoDocumentoEsManual { get; set; }
        /// <summary>
        /// Nullable like NumeroPreImpresoFormVia1, so check for null before using the date.
        /// </summary>
        DateTime? FechaImpresion { get; set; }
        string ClienteRUT { get; set; }
        string ClienteTipoDocIdentidad { get; set; }
        string ClienteNroDocumentoAsNumber { get; }
        string ClienteMayCodigo { get; set; }
    }
}
