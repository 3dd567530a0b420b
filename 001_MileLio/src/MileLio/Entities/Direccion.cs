/*
 * Represents one Direccion row as a self-tracking entity that a DataContract serializer can read
 * and write: eight address text columns, audit columns, six Dato columns, RowVersion and Borrado,
 * plus nine child collections that refer back to it. Scalar setters record the old value with the
 * ChangeTracker, then go through OnPropertyChanged, which marks the entity Modified unless it is
 * Added or Deleted. Each collection routes its changes through FixupCollection with a delegate
 * that points the child at this address. DireccionCorta and IsEmpty read only the address text,
 * and Clone copies text, Dato columns and Borrado into a new instance.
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
    /// Entidad self-tracking de DireccionSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class Direccion : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Backing fields. Changes are recorded only by the setters, so writing these fields
        /// directly bypasses the tracker and the Modified state.
        /// </summary>
        long _iDDireccion;
        string _apartamento;
        string _calle;
        string _ciudad;
        string _codigoPostal;
        string _estado;
        string _localidad;
        string _numero;
        string _pais;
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
        bool _borrado;
        /// <summary>
        /// Each collection starts null and is created, with its fixup handler attached, on the
        /// first read of its property.
        /// </summary>
        TrackableCollection<ClienteRetail> _clientesRetail;
        TrackableCollection<Deposito> _depositos;
        TrackableCollection<Empresa> _empresas;
        TrackableCollection<EnvioVenta> _enviosVentasFacturacion;
        TrackableCollection<EnvioVenta> _enviosVentas;
        TrackableCollection<Pedido> _pedidos;
        TrackableCollection<Remito> _remitoes;
        TrackableCollection<Sucursal> _sucursals;
        TrackableCollection<DatosEmpresaDireccion> _datosEmpresasDirecciones;

        /// <summary>
        /// Read-only alias of IDDireccion, which GetHashCode uses.
        /// </summary>
        public long ID { get { return _iDDireccion; } }
        /// <summary>
        /// Must match the key property's name exactly. The static and instance forms return the
        /// same string.
        /// </summary>
        public static string StaticIDPropertyName { get { return "IDDireccion"; } }
        public string IDPropertyName { get { return "IDDireccion"; } }
        /// <summary>
        /// Declares a single-column key to both static and instance callers.
        /// </summary>
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDDireccion
        {
            get { return _iDDireccion; }
            set
            {
                // Equal values return early, so reassigning the current key neither throws nor
                // notifies.
                if (_iDDireccion != value)
                {
                    // With tracking on, only an Added entity may change its key. For example, a
                    // tracked Modified address with key 5 throws when set to 6. No original value
                    // is recorded for the key.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDDireccion' is part of the object's key and cannot be changed.");
                    _iDDireccion = value;
                    OnPropertyChanged("IDDireccion");
                }
            }
        }

        /// <summary>
        /// Apartamento and the seven other address text columns below are all checked by IsEmpty
        /// and copied by Clone.
        /// </summary>
        [DataMember]
        public string Apartamento
        {
            get { return _apartamento; }
            set
            {
                // String != compares contents, so null and the empty string count as different
                // values, but two equal strings do not.
                if (_apartamento != value)
                {
                    // The old value must be recorded before the field is overwritten, or the new
                    // value would be stored as the original.
                    ChangeTracker.RecordOriginalValue("Apartamento", _apartamento);
                    _apartamento = value;
                    // Notification comes last, so listeners see the new value and the updated
                    // state.
                    OnPropertyChanged("Apartamento");
                }
            }
        }

        /// <summary>
        /// Calle and Numero together form DireccionCorta.
        /// </summary>
        [DataMember]
        public string Calle
        {
            get { return _calle; }
            set
            {
                if (_calle != value)
                {
                    ChangeTracker.RecordOriginalValue("Calle", _calle);
                    _calle = value;
                    OnPropertyChanged("Calle");
                }
            }
        }

        [DataMember]
        public string Ciudad
        {
            get { return _ciudad; }
            set
            {
                if (_ciudad != value)
                {
                    ChangeTracker.RecordOriginalValue("Ciudad", _ciudad);
                    _ciudad = value;
                    OnPropertyChanged("Ciudad");
                }
            }
        }

        /// <summary>
        /// Held as text, so leading zeros in a postal code are kept.
        /// </summary>
        [DataMember]
        public string CodigoPostal
        {
            get { return _codigoPostal; }
            set
            {
                if (_codigoPostal != value)
                {
                    ChangeTracker.RecordOriginalValue("CodigoPostal", _codigoPostal);
                    _codigoPostal = value;
                    OnPropertyChanged("CodigoPostal");
                }
            }
        }

        [DataMember]
        public string Estado
        {
            get { return _estado; }
            set
            {
                if (_estado != value)
                {
                    ChangeTracker.RecordOriginalValue("Estado", _estado);
                    _estado = value;
                    OnPropertyChanged("Estado");
                }
            }
        }

        [DataMember]
        public string Localidad
        {
            get { return _localidad; }
            set
            {
                if (_localidad != value)
                {
                    ChangeTracker.RecordOriginalValue("Localidad", _localidad);
                    _localidad = value;
                    OnPropertyChanged("Localidad");
                }
            }
        }

        /// <summary>
        /// Held as text, so a number with letters, such as 12B, is accepted.
        /// </summary>
        [DataMember]
        public string Numero
        {
            get { return _numero; }
            set
            {
                if (_numero != value)
                {
                    ChangeTracker.RecordOriginalValue("Numero", _numero);
                    _numero = value;
                    OnPropertyChanged("Numero");
                }
            }
        }

        [DataMember]
        public string Pais
        {
            get { return _pais; }
            set
            {
                if (_pais != value)
                {
                    ChangeTracker.RecordOriginalValue("Pais", _pais);
                    _pais = value;
                    OnPropertyChanged("Pais");
                }
            }
        }

        /// <summary>
        /// Audit columns are not copied by Clone, so a clone starts with default UsrCreacion and
        /// FechaCreacion.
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

        /// <summary>
        /// Null and a value compare as different, so clearing the modifier is recorded as a change.
        /// </summary>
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

        /// <summary>
        /// Dato1 through Dato6 are copied by Clone but ignored by IsEmpty.
        /// </summary>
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
                // Byte[] is compared by reference, so a new array with identical bytes counts as a
                // change. RowVersion is not copied by Clone.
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
                // Copied by Clone but not considered by IsEmpty.
                if (_borrado != value)
                {
                    ChangeTracker.RecordOriginalValue("Borrado", _borrado);
                    _borrado = value;
                    OnPropertyChanged("Borrado");
                }
            }
        }
        #endregion

        #region Navigation Properties
        [DataMember]
        public TrackableCollection<ClienteRetail> ClientesRetail
        {
            get
            {
                // Created on first read, so the getter never returns null.
                if (_clientesRetail == null)
                {
                    _clientesRetail = new TrackableCollection<ClienteRetail>();
                    // A many-to-many link: the inverse delegate adds this address to the client's
                    // Direcciones only when it is missing, so repeated fixups never add it twice.
                    _clientesRetail.CollectionChanged += (s, e) => FixupCollection("ClientesRetail", e, x => { if (!((ClienteRetail)x).Direcciones.Contains(this)) ((ClienteRetail)x).Direcciones.Add(this); });
                }
                return _clientesRetail;
            }
            set
            {
                if (!ReferenceEquals(_clientesRetail, value))
                {
                    // Replacing the collection object is refused while tracking is on, unless
                    // ManualPropertySet is true.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _clientesRetail = value;
                    // A replacement gets the same Contains-guarded fixup handler as a lazily
                    // created collection. If null is stored, the next read creates a fresh one.
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("ClientesRetail", e, x => { if (!((ClienteRetail)x).Direcciones.Contains(this)) ((ClienteRetail)x).Direcciones.Add(this); });
                    OnNavigationPropertyChanged("ClientesRetail");
                }
            }
        }

        [DataMember]
        public TrackableCollection<Deposito> Depositos
        {
            get
            {
                if (_depositos == null)
                {
                    _depositos = new TrackableCollection<Deposito>();
                    // Each Deposito added here has its Direccion set to this object.
                    _depositos.CollectionChanged += (s, e) => FixupCollection("Depositos", e, x => ((Deposito)x).Direccion = this);
                }
                return _depositos;
            }
            set
            {
                if (!ReferenceEquals(_depositos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _depositos = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("Depositos", e, x => ((Deposito)x).Direccion = this);
                    OnNavigationPropertyChanged("Depositos");
                }
            }
        }

        [DataMember]
        public TrackableCollection<Empresa> Empresas
        {
            get
            {
                if (_empresas == null)
                {
                    _empresas = new TrackableCollection<Empresa>();
                    // Each Empresa added here has its Direccion set to this object.
                    _empresas.CollectionChanged += (s, e) => FixupCollection("Empresas", e, x => ((Empresa)x).Direccion = this);
                }
                return _empresas;
            }
            set
            {
                if (!ReferenceEquals(_empresas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _empresas = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("Empresas", e, x => ((Empresa)x).Direccion = this);
                    OnNavigationPropertyChanged("Empresas");
                }
            }
        }

        [DataMember]
        public TrackableCollection<EnvioVenta> EnviosVentasFacturacion
        {
            get
            {
                if (_enviosVentasFacturacion == null)
                {
                    _enviosVentasFacturacion = new TrackableCollection<EnvioVenta>();
                    // EnvioVenta appears in two collections with different inverses. This one sets
                    // DireccionFacturacion and EnviosVentas sets DireccionEnvio, so one shipment
                    // can point at two different addresses.
                    _enviosVentasFacturacion.CollectionChanged += (s, e) => FixupCollection("EnviosVentasFacturacion", e, x => ((EnvioVenta)x).DireccionFacturacion = this);
                }
                return _enviosVentasFacturacion;
            }
            set
            {
                if (!ReferenceEquals(_enviosVentasFacturacion, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _enviosVentasFacturacion = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("EnviosVentasFacturacion", e, x => ((EnvioVenta)x).DireccionFacturacion = this);
                    OnNavigationPropertyChanged("EnviosVentasFacturacion");
                }
            }
        }

        [DataMember]
        public TrackableCollection<EnvioVenta> EnviosVentas
        {
            get
            {
                if (_enviosVentas == null)
                {
                    _enviosVentas = new TrackableCollection<EnvioVenta>();
                    // The inverse is DireccionEnvio, separate from the DireccionFacturacion
                    // collection above.
                    _enviosVentas.CollectionChanged += (s, e) => FixupCollection("EnviosVentas", e, x => ((EnvioVenta)x).DireccionEnvio = this);
                }
                return _enviosVentas;
            }
            set
            {
                if (!ReferenceEquals(_enviosVentas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _enviosVentas = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("EnviosVentas", e, x => ((EnvioVenta)x).DireccionEnvio = this);
                    OnNavigationPropertyChanged("EnviosVentas");
                }
            }
        }

        [DataMember]
        public TrackableCollection<Pedido> Pedidos
        {
            get
            {
                if (_pedidos == null)
                {
                    _pedidos = new TrackableCollection<Pedido>();
                    // Each Pedido added here has its Direccion set to this object.
                    _pedidos.CollectionChanged += (s, e) => FixupCollection("Pedidos", e, x => ((Pedido)x).Direccion = this);
                }
                return _pedidos;
            }
            set
            {
                if (!ReferenceEquals(_pedidos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _pedidos = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("Pedidos", e, x => ((Pedido)x).Direccion = this);
                    OnNavigationPropertyChanged("Pedidos");
                }
            }
        }

        [DataMember]
        public TrackableCollection<Remito> Remitoes
        {
            get
            {
                if (_remitoes == null)
                {
                    _remitoes = new TrackableCollection<Remito>();
                    // Remitos added here get this object as their DireccionDestino, not as a
                    // property named Direccion.
                    _remitoes.CollectionChanged += (s, e) => FixupCollection("Remitoes", e, x => ((Remito)x).DireccionDestino = this);
                }
                return _remitoes;
            }
            set
            {
                if (!ReferenceEquals(_remitoes, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _remitoes = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("Remitoes", e, x => ((Remito)x).DireccionDestino = this);
                    OnNavigationPropertyChanged("Remitoes");
                }
            }
        }

        [DataMember]
        public TrackableCollection<Sucursal> Sucursals
        {
            get
            {
                if (_sucursals == null)
                {
                    _sucursals = new TrackableCollection<Sucursal>();
                    // Each Sucursal added here has its Direccion set to this object.
                    _sucursals.CollectionChanged += (s, e) => FixupCollection("Sucursals", e, x => ((Sucursal)x).Direccion = this);
                }
                return _sucursals;
            }
            set
            {
                if (!ReferenceEquals(_sucursals, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _sucursals = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("Sucursals", e, x => ((Sucursal)x).Direccion = this);
                    OnNavigationPropertyChanged("Sucursals");
                }
            }
        }

        [DataMember]
        public TrackableCollection<DatosEmpresaDireccion> DatosEmpresasDirecciones
        {
            get
            {
                if (_datosEmpresasDirecciones == null)
                {
                    _datosEmpresasDirecciones = new TrackableCollection<DatosEmpresaDireccion>();
                    // Each DatosEmpresaDireccion added here has its Direccion set to this object.
                    _datosEmpresasDirecciones.CollectionChanged += (s, e) => FixupCollection("DatosEmpresasDirecciones", e, x => ((DatosEmpresaDireccion)x).Direccion = this);
                }
                return _datosEmpresasDirecciones;
            }
            set
            {
                if (!ReferenceEquals(_datosEmpresasDirecciones, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _datosEmpresasDirecciones = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("DatosEmpresasDirecciones", e, x => ((DatosEmpresaDireccion)x).Direccion = this);
                    OnNavigationPropertyChanged("DatosEmpresasDirecciones");
                }
            }
        }
        #endregion

        /// <summary>
        /// Null parts concatenate as empty and the result is trimmed. Calle "Central" with Numero
        /// "45" gives "Central 45", Calle "Central" with a null Numero gives "Central", and both
        /// null give an empty string.
        /// </summary>
        public string DireccionCorta { get { return (Calle + " " + Numero).Trim(); } }

        /// <summary>
        /// True only when all eight address text columns are null, empty or whitespace. For
        /// example, an address whose only value is a Pais of spaces is empty. Dato columns and
        /// audit columns do not affect the result.
        /// </summary>
        public bool IsEmpty { get { return string.IsNullOrWhiteSpace(Calle) && string.IsNullOrWhiteSpace(Numero) && string.IsNullOrWhiteSpace(Apartamento) && string.IsNullOrWhiteSpace(Ciudad) && string.IsNullOrWhiteSpace(Localidad) && string.IsNullOrWhiteSpace(CodigoPostal) && string.IsNullOrWhiteSpace(Estado) && string.IsNullOrWhiteSpace(Pais); } }

        /// <summary>
        /// Returns a detached copy with no key, audit columns, RowVersion, collections or copied
        /// tracker, so the copy can be added as a new row.
        /// </summary>
        public Direccion Clone()
        {
            // Each initializer assignment runs the normal setter, so the clone creates its own
            // tracker and records these values. Defaults such as null strings or a false Borrado
            // are skipped because the setter returns early on equal values.
            return new Direccion { Apartamento = Apartamento, Calle = Calle, Ciudad = Ciudad, CodigoPostal = CodigoPostal, Estado = Estado, Localidad = Localidad, Numero = Numero, Pais = Pais, Dato1 = Dato1, Dato2 = Dato2, Dato3 = Dato3, Dato4 = Dato4, Dato5 = Dato5, Dato6 = Dato6, Borrado = Borrado };
        }

        #region ChangeTracking
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are preserved, and any other state becomes Modified before
            // listeners are told.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Collection-level changes only notify and leave State as it is.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Explicit implementation: handlers are reachable only through INotifyPropertyChanged and
        /// are stored in _propertyChanged.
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
                // Lazily created with the delete handler attached, so every setter finds a tracker
                // ready.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Detaches the handler from the old tracker before attaching it to the new one, so
                // a replaced tracker can no longer clear this address's collections.
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Only a move into Deleted clears the collections.
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        /// <summary>
        /// Set only by the serialization callbacks below and read by FixupCollection.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Raised before members are read, so collections filled by the serializer skip
            // recording and inverse fixup.
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Tracking starts only once every member is read, so it is on for every later edit.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // There are no reference navigations here, so deletion only empties the nine
            // collections, in the order listed. Any changes they report go through
            // FixupCollection.
            ClientesRetail.Clear();
            Depositos.Clear();
            Empresas.Clear();
            EnviosVentasFacturacion.Clear();
            EnviosVentas.Clear();
            Pedidos.Clear();
            Remitoes.Clear();
            Sucursals.Clear();
            DatosEmpresasDirecciones.Clear();
        }

        void FixupCollection(string propertyName, System.Collections.Specialized.NotifyCollectionChangedEventArgs e, Action<object> setInverse = null)
        {
            // Skips recording and setInverse during deserialization. At all other times it passes
            // the property name and inverse delegate to RecordCollectionChanges.
            if (!IsDeserializing) this.RecordCollectionChanges(propertyName, e, setInverse);
        }
        #endregion

        public override int GetHashCode()
        {
            // In the default unchecked context, a positive key hashes to its low 32 bits, so ID 7
            // gives 7. A key of 0 or less uses the reference hash, so a new address's hash changes
            // once it receives its key.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            // Delegates to IsEntityEqual, which has to agree with GetHashCode above.
            return this.IsEntityEqual(o);
        }

        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // A fresh empty list on every call. It is virtual so derived classes can declare
            // constraints.
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// An empty hook. It is virtual so derived classes can add checks.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
