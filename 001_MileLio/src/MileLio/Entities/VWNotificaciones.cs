/*
 * Holds one flat record of ids, texts, dates, a row version and joined display names as a WCF
 * data-contract entity that tracks its own changes. Each non-key setter compares the new value
 * with the stored one and, only when they differ, passes the old value to the ChangeTracker,
 * stores the new one and calls OnPropertyChanged. OnPropertyChanged moves any state other than
 * Added or Deleted to Modified and notifies listeners. The key setter instead refuses changes
 * while tracking is on, unless the entity is Added. The tracker is created on first use, rewired
 * when replaced, and switched on after deserialization.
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
    /// Entidad self-tracking de VWNotificacionesSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class VWNotificaciones : IObjectWithChangeTracker, INotifyPropertyChanged, ISTEntity
    {
        /// <summary>
        /// Backing value of the key, also read by ID and GetHashCode, so it should be settled
        /// before the entity goes into a hash-based collection.
        /// </summary>
        long _iDNotificacion;
        string _titulo;
        string _mensaje;
        int _tTipoNotificacion;
        DateTime? _fechaLimite;
        DateTime? _fechaCerrado;
        long _iDEmpresa;
        long? _iDSucursalDestino;
        long? _iDSucursalOrigen;
        int _tEntidad;
        long _iDEntidad;
        long? _iDUsuarioAsignado;
        long? _iDArea;
        int _tEstado;
        DateTime _fechaNotificacion;
        long? _iDNotificacionRelacionada;
        long _usrCreacion;
        long? _usrModificacion;
        /// <summary>
        /// Compared by reference in its setter, so the identity of the array matters, not its
        /// contents.
        /// </summary>
        byte[] _rowVersion;
        /// <summary>
        /// These display texts sit beside the id columns as independent values; no code here keeps
        /// SucursalDestinoNombre, Empresa, Area or UsuarioAsignado in step with the matching ids.
        /// </summary>
        string _sucursalDestinoNombre;
        string _sucursalOrigenNombre;
        string _empresa;
        string _area;
        string _usuarioAsignado;

        /// <summary>
        /// Generic code can read the key as a long through ID, and find the key column by name
        /// through the static or the instance property.
        /// </summary>
        public long ID { get { return _iDNotificacion; } }
        public static string StaticIDPropertyName { get { return "IDNotificacion"; } }
        public string IDPropertyName { get { return "IDNotificacion"; } }
        /// <summary>
        /// True because the key is the single IDNotificacion column.
        /// </summary>
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDNotificacion
        {
            get { return _iDNotificacion; }
            // Unlike the other setters, this one records no original value.
            set
            {
                // Assigning the value the key already holds returns at once, so it never throws,
                // even on a tracked entity.
                if (_iDNotificacion != value)
                {
                    // A change is allowed while tracking is off (for example while deserializing,
                    // before OnDeserializedMethod runs) or while the entity is Added. On a tracked
                    // Unchanged or Modified entity, any new value throws.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDNotificacion' is part of the object's key and cannot be changed.");
                    _iDNotificacion = value;
                    OnPropertyChanged("IDNotificacion");
                }
            }
        }

        [DataMember]
        public string Titulo
        {
            get { return _titulo; }
            set
            {
                // Strings compare by content here, so assigning an equal string is a no-op. The
                // old value is recorded before the field is overwritten; in the other order the
                // tracker would receive the new value instead.
                if (_titulo != value)
                {
                    ChangeTracker.RecordOriginalValue("Titulo", _titulo);
                    _titulo = value;
                    OnPropertyChanged("Titulo");
                }
            }
        }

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

        [DataMember]
        public int tTipoNotificacion
        {
            get { return _tTipoNotificacion; }
            set
            {
                if (_tTipoNotificacion != value)
                {
                    ChangeTracker.RecordOriginalValue("tTipoNotificacion", _tTipoNotificacion);
                    _tTipoNotificacion = value;
                    OnPropertyChanged("tTipoNotificacion");
                }
            }
        }

        [DataMember]
        public DateTime? FechaLimite
        {
            get { return _fechaLimite; }
            set
            {
                // Lifted comparison: null against null counts as equal and is ignored, while null
                // against a date, or a date against null, counts as a change.
                if (_fechaLimite != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaLimite", _fechaLimite);
                    _fechaLimite = value;
                    OnPropertyChanged("FechaLimite");
                }
            }
        }

        [DataMember]
        public DateTime? FechaCerrado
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

        [DataMember]
        public long IDEmpresa
        {
            get { return _iDEmpresa; }
            set
            {
                if (_iDEmpresa != value)
                {
                    // Only the id is stored; Empresa is a separate text and is not refreshed when
                    // IDEmpresa changes.
                    ChangeTracker.RecordOriginalValue("IDEmpresa", _iDEmpresa);
                    _iDEmpresa = value;
                    OnPropertyChanged("IDEmpresa");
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
        public int tEntidad
        {
            get { return _tEntidad; }
            set
            {
                if (_tEntidad != value)
                {
                    ChangeTracker.RecordOriginalValue("tEntidad", _tEntidad);
                    _tEntidad = value;
                    OnPropertyChanged("tEntidad");
                }
            }
        }

        [DataMember]
        public long IDEntidad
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

        [DataMember]
        public long? IDUsuarioAsignado
        {
            get { return _iDUsuarioAsignado; }
            set
            {
                if (_iDUsuarioAsignado != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUsuarioAsignado", _iDUsuarioAsignado);
                    _iDUsuarioAsignado = value;
                    OnPropertyChanged("IDUsuarioAsignado");
                }
            }
        }

        [DataMember]
        public long? IDArea
        {
            get { return _iDArea; }
            set
            {
                if (_iDArea != value)
                {
                    ChangeTracker.RecordOriginalValue("IDArea", _iDArea);
                    _iDArea = value;
                    OnPropertyChanged("IDArea");
                }
            }
        }

        [DataMember]
        public int tEstado
        {
            get { return _tEstado; }
            set
            {
                if (_tEstado != value)
                {
                    ChangeTracker.RecordOriginalValue("tEstado", _tEstado);
                    _tEstado = value;
                    OnPropertyChanged("tEstado");
                }
            }
        }

        [DataMember]
        public DateTime FechaNotificacion
        {
            get { return _fechaNotificacion; }
            set
            {
                // DateTime equality compares ticks only, so two values with the same ticks but
                // different Kind count as equal and the assignment is skipped.
                if (_fechaNotificacion != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaNotificacion", _fechaNotificacion);
                    _fechaNotificacion = value;
                    OnPropertyChanged("FechaNotificacion");
                }
            }
        }

        [DataMember]
        public long? IDNotificacionRelacionada
        {
            get { return _iDNotificacionRelacionada; }
            set
            {
                if (_iDNotificacionRelacionada != value)
                {
                    ChangeTracker.RecordOriginalValue("IDNotificacionRelacionada", _iDNotificacionRelacionada);
                    _iDNotificacionRelacionada = value;
                    OnPropertyChanged("IDNotificacionRelacionada");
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
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // With byte[] this is a reference test: a new array with the same bytes still
                // counts as a change, is recorded and marks the entity Modified.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }

        [DataMember]
        public string SucursalDestinoNombre
        {
            get { return _sucursalDestinoNombre; }
            set
            {
                if (_sucursalDestinoNombre != value)
                {
                    ChangeTracker.RecordOriginalValue("SucursalDestinoNombre", _sucursalDestinoNombre);
                    _sucursalDestinoNombre = value;
                    OnPropertyChanged("SucursalDestinoNombre");
                }
            }
        }

        [DataMember]
        public string SucursalOrigenNombre
        {
            get { return _sucursalOrigenNombre; }
            set
            {
                if (_sucursalOrigenNombre != value)
                {
                    ChangeTracker.RecordOriginalValue("SucursalOrigenNombre", _sucursalOrigenNombre);
                    _sucursalOrigenNombre = value;
                    OnPropertyChanged("SucursalOrigenNombre");
                }
            }
        }

        [DataMember]
        public string Empresa
        {
            get { return _empresa; }
            set
            {
                if (_empresa != value)
                {
                    ChangeTracker.RecordOriginalValue("Empresa", _empresa);
                    _empresa = value;
                    OnPropertyChanged("Empresa");
                }
            }
        }

        [DataMember]
        public string Area
        {
            get { return _area; }
            set
            {
                if (_area != value)
                {
                    ChangeTracker.RecordOriginalValue("Area", _area);
                    _area = value;
                    OnPropertyChanged("Area");
                }
            }
        }

        [DataMember]
        public string UsuarioAsignado
        {
            get { return _usuarioAsignado; }
            set
            {
                if (_usuarioAsignado != value)
                {
                    ChangeTracker.RecordOriginalValue("UsuarioAsignado", _usuarioAsignado);
                    _usuarioAsignado = value;
                    OnPropertyChanged("UsuarioAsignado");
                }
            }
        }
        #endregion

        #region ChangeTracking
        /// <summary>
        /// Added and Deleted are kept as they are, so editing a new or deleted entity does not turn
        /// it into an update. Any other state becomes Modified before listeners are told.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises the notification without touching the tracker state.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Exposed only through the interface; callers must cast to INotifyPropertyChanged to
        /// subscribe.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        event PropertyChangedEventHandler _propertyChanged;
        ObjectChangeTracker _changeTracker;

        /// <summary>
        /// Serialized with the entity, so the state and recorded original values travel with it.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // On first access a tracker is created and this entity's delete handler is hooked
                // to it. Every setter goes through this getter, so the first property change
                // creates the tracker.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The old tracker is unhooked before the new one is hooked, so only the current
                // tracker calls back. Setting null leaves the entity without a tracker until the
                // next get creates a new one.
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Only a move to Deleted triggers the cleanup; other state changes pass through.
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Stays true from the start of deserialization until OnDeserializedMethod runs.
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Tracking is turned on only after all members are filled, so values set during
            // deserialization are not recorded as changes and the key setter does not throw.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// This type has no navigation properties, so there is nothing to clear on delete.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
        }
        #endregion

        public override int GetHashCode()
        {
            // A positive key is used as the hash. The long is cast to int without a check, so 5
            // gives 5 and 4294967297 gives 1. An id of 0 or below falls back to the object's own
            // hash.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            // Equality is delegated entirely to the IsEntityEqual extension.
            return this.IsEntityEqual(o);
        }

        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // Returns a new empty list on each call: no unique keys beyond the primary key.
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// No checks are defined for this entity.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
