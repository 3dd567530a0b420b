namespace Brilania.PromocionesCommons.Exceptions
{
    /// <summary>
    /// A rule names an object that its context does not hold.
    /// </summary>
    public class ObjectNotFoundException : RulesParserMainException
    {
        public ObjectNotFoundException(string objeto, string contenedor)
            : base(string.Format("No se encontró el objeto [{0}] en {1}", objeto, contenedor))
        {
        }
    }
}
