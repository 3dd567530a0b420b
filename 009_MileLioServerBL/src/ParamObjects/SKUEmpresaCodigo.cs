/*
 * Holds the identifying data of one company SKU with its list of barcodes, where at most the first
 * barcode flagged internal is exposed as CodigoInterno. Edits go through the barcode entries'
 * IsModified flags. The SKU-level IsModified is read from and written to those entries.
 */
using MileLio.Commons.Utils;
using MileLio.Entities;
using System.Collections.Generic;
using System.Linq;

namespace MileLio.Server.BL.ParamObjects
{
    public class SKUEmpresaCodigo
    {
        public long IDSKUEmpresa { get; set; }
        public long IDProducto { get; set; }
        public string Producto { get; set; }
        public string ProductoCodigo { get; set; }
        public string Talle { get; set; }
        public string Calidad { get; set; }
        public bool EsSaldo { get; set; }
        public string TemporadaNombre { get; set; }
        public List<SKUEmpresaCodigoCodigoBarras> CodigosBarra { get; set; }
        /// <summary>
        /// Builds a new list on each read, dropping entries whose code is null or whitespace.
        /// </summary>
        public List<SKUEmpresaCodigoCodigoBarras> CodigosBarraNotNull { get { return this.CodigosBarra.Where(x => !x.CodigoBarras.IsNullOrWhiteSpace()).ToList(); } }
        
        public string CodigoInterno
        {
            // Null when no entry is flagged internal.
            get { return this.CodigosBarra.Where(x => x.EsInterno).Select(x => x.CodigoBarras).FirstOrDefault(); }
            set
            {
                // Without an internal entry the assigned value is dropped silently, and no entry
                // is created.
                SKUEmpresaCodigoCodigoBarras found = this.CodigosBarra.Where(x => x.EsInterno).FirstOrDefault();
                if (found != null)
                {
                    found.CodigoBarras = value;
                    found.IsModified = true;
                }
            }
        }

        /// <summary>
        /// Starts with an empty list so the list-based members work before barcodes are added.
        /// </summary>
        public SKUEmpresaCodigo() { this.CodigosBarra = new List<SKUEmpresaCodigoCodigoBarras>(); }
        /// <summary>
        /// True if any barcode is modified, and false for an empty list; setting it writes the
        /// value to every entry.
        /// </summary>
        public bool IsModified { get { return this.CodigosBarra.Any(x => x.IsModified); } set { this.CodigosBarra.ForEach(x => x.IsModified = value); } }

        public SKUEmpresaSelectionData SKUEmpresa { get; set; }

        public string Proveedor { get; set; }
    }

    public class SKUEmpresaCodigoCodigoBarras
    {
        public long IDCodigoBarras { get; set; }
        public string CodigoBarras { get; set; }
        public bool EsInterno { get; set; }

        public bool IsModified { get; set; }
    }
}
