/*
 * A self-tracking entity row with a key, two foreign keys, a flag, a series string, a number,
 * audit columns, a row version and references to a Sucursal and a TipoDocumento. Each scalar
 * setter passes the replaced value to the ChangeTracker, then assigns, then calls
 * OnPropertyChanged, which moves an unchanged entity to Modified and raises PropertyChanged. The
 * reference setters copy the related object's ID into the matching foreign key and may start
 * tracking on that object. The tracker is created lazily and watched, so a switch to Deleted
 * clears both references. Deserialization turns tracking on once all members have been read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    /// <summary>
    /// Entidad self-tracking de SucursalNumeradorDocSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class SucursalNumeradorDoc : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Backing field for the key; ID and the hash code both read it directly.
        /// </summary>
        long _iDNumeradorSucursal;
        long _iDTipoDocumento;
        long _iDSucursal;
        bool _esTemporal;
        string _serieInt;
        long _numeroInt;
        long _usrCreacion;
        DateTime _fechaCreacion;
        long? _usrModificacion;
        DateTime? _fechaModificacion;
        byte[] _rowVersion;
        Sucursal _sucursal;
        TipoDocumento _tipoDocumento;

        /// <summary>
        /// Read-only view of the key; GetHashCode relies on it.
        /// </summary>
        public long ID { get { return _iDNumeradorSucursal; } }
        public static string StaticIDPropertyName { get { return "IDNumeradorSucursal"; } }
        public string IDPropertyName { get { return "IDNumeradorSucursal"; } }
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDNumeradorSucursal
        {
            get { return _iDNumeradorSucursal; }
            set
            {
                if (_iDNumeradorSucursal != value)
                {
                    // A key can only change while tracking is off or the entity is still Added, so
                    // an existing row keeps its identity; reading ChangeTracker here creates the
                    // tracker if none exists yet.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDNumeradorSucursal' is part of the object's key and cannot be changed.");
                    _iDNumeradorSucursal = value;
                    OnPropertyChanged("IDNumeradorSucursal");
                }
            }
        }

        [DataMember]
        public long IDTipoDocumento
        {
            get { return _iDTipoDocumento; }
            set
            {
                if (_iDTipoDocumento != value)
                {
                    // The call comes before the assignment, so the tracker receives the value
                    // being replaced.
                    ChangeTracker.RecordOriginalValue("IDTipoDocumento", _iDTipoDocumento);
                    _iDTipoDocumento = value;
                    OnPropertyChanged("IDTipoDocumento");
                }
            }
        }

        [DataMember]
        public long IDSucursal
        {
            get { return _iDSucursal; }
            set
            {
                if (_iDSucursal != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursal", _iDSucursal);
                    _iDSucursal = value;
                    OnPropertyChanged("IDSucursal");
                }
            }
        }

        [DataMember]
        public bool EsTemporal
        {
            get { return _esTemporal; }
            set
            {
                if (_esTemporal != value)
                {
                    ChangeTracker.RecordOriginalValue("EsTemporal", _esTemporal);
                    _esTemporal = value;
                    OnPropertyChanged("EsTemporal");
                }
            }
        }

        [DataMember]
        public string SerieInt
        {
            get { return _serieInt; }
            set
            {
                // String inequality in C# compares content, so assigning an equal string with
                // different identity does nothing.
                if (_serieInt != value)
                {
                    ChangeTracker.RecordOriginalValue("SerieInt", _serieInt);
                    _serieInt = value;
                    OnPropertyChanged("SerieInt");
                }
            }
        }

        [DataMember]
        public long NumeroInt
        {
            get { return _numeroInt; }
            set
            {
                if (_numeroInt != value)
                {
                    ChangeTracker.RecordOriginalValue("NumeroInt", _numeroInt);
                    _numeroInt = value;
                    OnPropertyChanged("NumeroInt");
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
        public long? UsrModificacion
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

        [DataMember]
        public DateTime? FechaModificacion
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
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // Arrays compare by reference here, so a new array holding the same bytes still
                // counts as a change and is recorded.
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
        [DataMember]
        public Sucursal Sucursal
        {
            get { return _sucursal; }
            set
            {
                // Identity check, not Equals: a different instance with the same ID still goes
                // through the whole setter.
                if (!ReferenceEquals(_sucursal, value))
                {
                    ChangeTracker.RecordOriginalValue("Sucursal", _sucursal);
                    _sucursal = value;
                    // Assigning null leaves IDSucursal at its last value; a non-null value sets it
                    // through the IDSucursal setter, which records the change and can mark this
                    // entity Modified.
                    if (value != null)
                        IDSucursal = value.ID;
                    // Starts tracking on the referenced Sucursal only when this entity tracks and
                    // the Sucursal does not yet.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    // Reference changes raise the event without touching state; any state change
                    // comes from the foreign-key setter above.
                    OnNavigationPropertyChanged("Sucursal");
                }
            }
        }

        [DataMember]
        public TipoDocumento TipoDocumento
        {
            get { return _tipoDocumento; }
            set
            {
                if (!ReferenceEquals(_tipoDocumento, value))
                {
                    ChangeTracker.RecordOriginalValue("TipoDocumento", _tipoDocumento);
                    _tipoDocumento = value;
                    if (value != null)
                        IDTipoDocumento = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("TipoDocumento");
                }
            }
        }
        #endregion

        #region ChangeTracking
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are kept as they are; any other state becomes Modified, so editing
            // an Unchanged row makes it Modified, while editing a new row leaves it Added.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            // Only notifies listeners; unlike OnPropertyChanged it leaves ObjectState alone.
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Implemented explicitly, so subscribers must go through the INotifyPropertyChanged
        /// interface.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        event PropertyChangedEventHandler _propertyChanged;
        ObjectChangeTracker _changeTracker;

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Created on first access, with the Deleted handler attached once at that moment.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The old tracker is detached first, so it can no longer clear this entity's
                // references; setting null is allowed and the next read builds a fresh tracker.
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Only the move into Deleted clears references; other state changes are ignored.
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Fits the ObjectStateChanging signature; whichever tracker it is attached to, that
            // tracker's move into Deleted marks this entity deleted as well.
            if (e.NewState == ObjectState.Deleted) this.MarkAsDeleted();
        }

        /// <summary>
        /// True only between the OnDeserializing and OnDeserialized callbacks.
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
            // Runs after every data member has been assigned, so only changes made after
            // deserialization meet the key guard and the StartTracking step with tracking on.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // Goes through the setters, so each old reference is recorded and an event raised;
            // IDSucursal and IDTipoDocumento keep their values.
            Sucursal = null;
            TipoDocumento = null;
        }
        #endregion

        public override int GetHashCode()
        {
            // Saved rows hash by ID cast to int, which drops the high bits (4294967297 gives 1);
            // an unsaved row with ID 0 uses the object hash, which changes once a positive ID is
            // assigned.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            // Equality is left to the IsEntityEqual extension, not to reference identity.
            return this.IsEntityEqual(o);
        }

        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // Declares no unique keys; a partial or derived class can override it to add some.
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// No checks here; virtual so other code can add rules.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
