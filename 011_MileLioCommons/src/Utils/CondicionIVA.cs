/*
 * NO_APLICA is 0, NO_INSCRIPTO 1 and INSCRIPTO 2, followed by explicit values 3 to 5. Inscripto is
 * an alias of INSCRIPTO.
 */
namespace MileLio.Commons.Utils
{
    public enum CondicionIVA
    {        
        NO_APLICA,
        NO_INSCRIPTO,
        INSCRIPTO,
        Exento = 3,
        InscSinResp = 4,
        NoGravado = 5,
        Inscripto = INSCRIPTO,
    }
}
