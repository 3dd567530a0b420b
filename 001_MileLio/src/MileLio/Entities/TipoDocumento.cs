/*
 * Defines the document-type entity as a serializable object that tracks its own changes: scalar
 * properties hold configuration and audit columns, navigation properties link it to related
 * entities, and an ObjectChangeTracker holds its state and original values. Each scalar setter
 * except the key's compares, hands the old value to the tracker, assigns, then calls
 * OnPropertyChanged, which moves the state to Modified. Reference setters and the
 * CollectionChanged handlers of the collections call the Fixup methods, which keep both ends of
 * each association and the matching foreign-key property in step. While IsDeserializing is true,
 * between the serializer's two callbacks, fixups and key-driven reference clearing are skipped, so
 * incoming values are stored as they arrive.
 */
namespace MileLio.Entities
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Data.Objects;
    using MileLio.Commons;
    using MileLio.Commons.Interfaces;
    using MileLio.Commons.Utils;
    using MileLio.Commons.Exceptions.Validation;
    using MileLio.Commons.Exceptions;
    using System.Linq.Expressions;

    [DataContract(IsReference=true)]
    [KnownType(typeof(Documento))]
    [KnownType(typeof(Imagen))]
    [KnownType(typeof(POS))]
    [KnownType(typeof(SucursalNumeradorDoc))]
    [KnownType(typeof(TipoMovimientoStock))]
    [KnownType(typeof(ConfiguracionMenuPOS))]
    [KnownType(typeof(TipoMovimientoCaja))]
    [KnownType(typeof(TipoDocumento))]
    [KnownType(typeof(ConfiguracionContableVale))]
    [KnownType(typeof(ArqueoValorCaja))]
    [KnownType(typeof(MovimientoCaja))]
    [KnownType(typeof(ReporteLayout))]
    [KnownType(typeof(DocumentoFormularioOtros))]
    [KnownType(typeof(ClienteMayorista))]
    [KnownType(typeof(Rol))]
    public partial class TipoDocumento: IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {	
    	#region Primitive Properties

        /// <summary>
        /// Read-only view of the key field, excluded from serialization; the key is serialized
        /// through IDTipoDocumento, which reads and writes the same field. GetHashCode in the
        /// partial class reads it, so an unsaved instance with 0 here takes the fallback hash.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDTipoDocumento; }
        }
    
        /// <summary>
        /// Gives the key property's name without needing an instance; IDPropertyName below returns
        /// the same text, so a rename of the key property must change both strings.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDTipoDocumento"; } }

        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDTipoDocumento"; } }
    
        /// <summary>
        /// The key is the single long column IDTipoDocumento, so both the static and the instance
        /// form answer true.
        /// </summary>
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }

        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }
    
        /// <summary>
        /// Primary key. Unlike every other scalar setter, this one hands no original value to the
        /// tracker; it only guards the change and notifies.
        /// </summary>
        [DataMember]
        public long IDTipoDocumento
        {
            get
            {
                return _iDTipoDocumento;
            }
            set
            {
                if (_iDTipoDocumento != value)
                {
                    // A key change is allowed only while tracking is off or the entity is in the
                    // Added state. Example: with tracking on and State Unchanged, assigning 5 over
                    // 3 throws; the same assignment in Added state stores 5, and OnPropertyChanged
                    // leaves the state at Added.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDTipoDocumento' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDTipoDocumento = value;
                    OnPropertyChanged("IDTipoDocumento");
                }
            }
        }
        private long _iDTipoDocumento;
    
        /// <summary>
        /// Stored integer behind the Tipo enum property of the partial class; Tipo casts in both
        /// directions, so any int stored here comes back as a TipoDoc value even if no named member
        /// matches.
        /// </summary>
        [DataMember]
        public int tTipo
        {
            get
            {
                return _tTipo;
            }
            // The setter is internal, so code outside the assembly changes the type through Tipo,
            // whose setter is public.
            internal set
            {
                if (_tTipo != value)
                {
                    // The old value goes to the tracker before the field is overwritten, so the
                    // tracker receives _tTipo as it was; the scalar setters below follow the same
                    // compare, record, assign, notify order, and assigning the current value does
                    // none of it.
                    ChangeTracker.RecordOriginalValue("tTipo", _tTipo);
                    _tTipo = value;
                    OnPropertyChanged("tTipo");
                }
            }
        }
        private int _tTipo;
    
        /// <summary>
        /// Validate trims this value, replaces null by way of TrimOrEmpty, and rejects it when
        /// empty; GetUniqueKeyProperties lists it as unique on its own.
        /// </summary>
        [DataMember]
        public string Codigo
        {
            get
            {
                return _codigo;
            }
            set
            {
                // For strings, != compares contents, so assigning an equal string held in another
                // instance records nothing and raises no event.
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
        /// Required after trimming by Validate, listed as unique by GetUniqueKeyProperties, and
        /// returned as is by ToString.
        /// </summary>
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
        private string _nombre;
    
        [DataMember]
        public bool InternoSistema
        {
            get
            {
                return _internoSistema;
            }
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
        private bool _internoSistema;
    
        /// <summary>
        /// The constructor assigns false, the field's default, so the != check skips the setter
        /// body and nothing is recorded for it at construction; the same holds for
        /// CalculaImpuestos, GeneraAsiento and EsContado.
        /// </summary>
        [DataMember]
        public bool AdmiteCancelacion
        {
            get
            {
                return _admiteCancelacion;
            }
            set
            {
                if (_admiteCancelacion != value)
                {
                    ChangeTracker.RecordOriginalValue("AdmiteCancelacion", _admiteCancelacion);
                    _admiteCancelacion = value;
                    OnPropertyChanged("AdmiteCancelacion");
                }
            }
        }
        private bool _admiteCancelacion;
    
        [DataMember]
        public bool CalculaImpuestos
        {
            get
            {
                return _calculaImpuestos;
            }
            set
            {
                if (_calculaImpuestos != value)
                {
                    ChangeTracker.RecordOriginalValue("CalculaImpuestos", _calculaImpuestos);
                    _calculaImpuestos = value;
                    OnPropertyChanged("CalculaImpuestos");
                }
            }
        }
        private bool _calculaImpuestos;
    
        [DataMember]
        public bool GeneraAsiento
        {
            get
            {
                return _generaAsiento;
            }
            set
            {
                if (_generaAsiento != value)
                {
                    ChangeTracker.RecordOriginalValue("GeneraAsiento", _generaAsiento);
                    _generaAsiento = value;
                    OnPropertyChanged("GeneraAsiento");
                }
            }
        }
        private bool _generaAsiento;
    
        /// <summary>
        /// The constructor sets this to true, while Validate rejects true unless both
        /// TipoMovimientoStockEntrada and TipoMovimientoStockSalida resolve to an ID, so a new
        /// instance fails validation until both references are set or this is turned off.
        /// </summary>
        [DataMember]
        public bool MueveStock
        {
            get
            {
                return _mueveStock;
            }
            set
            {
                if (_mueveStock != value)
                {
                    ChangeTracker.RecordOriginalValue("MueveStock", _mueveStock);
                    _mueveStock = value;
                    OnPropertyChanged("MueveStock");
                }
            }
        }
        private bool _mueveStock;
    
        /// <summary>
        /// The constructor sets this to true; being a change from the field's default false, it
        /// passes through the tracker and OnPropertyChanged at construction.
        /// </summary>
        [DataMember]
        public bool Ventas
        {
            get
            {
                return _ventas;
            }
            set
            {
                if (_ventas != value)
                {
                    ChangeTracker.RecordOriginalValue("Ventas", _ventas);
                    _ventas = value;
                    OnPropertyChanged("Ventas");
                }
            }
        }
        private bool _ventas;
    
        /// <summary>
        /// Third string that Validate trims and requires and that GetUniqueKeyProperties lists as
        /// unique alone.
        /// </summary>
        [DataMember]
        public string Prefijo
        {
            get
            {
                return _prefijo;
            }
            set
            {
                if (_prefijo != value)
                {
                    ChangeTracker.RecordOriginalValue("Prefijo", _prefijo);
                    _prefijo = value;
                    OnPropertyChanged("Prefijo");
                }
            }
        }
        private string _prefijo;
    
        /// <summary>
        /// EsCredito in the partial class returns the negation of this flag; when Tipo is FACTURA
        /// and this is true, Validate requires a TipoMovimientoCaja reference.
        /// </summary>
        [DataMember]
        public bool EsContado
        {
            get
            {
                return _esContado;
            }
            set
            {
                if (_esContado != value)
                {
                    ChangeTracker.RecordOriginalValue("EsContado", _esContado);
                    _esContado = value;
                    OnPropertyChanged("EsContado");
                }
            }
        }
        private bool _esContado;
    
        /// <summary>
        /// Validate accepts 0 through 20 inclusive and throws on anything else, reporting the range
        /// text "[0..20]"; the constructor sets 1.
        /// </summary>
        [DataMember]
        public int CantViasImprimir
        {
            get
            {
                return _cantViasImprimir;
            }
            set
            {
                if (_cantViasImprimir != value)
                {
                    ChangeTracker.RecordOriginalValue("CantViasImprimir", _cantViasImprimir);
                    _cantViasImprimir = value;
                    OnPropertyChanged("CantViasImprimir");
                }
            }
        }
        private int _cantViasImprimir;
    
        /// <summary>
        /// Zero makes ImpresionEnRollo true; Validate throws on zero when Modo is Remito, so a
        /// valid Remito type always has a positive line count.
        /// </summary>
        [DataMember]
        public int CantLineasFormulario
        {
            get
            {
                return _cantLineasFormulario;
            }
            set
            {
                if (_cantLineasFormulario != value)
                {
                    ChangeTracker.RecordOriginalValue("CantLineasFormulario", _cantLineasFormulario);
                    _cantLineasFormulario = value;
                    OnPropertyChanged("CantLineasFormulario");
                }
            }
        }
        private int _cantLineasFormulario;
    
        [DataMember]
        public int DiasVencimiento
        {
            get
            {
                return _diasVencimiento;
            }
            set
            {
                if (_diasVencimiento != value)
                {
                    ChangeTracker.RecordOriginalValue("DiasVencimiento", _diasVencimiento);
                    _diasVencimiento = value;
                    OnPropertyChanged("DiasVencimiento");
                }
            }
        }
        private int _diasVencimiento;
    
        /// <summary>
        /// Foreign key to the TipoMovimientoStock held in TipoMovimientoStockSalida; it can be set
        /// directly or is written by FixupTipoMovimientoStockSalida when the reference changes.
        /// </summary>
        [DataMember]
        public Nullable<long> IDTipoMovimientoStockSalida
        {
            get
            {
                return _iDTipoMovimientoStockSalida;
            }
            set
            {
                if (_iDTipoMovimientoStockSalida != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoMovimientoStockSalida", _iDTipoMovimientoStockSalida);
                    // While deserializing, the loaded reference is not consulted, so the key from
                    // the stream is stored even if the reference it matches has not been filled
                    // yet.
                    if (!IsDeserializing)
                    {
                        // A loaded reference whose ID differs from the new key is dropped. Trace:
                        // reference has ID 5, key set to 7: assigning null to the reference runs
                        // FixupTipoMovimientoStockSalida, which removes this entity from the old
                        // object's TiposDocumentosSalida and writes null into this same key
                        // through this setter; control then comes back here.
                        if (TipoMovimientoStockSalida != null && TipoMovimientoStockSalida.IDTipoMovimientoStock != value)
                        {
                            TipoMovimientoStockSalida = null;
                        }
                    }
                    // Assigned after the clearing step, so the null written during the fixup is
                    // replaced by the requested value, 7 in the trace above.
                    _iDTipoMovimientoStockSalida = value;
                    OnPropertyChanged("IDTipoMovimientoStockSalida");
                }
            }
        }
        private Nullable<long> _iDTipoMovimientoStockSalida;
    
        [DataMember]
        public Nullable<long> IDTipoMovimientoStockEntrada
        {
            get
            {
                return _iDTipoMovimientoStockEntrada;
            }
            set
            {
                if (_iDTipoMovimientoStockEntrada != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoMovimientoStockEntrada", _iDTipoMovimientoStockEntrada);
                    if (!IsDeserializing)
                    {
                        // Same rule as for the exit key: setting the key to the reference's own
                        // IDTipoMovimientoStock keeps the reference; any other value, null
                        // included, since 5 != null is true for nullable longs, drops it.
                        if (TipoMovimientoStockEntrada != null && TipoMovimientoStockEntrada.IDTipoMovimientoStock != value)
                        {
                            TipoMovimientoStockEntrada = null;
                        }
                    }
                    _iDTipoMovimientoStockEntrada = value;
                    OnPropertyChanged("IDTipoMovimientoStockEntrada");
                }
            }
        }
        private Nullable<long> _iDTipoMovimientoStockEntrada;
    
        [DataMember]
        public Nullable<long> IDTipoMovimientoCaja
        {
            get
            {
                return _iDTipoMovimientoCaja;
            }
            set
            {
                if (_iDTipoMovimientoCaja != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoMovimientoCaja", _iDTipoMovimientoCaja);
                    if (!IsDeserializing)
                    {
                        // The reference's key is IDTipoMovimientoCaja on the TipoMovimientoCaja
                        // object; Validate needs this reference to resolve to an ID for a cash
                        // FACTURA.
                        if (TipoMovimientoCaja != null && TipoMovimientoCaja.IDTipoMovimientoCaja != value)
                        {
                            TipoMovimientoCaja = null;
                        }
                    }
                    _iDTipoMovimientoCaja = value;
                    OnPropertyChanged("IDTipoMovimientoCaja");
                }
            }
        }
        private Nullable<long> _iDTipoMovimientoCaja;
    
        [DataMember]
        public Nullable<long> IDImagenMenu
        {
            get
            {
                return _iDImagenMenu;
            }
            set
            {
                if (_iDImagenMenu != value)
                {
                    ChangeTracker.RecordOriginalValue("IDImagenMenu", _iDImagenMenu);
                    if (!IsDeserializing)
                    {
                        // The image is matched by its IDImagen; a mismatch detaches this entity
                        // from that image's TiposDocumento collection through FixupImagenMenu
                        // before the new key is stored.
                        if (ImagenMenu != null && ImagenMenu.IDImagen != value)
                        {
                            ImagenMenu = null;
                        }
                    }
                    _iDImagenMenu = value;
                    OnPropertyChanged("IDImagenMenu");
                }
            }
        }
        private Nullable<long> _iDImagenMenu;
    
        /// <summary>
        /// The creation user and date are non-nullable, while the modification pair below can hold
        /// null.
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
        private long _usrCreacion;
    
        [DataMember]
        public System.DateTime FechaCreacion
        {
            get
            {
                return _fechaCreacion;
            }
            set
            {
                // DateTime comparison with != looks at the tick count only, so values that differ
                // only in Kind count as equal and are not recorded.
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
        private Nullable<long> _usrModificacion;
    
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
        private Nullable<System.DateTime> _fechaModificacion;
    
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
        private Nullable<double> _dato1;
    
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
        private Nullable<double> _dato2;
    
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
        private Nullable<double> _dato3;
    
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
        private string _dato4;
    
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
        private string _dato5;
    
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
        private string _dato6;
    
        [DataMember]
        public byte[] RowVersion
        {
            get
            {
                return _rowVersion;
            }
            set
            {
                // For the byte array, != compares references: a new array with identical bytes
                // counts as a change and is recorded, while bytes changed inside the same array
                // are not seen here.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
        private byte[] _rowVersion;
    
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
        private bool _borrado;
    
        [DataMember]
        public bool PreImpresoCorrelativo
        {
            get
            {
                return _preImpresoCorrelativo;
            }
            set
            {
                if (_preImpresoCorrelativo != value)
                {
                    ChangeTracker.RecordOriginalValue("PreImpresoCorrelativo", _preImpresoCorrelativo);
                    _preImpresoCorrelativo = value;
                    OnPropertyChanged("PreImpresoCorrelativo");
                }
            }
        }
        private bool _preImpresoCorrelativo;
    
        [DataMember]
        public bool RequiereFactura
        {
            get
            {
                return _requiereFactura;
            }
            set
            {
                if (_requiereFactura != value)
                {
                    ChangeTracker.RecordOriginalValue("RequiereFactura", _requiereFactura);
                    _requiereFactura = value;
                    OnPropertyChanged("RequiereFactura");
                }
            }
        }
        private bool _requiereFactura;
    
        [DataMember]
        public bool EsDevolucion
        {
            get
            {
                return _esDevolucion;
            }
            set
            {
                if (_esDevolucion != value)
                {
                    ChangeTracker.RecordOriginalValue("EsDevolucion", _esDevolucion);
                    _esDevolucion = value;
                    OnPropertyChanged("EsDevolucion");
                }
            }
        }
        private bool _esDevolucion;
    
        /// <summary>
        /// Points to another TipoDocumento; the check below compares with that object's
        /// IDTipoDocumento, and the inverse side is its TipoDocsContraDoc collection.
        /// </summary>
        [DataMember]
        public Nullable<long> IDTipoDocContraDoc
        {
            get
            {
                return _iDTipoDocContraDoc;
            }
            set
            {
                if (_iDTipoDocContraDoc != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoDocContraDoc", _iDTipoDocContraDoc);
                    if (!IsDeserializing)
                    {
                        if (TipoDocContraDoc != null && TipoDocContraDoc.IDTipoDocumento != value)
                        {
                            TipoDocContraDoc = null;
                        }
                    }
                    _iDTipoDocContraDoc = value;
                    OnPropertyChanged("IDTipoDocContraDoc");
                }
            }
        }
        private Nullable<long> _iDTipoDocContraDoc;
    
        /// <summary>
        /// Second self-reference to TipoDocumento; its inverse side is TipoDocsGeneracionVale on
        /// the referenced instance.
        /// </summary>
        [DataMember]
        public Nullable<long> IDTipoDocGeneracionVale
        {
            get
            {
                return _iDTipoDocGeneracionVale;
            }
            set
            {
                if (_iDTipoDocGeneracionVale != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoDocGeneracionVale", _iDTipoDocGeneracionVale);
                    if (!IsDeserializing)
                    {
                        if (TipoDocGeneracionVale != null && TipoDocGeneracionVale.IDTipoDocumento != value)
                        {
                            TipoDocGeneracionVale = null;
                        }
                    }
                    _iDTipoDocGeneracionVale = value;
                    OnPropertyChanged("IDTipoDocGeneracionVale");
                }
            }
        }
        private Nullable<long> _iDTipoDocGeneracionVale;
    
        [DataMember]
        public string TextoVias
        {
            get
            {
                return _textoVias;
            }
            set
            {
                if (_textoVias != value)
                {
                    ChangeTracker.RecordOriginalValue("TextoVias", _textoVias);
                    _textoVias = value;
                    OnPropertyChanged("TextoVias");
                }
            }
        }
        private string _textoVias;
    
        /// <summary>
        /// Stored integer behind ModoImpresion; the constructor stores Formulario through it, and
        /// ImprimirDocumentoInterno is false only for NO_IMPRIME.
        /// </summary>
        [DataMember]
        public int tModoImpresion
        {
            get
            {
                return _tModoImpresion;
            }
            set
            {
                if (_tModoImpresion != value)
                {
                    ChangeTracker.RecordOriginalValue("tModoImpresion", _tModoImpresion);
                    _tModoImpresion = value;
                    OnPropertyChanged("tModoImpresion");
                }
            }
        }
        private int _tModoImpresion;
    
        /// <summary>
        /// Stored integer behind Modo; Manual, EsExpo, Fiscal and EsCFE in the partial class all
        /// derive from it.
        /// </summary>
        [DataMember]
        public int tModo
        {
            get
            {
                return _tModo;
            }
            set
            {
                if (_tModo != value)
                {
                    ChangeTracker.RecordOriginalValue("tModo", _tModo);
                    _tModo = value;
                    OnPropertyChanged("tModo");
                }
            }
        }
        private int _tModo;
    
        /// <summary>
        /// Stored integer behind the CondicionIVA enum property, cast both ways without range
        /// checks.
        /// </summary>
        [DataMember]
        public int tCondicionIVA
        {
            get
            {
                return _tCondicionIVA;
            }
            set
            {
                if (_tCondicionIVA != value)
                {
                    ChangeTracker.RecordOriginalValue("tCondicionIVA", _tCondicionIVA);
                    _tCondicionIVA = value;
                    OnPropertyChanged("tCondicionIVA");
                }
            }
        }
        private int _tCondicionIVA;
    
        [DataMember]
        public Nullable<long> ID_Reporte_Layout
        {
            get
            {
                return _iD_Reporte_Layout;
            }
            set
            {
                if (_iD_Reporte_Layout != value)
                {
                    ChangeTracker.RecordOriginalValue("ID_Reporte_Layout", _iD_Reporte_Layout);
                    if (!IsDeserializing)
                    {
                        // The layout is matched by its IDReporteLayout; the inverse collection on
                        // ReporteLayout is Tipo_Documento.
                        if (Reporte_Layout != null && Reporte_Layout.IDReporteLayout != value)
                        {
                            Reporte_Layout = null;
                        }
                    }
                    _iD_Reporte_Layout = value;
                    OnPropertyChanged("ID_Reporte_Layout");
                }
            }
        }
        private Nullable<long> _iD_Reporte_Layout;
    
        /// <summary>
        /// Nullable, unlike the other stored enum integers: TipoDocumentoRemitoDestino reads null
        /// as NoEspecificado, and its setter always writes a value.
        /// </summary>
        [DataMember]
        public Nullable<int> tTipoDocDestino
        {
            get
            {
                return _tTipoDocDestino;
            }
            set
            {
                if (_tTipoDocDestino != value)
                {
                    ChangeTracker.RecordOriginalValue("tTipoDocDestino", _tTipoDocDestino);
                    _tTipoDocDestino = value;
                    OnPropertyChanged("tTipoDocDestino");
                }
            }
        }
        private Nullable<int> _tTipoDocDestino;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// Collections from here on are created on first read and subscribed at once, so reading
        /// one on a fresh instance never yields null and the first Add already reaches its Fixup
        /// handler.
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
                    // Replacing a collection does not raise CollectionChanged for its items, so no
                    // fixup runs; the swap is therefore refused while tracking is on, unless
                    // ManualPropertySet is set.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    // The handler moves from the old collection to the new one, so later edits to
                    // the discarded collection no longer reach this entity; items already in the
                    // new collection get no fixup.
                    if (_documentos != null)
                    {
                        _documentos.CollectionChanged -= FixupDocumentos;
                    }
                    _documentos = value;
                    if (_documentos != null)
                    {
                        _documentos.CollectionChanged += FixupDocumentos;
                    }
                    // With ManualPropertySet, the assignment raises no notification.
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Documentos");
                }
            }
        }
        private TrackableCollection<Documento> _documentos;
    
        /// <summary>
        /// Reference setters compare with ReferenceEquals, so assigning a different instance that
        /// represents the same image still runs the fixup, and reassigning the same instance does
        /// nothing.
        /// </summary>
        [DataMember]
        public Imagen ImagenMenu
        {
            get
            {
                return _imagenMenu;
            }
            set
            {
                if (!ReferenceEquals(_imagenMenu, value))
                {
                    // previousValue matters only to the fixup, which is skipped under
                    // ManualPropertySet; in that mode IDImagenMenu and the old image's
                    // TiposDocumento collection stay as they were.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _imagenMenu;
                    _imagenMenu = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupImagenMenu(previousValue);
                        OnNavigationPropertyChanged("ImagenMenu");
                    }
                }
            }
        }
        private Imagen _imagenMenu;
    
        /// <summary>
        /// Holds POS objects; FixupPOSs sets each one's TipoDocumentoFacturacionDefault to this
        /// entity, so the association is named by that reference, not by the collection.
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
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("POSs");
                }
            }
        }
        private TrackableCollection<POS> _pOSs;
    
        /// <summary>
        /// The only collection here whose items are also wired to this entity's tracker for cascade
        /// deletion, both on replacement below and in FixupSucursalesNumeradoresDocumentos.
        /// </summary>
        [DataMember]
        public TrackableCollection<SucursalNumeradorDoc> SucursalesNumeradoresDocumentos
        {
            get
            {
                if (_sucursalesNumeradoresDocumentos == null)
                {
                    _sucursalesNumeradoresDocumentos = new TrackableCollection<SucursalNumeradorDoc>();
                    _sucursalesNumeradoresDocumentos.CollectionChanged += FixupSucursalesNumeradoresDocumentos;
                }
                return _sucursalesNumeradoresDocumentos;
            }
            set
            {
                if (!ReferenceEquals(_sucursalesNumeradoresDocumentos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_sucursalesNumeradoresDocumentos != null)
                    {
                        _sucursalesNumeradoresDocumentos.CollectionChanged -= FixupSucursalesNumeradoresDocumentos;
                        foreach (var item in _sucursalesNumeradoresDocumentos)
                        {
                            // Each old item's HandleCascadeDelete is unhooked before the
                            // collection is dropped, so deleting this entity later does not mark
                            // items of the discarded collection as deleted.
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _sucursalesNumeradoresDocumentos = value;
                    if (_sucursalesNumeradoresDocumentos != null)
                    {
                        _sucursalesNumeradoresDocumentos.CollectionChanged += FixupSucursalesNumeradoresDocumentos;
                        foreach (var item in _sucursalesNumeradoresDocumentos)
                        {
                            // Items of the new collection are hooked, so when this tracker
                            // announces the Deleted state, each item's HandleCascadeDelete runs.
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("SucursalesNumeradoresDocumentos");
                }
            }
        }
        private TrackableCollection<SucursalNumeradorDoc> _sucursalesNumeradoresDocumentos;
    
        /// <summary>
        /// Exit stock movement type; its inverse is TiposDocumentosSalida and its key is
        /// IDTipoMovimientoStockSalida.
        /// </summary>
        [DataMember]
        public TipoMovimientoStock TipoMovimientoStockSalida
        {
            get
            {
                return _tipoMovimientoStockSalida;
            }
            set
            {
                if (!ReferenceEquals(_tipoMovimientoStockSalida, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _tipoMovimientoStockSalida;
                    _tipoMovimientoStockSalida = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTipoMovimientoStockSalida(previousValue);
                        OnNavigationPropertyChanged("TipoMovimientoStockSalida");
                    }
                }
            }
        }
        private TipoMovimientoStock _tipoMovimientoStockSalida;
    
        /// <summary>
        /// Points to the same entity type as TipoMovimientoStockSalida; the two are kept apart by
        /// which collection on TipoMovimientoStock receives this entity, TiposDocumentosEntrada
        /// here.
        /// </summary>
        [DataMember]
        public TipoMovimientoStock TipoMovimientoStockEntrada
        {
            get
            {
                return _tipoMovimientoStockEntrada;
            }
            set
            {
                if (!ReferenceEquals(_tipoMovimientoStockEntrada, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _tipoMovimientoStockEntrada;
                    _tipoMovimientoStockEntrada = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTipoMovimientoStockEntrada(previousValue);
                        OnNavigationPropertyChanged("TipoMovimientoStockEntrada");
                    }
                }
            }
        }
        private TipoMovimientoStock _tipoMovimientoStockEntrada;
    
        /// <summary>
        /// Holds ConfiguracionMenuPOS objects whose TipoDocumento reference points here, maintained
        /// by FixupTiposDocumentosUsuarios.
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
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("TiposDocumentosUsuarios");
                }
            }
        }
        private TrackableCollection<ConfiguracionMenuPOS> _tiposDocumentosUsuarios;
    
        /// <summary>
        /// Property and entity type share the name TipoMovimientoCaja, so inside this class the
        /// bare name refers to the property.
        /// </summary>
        [DataMember]
        public TipoMovimientoCaja TipoMovimientoCaja
        {
            get
            {
                return _tipoMovimientoCaja;
            }
            set
            {
                if (!ReferenceEquals(_tipoMovimientoCaja, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _tipoMovimientoCaja;
                    _tipoMovimientoCaja = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTipoMovimientoCaja(previousValue);
                        OnNavigationPropertyChanged("TipoMovimientoCaja");
                    }
                }
            }
        }
        private TipoMovimientoCaja _tipoMovimientoCaja;
    
        /// <summary>
        /// Inverse of TipoDocContraDoc: the other TipoDocumento instances whose TipoDocContraDoc is
        /// this one. Both ends live in this class, so an add here sets the item's reference, which
        /// runs its FixupTipoDocContraDoc and finds this entity already present.
        /// </summary>
        [DataMember]
        public TrackableCollection<TipoDocumento> TipoDocsContraDoc
        {
            get
            {
                if (_tipoDocsContraDoc == null)
                {
                    _tipoDocsContraDoc = new TrackableCollection<TipoDocumento>();
                    _tipoDocsContraDoc.CollectionChanged += FixupTipoDocsContraDoc;
                }
                return _tipoDocsContraDoc;
            }
            set
            {
                if (!ReferenceEquals(_tipoDocsContraDoc, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_tipoDocsContraDoc != null)
                    {
                        _tipoDocsContraDoc.CollectionChanged -= FixupTipoDocsContraDoc;
                    }
                    _tipoDocsContraDoc = value;
                    if (_tipoDocsContraDoc != null)
                    {
                        _tipoDocsContraDoc.CollectionChanged += FixupTipoDocsContraDoc;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("TipoDocsContraDoc");
                }
            }
        }
        private TrackableCollection<TipoDocumento> _tipoDocsContraDoc;
    
        /// <summary>
        /// Self-reference whose key is IDTipoDocContraDoc; FixupTipoDocContraDoc adds this entity
        /// to the target's TipoDocsContraDoc.
        /// </summary>
        [DataMember]
        public TipoDocumento TipoDocContraDoc
        {
            get
            {
                return _tipoDocContraDoc;
            }
            set
            {
                if (!ReferenceEquals(_tipoDocContraDoc, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _tipoDocContraDoc;
                    _tipoDocContraDoc = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTipoDocContraDoc(previousValue);
                        OnNavigationPropertyChanged("TipoDocContraDoc");
                    }
                }
            }
        }
        private TipoDocumento _tipoDocContraDoc;
    
        /// <summary>
        /// Inverse of TipoDocGeneracionVale, kept in step by FixupTipoDocsGeneracionVale on this
        /// side and FixupTipoDocGeneracionVale on the item side.
        /// </summary>
        [DataMember]
        public TrackableCollection<TipoDocumento> TipoDocsGeneracionVale
        {
            get
            {
                if (_tipoDocsGeneracionVale == null)
                {
                    _tipoDocsGeneracionVale = new TrackableCollection<TipoDocumento>();
                    _tipoDocsGeneracionVale.CollectionChanged += FixupTipoDocsGeneracionVale;
                }
                return _tipoDocsGeneracionVale;
            }
            set
            {
                if (!ReferenceEquals(_tipoDocsGeneracionVale, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_tipoDocsGeneracionVale != null)
                    {
                        _tipoDocsGeneracionVale.CollectionChanged -= FixupTipoDocsGeneracionVale;
                    }
                    _tipoDocsGeneracionVale = value;
                    if (_tipoDocsGeneracionVale != null)
                    {
                        _tipoDocsGeneracionVale.CollectionChanged += FixupTipoDocsGeneracionVale;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("TipoDocsGeneracionVale");
                }
            }
        }
        private TrackableCollection<TipoDocumento> _tipoDocsGeneracionVale;
    
        [DataMember]
        public TipoDocumento TipoDocGeneracionVale
        {
            get
            {
                return _tipoDocGeneracionVale;
            }
            set
            {
                if (!ReferenceEquals(_tipoDocGeneracionVale, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _tipoDocGeneracionVale;
                    _tipoDocGeneracionVale = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTipoDocGeneracionVale(previousValue);
                        OnNavigationPropertyChanged("TipoDocGeneracionVale");
                    }
                }
            }
        }
        private TipoDocumento _tipoDocGeneracionVale;
    
        /// <summary>
        /// Holds ConfiguracionContableVale objects linked through their TipoDocumento reference.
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
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Conf_Contable_Vale");
                }
            }
        }
        private TrackableCollection<ConfiguracionContableVale> _conf_Contable_Vale;
    
        /// <summary>
        /// Holds ArqueoValorCaja objects linked through their TipoDocVale reference, not a
        /// reference named TipoDocumento.
        /// </summary>
        [DataMember]
        public TrackableCollection<ArqueoValorCaja> Arqueo_Valor_Caja
        {
            get
            {
                if (_arqueo_Valor_Caja == null)
                {
                    _arqueo_Valor_Caja = new TrackableCollection<ArqueoValorCaja>();
                    _arqueo_Valor_Caja.CollectionChanged += FixupArqueo_Valor_Caja;
                }
                return _arqueo_Valor_Caja;
            }
            set
            {
                if (!ReferenceEquals(_arqueo_Valor_Caja, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_arqueo_Valor_Caja != null)
                    {
                        _arqueo_Valor_Caja.CollectionChanged -= FixupArqueo_Valor_Caja;
                    }
                    _arqueo_Valor_Caja = value;
                    if (_arqueo_Valor_Caja != null)
                    {
                        _arqueo_Valor_Caja.CollectionChanged += FixupArqueo_Valor_Caja;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Arqueo_Valor_Caja");
                }
            }
        }
        private TrackableCollection<ArqueoValorCaja> _arqueo_Valor_Caja;
    
        /// <summary>
        /// Also linked through a TipoDocVale reference, on MovimientoCaja.
        /// </summary>
        [DataMember]
        public TrackableCollection<MovimientoCaja> Movimiento_Caja
        {
            get
            {
                if (_movimiento_Caja == null)
                {
                    _movimiento_Caja = new TrackableCollection<MovimientoCaja>();
                    _movimiento_Caja.CollectionChanged += FixupMovimiento_Caja;
                }
                return _movimiento_Caja;
            }
            set
            {
                if (!ReferenceEquals(_movimiento_Caja, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_movimiento_Caja != null)
                    {
                        _movimiento_Caja.CollectionChanged -= FixupMovimiento_Caja;
                    }
                    _movimiento_Caja = value;
                    if (_movimiento_Caja != null)
                    {
                        _movimiento_Caja.CollectionChanged += FixupMovimiento_Caja;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Movimiento_Caja");
                }
            }
        }
        private TrackableCollection<MovimientoCaja> _movimiento_Caja;
    
        /// <summary>
        /// Layout reference; its key is ID_Reporte_Layout, and the inverse is Tipo_Documento on
        /// ReporteLayout.
        /// </summary>
        [DataMember]
        public ReporteLayout Reporte_Layout
        {
            get
            {
                return _reporte_Layout;
            }
            set
            {
                if (!ReferenceEquals(_reporte_Layout, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _reporte_Layout;
                    _reporte_Layout = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupReporte_Layout(previousValue);
                        OnNavigationPropertyChanged("Reporte_Layout");
                    }
                }
            }
        }
        private ReporteLayout _reporte_Layout;
    
        [DataMember]
        public TrackableCollection<DocumentoFormularioOtros> DocumentoFormularioOtros
        {
            get
            {
                if (_documentoFormularioOtros == null)
                {
                    _documentoFormularioOtros = new TrackableCollection<DocumentoFormularioOtros>();
                    _documentoFormularioOtros.CollectionChanged += FixupDocumentoFormularioOtros;
                }
                return _documentoFormularioOtros;
            }
            set
            {
                if (!ReferenceEquals(_documentoFormularioOtros, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_documentoFormularioOtros != null)
                    {
                        _documentoFormularioOtros.CollectionChanged -= FixupDocumentoFormularioOtros;
                    }
                    _documentoFormularioOtros = value;
                    if (_documentoFormularioOtros != null)
                    {
                        _documentoFormularioOtros.CollectionChanged += FixupDocumentoFormularioOtros;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("DocumentoFormularioOtros");
                }
            }
        }
        private TrackableCollection<DocumentoFormularioOtros> _documentoFormularioOtros;
    
        /// <summary>
        /// Both this and Cliente_Mayorista hold ClienteMayorista objects; they differ by which
        /// reference on the item points here: TipoDocumentoDefault for this collection,
        /// TipoDocRemitoDefault for the other.
        /// </summary>
        [DataMember]
        public TrackableCollection<ClienteMayorista> ClientesMayoristasTipoDocDefault
        {
            get
            {
                if (_clientesMayoristasTipoDocDefault == null)
                {
                    _clientesMayoristasTipoDocDefault = new TrackableCollection<ClienteMayorista>();
                    _clientesMayoristasTipoDocDefault.CollectionChanged += FixupClientesMayoristasTipoDocDefault;
                }
                return _clientesMayoristasTipoDocDefault;
            }
            set
            {
                if (!ReferenceEquals(_clientesMayoristasTipoDocDefault, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_clientesMayoristasTipoDocDefault != null)
                    {
                        _clientesMayoristasTipoDocDefault.CollectionChanged -= FixupClientesMayoristasTipoDocDefault;
                    }
                    _clientesMayoristasTipoDocDefault = value;
                    if (_clientesMayoristasTipoDocDefault != null)
                    {
                        _clientesMayoristasTipoDocDefault.CollectionChanged += FixupClientesMayoristasTipoDocDefault;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ClientesMayoristasTipoDocDefault");
                }
            }
        }
        private TrackableCollection<ClienteMayorista> _clientesMayoristasTipoDocDefault;
    
        [DataMember]
        public TrackableCollection<ClienteMayorista> Cliente_Mayorista
        {
            get
            {
                if (_cliente_Mayorista == null)
                {
                    _cliente_Mayorista = new TrackableCollection<ClienteMayorista>();
                    _cliente_Mayorista.CollectionChanged += FixupCliente_Mayorista;
                }
                return _cliente_Mayorista;
            }
            set
            {
                if (!ReferenceEquals(_cliente_Mayorista, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_cliente_Mayorista != null)
                    {
                        _cliente_Mayorista.CollectionChanged -= FixupCliente_Mayorista;
                    }
                    _cliente_Mayorista = value;
                    if (_cliente_Mayorista != null)
                    {
                        _cliente_Mayorista.CollectionChanged += FixupCliente_Mayorista;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Cliente_Mayorista");
                }
            }
        }
        private TrackableCollection<ClienteMayorista> _cliente_Mayorista;
    
        /// <summary>
        /// Many-to-many link with Rol: no key property is involved, and FixupRolesAutorizados keeps
        /// this entity inside each role's Tipo_Documento collection.
        /// </summary>
        [DataMember]
        public TrackableCollection<Rol> RolesAutorizados
        {
            get
            {
                if (_rolesAutorizados == null)
                {
                    _rolesAutorizados = new TrackableCollection<Rol>();
                    _rolesAutorizados.CollectionChanged += FixupRolesAutorizados;
                }
                return _rolesAutorizados;
            }
            set
            {
                if (!ReferenceEquals(_rolesAutorizados, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_rolesAutorizados != null)
                    {
                        _rolesAutorizados.CollectionChanged -= FixupRolesAutorizados;
                    }
                    _rolesAutorizados = value;
                    if (_rolesAutorizados != null)
                    {
                        _rolesAutorizados.CollectionChanged += FixupRolesAutorizados;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("RolesAutorizados");
                }
            }
        }
        private TrackableCollection<Rol> _rolesAutorizados;

        #endregion

        #region ChangeTracking
    
        /// <summary>
        /// Scalar change handling: an Unchanged or Modified entity becomes Modified, an Added one
        /// stays Added and a Deleted one stays Deleted; listeners are then told which property
        /// changed.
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
        /// Navigation changes only notify and leave the state alone; the fixups record relationship
        /// changes in the tracker through the original-value and collection-change calls instead.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Implemented explicitly, so subscribers attach through an INotifyPropertyChanged
        /// reference; both raise methods invoke the private event behind it.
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
        /// Created on first read and subscribed to HandleObjectStateChanging; since every setter
        /// reads it, the first assignment, including those in the constructor, creates the tracker.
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
            // Replacing the tracker moves the HandleObjectStateChanging subscription; assigning
            // null leaves none, and the next read creates a fresh tracker. Cascade subscriptions
            // added by FixupSucursalesNumeradoresDocumentos stay on the old tracker.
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
        /// Before this entity becomes Deleted, its navigation properties are cleared, so related
        /// entities no longer point at it.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        /// <summary>
        /// Subscribed to another entity's tracker, as this class does for each
        /// SucursalNumeradorDoc; when that tracker announces Deleted, this entity calls
        /// MarkAsDeleted on itself.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
    
        /// <summary>
        /// True only between OnDeserializingMethod and OnDeserializedMethod; fixups and the key
        /// setters read it to leave incoming data untouched.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        /// <summary>
        /// After the serializer has filled the object, tracking is switched on, so later edits are
        /// recorded.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        
        /// <summary>
        /// References set to null here pass through their setters and thus their Fixup methods,
        /// which remove this entity from the other side's collection and set the matching key to
        /// null.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Documentos.Clear();
            ImagenMenu = null;
            POSs.Clear();
            SucursalesNumeradoresDocumentos.Clear();
            TipoMovimientoStockSalida = null;
            TipoMovimientoStockEntrada = null;
            TiposDocumentosUsuarios.Clear();
            TipoMovimientoCaja = null;
            TipoDocsContraDoc.Clear();
            TipoDocContraDoc = null;
            TipoDocsGeneracionVale.Clear();
            TipoDocGeneracionVale = null;
            Conf_Contable_Vale.Clear();
            Arqueo_Valor_Caja.Clear();
            Movimiento_Caja.Clear();
            Reporte_Layout = null;
            DocumentoFormularioOtros.Clear();
            ClientesMayoristasTipoDocDefault.Clear();
            Cliente_Mayorista.Clear();
            RolesAutorizados.Clear();
        }

        #endregion

        #region Association Fixup
    
        /// <summary>
        /// Reference fixup, run after the field changes: remove this entity from the previous
        /// image's collection, add it to the new one's, copy or clear the key, then update the
        /// tracker's original value. The previous-image part runs whenever previousValue is not
        /// null.
        /// </summary>
        private void FixupImagenMenu(Imagen previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // The Contains check makes removal harmless when the previous side never held this
            // entity.
            if (previousValue != null && previousValue.TiposDocumento.Contains(this))
            {
                previousValue.TiposDocumento.Remove(this);
            }
    
            if (ImagenMenu != null)
            {
                if (!ImagenMenu.TiposDocumento.Contains(this))
                {
                    ImagenMenu.TiposDocumento.Add(this);
                }
                // The key is copied from the image, so IDImagenMenu follows whichever image is
                // assigned, and setting it through its setter records the old key.
                IDImagenMenu = ImagenMenu.IDImagen;
            }
            else if (!skipKeys)
            {
                // The setters above pass only previousValue, so skipKeys stays false there and
                // setting the reference to null always clears the key.
                IDImagenMenu = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the reference is set back to the value stored as its original, that entry is
                // removed, so no change remains. Example: original A, set to B records A; set back
                // to A finds A stored and removes the entry.
                if (ChangeTracker.OriginalValues.ContainsKey("ImagenMenu") 
                    && ChangeTracker.OriginalValues["ImagenMenu"] == ImagenMenu)
                {
                    ChangeTracker.OriginalValues.Remove("ImagenMenu");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ImagenMenu", previousValue);
                }
                // An image that is not yet tracking starts tracking once it is attached to a
                // tracked entity.
                if (ImagenMenu != null && !ImagenMenu.ChangeTracker.ChangeTrackingEnabled)
                {
                    ImagenMenu.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same sequence as FixupImagenMenu, on the stock movement type's TiposDocumentosSalida
        /// collection and IDTipoMovimientoStockSalida.
        /// </summary>
        private void FixupTipoMovimientoStockSalida(TipoMovimientoStock previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.TiposDocumentosSalida.Contains(this))
            {
                previousValue.TiposDocumentosSalida.Remove(this);
            }
    
            if (TipoMovimientoStockSalida != null)
            {
                if (!TipoMovimientoStockSalida.TiposDocumentosSalida.Contains(this))
                {
                    TipoMovimientoStockSalida.TiposDocumentosSalida.Add(this);
                }
                // Copying the ID through the key setter is safe from re-entry: the key setter only
                // clears the reference when IDs differ, and here they match.
                IDTipoMovimientoStockSalida = TipoMovimientoStockSalida.IDTipoMovimientoStock;
            }
            else if (!skipKeys)
            {
                IDTipoMovimientoStockSalida = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TipoMovimientoStockSalida") 
                    && ChangeTracker.OriginalValues["TipoMovimientoStockSalida"] == TipoMovimientoStockSalida)
                {
                    ChangeTracker.OriginalValues.Remove("TipoMovimientoStockSalida");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TipoMovimientoStockSalida", previousValue);
                }
                if (TipoMovimientoStockSalida != null && !TipoMovimientoStockSalida.ChangeTracker.ChangeTrackingEnabled)
                {
                    TipoMovimientoStockSalida.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Entry variant: same steps against TiposDocumentosEntrada and
        /// IDTipoMovimientoStockEntrada.
        /// </summary>
        private void FixupTipoMovimientoStockEntrada(TipoMovimientoStock previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.TiposDocumentosEntrada.Contains(this))
            {
                previousValue.TiposDocumentosEntrada.Remove(this);
            }
    
            if (TipoMovimientoStockEntrada != null)
            {
                if (!TipoMovimientoStockEntrada.TiposDocumentosEntrada.Contains(this))
                {
                    TipoMovimientoStockEntrada.TiposDocumentosEntrada.Add(this);
                }
                IDTipoMovimientoStockEntrada = TipoMovimientoStockEntrada.IDTipoMovimientoStock;
            }
            else if (!skipKeys)
            {
                IDTipoMovimientoStockEntrada = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TipoMovimientoStockEntrada") 
                    && ChangeTracker.OriginalValues["TipoMovimientoStockEntrada"] == TipoMovimientoStockEntrada)
                {
                    ChangeTracker.OriginalValues.Remove("TipoMovimientoStockEntrada");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TipoMovimientoStockEntrada", previousValue);
                }
                if (TipoMovimientoStockEntrada != null && !TipoMovimientoStockEntrada.ChangeTracker.ChangeTrackingEnabled)
                {
                    TipoMovimientoStockEntrada.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Cash movement variant, using TiposDocumentos on TipoMovimientoCaja and
        /// IDTipoMovimientoCaja.
        /// </summary>
        private void FixupTipoMovimientoCaja(TipoMovimientoCaja previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.TiposDocumentos.Contains(this))
            {
                previousValue.TiposDocumentos.Remove(this);
            }
    
            if (TipoMovimientoCaja != null)
            {
                if (!TipoMovimientoCaja.TiposDocumentos.Contains(this))
                {
                    TipoMovimientoCaja.TiposDocumentos.Add(this);
                }
                IDTipoMovimientoCaja = TipoMovimientoCaja.IDTipoMovimientoCaja;
            }
            else if (!skipKeys)
            {
                IDTipoMovimientoCaja = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TipoMovimientoCaja") 
                    && ChangeTracker.OriginalValues["TipoMovimientoCaja"] == TipoMovimientoCaja)
                {
                    ChangeTracker.OriginalValues.Remove("TipoMovimientoCaja");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TipoMovimientoCaja", previousValue);
                }
                if (TipoMovimientoCaja != null && !TipoMovimientoCaja.ChangeTracker.ChangeTrackingEnabled)
                {
                    TipoMovimientoCaja.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Self-referencing variant: previousValue and the new reference are both TipoDocumento
        /// instances, and their TipoDocsContraDoc collections run FixupTipoDocsContraDoc on the add
        /// or remove.
        /// </summary>
        private void FixupTipoDocContraDoc(TipoDocumento previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.TipoDocsContraDoc.Contains(this))
            {
                previousValue.TipoDocsContraDoc.Remove(this);
            }
    
            if (TipoDocContraDoc != null)
            {
                if (!TipoDocContraDoc.TipoDocsContraDoc.Contains(this))
                {
                    // Adding to the target's TipoDocsContraDoc runs its FixupTipoDocsContraDoc,
                    // which sets this entity's TipoDocContraDoc to the value it already holds, so
                    // ReferenceEquals stops the setter there.
                    TipoDocContraDoc.TipoDocsContraDoc.Add(this);
                }
                IDTipoDocContraDoc = TipoDocContraDoc.IDTipoDocumento;
            }
            else if (!skipKeys)
            {
                IDTipoDocContraDoc = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TipoDocContraDoc") 
                    && ChangeTracker.OriginalValues["TipoDocContraDoc"] == TipoDocContraDoc)
                {
                    ChangeTracker.OriginalValues.Remove("TipoDocContraDoc");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TipoDocContraDoc", previousValue);
                }
                if (TipoDocContraDoc != null && !TipoDocContraDoc.ChangeTracker.ChangeTrackingEnabled)
                {
                    TipoDocContraDoc.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same self-referencing pattern for TipoDocGeneracionVale and its inverse collection
        /// TipoDocsGeneracionVale.
        /// </summary>
        private void FixupTipoDocGeneracionVale(TipoDocumento previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.TipoDocsGeneracionVale.Contains(this))
            {
                previousValue.TipoDocsGeneracionVale.Remove(this);
            }
    
            if (TipoDocGeneracionVale != null)
            {
                if (!TipoDocGeneracionVale.TipoDocsGeneracionVale.Contains(this))
                {
                    TipoDocGeneracionVale.TipoDocsGeneracionVale.Add(this);
                }
                IDTipoDocGeneracionVale = TipoDocGeneracionVale.IDTipoDocumento;
            }
            else if (!skipKeys)
            {
                IDTipoDocGeneracionVale = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TipoDocGeneracionVale") 
                    && ChangeTracker.OriginalValues["TipoDocGeneracionVale"] == TipoDocGeneracionVale)
                {
                    ChangeTracker.OriginalValues.Remove("TipoDocGeneracionVale");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TipoDocGeneracionVale", previousValue);
                }
                if (TipoDocGeneracionVale != null && !TipoDocGeneracionVale.ChangeTracker.ChangeTrackingEnabled)
                {
                    TipoDocGeneracionVale.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Layout variant, using Tipo_Documento on ReporteLayout and ID_Reporte_Layout.
        /// </summary>
        private void FixupReporte_Layout(ReporteLayout previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Tipo_Documento.Contains(this))
            {
                previousValue.Tipo_Documento.Remove(this);
            }
    
            if (Reporte_Layout != null)
            {
                if (!Reporte_Layout.Tipo_Documento.Contains(this))
                {
                    Reporte_Layout.Tipo_Documento.Add(this);
                }
                ID_Reporte_Layout = Reporte_Layout.IDReporteLayout;
            }
            else if (!skipKeys)
            {
                ID_Reporte_Layout = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Reporte_Layout") 
                    && ChangeTracker.OriginalValues["Reporte_Layout"] == Reporte_Layout)
                {
                    ChangeTracker.OriginalValues.Remove("Reporte_Layout");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Reporte_Layout", previousValue);
                }
                if (Reporte_Layout != null && !Reporte_Layout.ChangeTracker.ChangeTrackingEnabled)
                {
                    Reporte_Layout.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Collection fixup: for new items, point their reference here, start their tracking and
        /// record the addition; for old items, clear the reference only if it still points here and
        /// record the removal.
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
                    // Setting the item's reference runs the item's own fixup, which finds this
                    // entity's collection already holding the item and adds nothing.
                    item.TipoDocumento = this;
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
                    // An item already moved to another TipoDocumento keeps its new reference; only
                    // a reference still pointing here is cleared.
                    if (ReferenceEquals(item.TipoDocumento, this))
                    {
                        item.TipoDocumento = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Documentos", item);
                    }
                }
            }
        }
    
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
                    // For POS items, the reference set is TipoDocumentoFacturacionDefault.
                    item.TipoDocumentoFacturacionDefault = this;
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
                    if (ReferenceEquals(item.TipoDocumentoFacturacionDefault, this))
                    {
                        item.TipoDocumentoFacturacionDefault = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("POSs", item);
                    }
                }
            }
        }
    
        private void FixupSucursalesNumeradoresDocumentos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (SucursalNumeradorDoc item in e.NewItems)
                {
                    item.TipoDocumento = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("SucursalesNumeradoresDocumentos", item);
                    }
                    // Hooked whether or not tracking is on, so deleting this entity marks every
                    // SucursalNumeradorDoc added since as deleted.
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (SucursalNumeradorDoc item in e.OldItems)
                {
                    if (ReferenceEquals(item.TipoDocumento, this))
                    {
                        item.TipoDocumento = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SucursalesNumeradoresDocumentos", item);
                    }
                    // Unhooked on removal, so an item taken out of the collection survives a later
                    // deletion of this entity.
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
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
                    item.TipoDocumento = this;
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
                    if (ReferenceEquals(item.TipoDocumento, this))
                    {
                        item.TipoDocumento = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("TiposDocumentosUsuarios", item);
                    }
                }
            }
        }
    
        private void FixupTipoDocsContraDoc(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (TipoDocumento item in e.NewItems)
                {
                    // Adding a TipoDocumento here makes this entity its TipoDocContraDoc.
                    item.TipoDocContraDoc = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("TipoDocsContraDoc", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (TipoDocumento item in e.OldItems)
                {
                    if (ReferenceEquals(item.TipoDocContraDoc, this))
                    {
                        item.TipoDocContraDoc = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("TipoDocsContraDoc", item);
                    }
                }
            }
        }
    
        private void FixupTipoDocsGeneracionVale(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (TipoDocumento item in e.NewItems)
                {
                    // Adding a TipoDocumento here makes this entity its TipoDocGeneracionVale.
                    item.TipoDocGeneracionVale = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("TipoDocsGeneracionVale", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (TipoDocumento item in e.OldItems)
                {
                    if (ReferenceEquals(item.TipoDocGeneracionVale, this))
                    {
                        item.TipoDocGeneracionVale = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("TipoDocsGeneracionVale", item);
                    }
                }
            }
        }
    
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
                    item.TipoDocumento = this;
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
                    if (ReferenceEquals(item.TipoDocumento, this))
                    {
                        item.TipoDocumento = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Conf_Contable_Vale", item);
                    }
                }
            }
        }
    
        private void FixupArqueo_Valor_Caja(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ArqueoValorCaja item in e.NewItems)
                {
                    // ArqueoValorCaja items are linked through TipoDocVale.
                    item.TipoDocVale = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Arqueo_Valor_Caja", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ArqueoValorCaja item in e.OldItems)
                {
                    if (ReferenceEquals(item.TipoDocVale, this))
                    {
                        item.TipoDocVale = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Arqueo_Valor_Caja", item);
                    }
                }
            }
        }
    
        private void FixupMovimiento_Caja(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (MovimientoCaja item in e.NewItems)
                {
                    // MovimientoCaja items are linked through TipoDocVale as well.
                    item.TipoDocVale = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Movimiento_Caja", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (MovimientoCaja item in e.OldItems)
                {
                    if (ReferenceEquals(item.TipoDocVale, this))
                    {
                        item.TipoDocVale = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Movimiento_Caja", item);
                    }
                }
            }
        }
    
        private void FixupDocumentoFormularioOtros(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (DocumentoFormularioOtros item in e.NewItems)
                {
                    item.TipoDocumento = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("DocumentoFormularioOtros", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (DocumentoFormularioOtros item in e.OldItems)
                {
                    if (ReferenceEquals(item.TipoDocumento, this))
                    {
                        item.TipoDocumento = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("DocumentoFormularioOtros", item);
                    }
                }
            }
        }
    
        private void FixupClientesMayoristasTipoDocDefault(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ClienteMayorista item in e.NewItems)
                {
                    // Items added here get TipoDocumentoDefault set to this entity.
                    item.TipoDocumentoDefault = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ClientesMayoristasTipoDocDefault", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ClienteMayorista item in e.OldItems)
                {
                    if (ReferenceEquals(item.TipoDocumentoDefault, this))
                    {
                        item.TipoDocumentoDefault = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ClientesMayoristasTipoDocDefault", item);
                    }
                }
            }
        }
    
        private void FixupCliente_Mayorista(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ClienteMayorista item in e.NewItems)
                {
                    // Items added here get TipoDocRemitoDefault set, so the same client can sit in
                    // both ClienteMayorista collections at once.
                    item.TipoDocRemitoDefault = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Cliente_Mayorista", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ClienteMayorista item in e.OldItems)
                {
                    if (ReferenceEquals(item.TipoDocRemitoDefault, this))
                    {
                        item.TipoDocRemitoDefault = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Cliente_Mayorista", item);
                    }
                }
            }
        }
    
        private void FixupRolesAutorizados(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Rol item in e.NewItems)
                {
                    // Many-to-many: this entity is put into the role's Tipo_Documento collection
                    // instead of setting a reference; the Contains check means this side adds it
                    // at most once per pair.
                    if (!item.Tipo_Documento.Contains(this))
                    {
                        item.Tipo_Documento.Add(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("RolesAutorizados", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Rol item in e.OldItems)
                {
                    // On removal the role's collection drops this entity only if present, leaving
                    // the relation empty on both sides.
                    if (item.Tipo_Documento.Contains(this))
                    {
                        item.Tipo_Documento.Remove(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("RolesAutorizados", item);
                    }
                }
            }
        }

        #endregion
    }
}
