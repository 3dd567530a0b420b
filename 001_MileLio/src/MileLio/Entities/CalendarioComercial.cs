/*
 * Holds one CalendarioComercial row: an Ano, a Mes, the PrimerLunesMes date, audit fields, a row
 * version and spare Dato fields, serialized through data contracts. There are no navigation
 * properties, so change tracking comes down to scalar setters. Each setter records the old value
 * and calls OnPropertyChanged, which marks the entity Modified unless it is Added or Deleted. The
 * deserialization callbacks bracket the stream with IsDeserializing and then turn tracking on,
 * after which the key is guarded.
 */
using MileLio.Commons.Interfaces;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.SqlTypes;
using System.Runtime.Serialization;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Utils;


namespace MileLio.Entities
{
    /// <summary>
    /// There are no comments for CalendarioComercial in the schema.
    /// </summary>
    [DataContract(IsReference=true)]
    public class CalendarioComercial: IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Read-only key alias for code that reads any entity's ID generically. It is excluded from
        /// serialization because IDCalendarioComercial carries the value.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDCalendarioComercial; }
        }
    
        /// <summary>
        /// Static key name, usable without an instance; it returns the same string as
        /// IDPropertyName.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDCalendarioComercial"; }
        }
    
        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDCalendarioComercial"; }
        }
    
        /// <summary>
        /// True because the key is a single column; the instance property below returns the same
        /// value.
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
    
        private long _iDCalendarioComercial;
        /// <summary>
        /// No comments given in schema.
        /// </summary>
        [DataMember]
        public long IDCalendarioComercial
        {
            get { return _iDCalendarioComercial; }
            set
            {
                if (_iDCalendarioComercial != value)
                {
                    // The key can change freely before tracking is on, and afterwards only while
                    // Added. For example, a deserialized entity with tracking enabled and state
                    // Unchanged throws on any new key value.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDCalendarioComercial' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // No original value is recorded for the key, unlike every other setter in this
                    // class.
                    _iDCalendarioComercial = value;
                    OnPropertyChanged("IDCalendarioComercial");
                }
            }
        }
        /// <summary>
        /// Ano and Mes are stored as short, and their setters only compare and record, so a value
        /// such as Mes 13 is accepted here without any range check.
        /// </summary>
        private short _ano;
        /// <summary>
        /// No comments given in schema.
        /// </summary>
        [DataMember]
        public short Ano
        {
            get { return _ano; }
            set
            {
                if (_ano != value)
                {
                    ChangeTracker.RecordOriginalValue("Ano", _ano);
                    _ano = value;
                    OnPropertyChanged("Ano");
                }
            }
        }
        private short _mes;
        /// <summary>
        /// No comments given in schema.
        /// </summary>
        [DataMember]
        public short Mes
        {
            get { return _mes; }
            set
            {
                if (_mes != value)
                {
                    ChangeTracker.RecordOriginalValue("Mes", _mes);
                    _mes = value;
                    OnPropertyChanged("Mes");
                }
            }
        }
        /// <summary>
        /// DateTime equality compares ticks only. Assigning the same instant with a different Kind
        /// is therefore not treated as a change, while any difference in time of day is.
        /// </summary>
        private System.DateTime _primerLunesMes;
        /// <summary>
        /// No comments given in schema.
        /// </summary>
        [DataMember]
        public System.DateTime PrimerLunesMes
        {
            get { return _primerLunesMes; }
            set
            {
                if (_primerLunesMes != value)
                {
                    ChangeTracker.RecordOriginalValue("PrimerLunesMes", _primerLunesMes);
                    _primerLunesMes = value;
                    OnPropertyChanged("PrimerLunesMes");
                }
            }
        }
        private long _usrCreacion;
        /// <summary>
        /// No comments given in schema.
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
        private System.DateTime _fechaCreacion;
        /// <summary>
        /// No comments given in schema.
        /// </summary>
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
        private Nullable<long> _usrModificacion;
        /// <summary>
        /// No comments given in schema.
        /// </summary>
        [DataMember]
        public Nullable<long> UsrModificacion
        {
            get { return _usrModificacion; }
            set
            {
                // Nullable comparison: changing between null and a value counts as a change, and
                // null to null does not.
                if (_usrModificacion != value)
                {
                    ChangeTracker.RecordOriginalValue("UsrModificacion", _usrModificacion);
                    _usrModificacion = value;
                    OnPropertyChanged("UsrModificacion");
                }
            }
        }
        private Nullable<System.DateTime> _fechaModificacion;
        /// <summary>
        /// No comments given in schema.
        /// </summary>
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
        private byte[] _rowVersion;
        /// <summary>
        /// No comments given in schema.
        /// </summary>
        [DataMember]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // Compares array references, so a new array holding identical bytes is still
                // recorded and marks the entity Modified.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
        private Nullable<double> _dato1;
        /// <summary>
        /// No comments given in schema.
        /// </summary>
        [DataMember]
        public Nullable<double> Dato1
        {
            get { return _dato1; }
            set
            {
                // Lifted double comparison. NaN never equals itself, so assigning NaN when the
                // field already holds NaN still records a change.
                if (_dato1 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato1", _dato1);
                    _dato1 = value;
                    OnPropertyChanged("Dato1");
                }
            }
        }
        private Nullable<double> _dato2;
        /// <summary>
        /// No comments given in schema.
        /// </summary>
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
        private Nullable<double> _dato3;
        /// <summary>
        /// No comments given in schema.
        /// </summary>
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
        private string _dato4;
        /// <summary>
        /// No comments given in schema.
        /// </summary>
        [DataMember]
        public string Dato4
        {
            get { return _dato4; }
            set
            {
                // String inequality compares contents, so an equal string from another instance is
                // ignored. Changing between null and an empty string counts as a change.
                if (_dato4 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato4", _dato4);
                    _dato4 = value;
                    OnPropertyChanged("Dato4");
                }
            }
        }
        private string _dato5;
        /// <summary>
        /// No comments given in schema.
        /// </summary>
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
        private string _dato6;
        /// <summary>
        /// No comments given in schema.
        /// </summary>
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

        #endregion

        #region ChangeTracking
    
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted stay as they are, and anything else becomes Modified, so scalar
            // edits never undo an add or a delete.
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
            // Raises PropertyChanged without touching the tracked state.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Explicit implementation sends handlers to the private event, so they can be attached
        /// only through INotifyPropertyChanged.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // The tracker is created lazily on first read, so the getter never returns null.
                // Because every setter reads it, a tracker exists once any property is assigned.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The old tracker is unhooked before the swap, so only the current tracker can
                // reach HandleObjectStateChanging.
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

        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // A change to Deleted calls ClearNavigationProperties, which does nothing in this
            // class.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // When this handler receives a change to Deleted, the entity marks itself deleted;
            // other states are ignored.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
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
            // Tracking is enabled only after the whole object is read. Fields set during
            // deserialization therefore pass the key guard, and later edits are recorded.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Left empty because there are no references to clear; being virtual, it can be overridden
        /// by a derived type.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
        }

        #endregion

        #region Entity STCore implementation

        public override int GetHashCode()
        {
            // A positive ID is used as the hash (ID 12 gives 12). ID 0 falls back to the reference
            // hash, so the hash changes once a key is assigned.
            return (this.ID > 0) ? (int)this.ID : base.GetHashCode();
        }

        #endregion
    }

}
