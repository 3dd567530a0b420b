namespace Brilania.PromocionesCommons.Interfaces
{
    /// <summary>
    /// Named value a rule reads as a business variable.
    /// </summary>
    public interface IBusinessVariable
    {
        string Name { get; }
        object Value { get; }
    }
}
