namespace Brilania.PromocionesCommons.Interfaces
{
    /// <summary>
    /// Commission rule: a condition only.
    /// </summary>
    public interface IComsRule
    {
        string TextoRegla { get; }
    }
}
