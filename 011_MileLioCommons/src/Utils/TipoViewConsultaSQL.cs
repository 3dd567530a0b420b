namespace MileLio.Commons.Utils
{
    /// <summary>
    /// How a saved view of a SQL query shows its rows. The value is stored, so keep the member order.
    /// </summary>
    public enum TipoViewConsultaSQL
    {
        GRID,
        PIVOT_GRID,
    }
}
