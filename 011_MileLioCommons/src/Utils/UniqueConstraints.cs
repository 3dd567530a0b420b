namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Messages of the unique constraints that entities check themselves; {0} is the repeated
    /// value.
    /// </summary>
    public static class UniqueConstraints
    {
        public const string ClienteFinalRetail_DocIdentidad = "Ya existe un cliente con el documento de identidad {0}.";
        public const string Empeado_DocIdentidad = "Ya existe un empleado con el documento de identidad {0}.";
    }
}
