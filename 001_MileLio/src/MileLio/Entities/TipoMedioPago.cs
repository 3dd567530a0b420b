/*
 * Represents a payment-method type as a self-tracking, data-contract-serializable entity that
 * records its own changes in an ObjectChangeTracker. Each scalar setter ignores same-value writes,
 * stores the old value with RecordOriginalValue and then calls OnPropertyChanged, which moves the
 * tracker state to Modified. Two navigation properties keep the object graph consistent. The
 * TiposMediosPagoEmpresa collection sets each item's back-reference as items are added or removed,
 * and the self-reference TipoDeMedioDePagoAlRemesar keeps the IDTipoMedioDePagoRemesa key in step
 * in both directions. While IsDeserializing is set, these fixups are suppressed;
 * OnDeserializedMethod clears the flag and turns tracking on. The class also supplies default
 * values, validation, unique-key declarations and key-based hashing.
 */
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;
using MileLio.Commons.Exceptions.Validation;

namespace MileLio.Entities
{
    /// <summary>
    /// With IsReference=true, the serializer keeps object identity, so the self-reference and the
    /// back-references from TipoMedioPagoEmpresa items come back as shared objects rather than
    /// copies or endless nesting.
    /// </summary>
    [DataContractAttribute(IsReference=true)]
    [KnownType(typeof(MileLio.Entities.TipoMedioPagoEmpresa))]
    [KnownType(typeof(MileLio.Entities.TipoMedioPago))]
    public class TipoMedioPago : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Read-only alias over the same backing field as IDTipoMedioPago. It is excluded from the
        /// contract, so the key is serialized only once.
        /// </summary>
        [IgnoreDataMemberAttribute()]
        public global::System.Int64 ID
        {
            get
            {
                return _iDTipoMedioPago;
            }
        }
        /// <summary>
        /// Single backing field for both ID and IDTipoMedioPago.
        /// </summary>
        private global::System.Int64 _iDTipoMedioPago;
        [DataMemberAttribute()]		
        public static string StaticIDPropertyName
        {
            get
            {
                return "IDTipoMedioPago";
            }
        }
        [IgnoreDataMemberAttribute()]		
        public string IDPropertyName
        {
            get
            {
                return "IDTipoMedioPago";
            }
        }
        /// <summary>
        /// Reports that the key is the one column IDTipoMedioPago. The instance property
        /// HasOnePropertyID returns the same answer.
        /// </summary>
        [DataMemberAttribute()]		
        public static bool StaticHasOnePropertyID
        {
            get
            {
                return true;
            }
        }
        [IgnoreDataMemberAttribute()]		
        public bool HasOnePropertyID
        {
            get
            {
                return true;
            }
        }
        [DataMemberAttribute()]
        public global::System.Int64 IDTipoMedioPago
        {
            get
            {
                return _iDTipoMedioPago;
            }
            set
            {
                // Assigning the current value does nothing: no exception, no state change, no
                // event.
                if (_iDTipoMedioPago != value)
                {
                    // Once tracking is on, the key may change only while the entity is Added. For
                    // example, an entity loaded as Unchanged throws here. When tracking is off,
                    // any change is allowed. Unlike the other setters, no original value is
                    // recorded for the key.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new System.InvalidOperationException("The property 'IDTipoMedioPago' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDTipoMedioPago = value;
                    // OnPropertyChanged checks only State, not ChangeTrackingEnabled, so an
                    // untracked entity can also be moved to Modified.
                    OnPropertyChanged("IDTipoMedioPago");
                }
            }
        }
    
        [DataMemberAttribute()]
        public global::System.String Nombre
        {
            get
            {
                return _nombre;
            }
            set
            {
                // String != compares by content, so assigning equal text through a different
                // instance is not treated as a change.
                if (_nombre != value)
                {
                    // The old value is recorded before the field is overwritten, so the tracker
                    // sees the value from before the edit. For example, changing "A" to "B"
                    // records "A" under "Nombre".
                    ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                    _nombre = value;
                    OnPropertyChanged("Nombre");
                }
            }
        }
        private string _nombre;
    
        /// <summary>
        /// The setter is internal. Code outside the assembly writes this value through the
        /// TipoMPago property, which converts the enum to this integer.
        /// </summary>
        [DataMemberAttribute()]
        public global::System.Int32 tMedioPago
        {
            get
            {
                return _tMedioPago;
            }
            internal set
            {
                if (_tMedioPago != value)
                {
                    ChangeTracker.RecordOriginalValue("tMedioPago", _tMedioPago);
                    _tMedioPago = value;
                    OnPropertyChanged("tMedioPago");
                }
            }
        }
        /// <summary>
        /// Holds the integer value of the TipoMPago enum.
        /// </summary>
        private int _tMedioPago;
    
        [DataMemberAttribute()]
        public global::System.String Codigo
        {
            get
            {
                return _codigo;
            }
            set
            {
                if (_codigo != value)
                {
                    ChangeTracker.RecordOriginalValue("Codigo", _codigo);
                    _codigo = value;
                    OnPropertyChanged("Codigo");
                }
            }
        }
        private string _codigo;
    
        [DataMemberAttribute()]
        public global::System.String Descripcion
        {
            get
            {
                return _descripcion;
            }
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
    
        [DataMemberAttribute()]
        public global::System.Int64 UsrCreacion
        {
            get
            {
                return _usrCreacion;
            }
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
    
        [DataMemberAttribute()]
        public global::System.DateTime FechaCreacion
        {
            get
            {
                return _fechaCreacion;
            }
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
        private global::System.DateTime _fechaCreacion;
    
        /// <summary>
        /// The nullable != is lifted, so null to null is not a change, while null to 5 or 5 to null
        /// is.
        /// </summary>
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int64> UsrModificacion
        {
            get
            {
                return _usrModificacion;
            }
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
    
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> FechaModificacion
        {
            get
            {
                return _fechaModificacion;
            }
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
        private Nullable<global::System.DateTime> _fechaModificacion;
    
        /// <summary>
        /// Because NaN != NaN is true, assigning NaN over a stored NaN is always treated as a
        /// change: it is recorded again and the event is raised again.
        /// </summary>
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> Dato1
        {
            get
            {
                return _dato1;
            }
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
    
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> Dato2
        {
            get
            {
                return _dato2;
            }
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
    
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> Dato3
        {
            get
            {
                return _dato3;
            }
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
    
        [DataMemberAttribute()]
        public global::System.String Dato4
        {
            get
            {
                return _dato4;
            }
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
    
        [DataMemberAttribute()]
        public global::System.String Dato5
        {
            get
            {
                return _dato5;
            }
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
    
        [DataMemberAttribute()]
        public global::System.String Dato6
        {
            get
            {
                return _dato6;
            }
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
        /// Arrays are compared by reference. Assigning a new array with the same bytes still
        /// records the old array and marks the entity Modified.
        /// </summary>
        [DataMemberAttribute()]
        public global::System.Byte[] RowVersion
        {
            get
            {
                return _rowVersion;
            }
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
    
        [DataMemberAttribute()]
        public global::System.Boolean Borrado
        {
            get
            {
                return _borrado;
            }
            set
            {
                if (_borrado != value)
                {
                    ChangeTracker.RecordOriginalValue("Borrado", _borrado);
                    _borrado = value;
                    OnPropertyChanged("Borrado");
                }
            }
        }
        private bool _borrado;
    
        /// <summary>
        /// The constructor sets this to true, so new instances start with it enabled.
        /// </summary>
        [DataMemberAttribute()]
        public global::System.Boolean HabilitadoCobranza
        {
            get
            {
                return _habilitadoCobranza;
            }
            set
            {
                if (_habilitadoCobranza != value)
                {
                    ChangeTracker.RecordOriginalValue("HabilitadoCobranza", _habilitadoCobranza);
                    _habilitadoCobranza = value;
                    OnPropertyChanged("HabilitadoCobranza");
                }
            }
        }
        private bool _habilitadoCobranza;
    
        [DataMemberAttribute()]
        public global::System.Boolean EsDepositable
        {
            get
            {
                return _esDepositable;
            }
            set
            {
                if (_esDepositable != value)
                {
                    ChangeTracker.RecordOriginalValue("EsDepositable", _esDepositable);
                    _esDepositable = value;
                    OnPropertyChanged("EsDepositable");
                }
            }
        }
        private bool _esDepositable;
    
        [DataMemberAttribute()]
        public global::System.Boolean CierreCajaNegativo
        {
            get
            {
                return _cierreCajaNegativo;
            }
            set
            {
                if (_cierreCajaNegativo != value)
                {
                    ChangeTracker.RecordOriginalValue("CierreCajaNegativo", _cierreCajaNegativo);
                    _cierreCajaNegativo = value;
                    OnPropertyChanged("CierreCajaNegativo");
                }
            }
        }
        private bool _cierreCajaNegativo;
    
        [DataMemberAttribute()]
        public global::System.Boolean SolicitarEnArqueo
        {
            get
            {
                return _solicitarEnArqueo;
            }
            set
            {
                if (_solicitarEnArqueo != value)
                {
                    ChangeTracker.RecordOriginalValue("SolicitarEnArqueo", _solicitarEnArqueo);
                    _solicitarEnArqueo = value;
                    OnPropertyChanged("SolicitarEnArqueo");
                }
            }
        }
        private bool _solicitarEnArqueo;
    
        /// <summary>
        /// Foreign key to another TipoMedioPago, kept in step with the TipoDeMedioDePagoAlRemesar
        /// reference.
        /// </summary>
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int64> IDTipoMedioDePagoRemesa
        {
            get
            {
                return _iDTipoMedioDePagoRemesa;
            }
            set
            {
                if (_iDTipoMedioDePagoRemesa != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoMedioDePagoRemesa", _iDTipoMedioDePagoRemesa);
                    // During deserialization, key and reference arrive separately in the stream.
                    // Skipping this check stops a partly built graph from dropping a reference it
                    // is about to receive.
                    if (!IsDeserializing)
                    {
                        // If a loaded reference points to a different ID, it is dropped so key and
                        // reference never disagree. Example: reference ID 7, new key 9. Nulling
                        // the reference runs its fixup, which sets this key to null through a
                        // nested call while the field still holds 7.
                        if (this.TipoDeMedioDePagoAlRemesar != null && this.TipoDeMedioDePagoAlRemesar.IDTipoMedioPago != value)
                        {
                            this.TipoDeMedioDePagoAlRemesar = null;
                        }
                    }
                    // This write comes after the reference is cleared, so the assigned value (9 in
                    // the example) replaces the null left by the nested fixup.
                    _iDTipoMedioDePagoRemesa = value;
                    OnPropertyChanged("IDTipoMedioDePagoRemesa");
                }
            }
        }
        private Nullable<long> _iDTipoMedioDePagoRemesa;
    
        [DataMemberAttribute()]
        public global::System.Boolean ModificarCobranzaCajaCerrada
        {
            get
            {
                return _modificarCobranzaCajaCerrada;
            }
            set
            {
                if (_modificarCobranzaCajaCerrada != value)
                {
                    ChangeTracker.RecordOriginalValue("ModificarCobranzaCajaCerrada", _modificarCobranzaCajaCerrada);
                    _modificarCobranzaCajaCerrada = value;
                    OnPropertyChanged("ModificarCobranzaCajaCerrada");
                }
            }
        }
        private bool _modificarCobranzaCajaCerrada;
    
        /// <summary>
        /// The constructor sets this to 0 rather than null.
        /// </summary>
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> DiasParaCobro
        {
            get
            {
                return _diasParaCobro;
            }
            set
            {
                if (_diasParaCobro != value)
                {
                    ChangeTracker.RecordOriginalValue("DiasParaCobro", _diasParaCobro);
                    _diasParaCobro = value;
                    OnPropertyChanged("DiasParaCobro");
                }
            }
        }
        private Nullable<int> _diasParaCobro;

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// The collection is created on first access and the fixup handler is attached at once, so
        /// every add or remove runs FixupTiposMediosPagoEmpresa.
        /// </summary>
        [DataMemberAttribute()]
        public TrackableCollection<TipoMedioPagoEmpresa> TiposMediosPagoEmpresa
        {
            get
            {
                if (_tiposMediosPagoEmpresa == null)
                {
                    _tiposMediosPagoEmpresa = new TrackableCollection<MileLio.Entities.TipoMedioPagoEmpresa>();
                    _tiposMediosPagoEmpresa.CollectionChanged += FixupTiposMediosPagoEmpresa;
                }
                return _tiposMediosPagoEmpresa;
            }
            set
            {
                if (!ReferenceEquals(_tiposMediosPagoEmpresa, value))
                {
                    // Replacing the whole collection is refused while tracking is on, unless
                    // ManualPropertySet is set.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                      throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_tiposMediosPagoEmpresa != null)
                    {
                        // The old collection is unhooked so later changes to it no longer touch
                        // this entity. Items already in the newly assigned collection are not
                        // passed through the fixup by this setter.
                        _tiposMediosPagoEmpresa.CollectionChanged -= FixupTiposMediosPagoEmpresa;
                    }
                    _tiposMediosPagoEmpresa = value;
                    if (_tiposMediosPagoEmpresa != null)
                    {
                        _tiposMediosPagoEmpresa.CollectionChanged += FixupTiposMediosPagoEmpresa;
                    }
                    // Under ManualPropertySet, the collection is swapped without raising a
                    // notification.
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("TiposMediosPagoEmpresa");
                }
            }
        }
        private TrackableCollection<TipoMedioPagoEmpresa> _tiposMediosPagoEmpresa;
    
        /// <summary>
        /// Reference to another TipoMedioPago. Its key is IDTipoMedioDePagoRemesa.
        /// </summary>
        [DataMemberAttribute()]
        public MileLio.Entities.TipoMedioPago TipoDeMedioDePagoAlRemesar
        {
            get
            {
                return _tipoDeMedioDePagoAlRemesar;
            }
            set
            {
                if (!ReferenceEquals(_tipoDeMedioDePagoAlRemesar, value))
                {
                    // Under ManualPropertySet, only the reference is stored. The key, the
                    // tracker's original values and listeners are left untouched.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _tipoDeMedioDePagoAlRemesar;
                    _tipoDeMedioDePagoAlRemesar = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // Fixup runs before the notification, so listeners already see the updated
                        // key.
                        FixupTipoDeMedioDePagoAlRemesar(previousValue);
                        OnNavigationPropertyChanged("TipoDeMedioDePagoAlRemesar");
                    }
                }
            }
        }
        private MileLio.Entities.TipoMedioPago _tipoDeMedioDePagoAlRemesar;

        #endregion

        /// <summary>
        /// Unchanged or Modified becomes Modified. Added and Deleted are kept, so a new or deleted
        /// entity is not turned into an update by an edit.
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
        /// Navigation changes never touch State. The fixup methods record them in the tracker
        /// instead.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region ChangeTracking
    
        /// <summary>
        /// The private event is exposed only through the explicit INotifyPropertyChanged
        /// implementation, so subscribers must go through that interface.
        /// </summary>
        private event PropertyChangedEventHandler _propertyChanged;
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
        /// <summary>
        /// The tracker is created lazily with the state handler attached. Its setter moves the
        /// handler from the old tracker to the new one, including when a deserialized tracker is
        /// assigned.
        /// </summary>
        [DataMemberAttribute()]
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
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// When the entity moves to Deleted, its navigation properties are cleared so related
        /// objects no longer point at it.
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
        /// Has the ObjectStateChanging handler signature. When attached to another entity's
        /// tracker, it marks this entity deleted as soon as that entity's new state is Deleted.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// True only between OnDeserializingMethod and OnDeserializedMethod. The fixup methods and
        /// the IDTipoMedioDePagoRemesa setter check it.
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
            // Every deserialized instance comes back with tracking enabled, whatever its tracking
            // setting was before it was serialized.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        protected virtual void ClearNavigationProperties()
        {
            TiposMediosPagoEmpresa.Clear();
            // Clearing the reference through its setter runs FixupTipoDeMedioDePagoAlRemesar. That
            // sets IDTipoMedioDePagoRemesa to null and records the previous reference.
            TipoDeMedioDePagoAlRemesar = null;
        }

        private void FixupTipoDeMedioDePagoAlRemesar(TipoMedioPago previousValue, bool skipKeys = false)
        {
            // Values read from the stream are taken as they come, with no key copying or
            // recording.
            if (IsDeserializing)
            {
                return;
            }
    
            // The key follows the reference. For example, a reference whose IDTipoMedioPago is 12
            // sets the key to 12. A null reference clears the key unless skipKeys is true; every
            // call shown here uses the default of false.
            if (TipoDeMedioDePagoAlRemesar != null)
            {
                IDTipoMedioDePagoRemesa = TipoDeMedioDePagoAlRemesar.IDTipoMedioPago;
            }
            else if (!skipKeys)
            {
                IDTipoMedioDePagoRemesa = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the reference is set back to the value stored as original, that entry is
                // removed so the relationship no longer counts as changed. Otherwise previousValue
                // is recorded.
                if (ChangeTracker.OriginalValues.ContainsKey("TipoDeMedioDePagoAlRemesar")
                    && ChangeTracker.OriginalValues["TipoDeMedioDePagoAlRemesar"] == TipoDeMedioDePagoAlRemesar)
                {
                    ChangeTracker.OriginalValues.Remove("TipoDeMedioDePagoAlRemesar");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TipoDeMedioDePagoAlRemesar", previousValue);
                }
                // A newly referenced entity that is not yet tracked starts tracking, so its own
                // later edits are recorded too.
                if (TipoDeMedioDePagoAlRemesar != null && !TipoDeMedioDePagoAlRemesar.ChangeTracker.ChangeTrackingEnabled)
                {
                    TipoDeMedioDePagoAlRemesar.StartTracking();
                }
            }
        }
    
        private void FixupTiposMediosPagoEmpresa(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (TipoMedioPagoEmpresa item in e.NewItems)
                {
                    // Each added item gets its back-reference set. When this entity is tracked,
                    // the item starts tracking and the addition is recorded.
                    item.TipoMedioPago = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("TiposMediosPagoEmpresa", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (TipoMedioPagoEmpresa item in e.OldItems)
                {
                    // The back-reference is cleared only if it still points here, so an item
                    // already moved to another TipoMedioPago keeps its new owner.
                    if (ReferenceEquals(item.TipoMedioPago, this))
                    {
                        item.TipoMedioPago = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("TiposMediosPagoEmpresa", item);
                    }
                }
            }
    
        }

        #endregion

        public override int GetHashCode()
        {
            // A positive key is hashed by casting it to int. In an unchecked context, 4294967301
            // becomes 5. Before a positive ID is assigned, the reference hash is used, so the hash
            // changes once the key is set.
            return ID > 0 ? (int) ID : base.GetHashCode();
        }

        /// <summary>
        /// Defaults pass through the tracking setters, so the first of them lazily creates the
        /// tracker. Payment kind starts as Dinero, HabilitadoCobranza as true and DiasParaCobro as
        /// 0.
        /// </summary>
        public TipoMedioPago()
        {
            this.TipoMPago = TipoMPago.Dinero;
            this.HabilitadoCobranza = true;
            this.DiasParaCobro = 0;
        }

        /// <summary>
        /// Typed view of tMedioPago using plain casts. An integer with no matching enum member
        /// comes back as an undefined enum value, not an error.
        /// </summary>
        public MileLio.Commons.Utils.TipoMPago TipoMPago
        {
            get
            {
                return (MileLio.Commons.Utils.TipoMPago) this.tMedioPago;
            }
            set
            {
                this.tMedioPago = (int) value;
            }
        }

        public void Validate()
        {
            // The normalized strings are written back through the setters, so a value changed by
            // TrimOrEmpty is recorded as a change.
            this.Nombre = this.Nombre.TrimOrEmpty();
            this.Codigo = this.Codigo.TrimOrEmpty();

            // Codigo is checked first, so when both values are empty the exception names Codigo.
            if (string.IsNullOrEmpty(this.Codigo)) 
                throw new InvalidPropertyValueException(this, "Codigo");

            if (string.IsNullOrEmpty(this.Nombre)) 
                throw new InvalidPropertyValueException(this, "Nombre");
        }

        /// <summary>
        /// Declares two separate constraints, one on Codigo and one on Nombre, so each value must
        /// be unique on its own rather than as a pair. A new list is built on every call.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            var ret = new List<UniqueConstraint>();

            ret.Add(new UniqueConstraint<TipoMedioPago>(null, x => x.Codigo));
            ret.Add(new UniqueConstraint<TipoMedioPago>(null, x => x.Nombre));

            return ret;
        }

        public override string ToString()
        {
            // Example: Codigo "EF" and Nombre "Efectivo" give "EF - Efectivo". A null part
            // concatenates as empty text.
            return this.Codigo + " - " + this.Nombre;
        }

        public override bool Equals(object o)
        {
            // Equality is delegated to IsEntityEqual, while GetHashCode above is based on ID.
            return this.IsEntityEqual(o);
        }
    }
}
