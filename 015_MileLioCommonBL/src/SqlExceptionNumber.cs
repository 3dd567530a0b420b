using System.Transactions;
using System.Data.SqlClient;

public enum SqlExceptionNumber
{
    /// <summary>
    /// Values match SQL Server error numbers, so they can be compared with SqlException.Number.
    /// </summary>
    None = 0,
    /// <summary>
    /// Para SQL Inserción viola restricción FOREIGN KEY
    /// Para SQL Borrado viola restricción REFERENCE
    /// </summary>
    Error_Integridad=547,
    /// <summary>
    /// Insertar clave con duplicados
    /// </summary>
    PrimaryKeyDuplicateInsert=2627,

    /// <summary>
    /// Raised when a string or binary value is longer than its column.
    /// </summary>
    STRING_BINARY_TOO_LONG = 8152
}
