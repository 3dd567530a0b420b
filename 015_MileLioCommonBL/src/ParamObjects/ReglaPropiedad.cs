/*
 * Tree node of rules, each with a code, a tip text, an enabled flag and child nodes in Hijos.
 */
using System.Collections.Generic;
using MileLio.Entities;

namespace MileLio.Common.BL.ParamObjects
{
    public class ReglaPropiedad
    {
        public string Codigo { get; set; }
        public string Tip { get; set; }
        public bool IsEnabled { get; set; }
        public List<ReglaPropiedad> Hijos { get; set; }

        public ReglaPropiedad(string codigo, string tip, bool isEnabled)
        {
            Codigo = codigo;
            Tip = tip;
            IsEnabled = isEnabled;
            // Children start as an empty list, so callers can add to Hijos at once.
            Hijos = new List<ReglaPropiedad>();
        }
    }
}
