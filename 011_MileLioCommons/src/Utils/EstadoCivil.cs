/*
 * CASADO is 0 and SOLTERO 1; Soltero is an alias of SOLTERO.
 */
namespace MileLio.Commons.Utils
{
    public enum EstadoCivil : int
    {        
        CASADO,
        SOLTERO,
        Soltero = SOLTERO,
    }

    
}
