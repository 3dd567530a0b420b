using System.Runtime.Serialization;

namespace MileLio.Commons.Exceptions
{
    /// <summary>
    /// Serialized by WCF; numbers travel between client and service, so never renumber or reuse
    /// them.
    /// </summary>
    [DataContract()]
    public enum ExceptionType
    {
        /// <summary>
        /// Zero is the default, so an unset type reads as SECURUTY.
        /// </summary>
        [EnumMember]
        SECURUTY = 0,
        [EnumMember]
        VALIDATION = 1,
        [EnumMember]
        ERROR = 2,
        [EnumMember]
        CONCURRENCY = 3,
        [EnumMember]
        ENTITY_NOT_FOUND = 4,
        [EnumMember]
        FACTURA_ROLLBACK = 5,
        [EnumMember]
        DATA_BASE_ERROR = 6,
        [EnumMember]
        SISTEMA_EXTERNO_ERROR = 7,
        [EnumMember]
        INVALID_LICENCE = 8,
        [EnumMember]
        CFE_ERROR = 9,
        [EnumMember]
        MAIN_SERVERVER_DB_ERROR = 10,
        [EnumMember]
        FACTURAS_SINCRO_ERROR = 11,
        [EnumMember]
        PRINTER_ERROR = 12
    }
}
