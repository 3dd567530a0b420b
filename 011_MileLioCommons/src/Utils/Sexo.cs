namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Sex. The value is stored, so keep the member order.
    /// </summary>
    public enum Sexo
    {
        MASCULINO,
        FEMENINO,
        NOSELECCIONADO,
        // Names the callers use; an alias takes the value of the member it means.
        Masculino = MASCULINO,
    }
}
