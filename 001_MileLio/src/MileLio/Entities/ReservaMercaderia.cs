/*
 * Holds one goods reservation row as a self-tracking entity that can be serialized through its
 * data contract and that raises property change notifications. Every scalar setter skips equal
 * values, records the old value in the ObjectChangeTracker, stores the new one and calls
 * OnPropertyChanged, which moves the entity to Modified unless it is Added or Deleted. The
 * reference setters for the client, the delivery note and the two branches record the old
 * reference, copy the related object's ID into the matching foreign key field, and start tracking
 * on the related object when this one is tracking. The tracker is created lazily, and when its
 * state turns to Deleted the handler nulls all four references. Once deserialization completes,
 * tracking is switched on.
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
    /// Entidad self-tracking de ReservaMercaderiaSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class ReservaMercaderia : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Backing field for the primary key. ID reads it directly, while the IDReservaMercaderia
        /// setter guards it against change once tracking is on.
        /// </summary>
        long _iDReservaMercaderia;
        DateTime _fecha;
        string _comentarios;
        bool _vigente;
        long _iDCliente;
        /// <summary>
        /// The two branch keys and the delivery note key are nullable, and their reference setters
        /// write null back here when the reference is cleared. IDCliente is not nullable, so
        /// clearing Cliente leaves _iDCliente as it was.
        /// </summary>
        long? _iDSucursalDestino;
        long? _iDSucursalOrigen;
        long? _iDRemito;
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
        /// <summary>
        /// The setter compares this array by reference, so assigning a new array that holds the
        /// same bytes still counts as a change and is recorded.
        /// </summary>
        byte[] _rowVersion;
        /// <summary>
        /// Related objects that the navigation setters keep in step with the foreign key fields
        /// above.
        /// </summary>
        Cliente _cliente;
        Remito _remito;
        Sucursal _sucursalDestino;
        Sucursal _sucursalOrigen;

        /// <summary>
        /// Read-only view of the key that skips the setter's guard and notifications. GetHashCode
        /// relies on it.
        /// </summary>
        public long ID { get { return _iDReservaMercaderia; } }
        /// <summary>
        /// The key property's name as a string, offered both statically and per instance so code
        /// can reach the key by name. HasOnePropertyID reports that the key is a single property.
        /// </summary>
        public static string StaticIDPropertyName { get { return "IDReservaMercaderia"; } }
        public string IDPropertyName { get { return "IDReservaMercaderia"; } }
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDReservaMercaderia
        {
            get { return _iDReservaMercaderia; }
            set
            {
                if (_iDReservaMercaderia != value)
                {
                    // With tracking on, the key may change only while the entity is still Added.
                    // For example, an Unchanged entity given a new key throws here before anything
                    // is stored. With tracking off, the key is set without this check and no
                    // original value is recorded.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDReservaMercaderia' is part of the object's key and cannot be changed.");
                    _iDReservaMercaderia = value;
                    OnPropertyChanged("IDReservaMercaderia");
                }
            }
        }

        [DataMember]
        public DateTime Fecha
        {
            get { return _fecha; }
            set
            {
                if (_fecha != value)
                {
                    // The old value is recorded before the field is overwritten, so the tracker
                    // keeps the value from before the edit. Every scalar setter below follows the
                    // same order.
                    ChangeTracker.RecordOriginalValue("Fecha", _fecha);
                    _fecha = value;
                    OnPropertyChanged("Fecha");
                }
            }
        }

        [DataMember]
        public string Comentarios
        {
            get { return _comentarios; }
            set
            {
                // Strings compare by value with !=, so assigning an equal string, or null over
                // null, records nothing and raises no event.
                if (_comentarios != value)
                {
                    ChangeTracker.RecordOriginalValue("Comentarios", _comentarios);
                    _comentarios = value;
                    OnPropertyChanged("Comentarios");
                }
            }
        }

        [DataMember]
        public bool Vigente
        {
            get { return _vigente; }
            set
            {
                if (_vigente != value)
                {
                    ChangeTracker.RecordOriginalValue("Vigente", _vigente);
                    _vigente = value;
                    OnPropertyChanged("Vigente");
                }
            }
        }

        [DataMember]
        public long IDCliente
        {
            get { return _iDCliente; }
            set
            {
                if (_iDCliente != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCliente", _iDCliente);
                    _iDCliente = value;
                    OnPropertyChanged("IDCliente");
                }
            }
        }

        [DataMember]
        public long? IDSucursalDestino
        {
            get { return _iDSucursalDestino; }
            set
            {
                if (_iDSucursalDestino != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursalDestino", _iDSucursalDestino);
                    _iDSucursalDestino = value;
                    OnPropertyChanged("IDSucursalDestino");
                }
            }
        }

        [DataMember]
        public long? IDSucursalOrigen
        {
            get { return _iDSucursalOrigen; }
            set
            {
                if (_iDSucursalOrigen != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursalOrigen", _iDSucursalOrigen);
                    _iDSucursalOrigen = value;
                    OnPropertyChanged("IDSucursalOrigen");
                }
            }
        }

        [DataMember]
        public long? IDRemito
        {
            get { return _iDRemito; }
            set
            {
                if (_iDRemito != value)
                {
                    ChangeTracker.RecordOriginalValue("IDRemito", _iDRemito);
                    _iDRemito = value;
                    OnPropertyChanged("IDRemito");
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
        public Cliente Cliente
        {
            get { return _cliente; }
            set
            {
                if (!ReferenceEquals(_cliente, value))
                {
                    // The previous reference is recorded first so the tracker still holds it after
                    // the swap.
                    ChangeTracker.RecordOriginalValue("Cliente", _cliente);
                    _cliente = value;
                    // The key is copied only when a client is given. IDCliente cannot hold null,
                    // so setting Cliente to null keeps the old key. Copying goes through the
                    // IDCliente setter, which records the old key and marks this entity Modified
                    // when the ID differs.
                    if (value != null)
                        IDCliente = value.ID;
                    // If this entity is tracking but the new client is not, tracking is started on
                    // the client so that its own later edits are recorded too.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    // A navigation change only raises the event. The move to Modified comes from
                    // the foreign key setter, and only when the copied ID actually differs.
                    OnNavigationPropertyChanged("Cliente");
                }
            }
        }

        [DataMember]
        public Remito Remito
        {
            get { return _remito; }
            set
            {
                if (!ReferenceEquals(_remito, value))
                {
                    ChangeTracker.RecordOriginalValue("Remito", _remito);
                    _remito = value;
                    // Unlike Cliente, a null Remito also sets IDRemito to null, so detaching the
                    // delivery note changes the foreign key as well.
                    IDRemito = value == null ? (long?)null : value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("Remito");
                }
            }
        }

        [DataMember]
        public Sucursal SucursalDestino
        {
            get { return _sucursalDestino; }
            set
            {
                if (!ReferenceEquals(_sucursalDestino, value))
                {
                    ChangeTracker.RecordOriginalValue("SucursalDestino", _sucursalDestino);
                    _sucursalDestino = value;
                    // Destination and origin are separate references of the same type, each with
                    // its own nullable key, so setting one never touches the other.
                    IDSucursalDestino = value == null ? (long?)null : value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("SucursalDestino");
                }
            }
        }

        [DataMember]
        public Sucursal SucursalOrigen
        {
            get { return _sucursalOrigen; }
            set
            {
                if (!ReferenceEquals(_sucursalOrigen, value))
                {
                    ChangeTracker.RecordOriginalValue("SucursalOrigen", _sucursalOrigen);
                    _sucursalOrigen = value;
                    IDSucursalOrigen = value == null ? (long?)null : value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("SucursalOrigen");
                }
            }
        }
        #endregion

        #region ChangeTracking
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are left as they are, so a new row stays an insert and a deleted
            // row stays a delete, while any other state becomes Modified. For example, an
            // Unchanged entity whose Fecha is edited becomes Modified, while an Added one stays
            // Added.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            // Only notifies listeners and leaves the tracker state untouched.
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Explicit interface event backed by the private _propertyChanged delegate, so listeners
        /// subscribe through INotifyPropertyChanged.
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
                // The tracker is created on first access and wired to HandleObjectStateChanging,
                // so every setter above can use it without a null check.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Replacing the tracker moves the state-change handler from the old tracker to the
                // new one, so deletion still clears the references.
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // When the new state is Deleted, all four references are cleared through their normal
            // setters. The nullable foreign keys therefore go to null, while IDCliente keeps its
            // value.
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Set while the serializer fills the members and cleared again once it finishes.
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Tracking is switched on once all members have been read, so edits made after
            // deserialization are recorded and the key guard applies.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            Cliente = null;
            Remito = null;
            SucursalDestino = null;
            SucursalOrigen = null;
        }
        #endregion

        public override int GetHashCode()
        {
            // An entity with a positive ID hashes by that ID, so two instances of the same stored
            // row share a hash; for example, ID 42 hashes to 42. An entity whose ID is 0 or less
            // falls back to the reference-based hash. In an unchecked context the cast keeps only
            // the low 32 bits of larger IDs.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            // Equality goes through IsEntityEqual rather than reference equality, while
            // GetHashCode above hashes by ID when that ID is positive.
            return this.IsEntityEqual(o);
        }

        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // Returns a new empty list on each call, so no unique constraints are declared here.
            // The method is virtual, so a subclass can supply them.
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// Has an empty body, so it makes no checks. The method is virtual, so a subclass can
        /// override it to add checks.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
