/*
 * Carries free-form named parameters; the dictionary stays null until assigned.
 */
using System.Collections.Generic;

namespace MileLio.Commons.Interfaces
{
    public class ApiPagosParams
    {
        public Dictionary<string, object> CustomParams { get; set; }
    }
}
