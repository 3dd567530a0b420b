namespace MileLio.Entities
{
    /// <summary>
    /// Row of the table-valued function VW_Ventas_Articulos_Historico(desde, hasta) (sales by article, history); the callers
    /// name the function through this type and read its rows by column name.
    /// </summary>
    public class VW_Ventas_Articulos_Historico
    {
    }
}
