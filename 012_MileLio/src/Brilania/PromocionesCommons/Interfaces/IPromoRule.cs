namespace Brilania.PromocionesCommons.Interfaces
{
    /// <summary>
    /// Promotion rule: condition, for-each part and action, each as text.
    /// </summary>
    public interface IPromoRule
    {
        string ConditionText { get; }
        string ForEachText { get; }
        string ActionText { get; }
    }
}
