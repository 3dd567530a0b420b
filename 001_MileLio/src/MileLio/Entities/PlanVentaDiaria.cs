/*
 * Represents a daily sales plan row for one Sucursal as a self-tracking entity. It keeps nine
 * nullable category-value keys, ID_CAT_PLAN_1 to ID_CAT_PLAN_9, that callers can reach by position
 * through reflection. Each scalar setter ignores equal values, gives the old value to the
 * ChangeTracker, marks the object Modified and raises PropertyChanged. The Sucursal reference,
 * when set to an object, copies its key into IDSucursal and starts tracking on that object if this
 * one is tracked. Deserialization switches tracking on; the Deleted transition clears nothing,
 * because ClearNavigationProperties is empty here.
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
    /// Entidad self-tracking de PlanVentaDiariaSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class PlanVentaDiaria : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Backing field of the key; the spelling "VentaDiara" is reused verbatim in the property
        /// and name strings, which must all stay identical.
        /// </summary>
        long _iDObjetivoVentaDiara;
        long _iDSucursal;
        DateTime _fECHA;
        decimal? _ventaIVAInc;
        /// <summary>
        /// Nine positional slots; the GetIDValorCategoriaPorOrden helpers depend on the fields
        /// being exposed as properties named ID_CAT_PLAN_ plus the digit 1 to 9.
        /// </summary>
        long? _iD_CAT_PLAN_1;
        long? _iD_CAT_PLAN_2;
        long? _iD_CAT_PLAN_3;
        long? _iD_CAT_PLAN_4;
        long? _iD_CAT_PLAN_5;
        long? _iD_CAT_PLAN_6;
        long? _iD_CAT_PLAN_7;
        long? _iD_CAT_PLAN_8;
        long? _iD_CAT_PLAN_9;
        long _usrCreacion;
        DateTime _fechaCreacion;
        long? _usrModificacion;
        DateTime? _fechaModificacion;
        byte[] _rowVersion;
        double? _dato1;
        double? _dato2;
        double? _dato3;
        string _dato4;
        string _dato5;
        string _dato6;
        decimal? _gANANCIA;
        /// <summary>
        /// Only navigation reference; its key is mirrored in _iDSucursal by the Sucursal setter.
        /// </summary>
        Sucursal _sucursal;

        /// <summary>
        /// ID reports the single key used by GetHashCode; the name strings must match the
        /// IDObjetivoVentaDiara property exactly.
        /// </summary>
        public long ID { get { return _iDObjetivoVentaDiara; } }
        public static string StaticIDPropertyName { get { return "IDObjetivoVentaDiara"; } }
        public string IDPropertyName { get { return "IDObjetivoVentaDiara"; } }
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDObjetivoVentaDiara
        {
            get { return _iDObjetivoVentaDiara; }
            set
            {
                if (_iDObjetivoVentaDiara != value)
                {
                    // The key may be changed only while tracking is off or the entity is Added; in
                    // any other tracked state the setter throws before anything is stored.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDObjetivoVentaDiara' is part of the object's key and cannot be changed.");
                    // The old key is not passed to RecordOriginalValue, unlike every other scalar
                    // in this class.
                    _iDObjetivoVentaDiara = value;
                    OnPropertyChanged("IDObjetivoVentaDiara");
                }
            }
        }

        [DataMember]
        public long IDSucursal
        {
            get { return _iDSucursal; }
            set
            {
                // Also assigned by the Sucursal setter, so this field can change through either
                // property, and the change is recorded as "IDSucursal" in both cases.
                if (_iDSucursal != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursal", _iDSucursal);
                    _iDSucursal = value;
                    OnPropertyChanged("IDSucursal");
                }
            }
        }

        [DataMember]
        public DateTime FECHA
        {
            get { return _fECHA; }
            set
            {
                // DateTime inequality compares ticks only; the same instant with a different Kind
                // is treated as unchanged and not stored.
                if (_fECHA != value)
                {
                    ChangeTracker.RecordOriginalValue("FECHA", _fECHA);
                    _fECHA = value;
                    OnPropertyChanged("FECHA");
                }
            }
        }

        [DataMember]
        public decimal? VentaIVAInc
        {
            get { return _ventaIVAInc; }
            set
            {
                // Lifted decimal comparison: 10.0 and 10.00 compare equal, so changing only the
                // scale is ignored and nothing is recorded.
                if (_ventaIVAInc != value)
                {
                    ChangeTracker.RecordOriginalValue("VentaIVAInc", _ventaIVAInc);
                    _ventaIVAInc = value;
                    OnPropertyChanged("VentaIVAInc");
                }
            }
        }

        [DataMember]
        public long? ID_CAT_PLAN_1
        {
            get { return _iD_CAT_PLAN_1; }
            set
            {
                // Same nullable pattern for all nine slots: null to 7 is a change, 7 to 7 is not;
                // the name string given to RecordOriginalValue and OnPropertyChanged must match
                // the property name used by the reflection helpers.
                if (_iD_CAT_PLAN_1 != value)
                {
                    ChangeTracker.RecordOriginalValue("ID_CAT_PLAN_1", _iD_CAT_PLAN_1);
                    _iD_CAT_PLAN_1 = value;
                    OnPropertyChanged("ID_CAT_PLAN_1");
                }
            }
        }

        [DataMember]
        public long? ID_CAT_PLAN_2
        {
            get { return _iD_CAT_PLAN_2; }
            set
            {
                if (_iD_CAT_PLAN_2 != value)
                {
                    ChangeTracker.RecordOriginalValue("ID_CAT_PLAN_2", _iD_CAT_PLAN_2);
                    _iD_CAT_PLAN_2 = value;
                    OnPropertyChanged("ID_CAT_PLAN_2");
                }
            }
        }

        [DataMember]
        public long? ID_CAT_PLAN_3
        {
            get { return _iD_CAT_PLAN_3; }
            set
            {
                if (_iD_CAT_PLAN_3 != value)
                {
                    ChangeTracker.RecordOriginalValue("ID_CAT_PLAN_3", _iD_CAT_PLAN_3);
                    _iD_CAT_PLAN_3 = value;
                    OnPropertyChanged("ID_CAT_PLAN_3");
                }
            }
        }

        [DataMember]
        public long? ID_CAT_PLAN_4
        {
            get { return _iD_CAT_PLAN_4; }
            set
            {
                if (_iD_CAT_PLAN_4 != value)
                {
                    ChangeTracker.RecordOriginalValue("ID_CAT_PLAN_4", _iD_CAT_PLAN_4);
                    _iD_CAT_PLAN_4 = value;
                    OnPropertyChanged("ID_CAT_PLAN_4");
                }
            }
        }

        [DataMember]
        public long? ID_CAT_PLAN_5
        {
            get { return _iD_CAT_PLAN_5; }
            set
            {
                if (_iD_CAT_PLAN_5 != value)
                {
                    ChangeTracker.RecordOriginalValue("ID_CAT_PLAN_5", _iD_CAT_PLAN_5);
                    _iD_CAT_PLAN_5 = value;
                    OnPropertyChanged("ID_CAT_PLAN_5");
                }
            }
        }

        [DataMember]
        public long? ID_CAT_PLAN_6
        {
            get { return _iD_CAT_PLAN_6; }
            set
            {
                if (_iD_CAT_PLAN_6 != value)
                {
                    ChangeTracker.RecordOriginalValue("ID_CAT_PLAN_6", _iD_CAT_PLAN_6);
                    _iD_CAT_PLAN_6 = value;
                    OnPropertyChanged("ID_CAT_PLAN_6");
                }
            }
        }

        [DataMember]
        public long? ID_CAT_PLAN_7
        {
            get { return _iD_CAT_PLAN_7; }
            set
            {
                if (_iD_CAT_PLAN_7 != value)
                {
                    ChangeTracker.RecordOriginalValue("ID_CAT_PLAN_7", _iD_CAT_PLAN_7);
                    _iD_CAT_PLAN_7 = value;
                    OnPropertyChanged("ID_CAT_PLAN_7");
                }
            }
        }

        [DataMember]
        public long? ID_CAT_PLAN_8
        {
            get { return _iD_CAT_PLAN_8; }
            set
            {
                if (_iD_CAT_PLAN_8 != value)
                {
                    ChangeTracker.RecordOriginalValue("ID_CAT_PLAN_8", _iD_CAT_PLAN_8);
                    _iD_CAT_PLAN_8 = value;
                    OnPropertyChanged("ID_CAT_PLAN_8");
                }
            }
        }

        [DataMember]
        public long? ID_CAT_PLAN_9
        {
            get { return _iD_CAT_PLAN_9; }
            set
            {
                // Highest slot; an orden above 9 has no matching property.
                if (_iD_CAT_PLAN_9 != value)
                {
                    ChangeTracker.RecordOriginalValue("ID_CAT_PLAN_9", _iD_CAT_PLAN_9);
                    _iD_CAT_PLAN_9 = value;
                    OnPropertyChanged("ID_CAT_PLAN_9");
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
                // Arrays are compared by reference, so a new array with the same bytes still
                // counts as a change and marks the entity Modified.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }

        [DataMember]
        public double? Dato1
        {
            get { return _dato1; }
            set
            {
                // Lifted double comparison; a NaN value never equals anything, NaN itself
                // included, so assigning NaN always records and raises a change.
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
                // String inequality compares by value, so assigning an equal string from another
                // source is a no-op.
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
        public decimal? GANANCIA
        {
            get { return _gANANCIA; }
            set
            {
                // Same lifted decimal rule as VentaIVAInc: values equal apart from scale are
                // treated as unchanged.
                if (_gANANCIA != value)
                {
                    ChangeTracker.RecordOriginalValue("GANANCIA", _gANANCIA);
                    _gANANCIA = value;
                    OnPropertyChanged("GANANCIA");
                }
            }
        }

        [DataMember]
        public Sucursal Sucursal
        {
            get { return _sucursal; }
            set
            {
                // Compared by reference, so a different Sucursal instance with the same key still
                // counts as a new value.
                if (!ReferenceEquals(_sucursal, value))
                {
                    // The previous Sucursal object is recorded before it is replaced, in the same
                    // way as the scalar originals.
                    ChangeTracker.RecordOriginalValue("Sucursal", _sucursal);
                    _sucursal = value;
                    // Only a non-null value updates IDSucursal, e.g. assigning a Sucursal with
                    // IDSucursal 5 sets it to 5; setting null keeps the old IDSucursal.
                    if (value != null)
                    {
                        IDSucursal = value.IDSucursal;
                    }
                    // Spreads tracking across the graph: if this entity is tracked and the
                    // attached Sucursal is not, StartTracking is called on the Sucursal.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    // Raises PropertyChanged for the reference without changing the state itself;
                    // a changed key still marks the entity Modified through the IDSucursal setter.
                    OnNavigationPropertyChanged("Sucursal");
                }
            }
        }
        #endregion

        // Orden 1 a 9: columnas ID_CAT_PLAN_1 ... ID_CAT_PLAN_9.
        public long? GetIDValorCategoriaPorOrden(int orden) { return (long?)GetType().GetProperty("ID_CAT_PLAN_" + orden).GetValue(this, null); }

        /// <summary>
        /// Resolves the property by name on the runtime type, e.g. orden 4 writes ID_CAT_PLAN_4
        /// through its setter, so the change is tracked; an orden outside 1 to 9 finds no property
        /// and the call throws a NullReferenceException, as the getter above does.
        /// </summary>
        public void SetIDValorCategoriaPorOrden(int orden, long? idValorCategoria) { GetType().GetProperty("ID_CAT_PLAN_" + orden).SetValue(this, idValorCategoria, null); }

        #region ChangeTracking
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are kept as they are; any other state, such as Unchanged, becomes
            // Modified on the first real change.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Explicit interface event: handlers attach only through an INotifyPropertyChanged
        /// reference and are stored in the private _propertyChanged.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        /// <summary>
        /// Has no DataMember, so handlers are not serialized with the entity.
        /// </summary>
        event PropertyChangedEventHandler _propertyChanged;
        ObjectChangeTracker _changeTracker;

        /// <summary>
        /// Serialized with the entity; any setter that reads it creates a tracker on demand.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                if (_changeTracker == null)
                {
                    // The state-change handler is attached as soon as the lazy tracker exists.
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Moves the handler from the old tracker to the new one; assigning null is allowed
                // and the next get creates a fresh tracker.
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // On the move to Deleted this calls the empty ClearNavigationProperties below, so
            // Sucursal and IDSucursal stay as they were.
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        /// <summary>
        /// Set while the serializer reads the object; this class declares no collection fix-up that
        /// checks it.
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
            // Turns tracking on after reading, so later key changes are blocked unless the state
            // is Added, and edits are recorded.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Empty: this entity has no collections, and the Sucursal reference is not cleared on
        /// delete.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
        }
        #endregion

        public override int GetHashCode()
        {
            // A positive key is the hash, e.g. 1001 gives 1001; a new entity with key 0 uses the
            // reference hash, so its hash changes once a key is assigned.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            // Equality goes through the shared IsEntityEqual extension, while hashing uses ID
            // above.
            return this.IsEntityEqual(o);
        }

        /// <summary>
        /// A new empty list on each call, so no unique constraints are declared here; a derived
        /// type may override it.
        /// </summary>
        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// Validate has no checks, so it never fails for this type.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
