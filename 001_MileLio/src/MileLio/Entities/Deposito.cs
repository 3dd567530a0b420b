/*
 * Deposito is a serializable entity that tracks its own changes: scalar setters hand the old value
 * to its ObjectChangeTracker, raise PropertyChanged and move the entity to Modified unless it is
 * Added or Deleted. Reference properties and lazily created TrackableCollections keep both sides
 * of each relationship aligned through Fixup methods, which copy foreign keys, set each child's
 * reverse reference and, while tracking is on, start tracking on attached entities. Serialization
 * callbacks pause every fixup while the graph is rebuilt and then enable tracking. A move to
 * Deleted clears all relationships and cascades to Ubicaciones, and Validate and
 * GetUniqueKeyProperties expose field and uniqueness rules.
 */
using MileLio.Commons.Utils;
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.Collections.Generic;
using MileLio.Commons.Exceptions.Validation;
namespace MileLio.Entities
{
        /// <summary>
        /// IsReference = true makes DataContractSerializer write each shared object once and refer
        /// back to it by id. That lets cyclic graphs round-trip, for example a deposit whose
        /// Ubicaciones point back at the same deposit. Each KnownType names a related entity type
        /// the serializer must accept inside this graph.
        /// </summary>
        [DataContract(IsReference = true)]
        [KnownType(typeof(Direccion))]
        [KnownType(typeof(DepositoPasillo))]
        [KnownType(typeof(Sucursal))]
        [KnownType(typeof(DepositoUbicacion))]
        [KnownType(typeof(Inventario))]
        [KnownType(typeof(PrestamoMercaderia))]
        [KnownType(typeof(Remito))]
        [KnownType(typeof(StockCierre))]
        [KnownType(typeof(StockSucursalLimite))]
        [KnownType(typeof(Pedido))]
        public class Deposito : IObjectWithChangeTracker, INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTAuditableEntity,MileLio.Commons.Interfaces.ISTEntity 
        {
            /// <summary>
            /// _iDDeposito backs both ID and IDDeposito. It is the only key field, so GetHashCode
            /// and the key-change guard in the IDDeposito setter both read it.
            /// </summary>
            private long _iDDeposito;
            private string _codigo;
            private string _nombre;
            private bool _esLogico;
            /// <summary>
            /// _iDDireccion and _iDUbicacionDefault are nullable foreign keys. _iDSucursal is a
            /// plain long, whose value 0 Validate treats as "no Sucursal key" unless a Sucursal
            /// object is attached.
            /// </summary>
            private Nullable<long> _iDDireccion;
            private long _iDSucursal;
            private Nullable<long> _iDUbicacionDefault;
            private long _usrCreacion;
            private DateTime _fechaCreacion;
            private Nullable<long> _usrModificacion;
            private Nullable<System.DateTime> _fechaModificacion;
            private Nullable<double> _dato1;
            private Nullable<double> _dato2;
            private Nullable<double> _dato3;
            private string _dato4;
            private string _dato5;
            private string _dato6;
            /// <summary>
            /// Every field from here down has a property setter that can record its old value. The
            /// navigation fields further down are written only by their setters and by the Fixup
            /// methods.
            /// </summary>
            private byte[] _rowVersion;
            private bool _borrado;
            private bool _depositoConInterfazStock;
            private bool _envioWeb;
            private Direccion _direccion;
            /// <summary>
            /// All collection fields start null. Each getter creates its TrackableCollection on
            /// first read and attaches the matching Fixup handler, so code must go through the
            /// property and not the field for fixups to run.
            /// </summary>
            private TrackableCollection<DepositoPasillo> _pasillos;
            private Sucursal _sucursal;
            private DepositoUbicacion _ubicacionDefault;
            private TrackableCollection<DepositoUbicacion> _ubicaciones;
            private TrackableCollection<Inventario> _inventarios;
            private TrackableCollection<PrestamoMercaderia> _prestamosMercaderia;
            private TrackableCollection<Remito> _remitosDepositoDestino;
            private TrackableCollection<Remito> _remitosDepositoOrigen;
            private TrackableCollection<StockCierre> _stocksCierres;
            private TrackableCollection<Sucursal> _sucursalesDepositoVentas;
            private TrackableCollection<Sucursal> _sucursalesDepositoTransferencias;
            private TrackableCollection<StockSucursalLimite> _sTOCK_SUCURSAL_LIMITE;
            private TrackableCollection<Pedido> _pedidosHaciaMi;
            private TrackableCollection<Pedido> _pedidosDesdeMi;
            /// <summary>
            /// The ChangeTracker getter creates _changeTracker lazily. Almost every setter reads
            /// ChangeTracker, so the constructor's EnvioWeb = true already creates the tracker and
            /// subscribes HandleObjectStateChanging to it.
            /// </summary>
            private ObjectChangeTracker _changeTracker;
    
        #region Primitive Properties
        /// <summary>
        /// ID is a read-only view of the same key as IDDeposito. It is ignored by the serializer,
        /// so the key is written only once, under IDDeposito.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDDeposito; }
        }
        /// <summary>
        /// StaticIDPropertyName and IDPropertyName return the literal name of the key property
        /// IDDeposito. Renaming that property leaves both literals stale.
        /// </summary>
        [DataMember]
        static public string StaticIDPropertyName
        {
            get { return "IDDeposito"; }
        }
        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDDeposito"; }
        }
        /// <summary>
        /// StaticHasOnePropertyID and HasOnePropertyID are constant true, which matches the single
        /// key property IDDeposito.
        /// </summary>
        [DataMember]
        static public bool StaticHasOnePropertyID
        {
            get { return true; }
        }
        [IgnoreDataMember]
        public bool HasOnePropertyID
        {
            get { return true; }
        }
        [DataMember]
        public long IDDeposito
        {
            get
            {
                return _iDDeposito;
            }
            set
            {
                // Assigning the current value is a no-op. Otherwise, once tracking is enabled, the
                // key may change only in the Added state. A tracked entity in any other state
                // throws InvalidOperationException, while an untracked entity or one marked Added
                // accepts the new key.
                if (_iDDeposito != value)
                {
                    // Unlike the other scalar setters, this one passes no original value to the
                    // tracker. The key is treated as fixed identity, not as a tracked edit.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDDeposito' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDDeposito = value;
                    OnPropertyChanged("IDDeposito");
                }
            }
        }
        [DataMember]
        public string Codigo
        {
            get
            {
                return _codigo;
            }
            set
            {
                // Every scalar setter from here down follows this pattern. It skips the write when
                // the value is unchanged; for strings, != compares contents, so an equal string is
                // a no-op. Otherwise it passes the previous value to RecordOriginalValue under the
                // property name, stores the new value, then calls OnPropertyChanged. The three
                // foreign-key setters add one step before storing. The literal names must match
                // the property names so PropertyChanged listeners receive the right name.
                if (_codigo != value)
                {
                    ChangeTracker.RecordOriginalValue("Codigo", _codigo);
                    _codigo = value;
                    OnPropertyChanged("Codigo");
                }
            }
        }
        [DataMember]
        public string Nombre
        {
            get
            {
                return _nombre;
            }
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
        public bool EsLogico
        {
            get
            {
                return _esLogico;
            }
            set
            {
                if (_esLogico != value)
                {
                    ChangeTracker.RecordOriginalValue("EsLogico", _esLogico);
                    _esLogico = value;
                    OnPropertyChanged("EsLogico");
                }
            }
        }
        [DataMember]
        public Nullable<long> IDDireccion
        {
            get
            {
                return _iDDireccion;
            }
            set
            {
                // For nullable keys, the lifted != treats null and null as equal and null versus a
                // number as different. Example: IDDireccion is 3 and the loaded Direccion has
                // IDDireccion 3. Setting IDDireccion = 5 first clears Direccion. That runs
                // FixupDireccion, which removes this deposit from the old Direccion.Depositos and,
                // because the reference is now null, sets IDDireccion to null through this same
                // setter. Control then returns here and stores 5. The result is IDDireccion 5 with
                // Direccion null, so the key and the reference never disagree.
                if (_iDDireccion != value)
                {
                    ChangeTracker.RecordOriginalValue("IDDireccion", _iDDireccion);
                    // While the serializer is filling the object, the loaded reference is left
                    // alone. The Direccion read from the stream therefore survives whatever order
                    // the key and the reference are read in.
                    if (!IsDeserializing)
                    {
                        if (Direccion != null && Direccion.IDDireccion != value)
                        {
                            Direccion = null;
                        }
                    }
                    _iDDireccion = value;
                    OnPropertyChanged("IDDireccion");
                }
            }
        }
        [DataMember]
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
                    // The rule is the same as for IDDireccion, but clearing Sucursal runs
                    // FixupSucursal, which has no key-clearing branch. The key simply ends up as
                    // the value assigned here. Example: IDSucursal is 4 with a loaded Sucursal 4;
                    // assigning 7 leaves Sucursal null and IDSucursal 7.
                    if (!IsDeserializing)
                    {
                        if (Sucursal != null && Sucursal.IDSucursal != value)
                        {
                            Sucursal = null;
                        }
                    }
                    _iDSucursal = value;
                    OnPropertyChanged("IDSucursal");
                }
            }
        }
        [DataMember]
        public Nullable<long> IDUbicacionDefault
        {
            get
            {
                return _iDUbicacionDefault;
            }
            set
            {
                if (_iDUbicacionDefault != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUbicacionDefault", _iDUbicacionDefault);
                    if (!IsDeserializing)
                    {
                        // The loaded default location is compared by its IDDepositoUbicacion. On a
                        // mismatch, clearing UbicacionDefault runs its fixup. That fixup removes
                        // this deposit from the old location's DepositosUbicacionDefaults and
                        // briefly sets IDUbicacionDefault to null before the new key is stored.
                        if (UbicacionDefault != null && UbicacionDefault.IDDepositoUbicacion != value)
                        {
                            UbicacionDefault = null;
                        }
                    }
                    _iDUbicacionDefault = value;
                    OnPropertyChanged("IDUbicacionDefault");
                }
            }
        }
        /// <summary>
        /// UsrCreacion, FechaCreacion, UsrModificacion and FechaModificacion are ordinary tracked
        /// fields. Nothing in this class assigns them.
        /// </summary>
        [DataMember]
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
        [DataMember]
        public DateTime FechaCreacion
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
        [DataMember]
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
        [DataMember]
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
        /// Dato1 to Dato6 are three nullable doubles and three strings. They follow the same
        /// tracked-setter pattern and carry no rules in Validate or in the unique constraints.
        /// </summary>
        [DataMember]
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
        [DataMember]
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
        [DataMember]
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
        [DataMember]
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
        [DataMember]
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
        [DataMember]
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
        [DataMember]
        public byte[] RowVersion
        {
            get
            {
                return _rowVersion;
            }
            set
            {
                // On arrays, != compares references. Assigning a new byte array with identical
                // contents therefore still counts as a change: it is recorded and can move the
                // entity to Modified.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
        /// <summary>
        /// Borrado is an ordinary tracked flag. Setting it changes the tracker state only through
        /// OnPropertyChanged. Moving the tracker to Deleted is different: that also clears every
        /// navigation property.
        /// </summary>
        [DataMember]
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
        [DataMember]
        public bool DepositoConInterfazStock
        {
            get
            {
                return _depositoConInterfazStock;
            }
            set
            {
                if (_depositoConInterfazStock != value)
                {
                    ChangeTracker.RecordOriginalValue("DepositoConInterfazStock", _depositoConInterfazStock);
                    _depositoConInterfazStock = value;
                    OnPropertyChanged("DepositoConInterfazStock");
                }
            }
        }
        [DataMember]
        public bool EnvioWeb
        {
            get
            {
                return _envioWeb;
            }
            set
            {
                if (_envioWeb != value)
                {
                    ChangeTracker.RecordOriginalValue("EnvioWeb", _envioWeb);
                    _envioWeb = value;
                    OnPropertyChanged("EnvioWeb");
                }
            }
        }

        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// The reference setters share one shape. The ReferenceEquals guard makes re-assigning the
        /// same object a no-op, so a fixup on the other side that assigns this same deposit's
        /// reference again stops here. When ChangeTracker.ManualPropertySet is true, the field is
        /// swapped with no fixup and no PropertyChanged, and the key and the other side stay as
        /// they were.
        /// </summary>
        [DataMember]
        public Direccion Direccion
        {
            get { return _direccion; }
            set
            {
                if (!object.ReferenceEquals(_direccion, value))
                {
                    Direccion previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = this._direccion;
                    _direccion = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // skipKeys is passed as false, so assigning null here also nulls
                        // IDDireccion. The fixup runs before the notification, so listeners see a
                        // key and a reference that agree.
                        FixupDireccion(previousValue, false);
                        OnNavigationPropertyChanged("Direccion");
                    }
                }
            }
        }
        
        /// <summary>
        /// Lazy creation means a collection getter never returns null, so callers and
        /// ClearNavigationProperties can use it directly. The handler is attached at creation, so
        /// every later Add or Remove runs FixupPasillos.
        /// </summary>
        [DataMember]
        public TrackableCollection<DepositoPasillo> Pasillos
        {
            get
            {
                if (_pasillos == null)
                {
                    _pasillos = new TrackableCollection<DepositoPasillo>();
                    _pasillos.CollectionChanged += FixupPasillos;
                }
                return _pasillos;
            }
            // Replacing a whole collection is refused while tracking is on, unless
            // ManualPropertySet is set, because the swap bypasses the per-item fixups. The handler
            // moves from the old collection to the new one. Items already inside the new
            // collection do not pass through FixupPasillos, so their Deposito and tracking state
            // stay as they were.
            set
            {
                if (!object.ReferenceEquals(_pasillos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_pasillos != null)
                    {
                        _pasillos.CollectionChanged -= FixupPasillos;
                    }
                    _pasillos = value;
                    if (_pasillos != null)
                    {
                        _pasillos.CollectionChanged += FixupPasillos;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Pasillos");
                }
            }
        }
        
        [DataMember]
        public Sucursal Sucursal
        {
            get { return _sucursal; }
            set
            {
                // Sucursal is the single Sucursal this deposit belongs to. Its inverse list is
                // Sucursal.Depositos, which is separate from the SucursalesDepositoVentas and
                // SucursalesDepositoTransferencias lists below.
                if (!object.ReferenceEquals(_sucursal, value))
                {
                    Sucursal previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = this._sucursal;
                    _sucursal = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // FixupSucursal takes no skipKeys flag and never nulls IDSucursal, which
                        // is a non-nullable long.
                        FixupSucursal(previousValue);
                        OnNavigationPropertyChanged("Sucursal");
                    }
                }
            }
        }
        
        [DataMember]
        public DepositoUbicacion UbicacionDefault
        {
            get { return _ubicacionDefault; }
            set
            {
                if (!object.ReferenceEquals(_ubicacionDefault, value))
                {
                    DepositoUbicacion previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = this._ubicacionDefault;
                    _ubicacionDefault = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // As with Direccion, clearing UbicacionDefault through this setter also
                        // nulls IDUbicacionDefault, because skipKeys is false.
                        FixupUbicacionDefault(previousValue, false);
                        OnNavigationPropertyChanged("UbicacionDefault");
                    }
                }
            }
        }
        
        [DataMember]
        public TrackableCollection<DepositoUbicacion> Ubicaciones
        {
            get
            {
                if (_ubicaciones == null)
                {
                    _ubicaciones = new TrackableCollection<DepositoUbicacion>();
                    _ubicaciones.CollectionChanged += FixupUbicaciones;
                }
                return _ubicaciones;
            }
            // This setter does one thing more than the other collection setters. Each item of the
            // outgoing collection unhooks its HandleCascadeDelete from this deposit's tracker, and
            // each item of the incoming collection hooks it on. Cascade deletion therefore follows
            // whichever collection is current, even though its items skip FixupUbicaciones.
            set
            {
                if (!object.ReferenceEquals(_ubicaciones, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_ubicaciones != null)
                    {
                        _ubicaciones.CollectionChanged -= FixupUbicaciones;
                        foreach (DepositoUbicacion item in _ubicaciones)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _ubicaciones = value;
                    if (_ubicaciones != null)
                    {
                        _ubicaciones.CollectionChanged += FixupUbicaciones;
                        foreach (DepositoUbicacion item in _ubicaciones)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Ubicaciones");
                }
            }
        }

        /// <summary>
        /// Inventarios, PrestamosMercaderia, StocksCierres and STOCK_SUCURSAL_LIMITE repeat the
        /// Pasillos pattern: a lazy getter, a guarded setter and one Fixup handler each.
        /// </summary>
        [DataMember]
        public TrackableCollection<Inventario> Inventarios
        {
            get
            {
                if (_inventarios == null)
                {
                    _inventarios = new TrackableCollection<Inventario>();
                    _inventarios.CollectionChanged += FixupInventarios;
                }
                return _inventarios;
            }
            set
            {
                if (!object.ReferenceEquals(_inventarios, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_inventarios != null)
                    {
                        _inventarios.CollectionChanged -= FixupInventarios;
                    }
                    _inventarios = value;
                    if (_inventarios != null)
                    {
                        _inventarios.CollectionChanged += FixupInventarios;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Inventarios");
                }
            }
        }
        [DataMember]
        public TrackableCollection<PrestamoMercaderia> PrestamosMercaderia
        {
            get
            {
                if (_prestamosMercaderia == null)
                {
                    _prestamosMercaderia = new TrackableCollection<PrestamoMercaderia>();
                    _prestamosMercaderia.CollectionChanged += FixupPrestamosMercaderia;
                }
                return _prestamosMercaderia;
            }
            set
            {
                if (!object.ReferenceEquals(_prestamosMercaderia, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_prestamosMercaderia != null)
                    {
                        _prestamosMercaderia.CollectionChanged -= FixupPrestamosMercaderia;
                    }
                    _prestamosMercaderia = value;
                    if (_prestamosMercaderia != null)
                    {
                        _prestamosMercaderia.CollectionChanged += FixupPrestamosMercaderia;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("PrestamosMercaderia");
                }
            }
        }
        /// <summary>
        /// RemitosDepositoDestino and RemitosDepositoOrigen hold the same Remito type but drive
        /// different properties. Adding a Remito to the first sets its DepositoDestino, and adding
        /// it to the second sets its DepositoOrigen. The list chosen decides which side of the
        /// Remito points here.
        /// </summary>
        [DataMember]
        public TrackableCollection<Remito> RemitosDepositoDestino
        {
            get
            {
                if (_remitosDepositoDestino == null)
                {
                    _remitosDepositoDestino = new TrackableCollection<Remito>();
                    _remitosDepositoDestino.CollectionChanged += FixupRemitosDepositoDestino;
                }
                return _remitosDepositoDestino;
            }
            set
            {
                if (!object.ReferenceEquals(_remitosDepositoDestino, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_remitosDepositoDestino != null)
                    {
                        _remitosDepositoDestino.CollectionChanged -= FixupRemitosDepositoDestino;
                    }
                    _remitosDepositoDestino = value;
                    if (_remitosDepositoDestino != null)
                    {
                        _remitosDepositoDestino.CollectionChanged += FixupRemitosDepositoDestino;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("RemitosDepositoDestino");
                }
            }
        }
        [DataMember]
        public TrackableCollection<Remito> RemitosDepositoOrigen
        {
            get
            {
                if (_remitosDepositoOrigen == null)
                {
                    _remitosDepositoOrigen = new TrackableCollection<Remito>();
                    _remitosDepositoOrigen.CollectionChanged += FixupRemitosDepositoOrigen;
                }
                return _remitosDepositoOrigen;
            }
            set
            {
                if (!object.ReferenceEquals(_remitosDepositoOrigen, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_remitosDepositoOrigen != null)
                    {
                        _remitosDepositoOrigen.CollectionChanged -= FixupRemitosDepositoOrigen;
                    }
                    _remitosDepositoOrigen = value;
                    if (_remitosDepositoOrigen != null)
                    {
                        _remitosDepositoOrigen.CollectionChanged += FixupRemitosDepositoOrigen;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("RemitosDepositoOrigen");
                }
            }
        }
        [DataMember]
        public TrackableCollection<StockCierre> StocksCierres
        {
            get
            {
                if (_stocksCierres == null)
                {
                    _stocksCierres = new TrackableCollection<StockCierre>();
                    _stocksCierres.CollectionChanged += FixupStocksCierres;
                }
                return _stocksCierres;
            }
            set
            {
                if (!object.ReferenceEquals(_stocksCierres, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_stocksCierres != null)
                    {
                        _stocksCierres.CollectionChanged -= FixupStocksCierres;
                    }
                    _stocksCierres = value;
                    if (_stocksCierres != null)
                    {
                        _stocksCierres.CollectionChanged += FixupStocksCierres;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("StocksCierres");
                }
            }
        }
        /// <summary>
        /// Both Sucursal lists are unrelated to the Sucursal reference above. Adding to
        /// SucursalesDepositoVentas sets the item's DepositoVentas, and adding to
        /// SucursalesDepositoTransferencias sets its DepositoTransferencias.
        /// </summary>
        [DataMember]
        public TrackableCollection<Sucursal> SucursalesDepositoVentas
        {
            get
            {
                if (_sucursalesDepositoVentas == null)
                {
                    _sucursalesDepositoVentas = new TrackableCollection<Sucursal>();
                    _sucursalesDepositoVentas.CollectionChanged += FixupSucursalesDepositoVentas;
                }
                return _sucursalesDepositoVentas;
            }
            set
            {
                if (!object.ReferenceEquals(_sucursalesDepositoVentas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_sucursalesDepositoVentas != null)
                    {
                        _sucursalesDepositoVentas.CollectionChanged -= FixupSucursalesDepositoVentas;
                    }
                    _sucursalesDepositoVentas = value;
                    if (_sucursalesDepositoVentas != null)
                    {
                        _sucursalesDepositoVentas.CollectionChanged += FixupSucursalesDepositoVentas;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("SucursalesDepositoVentas");
                }
            }
        }
        [DataMember]
        public TrackableCollection<Sucursal> SucursalesDepositoTransferencias
        {
            get
            {
                if (_sucursalesDepositoTransferencias == null)
                {
                    _sucursalesDepositoTransferencias = new TrackableCollection<Sucursal>();
                    _sucursalesDepositoTransferencias.CollectionChanged += FixupSucursalesDepositoTransferencias;
                }
                return _sucursalesDepositoTransferencias;
            }
            set
            {
                if (!object.ReferenceEquals(_sucursalesDepositoTransferencias, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_sucursalesDepositoTransferencias != null)
                    {
                        _sucursalesDepositoTransferencias.CollectionChanged -= FixupSucursalesDepositoTransferencias;
                    }
                    _sucursalesDepositoTransferencias = value;
                    if (_sucursalesDepositoTransferencias != null)
                    {
                        _sucursalesDepositoTransferencias.CollectionChanged += FixupSucursalesDepositoTransferencias;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("SucursalesDepositoTransferencias");
                }
            }
        }
        [DataMember]
        public TrackableCollection<StockSucursalLimite> STOCK_SUCURSAL_LIMITE
        {
            get
            {
                if (_sTOCK_SUCURSAL_LIMITE == null)
                {
                    _sTOCK_SUCURSAL_LIMITE = new TrackableCollection<StockSucursalLimite>();
                    _sTOCK_SUCURSAL_LIMITE.CollectionChanged += FixupSTOCK_SUCURSAL_LIMITE;
                }
                return _sTOCK_SUCURSAL_LIMITE;
            }
            set
            {
                if (!object.ReferenceEquals(_sTOCK_SUCURSAL_LIMITE, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_sTOCK_SUCURSAL_LIMITE != null)
                    {
                        _sTOCK_SUCURSAL_LIMITE.CollectionChanged -= FixupSTOCK_SUCURSAL_LIMITE;
                    }
                    _sTOCK_SUCURSAL_LIMITE = value;
                    if (_sTOCK_SUCURSAL_LIMITE != null)
                    {
                        _sTOCK_SUCURSAL_LIMITE.CollectionChanged += FixupSTOCK_SUCURSAL_LIMITE;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("STOCK_SUCURSAL_LIMITE");
                }
            }
        }
        /// <summary>
        /// PedidosHaciaMi sets each Pedido's DepositoDestino to this deposit, and PedidosDesdeMi
        /// sets DepositoOrigen. Moving a Pedido between the two lists changes which side it points
        /// here from.
        /// </summary>
        [DataMember]
        public TrackableCollection<Pedido> PedidosHaciaMi
        {
            get
            {
                if (_pedidosHaciaMi == null)
                {
                    _pedidosHaciaMi = new TrackableCollection<Pedido>();
                    _pedidosHaciaMi.CollectionChanged += FixupPedidosHaciaMi;
                }
                return _pedidosHaciaMi;
            }
            set
            {
                if (!object.ReferenceEquals(_pedidosHaciaMi, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_pedidosHaciaMi != null)
                    {
                        _pedidosHaciaMi.CollectionChanged -= FixupPedidosHaciaMi;
                    }
                    _pedidosHaciaMi = value;
                    if (_pedidosHaciaMi != null)
                    {
                        _pedidosHaciaMi.CollectionChanged += FixupPedidosHaciaMi;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("PedidosHaciaMi");
                }
            }
        }
        [DataMember]
        public TrackableCollection<Pedido> PedidosDesdeMi
        {
            get
            {
                if (_pedidosDesdeMi == null)
                {
                    _pedidosDesdeMi = new TrackableCollection<Pedido>();
                    _pedidosDesdeMi.CollectionChanged += FixupPedidosDesdeMi;
                }
                return _pedidosDesdeMi;
            }
            set
            {
                if (!object.ReferenceEquals(_pedidosDesdeMi, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_pedidosDesdeMi != null)
                    {
                        _pedidosDesdeMi.CollectionChanged -= FixupPedidosDesdeMi;
                    }
                    _pedidosDesdeMi = value;
                    if (_pedidosDesdeMi != null)
                    {
                        _pedidosDesdeMi.CollectionChanged += FixupPedidosDesdeMi;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("PedidosDesdeMi");
                }
            }
        }

        #endregion
        #region ChangeTracking
    
        #region Change Tracking Methods
        /// <summary>
        /// Any state other than Added or Deleted becomes Modified. Editing a new entity keeps it
        /// Added, and a write to a deleted entity keeps it Deleted. The change of state comes
        /// before the event, so PropertyChanged listeners already see the new state.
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
        /// Navigation changes raise PropertyChanged but never touch the state. Relationship changes
        /// reach the tracker through the original-value and collection records in the Fixup methods
        /// instead.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
        /// <summary>
        /// The interface event is implemented explicitly over the private _propertyChanged, so
        /// listeners subscribe through an INotifyPropertyChanged reference. The null check before
        /// each raise covers the case with no subscribers.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        
        /// <summary>
        /// Assigning a tracker, which the serializer does because ChangeTracker is a DataMember,
        /// moves the HandleObjectStateChanging subscription from the old tracker to the new one.
        /// Assigning null leaves no tracker until the next read, when the getter creates a fresh
        /// one and subscribes again.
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
        /// This runs while the state is about to change. Moving to Deleted first drops every
        /// relationship, so the deleted deposit leaves the lists of its Direccion, Sucursal and
        /// default location, and Clear is called on each child collection.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
        
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Only a move to Deleted matters. Other state changes on the tracker this handler is
            // hooked to are ignored.
            if (e.NewState == ObjectState.Deleted)
            {        
                this.MarkAsDeleted();
            }
        }
        /// <summary>
        /// DataContractSerializer calls this before it reads the object's members. From here until
        /// OnDeserializedMethod, every Fixup method returns at once and the foreign-key setters
        /// leave references alone, so the graph is rebuilt exactly as it was written.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        /// <summary>
        /// This runs after the members are read. Fixups resume, and tracking is switched on, so a
        /// deposit that has been deserialized is tracked without an explicit StartTracking call.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Only the two serialization callbacks above write this flag. Every Fixup method and all
        /// three foreign-key setters read it.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
        /// <summary>
        /// Direccion, Sucursal and UbicacionDefault are cleared through their setters, so each
        /// previous parent drops this deposit from its list. IDDireccion and IDUbicacionDefault
        /// become null, but IDSucursal keeps its value because FixupSucursal has no key branch. A
        /// collection getter may create an empty collection just to clear it.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Direccion = null;
            Pasillos.Clear();
            Sucursal = null;
            UbicacionDefault = null;
            Ubicaciones.Clear();
            Inventarios.Clear();
            PrestamosMercaderia.Clear();
            RemitosDepositoDestino.Clear();
            RemitosDepositoOrigen.Clear();
            StocksCierres.Clear();
            SucursalesDepositoVentas.Clear();
            SucursalesDepositoTransferencias.Clear();
            STOCK_SUCURSAL_LIMITE.Clear();
            PedidosHaciaMi.Clear();
            PedidosDesdeMi.Clear();
        }
    
        #endregion
        #region Association Fixup
        
        /// <summary>
        /// The steps are: detach from the previous Direccion's Depositos, then attach to the new
        /// one's. The Contains check prevents a duplicate when the other side has already added
        /// this deposit. Then the key is copied, or set to null when the reference was cleared and
        /// skipKeys is false. Finally, if this deposit is tracking, the original value is updated
        /// and the new Direccion is made to track.
        /// </summary>
        private void FixupDireccion(Direccion previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (previousValue != null && previousValue.Depositos.Contains(this))
            {
                previousValue.Depositos.Remove(this);
            }
            
            if (Direccion != null)
            {
                if (!Direccion.Depositos.Contains(this))
                {
                    Direccion.Depositos.Add(this);
                }
                // The key is copied only when it differs, so an already-matching IDDireccion
                // triggers no setter, no RecordOriginalValue call and no Modified transition.
                if (IDDireccion != Direccion.IDDireccion)
                {
                    IDDireccion = Direccion.IDDireccion;
                }
            }
            else if (!skipKeys)
            {
                IDDireccion = null;
            }
            
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the tracker already holds an original Direccion and the current reference is
                // that same object, the change has been undone and the entry is removed. Otherwise
                // previousValue goes to RecordOriginalValue. Example: the deposit starts with A
                // and is set to B, so RecordOriginalValue receives A. If A was stored under
                // "Direccion", setting the reference back to A removes the entry.
                if (ChangeTracker.OriginalValues.ContainsKey("Direccion")
                    && (ChangeTracker.OriginalValues["Direccion"] == Direccion))
                {
                    ChangeTracker.OriginalValues.Remove("Direccion");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Direccion", previousValue);
                }
                // A referenced Direccion that is not yet tracking is started, so a tracked deposit
                // does not keep pointing at an untracked Direccion.
                if (Direccion != null && !Direccion.ChangeTracker.ChangeTrackingEnabled)
                {
                    Direccion.StartTracking();
                }
            }
        }
        
        /// <summary>
        /// The steps match FixupDireccion, using Sucursal.Depositos. A null Sucursal leaves
        /// IDSucursal at its current value.
        /// </summary>
        private void FixupSucursal(Sucursal previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (previousValue != null && previousValue.Depositos.Contains(this))
            {
                previousValue.Depositos.Remove(this);
            }
            
            if (Sucursal != null)
            {
                if (!Sucursal.Depositos.Contains(this))
                {
                    Sucursal.Depositos.Add(this);
                }
                if (IDSucursal != Sucursal.IDSucursal)
                {
                    IDSucursal = Sucursal.IDSucursal;
                }
            }
            
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Sucursal")
                    && (ChangeTracker.OriginalValues["Sucursal"] == Sucursal))
                {
                    ChangeTracker.OriginalValues.Remove("Sucursal");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Sucursal", previousValue);
                }
                if (Sucursal != null && !Sucursal.ChangeTracker.ChangeTrackingEnabled)
                {
                    Sucursal.StartTracking();
                }
            }
        }
        
        /// <summary>
        /// UbicacionDefault is a DepositoUbicacion, like the items in Ubicaciones, but this fixup
        /// maintains a different list on it, DepositosUbicacionDefaults, together with the
        /// IDUbicacionDefault key. Choosing a default location never adds it to Ubicaciones.
        /// </summary>
        private void FixupUbicacionDefault(DepositoUbicacion previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (previousValue != null && previousValue.DepositosUbicacionDefaults.Contains(this))
            {
                previousValue.DepositosUbicacionDefaults.Remove(this);
            }
            
            if (UbicacionDefault != null)
            {
                if (!UbicacionDefault.DepositosUbicacionDefaults.Contains(this))
                {
                    UbicacionDefault.DepositosUbicacionDefaults.Add(this);
                }
                if (IDUbicacionDefault != UbicacionDefault.IDDepositoUbicacion)
                {
                    IDUbicacionDefault = UbicacionDefault.IDDepositoUbicacion;
                }
            }
            else if (!skipKeys)
            {
                IDUbicacionDefault = null;
            }
            
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UbicacionDefault")
                    && (ChangeTracker.OriginalValues["UbicacionDefault"] == UbicacionDefault))
                {
                    ChangeTracker.OriginalValues.Remove("UbicacionDefault");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UbicacionDefault", previousValue);
                }
                if (UbicacionDefault != null && !UbicacionDefault.ChangeTracker.ChangeTrackingEnabled)
                {
                    UbicacionDefault.StartTracking();
                }
            }
        }
        
        /// <summary>
        /// Every collection fixup has the same shape. Each new item gets its reverse reference set
        /// to this deposit and, while this deposit is tracking, is made to track and recorded as
        /// added. Each old item gets its reverse reference cleared and is recorded as removed. A
        /// replace event carries both lists, and new items are handled before old ones.
        /// </summary>
        private void FixupPasillos(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (e.NewItems != null)
            {
                foreach (DepositoPasillo item in e.NewItems)
                {
                    item.Deposito = this;
                    // Additions and removals are recorded only while this deposit is tracking. A
                    // change made before tracking starts still sets the reverse reference but
                    // leaves no record in this tracker.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Pasillos", item);
                    }
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (DepositoPasillo item in e.OldItems)
                {
                    // If the aisle was added to another deposit before it left this list, its
                    // Deposito already refers to that deposit and is left as it is. Only a
                    // reference still pointing here is cleared.
                    if (ReferenceEquals(item.Deposito, this))
                    {
                        item.Deposito = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Pasillos", item);
                    }
                }
            }
        }          
        
        /// <summary>
        /// Besides the common steps, each added location hooks HandleCascadeDelete to this
        /// deposit's tracker, and each removed location unhooks it. Only locations currently in the
        /// list are marked deleted with the deposit.
        /// </summary>
        private void FixupUbicaciones(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (e.NewItems != null)
            {
                foreach (DepositoUbicacion item in e.NewItems)
                {
                    item.Deposito = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Ubicaciones", item);
                    }
                    // This hook is made whether or not tracking is enabled, so a location added
                    // before tracking starts still follows the deposit into deletion.
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (DepositoUbicacion item in e.OldItems)
                {
                    if (ReferenceEquals(item.Deposito, this))
                    {
                        item.Deposito = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Ubicaciones", item);
                    }
                    // Unhooking happens even when tracking is off, so a location removed from the
                    // list no longer reacts when this deposit is deleted.
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }                  
        
        private void FixupInventarios(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (e.NewItems != null)
            {
                foreach (Inventario item in e.NewItems)
                {
                    item.Deposito = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Inventarios", item);
                    }
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Inventario item in e.OldItems)
                {
                    if (ReferenceEquals(item.Deposito, this))
                    {
                        item.Deposito = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Inventarios", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Items in PrestamosMercaderia get this deposit as their DepositoOrigen, not as a property
        /// named Deposito. The list drives only that side of each PrestamoMercaderia.
        /// </summary>
        private void FixupPrestamosMercaderia(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (e.NewItems != null)
            {
                foreach (PrestamoMercaderia item in e.NewItems)
                {
                    item.DepositoOrigen = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PrestamosMercaderia", item);
                    }
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (PrestamoMercaderia item in e.OldItems)
                {
                    if (ReferenceEquals(item.DepositoOrigen, this))
                    {
                        item.DepositoOrigen = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PrestamosMercaderia", item);
                    }
                }
            }
        }
          
        
        /// <summary>
        /// Adding a Remito sets its DepositoDestino to this deposit. Removal clears DepositoDestino
        /// only while it still refers here.
        /// </summary>
        private void FixupRemitosDepositoDestino(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (e.NewItems != null)
            {
                foreach (Remito item in e.NewItems)
                {
                    item.DepositoDestino = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("RemitosDepositoDestino", item);
                    }
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Remito item in e.OldItems)
                {
                    if (ReferenceEquals(item.DepositoDestino, this))
                    {
                        item.DepositoDestino = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("RemitosDepositoDestino", item);
                    }
                }
            }
        }
          
        
        /// <summary>
        /// This is the same as the Destino fixup, but it sets and clears the Remito's
        /// DepositoOrigen.
        /// </summary>
        private void FixupRemitosDepositoOrigen(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (e.NewItems != null)
            {
                foreach (Remito item in e.NewItems)
                {
                    item.DepositoOrigen = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("RemitosDepositoOrigen", item);
                    }
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Remito item in e.OldItems)
                {
                    if (ReferenceEquals(item.DepositoOrigen, this))
                    {
                        item.DepositoOrigen = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("RemitosDepositoOrigen", item);
                    }
                }
            }
        }
          
        
        private void FixupStocksCierres(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (e.NewItems != null)
            {
                foreach (StockCierre item in e.NewItems)
                {
                    item.Deposito = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("StocksCierres", item);
                    }
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (StockCierre item in e.OldItems)
                {
                    if (ReferenceEquals(item.Deposito, this))
                    {
                        item.Deposito = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("StocksCierres", item);
                    }
                }
            }
        }
          
        
        /// <summary>
        /// Each Sucursal added to SucursalesDepositoVentas gets this deposit as its DepositoVentas.
        /// Its own Depositos list and this deposit's IDSucursal are left untouched.
        /// </summary>
        private void FixupSucursalesDepositoVentas(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (e.NewItems != null)
            {
                foreach (Sucursal item in e.NewItems)
                {
                    item.DepositoVentas = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("SucursalesDepositoVentas", item);
                    }
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Sucursal item in e.OldItems)
                {
                    if (ReferenceEquals(item.DepositoVentas, this))
                    {
                        item.DepositoVentas = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SucursalesDepositoVentas", item);
                    }
                }
            }
        }
          
        
        private void FixupSucursalesDepositoTransferencias(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (e.NewItems != null)
            {
                foreach (Sucursal item in e.NewItems)
                {
                    item.DepositoTransferencias = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("SucursalesDepositoTransferencias", item);
                    }
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Sucursal item in e.OldItems)
                {
                    if (ReferenceEquals(item.DepositoTransferencias, this))
                    {
                        item.DepositoTransferencias = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SucursalesDepositoTransferencias", item);
                    }
                }
            }
        }          
        /// <summary>
        /// This handler maintains StockSucursalLimite.Deposito. It is the handler tied to the
        /// STOCK_SUCURSAL_LIMITE property, whose name keeps its upper-case form.
        /// </summary>
        private void FixupSTOCK_SUCURSAL_LIMITE(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (e.NewItems != null)
            {
                foreach (StockSucursalLimite item in e.NewItems)
                {
                    item.Deposito = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("STOCK_SUCURSAL_LIMITE", item);
                    }
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (StockSucursalLimite item in e.OldItems)
                {
                    if (ReferenceEquals(item.Deposito, this))
                    {
                        item.Deposito = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("STOCK_SUCURSAL_LIMITE", item);
                    }
                }
            }
        }
          
        
        /// <summary>
        /// Pedidos added here get this deposit as DepositoDestino. The PedidosDesdeMi handler below
        /// sets DepositoOrigen instead.
        /// </summary>
        private void FixupPedidosHaciaMi(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (e.NewItems != null)
            {
                foreach (Pedido item in e.NewItems)
                {
                    item.DepositoDestino = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PedidosHaciaMi", item);
                    }
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Pedido item in e.OldItems)
                {
                    if (ReferenceEquals(item.DepositoDestino, this))
                    {
                        item.DepositoDestino = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PedidosHaciaMi", item);
                    }
                }
            }
        }
          
        
        private void FixupPedidosDesdeMi(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (e.NewItems != null)
            {
                foreach (Pedido item in e.NewItems)
                {
                    item.DepositoOrigen = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PedidosDesdeMi", item);
                    }
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Pedido item in e.OldItems)
                {
                    if (ReferenceEquals(item.DepositoOrigen, this))
                    {
                        item.DepositoOrigen = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PedidosDesdeMi", item);
                    }
                }
            }
        }
        #endregion

        #region Abstract Overrides
        /// <summary>
        /// A positive ID is cast to int, and in the default unchecked context the cast keeps the
        /// low 32 bits. For example, 42 gives 42 and 4294967338 (2^32 + 42) also gives 42. An ID of
        /// 0 or below uses the reference-based base hash. An entity therefore hashes differently
        /// before and after it receives a positive ID.
        /// </summary>
        public override int GetHashCode()
        {          
            if (ID > 0) return (int)this.ID;
                return base.GetHashCode();
        }
        #endregion 
            

        #region NuevosCampos
            /// <summary>
            /// EsLogico = false matches the field's default and so does nothing. EnvioWeb = true
            /// goes through the tracked setter, which creates the ChangeTracker and passes false to
            /// RecordOriginalValue before any caller touches the object.
            /// </summary>
            public Deposito()
            {
                this.EsLogico = false;
                this.EnvioWeb = true;
            }
            /// <summary>
            /// This joins the Sucursal name and the deposit name with a slash: Sucursal "Centro"
            /// and Nombre "Principal" give "Centro/Principal". The Sucursal reference must be
            /// loaded, since with it null the member access throws NullReferenceException. A null
            /// name on either side concatenates as empty text.
            /// </summary>
            public string NombreConSucursal 
            { 
                get
                { return this.Sucursal.Nombre + "/" + this.Nombre; }
            }
            #endregion
	                #region Unique Key Constraints
			/// <summary>
			/// Each call builds a new list with two key sets: the pair Sucursal and Nombre, and
			/// Codigo on its own. The first constructor argument is null in both. If these are
			/// enforced as unique keys, two deposits may share a Nombre only under different
			/// Sucursales, while a Codigo must differ from every other deposit's Codigo.
			/// </summary>
			public List<UniqueConstraint> GetUniqueKeyProperties()
			{
					List<UniqueConstraint> Constraints = new List<UniqueConstraint>();

					Constraints.Add(new UniqueConstraint<Deposito>(null, x => x.Sucursal, x => x.Nombre));
					Constraints.Add(new UniqueConstraint<Deposito>(null, x => x.Codigo));


					return Constraints;


			}

			#endregion     
	                #region Validation
			/// <summary>
			/// Validate changes the object before it checks it. Nombre and Codigo pass through
			/// StringUtils.TrimOrEmpty and are written back through their setters, so a changed
			/// value is tracked and notified even when validation then fails. The checks run in the
			/// order Nombre, Codigo, Sucursal and stop at the first InvalidPropertyValueException.
			/// </summary>
			public void Validate()

			{
				this.Nombre = StringUtils.TrimOrEmpty(this.Nombre);
				this.Codigo = StringUtils.TrimOrEmpty(this.Codigo);
						
				#region Nombre
							// A null or empty Nombre throws. A Nombre of 300 characters passes,
							// while 301 throws an exception that also receives the length found.
							if(string.IsNullOrEmpty(this.Nombre)) throw new InvalidPropertyValueException(this,"Nombre");
							if(this.Nombre.Length > 300) throw new InvalidPropertyValueException(this, "Nombre",this.Nombre.Length,250);
				#endregion                         
				#region Codigo
							// The same empty check applies to Codigo, with a length limit of 100
							// characters: 100 passes and 101 throws.
							if(string.IsNullOrEmpty(this.Codigo)) throw new InvalidPropertyValueException(this,"Codigo");
							if(this.Codigo.Length > 100) throw new InvalidPropertyValueException(this, "Codigo",this.Codigo.Length,45);
				#endregion                         

				#region Required foreign keys
				// Either side of the relationship meets this requirement. A nonzero IDSucursal
				// passes, and so does an attached Sucursal object whose key may still be 0, as for
				// a new deposit created together with a new Sucursal. Only when both are missing
				// does it throw.
				if (this.IDSucursal == 0 && this.Sucursal == null) throw new InvalidPropertyValueException(this, "Sucursal");
				#endregion          
			}     
			#endregion
        #region Entity Equals Members
        /// <summary>
        /// Equality is delegated entirely to STEntityExtensions.IsEntityEqual, which receives this
        /// entity and the other object.
        /// </summary>
        public override bool Equals(object o)
        {
            return STEntityExtensions.IsEntityEqual(this, o);
        }
        #endregion
        #region ToString()
        /// <summary>
        /// This returns Nombre as it is stored, so a deposit with no Nombre yields null instead of
        /// an empty string.
        /// </summary>
        public override string ToString()
        {
            return Nombre;
        }        
        #endregion
    }
}
