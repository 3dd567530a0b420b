/*
 * Defines a data-contract entity that links one Empresa, one Moneda and one CuentaContable under
 * an integer account type, plus creation and modification audit fields and six free Dato values.
 * Every scalar setter records the old value in the ChangeTracker before overwriting it, then
 * raises a change notification that moves an unchanged entity to Modified. Setting a navigation
 * property runs a fixup that keeps the parent's Conf_Contable_Empresa_Gen collection and the
 * matching ID property in step, and records or clears the original reference. While
 * deserialization is running, the clearing and fixup steps are skipped. Once it finishes, tracking
 * is switched on.
 */
using System;
using MileLio.Commons.Interfaces;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Utils;



namespace MileLio.Entities
{


    /// <summary>
    /// The KnownType attributes let the data contract serializer accept the three related entity
    /// types in the navigation properties. IsReference keeps shared object graphs from being
    /// written twice, so parents whose collections point back to this entity serialize without
    /// looping.
    /// </summary>
    [KnownType(typeof(CuentaContable))]
    [KnownType(typeof(Empresa))]
    [KnownType(typeof(Moneda))]
    [DataContract(IsReference = true)]
    public class ConfContableEmpresaGen: IObjectWithChangeTracker, INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTAuditableEntity, ISTEntity
    {

    #region Primitive Properties
    /// <summary>
    /// Read-only alias of IDConfContableEmpresaGen, kept out of serialization so the key is written
    /// only once.
    /// </summary>
    [IgnoreDataMember]
    public long ID
    {
        get { return _iDConfContableEmpresaGen; }
    }
    [DataMember]
    public static string StaticIDPropertyName => "IDConfContableEmpresaGen";
    [IgnoreDataMember]
    public  string IDPropertyName => "IDConfContableEmpresaGen";
    [DataMember]
    public static bool StaticHasOnePropertyID => true;
    [IgnoreDataMember]
    public bool HasOnePropertyID => true;
    [DataMember]
    public long IDConfContableEmpresaGen
    {
        get { return _iDConfContableEmpresaGen; }
        set
        {
            if (_iDConfContableEmpresaGen != value)
            {
                // The key may be changed freely while tracking is off or the entity is still
                // Added. For example, a tracked entity in any other state that is given a new ID
                // throws here and keeps its old key.
                if(ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                {
                    throw new InvalidOperationException("The property 'IDConfContableEmpresaGen' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                }                
                _iDConfContableEmpresaGen = value;
                OnPropertyChanged("IDConfContableEmpresaGen");
            }
        }
    }
    private long _iDConfContableEmpresaGen;

    [DataMember]
    public long IDEmpresa
    {
        get { return _iDEmpresa; }
        set
        {
            if (_iDEmpresa != value)
            {
                // The old key is recorded before the field is overwritten, so the tracker holds
                // the value that existed before this change.
                ChangeTracker.RecordOriginalValue("IDEmpresa", _iDEmpresa);
                // During deserialization the Empresa reference may arrive before or after this ID,
                // so the mismatch check is skipped to avoid dropping a reference that has not been
                // paired yet.
                if (!IsDeserializing)
                {
                    // If the ID no longer matches the loaded Empresa, the reference is dropped so
                    // key and navigation cannot disagree. FixupEmpresa then sees a null Empresa
                    // and removes this entity from the old parent's collection without writing
                    // IDEmpresa back.
                    if (Empresa != null && Empresa.IDEmpresa != value)
                    {
                        Empresa = null;
                    }
                }
                _iDEmpresa = value;
                OnPropertyChanged("IDEmpresa");
            }
        }
    }
    private long _iDEmpresa;


    /// <summary>
    /// Raw storage for the account type. TipoCuenta exposes the same value as the
    /// TipoCuentaContableGeneral enum.
    /// </summary>
    [DataMember]
    public int tTipoCuenta
    {
        get { return _tTipoCuenta; }
        set
        {
            if (_tTipoCuenta != value)
            {
                ChangeTracker.RecordOriginalValue("tTipoCuenta", _tTipoCuenta);
                _tTipoCuenta = value;
                OnPropertyChanged("tTipoCuenta");
            }
        }
    }
    private int _tTipoCuenta;

    [DataMember]
    public long IDMoneda
    {
        get { return _iDMoneda; }
        set
        {
            if (_iDMoneda != value)
            {
                ChangeTracker.RecordOriginalValue("IDMoneda", _iDMoneda);
                // Same guard as IDEmpresa: a mismatching Moneda is cleared only outside
                // deserialization.
                if (!IsDeserializing)
                {
                    if (Moneda != null && Moneda.IDMoneda != value)
                    {
                        Moneda = null;
                    }
                }
                _iDMoneda = value;
                OnPropertyChanged("IDMoneda");
            }
        }
    }
    private long _iDMoneda;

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
                    // A loaded CuentaContable with a different ID is detached so IDCuentaContable
                    // stays authoritative.
                    if (CuentaContable != null && CuentaContable.IDCuentaContable != value)
                    {
                        CuentaContable = null;
                    }
                }
                _iDCuentaContable = value;
                OnPropertyChanged("IDCuentaContable");
            }
        }
    }
    private long _iDCuentaContable;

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

    /// <summary>
    /// Nullable, so an entity that has never been modified can carry no modifier. Null to null is
    /// not treated as a change.
    /// </summary>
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
    private long? _usrModificacion;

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
    private DateTime? _fechaModificacion;

    [DataMember]
    public byte[] RowVersion
    {
        get { return _rowVersion; }
        set
        {
            // Arrays compare by reference here, so assigning a new array with identical bytes
            // still records an original value and raises a change.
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
    private double? _dato1;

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
    private double? _dato2;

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
    private double? _dato3;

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
    public CuentaContable CuentaContable
    {
        get { return _cuentaContable; }
        set
        {
            // Only a different object instance counts as a change. Reassigning the same reference
            // does nothing.
            if (!ReferenceEquals(_cuentaContable, value))
            {
                CuentaContable previousValue = null;
                // When ManualPropertySet is on, only the field is replaced: no previous value is
                // captured, no fixup runs and no notification is raised. Collections and ID are
                // then left for the caller to align.
                if (!ChangeTracker.ManualPropertySet) previousValue = _cuentaContable;
                _cuentaContable = value;
                if (!ChangeTracker.ManualPropertySet)
                {
                    // Fixup must run after the field is set because it reads CuentaContable to add
                    // this entity to the new parent and copy its ID.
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
                Empresa previousValue = null;
                if (!ChangeTracker.ManualPropertySet) previousValue = _empresa;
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
                Moneda previousValue = null;
                if (!ChangeTracker.ManualPropertySet) previousValue = _moneda;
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

    #endregion

    #region Change Tracking
    
    #region INotifyPropertyChanged
    protected virtual void OnPropertyChanged(String propertyName)
    {
        // Added and Deleted entities keep their state, so a change to a new row does not turn an
        // insert into an update. Unchanged or Modified entities become Modified.
        if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
        {
            ChangeTracker.State = ObjectState.Modified;
        }
        if (_propertyChanged != null)
        {
            _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
    private event PropertyChangedEventHandler _propertyChanged;
    /// <summary>
    /// Unlike OnPropertyChanged, this never touches the state. A navigation change marks the entity
    /// Modified only indirectly, when the fixup writes a different foreign-key value.
    /// </summary>
    protected virtual void OnNavigationPropertyChanged(String propertyName)
    {
        if (_propertyChanged != null)
        {
            _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
    /// <summary>
    /// The event is implemented explicitly over a private handler, so subscribers must go through
    /// the INotifyPropertyChanged interface.
    /// </summary>
    event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
    {
        add { _propertyChanged += value; }
        remove { _propertyChanged -= value; }
    }

    #endregion
    #region ChangeTracking
    [DataMember]
    public ObjectChangeTracker ChangeTracker
    {
        get
        {
            // Created lazily so every access path, including setters that run before tracking
            // starts, has a tracker to record into.
            if(_changeTracker == null) 
            {
                _changeTracker = new ObjectChangeTracker();
                _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
            return _changeTracker;
        }
        set
        {
            // The handler is detached from the old tracker before swapping, so a replaced tracker
            // no longer clears this entity's references when its state changes.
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

    #endregion
    private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
    {
        // On deletion all three references are set to null. Each fixup then removes this entity
        // from its parent's collection, so deleted rows do not stay reachable from their parents.
        if (e.NewState == ObjectState.Deleted)
        {
            ClearNavigationProperties();
        }
    }
    // This entity type is the dependent end in at least one association that performs cascade deletes.
    // This event handler will process notifications that occur when the principal end is deleted.
    internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
    {
        // Only a transition to Deleted is propagated. Other state changes of the sender leave this
        // entity untouched.
        if (e.NewState == ObjectState.Deleted)
        {
            this.MarkAsDeleted();
        }
    }
    /// <summary>
    /// Set by the serializer callbacks below and checked by the ID setters and the fixups, so
    /// reference bookkeeping is suspended while fields arrive in arbitrary order.
    /// </summary>
    protected bool IsDeserializing { get; private set; }
    [OnDeserializing()]
    public void OnDeserializingMethod(StreamingContext context)
    {
        IsDeserializing = true;
    }

    [OnDeserialized()]
    public void OnDeserializedMethod(StreamingContext context)
    {
        IsDeserializing = false;
        // Tracking is enabled after all members are restored, so the property sets made during
        // deserialization are not recorded as changes.
        ChangeTracker.ChangeTrackingEnabled = true;
    }

    /// <summary>
    /// Assigning through the properties, not the fields, is what triggers the fixups that detach
    /// this entity from each parent.
    /// </summary>
    protected virtual void ClearNavigationProperties()
    {
        CuentaContable = null;
        Empresa = null;
        Moneda = null;
    }
    #endregion

    #region Association Fixup
    private void FixupCuentaContable(CuentaContable previousValue)
    {
        if (IsDeserializing)
        {
            return;
        }
        // Removal is checked with Contains first, so an entity that is already absent is not
        // removed twice.
        if (previousValue != null && previousValue.Conf_Contable_Empresa_Gen.Contains(this))
        {
            previousValue.Conf_Contable_Empresa_Gen.Remove(this);
        }

        if (CuentaContable != null)
        {
            if (!CuentaContable.Conf_Contable_Empresa_Gen.Contains(this))
            {
                // The Contains check keeps the parent collection free of duplicates when the
                // reference is set again.
                CuentaContable.Conf_Contable_Empresa_Gen.Add(this);
            }

            // Copying the parent's key goes through the IDCuentaContable setter, so it records the
            // old ID and raises a change only if the value actually differs.
            IDCuentaContable = CuentaContable.IDCuentaContable;
        }

        if (ChangeTracker.ChangeTrackingEnabled)
        {
            // If the reference has been set back to the value already recorded as original, the
            // entry is removed. For example, changing A to B records A. Changing B back to A finds
            // A and erases the record, so the association no longer looks changed.
            if (ChangeTracker.OriginalValues.ContainsKey("CuentaContable")
                && ChangeTracker.OriginalValues["CuentaContable"] == CuentaContable)
            {
                ChangeTracker.OriginalValues.Remove("CuentaContable");
            }
            else
            {
                // Otherwise the reference held before this assignment is recorded. That may be
                // null when no parent was set.
                ChangeTracker.RecordOriginalValue("CuentaContable", previousValue);
            }
            // A newly attached parent that is not yet tracking is started, so changes made through
            // the graph are tracked on both ends.
            if (CuentaContable != null && !CuentaContable.ChangeTracker.ChangeTrackingEnabled)
            {
                CuentaContable.StartTracking();
            }
        }
    }

    private void FixupEmpresa(Empresa previousValue)
    {
        // Returning early while deserializing leaves collections and IDEmpresa exactly as they
        // were serialized.
        if (IsDeserializing)
        {
            return;
        }
        if (previousValue != null && previousValue.Conf_Contable_Empresa_Gen.Contains(this))
        {
            previousValue.Conf_Contable_Empresa_Gen.Remove(this);
        }

        if (Empresa != null)
        {
            if (!Empresa.Conf_Contable_Empresa_Gen.Contains(this))
            {
                Empresa.Conf_Contable_Empresa_Gen.Add(this);
            }

            // The Empresa's key is pushed into IDEmpresa. Because the IDs now match, the mismatch
            // check in that setter does not clear the reference again.
            IDEmpresa = Empresa.IDEmpresa;
        }

        if (ChangeTracker.ChangeTrackingEnabled)
        {
            if (ChangeTracker.OriginalValues.ContainsKey("Empresa")
                && ChangeTracker.OriginalValues["Empresa"] == Empresa)
            {
                ChangeTracker.OriginalValues.Remove("Empresa");
            }
            else
            {
                // Records the Empresa this entity pointed to before, so the tracker can tell the
                // association changed.
                ChangeTracker.RecordOriginalValue("Empresa", previousValue);
            }
            if (Empresa != null && !Empresa.ChangeTracker.ChangeTrackingEnabled)
            {
                Empresa.StartTracking();
            }
        }
    }

    private void FixupMoneda(Moneda previousValue)
    {
        // Same sequence as the other fixups: skip while deserializing, leave the old parent, join
        // the new one, copy the key, then update the original-value record.
        if (IsDeserializing)
        {
            return;
        }
        if (previousValue != null && previousValue.Conf_Contable_Empresa_Gen.Contains(this))
        {
            previousValue.Conf_Contable_Empresa_Gen.Remove(this);
        }

        if (Moneda != null)
        {
            if (!Moneda.Conf_Contable_Empresa_Gen.Contains(this))
            {
                Moneda.Conf_Contable_Empresa_Gen.Add(this);
            }

            // Writing IDMoneda after joining the collection keeps the key equal to the attached
            // Moneda's ID.
            IDMoneda = Moneda.IDMoneda;
        }

        if (ChangeTracker.ChangeTrackingEnabled)
        {
            if (ChangeTracker.OriginalValues.ContainsKey("Moneda")
                && ChangeTracker.OriginalValues["Moneda"] == Moneda)
            {
                ChangeTracker.OriginalValues.Remove("Moneda");
            }
            else
            {
                // The previous Moneda is recorded only when the new reference differs from the
                // stored original.
                ChangeTracker.RecordOriginalValue("Moneda", previousValue);
            }
            if (Moneda != null && !Moneda.ChangeTracker.ChangeTrackingEnabled)
            {
                Moneda.StartTracking();
            }
        }
    }

    #endregion


    public override int GetHashCode()
    {
        // A saved entity hashes by its key, truncated to int. For example, ID 42 gives 42, while
        // ID 0 falls back to the reference-based hash of Object.
        return ID > 0 ? (int)ID : base.GetHashCode();
    }

    public void Validate()
    {
        // The checks run in order Moneda, Empresa, CuentaContable, so when several references are
        // missing only the first one is reported in the exception.
        if (this.ReferenceNulleableID(x => x.Moneda) == null)
            throw new InvalidPropertyValueException(this, "Moneda");
        if (this.ReferenceNulleableID(x => x.Empresa) == null)
            throw new InvalidPropertyValueException(this, "Empresa");
        if (this.ReferenceNulleableID(x => x.CuentaContable) == null)
            throw new InvalidPropertyValueException(this, "CuentaContable");

    }

    public List<UniqueConstraint> GetUniqueKeyProperties()
    {
        var lst = new List<UniqueConstraint>();
        // One composite constraint is returned: the account type together with Moneda and Empresa
        // must be unique. CuentaContable is not part of it.
        lst.Add(new UniqueConstraint<ConfContableEmpresaGen>(
            properties: new Expression<Func<ConfContableEmpresaGen, object>>[]
            {
                        x=>x.tTipoCuenta,
                        x=>x.Moneda,
                        x=>x.Empresa
            }));
        return lst;
    }



    public TipoCuentaContableGeneral TipoCuenta
    {
        get
        {
            // The cast performs no range check, so an integer without a matching enum member is
            // still returned as that number.
            return ((TipoCuentaContableGeneral)this.tTipoCuenta);
        }
        set
        {
            // Writing through tTipoCuenta means an enum assignment records the original value and
            // marks the entity Modified like any scalar change.
            this.tTipoCuenta = ((int)value);
        }
    }



    public override bool Equals(object o)
    {
        // Equality is delegated to IsEntityEqual. GetHashCode above is overridden alongside it.
        return this.IsEntityEqual(o);
    }
}
}
