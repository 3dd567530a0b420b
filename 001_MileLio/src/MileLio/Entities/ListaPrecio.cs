/*
 * Represents a price list as a serializable self-tracking entity and uses the same setter pattern
 * for every column. The setter compares the new value with the current one, hands the old value to
 * the lazily created ObjectChangeTracker, stores the new value, then notifies and marks the entity
 * Modified unless it is Added or Deleted. Reference setters copy the related key into the matching
 * ID column. Child collections are created on first read with a CollectionChanged handler. Outside
 * deserialization, that handler passes each change to RecordCollectionChanges along with an action
 * that points the item back at this list. Enum wrappers read and write the stored integer codes,
 * SecuenciaPadres walks the chain of base lists, and a move to Deleted clears every reference and
 * collection.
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
    /// Entidad self-tracking de ListaPrecioSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class ListaPrecio : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Backing field of the key; ID, IDListaPrecio, GetHashCode and, through Equals,
        /// SecuenciaPadres rely on it.
        /// </summary>
        long _iDListaPrecio;
        string _nombre;
        string _descripcion;
        long _iDEmpresa;
        int _tEstado;
        int _tTipoLista;
        int _tTipoPrecios;
        /// <summary>
        /// Stored as long, while the other two type codes are int; the TipoRedondeo wrapper casts
        /// to match.
        /// </summary>
        long _tTipoRedondeo;
        string _colorFuente;
        string _colorFondo;
        /// <summary>
        /// May be null. The Temporada setter writes null into IDTemporada when the season is
        /// cleared, while the ListaBase setter leaves IDListaBase alone on null.
        /// </summary>
        long? _iDListaBase;
        long _iDMoneda;
        long? _iDTemporada;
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
        /// Compared by reference in its setter, so a new array that holds the same bytes counts as
        /// a change.
        /// </summary>
        byte[] _rowVersion;
        bool _borrado;
        bool _activeForReplication;
        bool _activa;
        Empresa _empresa;
        Moneda _moneda;
        Temporada _temporada;
        /// <summary>
        /// Link to the list this one draws its base prices from; SecuenciaPadres steps from one
        /// list to the next through ListaBase.ListaPrecio.
        /// </summary>
        ListaPrecioBase _listaBase;
        /// <summary>
        /// The child collections stay null until their getter first runs; both the getter and the
        /// setter attach the fix-up handler.
        /// </summary>
        TrackableCollection<CategoriaClienteRetail> _categoriasClientesRetail;
        TrackableCollection<ClienteMayorista> _clientesMayoristas;
        /// <summary>
        /// Two collections of Empresa with different inverses: Empresas sets each item's
        /// ListaPrecioValuacionSaldos reference, while Empresas1 adds this list to each item's
        /// Lista_Precio2 collection.
        /// </summary>
        TrackableCollection<Empresa> _empresas;
        TrackableCollection<Empresa> _empresas1;
        TrackableCollection<Factura> _facturas;
        TrackableCollection<PrecioSKU> _preciosSKUs;
        TrackableCollection<ListaPrecioBase> _listasHijas;
        TrackableCollection<ListaPrecioSucursal> _sucursales;

        /// <summary>
        /// Read-only alias of the key; the name properties below report the key column name and
        /// that the key has a single property.
        /// </summary>
        public long ID { get { return _iDListaPrecio; } }
        public static string StaticIDPropertyName { get { return "IDListaPrecio"; } }
        public string IDPropertyName { get { return "IDListaPrecio"; } }
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDListaPrecio
        {
            get { return _iDListaPrecio; }
            set
            {
                if (_iDListaPrecio != value)
                {
                    // The key may change only while tracking is off, as during deserialization, or
                    // while the entity is Added; in any other tracked state the setter throws and
                    // the old key stays.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDListaPrecio' is part of the object's key and cannot be changed.");
                    _iDListaPrecio = value;
                    // The key is not passed to RecordOriginalValue, unlike the other columns; only
                    // the state update and the notification happen.
                    OnPropertyChanged("IDListaPrecio");
                }
            }
        }

        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set
            {
                // String != compares contents, so assigning an equal string from another instance
                // records nothing.
                if (_nombre != value)
                {
                    // The old value is recorded before the field is overwritten; reversing the two
                    // steps would record the new value as the original.
                    ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                    _nombre = value;
                    OnPropertyChanged("Nombre");
                }
            }
        }

        [DataMember]
        public string Descripcion
        {
            get { return _descripcion; }
            set
            {
                if (_descripcion != value)
                {
                    ChangeTracker.RecordOriginalValue("Descripcion", _descripcion);
                    _descripcion = value;
                    OnPropertyChanged("Descripcion");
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
                    ChangeTracker.RecordOriginalValue("IDEmpresa", _iDEmpresa);
                    _iDEmpresa = value;
                    OnPropertyChanged("IDEmpresa");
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
        public int tTipoLista
        {
            get { return _tTipoLista; }
            set
            {
                if (_tTipoLista != value)
                {
                    ChangeTracker.RecordOriginalValue("tTipoLista", _tTipoLista);
                    _tTipoLista = value;
                    OnPropertyChanged("tTipoLista");
                }
            }
        }

        [DataMember]
        public int tTipoPrecios
        {
            get { return _tTipoPrecios; }
            set
            {
                if (_tTipoPrecios != value)
                {
                    ChangeTracker.RecordOriginalValue("tTipoPrecios", _tTipoPrecios);
                    _tTipoPrecios = value;
                    OnPropertyChanged("tTipoPrecios");
                }
            }
        }

        [DataMember]
        public long tTipoRedondeo
        {
            get { return _tTipoRedondeo; }
            set
            {
                if (_tTipoRedondeo != value)
                {
                    ChangeTracker.RecordOriginalValue("tTipoRedondeo", _tTipoRedondeo);
                    _tTipoRedondeo = value;
                    OnPropertyChanged("tTipoRedondeo");
                }
            }
        }

        [DataMember]
        public string ColorFuente
        {
            get { return _colorFuente; }
            set
            {
                if (_colorFuente != value)
                {
                    ChangeTracker.RecordOriginalValue("ColorFuente", _colorFuente);
                    _colorFuente = value;
                    OnPropertyChanged("ColorFuente");
                }
            }
        }

        [DataMember]
        public string ColorFondo
        {
            get { return _colorFondo; }
            set
            {
                if (_colorFondo != value)
                {
                    ChangeTracker.RecordOriginalValue("ColorFondo", _colorFondo);
                    _colorFondo = value;
                    OnPropertyChanged("ColorFondo");
                }
            }
        }

        [DataMember]
        public long? IDListaBase
        {
            get { return _iDListaBase; }
            set
            {
                // Nullable comparison: null to 4 and 4 to null are changes, null to null is not.
                if (_iDListaBase != value)
                {
                    ChangeTracker.RecordOriginalValue("IDListaBase", _iDListaBase);
                    _iDListaBase = value;
                    OnPropertyChanged("IDListaBase");
                }
            }
        }

        [DataMember]
        public long IDMoneda
        {
            get { return _iDMoneda; }
            set
            {
                if (_iDMoneda != value)
                {
                    ChangeTracker.RecordOriginalValue("IDMoneda", _iDMoneda);
                    _iDMoneda = value;
                    OnPropertyChanged("IDMoneda");
                }
            }
        }

        [DataMember]
        public long? IDTemporada
        {
            get { return _iDTemporada; }
            set
            {
                if (_iDTemporada != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTemporada", _iDTemporada);
                    _iDTemporada = value;
                    OnPropertyChanged("IDTemporada");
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
        public bool ActiveForReplication
        {
            get { return _activeForReplication; }
            set
            {
                if (_activeForReplication != value)
                {
                    ChangeTracker.RecordOriginalValue("ActiveForReplication", _activeForReplication);
                    _activeForReplication = value;
                    OnPropertyChanged("ActiveForReplication");
                }
            }
        }

        [DataMember]
        public bool Activa
        {
            get { return _activa; }
            set
            {
                if (_activa != value)
                {
                    ChangeTracker.RecordOriginalValue("Activa", _activa);
                    _activa = value;
                    OnPropertyChanged("Activa");
                }
            }
        }
        #endregion

        #region Navigation Properties
        [DataMember]
        public Empresa Empresa
        {
            get { return _empresa; }
            set
            {
                // Reference comparison, so a different instance standing for the same company
                // still counts as a new value.
                if (!ReferenceEquals(_empresa, value))
                {
                    ChangeTracker.RecordOriginalValue("Empresa", _empresa);
                    _empresa = value;
                    // Only a non-null company updates IDEmpresa, through its own setter and so
                    // with its own notification and state update. Setting null keeps the old key.
                    if (value != null)
                        IDEmpresa = value.ID;
                    // An untracked company starts tracking when it is attached to a tracked list,
                    // so its later edits are recorded too.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    // The navigation notification does not touch the state; any state change comes
                    // from the key setter.
                    OnNavigationPropertyChanged("Empresa");
                }
            }
        }

        [DataMember]
        public Moneda Moneda
        {
            get { return _moneda; }
            set
            {
                if (!ReferenceEquals(_moneda, value))
                {
                    ChangeTracker.RecordOriginalValue("Moneda", _moneda);
                    _moneda = value;
                    if (value != null)
                        IDMoneda = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("Moneda");
                }
            }
        }

        [DataMember]
        public Temporada Temporada
        {
            get { return _temporada; }
            set
            {
                if (!ReferenceEquals(_temporada, value))
                {
                    ChangeTracker.RecordOriginalValue("Temporada", _temporada);
                    _temporada = value;
                    // Unlike the other references, clearing the season also clears its key: null
                    // gives a null IDTemporada, and a season with ID 9 gives 9.
                    IDTemporada = value == null ? (long?)null : value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("Temporada");
                }
            }
        }

        [DataMember]
        public ListaPrecioBase ListaBase
        {
            get { return _listaBase; }
            set
            {
                if (!ReferenceEquals(_listaBase, value))
                {
                    ChangeTracker.RecordOriginalValue("ListaBase", _listaBase);
                    _listaBase = value;
                    // IDListaBase is nullable, but only the non-null branch writes it, so clearing
                    // ListaBase keeps the previous key.
                    if (value != null)
                        IDListaBase = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("ListaBase");
                }
            }
        }

        [DataMember]
        public TrackableCollection<CategoriaClienteRetail> CategoriasClientesRetail
        {
            get
            {
                // Reading the property on a fresh entity creates an empty collection, so callers
                // and ClearNavigationProperties never meet null.
                if (_categoriasClientesRetail == null)
                {
                    _categoriasClientesRetail = new TrackableCollection<CategoriaClienteRetail>();
                    // Each change goes through FixupCollection with an action that points the
                    // item's ListaPrecio at this list, so both sides of the relation name each
                    // other.
                    _categoriasClientesRetail.CollectionChanged += (s, e) => FixupCollection("CategoriasClientesRetail", e, x => ((CategoriaClienteRetail)x).ListaPrecio = this);
                }
                return _categoriasClientesRetail;
            }
            set
            {
                if (!ReferenceEquals(_categoriasClientesRetail, value))
                {
                    // The whole collection may be replaced only while tracking is off, as during
                    // deserialization, or while the tracker's ManualPropertySet flag is on;
                    // otherwise the setter throws.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _categoriasClientesRetail = value;
                    // A null value is stored as it is; the next get then creates a fresh empty
                    // collection with its handler.
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("CategoriasClientesRetail", e, x => ((CategoriaClienteRetail)x).ListaPrecio = this);
                    OnNavigationPropertyChanged("CategoriasClientesRetail");
                }
            }
        }

        [DataMember]
        public TrackableCollection<ClienteMayorista> ClientesMayoristas
        {
            get
            {
                if (_clientesMayoristas == null)
                {
                    _clientesMayoristas = new TrackableCollection<ClienteMayorista>();
                    // The inverse here is the client's ListaPrecios reference.
                    _clientesMayoristas.CollectionChanged += (s, e) => FixupCollection("ClientesMayoristas", e, x => ((ClienteMayorista)x).ListaPrecios = this);
                }
                return _clientesMayoristas;
            }
            set
            {
                if (!ReferenceEquals(_clientesMayoristas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _clientesMayoristas = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("ClientesMayoristas", e, x => ((ClienteMayorista)x).ListaPrecios = this);
                    OnNavigationPropertyChanged("ClientesMayoristas");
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
                    // The inverse here is the company's ListaPrecioValuacionSaldos reference.
                    _empresas.CollectionChanged += (s, e) => FixupCollection("Empresas", e, x => ((Empresa)x).ListaPrecioValuacionSaldos = this);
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
                        value.CollectionChanged += (s, e) => FixupCollection("Empresas", e, x => ((Empresa)x).ListaPrecioValuacionSaldos = this);
                    OnNavigationPropertyChanged("Empresas");
                }
            }
        }

        [DataMember]
        public TrackableCollection<Empresa> Empresas1
        {
            get
            {
                if (_empresas1 == null)
                {
                    _empresas1 = new TrackableCollection<Empresa>();
                    // Inverse of a many-to-many link: this list is added to the item's
                    // Lista_Precio2 only when it is not already there, so running the fix-up again
                    // from either side adds no duplicate.
                    _empresas1.CollectionChanged += (s, e) => FixupCollection("Empresas1", e, x => { if (!((Empresa)x).Lista_Precio2.Contains(this)) ((Empresa)x).Lista_Precio2.Add(this); });
                }
                return _empresas1;
            }
            set
            {
                if (!ReferenceEquals(_empresas1, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _empresas1 = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("Empresas1", e, x => { if (!((Empresa)x).Lista_Precio2.Contains(this)) ((Empresa)x).Lista_Precio2.Add(this); });
                    OnNavigationPropertyChanged("Empresas1");
                }
            }
        }

        [DataMember]
        public TrackableCollection<Factura> Facturas
        {
            get
            {
                if (_facturas == null)
                {
                    _facturas = new TrackableCollection<Factura>();
                    // The inverse here is the invoice's ListaPrecio reference.
                    _facturas.CollectionChanged += (s, e) => FixupCollection("Facturas", e, x => ((Factura)x).ListaPrecio = this);
                }
                return _facturas;
            }
            set
            {
                if (!ReferenceEquals(_facturas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _facturas = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("Facturas", e, x => ((Factura)x).ListaPrecio = this);
                    OnNavigationPropertyChanged("Facturas");
                }
            }
        }

        [DataMember]
        public TrackableCollection<PrecioSKU> PreciosSKUs
        {
            get
            {
                if (_preciosSKUs == null)
                {
                    _preciosSKUs = new TrackableCollection<PrecioSKU>();
                    // The inverse here is the SKU price's ListaPrecio reference.
                    _preciosSKUs.CollectionChanged += (s, e) => FixupCollection("PreciosSKUs", e, x => ((PrecioSKU)x).ListaPrecio = this);
                }
                return _preciosSKUs;
            }
            set
            {
                if (!ReferenceEquals(_preciosSKUs, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _preciosSKUs = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("PreciosSKUs", e, x => ((PrecioSKU)x).ListaPrecio = this);
                    OnNavigationPropertyChanged("PreciosSKUs");
                }
            }
        }

        [DataMember]
        public TrackableCollection<ListaPrecioBase> ListasHijas
        {
            get
            {
                if (_listasHijas == null)
                {
                    _listasHijas = new TrackableCollection<ListaPrecioBase>();
                    // The items are ListaPrecioBase links whose ListaPrecio is this list. These
                    // are the links other lists hold as ListaBase, which is how SecuenciaPadres
                    // climbs from a child list to this one.
                    _listasHijas.CollectionChanged += (s, e) => FixupCollection("ListasHijas", e, x => ((ListaPrecioBase)x).ListaPrecio = this);
                }
                return _listasHijas;
            }
            set
            {
                if (!ReferenceEquals(_listasHijas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _listasHijas = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("ListasHijas", e, x => ((ListaPrecioBase)x).ListaPrecio = this);
                    OnNavigationPropertyChanged("ListasHijas");
                }
            }
        }

        [DataMember]
        public TrackableCollection<ListaPrecioSucursal> Sucursales
        {
            get
            {
                if (_sucursales == null)
                {
                    _sucursales = new TrackableCollection<ListaPrecioSucursal>();
                    // The inverse here is the branch entry's ListaPrecio reference.
                    _sucursales.CollectionChanged += (s, e) => FixupCollection("Sucursales", e, x => ((ListaPrecioSucursal)x).ListaPrecio = this);
                }
                return _sucursales;
            }
            set
            {
                if (!ReferenceEquals(_sucursales, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _sucursales = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("Sucursales", e, x => ((ListaPrecioSucursal)x).ListaPrecio = this);
                    OnNavigationPropertyChanged("Sucursales");
                }
            }
        }
        #endregion

        public TipoPreciosLista TipoPreciosLista
        {
            // Casts the stored code; a code with no matching enum member still converts and gives
            // an unnamed enum value.
            get { return (TipoPreciosLista)tTipoPrecios; }
            // Writes through tTipoPrecios, so the change is recorded and notified under that
            // column's name rather than the wrapper's.
            set { tTipoPrecios = (int)value; }
        }

        public TipoListaPrecios TipoListaPrecios
        {
            get { return (TipoListaPrecios)tTipoLista; }
            // Goes through tTipoLista, so change tracking and notification apply as for the
            // column.
            set { tTipoLista = (int)value; }
        }

        public TipoRedondeo TipoRedondeo
        {
            get { return (TipoRedondeo)tTipoRedondeo; }
            // The enum is widened to long to match the column, and the write goes through the
            // tTipoRedondeo setter.
            set { tTipoRedondeo = (long)value; }
        }

        /// <summary>
        /// Esta lista y, en orden, las listas de las que toma sus precios base.
        /// </summary>
        public List<ListaPrecio> SecuenciaPadres
        {
            get
            {
                // Filled in walk order: this list comes first, then its nearest base, and so on.
                var res = new List<ListaPrecio>();
                // The walk starts at this list and follows ListaBase.ListaPrecio. It stops at a
                // list with no base link, at a link with no ListaPrecio, or at a list already
                // collected. For example, A based on B, B based on C and C with no base gives [A,
                // B, C]; if C were based on A, the result is still [A, B, C]. Contains uses this
                // type's Equals override.
                for (ListaPrecio l = this; l != null && !res.Contains(l); l = l.ListaBase == null ? null : l.ListaBase.ListaPrecio) res.Add(l);
                return res;
            }
        }

        #region ChangeTracking
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are kept as they are; any other state, such as Unchanged, becomes
            // Modified. The event is raised afterwards, so handlers see the new state.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            // Raises the event without touching the state, so replacing a reference or a
            // collection alone does not mark the list Modified.
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        /// <summary>
        /// Backs the explicit INotifyPropertyChanged event: subscribers attach through the
        /// interface, and the class raises the event through this field.
        /// </summary>
        event PropertyChangedEventHandler _propertyChanged;
        ObjectChangeTracker _changeTracker;

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // The tracker is created on first access and the state handler is hooked once, so
                // every setter and collection guard can use ChangeTracker directly.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The handler is unhooked from the replaced tracker first, so a tracker that has
                // been swapped out no longer triggers a clear. Assigning null leaves no tracker
                // until the next get creates one.
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Only a move into Deleted clears the references and collections.
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        /// <summary>
        /// True between the two serialization callbacks; FixupCollection reads it to skip change
        /// recording while the serializer fills the collections.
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
            // Tracking is enabled only after all members are written, so serializer writes are not
            // recorded, and key and collection setters do not throw during loading.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // References are set to null through their setters, so their old values are recorded;
            // of the matching keys, only IDTemporada becomes null.
            Empresa = null;
            Moneda = null;
            Temporada = null;
            ListaBase = null;
            // Each getter creates an empty collection if none exists, so none of these Clear calls
            // meets null.
            CategoriasClientesRetail.Clear();
            ClientesMayoristas.Clear();
            Empresas.Clear();
            Empresas1.Clear();
            Facturas.Clear();
            PreciosSKUs.Clear();
            ListasHijas.Clear();
            Sucursales.Clear();
        }

        /// <summary>
        /// Shared by every collection handler; the property name, the event data and setInverse are
        /// passed on together.
        /// </summary>
        void FixupCollection(string propertyName, System.Collections.Specialized.NotifyCollectionChangedEventArgs e, Action<object> setInverse = null)
        {
            // Skipped during deserialization, so items the serializer puts into the collections
            // are not passed to RecordCollectionChanges or to the inverse actions.
            if (!IsDeserializing) this.RecordCollectionChanges(propertyName, e, setInverse);
        }
        #endregion

        public override int GetHashCode()
        {
            // A saved list hashes by its key, so ID 42 gives 42. An ID of 0 or less uses the
            // reference hash, so a new list's hash changes once its key is set. The cast keeps
            // only the low 32 bits of larger keys.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            // Equality is delegated to IsEntityEqual; SecuenciaPadres relies on it through
            // List.Contains.
            return this.IsEntityEqual(o);
        }

        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // Declares no unique constraints; a new empty list is returned on each call.
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// Makes no checks; as the method is virtual, a derived class can add them.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
