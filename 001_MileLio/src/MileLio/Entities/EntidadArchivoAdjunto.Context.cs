/*
 * Holds the tracked link between an Archivo and an entity of some TipoEntidad, keyed by IDArchivo,
 * IDEntidad and IDTipoEntidad together, so the single-key members throw. With tracking on, the key
 * setters refuse changes unless the link is Added, and the two foreign-key setters drop a
 * navigation reference whose key no longer matches. Setting Archivo or TipoEntidad runs a fixup
 * that copies the principal's key, keeps Archivo.AdjuntoEnEntidades in step, records the original
 * reference and starts tracking the principal. FixupTipoEntidad also subscribes
 * HandleCascadeDelete to the type's tracker, so deleting the type deletes the link.
 */
namespace MileLio.Entities
{
	using System;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Linq;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using MileLio.Commons.Interfaces;
    using MileLio.Commons.Utils;
    
    #region Entities

    /// <summary>
    /// Entidad EntidadArchivoAdjunto
    /// </summary>
    [DataContract(IsReference=true)]
    [KnownType(typeof(Archivo))]
    [KnownType(typeof(TipoEntidad))]
    public partial class EntidadArchivoAdjunto: IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties
    
        [IgnoreDataMember]
        public long ID
        {
            // Throws on every read because no single key exists; callers should check
            // HasOnePropertyID, which is false here, before using ID or IDPropertyName.
            get { throw new Commons.Exceptions.ErrorDeProgramacionException("La entidad 'EntidadArchivoAdjunto' tiene una clave compuesta, y por lo tanto no se puede llamar a la propiedad 'ID'"); }
        }
    
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return false; } }
    
        public bool HasOnePropertyID { get { return false; } }
    
        public string IDPropertyName { get { throw new Commons.Exceptions.ErrorDeProgramacionException("La entidad 'EntidadArchivoAdjunto' tiene una clave compuesta, y por lo tanto no se puede llamar a 'IDPropertyName'"); } }
        
        [DataMember]
        public long IDArchivo
        {
            get { return _iDArchivo; }
            set
            {
                if (_iDArchivo != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDArchivo' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // Outside deserialization, a new key that differs from the referenced
                    // Archivo's clears the reference. For example, with Archivo.IDArchivo 5,
                    // setting 7 nulls Archivo, whose fixup removes this link from that Archivo's
                    // collection. This is skipped during deserialization.
                    if (!IsDeserializing)
                    {
                        if (Archivo != null && Archivo.IDArchivo != value)
                        {
                            Archivo = null;
                        }
                    }
                    _iDArchivo = value;
                    OnPropertyChanged("IDArchivo");
                }
            }
        }
        private long _iDArchivo;
    
        /// <summary>
        /// IDEntidad has no navigation property, so only the key guard applies.
        /// </summary>
        [DataMember]
        public long IDEntidad
        {
            get { return _iDEntidad; }
            set
            {
                if (_iDEntidad != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDEntidad' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDEntidad = value;
                    OnPropertyChanged("IDEntidad");
                }
            }
        }
        private long _iDEntidad;
    
        [DataMember]
        public long IDTipoEntidad
        {
            get { return _iDTipoEntidad; }
            set
            {
                if (_iDTipoEntidad != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDTipoEntidad' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // A key that no longer matches the referenced type clears TipoEntidad, which
                    // moves the cascade subscription off the old type's tracker.
                    if (!IsDeserializing)
                    {
                        if (TipoEntidad != null && TipoEntidad.IDTipoEntidad != value)
                        {
                            TipoEntidad = null;
                        }
                    }
                    _iDTipoEntidad = value;
                    OnPropertyChanged("IDTipoEntidad");
                }
            }
        }
        private long _iDTipoEntidad;

        #endregion

        #region Navigation Properties
    
        [DataMember]
        public Archivo Archivo
        {
            get { return _archivo; }
            set
            {
                if (!ReferenceEquals(_archivo, value))
                {
                    // While tracked, not Added and not set manually, a non-null principal must
                    // have the same IDArchivo. For example, a link with 5 may switch to another
                    // Archivo instance whose key is 5, but not to one with 7. Null is always
                    // accepted.
                    if (!ChangeTracker.ManualPropertySet &&
                           ChangeTracker.ChangeTrackingEnabled &&
                           ChangeTracker.State != ObjectState.Added &&
                           value != null)
                    {
                        if (IDArchivo != value.IDArchivo)
                        {
                            throw new InvalidOperationException("The principal end of an identifying relationship can only be changed when the dependent end is in the Added state.");
                        }
                    }
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _archivo;
                    _archivo = value;
                    // A manual set by the tracker only stores the reference; fixup and
                    // notification run only for ordinary assignments.
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupArchivo(previousValue);
                        OnNavigationPropertyChanged("Archivo");
                    }
                }
            }
        }
        private Archivo _archivo;
    
        [DataMember]
        public TipoEntidad TipoEntidad
        {
            get { return _tipoEntidad; }
            set
            {
                if (!ReferenceEquals(_tipoEntidad, value))
                {
                    if (!ChangeTracker.ManualPropertySet &&
                           ChangeTracker.ChangeTrackingEnabled &&
                           ChangeTracker.State != ObjectState.Added &&
                           value != null)
                    {
                        if (IDTipoEntidad != value.IDTipoEntidad)
                        {
                            throw new InvalidOperationException("The principal end of an identifying relationship can only be changed when the dependent end is in the Added state.");
                        }
                    }
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _tipoEntidad;
                    _tipoEntidad = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTipoEntidad(previousValue);
                        OnNavigationPropertyChanged("TipoEntidad");
                    }
                }
            }
        }
        private TipoEntidad _tipoEntidad;

        #endregion
        #region ChangeTracking
    
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // The three key setters call this too, so a key change on an Added link leaves it
            // Added.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
	    	}
        }
    
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    
        #region INotifyPropertyChanged
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add
            {
                _propertyChanged += value;
            }
            remove
            {
                _propertyChanged -= value;
            }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        #endregion
    
        #region ObjectWithChangeTracker
    
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                if(_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                if(_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }
        private ObjectChangeTracker _changeTracker;
    
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Deleting the link clears both references, which runs both fixups: the link leaves
            // Archivo.AdjuntoEnEntidades and stops listening to the old TipoEntidad's tracker.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        /// <summary>
        /// Subscribed to the TipoEntidad tracker by FixupTipoEntidad and to the Archivo tracker by
        /// Archivo's collection fixup, so marking either principal Deleted marks this link Deleted.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        /// <summary>
        /// Set between the serializer callbacks; the fixups and the foreign-key mismatch checks are
        /// skipped while it is true.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        protected virtual void ClearNavigationProperties()
        {
            Archivo = null;
            TipoEntidad = null;
        }

        #endregion

        #region Association Fixup
    
        private void FixupArchivo(Archivo previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
            // The Contains checks keep the two sides from looping. Adding runs
            // Archivo.FixupAdjuntoEnEntidades, which sets item.Archivo back to this same instance,
            // and the setter ignores that because ReferenceEquals holds.
            if (previousValue != null && previousValue.AdjuntoEnEntidades.Contains(this))
            {
                previousValue.AdjuntoEnEntidades.Remove(this);
            }
            if (Archivo != null)
            {
                if (!Archivo.AdjuntoEnEntidades.Contains(this))
                {
                    Archivo.AdjuntoEnEntidades.Add(this);
                }
                // The key is copied after the reference is stored, so the IDArchivo setter finds a
                // matching Archivo and does not null it again.
                IDArchivo = Archivo.IDArchivo;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the recorded original equals the new reference, the change has been undone
                // and the entry is dropped. For example, going from A to B records A, and going
                // back from B to A finds A and removes the entry.
                if (ChangeTracker.OriginalValues.ContainsKey("Archivo")
                    && ChangeTracker.OriginalValues["Archivo"] == Archivo)
                {
                    ChangeTracker.OriginalValues.Remove("Archivo");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Archivo", previousValue);
                }
                // The new principal starts tracking, so its own changes are recorded as well.
                if (Archivo != null && !Archivo.ChangeTracker.ChangeTrackingEnabled)
                {
                    Archivo.StartTracking();
                }
            }
        }
    
        private void FixupTipoEntidad(TipoEntidad previousValue)
        {
            // The cascade subscription moves before the deserialization check, so even a link
            // being deserialized listens to its type's tracker, unlike FixupArchivo, which returns
            // first.
            if (previousValue != null)
            {
                previousValue.ChangeTracker.ObjectStateChanging -= HandleCascadeDelete;
            }
    
            if (TipoEntidad != null)
            {
                TipoEntidad.ChangeTracker.ObjectStateChanging += HandleCascadeDelete;
            }
            if (IsDeserializing)
            {
                return;
            }
            // No collection on TipoEntidad is touched here; only the key is copied from the type.
            if (TipoEntidad != null)
            {
                IDTipoEntidad = TipoEntidad.IDTipoEntidad;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TipoEntidad")
                    && ChangeTracker.OriginalValues["TipoEntidad"] == TipoEntidad)
                {
                    ChangeTracker.OriginalValues.Remove("TipoEntidad");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TipoEntidad", previousValue);
                    // Replacing or clearing a non-null type on a link that is not Added marks the
                    // link deleted. For example, an Unchanged link whose TipoEntidad is set to
                    // null is recorded and then deleted.
                    if (previousValue != null && ChangeTracker.State != ObjectState.Added)
                    {
                        this.MarkAsDeleted();
                    }
                }
                if (TipoEntidad != null && !TipoEntidad.ChangeTracker.ChangeTrackingEnabled)
                {
                    TipoEntidad.StartTracking();
                }
            }
        }

        #endregion
    
        /// <summary>
        /// Uses the reference-based hash, because the composite key has no single ID to hash.
        /// </summary>
        public override int GetHashCode() { return base.GetHashCode(); }
    
    }

    #endregion
}
