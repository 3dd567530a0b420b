using MileLio.Commons.Exceptions;
using System.Diagnostics;

namespace MileLio.Commons.Exceptions
{
    public class ErrorDeProgramacionException : System.Exception
    {
        /// <summary>
        /// Breaks into an attached debugger at the throw site so the bug is caught where it
        /// happens.
        /// </summary>
        public ErrorDeProgramacionException(string error)
            : base("ERROR DE PROGRAMACIÓN: " + error)
        {
            //Para que sea más fácil de detectar... estoy en DEBUG Break-Please
            if (Debugger.IsAttached)
                Debugger.Break();
        }
    }
}
