using System.Collections.Generic;

namespace Brilania.PromocionesCommons.Interfaces
{
    /// <summary>
    /// Invoice a rule is evaluated against.
    /// </summary>
    public interface IInvoice
    {
        List<IInvoiceArticle> Articles { get; }
    }
}
