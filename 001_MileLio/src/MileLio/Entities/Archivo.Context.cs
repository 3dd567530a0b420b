/*
 * Holds the serializable, change-tracked state of Archivo. Each scalar setter ignores an equal
 * value; otherwise it records the old value in ChangeTracker, assigns, and calls
 * OnPropertyChanged, which turns an unchanged entity into a Modified one. The key IDArchivo
 * instead rejects changes while tracking is on, unless the entity is Added. AdjuntoEnEntidades is
 * created on first read and wired to FixupAdjuntoEnEntidades. That handler points each added
 * EntidadArchivoAdjunto back at this Archivo and subscribes it to this entity's state changes for
 * cascade deletes; on removal it detaches the item and marks it deleted. The deserialization
 * callbacks pause that fixup and switch tracking on when deserialization ends.
 */
namespace MileLio.Entities
{
	using System;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using MileLio.Commons.Interfaces;
    using MileLio.Commons.Utils;
    
    #region Entities

    /// <summary>
    /// Entidad Archivo
    /// </summary>
    [DataContract(IsReference=true)]
    [KnownType(typeof(EntidadArchivoAdjunto))]
    public partial class Archivo: IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Reads the same field as IDArchivo but has no setter and is left out of the data
        /// contract, so the key travels only through IDArchivo.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDArchivo; }
        }
    
        /// <summary>
        /// Both the static and instance forms return "IDArchivo", the single key property, so
        /// callers can get the name with or without an instance.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDArchivo"; } }
    
        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDArchivo"; } }
    
        /// <summary>
        /// Both forms return true, the opposite of EntidadArchivoAdjunto, whose key has three parts
        /// and whose single-key members throw.
        /// </summary>
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }
    
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }
        
        [DataMember]
        public long IDArchivo
        {
            get { return _iDArchivo; }
            set
            {
                // An equal value returns early, so it neither changes the tracker state nor raises
                // a notification.
                if (_iDArchivo != value)
                {
                    // With tracking on, only an Added entity may take a new key; an untracked
                    // entity can be renumbered freely. Unlike the other setters, this one records
                    // no original value for the key.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDArchivo' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDArchivo = value;
                    OnPropertyChanged("IDArchivo");
                }
            }
        }
        private long _iDArchivo;
    
        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set
            {
                if (_nombre != value)
                {
                    // The old value is recorded before the field is overwritten, so the tracker
                    // holds what Nombre was; every scalar setter below follows the same record,
                    // assign, notify order.
                    ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                    _nombre = value;
                    OnPropertyChanged("Nombre");
                }
            }
        }
        private string _nombre;
    
        [DataMember]
        public string Descripcion
        {
            get { return _descripcion; }
            set
            {
                if (_descripcion != value)
                {
                    ChangeTracker.RecordOriginalValue("Descripcion", _descripcion);
                    _descripcion = value;
                    OnPropertyChanged("Descripcion");
                }
            }
        }
        private string _descripcion;
    
        [DataMember]
        public bool Borrado
        {
            get { return _borrado; }
            set
            {
                if (_borrado != value)
                {
                    ChangeTracker.RecordOriginalValue("Borrado", _borrado);
                    _borrado = value;
                    OnPropertyChanged("Borrado");
                }
            }
        }
        private bool _borrado;
    
        [DataMember]
        public Nullable<System.DateTime> FechaBorrado
        {
            get { return _fechaBorrado; }
            set
            {
                if (_fechaBorrado != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaBorrado", _fechaBorrado);
                    _fechaBorrado = value;
                    OnPropertyChanged("FechaBorrado");
                }
            }
        }
        private Nullable<System.DateTime> _fechaBorrado;
    
        /// <summary>
        /// UsrCreacion and FechaCreacion are non-nullable and hold 0 and DateTime.MinValue until
        /// set, while the modification fields are nullable and can stay null on a row that was
        /// never edited.
        /// </summary>
        [DataMember]
        public long UsrCreacion
        {
            get { return _usrCreacion; }
            set
            {
                if (_usrCreacion != value)
                {
                    ChangeTracker.RecordOriginalValue("UsrCreacion", _usrCreacion);
                    _usrCreacion = value;
                    OnPropertyChanged("UsrCreacion");
                }
            }
        }
        private long _usrCreacion;
    
        [DataMember]
        public System.DateTime FechaCreacion
        {
            get { return _fechaCreacion; }
            set
            {
                if (_fechaCreacion != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaCreacion", _fechaCreacion);
                    _fechaCreacion = value;
                    OnPropertyChanged("FechaCreacion");
                }
            }
        }
        private System.DateTime _fechaCreacion;
    
        [DataMember]
        public Nullable<long> UsrModificacion
        {
            get { return _usrModificacion; }
            set
            {
                if (_usrModificacion != value)
                {
                    ChangeTracker.RecordOriginalValue("UsrModificacion", _usrModificacion);
                    _usrModificacion = value;
                    OnPropertyChanged("UsrModificacion");
                }
            }
        }
        private Nullable<long> _usrModificacion;
    
        [DataMember]
        public Nullable<System.DateTime> FechaModificacion
        {
            get { return _fechaModificacion; }
            set
            {
                if (_fechaModificacion != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaModificacion", _fechaModificacion);
                    _fechaModificacion = value;
                    OnPropertyChanged("FechaModificacion");
                }
            }
        }
        private Nullable<System.DateTime> _fechaModificacion;
    
        [DataMember]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // For a byte array, != compares references, so assigning a new array with the same
                // bytes still counts as a change, is recorded and marks the entity Modified.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
        private byte[] _rowVersion;
    
        [DataMember]
        public Nullable<double> Dato1
        {
            get { return _dato1; }
            set
            {
                // Nullable comparison treats null as distinct from every number, so going from
                // null to 0.0 counts as a change and is recorded.
                if (_dato1 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato1", _dato1);
                    _dato1 = value;
                    OnPropertyChanged("Dato1");
                }
            }
        }
        private Nullable<double> _dato1;
    
        [DataMember]
        public Nullable<double> Dato2
        {
            get { return _dato2; }
            set
            {
                if (_dato2 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato2", _dato2);
                    _dato2 = value;
                    OnPropertyChanged("Dato2");
                }
            }
        }
        private Nullable<double> _dato2;
    
        [DataMember]
        public Nullable<double> Dato3
        {
            get { return _dato3; }
            set
            {
                if (_dato3 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato3", _dato3);
                    _dato3 = value;
                    OnPropertyChanged("Dato3");
                }
            }
        }
        private Nullable<double> _dato3;
    
        /// <summary>
        /// The Archivo constructor fills Dato4 from its path argument and Dato5 from its ticks
        /// argument; nothing shown sets Dato6.
        /// </summary>
        [DataMember]
        public string Dato4
        {
            get { return _dato4; }
            set
            {
                if (_dato4 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato4", _dato4);
                    _dato4 = value;
                    OnPropertyChanged("Dato4");
                }
            }
        }
        private string _dato4;
    
        [DataMember]
        public string Dato5
        {
            get { return _dato5; }
            set
            {
                if (_dato5 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato5", _dato5);
                    _dato5 = value;
                    OnPropertyChanged("Dato5");
                }
            }
        }
        private string _dato5;
    
        [DataMember]
        public string Dato6
        {
            get { return _dato6; }
            set
            {
                if (_dato6 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato6", _dato6);
                    _dato6 = value;
                    OnPropertyChanged("Dato6");
                }
            }
        }
        private string _dato6;

        #endregion

        #region Navigation Properties
    
        [DataMember]
        public TrackableCollection<EntidadArchivoAdjunto> AdjuntoEnEntidades
        {
            get
            {
                // On the first read an empty collection is created and hooked to
                // FixupAdjuntoEnEntidades, so items added through the getter are fixed up even if
                // the setter is never called.
                if (_adjuntoEnEntidades == null)
                {
                    _adjuntoEnEntidades = new TrackableCollection<EntidadArchivoAdjunto>();
                    _adjuntoEnEntidades.CollectionChanged += FixupAdjuntoEnEntidades;
                }
                return _adjuntoEnEntidades;
            }
            set
            {
                if (!ReferenceEquals(_adjuntoEnEntidades, value))
                {
                    // The whole collection may be replaced only when tracking is off or the
                    // tracker is setting the property manually; otherwise this throws.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    // Detaches the handler and each item's cascade subscription from the old
                    // collection, then attaches them to the new one, so cascade deletes follow the
                    // current collection's items.
                    if (_adjuntoEnEntidades != null)
                    {
                        _adjuntoEnEntidades.CollectionChanged -= FixupAdjuntoEnEntidades;
                        foreach (var item in _adjuntoEnEntidades)
	                    {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
	                    }
                    }
                    _adjuntoEnEntidades = value;
                    if (_adjuntoEnEntidades != null)
                    {
                        _adjuntoEnEntidades.CollectionChanged += FixupAdjuntoEnEntidades;
                        foreach (var item in _adjuntoEnEntidades)
	                    {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
	                    }
                    }
                    // A manual set by the tracker raises no notification; otherwise subscribers
                    // are told, but the entity state is left alone.
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("AdjuntoEnEntidades");
                }
            }
        }
        private TrackableCollection<EntidadArchivoAdjunto> _adjuntoEnEntidades;

        #endregion
        #region ChangeTracking
    
        /// <summary>
        /// Unchanged or Modified becomes Modified, while Added and Deleted are kept, so a new
        /// entity still counts as an insert and a deleted one as a delete. For example, setting
        /// Nombre on an Unchanged Archivo makes it Modified and then raises
        /// PropertyChanged("Nombre").
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
	    	}
        }
    
        /// <summary>
        /// Unlike OnPropertyChanged, this does not change State; relationship changes are recorded
        /// by the fixup methods.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    
        #region INotifyPropertyChanged
        /// <summary>
        /// Explicit implementation, so subscribers must go through INotifyPropertyChanged; both
        /// On...Changed methods raise the private event behind it.
        /// </summary>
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
                // Created on first access and subscribed to HandleObjectStateChanging; because
                // every setter reads ChangeTracker, any setter call creates a tracker if none
                // exists.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Moves the state-change subscription from the old tracker to the new one, so only
                // the current tracker triggers navigation clearing. After null is assigned, the
                // next read of the getter creates a fresh tracker.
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
    
        /// <summary>
        /// Just before this entity becomes Deleted, it clears AdjuntoEnEntidades; any removal
        /// events that raises reach FixupAdjuntoEnEntidades.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        /// <summary>
        /// Meant to be subscribed to another entity's tracker: when that tracker announces Deleted,
        /// this entity is marked deleted too.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        /// <summary>
        /// True only between the two serializer callbacks below; FixupAdjuntoEnEntidades returns at
        /// once while it is set.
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
            // Tracking starts as soon as deserialization completes, so every later edit to a
            // received entity is recorded.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        protected virtual void ClearNavigationProperties()
        {
            AdjuntoEnEntidades.Clear();
        }

        #endregion

        #region Association Fixup
    
        private void FixupAdjuntoEnEntidades(object sender, NotifyCollectionChangedEventArgs e)
        {
            // While the serializer rebuilds the graph, collection changes are not treated as user
            // edits.
            if (IsDeserializing)
            {
                return;
            }
            if (e.NewItems != null)
            {
                foreach (EntidadArchivoAdjunto item in e.NewItems)
                {
                    // Setting item.Archivo runs the item's FixupArchivo; because the item is
                    // already in this collection, its Contains check stops it from being added
                    // twice.
                    item.Archivo = this;
                    // With tracking on, an untracked item starts tracking and the addition is
                    // recorded; the cascade subscription below is made either way.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("AdjuntoEnEntidades", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
            if (e.OldItems != null)
            {
                foreach (EntidadArchivoAdjunto item in e.OldItems)
                {
                    // An item already pointed at another Archivo keeps that reference; only a
                    // back-reference to this entity is cleared.
                    if (ReferenceEquals(item.Archivo, this))
                    {
                        item.Archivo = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("AdjuntoEnEntidades", item);
                        // A removed item that was never saved (Added) is not marked deleted; any
                        // other item is, because removal from this collection ends the link.
                        if (item.ChangeTracker.State != ObjectState.Added)
                        {
                            item.MarkAsDeleted();
                        }
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }

        #endregion
    
        /// <summary>
        /// A positive ID is cast to int as the hash, so ID 42 gives 42; an unsaved entity with ID 0
        /// falls back to the reference-based hash.
        /// </summary>
        public override int GetHashCode() { if (this.ID > 0) return (int)this.ID; else return base.GetHashCode(); }
    
    }

    #endregion
}
