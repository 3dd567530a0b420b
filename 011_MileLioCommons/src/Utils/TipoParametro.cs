namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Value type of a configuration parameter (Parametro). The value is stored, so keep the member
    /// order.
    /// </summary>
    public enum TipoParametro
    {
        Texto,
        Entero,
        Decimal,
        Fecha,
        Booleano,
        LOV,
        Entidad,
    }
}
