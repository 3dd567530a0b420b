// Stand-in for the Hasar 2G fiscal printer library (hfl.argentina): the error the printer raises
// when it rejects a command.
using System;

namespace hfl.argentina
{
    public class HasarException : Exception
    {
        public HasarException(string mensaje) : base(mensaje) { }
    }
}
