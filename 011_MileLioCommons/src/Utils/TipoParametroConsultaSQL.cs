namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Type of a parameter of a SQL query (ConsultaSQL). The value is stored, so keep the member order.
    /// </summary>
    public enum TipoParametroConsultaSQL
    {
        STRING,
        INT,
        LONG,
        DECIMAL,
        BOOL,
        FECHA_DESDE,
        FECHA_HASTA,
        ENTIDAD,
        FIXED_LOV,
        SQL_LOV,
        FECHA,
        SOLO_FECHA,
        SOLO_HORA,
        SOLO_MES,
        UnidadGestionAnyNivel,
        UnidadGestionHastaNivel,
        Texto = STRING, Integer = INT, LongInt = LONG, Decimal = DECIMAL, BOOLEAN = BOOL, Logico = BOOL,
        AFILIACION = ENTIDAD, EntidadMileLio = ENTIDAD, Fecha = SOLO_FECHA, FechaHora = FECHA,
    }
}
