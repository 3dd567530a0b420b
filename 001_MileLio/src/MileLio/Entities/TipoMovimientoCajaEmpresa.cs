/*
 * Self-tracking entity that links a cash movement type to a company, a currency and an accounting
 * account, with audit fields, three numeric and three text spare values, and a row version. Each
 * primitive setter ignores a value equal to the current one, hands the old value to the
 * ObjectChangeTracker, stores the new value and calls OnPropertyChanged, which marks the entity
 * Modified unless it is Added or Deleted. Navigation setters copy the related entity's key into
 * the matching foreign-key property and start tracking on that entity when this one tracks and it
 * does not. The tracker is created on first access, tracking is switched on once deserialization
 * ends, and a move to Deleted clears the account, company and currency references.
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
    /// Entidad self-tracking de TipoMovimientoCajaEmpresaSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class TipoMovimientoCajaEmpresa : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Backing field of the key; ID and GetHashCode read it directly.
        /// </summary>
        long _iDTipoMovimientoCajaEmpresa;
        long _iDTipoMovimientoCaja;
        long _iDEmpresa;
        long _iDMoneda;
        long _iDCuentaContable;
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
        CuentaContable _cuentaContable;
        Empresa _empresa;
        Moneda _moneda;
        TipoMovimientoCaja _tipoMovimientoCaja;

        public long ID { get { return _iDTipoMovimientoCajaEmpresa; } }
        /// <summary>
        /// Names the key property and states that the key is a single column, both as static
        /// members and as instance members.
        /// </summary>
        public static string StaticIDPropertyName { get { return "IDTipoMovimientoCajaEmpresa"; } }
        public string IDPropertyName { get { return "IDTipoMovimientoCajaEmpresa"; } }
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDTipoMovimientoCajaEmpresa
        {
            get { return _iDTipoMovimientoCajaEmpresa; }
            set
            {
                if (_iDTipoMovimientoCajaEmpresa != value)
                {
                    // Once tracking is on, the key can only change while the entity is still
                    // Added; during deserialization tracking is not yet enabled, so the serializer
                    // can set it freely. Unlike other setters, no original value is recorded for
                    // the key.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDTipoMovimientoCajaEmpresa' is part of the object's key and cannot be changed.");
                    _iDTipoMovimientoCajaEmpresa = value;
                    OnPropertyChanged("IDTipoMovimientoCajaEmpresa");
                }
            }
        }

        [DataMember]
        public long IDTipoMovimientoCaja
        {
            get { return _iDTipoMovimientoCaja; }
            set
            {
                if (_iDTipoMovimientoCaja != value)
                {
                    // The old value goes to the tracker before the assignment below overwrites it;
                    // after the assignment it would be lost.
                    ChangeTracker.RecordOriginalValue("IDTipoMovimientoCaja", _iDTipoMovimientoCaja);
                    _iDTipoMovimientoCaja = value;
                    OnPropertyChanged("IDTipoMovimientoCaja");
                }
            }
        }

        [DataMember]
        public long IDEmpresa
        {
            get { return _iDEmpresa; }
            set
            {
                if (_iDEmpresa != value)
                {
                    ChangeTracker.RecordOriginalValue("IDEmpresa", _iDEmpresa);
                    _iDEmpresa = value;
                    OnPropertyChanged("IDEmpresa");
                }
            }
        }

        [DataMember]
        public long IDMoneda
        {
            get { return _iDMoneda; }
            set
            {
                if (_iDMoneda != value)
                {
                    ChangeTracker.RecordOriginalValue("IDMoneda", _iDMoneda);
                    _iDMoneda = value;
                    OnPropertyChanged("IDMoneda");
                }
            }
        }

        [DataMember]
        public long IDCuentaContable
        {
            get { return _iDCuentaContable; }
            set
            {
                if (_iDCuentaContable != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCuentaContable", _iDCuentaContable);
                    _iDCuentaContable = value;
                    OnPropertyChanged("IDCuentaContable");
                }
            }
        }

        /// <summary>
        /// Audit fields use the same record-then-notify pattern, so editing them also moves an
        /// Unchanged entity to Modified.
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
                // The lifted != on long? counts null to 5, or 5 to null, as a change, while null
                // to null is not one.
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
                // Because NaN != NaN is true, assigning double.NaN over a stored NaN still records
                // a change and raises PropertyChanged.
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
                // String != compares contents, so assigning an equal string held in another
                // instance is ignored.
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
                // Arrays compare by reference here, so a new byte[] with identical bytes still
                // counts as a change.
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
        public CuentaContable CuentaContable
        {
            get { return _cuentaContable; }
            set
            {
                // Reference comparison: a distinct instance that represents the same row still
                // counts as a change and replaces the stored one.
                if (!ReferenceEquals(_cuentaContable, value))
                {
                    ChangeTracker.RecordOriginalValue("CuentaContable", _cuentaContable);
                    _cuentaContable = value;
                    // Only a non-null value copies its key; for example an account with ID 7 sets
                    // IDCuentaContable to 7, and that setter is what marks this entity Modified.
                    // Assigning null leaves IDCuentaContable as it was.
                    if (value != null)
                        IDCuentaContable = value.ID;
                    // Starts tracking on the related entity so edits made to it after it is
                    // attached are recorded as well.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    // This only notifies; the state change comes from the foreign-key setter
                    // above.
                    OnNavigationPropertyChanged("CuentaContable");
                }
            }
        }

        [DataMember]
        public Empresa Empresa
        {
            get { return _empresa; }
            set
            {
                if (!ReferenceEquals(_empresa, value))
                {
                    ChangeTracker.RecordOriginalValue("Empresa", _empresa);
                    _empresa = value;
                    if (value != null)
                        IDEmpresa = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("Empresa");
                }
            }
        }

        [DataMember]
        public Moneda Moneda
        {
            get { return _moneda; }
            set
            {
                if (!ReferenceEquals(_moneda, value))
                {
                    ChangeTracker.RecordOriginalValue("Moneda", _moneda);
                    _moneda = value;
                    if (value != null)
                        IDMoneda = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("Moneda");
                }
            }
        }

        [DataMember]
        public TipoMovimientoCaja TipoMovimientoCaja
        {
            get { return _tipoMovimientoCaja; }
            set
            {
                if (!ReferenceEquals(_tipoMovimientoCaja, value))
                {
                    ChangeTracker.RecordOriginalValue("TipoMovimientoCaja", _tipoMovimientoCaja);
                    _tipoMovimientoCaja = value;
                    if (value != null)
                    {
                        // The key is read from IDTipoMovimientoCaja on the related entity rather
                        // than from an ID property.
                        IDTipoMovimientoCaja = value.IDTipoMovimientoCaja;
                    }
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("TipoMovimientoCaja");
                }
            }
        }
        #endregion

        #region ChangeTracking
        /// <summary>
        /// Added and Deleted are left alone so a new entity is still inserted and a deleted one is
        /// still removed after later edits.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Explicit implementation, so handlers can only be attached through an
        /// INotifyPropertyChanged reference.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        event PropertyChangedEventHandler _propertyChanged;
        ObjectChangeTracker _changeTracker;

        /// <summary>
        /// The getter creates a tracker on first read, so it never returns null; being a
        /// DataMember, the tracker is serialized with the entity.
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
                // Unsubscribing from the old tracker keeps its state changes from clearing this
                // entity's references after it has been replaced.
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Assigning null goes through the navigation setters, so each cleared reference is
            // passed to the tracker as an original value.
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Set from the start to the end of data-contract deserialization of this object.
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Tracking starts only after every member has been read, so values loaded from the
            // stream are not recorded as changes.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            CuentaContable = null;
            Empresa = null;
            Moneda = null;
        }
        #endregion

        public override int GetHashCode()
        {
            // A positive key is truncated to int, for example 4294967297 becomes 1; a key of 0 or
            // less falls back to the object's default hash, so the hash changes once a positive
            // key is assigned.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            // Equality is delegated to the IsEntityEqual extension rather than to reference
            // comparison.
            return this.IsEntityEqual(o);
        }

        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // No unique keys are declared; a new empty list is returned on each call.
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// Performs no checks here; being virtual, a derived class can add them.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
