// Stand-in for the Hasar 2G fiscal printer library (hfl.argentina): printer and fiscal status words
// as left by the last command the stand-in printer ran.
namespace hfl.argentina.Estados_Fiscales_RG3561
{
    /// <summary>Mechanical status; the stand-in printer has no paper, cover or drawer faults.</summary>
    public class EstadoImpresora
    {
        internal bool CajonAbierto, ErrorImpresora, FaltaPapelJournal, FaltaPapelReceipt, ImpresoraOffLine, TapaAbierta;
        public bool getCajonAbierto() { return CajonAbierto; }
        public bool getErrorImpresora() { return ErrorImpresora; }
        public bool getFaltaPapelJournal() { return FaltaPapelJournal; }
        public bool getFaltaPapelReceipt() { return FaltaPapelReceipt; }
        public bool getImpresoraOffLine() { return ImpresoraOffLine; }
        public bool getTapaAbierta() { return TapaAbierta; }
        public bool getOrLogico() { return CajonAbierto || ErrorImpresora || FaltaPapelJournal || FaltaPapelReceipt || ImpresoraOffLine || TapaAbierta; }
    }

    public class EstadoFiscal
    {
        internal bool DocumentoAbierto, DocumentoFiscalAbierto, ErrorAritmetico, ErrorEjecucion, ErrorEstado;
        public bool getDocumentoAbierto() { return DocumentoAbierto; }
        public bool getDocumentoFiscalAbierto() { return DocumentoFiscalAbierto; }
        public bool getErrorAritmetico() { return ErrorAritmetico; }
        public bool getErrorEjecucion() { return ErrorEjecucion; }
        public bool getErrorEstado() { return ErrorEstado; }
        public bool getErrorGeneral() { return ErrorAritmetico || ErrorEjecucion || ErrorEstado; }
        public bool getErrorMemoriaAuditoria() { return false; }
        public bool getErrorMemoriaFiscal() { return false; }
        public bool getErrorMemoriaTrabajo() { return false; }
        public bool getErrorParametro() { return false; }
    }
}
