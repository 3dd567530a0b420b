/*
 * Defines a serializable notification entity that tracks its own changes and keeps its object
 * references consistent with its foreign-key values. Each scalar setter ignores assignments of an
 * equal value. Otherwise it hands the old value to the shared ObjectChangeTracker and raises
 * PropertyChanged, which also marks the entity Modified. Each navigation setter stores the new
 * reference and runs a private Fixup method. That method moves this object between the related
 * entities' collections, copies the related key into the matching ID property, and records the
 * previous reference. While DataContract deserialization runs, IsDeserializing suppresses all
 * fixup, and change tracking is switched on once the object graph has been read.
 */
using System.Collections.Generic;
using MileLio.Commons.Utils;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Exceptions.Validation;

namespace MileLio.Entities
{
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;

    /// <summary>
    /// IsReference = true makes the serializer keep object identity. That lets cyclic graphs such
    /// as a parent notification holding children that point back at it round-trip without
    /// duplication. The KnownType list names every related type that can appear in the graph.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Area))]
    [KnownType(typeof(Empresa))]
    [KnownType(typeof(NotificacionAccion))]
    [KnownType(typeof(Notificacion))]
    [KnownType(typeof(Sucursal))]
    [KnownType(typeof(Usuario))]
    public class Notificacion: IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Returns the key field directly, without any tracking. It is excluded from the contract
        /// because IDNotificacion already carries the same value.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDNotificacion; }
        }
    
        /// <summary>
        /// The string matches the name of the key property below, so code that works by property
        /// name can locate the key without an instance.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDNotificacion"; }
        }

        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return StaticIDPropertyName; }
        }
        
        /// <summary>
        /// Reports that the key is a single property, IDNotificacion, rather than a composite one.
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
        /// Key property. Unlike the other scalars, it never passes an original value to the
        /// tracker, because the key is not expected to change once tracked.
        /// </summary>
        [DataMember]
        public long IDNotificacion
        {
            get { return _iDNotificacion; }
            set
            {
                if (_iDNotificacion != value)
                {
                    // A key change is allowed while tracking is off, for example during
                    // deserialization, or while the entity is still Added. Any other tracked state
                    // throws before the field is touched.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDNotificacion' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDNotificacion = value;
                    OnPropertyChanged("IDNotificacion");
                }
            }
        }
        private long _iDNotificacion;
    
        [DataMember]
        public string Titulo
        {
            get { return _titulo; }
            set
            {
                // String comparison is by value, so reassigning an equal string does nothing: no
                // original value is recorded and no change notification is raised.
                if (_titulo != value)
                {
                    // The old value is passed to the tracker before the field is overwritten, so
                    // the tracker sees the value as it was, not the new one.
                    ChangeTracker.RecordOriginalValue("Titulo", _titulo);
                    _titulo = value;
                    OnPropertyChanged("Titulo");
                }
            }
        }
        private string _titulo;
    
        [DataMember]
        public string Mensaje
        {
            get { return _mensaje; }
            set
            {
                if (_mensaje != value)
                {
                    ChangeTracker.RecordOriginalValue("Mensaje", _mensaje);
                    _mensaje = value;
                    OnPropertyChanged("Mensaje");
                }
            }
        }
        private string _mensaje;
    
        /// <summary>
        /// Raw integer backing for the TipoNotificacion enum wrapper further down. The setter is
        /// internal, so outside the assembly the value is changed through the enum property.
        /// </summary>
        [DataMember]
        public int tTipoNotificacion
        {
            get { return _tTipoNotificacion; }
            internal set
            {
                if (_tTipoNotificacion != value)
                {
                    ChangeTracker.RecordOriginalValue("tTipoNotificacion", _tTipoNotificacion);
                    _tTipoNotificacion = value;
                    OnPropertyChanged("tTipoNotificacion");
                }
            }
        }
        private int _tTipoNotificacion;
    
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
        /// A non-nullable DateTime. The constructor defaults it to DateTime.Today, a midnight date
        /// with no time part.
        /// </summary>
        [DataMember]
        public System.DateTime FechaNotificacion
        {
            get { return _fechaNotificacion; }
            set
            {
                if (_fechaNotificacion != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaNotificacion", _fechaNotificacion);
                    _fechaNotificacion = value;
                    OnPropertyChanged("FechaNotificacion");
                }
            }
        }
        private System.DateTime _fechaNotificacion;
    
        [DataMember]
        public Nullable<System.DateTime> FechaLimite
        {
            get { return _fechaLimite; }
            set
            {
                // Lifted nullable comparison: null to null counts as equal and skips the update,
                // while null to a date counts as a change.
                if (_fechaLimite != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaLimite", _fechaLimite);
                    _fechaLimite = value;
                    OnPropertyChanged("FechaLimite");
                }
            }
        }
        private Nullable<System.DateTime> _fechaLimite;
    
        [DataMember]
        public Nullable<System.DateTime> FechaCerrado
        {
            get { return _fechaCerrado; }
            set
            {
                if (_fechaCerrado != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaCerrado", _fechaCerrado);
                    _fechaCerrado = value;
                    OnPropertyChanged("FechaCerrado");
                }
            }
        }
        private Nullable<System.DateTime> _fechaCerrado;
    
        /// <summary>
        /// Foreign key paired with the UsuarioAsignado navigation property. Its setter and
        /// FixupUsuarioAsignado keep the two in step from opposite directions.
        /// </summary>
        [DataMember]
        public Nullable<long> IDUsuarioAsignado
        {
            get { return _iDUsuarioAsignado; }
            set
            {
                if (_iDUsuarioAsignado != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUsuarioAsignado", _iDUsuarioAsignado);
                    // While deserializing, the key and the reference arrive independently, so the
                    // reference is left alone to avoid dropping a just-read object.
                    if (!IsDeserializing)
                    {
                        // Setting a key that disagrees with the loaded user detaches that user, so
                        // the reference never points at an entity whose key differs from this
                        // value. Setting the key to the user's own key leaves the reference
                        // intact.
                        if (UsuarioAsignado != null && UsuarioAsignado.IDUsuario != value)
                        {
                            UsuarioAsignado = null;
                        }
                    }
                    // The field is written after the reference is cleared. Clearing runs
                    // FixupUsuarioAsignado, which sets this key to null along the way, and this
                    // line then restores the requested value.
                    _iDUsuarioAsignado = value;
                    OnPropertyChanged("IDUsuarioAsignado");
                }
            }
        }
        private Nullable<long> _iDUsuarioAsignado;
    
        /// <summary>
        /// Non-nullable key paired with Empresa. Unlike the nullable keys, clearing the Empresa
        /// reference cannot reset it, so it keeps its last value.
        /// </summary>
        [DataMember]
        public long IDEmpresa
        {
            get { return _iDEmpresa; }
            set
            {
                if (_iDEmpresa != value)
                {
                    ChangeTracker.RecordOriginalValue("IDEmpresa", _iDEmpresa);
                    if (!IsDeserializing)
                    {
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
    
        [DataMember]
        public Nullable<long> IDSucursalOrigen
        {
            get { return _iDSucursalOrigen; }
            set
            {
                if (_iDSucursalOrigen != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursalOrigen", _iDSucursalOrigen);
                    if (!IsDeserializing)
                    {
                        if (SucursalOrigen != null && SucursalOrigen.IDSucursal != value)
                        {
                            SucursalOrigen = null;
                        }
                    }
                    _iDSucursalOrigen = value;
                    OnPropertyChanged("IDSucursalOrigen");
                }
            }
        }
        private Nullable<long> _iDSucursalOrigen;
    
        [DataMember]
        public Nullable<long> IDSucursalDestino
        {
            get { return _iDSucursalDestino; }
            set
            {
                if (_iDSucursalDestino != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursalDestino", _iDSucursalDestino);
                    if (!IsDeserializing)
                    {
                        if (SucursalDestino != null && SucursalDestino.IDSucursal != value)
                        {
                            SucursalDestino = null;
                        }
                    }
                    _iDSucursalDestino = value;
                    OnPropertyChanged("IDSucursalDestino");
                }
            }
        }
        private Nullable<long> _iDSucursalDestino;
    
        [DataMember]
        public Nullable<long> IDArea
        {
            get { return _iDArea; }
            set
            {
                if (_iDArea != value)
                {
                    ChangeTracker.RecordOriginalValue("IDArea", _iDArea);
                    if (!IsDeserializing)
                    {
                        if (Area != null && Area.IDArea != value)
                        {
                            Area = null;
                        }
                    }
                    _iDArea = value;
                    OnPropertyChanged("IDArea");
                }
            }
        }
        private Nullable<long> _iDArea;
    
        [DataMember]
        public int tEntidad
        {
            get { return _tEntidad; }
            internal set
            {
                if (_tEntidad != value)
                {
                    ChangeTracker.RecordOriginalValue("tEntidad", _tEntidad);
                    _tEntidad = value;
                    OnPropertyChanged("tEntidad");
                }
            }
        }
        private int _tEntidad;
    
        /// <summary>
        /// Has no navigation property, so its setter only tracks and notifies. The tEntidad value
        /// stored beside it is not checked against it here.
        /// </summary>
        [DataMember]
        public Nullable<long> IDEntidad
        {
            get { return _iDEntidad; }
            set
            {
                if (_iDEntidad != value)
                {
                    ChangeTracker.RecordOriginalValue("IDEntidad", _iDEntidad);
                    _iDEntidad = value;
                    OnPropertyChanged("IDEntidad");
                }
            }
        }
        private Nullable<long> _iDEntidad;
    
        /// <summary>
        /// Self-referencing foreign key. It points at the parent notification whose
        /// NotificacionesRelacionadas collection should contain this one.
        /// </summary>
        [DataMember]
        public Nullable<long> IDNotificacionRelacionada
        {
            get { return _iDNotificacionRelacionada; }
            set
            {
                if (_iDNotificacionRelacionada != value)
                {
                    ChangeTracker.RecordOriginalValue("IDNotificacionRelacionada", _iDNotificacionRelacionada);
                    if (!IsDeserializing)
                    {
                        // Compared against the parent's IDNotificacion, the same key the parent
                        // exposes through its own key property.
                        if (NotificacionRelacionada != null && NotificacionRelacionada.IDNotificacion != value)
                        {
                            NotificacionRelacionada = null;
                        }
                    }
                    _iDNotificacionRelacionada = value;
                    OnPropertyChanged("IDNotificacionRelacionada");
                }
            }
        }
        private Nullable<long> _iDNotificacionRelacionada;
    
        /// <summary>
        /// Audit fields are ordinary tracked scalars. Nothing in this class fills them in
        /// automatically.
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
    
        [DataMember]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // Arrays are compared by reference, so assigning a new array with identical bytes
                // still counts as a change and is passed to the tracker.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
        private byte[] _rowVersion;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// Navigation properties share one pattern. They store the reference, then unless
        /// ManualPropertySet is on they run the Fixup for the other side and raise a notification
        /// that does not alter the tracking state.
        /// </summary>
        [DataMember]
        public Area Area
        {
            get { return _area; }
            set
            {
                // Reference equality is used so that assigning the same instance is a no-op,
                // whatever the related type's Equals does.
                if (!ReferenceEquals(_area, value))
                {
                    // When ManualPropertySet is on, the previous value is not needed because no
                    // fixup will run; the assignment just stores the reference.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _area;
                    _area = value;
                    // Fixup must run after the field is assigned. FixupArea reads the new Area
                    // through the property, and the IDArea setter then finds the reference and key
                    // already matching.
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupArea(previousValue);
                        OnNavigationPropertyChanged("Area");
                    }
                }
            }
        }
        private Area _area;
    
        /// <summary>
        /// Empresa uses the same pattern. Its fixup has no skipKeys parameter because IDEmpresa
        /// cannot be nulled.
        /// </summary>
        [DataMember]
        public Empresa Empresa
        {
            get { return _empresa; }
            set
            {
                if (!ReferenceEquals(_empresa, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _empresa;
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
    
        /// <summary>
        /// Child collection of NotificacionAccion items. FixupAcciones, subscribed to its
        /// CollectionChanged event, keeps each item's Notificacion reference pointing back here.
        /// </summary>
        [DataMember]
        public TrackableCollection<NotificacionAccion> Acciones
        {
            get
            {
                // Created lazily with its handler attached, so reading the property never returns
                // null. Adds made through it are always fixed up.
                if (_acciones == null)
                {
                    _acciones = new TrackableCollection<NotificacionAccion>();
                    _acciones.CollectionChanged += FixupAcciones;
                }
                return _acciones;
            }
            set
            {
                if (!ReferenceEquals(_acciones, value))
                {
                    // With tracking on, replacing the whole collection would bypass the per-item
                    // fixups and tracking records. It is only allowed while tracking is off or
                    // during a manual set, such as deserialization.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    // The handler is detached from the old collection and attached to the new one.
                    // Without this, edits to a discarded collection would still rewrite items'
                    // back references.
                    if (_acciones != null)
                    {
                        _acciones.CollectionChanged -= FixupAcciones;
                    }
                    _acciones = value;
                    if (_acciones != null)
                    {
                        _acciones.CollectionChanged += FixupAcciones;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Acciones");
                }
            }
        }
        private TrackableCollection<NotificacionAccion> _acciones;

        /// <summary>
        /// Children of this notification in the self-referencing association. Each child's
        /// NotificacionRelacionada points here and is kept in step by
        /// FixupNotificacionesRelacionadas.
        /// </summary>
        [DataMember]
        public TrackableCollection<Notificacion> NotificacionesRelacionadas
        {
            get
            {
                if (_notificacionesRelacionadas == null)
                {
                    _notificacionesRelacionadas = new TrackableCollection<Notificacion>();
                    _notificacionesRelacionadas.CollectionChanged += FixupNotificacionesRelacionadas;
                }
                return _notificacionesRelacionadas;
            }
            set
            {
                if (!ReferenceEquals(_notificacionesRelacionadas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_notificacionesRelacionadas != null)
                    {
                        _notificacionesRelacionadas.CollectionChanged -= FixupNotificacionesRelacionadas;
                    }
                    _notificacionesRelacionadas = value;
                    if (_notificacionesRelacionadas != null)
                    {
                        _notificacionesRelacionadas.CollectionChanged += FixupNotificacionesRelacionadas;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("NotificacionesRelacionadas");
                }
            }
        }
        private TrackableCollection<Notificacion> _notificacionesRelacionadas;
    
        /// <summary>
        /// Parent side of the self-reference. Assigning it moves this notification from the old
        /// parent's NotificacionesRelacionadas into the new parent's collection.
        /// </summary>
        [DataMember]
        public Notificacion NotificacionRelacionada
        {
            get { return _notificacionRelacionada; }
            set
            {
                if (!ReferenceEquals(_notificacionRelacionada, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _notificacionRelacionada;
                    _notificacionRelacionada = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupNotificacionRelacionada(previousValue);
                        OnNavigationPropertyChanged("NotificacionRelacionada");
                    }
                }
            }
        }
        private Notificacion _notificacionRelacionada;
    
        /// <summary>
        /// Two separate Sucursal references, SucursalOrigen and SucursalDestino, each map to its
        /// own key and its own collection on Sucursal (NotificacionesOrigen and
        /// NotificacionesDestino).
        /// </summary>
        [DataMember]
        public Sucursal SucursalOrigen
        {
            get { return _sucursalOrigen; }
            set
            {
                if (!ReferenceEquals(_sucursalOrigen, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _sucursalOrigen;
                    _sucursalOrigen = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupSucursalOrigen(previousValue);
                        OnNavigationPropertyChanged("SucursalOrigen");
                    }
                }
            }
        }
        private Sucursal _sucursalOrigen;
    
        [DataMember]
        public Sucursal SucursalDestino
        {
            get { return _sucursalDestino; }
            set
            {
                if (!ReferenceEquals(_sucursalDestino, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _sucursalDestino;
                    _sucursalDestino = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupSucursalDestino(previousValue);
                        OnNavigationPropertyChanged("SucursalDestino");
                    }
                }
            }
        }
        private Sucursal _sucursalDestino;
    
        [DataMember]
        public Usuario UsuarioAsignado
        {
            get { return _usuarioAsignado; }
            set
            {
                if (!ReferenceEquals(_usuarioAsignado, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _usuarioAsignado;
                    _usuarioAsignado = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUsuarioAsignado(previousValue);
                        OnNavigationPropertyChanged("UsuarioAsignado");
                    }
                }
            }
        }
        private Usuario _usuarioAsignado;

        #endregion

        #region ChangeTracking
    
        /// <summary>
        /// Used by scalar setters. Any change moves Unchanged or Modified to Modified, but leaves
        /// Added and Deleted as they are, so a new entity stays an insert and a deleted one stays a
        /// delete.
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
        /// Navigation changes only notify listeners. The key setter that the fixup calls is what
        /// marks the entity Modified when the key really changes.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Explicit implementation: subscribers must go through the INotifyPropertyChanged
        /// interface; the event is not part of the class's public surface.
        /// </summary>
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
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// Included in the data contract, so tracking state and recorded originals travel with the
        /// entity when it is serialized.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Lazily created so that every setter can call ChangeTracker without a null check,
                // including during construction.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Replacing the tracker moves the state-changing subscription, so deletion
                // handling follows whichever tracker is current.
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
        /// Runs before the state change is applied. Moving to Deleted clears every reference and
        /// child collection, so related entities drop this notification from their collections.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        // This entity type is the dependent end in at least one association that performs cascade deletes.
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Only a transition to Deleted on the sender is acted on; any other state change of
            // the principal is ignored here.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        #endregion
    
        #region Association Fixup
    
        /// <summary>
        /// True only between the OnDeserializing and OnDeserialized callbacks. Every fixup and
        /// every key setter checks it so that a partly read graph is not rewired.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        /// <summary>
        /// Tracking is switched on after every deserialization. From then on, edits are recorded
        /// and whole-collection replacement throws.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
    
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Clearing the two collections raises CollectionChanged, so the fixups detach each child's
        /// back reference along with the single-valued references.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Area = null;
            Empresa = null;
            Acciones.Clear();
            NotificacionesRelacionadas.Clear();
            NotificacionRelacionada = null;
            SucursalOrigen = null;
            SucursalDestino = null;
            UsuarioAsignado = null;
        }

        /// <summary>
        /// Keeps both ends of the Area association and the IDArea key consistent after the Area
        /// reference changes. previousValue is the reference held before the change, or null under
        /// ManualPropertySet.
        /// </summary>
        private void FixupArea(Area previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // The Contains checks on both sides stop the mutual fixups from adding or removing
            // this object twice when the other side reacts to the same change.
            if (previousValue != null && previousValue.Notificaciones.Contains(this))
            {
                previousValue.Notificaciones.Remove(this);
            }
    
            if (Area != null)
            {
                if (!Area.Notificaciones.Contains(this))
                {
                    Area.Notificaciones.Add(this);
                }
                // Copying the key goes through the IDArea setter, so the key change is tracked and
                // marks the entity Modified. The setter sees Area already matching the new key and
                // does not clear it.
                if (IDArea != Area.IDArea)
                {
                    IDArea = Area.IDArea;
                }
            }
            else if (!skipKeys)
            {
                // Removing the reference also clears the nullable key unless skipKeys asks to keep
                // it.
                IDArea = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // The == here compares object references. If the reference returns to the recorded
                // original, the entry is dropped, so A to B and back to A leaves nothing recorded
                // for Area. Otherwise the previous reference is recorded.
                if (ChangeTracker.OriginalValues.ContainsKey("Area")
                    && ChangeTracker.OriginalValues["Area"] == Area)
                {
                    ChangeTracker.OriginalValues.Remove("Area");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Area", previousValue);
                }
                // A newly attached related entity is brought under tracking so its later changes
                // are recorded too.
                if (Area != null && !Area.ChangeTracker.ChangeTrackingEnabled)
                {
                    Area.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupArea, except there is no branch for a null Empresa. IDEmpresa keeps
        /// its value when the reference is removed.
        /// </summary>
        private void FixupEmpresa(Empresa previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Notificaciones.Contains(this))
            {
                previousValue.Notificaciones.Remove(this);
            }
    
            if (Empresa != null)
            {
                if (!Empresa.Notificaciones.Contains(this))
                {
                    Empresa.Notificaciones.Add(this);
                }
                if (IDEmpresa != Empresa.IDEmpresa)
                {
                    IDEmpresa = Empresa.IDEmpresa;
                }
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
                    ChangeTracker.RecordOriginalValue("Empresa", previousValue);
                }
                if (Empresa != null && !Empresa.ChangeTracker.ChangeTrackingEnabled)
                {
                    Empresa.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Runs for the self-reference. Removing this notification from the old parent's collection
        /// triggers that parent's FixupNotificacionesRelacionadas, which leaves this notification's
        /// new parent alone because it no longer points at the old one.
        /// </summary>
        private void FixupNotificacionRelacionada(Notificacion previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.NotificacionesRelacionadas.Contains(this))
            {
                previousValue.NotificacionesRelacionadas.Remove(this);
            }
    
            if (NotificacionRelacionada != null)
            {
                // When this method runs because a parent added this object to its collection,
                // Contains is already true, so the add is skipped and the two fixups do not loop.
                if (!NotificacionRelacionada.NotificacionesRelacionadas.Contains(this))
                {
                    NotificacionRelacionada.NotificacionesRelacionadas.Add(this);
                }
                if (IDNotificacionRelacionada != NotificacionRelacionada.IDNotificacion)
                {
                    IDNotificacionRelacionada = NotificacionRelacionada.IDNotificacion;
                }
            }
            else if (!skipKeys)
            {
                IDNotificacionRelacionada = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("NotificacionRelacionada")
                    && ChangeTracker.OriginalValues["NotificacionRelacionada"] == NotificacionRelacionada)
                {
                    ChangeTracker.OriginalValues.Remove("NotificacionRelacionada");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("NotificacionRelacionada", previousValue);
                }
                if (NotificacionRelacionada != null && !NotificacionRelacionada.ChangeTracker.ChangeTrackingEnabled)
                {
                    NotificacionRelacionada.StartTracking();
                }
            }
        }
    
        private void FixupSucursalOrigen(Sucursal previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // Origin and destination keep separate collections on Sucursal, so the same Sucursal
            // can be both without the two associations interfering.
            if (previousValue != null && previousValue.NotificacionesOrigen.Contains(this))
            {
                previousValue.NotificacionesOrigen.Remove(this);
            }
    
            if (SucursalOrigen != null)
            {
                if (!SucursalOrigen.NotificacionesOrigen.Contains(this))
                {
                    SucursalOrigen.NotificacionesOrigen.Add(this);
                }
                if (IDSucursalOrigen != SucursalOrigen.IDSucursal)
                {
                    IDSucursalOrigen = SucursalOrigen.IDSucursal;
                }
            }
            else if (!skipKeys)
            {
                IDSucursalOrigen = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("SucursalOrigen")
                    && ChangeTracker.OriginalValues["SucursalOrigen"] == SucursalOrigen)
                {
                    ChangeTracker.OriginalValues.Remove("SucursalOrigen");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("SucursalOrigen", previousValue);
                }
                if (SucursalOrigen != null && !SucursalOrigen.ChangeTracker.ChangeTrackingEnabled)
                {
                    SucursalOrigen.StartTracking();
                }
            }
        }
    
        private void FixupSucursalDestino(Sucursal previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.NotificacionesDestino.Contains(this))
            {
                previousValue.NotificacionesDestino.Remove(this);
            }
    
            if (SucursalDestino != null)
            {
                if (!SucursalDestino.NotificacionesDestino.Contains(this))
                {
                    SucursalDestino.NotificacionesDestino.Add(this);
                }
                if (IDSucursalDestino != SucursalDestino.IDSucursal)
                {
                    IDSucursalDestino = SucursalDestino.IDSucursal;
                }
            }
            else if (!skipKeys)
            {
                IDSucursalDestino = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("SucursalDestino")
                    && ChangeTracker.OriginalValues["SucursalDestino"] == SucursalDestino)
                {
                    ChangeTracker.OriginalValues.Remove("SucursalDestino");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("SucursalDestino", previousValue);
                }
                if (SucursalDestino != null && !SucursalDestino.ChangeTracker.ChangeTrackingEnabled)
                {
                    SucursalDestino.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same pattern for the assigned user, using Usuario.Notificaciones and the IDUsuario key.
        /// A null user clears IDUsuarioAsignado unless skipKeys is set.
        /// </summary>
        private void FixupUsuarioAsignado(Usuario previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Notificaciones.Contains(this))
            {
                previousValue.Notificaciones.Remove(this);
            }
    
            if (UsuarioAsignado != null)
            {
                if (!UsuarioAsignado.Notificaciones.Contains(this))
                {
                    UsuarioAsignado.Notificaciones.Add(this);
                }
                if (IDUsuarioAsignado != UsuarioAsignado.IDUsuario)
                {
                    IDUsuarioAsignado = UsuarioAsignado.IDUsuario;
                }
            }
            else if (!skipKeys)
            {
                IDUsuarioAsignado = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UsuarioAsignado")
                    && ChangeTracker.OriginalValues["UsuarioAsignado"] == UsuarioAsignado)
                {
                    ChangeTracker.OriginalValues.Remove("UsuarioAsignado");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UsuarioAsignado", previousValue);
                }
                if (UsuarioAsignado != null && !UsuarioAsignado.ChangeTracker.ChangeTrackingEnabled)
                {
                    UsuarioAsignado.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Reacts to edits of Acciones. Items added get their back reference set to this
        /// notification and are tracked; items removed lose the back reference only if it still
        /// points here.
        /// </summary>
        private void FixupAcciones(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (NotificacionAccion item in e.NewItems)
                {
                    // Assigning the back reference runs the item's own fixup. That keeps the
                    // item's foreign key aligned with this notification.
                    item.Notificacion = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        // The addition is recorded only while this entity is tracked, so untracked
                        // graphs can be assembled freely.
                        ChangeTracker.RecordAdditionToCollectionProperties("Acciones", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (NotificacionAccion item in e.OldItems)
                {
                    // An item moved to another notification has already had its reference changed.
                    // Checking ReferenceEquals avoids nulling a reference that now belongs to the
                    // new owner.
                    if (ReferenceEquals(item.Notificacion, this))
                    {
                        item.Notificacion = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Acciones", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same handling as FixupAcciones, for child notifications. Setting a child's
        /// NotificacionRelacionada to this runs the child's FixupNotificacionRelacionada, whose
        /// Contains check sees the child already present here and stops.
        /// </summary>
        private void FixupNotificacionesRelacionadas(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Notificacion item in e.NewItems)
                {
                    item.NotificacionRelacionada = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("NotificacionesRelacionadas", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Notificacion item in e.OldItems)
                {
                    if (ReferenceEquals(item.NotificacionRelacionada, this))
                    {
                        item.NotificacionRelacionada = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("NotificacionesRelacionadas", item);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// A saved entity hashes by its key: ID 42 gives 42. An unsaved one, with ID 0 or less,
        /// falls back to the reference-based hash.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0)
                return (int)ID;
            else
                return base.GetHashCode();
        }

        #region Enums

        /// <summary>
        /// Typed views over the raw integer fields. Casts are unchecked, so an integer with no
        /// matching enum member is stored and returned as is, and writes still go through the
        /// tracked setters.
        /// </summary>
        public MileLio.Commons.Utils.TipoNotificacion TipoNotificacion
        {
            get { return (MileLio.Commons.Utils.TipoNotificacion)tTipoNotificacion; }
            set { tTipoNotificacion = (int)value; }
        }

        public MileLio.Commons.Utils.EstadoNotificacion EstadoNotificacion
        {
            get { return (MileLio.Commons.Utils.EstadoNotificacion)tEstado; }
            set { tEstado = (int)value; }
        }

        public MileLio.Commons.Utils.EntidadNotificacion Entidad
        {
            get { return (MileLio.Commons.Utils.EntidadNotificacion)tEntidad; }
            set { tEntidad = (int)value; }
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Defaults are written through the tracked setters, so each one also raises
        /// PropertyChanged. Deserialization does not run this constructor, so deserialized objects
        /// keep only the values read from the stream.
        /// </summary>
        public Notificacion()
            : base()
        {
            EstadoNotificacion = MileLio.Commons.Utils.EstadoNotificacion.Pendiente;
            TipoNotificacion = MileLio.Commons.Utils.TipoNotificacion.Informacion;
            Entidad = Commons.Utils.EntidadNotificacion.Ninguna;
            // DateTime.Today holds only the date, so a notification created at any time of day
            // gets midnight of that day.
            FechaNotificacion = DateTime.Today;
        }

        public string GetShortDescription()
        {
            return GetShortDescription(Mensaje);
        }

        /// <summary>
        /// Shortens a message for display. Example: a 200-character message returns its first 150
        /// characters plus "...", 153 characters in all; a message of 150 characters or fewer is
        /// returned unchanged.
        /// </summary>
        public static string GetShortDescription(string mensaje)
        {
            const int MAXLENGTH = 150;
            // Null and empty both yield an empty string, so callers never receive null.
            if (string.IsNullOrEmpty(mensaje))
                return "";
            else if (mensaje.Length <= MAXLENGTH)
                return mensaje;
            else
                return mensaje.Substring(0, MAXLENGTH) + "...";
        }

        /// <summary>
        /// Equality is delegated to the shared entity comparison, alongside the ID-based
        /// GetHashCode.
        /// </summary>
        public override bool Equals(object o)
        {
            return STEntityExtensions.IsEntityEqual(this, o);
        }

        /// <summary>
        /// String concatenation treats a null Titulo as empty, so an untitled notification renders
        /// as ": " followed by the short message.
        /// </summary>
        public override string ToString()
        {
            return Titulo + ": " + GetShortDescription();
        }
        #endregion

        #region ISTEntity
        /// <summary>
        /// The values are normalized before they are checked. Title and message must be non-empty
        /// after trimming, and a company must be given either by key or by reference. The message
        /// is limited to 3990 characters only after every check has passed.
        /// </summary>
        void ISTEntity.Validate()
        {
            // The results are assigned back through the setters, so a trimmed value differing from
            // the stored one is tracked and marks the entity Modified.
            Titulo = Titulo.TrimOrEmpty();
            Mensaje = Mensaje.TrimOrEmpty();

            if (string.IsNullOrEmpty(Titulo))
                throw new InvalidPropertyValueException(this, "Titulo");

            if (string.IsNullOrEmpty(Mensaje))
                throw new InvalidPropertyValueException(this, "Mensaje");

            // Either a non-zero IDEmpresa or an attached Empresa satisfies this. A new Empresa
            // that has not been saved yet (key 0) is still accepted.
            if (IDEmpresa == 0 && Empresa == null)
                throw new InvalidPropertyValueException(this, "Empresa");

            Mensaje = Mensaje.LimitMaxLength(3990, true);
        }

        /// <summary>
        /// Declares no unique-key properties for this entity, returning null rather than an empty
        /// list.
        /// </summary>
        List<UniqueConstraint> ISTEntity.GetUniqueKeyProperties()
        {
            return null;
        }
        #endregion
    }
}
