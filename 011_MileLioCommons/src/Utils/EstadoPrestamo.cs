namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Loan state. The value is stored, so keep the member order.
    /// </summary>
    public enum EstadoPrestamo
    {
        RESERVADO,
        PRESTADO,
        DEVUELTO,
        FACTURADO,
        // Names the callers use; an alias takes the value of the member it means.
        Parcial = 4,
        PendientePrestamo = RESERVADO,
        Prestamo = PRESTADO,
        PendienteDevolucion = PRESTADO,
        Activo = PRESTADO,
        Devuelto = DEVUELTO,
    }
}
