namespace Brilania.PromocionesCommons.Exceptions
{
    /// <summary>
    /// A node of the rule gave a value of another kind than the one expected.
    /// </summary>
    public class NodeTypeNotExpectedException : RulesParserMainException
    {
        public NodeTypeNotExpectedException(object valor, string tipoEsperado)
            : base(string.Format("Se esperaba un valor {0} y se obtuvo [{1}]", tipoEsperado, valor))
        {
        }
    }
}
