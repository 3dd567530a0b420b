/*
 * Get-only contract for a voucher document: reference, document type and numbers, and an expiry
 * date that can be null. It also carries client, branch and company text, amounts with and without
 * tax plus the tax total, a reprint flag and the currency symbol.
 */
using MileLio.Commons.Utils;
using System;

namespace MileLio.Commons.Interfaces
{
    public interface IVale
    {
        long Referencia { get; }

        string TipoDocumentoNombre { get; }

        DateTime? Vencimiento { get; }

        string ClienteString { get; }

        string Comentarios { get; }

        string SucursalNombre { get; }

        string EmpresaNombre { get; }

        DateTime FechaDocumento { get; }

        string SerieYNroInterno { get; }

        string SerieYNroPreimpreso { get; }

        decimal MontoIVAInc { get; }

        decimal MontoSinIVA { get; }

        decimal TotalImpuestos { get; }

        bool EsReimpresion { get; }

        string MonedaSimbolo { get; }
    }
}
