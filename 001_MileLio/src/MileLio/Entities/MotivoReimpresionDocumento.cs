/*
 * Holds one record with a long key, text fields, audit fields, spare Dato fields, a row version
 * and a Borrado flag, and tracks its own changes. Each scalar setter saves the old value in the
 * ObjectChangeTracker and then calls OnPropertyChanged, which moves the state to Modified unless
 * it is Added or Deleted. Two child collections are created lazily and wired to fixup handlers;
 * when items are added or removed, these handlers set or clear each child's back-reference and
 * record the change in the tracker. Deserialization callbacks stop the fixup while the graph is
 * being rebuilt and turn tracking on afterwards. Validate, GetUniqueKeyProperties, Equals and
 * GetHashCode hold the entity's own rules for required fields, uniqueness and identity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using UniqueConstraint = MileLio.Commons.Utils.UniqueConstraint;
using System.Runtime.Serialization;
using System.ComponentModel;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference = true makes the serializer keep object identity, so the back-references that
    /// fixup sets from children to this parent serialize as references instead of looping; the
    /// KnownType attributes let both child types appear in the graph.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(ReimpresionDocumento))]
    [KnownType(typeof(AnulacionFormulario))]
    public class MotivoReimpresionDocumento : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
        
    {
        #region Primitive Properties
    
        /// <summary>
        /// Read-only alias of the key field, left out of serialization because IDMotivoReimpDoc
        /// already carries the same value.
        /// </summary>
        [global::System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public long ID
        {
            get { return _iDMotivoReimpDoc; }
        }
        /// <summary>
        /// Gives the same key name as IDPropertyName without needing an instance; it must match the
        /// name of the key property below.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public static string StaticIDPropertyName
        {
            get { return "IDMotivoReimpDoc"; }
        }
        [global::System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public string IDPropertyName
        {
            get { return "IDMotivoReimpDoc"; }
        }
        /// <summary>
        /// The key is a single property, so callers can use ID alone to identify the row.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public static bool StaticHasOnePropertyID
        {
            get { return true; }
        }
        [global::System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public bool HasOnePropertyID
        {
            get { return true; }
        }
    
        /// <summary>
        /// The key setter is stricter than the other setters. It throws once tracking is on and the
        /// state is anything but Added. For example, an entity that is tracked as Unchanged cannot
        /// be given a new ID. Unlike the other setters, it records no original value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long IDMotivoReimpDoc
        {
            get
            {
                return _iDMotivoReimpDoc;
            }
            set
            {
                // Unchanged values return early, so setting the same ID never throws and never
                // marks the entity Modified.
                if (_iDMotivoReimpDoc != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'IDMotivoReimpDoc' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _iDMotivoReimpDoc = value;
                    OnPropertyChanged("IDMotivoReimpDoc");
                }
            }
        }
        private long _iDMotivoReimpDoc;
    
        /// <summary>
        /// All the scalar setters below follow one pattern: compare, record the old value, assign,
        /// notify. The old value must be recorded before the assignment, or the tracker would store
        /// the new value as the original.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Motivo
        {
            get
            {
                return _motivo;
            }
            set
            {
                if (_motivo != value)
                {
                    ChangeTracker.RecordOriginalValue("Motivo", _motivo);
                    _motivo = value;
                    OnPropertyChanged("Motivo");
                }
            }
        }
        private string _motivo;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Descripcion
        {
            get
            {
                return _descripcion;
            }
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
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long UsrCreacion
        {
            get
            {
                return _usrCreacion;
            }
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
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime FechaCreacion
        {
            get
            {
                return _fechaCreacion;
            }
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
    
        /// <summary>
        /// Comparing nullable values with != gives null versus null as equal and null versus 5 as
        /// different, so clearing a field that is already null does not mark the entity Modified.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<long> UsrModificacion
        {
            get
            {
                return _usrModificacion;
            }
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
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<System.DateTime> FechaModificacion
        {
            get
            {
                return _fechaModificacion;
            }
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
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<double> Dato1
        {
            get
            {
                return _dato1;
            }
            set
            {
                if (_dato1 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato1", _dato1);
                    _dato1 = value;
                    OnPropertyChanged("Dato1");
                }
            }
        }
        private Nullable<double> _dato1;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<double> Dato2
        {
            get
            {
                return _dato2;
            }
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
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<double> Dato3
        {
            get
            {
                return _dato3;
            }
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
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Dato4
        {
            get
            {
                return _dato4;
            }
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
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Dato5
        {
            get
            {
                return _dato5;
            }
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
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Dato6
        {
            get
            {
                return _dato6;
            }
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
    
        /// <summary>
        /// Arrays are compared by reference here, so assigning a new array with the same bytes
        /// still counts as a change and marks the entity Modified.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] RowVersion
        {
            get
            {
                return _rowVersion;
            }
            set
            {
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
        private byte[] _rowVersion;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Borrado
        {
            get
            {
                return _borrado;
            }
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
    
        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// The getter never returns null: it creates an empty collection on first read and
        /// subscribes the fixup handler, so items added through this property always get their
        /// back-reference.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public TrackableCollection<ReimpresionDocumento> ReimpresionesDocumento
        {
            get
            {
                if (_reimpresionesDocumento == null)
                {
                    _reimpresionesDocumento = new TrackableCollection<ReimpresionDocumento>();
                    _reimpresionesDocumento.CollectionChanged += FixupReimpresionesDocumento;
                }
                return _reimpresionesDocumento;
            }
            set
            {
                if (!ReferenceEquals(_reimpresionesDocumento, value))
                {
                    // Replacing the whole collection is allowed only when tracking is off or
                    // during a manual property set; otherwise the tracker could not record the
                    // swap.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    // The old collection is unsubscribed, so later edits to it no longer touch
                    // this entity. Items already inside the new collection are not fixed up here;
                    // only later changes to it raise CollectionChanged.
                    if (_reimpresionesDocumento != null)
                    {
                        _reimpresionesDocumento.CollectionChanged -= FixupReimpresionesDocumento;
                    }
                    _reimpresionesDocumento = value;
                    if (_reimpresionesDocumento != null)
                    {
                        _reimpresionesDocumento.CollectionChanged += FixupReimpresionesDocumento;
                    }
                    // Navigation changes only notify listeners; unlike scalar changes, they do not
                    // move the state to Modified.
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("ReimpresionesDocumento");
                }
            }
        }
        private TrackableCollection<ReimpresionDocumento> _reimpresionesDocumento;
    
        /// <summary>
        /// Same lazy-creation and replacement rules as ReimpresionesDocumento, wired to
        /// FixupAnulacionesFormularios.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public TrackableCollection<AnulacionFormulario> AnulacionesFormularios
        {
            get
            {
                if (_anulacionesFormularios == null)
                {
                    _anulacionesFormularios = new TrackableCollection<AnulacionFormulario>();
                    _anulacionesFormularios.CollectionChanged += FixupAnulacionesFormularios;
                }
                return _anulacionesFormularios;
            }
            set
            {
                if (!ReferenceEquals(_anulacionesFormularios, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_anulacionesFormularios != null)
                    {
                        _anulacionesFormularios.CollectionChanged -= FixupAnulacionesFormularios;
                    }
                    _anulacionesFormularios = value;
                    if (_anulacionesFormularios != null)
                    {
                        _anulacionesFormularios.CollectionChanged += FixupAnulacionesFormularios;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("AnulacionesFormularios");
                }
            }
        }
        private TrackableCollection<AnulacionFormulario> _anulacionesFormularios;

        #endregion

        
        #region ChangeTracking
    
        /// <summary>
        /// State rule: Unchanged or Modified becomes Modified. Added stays Added, so a pending
        /// insert is not turned into an update. Deleted stays Deleted, so the delete is not undone.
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
        /// Raises only the notification, with no state change, because adding or removing children
        /// does not change this row's own columns.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// The event is implemented explicitly, so subscribers must go through the
        /// INotifyPropertyChanged interface to attach handlers.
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
    
        /// <summary>
        /// Created lazily, so any setter can use ChangeTracker without a null check. Its setter
        /// moves the ObjectStateChanging subscription from the old tracker to the new one, so a
        /// replaced tracker still triggers the delete cleanup.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
            set { { if (_changeTracker != null) { _changeTracker.ObjectStateChanging -= HandleObjectStateChanging; } _changeTracker = value; if (_changeTracker != null) { _changeTracker.ObjectStateChanging += HandleObjectStateChanging; } }; }
        }
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// When this entity is about to become Deleted, both child collections are emptied, so the
        /// deleted parent no longer holds its children.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
        /// <summary>
        /// Intended to be attached to another entity's ObjectStateChanging event: when that entity
        /// turns Deleted, this one is marked deleted too, which spreads the delete.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        /// <summary>
        /// True only between the two serialization callbacks; the fixup handlers check it so they
        /// do not rewrite back-references while the graph is half built.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
        [global::System.Runtime.Serialization.OnDeserializingAttribute()]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    	  
        /// <summary>
        /// After the graph is complete, tracking is switched on, so every later edit is recorded;
        /// if no tracker came with the data, reading ChangeTracker creates one here.
        /// </summary>
        [global::System.Runtime.Serialization.OnDeserializedAttribute()]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Calling Clear on each collection goes through its own CollectionChanged wiring, not
        /// through this class's setters.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            ReimpresionesDocumento.Clear();
            AnulacionesFormularios.Clear();
        }
        /// <summary>
        /// For each added child, the handler sets the back-reference to this parent. If this parent
        /// is tracking, it also starts tracking on the child so the child's own edits are recorded,
        /// and then logs the addition under the collection's name.
        /// </summary>
        private void FixupReimpresionesDocumento(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                //No need to fix up if we are deserializing
                // As the other end of the relationship will also be in the object graph
                return;
            }      
      
            if (e.NewItems != null)
            {
                foreach (ReimpresionDocumento item in e.NewItems)
                {
                    item.Motivo = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ReimpresionesDocumento", item);
                    }
                }
            }
            // A removed child loses its back-reference only if it still points here, so a child
            // that has already moved to another parent is not detached from that parent.
            if (e.OldItems != null)
            {
                foreach (ReimpresionDocumento item in e.OldItems)
                {
                    if (ReferenceEquals(item.Motivo, this))
                    {
                        item.Motivo = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ReimpresionesDocumento", item);
                    }
                }
            }
        }
        /// <summary>
        /// Same fixup as for ReimpresionesDocumento, using the MotivoReimpresionDocumento
        /// back-reference on each child.
        /// </summary>
        private void FixupAnulacionesFormularios(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                //No need to fix up if we are deserializing
                // As the other end of the relationship will also be in the object graph
                return;
            }      
      
            if (e.NewItems != null)
            {
                foreach (AnulacionFormulario item in e.NewItems)
                {
                    // Setting the child's reference to this parent links both ends of the
                    // relationship, whichever end the caller changed.
                    item.MotivoReimpresionDocumento = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("AnulacionesFormularios", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (AnulacionFormulario item in e.OldItems)
                {
                    if (ReferenceEquals(item.MotivoReimpresionDocumento, this))
                    {
                        item.MotivoReimpresionDocumento = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("AnulacionesFormularios", item);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// A saved entity hashes to its ID cast to int. For example, ID 42 gives 42, and an ID
        /// above int.MaxValue wraps under the default unchecked cast. An unsaved entity with ID 0
        /// uses the reference hash instead.
        /// </summary>
        public override int GetHashCode()
        {
            return ID > 0 ? (int)ID : base.GetHashCode();
        }
        /// <summary>
        /// Trimmed values are written back through the setters. So "  Foo " becomes "Foo", its
        /// original value is recorded, and the entity can turn Modified. A Motivo that is null or
        /// empty after TrimOrEmpty throws InvalidPropertyValueException naming "Motivo";
        /// Descripcion may stay empty.
        /// </summary>
        public void Validate()
        {
            Motivo = Motivo.TrimOrEmpty();
            Descripcion = Descripcion.TrimOrEmpty();

            if (string.IsNullOrEmpty(Motivo))
                throw new InvalidPropertyValueException(this, "Motivo");
        }
        /// <summary>
        /// Declares a single uniqueness rule: the Motivo value alone, with null passed as the
        /// constraint's first argument. Descripcion and the other fields take no part in it.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            List<UniqueConstraint> list = new List<UniqueConstraint>();

            list.Add(new UniqueConstraint<MotivoReimpresionDocumento>(null, uc => uc.Motivo));


            return list;
        }

        /// <summary>
        /// Joins the two texts with " - ". A null field concatenates as empty, so Motivo "A" with a
        /// null Descripcion gives "A - ".
        /// </summary>
        public override string ToString()
        {
            return Motivo + " - " + Descripcion;
        }

        /// <summary>
        /// Equality is delegated to the IsEntityEqual extension rather than reference comparison,
        /// so it must stay consistent with GetHashCode above.
        /// </summary>
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }
    }
}
