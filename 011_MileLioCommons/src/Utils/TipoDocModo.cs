namespace MileLio.Commons.Utils
{
    /// <summary>
    /// A document type's mode (tModo) as the document queries group it; the values are those of
    /// ModoTipoDocumento.
    /// </summary>
    public enum TipoDocModo
    {
        Impresion = ModoTipoDocumento.PREIMPRESO,
        Manual = ModoTipoDocumento.MANUAL,
        Electronico = ModoTipoDocumento.CFE,
    }
}
