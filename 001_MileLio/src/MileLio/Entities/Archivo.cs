/*
 * Adds constructors, empty validation hooks, equality and display text to Archivo. The constructor
 * with arguments goes through the tracked setters, so each value is recorded and raises a
 * notification.
 */
namespace MileLio.Entities
{
	using System;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using MileLio.Commons.Interfaces;
    using MileLio.Commons.Utils;
    using System.Data;
    
    #region Entities

    /// <summary>
    /// Entidad Archivo
    /// </summary>
    public partial class Archivo: ISTEntity
    {
        #region Constructors
        public Archivo() { }
        /// <summary>
        /// fechaSubido becomes FechaCreacion, path goes to Dato4 and ticks to Dato5; IDArchivo and
        /// UsrCreacion keep their defaults.
        /// </summary>
        public Archivo(string nombre, string descripcion, DateTime fechaSubido, bool borrado, Nullable<DateTime> fechaBorrado, string path, string ticks)
        {
            this.Nombre = nombre;
            this.Descripcion = descripcion;
            this.FechaCreacion = fechaSubido;
            this.Borrado = borrado;
            this.FechaBorrado = fechaBorrado;
            this.Dato4 = path;
            this.Dato5 = ticks;
        }
        #endregion
    
        /// <summary>
        /// An empty list means Archivo declares no unique constraints, and Validate below does
        /// nothing.
        /// </summary>
        public List<Commons.Utils.UniqueConstraint> GetUniqueKeyProperties()
        {
            return new List<Commons.Utils.UniqueConstraint>();
        }
    
        public void Validate()
        {
        }
    
        /// <summary>
        /// Equality is delegated to IsEntityEqual, and GetHashCode in the other part of the class
        /// is based on ID.
        /// </summary>
        public override bool Equals(object o)
        { return (this.IsEntityEqual(o)); }
    
        /// <summary>
        /// Returns Nombre unchanged, so an Archivo without a name prints as null.
        /// </summary>
        public override string ToString()
        { return this.Nombre; }
    }
    #endregion
}
