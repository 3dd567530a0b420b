/*
 * Holds one document's own fields and its links to company, branch, document type, currency, tax,
 * POS, neighbouring documents and child collections, and keeps both ends of every link consistent
 * in memory. Each scalar setter compares, hands the old value to
 * ChangeTracker.RecordOriginalValue, stores the new one and calls OnPropertyChanged, which also
 * moves an untouched entity to Modified. Reference setters call a matching Fixup method that
 * updates the inverse side, copies the key into the foreign-key property and records the prior
 * reference. Collection properties route CollectionChanged to Fixup handlers that point each child
 * back here and log additions and removals. While DataContract deserialization runs,
 * IsDeserializing suppresses most of this, and tracking is switched on when it ends.
 */
using MileLio.Commons;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Data;
using UniqueConstraint = MileLio.Commons.Utils.UniqueConstraint;
using MileLio.Entities;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference = true makes DataContractSerializer keep object identity, so cycles such as this
    /// document sitting in Empresa.Documentos, or ProximaHoja pointing at a document whose
    /// HojasAnteriores holds this one, serialize as references rather than recursing. The KnownType
    /// list names the concrete types the serializer accepts where a declared member type appears.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Factura))]
    [KnownType(typeof(Remito))]
    [KnownType(typeof(Pedido))]
    [KnownType(typeof(Vale))]
    [KnownType(typeof(HojaRuta))]
    [KnownType(typeof(Recibo))]
    [KnownType(typeof(FacturaCompra))]
    [KnownType(typeof(Empresa))]
    [KnownType(typeof(DocumentoFormulario))]
    [KnownType(typeof(Impuesto))]
    [KnownType(typeof(Moneda))]
    [KnownType(typeof(POS))]
    [KnownType(typeof(Documento))]
    [KnownType(typeof(Sucursal))]
    [KnownType(typeof(TipoDocumento))]
    [KnownType(typeof(MovimientoCaja))]
    [KnownType(typeof(MovimientoStock))]
    [KnownType(typeof(ReimpresionDocumento))]
    [KnownType(typeof(ReciboDocumentoPago))]
    [KnownType(typeof(CFEData))]
    [KnownType(typeof(DocumentoDatosSecundarios))]
    public class Documento : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Read-only mirror of the key, excluded from serialization because IDDocumento already
        /// carries the same field; GetHashCode relies on it.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDDocumento; }
        }

        /// <summary>
        /// Devuelve el nombre de la columna que es la clave primaria o la principal de la tabla en el caso de claves compuestas, usado para LINQ principalmente
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDDocumento"; } }

        /// <summary>
        /// Devuelve el nombre de la columna que es la clave primaria o la principal de la tabla en el caso de claves compuestas, usado para LINQ principalmente
        /// </summary>
        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDDocumento"; } }

        /// <summary>
        /// Indica si la entidad tiene una propiedad que referencia al ID y es via ejemplos IDCiudad = 1, si es NULL no
        /// </summary>
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }
        /// <summary>
        /// Instance counterpart of StaticHasOnePropertyID, fixed to true, for callers that hold an
        /// object rather than the type.
        /// </summary>
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }

        /// <summary>
        /// Primary key. Once tracking is enabled it may only change while the entity is Added; any
        /// other state throws, so a saved document keeps its key. Unlike every other scalar setter
        /// it records no original value.
        /// </summary>
        [DataMember]
        public long IDDocumento
        {
            get { return _iDDocumento; }
            set
            {
                // Assigning the same key is a no-op and does not throw, even on a tracked
                // Unchanged document.
                if (_iDDocumento != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'IDDocumento' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _iDDocumento = value;
                    // OnPropertyChanged marks a non-Added, non-Deleted entity Modified, so
                    // changing the key of an untracked document still changes its state.
                    OnPropertyChanged("IDDocumento");
                }
            }
        }
        private long _iDDocumento;
    
        /// <summary>
        /// Nothing in the constructor sets this, so a new document holds DateTime.MinValue, and
        /// Validate rejects it until a real date is assigned.
        /// </summary>
        [DataMember]
        public System.DateTime FechaDocumento
        {
            get { return _fechaDocumento; }
            set
            {
                if (_fechaDocumento != value)
                {
                    // The old value is recorded before the field is overwritten; swapping these
                    // lines would record the new value as the original.
                    ChangeTracker.RecordOriginalValue("FechaDocumento", _fechaDocumento);
                    _fechaDocumento = value;
                    OnPropertyChanged("FechaDocumento");
                }
            }
        }
        private System.DateTime _fechaDocumento;
    
        /// <summary>
        /// Lifted != on Nullable&lt;DateTime&gt; counts null versus a value as a change, so moving
        /// from null to a date records null as the original.
        /// </summary>
        [DataMember]
        public Nullable<System.DateTime> UltimaReimpresion
        {
            get { return _ultimaReimpresion; }
            set
            {
                if (_ultimaReimpresion != value)
                {
                    ChangeTracker.RecordOriginalValue("UltimaReimpresion", _ultimaReimpresion);
                    _ultimaReimpresion = value;
                    OnPropertyChanged("UltimaReimpresion");
                }
            }
        }
        private Nullable<System.DateTime> _ultimaReimpresion;
    
        /// <summary>
        /// Foreign key to TipoDocumento. Outside deserialization, if a loaded TipoDocumento carries
        /// a different ID it is detached, so the key and the object never disagree; during
        /// deserialization the check is skipped so references being restored are not thrown away.
        /// </summary>
        [DataMember]
        public long IDTipoDocumento
        {
            get { return _iDTipoDocumento; }
            set
            {
                if (_iDTipoDocumento != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoDocumento", _iDTipoDocumento);
                    if (!IsDeserializing)
                    {
                        if (TipoDocumento != null && TipoDocumento.IDTipoDocumento != value)
                        {
                            // Assigning null runs the TipoDocumento setter and FixupTipoDocumento,
                            // which removes this from the old type's Documentos; because the
                            // reference is then null the fixup does not write IDTipoDocumento
                            // back, so there is no loop, and the new key is stored just below.
                            TipoDocumento = null;
                        }
                    }
                    _iDTipoDocumento = value;
                    OnPropertyChanged("IDTipoDocumento");
                }
            }
        }
        private long _iDTipoDocumento;
    
        /// <summary>
        /// Same key-and-reference reconciliation as IDTipoDocumento, against Empresa.IDEmpresa.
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
                            // FixupEmpresa with a null Empresa leaves IDEmpresa alone, so the
                            // incoming value is the one that remains.
                            Empresa = null;
                        }
                    }
                    _iDEmpresa = value;
                    OnPropertyChanged("IDEmpresa");
                }
            }
        }
        private long _iDEmpresa;
    
        /// <summary>
        /// Nullable key: assigning null to a document whose Moneda has an ID makes the comparison
        /// unequal, so the loaded Moneda is dropped and FixupMoneda sets IDMoneda to null, which
        /// the setter then repeats.
        /// </summary>
        [DataMember]
        public Nullable<long> IDMoneda
        {
            get { return _iDMoneda; }
            set
            {
                if (_iDMoneda != value)
                {
                    ChangeTracker.RecordOriginalValue("IDMoneda", _iDMoneda);
                    if (!IsDeserializing)
                    {
                        if (Moneda != null && Moneda.IDMoneda != value)
                        {
                            Moneda = null;
                        }
                    }
                    _iDMoneda = value;
                    OnPropertyChanged("IDMoneda");
                }
            }
        }
        private Nullable<long> _iDMoneda;
    
        [DataMember]
        public long IDSucursal
        {
            get { return _iDSucursal; }
            set
            {
                if (_iDSucursal != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursal", _iDSucursal);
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
        private long _iDSucursal;
    
        /// <summary>
        /// Key of another Documento, compared against that document's IDDocumento rather than a
        /// type-specific ID property.
        /// </summary>
        [DataMember]
        public Nullable<long> IDProximaHoja
        {
            get { return _iDProximaHoja; }
            set
            {
                if (_iDProximaHoja != value)
                {
                    ChangeTracker.RecordOriginalValue("IDProximaHoja", _iDProximaHoja);
                    if (!IsDeserializing)
                    {
                        // Dropping ProximaHoja here also removes this document from the old
                        // target's HojasAnteriores through FixupProximaHoja.
                        if (ProximaHoja != null && ProximaHoja.IDDocumento != value)
                        {
                            ProximaHoja = null;
                        }
                    }
                    _iDProximaHoja = value;
                    OnPropertyChanged("IDProximaHoja");
                }
            }
        }
        private Nullable<long> _iDProximaHoja;
    
        /// <summary>
        /// Key of the Impuesto in ImpuestoIVA, compared against Impuesto.IDImpuesto.
        /// </summary>
        [DataMember]
        public Nullable<long> IDImpuestoIVA
        {
            get { return _iDImpuestoIVA; }
            set
            {
                if (_iDImpuestoIVA != value)
                {
                    ChangeTracker.RecordOriginalValue("IDImpuestoIVA", _iDImpuestoIVA);
                    if (!IsDeserializing)
                    {
                        if (ImpuestoIVA != null && ImpuestoIVA.IDImpuesto != value)
                        {
                            ImpuestoIVA = null;
                        }
                    }
                    _iDImpuestoIVA = value;
                    OnPropertyChanged("IDImpuestoIVA");
                }
            }
        }
        private Nullable<long> _iDImpuestoIVA;
    
        /// <summary>
        /// Key of the POS reference; same reconciliation as the other nullable keys.
        /// </summary>
        [DataMember]
        public Nullable<long> IDPOS
        {
            get { return _iDPOS; }
            set
            {
                if (_iDPOS != value)
                {
                    ChangeTracker.RecordOriginalValue("IDPOS", _iDPOS);
                    if (!IsDeserializing)
                    {
                        if (POS != null && POS.IDPOS != value)
                        {
                            POS = null;
                        }
                    }
                    _iDPOS = value;
                    OnPropertyChanged("IDPOS");
                }
            }
        }
        private Nullable<long> _iDPOS;
    
        /// <summary>
        /// The constructor seeds this with SERIE_INTERNA_TEMPORAL; Validate rejects only null, so
        /// an empty string passes. String != compares by value, so assigning an equal string does
        /// nothing.
        /// </summary>
        [DataMember]
        public string SerieInterna
        {
            get { return _serieInterna; }
            set
            {
                if (_serieInterna != value)
                {
                    ChangeTracker.RecordOriginalValue("SerieInterna", _serieInterna);
                    _serieInterna = value;
                    OnPropertyChanged("SerieInterna");
                }
            }
        }
        private string _serieInterna;
    
        /// <summary>
        /// Seeded from the static NumeradorDocumento counter in the constructor and combined with
        /// SerieInterna in SerieYNroInterno.
        /// </summary>
        [DataMember]
        public long NumeroInterno
        {
            get { return _numeroInterno; }
            set
            {
                if (_numeroInterno != value)
                {
                    ChangeTracker.RecordOriginalValue("NumeroInterno", _numeroInterno);
                    _numeroInterno = value;
                    OnPropertyChanged("NumeroInterno");
                }
            }
        }
        private long _numeroInterno;
    
        [DataMember]
        public Nullable<System.DateTime> FechaImpresion
        {
            get { return _fechaImpresion; }
            set
            {
                if (_fechaImpresion != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaImpresion", _fechaImpresion);
                    _fechaImpresion = value;
                    OnPropertyChanged("FechaImpresion");
                }
            }
        }
        private Nullable<System.DateTime> _fechaImpresion;
    
        /// <summary>
        /// Audit fields follow the plain scalar pattern; nothing in this class fills them.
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
    
        /// <summary>
        /// Dato1 to Dato6 are free-form values with no rule attached here; they only go through the
        /// standard record-and-notify setter.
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
        /// byte[] is compared by reference, so assigning a new array with the same bytes still
        /// records the old array and raises a change, while reassigning the same instance does
        /// nothing.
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
        /// Stored and tracked like any other field; no code in this class reads it.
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
        /// The constructor fills this with ApplicationHelper.GetApplicationClickOnceVersion() for
        /// every new instance.
        /// </summary>
        [DataMember]
        public string VersionApp
        {
            get { return _versionApp; }
            set
            {
                if (_versionApp != value)
                {
                    ChangeTracker.RecordOriginalValue("VersionApp", _versionApp);
                    _versionApp = value;
                    OnPropertyChanged("VersionApp");
                }
            }
        }
        private string _versionApp;
    
        [DataMember]
        public bool Renumerando
        {
            get { return _renumerando; }
            set
            {
                if (_renumerando != value)
                {
                    ChangeTracker.RecordOriginalValue("Renumerando", _renumerando);
                    _renumerando = value;
                    OnPropertyChanged("Renumerando");
                }
            }
        }
        private bool _renumerando;
    
        [DataMember]
        public string OrdenCompraCliente
        {
            get { return _ordenCompraCliente; }
            set
            {
                if (_ordenCompraCliente != value)
                {
                    ChangeTracker.RecordOriginalValue("OrdenCompraCliente", _ordenCompraCliente);
                    _ordenCompraCliente = value;
                    OnPropertyChanged("OrdenCompraCliente");
                }
            }
        }
        private string _ordenCompraCliente;

        /// <summary>
        /// The constructor sets this to true, so a new document differs from the bool default and
        /// the setter runs its tracking path during construction.
        /// </summary>
        [DataMember]
        public bool ACTIVE_FOR_REPLICATION
        {
            get { return _aCTIVE_FOR_REPLICATION; }
            set
            {
                if (_aCTIVE_FOR_REPLICATION != value)
                {
                    ChangeTracker.RecordOriginalValue("ACTIVE_FOR_REPLICATION", _aCTIVE_FOR_REPLICATION);
                    _aCTIVE_FOR_REPLICATION = value;
                    OnPropertyChanged("ACTIVE_FOR_REPLICATION");
                }
            }
        }
        private bool _aCTIVE_FOR_REPLICATION;

        #endregion


        #region Navigation Properties
    
        /// <summary>
        /// Empresa emisora del documento
        /// </summary>
        [DataMember]
        public Empresa Empresa
        {
            get { return _empresa; }
            // Reference equality decides whether anything happens. With ManualPropertySet on, only
            // the field is stored: no fixup, no inverse update, no notification. Otherwise
            // FixupEmpresa reconciles the inverse collection and key, then listeners are notified.
            set
            {
                if (!ReferenceEquals(_empresa, value))
                {
                    // The previous reference is captured before overwriting because FixupEmpresa
                    // needs it to remove this from the old company's Documentos; under
                    // ManualPropertySet it is null and is not used.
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
        /// Colección de formularios que conforman el documento
        /// </summary>
        [DataMember]
        public TrackableCollection<DocumentoFormulario> Formularios
        {
            // Created on first read with the fixup handler already attached, so reading it never
            // returns null and the first Add is reconciled.
            get
            {
                if (_formularios == null)
                {
                    _formularios = new TrackableCollection<DocumentoFormulario>();
                    _formularios.CollectionChanged += FixupFormularios;
                }
                return _formularios;
            }
            // Replacing the collection is refused while tracking is enabled unless
            // ManualPropertySet is on. The CollectionChanged handler and each item's
            // HandleCascadeDelete subscription move from the old collection to the new one; the
            // replacement itself raises no CollectionChanged, so items in the new collection do
            // not get their Documento set by FixupFormularios.
            set
            {
                if (!ReferenceEquals(_formularios, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_formularios != null)
                    {
                        _formularios.CollectionChanged -= FixupFormularios;
                        foreach (var item in _formularios)
                        {
                            // Items of the outgoing collection stop following this document's
                            // state changes.
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _formularios = value;
                    if (_formularios != null)
                    {
                        _formularios.CollectionChanged += FixupFormularios;
                        foreach (var item in _formularios)
                        {
                            // Items of the incoming collection start following this document's
                            // state changes, matching what FixupFormularios does for items added
                            // one by one.
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Formularios");
                }
            }
        }
        private TrackableCollection<DocumentoFormulario> _formularios;
    
        /// <summary>
        /// Impuesto IVA que aplica para este movimiento
        /// </summary>
        [DataMember]
        public Impuesto ImpuestoIVA
        {
            // Same setter pattern as Empresa, with FixupImpuestoIVA clearing IDImpuestoIVA when
            // the reference becomes null.
            get { return _impuestoIVA; }
            set
            {
                if (!ReferenceEquals(_impuestoIVA, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _impuestoIVA;
                    _impuestoIVA = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupImpuestoIVA(previousValue);
                        OnNavigationPropertyChanged("ImpuestoIVA");
                    }
                }
            }
        }
        private Impuesto _impuestoIVA;
    
        /// <summary>
        /// Moneda del documento
        /// </summary>
        [DataMember]
        public Moneda Moneda
        {
            // Same setter pattern; FixupMoneda keeps IDMoneda in step, including setting it to
            // null.
            get { return _moneda; }
            set
            {
                if (!ReferenceEquals(_moneda, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _moneda;
                    _moneda = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupMoneda(previousValue);
                        OnNavigationPropertyChanged("Moneda");
                    }
                }
            }
        }
        private Moneda _moneda;
    
        /// <summary>
        /// POS en el que se realizó la operación
        /// </summary>
        [DataMember]
        public POS POS
        {
            // Same setter pattern; FixupPOS keeps IDPOS in step.
            get { return _pOS; }
            set
            {
                if (!ReferenceEquals(_pOS, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _pOS;
                    _pOS = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupPOS(previousValue);
                        OnNavigationPropertyChanged("POS");
                    }
                }
            }
        }
        private POS _pOS;
    
        /// <summary>
        /// Documentos que componen el viaje
        /// </summary>
        [DataMember]
        public TrackableCollection<Documento> HojasAnteriores
        {
            // Inverse side of ProximaHoja: the documents whose ProximaHoja is this one. Created
            // lazily with FixupHojasAnteriores attached.
            get
            {
                if (_hojasAnteriores == null)
                {
                    _hojasAnteriores = new TrackableCollection<Documento>();
                    _hojasAnteriores.CollectionChanged += FixupHojasAnteriores;
                }
                return _hojasAnteriores;
            }
            // Same replacement rules as Formularios, but no cascade-delete handlers are moved, so
            // these documents do not follow this one's state changes.
            set
            {
                if (!ReferenceEquals(_hojasAnteriores, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_hojasAnteriores != null)
                    {
                        _hojasAnteriores.CollectionChanged -= FixupHojasAnteriores;
                    }
                    _hojasAnteriores = value;
                    if (_hojasAnteriores != null)
                    {
                        _hojasAnteriores.CollectionChanged += FixupHojasAnteriores;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("HojasAnteriores");
                }
            }
        }
        private TrackableCollection<Documento> _hojasAnteriores;
    
        /// <summary>
        /// Próxima Hoja de Ruta a la que asja
        /// </summary>
        [DataMember]
        public Documento ProximaHoja
        {
            // Self-reference to another Documento. Setting a.ProximaHoja = b removes a from the
            // old target's HojasAnteriores, adds a to b.HojasAnteriores and sets a.IDProximaHoja
            // to b.IDDocumento; the add fires b's FixupHojasAnteriores, which assigns
            // a.ProximaHoja = b again, a reference-equal no-op.
            get { return _proximaHoja; }
            set
            {
                if (!ReferenceEquals(_proximaHoja, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _proximaHoja;
                    _proximaHoja = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupProximaHoja(previousValue);
                        OnNavigationPropertyChanged("ProximaHoja");
                    }
                }
            }
        }
        private Documento _proximaHoja;
    
        /// <summary>
        /// Sucursal en la que se realizó la operación
        /// </summary>
        [DataMember]
        public Sucursal Sucursal
        {
            // Same setter pattern, but FixupSucursal touches no inverse collection and only copies
            // the key.
            get { return _sucursal; }
            set
            {
                if (!ReferenceEquals(_sucursal, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _sucursal;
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
    
        /// <summary>
        /// Tipo del documento
        /// </summary>
        [DataMember]
        public TipoDocumento TipoDocumento
        {
            // Same setter pattern; FixupTipoDocumento keeps TipoDocumento.Documentos and
            // IDTipoDocumento in step.
            get { return _tipoDocumento; }
            set
            {
                if (!ReferenceEquals(_tipoDocumento, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _tipoDocumento;
                    _tipoDocumento = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTipoDocumento(previousValue);
                        OnNavigationPropertyChanged("TipoDocumento");
                    }
                }
            }
        }
        private TipoDocumento _tipoDocumento;
    
        /// <summary>
        /// Movimientos de caja asociaos a este documento
        /// </summary>
        [DataMember]
        public TrackableCollection<MovimientoCaja> MovimientosCaja
        {
            // Lazily created with FixupMovimientosCaja attached; reading it on a fresh document
            // yields an empty collection.
            get
            {
                if (_movimientosCaja == null)
                {
                    _movimientosCaja = new TrackableCollection<MovimientoCaja>();
                    _movimientosCaja.CollectionChanged += FixupMovimientosCaja;
                }
                return _movimientosCaja;
            }
            // Same replacement rules as the other collections; only the CollectionChanged
            // subscription moves.
            set
            {
                if (!ReferenceEquals(_movimientosCaja, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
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
        /// Movimientos de stock asociados a este documento
        /// </summary>
        [DataMember]
        public TrackableCollection<MovimientoStock> MovimientosStock
        {
            // Lazily created with FixupMovimientosStock attached.
            get
            {
                if (_movimientosStock == null)
                {
                    _movimientosStock = new TrackableCollection<MovimientoStock>();
                    _movimientosStock.CollectionChanged += FixupMovimientosStock;
                }
                return _movimientosStock;
            }
            set
            {
                if (!ReferenceEquals(_movimientosStock, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_movimientosStock != null)
                    {
                        _movimientosStock.CollectionChanged -= FixupMovimientosStock;
                    }
                    _movimientosStock = value;
                    if (_movimientosStock != null)
                    {
                        _movimientosStock.CollectionChanged += FixupMovimientosStock;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("MovimientosStock");
                }
            }
        }
        private TrackableCollection<MovimientoStock> _movimientosStock;
    
        /// <summary>
        /// Lista de reimpresiones que ha tenido el documento
        /// </summary>
        [DataMember]
        public TrackableCollection<ReimpresionDocumento> ReimpresionesDocumentos
        {
            // Lazily created with FixupReimpresionesDocumentos attached; EsReimpresion reads it
            // and so creates it on demand.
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
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("ReimpresionesDocumentos");
                }
            }
        }
        private TrackableCollection<ReimpresionDocumento> _reimpresionesDocumentos;
    
        /// <summary>
        /// Lista de pagos asociados a este documento
        /// </summary>
        [DataMember]
        public TrackableCollection<ReciboDocumentoPago> PagoEnRecibos
        {
            // Lazily created with FixupPagoEnRecibos attached; its children point back through
            // DocumentoPago rather than Documento.
            get
            {
                if (_pagoEnRecibos == null)
                {
                    _pagoEnRecibos = new TrackableCollection<ReciboDocumentoPago>();
                    _pagoEnRecibos.CollectionChanged += FixupPagoEnRecibos;
                }
                return _pagoEnRecibos;
            }
            set
            {
                if (!ReferenceEquals(_pagoEnRecibos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_pagoEnRecibos != null)
                    {
                        _pagoEnRecibos.CollectionChanged -= FixupPagoEnRecibos;
                    }
                    _pagoEnRecibos = value;
                    if (_pagoEnRecibos != null)
                    {
                        _pagoEnRecibos.CollectionChanged += FixupPagoEnRecibos;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("PagoEnRecibos");
                }
            }
        }
        private TrackableCollection<ReciboDocumentoPago> _pagoEnRecibos;
    
        /// <summary>
        /// Datos específicos del formato del CFE electrónico
        /// </summary>
        [DataMember]
        public CFEData CFEData
        {
            // One-to-one child. When tracking is enabled and the change is not a revert,
            // FixupCFEData marks a replaced, already-persisted CFEData as deleted, so reassigning
            // this is not a simple swap.
            get { return _cFEData; }
            set
            {
                if (!ReferenceEquals(_cFEData, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _cFEData;
                    _cFEData = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupCFEData(previousValue);
                        OnNavigationPropertyChanged("CFEData");
                    }
                }
            }
        }
        private CFEData _cFEData;
    
        /// <summary>
        /// One-to-one child handled like CFEData: its Documento is pointed back here, it is
        /// subscribed to cascade deletion, and when tracking is enabled a replaced instance that is
        /// not Added is marked deleted.
        /// </summary>
        [DataMember]
        public DocumentoDatosSecundarios DatosSecundarios
        {
            get { return _datosSecundarios; }
            set
            {
                if (!ReferenceEquals(_datosSecundarios, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _datosSecundarios;
                    _datosSecundarios = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupDatosSecundarios(previousValue);
                        OnNavigationPropertyChanged("DatosSecundarios");
                    }
                }
            }
        }
        private DocumentoDatosSecundarios _datosSecundarios;

        #endregion

        #region ChangeTracking
    
        /// <summary>
        /// Added and Deleted states are kept, and any other state becomes Modified, before
        /// listeners hear of the change. This runs whether or not ChangeTrackingEnabled is set.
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
        /// Reference and collection changes only notify and leave the state alone; the Modified
        /// state comes from the foreign-key assignment that the fixup performs through
        /// OnPropertyChanged.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Implemented explicitly, so subscribers must reach the event through the
        /// INotifyPropertyChanged interface.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged { add { _propertyChanged += value; } remove { _propertyChanged -= value; } }
        /// <summary>
        /// A plain private event without DataMember, so its subscribers are not carried through
        /// serialization.
        /// </summary>
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// Serialized with the entity, so state and recorded original values travel with it. The
        /// getter creates a tracker on first use and subscribes HandleObjectStateChanging; the
        /// setter moves that subscription, and assigning null makes the next read create a fresh
        /// tracker.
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
        /// When this document is about to become Deleted, all its links are cleared so it leaves
        /// its parents' collections and its children lose their back-references.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        /// <summary>
        /// Handler other entities can attach to their own tracker; when the owner moves to Deleted
        /// this document is marked deleted too through MarkAsDeleted.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
    
        /// <summary>
        /// True only between OnDeserializingMethod and OnDeserializedMethod; every Fixup method and
        /// each foreign-key setter check it.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    
        /// <summary>
        /// Runs before any member is filled in, so setters and collection handlers invoked while
        /// members are filled in skip inverse updates and key reconciliation.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        /// <summary>
        /// Clears the flag and switches tracking on, so every deserialized document leaves
        /// deserialization with tracking enabled.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Each null assignment runs its Fixup, removing this from the parent's collection; for
        /// Empresa, Sucursal and TipoDocumento the non-nullable keys keep their last values, while
        /// IDImpuestoIVA, IDMoneda, IDPOS and IDProximaHoja become null. The Clear calls rely on
        /// TrackableCollection's change notification to reach the collection Fixup handlers.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Empresa = null;
            Formularios.Clear();
            ImpuestoIVA = null;
            Moneda = null;
            POS = null;
            HojasAnteriores.Clear();
            ProximaHoja = null;
            Sucursal = null;
            TipoDocumento = null;
            MovimientosCaja.Clear();
            MovimientosStock.Clear();
            ReimpresionesDocumentos.Clear();
            PagoEnRecibos.Clear();
            CFEData = null;
            DatosSecundarios = null;
        }
    
        #endregion
    
        #region Association Fixup
    
        /// <summary>
        /// Runs after the field is already set. It removes this from the previous company's
        /// Documentos, adds it to the new one's if missing and copies the key. A null Empresa
        /// leaves IDEmpresa unchanged, since there is no skipKeys path.
        /// </summary>
        private void FixupEmpresa(Empresa previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Documentos.Contains(this))
            {
                previousValue.Documentos.Remove(this);
            }
    
            if (Empresa != null)
            {
                if (!Empresa.Documentos.Contains(this))
                {
                    Empresa.Documentos.Add(this);
                }
                // The IDEmpresa setter compares against Empresa.IDEmpresa, finds them equal and
                // keeps the reference, and marks the document Modified if the key actually
                // changed.
                IDEmpresa = Empresa.IDEmpresa;
            }
    
            // If the new reference equals the recorded original, the change is an undo and the
            // record is dropped. For example, moving from company A to B records A, and moving
            // back to A finds A recorded and removes the entry.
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
                // A newly linked company that is not yet tracked starts tracking, so its later
                // changes are recorded too.
                if (Empresa != null && !Empresa.ChangeTracker.ChangeTrackingEnabled)
                {
                    Empresa.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// skipKeys lets a caller keep the key when the reference is cleared; the only call in this
        /// class passes the default false, so clearing ImpuestoIVA also clears IDImpuestoIVA.
        /// </summary>
        private void FixupImpuestoIVA(Impuesto previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Documentos.Contains(this))
            {
                previousValue.Documentos.Remove(this);
            }
    
            if (ImpuestoIVA != null)
            {
                if (!ImpuestoIVA.Documentos.Contains(this))
                {
                    ImpuestoIVA.Documentos.Add(this);
                }
                IDImpuestoIVA = ImpuestoIVA.IDImpuesto;
            }
            else if (!skipKeys)
            {
                // ImpuestoIVA is already null here, so the IDImpuestoIVA setter's check against a
                // loaded tax is skipped and only the key changes.
                IDImpuestoIVA = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("ImpuestoIVA")
                    && ChangeTracker.OriginalValues["ImpuestoIVA"] == ImpuestoIVA)
                {
                    ChangeTracker.OriginalValues.Remove("ImpuestoIVA");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ImpuestoIVA", previousValue);
                }
                if (ImpuestoIVA != null && !ImpuestoIVA.ChangeTracker.ChangeTrackingEnabled)
                {
                    ImpuestoIVA.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupImpuestoIVA, applied to Moneda.Documentos and IDMoneda.
        /// </summary>
        private void FixupMoneda(Moneda previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Documentos.Contains(this))
            {
                previousValue.Documentos.Remove(this);
            }
    
            if (Moneda != null)
            {
                if (!Moneda.Documentos.Contains(this))
                {
                    Moneda.Documentos.Add(this);
                }
                IDMoneda = Moneda.IDMoneda;
            }
            else if (!skipKeys)
            {
                IDMoneda = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Moneda")
                    && ChangeTracker.OriginalValues["Moneda"] == Moneda)
                {
                    ChangeTracker.OriginalValues.Remove("Moneda");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Moneda", previousValue);
                }
                if (Moneda != null && !Moneda.ChangeTracker.ChangeTrackingEnabled)
                {
                    Moneda.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupImpuestoIVA, applied to POS.Documentos and IDPOS.
        /// </summary>
        private void FixupPOS(POS previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Documentos.Contains(this))
            {
                previousValue.Documentos.Remove(this);
            }
    
            if (POS != null)
            {
                if (!POS.Documentos.Contains(this))
                {
                    POS.Documentos.Add(this);
                }
                IDPOS = POS.IDPOS;
            }
            else if (!skipKeys)
            {
                IDPOS = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("POS")
                    && ChangeTracker.OriginalValues["POS"] == POS)
                {
                    ChangeTracker.OriginalValues.Remove("POS");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("POS", previousValue);
                }
                if (POS != null && !POS.ChangeTracker.ChangeTrackingEnabled)
                {
                    POS.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Works on HojasAnteriores of the previous and new target documents. Adding this to the
        /// new target's collection raises that target's FixupHojasAnteriores, which assigns
        /// ProximaHoja back to the same reference and so stops at the setter's equality check.
        /// </summary>
        private void FixupProximaHoja(Documento previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.HojasAnteriores.Contains(this))
            {
                previousValue.HojasAnteriores.Remove(this);
            }
    
            if (ProximaHoja != null)
            {
                if (!ProximaHoja.HojasAnteriores.Contains(this))
                {
                    ProximaHoja.HojasAnteriores.Add(this);
                }
                IDProximaHoja = ProximaHoja.IDDocumento;
            }
            else if (!skipKeys)
            {
                IDProximaHoja = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("ProximaHoja")
                    && ChangeTracker.OriginalValues["ProximaHoja"] == ProximaHoja)
                {
                    ChangeTracker.OriginalValues.Remove("ProximaHoja");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ProximaHoja", previousValue);
                }
                if (ProximaHoja != null && !ProximaHoja.ChangeTracker.ChangeTrackingEnabled)
                {
                    ProximaHoja.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Unlike the other reference fixups, no Sucursal collection is updated; only the key is
        /// copied and the original reference recorded, and a null Sucursal leaves IDSucursal as it
        /// was.
        /// </summary>
        private void FixupSucursal(Sucursal previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (Sucursal != null)
            {
                IDSucursal = Sucursal.IDSucursal;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Sucursal")
                    && ChangeTracker.OriginalValues["Sucursal"] == Sucursal)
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
        /// Same steps as FixupEmpresa, applied to TipoDocumento.Documentos and IDTipoDocumento; a
        /// null TipoDocumento leaves the key unchanged.
        /// </summary>
        private void FixupTipoDocumento(TipoDocumento previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Documentos.Contains(this))
            {
                previousValue.Documentos.Remove(this);
            }
    
            if (TipoDocumento != null)
            {
                if (!TipoDocumento.Documentos.Contains(this))
                {
                    TipoDocumento.Documentos.Add(this);
                }
                IDTipoDocumento = TipoDocumento.IDTipoDocumento;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TipoDocumento")
                    && ChangeTracker.OriginalValues["TipoDocumento"] == TipoDocumento)
                {
                    ChangeTracker.OriginalValues.Remove("TipoDocumento");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TipoDocumento", previousValue);
                }
                if (TipoDocumento != null && !TipoDocumento.ChangeTracker.ChangeTrackingEnabled)
                {
                    TipoDocumento.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// The cascade subscription is moved before the IsDeserializing check, so a CFEData
        /// restored by deserialization still follows this document's state changes. The old CFEData
        /// loses its back-reference only if it still points here.
        /// </summary>
        private void FixupCFEData(CFEData previousValue)
        {
            if (previousValue != null)
            {
                ChangeTracker.ObjectStateChanging -= previousValue.HandleCascadeDelete;
            }
            if (CFEData != null)
            {
                ChangeTracker.ObjectStateChanging += CFEData.HandleCascadeDelete;
            }
            if (IsDeserializing)
            {
                return;
            }
    
            // Check before clearing, because the old CFEData may already have been attached to
            // another document.
            if (previousValue != null && previousValue.Documento == this)
            {
                previousValue.Documento = null;
            }
    
            if (CFEData != null)
            {
                CFEData.Documento = this;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("CFEData")
                    && ChangeTracker.OriginalValues["CFEData"] == CFEData)
                {
                    ChangeTracker.OriginalValues.Remove("CFEData");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("CFEData", previousValue);
                    // A replaced CFEData that is still Added is just detached, while one in any
                    // other state is marked deleted, so a change of CFEData on a tracked document
                    // removes the old row instead of orphaning it.
                    if (previousValue != null && previousValue.ChangeTracker.State != ObjectState.Added)
                    {
                        previousValue.MarkAsDeleted();
                    }
                }
                if (CFEData != null && !CFEData.ChangeTracker.ChangeTrackingEnabled)
                {
                    CFEData.StartTracking();
                }
            }
        }

        /// <summary>
        /// Same steps as FixupCFEData, for DatosSecundarios: the cascade subscription is moved even
        /// during deserialization, and a replaced instance that is not Added is marked deleted.
        /// </summary>
        private void FixupDatosSecundarios(DocumentoDatosSecundarios previousValue)
        {
            if (previousValue != null)
            {
                ChangeTracker.ObjectStateChanging -= previousValue.HandleCascadeDelete;
            }
            if (DatosSecundarios != null)
            {
                ChangeTracker.ObjectStateChanging += DatosSecundarios.HandleCascadeDelete;
            }
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Documento == this)
            {
                previousValue.Documento = null;
            }

            if (DatosSecundarios != null)
            {
                DatosSecundarios.Documento = this;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("DatosSecundarios")
                    && ChangeTracker.OriginalValues["DatosSecundarios"] == DatosSecundarios)
                {
                    ChangeTracker.OriginalValues.Remove("DatosSecundarios");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("DatosSecundarios", previousValue);
                    if (previousValue != null && previousValue.ChangeTracker.State != ObjectState.Added)
                    {
                        previousValue.MarkAsDeleted();
                    }
                }
                if (DatosSecundarios != null && !DatosSecundarios.ChangeTracker.ChangeTrackingEnabled)
                {
                    DatosSecundarios.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// For each added formulario: point it back here, start its tracking and log the addition
        /// if this document is tracked, and always subscribe it to cascade deletion. For each
        /// removed one: clear its back-reference if it still points here, log the removal if
        /// tracked, and unsubscribe it.
        /// </summary>
        private void FixupFormularios(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (DocumentoFormulario item in e.NewItems)
                {
                    item.Documento = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Formularios", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (DocumentoFormulario item in e.OldItems)
                {
                    // An item moved to another document already points there when this handler
                    // runs, so its reference is left alone rather than reset to null.
                    if (ReferenceEquals(item.Documento, this))
                    {
                        item.Documento = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Formularios", item);
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        /// <summary>
        /// Adding item to this collection sets item.ProximaHoja = this; that fixup finds item
        /// already contained here, adds nothing, and sets item.IDProximaHoja to this document's
        /// IDDocumento. No cascade subscription is made for these documents.
        /// </summary>
        private void FixupHojasAnteriores(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Documento item in e.NewItems)
                {
                    item.ProximaHoja = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("HojasAnteriores", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Documento item in e.OldItems)
                {
                    if (ReferenceEquals(item.ProximaHoja, this))
                    {
                        item.ProximaHoja = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("HojasAnteriores", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same add and remove steps as FixupFormularios but with no cascade-delete subscription,
        /// so cash movements do not follow this document into the Deleted state.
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
                    item.Documento = this;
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
                    if (ReferenceEquals(item.Documento, this))
                    {
                        item.Documento = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("MovimientosCaja", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupMovimientosCaja, for stock movements.
        /// </summary>
        private void FixupMovimientosStock(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (MovimientoStock item in e.NewItems)
                {
                    item.Documento = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("MovimientosStock", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (MovimientoStock item in e.OldItems)
                {
                    if (ReferenceEquals(item.Documento, this))
                    {
                        item.Documento = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("MovimientosStock", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupMovimientosCaja, for reprint records.
        /// </summary>
        private void FixupReimpresionesDocumentos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ReimpresionDocumento item in e.NewItems)
                {
                    item.Documento = this;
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
                    if (ReferenceEquals(item.Documento, this))
                    {
                        item.Documento = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ReimpresionesDocumentos", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupMovimientosCaja, but the back-reference set and cleared on each item
        /// is DocumentoPago.
        /// </summary>
        private void FixupPagoEnRecibos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ReciboDocumentoPago item in e.NewItems)
                {
                    item.DocumentoPago = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PagoEnRecibos", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ReciboDocumentoPago item in e.OldItems)
                {
                    if (ReferenceEquals(item.DocumentoPago, this))
                    {
                        item.DocumentoPago = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PagoEnRecibos", item);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Series given to every new document by the constructor until other code assigns a real
        /// one.
        /// </summary>
        public const string SERIE_INTERNA_TEMPORAL = "TEMP";

        /// <summary>
        /// Process-wide counter shared by all new Documento instances. DataContractSerializer does
        /// not run constructors, so deserialized documents do not advance it.
        /// </summary>
        private static int NumeradorDocumento;

        /// <summary>
        /// Documents with a positive key hash on that key cast to int; unsaved documents with ID 0
        /// fall back to the object's own identity hash.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0)
                return (int)ID;
            else
                return base.GetHashCode();
        }

        /// <summary>
        /// The first instance in a process takes NumeradorDocumento from 0 to 1 and gets
        /// NumeroInterno 1, the next gets 2, and so on, so SerieYNroInterno reads "TEMP-1",
        /// "TEMP-2". Every value is set through its property, so the setters' tracking and
        /// notification run here.
        /// </summary>
        public Documento()
        {
            NumeroInterno = NumeradorDocumento = NumeradorDocumento + 1;
            SerieInterna = SERIE_INTERNA_TEMPORAL;
            VersionApp = MileLio.Commons.Utils.ApplicationHelper.GetApplicationClickOnceVersion();
            ACTIVE_FOR_REPLICATION = true;
        }

        #region Validacion

        /// <summary>
        /// Checks run in order and the first failure throws InvalidPropertyValueException naming
        /// the property: Empresa, Sucursal, SerieInterna, FechaDocumento, then TipoDocumento. A
        /// freshly constructed document fails on Empresa first. Being virtual, derived types can
        /// add their own rules.
        /// </summary>
        public virtual void Validate()
        {
            if (!this.ReferenceNulleableID(x => x.Empresa).HasValue) throw new InvalidPropertyValueException(this, "Empresa");
            if (!this.ReferenceNulleableID(x => x.Sucursal).HasValue) throw new InvalidPropertyValueException(this, "Sucursal");
            if (SerieInterna == null) throw new InvalidPropertyValueException(this, "SerieInterna");
            if (FechaDocumento == DateTime.MinValue) throw new InvalidPropertyValueException(this, "FechaDocumento");
            if (!this.ReferenceNulleableID(x => x.TipoDocumento).HasValue) throw new InvalidPropertyValueException(this, "TipoDocumento");
        }
        #endregion

        #region Claves Unicas

        /// <summary>
        /// Obtiene las claves unicas de las propiedades que la contienen, no incluye el identificador automatico, se incluye por defecto
        /// </summary>
        /// <returns>Lista de las propiedades que contienen claves unicas</returns>
        public virtual List<UniqueConstraint> GetUniqueKeyProperties() { return null; }

        #endregion

        /// <summary>
        /// Equality is delegated to IsEntityEqual, while GetHashCode above is keyed on ID.
        /// </summary>
        public override Boolean Equals(object o)
        {
            return this.IsEntityEqual(o);
        }

        /// <summary>
        /// Serie y Número Interno del Documento
        /// </summary>
        public string SerieYNroInterno
        {
            // With SerieInterna "TEMP" and NumeroInterno 7 this yields "TEMP-7".
            get { return GetSerieYNumero(SerieInterna, NumeroInterno); }
        }

        /// <summary>
        /// Devuelve el nombre del documento
        /// </summary>
        public string Nombre
        {
            // Without a loaded TipoDocumento only the series and number are shown; with one, its
            // Nombre, a space and the same text, so the result depends on whether the reference
            // was loaded and not only on IDTipoDocumento.
            get
            {
                if (TipoDocumento == null)
                    return SerieYNroInterno;
                else
                    return TipoDocumento.Nombre + " " + SerieYNroInterno;
            }
        }

        /// <summary>
        /// Devuelve en String el Nombre del Tipo Documento + Serie + Número en Serie
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Any display or logging that relies on ToString gets the same text as Nombre.
            return Nombre;
        }

        /// <summary>
        /// Cantidad de Lineas del Documento
        /// </summary>
        public virtual int CantLineas
        {
            // The base class has no line count of its own, so every derived type must override
            // this; reading it otherwise throws ErrorDeProgramacionException naming the runtime
            // type.
            get { throw new ErrorDeProgramacionException("La clase documento es abstracta, se debe declarar la propiedad CantLineas en la clase: " + GetType().Name); }
        }

        /// <summary>
        /// Indica si el documento es una Reimpresion
        /// </summary>
        /// <remarks>No considera los documentos Originales generados por la Certificación por parte de DGI</remarks>
        public bool EsReimpresion
        {
            get
            {
                // True as soon as the in-memory ReimpresionesDocumentos holds at least one entry;
                // reading it on a fresh document creates the empty collection and returns false.
                return ReimpresionesDocumentos.Any();
            }
        }

        /// <summary>
        /// Obtiene la serie + número en un string
        /// </summary>
        /// <param name="serie">Serie</param>
        /// <param name="numero">Número</param>
        /// <returns></returns>
        public static string GetSerieYNumero(string serie, long? numero)
        {
            // A missing number becomes an empty string, and the dash is added only when a series
            // is present: ("A", 5) gives "A-5", (null, 5) gives "5", ("A", null) gives "A-", and
            // (null, null) gives an empty string.
            string nrointerno = numero.HasValue ? numero.Value.ToString() : "";
            return string.IsNullOrEmpty(serie) ? nrointerno : string.Format("{0}-{1}", serie, nrointerno);
        }

    }
}
