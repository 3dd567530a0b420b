/*
 * Wraps one invoice article with per-application markers: a list of strings, a one-way applied
 * flag and a settable selection flag. Two wrappers are equal when neither holds an article, or
 * when their articles share the same InvoiceArticleID. The hash follows that ID when it is
 * non-empty.
 */
using Brilania.PromocionesCommons.Interfaces;
using System.Collections.Generic;

namespace MileLio.CommisionsEngine
{
  internal class ArticleCadaApplication
  {
    public IInvoiceArticle Article { get; set; }

    public List<string> PromoUtilizationMark { get; set; }
    /// <summary>
    /// Starts false and can only be switched to true through MarkPromoApplied; nothing here clears
    /// it.
    /// </summary>
    public bool PromoAppliedMark { get; private set; }
    public bool SelectedForEachSame { get; private set; }

    public ArticleCadaApplication(IInvoiceArticle art)
    {
      Article = art;
      PromoUtilizationMark = new List<string>();
      PromoAppliedMark = false;
    }

    public void MarkPromoApplied()
    {
      PromoAppliedMark = true;
    }

    public void MarkAsSelectedForEachSame(bool selected = true)
    {
      SelectedForEachSame = selected;
    }

    public override bool Equals(object obj)
    {
      ArticleCadaApplication toCompare = obj as ArticleCadaApplication;

      if (toCompare == null)
        return false;
      if (Article == null && toCompare.Article == null)
        return true;
      if (Article != null && toCompare.Article == null)
        return false;
      if (Article == null && toCompare.Article != null)
        return false;

      return object.Equals(Article.InvoiceArticleID, toCompare.Article.InvoiceArticleID);
    }

    public override int GetHashCode()
    {
      if (Article != null && Article.InvoiceArticleID != null && Article.InvoiceArticleID != "")
        return Article.InvoiceArticleID.GetHashCode();
      else
        return base.GetHashCode();
    }
  }
}
