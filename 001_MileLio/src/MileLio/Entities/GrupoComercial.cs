/*
 * Defines an entity with a long key, a name and description, creation and modification audit
 * fields, six Dato values, a row-version byte array and a collection of Empresa items. Every
 * scalar setter except the key's records the previous value in a lazily created
 * ObjectChangeTracker before writing, and OnPropertyChanged then moves the state to Modified
 * unless it is Added or Deleted. FixupEmpresas keeps the Empresas collection in step with each
 * item's GrupoComercial back reference, starts tracking on added items and logs additions and
 * removals while tracking is on. Serialization callbacks suspend that fixup while data is read and
 * switch tracking on afterwards, and Validate trims and checks the two text fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Utils;
using MileLio.Commons.Interfaces;


namespace MileLio.Entities
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(Empresa))]
    public class GrupoComercial : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties

        /// <summary>
        /// Read-only alias over the same field as IDGrupoComercial, left out of serialization so
        /// the key is sent only once.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDGrupoComercial; }
        }

        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDGrupoComercial"; }
        }

        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDGrupoComercial"; }
        }

        /// <summary>
        /// Both flags are fixed at true, matching the single key property named by IDPropertyName.
        /// </summary>
        [DataMember]
        public static bool StaticHasOnePropertyID
        {
            get { return true; }
        }
    
        [IgnoreDataMember]
        public bool HasOnePropertyID
        {
            get { return true; }
        }

        [DataMember]
        public long IDGrupoComercial
        {
            get { return _iDGrupoComercial; }
            set
            {
                if (_iDGrupoComercial != value)
                {
                    // A key change is refused only while tracking is enabled and the state is not
                    // Added; an entity with tracking off or in Added state may take a new ID, a
                    // tracked Unchanged or Modified one throws.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDGrupoComercial' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // Unlike the other setters, no original value is recorded for the key before
                    // it is overwritten.
                    _iDGrupoComercial = value;
                    OnPropertyChanged("IDGrupoComercial");
                }
            }
        }
        private long _iDGrupoComercial;

        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set
            {
                if (_nombre != value)
                {
                    // The old value must be recorded before the assignment, since afterwards it is
                    // gone; OnPropertyChanged then sets the state.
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
                // DateTime equality compares ticks only, so a value with the same ticks but a
                // different Kind is treated as unchanged and nothing is recorded.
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
        public Nullable<double> Dato1
        {
            get { return _dato1; }
            set
            {
                // NaN never equals NaN, so assigning NaN over NaN still records an original value
                // and marks the entity Modified each time.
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

        [DataMember]
        public string Dato4
        {
            get { return _dato4; }
            set
            {
                // String comparison is by content, so assigning a different instance with the same
                // text is not a change.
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

        [DataMember]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // Arrays compare by reference here, so a new array with identical bytes still
                // counts as a change and marks the entity Modified.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
        private byte[] _rowVersion;

        #endregion

        #region Navigation Properties
		
    	[DataMember]
    	public TrackableCollection<Empresa> Empresas
    	{
    	    get
    	    {
                // Created on first read with FixupEmpresas attached, so items added through the
                // returned collection run the fixup.
                if (_empresas == null)
                {
                    _empresas = new TrackableCollection<Empresa>();
                    _empresas.CollectionChanged += FixupEmpresas;
                }
                return _empresas;
            }
            set
            {
                if (!ReferenceEquals(_empresas, value))
                {
                    // Replacing the whole collection is allowed only while tracking is off or
                    // during a manual property set; otherwise it throws.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    // The handler moves from the old collection to the new one, so later edits to
                    // the discarded collection no longer touch this entity.
                    if (_empresas != null)
                    {
                        _empresas.CollectionChanged -= FixupEmpresas;
                    }
                    _empresas = value;
                    if (_empresas != null)
                    {
                        _empresas.CollectionChanged += FixupEmpresas;
                    }
                    // During a manual property set the navigation notice is suppressed.
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Empresas");
                }
            }
        }
        private TrackableCollection<Empresa> _empresas;

        #endregion
        #region ChangeTracking
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are kept, so an object edited after being added is still an insert
            // and a deleted one stays deleted.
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
        /// Navigation changes only notify listeners; the tracking state is left as it is.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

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
        private ObjectChangeTracker _changeTracker;

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Created on first access, so every setter that reads ChangeTracker makes one
                // exist, hooked to HandleObjectStateChanging.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            // Swapping trackers moves the state-change subscription to the new one; after setting
            // null, the next read creates a fresh tracker.
            set
            {
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }

        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Empresas is cleared when the state is about to become Deleted; any other new state
            // leaves the collection alone.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        // This entity type is the dependent end in at least one association that performs cascade deletes.
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Only a move of the sender to Deleted is acted on; other state changes are ignored.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        /// <summary>
        /// True between the two serializer callbacks; FixupEmpresas returns at once while it is
        /// set, so incoming items keep the links the serializer gives them.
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
            // Tracking is switched on after each deserialization, so later edits on the received
            // object are recorded.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            Empresas.Clear();
        }

        #endregion
        
        #region Association Fixup
    
        private void FixupEmpresas(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                // Each added item gets this entity as its GrupoComercial; when this entity is
                // tracked, an untracked item is started first so the recorded addition refers to a
                // tracked object.
                foreach (Empresa item in e.NewItems)
                {
                    item.GrupoComercial = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Empresas", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (Empresa item in e.OldItems)
                {
                    // The back reference is cleared only if it still points here, so an item
                    // already moved to another group keeps its new parent.
                    if (ReferenceEquals(item.GrupoComercial, this))
                    {
                        item.GrupoComercial = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Empresas", item);
                    }
                }
            }
        }

        #endregion

        public override int GetHashCode()
        {
            // A positive ID is used directly as the hash, so ID 42 hashes to 42; zero or negative
            // IDs fall back to the object hash.
            if(this.ID > 0)
                return (int)this.ID;

            return base.GetHashCode();
        }

        #region IArbol Members

        public IList HijosEstructura
        {
            get
            {
                // Returns a new list on each read, with the items sorted by Nombre in ascending
                // order.
                return Empresas.OrderBy(x => x.Nombre).ToList();
            }
        }

        #endregion

        #region ISTEntity Members

        public void Validate()
        {
            // Trimmed values are assigned back through the setters, so any change the helper makes
            // is tracked; Nombre is checked first, so when both are empty only the Nombre error is
            // thrown.
            this.Nombre = StringUtils.TrimOrEmpty(this.Nombre);
            this.Descripcion = StringUtils.TrimOrEmpty(this.Descripcion);

            if (String.IsNullOrEmpty(this.Nombre))
                throw new InvalidPropertyValueException(this, "Nombre");

            if (String.IsNullOrEmpty(this.Descripcion))
                throw new InvalidPropertyValueException(this, "Descripcion");
        }

        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            List<UniqueConstraint> uniqueConstraints = new List<UniqueConstraint>();
            // Declares one unique constraint, on Nombre.
            uniqueConstraints.Add(new UniqueConstraint<GrupoComercial>(null, x => x.Nombre));
            
            return uniqueConstraints;
        }

        #endregion

        #region Miembros de ISTEntity

        public override string ToString()
        {
            // Returns null while Nombre has not been set.
            return this.Nombre;
        }

        #endregion


        public override bool Equals(object o)
        {
            // Equality is delegated to IsEntityEqual, while GetHashCode above is keyed on ID.
            return this.IsEntityEqual(o);
        }
    }
}
