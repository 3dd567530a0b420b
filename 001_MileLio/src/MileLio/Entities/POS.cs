/*
 * Defines a point-of-sale entity that tracks its own changes and carries scalar settings, foreign
 * keys, references to a branch, a cash box, two FormularioNumerador records, a default currency, a
 * default document type and a background image, plus five child collections. Scalar setters hand
 * the old value to the ObjectChangeTracker and raise PropertyChanged, which also moves the tracker
 * state to Modified. Key setters and reference setters keep each other in step through the Fixup
 * methods, which also maintain the related objects' inverse collections. During DataContract
 * deserialization IsDeserializing suppresses this wiring, and the OnDeserialized callback then
 * switches tracking on.
 */
using System; 
using System.Linq;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
   
namespace MileLio.Entities
{ 
    /// <summary>
    /// IsReference = true makes the serializer write each object once and refer back to it by id,
    /// which this graph needs because a POS points at its Sucursal while that Sucursal's POSs
    /// collection points back at the POS. The KnownType list names the related entity types that
    /// may appear in a serialized graph rooted here.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Caja))]
    [KnownType(typeof(Documento))]
    [KnownType(typeof(FormularioNumerador))]
    [KnownType(typeof(Moneda))]
    [KnownType(typeof(Sucursal))]
    [KnownType(typeof(TipoDocumento))]
    [KnownType(typeof(ConfiguracionMenuPOS))]
    [KnownType(typeof(Imagen))]
    [KnownType(typeof(AnulacionFormulario))]
    [KnownType(typeof(ReimpresionDocumento))]
    [KnownType(typeof(Autorizacion))]
    [KnownType(typeof(DocumentoFormularioOtros))]
    public class POS: IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity, IPOS
    {
        #region Primitive Properties
    
        /// <summary>
        /// Read-only alias over the same field as IDPOS. It is excluded from serialization so the
        /// key travels once, through IDPOS, and GetHashCode reads it to decide between a key-based
        /// and an identity-based hash.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDPOS; }
        }

        /// <summary>
        /// Both the static and the instance form return "IDPOS", the name of the key property
        /// below, so callers can look up the key by name with or without an instance.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDPOS"; } }
        
        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDPOS"; } }
    
        /// <summary>
        /// Reports that the key is the single property IDPOS rather than a composite of several
        /// properties.
        /// </summary>
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }
    
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }
    
        /// <summary>
        /// Primary key. Unlike the other scalar setters it passes nothing to RecordOriginalValue,
        /// so no original key value is kept.
        /// </summary>
        [DataMember]
        public long IDPOS
        {
            get { return _iDPOS; }
            set
            {
                if (_iDPOS != value)
                {
                    // The key may change only while tracking is off or the entity is still Added.
                    // For example, a tracked Unchanged POS with IDPOS 5 throws on IDPOS = 6, while
                    // a tracked Added POS accepts the new value and becomes no more than notified.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDPOS' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDPOS = value;
                    OnPropertyChanged("IDPOS");
                }
            }
        }
        private long _iDPOS;
    
        /// <summary>
        /// Numero is half of the unique pair (Sucursal, Numero) declared in GetUniqueKeyProperties.
        /// Its setter shows the pattern every plain scalar here follows: compare, record the old
        /// value, assign, notify.
        /// </summary>
        [DataMember]
        public int Numero
        {
            get { return _numero; }
            set
            {
                if (_numero != value)
                {
                    // The old value is handed over before the field is overwritten. Reversing
                    // these two lines would pass the new value as the original.
                    ChangeTracker.RecordOriginalValue("Numero", _numero);
                    _numero = value;
                    OnPropertyChanged("Numero");
                }
            }
        }
        private int _numero;
    
        [DataMember]
        public string Descripcion
        {
            get { return _descripcion; }
            set
            {
                // For strings != compares contents, so assigning an equal but separate string
                // instance does nothing: no original is recorded and no event is raised.
                if (_descripcion != value)
                {
                    ChangeTracker.RecordOriginalValue("Descripcion", _descripcion);
                    _descripcion = value;
                    OnPropertyChanged("Descripcion");
                }
            }
        }
        private string _descripcion;
    
        [DataMember]
        public bool EsFijo
        {
            get { return _esFijo; }
            set
            {
                if (_esFijo != value)
                {
                    ChangeTracker.RecordOriginalValue("EsFijo", _esFijo);
                    _esFijo = value;
                    OnPropertyChanged("EsFijo");
                }
            }
        }
        private bool _esFijo;
    
        /// <summary>
        /// Foreign key to Sucursal.IDSucursal. It is non-nullable, and FixupSucursal never resets
        /// it, so clearing the Sucursal reference leaves the last key in place.
        /// </summary>
        [DataMember]
        public long IDSucursal
        {
            get { return _iDSucursal; }
            set
            {
                if (_iDSucursal != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursal", _iDSucursal);
                    // While deserializing, both the key and the reference are read from the
                    // stream, so the key setter leaves the reference alone instead of comparing it
                    // against a half-built graph.
                    if (!IsDeserializing)
                    {
                        // A loaded reference whose ID disagrees with the new key is dropped. For
                        // example, with Sucursal.IDSucursal 3, setting IDSucursal = 7 sets
                        // Sucursal to null, which runs FixupSucursal, removes this POS from the
                        // old branch's POSs and records the old reference; then the field becomes
                        // 7. Setting IDSucursal = 3 keeps the reference.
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
        private long _iDSucursal;
    
        /// <summary>
        /// Nullable foreign key to Caja.IDCaja. Because the key is nullable, FixupCajaAcumula
        /// writes null back into it when the reference is dropped, so this setter can re-enter
        /// itself (traced below).
        /// </summary>
        [DataMember]
        public Nullable<long> IDCajaAcumula
        {
            get { return _iDCajaAcumula; }
            set
            {
                if (_iDCajaAcumula != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCajaAcumula", _iDCajaAcumula);
                    if (!IsDeserializing)
                    {
                        // The comparison is lifted over Nullable<long>, so a null value never
                        // equals a loaded IDCaja. Setting IDCajaAcumula = null therefore always
                        // drops a loaded CajaAcumula.
                        if (CajaAcumula != null && CajaAcumula.IDCaja != value)
                        {
                            // Re-entry trace with field 4, CajaAcumula.IDCaja 4 and value 9:
                            // CajaAcumula = null runs FixupCajaAcumula, which sets IDCajaAcumula =
                            // null; that inner call still sees 4 in the field, records it, stores
                            // null and raises PropertyChanged. Control returns here, 9 is stored
                            // and the event is raised a second time.
                            CajaAcumula = null;
                        }
                    }
                    _iDCajaAcumula = value;
                    OnPropertyChanged("IDCajaAcumula");
                }
            }
        }
        private Nullable<long> _iDCajaAcumula;
    
        /// <summary>
        /// Nullable key matched against ImpresoraFacturas.IDImpresora. It follows the same
        /// drop-and-re-enter sequence as IDCajaAcumula, through FixupImpresoraFacturas.
        /// </summary>
        [DataMember]
        public Nullable<long> IDImpresoraFacturas
        {
            get { return _iDImpresoraFacturas; }
            set
            {
                if (_iDImpresoraFacturas != value)
                {
                    ChangeTracker.RecordOriginalValue("IDImpresoraFacturas", _iDImpresoraFacturas);
                    if (!IsDeserializing)
                    {
                        if (ImpresoraFacturas != null && ImpresoraFacturas.IDImpresora != value)
                        {
                            ImpresoraFacturas = null;
                        }
                    }
                    _iDImpresoraFacturas = value;
                    OnPropertyChanged("IDImpresoraFacturas");
                }
            }
        }
        private Nullable<long> _iDImpresoraFacturas;
    
        /// <summary>
        /// Same as IDImpresoraFacturas, but tied to the ImpresoraRemitos reference, and through
        /// FixupImpresoraRemitos to the related object's POSsRemitos collection.
        /// </summary>
        [DataMember]
        public Nullable<long> IDImpresoraRemitos
        {
            get { return _iDImpresoraRemitos; }
            set
            {
                if (_iDImpresoraRemitos != value)
                {
                    ChangeTracker.RecordOriginalValue("IDImpresoraRemitos", _iDImpresoraRemitos);
                    if (!IsDeserializing)
                    {
                        if (ImpresoraRemitos != null && ImpresoraRemitos.IDImpresora != value)
                        {
                            ImpresoraRemitos = null;
                        }
                    }
                    _iDImpresoraRemitos = value;
                    OnPropertyChanged("IDImpresoraRemitos");
                }
            }
        }
        private Nullable<long> _iDImpresoraRemitos;
    
        /// <summary>
        /// A plain bool setter: it records and notifies only when the value actually flips, so
        /// repeated assignments of the same value are silent.
        /// </summary>
        [DataMember]
        public bool PuedeCerrarVta
        {
            get { return _puedeCerrarVta; }
            set
            {
                if (_puedeCerrarVta != value)
                {
                    ChangeTracker.RecordOriginalValue("PuedeCerrarVta", _puedeCerrarVta);
                    _puedeCerrarVta = value;
                    OnPropertyChanged("PuedeCerrarVta");
                }
            }
        }
        private bool _puedeCerrarVta;
    
        /// <summary>
        /// Non-nullable key to Moneda.IDMoneda. FixupMonedaFacturacionDefault has no branch for a
        /// null reference, so setting MonedaFacturacionDefault to null keeps this value; only a new
        /// key or a new non-null reference changes it.
        /// </summary>
        [DataMember]
        public long IDMonedaFacturacionDefault
        {
            get { return _iDMonedaFacturacionDefault; }
            set
            {
                if (_iDMonedaFacturacionDefault != value)
                {
                    ChangeTracker.RecordOriginalValue("IDMonedaFacturacionDefault", _iDMonedaFacturacionDefault);
                    if (!IsDeserializing)
                    {
                        // A loaded currency whose IDMoneda differs from the new key is cleared,
                        // and the cleared reference is recorded as original by
                        // FixupMonedaFacturacionDefault before the new key is stored.
                        if (MonedaFacturacionDefault != null && MonedaFacturacionDefault.IDMoneda != value)
                        {
                            MonedaFacturacionDefault = null;
                        }
                    }
                    _iDMonedaFacturacionDefault = value;
                    OnPropertyChanged("IDMonedaFacturacionDefault");
                }
            }
        }
        private long _iDMonedaFacturacionDefault;
    
        /// <summary>
        /// Non-nullable key to TipoDocumento.IDTipoDocumento, with the same rules as
        /// IDMonedaFacturacionDefault: clearing the reference never zeroes the key.
        /// </summary>
        [DataMember]
        public long IDTipoDocumentoFacturacionDefault
        {
            get { return _iDTipoDocumentoFacturacionDefault; }
            set
            {
                if (_iDTipoDocumentoFacturacionDefault != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoDocumentoFacturacionDefault", _iDTipoDocumentoFacturacionDefault);
                    if (!IsDeserializing)
                    {
                        if (TipoDocumentoFacturacionDefault != null && TipoDocumentoFacturacionDefault.IDTipoDocumento != value)
                        {
                            TipoDocumentoFacturacionDefault = null;
                        }
                    }
                    _iDTipoDocumentoFacturacionDefault = value;
                    OnPropertyChanged("IDTipoDocumentoFacturacionDefault");
                }
            }
        }
        private long _iDTipoDocumentoFacturacionDefault;
    
        /// <summary>
        /// UsrCreacion, FechaCreacion, UsrModificacion and FechaModificacion back the
        /// ISTAuditableEntity contract. Nothing in this class assigns them; their setters only
        /// record, assign and notify like any other scalar.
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
    
        /// <summary>
        /// DateTime != compares ticks and ignores Kind, so replacing a local time with a UTC time
        /// of the same ticks counts as no change.
        /// </summary>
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
    
        /// <summary>
        /// Lifted comparison: null to a value or a value to null counts as a change, and null to
        /// null does not.
        /// </summary>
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
        /// The comparison is lifted over Nullable&lt;double&gt;, so NaN != NaN holds: assigning NaN
        /// again records an original and raises PropertyChanged each time, while null to null is
        /// silent.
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
        /// Dato4 to Dato6 are free-form strings compared by content. They take part in change
        /// tracking like every other scalar.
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
        /// Arrays are compared by reference, not content. A new byte[] with the same bytes still
        /// counts as a change, records the old array and raises PropertyChanged, while mutating the
        /// current array in place goes unnoticed.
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
        /// An ordinary tracked bool. Setting it goes through OnPropertyChanged, so a tracked entity
        /// becomes Modified; it does not put the tracker into the Deleted state.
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
    
        /// <summary>
        /// Plain tracked string. No reference or validation in this class depends on it.
        /// </summary>
        [DataMember]
        public string CodigoValidacionTC
        {
            get { return _codigoValidacionTC; }
            set
            {
                if (_codigoValidacionTC != value)
                {
                    ChangeTracker.RecordOriginalValue("CodigoValidacionTC", _codigoValidacionTC);
                    _codigoValidacionTC = value;
                    OnPropertyChanged("CodigoValidacionTC");
                }
            }
        }
        private string _codigoValidacionTC;
    
        /// <summary>
        /// Nullable key to Imagen.IDImagen, kept in step with ImagenFondo the same way
        /// IDCajaAcumula is kept with CajaAcumula, including the re-entry through FixupImagenFondo
        /// when the reference is dropped.
        /// </summary>
        [DataMember]
        public Nullable<long> IDImagenFondo
        {
            get { return _iDImagenFondo; }
            set
            {
                if (_iDImagenFondo != value)
                {
                    ChangeTracker.RecordOriginalValue("IDImagenFondo", _iDImagenFondo);
                    if (!IsDeserializing)
                    {
                        if (ImagenFondo != null && ImagenFondo.IDImagen != value)
                        {
                            ImagenFondo = null;
                        }
                    }
                    _iDImagenFondo = value;
                    OnPropertyChanged("IDImagenFondo");
                }
            }
        }
        private Nullable<long> _iDImagenFondo;
    
        /// <summary>
        /// Read by EsPosConSyncrinonizacion: only a value above 0 counts there, so null, 0 and
        /// negatives behave alike.
        /// </summary>
        [DataMember]
        public Nullable<int> IntervaloSync
        {
            get { return _intervaloSync; }
            set
            {
                if (_intervaloSync != value)
                {
                    ChangeTracker.RecordOriginalValue("IntervaloSync", _intervaloSync);
                    _intervaloSync = value;
                    OnPropertyChanged("IntervaloSync");
                }
            }
        }
        private Nullable<int> _intervaloSync;
    
        [DataMember]
        public bool AdmiteFacturarEmpleados
        {
            get { return _admiteFacturarEmpleados; }
            set
            {
                if (_admiteFacturarEmpleados != value)
                {
                    ChangeTracker.RecordOriginalValue("AdmiteFacturarEmpleados", _admiteFacturarEmpleados);
                    _admiteFacturarEmpleados = value;
                    OnPropertyChanged("AdmiteFacturarEmpleados");
                }
            }
        }
        private bool _admiteFacturarEmpleados;
    
        /// <summary>
        /// NumeroFiscal, MemoriaFiscalDisponible, CAEPosID and CAEAPosID are nullable ints that no
        /// reference depends on. Null and 0 are distinct values, so changing between them is
        /// tracked as a change.
        /// </summary>
        [DataMember]
        public Nullable<int> NumeroFiscal
        {
            get { return _numeroFiscal; }
            set
            {
                if (_numeroFiscal != value)
                {
                    ChangeTracker.RecordOriginalValue("NumeroFiscal", _numeroFiscal);
                    _numeroFiscal = value;
                    OnPropertyChanged("NumeroFiscal");
                }
            }
        }
        private Nullable<int> _numeroFiscal;
    
        [DataMember]
        public Nullable<int> MemoriaFiscalDisponible
        {
            get { return _memoriaFiscalDisponible; }
            set
            {
                if (_memoriaFiscalDisponible != value)
                {
                    ChangeTracker.RecordOriginalValue("MemoriaFiscalDisponible", _memoriaFiscalDisponible);
                    _memoriaFiscalDisponible = value;
                    OnPropertyChanged("MemoriaFiscalDisponible");
                }
            }
        }
        private Nullable<int> _memoriaFiscalDisponible;
    
        [DataMember]
        public bool CajaTipoSupermercado
        {
            get { return _cajaTipoSupermercado; }
            set
            {
                if (_cajaTipoSupermercado != value)
                {
                    ChangeTracker.RecordOriginalValue("CajaTipoSupermercado", _cajaTipoSupermercado);
                    _cajaTipoSupermercado = value;
                    OnPropertyChanged("CajaTipoSupermercado");
                }
            }
        }
        private bool _cajaTipoSupermercado;
    
        [DataMember]
        public Nullable<int> CAEPosID
        {
            get { return _cAEPosID; }
            set
            {
                if (_cAEPosID != value)
                {
                    ChangeTracker.RecordOriginalValue("CAEPosID", _cAEPosID);
                    _cAEPosID = value;
                    OnPropertyChanged("CAEPosID");
                }
            }
        }
        private Nullable<int> _cAEPosID;
    
        [DataMember]
        public Nullable<int> CAEAPosID
        {
            get { return _cAEAPosID; }
            set
            {
                if (_cAEAPosID != value)
                {
                    ChangeTracker.RecordOriginalValue("CAEAPosID", _cAEAPosID);
                    _cAEAPosID = value;
                    OnPropertyChanged("CAEAPosID");
                }
            }
        }
        private Nullable<int> _cAEAPosID;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// Reference to the Caja that CajaAcumula names. The ReferenceEquals guard means assigning
        /// an equal but different instance still counts as a change, while assigning the same
        /// instance does nothing.
        /// </summary>
        [DataMember]
        public Caja CajaAcumula
        {
            get { return _cajaAcumula; }
            set
            {
                if (!ReferenceEquals(_cajaAcumula, value))
                {
                    Caja previousValue = null;
                    // With ManualPropertySet on, the reference is stored raw: no previous value is
                    // kept, no Fixup runs and no event is raised, so the key and the inverse
                    // collections are left exactly as they were.
                    if (!ChangeTracker.ManualPropertySet) previousValue = _cajaAcumula;
                    _cajaAcumula = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // FixupCajaAcumula runs before the notification, so listeners already see
                        // IDCajaAcumula and the related POSs collections updated.
                        FixupCajaAcumula(previousValue);
                        OnNavigationPropertyChanged("CajaAcumula");
                    }
                }
            }
        }
        private Caja _cajaAcumula;
    
        /// <summary>
        /// Child documents whose POS reference points back here; FixupDocumentos keeps each item's
        /// POS in step with membership.
        /// </summary>
        [DataMember]
        public TrackableCollection<Documento> Documentos
        {
            get
            {
                // Lazy creation means the getter never returns null, which
                // ClearNavigationProperties relies on when it calls Clear on every collection.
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
                    // Swapping the whole collection would skip the per-item FixupDocumentos calls
                    // and the recorded additions and removals, so it is refused while tracking is
                    // on unless ManualPropertySet is set.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    // The handler is taken off the old collection first, so later edits to that
                    // detached collection no longer rewrite items' POS references or this tracker.
                    if (_documentos != null)
                    {
                        _documentos.CollectionChanged -= FixupDocumentos;
                    }

                    _documentos = value;
                    if (_documentos != null)
                    {
                        _documentos.CollectionChanged += FixupDocumentos;
                    }
                    // Only an event is raised here; replacing a collection does not change the
                    // tracker state.
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Documentos");
                }
            }
        }
        private TrackableCollection<Documento> _documentos;
    
        /// <summary>
        /// Both printer references point to FormularioNumerador, but each maps to its own key and
        /// its own inverse collection: POSsFacturas for this one, POSsRemitos for ImpresoraRemitos.
        /// </summary>
        [DataMember]
        public FormularioNumerador ImpresoraFacturas
        {
            get { return _impresoraFacturas; }
            set
            {
                if (!ReferenceEquals(_impresoraFacturas, value))
                {
                    FormularioNumerador previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _impresoraFacturas;
                    _impresoraFacturas = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupImpresoraFacturas(previousValue);
                        OnNavigationPropertyChanged("ImpresoraFacturas");
                    }
                }
            }
        }
        private FormularioNumerador _impresoraFacturas;
    
        [DataMember]
        public FormularioNumerador ImpresoraRemitos
        {
            get { return _impresoraRemitos; }
            set
            {
                if (!ReferenceEquals(_impresoraRemitos, value))
                {
                    FormularioNumerador previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _impresoraRemitos;
                    _impresoraRemitos = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupImpresoraRemitos(previousValue);
                        OnNavigationPropertyChanged("ImpresoraRemitos");
                    }
                }
            }
        }
        private FormularioNumerador _impresoraRemitos;
    
        /// <summary>
        /// Setting a non-null currency copies its IDMoneda into the key through
        /// FixupMonedaFacturacionDefault; setting null leaves the key unchanged.
        /// </summary>
        [DataMember]
        public Moneda MonedaFacturacionDefault
        {
            get { return _monedaFacturacionDefault; }
            set
            {
                if (!ReferenceEquals(_monedaFacturacionDefault, value))
                {
                    Moneda previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _monedaFacturacionDefault;
                    _monedaFacturacionDefault = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupMonedaFacturacionDefault(previousValue);
                        OnNavigationPropertyChanged("MonedaFacturacionDefault");
                    }
                }
            }
        }
        private Moneda _monedaFacturacionDefault;
    
        /// <summary>
        /// Branch reference. Validate accepts the entity when either this reference or a non-zero
        /// IDSucursal is present, and DescripcionConSucursal reads its Nombre.
        /// </summary>
        [DataMember]
        public Sucursal Sucursal
        {
            get { return _sucursal; }
            set
            {
                if (!ReferenceEquals(_sucursal, value))
                {
                    Sucursal previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _sucursal;
                    _sucursal = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupSucursal(previousValue);
                        OnNavigationPropertyChanged("Sucursal");
                    }
                }
            }
        }
        private Sucursal _sucursal;
    
        [DataMember]
        public TipoDocumento TipoDocumentoFacturacionDefault
        {
            get { return _tipoDocumentoFacturacionDefault; }
            set
            {
                if (!ReferenceEquals(_tipoDocumentoFacturacionDefault, value))
                {
                    TipoDocumento previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _tipoDocumentoFacturacionDefault;
                    _tipoDocumentoFacturacionDefault = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTipoDocumentoFacturacionDefault(previousValue);
                        OnNavigationPropertyChanged("TipoDocumentoFacturacionDefault");
                    }
                }
            }
        }
        private TipoDocumento _tipoDocumentoFacturacionDefault;
    
        /// <summary>
        /// Holds ConfiguracionMenuPOS items; FixupTiposDocumentoUsuarios sets each item's POS on
        /// add and clears it on removal.
        /// </summary>
        [DataMember]
        public TrackableCollection<ConfiguracionMenuPOS> TiposDocumentoUsuarios
        {
            get
            {
                if (_tiposDocumentoUsuarios == null)
                {
                    _tiposDocumentoUsuarios = new TrackableCollection<ConfiguracionMenuPOS>();
                    _tiposDocumentoUsuarios.CollectionChanged += FixupTiposDocumentoUsuarios;
                }
                return _tiposDocumentoUsuarios;
            }
            set
            {
                if (!ReferenceEquals(_tiposDocumentoUsuarios, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_tiposDocumentoUsuarios != null)
                    {
                        _tiposDocumentoUsuarios.CollectionChanged -= FixupTiposDocumentoUsuarios;
                    }

                    _tiposDocumentoUsuarios = value;
                    if (_tiposDocumentoUsuarios != null)
                    {
                        _tiposDocumentoUsuarios.CollectionChanged += FixupTiposDocumentoUsuarios;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("TiposDocumentoUsuarios");
                }
            }
        }
        private TrackableCollection<ConfiguracionMenuPOS> _tiposDocumentoUsuarios;
    
        /// <summary>
        /// Background image reference, matched against IDImagenFondo through Imagen.IDImagen and
        /// kept in the image's POSsImgFondo collection.
        /// </summary>
        [DataMember]
        public Imagen ImagenFondo
        {
            get { return _imagenFondo; }
            set
            {
                if (!ReferenceEquals(_imagenFondo, value))
                {
                    Imagen previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _imagenFondo;
                    _imagenFondo = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupImagenFondo(previousValue);
                        OnNavigationPropertyChanged("ImagenFondo");
                    }
                }
            }
        }
        private Imagen _imagenFondo;
    
        /// <summary>
        /// AnulacionesFormularios, ReimpresionesDocumentos, Autorizacions and
        /// DOCUMENTO_FORMULARIO_OTROS repeat the Documentos pattern: lazy creation, a setter
        /// guarded by tracking state, and a CollectionChanged handler that maintains each item's
        /// POS.
        /// </summary>
        [DataMember]
        public TrackableCollection<AnulacionFormulario> AnulacionesFormularios
        {
            get
            {
                if (_anulacionesFormularios == null)
                {
                    _anulacionesFormularios = new TrackableCollection<AnulacionFormulario>();
                    _anulacionesFormularios.CollectionChanged += FixupAnulacionesFormularios;
                }
                return _anulacionesFormularios;
            }
            set
            {
                if (!ReferenceEquals(_anulacionesFormularios, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_anulacionesFormularios != null)
                    {
                        _anulacionesFormularios.CollectionChanged -= FixupAnulacionesFormularios;
                    }

                    _anulacionesFormularios = value;
                    if (_anulacionesFormularios != null)
                    {
                        _anulacionesFormularios.CollectionChanged += FixupAnulacionesFormularios;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("AnulacionesFormularios");
                }
            }
        }
        private TrackableCollection<AnulacionFormulario> _anulacionesFormularios;
    
        [DataMember]
        public TrackableCollection<ReimpresionDocumento> ReimpresionesDocumentos
        {
            get
            {
                if (_reimpresionesDocumentos == null)
                {
                    _reimpresionesDocumentos = new TrackableCollection<ReimpresionDocumento>();
                    _reimpresionesDocumentos.CollectionChanged += FixupReimpresionesDocumentos;
                }
                return _reimpresionesDocumentos;
            }
            set
            {
                if (!ReferenceEquals(_reimpresionesDocumentos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_reimpresionesDocumentos != null)
                    {
                        _reimpresionesDocumentos.CollectionChanged -= FixupReimpresionesDocumentos;
                    }

                    _reimpresionesDocumentos = value;
                    if (_reimpresionesDocumentos != null)
                    {
                        _reimpresionesDocumentos.CollectionChanged += FixupReimpresionesDocumentos;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ReimpresionesDocumentos");
                }
            }
        }
        private TrackableCollection<ReimpresionDocumento> _reimpresionesDocumentos;
    
        [DataMember]
        public TrackableCollection<Autorizacion> Autorizacions
        {
            get
            {
                if (_autorizacions == null)
                {
                    _autorizacions = new TrackableCollection<Autorizacion>();
                    _autorizacions.CollectionChanged += FixupAutorizacions;
                }
                return _autorizacions;
            }
            set
            {
                if (!ReferenceEquals(_autorizacions, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_autorizacions != null)
                    {
                        _autorizacions.CollectionChanged -= FixupAutorizacions;
                    }

                    _autorizacions = value;
                    if (_autorizacions != null)
                    {
                        _autorizacions.CollectionChanged += FixupAutorizacions;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Autorizacions");
                }
            }
        }
        private TrackableCollection<Autorizacion> _autorizacions;
    
        [DataMember]
        public TrackableCollection<DocumentoFormularioOtros> DOCUMENTO_FORMULARIO_OTROS
        {
            get
            {
                if (_dOCUMENTO_FORMULARIO_OTROS == null)
                {
                    _dOCUMENTO_FORMULARIO_OTROS = new TrackableCollection<DocumentoFormularioOtros>();
                    _dOCUMENTO_FORMULARIO_OTROS.CollectionChanged += FixupDOCUMENTO_FORMULARIO_OTROS;
                }
                return _dOCUMENTO_FORMULARIO_OTROS;
            }
            set
            {
                if (!ReferenceEquals(_dOCUMENTO_FORMULARIO_OTROS, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_dOCUMENTO_FORMULARIO_OTROS != null)
                    {
                        _dOCUMENTO_FORMULARIO_OTROS.CollectionChanged -= FixupDOCUMENTO_FORMULARIO_OTROS;
                    }

                    _dOCUMENTO_FORMULARIO_OTROS = value;
                    if (_dOCUMENTO_FORMULARIO_OTROS != null)
                    {
                        _dOCUMENTO_FORMULARIO_OTROS.CollectionChanged += FixupDOCUMENTO_FORMULARIO_OTROS;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("DOCUMENTO_FORMULARIO_OTROS");
                }
            }
        }
        private TrackableCollection<DocumentoFormularioOtros> _dOCUMENTO_FORMULARIO_OTROS;

        #endregion

        #region ChangeTracking
    
        /// <summary>
        /// Raised by scalar setters. A tracker in any state other than Added or Deleted becomes
        /// Modified, so one changed field is enough to mark the entity for update.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added stays Added so a pending insert is not turned into an update, and Deleted
            // stays Deleted so a late edit does not bring a deleted entity back.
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
        /// Reference and collection changes only notify and leave the state alone. Where they move
        /// a key, the key setter's own OnPropertyChanged call changes the state instead.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Explicit implementation over a private event, so subscription works only through the
        /// INotifyPropertyChanged interface and both OnPropertyChanged and
        /// OnNavigationPropertyChanged raise through the same delegate.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
    
        /// <summary>
        /// Serialized with the entity, so the state and the recorded originals travel with it. The
        /// getter creates a tracker on first use, so every setter above can call it without a null
        /// check.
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
            // The HandleObjectStateChanging subscription moves with the instance: the old tracker
            // loses it and the new one, when not null, gains it, so deletion cleanup follows
            // whichever tracker is current.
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
        private ObjectChangeTracker _changeTracker;

        /// <summary>
        /// When the tracker is about to become Deleted, all references and collections are emptied
        /// so related objects stop pointing at this POS.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// Meant to be attached to another object's ObjectStateChanging event. When that object
        /// moves to Deleted, this POS is marked deleted too; the sender is not inspected.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// True only between the OnDeserializing and OnDeserialized callbacks. While set, key
        /// setters keep their references and every Fixup method returns at once.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        /// <summary>
        /// Clearing the flag and then enabling tracking means an entity just read from a stream
        /// starts tracking changes, and its later edits go through the full Fixup path.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Each reference is set to null through its property, so the Fixup methods run and remove
        /// this POS from the related objects' inverse collections. Collections are cleared through
        /// their lazy getters, so a collection never loaded is first created empty.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            CajaAcumula = null;
            Documentos.Clear();
            ImpresoraFacturas = null;
            ImpresoraRemitos = null;
            MonedaFacturacionDefault = null;
            Sucursal = null;
            TipoDocumentoFacturacionDefault = null;
            TiposDocumentoUsuarios.Clear();
            ImagenFondo = null;
            AnulacionesFormularios.Clear();
            ReimpresionesDocumentos.Clear();
            Autorizacions.Clear();
            DOCUMENTO_FORMULARIO_OTROS.Clear();
        }

        #endregion

        #region Association Fixup
    
        /// <summary>
        /// Keeps the Caja side and the key in step with the CajaAcumula reference and records the
        /// change. A previous value of null means either there was no old Caja or the setter ran
        /// under ManualPropertySet.
        /// </summary>
        private void FixupCajaAcumula(Caja previousValue, bool skipKeys = false)
        {
            // During deserialization every member is simply taken as read, so inverse collections
            // and keys are not rewired.
            if (IsDeserializing)
            {
                // we're just deserializing, so last writer wins
                return;
            }
    
            // The Contains checks here and below keep a POS from being removed twice or added
            // twice to the same inverse collection.
            if (previousValue != null && previousValue.POSs.Contains(this))
            {
                previousValue.POSs.Remove(this);
            }
    
            if (CajaAcumula != null)
            {
                if (!CajaAcumula.POSs.Contains(this))
                {
                    CajaAcumula.POSs.Add(this);
                }
                // Copying the key here is how assigning a reference also updates IDCajaAcumula,
                // which raises PropertyChanged and marks the entity Modified if the ID differs.
                IDCajaAcumula = CajaAcumula.IDCaja;
            }
            else if (!skipKeys)
            {
                // Callers pass skipKeys true to keep the current key while the reference is
                // cleared. The property setter leaves it false, so clearing CajaAcumula also nulls
                // IDCajaAcumula.
                IDCajaAcumula = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the recorded original is the reference now set, the association is back where
                // it started and the entry is removed. For example, A to B records A; then B back
                // to A finds A recorded and current, so the entry disappears.
                if (ChangeTracker.OriginalValues.ContainsKey("CajaAcumula") && ChangeTracker.OriginalValues["CajaAcumula"] == CajaAcumula)
                {
                    ChangeTracker.OriginalValues.Remove("CajaAcumula");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("CajaAcumula", previousValue);
                }
                // A newly linked Caja that is not yet tracked has tracking started, so changes on
                // the related side are recorded as well.
                if (CajaAcumula != null && !CajaAcumula.ChangeTracker.ChangeTrackingEnabled)
                {
                    CajaAcumula.StartTracking();
                }
            }
         }
    
        /// <summary>
        /// Same sequence as FixupCajaAcumula, using the related record's POSsFacturas collection
        /// and copying its IDImpresora into IDImpresoraFacturas.
        /// </summary>
        private void FixupImpresoraFacturas(FormularioNumerador previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                // we're just deserializing, so last writer wins
                return;
            }
    
            if (previousValue != null && previousValue.POSsFacturas.Contains(this))
            {
                previousValue.POSsFacturas.Remove(this);
            }
    
            if (ImpresoraFacturas != null)
            {
                if (!ImpresoraFacturas.POSsFacturas.Contains(this))
                {
                    ImpresoraFacturas.POSsFacturas.Add(this);
                }
                IDImpresoraFacturas = ImpresoraFacturas.IDImpresora;
            }
            else if (!skipKeys)
            {
                IDImpresoraFacturas = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("ImpresoraFacturas") && ChangeTracker.OriginalValues["ImpresoraFacturas"] == ImpresoraFacturas)
                {
                    ChangeTracker.OriginalValues.Remove("ImpresoraFacturas");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ImpresoraFacturas", previousValue);
                }
                if (ImpresoraFacturas != null && !ImpresoraFacturas.ChangeTracker.ChangeTrackingEnabled)
                {
                    ImpresoraFacturas.StartTracking();
                }
            }
         }
    
        /// <summary>
        /// Same sequence again, but against POSsRemitos and IDImpresoraRemitos, so one
        /// FormularioNumerador can list a POS in either collection or in both.
        /// </summary>
        private void FixupImpresoraRemitos(FormularioNumerador previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                // we're just deserializing, so last writer wins
                return;
            }
    
            if (previousValue != null && previousValue.POSsRemitos.Contains(this))
            {
                previousValue.POSsRemitos.Remove(this);
            }
    
            if (ImpresoraRemitos != null)
            {
                if (!ImpresoraRemitos.POSsRemitos.Contains(this))
                {
                    ImpresoraRemitos.POSsRemitos.Add(this);
                }
                IDImpresoraRemitos = ImpresoraRemitos.IDImpresora;
            }
            else if (!skipKeys)
            {
                IDImpresoraRemitos = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("ImpresoraRemitos") && ChangeTracker.OriginalValues["ImpresoraRemitos"] == ImpresoraRemitos)
                {
                    ChangeTracker.OriginalValues.Remove("ImpresoraRemitos");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ImpresoraRemitos", previousValue);
                }
                if (ImpresoraRemitos != null && !ImpresoraRemitos.ChangeTracker.ChangeTrackingEnabled)
                {
                    ImpresoraRemitos.StartTracking();
                }
            }
         }
    
        /// <summary>
        /// Like FixupCajaAcumula but without skipKeys or an else branch, because
        /// IDMonedaFacturacionDefault cannot hold null. A null reference leaves the key untouched.
        /// </summary>
        private void FixupMonedaFacturacionDefault(Moneda previousValue)
        {
            if (IsDeserializing)
            {
                // we're just deserializing, so last writer wins
                return;
            }
    
            if (previousValue != null && previousValue.POSs.Contains(this))
            {
                previousValue.POSs.Remove(this);
            }
    
            if (MonedaFacturacionDefault != null)
            {
                if (!MonedaFacturacionDefault.POSs.Contains(this))
                {
                    MonedaFacturacionDefault.POSs.Add(this);
                }
                IDMonedaFacturacionDefault = MonedaFacturacionDefault.IDMoneda;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("MonedaFacturacionDefault") && ChangeTracker.OriginalValues["MonedaFacturacionDefault"] == MonedaFacturacionDefault)
                {
                    ChangeTracker.OriginalValues.Remove("MonedaFacturacionDefault");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("MonedaFacturacionDefault", previousValue);
                }
                if (MonedaFacturacionDefault != null && !MonedaFacturacionDefault.ChangeTracker.ChangeTrackingEnabled)
                {
                    MonedaFacturacionDefault.StartTracking();
                }
            }
         }
    
        /// <summary>
        /// Same shape as FixupMonedaFacturacionDefault. IDSucursal is updated only when a non-null
        /// Sucursal is assigned.
        /// </summary>
        private void FixupSucursal(Sucursal previousValue)
        {
            if (IsDeserializing)
            {
                // we're just deserializing, so last writer wins
                return;
            }
    
            if (previousValue != null && previousValue.POSs.Contains(this))
            {
                previousValue.POSs.Remove(this);
            }
    
            if (Sucursal != null)
            {
                if (!Sucursal.POSs.Contains(this))
                {
                    Sucursal.POSs.Add(this);
                }
                IDSucursal = Sucursal.IDSucursal;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Sucursal") && ChangeTracker.OriginalValues["Sucursal"] == Sucursal)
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
        /// Same shape as FixupSucursal for the default document type: a non-null reference copies
        /// IDTipoDocumento, and null keeps the key.
        /// </summary>
        private void FixupTipoDocumentoFacturacionDefault(TipoDocumento previousValue)
        {
            if (IsDeserializing)
            {
                // we're just deserializing, so last writer wins
                return;
            }
    
            if (previousValue != null && previousValue.POSs.Contains(this))
            {
                previousValue.POSs.Remove(this);
            }
    
            if (TipoDocumentoFacturacionDefault != null)
            {
                if (!TipoDocumentoFacturacionDefault.POSs.Contains(this))
                {
                    TipoDocumentoFacturacionDefault.POSs.Add(this);
                }
                IDTipoDocumentoFacturacionDefault = TipoDocumentoFacturacionDefault.IDTipoDocumento;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TipoDocumentoFacturacionDefault") && ChangeTracker.OriginalValues["TipoDocumentoFacturacionDefault"] == TipoDocumentoFacturacionDefault)
                {
                    ChangeTracker.OriginalValues.Remove("TipoDocumentoFacturacionDefault");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TipoDocumentoFacturacionDefault", previousValue);
                }
                if (TipoDocumentoFacturacionDefault != null && !TipoDocumentoFacturacionDefault.ChangeTracker.ChangeTrackingEnabled)
                {
                    TipoDocumentoFacturacionDefault.StartTracking();
                }
            }
         }
    
        /// <summary>
        /// Same sequence as FixupCajaAcumula using POSsImgFondo and IDImagen. With skipKeys false,
        /// clearing the image also nulls IDImagenFondo.
        /// </summary>
        private void FixupImagenFondo(Imagen previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                // we're just deserializing, so last writer wins
                return;
            }
    
            if (previousValue != null && previousValue.POSsImgFondo.Contains(this))
            {
                previousValue.POSsImgFondo.Remove(this);
            }
    
            if (ImagenFondo != null)
            {
                if (!ImagenFondo.POSsImgFondo.Contains(this))
                {
                    ImagenFondo.POSsImgFondo.Add(this);
                }
                IDImagenFondo = ImagenFondo.IDImagen;
            }
            else if (!skipKeys)
            {
                IDImagenFondo = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("ImagenFondo") && ChangeTracker.OriginalValues["ImagenFondo"] == ImagenFondo)
                {
                    ChangeTracker.OriginalValues.Remove("ImagenFondo");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ImagenFondo", previousValue);
                }
                if (ImagenFondo != null && !ImagenFondo.ChangeTracker.ChangeTrackingEnabled)
                {
                    ImagenFondo.StartTracking();
                }
            }
         }
    
        /// <summary>
        /// Runs on every change to Documentos. Added items are pointed at this POS and recorded;
        /// removed items are unlinked and recorded.
        /// </summary>
        private void FixupDocumentos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                // we're just deserializing, so last writer wins
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Documento item in e.NewItems)
                {
                    // Setting the back-reference on each added document moves it here even if it
                    // belonged to another POS.
                    item.POS = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        // A child added to a tracked POS starts tracking itself, so the child's
                        // own later edits are recorded too.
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
                    // The back-reference is cleared only when it still points here. If the item
                    // has already been moved to another POS, removing it from this list leaves
                    // that link in place.
                    if (ReferenceEquals(item.POS, this))
                    {
                        item.POS = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Documentos", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same add and remove handling as FixupDocumentos, for ConfiguracionMenuPOS items,
        /// recorded under "TiposDocumentoUsuarios".
        /// </summary>
        private void FixupTiposDocumentoUsuarios(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                // we're just deserializing, so last writer wins
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ConfiguracionMenuPOS item in e.NewItems)
                {
                    item.POS = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("TiposDocumentoUsuarios", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ConfiguracionMenuPOS item in e.OldItems)
                {
                    if (ReferenceEquals(item.POS, this))
                    {
                        item.POS = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("TiposDocumentoUsuarios", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same handling for AnulacionFormulario items, recorded under "AnulacionesFormularios".
        /// </summary>
        private void FixupAnulacionesFormularios(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                // we're just deserializing, so last writer wins
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (AnulacionFormulario item in e.NewItems)
                {
                    item.POS = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("AnulacionesFormularios", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (AnulacionFormulario item in e.OldItems)
                {
                    if (ReferenceEquals(item.POS, this))
                    {
                        item.POS = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("AnulacionesFormularios", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same handling for ReimpresionDocumento items, recorded under "ReimpresionesDocumentos".
        /// </summary>
        private void FixupReimpresionesDocumentos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                // we're just deserializing, so last writer wins
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ReimpresionDocumento item in e.NewItems)
                {
                    item.POS = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ReimpresionesDocumentos", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ReimpresionDocumento item in e.OldItems)
                {
                    if (ReferenceEquals(item.POS, this))
                    {
                        item.POS = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ReimpresionesDocumentos", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same handling for Autorizacion items, recorded under "Autorizacions".
        /// </summary>
        private void FixupAutorizacions(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                // we're just deserializing, so last writer wins
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Autorizacion item in e.NewItems)
                {
                    item.POS = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Autorizacions", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Autorizacion item in e.OldItems)
                {
                    if (ReferenceEquals(item.POS, this))
                    {
                        item.POS = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Autorizacions", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same handling for DocumentoFormularioOtros items, recorded under
        /// "DOCUMENTO_FORMULARIO_OTROS".
        /// </summary>
        private void FixupDOCUMENTO_FORMULARIO_OTROS(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                // we're just deserializing, so last writer wins
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (DocumentoFormularioOtros item in e.NewItems)
                {
                    item.POS = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("DOCUMENTO_FORMULARIO_OTROS", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (DocumentoFormularioOtros item in e.OldItems)
                {
                    if (ReferenceEquals(item.POS, this))
                    {
                        item.POS = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("DOCUMENTO_FORMULARIO_OTROS", item);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// A positive ID is cast to int and used as the hash, so ID 42 hashes to 42. An entity with
        /// ID 0 uses the identity hash, so its hash changes once a positive ID is assigned; keep
        /// such entities out of hashed collections until then.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0) return (int) ID;
            return base.GetHashCode();
        }

        /// <summary>
        /// Needs a branch either by key or by reference. IDSucursal 0 with a null Sucursal throws;
        /// IDSucursal 0 with a loaded Sucursal passes, since FixupSucursal will have copied its
        /// key.
        /// </summary>
        public void Validate()
        {
            if (IDSucursal == 0 && Sucursal == null) throw new InvalidPropertyValueException(this, "Sucursal");
        }
        /// <summary>
        /// Fields start at their defaults. The collections and the ChangeTracker are created on
        /// first access through their getters.
        /// </summary>
        public POS()
        {
        }

        /// <summary>
        /// Descripcion is assigned first, and its setter creates the ChangeTracker on first access.
        /// IDPOS then goes through the key setter and its tracking guard like any other assignment.
        /// </summary>
        public POS(string descripcion, long idPos) : this()
        {
            Descripcion = descripcion;
            IDPOS = idPos;
        }

        /// <summary>
        /// Declares one uniqueness rule: the pair of Sucursal and Numero. The first argument is
        /// passed as null.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            List<UniqueConstraint> unique = new List<UniqueConstraint>();
            unique.Add(new UniqueConstraint<POS>(null, x => x.Sucursal, x => x.Numero));
            return unique;
        }

        /// <summary>
        /// Equality is delegated to IsEntityEqual, and GetHashCode above is overridden alongside
        /// it.
        /// </summary>
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }

        /// <summary>
        /// IntervaloSync must have a value above 0. For example, null gives false, 0 gives false
        /// and 30 gives true.
        /// </summary>
        public bool EsPosConSyncrinonizacion => IntervaloSync.HasValue && IntervaloSync.Value > 0;
        /// <summary>
        /// Reads Sucursal.Nombre directly, so Sucursal must be loaded; with Nombre "Centro" and
        /// Descripcion "Caja 1" the result is "Centro - Caja 1".
        /// </summary>
        public string DescripcionConSucursal => this.Sucursal.Nombre + " - " + Descripcion;
        /// <summary>
        /// Read-only view of Descripcion under the name Nombre; setting Descripcion changes it.
        /// </summary>
        public string Nombre => Descripcion;

    }
}
