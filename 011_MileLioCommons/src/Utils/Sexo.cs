/*
 * MASCULINO is 0, FEMENINO 1 and NOSELECCIONADO 2, so default(Sexo) is MASCULINO rather than the
 * unselected value.
 */
namespace MileLio.Commons.Utils
{
    public enum Sexo
    {
        MASCULINO,
        FEMENINO,
        NOSELECCIONADO,
        Masculino = MASCULINO,
    }
}
