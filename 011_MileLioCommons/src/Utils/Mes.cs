/*
 * Months run from ENERO at 0 to DICIEMBRE at 11, one below DateTime.Month. For example, March has
 * DateTime.Month 3 but MARZO is 2.
 */
namespace MileLio.Commons.Utils
{
    public enum Mes : int
    {        
        ENERO,
        FEBRERO,
        MARZO,
        ABRIL,
        MAYO,
        JUNIO,
        JULIO,
        AGOSTO,
        SETIEMBRE,
        OCTUBRE,
        NOVIEMBRE,
        DICIEMBRE
    }
}
