/*
 * Defines an entity for one loan of goods that can be serialized. It holds dates, a state code,
 * audit data, a price and six references: client, origin deposit, responsible user, SKU, physical
 * unit and currency. Each scalar setter first saves the old value in the ChangeTracker and then
 * calls OnPropertyChanged, which moves the entity to Modified. Each foreign-key setter drops a
 * loaded reference whose key no longer matches. Each reference setter runs a Fixup method that
 * updates the related object's collection, copies its key and records the original reference.
 * Serialization callbacks pause all of this while an object is read, deleting the entity clears
 * every reference, and Validate, Equals and GetHashCode work from the keys.
 */
namespace MileLio.Entities
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Entity;
    using System.Linq;
    using System.Runtime.Serialization;
    using MileLio.Commons.Exceptions.Validation;
    using MileLio.Commons.Interfaces;
    using MileLio.Commons.Utils;
    
    /// <summary>
    /// IsReference=true makes the serializer keep object identity, so it can write the cycles
    /// formed when this entity sits in a related object's collection and also points back to it.
    /// The KnownType list lets those related types be resolved when the graph is read back.
    /// </summary>
    [DataContract(IsReference=true)]
    [KnownType(typeof(Cliente))]
    [KnownType(typeof(Deposito))]
    [KnownType(typeof(Usuario))]
    [KnownType(typeof(SKUEmpresa))]
    [KnownType(typeof(UnidadFisica))]
    [KnownType(typeof(Moneda))]
    public class PrestamoMercaderia: IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Key accessor for code that works through the entity interfaces. It reads the same
        /// backing field as IDPrestamoMercaderia and stays out of the data contract, so the key is
        /// written only once.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDPrestamoMercaderia; }
        }
    
        /// <summary>
        /// Name of the key property, available without an instance. The instance IDPropertyName
        /// below returns the same text, so the two must change together if the key is renamed.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDPrestamoMercaderia"; }
        }
    
        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDPrestamoMercaderia"; }
        }
    
        /// <summary>
        /// Reports a single-property key; the static and instance forms both return true.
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
        /// <summary>
        /// Key property. Unlike the other scalars it records no original value.
        /// </summary>
        [DataMember]
        public long IDPrestamoMercaderia
        {
            get { return _iDPrestamoMercaderia; }
            set
            {
                if (_iDPrestamoMercaderia != value)
                {
                    // Once tracking is on, the key may change only in the Added state. Example: a
                    // tracked Unchanged entity with key 10 set to 11 throws before the field is
                    // touched, while the same change on an Added entity, or with tracking off,
                    // succeeds. Assigning the current value does nothing and never throws.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDPrestamoMercaderia' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDPrestamoMercaderia = value;
                    OnPropertyChanged("IDPrestamoMercaderia");
                }
            }
        }
        private long _iDPrestamoMercaderia;
    
        /// <summary>
        /// Pattern shared by every tracked scalar below: skip if the value is unchanged, record the
        /// old value before it is overwritten, then raise OnPropertyChanged.
        /// </summary>
        [DataMember]
        public string Comentarios
        {
            get { return _comentarios; }
            set
            {
                if (_comentarios != value)
                {
                    ChangeTracker.RecordOriginalValue("Comentarios", _comentarios);
                    _comentarios = value;
                    OnPropertyChanged("Comentarios");
                }
            }
        }
        private string _comentarios;
    
        [DataMember]
        public System.DateTime Fecha
        {
            get { return _fecha; }
            set
            {
                if (_fecha != value)
                {
                    ChangeTracker.RecordOriginalValue("Fecha", _fecha);
                    _fecha = value;
                    OnPropertyChanged("Fecha");
                }
            }
        }
        private System.DateTime _fecha;
    
        /// <summary>
        /// Nullable comparison: null to a date, or a date to null, counts as a change; null to null
        /// does not.
        /// </summary>
        [DataMember]
        public Nullable<System.DateTime> FechaDevolucion
        {
            get { return _fechaDevolucion; }
            set
            {
                if (_fechaDevolucion != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaDevolucion", _fechaDevolucion);
                    _fechaDevolucion = value;
                    OnPropertyChanged("FechaDevolucion");
                }
            }
        }
        private Nullable<System.DateTime> _fechaDevolucion;
    
        /// <summary>
        /// Foreign key to Cliente. Outside deserialization, a new value that differs from a loaded
        /// Cliente's own key drops that reference, so the key and the reference never name
        /// different rows. The Cliente setter's fixup then takes this entity out of the old
        /// client's collection. While deserializing, the reference is kept because members can
        /// arrive in any order.
        /// </summary>
        [DataMember]
        public long IDCliente
        {
            get { return _iDCliente; }
            set
            {
                if (_iDCliente != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCliente", _iDCliente);
                    if (!IsDeserializing)
                    {
                        if (Cliente != null && Cliente.IDCliente != value)
                        {
                            Cliente = null;
                        }
                    }
                    _iDCliente = value;
                    OnPropertyChanged("IDCliente");
                }
            }
        }
        private long _iDCliente;
    
        /// <summary>
        /// Same key and reference rule as IDCliente, compared with DepositoOrigen.IDDeposito.
        /// </summary>
        [DataMember]
        public long IDDepositoOrigen
        {
            get { return _iDDepositoOrigen; }
            set
            {
                if (_iDDepositoOrigen != value)
                {
                    ChangeTracker.RecordOriginalValue("IDDepositoOrigen", _iDDepositoOrigen);
                    if (!IsDeserializing)
                    {
                        if (DepositoOrigen != null && DepositoOrigen.IDDeposito != value)
                        {
                            DepositoOrigen = null;
                        }
                    }
                    _iDDepositoOrigen = value;
                    OnPropertyChanged("IDDepositoOrigen");
                }
            }
        }
        private long _iDDepositoOrigen;
    
        /// <summary>
        /// Same rule, compared with UsuarioResponsable.IDUsuario. That reference has no back
        /// collection, so dropping it only records the change.
        /// </summary>
        [DataMember]
        public long IDUsuarioResponsable
        {
            get { return _iDUsuarioResponsable; }
            set
            {
                if (_iDUsuarioResponsable != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUsuarioResponsable", _iDUsuarioResponsable);
                    if (!IsDeserializing)
                    {
                        if (UsuarioResponsable != null && UsuarioResponsable.IDUsuario != value)
                        {
                            UsuarioResponsable = null;
                        }
                    }
                    _iDUsuarioResponsable = value;
                    OnPropertyChanged("IDUsuarioResponsable");
                }
            }
        }
        private long _iDUsuarioResponsable;
    
        /// <summary>
        /// Typed view of tEstado, cast in both directions. It has no DataMember, so only the
        /// integer is serialized and tracked. An int with no matching enum member still casts
        /// without error. Setting it goes through tEstado's internal setter, so it records and
        /// notifies like any other field.
        /// </summary>
        public  EstadoPrestamo EstadoPrestamo { get { return (EstadoPrestamo)tEstado; } set { tEstado = (int)value; } }
        /// <summary>
        /// Raw state code. Its setter is internal, so code outside this assembly changes the state
        /// only through EstadoPrestamo.
        /// </summary>
        [DataMember]
        public int tEstado
        {
            get { return _tEstado; }
            internal set
            {
                if (_tEstado != value)
                {
                    ChangeTracker.RecordOriginalValue("tEstado", _tEstado);
                    _tEstado = value;
                    OnPropertyChanged("tEstado");
                }
            }
        }
        private int _tEstado;
    
        /// <summary>
        /// Audit fields: the creation pair is required and the modification pair is nullable. This
        /// class only stores them and never fills them in itself.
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
        private System.DateTime _fechaCreacion;
    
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
        private Nullable<System.DateTime> _fechaModificacion;
    
        /// <summary>
        /// Dato1 to Dato6 are three nullable doubles and three strings, tracked like any other
        /// scalar; nothing in this class reads them.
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
        /// Strings compared with != use value equality, so a new string with the same text is not a
        /// change.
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
        /// Arrays compared with != are compared by reference. A new array with the same bytes still
        /// records an original value and marks the entity Modified, while assigning the same array
        /// instance does nothing.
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
        /// Same key and reference rule as IDCliente, compared with SKUEmpresa.IDSKUEmpresa.
        /// </summary>
        [DataMember]
        public long IDSKUEmpresa
        {
            get { return _iDSKUEmpresa; }
            set
            {
                if (_iDSKUEmpresa != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSKUEmpresa", _iDSKUEmpresa);
                    if (!IsDeserializing)
                    {
                        if (SKUEmpresa != null && SKUEmpresa.IDSKUEmpresa != value)
                        {
                            SKUEmpresa = null;
                        }
                    }
                    _iDSKUEmpresa = value;
                    OnPropertyChanged("IDSKUEmpresa");
                }
            }
        }
        private long _iDSKUEmpresa;
    
        /// <summary>
        /// Nullable key to UnidadFisica. A mismatched loaded unit is dropped, and that setter's
        /// fixup (skipKeys false) re-enters this setter and writes null first; this setter then
        /// stores the new value. Example: key 5 with unit 5 loaded, set to 7, clears the unit,
        /// briefly sets the key to null and ends with key 7. PropertyChanged fires for the key
        /// twice.
        /// </summary>
        [DataMember]
        public Nullable<long> IDUnidadFisica
        {
            get { return _iDUnidadFisica; }
            set
            {
                if (_iDUnidadFisica != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUnidadFisica", _iDUnidadFisica);
                    if (!IsDeserializing)
                    {
                        if (UnidadFisica != null && UnidadFisica.IDUnidadFisica != value)
                        {
                            UnidadFisica = null;
                        }
                    }
                    _iDUnidadFisica = value;
                    OnPropertyChanged("IDUnidadFisica");
                }
            }
        }
        private Nullable<long> _iDUnidadFisica;

        /// <summary>
        /// Plain nullable keys with no reference property in this class, so nothing else is kept in
        /// step with them.
        /// </summary>
        [DataMember]
        public Nullable<long> IDDocumentoPrestamo
        {
            get { return _iDDocumentoPrestamo; }
            set
            {
                if (_iDDocumentoPrestamo != value)
                {
                    ChangeTracker.RecordOriginalValue("IDDocumentoPrestamo", _iDDocumentoPrestamo);
                    _iDDocumentoPrestamo = value;
                    OnPropertyChanged("IDDocumentoPrestamo");
                }
            }
        }
        private Nullable<long> _iDDocumentoPrestamo;
    
        [DataMember]
        public Nullable<long> IDDocumentoResolucion
        {
            get { return _iDDocumentoResolucion; }
            set
            {
                if (_iDDocumentoResolucion != value)
                {
                    ChangeTracker.RecordOriginalValue("IDDocumentoResolucion", _iDDocumentoResolucion);
                    _iDDocumentoResolucion = value;
                    OnPropertyChanged("IDDocumentoResolucion");
                }
            }
        }
        private Nullable<long> _iDDocumentoResolucion;
    
        /// <summary>
        /// Null and 0 are different values here, so setting 0 over null is a recorded change.
        /// </summary>
        [DataMember]
        public Nullable<decimal> PrecioUnitario
        {
            get { return _precioUnitario; }
            set
            {
                if (_precioUnitario != value)
                {
                    ChangeTracker.RecordOriginalValue("PrecioUnitario", _precioUnitario);
                    _precioUnitario = value;
                    OnPropertyChanged("PrecioUnitario");
                }
            }
        }
        private Nullable<decimal> _precioUnitario;

        /// <summary>
        /// Same key and reference rule as IDCliente, compared with Moneda.IDMoneda.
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

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// Pattern shared by all six reference setters. They compare by reference, so another
        /// instance of the same client still counts as a change. With the tracker's
        /// ManualPropertySet flag on, the field is swapped with no fixup and no notification.
        /// Otherwise the fixup gets the old object so it can unlink from it.
        /// </summary>
        [DataMember]
        public Cliente Cliente
        {
            get { return _cliente; }
            set
            {
                if (!ReferenceEquals(_cliente, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ?
                        null :
                        _cliente;
                    _cliente = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupCliente(previousValue);
                        // OnNavigationPropertyChanged only notifies. The entity becomes Modified
                        // when the fixup writes a different foreign key through its own setter.
                        OnNavigationPropertyChanged("Cliente");
                    }
                }
            }
        }
        private Cliente _cliente;
    
        [DataMember]
        public Deposito DepositoOrigen
        {
            get { return _depositoOrigen; }
            set
            {
                if (!ReferenceEquals(_depositoOrigen, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ?
                        null :
                        _depositoOrigen;
                    _depositoOrigen = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupDepositoOrigen(previousValue);
                        OnNavigationPropertyChanged("DepositoOrigen");
                    }
                }
            }
        }
        private Deposito _depositoOrigen;
    
        /// <summary>
        /// This reference's fixup updates only the key and tracking, never a collection on the
        /// user.
        /// </summary>
        [DataMember]
        public Usuario UsuarioResponsable
        {
            get { return _usuarioResponsable; }
            set
            {
                if (!ReferenceEquals(_usuarioResponsable, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ?
                        null :
                        _usuarioResponsable;
                    _usuarioResponsable = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUsuarioResponsable(previousValue);
                        OnNavigationPropertyChanged("UsuarioResponsable");
                    }
                }
            }
        }
        private Usuario _usuarioResponsable;

        [DataMember]
        public SKUEmpresa SKUEmpresa
        {
            get { return _sKUEmpresa; }
            set
            {
                if (!ReferenceEquals(_sKUEmpresa, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ?
                        null :
                        _sKUEmpresa;
                    _sKUEmpresa = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupSKUEmpresa(previousValue);
                        OnNavigationPropertyChanged("SKUEmpresa");
                    }
                }
            }
        }
        private SKUEmpresa _sKUEmpresa;

        /// <summary>
        /// Clearing this reference also nulls IDUnidadFisica through the fixup. The required
        /// references keep their last key when cleared.
        /// </summary>
        [DataMember]
        public UnidadFisica UnidadFisica
        {
            get { return _unidadFisica; }
            set
            {
                if (!ReferenceEquals(_unidadFisica, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ?
                        null :
                        _unidadFisica;
                    _unidadFisica = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUnidadFisica(previousValue);
                        OnNavigationPropertyChanged("UnidadFisica");
                    }
                }
            }
        }
        private UnidadFisica _unidadFisica;

        [DataMember]
        public Moneda Moneda
        {
            get { return _moneda; }
            set
            {
                if (!ReferenceEquals(_moneda, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ?
                        null :
                        _moneda;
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
        #region ChangeTracking
    
        /// <summary>
        /// NonSerialized keeps subscribers out of a binary-serialized graph.
        /// </summary>
        [field: NonSerialized]
        private event PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Marks the entity Modified unless it is Added or Deleted, so a new entity stays an insert
        /// and a deleted one stays a delete, then notifies any subscribers.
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
        /// Notification only; the object state is left as it is.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Explicit implementation, so handlers attach only through an INotifyPropertyChanged
        /// reference.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
    
        /// <summary>
        /// The tracker travels through the DataMember property below. The field itself is left out
        /// of binary serialization.
        /// </summary>
        [field: NonSerialized]
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// Created on first read, so this property never returns null, and any setter that consults
        /// it creates it. The setter moves the state-change subscription from the old tracker to
        /// the new one, so only the current tracker's move to Deleted clears the references.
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
        /// Just before the entity becomes Deleted, all six references are cleared, so it leaves the
        /// related objects' collections ahead of the delete.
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
        /// When the object raising this event moves to Deleted, this entity is marked deleted too,
        /// which cascades the deletion.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// True between the two serialization callbacks. The foreign-key setters and every fixup
        /// check it, so members set in any order do not clear or relink each other.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        /// <summary>
        /// Tracking is turned on only here, after every member has been set. Fixups skipped during
        /// the read do not run again at this point.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Setting each reference to null runs its fixup with the old object. That unlinks this
        /// entity and records the old reference. UnidadFisica also has its key nulled, while the
        /// other keys keep their values.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Cliente = null;
            DepositoOrigen = null;
            UsuarioResponsable = null;
            SKUEmpresa = null;
            UnidadFisica = null;
            Moneda = null;
        }
    
        /// <summary>
        /// Leaves the previous client's collection, joins the new one, and copies the client's key
        /// into IDCliente; clearing the reference leaves IDCliente untouched. The tracker step then
        /// either drops an undone change or records the previous reference. Last, a newly linked
        /// client that is not yet tracked starts tracking.
        /// </summary>
        private void FixupCliente(Cliente previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            // The Contains checks let the fixup run even when the other side has already added or
            // removed this entity, with no duplicate and no error.
            if (previousValue != null && previousValue.PrestamosMercaderia.Contains(this))
            {
                previousValue.PrestamosMercaderia.Remove(this);
            }
        
            if (Cliente != null)
            {
                if (!Cliente.PrestamosMercaderia.Contains(this))
                {
                    Cliente.PrestamosMercaderia.Add(this);
                }
                if (IDCliente != Cliente.IDCliente)
                {
                    // Setting the key through its setter records the old key and marks this entity
                    // Modified. Because the new key matches Cliente, the setter's mismatch check
                    // leaves the reference in place.
                    IDCliente = Cliente.IDCliente;
                }
            }
        
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Worked case: original A, set to B, records A. Setting it back to A finds A
                // stored and equal to the current reference, so the entry is removed and the
                // reference counts as unchanged.
                if (ChangeTracker.OriginalValues.ContainsKey("Cliente")
                    && ReferenceEquals(ChangeTracker.OriginalValues["Cliente"], Cliente))
                {
                    ChangeTracker.OriginalValues.Remove("Cliente");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Cliente", previousValue);
                }
                if (Cliente != null && !Cliente.ChangeTracker.ChangeTrackingEnabled)
                {
                    Cliente.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupCliente, for the origin deposit and IDDepositoOrigen.
        /// </summary>
        private void FixupDepositoOrigen(Deposito previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (previousValue != null && previousValue.PrestamosMercaderia.Contains(this))
            {
                previousValue.PrestamosMercaderia.Remove(this);
            }
        
            if (DepositoOrigen != null)
            {
                if (!DepositoOrigen.PrestamosMercaderia.Contains(this))
                {
                    DepositoOrigen.PrestamosMercaderia.Add(this);
                }
                if (IDDepositoOrigen != DepositoOrigen.IDDeposito)
                {
                    IDDepositoOrigen = DepositoOrigen.IDDeposito;
                }
            }
        
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("DepositoOrigen")
                    && ReferenceEquals(ChangeTracker.OriginalValues["DepositoOrigen"], DepositoOrigen))
                {
                    ChangeTracker.OriginalValues.Remove("DepositoOrigen");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("DepositoOrigen", previousValue);
                }
                if (DepositoOrigen != null && !DepositoOrigen.ChangeTracker.ChangeTrackingEnabled)
                {
                    DepositoOrigen.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// There is no collection to update on the user side, so only the key copy and the
        /// original-value bookkeeping run.
        /// </summary>
        private void FixupUsuarioResponsable(Usuario previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (UsuarioResponsable != null)
            {
                if (IDUsuarioResponsable != UsuarioResponsable.IDUsuario)
                {
                    IDUsuarioResponsable = UsuarioResponsable.IDUsuario;
                }
            }
        
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UsuarioResponsable")
                    && ReferenceEquals(ChangeTracker.OriginalValues["UsuarioResponsable"], UsuarioResponsable))
                {
                    ChangeTracker.OriginalValues.Remove("UsuarioResponsable");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UsuarioResponsable", previousValue);
                }
                if (UsuarioResponsable != null && !UsuarioResponsable.ChangeTracker.ChangeTrackingEnabled)
                {
                    UsuarioResponsable.StartTracking();
                }
            }
        }

        /// <summary>
        /// Same steps as FixupCliente, against the SKU's PrestamosMercaderia collection and
        /// IDSKUEmpresa.
        /// </summary>
        private void FixupSKUEmpresa(SKUEmpresa previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (previousValue != null && previousValue.PrestamosMercaderia.Contains(this))
            {
                previousValue.PrestamosMercaderia.Remove(this);
            }
        
            if (SKUEmpresa != null)
            {
                if (!SKUEmpresa.PrestamosMercaderia.Contains(this))
                {
                    SKUEmpresa.PrestamosMercaderia.Add(this);
                }
                if (IDSKUEmpresa != SKUEmpresa.IDSKUEmpresa)
                {
                    IDSKUEmpresa = SKUEmpresa.IDSKUEmpresa;
                }
            }
        
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("SKUEmpresa")
                    && ReferenceEquals(ChangeTracker.OriginalValues["SKUEmpresa"], SKUEmpresa))
                {
                    ChangeTracker.OriginalValues.Remove("SKUEmpresa");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("SKUEmpresa", previousValue);
                }
                if (SKUEmpresa != null && !SKUEmpresa.ChangeTracker.ChangeTrackingEnabled)
                {
                    SKUEmpresa.StartTracking();
                }
            }
        }

        /// <summary>
        /// Like FixupCliente, but works on the Prestamo_Mercaderia collection. Because this key is
        /// nullable, a cleared reference also clears IDUnidadFisica unless skipKeys is true; every
        /// call in this class uses the default false.
        /// </summary>
        private void FixupUnidadFisica(UnidadFisica previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (previousValue != null && previousValue.Prestamo_Mercaderia.Contains(this))
            {
                previousValue.Prestamo_Mercaderia.Remove(this);
            }
        
            if (UnidadFisica != null)
            {
                if (!UnidadFisica.Prestamo_Mercaderia.Contains(this))
                {
                    UnidadFisica.Prestamo_Mercaderia.Add(this);
                }
                if (IDUnidadFisica != UnidadFisica.IDUnidadFisica)
                {
                    IDUnidadFisica = UnidadFisica.IDUnidadFisica;
                }
            }
            else if (!skipKeys)
            {
                IDUnidadFisica = null;
            }
        
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UnidadFisica")
                    && ReferenceEquals(ChangeTracker.OriginalValues["UnidadFisica"], UnidadFisica))
                {
                    ChangeTracker.OriginalValues.Remove("UnidadFisica");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UnidadFisica", previousValue);
                }
                if (UnidadFisica != null && !UnidadFisica.ChangeTracker.ChangeTrackingEnabled)
                {
                    UnidadFisica.StartTracking();
                }
            }
        }

        /// <summary>
        /// Same steps as FixupCliente, against Moneda.Prestamo_Mercaderia. Clearing Moneda leaves
        /// IDMoneda as it was.
        /// </summary>
        private void FixupMoneda(Moneda previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Prestamo_Mercaderia.Contains(this))
            {
                previousValue.Prestamo_Mercaderia.Remove(this);
            }

            if (Moneda != null)
            {
                if (!Moneda.Prestamo_Mercaderia.Contains(this))
                {
                    Moneda.Prestamo_Mercaderia.Add(this);
                }
                if (IDMoneda != Moneda.IDMoneda)
                {
                    IDMoneda = Moneda.IDMoneda;
                }
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Moneda")
                    && ReferenceEquals(ChangeTracker.OriginalValues["Moneda"], Moneda))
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
        /// A positive key is used directly, truncated to int, so key 4294967301 hashes to 5. Key 0
        /// or below falls back to the reference hash. The hash therefore changes when the key goes
        /// from 0 to a positive value.
        /// </summary>
        public override int GetHashCode()
        {
            if (this.ID > 0)
                return (int)this.ID;
            else
                return base.GetHashCode();
        }

        #endregion
        /// <summary>
        /// Equality is handed to the IsEntityEqual helper. By .NET rules, GetHashCode above must
        /// stay consistent with it.
        /// </summary>
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }
        /// <summary>
        /// Each of the three required references passes if its key is non-zero or its object is
        /// attached, so a new related object with key 0 still passes. Example: IDDepositoOrigen 0
        /// with DepositoOrigen null throws naming DepositoOrigen. Checks stop at the first failure,
        /// and client and currency are not checked.
        /// </summary>
        void ISTEntity.Validate()
        {
            if (this.IDDepositoOrigen == 0 && this.DepositoOrigen == null)
                throw new InvalidPropertyValueException(this, "DepositoOrigen");
            if (this.IDUsuarioResponsable == 0 && this.UsuarioResponsable == null)
                throw new InvalidPropertyValueException(this, "UsuarioResponsable");
            if (this.IDSKUEmpresa == 0 && this.SKUEmpresa == null)
                throw new InvalidPropertyValueException(this, "SKUEmpresa");
        }
        /// <summary>
        /// Returns null, so this entity declares no unique-key constraints.
        /// </summary>
        List<MileLio.Commons.Utils.UniqueConstraint> ISTEntity.GetUniqueKeyProperties()
        {
            return null;
        }
    }
}
