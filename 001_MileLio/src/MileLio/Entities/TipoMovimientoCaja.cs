/*
 * Holds one cash-movement-type record as a self-tracking entity that can be serialized with
 * DataContract. Each primitive setter that is not the key compares old and new values, hands the
 * old value to the ObjectChangeTracker, stores the new one and raises PropertyChanged, which also
 * moves an unchanged entity to Modified. The reference setters copy the related entity's ID into
 * the matching foreign-key property and start tracking on that entity when this one is tracked.
 * The three child collections are created on first use and report adds and removes through
 * FixupCollection, which does nothing while deserialization runs; deserialization ends by
 * switching tracking on. A state change to Deleted empties every navigation property, and equality
 * and hashing go through the key.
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
    /// Entidad self-tracking de TipoMovimientoCajaSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class TipoMovimientoCaja : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Backing field of the key; ID, GetHashCode and the key setter all read it.
        /// </summary>
        long _iDTipoMovimientoCaja;
        string _codigo;
        string _nombre;
        bool _internoSistema;
        bool _requiereDescripcion;
        /// <summary>
        /// Raw integer behind the Signo enum property; both the tSigno and the Signo setters end up
        /// writing it.
        /// </summary>
        int _tSigno;
        long _iDUsuarioAutoriza;
        long _iDRolAutoriza;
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
        /// Backing field of RowVersion; it is held as an array reference, so the setter's
        /// inequality test compares references, not contents.
        /// </summary>
        byte[] _rowVersion;
        bool _borrado;
        bool _habilitadoMovimientoManual;
        bool _esDeposito;
        bool _requiereAutorizacion;
        Rol _rolAutoriza;
        Usuario _usuarioAutoriza;
        TrackableCollection<ArqueoValorCaja> _valoresArqueosCaja;
        TrackableCollection<MovimientoCaja> _movimientosCaja;
        TrackableCollection<TipoDocumento> _tiposDocumentos;

        /// <summary>
        /// Exposes the key as ID; GetHashCode relies on it, and the reference setters of other
        /// entities read this property on the related side.
        /// </summary>
        public long ID { get { return _iDTipoMovimientoCaja; } }
        /// <summary>
        /// This name string must match the key property's name exactly, so renaming
        /// IDTipoMovimientoCaja means changing it here and in IDPropertyName.
        /// </summary>
        public static string StaticIDPropertyName { get { return "IDTipoMovimientoCaja"; } }
        public string IDPropertyName { get { return "IDTipoMovimientoCaja"; } }
        /// <summary>
        /// True because the key is the single column IDTipoMovimientoCaja.
        /// </summary>
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDTipoMovimientoCaja
        {
            get { return _iDTipoMovimientoCaja; }
            set
            {
                if (_iDTipoMovimientoCaja != value)
                {
                    // The key may change only while tracking is off or the entity is still Added.
                    // Otherwise it throws, and no original value is recorded for the key.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDTipoMovimientoCaja' is part of the object's key and cannot be changed.");
                    _iDTipoMovimientoCaja = value;
                    // OnPropertyChanged also moves an Unchanged entity to Modified.
                    OnPropertyChanged("IDTipoMovimientoCaja");
                }
            }
        }

        [DataMember]
        public string Codigo
        {
            get { return _codigo; }
            set
            {
                // Strings compare by value here, so assigning an equal string raises no change and
                // records nothing.
                if (_codigo != value)
                {
                    // The old value is recorded before the assignment so the tracker keeps the
                    // pre-change value. The same order is used by every other non-key primitive
                    // setter below.
                    ChangeTracker.RecordOriginalValue("Codigo", _codigo);
                    _codigo = value;
                    OnPropertyChanged("Codigo");
                }
            }
        }

        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set
            {
                if (_nombre != value)
                {
                    ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                    _nombre = value;
                    OnPropertyChanged("Nombre");
                }
            }
        }

        [DataMember]
        public bool InternoSistema
        {
            get { return _internoSistema; }
            set
            {
                if (_internoSistema != value)
                {
                    ChangeTracker.RecordOriginalValue("InternoSistema", _internoSistema);
                    _internoSistema = value;
                    OnPropertyChanged("InternoSistema");
                }
            }
        }

        [DataMember]
        public bool RequiereDescripcion
        {
            get { return _requiereDescripcion; }
            set
            {
                if (_requiereDescripcion != value)
                {
                    ChangeTracker.RecordOriginalValue("RequiereDescripcion", _requiereDescripcion);
                    _requiereDescripcion = value;
                    OnPropertyChanged("RequiereDescripcion");
                }
            }
        }

        /// <summary>
        /// Lower-level integer form of Signo. Writing Signo routes through this setter, so changes
        /// made either way are tracked the same.
        /// </summary>
        [DataMember]
        public int tSigno
        {
            get { return _tSigno; }
            set
            {
                if (_tSigno != value)
                {
                    ChangeTracker.RecordOriginalValue("tSigno", _tSigno);
                    _tSigno = value;
                    OnPropertyChanged("tSigno");
                }
            }
        }

        [DataMember]
        public long IDUsuarioAutoriza
        {
            get { return _iDUsuarioAutoriza; }
            set
            {
                if (_iDUsuarioAutoriza != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUsuarioAutoriza", _iDUsuarioAutoriza);
                    _iDUsuarioAutoriza = value;
                    OnPropertyChanged("IDUsuarioAutoriza");
                }
            }
        }

        [DataMember]
        public long IDRolAutoriza
        {
            get { return _iDRolAutoriza; }
            set
            {
                if (_iDRolAutoriza != value)
                {
                    ChangeTracker.RecordOriginalValue("IDRolAutoriza", _iDRolAutoriza);
                    _iDRolAutoriza = value;
                    OnPropertyChanged("IDRolAutoriza");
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
                // The comparison is lifted for nullables: null against a value counts as a change,
                // and null against null does not.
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
                // Because arrays compare by reference, assigning a new array with the same bytes
                // still records an original value and raises a change.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }

        [DataMember]
        public bool Borrado
        {
            get { return _borrado; }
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

        [DataMember]
        public bool HabilitadoMovimientoManual
        {
            get { return _habilitadoMovimientoManual; }
            set
            {
                if (_habilitadoMovimientoManual != value)
                {
                    ChangeTracker.RecordOriginalValue("HabilitadoMovimientoManual", _habilitadoMovimientoManual);
                    _habilitadoMovimientoManual = value;
                    OnPropertyChanged("HabilitadoMovimientoManual");
                }
            }
        }

        [DataMember]
        public bool EsDeposito
        {
            get { return _esDeposito; }
            set
            {
                if (_esDeposito != value)
                {
                    ChangeTracker.RecordOriginalValue("EsDeposito", _esDeposito);
                    _esDeposito = value;
                    OnPropertyChanged("EsDeposito");
                }
            }
        }

        [DataMember]
        public bool RequiereAutorizacion
        {
            get { return _requiereAutorizacion; }
            set
            {
                if (_requiereAutorizacion != value)
                {
                    ChangeTracker.RecordOriginalValue("RequiereAutorizacion", _requiereAutorizacion);
                    _requiereAutorizacion = value;
                    OnPropertyChanged("RequiereAutorizacion");
                }
            }
        }
        #endregion

        #region Navigation Properties
        [DataMember]
        public Rol RolAutoriza
        {
            get { return _rolAutoriza; }
            set
            {
                // Only a different instance triggers the update. Another Rol object that the class
                // would call Equal still replaces the current reference.
                if (!ReferenceEquals(_rolAutoriza, value))
                {
                    ChangeTracker.RecordOriginalValue("RolAutoriza", _rolAutoriza);
                    _rolAutoriza = value;
                    // Assigning null leaves IDRolAutoriza at its old value. Assigning a Rol whose
                    // ID is 7 sets IDRolAutoriza to 7 through its own setter, which records the
                    // old ID and can mark this entity Modified.
                    if (value != null)
                        IDRolAutoriza = value.ID;
                    // Turns on tracking for the related Rol only when this entity is tracked and
                    // the Rol is not, so objects attached to a tracked graph start recording
                    // changes too.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    // The navigation notification itself does not change the state; any Modified
                    // transition comes from the foreign-key setter above.
                    OnNavigationPropertyChanged("RolAutoriza");
                }
            }
        }

        [DataMember]
        public Usuario UsuarioAutoriza
        {
            get { return _usuarioAutoriza; }
            set
            {
                if (!ReferenceEquals(_usuarioAutoriza, value))
                {
                    ChangeTracker.RecordOriginalValue("UsuarioAutoriza", _usuarioAutoriza);
                    _usuarioAutoriza = value;
                    // Same pattern as RolAutoriza: a non-null user copies its ID into
                    // IDUsuarioAutoriza, and null keeps the old ID.
                    if (value != null)
                        IDUsuarioAutoriza = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("UsuarioAutoriza");
                }
            }
        }

        [DataMember]
        public TrackableCollection<ArqueoValorCaja> ValoresArqueosCaja
        {
            get
            {
                // The collection is created on first read and the handler is attached at once, so
                // items added through the getter are reported from the start.
                if (_valoresArqueosCaja == null)
                {
                    _valoresArqueosCaja = new TrackableCollection<ArqueoValorCaja>();
                    // For each changed item the inverse action sets the child's TipoMovCajaManual
                    // back to this entity; the child-side property name differs from this
                    // collection's name.
                    _valoresArqueosCaja.CollectionChanged += (s, e) => FixupCollection("ValoresArqueosCaja", e, x => ((ArqueoValorCaja)x).TipoMovCajaManual = this);
                }
                return _valoresArqueosCaja;
            }
            set
            {
                if (!ReferenceEquals(_valoresArqueosCaja, value))
                {
                    // Replacing the whole collection is allowed only while tracking is off or the
                    // tracker's ManualPropertySet is true; otherwise it throws.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _valoresArqueosCaja = value;
                    // A replacement collection gets the same handler so its later changes are
                    // reported. A null replacement leaves the field null until the getter creates
                    // a new one.
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("ValoresArqueosCaja", e, x => ((ArqueoValorCaja)x).TipoMovCajaManual = this);
                    OnNavigationPropertyChanged("ValoresArqueosCaja");
                }
            }
        }

        [DataMember]
        public TrackableCollection<MovimientoCaja> MovimientosCaja
        {
            get
            {
                if (_movimientosCaja == null)
                {
                    _movimientosCaja = new TrackableCollection<MovimientoCaja>();
                    // Here the inverse action points each MovimientoCaja's TipoMovimientoCaja
                    // property at this entity.
                    _movimientosCaja.CollectionChanged += (s, e) => FixupCollection("MovimientosCaja", e, x => ((MovimientoCaja)x).TipoMovimientoCaja = this);
                }
                return _movimientosCaja;
            }
            set
            {
                if (!ReferenceEquals(_movimientosCaja, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _movimientosCaja = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("MovimientosCaja", e, x => ((MovimientoCaja)x).TipoMovimientoCaja = this);
                    OnNavigationPropertyChanged("MovimientosCaja");
                }
            }
        }

        [DataMember]
        public TrackableCollection<TipoDocumento> TiposDocumentos
        {
            get
            {
                if (_tiposDocumentos == null)
                {
                    _tiposDocumentos = new TrackableCollection<TipoDocumento>();
                    // Each TipoDocumento added gets its TipoMovimientoCaja property pointed at
                    // this entity through the inverse action.
                    _tiposDocumentos.CollectionChanged += (s, e) => FixupCollection("TiposDocumentos", e, x => ((TipoDocumento)x).TipoMovimientoCaja = this);
                }
                return _tiposDocumentos;
            }
            set
            {
                if (!ReferenceEquals(_tiposDocumentos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _tiposDocumentos = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("TiposDocumentos", e, x => ((TipoDocumento)x).TipoMovimientoCaja = this);
                    OnNavigationPropertyChanged("TiposDocumentos");
                }
            }
        }
        #endregion

        public Signo Signo
        {
            // A plain cast, so an integer with no named Signo member still converts without error.
            get { return (Signo)tSigno; }
            // Stores through tSigno so the change is recorded and notified.
            set { tSigno = (int)value; }
        }

        #region ChangeTracking
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Unchanged becomes Modified. Added and Deleted are kept, so editing a new or deleted
            // entity never turns it into an update.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises the notification without changing the state; foreign-key setters handle state for
        /// references.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Implemented explicitly, so handlers can be attached only through an
        /// INotifyPropertyChanged reference.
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
                // Created on demand so every setter can call ChangeTracker without a null check.
                // The state-change handler is attached at the same moment.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Detaches from the old tracker first so its state changes no longer clear this
                // entity's navigation properties.
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Reacts only to a transition into Deleted; other state changes leave the navigation
            // properties as they are.
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        /// <summary>
        /// True only between the OnDeserializing and OnDeserialized callbacks; FixupCollection
        /// reads it.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // While set, collection changes made as the serializer fills the lists are not
            // recorded as user changes.
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Turns tracking on after deserialization. From then on, key changes throw unless the
            // entity is Added, and replacing a collection throws unless ManualPropertySet is true.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // Nulling the references goes through the setters, so original values are recorded
            // while IDRolAutoriza and IDUsuarioAutoriza keep their values. Each Clear raises
            // CollectionChanged, which reaches FixupCollection.
            RolAutoriza = null;
            UsuarioAutoriza = null;
            ValoresArqueosCaja.Clear();
            MovimientosCaja.Clear();
            TiposDocumentos.Clear();
        }

        void FixupCollection(string propertyName, System.Collections.Specialized.NotifyCollectionChangedEventArgs e, Action<object> setInverse = null)
        {
            // Outside deserialization, the change and the inverse-setting action are passed on to
            // RecordCollectionChanges.
            if (!IsDeserializing) this.RecordCollectionChanges(propertyName, e, setInverse);
        }
        #endregion

        public override int GetHashCode()
        {
            // A positive key becomes the hash, for example ID 5 gives 5. In the default unchecked
            // context, 4294967301 also gives 5. A key of zero or less falls back to the reference
            // hash, so the hash of a new entity changes once its key is assigned.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            // Equality is delegated entirely to IsEntityEqual.
            return this.IsEntityEqual(o);
        }

        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // Returns a new empty list, so this type declares no unique constraints unless an
            // override adds some.
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// Empty by default; an override can add checks.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
