/*
 * SIN_CONCILIAR is 0 and CONCILIACION_1 to CONCILIACION_5 equal 1 to 5. The two manual kinds are 6
 * and 7, and Otros is 8.
 */
namespace MileLio.Commons.Utils
{
    public enum TipoConciliacion
    {
        SIN_CONCILIAR,
        CONCILIACION_1,
        CONCILIACION_2,
        CONCILIACION_3,
        CONCILIACION_4,
        CONCILIACION_5,
        CONCILIACION_MANUAL,
        CONCILIACION_MANUAL_SIN_CONTRAPARTIDA,
        Otros = 8,
    }
}
