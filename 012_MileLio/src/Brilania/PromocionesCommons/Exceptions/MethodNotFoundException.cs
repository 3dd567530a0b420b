namespace Brilania.PromocionesCommons.Exceptions
{
    /// <summary>
    /// A rule reads a property or calls a method the object does not have.
    /// </summary>
    public class MethodNotFoundException : RulesParserMainException
    {
        public MethodNotFoundException(string metodo, object objeto)
            : base(string.Format("[{0}] no existe en {1}", metodo, objeto))
        {
        }
    }
}
