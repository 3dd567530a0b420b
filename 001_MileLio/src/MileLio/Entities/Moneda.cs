/*
 * Holds one currency record as a serializable entity that tracks its own changes. Each scalar
 * setter hands the old value to ObjectChangeTracker.RecordOriginalValue, then marks the entity
 * Modified. Each of the 27 child collections is built on first read and wired to a fixup handler.
 * That handler points the child's back-reference at this Moneda and, while tracking is on, records
 * the addition or removal. Deserialization suspends the fixups through IsDeserializing and
 * switches tracking on once it finishes. When the tracker reports a move to Deleted, every
 * collection is emptied, and MonedaCotizacion children are also marked deleted through their
 * HandleCascadeDelete subscription.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Specialized;
using MileLio.Commons.Interfaces;
using System.Runtime.Serialization;
using System.Linq.Expressions;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference = true makes DataContractSerializer write each Moneda once and refer to it
    /// elsewhere by reference. The child back-references set by the fixups point back at this
    /// object, and this keeps that cycle serializable. The KnownType list names every element type
    /// used by the navigation collections below. Costo appears once in the list although it backs
    /// both CostosSKUs and Costo_SKU.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(ArqueoValorCaja))]
    [KnownType(typeof(Costo))]
    [KnownType(typeof(Documento))]
    [KnownType(typeof(Empresa))]
    [KnownType(typeof(FacturaMedioPago))]
    [KnownType(typeof(ListaPrecio))]
    [KnownType(typeof(MonedaCotizacion))]
    [KnownType(typeof(MovimientoCaja))]
    [KnownType(typeof(POS))]
    [KnownType(typeof(PrecioCompetencia))]
    [KnownType(typeof(PrecioProveedor))]
    [KnownType(typeof(ConfiguracionMenuPOS))]
    [KnownType(typeof(ConfiguracionContableTarjetaCredito))]
    [KnownType(typeof(ConfiguracionContableUnidadGestion))]
    [KnownType(typeof(ImpuestoEmpresa))]
    [KnownType(typeof(TipoMovimientoCajaEmpresa))]
    [KnownType(typeof(TipoMedioPagoEmpresa))]
    [KnownType(typeof(CajaFondoFijo))]
    [KnownType(typeof(ConfiguracionContableVale))]
    [KnownType(typeof(FacturaTerminoPago))]
    [KnownType(typeof(CuponesConciliacion))]
    [KnownType(typeof(ConfContableEmpresaGen))]
    [KnownType(typeof(ReciboMedioPago))]
    [KnownType(typeof(SaldosCalculado))]
    [KnownType(typeof(MovimientoFidelizacion))]
    [KnownType(typeof(PrestamoMercaderia))]
    public class Moneda : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Read-only alias over the same field as IDMoneda. It is excluded from serialization, so
        /// the key travels once, under IDMoneda. GetHashCode reads it.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDMoneda; }
        }
        
        /// <summary>
        /// Returns "IDMoneda", the name of the key property, without needing an instance. It must
        /// be kept equal to the real key property name and to IDPropertyName if the key is renamed.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDMoneda"; }
        }
    
        /// <summary>
        /// Instance form of the key name, returning the same "IDMoneda" string. Unlike the static
        /// form, it is excluded from serialization.
        /// </summary>
        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDMoneda"; }
        }
    
        /// <summary>
        /// True because the key is the single property IDMoneda. HasOnePropertyID below reports the
        /// same value through an instance.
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
        /// Key property. Unlike every other scalar setter it records no original value. Instead,
        /// once tracking is on, it refuses any change unless the entity is in the Added state.
        /// </summary>
        [DataMember]
        public long IDMoneda
        {
            get { return _iDMoneda; }
            set
            {
                // An equal value is ignored, so reassigning the current ID never throws, even on a
                // tracked Unchanged entity.
                if (_iDMoneda != value)
                {
                    // Example: a Moneda comes out of deserialization with ID 3 and tracking
                    // enabled. If its state is not Added, setting 4 throws here. A Moneda in the
                    // Added state, or one whose tracking is off, takes the new value.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDMoneda' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDMoneda = value;
                    // OnPropertyChanged moves an Unchanged or Modified entity to Modified, while
                    // an Added entity stays Added.
                    OnPropertyChanged("IDMoneda");
                }
            }
        }
        /// <summary>
        /// Backing field shared by IDMoneda and ID. It stays 0 until assigned, and GetHashCode
        /// treats any value of 0 or below as "no ID yet".
        /// </summary>
        private long _iDMoneda;
    
        /// <summary>
        /// Every scalar setter from here on follows one order: skip if equal, record the old value
        /// under the property's name, store, then notify. Recording has to come before the store,
        /// or the previous value would already be overwritten when the tracker asks for it.
        /// </summary>
        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set
            {
                // String != compares text, not references, so assigning an equal string held in a
                // different instance records nothing and raises nothing.
                if (_nombre != value)
                {
                    ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                    _nombre = value;
                    OnPropertyChanged("Nombre");
                }
            }
        }
        /// <summary>
        /// Validate requires Nombre to be non-empty after trimming, GetUniqueKeyProperties lists a
        /// constraint on it, and ToString returns it unchanged.
        /// </summary>
        private string _nombre;
    
        /// <summary>
        /// Validate requires it after trimming, GetUniqueKeyProperties lists a constraint on it,
        /// and SimboloForMask derives its escaped text from it.
        /// </summary>
        [DataMember]
        public string Simbolo
        {
            get { return _simbolo; }
            set
            {
                if (_simbolo != value)
                {
                    ChangeTracker.RecordOriginalValue("Simbolo", _simbolo);
                    _simbolo = value;
                    OnPropertyChanged("Simbolo");
                }
            }
        }
        private string _simbolo;
    
        /// <summary>
        /// Validate requires it after trimming, and GetUniqueKeyProperties lists a constraint on
        /// it, like Nombre and Simbolo.
        /// </summary>
        [DataMember]
        public string Codigo
        {
            get { return _codigo; }
            set
            {
                if (_codigo != value)
                {
                    ChangeTracker.RecordOriginalValue("Codigo", _codigo);
                    _codigo = value;
                    OnPropertyChanged("Codigo");
                }
            }
        }
        private string _codigo;
    
        /// <summary>
        /// Raw long storage behind the TipoRedondeo enum property. The setter is internal, so code
        /// outside this assembly changes the value only through TipoRedondeo, and both paths get
        /// original-value recording and a notification.
        /// </summary>
        [DataMember]
        public long tTipoRedondeo
        {
            get { return _tTipoRedondeo; }
            internal set
            {
                if (_tTipoRedondeo != value)
                {
                    ChangeTracker.RecordOriginalValue("tTipoRedondeo", _tTipoRedondeo);
                    _tTipoRedondeo = value;
                    OnPropertyChanged("tTipoRedondeo");
                }
            }
        }
        private long _tTipoRedondeo;
    
        /// <summary>
        /// UsrCreacion and FechaCreacion are non-nullable, so a new Moneda starts with 0 and
        /// DateTime.MinValue. Nothing in this class fills them in.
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
        private DateTime _fechaCreacion;
    
        /// <summary>
        /// UsrModificacion and FechaModificacion are nullable. The lifted != treats two nulls as
        /// equal, so setting null over null records nothing, while null to a value and back each
        /// count as a change.
        /// </summary>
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
        /// Dato1 to Dato3 are nullable doubles. Under the lifted != comparison NaN never equals
        /// NaN, so assigning double.NaN over a stored NaN still records an original value and marks
        /// the entity Modified.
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
        /// Dato4 to Dato6 are free strings. Validate neither trims nor checks them, and they take
        /// part in no unique constraint.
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
        /// For byte[], != compares references. A new array holding the same bytes therefore counts
        /// as a change, records the previous array and marks the entity Modified.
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
                    // The array is stored by reference, not copied. Changing its bytes in place
                    // bypasses this setter, so such an edit is neither recorded nor notified.
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
        private byte[] _rowVersion;
    
        /// <summary>
        /// Plain tracked flag. Nothing in this class reads it, and ClearNavigationProperties and
        /// the cascade act on the tracker's state, never on this value.
        /// </summary>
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
        private bool _borrado;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// Every navigation collection below has the same shape. The getter builds an empty
        /// TrackableCollection on first read and hooks its fixup handler, so it never returns null.
        /// The setter swaps the whole collection and moves the handler. ArqueoValorCaja items are
        /// linked through their Moneda property.
        /// </summary>
        [DataMember]
        public TrackableCollection<ArqueoValorCaja> ArqueosValoresCaja
        {
            get
            {
                // Lazy creation also runs when ClearNavigationProperties reads every collection,
                // so a delete builds collections that were never used.
                if (_arqueosValoresCaja == null)
                {
                    _arqueosValoresCaja = new TrackableCollection<ArqueoValorCaja>();
                    _arqueosValoresCaja.CollectionChanged += FixupArqueosValoresCaja;
                }
                return _arqueosValoresCaja;
            }
            set
            {
                // Assigning the instance already held is a no-op, so the handler is never hooked
                // twice onto the same collection.
                if (!ReferenceEquals(_arqueosValoresCaja, value))
                {
                    // Replacing the collection is refused while tracking is on unless the
                    // tracker's ManualPropertySet is set. Ordinary edits must go through Add and
                    // Remove, so the fixup sees them.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    // The handler comes off the old collection first, so later edits to a
                    // collection that was swapped out no longer relink items to this Moneda.
                    if (_arqueosValoresCaja != null)
                    {
                        _arqueosValoresCaja.CollectionChanged -= FixupArqueosValoresCaja;
                    }
                    _arqueosValoresCaja = value;
                    // Null is accepted, and the next read then builds a fresh empty collection.
                    // Items already inside an assigned collection never pass through
                    // FixupArqueosValoresCaja, because it only reacts to later CollectionChanged
                    // events.
                    if (_arqueosValoresCaja != null)
                    {
                        _arqueosValoresCaja.CollectionChanged += FixupArqueosValoresCaja;
                    }
                    // With ManualPropertySet on, no PropertyChanged is raised. Either way,
                    // swapping a collection never changes this entity's own tracker state.
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("ArqueosValoresCaja");
                }
            }
        }
        /// <summary>
        /// Null until the first read or assignment of ArqueosValoresCaja.
        /// </summary>
        private TrackableCollection<ArqueoValorCaja> _arqueosValoresCaja;
    
        /// <summary>
        /// Costo items whose Moneda property points here, recorded under "CostosSKUs". Costo_SKU
        /// holds Costo items through UltimaCompraMoneda instead, so the two collections are
        /// independent and one Costo can sit in both.
        /// </summary>
        [DataMember]
        public TrackableCollection<Costo> CostosSKUs
        {
            get
            {
                if (_costosSKUs == null)
                {
                    _costosSKUs = new TrackableCollection<Costo>();
                    _costosSKUs.CollectionChanged += FixupCostosSKUs;
                }
                return _costosSKUs;
            }
            set
            {
                if (!ReferenceEquals(_costosSKUs, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_costosSKUs != null)
                    {
                        _costosSKUs.CollectionChanged -= FixupCostosSKUs;
                    }
                    _costosSKUs = value;
                    if (_costosSKUs != null)
                    {
                        _costosSKUs.CollectionChanged += FixupCostosSKUs;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("CostosSKUs");
                }
            }
        }
        private TrackableCollection<Costo> _costosSKUs;
    
        /// <summary>
        /// Documento items linked through Documento.Moneda. Reading it on a fresh instance
        /// allocates an empty collection, so testing Count is enough and no null check is needed.
        /// </summary>
        [DataMember]
        public TrackableCollection<Documento> Documentos
        {
            get
            {
                if (_documentos == null)
                {
                    _documentos = new TrackableCollection<Documento>();
                    _documentos.CollectionChanged += FixupDocumentos;
                }
                return _documentos;
            }
            set
            {
                if (!ReferenceEquals(_documentos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_documentos != null)
                    {
                        _documentos.CollectionChanged -= FixupDocumentos;
                    }
                    _documentos = value;
                    if (_documentos != null)
                    {
                        _documentos.CollectionChanged += FixupDocumentos;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Documentos");
                }
            }
        }
        private TrackableCollection<Documento> _documentos;
    
        /// <summary>
        /// Empresa items linked through Empresa.Moneda. After deserialization tracking is on, so
        /// this setter then throws unless ManualPropertySet is set, and edits must use Add and
        /// Remove on the existing collection.
        /// </summary>
        [DataMember]
        public TrackableCollection<Empresa> Empresas
        {
            get
            {
                if (_empresas == null)
                {
                    _empresas = new TrackableCollection<Empresa>();
                    _empresas.CollectionChanged += FixupEmpresas;
                }
                return _empresas;
            }
            set
            {
                if (!ReferenceEquals(_empresas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_empresas != null)
                    {
                        _empresas.CollectionChanged -= FixupEmpresas;
                    }
                    _empresas = value;
                    if (_empresas != null)
                    {
                        _empresas.CollectionChanged += FixupEmpresas;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Empresas");
                }
            }
        }
        private TrackableCollection<Empresa> _empresas;
    
        /// <summary>
        /// FacturaMedioPago items linked through their Moneda. Assigning a different instance moves
        /// the FixupFacturasMediosPago subscription, while assigning the same instance does
        /// nothing, not even a notification.
        /// </summary>
        [DataMember]
        public TrackableCollection<FacturaMedioPago> FacturasMediosPago
        {
            get
            {
                if (_facturasMediosPago == null)
                {
                    _facturasMediosPago = new TrackableCollection<FacturaMedioPago>();
                    _facturasMediosPago.CollectionChanged += FixupFacturasMediosPago;
                }
                return _facturasMediosPago;
            }
            set
            {
                if (!ReferenceEquals(_facturasMediosPago, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_facturasMediosPago != null)
                    {
                        _facturasMediosPago.CollectionChanged -= FixupFacturasMediosPago;
                    }
                    _facturasMediosPago = value;
                    if (_facturasMediosPago != null)
                    {
                        _facturasMediosPago.CollectionChanged += FixupFacturasMediosPago;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("FacturasMediosPago");
                }
            }
        }
        private TrackableCollection<FacturaMedioPago> _facturasMediosPago;
    
        /// <summary>
        /// ListaPrecio items linked through ListaPrecio.Moneda. The setter raises PropertyChanged
        /// for "ListasPrecios" only when ManualPropertySet is off.
        /// </summary>
        [DataMember]
        public TrackableCollection<ListaPrecio> ListasPrecios
        {
            get
            {
                if (_listasPrecios == null)
                {
                    _listasPrecios = new TrackableCollection<ListaPrecio>();
                    _listasPrecios.CollectionChanged += FixupListasPrecios;
                }
                return _listasPrecios;
            }
            set
            {
                if (!ReferenceEquals(_listasPrecios, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_listasPrecios != null)
                    {
                        _listasPrecios.CollectionChanged -= FixupListasPrecios;
                    }
                    _listasPrecios = value;
                    if (_listasPrecios != null)
                    {
                        _listasPrecios.CollectionChanged += FixupListasPrecios;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("ListasPrecios");
                }
            }
        }
        private TrackableCollection<ListaPrecio> _listasPrecios;
    
        /// <summary>
        /// MonedaCotizacion items linked through their Moneda. This is the only collection whose
        /// items follow this entity into deletion: each item's HandleCascadeDelete is subscribed to
        /// this Moneda's ObjectStateChanging, and it calls MarkAsDeleted on the item when the new
        /// state is Deleted.
        /// </summary>
        [DataMember]
        public TrackableCollection<MonedaCotizacion> MonedasCotizaciones
        {
            get
            {
                if (_monedasCotizaciones == null)
                {
                    _monedasCotizaciones = new TrackableCollection<MonedaCotizacion>();
                    _monedasCotizaciones.CollectionChanged += FixupMonedasCotizaciones;
                }
                return _monedasCotizaciones;
            }
            set
            {
                if (!ReferenceEquals(_monedasCotizaciones, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_monedasCotizaciones != null)
                    {
                        _monedasCotizaciones.CollectionChanged -= FixupMonedasCotizaciones;
                        // Before the swap, every item of the outgoing collection is detached from
                        // the cascade, so deleting this Moneda no longer marks those items
                        // deleted.
                        foreach (var item in _monedasCotizaciones)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _monedasCotizaciones = value;
                    if (_monedasCotizaciones != null)
                    {
                        _monedasCotizaciones.CollectionChanged += FixupMonedasCotizaciones;
                        // Items in the incoming collection are hooked here because they never pass
                        // through FixupMonedasCotizaciones. Items added to it later are hooked by
                        // that fixup instead.
                        foreach (var item in _monedasCotizaciones)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("MonedasCotizaciones");
                }
            }
        }
        private TrackableCollection<MonedaCotizacion> _monedasCotizaciones;
    
        /// <summary>
        /// MovimientoCaja items linked through their Moneda. Setting null detaches
        /// FixupMovimientosCaja from the old collection, and the next read builds a new empty one
        /// with the handler attached again.
        /// </summary>
        [DataMember]
        public TrackableCollection<MovimientoCaja> MovimientosCaja
        {
            get
            {
                if (_movimientosCaja == null)
                {
                    _movimientosCaja = new TrackableCollection<MovimientoCaja>();
                    _movimientosCaja.CollectionChanged += FixupMovimientosCaja;
                }
                return _movimientosCaja;
            }
            set
            {
                if (!ReferenceEquals(_movimientosCaja, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_movimientosCaja != null)
                    {
                        _movimientosCaja.CollectionChanged -= FixupMovimientosCaja;
                    }
                    _movimientosCaja = value;
                    if (_movimientosCaja != null)
                    {
                        _movimientosCaja.CollectionChanged += FixupMovimientosCaja;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("MovimientosCaja");
                }
            }
        }
        private TrackableCollection<MovimientoCaja> _movimientosCaja;
    
        /// <summary>
        /// POS items point here through POS.MonedaFacturacionDefault rather than a Moneda property,
        /// as FixupPOSs shows.
        /// </summary>
        [DataMember]
        public TrackableCollection<POS> POSs
        {
            get
            {
                if (_pOSs == null)
                {
                    _pOSs = new TrackableCollection<POS>();
                    _pOSs.CollectionChanged += FixupPOSs;
                }
                return _pOSs;
            }
            set
            {
                if (!ReferenceEquals(_pOSs, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_pOSs != null)
                    {
                        _pOSs.CollectionChanged -= FixupPOSs;
                    }
                    _pOSs = value;
                    if (_pOSs != null)
                    {
                        _pOSs.CollectionChanged += FixupPOSs;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("POSs");
                }
            }
        }
        private TrackableCollection<POS> _pOSs;
    
        /// <summary>
        /// PrecioCompetencia items linked through their Moneda. If the property is renamed, the
        /// string "PreciosCompetenciaSKUs" passed to the tracker and to OnNavigationPropertyChanged
        /// must be renamed with it.
        /// </summary>
        [DataMember]
        public TrackableCollection<PrecioCompetencia> PreciosCompetenciaSKUs
        {
            get
            {
                if (_preciosCompetenciaSKUs == null)
                {
                    _preciosCompetenciaSKUs = new TrackableCollection<PrecioCompetencia>();
                    _preciosCompetenciaSKUs.CollectionChanged += FixupPreciosCompetenciaSKUs;
                }
                return _preciosCompetenciaSKUs;
            }
            set
            {
                if (!ReferenceEquals(_preciosCompetenciaSKUs, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_preciosCompetenciaSKUs != null)
                    {
                        _preciosCompetenciaSKUs.CollectionChanged -= FixupPreciosCompetenciaSKUs;
                    }
                    _preciosCompetenciaSKUs = value;
                    if (_preciosCompetenciaSKUs != null)
                    {
                        _preciosCompetenciaSKUs.CollectionChanged += FixupPreciosCompetenciaSKUs;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("PreciosCompetenciaSKUs");
                }
            }
        }
        private TrackableCollection<PrecioCompetencia> _preciosCompetenciaSKUs;
    
        /// <summary>
        /// PrecioProveedor items linked through their Moneda. The tracker key is
        /// "PreciosProveedoresSKU", ending in singular SKU unlike "PreciosCompetenciaSKUs", and
        /// that exact spelling is what gets recorded.
        /// </summary>
        [DataMember]
        public TrackableCollection<PrecioProveedor> PreciosProveedoresSKU
        {
            get
            {
                if (_preciosProveedoresSKU == null)
                {
                    _preciosProveedoresSKU = new TrackableCollection<PrecioProveedor>();
                    _preciosProveedoresSKU.CollectionChanged += FixupPreciosProveedoresSKU;
                }
                return _preciosProveedoresSKU;
            }
            set
            {
                if (!ReferenceEquals(_preciosProveedoresSKU, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_preciosProveedoresSKU != null)
                    {
                        _preciosProveedoresSKU.CollectionChanged -= FixupPreciosProveedoresSKU;
                    }
                    _preciosProveedoresSKU = value;
                    if (_preciosProveedoresSKU != null)
                    {
                        _preciosProveedoresSKU.CollectionChanged += FixupPreciosProveedoresSKU;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("PreciosProveedoresSKU");
                }
            }
        }
        private TrackableCollection<PrecioProveedor> _preciosProveedoresSKU;
    
        /// <summary>
        /// Holds ConfiguracionMenuPOS items, linked through ConfiguracionMenuPOS.Moneda. The
        /// property name TiposDocumentosUsuarios is the key under which the tracker records their
        /// additions and removals.
        /// </summary>
        [DataMember]
        public TrackableCollection<ConfiguracionMenuPOS> TiposDocumentosUsuarios
        {
            get
            {
                if (_tiposDocumentosUsuarios == null)
                {
                    _tiposDocumentosUsuarios = new TrackableCollection<ConfiguracionMenuPOS>();
                    _tiposDocumentosUsuarios.CollectionChanged += FixupTiposDocumentosUsuarios;
                }
                return _tiposDocumentosUsuarios;
            }
            set
            {
                if (!ReferenceEquals(_tiposDocumentosUsuarios, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_tiposDocumentosUsuarios != null)
                    {
                        _tiposDocumentosUsuarios.CollectionChanged -= FixupTiposDocumentosUsuarios;
                    }
                    _tiposDocumentosUsuarios = value;
                    if (_tiposDocumentosUsuarios != null)
                    {
                        _tiposDocumentosUsuarios.CollectionChanged += FixupTiposDocumentosUsuarios;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("TiposDocumentosUsuarios");
                }
            }
        }
        private TrackableCollection<ConfiguracionMenuPOS> _tiposDocumentosUsuarios;
    
        /// <summary>
        /// ConfiguracionContableTarjetaCredito items linked through their Moneda. No cascade is
        /// wired for them, so deleting this Moneda empties the collection but never calls
        /// MarkAsDeleted on these items, unlike MonedasCotizaciones.
        /// </summary>
        [DataMember]
        public TrackableCollection<ConfiguracionContableTarjetaCredito> ConfiguracionesContablesTarjetaCredito
        {
            get
            {
                if (_configuracionesContablesTarjetaCredito == null)
                {
                    _configuracionesContablesTarjetaCredito = new TrackableCollection<ConfiguracionContableTarjetaCredito>();
                    _configuracionesContablesTarjetaCredito.CollectionChanged += FixupConfiguracionesContablesTarjetaCredito;
                }
                return _configuracionesContablesTarjetaCredito;
            }
            set
            {
                if (!ReferenceEquals(_configuracionesContablesTarjetaCredito, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_configuracionesContablesTarjetaCredito != null)
                    {
                        _configuracionesContablesTarjetaCredito.CollectionChanged -= FixupConfiguracionesContablesTarjetaCredito;
                    }
                    _configuracionesContablesTarjetaCredito = value;
                    if (_configuracionesContablesTarjetaCredito != null)
                    {
                        _configuracionesContablesTarjetaCredito.CollectionChanged += FixupConfiguracionesContablesTarjetaCredito;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("ConfiguracionesContablesTarjetaCredito");
                }
            }
        }
        private TrackableCollection<ConfiguracionContableTarjetaCredito> _configuracionesContablesTarjetaCredito;
    
        /// <summary>
        /// ConfiguracionContableUnidadGestion items linked through their Moneda. The lazy getter
        /// hooks FixupConfiguracionesContablesUnidadGestion once per collection instance it
        /// creates.
        /// </summary>
        [DataMember]
        public TrackableCollection<ConfiguracionContableUnidadGestion> ConfiguracionesContablesUnidadGestion
        {
            get
            {
                if (_configuracionesContablesUnidadGestion == null)
                {
                    _configuracionesContablesUnidadGestion = new TrackableCollection<ConfiguracionContableUnidadGestion>();
                    _configuracionesContablesUnidadGestion.CollectionChanged += FixupConfiguracionesContablesUnidadGestion;
                }
                return _configuracionesContablesUnidadGestion;
            }
            set
            {
                if (!ReferenceEquals(_configuracionesContablesUnidadGestion, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_configuracionesContablesUnidadGestion != null)
                    {
                        _configuracionesContablesUnidadGestion.CollectionChanged -= FixupConfiguracionesContablesUnidadGestion;
                    }
                    _configuracionesContablesUnidadGestion = value;
                    if (_configuracionesContablesUnidadGestion != null)
                    {
                        _configuracionesContablesUnidadGestion.CollectionChanged += FixupConfiguracionesContablesUnidadGestion;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("ConfiguracionesContablesUnidadGestion");
                }
            }
        }
        private TrackableCollection<ConfiguracionContableUnidadGestion> _configuracionesContablesUnidadGestion;
    
        /// <summary>
        /// ImpuestoEmpresa items linked through their Moneda. Like every collection here it is a
        /// DataMember, so its items are serialized with the Moneda, and IsReference lets their
        /// back-reference resolve to this same object.
        /// </summary>
        [DataMember]
        public TrackableCollection<ImpuestoEmpresa> ImpuestosEmpresa
        {
            get
            {
                if (_impuestosEmpresa == null)
                {
                    _impuestosEmpresa = new TrackableCollection<ImpuestoEmpresa>();
                    _impuestosEmpresa.CollectionChanged += FixupImpuestosEmpresa;
                }
                return _impuestosEmpresa;
            }
            set
            {
                if (!ReferenceEquals(_impuestosEmpresa, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_impuestosEmpresa != null)
                    {
                        _impuestosEmpresa.CollectionChanged -= FixupImpuestosEmpresa;
                    }
                    _impuestosEmpresa = value;
                    if (_impuestosEmpresa != null)
                    {
                        _impuestosEmpresa.CollectionChanged += FixupImpuestosEmpresa;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("ImpuestosEmpresa");
                }
            }
        }
        private TrackableCollection<ImpuestoEmpresa> _impuestosEmpresa;
    
        /// <summary>
        /// TipoMovimientoCajaEmpresa items, recorded under "TiposMovimientosCajaEmpresa". On
        /// removal their Moneda is reset to null only if it still points at this instance.
        /// </summary>
        [DataMember]
        public TrackableCollection<TipoMovimientoCajaEmpresa> TiposMovimientosCajaEmpresa
        {
            get
            {
                if (_tiposMovimientosCajaEmpresa == null)
                {
                    _tiposMovimientosCajaEmpresa = new TrackableCollection<TipoMovimientoCajaEmpresa>();
                    _tiposMovimientosCajaEmpresa.CollectionChanged += FixupTiposMovimientosCajaEmpresa;
                }
                return _tiposMovimientosCajaEmpresa;
            }
            set
            {
                if (!ReferenceEquals(_tiposMovimientosCajaEmpresa, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_tiposMovimientosCajaEmpresa != null)
                    {
                        _tiposMovimientosCajaEmpresa.CollectionChanged -= FixupTiposMovimientosCajaEmpresa;
                    }
                    _tiposMovimientosCajaEmpresa = value;
                    if (_tiposMovimientosCajaEmpresa != null)
                    {
                        _tiposMovimientosCajaEmpresa.CollectionChanged += FixupTiposMovimientosCajaEmpresa;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("TiposMovimientosCajaEmpresa");
                }
            }
        }
        private TrackableCollection<TipoMovimientoCajaEmpresa> _tiposMovimientosCajaEmpresa;
    
        /// <summary>
        /// TipoMedioPagoEmpresa items linked through their Moneda. Tracking on an untracked child
        /// is started only while this Moneda is itself tracking, so an untracked Moneda leaves its
        /// children's tracking as it found it.
        /// </summary>
        [DataMember]
        public TrackableCollection<TipoMedioPagoEmpresa> TiposMediosPagoEmpresa
        {
            get
            {
                if (_tiposMediosPagoEmpresa == null)
                {
                    _tiposMediosPagoEmpresa = new TrackableCollection<TipoMedioPagoEmpresa>();
                    _tiposMediosPagoEmpresa.CollectionChanged += FixupTiposMediosPagoEmpresa;
                }
                return _tiposMediosPagoEmpresa;
            }
            set
            {
                if (!ReferenceEquals(_tiposMediosPagoEmpresa, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_tiposMediosPagoEmpresa != null)
                    {
                        _tiposMediosPagoEmpresa.CollectionChanged -= FixupTiposMediosPagoEmpresa;
                    }
                    _tiposMediosPagoEmpresa = value;
                    if (_tiposMediosPagoEmpresa != null)
                    {
                        _tiposMediosPagoEmpresa.CollectionChanged += FixupTiposMediosPagoEmpresa;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("TiposMediosPagoEmpresa");
                }
            }
        }
        private TrackableCollection<TipoMedioPagoEmpresa> _tiposMediosPagoEmpresa;
    
        /// <summary>
        /// CajaFondoFijo items exposed as FondosFijos and linked through their Moneda. The tracker
        /// key is the property name "FondosFijos", not the type name.
        /// </summary>
        [DataMember]
        public TrackableCollection<CajaFondoFijo> FondosFijos
        {
            get
            {
                if (_fondosFijos == null)
                {
                    _fondosFijos = new TrackableCollection<CajaFondoFijo>();
                    _fondosFijos.CollectionChanged += FixupFondosFijos;
                }
                return _fondosFijos;
            }
            set
            {
                if (!ReferenceEquals(_fondosFijos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_fondosFijos != null)
                    {
                        _fondosFijos.CollectionChanged -= FixupFondosFijos;
                    }
                    _fondosFijos = value;
                    if (_fondosFijos != null)
                    {
                        _fondosFijos.CollectionChanged += FixupFondosFijos;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("FondosFijos");
                }
            }
        }
        private TrackableCollection<CajaFondoFijo> _fondosFijos;
    
        /// <summary>
        /// ConfiguracionContableVale items linked through their Moneda. The property and tracker
        /// key keep the underscored spelling "Conf_Contable_Vale", which must match the strings
        /// inside FixupConf_Contable_Vale.
        /// </summary>
        [DataMember]
        public TrackableCollection<ConfiguracionContableVale> Conf_Contable_Vale
        {
            get
            {
                if (_conf_Contable_Vale == null)
                {
                    _conf_Contable_Vale = new TrackableCollection<ConfiguracionContableVale>();
                    _conf_Contable_Vale.CollectionChanged += FixupConf_Contable_Vale;
                }
                return _conf_Contable_Vale;
            }
            set
            {
                if (!ReferenceEquals(_conf_Contable_Vale, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_conf_Contable_Vale != null)
                    {
                        _conf_Contable_Vale.CollectionChanged -= FixupConf_Contable_Vale;
                    }
                    _conf_Contable_Vale = value;
                    if (_conf_Contable_Vale != null)
                    {
                        _conf_Contable_Vale.CollectionChanged += FixupConf_Contable_Vale;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Conf_Contable_Vale");
                }
            }
        }
        private TrackableCollection<ConfiguracionContableVale> _conf_Contable_Vale;
    
        /// <summary>
        /// FacturaTerminoPago items exposed as TerminosPago and linked through their Moneda. Like
        /// the others, this collection is emptied when the tracker reports a move to Deleted.
        /// </summary>
        [DataMember]
        public TrackableCollection<FacturaTerminoPago> TerminosPago
        {
            get
            {
                if (_terminosPago == null)
                {
                    _terminosPago = new TrackableCollection<FacturaTerminoPago>();
                    _terminosPago.CollectionChanged += FixupTerminosPago;
                }
                return _terminosPago;
            }
            set
            {
                if (!ReferenceEquals(_terminosPago, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_terminosPago != null)
                    {
                        _terminosPago.CollectionChanged -= FixupTerminosPago;
                    }
                    _terminosPago = value;
                    if (_terminosPago != null)
                    {
                        _terminosPago.CollectionChanged += FixupTerminosPago;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("TerminosPago");
                }
            }
        }
        private TrackableCollection<FacturaTerminoPago> _terminosPago;
    
        /// <summary>
        /// CuponesConciliacion items held in a property of the same name. In type positions, such
        /// as the generic argument here and the fixup's foreach, the name binds to the type, and
        /// elsewhere in this class to this property.
        /// </summary>
        [DataMember]
        public TrackableCollection<CuponesConciliacion> CuponesConciliacion
        {
            get
            {
                if (_cuponesConciliacion == null)
                {
                    _cuponesConciliacion = new TrackableCollection<CuponesConciliacion>();
                    _cuponesConciliacion.CollectionChanged += FixupCuponesConciliacion;
                }
                return _cuponesConciliacion;
            }
            set
            {
                if (!ReferenceEquals(_cuponesConciliacion, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_cuponesConciliacion != null)
                    {
                        _cuponesConciliacion.CollectionChanged -= FixupCuponesConciliacion;
                    }
                    _cuponesConciliacion = value;
                    if (_cuponesConciliacion != null)
                    {
                        _cuponesConciliacion.CollectionChanged += FixupCuponesConciliacion;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("CuponesConciliacion");
                }
            }
        }
        private TrackableCollection<CuponesConciliacion> _cuponesConciliacion;
    
        /// <summary>
        /// ConfContableEmpresaGen items exposed as Conf_Contable_Empresa_Gen and linked through
        /// their Moneda. The tracker key is the underscored property name.
        /// </summary>
        [DataMember]
        public TrackableCollection<ConfContableEmpresaGen> Conf_Contable_Empresa_Gen
        {
            get
            {
                if (_conf_Contable_Empresa_Gen == null)
                {
                    _conf_Contable_Empresa_Gen = new TrackableCollection<ConfContableEmpresaGen>();
                    _conf_Contable_Empresa_Gen.CollectionChanged += FixupConf_Contable_Empresa_Gen;
                }
                return _conf_Contable_Empresa_Gen;
            }
            set
            {
                if (!ReferenceEquals(_conf_Contable_Empresa_Gen, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_conf_Contable_Empresa_Gen != null)
                    {
                        _conf_Contable_Empresa_Gen.CollectionChanged -= FixupConf_Contable_Empresa_Gen;
                    }
                    _conf_Contable_Empresa_Gen = value;
                    if (_conf_Contable_Empresa_Gen != null)
                    {
                        _conf_Contable_Empresa_Gen.CollectionChanged += FixupConf_Contable_Empresa_Gen;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Conf_Contable_Empresa_Gen");
                }
            }
        }
        private TrackableCollection<ConfContableEmpresaGen> _conf_Contable_Empresa_Gen;
    
        /// <summary>
        /// ReciboMedioPago items exposed as Recibo_Medio_Pago and linked through their Moneda.
        /// Replacing the collection is refused while tracking is on unless ManualPropertySet is
        /// set.
        /// </summary>
        [DataMember]
        public TrackableCollection<ReciboMedioPago> Recibo_Medio_Pago
        {
            get
            {
                if (_recibo_Medio_Pago == null)
                {
                    _recibo_Medio_Pago = new TrackableCollection<ReciboMedioPago>();
                    _recibo_Medio_Pago.CollectionChanged += FixupRecibo_Medio_Pago;
                }
                return _recibo_Medio_Pago;
            }
            set
            {
                if (!ReferenceEquals(_recibo_Medio_Pago, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_recibo_Medio_Pago != null)
                    {
                        _recibo_Medio_Pago.CollectionChanged -= FixupRecibo_Medio_Pago;
                    }
                    _recibo_Medio_Pago = value;
                    if (_recibo_Medio_Pago != null)
                    {
                        _recibo_Medio_Pago.CollectionChanged += FixupRecibo_Medio_Pago;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Recibo_Medio_Pago");
                }
            }
        }
        private TrackableCollection<ReciboMedioPago> _recibo_Medio_Pago;
    
        /// <summary>
        /// SaldosCalculado items exposed as SALDOS_CALCULADOS and linked through their Moneda. The
        /// backing field _sALDOS_CALCULADOS lowercases only the first letter of the property name.
        /// </summary>
        [DataMember]
        public TrackableCollection<SaldosCalculado> SALDOS_CALCULADOS
        {
            get
            {
                if (_sALDOS_CALCULADOS == null)
                {
                    _sALDOS_CALCULADOS = new TrackableCollection<SaldosCalculado>();
                    _sALDOS_CALCULADOS.CollectionChanged += FixupSALDOS_CALCULADOS;
                }
                return _sALDOS_CALCULADOS;
            }
            set
            {
                if (!ReferenceEquals(_sALDOS_CALCULADOS, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_sALDOS_CALCULADOS != null)
                    {
                        _sALDOS_CALCULADOS.CollectionChanged -= FixupSALDOS_CALCULADOS;
                    }
                    _sALDOS_CALCULADOS = value;
                    if (_sALDOS_CALCULADOS != null)
                    {
                        _sALDOS_CALCULADOS.CollectionChanged += FixupSALDOS_CALCULADOS;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("SALDOS_CALCULADOS");
                }
            }
        }
        private TrackableCollection<SaldosCalculado> _sALDOS_CALCULADOS;
    
        /// <summary>
        /// MovimientoFidelizacion items exposed as MOVIMIENTO_FIDELIZACION, linked through their
        /// Moneda and recorded under that same upper-case name.
        /// </summary>
        [DataMember]
        public TrackableCollection<MovimientoFidelizacion> MOVIMIENTO_FIDELIZACION
        {
            get
            {
                if (_mOVIMIENTO_FIDELIZACION == null)
                {
                    _mOVIMIENTO_FIDELIZACION = new TrackableCollection<MovimientoFidelizacion>();
                    _mOVIMIENTO_FIDELIZACION.CollectionChanged += FixupMOVIMIENTO_FIDELIZACION;
                }
                return _mOVIMIENTO_FIDELIZACION;
            }
            set
            {
                if (!ReferenceEquals(_mOVIMIENTO_FIDELIZACION, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_mOVIMIENTO_FIDELIZACION != null)
                    {
                        _mOVIMIENTO_FIDELIZACION.CollectionChanged -= FixupMOVIMIENTO_FIDELIZACION;
                    }
                    _mOVIMIENTO_FIDELIZACION = value;
                    if (_mOVIMIENTO_FIDELIZACION != null)
                    {
                        _mOVIMIENTO_FIDELIZACION.CollectionChanged += FixupMOVIMIENTO_FIDELIZACION;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("MOVIMIENTO_FIDELIZACION");
                }
            }
        }
        private TrackableCollection<MovimientoFidelizacion> _mOVIMIENTO_FIDELIZACION;
    
        /// <summary>
        /// Second collection of Costo, tied to Costo.UltimaCompraMoneda rather than Costo.Moneda.
        /// FixupCosto_SKU never touches Costo.Moneda, and FixupCostosSKUs never touches
        /// UltimaCompraMoneda.
        /// </summary>
        [DataMember]
        public TrackableCollection<Costo> Costo_SKU
        {
            get
            {
                if (_costo_SKU == null)
                {
                    _costo_SKU = new TrackableCollection<Costo>();
                    _costo_SKU.CollectionChanged += FixupCosto_SKU;
                }
                return _costo_SKU;
            }
            set
            {
                if (!ReferenceEquals(_costo_SKU, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_costo_SKU != null)
                    {
                        _costo_SKU.CollectionChanged -= FixupCosto_SKU;
                    }
                    _costo_SKU = value;
                    if (_costo_SKU != null)
                    {
                        _costo_SKU.CollectionChanged += FixupCosto_SKU;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Costo_SKU");
                }
            }
        }
        private TrackableCollection<Costo> _costo_SKU;
    
        /// <summary>
        /// PrestamoMercaderia items exposed as Prestamo_Mercaderia and linked through their Moneda.
        /// It is the last collection emptied by ClearNavigationProperties.
        /// </summary>
        [DataMember]
        public TrackableCollection<PrestamoMercaderia> Prestamo_Mercaderia
        {
            get
            {
                if (_prestamo_Mercaderia == null)
                {
                    _prestamo_Mercaderia = new TrackableCollection<PrestamoMercaderia>();
                    _prestamo_Mercaderia.CollectionChanged += FixupPrestamo_Mercaderia;
                }
                return _prestamo_Mercaderia;
            }
            set
            {
                if (!ReferenceEquals(_prestamo_Mercaderia, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_prestamo_Mercaderia != null)
                    {
                        _prestamo_Mercaderia.CollectionChanged -= FixupPrestamo_Mercaderia;
                    }
                    _prestamo_Mercaderia = value;
                    if (_prestamo_Mercaderia != null)
                    {
                        _prestamo_Mercaderia.CollectionChanged += FixupPrestamo_Mercaderia;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Prestamo_Mercaderia");
                }
            }
        }
        private TrackableCollection<PrestamoMercaderia> _prestamo_Mercaderia;

        #endregion

        #region ChangeTracking
    
        /// <summary>
        /// Every scalar change passes through here. An Unchanged or Modified entity becomes
        /// Modified even when ChangeTrackingEnabled is false, while Added and Deleted are left as
        /// they are. Example: editing Nombre on an Added Moneda keeps it Added, but on an Unchanged
        /// one it becomes Modified.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            // The only listeners are those added through the explicit INotifyPropertyChanged event
            // below.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Navigation changes only notify and never touch the entity's state. Additions and
        /// removals are recorded separately by the fixup handlers under the collection's name.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Explicit implementation, so callers must go through INotifyPropertyChanged to subscribe.
        /// The private event it forwards to is not a data member, so subscribers are not serialized
        /// with the entity.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        private event PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Built lazily by the ChangeTracker getter. Every setter and fixup reads the tracker
        /// through the property, so it exists after the first change.
        /// </summary>
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// Serialized with the entity, so the tracker's state travels along with the scalar values.
        /// The getter creates a tracker on first use and subscribes HandleObjectStateChanging to
        /// it.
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
            // Assigning a tracker moves HandleObjectStateChanging from the old tracker to the new
            // one. Null is accepted, and the next read then creates a fresh tracker with the
            // handler attached.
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
        /// Reacts only to a move to Deleted, where it empties every collection through
        /// ClearNavigationProperties. Every other new state is ignored.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// Hooked by a parent entity that holds this Moneda in a cascading collection. When that
        /// parent's tracker reports a move to Deleted, this Moneda is marked deleted through
        /// MarkAsDeleted. Other states are ignored.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// True only between the OnDeserializing and OnDeserialized callbacks. While it is set,
        /// every fixup returns at once, so collections filled by the serializer are neither
        /// relinked nor recorded.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    
        /// <summary>
        /// Called before the serializer fills any member. Setting the flag here keeps the fixups
        /// from running while the object is only half built.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        /// <summary>
        /// Called once the members are filled. The flag is cleared first, then tracking is turned
        /// on, so later collection edits are recorded and key changes throw unless the state is
        /// Added.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
    
            // Reading ChangeTracker here creates a tracker, with its delete handler, if none was
            // stored in the stream.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Empties all 27 collections. Reading each property first builds any collection not
        /// created yet. Each Clear goes through that collection's CollectionChanged subscription,
        /// so removed items reported in OldItems get the removal branch of the matching fixup.
        /// Virtual, so an override replaces this whole list.
        /// </summary>
        protected virtual void ClearNavigationProperties() {
            ArqueosValoresCaja.Clear();
            CostosSKUs.Clear();
            Documentos.Clear();
            Empresas.Clear();
            FacturasMediosPago.Clear();
            ListasPrecios.Clear();
            // MonedasCotizaciones is emptied like the rest. Its items' cascade handlers are
            // detached only if the clear reports them as old items to FixupMonedasCotizaciones.
            MonedasCotizaciones.Clear();
            MovimientosCaja.Clear();
            POSs.Clear();
            PreciosCompetenciaSKUs.Clear();
            PreciosProveedoresSKU.Clear();
            TiposDocumentosUsuarios.Clear();
            ConfiguracionesContablesTarjetaCredito.Clear();
            ConfiguracionesContablesUnidadGestion.Clear();
            ImpuestosEmpresa.Clear();
            TiposMovimientosCajaEmpresa.Clear();
            TiposMediosPagoEmpresa.Clear();
            FondosFijos.Clear();
            Conf_Contable_Vale.Clear();
            TerminosPago.Clear();
            CuponesConciliacion.Clear();
            Conf_Contable_Empresa_Gen.Clear();
            Recibo_Medio_Pago.Clear();
            SALDOS_CALCULADOS.Clear();
            MOVIMIENTO_FIDELIZACION.Clear();
            Costo_SKU.Clear();
            Prestamo_Mercaderia.Clear();
        }

        #endregion

        #region Association Fixup
    
        /// <summary>
        /// Keeps ArqueoValorCaja.Moneda in step with ArqueosValoresCaja. Additions point the item
        /// here and, while this Moneda is tracking, start the item's tracking and record the
        /// addition. Removals reset the back-reference and record the removal.
        /// </summary>
        private void FixupArqueosValoresCaja(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Skipped during deserialization, when items arrive with their references already in
            // place.
            if (IsDeserializing)
            {
                return;
            }
    
            // NewItems is null for events that add nothing, such as a Remove, and both lists are
            // null for a Reset, which then passes through with no effect.
            if (e.NewItems != null)
            {
                foreach (ArqueoValorCaja item in e.NewItems)
                {
                    // Assigned unconditionally, so an item taken from another Moneda's collection
                    // is repointed here.
                    item.Moneda = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        // An untracked child is started before the addition is recorded, so a
                        // tracked Moneda never records an addition of an item that is not itself
                        // tracking.
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ArqueosValoresCaja", item);
                    }
                }
            }
    
            // Covers removals and the old side of a Replace. A Replace event carries both lists,
            // so the incoming item is linked above and the outgoing one is unlinked here.
            if (e.OldItems != null)
            {
                foreach (ArqueoValorCaja item in e.OldItems)
                {
                    // Reset only if the item still points here. An item already moved to another
                    // Moneda keeps that new link.
                    if (ReferenceEquals(item.Moneda, this))
                    {
                        item.Moneda = null;
                    }
                    // The removal is recorded whether or not the back-reference was reset, as long
                    // as this Moneda is tracking.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ArqueosValoresCaja", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Links Costo.Moneda for CostosSKUs. Example: a Costo c with Moneda null is added while
        /// this Moneda is tracking and c is not. c.Moneda becomes this, c starts tracking, and the
        /// addition is recorded under "CostosSKUs". Without tracking, only the back-reference is
        /// set.
        /// </summary>
        private void FixupCostosSKUs(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Costo item in e.NewItems)
                {
                    item.Moneda = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("CostosSKUs", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Costo item in e.OldItems)
                {
                    // Only Moneda is reset here. A Costo removed from CostosSKUs keeps
                    // UltimaCompraMoneda even when that also points at this Moneda.
                    if (ReferenceEquals(item.Moneda, this))
                    {
                        item.Moneda = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("CostosSKUs", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Links Documento.Moneda. Example of a move: B.Documentos.Add(d) sets d.Moneda to B.
        /// A.Documentos.Remove(d) afterwards finds d.Moneda is B, not A, and leaves it alone, only
        /// recording the removal from A if A is tracking.
        /// </summary>
        private void FixupDocumentos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Documento item in e.NewItems)
                {
                    item.Moneda = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Documentos", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Documento item in e.OldItems)
                {
                    if (ReferenceEquals(item.Moneda, this))
                    {
                        item.Moneda = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Documentos", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Links Empresa.Moneda under "Empresas". The removal is recorded whether or not the
        /// back-reference was reset, so A still records dropping an Empresa that was already moved
        /// to B.
        /// </summary>
        private void FixupEmpresas(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Empresa item in e.NewItems)
                {
                    item.Moneda = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Empresas", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Empresa item in e.OldItems)
                {
                    if (ReferenceEquals(item.Moneda, this))
                    {
                        item.Moneda = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Empresas", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Links FacturaMedioPago.Moneda on add and unlinks it on remove. With tracking on, the
        /// addition is recorded under "FacturasMediosPago" only after the item itself is tracking.
        /// </summary>
        private void FixupFacturasMediosPago(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (FacturaMedioPago item in e.NewItems)
                {
                    item.Moneda = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("FacturasMediosPago", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (FacturaMedioPago item in e.OldItems)
                {
                    if (ReferenceEquals(item.Moneda, this))
                    {
                        item.Moneda = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("FacturasMediosPago", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Links ListaPrecio.Moneda under "ListasPrecios". Additions are handled before removals,
        /// so in a Replace the incoming list is linked before the outgoing one is unlinked.
        /// </summary>
        private void FixupListasPrecios(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ListaPrecio item in e.NewItems)
                {
                    item.Moneda = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ListasPrecios", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ListaPrecio item in e.OldItems)
                {
                    if (ReferenceEquals(item.Moneda, this))
                    {
                        item.Moneda = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ListasPrecios", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same linking for MonedaCotizacion.Moneda, plus it keeps each item's HandleCascadeDelete
        /// subscribed to this Moneda's tracker for exactly as long as the item is in the
        /// collection.
        /// </summary>
        private void FixupMonedasCotizaciones(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (MonedaCotizacion item in e.NewItems)
                {
                    item.Moneda = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("MonedasCotizaciones", item);
                    }
                    // Hooked outside the tracking check, so the cascade applies whether or not
                    // this Moneda is tracking. Adding the same item twice subscribes its handler
                    // twice, and each removal takes one subscription away.
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (MonedaCotizacion item in e.OldItems)
                {
                    if (ReferenceEquals(item.Moneda, this))
                    {
                        item.Moneda = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("MonedasCotizaciones", item);
                    }
                    // Unhooked whether or not the back-reference was reset, so a removed item no
                    // longer follows this Moneda into deletion.
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        /// <summary>
        /// Links MovimientoCaja.Moneda under "MovimientosCaja". The foreach casts every entry of
        /// NewItems and OldItems to MovimientoCaja, so each entry must be one.
        /// </summary>
        private void FixupMovimientosCaja(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (MovimientoCaja item in e.NewItems)
                {
                    item.Moneda = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("MovimientosCaja", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (MovimientoCaja item in e.OldItems)
                {
                    if (ReferenceEquals(item.Moneda, this))
                    {
                        item.Moneda = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("MovimientosCaja", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Links POS items through MonedaFacturacionDefault instead of a Moneda property. The
        /// tracker key is "POSs".
        /// </summary>
        private void FixupPOSs(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (POS item in e.NewItems)
                {
                    // Adding a POS here makes this Moneda that POS's MonedaFacturacionDefault,
                    // replacing any earlier one.
                    item.MonedaFacturacionDefault = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("POSs", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (POS item in e.OldItems)
                {
                    // Reset only while the POS still points here through MonedaFacturacionDefault.
                    if (ReferenceEquals(item.MonedaFacturacionDefault, this))
                    {
                        item.MonedaFacturacionDefault = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("POSs", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Links PrecioCompetencia.Moneda and records under "PreciosCompetenciaSKUs". While
        /// IsDeserializing is true it does nothing, so items read from the stream are neither
        /// relinked nor recorded.
        /// </summary>
        private void FixupPreciosCompetenciaSKUs(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (PrecioCompetencia item in e.NewItems)
                {
                    item.Moneda = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PreciosCompetenciaSKUs", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (PrecioCompetencia item in e.OldItems)
                {
                    if (ReferenceEquals(item.Moneda, this))
                    {
                        item.Moneda = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PreciosCompetenciaSKUs", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Links PrecioProveedor.Moneda. Additions and removals are recorded only while this Moneda
        /// is tracking, so edits made before tracking starts leave no record in the tracker.
        /// </summary>
        private void FixupPreciosProveedoresSKU(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (PrecioProveedor item in e.NewItems)
                {
                    item.Moneda = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PreciosProveedoresSKU", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (PrecioProveedor item in e.OldItems)
                {
                    if (ReferenceEquals(item.Moneda, this))
                    {
                        item.Moneda = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PreciosProveedoresSKU", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Links ConfiguracionMenuPOS.Moneda for TiposDocumentosUsuarios and records under that
        /// property name rather than the item type.
        /// </summary>
        private void FixupTiposDocumentosUsuarios(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ConfiguracionMenuPOS item in e.NewItems)
                {
                    item.Moneda = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("TiposDocumentosUsuarios", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ConfiguracionMenuPOS item in e.OldItems)
                {
                    if (ReferenceEquals(item.Moneda, this))
                    {
                        item.Moneda = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("TiposDocumentosUsuarios", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Links ConfiguracionContableTarjetaCredito.Moneda under
        /// "ConfiguracionesContablesTarjetaCredito". No cascade subscription is added, unlike the
        /// MonedaCotizacion fixup.
        /// </summary>
        private void FixupConfiguracionesContablesTarjetaCredito(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ConfiguracionContableTarjetaCredito item in e.NewItems)
                {
                    item.Moneda = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ConfiguracionesContablesTarjetaCredito", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ConfiguracionContableTarjetaCredito item in e.OldItems)
                {
                    if (ReferenceEquals(item.Moneda, this))
                    {
                        item.Moneda = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ConfiguracionesContablesTarjetaCredito", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Links ConfiguracionContableUnidadGestion.Moneda. A removed item whose Moneda was already
        /// repointed elsewhere keeps that link, and the removal is still recorded here.
        /// </summary>
        private void FixupConfiguracionesContablesUnidadGestion(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ConfiguracionContableUnidadGestion item in e.NewItems)
                {
                    item.Moneda = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ConfiguracionesContablesUnidadGestion", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ConfiguracionContableUnidadGestion item in e.OldItems)
                {
                    if (ReferenceEquals(item.Moneda, this))
                    {
                        item.Moneda = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ConfiguracionesContablesUnidadGestion", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Links ImpuestoEmpresa.Moneda under "ImpuestosEmpresa". An item already tracking is not
        /// restarted, and only untracked items get StartTracking.
        /// </summary>
        private void FixupImpuestosEmpresa(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ImpuestoEmpresa item in e.NewItems)
                {
                    item.Moneda = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ImpuestosEmpresa", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ImpuestoEmpresa item in e.OldItems)
                {
                    if (ReferenceEquals(item.Moneda, this))
                    {
                        item.Moneda = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ImpuestosEmpresa", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Links TipoMovimientoCajaEmpresa.Moneda under "TiposMovimientosCajaEmpresa". Each item in
        /// NewItems is handled in list order, and then each item in OldItems.
        /// </summary>
        private void FixupTiposMovimientosCajaEmpresa(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (TipoMovimientoCajaEmpresa item in e.NewItems)
                {
                    item.Moneda = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("TiposMovimientosCajaEmpresa", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (TipoMovimientoCajaEmpresa item in e.OldItems)
                {
                    if (ReferenceEquals(item.Moneda, this))
                    {
                        item.Moneda = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("TiposMovimientosCajaEmpresa", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Links TipoMedioPagoEmpresa.Moneda under "TiposMediosPagoEmpresa". With tracking off, an
        /// added item's own tracking is not started.
        /// </summary>
        private void FixupTiposMediosPagoEmpresa(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (TipoMedioPagoEmpresa item in e.NewItems)
                {
                    item.Moneda = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("TiposMediosPagoEmpresa", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (TipoMedioPagoEmpresa item in e.OldItems)
                {
                    if (ReferenceEquals(item.Moneda, this))
                    {
                        item.Moneda = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("TiposMediosPagoEmpresa", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Links CajaFondoFijo.Moneda for FondosFijos. The record key "FondosFijos" must match the
        /// property name used by OnNavigationPropertyChanged.
        /// </summary>
        private void FixupFondosFijos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (CajaFondoFijo item in e.NewItems)
                {
                    item.Moneda = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("FondosFijos", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (CajaFondoFijo item in e.OldItems)
                {
                    if (ReferenceEquals(item.Moneda, this))
                    {
                        item.Moneda = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("FondosFijos", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Links ConfiguracionContableVale.Moneda, recording under the underscored key
        /// "Conf_Contable_Vale".
        /// </summary>
        private void FixupConf_Contable_Vale(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ConfiguracionContableVale item in e.NewItems)
                {
                    item.Moneda = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Conf_Contable_Vale", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ConfiguracionContableVale item in e.OldItems)
                {
                    if (ReferenceEquals(item.Moneda, this))
                    {
                        item.Moneda = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Conf_Contable_Vale", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Links FacturaTerminoPago.Moneda for TerminosPago. Removing an item that never pointed
        /// here leaves its Moneda untouched but still records the removal while tracking.
        /// </summary>
        private void FixupTerminosPago(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (FacturaTerminoPago item in e.NewItems)
                {
                    item.Moneda = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("TerminosPago", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (FacturaTerminoPago item in e.OldItems)
                {
                    if (ReferenceEquals(item.Moneda, this))
                    {
                        item.Moneda = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("TerminosPago", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Links CuponesConciliacion.Moneda. Here CuponesConciliacion in the foreach names the item
        /// type, not this entity's property of the same name.
        /// </summary>
        private void FixupCuponesConciliacion(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (CuponesConciliacion item in e.NewItems)
                {
                    item.Moneda = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("CuponesConciliacion", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (CuponesConciliacion item in e.OldItems)
                {
                    if (ReferenceEquals(item.Moneda, this))
                    {
                        item.Moneda = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("CuponesConciliacion", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Links ConfContableEmpresaGen.Moneda under "Conf_Contable_Empresa_Gen". Adding an item
        /// already in this collection sets the same back-reference again and records a second
        /// addition while tracking.
        /// </summary>
        private void FixupConf_Contable_Empresa_Gen(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ConfContableEmpresaGen item in e.NewItems)
                {
                    item.Moneda = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Conf_Contable_Empresa_Gen", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ConfContableEmpresaGen item in e.OldItems)
                {
                    if (ReferenceEquals(item.Moneda, this))
                    {
                        item.Moneda = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Conf_Contable_Empresa_Gen", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Links ReciboMedioPago.Moneda under "Recibo_Medio_Pago". Removals reset the link only
        /// where it still points here.
        /// </summary>
        private void FixupRecibo_Medio_Pago(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ReciboMedioPago item in e.NewItems)
                {
                    item.Moneda = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Recibo_Medio_Pago", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ReciboMedioPago item in e.OldItems)
                {
                    if (ReferenceEquals(item.Moneda, this))
                    {
                        item.Moneda = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Recibo_Medio_Pago", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Links SaldosCalculado.Moneda under "SALDOS_CALCULADOS". Like every fixup it returns
        /// early while IsDeserializing is set.
        /// </summary>
        private void FixupSALDOS_CALCULADOS(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (SaldosCalculado item in e.NewItems)
                {
                    item.Moneda = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("SALDOS_CALCULADOS", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (SaldosCalculado item in e.OldItems)
                {
                    if (ReferenceEquals(item.Moneda, this))
                    {
                        item.Moneda = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SALDOS_CALCULADOS", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Links MovimientoFidelizacion.Moneda under "MOVIMIENTO_FIDELIZACION", starting tracking
        /// on untracked items when this Moneda is tracking.
        /// </summary>
        private void FixupMOVIMIENTO_FIDELIZACION(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (MovimientoFidelizacion item in e.NewItems)
                {
                    item.Moneda = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("MOVIMIENTO_FIDELIZACION", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (MovimientoFidelizacion item in e.OldItems)
                {
                    if (ReferenceEquals(item.Moneda, this))
                    {
                        item.Moneda = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("MOVIMIENTO_FIDELIZACION", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Links the Costo_SKU collection through Costo.UltimaCompraMoneda and records under
        /// "Costo_SKU".
        /// </summary>
        private void FixupCosto_SKU(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Costo item in e.NewItems)
                {
                    // Only UltimaCompraMoneda is set. The same Costo may keep Costo.Moneda
                    // pointing at a different Moneda, whose CostosSKUs then lists it.
                    item.UltimaCompraMoneda = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Costo_SKU", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Costo item in e.OldItems)
                {
                    // Resets UltimaCompraMoneda only if it still points here, and leaves
                    // Costo.Moneda as it was.
                    if (ReferenceEquals(item.UltimaCompraMoneda, this))
                    {
                        item.UltimaCompraMoneda = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Costo_SKU", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Links PrestamoMercaderia.Moneda under "Prestamo_Mercaderia". It is the last fixup
        /// reached when ClearNavigationProperties empties the collections.
        /// </summary>
        private void FixupPrestamo_Mercaderia(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (PrestamoMercaderia item in e.NewItems)
                {
                    item.Moneda = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Prestamo_Mercaderia", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (PrestamoMercaderia item in e.OldItems)
                {
                    if (ReferenceEquals(item.Moneda, this))
                    {
                        item.Moneda = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Prestamo_Mercaderia", item);
                    }
                }
            }
        }

        #endregion

        #region "Constantes"
        /// <summary>
        /// ISO 4217 alphabetic codes for the Uruguayan peso, the Argentine peso and the US dollar,
        /// in the three-letter form.
        /// </summary>
        public const string CODIGO_MONEDA_PESOS_UY = "UYU";
        public const string CODIGO_MONEDA_PESOS_ARG = "ARS";
        public const string CODIGO_MONEDA_USD = "USD";
        #endregion

        #region "Functions"
        /// <summary>
        /// A Moneda with a positive ID hashes to that ID cast to Int32, e.g. ID 7 gives 7. With an
        /// ID of 0 or below it falls back to the default object hash, so the hash changes once an
        /// ID is assigned.
        /// </summary>
        public override Int32 GetHashCode()
        {
            if (ID > 0) return (Int32)ID;
            else return base.GetHashCode();
        }
        /// <summary>
        /// Typed view over tTipoRedondeo. The enum cast performs no range check, so a stored number
        /// with no matching TipoRedondeo member comes back as that raw number.
        /// </summary>
        public TipoRedondeo TipoRedondeo
        {
            get { return (TipoRedondeo)this.tTipoRedondeo; }
            // Writes go through the internal tTipoRedondeo setter and so get original-value
            // recording, a notification and the Modified state.
            set { this.tTipoRedondeo = (long)value; }
        }
        /// <summary>
        /// Returns Simbolo with each "$" preceded by a backslash, e.g. "$" becomes "\$" and "U$S"
        /// becomes "U\$S". Simbolo must not be null here. Once Validate has passed, and while
        /// Simbolo is unchanged since, it is non-empty.
        /// </summary>
        public string SimboloForMask
        {
            get
            {
                return Simbolo.Replace("$", @"\$");
            }
        }

        /// <summary>
        /// Normalises, then checks. All three strings are first replaced by the result of
        /// TrimOrEmpty, then checked in the order Nombre, Simbolo, Codigo, so only the first empty
        /// one is reported. The assignments go through the setters, so trimming a value that had
        /// spaces records its original and marks the entity Modified even when Validate then
        /// throws.
        /// </summary>
        public void Validate()
        {
            this.Nombre = this.Nombre.TrimOrEmpty();
            this.Simbolo = this.Simbolo.TrimOrEmpty();
            this.Codigo = this.Codigo.TrimOrEmpty();
            // Example: Nombre "  " trims to empty and throws InvalidPropertyValueException naming
            // "Nombre", before Simbolo or Codigo are checked, although both have already been
            // trimmed.
            if (string.IsNullOrEmpty(Nombre))
                throw new Commons.Exceptions.Validation.InvalidPropertyValueException(this, "Nombre");
            if (string.IsNullOrEmpty(Simbolo))
                throw new Commons.Exceptions.Validation.InvalidPropertyValueException(this, "Simbolo");
            if(string.IsNullOrEmpty(Codigo))
                throw new Commons.Exceptions.Validation.InvalidPropertyValueException(this, "Codigo");
        }
        /// <summary>
        /// Builds a new list on each call with three UniqueConstraint&lt;Moneda&gt; entries, one
        /// per selector (Codigo, Nombre, Simbolo). Each entry is separate and built with null as
        /// its first argument.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            var _res = new List<UniqueConstraint>();
            _res.Add(new UniqueConstraint<Moneda>(null, m => m.Codigo));
            _res.Add(new UniqueConstraint<Moneda>(null, m => m.Nombre));
            _res.Add(new UniqueConstraint<Moneda>(null, m => m.Simbolo));
            return _res;
        }
        /// <summary>
        /// Returns Nombre as it stands, without trimming, so it is null for a Moneda whose Nombre
        /// was never set.
        /// </summary>
        public override string ToString()
        {
            return this.Nombre;
        }
        /// <summary>
        /// Delegates to IsEntityEqual. GetHashCode above must stay consistent with whatever that
        /// comparison treats as equal.
        /// </summary>
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }

        #endregion
    }
}
