/*
 * Represents one record keyed by IDImpresora as a serializable, self-tracking entity. Each scalar
 * setter ignores an unchanged value, records the old value in the ChangeTracker, and calls
 * OnPropertyChanged, which raises PropertyChanged and moves the tracker state to Modified. The
 * Sucursal reference keeps IDSucursal in step. The four child collections are created on first
 * read and route every change through FixupCollection together with an action that points the
 * child back at this entity. The tracker is created lazily and watched, so a switch to Deleted
 * empties all navigation properties, and the serialization callbacks pause collection recording
 * while data is read and turn tracking on afterwards.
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
    /// Entidad self-tracking de FormularioNumeradorSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class FormularioNumerador : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Backing field for the key. ID, IDPropertyName and the IDImpresora property all go
        /// through it, so the name string returned by IDPropertyName has to match the IDImpresora
        /// property.
        /// </summary>
        long _iDImpresora;
        string _ultimaSerieImpresa;
        long? _ultimoNumeroImpreso;
        string _nombre;
        long _iDSucursal;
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
        byte[] _rowVersion;
        bool _internoSistema;
        bool _nroUnicoEmpresa;
        Sucursal _sucursal;
        TrackableCollection<AnulacionFormulario> _anulaciones;
        TrackableCollection<DocumentoFormulario> _documentosFormularios;
        TrackableCollection<POS> _pOSsFacturas;
        TrackableCollection<POS> _pOSsRemitos;

        /// <summary>
        /// Generic key accessor used by code that handles any entity through its interfaces.
        /// GetHashCode below also relies on it.
        /// </summary>
        public long ID { get { return _iDImpresora; } }
        public static string StaticIDPropertyName { get { return "IDImpresora"; } }
        public string IDPropertyName { get { return "IDImpresora"; } }
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDImpresora
        {
            get { return _iDImpresora; }
            set
            {
                if (_iDImpresora != value)
                {
                    // The key may change freely while tracking is off or while the entity is still
                    // Added, and no original value is recorded for it. For example, a freshly
                    // Added entity with ID 0 may take ID 15, but a loaded and tracked Unchanged
                    // entity throws here.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDImpresora' is part of the object's key and cannot be changed.");
                    _iDImpresora = value;
                    OnPropertyChanged("IDImpresora");
                }
            }
        }

        [DataMember]
        public string UltimaSerieImpresa
        {
            get { return _ultimaSerieImpresa; }
            set
            {
                // String != compares content, so assigning an equal string from another instance
                // is treated as no change and raises nothing.
                if (_ultimaSerieImpresa != value)
                {
                    // The old value must be recorded before the assignment below; in the opposite
                    // order the new value would be stored as the original.
                    ChangeTracker.RecordOriginalValue("UltimaSerieImpresa", _ultimaSerieImpresa);
                    _ultimaSerieImpresa = value;
                    OnPropertyChanged("UltimaSerieImpresa");
                }
            }
        }

        [DataMember]
        public long? UltimoNumeroImpreso
        {
            get { return _ultimoNumeroImpreso; }
            set
            {
                // The comparison on long? is lifted, so null to null counts as unchanged, while
                // null to 0 counts as a change and is recorded.
                if (_ultimoNumeroImpreso != value)
                {
                    ChangeTracker.RecordOriginalValue("UltimoNumeroImpreso", _ultimoNumeroImpreso);
                    _ultimoNumeroImpreso = value;
                    OnPropertyChanged("UltimoNumeroImpreso");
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
        public long IDSucursal
        {
            get { return _iDSucursal; }
            set
            {
                // The Sucursal setter also writes this property, so assigning a non-null Sucursal
                // records and notifies this foreign key as a change of its own.
                if (_iDSucursal != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursal", _iDSucursal);
                    _iDSucursal = value;
                    OnPropertyChanged("IDSucursal");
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
                // On a byte[] the != operator compares references. A new array holding the same
                // bytes therefore still records the old array and marks the entity Modified.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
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
        public bool NroUnicoEmpresa
        {
            get { return _nroUnicoEmpresa; }
            set
            {
                if (_nroUnicoEmpresa != value)
                {
                    ChangeTracker.RecordOriginalValue("NroUnicoEmpresa", _nroUnicoEmpresa);
                    _nroUnicoEmpresa = value;
                    OnPropertyChanged("NroUnicoEmpresa");
                }
            }
        }
        #endregion

        #region Navigation Properties
        [DataMember]
        public Sucursal Sucursal
        {
            get { return _sucursal; }
            set
            {
                // ReferenceEquals bypasses Equals, so two distinct Sucursal instances are treated
                // as a change even when they share one ID.
                if (!ReferenceEquals(_sucursal, value))
                {
                    ChangeTracker.RecordOriginalValue("Sucursal", _sucursal);
                    _sucursal = value;
                    // Only a non-null assignment copies the key. Setting null leaves IDSucursal at
                    // its last value, and that is also the state ClearNavigationProperties leaves
                    // behind.
                    if (value != null)
                        IDSucursal = value.ID;
                    // Turns tracking on for the attached Sucursal when this entity is tracking and
                    // that one is not. A Sucursal that already tracks is left as it is.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    // This raises the event without touching the tracker state. Any move to
                    // Modified comes from the IDSucursal assignment above, which does not happen
                    // when the value is null.
                    OnNavigationPropertyChanged("Sucursal");
                }
            }
        }

        [DataMember]
        public TrackableCollection<AnulacionFormulario> Anulaciones
        {
            get
            {
                // The collection is built on first read, so the getter never returns null, even
                // after the setter stored null. The handler is attached at creation, so later adds
                // and removes reach FixupCollection.
                if (_anulaciones == null)
                {
                    _anulaciones = new TrackableCollection<AnulacionFormulario>();
                    // The action handed to FixupCollection sets the affected AnulacionFormulario's
                    // Formulario to this entity, keeping both ends of the relation pointing at
                    // each other.
                    _anulaciones.CollectionChanged += (s, e) => FixupCollection("Anulaciones", e, x => ((AnulacionFormulario)x).Formulario = this);
                }
                return _anulaciones;
            }
            set
            {
                if (!ReferenceEquals(_anulaciones, value))
                {
                    // Replacing the whole collection is allowed only while tracking is off or
                    // while the tracker reports ManualPropertySet; otherwise it throws. Tracked
                    // code should add and remove items instead.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _anulaciones = value;
                    // The incoming collection gets the same fixup handler that the getter
                    // attaches. A null value is stored as is, and the next read replaces it with a
                    // new empty collection.
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("Anulaciones", e, x => ((AnulacionFormulario)x).Formulario = this);
                    OnNavigationPropertyChanged("Anulaciones");
                }
            }
        }

        [DataMember]
        public TrackableCollection<DocumentoFormulario> DocumentosFormularios
        {
            get
            {
                if (_documentosFormularios == null)
                {
                    _documentosFormularios = new TrackableCollection<DocumentoFormulario>();
                    _documentosFormularios.CollectionChanged += (s, e) => FixupCollection("DocumentosFormularios", e, x => ((DocumentoFormulario)x).Formulario = this);
                }
                return _documentosFormularios;
            }
            set
            {
                if (!ReferenceEquals(_documentosFormularios, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _documentosFormularios = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("DocumentosFormularios", e, x => ((DocumentoFormulario)x).Formulario = this);
                    OnNavigationPropertyChanged("DocumentosFormularios");
                }
            }
        }

        [DataMember]
        public TrackableCollection<POS> POSsFacturas
        {
            get
            {
                if (_pOSsFacturas == null)
                {
                    _pOSsFacturas = new TrackableCollection<POS>();
                    // POS refers to this type twice, so each collection sets a different
                    // back-reference: POSsFacturas fills ImpresoraFacturas, and POSsRemitos fills
                    // ImpresoraRemitos.
                    _pOSsFacturas.CollectionChanged += (s, e) => FixupCollection("POSsFacturas", e, x => ((POS)x).ImpresoraFacturas = this);
                }
                return _pOSsFacturas;
            }
            set
            {
                if (!ReferenceEquals(_pOSsFacturas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _pOSsFacturas = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("POSsFacturas", e, x => ((POS)x).ImpresoraFacturas = this);
                    OnNavigationPropertyChanged("POSsFacturas");
                }
            }
        }

        [DataMember]
        public TrackableCollection<POS> POSsRemitos
        {
            get
            {
                if (_pOSsRemitos == null)
                {
                    _pOSsRemitos = new TrackableCollection<POS>();
                    _pOSsRemitos.CollectionChanged += (s, e) => FixupCollection("POSsRemitos", e, x => ((POS)x).ImpresoraRemitos = this);
                }
                return _pOSsRemitos;
            }
            set
            {
                if (!ReferenceEquals(_pOSsRemitos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _pOSsRemitos = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("POSsRemitos", e, x => ((POS)x).ImpresoraRemitos = this);
                    OnNavigationPropertyChanged("POSsRemitos");
                }
            }
        }
        #endregion

        #region ChangeTracking
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are kept, because overwriting them would lose that the record is
            // new or being removed. Any other state, for example Unchanged, becomes Modified on
            // each scalar change.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Navigation setters use this method, and it only notifies listeners. State changes are
        /// left to the scalar setters such as IDSucursal.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The explicit implementation forwards to the private _propertyChanged delegate, so
        /// listeners subscribe through the INotifyPropertyChanged interface.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        event PropertyChangedEventHandler _propertyChanged;
        ObjectChangeTracker _changeTracker;

        /// <summary>
        /// The tracker is a DataMember, so it is serialized with the entity. When none is present,
        /// the first read creates a tracker and hooks the state handler onto it.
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
            // The setter unhooks the old tracker before hooking the new one, so a replaced tracker
            // no longer triggers the clearing on delete. Assigning null leaves the next read to
            // create a fresh tracker.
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
        /// Runs while the state is changing and acts only when the new state is Deleted; it then
        /// empties every navigation property so related entities lose their link to this one.
        /// </summary>
        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Set before members are read, so FixupCollection ignores any collection events raised
            // while the collections are being filled.
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Tracking is turned on only after all members are in place, so the restored values
            // are not recorded as edits.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Sucursal is nulled but IDSucursal is kept. Each collection is read through its getter
        /// before Clear, so a collection that was never used is first created empty.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Sucursal = null;
            Anulaciones.Clear();
            DocumentosFormularios.Clear();
            POSsFacturas.Clear();
            POSsRemitos.Clear();
        }

        void FixupCollection(string propertyName, System.Collections.Specialized.NotifyCollectionChangedEventArgs e, Action<object> setInverse = null)
        {
            // Does nothing during deserialization. Otherwise it passes the event, the property
            // name that identifies the collection, and the inverse action to the
            // RecordCollectionChanges extension.
            if (!IsDeserializing) this.RecordCollectionChanges(propertyName, e, setInverse);
        }
        #endregion

        public override int GetHashCode()
        {
            // A positive key hashes to the key truncated to int; for example, ID 4294967297 gives
            // 1. An ID of 0 or less falls back to the reference hash, so the hash changes once a
            // new entity is given a positive ID.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            // Equality is decided by the IsEntityEqual extension rather than by reference.
            return this.IsEntityEqual(o);
        }

        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // Returns a new, empty list on each call. Because the method is virtual, a derived
            // type can supply constraints.
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// Performs no checks here. Because the method is virtual, a derived type can add them.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
