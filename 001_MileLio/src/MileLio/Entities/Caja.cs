/*
 * Represents one "Caja" record as a self-tracking entity: each scalar setter hands the old value
 * to its ObjectChangeTracker and raises PropertyChanged, and each navigation setter or collection
 * CollectionChanged handler runs a Fixup method. The Fixup methods keep both ends of every
 * relation and the matching foreign-key fields in step, for the Sucursal reference, the
 * ArqueoCaja, MovimientoCaja, POS and CajaFondoFijo collections, and the self-reference between a
 * Caja and the Cajas that point to it. While the data-contract serializer is rebuilding the
 * object, IsDeserializing suspends all fixups, and tracking is switched on once deserialization
 * ends. Moving the tracker to Deleted empties every navigation. The ISTEntity members add name
 * validation, equality and hashing.
 */
namespace MileLio.Entities
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using MileLio.Commons.Interfaces;
    using MileLio.Commons.Exceptions.Validation;
    using MileLio.Commons.Utils;
    
    /// <summary>
    /// IsReference=true makes the data-contract serializer keep object identity, which the graph
    /// needs because it has cycles: Caja to Sucursal and back through Sucursal.Cajas, and Caja to
    /// Caja through CajaADondeRemesa and CajasQueRemesanAMi. The KnownType list names every entity
    /// type that can appear in this graph.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ArqueoCaja))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Sucursal))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MovimientoCaja))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(POS))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CajaFondoFijo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Caja))]
    public class Caja : IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTAuditableEntity, MileLio.Commons.Interfaces.ISTEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Read-only alias for the IDCaja key. It is excluded from serialization because IDCaja
        /// already carries the value, and GetHashCode reads it.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public long ID
        {
            get { return _iDCaja; }
        }
    
        /// <summary>
        /// Both the static and the instance form return the key's property name as a literal, so
        /// renaming IDCaja requires updating these strings by hand.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public static string StaticIDPropertyName { get { return "IDCaja"; } }
    
        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public string IDPropertyName { get { return "IDCaja"; } }
    
        /// <summary>
        /// True because IDCaja is the only key column. The static and instance forms return the
        /// same value.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public static bool StaticHasOnePropertyID { get { return true; } }
    
        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public bool HasOnePropertyID { get { return true; } }

        /// <summary>
        /// Backing field for the primary key. The ID alias and GetHashCode read it directly.
        /// </summary>
        private long _iDCaja;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long IDCaja
        {
            get
            {
                return _iDCaja;
            }
            set
            {
                if (_iDCaja != value)
                {
                    // The key is frozen once tracking is on, unless the entity is still in the
                    // Added state. Assigning an identical value never throws, because the equality
                    // check above skips the whole block.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDCaja' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDCaja = value;
                    OnPropertyChanged("IDCaja");
                }
            }
        }
        private string _nombreCaja;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NombreCaja
        {
            get
            {
                return _nombreCaja;
            }
            set
            {
                if (_nombreCaja != value)
                {
                    // Every scalar setter in this class follows the same order: it reports the old
                    // value to the tracker before overwriting the field, then calls
                    // OnPropertyChanged, which may move the state to Modified. An assignment of an
                    // equal value does none of this.
                    ChangeTracker.RecordOriginalValue("NombreCaja", _nombreCaja);
                    _nombreCaja = value;
                    OnPropertyChanged("NombreCaja");
                }
            }
        }
        /// <summary>
        /// Foreign key to Sucursal. It is a plain long, so it can never be null, and FixupSucursal
        /// does not reset it when the Sucursal reference is cleared.
        /// </summary>
        private long _iDSucursal;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long IDSucursal
        {
            get
            {
                return _iDSucursal;
            }
            set
            {
                if (_iDSucursal != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursal", _iDSucursal);
                    // The check is skipped during deserialization because the serializer can set
                    // this key and the Sucursal reference in either order. Comparing them then
                    // could drop a reference that is about to match.
                    if (!IsDeserializing)
                    {
                        // When the new key no longer matches the loaded Sucursal, the reference is
                        // dropped so that the two cannot disagree. Example: Sucursal.IDSucursal is
                        // 3 and IDSucursal is set to 4, so Sucursal becomes null and its fixup
                        // removes this Caja from the old Sucursal's Cajas.
                        if (this.Sucursal != null && this.Sucursal.IDSucursal != value)
                        {
                            this.Sucursal = null;
                        }
                    }
                    _iDSucursal = value;
                    OnPropertyChanged("IDSucursal");
                }
            }
        }
        private Nullable<decimal> _montoTotal;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> MontoTotal
        {
            get
            {
                return _montoTotal;
            }
            set
            {
                if (_montoTotal != value)
                {
                    ChangeTracker.RecordOriginalValue("MontoTotal", _montoTotal);
                    _montoTotal = value;
                    OnPropertyChanged("MontoTotal");
                }
            }
        }
        private long _usrCreacion;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long UsrCreacion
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
        private System.DateTime _fechaCreacion;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime FechaCreacion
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
        private Nullable<long> _usrModificacion;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<long> UsrModificacion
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
        private Nullable<System.DateTime> _fechaModificacion;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<System.DateTime> FechaModificacion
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
        /// <summary>
        /// Dato1 to Dato6 follow the plain scalar pattern, with no validation or extra logic.
        /// </summary>
        private Nullable<double> _dato1;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<double> Dato1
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
        private Nullable<double> _dato2;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<double> Dato2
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
        private Nullable<double> _dato3;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<double> Dato3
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
        private string _dato4;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Dato4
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
        private string _dato5;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Dato5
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
        private string _dato6;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Dato6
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
        private byte[] _rowVersion;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] RowVersion
        {
            get
            {
                return _rowVersion;
            }
            set
            {
                // The byte arrays are compared by reference, not by content. Assigning a new array
                // with identical bytes still counts as a change and is recorded.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
        private bool _borrado;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Borrado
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

        /// <summary>
        /// The constructor sets this to true, so a new Caja starts with true rather than the bool
        /// default of false.
        /// </summary>
        private bool _generarAsientoResumido;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool GenerarAsientoResumido
        {
            get
            {
                return _generarAsientoResumido;
            }
            set
            {
                if (_generarAsientoResumido != value)
                {
                    ChangeTracker.RecordOriginalValue("GenerarAsientoResumido", _generarAsientoResumido);
                    _generarAsientoResumido = value;
                    OnPropertyChanged("GenerarAsientoResumido");
                }
            }
        }

        private Nullable<long> _iDCajaRemesa;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<long> IDCajaRemesa
        {
            get
            {
                return _iDCajaRemesa;
            }
            set
            {
                if (_iDCajaRemesa != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCajaRemesa", _iDCajaRemesa);
                    if (!IsDeserializing)
                    {
                        // The comparison is between a long and a long?, so setting IDCajaRemesa to
                        // null always clears a loaded CajaADondeRemesa. Assigning the referenced
                        // Caja's own IDCaja leaves the reference in place, which is exactly what
                        // FixupCajaADondeRemesa does.
                        if (CajaADondeRemesa != null && CajaADondeRemesa.IDCaja != value)
                        {
                            CajaADondeRemesa = null;
                        }
                    }
                    _iDCajaRemesa = value;
                    OnPropertyChanged("IDCajaRemesa");
                }
            }
        }

        #endregion

        #region Navigation Properties
    
        private TrackableCollection<ArqueoCaja> _arqueosCaja;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TrackableCollection<ArqueoCaja> ArqueosCaja
        {
            get
            {
                // The getter creates the collection lazily and subscribes the fixup handler before
                // returning it. Callers therefore never see null, and items they add are wired
                // back to this Caja. The other four collection properties follow the same pattern.
                if (_arqueosCaja == null)
                {
                    _arqueosCaja = new TrackableCollection<ArqueoCaja>();
                    _arqueosCaja.CollectionChanged += FixupArqueosCaja;
                }
                return _arqueosCaja;
            }
            set
            {
                if (!ReferenceEquals(_arqueosCaja, value))
                {
                    // Replacing a whole collection is allowed only while tracking is off, or while
                    // ManualPropertySet is true. With tracking on, callers must Add or Remove
                    // items on the existing collection so that each change passes through the
                    // fixup handler.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_arqueosCaja != null)
                    {
                        // The handler moves to the new collection, so the old instance stops
                        // updating this Caja and the new one starts.
                        _arqueosCaja.CollectionChanged -= FixupArqueosCaja;
                    }
                    _arqueosCaja = value;
                    if (_arqueosCaja != null)
                    {
                        _arqueosCaja.CollectionChanged += FixupArqueosCaja;
                    }
                    // Under ManualPropertySet no PropertyChanged is raised. Navigation changes
                    // never alter the entity state in either case.
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ArqueosCaja");
                }
            }
        }
        private Sucursal _sucursal;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Sucursal Sucursal
        {
            get
            {
                return _sucursal;
            }
            set
            {
                if (!ReferenceEquals(_sucursal, value))
                {
                    // Under ManualPropertySet the field is simply assigned: no fixup runs, and
                    // previousValue is discarded. Otherwise FixupSucursal receives the old
                    // reference so that it can detach this Caja from it.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _sucursal;
                    _sucursal = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupSucursal(previousValue);
                        OnNavigationPropertyChanged("Sucursal");
                    }
                }
            }
        }
        private TrackableCollection<MovimientoCaja> _movimientosCaja;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TrackableCollection<MovimientoCaja> MovimientosCaja
        {
            get
            {
                if (_movimientosCaja == null)
                {
                    _movimientosCaja = new TrackableCollection<MovimientoCaja>();
                    _movimientosCaja.CollectionChanged += FixupMovimientosCaja;
                }
                return _movimientosCaja;
            }
            set
            {
                if (!ReferenceEquals(_movimientosCaja, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_movimientosCaja != null)
                    {
                        _movimientosCaja.CollectionChanged -= FixupMovimientosCaja;
                    }
                    _movimientosCaja = value;
                    if (_movimientosCaja != null)
                    {
                        _movimientosCaja.CollectionChanged += FixupMovimientosCaja;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("MovimientosCaja");
                }
            }
        }
        private TrackableCollection<POS> _pOSs;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TrackableCollection<POS> POSs
        {
            get
            {
                if (_pOSs == null)
                {
                    _pOSs = new TrackableCollection<POS>();
                    _pOSs.CollectionChanged += FixupPOSs;
                }
                return _pOSs;
            }
            set
            {
                if (!ReferenceEquals(_pOSs, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_pOSs != null)
                    {
                        _pOSs.CollectionChanged -= FixupPOSs;
                    }
                    _pOSs = value;
                    if (_pOSs != null)
                    {
                        _pOSs.CollectionChanged += FixupPOSs;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("POSs");
                }
            }
        }
        private TrackableCollection<CajaFondoFijo> _fondosFijos;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TrackableCollection<CajaFondoFijo> FondosFijos
        {
            get
            {
                if (_fondosFijos == null)
                {
                    _fondosFijos = new TrackableCollection<CajaFondoFijo>();
                    _fondosFijos.CollectionChanged += FixupFondosFijos;
                }
                return _fondosFijos;
            }
            set
            {
                if (!ReferenceEquals(_fondosFijos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_fondosFijos != null)
                    {
                        _fondosFijos.CollectionChanged -= FixupFondosFijos;
                    }
                    _fondosFijos = value;
                    if (_fondosFijos != null)
                    {
                        _fondosFijos.CollectionChanged += FixupFondosFijos;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("FondosFijos");
                }
            }
        }

        /// <summary>
        /// Inverse side of CajaADondeRemesa. It holds the Cajas whose CajaADondeRemesa points at
        /// this instance.
        /// </summary>
        private TrackableCollection<Caja> _cajasQueRemesanAMi;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TrackableCollection<Caja> CajasQueRemesanAMi
        {
            get
            {
                if (_cajasQueRemesanAMi == null)
                {
                    _cajasQueRemesanAMi = new TrackableCollection<Caja>();
                    _cajasQueRemesanAMi.CollectionChanged += FixupCajasQueRemesanAMi;
                }
                return _cajasQueRemesanAMi;
            }
            set
            {
                if (!ReferenceEquals(_cajasQueRemesanAMi, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_cajasQueRemesanAMi != null)
                    {
                        _cajasQueRemesanAMi.CollectionChanged -= FixupCajasQueRemesanAMi;
                    }
                    _cajasQueRemesanAMi = value;
                    if (_cajasQueRemesanAMi != null)
                    {
                        _cajasQueRemesanAMi.CollectionChanged += FixupCajasQueRemesanAMi;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("CajasQueRemesanAMi");
                }
            }
        }

        private Caja _cajaADondeRemesa;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Caja CajaADondeRemesa
        {
            get
            {
                return _cajaADondeRemesa;
            }
            set
            {
                if (!ReferenceEquals(_cajaADondeRemesa, value))
                {
                    // Same pattern as the Sucursal setter. The fixup also writes IDCajaRemesa,
                    // including setting it to null when the reference is cleared.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _cajaADondeRemesa;
                    _cajaADondeRemesa = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupCajaADondeRemesa(previousValue);
                        OnNavigationPropertyChanged("CajaADondeRemesa");
                    }
                }
            }
        }

        #endregion

        #region ChangeTracking
    
        #region INotifyPropertyChanged Members
    
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Any scalar change moves Unchanged or Modified to Modified. Added and Deleted are
            // left as they are, so editing a new or deleted entity does not turn it into an
            // update.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Raises the event without touching ChangeTracker.State. Navigation changes are recorded
        /// through OriginalValues and the collection-change records in the fixups instead.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// The event is implemented explicitly over a private delegate, so handlers are attached
        /// through an INotifyPropertyChanged reference.
        /// </summary>
        event System.ComponentModel.PropertyChangedEventHandler System.ComponentModel.INotifyPropertyChanged.PropertyChanged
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
        private event System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

        #endregion
    
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // The tracker is created on first access and HandleObjectStateChanging is attached
                // to it at once. Every scalar setter reaches the tracker through this getter, so
                // touching any tracked property creates it.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // When the tracker is replaced, for example by the serializer, the state handler
                // is detached from the old tracker and attached to the new one. Without this,
                // delete handling would stop working, or would keep reacting to a tracker that is
                // no longer used.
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

        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Only the move to Deleted matters: the entity drops every relation so that no live
            // object keeps pointing at a deleted Caja.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
        /// <summary>
        /// Accepts the same event-args type as HandleObjectStateChanging, and calls MarkAsDeleted
        /// on this entity whenever the reported new state is Deleted, whatever the sender.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        /// <summary>
        /// True only between the OnDeserializing and OnDeserialized callbacks. Every Fixup method
        /// and both key setters check it, so the relation wiring is left as the serializer rebuilds
        /// it.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    
        [System.Runtime.Serialization.OnDeserializingAttribute()]
        public void OnDeserializingMethod(System.Runtime.Serialization.StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        [System.Runtime.Serialization.OnDeserializedAttribute()]
        public void OnDeserializedMethod(System.Runtime.Serialization.StreamingContext context)
        {
            IsDeserializing = false;
            // Tracking is turned on only after all members are restored, so the serializer's own
            // assignments are not recorded as edits.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Clearing each collection raises CollectionChanged, and the matching fixup nulls the
        /// back-reference on every removed item. Setting Sucursal and CajaADondeRemesa to null runs
        /// their fixups, which remove this Caja from the other side.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            ArqueosCaja.Clear();
            this.Sucursal = null;
            MovimientosCaja.Clear();
            POSs.Clear();
            FondosFijos.Clear();
            CajasQueRemesanAMi.Clear();
            CajaADondeRemesa = null;
        }

        #endregion

        #region Association Fixup
    
        /// <summary>
        /// Keeps Sucursal, Sucursal.Cajas and IDSucursal consistent after the Sucursal setter runs,
        /// then updates the tracker's original-value record for the navigation.
        /// </summary>
        private void FixupSucursal(Sucursal previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // The Contains checks stop the two sides from looping, because Sucursal.Cajas may call
            // back into this setter when it changes.
            if (previousValue != null && previousValue.Cajas.Contains(this))
            {
                previousValue.Cajas.Remove(this);
            }
    
            if (Sucursal != null)
            {
                if (!Sucursal.Cajas.Contains(this))
                {
                    Sucursal.Cajas.Add(this);
                }
    
                // The foreign key is copied from the new Sucursal. Its value matches the
                // reference, so the IDSucursal setter does not clear the Sucursal again.
                IDSucursal = Sucursal.IDSucursal;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Example: the Sucursal changes from A to B, and A is recorded as the original. If
                // it is later set back to A, the stored original equals the current value, so the
                // entry is removed instead of recording B, and the relation no longer looks
                // changed.
                if (ChangeTracker.OriginalValues.ContainsKey("Sucursal")
                    && ChangeTracker.OriginalValues["Sucursal"] == Sucursal)
                {
                    ChangeTracker.OriginalValues.Remove("Sucursal");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Sucursal", previousValue);
                }
                // A Sucursal attached while this Caja is tracked has StartTracking called on it if
                // its own tracking is off, so later changes on that side are recorded too.
                if (Sucursal != null && !Sucursal.ChangeTracker.ChangeTrackingEnabled)
                {
                    Sucursal.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupSucursal for the self-reference. Because IDCajaRemesa is nullable, it
        /// is also cleared when the reference goes away, unless skipKeys is true. The calls in this
        /// class pass only previousValue, so skipKeys stays false.
        /// </summary>
        private void FixupCajaADondeRemesa(Caja previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.CajasQueRemesanAMi.Contains(this))
            {
                previousValue.CajasQueRemesanAMi.Remove(this);
            }
    
            if (CajaADondeRemesa != null)
            {
                if (!CajaADondeRemesa.CajasQueRemesanAMi.Contains(this))
                {
                    CajaADondeRemesa.CajasQueRemesanAMi.Add(this);
                }
    
                // The key is taken from the target's IDCaja. Example: pointing at the Caja whose
                // IDCaja is 7 sets IDCajaRemesa to 7.
                IDCajaRemesa = CajaADondeRemesa.IDCaja;
            }
            else if (!skipKeys)
            {
                // Clearing the reference clears the key too. In the example, IDCajaRemesa goes
                // from 7 to null.
                IDCajaRemesa = default(Nullable<long>);
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("CajaADondeRemesa")
                    && ChangeTracker.OriginalValues["CajaADondeRemesa"] == CajaADondeRemesa)
                {
                    ChangeTracker.OriginalValues.Remove("CajaADondeRemesa");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("CajaADondeRemesa", previousValue);
                }
                if (CajaADondeRemesa != null && !CajaADondeRemesa.ChangeTracker.ChangeTrackingEnabled)
                {
                    CajaADondeRemesa.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Handles adds and removes on ArqueosCaja. Each new item has its Caja set to this, has
        /// StartTracking called if needed, and is recorded as an addition. A removed item loses its
        /// Caja only if it still points here, and is recorded as a removal.
        /// </summary>
        private void FixupArqueosCaja(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ArqueoCaja item in e.NewItems)
                {
                    item.Caja = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ArqueosCaja", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ArqueoCaja item in e.OldItems)
                {
                    // The reference check avoids wiping a Caja that the item already had
                    // reassigned to another instance before this event ran.
                    if (ReferenceEquals(item.Caja, this))
                    {
                        item.Caja = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ArqueosCaja", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same handling as FixupArqueosCaja, applied to MovimientosCaja and MovimientoCaja.Caja.
        /// </summary>
        private void FixupMovimientosCaja(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (MovimientoCaja item in e.NewItems)
                {
                    item.Caja = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("MovimientosCaja", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (MovimientoCaja item in e.OldItems)
                {
                    if (ReferenceEquals(item.Caja, this))
                    {
                        item.Caja = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("MovimientosCaja", item);
                    }
                }
            }
        }
    
        private void FixupPOSs(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (POS item in e.NewItems)
                {
                    // On the POS side the back-reference is named CajaAcumula, not Caja. That
                    // property is the one set here and checked on removal.
                    item.CajaAcumula = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("POSs", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (POS item in e.OldItems)
                {
                    if (ReferenceEquals(item.CajaAcumula, this))
                    {
                        item.CajaAcumula = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("POSs", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same handling as FixupArqueosCaja, applied to FondosFijos and CajaFondoFijo.Caja.
        /// </summary>
        private void FixupFondosFijos(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (CajaFondoFijo item in e.NewItems)
                {
                    item.Caja = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("FondosFijos", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (CajaFondoFijo item in e.OldItems)
                {
                    if (ReferenceEquals(item.Caja, this))
                    {
                        item.Caja = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("FondosFijos", item);
                    }
                }
            }
        }

        private void FixupCajasQueRemesanAMi(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (Caja item in e.NewItems)
                {
                    // Trace for adding Caja X here: the collection already contains X when the
                    // event fires. Setting X.CajaADondeRemesa runs X's fixup, which finds X
                    // already in this collection and does not add it again, then sets
                    // X.IDCajaRemesa to this IDCaja.
                    item.CajaADondeRemesa = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("CajasQueRemesanAMi", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (Caja item in e.OldItems)
                {
                    // On removal, X is already gone from the collection. Nulling
                    // X.CajaADondeRemesa therefore skips the Remove in X's fixup and only sets
                    // X.IDCajaRemesa to null.
                    if (ReferenceEquals(item.CajaADondeRemesa, this))
                    {
                        item.CajaADondeRemesa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("CajasQueRemesanAMi", item);
                    }
                }
            }
        }
    
        #endregion

        public override int GetHashCode()
        {
            // A saved entity hashes by its key, truncated to the low 32 bits by the unchecked
            // cast. For example, IDs 5 and 4294967301 both give 5. With ID 0 or less it falls back
            // to the object's hash, so the hash changes once an ID is assigned.
            if (ID > 0)
                return (int)ID;

            return base.GetHashCode();
        }

        #region ISTEntity Members
        public Caja() : base() 
        {
            // Assigned through the property, so the change tracker is created here and this first
            // value goes through RecordOriginalValue and OnPropertyChanged like any other edit.
            GenerarAsientoResumido = true;
        }
        
        void ISTEntity.Validate()
        {
            // The result of StringUtils.TrimOrEmpty is written back through the setter, so a
            // trimmed result that differs from the stored name is recorded as a change.
            this.NombreCaja = StringUtils.TrimOrEmpty(this.NombreCaja);

            // A name that is null or empty at this point fails validation with the entity and the
            // property name. This is the only rule this entity checks.
            if (string.IsNullOrEmpty(this.NombreCaja))
                throw new InvalidPropertyValueException(this, "NombreCaja");
        }

        List<UniqueConstraint> ISTEntity.GetUniqueKeyProperties()
        {
            // Returns null, not an empty list, so callers must handle null to mean that no unique
            // keys are declared.
            return null;
        }

        public override bool Equals(object o)
        {
            // Equality is delegated entirely to the IsEntityEqual extension.
            return this.IsEntityEqual(o);
        }

        public override string ToString()
        {
            // Shows the name as stored. It returns null for a Caja whose name has never been set.
            return this.NombreCaja;
        }

        #endregion
    }
}
