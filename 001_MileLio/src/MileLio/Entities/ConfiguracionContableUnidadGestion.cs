/*
 * Holds one accounting configuration row that links a management unit, a company, a currency, an
 * account and a VAT tax, with an optional quality and optional purchase accounts, plus audit
 * fields and free data slots. Scalar setters pass the old value to ChangeTracker before storing
 * the new one, and OnPropertyChanged moves the entity to Modified. Foreign-key setters drop a
 * loaded reference whose key no longer matches. Reference setters run a Fixup method that keeps
 * the related entity's collection, the key and the tracker's original values in step. While
 * IsDeserializing is set, all of this reconciliation is suspended. When the tracker reports
 * Deleted, every reference is cleared so the entity leaves all related collections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference lets the serializer write a shared instance once and restore cycles, which arise
    /// because each referenced entity lists this one in a collection. The KnownType entries name
    /// the types that can appear in the reference members.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Calidad))]
    [KnownType(typeof(CuentaContable))]
    [KnownType(typeof(Empresa))]
    [KnownType(typeof(Moneda))]
    [KnownType(typeof(UnidadGestion))]
    [KnownType(typeof(Impuesto))]
    public class ConfiguracionContableUnidadGestion: IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Read-only alias of the key field for code written against the entity interfaces. It is
        /// excluded from serialization because IDConfiguracionContableUnidadGestion already carries
        /// the same value.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDConfiguracionContableUnidadGestion; }
        }
    
        /// <summary>
        /// Returns the same name as IDPropertyName, so callers can get the key name with or without
        /// an instance.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDConfiguracionContableUnidadGestion"; }
        }
    
        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDConfiguracionContableUnidadGestion"; }
        }
    
        /// <summary>
        /// True because the key is the one property named by IDPropertyName; the instance member
        /// below returns the same answer.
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
        public long IDConfiguracionContableUnidadGestion
        {
            get { return _iDConfiguracionContableUnidadGestion; }
            set
            {
                // Assigning the current value again does nothing: no tracker check, no exception
                // and no notification.
                if (_iDConfiguracionContableUnidadGestion != value)
                {
                    // The key may change only while tracking is off or while the entity is still
                    // Added. Otherwise the setter throws and the field keeps its old value.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDConfiguracionContableUnidadGestion' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDConfiguracionContableUnidadGestion = value;
                    // Goes through OnPropertyChanged, which keeps an Added entity in Added, so
                    // setting the key on a new entity does not turn it into an update.
                    OnPropertyChanged("IDConfiguracionContableUnidadGestion");
                }
            }
        }
        private long _iDConfiguracionContableUnidadGestion;
    
        /// <summary>
        /// Foreign key to Empresa. The setter records the old value, drops a loaded Empresa whose
        /// key differs, then stores the key and notifies. When FixupEmpresa copies the key from a
        /// newly assigned Empresa with IDEmpresa 7, the reference is already that Empresa with key
        /// 7, so it is kept.
        /// </summary>
        [DataMember]
        public long IDEmpresa
        {
            get { return _iDEmpresa; }
            set
            {
                if (_iDEmpresa != value)
                {
                    // Called before the field is overwritten so the tracker receives the value
                    // being replaced.
                    ChangeTracker.RecordOriginalValue("IDEmpresa", _iDEmpresa);
                    // While deserializing, keys and references are read in stream order, so a key
                    // must not clear a reference that was read alongside it.
                    if (!IsDeserializing)
                    {
                        if (this.Empresa != null && this.Empresa.IDEmpresa != value)
                        {
                            // This runs the Empresa setter and FixupEmpresa with null, which
                            // removes this entity from the old company's collection. For this
                            // non-nullable key the fixup leaves IDEmpresa alone, so the value
                            // stored below stands.
                            this.Empresa = null;
                        }
                    }
                    _iDEmpresa = value;
                    OnPropertyChanged("IDEmpresa");
                }
            }
        }
        private long _iDEmpresa;
    
        /// <summary>
        /// Same pattern as IDEmpresa, checked against the loaded UnidadGestion; clearing that
        /// reference leaves this non-nullable key to be set below.
        /// </summary>
        [DataMember]
        public long IDUnidadGestion
        {
            get { return _iDUnidadGestion; }
            set
            {
                if (_iDUnidadGestion != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUnidadGestion", _iDUnidadGestion);
                    if (!IsDeserializing)
                    {
                        if (this.UnidadGestion != null && this.UnidadGestion.IDUnidadGestion != value)
                        {
                            this.UnidadGestion = null;
                        }
                    }
                    _iDUnidadGestion = value;
                    OnPropertyChanged("IDUnidadGestion");
                }
            }
        }
        private long _iDUnidadGestion;
    
        /// <summary>
        /// Nullable key to Calidad. The lifted != treats null to null as no change and null to 5 as
        /// a change.
        /// </summary>
        [DataMember]
        public Nullable<long> IDCalidad
        {
            get { return _iDCalidad; }
            set
            {
                if (_iDCalidad != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCalidad", _iDCalidad);
                    if (!IsDeserializing)
                    {
                        if (this.Calidad != null && this.Calidad.IDCalidad != value)
                        {
                            // Setting Calidad to null runs FixupCalidad without skipKeys, and that
                            // fixup assigns IDCalidad = null through this same setter. The nested
                            // call records and announces a null key before control returns here
                            // and stores the new value. Changing 5 to 9 while Calidad 5 is loaded
                            // therefore raises IDCalidad twice, ending at 9.
                            this.Calidad = null;
                        }
                    }
                    _iDCalidad = value;
                    OnPropertyChanged("IDCalidad");
                }
            }
        }
        private Nullable<long> _iDCalidad;
    
        /// <summary>
        /// Same pattern as IDEmpresa for the currency reference.
        /// </summary>
        [DataMember]
        public long IDMoneda
        {
            get { return _iDMoneda; }
            set
            {
                if (_iDMoneda != value)
                {
                    ChangeTracker.RecordOriginalValue("IDMoneda", _iDMoneda);
                    if (!IsDeserializing)
                    {
                        if (this.Moneda != null && this.Moneda.IDMoneda != value)
                        {
                            this.Moneda = null;
                        }
                    }
                    _iDMoneda = value;
                    OnPropertyChanged("IDMoneda");
                }
            }
        }
        private long _iDMoneda;
    
        /// <summary>
        /// Key of the main account reference only; the three other account references have their
        /// own keys below.
        /// </summary>
        [DataMember]
        public long IDCuentaContable
        {
            get { return _iDCuentaContable; }
            set
            {
                if (_iDCuentaContable != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCuentaContable", _iDCuentaContable);
                    if (!IsDeserializing)
                    {
                        if (this.CuentaContable != null && this.CuentaContable.IDCuentaContable != value)
                        {
                            this.CuentaContable = null;
                        }
                    }
                    _iDCuentaContable = value;
                    OnPropertyChanged("IDCuentaContable");
                }
            }
        }
        private long _iDCuentaContable;
    
        /// <summary>
        /// The audit, data, version and flag properties below have no related reference, so their
        /// setters only record the old value, store the new one and notify.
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
    
        /// <summary>
        /// DateTime and the nullable types below compare by value, so assigning an equal date is
        /// not a change.
        /// </summary>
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
        private DateTime _fechaCreacion;
    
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
        private Nullable<DateTime> _fechaModificacion;
    
        /// <summary>
        /// The lifted != on nullable doubles counts null to 0 as a change and null to null as none.
        /// </summary>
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
        /// String != compares contents, so an equal string from another instance is not a change,
        /// while null to empty is one.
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
    
        /// <summary>
        /// Arrays are compared by reference here, so assigning a new array with identical bytes
        /// still counts as a change, records the old array and marks the entity Modified.
        /// </summary>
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
        private byte[] _rowVersion;
    
        /// <summary>
        /// EsSaldo is one of the six members of the unique constraint built in
        /// GetUniqueKeyProperties.
        /// </summary>
        [DataMember]
        public bool EsSaldo
        {
            get { return _esSaldo; }
            set
            {
                if (_esSaldo != value)
                {
                    ChangeTracker.RecordOriginalValue("EsSaldo", _esSaldo);
                    _esSaldo = value;
                    OnPropertyChanged("EsSaldo");
                }
            }
        }
        private bool _esSaldo;
    
        [DataMember]
        public Nullable<double> MarkupObjetivo
        {
            get { return _markupObjetivo; }
            set
            {
                if (_markupObjetivo != value)
                {
                    ChangeTracker.RecordOriginalValue("MarkupObjetivo", _markupObjetivo);
                    _markupObjetivo = value;
                    OnPropertyChanged("MarkupObjetivo");
                }
            }
        }
        private Nullable<double> _markupObjetivo;
    
        /// <summary>
        /// Checked against ImpuestoIVA.IDImpuesto, the tax's own key name, and FixupImpuestoIVA
        /// copies that key back into this property.
        /// </summary>
        [DataMember]
        public long IDImpuestoIVA
        {
            get { return _iDImpuestoIVA; }
            set
            {
                if (_iDImpuestoIVA != value)
                {
                    ChangeTracker.RecordOriginalValue("IDImpuestoIVA", _iDImpuestoIVA);
                    if (!IsDeserializing)
                    {
                        if (ImpuestoIVA != null && ImpuestoIVA.IDImpuesto != value)
                        {
                            ImpuestoIVA = null;
                        }
                    }
                    _iDImpuestoIVA = value;
                    OnPropertyChanged("IDImpuestoIVA");
                }
            }
        }
        private long _iDImpuestoIVA;
    
        /// <summary>
        /// Non-nullable key to a second CuentaContable reference. It is compared with
        /// CuentaDescuentos.IDCuentaContable and does not depend on IDCuentaContable.
        /// </summary>
        [DataMember]
        public long IDCuentaDescuentos
        {
            get { return _iDCuentaDescuentos; }
            set
            {
                if (_iDCuentaDescuentos != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCuentaDescuentos", _iDCuentaDescuentos);
                    if (!IsDeserializing)
                    {
                        if (CuentaDescuentos != null && CuentaDescuentos.IDCuentaContable != value)
                        {
                            CuentaDescuentos = null;
                        }
                    }
                    _iDCuentaDescuentos = value;
                    OnPropertyChanged("IDCuentaDescuentos");
                }
            }
        }
        private long _iDCuentaDescuentos;
    
        /// <summary>
        /// Nullable key to a third account reference; a mismatch clears CuentaContableCompras.
        /// </summary>
        [DataMember]
        public Nullable<long> IDCuentaContableCompras
        {
            get { return _iDCuentaContableCompras; }
            set
            {
                if (_iDCuentaContableCompras != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCuentaContableCompras", _iDCuentaContableCompras);
                    if (!IsDeserializing)
                    {
                        if (CuentaContableCompras != null && CuentaContableCompras.IDCuentaContable != value)
                        {
                            // As with IDCalidad, the nested fixup first sets this key to null
                            // through this setter, then the new value is stored when control
                            // returns.
                            CuentaContableCompras = null;
                        }
                    }
                    _iDCuentaContableCompras = value;
                    OnPropertyChanged("IDCuentaContableCompras");
                }
            }
        }
        private Nullable<long> _iDCuentaContableCompras;
    
        /// <summary>
        /// Nullable key to the fourth account reference, handled like IDCuentaContableCompras.
        /// </summary>
        [DataMember]
        public Nullable<long> IDCuentaDescuentosCompras
        {
            get { return _iDCuentaDescuentosCompras; }
            set
            {
                if (_iDCuentaDescuentosCompras != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCuentaDescuentosCompras", _iDCuentaDescuentosCompras);
                    if (!IsDeserializing)
                    {
                        if (CuentaDescuentosCompras != null && CuentaDescuentosCompras.IDCuentaContable != value)
                        {
                            // The nested FixupCuentaDescuentosCompras briefly sets this key to
                            // null before the assignment below stores the new value.
                            CuentaDescuentosCompras = null;
                        }
                    }
                    _iDCuentaDescuentosCompras = value;
                    OnPropertyChanged("IDCuentaDescuentosCompras");
                }
            }
        }
        private Nullable<long> _iDCuentaDescuentosCompras;

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// Reference setters compare by reference and store the new value first. Then, unless
        /// ManualPropertySet is on, they run the fixup with the previous value and notify. With
        /// ManualPropertySet on, only the field changes: collections, keys and original values stay
        /// as they were.
        /// </summary>
        [DataMember]
        public Calidad Calidad
        {
            get { return _calidad; }
            set
            {
                if (!ReferenceEquals(_calidad, value))
                {
                    // The previous value is kept so the fixup can take this entity out of the old
                    // target's collection.
                    var previousValue = _calidad;
                    _calidad = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupCalidad(previousValue);
                        OnNavigationPropertyChanged("Calidad");
                    }
                }
            }
        }
        private Calidad _calidad;
    
        /// <summary>
        /// Main account reference; its fixup uses the account's
        /// ConfiguracionesContablesUnidadGestion collection. The other three account references use
        /// other collections on the same type, so one account can hold this entity in several
        /// lists.
        /// </summary>
        [DataMember]
        public CuentaContable CuentaContable
        {
            get { return _cuentaContable; }
            set
            {
                if (!ReferenceEquals(_cuentaContable, value))
                {
                    var previousValue = _cuentaContable;
                    _cuentaContable = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupCuentaContable(previousValue);
                        OnNavigationPropertyChanged("CuentaContable");
                    }
                }
            }
        }
        private CuentaContable _cuentaContable;
    
        [DataMember]
        public Empresa Empresa
        {
            get { return _empresa; }
            set
            {
                if (!ReferenceEquals(_empresa, value))
                {
                    var previousValue = _empresa;
                    _empresa = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupEmpresa(previousValue);
                        OnNavigationPropertyChanged("Empresa");
                    }
                }
            }
        }
        private Empresa _empresa;
    
        [DataMember]
        public Moneda Moneda
        {
            get { return _moneda; }
            set
            {
                if (!ReferenceEquals(_moneda, value))
                {
                    var previousValue = _moneda;
                    _moneda = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupMoneda(previousValue);
                        OnNavigationPropertyChanged("Moneda");
                    }
                }
            }
        }
        private Moneda _moneda;
    
        [DataMember]
        public UnidadGestion UnidadGestion
        {
            get { return _unidadGestion; }
            set
            {
                if (!ReferenceEquals(_unidadGestion, value))
                {
                    var previousValue = _unidadGestion;
                    _unidadGestion = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUnidadGestion(previousValue);
                        OnNavigationPropertyChanged("UnidadGestion");
                    }
                }
            }
        }
        private UnidadGestion _unidadGestion;
    
        /// <summary>
        /// The tax reference; FixupImpuestoIVA keeps this entity in the tax's Conf_Contable_UG
        /// collection.
        /// </summary>
        [DataMember]
        public Impuesto ImpuestoIVA
        {
            get { return _impuestoIVA; }
            set
            {
                if (!ReferenceEquals(_impuestoIVA, value))
                {
                    var previousValue = _impuestoIVA;
                    _impuestoIVA = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupImpuestoIVA(previousValue);
                        OnNavigationPropertyChanged("ImpuestoIVA");
                    }
                }
            }
        }
        private Impuesto _impuestoIVA;
    
        /// <summary>
        /// Its fixup keeps this entity in the account's Conf_Contable_UG1 collection.
        /// </summary>
        [DataMember]
        public CuentaContable CuentaDescuentos
        {
            get { return _cuentaDescuentos; }
            set
            {
                if (!ReferenceEquals(_cuentaDescuentos, value))
                {
                    var previousValue = _cuentaDescuentos;
                    _cuentaDescuentos = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupCuentaDescuentos(previousValue);
                        OnNavigationPropertyChanged("CuentaDescuentos");
                    }
                }
            }
        }
        private CuentaContable _cuentaDescuentos;
    
        /// <summary>
        /// Its fixup keeps this entity in the account's Conf_Contable_UG collection and clears its
        /// nullable key when the reference is removed.
        /// </summary>
        [DataMember]
        public CuentaContable CuentaDescuentosCompras
        {
            get { return _cuentaDescuentosCompras; }
            set
            {
                if (!ReferenceEquals(_cuentaDescuentosCompras, value))
                {
                    var previousValue = _cuentaDescuentosCompras;
                    _cuentaDescuentosCompras = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupCuentaDescuentosCompras(previousValue);
                        OnNavigationPropertyChanged("CuentaDescuentosCompras");
                    }
                }
            }
        }
        private CuentaContable _cuentaDescuentosCompras;
    
        /// <summary>
        /// Its fixup keeps this entity in the account's Conf_Contable_UG11 collection and clears
        /// its nullable key when the reference is removed.
        /// </summary>
        [DataMember]
        public CuentaContable CuentaContableCompras
        {
            get { return _cuentaContableCompras; }
            set
            {
                if (!ReferenceEquals(_cuentaContableCompras, value))
                {
                    var previousValue = _cuentaContableCompras;
                    _cuentaContableCompras = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupCuentaContableCompras(previousValue);
                        OnNavigationPropertyChanged("CuentaContableCompras");
                    }
                }
            }
        }
        private CuentaContable _cuentaContableCompras;

        #endregion
        #region ChangeTracking
    
        /// <summary>
        /// Any scalar change moves an Unchanged or Modified entity to Modified. Added and Deleted
        /// are kept, so a new entity stays an insert and a deleted one stays a delete. The event is
        /// raised after the state update whether or not the state changed.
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
        /// Reference changes raise the event but leave the state alone. Any key the fixup changes
        /// goes through its key setter and OnPropertyChanged, which marks the entity Modified.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Explicit implementation routes subscriptions to the private _propertyChanged field, so
        /// handlers attach only through an INotifyPropertyChanged reference.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// Created on first read, so every setter can use ChangeTracker without a null check.
        /// Assigning a tracker moves the ObjectStateChanging subscription from the old instance to
        /// the new one, so only the current tracker can trigger ClearNavigationProperties.
        /// Assigning null unsubscribes, and the next read creates a fresh tracker.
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
    
        /// <summary>
        /// Clearing the references when the tracker reports Deleted runs every fixup, which takes
        /// this entity out of each related collection.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        #endregion
        #region Association Fixup
    
        /// <summary>
        /// Brings the Calidad side and IDCalidad in line after the reference changes. It does
        /// nothing while deserializing. Otherwise it removes this entity from the previous
        /// quality's Conf_Contable_UG, adds it once to the new one's, copies the key and updates
        /// the tracker's original value. With skipKeys true, a cleared reference leaves IDCalidad
        /// unchanged; the Calidad setter uses the default false.
        /// </summary>
        private void FixupCalidad(Calidad previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Conf_Contable_UG.Contains(this))
            {
                previousValue.Conf_Contable_UG.Remove(this);
            }
    
            if (Calidad != null)
            {
                // Checking Contains before Add keeps this entity from being listed twice when the
                // related side already holds it.
                if (!Calidad.Conf_Contable_UG.Contains(this))
                {
                    Calidad.Conf_Contable_UG.Add(this);
                }
                // Goes through the IDCalidad setter, which finds Calidad already set with the same
                // key and therefore keeps the reference.
                IDCalidad = Calidad.IDCalidad;
            }
            else if (!skipKeys)
            {
                IDCalidad = null;
            }
    
            // Original-value bookkeeping. If the reference returns to the recorded original, the
            // entry is dropped because nothing differs. Otherwise the previous reference is
            // recorded. With original A, setting B records A; setting A again finds A recorded and
            // removes the entry.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Calidad") && ReferenceEquals(ChangeTracker.OriginalValues["Calidad"], Calidad))
                {
                    ChangeTracker.OriginalValues.Remove("Calidad");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Calidad", previousValue);
                }
                // Only a referenced entity whose tracker has tracking disabled gets StartTracking,
                // and only while this entity is itself tracking.
                if (Calidad != null && !Calidad.ChangeTracker.ChangeTrackingEnabled)
                {
                    Calidad.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same sequence as FixupCalidad for the main account, with no skipKeys option. Clearing
        /// the reference removes this entity from the old account's collection but leaves
        /// IDCuentaContable at its last value because that key is not nullable.
        /// </summary>
        private void FixupCuentaContable(CuentaContable previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.ConfiguracionesContablesUnidadGestion.Contains(this))
            {
                previousValue.ConfiguracionesContablesUnidadGestion.Remove(this);
            }
    
            if (CuentaContable != null)
            {
                if (!CuentaContable.ConfiguracionesContablesUnidadGestion.Contains(this))
                {
                    CuentaContable.ConfiguracionesContablesUnidadGestion.Add(this);
                }
                IDCuentaContable = CuentaContable.IDCuentaContable;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("CuentaContable") && ReferenceEquals(ChangeTracker.OriginalValues["CuentaContable"], CuentaContable))
                {
                    ChangeTracker.OriginalValues.Remove("CuentaContable");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("CuentaContable", previousValue);
                }
                if (CuentaContable != null && !CuentaContable.ChangeTracker.ChangeTrackingEnabled)
                {
                    CuentaContable.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same sequence for the company, using its ConfiguracionesContablesUnidadGestion
        /// collection. A null reference leaves IDEmpresa unchanged.
        /// </summary>
        private void FixupEmpresa(Empresa previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.ConfiguracionesContablesUnidadGestion.Contains(this))
            {
                previousValue.ConfiguracionesContablesUnidadGestion.Remove(this);
            }
    
            if (Empresa != null)
            {
                if (!Empresa.ConfiguracionesContablesUnidadGestion.Contains(this))
                {
                    Empresa.ConfiguracionesContablesUnidadGestion.Add(this);
                }
                IDEmpresa = Empresa.IDEmpresa;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Empresa") && ReferenceEquals(ChangeTracker.OriginalValues["Empresa"], Empresa))
                {
                    ChangeTracker.OriginalValues.Remove("Empresa");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Empresa", previousValue);
                }
                if (Empresa != null && !Empresa.ChangeTracker.ChangeTrackingEnabled)
                {
                    Empresa.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same sequence for the currency, using its ConfiguracionesContablesUnidadGestion
        /// collection. A null reference leaves IDMoneda unchanged.
        /// </summary>
        private void FixupMoneda(Moneda previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.ConfiguracionesContablesUnidadGestion.Contains(this))
            {
                previousValue.ConfiguracionesContablesUnidadGestion.Remove(this);
            }
    
            if (Moneda != null)
            {
                if (!Moneda.ConfiguracionesContablesUnidadGestion.Contains(this))
                {
                    Moneda.ConfiguracionesContablesUnidadGestion.Add(this);
                }
                IDMoneda = Moneda.IDMoneda;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Moneda") && ReferenceEquals(ChangeTracker.OriginalValues["Moneda"], Moneda))
                {
                    ChangeTracker.OriginalValues.Remove("Moneda");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Moneda", previousValue);
                }
                if (Moneda != null && !Moneda.ChangeTracker.ChangeTrackingEnabled)
                {
                    Moneda.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same sequence for the management unit, using its Conf_Contable_UG collection. A null
        /// reference leaves IDUnidadGestion unchanged.
        /// </summary>
        private void FixupUnidadGestion(UnidadGestion previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Conf_Contable_UG.Contains(this))
            {
                previousValue.Conf_Contable_UG.Remove(this);
            }
    
            if (UnidadGestion != null)
            {
                if (!UnidadGestion.Conf_Contable_UG.Contains(this))
                {
                    UnidadGestion.Conf_Contable_UG.Add(this);
                }
                IDUnidadGestion = UnidadGestion.IDUnidadGestion;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UnidadGestion") && ReferenceEquals(ChangeTracker.OriginalValues["UnidadGestion"], UnidadGestion))
                {
                    ChangeTracker.OriginalValues.Remove("UnidadGestion");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UnidadGestion", previousValue);
                }
                if (UnidadGestion != null && !UnidadGestion.ChangeTracker.ChangeTrackingEnabled)
                {
                    UnidadGestion.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same sequence for the tax. It copies IDImpuesto into IDImpuestoIVA, and a null reference
        /// leaves that key unchanged.
        /// </summary>
        private void FixupImpuestoIVA(Impuesto previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Conf_Contable_UG.Contains(this))
            {
                previousValue.Conf_Contable_UG.Remove(this);
            }
    
            if (ImpuestoIVA != null)
            {
                if (!ImpuestoIVA.Conf_Contable_UG.Contains(this))
                {
                    ImpuestoIVA.Conf_Contable_UG.Add(this);
                }
                IDImpuestoIVA = ImpuestoIVA.IDImpuesto;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("ImpuestoIVA") && ReferenceEquals(ChangeTracker.OriginalValues["ImpuestoIVA"], ImpuestoIVA))
                {
                    ChangeTracker.OriginalValues.Remove("ImpuestoIVA");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ImpuestoIVA", previousValue);
                }
                if (ImpuestoIVA != null && !ImpuestoIVA.ChangeTracker.ChangeTrackingEnabled)
                {
                    ImpuestoIVA.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same sequence for the discount account, using the account's Conf_Contable_UG1 collection
        /// so it stays separate from the main account's list.
        /// </summary>
        private void FixupCuentaDescuentos(CuentaContable previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Conf_Contable_UG1.Contains(this))
            {
                previousValue.Conf_Contable_UG1.Remove(this);
            }
    
            if (CuentaDescuentos != null)
            {
                if (!CuentaDescuentos.Conf_Contable_UG1.Contains(this))
                {
                    CuentaDescuentos.Conf_Contable_UG1.Add(this);
                }
                IDCuentaDescuentos = CuentaDescuentos.IDCuentaContable;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("CuentaDescuentos") && ReferenceEquals(ChangeTracker.OriginalValues["CuentaDescuentos"], CuentaDescuentos))
                {
                    ChangeTracker.OriginalValues.Remove("CuentaDescuentos");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("CuentaDescuentos", previousValue);
                }
                if (CuentaDescuentos != null && !CuentaDescuentos.ChangeTracker.ChangeTrackingEnabled)
                {
                    CuentaDescuentos.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Nullable counterpart of FixupCuentaDescuentos. When the reference is cleared and
        /// skipKeys is false, as the setter passes it, IDCuentaDescuentosCompras becomes null.
        /// </summary>
        private void FixupCuentaDescuentosCompras(CuentaContable previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Conf_Contable_UG.Contains(this))
            {
                previousValue.Conf_Contable_UG.Remove(this);
            }
    
            if (CuentaDescuentosCompras != null)
            {
                if (!CuentaDescuentosCompras.Conf_Contable_UG.Contains(this))
                {
                    CuentaDescuentosCompras.Conf_Contable_UG.Add(this);
                }
                IDCuentaDescuentosCompras = CuentaDescuentosCompras.IDCuentaContable;
            }
            else if (!skipKeys)
            {
                IDCuentaDescuentosCompras = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("CuentaDescuentosCompras") && ReferenceEquals(ChangeTracker.OriginalValues["CuentaDescuentosCompras"], CuentaDescuentosCompras))
                {
                    ChangeTracker.OriginalValues.Remove("CuentaDescuentosCompras");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("CuentaDescuentosCompras", previousValue);
                }
                if (CuentaDescuentosCompras != null && !CuentaDescuentosCompras.ChangeTracker.ChangeTrackingEnabled)
                {
                    CuentaDescuentosCompras.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Nullable counterpart for the purchase account, using Conf_Contable_UG11. A cleared
        /// reference sets IDCuentaContableCompras to null unless skipKeys is true.
        /// </summary>
        private void FixupCuentaContableCompras(CuentaContable previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Conf_Contable_UG11.Contains(this))
            {
                previousValue.Conf_Contable_UG11.Remove(this);
            }
    
            if (CuentaContableCompras != null)
            {
                if (!CuentaContableCompras.Conf_Contable_UG11.Contains(this))
                {
                    CuentaContableCompras.Conf_Contable_UG11.Add(this);
                }
                IDCuentaContableCompras = CuentaContableCompras.IDCuentaContable;
            }
            else if (!skipKeys)
            {
                IDCuentaContableCompras = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("CuentaContableCompras") && ReferenceEquals(ChangeTracker.OriginalValues["CuentaContableCompras"], CuentaContableCompras))
                {
                    ChangeTracker.OriginalValues.Remove("CuentaContableCompras");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("CuentaContableCompras", previousValue);
                }
                if (CuentaContableCompras != null && !CuentaContableCompras.ChangeTracker.ChangeTrackingEnabled)
                {
                    CuentaContableCompras.StartTracking();
                }
            }
        }

        #endregion
        #region Methods

        /// <summary>
        /// A saved entity hashes by key, so ID 42 gives 42. In an unchecked context, a key above
        /// int.MaxValue keeps only its low 32 bits, so distinct keys can share a hash. An entity
        /// with ID 0 or below uses the reference-based object hash, which changes once a positive
        /// key is assigned.
        /// </summary>
        public override int GetHashCode()
        {
            if (this.ID > 0) return (int)this.ID; return base.GetHashCode();
        }

        /// <summary>
        /// Checks six required references in a fixed order and throws InvalidPropertyValueException
        /// naming the first one for which IDsHelper.ReferenceNulleableID returns null. Calidad and
        /// the two purchase-account references are not checked, which matches their nullable keys.
        /// </summary>
        public void Validate()
        {
            if(IDsHelper.ReferenceNulleableID(this, x => x.UnidadGestion) == null)
                throw new InvalidPropertyValueException(this, "UnidadGestion");
            if(IDsHelper.ReferenceNulleableID(this, x => x.Moneda) == null)
                throw new InvalidPropertyValueException(this, "Moneda");
            if(IDsHelper.ReferenceNulleableID(this, x => x.Empresa) == null)
                throw new InvalidPropertyValueException(this, "Empresa");
            if(IDsHelper.ReferenceNulleableID(this, x => x.CuentaContable) == null)
                throw new InvalidPropertyValueException(this, "CuentaContable");
            if(IDsHelper.ReferenceNulleableID(this, x => x.ImpuestoIVA) == null)
                throw new InvalidPropertyValueException(this, "ImpuestoIVA");
            if(IDsHelper.ReferenceNulleableID(this, x => x.CuentaDescuentos) == null)
                throw new InvalidPropertyValueException(this, "CuentaDescuentos");
        }

        /// <summary>
        /// Returns one unnamed constraint over six members taken together: UnidadGestion, Calidad,
        /// Moneda, Empresa, EsSaldo and ImpuestoIVA. None of the account references belong to it,
        /// so two rows that differ only in accounts or Dato fields share the same combination.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            List<UniqueConstraint> lstUniqueConstraints = new List<UniqueConstraint>();
            UniqueConstraint<ConfiguracionContableUnidadGestion> cc = new UniqueConstraint<ConfiguracionContableUnidadGestion>((string)null, new Expression<Func<ConfiguracionContableUnidadGestion, object>>[]
            {
                x => x.UnidadGestion,
                x => x.Calidad,
				x => x.Moneda,
				x => x.Empresa,
				x => x.EsSaldo,
				x => x.ImpuestoIVA
            });
            lstUniqueConstraints.Add(cc);
            return lstUniqueConstraints;
        }

        /// <summary>
        /// Has the shape of an ObjectStateChanging handler, so it can be attached to another
        /// tracker's event. When that tracker moves to Deleted, this entity is marked deleted too.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// Set only by the two serialization callbacks below. While true, the key setters keep
        /// loaded references and every fixup returns at once.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        #endregion
        #region Extension Methods

        /// <summary>
        /// Raised before any member is read, so the setters the serializer calls store values
        /// without removing, adding or clearing across references.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        /// <summary>
        /// Once all members are read, the flag is cleared and tracking is switched on, so a
        /// deserialized entity starts tracked whatever the serialized tracker held.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Sets every reference to null through its public setter. When ManualPropertySet is off,
        /// each fixup removes this entity from the related collection. Non-nullable keys keep their
        /// values, while IDCalidad, IDCuentaDescuentosCompras and IDCuentaContableCompras become
        /// null.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            this.Calidad = null;
            this.CuentaContable = null;
            this.Empresa = null;
            this.Moneda = null;
            this.UnidadGestion = null;
            this.ImpuestoIVA = null;
            this.CuentaDescuentos = null;
            this.CuentaDescuentosCompras = null;
            this.CuentaContableCompras = null;
        }

        /// <summary>
        /// Equality is delegated to IsEntityEqual. Any change to it needs GetHashCode above to keep
        /// giving equal hashes to entities it treats as equal.
        /// </summary>
        public override bool Equals(Object o)
        {
            return this.IsEntityEqual(o);
        }
        #endregion
    }
}
