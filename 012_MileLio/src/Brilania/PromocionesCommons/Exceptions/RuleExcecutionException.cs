using System;
using Brilania.PromocionesCommons.Interfaces;

namespace Brilania.PromocionesCommons.Exceptions
{
    /// <summary>
    /// A commission rule failed while it was evaluated against an invoice.
    /// </summary>
    public class RuleExcecutionException : RulesParserMainException
    {
        public IComsRule Rule { get; private set; }
        public IInvoice Invoice { get; private set; }

        public RuleExcecutionException(IComsRule rule, IInvoice invoice, Exception innerException)
            : base(string.Format("Error al ejecutar la regla [{0}]: {1}", rule.TextoRegla, innerException.Message), innerException)
        {
            Rule = rule;
            Invoice = invoice;
        }
    }
}
