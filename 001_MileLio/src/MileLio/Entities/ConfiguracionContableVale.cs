/*
 * Holds one configuration row that ties a TipoDocumento, an Empresa and a Moneda to three
 * CuentaContable accounts, for emission, collection and discounts, each through a long foreign
 * key. Scalar setters skip equal values, hand the old value to ChangeTracker.RecordOriginalValue,
 * store the new one and call OnPropertyChanged. That call sets Modified unless the state is Added
 * or Deleted, then raises PropertyChanged. Reference setters copy the related object's ID into the
 * matching foreign key, which is what marks the row modified when a reference really changes. A
 * lazily created tracker triggers ClearNavigationProperties, which nulls all six references when
 * the row moves to Deleted, and tracking is switched on after data contract deserialization.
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
    /// Entidad self-tracking de ConfiguracionContableValeSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class ConfiguracionContableVale : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Backing fields. Each is written only through its property, and every property except the
        /// key records the old value with the tracker first.
        /// </summary>
        long _iDConfiguracionContableVale;
        long _iDTipoDocumento;
        long _iDCuentaEmision;
        long _iDCuentaCobro;
        long _iDEmpresa;
        long _iDMoneda;
        long _usrCreacion;
        DateTime _fechaCreacion;
        long? _usrModificacion;
        DateTime? _fechaModificacion;
        /// <summary>
        /// Dato1 to Dato6 are three nullable doubles and three strings with no rule in this class;
        /// they are only stored, tracked and serialized.
        /// </summary>
        double? _dato1;
        double? _dato2;
        double? _dato3;
        string _dato4;
        string _dato5;
        string _dato6;
        /// <summary>
        /// Held as an array reference, which is what the RowVersion setter compares.
        /// </summary>
        byte[] _rowVersion;
        /// <summary>
        /// IDCuentaDescuentos sits after RowVersion but behaves like the other foreign keys, and
        /// CuentaDescuentos keeps it in step.
        /// </summary>
        long _iDCuentaDescuentos;
        /// <summary>
        /// Three separate references share the CuentaContable type. Each has its own foreign key,
        /// so the same account object may fill any or all of them.
        /// </summary>
        CuentaContable _cuentaCobro;
        CuentaContable _cuentaEmision;
        CuentaContable _cuentaDescuentos;
        Empresa _empresa;
        Moneda _moneda;
        TipoDocumento _tipoDocumento;

        /// <summary>
        /// Gives generic entity code the key under one name; GetHashCode depends on it.
        /// </summary>
        public long ID { get { return _iDConfiguracionContableVale; } }
        /// <summary>
        /// The static and instance members return identical values, so the key name and the
        /// single-key flag are available with or without an instance.
        /// </summary>
        public static string StaticIDPropertyName { get { return "IDConfiguracionContableVale"; } }
        public string IDPropertyName { get { return "IDConfiguracionContableVale"; } }
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDConfiguracionContableVale
        {
            get { return _iDConfiguracionContableVale; }
            set
            {
                if (_iDConfiguracionContableVale != value)
                {
                    // With tracking on, the key may change only while the row is Added. Any other
                    // state throws before the field is touched, so a failed set leaves the object
                    // unchanged.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDConfiguracionContableVale' is part of the object's key and cannot be changed.");
                    _iDConfiguracionContableVale = value;
                    OnPropertyChanged("IDConfiguracionContableVale");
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
                    // Recording comes before assignment, so the tracker receives the value the row
                    // held before this edit.
                    ChangeTracker.RecordOriginalValue("IDTipoDocumento", _iDTipoDocumento);
                    _iDTipoDocumento = value;
                    OnPropertyChanged("IDTipoDocumento");
                }
            }
        }

        [DataMember]
        public long IDCuentaEmision
        {
            get { return _iDCuentaEmision; }
            set
            {
                if (_iDCuentaEmision != value)
                {
                    // The emission, collection and discount account keys are independent longs;
                    // nothing here stops two of them from holding the same account.
                    ChangeTracker.RecordOriginalValue("IDCuentaEmision", _iDCuentaEmision);
                    _iDCuentaEmision = value;
                    OnPropertyChanged("IDCuentaEmision");
                }
            }
        }

        [DataMember]
        public long IDCuentaCobro
        {
            get { return _iDCuentaCobro; }
            set
            {
                if (_iDCuentaCobro != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCuentaCobro", _iDCuentaCobro);
                    _iDCuentaCobro = value;
                    OnPropertyChanged("IDCuentaCobro");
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

        /// <summary>
        /// Creation and modification data use the same tracked setter pattern; this class never
        /// assigns them itself.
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
                // Reference comparison on arrays means a new array with the same bytes still
                // counts as a change and marks the row Modified.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }

        [DataMember]
        public long IDCuentaDescuentos
        {
            get { return _iDCuentaDescuentos; }
            set
            {
                if (_iDCuentaDescuentos != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCuentaDescuentos", _iDCuentaDescuentos);
                    _iDCuentaDescuentos = value;
                    OnPropertyChanged("IDCuentaDescuentos");
                }
            }
        }
        #endregion

        #region Navigation Properties
        [DataMember]
        public CuentaContable CuentaCobro
        {
            get { return _cuentaCobro; }
            set
            {
                // Compared by reference, so a second instance with the same key still replaces the
                // stored object and notifies listeners.
                if (!ReferenceEquals(_cuentaCobro, value))
                {
                    ChangeTracker.RecordOriginalValue("CuentaCobro", _cuentaCobro);
                    _cuentaCobro = value;
                    // Only a non-null account copies its ID, so clearing CuentaCobro leaves
                    // IDCuentaCobro as it was. For example, if IDCuentaCobro is 7 and CuentaCobro
                    // is set to null, IDCuentaCobro stays 7.
                    if (value != null)
                        IDCuentaCobro = value.ID;
                    // A related object joins tracking only when this row is tracking and it is not
                    // yet; otherwise its tracking is left as it is.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    // Raises PropertyChanged without setting Modified; the state moves only if the
                    // foreign-key setter saw a different value.
                    OnNavigationPropertyChanged("CuentaCobro");
                }
            }
        }

        [DataMember]
        public CuentaContable CuentaEmision
        {
            get { return _cuentaEmision; }
            set
            {
                if (!ReferenceEquals(_cuentaEmision, value))
                {
                    ChangeTracker.RecordOriginalValue("CuentaEmision", _cuentaEmision);
                    _cuentaEmision = value;
                    // If the new account's ID equals the current IDCuentaEmision, the foreign-key
                    // setter returns early, so the reference changes while the state stays as it
                    // was.
                    if (value != null)
                        IDCuentaEmision = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("CuentaEmision");
                }
            }
        }

        [DataMember]
        public CuentaContable CuentaDescuentos
        {
            get { return _cuentaDescuentos; }
            set
            {
                if (!ReferenceEquals(_cuentaDescuentos, value))
                {
                    ChangeTracker.RecordOriginalValue("CuentaDescuentos", _cuentaDescuentos);
                    _cuentaDescuentos = value;
                    // Writes IDCuentaDescuentos, so swapping the discount account from ID 3 to ID
                    // 5 records 3 as the original and marks the row Modified.
                    if (value != null)
                        IDCuentaDescuentos = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("CuentaDescuentos");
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
        public TipoDocumento TipoDocumento
        {
            get { return _tipoDocumento; }
            set
            {
                if (!ReferenceEquals(_tipoDocumento, value))
                {
                    ChangeTracker.RecordOriginalValue("TipoDocumento", _tipoDocumento);
                    _tipoDocumento = value;
                    // TipoDocumento supplies its key through ID, like the other references in this
                    // class.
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
            // Added and Deleted survive property edits, so a new or deleted row never turns into a
            // Modified one. Unchanged and Modified both end up Modified.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            // Reference changes notify listeners but leave the state alone; the foreign-key path
            // handles the state.
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Explicit implementation: listeners must subscribe through INotifyPropertyChanged, and
        /// both notify methods raise the private delegate behind it.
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
                // Built on first access so setters never meet a null tracker, with the deletion
                // handler attached at once.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Detaching before replacing stops an outgoing tracker from clearing this row's
                // references. Re-attaching keeps deletion working with the incoming one, and a
                // null assignment is replaced by a fresh tracker on the next read.
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Only the move to Deleted triggers clearing; other state changes are ignored here.
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        /// <summary>
        /// Toggled only by the serialization callbacks below. This class never reads it, but
        /// derived classes can.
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
            // Tracking is enabled after all members are read, regardless of what the tracker held
            // during reading, so later edits are recorded.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // Each null assignment goes through the reference setter, which records the old object
            // and raises PropertyChanged. The six foreign keys keep their values because null
            // skips the key copy.
            CuentaCobro = null;
            CuentaEmision = null;
            CuentaDescuentos = null;
            Empresa = null;
            Moneda = null;
            TipoDocumento = null;
        }
        #endregion

        public override int GetHashCode()
        {
            // A positive key is truncated to int and used as the hash, so ID 100 gives 100. An ID
            // of 0 or less uses the reference hash, which changes when a positive key is later
            // assigned.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            // Delegates to the IsEntityEqual extension, and GetHashCode has to stay consistent
            // with its notion of equality.
            return this.IsEntityEqual(o);
        }

        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // A new empty list on every call means no unique constraint beyond the key; derived
            // classes may override it.
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// Contains no checks; being virtual, it lets a derived class supply them.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
