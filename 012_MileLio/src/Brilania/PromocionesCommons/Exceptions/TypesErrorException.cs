namespace Brilania.PromocionesCommons.Exceptions
{
    /// <summary>
    /// The two operands of a relation or operation have types that do not go together.
    /// </summary>
    public class TypesErrorException : RulesParserMainException
    {
        public TypesErrorException(object izquierdo, object derecho)
            : base(string.Format("Error de tipos entre [{0}] y [{1}]", izquierdo, derecho))
        {
        }

        public TypesErrorException(object izquierdo, object derecho, string operador)
            : base(string.Format("Error de tipos en [{0}] {2} [{1}]", izquierdo, derecho, operador))
        {
        }
    }
}
