namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Civil status. The value is stored, so keep the member order.
    /// </summary>
    public enum EstadoCivil : int
    {        
        CASADO,
        SOLTERO,
        // Names the callers use; an alias takes the value of the member it means.
        Soltero = SOLTERO,
    }

    
}
