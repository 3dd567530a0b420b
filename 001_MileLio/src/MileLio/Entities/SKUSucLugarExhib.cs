/*
 * Links a SKUSucursal to a LugarExhibicion for the span from FechaDesde to FechaHasta, as a
 * self-tracking entity whose change state travels with it through DataContract serialization.
 * Scalar setters skip equal values, record the old value in the ChangeTracker, store the new one
 * and call OnPropertyChanged, which marks the entity Modified unless it is Added or Deleted. The
 * two navigation setters copy IDLugarExhibicion or IDSKUSucursal from the related entity through
 * the matching foreign-key setter. The tracker is built on first read and subscribed to its own
 * ObjectStateChanging event, but here ClearNavigationProperties is empty, so a change to Deleted
 * leaves both related references in place.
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
    /// Entidad self-tracking de SKUSucLugarExhibSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class SKUSucLugarExhib : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Backing field shared by ID and IDSKUSucLugExhi; the key setter is the only path that
        /// writes it.
        /// </summary>
        long _iDSKUSucLugExhi;
        /// <summary>
        /// Both ends of the date span are non-nullable, so an entity never assigned a date holds
        /// DateTime.MinValue.
        /// </summary>
        DateTime _fechaDesde;
        DateTime _fechaHasta;
        long _iDLugarExhibicion;
        long _iDSKUSucursal;
        long _usrCreacion;
        DateTime _fechaCreacion;
        long? _usrModificacion;
        DateTime? _fechaModificacion;
        double? _dato1;
        double? _dato2;
        double? _dato3;
        string _dato4;
        string _dato5;
        string _dato6;
        byte[] _rowVersion;
        /// <summary>
        /// Related entities; a non-null assignment also overwrites the matching foreign-key field.
        /// </summary>
        LugarExhibicion _lugarExhibicion;
        SKUSucursal _sKUSucursal;

        /// <summary>
        /// ID reads the key field directly, the name properties return "IDSKUSucLugExhi" to match
        /// the key property, and the HasOnePropertyID pair reports a single-property key.
        /// </summary>
        public long ID { get { return _iDSKUSucLugExhi; } }
        public static string StaticIDPropertyName { get { return "IDSKUSucLugExhi"; } }
        public string IDPropertyName { get { return "IDSKUSucLugExhi"; } }
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDSKUSucLugExhi
        {
            get { return _iDSKUSucLugExhi; }
            set
            {
                if (_iDSKUSucLugExhi != value)
                {
                    // Changing the key throws once tracking is on unless the entity is Added; e.g.
                    // a tracked Unchanged entity cannot move from 10 to 11, while an untracked one
                    // can.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDSKUSucLugExhi' is part of the object's key and cannot be changed.");
                    // No original value is recorded for the key, unlike the other setters.
                    _iDSKUSucLugExhi = value;
                    OnPropertyChanged("IDSKUSucLugExhi");
                }
            }
        }

        [DataMember]
        public DateTime FechaDesde
        {
            get { return _fechaDesde; }
            set
            {
                // DateTime equality compares ticks only, so the same instant with a different Kind
                // is not treated as a change.
                if (_fechaDesde != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaDesde", _fechaDesde);
                    _fechaDesde = value;
                    OnPropertyChanged("FechaDesde");
                }
            }
        }

        [DataMember]
        public DateTime FechaHasta
        {
            get { return _fechaHasta; }
            set
            {
                // Nothing here compares FechaHasta with FechaDesde, so a span that ends before it
                // starts is stored as given.
                if (_fechaHasta != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaHasta", _fechaHasta);
                    _fechaHasta = value;
                    OnPropertyChanged("FechaHasta");
                }
            }
        }

        [DataMember]
        public long IDLugarExhibicion
        {
            get { return _iDLugarExhibicion; }
            set
            {
                if (_iDLugarExhibicion != value)
                {
                    // Recorded before overwriting, so the tracker sees the pre-change foreign key;
                    // if the LugarExhibicion setter later assigns the same ID, the equality check
                    // stops this from running.
                    ChangeTracker.RecordOriginalValue("IDLugarExhibicion", _iDLugarExhibicion);
                    _iDLugarExhibicion = value;
                    OnPropertyChanged("IDLugarExhibicion");
                }
            }
        }

        [DataMember]
        public long IDSKUSucursal
        {
            get { return _iDSKUSucursal; }
            set
            {
                if (_iDSKUSucursal != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSKUSucursal", _iDSKUSucursal);
                    _iDSKUSucursal = value;
                    OnPropertyChanged("IDSKUSucursal");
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
        public double? Dato1
        {
            get { return _dato1; }
            set
            {
                // Lifted comparison on double?: null to 2.5 is a change, null to null is not.
                if (_dato1 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato1", _dato1);
                    _dato1 = value;
                    OnPropertyChanged("Dato1");
                }
            }
        }

        [DataMember]
        public double? Dato2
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
        public double? Dato3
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
                // String inequality compares contents, so an equal string from elsewhere is not
                // recorded.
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
                // Reference comparison on the array: a new array with identical bytes still counts
                // as a change.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }

        [DataMember]
        public LugarExhibicion LugarExhibicion
        {
            get { return _lugarExhibicion; }
            set
            {
                // Reference comparison, so another instance describing the same row still records
                // a change.
                if (!ReferenceEquals(_lugarExhibicion, value))
                {
                    ChangeTracker.RecordOriginalValue("LugarExhibicion", _lugarExhibicion);
                    _lugarExhibicion = value;
                    if (value != null)
                    {
                        // Reads IDLugarExhibicion from the related entity and assigns it through
                        // the foreign-key setter, which records the old ID and marks this entity
                        // Modified; assigning null keeps the last IDLugarExhibicion.
                        IDLugarExhibicion = value.IDLugarExhibicion;
                    }
                    // Propagates tracking so edits on the attached LugarExhibicion are recorded
                    // too.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("LugarExhibicion");
                }
            }
        }

        [DataMember]
        public SKUSucursal SKUSucursal
        {
            get { return _sKUSucursal; }
            set
            {
                if (!ReferenceEquals(_sKUSucursal, value))
                {
                    ChangeTracker.RecordOriginalValue("SKUSucursal", _sKUSucursal);
                    _sKUSucursal = value;
                    if (value != null)
                    {
                        // SKUSucursal.IDSKUSucursal returns the same field as its ID, so this
                        // copies the related entity's key.
                        IDSKUSucursal = value.IDSKUSucursal;
                    }
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    // State is not changed by the navigation event itself; only the foreign-key
                    // assignment above can set Modified.
                    OnNavigationPropertyChanged("SKUSucursal");
                }
            }
        }
        #endregion

        #region ChangeTracking
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are kept; any other state, such as Unchanged after FechaHasta is
            // moved, becomes Modified before the event fires.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Explicit interface event, reachable only through an INotifyPropertyChanged reference.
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
                // The first read builds a tracker and hooks HandleObjectStateChanging; every
                // setter reads ChangeTracker, so the first assignment is enough to create it.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Unhooks the old tracker before replacing it; after null is assigned, the next
                // read creates a new tracker.
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Because ClearNavigationProperties is empty, this reaction to Deleted changes nothing
            // for this entity.
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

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
            // Enables tracking once deserialization finishes, so a received entity records edits
            // and guards its key.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Empty, so LugarExhibicion and SKUSucursal stay set after a change to Deleted.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
        }
        #endregion

        public override int GetHashCode()
        {
            // Positive IDs hash to their low 32 bits, e.g. 42 gives 42; an ID of 0 or below falls
            // back to the reference hash, so the hash changes when an ID is first assigned.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }

        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // A new empty list on each call: no unique constraints are declared unless an override
            // adds them.
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// Performs no checks; virtual so a derived class can supply them.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
