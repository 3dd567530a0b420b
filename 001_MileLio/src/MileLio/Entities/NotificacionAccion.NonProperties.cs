/*
 * Adds identity, display text and validation to the NotificacionAccion entity, exposes the stored
 * integer action type as a TipoAccionNotificacion, and requires a user and a non-blank comment.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ServiceModel;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using System.Data.SqlClient;


namespace MileLio.Entities
{
    public partial class NotificacionAccion : IObjectWithChangeTracker, INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Saved rows (ID &gt; 0) hash by key, so ID 42 gives 42, and the int cast truncates larger
        /// IDs. Unsaved rows use the reference hash.
        /// </summary>
        public override int GetHashCode()
        {  
            if (this.ID > 0)
                return (int)this.ID;    
            else 
                return base.GetHashCode();
        }

        /// <summary>
        /// Casts any stored int, even one with no matching enum member.
        /// </summary>
        public TipoAccionNotificacion TipoAccion { get { return (TipoAccionNotificacion)this.tTipoAccion; } set { this.tTipoAccion = (int)value; } }

        public override bool Equals(object o)
        {
            return STEntityExtensions.IsEntityEqual(this, o);
        }

        public override string ToString()
        {
            return this.Comentarios;
        }

        void ISTEntity.Validate()
        {
            // Comentarios is normalized first, so the emptiness check below judges the stored
            // value.
            this.Comentarios = StringUtils.TrimOrEmpty(this.Comentarios);
            // A user counts as present if IDUsuario is nonzero or a Usuario object is attached.
            if (this.IDUsuario == 0 && this.Usuario == null)
                throw new InvalidPropertyValueException(this, "Usuario");
            if (string.IsNullOrEmpty(this.Comentarios))
                throw new InvalidPropertyValueException(this, "Comentarios");
        }

        List<UniqueConstraint> ISTEntity.GetUniqueKeyProperties()
        {
            return null;
        }

    }
}
