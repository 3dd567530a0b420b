/*
 * Display row for a document type: a set of behaviour flags plus the type and mode enums.
 */
namespace MileLio.Entities
{
    public class TipoDocumentoSelectionData : EntitySelectionData<TipoDocumento>
    {
        public string Codigo { get; set; }

        public string Nombre { get; set; }

        public bool InternoSistema { get; set; }

        public bool AdmiteCancelacion { get; set; }
        
        public bool CalculaImpuestos { get; set; }
        
        public bool EsContado { get; set; }
        
        public bool EsDevolucion { get; set; }
        
        public bool GeneraAsiento { get; set; }
        
        /// <summary>
        /// Manual and Fiscal are read from the single Modo value, so at most one of them can be
        /// true at a time.
        /// </summary>
        public bool Manual { get { return this.Modo == Commons.Utils.ModoTipoDocumento.Manual; } }
        
        public bool Fiscal { get { return this.Modo == Commons.Utils.ModoTipoDocumento.Fiscal; } }
        
        public bool MueveStock { get; set; }
        
        public bool MueveCaja { get; set; }
        
        public bool PreImpresoCorrelativo { get; set; }
        
        public bool RequiereFactura { get; set; }
        
        public Commons.Utils.TipoDoc Tipo { get; set; }
        
        public Commons.Utils.ModoTipoDocumento Modo { get; set; }

        public byte[] Thumbnail { get; set; }
        public long? IDImagenMenu { get; set; }
    }
}
