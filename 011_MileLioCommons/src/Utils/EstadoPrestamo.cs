/*
 * RESERVADO to FACTURADO are 0 to 3 and Parcial is 4. Prestamo, PendienteDevolucion and Activo all
 * equal PRESTADO (1).
 */
namespace MileLio.Commons.Utils
{
    public enum EstadoPrestamo
    {
        RESERVADO,
        PRESTADO,
        DEVUELTO,
        FACTURADO,
        Parcial = 4,
        PendientePrestamo = RESERVADO,
        Prestamo = PRESTADO,
        PendienteDevolucion = PRESTADO,
        Activo = PRESTADO,
        Devuelto = DEVUELTO,
    }
}
