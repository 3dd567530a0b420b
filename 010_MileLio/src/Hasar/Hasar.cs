/*
 * Declares two enumerations of fiscal-printer conditions, one for printer errors and one for
 * fiscal status, each with a zero no-error member.
 */
namespace Hasar
{
    public enum FiscalError {
        SIN_ERROR = 0,
        /// <summary>
        /// Members after SIN_ERROR take implicit consecutive values, so SIN_PAPEL_TICKETS is 1 and
        /// ERROR_CAJON is 8.
        /// </summary>
        SIN_PAPEL_TICKETS,
        ERROR_IMPRESORA,
        IMPRESORA_OFFLINE,
        SIN_PAPEL_DIARIO,
        BUFFER_IMPR_LLENO,
        BUFFER_IMPR_VACIO,
        TAPA_ABIERTA,
        ERROR_CAJON
    }

    public enum StatusFiscal {
        SIN_ERROR = 0,
        ERROR_MEMORIA_FISCAL,
        ERROR_MEMORIA_TRABAJO,
        BATERIA_BAJA,
        COMANDO_DESCONOCIDO,
        DATOS_INVALIDOS,
        COMANDO_NO_VALIDO,
        DESBORDE_DEL_TOTAL,
        MEMORIA_FISCAL_LLENA,
        MEMORIA_FISCAL_POR_LLENARSE,
        ERROR_FECHA,
        DOCUMENTO_ABIERTO,
        DOCUMENTO_FISCAL_ABIERTO
    }
}
