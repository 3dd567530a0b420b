/*
 * Display row for an electronic fiscal document record (CFEData). The stored fields are copied
 * from the entity by CreateSelectionDataFromEntity. The two description properties are not stored:
 * they convert the numeric type code and the state enum into text on every read. This means only
 * TipoCFE and Estado have to be copied for the descriptions to appear.
 */
namespace MileLio.Entities
{
    public class CFEDataSelectionData : EntitySelectionData<CFEData>
    {
        public string TipoCFEDescripcion
        {
            get
            {
                // Delegates to the static CFEData.ConvertTipoCFECodToDesc, so the wording for each
                // code is defined there, not here.
                return CFEData.ConvertTipoCFECodToDesc(this.TipoCFE);
            }
        }

        public string EstadoCFEDescripcion
        {
            get
            {
                // A new EstadoCFEConverter is created on each read and called with null for the
                // parameter, culture and target type. Only the state value is passed through, and
                // the result is turned into a string.
                return new Commons.Utils.EstadoCFEConverter().Convert(this.Estado, null, null, null).ToString();
            }
        }

        public int TipoCFE { get; set; }

        public long IDDocumento { get; set; }

        public string CodSeguridad { get; set; }

        public long? AutorizacionCAE { get; set; }

        public System.DateTime? VencimientoCAE { get; set; }

        public long? InicioCAE { get; set; }

        public long? FinCAE { get; set; }

        public string URLVerifTexto { get; set; }

        public string URLQR { get; set; }

        public Commons.Utils.EstadoCFE Estado { get; set; }

        /// <summary>
        /// Copies the entity's fields one by one into a new row. The description properties need no
        /// copying because they derive from TipoCFE and Estado.
        /// </summary>
        public override EntitySelectionData<CFEData> CreateSelectionDataFromEntity(CFEData x)
        {
            return new CFEDataSelectionData()
            {
                ID = x.ID,
                Estado = x.Estado,
                TipoCFE = x.TipoCFE,
                IDDocumento = x.IDDocumento,
                CodSeguridad = x.CodSeguridad,
                AutorizacionCAE = x.AutorizacionCAE,
                VencimientoCAE = x.VencimientoCAE,
                InicioCAE = x.InicioCAE,
                FinCAE = x.FinCAE,
                URLVerifTexto = x.URLVerifTexto,
                URLQR = x.URLQR
            };
        }
    }
}
