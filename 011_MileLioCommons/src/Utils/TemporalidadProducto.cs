/*
 * MODA_CONTINUO is 0, BASICO 1 and MODA 2; COLECCION equals MODA.
 */
namespace MileLio.Commons.Utils
{
    public enum TemporalidadProducto
    {
        MODA_CONTINUO,
        BASICO,
        MODA,
        COLECCION = MODA,
    }
}
