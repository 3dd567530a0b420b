using System;

namespace Brilania.PromocionesCommons.Exceptions
{
    /// <summary>
    /// Error in the text or the evaluation of a commission or promotion rule; the other rules
    /// exceptions derive from it, so callers catch this one.
    /// </summary>
    public class RulesParserMainException : Exception
    {
        public RulesParserMainException(string message) : base(message)
        {
        }

        public RulesParserMainException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
