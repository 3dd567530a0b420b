/*
 * Resumido is 0, Abierto 1 and ResumidoAbiertoPorMP 2, then explicit values 3 to 5.
 * DiarioDetallado and DiarioResumido alias the first two.
 */
namespace MileLio.Commons.Utils
{
    public enum TipoAsientoGenerar
    {
        Resumido,
        Abierto,
        ResumidoAbiertoPorMP,
        AsientoUnicoPorDia = 3,
        NoLimitarAsientos = 4,
        DocumentosDiarios = 5,
        DiarioDetallado = Abierto,
        DiarioResumido = Resumido,
    }
}
