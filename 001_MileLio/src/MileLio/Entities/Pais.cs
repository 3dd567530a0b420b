/*
 * Defines a country entity that tracks its own changes and keeps its links to related banks,
 * companies and card identifications in step. Each scalar setter hands the old value to the shared
 * ObjectChangeTracker, then raises PropertyChanged. Raising PropertyChanged moves the tracker's
 * state to Modified unless the state is Added or Deleted. The three navigation collections are
 * created on first read and each has a fixup handler: adding an item sets its Pais to this entity,
 * removing one clears it, and both steps are logged while tracking is on. Fixup is paused while a
 * serializer fills the object, and tracking switches on once it finishes; moving to Deleted
 * empties all three collections.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference makes the DataContract serializer keep object identity, so the cycle between a
    /// Pais and children whose Pais points back serializes once instead of recursing; the KnownType
    /// entries list the child types reachable through the collections.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Banco))]
    [KnownType(typeof(Empresa))]
    [KnownType(typeof(IdentificacionTarjetaBanco))]
    public class Pais : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Fields

        /// <summary>
        /// One field backs both the read-only ID and the writable IDPais, so the two always return
        /// the same number.
        /// </summary>
        private long _iDPais;
        private string _nombre;
        private long _usrCreacion;
        private DateTime _fechaCreacion;
        private Nullable<long> _usrModificacion;
        private Nullable<DateTime> _fechaModificacion;
        private Nullable<double> _dato1;
        private Nullable<double> _dato2;
        private Nullable<double> _dato3;
        private string _dato4;
        private string _dato5;
        private string _dato6;
        /// <summary>
        /// The RowVersion setter compares arrays by reference, so assigning a new array with
        /// identical bytes still counts as a change and is recorded.
        /// </summary>
        private byte[] _rowVersion;
        private TrackableCollection<Banco> _bancos;
        private TrackableCollection<Empresa> _empresas;
        private TrackableCollection<IdentificacionTarjetaBanco> _identificacionesTarjetaBanco;
        /// <summary>
        /// Stays null until the ChangeTracker getter first runs, which creates it and subscribes
        /// the state-change handler.
        /// </summary>
        private ObjectChangeTracker _changeTracker;

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// Read-only alias of IDPais; it is marked IgnoreDataMember so the key is serialized once,
        /// under IDPais.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDPais; }
        }
        /// <summary>
        /// Returns the same key name as IDPropertyName without needing an instance.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName
        {
          get { return "IDPais"; }
        }
        [IgnoreDataMember]
        public string IDPropertyName
        {
          get { return "IDPais"; }
        }
        /// <summary>
        /// True states that the key is this single IDPais property, not a composite of several.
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
        public long IDPais
        {
            get { return _iDPais; }
            set
            {
                if (_iDPais != value)
                {
                    // Key changes are only allowed while tracking is off or the entity is still
                    // Added; for example, a tracked Unchanged Pais with IDPais 5 throws when set
                    // to 6, while a new Added one may be renumbered.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property '" + "IDPais" + "' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // Unlike the other setters, no original value is recorded here, because a
                    // tracked existing row can never reach this point with a changed key.
                    _iDPais = value;
                    OnPropertyChanged("IDPais");
                }
            }
        }
        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set
            {
                // Same-value assignments return early, so they neither record an original value
                // nor mark the entity Modified.
                if (_nombre != value)
                {
                    // The original must be recorded before the field is overwritten; swapping
                    // these two lines would hand the tracker the new value as the original.
                    ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                    _nombre = value;
                    OnPropertyChanged("Nombre");
                }
            }
        }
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
        [DataMember]
        public DateTime FechaCreacion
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
        [DataMember]
        public Nullable<long> UsrModificacion
        {
            get { return _usrModificacion; }
            set
            {
                // Nullable comparison treats null against null as equal and null against any value
                // as different, so clearing a set UsrModificacion is recorded as a change.
                if (_usrModificacion != value)
                {
                    ChangeTracker.RecordOriginalValue("UsrModificacion", _usrModificacion);
                    _usrModificacion = value;
                    OnPropertyChanged("UsrModificacion");
                }
            }
        }
        [DataMember]
        public Nullable<DateTime> FechaModificacion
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
        [DataMember]
        public Nullable<double> Dato1
        {
            get { return _dato1; }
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
        [DataMember]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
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

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// Creating the collection lazily and subscribing FixupBancos right away means items added
        /// to a fresh Pais still get their Pais back-reference set.
        /// </summary>
        [DataMember]
        public TrackableCollection<Banco> Bancos
        {
            get
            {
                if (_bancos == null)
                {
                    _bancos = new TrackableCollection<Banco>();
                    _bancos.CollectionChanged += FixupBancos;
                }
                return _bancos;
            }
            set
            {
                // Replacing the whole collection is rejected while tracking is on unless
                // ManualPropertySet is true; the old collection is unsubscribed so its later edits
                // no longer touch this entity, and no fixup runs for items already in the new one.
                if (!ReferenceEquals(_bancos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!ChangeTracker.ManualPropertySet)
                            throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_bancos != null)
                    {
                        _bancos.CollectionChanged -= FixupBancos;
                    }
                    _bancos = value;
                    if (_bancos != null)
                    {
                        _bancos.CollectionChanged += FixupBancos;
                    }
                    // Replacing a collection raises only the notification and leaves the tracker
                    // state alone, since membership changes are logged item by item in the fixup
                    // handlers.
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Bancos");
                }
            }
        }
        /// <summary>
        /// Same lazy creation and replacement rules as Bancos, wired to FixupEmpresas.
        /// </summary>
        [DataMember]
        public TrackableCollection<Empresa> Empresas
        {
            get
            {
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
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!ChangeTracker.ManualPropertySet)
                            throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_empresas != null)
                    {
                        _empresas.CollectionChanged -= FixupEmpresas;
                    }
                    _empresas = value;
                    if (_empresas != null)
                    {
                        _empresas.CollectionChanged += FixupEmpresas;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Empresas");
                }
            }
        }
        /// <summary>
        /// Same lazy creation and replacement rules as Bancos, wired to
        /// FixupIdentificacionesTarjetaBanco.
        /// </summary>
        [DataMember]
        public TrackableCollection<IdentificacionTarjetaBanco> IdentificacionesTarjetaBanco
        {
            get
            {
                if (_identificacionesTarjetaBanco == null)
                {
                    _identificacionesTarjetaBanco = new TrackableCollection<IdentificacionTarjetaBanco>();
                    _identificacionesTarjetaBanco.CollectionChanged += FixupIdentificacionesTarjetaBanco;
                }
                return _identificacionesTarjetaBanco;
            }
            set
            {
                if (!ReferenceEquals(_identificacionesTarjetaBanco, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!ChangeTracker.ManualPropertySet)
                            throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_identificacionesTarjetaBanco != null)
                    {
                        _identificacionesTarjetaBanco.CollectionChanged -= FixupIdentificacionesTarjetaBanco;
                    }
                    _identificacionesTarjetaBanco = value;
                    if (_identificacionesTarjetaBanco != null)
                    {
                        _identificacionesTarjetaBanco.CollectionChanged += FixupIdentificacionesTarjetaBanco;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("IdentificacionesTarjetaBanco");
                }
            }
        }

        /// <summary>
        /// Added and Deleted states are kept, and every other state becomes Modified; an Unchanged
        /// Pais becomes Modified when Nombre is set, while an Added one stays Added, so it is still
        /// handled as a new row.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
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
        /// Used only by the collection setters; unlike OnPropertyChanged it never sets the state to
        /// Modified.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        #endregion

        #region ChangeTracking
    
        #region INotifyPropertyChanged Members

        /// <summary>
        /// Implemented explicitly, so subscribers must go through an INotifyPropertyChanged
        /// reference; the handlers live in the private _propertyChanged event that both raise
        /// methods invoke.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        #endregion
        /// <summary>
        /// Serialized with the entity so its state and recorded values travel with it; the setter
        /// moves the HandleObjectStateChanging subscription from the old tracker to the new one, so
        /// only the current tracker can trigger clearing on delete.
        /// </summary>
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
        /// <summary>
        /// Emptying the collections on Deleted runs the fixup handlers for whatever items the Clear
        /// events report, detaching children whose Pais still points here.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        // This entity type is the dependent end in at least one association that performs cascade deletes.
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Marks this entity deleted whenever the tracker it is subscribed to reports a move to
            // Deleted; other state changes are ignored.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        
        /// <summary>
        /// Only written by the two serialization callbacks; the fixup handlers read it and do
        /// nothing while it is true.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Set before any members are filled in, so collections populated by the serializer do
            // not rewrite back-references or log additions.
            IsDeserializing = true;
        }
    
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // The flag is cleared first, and then tracking is turned on, so a received entity
            // starts recording changes at once.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        
        /// <summary>
        /// Depends on each collection's Clear; the fixup handlers act only on change events that
        /// carry NewItems or OldItems.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Bancos.Clear();
            Empresas.Clear();
            IdentificacionesTarjetaBanco.Clear();
        }

        #region Association Fixup
    
        /// <summary>
        /// Handles both halves of one change event, so a Replace event that carries old and new
        /// items detaches the old items and attaches the new ones.
        /// </summary>
        private void FixupBancos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Banco item in e.NewItems)
                {
                    // The many-to-one side is set from here, so code only needs to add an item to
                    // Bancos for the item's Pais to follow.
                    item.Pais = this;
                    // An untracked child is started so its own later edits are recorded too; when
                    // this Pais is untracked, only the back-reference is set.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Bancos", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Banco item in e.OldItems)
                {
                    // The reference check leaves alone a bank that was already moved to another
                    // Pais, so removing it here does not clear its new parent.
                    if (ReferenceEquals(item.Pais, this))
                    {
                        item.Pais = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Bancos", item);
                    }
                }
            }
        }
        /// <summary>
        /// Same attach, detach and logging steps as FixupBancos, applied to Empresa items under the
        /// name "Empresas".
        /// </summary>
        private void FixupEmpresas(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Empresa item in e.NewItems)
                {
                    item.Pais = this;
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
                    if (ReferenceEquals(item.Pais, this))
                    {
                        item.Pais = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Empresas", item);
                    }
                }
            }
        }
        /// <summary>
        /// Same attach, detach and logging steps as FixupBancos, applied to
        /// IdentificacionTarjetaBanco items under the name "IdentificacionesTarjetaBanco".
        /// </summary>
        private void FixupIdentificacionesTarjetaBanco(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (IdentificacionTarjetaBanco item in e.NewItems)
                {
                    item.Pais = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("IdentificacionesTarjetaBanco", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (IdentificacionTarjetaBanco item in e.OldItems)
                {
                    if (ReferenceEquals(item.Pais, this))
                    {
                        item.Pais = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("IdentificacionesTarjetaBanco", item);
                    }
                }
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// For overriding the getHash method
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // A positive key is cast straight to int, so ID 7 hashes to 7, and in the default
            // unchecked context a key above int.MaxValue wraps around; a key of zero or below
            // falls back to the per-object hash.
            if (ID > 0)
                return (int)(ID);
            return base.GetHashCode();
        }

        /// <summary>
        /// Base validation method
        /// </summary>
        /// <exception cref="InvalidPropertyValueException"></exception>
        public void Validate()
        {
            // The trimmed name is written back through the setter, so if trimming changes it, the
            // old value is recorded and the entity may become Modified even when validation then
            // fails.
            Nombre = Nombre.TrimOrEmpty();
            // Throws with this entity and the property name when nothing but whitespace, or
            // nothing at all, is left after trimming.
            if (Nombre.IsNullOrWhiteSpace()) throw new InvalidPropertyValueException(this, "Nombre");
        }

        /// <summary>
        /// Gets allowed properties to use to validate an entity exists or not
        /// </summary>
        /// <returns></returns>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // Returns a single constraint, built on the Nombre selector with a null first
            // argument, so callers checking for an existing row match Pais entities on Nombre
            // alone.
            List<UniqueConstraint> constraints = new List<UniqueConstraint>();
            constraints.Add(new UniqueConstraint<Pais>(null, p => p.Nombre));
            return constraints;
        }
    }
}
