namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Kind of a row of the form control view (VWControlFormularios). The value is stored, so keep the member order.
    /// </summary>
    public enum TipoRegistroControl
    {
        DOCUMENTO_NORMAL,
        DOCUMENTO_OTROS,
        FORMULARIO,
        FORMULARIO_FALTANTE,
        ANULACION_FORMUALRIO,
        AnuladoPorReImpresion,
        Normal = DOCUMENTO_NORMAL, DocumentoNormal = DOCUMENTO_NORMAL, Anulado = ANULACION_FORMUALRIO, Anulacion = ANULACION_FORMUALRIO,
    }
}
