namespace Brilania.PromocionesCommons
{
    /// <summary>
    /// A function of the rules language as the rule editor offers it: the call to write, with its
    /// parameters between &lt;&gt;, and a tip.
    /// </summary>
    public class ReglaFuncion
    {
        public string Codigo { get; set; }
        public string Tip { get; set; }

        public ReglaFuncion(string codigo, string tip)
        {
            Codigo = codigo;
            Tip = tip;
        }
    }
}
