using System.Collections.Generic;

namespace Brilania.PromocionesCommons.Interfaces
{
    /// <summary>
    /// Object that holds extra values for rules, keyed by the property path they answer.
    /// </summary>
    public interface IRuleBusinessObject
    {
        Dictionary<string, object> Properties { get; }
    }
}
