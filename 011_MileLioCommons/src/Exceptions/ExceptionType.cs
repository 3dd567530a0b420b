/*
 * Classifies business exceptions and service faults, and is carried by BusinessException and
 * BusinessFault. Values run from 0 to 78 with no gaps. Many later names are aliases that reuse an
 * existing value instead of adding a new one, so the next unused value is 79.
 */
using System.Runtime.Serialization;

namespace MileLio.Commons.Exceptions
{
    /// <summary>
    /// In a DataContract enum only members marked EnumMember belong to the contract, which here
    /// means values 0 to 12. DataContractSerializer throws when it serializes any other value, such
    /// as a BusinessFault carrying Warning (18).
    /// </summary>
    [DataContract()]
    public enum ExceptionType
    {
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
        PRINTER_ERROR = 12,
        /// <summary>
        /// From this point on, members lack EnumMember, which keeps them out of the serialized
        /// contract described above.
        /// </summary>
        Message = 13,
        InvalidPorcentage = 14,
        ClientMessageException = 15,
        UserFixable = 16,
        Basic = 17,
        Warning = 18,
        ErrorUsuario = 19,
        FichaError = 20,
        _009_ErrorDeAplicacion = 21,
        Info = 22,
        AlreadyExistsException = 23,
        User = 24,
        UserNoShow = 25,
        Configuration = 26,
        WITH_ACTION = 27,
        ADMINISTRATIVA = 28,
        Business = 29,
        Analyzed = 30,
        DATA = 31,
        Exclamation = 32,
        Integrity = 33,
        NonRecoverable = 34,
        FunctionalityNotAvailable = 35,
        MileLioEntities = 36,
        Application = 37,
        InvalidData = 38,
        Normal = 39,
        UserDetailed = 40,
        Common = 41,
        TechnicalError = 42,
        Trivial = 43,
        DGI = 44,
        Alert = 45,
        RuleViolated = 46,
        MensajeUsuario = 47,
        Client = 48,
        Critical = 49,
        FieldError = 50,
        BusinessConfirm = 51,
        Logic = 52,
        Programacion = 53,
        System = 54,
        Assert = 55,
        Web = 56,
        BusinessModel = 57,
        FE_WebService_Error_Rta = 58,
        NotImplemented = 59,
        UserMessage = 60,
        BusinessRule = 61,
        FriendlyException = 62,
        Medio = 63,
        Grave = 64,
        NotSpecified = 65,
        BadRequest = 66,
        DATOS_OBSOLETOS = 67,
        FacturaVencimientoHuerfano = 68,
        ErrorAlCargarFacturaVencimientosLocal = 69,
        ErrorAlCargarFacturaVentimientoServidor = 70,
        DiferenciaImportePendienteFacturas = 71,
        NoData = 72,
        Expected = 73,
        BaseDatosDistinta = 74,
        COMMUNICATION = 75,
        MappingConfig = 76,
        ImmediateValidation = 77,
        ConfigurationValidation = 78,
        /// <summary>
        /// Aliases share the value of their target, so Validation, Data_validation and
        /// DataValidation all equal VALIDATION (1) and compare equal. Enum.ToString on such a value
        /// may return any one of its names, so don't rely on the printed name.
        /// </summary>
        Validation = VALIDATION,
        Advertencia = Warning,
        Error = ERROR,
        BusinessException = Business,
        USER_EXCEPTION = User,
        BusinessError = Business,
        Configuración = Configuration,
        Información = Info,
        Data_validation = VALIDATION,
        LogicException = Logic,
        PermissionException = SECURUTY,
        Information = Info,
        TechnicalException = TechnicalError,
        WarningException = Warning,
        DataValidation = VALIDATION,
        NotFound = ENTITY_NOT_FOUND,
        WARN = Warning,
        Critica = Critical,
        BUSINESS = Business,
        CONFIGURATION = Configuration,
        Data = DATA,
        DataAccess_Exception = DATA_BASE_ERROR,
        DataBaseException = DATA_BASE_ERROR,
    }
}
