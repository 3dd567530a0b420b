using System;

namespace Brilania.PromocionesCommons.Attributes
{
    /// <summary>
    /// Marks a class, property, parameter or return value for the rule editor.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public class RulePropertyAttribute : Attribute
    {
        public bool Ignore { get; set; }
        public string Description { get; set; }
    }
}
