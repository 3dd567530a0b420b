namespace MileLio.AsientosCommon
{
    public enum TipoAsiento
    {
        CIERRE_CAJA = 0,
        MES = 1,
        DOCUMENTO_VENTA = 2,
        DOCUMENTO_COMPRA = 3,
        /// <summary>
        /// The numeric values are written to and read from exported files, so they must not change.
        /// </summary>
        MOVIMIENTOS = 4, // para los movimientos contables manuales.
        // Names AsientosMgr uses. MovimientosCaja entries hold a closing's manual cash movements (built by the
        // constructor that takes only MES or MOVIMIENTOS, exported as MOVS): manual entries. DocumentiosDiariosP3
        // shares the by-document export with Documento and covers the receipts' DOCUMENTO_COMPRA entries.
        Diario = CIERRE_CAJA, DiarioResumido = MES, Documento = DOCUMENTO_VENTA, DocumentiosDiariosP3 = DOCUMENTO_COMPRA,
        AsientoMovManualesP3 = MOVIMIENTOS, MovimientosCaja = MOVIMIENTOS
    }
}
