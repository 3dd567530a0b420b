/*
 * Holds one row of VWDescripcionMovimientosStock data as a serializable, self-tracking entity
 * keyed by ID_Movimiento_Stock. Each setter ignores values equal to the stored one. Otherwise it
 * asks ObjectChangeTracker to record the old value, assigns the new one and calls
 * OnPropertyChanged, which promotes the tracker state to Modified and raises PropertyChanged. The
 * key setter instead refuses changes once tracking is on, unless the entity is Added. The tracker
 * is created on first access and serialized with the entity, and tracking is switched on when
 * deserialization completes. A move to Deleted reaches ClearNavigationProperties through
 * HandleObjectStateChanging.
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
    /// Entidad self-tracking de VWDescripcionMovimientosStockSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class VWDescripcionMovimientosStock : IObjectWithChangeTracker, INotifyPropertyChanged, ISTEntity
    {
        /// <summary>
        /// Backing field for the key; ID, ID_Movimiento_Stock and GetHashCode all read it.
        /// </summary>
        long _iD_Movimiento_Stock;
        string _descripcion;
        string _dOCUMENTO;
        /// <summary>
        /// Nullable, so the setter's != is lifted: null over null is no change, while 5 over null
        /// is one.
        /// </summary>
        long? _iD_Documento;
        long _iD_Sucursal_Movimiento;
        long _iD_Deposito_Movimiento;
        long _id_sucursal_Origen;
        long _id_sucursal_Destino;
        long _iD_CLIENTE;
        long _iD_Proveedor;

        /// <summary>
        /// ID exposes the key read-only; the name and HasOnePropertyID accessors give the same
        /// answers statically and per instance, so callers get them with or without an object.
        /// </summary>
        public long ID { get { return _iD_Movimiento_Stock; } }
        public static string StaticIDPropertyName { get { return "ID_Movimiento_Stock"; } }
        public string IDPropertyName { get { return "ID_Movimiento_Stock"; } }
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long ID_Movimiento_Stock
        {
            get { return _iD_Movimiento_Stock; }
            set
            {
                if (_iD_Movimiento_Stock != value)
                {
                    // Key changes pass only while tracking is off or the state is Added. Example:
                    // an Unchanged entity with tracking on throws when moved from 7 to 8, while an
                    // Added one accepts it. No original value is recorded for the key.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'ID_Movimiento_Stock' is part of the object's key and cannot be changed.");
                    _iD_Movimiento_Stock = value;
                    OnPropertyChanged("ID_Movimiento_Stock");
                }
            }
        }

        [DataMember]
        public string Descripcion
        {
            get { return _descripcion; }
            set
            {
                // String != compares contents, so assigning an equal string from another instance
                // records nothing, keeps the state and raises no event.
                if (_descripcion != value)
                {
                    // Recording must precede the assignment so the tracker receives the value
                    // being replaced rather than the new one.
                    ChangeTracker.RecordOriginalValue("Descripcion", _descripcion);
                    _descripcion = value;
                    OnPropertyChanged("Descripcion");
                }
            }
        }

        [DataMember]
        public string DOCUMENTO
        {
            get { return _dOCUMENTO; }
            set
            {
                if (_dOCUMENTO != value)
                {
                    ChangeTracker.RecordOriginalValue("DOCUMENTO", _dOCUMENTO);
                    _dOCUMENTO = value;
                    OnPropertyChanged("DOCUMENTO");
                }
            }
        }

        [DataMember]
        public long? ID_Documento
        {
            get { return _iD_Documento; }
            set
            {
                if (_iD_Documento != value)
                {
                    ChangeTracker.RecordOriginalValue("ID_Documento", _iD_Documento);
                    _iD_Documento = value;
                    OnPropertyChanged("ID_Documento");
                }
            }
        }

        [DataMember]
        public long ID_Sucursal_Movimiento
        {
            get { return _iD_Sucursal_Movimiento; }
            set
            {
                if (_iD_Sucursal_Movimiento != value)
                {
                    ChangeTracker.RecordOriginalValue("ID_Sucursal_Movimiento", _iD_Sucursal_Movimiento);
                    _iD_Sucursal_Movimiento = value;
                    OnPropertyChanged("ID_Sucursal_Movimiento");
                }
            }
        }

        [DataMember]
        public long ID_Deposito_Movimiento
        {
            get { return _iD_Deposito_Movimiento; }
            set
            {
                if (_iD_Deposito_Movimiento != value)
                {
                    ChangeTracker.RecordOriginalValue("ID_Deposito_Movimiento", _iD_Deposito_Movimiento);
                    _iD_Deposito_Movimiento = value;
                    OnPropertyChanged("ID_Deposito_Movimiento");
                }
            }
        }

        [DataMember]
        public long id_sucursal_Origen
        {
            get { return _id_sucursal_Origen; }
            set
            {
                if (_id_sucursal_Origen != value)
                {
                    ChangeTracker.RecordOriginalValue("id_sucursal_Origen", _id_sucursal_Origen);
                    _id_sucursal_Origen = value;
                    OnPropertyChanged("id_sucursal_Origen");
                }
            }
        }

        [DataMember]
        public long id_sucursal_Destino
        {
            get { return _id_sucursal_Destino; }
            set
            {
                if (_id_sucursal_Destino != value)
                {
                    ChangeTracker.RecordOriginalValue("id_sucursal_Destino", _id_sucursal_Destino);
                    _id_sucursal_Destino = value;
                    OnPropertyChanged("id_sucursal_Destino");
                }
            }
        }

        [DataMember]
        public long ID_CLIENTE
        {
            get { return _iD_CLIENTE; }
            set
            {
                if (_iD_CLIENTE != value)
                {
                    ChangeTracker.RecordOriginalValue("ID_CLIENTE", _iD_CLIENTE);
                    _iD_CLIENTE = value;
                    OnPropertyChanged("ID_CLIENTE");
                }
            }
        }

        [DataMember]
        public long ID_Proveedor
        {
            get { return _iD_Proveedor; }
            set
            {
                if (_iD_Proveedor != value)
                {
                    ChangeTracker.RecordOriginalValue("ID_Proveedor", _iD_Proveedor);
                    _iD_Proveedor = value;
                    OnPropertyChanged("ID_Proveedor");
                }
            }
        }
        #endregion

        #region ChangeTracking
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are left alone so a pending insert or delete is not turned into an
            // update; any other state becomes Modified.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises PropertyChanged without changing the tracker state.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Explicit implementation: handlers attach only through an INotifyPropertyChanged
        /// reference and are kept in _propertyChanged.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        event PropertyChangedEventHandler _propertyChanged;
        ObjectChangeTracker _changeTracker;

        /// <summary>
        /// A data member, so state and recorded originals travel with the entity. The getter
        /// creates a tracker on first use and hooks HandleObjectStateChanging, so callers never get
        /// null. The setter unhooks the old tracker before hooking the new one.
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
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        /// <summary>
        /// Reacts only to the move into Deleted; other state changes pass through.
        /// </summary>
        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        /// <summary>
        /// True only between OnDeserializingMethod and OnDeserializedMethod.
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
            // Enabling tracking after all members are read means later key edits meet the guard in
            // the key setter.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Empty here; being virtual, it is the hook HandleObjectStateChanging calls on delete.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
        }
        #endregion

        /// <summary>
        /// A positive ID is cast to int: 42 hashes to 42, and an ID above int.MaxValue keeps its
        /// low 32 bits in the default unchecked context. An ID of 0 or less uses the
        /// reference-based hash.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        /// <summary>
        /// Delegates equality to the IsEntityEqual extension method; no fields are compared here.
        /// </summary>
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }

        /// <summary>
        /// Returns a new empty list on each call, reporting no unique constraints besides the key.
        /// </summary>
        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// Performs no checks and throws nothing.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
