using System;

namespace Brilania.PromocionesCommons.Attributes
{
    /// <summary>
    /// Marks a method rules may call, with a description of each parameter.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class RuleFunctionAttribute : RulePropertyAttribute
    {
        public string[] ParamsDesc { get; set; }
    }
}
