/*
 * Adds constructors, an empty Validate, an empty unique-constraint list and display text to
 * EntidadArchivoAdjunto.
 */
namespace MileLio.Entities
{
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using MileLio.Commons.Interfaces;
    using MileLio.Commons.Utils;
    using System.Data;
    
    #region Entities

    /// <summary>
    /// Entidad EntidadArchivoAdjunto
    /// </summary>
    public partial class EntidadArchivoAdjunto: ISTEntity
    {
        #region Constructors
        public EntidadArchivoAdjunto() { }
        /// <summary>
        /// Sets the three key parts through the tracked setters but leaves Archivo and TipoEntidad
        /// null.
        /// </summary>
        public EntidadArchivoAdjunto(long idArch, long idDoc, long idTipoEntidad)
        {
            this.IDArchivo = idArch;
            this.IDEntidad = idDoc;
            this.IDTipoEntidad = idTipoEntidad;
        }
        #endregion
    
        /// <summary>
        /// Null-conditional access lets a link without loaded references print; with both
        /// references null, the result is "@" alone.
        /// </summary>
        public override string ToString()
        { return this.Archivo?.Nombre + "@" + this.TipoEntidad?.NombreEntidad; }
    
        public void Validate()
        {
        }
    
        public List<Commons.Utils.UniqueConstraint> GetUniqueKeyProperties()
        {
            return new List<Commons.Utils.UniqueConstraint>();
        }
    }
    #endregion
}
