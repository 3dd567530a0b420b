/*
 * Defines the Sucursal entity as a self-tracking object that DataContractSerializer can send
 * across service boundaries, holding scalar columns, foreign keys, and references and collections
 * to related entities. Every setter goes through one shared ObjectChangeTracker: scalar setters
 * record the old value and move the state to Modified, and navigation setters and collection
 * handlers call matching Fixup methods. Those methods update the other end of each relationship,
 * copy keys and record relationship changes. IsDeserializing, set by the serialization callbacks,
 * pauses all fixup until the graph is complete, and tracking is switched on afterwards. A change
 * to the Deleted state clears every navigation and cascades deletion to the dependents subscribed
 * to this tracker, and helpers at the end add validation, unique-key rules, ordering and
 * formatting.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using Brilania.PromocionesCommons.Interfaces;

namespace MileLio.Entities
{
    // IsReference = true makes DataContractSerializer write each object once and refer back to it
    // afterwards, which this graph needs because a Sucursal sits in collections of entities it
    // also points to, and can even sit in another Sucursal's SucursalesPresupuesto or
    // AutorizaVales collections. The KnownType list names the entity types reached through the
    // navigations below, plus Sucursal itself, so the serializer accepts them in the graph. The
    // class implements the tracking interface, INotifyPropertyChanged (explicitly), IComparable
    // and the ISucursal and IInvoiceBranch contracts that the helpers at the bottom serve.
    [DataContract(IsReference = true)]
    [KnownType(typeof(MileLio.Entities.AdelantoSueldo))]
    [KnownType(typeof(MileLio.Entities.AsuntoCliente))]
    [KnownType(typeof(MileLio.Entities.Caja))]
    [KnownType(typeof(MileLio.Entities.Deposito))]
    [KnownType(typeof(MileLio.Entities.Direccion))]
    [KnownType(typeof(MileLio.Entities.Empresa))]
    [KnownType(typeof(MileLio.Entities.EncuestaResultado))]
    [KnownType(typeof(MileLio.Entities.EntradaSalida))]
    [KnownType(typeof(MileLio.Entities.Imagen))]
    [KnownType(typeof(MileLio.Entities.FormularioNumerador))]
    [KnownType(typeof(MileLio.Entities.ListaPrecioSucursal))]
    [KnownType(typeof(MileLio.Entities.MonedaCotizacion))]
    [KnownType(typeof(MileLio.Entities.Notificacion))]
    [KnownType(typeof(MileLio.Entities.ObjetivoSucursal))]
    [KnownType(typeof(MileLio.Entities.Pedido))]
    [KnownType(typeof(MileLio.Entities.POS))]
    [KnownType(typeof(MileLio.Entities.ProductoRestriccion))]
    [KnownType(typeof(MileLio.Entities.ReservaMercaderia))]
    [KnownType(typeof(MileLio.Entities.ResumenStockActual))]
    [KnownType(typeof(MileLio.Entities.SKUSucursal))]
    [KnownType(typeof(MileLio.Entities.SucursalNumeradorDoc))]
    [KnownType(typeof(MileLio.Entities.SucursalDatos))]
    [KnownType(typeof(MileLio.Entities.SucursalEmpleadosFijos))]
    [KnownType(typeof(MileLio.Entities.Sucursal))]
    [KnownType(typeof(MileLio.Entities.Zona))]
    [KnownType(typeof(MileLio.Entities.Encuesta))]
    [KnownType(typeof(MileLio.Entities.GrupoSucursales))]
    [KnownType(typeof(MileLio.Entities.PlanPagos))]
    [KnownType(typeof(MileLio.Entities.TipoMedioPago))]
    [KnownType(typeof(MileLio.Entities.PromocionFinanciera))]
    [KnownType(typeof(MileLio.Entities.Orden))]
    [KnownType(typeof(MileLio.Entities.SucursalEmpleadosVar))]
    [KnownType(typeof(MileLio.Entities.CategoriaClienteRetailSucursal))]
    [KnownType(typeof(MileLio.Entities.PromocionesGrupo))]
    [KnownType(typeof(MileLio.Entities.Cliente))]
    [KnownType(typeof(MileLio.Entities.MapeoCodigosSistema))]
    [KnownType(typeof(MileLio.Entities.StockSucursalLimite))]
    [KnownType(typeof(MileLio.Entities.MovimientoFidelizacion))]
    [KnownType(typeof(MileLio.Entities.Factura))]
    [KnownType(typeof(MileLio.Entities.OrdenWeb))]
    [KnownType(typeof(MileLio.Entities.OrdenWebLinea))]
    public class Sucursal : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity, IComparable, ISucursal, IInvoiceBranch
    {
        #region Primitive Properties
    
        // Read-only alias of the key field. It is kept out of serialization so that the key
        // travels once, under IDSucursal. GetHashCode and BranchID read it.
        [IgnoreDataMember]
        public long ID
        {
            // Returns the same field as IDSucursal, so the two can never differ.
            get { return _iDSucursal; }
        }
    
        // Gives the key property's name as text. IDPropertyName returns the same text on an
        // instance, and the two HasOnePropertyID members state that the key is a single column.
        // The strings must change together with IDSucursal if the key is ever renamed, since
        // nothing ties them to the property by the compiler.
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDSucursal"; } }
    
        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDSucursal"; } }
    
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }
    
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }
    
        // Primary key. Unlike every other scalar setter, this one records no original value: keys
        // are not meant to change on a tracked row. Once change tracking is on, the setter accepts
        // a new value only while the entity is still Added, so a persisted row keeps its identity.
        // Assigning the current value is a no-op and raises nothing.
        [DataMember]
        public long IDSucursal
        {
            get { return _iDSucursal; }
            set
            {
                if (_iDSucursal != value)
                {
                    // Example: a fresh Sucursal whose tracker is not yet tracking accepts
                    // IDSucursal = 10. After tracking starts and the state becomes, say, Modified,
                    // setting 11 throws InvalidOperationException. An Added entity may still get
                    // 11.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new System.InvalidOperationException("The property 'IDSucursal' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDSucursal = value;
                    // Going through OnPropertyChanged means a key change on an untracked entity
                    // still moves the state to Modified, unless it is Added or Deleted.
                    OnPropertyChanged("IDSucursal");
                }
            }
        }
        // Backing field shared by ID and IDSucursal. CompareTo and GetHashCode depend on it.
        private long _iDSucursal;
    
        // Code column. Like every scalar setter below, it skips an equal value (string != compares
        // text ordinally), records the old value before overwriting, then raises PropertyChanged
        // and marks the entity Modified. Validate trims it and rejects an empty result, and
        // GetUniqueKeyProperties declares it unique on its own.
        [DataMember]
        public string Codigo
        {
            get { return _codigo; }
            set
            {
                if (_codigo != value)
                {
                    // The old value is only available before the assignment. Moving this call
                    // below it would store the new value as the original.
                    ChangeTracker.RecordOriginalValue("Codigo", _codigo);
                    _codigo = value;
                    OnPropertyChanged("Codigo");
                }
            }
        }
        // Backing field for Codigo. It starts null until set or deserialized.
        private string _codigo;
    
        // Name column. Validate trims it and requires it non-empty, ToString returns it as-is
        // (null before assignment), and it forms its own unique constraint. The two-argument
        // constructor sets it through this tracked setter.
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
        // Backing field for Nombre.
        private string _nombre;
    
        // Tracked string column with no rule attached in this class.
        [DataMember]
        public string PrefijoNumeracion
        {
            get { return _prefijoNumeracion; }
            set
            {
                if (_prefijoNumeracion != value)
                {
                    ChangeTracker.RecordOriginalValue("PrefijoNumeracion", _prefijoNumeracion);
                    _prefijoNumeracion = value;
                    OnPropertyChanged("PrefijoNumeracion");
                }
            }
        }
        private string _prefijoNumeracion;
    
        // Tracked flag. Bools compare by value, so assigning the current value neither records nor
        // notifies.
        [DataMember]
        public bool OutletUsaPresupuesto
        {
            get { return _outletUsaPresupuesto; }
            set
            {
                if (_outletUsaPresupuesto != value)
                {
                    ChangeTracker.RecordOriginalValue("OutletUsaPresupuesto", _outletUsaPresupuesto);
                    _outletUsaPresupuesto = value;
                    OnPropertyChanged("OutletUsaPresupuesto");
                }
            }
        }
        private bool _outletUsaPresupuesto;
    
        // Nullable decimal column. Lifted != treats null and a value as different and two nulls as
        // equal, so clearing an already-null value is a no-op. Setting 0 on a null field does
        // count as a change and records null as the original.
        [DataMember]
        public Nullable<decimal> PresupuestoTotalOutlet
        {
            get { return _presupuestoTotalOutlet; }
            set
            {
                if (_presupuestoTotalOutlet != value)
                {
                    ChangeTracker.RecordOriginalValue("PresupuestoTotalOutlet", _presupuestoTotalOutlet);
                    _presupuestoTotalOutlet = value;
                    OnPropertyChanged("PresupuestoTotalOutlet");
                }
            }
        }
        private Nullable<decimal> _presupuestoTotalOutlet;
    
        // Nullable double column. With lifted != on doubles, NaN never equals NaN, so assigning
        // NaN when the field already holds NaN still records and notifies each time.
        [DataMember]
        public Nullable<double> PrioridadRepo
        {
            get { return _prioridadRepo; }
            set
            {
                if (_prioridadRepo != value)
                {
                    ChangeTracker.RecordOriginalValue("PrioridadRepo", _prioridadRepo);
                    _prioridadRepo = value;
                    OnPropertyChanged("PrioridadRepo");
                }
            }
        }
        private Nullable<double> _prioridadRepo;
    
        // Tracked flag. The parameterless constructor assigns false, which already equals the
        // field default, so that assignment records nothing and raises no event.
        [DataMember]
        public bool EsShopping
        {
            get { return _esShopping; }
            set
            {
                if (_esShopping != value)
                {
                    ChangeTracker.RecordOriginalValue("EsShopping", _esShopping);
                    _esShopping = value;
                    OnPropertyChanged("EsShopping");
                }
            }
        }
        private bool _esShopping;
    
        // Integer storage behind the TipoSucursal enum property. This is the value that is
        // serialized and tracked. The setter is internal, so code outside the assembly changes it
        // through TipoSucursal, which casts the enum to this int.
        [DataMember]
        public int tTipoSucursal
        {
            get { return _tTipoSucursal; }
            internal set
            {
                if (_tTipoSucursal != value)
                {
                    ChangeTracker.RecordOriginalValue("tTipoSucursal", _tTipoSucursal);
                    _tTipoSucursal = value;
                    OnPropertyChanged("tTipoSucursal");
                }
            }
        }
        private int _tTipoSucursal;
    
        // Nullable double column tracked with the same lifted comparison as PrioridadRepo; no
        // range is enforced here.
        [DataMember]
        public Nullable<double> TopeStockCentralMostrar
        {
            get { return _topeStockCentralMostrar; }
            set
            {
                if (_topeStockCentralMostrar != value)
                {
                    ChangeTracker.RecordOriginalValue("TopeStockCentralMostrar", _topeStockCentralMostrar);
                    _topeStockCentralMostrar = value;
                    OnPropertyChanged("TopeStockCentralMostrar");
                }
            }
        }
        private Nullable<double> _topeStockCentralMostrar;
    
        // Nullable double column tracked like TopeStockCentralMostrar; no relation between the two
        // is enforced in this class.
        [DataMember]
        public Nullable<double> TopeStockMostrar
        {
            get { return _topeStockMostrar; }
            set
            {
                if (_topeStockMostrar != value)
                {
                    ChangeTracker.RecordOriginalValue("TopeStockMostrar", _topeStockMostrar);
                    _topeStockMostrar = value;
                    OnPropertyChanged("TopeStockMostrar");
                }
            }
        }
        private Nullable<double> _topeStockMostrar;
    
        // Tracked flag; bool comparison makes repeated equal assignments silent.
        [DataMember]
        public bool UsaCuotasInternas
        {
            get { return _usaCuotasInternas; }
            set
            {
                if (_usaCuotasInternas != value)
                {
                    ChangeTracker.RecordOriginalValue("UsaCuotasInternas", _usaCuotasInternas);
                    _usaCuotasInternas = value;
                    OnPropertyChanged("UsaCuotasInternas");
                }
            }
        }
        private bool _usaCuotasInternas;
    
        // Optional foreign key to another Sucursal, paired with the SucursalPresupuesto reference
        // and its SucursalPresupuestoOutlet alias. FixupSucursalPresupuesto writes this key
        // whenever the reference is set, and clears it when the reference is cleared. The setter
        // enforces the reverse rule, so key and loaded reference never name different rows.
        [DataMember]
        public Nullable<long> IDSucursalPrespuestoOutlet
        {
            get { return _iDSucursalPrespuestoOutlet; }
            set
            {
                if (_iDSucursalPrespuestoOutlet != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursalPrespuestoOutlet", _iDSucursalPrespuestoOutlet);
                    // While the serializer is filling members, key and reference arrive in no
                    // fixed order. Dropping the reference here would lose data that was just read,
                    // so the check is skipped.
                    if (!IsDeserializing)
                    {
                        // Example: the key is 5 and SucursalPresupuesto has IDSucursal 5;
                        // assigning 7 records 5, then nulls the reference. That runs
                        // FixupSucursalPresupuesto, which removes this from the old parent's
                        // SucursalesPresupuesto and, with skipKeys false, re-enters this setter
                        // with null (recording and notifying again). Control returns here and the
                        // field becomes 7. The end state is key 7, reference null. Under
                        // ManualPropertySet the reference is nulled without fixup.
                        if (SucursalPresupuesto != null && SucursalPresupuesto.IDSucursal != value)
                        {
                            SucursalPresupuesto = null;
                        }
                    }
                    _iDSucursalPrespuestoOutlet = value;
                    OnPropertyChanged("IDSucursalPrespuestoOutlet");
                }
            }
        }
        private Nullable<long> _iDSucursalPrespuestoOutlet;
    
        // Required foreign key, a non-nullable long paired with the Direccion reference. It
        // follows the same drop-the-mismatched-reference rule as the other keys. FixupDireccion
        // has no branch for a null reference, so nulling Direccion here never writes this key
        // again.
        [DataMember]
        public long IDDireccion
        {
            get { return _iDDireccion; }
            set
            {
                if (_iDDireccion != value)
                {
                    ChangeTracker.RecordOriginalValue("IDDireccion", _iDDireccion);
                    if (!IsDeserializing)
                    {
                        // Example: the key is 3 with a loaded Direccion whose IDDireccion is 3;
                        // assigning 9 records 3 and nulls Direccion. FixupDireccion removes this
                        // from the old Direccion.Sucursals and records the old reference, then
                        // control returns and the key becomes 9.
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
        private long _iDDireccion;
    
        // Required foreign key paired with Empresa. It behaves as IDDireccion does: a mismatched
        // loaded Empresa is dropped, and FixupEmpresa leaves this key alone when the reference
        // becomes null.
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
                        // Skipped during deserialization so that the order in which Empresa and
                        // IDEmpresa are read cannot undo either one.
                        if (Empresa != null && Empresa.IDEmpresa != value)
                        {
                            Empresa = null;
                        }
                    }
                    _iDEmpresa = value;
                    OnPropertyChanged("IDEmpresa");
                }
            }
        }
        private long _iDEmpresa;
    
        // Required foreign key paired with Zona. A mismatched loaded Zona is dropped first, and
        // FixupZona never clears this key.
        [DataMember]
        public long IDZona
        {
            get { return _iDZona; }
            set
            {
                if (_iDZona != value)
                {
                    ChangeTracker.RecordOriginalValue("IDZona", _iDZona);
                    if (!IsDeserializing)
                    {
                        if (Zona != null && Zona.IDZona != value)
                        {
                            Zona = null;
                        }
                    }
                    _iDZona = value;
                    OnPropertyChanged("IDZona");
                }
            }
        }
        private long _iDZona;
    
        // Optional foreign key paired with Imagen. Unlike the required keys, nulling Imagen here
        // runs FixupImagen, which re-enters this setter with null before the new value is stored.
        // The final value is still the one being assigned.
        [DataMember]
        public Nullable<long> IDImagen
        {
            get { return _iDImagen; }
            set
            {
                if (_iDImagen != value)
                {
                    ChangeTracker.RecordOriginalValue("IDImagen", _iDImagen);
                    if (!IsDeserializing)
                    {
                        if (Imagen != null && Imagen.IDImagen != value)
                        {
                            Imagen = null;
                        }
                    }
                    _iDImagen = value;
                    OnPropertyChanged("IDImagen");
                }
            }
        }
        private Nullable<long> _iDImagen;
    
        // Optional foreign key paired with DepositoVentas. A mismatched loaded Deposito is
        // dropped, and FixupDepositoVentas briefly sets this key to null before this setter stores
        // the new value.
        [DataMember]
        public Nullable<long> IDDepositoVentas
        {
            get { return _iDDepositoVentas; }
            set
            {
                if (_iDDepositoVentas != value)
                {
                    ChangeTracker.RecordOriginalValue("IDDepositoVentas", _iDDepositoVentas);
                    if (!IsDeserializing)
                    {
                        // Example: the key is 4 and DepositoVentas.IDDeposito is 4; assigning null
                        // records 4 and nulls the reference. The nested fixup assigns null too,
                        // and finds the key already... no: it finds the old value 4, so it records
                        // and notifies once more, then the outer setter stores null.
                        if (DepositoVentas != null && DepositoVentas.IDDeposito != value)
                        {
                            DepositoVentas = null;
                        }
                    }
                    _iDDepositoVentas = value;
                    OnPropertyChanged("IDDepositoVentas");
                }
            }
        }
        private Nullable<long> _iDDepositoVentas;
    
        // Tracked string column with no validation here.
        [DataMember]
        public string MensajePantalla
        {
            get { return _mensajePantalla; }
            set
            {
                if (_mensajePantalla != value)
                {
                    ChangeTracker.RecordOriginalValue("MensajePantalla", _mensajePantalla);
                    _mensajePantalla = value;
                    OnPropertyChanged("MensajePantalla");
                }
            }
        }
        private string _mensajePantalla;
    
        // Tracked string column with no validation here.
        [DataMember]
        public string MensajeImpresion
        {
            get { return _mensajeImpresion; }
            set
            {
                if (_mensajeImpresion != value)
                {
                    ChangeTracker.RecordOriginalValue("MensajeImpresion", _mensajeImpresion);
                    _mensajeImpresion = value;
                    OnPropertyChanged("MensajeImpresion");
                }
            }
        }
        private string _mensajeImpresion;
    
        // Creating-user column. Nothing in this class fills it; callers or other layers must set
        // it like any other tracked value.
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
    
        // Creation timestamp. DateTime != compares ticks only and ignores Kind, so reassigning the
        // same instant with a different Kind records nothing.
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
    
        // Nullable modifying-user column. Null versus a value counts as a change, and null versus
        // null does not.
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
    
        // Nullable modification timestamp, compared by ticks when both sides have values.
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
    
        // Nullable double column tracked like the others; this class gives it no rule.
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
    
        // Nullable double column tracked like Dato1.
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
    
        // Nullable double column tracked like Dato1.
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
    
        // Tracked string column; this class gives it no rule.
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
    
        // Tracked string column like Dato4.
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
    
        // Tracked string column like Dato4.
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
    
        // Byte array column. != on arrays compares references: assigning a new array with
        // identical bytes still records the old array and marks the entity Modified, while
        // reassigning the same instance does nothing.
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
    
        // Tracked flag. It is separate from ObjectState.Deleted, which only changes through the
        // tracker and triggers HandleObjectStateChanging, whereas this flag changes nothing but
        // the column and the Modified state.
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
    
        // Tracked string column with no validation here.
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
    
        // Tracked string column with no validation here.
        [DataMember]
        public string Cont_Nro_Aux
        {
            get { return _cont_Nro_Aux; }
            set
            {
                if (_cont_Nro_Aux != value)
                {
                    ChangeTracker.RecordOriginalValue("Cont_Nro_Aux", _cont_Nro_Aux);
                    _cont_Nro_Aux = value;
                    OnPropertyChanged("Cont_Nro_Aux");
                }
            }
        }
        private string _cont_Nro_Aux;
    
        // Tracked string column with no validation here.
        [DataMember]
        public string Cont_Nro_CC
        {
            get { return _cont_Nro_CC; }
            set
            {
                if (_cont_Nro_CC != value)
                {
                    ChangeTracker.RecordOriginalValue("Cont_Nro_CC", _cont_Nro_CC);
                    _cont_Nro_CC = value;
                    OnPropertyChanged("Cont_Nro_CC");
                }
            }
        }
        private string _cont_Nro_CC;
    
        // Tracked int. The parameterless constructor assigns 100, which differs from the field
        // default 0, so every new instance records 0 as the original and runs OnPropertyChanged
        // once.
        [DataMember]
        public int PrioridadEntrega
        {
            get { return _prioridadEntrega; }
            set
            {
                if (_prioridadEntrega != value)
                {
                    ChangeTracker.RecordOriginalValue("PrioridadEntrega", _prioridadEntrega);
                    _prioridadEntrega = value;
                    OnPropertyChanged("PrioridadEntrega");
                }
            }
        }
        private int _prioridadEntrega;
    
        // First phone column. Telefonos joins it with Telefono2.
        [DataMember]
        public string Telefono1
        {
            get { return _telefono1; }
            set
            {
                if (_telefono1 != value)
                {
                    ChangeTracker.RecordOriginalValue("Telefono1", _telefono1);
                    _telefono1 = value;
                    OnPropertyChanged("Telefono1");
                }
            }
        }
        private string _telefono1;
    
        // Second phone column. Telefonos appends it after Telefono1.
        [DataMember]
        public string Telefono2
        {
            get { return _telefono2; }
            set
            {
                if (_telefono2 != value)
                {
                    ChangeTracker.RecordOriginalValue("Telefono2", _telefono2);
                    _telefono2 = value;
                    OnPropertyChanged("Telefono2");
                }
            }
        }
        private string _telefono2;
    
        // Short description column. Validate requires it to contain non-whitespace text but does
        // not trim it, unlike Nombre and Codigo, and it forms its own unique constraint.
        [DataMember]
        public string DescripcionAbreviada
        {
            get { return _descripcionAbreviada; }
            set
            {
                if (_descripcionAbreviada != value)
                {
                    ChangeTracker.RecordOriginalValue("DescripcionAbreviada", _descripcionAbreviada);
                    _descripcionAbreviada = value;
                    OnPropertyChanged("DescripcionAbreviada");
                }
            }
        }
        private string _descripcionAbreviada;
    
        // Optional foreign key paired with DepositoTransferencias, a second link to the Deposito
        // type. The setter drops a mismatched loaded reference, and FixupDepositoTransferencias
        // writes or clears this key when the reference changes.
        [DataMember]
        public Nullable<long> IDDepositoTransferencias
        {
            get { return _iDDepositoTransferencias; }
            set
            {
                if (_iDDepositoTransferencias != value)
                {
                    ChangeTracker.RecordOriginalValue("IDDepositoTransferencias", _iDDepositoTransferencias);
                    if (!IsDeserializing)
                    {
                        if (DepositoTransferencias != null && DepositoTransferencias.IDDeposito != value)
                        {
                            DepositoTransferencias = null;
                        }
                    }
                    _iDDepositoTransferencias = value;
                    OnPropertyChanged("IDDepositoTransferencias");
                }
            }
        }
        private Nullable<long> _iDDepositoTransferencias;
    
        // Tracked flag; repeated equal assignments are silent.
        [DataMember]
        public bool EsConsignacion
        {
            get { return _esConsignacion; }
            set
            {
                if (_esConsignacion != value)
                {
                    ChangeTracker.RecordOriginalValue("EsConsignacion", _esConsignacion);
                    _esConsignacion = value;
                    OnPropertyChanged("EsConsignacion");
                }
            }
        }
        private bool _esConsignacion;
    
        // Optional foreign key paired with ImagenReportes. On the Imagen side it belongs to the
        // Sucursal1 collection rather than Sucursales, which is what keeps it apart from IDImagen
        // when both point to the same image row.
        [DataMember]
        public Nullable<long> IDImagenReportes
        {
            get { return _iDImagenReportes; }
            set
            {
                if (_iDImagenReportes != value)
                {
                    ChangeTracker.RecordOriginalValue("IDImagenReportes", _iDImagenReportes);
                    if (!IsDeserializing)
                    {
                        if (ImagenReportes != null && ImagenReportes.IDImagen != value)
                        {
                            ImagenReportes = null;
                        }
                    }
                    _iDImagenReportes = value;
                    OnPropertyChanged("IDImagenReportes");
                }
            }
        }
        private Nullable<long> _iDImagenReportes;
    
        // Nullable decimal coordinate. No range is checked here, so any decimal is accepted and
        // tracked.
        [DataMember]
        public Nullable<decimal> UbicacionLatitud
        {
            get { return _ubicacionLatitud; }
            set
            {
                if (_ubicacionLatitud != value)
                {
                    ChangeTracker.RecordOriginalValue("UbicacionLatitud", _ubicacionLatitud);
                    _ubicacionLatitud = value;
                    OnPropertyChanged("UbicacionLatitud");
                }
            }
        }
        private Nullable<decimal> _ubicacionLatitud;
    
        // Nullable decimal coordinate tracked like UbicacionLatitud, with no range check.
        [DataMember]
        public Nullable<decimal> UbicacionLongitud
        {
            get { return _ubicacionLongitud; }
            set
            {
                if (_ubicacionLongitud != value)
                {
                    ChangeTracker.RecordOriginalValue("UbicacionLongitud", _ubicacionLongitud);
                    _ubicacionLongitud = value;
                    OnPropertyChanged("UbicacionLongitud");
                }
            }
        }
        private Nullable<decimal> _ubicacionLongitud;

        #endregion

        #region Navigation Properties
    
        // Dependents that point back through SucursalEmision. The getter never returns null: on
        // first read it creates an empty collection and attaches FixupAdelantosSueldo. The setter
        // replaces the whole collection only when tracking is off or ManualPropertySet is on, and
        // otherwise throws. It moves the CollectionChanged handler from the old collection to the
        // new one, but runs no fixup on the items already inside either.
        [DataMember]
        public TrackableCollection<MileLio.Entities.AdelantoSueldo> AdelantosSueldo
        {
            get
            {
                // Lazy creation lets ClearNavigationProperties and the fixup methods call Clear or
                // Add without null checks, and it means an entity that never touches the
                // collection serializes it as an empty list.
                if (_adelantosSueldo == null)
                {
                    _adelantosSueldo = new TrackableCollection<MileLio.Entities.AdelantoSueldo>();
                    _adelantosSueldo.CollectionChanged += FixupAdelantosSueldo;
                }
                return _adelantosSueldo;
            }
            set
            {
                if (!ReferenceEquals(_adelantosSueldo, value))
                {
                    // Swapping a tracked collection would bypass the per-item fixup and change
                    // recording, so it is allowed only before tracking starts or while
                    // ManualPropertySet is set.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    // Unsubscribing first stops the old collection from driving fixups on this
                    // entity after it is replaced.
                    if (_adelantosSueldo != null)
                    {
                        _adelantosSueldo.CollectionChanged -= FixupAdelantosSueldo;
                    }
                    _adelantosSueldo = value;
                    if (_adelantosSueldo != null)
                    {
                        _adelantosSueldo.CollectionChanged += FixupAdelantosSueldo;
                    }
                    // Under ManualPropertySet no PropertyChanged is raised. In either case the
                    // ObjectState is not touched, since navigation changes do not mark the entity
                    // Modified.
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("AdelantosSueldo");
                }
            }
        }
        // Backing field; null until first read or assignment.
        private TrackableCollection<MileLio.Entities.AdelantoSueldo> _adelantosSueldo;
    
        // Dependents whose Sucursal reference points here. It follows the same lazy-create and
        // guarded-replace rules as AdelantosSueldo, with FixupAsuntosCliente as its handler.
        [DataMember]
        public TrackableCollection<MileLio.Entities.AsuntoCliente> AsuntosCliente
        {
            get
            {
                if (_asuntosCliente == null)
                {
                    _asuntosCliente = new TrackableCollection<MileLio.Entities.AsuntoCliente>();
                    _asuntosCliente.CollectionChanged += FixupAsuntosCliente;
                }
                return _asuntosCliente;
            }
            set
            {
                if (!ReferenceEquals(_asuntosCliente, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_asuntosCliente != null)
                    {
                        _asuntosCliente.CollectionChanged -= FixupAsuntosCliente;
                    }
                    _asuntosCliente = value;
                    if (_asuntosCliente != null)
                    {
                        _asuntosCliente.CollectionChanged += FixupAsuntosCliente;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("AsuntosCliente");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.AsuntoCliente> _asuntosCliente;
    
        // Dependents linked through their Sucursal reference. Lazily created, replaceable only
        // while tracking is off or under ManualPropertySet, and kept in sync by FixupCajas.
        [DataMember]
        public TrackableCollection<MileLio.Entities.Caja> Cajas
        {
            get
            {
                if (_cajas == null)
                {
                    _cajas = new TrackableCollection<MileLio.Entities.Caja>();
                    _cajas.CollectionChanged += FixupCajas;
                }
                return _cajas;
            }
            set
            {
                if (!ReferenceEquals(_cajas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_cajas != null)
                    {
                        _cajas.CollectionChanged -= FixupCajas;
                    }
                    _cajas = value;
                    if (_cajas != null)
                    {
                        _cajas.CollectionChanged += FixupCajas;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Cajas");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.Caja> _cajas;
    
        // Cascade-delete collection of Deposito items whose Sucursal reference points here.
        // Besides the usual handler swap, the setter unsubscribes each old item's
        // HandleCascadeDelete from this entity's ChangeTracker.ObjectStateChanging and subscribes
        // each new item's. Deleting this Sucursal then cascades to exactly the deposits currently
        // held.
        [DataMember]
        public TrackableCollection<MileLio.Entities.Deposito> Depositos
        {
            get
            {
                if (_depositos == null)
                {
                    _depositos = new TrackableCollection<MileLio.Entities.Deposito>();
                    _depositos.CollectionChanged += FixupDepositos;
                }
                return _depositos;
            }
            set
            {
                if (!ReferenceEquals(_depositos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_depositos != null)
                    {
                        _depositos.CollectionChanged -= FixupDepositos;
                        // Without this loop the deposits in the replaced collection would still be
                        // marked deleted when this Sucursal is deleted.
                        foreach (var item in _depositos)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _depositos = value;
                    if (_depositos != null)
                    {
                        _depositos.CollectionChanged += FixupDepositos;
                        // Items already inside the incoming collection raise no CollectionChanged,
                        // so FixupDepositos would never subscribe them; this loop does it instead.
                        foreach (var item in _depositos)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Depositos");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.Deposito> _depositos;
    
        // Optional reference paired with IDDepositoVentas; on the Deposito side this entity lives
        // in SucursalesDepositoVentas. The setter stores the new value before calling
        // FixupDepositoVentas with the old one, because the fixup reads the property to find the
        // new target. Under ManualPropertySet the field changes with no fixup, no key copy and no
        // notification.
        [DataMember]
        public MileLio.Entities.Deposito DepositoVentas
        {
            get
            {
                return _depositoVentas;
            }
            set
            {
                if (!ReferenceEquals(_depositoVentas, value))
                {
                    // Kept so the fixup can remove this entity from the previous target's
                    // collection and record it as the original value.
                    var previousValue = _depositoVentas;
                    _depositoVentas = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupDepositoVentas(previousValue);
                        OnNavigationPropertyChanged("DepositoVentas");
                    }
                }
            }
        }
        private MileLio.Entities.Deposito _depositoVentas;
    
        // Required reference paired with IDDireccion; on the Direccion side this entity sits in
        // Sucursals. Setting it adds this to that collection and copies the key. Clearing it
        // removes this from the old Direccion but leaves IDDireccion unchanged.
        [DataMember]
        public MileLio.Entities.Direccion Direccion
        {
            get
            {
                return _direccion;
            }
            set
            {
                if (!ReferenceEquals(_direccion, value))
                {
                    var previousValue = _direccion;
                    _direccion = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupDireccion(previousValue);
                        OnNavigationPropertyChanged("Direccion");
                    }
                }
            }
        }
        private MileLio.Entities.Direccion _direccion;
    
        // Required reference paired with IDEmpresa; on the Empresa side this entity sits in
        // Sucursales. Assignment runs FixupEmpresa with the previous value unless
        // ManualPropertySet is on.
        [DataMember]
        public MileLio.Entities.Empresa Empresa
        {
            get
            {
                return _empresa;
            }
            set
            {
                if (!ReferenceEquals(_empresa, value))
                {
                    var previousValue = _empresa;
                    _empresa = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupEmpresa(previousValue);
                        OnNavigationPropertyChanged("Empresa");
                    }
                }
            }
        }
        private MileLio.Entities.Empresa _empresa;
    
        // Dependents linked back through their Sucursal reference. They are lazily created,
        // replaceable only while tracking is off or under ManualPropertySet, and synced by
        // FixupResultadosEncuestas.
        [DataMember]
        public TrackableCollection<MileLio.Entities.EncuestaResultado> ResultadosEncuestas
        {
            get
            {
                if (_resultadosEncuestas == null)
                {
                    _resultadosEncuestas = new TrackableCollection<MileLio.Entities.EncuestaResultado>();
                    _resultadosEncuestas.CollectionChanged += FixupResultadosEncuestas;
                }
                return _resultadosEncuestas;
            }
            set
            {
                if (!ReferenceEquals(_resultadosEncuestas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_resultadosEncuestas != null)
                    {
                        _resultadosEncuestas.CollectionChanged -= FixupResultadosEncuestas;
                    }
                    _resultadosEncuestas = value;
                    if (_resultadosEncuestas != null)
                    {
                        _resultadosEncuestas.CollectionChanged += FixupResultadosEncuestas;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ResultadosEncuestas");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.EncuestaResultado> _resultadosEncuestas;
    
        // Dependents linked back through Sucursal, synced by FixupEntradasSalidas. There is no
        // cascade subscription, so deleting this Sucursal only detaches them.
        [DataMember]
        public TrackableCollection<MileLio.Entities.EntradaSalida> EntradasSalidas
        {
            get
            {
                if (_entradasSalidas == null)
                {
                    _entradasSalidas = new TrackableCollection<MileLio.Entities.EntradaSalida>();
                    _entradasSalidas.CollectionChanged += FixupEntradasSalidas;
                }
                return _entradasSalidas;
            }
            set
            {
                if (!ReferenceEquals(_entradasSalidas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_entradasSalidas != null)
                    {
                        _entradasSalidas.CollectionChanged -= FixupEntradasSalidas;
                    }
                    _entradasSalidas = value;
                    if (_entradasSalidas != null)
                    {
                        _entradasSalidas.CollectionChanged += FixupEntradasSalidas;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("EntradasSalidas");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.EntradaSalida> _entradasSalidas;
    
        // Optional reference paired with IDImagen; on the Imagen side this entity sits in
        // Sucursales. Clearing it clears IDImagen through FixupImagen, because skipKeys stays
        // false.
        [DataMember]
        public MileLio.Entities.Imagen Imagen
        {
            get
            {
                return _imagen;
            }
            set
            {
                if (!ReferenceEquals(_imagen, value))
                {
                    var previousValue = _imagen;
                    _imagen = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupImagen(previousValue);
                        OnNavigationPropertyChanged("Imagen");
                    }
                }
            }
        }
        private MileLio.Entities.Imagen _imagen;
    
        // FormularioNumerador dependents linked back through Sucursal. Same lazy and
        // guarded-replace rules, handled by FixupImpresoras.
        [DataMember]
        public TrackableCollection<MileLio.Entities.FormularioNumerador> Impresoras
        {
            get
            {
                if (_impresoras == null)
                {
                    _impresoras = new TrackableCollection<MileLio.Entities.FormularioNumerador>();
                    _impresoras.CollectionChanged += FixupImpresoras;
                }
                return _impresoras;
            }
            set
            {
                if (!ReferenceEquals(_impresoras, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_impresoras != null)
                    {
                        _impresoras.CollectionChanged -= FixupImpresoras;
                    }
                    _impresoras = value;
                    if (_impresoras != null)
                    {
                        _impresoras.CollectionChanged += FixupImpresoras;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Impresoras");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.FormularioNumerador> _impresoras;
    
        // Dependents linked back through Sucursal and synced by FixupListasPrecios; deleting this
        // Sucursal detaches them without cascading.
        [DataMember]
        public TrackableCollection<MileLio.Entities.ListaPrecioSucursal> ListasPrecios
        {
            get
            {
                if (_listasPrecios == null)
                {
                    _listasPrecios = new TrackableCollection<MileLio.Entities.ListaPrecioSucursal>();
                    _listasPrecios.CollectionChanged += FixupListasPrecios;
                }
                return _listasPrecios;
            }
            set
            {
                if (!ReferenceEquals(_listasPrecios, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_listasPrecios != null)
                    {
                        _listasPrecios.CollectionChanged -= FixupListasPrecios;
                    }
                    _listasPrecios = value;
                    if (_listasPrecios != null)
                    {
                        _listasPrecios.CollectionChanged += FixupListasPrecios;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ListasPrecios");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.ListaPrecioSucursal> _listasPrecios;
    
        // Dependents linked back through Sucursal and synced by FixupMonedasCotizaciones.
        [DataMember]
        public TrackableCollection<MileLio.Entities.MonedaCotizacion> MonedasCotizaciones
        {
            get
            {
                if (_monedasCotizaciones == null)
                {
                    _monedasCotizaciones = new TrackableCollection<MileLio.Entities.MonedaCotizacion>();
                    _monedasCotizaciones.CollectionChanged += FixupMonedasCotizaciones;
                }
                return _monedasCotizaciones;
            }
            set
            {
                if (!ReferenceEquals(_monedasCotizaciones, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_monedasCotizaciones != null)
                    {
                        _monedasCotizaciones.CollectionChanged -= FixupMonedasCotizaciones;
                    }
                    _monedasCotizaciones = value;
                    if (_monedasCotizaciones != null)
                    {
                        _monedasCotizaciones.CollectionChanged += FixupMonedasCotizaciones;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("MonedasCotizaciones");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.MonedaCotizacion> _monedasCotizaciones;
    
        // Notificacion items whose SucursalOrigen points here. The same type also appears in
        // NotificacionesDestino through a different back-reference, so one notification can sit in
        // both collections of different branches, or of the same one.
        [DataMember]
        public TrackableCollection<MileLio.Entities.Notificacion> NotificacionesOrigen
        {
            get
            {
                if (_notificacionesOrigen == null)
                {
                    _notificacionesOrigen = new TrackableCollection<MileLio.Entities.Notificacion>();
                    _notificacionesOrigen.CollectionChanged += FixupNotificacionesOrigen;
                }
                return _notificacionesOrigen;
            }
            set
            {
                if (!ReferenceEquals(_notificacionesOrigen, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_notificacionesOrigen != null)
                    {
                        _notificacionesOrigen.CollectionChanged -= FixupNotificacionesOrigen;
                    }
                    _notificacionesOrigen = value;
                    if (_notificacionesOrigen != null)
                    {
                        _notificacionesOrigen.CollectionChanged += FixupNotificacionesOrigen;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("NotificacionesOrigen");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.Notificacion> _notificacionesOrigen;
    
        // Notificacion items whose SucursalDestino points here. It is kept separate from
        // NotificacionesOrigen by the back-reference that FixupNotificacionesDestino sets.
        [DataMember]
        public TrackableCollection<MileLio.Entities.Notificacion> NotificacionesDestino
        {
            get
            {
                if (_notificacionesDestino == null)
                {
                    _notificacionesDestino = new TrackableCollection<MileLio.Entities.Notificacion>();
                    _notificacionesDestino.CollectionChanged += FixupNotificacionesDestino;
                }
                return _notificacionesDestino;
            }
            set
            {
                if (!ReferenceEquals(_notificacionesDestino, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_notificacionesDestino != null)
                    {
                        _notificacionesDestino.CollectionChanged -= FixupNotificacionesDestino;
                    }
                    _notificacionesDestino = value;
                    if (_notificacionesDestino != null)
                    {
                        _notificacionesDestino.CollectionChanged += FixupNotificacionesDestino;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("NotificacionesDestino");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.Notificacion> _notificacionesDestino;
    
        // Dependents linked back through Sucursal and synced by FixupObjetivos.
        [DataMember]
        public TrackableCollection<MileLio.Entities.ObjetivoSucursal> Objetivos
        {
            get
            {
                if (_objetivos == null)
                {
                    _objetivos = new TrackableCollection<MileLio.Entities.ObjetivoSucursal>();
                    _objetivos.CollectionChanged += FixupObjetivos;
                }
                return _objetivos;
            }
            set
            {
                if (!ReferenceEquals(_objetivos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_objetivos != null)
                    {
                        _objetivos.CollectionChanged -= FixupObjetivos;
                    }
                    _objetivos = value;
                    if (_objetivos != null)
                    {
                        _objetivos.CollectionChanged += FixupObjetivos;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Objetivos");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.ObjetivoSucursal> _objetivos;
    
        // Pedido items whose SucursalDestino points here. The paired PedidosOrigen collection uses
        // SucursalOrigen, so a Pedido's two ends are tracked independently.
        [DataMember]
        public TrackableCollection<MileLio.Entities.Pedido> PedidosDestino
        {
            get
            {
                if (_pedidosDestino == null)
                {
                    _pedidosDestino = new TrackableCollection<MileLio.Entities.Pedido>();
                    _pedidosDestino.CollectionChanged += FixupPedidosDestino;
                }
                return _pedidosDestino;
            }
            set
            {
                if (!ReferenceEquals(_pedidosDestino, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_pedidosDestino != null)
                    {
                        _pedidosDestino.CollectionChanged -= FixupPedidosDestino;
                    }
                    _pedidosDestino = value;
                    if (_pedidosDestino != null)
                    {
                        _pedidosDestino.CollectionChanged += FixupPedidosDestino;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("PedidosDestino");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.Pedido> _pedidosDestino;
    
        // Pedido items whose SucursalOrigen points here, synced by FixupPedidosOrigen.
        [DataMember]
        public TrackableCollection<MileLio.Entities.Pedido> PedidosOrigen
        {
            get
            {
                if (_pedidosOrigen == null)
                {
                    _pedidosOrigen = new TrackableCollection<MileLio.Entities.Pedido>();
                    _pedidosOrigen.CollectionChanged += FixupPedidosOrigen;
                }
                return _pedidosOrigen;
            }
            set
            {
                if (!ReferenceEquals(_pedidosOrigen, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_pedidosOrigen != null)
                    {
                        _pedidosOrigen.CollectionChanged -= FixupPedidosOrigen;
                    }
                    _pedidosOrigen = value;
                    if (_pedidosOrigen != null)
                    {
                        _pedidosOrigen.CollectionChanged += FixupPedidosOrigen;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("PedidosOrigen");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.Pedido> _pedidosOrigen;
    
        // POS dependents linked back through Sucursal. HijosEstructura exposes them sorted by
        // Descripcion.
        [DataMember]
        public TrackableCollection<MileLio.Entities.POS> POSs
        {
            get
            {
                if (_pOSs == null)
                {
                    _pOSs = new TrackableCollection<MileLio.Entities.POS>();
                    _pOSs.CollectionChanged += FixupPOSs;
                }
                return _pOSs;
            }
            set
            {
                if (!ReferenceEquals(_pOSs, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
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
        private TrackableCollection<MileLio.Entities.POS> _pOSs;
    
        // Cascade-delete collection. As with Depositos, the setter moves each item's
        // HandleCascadeDelete subscription from the old contents to the new, so only the
        // restrictions held at deletion time are marked deleted with this Sucursal.
        [DataMember]
        public TrackableCollection<MileLio.Entities.ProductoRestriccion> RestriccionesProductos
        {
            get
            {
                if (_restriccionesProductos == null)
                {
                    _restriccionesProductos = new TrackableCollection<MileLio.Entities.ProductoRestriccion>();
                    _restriccionesProductos.CollectionChanged += FixupRestriccionesProductos;
                }
                return _restriccionesProductos;
            }
            set
            {
                if (!ReferenceEquals(_restriccionesProductos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_restriccionesProductos != null)
                    {
                        _restriccionesProductos.CollectionChanged -= FixupRestriccionesProductos;
                        foreach (var item in _restriccionesProductos)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _restriccionesProductos = value;
                    if (_restriccionesProductos != null)
                    {
                        _restriccionesProductos.CollectionChanged += FixupRestriccionesProductos;
                        foreach (var item in _restriccionesProductos)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("RestriccionesProductos");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.ProductoRestriccion> _restriccionesProductos;
    
        // ReservaMercaderia items whose SucursalDestino points here; the same type also appears in
        // ReservasMercaderiaOrigen through SucursalOrigen.
        [DataMember]
        public TrackableCollection<MileLio.Entities.ReservaMercaderia> ReservasMercaderiaDestino
        {
            get
            {
                if (_reservasMercaderiaDestino == null)
                {
                    _reservasMercaderiaDestino = new TrackableCollection<MileLio.Entities.ReservaMercaderia>();
                    _reservasMercaderiaDestino.CollectionChanged += FixupReservasMercaderiaDestino;
                }
                return _reservasMercaderiaDestino;
            }
            set
            {
                if (!ReferenceEquals(_reservasMercaderiaDestino, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_reservasMercaderiaDestino != null)
                    {
                        _reservasMercaderiaDestino.CollectionChanged -= FixupReservasMercaderiaDestino;
                    }
                    _reservasMercaderiaDestino = value;
                    if (_reservasMercaderiaDestino != null)
                    {
                        _reservasMercaderiaDestino.CollectionChanged += FixupReservasMercaderiaDestino;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ReservasMercaderiaDestino");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.ReservaMercaderia> _reservasMercaderiaDestino;
    
        // ReservaMercaderia items whose SucursalOrigen points here, synced by
        // FixupReservasMercaderiaOrigen.
        [DataMember]
        public TrackableCollection<MileLio.Entities.ReservaMercaderia> ReservasMercaderiaOrigen
        {
            get
            {
                if (_reservasMercaderiaOrigen == null)
                {
                    _reservasMercaderiaOrigen = new TrackableCollection<MileLio.Entities.ReservaMercaderia>();
                    _reservasMercaderiaOrigen.CollectionChanged += FixupReservasMercaderiaOrigen;
                }
                return _reservasMercaderiaOrigen;
            }
            set
            {
                if (!ReferenceEquals(_reservasMercaderiaOrigen, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_reservasMercaderiaOrigen != null)
                    {
                        _reservasMercaderiaOrigen.CollectionChanged -= FixupReservasMercaderiaOrigen;
                    }
                    _reservasMercaderiaOrigen = value;
                    if (_reservasMercaderiaOrigen != null)
                    {
                        _reservasMercaderiaOrigen.CollectionChanged += FixupReservasMercaderiaOrigen;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ReservasMercaderiaOrigen");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.ReservaMercaderia> _reservasMercaderiaOrigen;
    
        // Cascade-delete collection with a further rule in FixupResumenesStockActual: removing a
        // persisted item while tracking is on marks it deleted. The setter moves each item's
        // HandleCascadeDelete subscription as Depositos does.
        [DataMember]
        public TrackableCollection<MileLio.Entities.ResumenStockActual> ResumenesStockActual
        {
            get
            {
                if (_resumenesStockActual == null)
                {
                    _resumenesStockActual = new TrackableCollection<MileLio.Entities.ResumenStockActual>();
                    _resumenesStockActual.CollectionChanged += FixupResumenesStockActual;
                }
                return _resumenesStockActual;
            }
            set
            {
                if (!ReferenceEquals(_resumenesStockActual, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_resumenesStockActual != null)
                    {
                        _resumenesStockActual.CollectionChanged -= FixupResumenesStockActual;
                        foreach (var item in _resumenesStockActual)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _resumenesStockActual = value;
                    if (_resumenesStockActual != null)
                    {
                        _resumenesStockActual.CollectionChanged += FixupResumenesStockActual;
                        foreach (var item in _resumenesStockActual)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ResumenesStockActual");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.ResumenStockActual> _resumenesStockActual;
    
        // SKUSucursal dependents linked back through Sucursal and synced by FixupSKUs.
        [DataMember]
        public TrackableCollection<MileLio.Entities.SKUSucursal> SKUs
        {
            get
            {
                if (_sKUs == null)
                {
                    _sKUs = new TrackableCollection<MileLio.Entities.SKUSucursal>();
                    _sKUs.CollectionChanged += FixupSKUs;
                }
                return _sKUs;
            }
            set
            {
                if (!ReferenceEquals(_sKUs, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_sKUs != null)
                    {
                        _sKUs.CollectionChanged -= FixupSKUs;
                    }
                    _sKUs = value;
                    if (_sKUs != null)
                    {
                        _sKUs.CollectionChanged += FixupSKUs;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("SKUs");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.SKUSucursal> _sKUs;
    
        // Cascade-delete collection of numbering records; the setter re-subscribes each item's
        // HandleCascadeDelete, so replacing the collection changes which records follow this
        // Sucursal into deletion.
        [DataMember]
        public TrackableCollection<MileLio.Entities.SucursalNumeradorDoc> NumeradoresDocumentos
        {
            get
            {
                if (_numeradoresDocumentos == null)
                {
                    _numeradoresDocumentos = new TrackableCollection<MileLio.Entities.SucursalNumeradorDoc>();
                    _numeradoresDocumentos.CollectionChanged += FixupNumeradoresDocumentos;
                }
                return _numeradoresDocumentos;
            }
            set
            {
                if (!ReferenceEquals(_numeradoresDocumentos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_numeradoresDocumentos != null)
                    {
                        _numeradoresDocumentos.CollectionChanged -= FixupNumeradoresDocumentos;
                        foreach (var item in _numeradoresDocumentos)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _numeradoresDocumentos = value;
                    if (_numeradoresDocumentos != null)
                    {
                        _numeradoresDocumentos.CollectionChanged += FixupNumeradoresDocumentos;
                        foreach (var item in _numeradoresDocumentos)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("NumeradoresDocumentos");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.SucursalNumeradorDoc> _numeradoresDocumentos;
    
        // SucursalDatos dependents linked back through Sucursal and synced by FixupDatos.
        [DataMember]
        public TrackableCollection<MileLio.Entities.SucursalDatos> Datos
        {
            get
            {
                if (_datos == null)
                {
                    _datos = new TrackableCollection<MileLio.Entities.SucursalDatos>();
                    _datos.CollectionChanged += FixupDatos;
                }
                return _datos;
            }
            set
            {
                if (!ReferenceEquals(_datos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_datos != null)
                    {
                        _datos.CollectionChanged -= FixupDatos;
                    }
                    _datos = value;
                    if (_datos != null)
                    {
                        _datos.CollectionChanged += FixupDatos;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Datos");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.SucursalDatos> _datos;
    
        // Cascade-delete collection. EmpleadosVar, by contrast, has no cascade subscription, so
        // only these items are marked deleted together with this Sucursal.
        [DataMember]
        public TrackableCollection<MileLio.Entities.SucursalEmpleadosFijos> EmpleadosFijos
        {
            get
            {
                if (_empleadosFijos == null)
                {
                    _empleadosFijos = new TrackableCollection<MileLio.Entities.SucursalEmpleadosFijos>();
                    _empleadosFijos.CollectionChanged += FixupEmpleadosFijos;
                }
                return _empleadosFijos;
            }
            set
            {
                if (!ReferenceEquals(_empleadosFijos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_empleadosFijos != null)
                    {
                        _empleadosFijos.CollectionChanged -= FixupEmpleadosFijos;
                        foreach (var item in _empleadosFijos)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _empleadosFijos = value;
                    if (_empleadosFijos != null)
                    {
                        _empleadosFijos.CollectionChanged += FixupEmpleadosFijos;
                        foreach (var item in _empleadosFijos)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("EmpleadosFijos");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.SucursalEmpleadosFijos> _empleadosFijos;
    
        // Self-referencing one-to-many: the Sucursal items here have this entity as their
        // SucursalPresupuesto. Adding one sets its reference and key, and removing one clears them
        // if they still point here.
        [DataMember]
        public TrackableCollection<MileLio.Entities.Sucursal> SucursalesPresupuesto
        {
            get
            {
                if (_sucursalesPresupuesto == null)
                {
                    _sucursalesPresupuesto = new TrackableCollection<MileLio.Entities.Sucursal>();
                    _sucursalesPresupuesto.CollectionChanged += FixupSucursalesPresupuesto;
                }
                return _sucursalesPresupuesto;
            }
            set
            {
                if (!ReferenceEquals(_sucursalesPresupuesto, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_sucursalesPresupuesto != null)
                    {
                        _sucursalesPresupuesto.CollectionChanged -= FixupSucursalesPresupuesto;
                    }
                    _sucursalesPresupuesto = value;
                    if (_sucursalesPresupuesto != null)
                    {
                        _sucursalesPresupuesto.CollectionChanged += FixupSucursalesPresupuesto;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("SucursalesPresupuesto");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.Sucursal> _sucursalesPresupuesto;
    
        // Parent Sucursal in the self-referencing SucursalPresupuesto relationship, paired with
        // IDSucursalPrespuestoOutlet. Example: x.SucursalPresupuesto = p runs
        // FixupSucursalPresupuesto, which adds x to p.SucursalesPresupuesto. p's collection
        // handler then assigns x.SucursalPresupuesto = p again, which ReferenceEquals turns into a
        // no-op, so the loop ends after one round.
        [DataMember]
        public MileLio.Entities.Sucursal SucursalPresupuesto
        {
            get
            {
                return _sucursalPresupuesto;
            }
            set
            {
                if (!ReferenceEquals(_sucursalPresupuesto, value))
                {
                    var previousValue = _sucursalPresupuesto;
                    _sucursalPresupuesto = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupSucursalPresupuesto(previousValue);
                        OnNavigationPropertyChanged("SucursalPresupuesto");
                    }
                }
            }
        }
        private MileLio.Entities.Sucursal _sucursalPresupuesto;
    
        // Required reference paired with IDZona; on the Zona side this entity sits in Sucursales.
        // Clearing it leaves IDZona as it was.
        [DataMember]
        public MileLio.Entities.Zona Zona
        {
            get
            {
                return _zona;
            }
            set
            {
                if (!ReferenceEquals(_zona, value))
                {
                    var previousValue = _zona;
                    _zona = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupZona(previousValue);
                        OnNavigationPropertyChanged("Zona");
                    }
                }
            }
        }
        private MileLio.Entities.Zona _zona;
    
        // Many-to-many with Encuesta, whose mirror collection is SucursalesDestino. FixupEncuestas
        // adds or removes this entity on the other side only when needed, so the two handlers do
        // not bounce additions back and forth.
        [DataMember]
        public TrackableCollection<MileLio.Entities.Encuesta> Encuestas
        {
            get
            {
                if (_encuestas == null)
                {
                    _encuestas = new TrackableCollection<MileLio.Entities.Encuesta>();
                    _encuestas.CollectionChanged += FixupEncuestas;
                }
                return _encuestas;
            }
            set
            {
                if (!ReferenceEquals(_encuestas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_encuestas != null)
                    {
                        _encuestas.CollectionChanged -= FixupEncuestas;
                    }
                    _encuestas = value;
                    if (_encuestas != null)
                    {
                        _encuestas.CollectionChanged += FixupEncuestas;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Encuestas");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.Encuesta> _encuestas;
    
        // Many-to-many with GrupoSucursales through its Sucursales collection; Contains checks in
        // FixupGruposSucursales keep both sides holding the pair exactly once.
        [DataMember]
        public TrackableCollection<MileLio.Entities.GrupoSucursales> GruposSucursales
        {
            get
            {
                if (_gruposSucursales == null)
                {
                    _gruposSucursales = new TrackableCollection<MileLio.Entities.GrupoSucursales>();
                    _gruposSucursales.CollectionChanged += FixupGruposSucursales;
                }
                return _gruposSucursales;
            }
            set
            {
                if (!ReferenceEquals(_gruposSucursales, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_gruposSucursales != null)
                    {
                        _gruposSucursales.CollectionChanged -= FixupGruposSucursales;
                    }
                    _gruposSucursales = value;
                    if (_gruposSucursales != null)
                    {
                        _gruposSucursales.CollectionChanged += FixupGruposSucursales;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("GruposSucursales");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.GrupoSucursales> _gruposSucursales;
    
        // Many-to-many with PlanPagos through its Sucursales collection, synced by
        // FixupPlanesPagos.
        [DataMember]
        public TrackableCollection<MileLio.Entities.PlanPagos> PlanesPagos
        {
            get
            {
                if (_planesPagos == null)
                {
                    _planesPagos = new TrackableCollection<MileLio.Entities.PlanPagos>();
                    _planesPagos.CollectionChanged += FixupPlanesPagos;
                }
                return _planesPagos;
            }
            set
            {
                if (!ReferenceEquals(_planesPagos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_planesPagos != null)
                    {
                        _planesPagos.CollectionChanged -= FixupPlanesPagos;
                    }
                    _planesPagos = value;
                    if (_planesPagos != null)
                    {
                        _planesPagos.CollectionChanged += FixupPlanesPagos;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("PlanesPagos");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.PlanPagos> _planesPagos;
    
        // One-sided link: FixupTiposMediosPagoHabilitados only records additions and removals and
        // touches nothing on the TipoMedioPago side.
        [DataMember]
        public TrackableCollection<MileLio.Entities.TipoMedioPago> TiposMediosPagoHabilitados
        {
            get
            {
                if (_tiposMediosPagoHabilitados == null)
                {
                    _tiposMediosPagoHabilitados = new TrackableCollection<MileLio.Entities.TipoMedioPago>();
                    _tiposMediosPagoHabilitados.CollectionChanged += FixupTiposMediosPagoHabilitados;
                }
                return _tiposMediosPagoHabilitados;
            }
            set
            {
                if (!ReferenceEquals(_tiposMediosPagoHabilitados, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_tiposMediosPagoHabilitados != null)
                    {
                        _tiposMediosPagoHabilitados.CollectionChanged -= FixupTiposMediosPagoHabilitados;
                    }
                    _tiposMediosPagoHabilitados = value;
                    if (_tiposMediosPagoHabilitados != null)
                    {
                        _tiposMediosPagoHabilitados.CollectionChanged += FixupTiposMediosPagoHabilitados;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("TiposMediosPagoHabilitados");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.TipoMedioPago> _tiposMediosPagoHabilitados;
    
        // Self-referencing many-to-many whose mirror is AutorizaVales2. When b is added to
        // a.AutorizaVales1, a is added to b.AutorizaVales2, and the reverse holds for removal.
        [DataMember]
        public TrackableCollection<MileLio.Entities.Sucursal> AutorizaVales1
        {
            get
            {
                if (_autorizaVales1 == null)
                {
                    _autorizaVales1 = new TrackableCollection<MileLio.Entities.Sucursal>();
                    _autorizaVales1.CollectionChanged += FixupAutorizaVales1;
                }
                return _autorizaVales1;
            }
            set
            {
                if (!ReferenceEquals(_autorizaVales1, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_autorizaVales1 != null)
                    {
                        _autorizaVales1.CollectionChanged -= FixupAutorizaVales1;
                    }
                    _autorizaVales1 = value;
                    if (_autorizaVales1 != null)
                    {
                        _autorizaVales1.CollectionChanged += FixupAutorizaVales1;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("AutorizaVales1");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.Sucursal> _autorizaVales1;
    
        // Mirror side of AutorizaVales1. Example: a.AutorizaVales1.Add(b) adds a to
        // b.AutorizaVales2, which runs b's FixupAutorizaVales2. That handler finds b already in
        // a.AutorizaVales1 and stops.
        [DataMember]
        public TrackableCollection<MileLio.Entities.Sucursal> AutorizaVales2
        {
            get
            {
                if (_autorizaVales2 == null)
                {
                    _autorizaVales2 = new TrackableCollection<MileLio.Entities.Sucursal>();
                    _autorizaVales2.CollectionChanged += FixupAutorizaVales2;
                }
                return _autorizaVales2;
            }
            set
            {
                if (!ReferenceEquals(_autorizaVales2, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_autorizaVales2 != null)
                    {
                        _autorizaVales2.CollectionChanged -= FixupAutorizaVales2;
                    }
                    _autorizaVales2 = value;
                    if (_autorizaVales2 != null)
                    {
                        _autorizaVales2.CollectionChanged += FixupAutorizaVales2;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("AutorizaVales2");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.Sucursal> _autorizaVales2;
    
        // Many-to-many with PromocionFinanciera through its Sucursales collection, synced by
        // FixupPromocionesFinancieras.
        [DataMember]
        public TrackableCollection<MileLio.Entities.PromocionFinanciera> PromocionesFinancieras
        {
            get
            {
                if (_promocionesFinancieras == null)
                {
                    _promocionesFinancieras = new TrackableCollection<MileLio.Entities.PromocionFinanciera>();
                    _promocionesFinancieras.CollectionChanged += FixupPromocionesFinancieras;
                }
                return _promocionesFinancieras;
            }
            set
            {
                if (!ReferenceEquals(_promocionesFinancieras, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_promocionesFinancieras != null)
                    {
                        _promocionesFinancieras.CollectionChanged -= FixupPromocionesFinancieras;
                    }
                    _promocionesFinancieras = value;
                    if (_promocionesFinancieras != null)
                    {
                        _promocionesFinancieras.CollectionChanged += FixupPromocionesFinancieras;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("PromocionesFinancieras");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.PromocionFinanciera> _promocionesFinancieras;
    
        // Orden items whose SucursalRecepcion points here, synced by FixupOrdenes.
        [DataMember]
        public TrackableCollection<MileLio.Entities.Orden> Ordenes
        {
            get
            {
                if (_ordenes == null)
                {
                    _ordenes = new TrackableCollection<MileLio.Entities.Orden>();
                    _ordenes.CollectionChanged += FixupOrdenes;
                }
                return _ordenes;
            }
            set
            {
                if (!ReferenceEquals(_ordenes, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_ordenes != null)
                    {
                        _ordenes.CollectionChanged -= FixupOrdenes;
                    }
                    _ordenes = value;
                    if (_ordenes != null)
                    {
                        _ordenes.CollectionChanged += FixupOrdenes;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Ordenes");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.Orden> _ordenes;
    
        // SucursalEmpleadosVar dependents linked back through Sucursal. Unlike EmpleadosFijos,
        // there is no cascade subscription.
        [DataMember]
        public TrackableCollection<MileLio.Entities.SucursalEmpleadosVar> EmpleadosVar
        {
            get
            {
                if (_empleadosVar == null)
                {
                    _empleadosVar = new TrackableCollection<MileLio.Entities.SucursalEmpleadosVar>();
                    _empleadosVar.CollectionChanged += FixupEmpleadosVar;
                }
                return _empleadosVar;
            }
            set
            {
                if (!ReferenceEquals(_empleadosVar, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_empleadosVar != null)
                    {
                        _empleadosVar.CollectionChanged -= FixupEmpleadosVar;
                    }
                    _empleadosVar = value;
                    if (_empleadosVar != null)
                    {
                        _empleadosVar.CollectionChanged += FixupEmpleadosVar;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("EmpleadosVar");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.SucursalEmpleadosVar> _empleadosVar;
    
        // Dependents linked back through Sucursal and synced by
        // FixupCategoriasClienteRetailSucursales.
        [DataMember]
        public TrackableCollection<MileLio.Entities.CategoriaClienteRetailSucursal> CategoriasClienteRetailSucursales
        {
            get
            {
                if (_categoriasClienteRetailSucursales == null)
                {
                    _categoriasClienteRetailSucursales = new TrackableCollection<MileLio.Entities.CategoriaClienteRetailSucursal>();
                    _categoriasClienteRetailSucursales.CollectionChanged += FixupCategoriasClienteRetailSucursales;
                }
                return _categoriasClienteRetailSucursales;
            }
            set
            {
                if (!ReferenceEquals(_categoriasClienteRetailSucursales, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_categoriasClienteRetailSucursales != null)
                    {
                        _categoriasClienteRetailSucursales.CollectionChanged -= FixupCategoriasClienteRetailSucursales;
                    }
                    _categoriasClienteRetailSucursales = value;
                    if (_categoriasClienteRetailSucursales != null)
                    {
                        _categoriasClienteRetailSucursales.CollectionChanged += FixupCategoriasClienteRetailSucursales;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("CategoriasClienteRetailSucursales");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.CategoriaClienteRetailSucursal> _categoriasClienteRetailSucursales;
    
        // Many-to-many with PromocionesGrupo through its Sucursales collection, synced by
        // FixupPromocionesGrupos.
        [DataMember]
        public TrackableCollection<MileLio.Entities.PromocionesGrupo> PromocionesGrupos
        {
            get
            {
                if (_promocionesGrupos == null)
                {
                    _promocionesGrupos = new TrackableCollection<MileLio.Entities.PromocionesGrupo>();
                    _promocionesGrupos.CollectionChanged += FixupPromocionesGrupos;
                }
                return _promocionesGrupos;
            }
            set
            {
                if (!ReferenceEquals(_promocionesGrupos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_promocionesGrupos != null)
                    {
                        _promocionesGrupos.CollectionChanged -= FixupPromocionesGrupos;
                    }
                    _promocionesGrupos = value;
                    if (_promocionesGrupos != null)
                    {
                        _promocionesGrupos.CollectionChanged += FixupPromocionesGrupos;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("PromocionesGrupos");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.PromocionesGrupo> _promocionesGrupos;
    
        // Cliente items whose SucursalCreacion points here, synced by FixupClientes; deleting this
        // Sucursal only detaches them.
        [DataMember]
        public TrackableCollection<MileLio.Entities.Cliente> Clientes
        {
            get
            {
                if (_clientes == null)
                {
                    _clientes = new TrackableCollection<MileLio.Entities.Cliente>();
                    _clientes.CollectionChanged += FixupClientes;
                }
                return _clientes;
            }
            set
            {
                if (!ReferenceEquals(_clientes, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_clientes != null)
                    {
                        _clientes.CollectionChanged -= FixupClientes;
                    }
                    _clientes = value;
                    if (_clientes != null)
                    {
                        _clientes.CollectionChanged += FixupClientes;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Clientes");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.Cliente> _clientes;
    
        // Dependents linked back through Sucursal and synced by FixupMapeosCodigoSistema.
        [DataMember]
        public TrackableCollection<MileLio.Entities.MapeoCodigosSistema> MapeosCodigoSistema
        {
            get
            {
                if (_mapeosCodigoSistema == null)
                {
                    _mapeosCodigoSistema = new TrackableCollection<MileLio.Entities.MapeoCodigosSistema>();
                    _mapeosCodigoSistema.CollectionChanged += FixupMapeosCodigoSistema;
                }
                return _mapeosCodigoSistema;
            }
            set
            {
                if (!ReferenceEquals(_mapeosCodigoSistema, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_mapeosCodigoSistema != null)
                    {
                        _mapeosCodigoSistema.CollectionChanged -= FixupMapeosCodigoSistema;
                    }
                    _mapeosCodigoSistema = value;
                    if (_mapeosCodigoSistema != null)
                    {
                        _mapeosCodigoSistema.CollectionChanged += FixupMapeosCodigoSistema;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("MapeosCodigoSistema");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.MapeoCodigosSistema> _mapeosCodigoSistema;
    
        // Second optional reference to a Deposito, paired with IDDepositoTransferencias; on the
        // Deposito side this entity sits in SucursalesDepositoTransferencias, separate from
        // SucursalesDepositoVentas. The same Deposito can be both DepositoVentas and
        // DepositoTransferencias, and each link is tracked on its own.
        [DataMember]
        public MileLio.Entities.Deposito DepositoTransferencias
        {
            get
            {
                return _depositoTransferencias;
            }
            set
            {
                if (!ReferenceEquals(_depositoTransferencias, value))
                {
                    var previousValue = _depositoTransferencias;
                    _depositoTransferencias = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupDepositoTransferencias(previousValue);
                        OnNavigationPropertyChanged("DepositoTransferencias");
                    }
                }
            }
        }
        private MileLio.Entities.Deposito _depositoTransferencias;
    
        // StockSucursalLimite items whose SucursalDestino points here; the same type also appears
        // in LimitesStockOrigen through SucursalOrigen.
        [DataMember]
        public TrackableCollection<MileLio.Entities.StockSucursalLimite> LimitesStockDestino
        {
            get
            {
                if (_limitesStockDestino == null)
                {
                    _limitesStockDestino = new TrackableCollection<MileLio.Entities.StockSucursalLimite>();
                    _limitesStockDestino.CollectionChanged += FixupLimitesStockDestino;
                }
                return _limitesStockDestino;
            }
            set
            {
                if (!ReferenceEquals(_limitesStockDestino, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_limitesStockDestino != null)
                    {
                        _limitesStockDestino.CollectionChanged -= FixupLimitesStockDestino;
                    }
                    _limitesStockDestino = value;
                    if (_limitesStockDestino != null)
                    {
                        _limitesStockDestino.CollectionChanged += FixupLimitesStockDestino;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("LimitesStockDestino");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.StockSucursalLimite> _limitesStockDestino;
    
        // StockSucursalLimite items whose SucursalOrigen points here, synced by
        // FixupLimitesStockOrigen.
        [DataMember]
        public TrackableCollection<MileLio.Entities.StockSucursalLimite> LimitesStockOrigen
        {
            get
            {
                if (_limitesStockOrigen == null)
                {
                    _limitesStockOrigen = new TrackableCollection<MileLio.Entities.StockSucursalLimite>();
                    _limitesStockOrigen.CollectionChanged += FixupLimitesStockOrigen;
                }
                return _limitesStockOrigen;
            }
            set
            {
                if (!ReferenceEquals(_limitesStockOrigen, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_limitesStockOrigen != null)
                    {
                        _limitesStockOrigen.CollectionChanged -= FixupLimitesStockOrigen;
                    }
                    _limitesStockOrigen = value;
                    if (_limitesStockOrigen != null)
                    {
                        _limitesStockOrigen.CollectionChanged += FixupLimitesStockOrigen;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("LimitesStockOrigen");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.StockSucursalLimite> _limitesStockOrigen;
    
        // Optional second reference to an Imagen, paired with IDImagenReportes; on the Imagen side
        // this entity sits in Sucursal1, so it stays independent of the Imagen reference even when
        // both point to the same row.
        [DataMember]
        public MileLio.Entities.Imagen ImagenReportes
        {
            get
            {
                return _imagenReportes;
            }
            set
            {
                if (!ReferenceEquals(_imagenReportes, value))
                {
                    var previousValue = _imagenReportes;
                    _imagenReportes = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupImagenReportes(previousValue);
                        OnNavigationPropertyChanged("ImagenReportes");
                    }
                }
            }
        }
        private MileLio.Entities.Imagen _imagenReportes;
    
        // MovimientoFidelizacion dependents linked back through Sucursal and synced by
        // FixupMOVIMIENTO_FIDELIZACION; the recorded property name is the same uppercase text.
        [DataMember]
        public TrackableCollection<MileLio.Entities.MovimientoFidelizacion> MOVIMIENTO_FIDELIZACION
        {
            get
            {
                if (_mOVIMIENTO_FIDELIZACION == null)
                {
                    _mOVIMIENTO_FIDELIZACION = new TrackableCollection<MileLio.Entities.MovimientoFidelizacion>();
                    _mOVIMIENTO_FIDELIZACION.CollectionChanged += FixupMOVIMIENTO_FIDELIZACION;
                }
                return _mOVIMIENTO_FIDELIZACION;
            }
            set
            {
                if (!ReferenceEquals(_mOVIMIENTO_FIDELIZACION, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_mOVIMIENTO_FIDELIZACION != null)
                    {
                        _mOVIMIENTO_FIDELIZACION.CollectionChanged -= FixupMOVIMIENTO_FIDELIZACION;
                    }
                    _mOVIMIENTO_FIDELIZACION = value;
                    if (_mOVIMIENTO_FIDELIZACION != null)
                    {
                        _mOVIMIENTO_FIDELIZACION.CollectionChanged += FixupMOVIMIENTO_FIDELIZACION;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("MOVIMIENTO_FIDELIZACION");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.MovimientoFidelizacion> _mOVIMIENTO_FIDELIZACION;
    
        // Factura items whose SucursalVenta points here. Despite the singular name, this is a
        // collection like the others.
        [DataMember]
        public TrackableCollection<MileLio.Entities.Factura> Factura
        {
            get
            {
                if (_factura == null)
                {
                    _factura = new TrackableCollection<MileLio.Entities.Factura>();
                    _factura.CollectionChanged += FixupFactura;
                }
                return _factura;
            }
            set
            {
                if (!ReferenceEquals(_factura, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_factura != null)
                    {
                        _factura.CollectionChanged -= FixupFactura;
                    }
                    _factura = value;
                    if (_factura != null)
                    {
                        _factura.CollectionChanged += FixupFactura;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Factura");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.Factura> _factura;
    
        // OrdenWeb items whose SucursalFacturacion points here. Orden_Web1 holds the same type
        // through SucursalRetiro.
        [DataMember]
        public TrackableCollection<MileLio.Entities.OrdenWeb> Orden_Web
        {
            get
            {
                if (_orden_Web == null)
                {
                    _orden_Web = new TrackableCollection<MileLio.Entities.OrdenWeb>();
                    _orden_Web.CollectionChanged += FixupOrden_Web;
                }
                return _orden_Web;
            }
            set
            {
                if (!ReferenceEquals(_orden_Web, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_orden_Web != null)
                    {
                        _orden_Web.CollectionChanged -= FixupOrden_Web;
                    }
                    _orden_Web = value;
                    if (_orden_Web != null)
                    {
                        _orden_Web.CollectionChanged += FixupOrden_Web;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Orden_Web");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.OrdenWeb> _orden_Web;
    
        // OrdenWeb items whose SucursalRetiro points here, synced by FixupOrden_Web1.
        [DataMember]
        public TrackableCollection<MileLio.Entities.OrdenWeb> Orden_Web1
        {
            get
            {
                if (_orden_Web1 == null)
                {
                    _orden_Web1 = new TrackableCollection<MileLio.Entities.OrdenWeb>();
                    _orden_Web1.CollectionChanged += FixupOrden_Web1;
                }
                return _orden_Web1;
            }
            set
            {
                if (!ReferenceEquals(_orden_Web1, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_orden_Web1 != null)
                    {
                        _orden_Web1.CollectionChanged -= FixupOrden_Web1;
                    }
                    _orden_Web1 = value;
                    if (_orden_Web1 != null)
                    {
                        _orden_Web1.CollectionChanged += FixupOrden_Web1;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Orden_Web1");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.OrdenWeb> _orden_Web1;
    
        // OrdenWebLinea dependents linked back through Sucursal and synced by
        // FixupOrden_Web_Linea.
        [DataMember]
        public TrackableCollection<MileLio.Entities.OrdenWebLinea> Orden_Web_Linea
        {
            get
            {
                if (_orden_Web_Linea == null)
                {
                    _orden_Web_Linea = new TrackableCollection<MileLio.Entities.OrdenWebLinea>();
                    _orden_Web_Linea.CollectionChanged += FixupOrden_Web_Linea;
                }
                return _orden_Web_Linea;
            }
            set
            {
                if (!ReferenceEquals(_orden_Web_Linea, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_orden_Web_Linea != null)
                    {
                        _orden_Web_Linea.CollectionChanged -= FixupOrden_Web_Linea;
                    }
                    _orden_Web_Linea = value;
                    if (_orden_Web_Linea != null)
                    {
                        _orden_Web_Linea.CollectionChanged += FixupOrden_Web_Linea;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Orden_Web_Linea");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.OrdenWebLinea> _orden_Web_Linea;
    
        // Called by every scalar setter. Added and Deleted are left alone, so a new entity still
        // counts as an insert and a deleted one as a removal; any other state becomes Modified.
        // Example: editing Nombre on a Modified entity keeps it Modified, and on an Added entity
        // it stays Added. Listeners are notified after the state change.
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            // Copying to a local is not done here, so a handler removed on another thread between
            // check and call could matter. On a single thread, the null check just skips the call
            // when nobody subscribed.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        // Navigation changes notify listeners but never change ObjectState; relationship changes
        // are recorded by the Fixup methods instead.
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        // Explicit implementation: listeners must go through the INotifyPropertyChanged interface
        // to subscribe. The private backing event carries no DataMember, so handlers are not
        // serialized along with the entity.
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        // Backing field for ChangeTracker. Most setters read the property, so merely constructing
        // an entity creates the tracker.
        private ObjectChangeTracker _changeTracker;
    
        // Serialized with the entity so its state and recorded originals travel together. The
        // getter creates a tracker on first use, and the setter moves the
        // HandleObjectStateChanging subscription from the old tracker to the new one, including
        // when the serializer assigns a deserialized tracker.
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
                // Detaching from the old tracker prevents a later Deleted state on it from
                // clearing this entity's navigations.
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
        // Reacts to this entity's own state change. On a move to Deleted it clears every
        // navigation first, so the related entities no longer reference a row that is being
        // removed.
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

    	// Listener used by other entities that hold this Sucursal as a cascade child: when the
    	// tracker it is subscribed to moves to Deleted, this entity is marked deleted as well. Any
    	// other state change is ignored.
    	internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
    	{
    	    if (e.NewState == ObjectState.Deleted)
    	    {
    	        this.MarkAsDeleted();
    	    }
    	}

        // True only between the OnDeserializing and OnDeserialized callbacks. Every Fixup method
        // and foreign key setter checks it, so members read in arbitrary order cannot undo each
        // other.
        protected bool IsDeserializing { get; private set; }

        // Runs before any member is read, so the guards are active from the first value the
        // serializer assigns.
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
        // Once the whole graph is read, fixup resumes and change tracking is switched on. Edits
        // after deserialization are therefore recorded against the received state.
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        // Called when the entity moves to Deleted. Each collection getter creates an empty
        // collection if needed, so Clear never hits null, and each Clear goes through the
        // collection's handler so that back-references on the old items are handled there. Setting
        // references to null runs their fixups. Optional keys (DepositoVentas, Imagen,
        // SucursalPresupuesto, DepositoTransferencias, ImagenReportes) end up null, while
        // IDDireccion, IDEmpresa and IDZona keep their values.
        protected virtual void ClearNavigationProperties()
        {
            AdelantosSueldo.Clear();
            AsuntosCliente.Clear();
            Cajas.Clear();
            Depositos.Clear();
            DepositoVentas = null;
            Direccion = null;
            Empresa = null;
            ResultadosEncuestas.Clear();
            EntradasSalidas.Clear();
            Imagen = null;
            Impresoras.Clear();
            ListasPrecios.Clear();
            MonedasCotizaciones.Clear();
            NotificacionesOrigen.Clear();
            NotificacionesDestino.Clear();
            Objetivos.Clear();
            PedidosDestino.Clear();
            PedidosOrigen.Clear();
            POSs.Clear();
            RestriccionesProductos.Clear();
            ReservasMercaderiaDestino.Clear();
            ReservasMercaderiaOrigen.Clear();
            ResumenesStockActual.Clear();
            SKUs.Clear();
            NumeradoresDocumentos.Clear();
            Datos.Clear();
            EmpleadosFijos.Clear();
            SucursalesPresupuesto.Clear();
            SucursalPresupuesto = null;
            Zona = null;
            Encuestas.Clear();
            GruposSucursales.Clear();
            PlanesPagos.Clear();
            TiposMediosPagoHabilitados.Clear();
            AutorizaVales1.Clear();
            AutorizaVales2.Clear();
            PromocionesFinancieras.Clear();
            Ordenes.Clear();
            EmpleadosVar.Clear();
            CategoriasClienteRetailSucursales.Clear();
            PromocionesGrupos.Clear();
            Clientes.Clear();
            MapeosCodigoSistema.Clear();
            DepositoTransferencias = null;
            LimitesStockDestino.Clear();
            LimitesStockOrigen.Clear();
            ImagenReportes = null;
            MOVIMIENTO_FIDELIZACION.Clear();
            Factura.Clear();
            Orden_Web.Clear();
            Orden_Web1.Clear();
            Orden_Web_Linea.Clear();
        }

        // DepositoVentas
        private void FixupDepositoVentas(Deposito previousValue, bool skipKeys = false)
        {
            // While deserializing, both ends of the relationship arrive separately, so nothing is
            // synchronized until the graph is complete.
            if (IsDeserializing)
            {
                return;
            }
    
            // The Contains check avoids raising a removal on a collection that no longer holds
            // this entity.
            if (previousValue != null && previousValue.SucursalesDepositoVentas.Contains(this))
            {
                previousValue.SucursalesDepositoVentas.Remove(this);
            }
    
            if (DepositoVentas != null)
            {
                // The Contains check stops the Deposito side from being added twice when its own
                // fixup has already inserted this entity.
                if (!DepositoVentas.SucursalesDepositoVentas.Contains(this))
                {
                    DepositoVentas.SucursalesDepositoVentas.Add(this);
                }
                // The key always follows the reference, so after setting DepositoVentas the key
                // equals its IDDeposito.
                IDDepositoVentas = DepositoVentas.IDDeposito;
            }
            else if (!skipKeys)
            {
                // Clearing an optional reference also clears its key unless skipKeys is true.
                // Every call in this class passes the default false.
                IDDepositoVentas = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Reverting restores the untouched state. Example: the reference goes from A to B,
                // so A is recorded as original; it then goes back to A, the stored original equals
                // the current value, and the entry is removed so the relationship no longer reads
                // as changed.
                if (ChangeTracker.OriginalValues.ContainsKey("DepositoVentas") && ChangeTracker.OriginalValues["DepositoVentas"] == DepositoVentas)
                {
                    ChangeTracker.OriginalValues.Remove("DepositoVentas");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("DepositoVentas", previousValue);
                }
                // A newly attached Deposito that isn't tracking yet starts tracking, so its later
                // edits are recorded too.
                if (DepositoVentas != null && !DepositoVentas.ChangeTracker.ChangeTrackingEnabled)
                {
                    ((IObjectWithChangeTracker)DepositoVentas).StartTracking();
                }
            }
        }
    
        // Direccion
        private void FixupDireccion(Direccion previousValue)
        {
            // Skipped during deserialization for the same reason as the other fixups.
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Sucursals.Contains(this))
            {
                previousValue.Sucursals.Remove(this);
            }
    
            // Only the non-null case writes the key: Direccion is required, so clearing the
            // reference leaves IDDireccion unchanged.
            if (Direccion != null)
            {
                if (!Direccion.Sucursals.Contains(this))
                {
                    Direccion.Sucursals.Add(this);
                }
                IDDireccion = Direccion.IDDireccion;
            }

            // Records the old Direccion as the original value, or removes the entry when the
            // reference returns to its original.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Direccion") && ChangeTracker.OriginalValues["Direccion"] == Direccion)
                {
                    ChangeTracker.OriginalValues.Remove("Direccion");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Direccion", previousValue);
                }
                if (Direccion != null && !Direccion.ChangeTracker.ChangeTrackingEnabled)
                {
                    ((IObjectWithChangeTracker)Direccion).StartTracking();
                }
            }
        }
    
        // Empresa
        private void FixupEmpresa(Empresa previousValue)
        {
            // Skipped during deserialization so that Empresa and IDEmpresa read in either order
            // both survive.
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Sucursales.Contains(this))
            {
                previousValue.Sucursales.Remove(this);
            }
    
            // Adds this to the new Empresa's Sucursales only when it isn't already there, then
            // copies the key; a null Empresa leaves IDEmpresa as it was.
            if (Empresa != null)
            {
                if (!Empresa.Sucursales.Contains(this))
                {
                    Empresa.Sucursales.Add(this);
                }
                IDEmpresa = Empresa.IDEmpresa;
            }

            // Records or reverts the original Empresa and starts tracking on a newly attached
            // Empresa that isn't tracking yet.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Empresa") && ChangeTracker.OriginalValues["Empresa"] == Empresa)
                {
                    ChangeTracker.OriginalValues.Remove("Empresa");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Empresa", previousValue);
                }
                if (Empresa != null && !Empresa.ChangeTracker.ChangeTrackingEnabled)
                {
                    ((IObjectWithChangeTracker)Empresa).StartTracking();
                }
            }
        }
    
        // Imagen
        private void FixupImagen(Imagen previousValue, bool skipKeys = false)
        {
            // Skipped while deserializing; the key and the reference are kept exactly as read.
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Sucursales.Contains(this))
            {
                previousValue.Sucursales.Remove(this);
            }
    
            // Imagen is optional: a set reference copies its IDImagen, and a null one clears
            // IDImagen unless skipKeys is true.
            if (Imagen != null)
            {
                if (!Imagen.Sucursales.Contains(this))
                {
                    Imagen.Sucursales.Add(this);
                }
                IDImagen = Imagen.IDImagen;
            }
            else if (!skipKeys)
            {
                IDImagen = null;
            }
    
            // Records or reverts the original Imagen, then makes sure the new Imagen tracks its
            // own changes.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Imagen") && ChangeTracker.OriginalValues["Imagen"] == Imagen)
                {
                    ChangeTracker.OriginalValues.Remove("Imagen");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Imagen", previousValue);
                }
                if (Imagen != null && !Imagen.ChangeTracker.ChangeTrackingEnabled)
                {
                    ((IObjectWithChangeTracker)Imagen).StartTracking();
                }
            }
        }
    
        // SucursalPresupuesto
        private void FixupSucursalPresupuesto(Sucursal previousValue, bool skipKeys = false)
        {
            // Skipped while deserializing, so a graph where two Sucursal objects refer to each
            // other is read back untouched.
            if (IsDeserializing)
            {
                return;
            }
    
            // Removing this from the previous parent's SucursalesPresupuesto runs that parent's
            // collection handler, which clears this entity's reference only if it still points at
            // that parent. The reference already points at the new value here, so nothing is
            // undone.
            if (previousValue != null && previousValue.SucursalesPresupuesto.Contains(this))
            {
                previousValue.SucursalesPresupuesto.Remove(this);
            }
    
            // Adds this to the new parent's SucursalesPresupuesto if missing and copies IDSucursal
            // into IDSucursalPrespuestoOutlet; a null parent clears that key.
            if (SucursalPresupuesto != null)
            {
                if (!SucursalPresupuesto.SucursalesPresupuesto.Contains(this))
                {
                    SucursalPresupuesto.SucursalesPresupuesto.Add(this);
                }
                IDSucursalPrespuestoOutlet = SucursalPresupuesto.IDSucursal;
            }
            else if (!skipKeys)
            {
                IDSucursalPrespuestoOutlet = null;
            }
    
            // Records or reverts the original parent, then starts tracking the new parent if it
            // isn't tracking yet.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("SucursalPresupuesto") && ChangeTracker.OriginalValues["SucursalPresupuesto"] == SucursalPresupuesto)
                {
                    ChangeTracker.OriginalValues.Remove("SucursalPresupuesto");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("SucursalPresupuesto", previousValue);
                }
                if (SucursalPresupuesto != null && !SucursalPresupuesto.ChangeTracker.ChangeTrackingEnabled)
                {
                    ((IObjectWithChangeTracker)SucursalPresupuesto).StartTracking();
                }
            }
        }
    
        // Zona
        private void FixupZona(Zona previousValue)
        {
            // Skipped while deserializing, like every fixup.
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Sucursales.Contains(this))
            {
                previousValue.Sucursales.Remove(this);
            }
    
            // Zona is required: a set reference joins its Sucursales and copies IDZona, and a null
            // one leaves IDZona as it was.
            if (Zona != null)
            {
                if (!Zona.Sucursales.Contains(this))
                {
                    Zona.Sucursales.Add(this);
                }
                IDZona = Zona.IDZona;
            }

            // Records or reverts the original Zona and starts tracking the new one if needed.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Zona") && ChangeTracker.OriginalValues["Zona"] == Zona)
                {
                    ChangeTracker.OriginalValues.Remove("Zona");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Zona", previousValue);
                }
                if (Zona != null && !Zona.ChangeTracker.ChangeTrackingEnabled)
                {
                    ((IObjectWithChangeTracker)Zona).StartTracking();
                }
            }
        }
    
        // DepositoTransferencias
        private void FixupDepositoTransferencias(Deposito previousValue, bool skipKeys = false)
        {
            // Skipped while deserializing, like every fixup.
            if (IsDeserializing)
            {
                return;
            }
    
            // Works on SucursalesDepositoTransferencias rather than SucursalesDepositoVentas, so
            // moving the transfer link leaves a sales link to the same Deposito untouched.
            if (previousValue != null && previousValue.SucursalesDepositoTransferencias.Contains(this))
            {
                previousValue.SucursalesDepositoTransferencias.Remove(this);
            }
    
            // A set reference joins the collection and copies IDDeposito into
            // IDDepositoTransferencias; a null one clears that key unless skipKeys is true.
            if (DepositoTransferencias != null)
            {
                if (!DepositoTransferencias.SucursalesDepositoTransferencias.Contains(this))
                {
                    DepositoTransferencias.SucursalesDepositoTransferencias.Add(this);
                }
                IDDepositoTransferencias = DepositoTransferencias.IDDeposito;
            }
            else if (!skipKeys)
            {
                IDDepositoTransferencias = null;
            }
    
            // Records or reverts the original transfer Deposito and starts tracking it if needed.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("DepositoTransferencias") && ChangeTracker.OriginalValues["DepositoTransferencias"] == DepositoTransferencias)
                {
                    ChangeTracker.OriginalValues.Remove("DepositoTransferencias");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("DepositoTransferencias", previousValue);
                }
                if (DepositoTransferencias != null && !DepositoTransferencias.ChangeTracker.ChangeTrackingEnabled)
                {
                    ((IObjectWithChangeTracker)DepositoTransferencias).StartTracking();
                }
            }
        }
    
        // ImagenReportes
        private void FixupImagenReportes(Imagen previousValue, bool skipKeys = false)
        {
            // Skipped while deserializing, like every fixup.
            if (IsDeserializing)
            {
                return;
            }
    
            // Uses the Imagen's Sucursal1 collection, keeping the reports link separate from the
            // Imagen link kept in Sucursales.
            if (previousValue != null && previousValue.Sucursal1.Contains(this))
            {
                previousValue.Sucursal1.Remove(this);
            }
    
            // A set reference joins Sucursal1 and copies IDImagen into IDImagenReportes; a null
            // one clears IDImagenReportes unless skipKeys is true.
            if (ImagenReportes != null)
            {
                if (!ImagenReportes.Sucursal1.Contains(this))
                {
                    ImagenReportes.Sucursal1.Add(this);
                }
                IDImagenReportes = ImagenReportes.IDImagen;
            }
            else if (!skipKeys)
            {
                IDImagenReportes = null;
            }
    
            // Records or reverts the original ImagenReportes and starts tracking the new Imagen if
            // needed.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("ImagenReportes") && ChangeTracker.OriginalValues["ImagenReportes"] == ImagenReportes)
                {
                    ChangeTracker.OriginalValues.Remove("ImagenReportes");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ImagenReportes", previousValue);
                }
                if (ImagenReportes != null && !ImagenReportes.ChangeTracker.ChangeTrackingEnabled)
                {
                    ((IObjectWithChangeTracker)ImagenReportes).StartTracking();
                }
            }
        }
    
        // AdelantosSueldo
        private void FixupAdelantosSueldo(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Collection handler for AdelantosSueldo, run after each change to the collection.
            // Added items get SucursalEmision set to this entity, and removed items lose it only
            // if it still points here. With tracking on, added items start tracking and every
            // change is recorded under the collection's name. While deserializing it returns at
            // once.
            if (IsDeserializing)
            {
                return;
            }
    
            // A single event can report both new and old items (for example on replacement), so
            // the two blocks are independent and both may run.
            if (e.NewItems != null)
            {
                foreach (AdelantoSueldo item in e.NewItems)
                {
                    // Setting the back-reference runs the item's own fixup on its side; the
                    // ReferenceEquals and Contains guards in that pair keep it from looping.
                    item.SucursalEmision = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        // Items joining a tracked parent start tracking themselves, so their later
                        // edits are captured as well.
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("AdelantosSueldo", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (AdelantoSueldo item in e.OldItems)
                {
                    // An item that was already moved to another Sucursal keeps its new
                    // SucursalEmision; only a reference that still points here is cleared.
                    if (ReferenceEquals(item.SucursalEmision, this))
                    {
                        item.SucursalEmision = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        // Removals are recorded only while tracking; the back-reference cleanup
                        // above runs either way.
                        ChangeTracker.RecordRemovalFromCollectionProperties("AdelantosSueldo", item);
                    }
                }
            }
        }
    
        // AsuntosCliente
        private void FixupAsuntosCliente(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for AsuntosCliente: sets or clears each item's Sucursal reference, starts
            // tracking new items, and records the change while tracking is on. It does nothing
            // while deserializing.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (AsuntoCliente item in e.NewItems)
                {
                    item.Sucursal = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("AsuntosCliente", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (AsuntoCliente item in e.OldItems)
                {
                    // Only clears the reference if it still points here, so an item already moved
                    // to another Sucursal is not detached from it.
                    if (ReferenceEquals(item.Sucursal, this))
                    {
                        item.Sucursal = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("AsuntosCliente", item);
                    }
                }
            }
        }
    
        // Cajas
        private void FixupCajas(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for Cajas, following the same pattern as FixupAsuntosCliente: back-reference
            // through Sucursal, tracking start, and recorded addition or removal.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Caja item in e.NewItems)
                {
                    item.Sucursal = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Cajas", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Caja item in e.OldItems)
                {
                    if (ReferenceEquals(item.Sucursal, this))
                    {
                        item.Sucursal = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Cajas", item);
                    }
                }
            }
        }
    
        // Depositos
        private void FixupDepositos(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for the cascade collection Depositos. Besides the usual back-reference and
            // recording, it subscribes each added Deposito's HandleCascadeDelete to this tracker
            // and unsubscribes each removed one. Deleting this Sucursal then marks exactly the
            // current deposits deleted.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Deposito item in e.NewItems)
                {
                    item.Sucursal = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Depositos", item);
                    }
                    // Subscribed outside the tracking check, so the cascade also covers deposits
                    // added before tracking started.
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Deposito item in e.OldItems)
                {
                    if (ReferenceEquals(item.Sucursal, this))
                    {
                        item.Sucursal = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Depositos", item);
                    }
                    // A removed deposit no longer follows this Sucursal into deletion, whether or
                    // not tracking is on.
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        // ResultadosEncuestas
        private void FixupResultadosEncuestas(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for ResultadosEncuestas; it keeps each item's Sucursal in step and records
            // the change while tracking.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (EncuestaResultado item in e.NewItems)
                {
                    item.Sucursal = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ResultadosEncuestas", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (EncuestaResultado item in e.OldItems)
                {
                    if (ReferenceEquals(item.Sucursal, this))
                    {
                        item.Sucursal = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ResultadosEncuestas", item);
                    }
                }
            }
        }
    
        // EntradasSalidas
        private void FixupEntradasSalidas(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for EntradasSalidas; it keeps each item's Sucursal in step and records the
            // change while tracking.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (EntradaSalida item in e.NewItems)
                {
                    item.Sucursal = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("EntradasSalidas", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (EntradaSalida item in e.OldItems)
                {
                    if (ReferenceEquals(item.Sucursal, this))
                    {
                        item.Sucursal = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("EntradasSalidas", item);
                    }
                }
            }
        }
    
        // Impresoras
        private void FixupImpresoras(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for Impresoras; it keeps each FormularioNumerador's Sucursal in step and
            // records the change while tracking.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (FormularioNumerador item in e.NewItems)
                {
                    item.Sucursal = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Impresoras", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (FormularioNumerador item in e.OldItems)
                {
                    if (ReferenceEquals(item.Sucursal, this))
                    {
                        item.Sucursal = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Impresoras", item);
                    }
                }
            }
        }
    
        // ListasPrecios
        private void FixupListasPrecios(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for ListasPrecios; it keeps each item's Sucursal in step and records the
            // change while tracking.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ListaPrecioSucursal item in e.NewItems)
                {
                    item.Sucursal = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ListasPrecios", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ListaPrecioSucursal item in e.OldItems)
                {
                    if (ReferenceEquals(item.Sucursal, this))
                    {
                        item.Sucursal = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ListasPrecios", item);
                    }
                }
            }
        }
    
        // MonedasCotizaciones
        private void FixupMonedasCotizaciones(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for MonedasCotizaciones; it keeps each item's Sucursal in step and records
            // the change while tracking.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (MonedaCotizacion item in e.NewItems)
                {
                    item.Sucursal = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("MonedasCotizaciones", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (MonedaCotizacion item in e.OldItems)
                {
                    if (ReferenceEquals(item.Sucursal, this))
                    {
                        item.Sucursal = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("MonedasCotizaciones", item);
                    }
                }
            }
        }
    
        // NotificacionesOrigen
        private void FixupNotificacionesOrigen(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for NotificacionesOrigen. It sets or clears SucursalOrigen and leaves
            // SucursalDestino alone, so adding a notification here never changes where it is sent.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Notificacion item in e.NewItems)
                {
                    item.SucursalOrigen = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("NotificacionesOrigen", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Notificacion item in e.OldItems)
                {
                    if (ReferenceEquals(item.SucursalOrigen, this))
                    {
                        item.SucursalOrigen = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("NotificacionesOrigen", item);
                    }
                }
            }
        }
    
        // NotificacionesDestino
        private void FixupNotificacionesDestino(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for NotificacionesDestino. It sets or clears SucursalDestino only, mirroring
            // FixupNotificacionesOrigen.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Notificacion item in e.NewItems)
                {
                    item.SucursalDestino = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("NotificacionesDestino", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Notificacion item in e.OldItems)
                {
                    if (ReferenceEquals(item.SucursalDestino, this))
                    {
                        item.SucursalDestino = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("NotificacionesDestino", item);
                    }
                }
            }
        }
    
        // Objetivos
        private void FixupObjetivos(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for Objetivos; it keeps each item's Sucursal in step and records the change
            // while tracking.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ObjetivoSucursal item in e.NewItems)
                {
                    item.Sucursal = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Objetivos", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ObjetivoSucursal item in e.OldItems)
                {
                    if (ReferenceEquals(item.Sucursal, this))
                    {
                        item.Sucursal = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Objetivos", item);
                    }
                }
            }
        }
    
        // PedidosDestino
        private void FixupPedidosDestino(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for PedidosDestino. It touches only SucursalDestino, so a Pedido's origin is
            // unaffected.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Pedido item in e.NewItems)
                {
                    item.SucursalDestino = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PedidosDestino", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Pedido item in e.OldItems)
                {
                    if (ReferenceEquals(item.SucursalDestino, this))
                    {
                        item.SucursalDestino = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PedidosDestino", item);
                    }
                }
            }
        }
    
        // PedidosOrigen
        private void FixupPedidosOrigen(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for PedidosOrigen. It touches only SucursalOrigen, mirroring
            // FixupPedidosDestino.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Pedido item in e.NewItems)
                {
                    item.SucursalOrigen = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PedidosOrigen", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Pedido item in e.OldItems)
                {
                    if (ReferenceEquals(item.SucursalOrigen, this))
                    {
                        item.SucursalOrigen = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PedidosOrigen", item);
                    }
                }
            }
        }
    
        // POSs
        private void FixupPOSs(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for POSs; it keeps each POS's Sucursal in step and records the change while
            // tracking.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (POS item in e.NewItems)
                {
                    item.Sucursal = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("POSs", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (POS item in e.OldItems)
                {
                    if (ReferenceEquals(item.Sucursal, this))
                    {
                        item.Sucursal = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("POSs", item);
                    }
                }
            }
        }
    
        // RestriccionesProductos
        private void FixupRestriccionesProductos(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for the cascade collection RestriccionesProductos. It keeps each item's
            // Sucursal in step and adds or removes its HandleCascadeDelete subscription on this
            // tracker, as FixupDepositos does.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ProductoRestriccion item in e.NewItems)
                {
                    item.Sucursal = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("RestriccionesProductos", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ProductoRestriccion item in e.OldItems)
                {
                    if (ReferenceEquals(item.Sucursal, this))
                    {
                        item.Sucursal = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("RestriccionesProductos", item);
                    }
                    // After removal the restriction is no longer deleted together with this
                    // Sucursal.
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        // ReservasMercaderiaDestino
        private void FixupReservasMercaderiaDestino(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for ReservasMercaderiaDestino. It touches only SucursalDestino on each
            // reservation.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ReservaMercaderia item in e.NewItems)
                {
                    item.SucursalDestino = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ReservasMercaderiaDestino", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ReservaMercaderia item in e.OldItems)
                {
                    if (ReferenceEquals(item.SucursalDestino, this))
                    {
                        item.SucursalDestino = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ReservasMercaderiaDestino", item);
                    }
                }
            }
        }
    
        // ReservasMercaderiaOrigen
        private void FixupReservasMercaderiaOrigen(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for ReservasMercaderiaOrigen. It touches only SucursalOrigen on each
            // reservation.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ReservaMercaderia item in e.NewItems)
                {
                    item.SucursalOrigen = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ReservasMercaderiaOrigen", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ReservaMercaderia item in e.OldItems)
                {
                    if (ReferenceEquals(item.SucursalOrigen, this))
                    {
                        item.SucursalOrigen = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ReservasMercaderiaOrigen", item);
                    }
                }
            }
        }
    
        // ResumenesStockActual
        private void FixupResumenesStockActual(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for the cascade collection ResumenesStockActual. Besides the back-reference
            // and subscription handling, it deletes persisted items that are removed while
            // tracking is on.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ResumenStockActual item in e.NewItems)
                {
                    item.Sucursal = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ResumenesStockActual", item);
                    }
                    // Subscribed regardless of tracking, so summaries added early still follow
                    // this Sucursal into deletion.
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ResumenStockActual item in e.OldItems)
                {
                    if (ReferenceEquals(item.Sucursal, this))
                    {
                        item.Sucursal = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ResumenesStockActual", item);
                        // Removing a summary that is not in the Added state marks it deleted
                        // rather than leaving it without a parent; one still Added is just
                        // detached. Example: clearing the collection on a tracked entity with two
                        // loaded summaries and one new summary deletes the two and drops the
                        // third.
                        if(item.ChangeTracker.State != ObjectState.Added)
                        {
                            item.MarkAsDeleted();
                        }
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        // SKUs
        private void FixupSKUs(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for SKUs; it keeps each SKUSucursal's Sucursal in step and records the
            // change while tracking.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (SKUSucursal item in e.NewItems)
                {
                    item.Sucursal = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("SKUs", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (SKUSucursal item in e.OldItems)
                {
                    if (ReferenceEquals(item.Sucursal, this))
                    {
                        item.Sucursal = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SKUs", item);
                    }
                }
            }
        }
    
        // NumeradoresDocumentos
        private void FixupNumeradoresDocumentos(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for the cascade collection NumeradoresDocumentos; it manages each item's
            // Sucursal reference and its HandleCascadeDelete subscription on this tracker.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (SucursalNumeradorDoc item in e.NewItems)
                {
                    item.Sucursal = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("NumeradoresDocumentos", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (SucursalNumeradorDoc item in e.OldItems)
                {
                    if (ReferenceEquals(item.Sucursal, this))
                    {
                        item.Sucursal = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("NumeradoresDocumentos", item);
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        // Datos
        private void FixupDatos(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for Datos; it keeps each item's Sucursal in step and records the change
            // while tracking.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (SucursalDatos item in e.NewItems)
                {
                    item.Sucursal = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Datos", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (SucursalDatos item in e.OldItems)
                {
                    if (ReferenceEquals(item.Sucursal, this))
                    {
                        item.Sucursal = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Datos", item);
                    }
                }
            }
        }
    
        // EmpleadosFijos
        private void FixupEmpleadosFijos(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for the cascade collection EmpleadosFijos; it manages each item's Sucursal
            // reference and its HandleCascadeDelete subscription on this tracker.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (SucursalEmpleadosFijos item in e.NewItems)
                {
                    item.Sucursal = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("EmpleadosFijos", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (SucursalEmpleadosFijos item in e.OldItems)
                {
                    if (ReferenceEquals(item.Sucursal, this))
                    {
                        item.Sucursal = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("EmpleadosFijos", item);
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        // SucursalesPresupuesto
        private void FixupSucursalesPresupuesto(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for the self-referencing SucursalesPresupuesto. Adding x sets
            // x.SucursalPresupuesto to this entity, whose fixup copies this IDSucursal into x's
            // key; removing x clears its reference only if it still points here.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Sucursal item in e.NewItems)
                {
                    // Runs x's reference fixup, which finds x already in this collection and does
                    // not add it again.
                    item.SucursalPresupuesto = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("SucursalesPresupuesto", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Sucursal item in e.OldItems)
                {
                    if (ReferenceEquals(item.SucursalPresupuesto, this))
                    {
                        item.SucursalPresupuesto = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SucursalesPresupuesto", item);
                    }
                }
            }
        }
    
        // Encuestas
        private void FixupEncuestas(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for the many-to-many Encuestas. Instead of a single back-reference, it
            // mirrors the change in each Encuesta's SucursalesDestino collection, guarded by
            // Contains so the mirror handler does not bounce it back.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Encuesta item in e.NewItems)
                {
                    // Without this check, the mirror handler on the Encuesta side would add this
                    // entity again and the two collections would keep feeding each other.
                    if (!item.SucursalesDestino.Contains(this))
                    {
                        item.SucursalesDestino.Add(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Encuestas", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Encuesta item in e.OldItems)
                {
                    // Removal is mirrored only when the other side still holds this entity, which
                    // also ends the round trip started by a removal on the Encuesta side.
                    if (item.SucursalesDestino.Contains(this))
                    {
                        item.SucursalesDestino.Remove(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Encuestas", item);
                    }
                }
            }
        }
    
        // GruposSucursales
        private void FixupGruposSucursales(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for the many-to-many GruposSucursales, mirrored in each group's Sucursales
            // collection with Contains guards.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (GrupoSucursales item in e.NewItems)
                {
                    if (!item.Sucursales.Contains(this))
                    {
                        item.Sucursales.Add(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("GruposSucursales", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (GrupoSucursales item in e.OldItems)
                {
                    if (item.Sucursales.Contains(this))
                    {
                        item.Sucursales.Remove(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("GruposSucursales", item);
                    }
                }
            }
        }
    
        // PlanesPagos
        private void FixupPlanesPagos(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for the many-to-many PlanesPagos, mirrored in each plan's Sucursales
            // collection with Contains guards.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (PlanPagos item in e.NewItems)
                {
                    if (!item.Sucursales.Contains(this))
                    {
                        item.Sucursales.Add(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PlanesPagos", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (PlanPagos item in e.OldItems)
                {
                    if (item.Sucursales.Contains(this))
                    {
                        item.Sucursales.Remove(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PlanesPagos", item);
                    }
                }
            }
        }
    
        // TiposMediosPagoHabilitados
        private void FixupTiposMediosPagoHabilitados(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for the one-sided TiposMediosPagoHabilitados. No back-reference exists, so
            // it only starts tracking on added items and records additions and removals while
            // tracking is on.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (TipoMedioPago item in e.NewItems)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("TiposMediosPagoHabilitados", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (TipoMedioPago item in e.OldItems)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("TiposMediosPagoHabilitados", item);
                    }
                }
            }
        }
    
        // AutorizaVales1
        private void FixupAutorizaVales1(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for AutorizaVales1, mirrored in each item's AutorizaVales2. Since both ends
            // are Sucursal, the two handlers call each other, and the Contains checks end the
            // exchange after one round.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Sucursal item in e.NewItems)
                {
                    // Example: a.AutorizaVales1.Add(b) puts a into b.AutorizaVales2. b's
                    // FixupAutorizaVales2 then finds b in a.AutorizaVales1 and adds nothing
                    // further.
                    if (!item.AutorizaVales2.Contains(this))
                    {
                        item.AutorizaVales2.Add(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("AutorizaVales1", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Sucursal item in e.OldItems)
                {
                    if (item.AutorizaVales2.Contains(this))
                    {
                        item.AutorizaVales2.Remove(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("AutorizaVales1", item);
                    }
                }
            }
        }
    
        // AutorizaVales2
        private void FixupAutorizaVales2(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for AutorizaVales2, the mirror of FixupAutorizaVales1; it keeps each item's
            // AutorizaVales1 holding this entity exactly while the pair exists.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Sucursal item in e.NewItems)
                {
                    if (!item.AutorizaVales1.Contains(this))
                    {
                        item.AutorizaVales1.Add(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("AutorizaVales2", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Sucursal item in e.OldItems)
                {
                    if (item.AutorizaVales1.Contains(this))
                    {
                        item.AutorizaVales1.Remove(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("AutorizaVales2", item);
                    }
                }
            }
        }
    
        // PromocionesFinancieras
        private void FixupPromocionesFinancieras(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for the many-to-many PromocionesFinancieras, mirrored in each promotion's
            // Sucursales collection with Contains guards.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (PromocionFinanciera item in e.NewItems)
                {
                    if (!item.Sucursales.Contains(this))
                    {
                        item.Sucursales.Add(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PromocionesFinancieras", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (PromocionFinanciera item in e.OldItems)
                {
                    if (item.Sucursales.Contains(this))
                    {
                        item.Sucursales.Remove(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PromocionesFinancieras", item);
                    }
                }
            }
        }
    
        // Ordenes
        private void FixupOrdenes(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for Ordenes. It sets or clears each Orden's SucursalRecepcion and records
            // the change while tracking.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Orden item in e.NewItems)
                {
                    item.SucursalRecepcion = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Ordenes", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Orden item in e.OldItems)
                {
                    if (ReferenceEquals(item.SucursalRecepcion, this))
                    {
                        item.SucursalRecepcion = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Ordenes", item);
                    }
                }
            }
        }
    
        // EmpleadosVar
        private void FixupEmpleadosVar(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for EmpleadosVar. Same shape as FixupEmpleadosFijos but without cascade
            // subscriptions.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (SucursalEmpleadosVar item in e.NewItems)
                {
                    item.Sucursal = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("EmpleadosVar", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (SucursalEmpleadosVar item in e.OldItems)
                {
                    if (ReferenceEquals(item.Sucursal, this))
                    {
                        item.Sucursal = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("EmpleadosVar", item);
                    }
                }
            }
        }
    
        // CategoriasClienteRetailSucursales
        private void FixupCategoriasClienteRetailSucursales(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for CategoriasClienteRetailSucursales; it keeps each item's Sucursal in step
            // and records the change while tracking.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (CategoriaClienteRetailSucursal item in e.NewItems)
                {
                    item.Sucursal = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("CategoriasClienteRetailSucursales", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (CategoriaClienteRetailSucursal item in e.OldItems)
                {
                    if (ReferenceEquals(item.Sucursal, this))
                    {
                        item.Sucursal = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("CategoriasClienteRetailSucursales", item);
                    }
                }
            }
        }
    
        // PromocionesGrupos
        private void FixupPromocionesGrupos(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for the many-to-many PromocionesGrupos, mirrored in each group's Sucursales
            // collection with Contains guards.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (PromocionesGrupo item in e.NewItems)
                {
                    if (!item.Sucursales.Contains(this))
                    {
                        item.Sucursales.Add(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PromocionesGrupos", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (PromocionesGrupo item in e.OldItems)
                {
                    if (item.Sucursales.Contains(this))
                    {
                        item.Sucursales.Remove(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PromocionesGrupos", item);
                    }
                }
            }
        }
    
        // Clientes
        private void FixupClientes(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for Clientes. It sets or clears each Cliente's SucursalCreacion and records
            // the change while tracking.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Cliente item in e.NewItems)
                {
                    item.SucursalCreacion = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Clientes", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Cliente item in e.OldItems)
                {
                    if (ReferenceEquals(item.SucursalCreacion, this))
                    {
                        item.SucursalCreacion = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Clientes", item);
                    }
                }
            }
        }
    
        // MapeosCodigoSistema
        private void FixupMapeosCodigoSistema(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for MapeosCodigoSistema; it keeps each item's Sucursal in step and records
            // the change while tracking.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (MapeoCodigosSistema item in e.NewItems)
                {
                    item.Sucursal = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("MapeosCodigoSistema", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (MapeoCodigosSistema item in e.OldItems)
                {
                    if (ReferenceEquals(item.Sucursal, this))
                    {
                        item.Sucursal = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("MapeosCodigoSistema", item);
                    }
                }
            }
        }
    
        // LimitesStockDestino
        private void FixupLimitesStockDestino(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for LimitesStockDestino. It touches only SucursalDestino on each limit.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (StockSucursalLimite item in e.NewItems)
                {
                    item.SucursalDestino = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("LimitesStockDestino", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (StockSucursalLimite item in e.OldItems)
                {
                    if (ReferenceEquals(item.SucursalDestino, this))
                    {
                        item.SucursalDestino = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("LimitesStockDestino", item);
                    }
                }
            }
        }
    
        // LimitesStockOrigen
        private void FixupLimitesStockOrigen(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for LimitesStockOrigen. It touches only SucursalOrigen on each limit.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (StockSucursalLimite item in e.NewItems)
                {
                    item.SucursalOrigen = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("LimitesStockOrigen", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (StockSucursalLimite item in e.OldItems)
                {
                    if (ReferenceEquals(item.SucursalOrigen, this))
                    {
                        item.SucursalOrigen = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("LimitesStockOrigen", item);
                    }
                }
            }
        }
    
        // MOVIMIENTO_FIDELIZACION
        private void FixupMOVIMIENTO_FIDELIZACION(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for MOVIMIENTO_FIDELIZACION; it keeps each item's Sucursal in step and
            // records under the uppercase collection name.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (MovimientoFidelizacion item in e.NewItems)
                {
                    item.Sucursal = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("MOVIMIENTO_FIDELIZACION", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (MovimientoFidelizacion item in e.OldItems)
                {
                    if (ReferenceEquals(item.Sucursal, this))
                    {
                        item.Sucursal = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("MOVIMIENTO_FIDELIZACION", item);
                    }
                }
            }
        }
    
        // Factura
        private void FixupFactura(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for Factura. It sets or clears each invoice's SucursalVenta and records the
            // change while tracking.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Factura item in e.NewItems)
                {
                    item.SucursalVenta = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Factura", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Factura item in e.OldItems)
                {
                    if (ReferenceEquals(item.SucursalVenta, this))
                    {
                        item.SucursalVenta = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Factura", item);
                    }
                }
            }
        }
    
        // Orden_Web
        private void FixupOrden_Web(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for Orden_Web. It touches only SucursalFacturacion, so an order's pickup
            // link through Orden_Web1 stays as it is.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (OrdenWeb item in e.NewItems)
                {
                    item.SucursalFacturacion = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Orden_Web", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (OrdenWeb item in e.OldItems)
                {
                    if (ReferenceEquals(item.SucursalFacturacion, this))
                    {
                        item.SucursalFacturacion = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Orden_Web", item);
                    }
                }
            }
        }
    
        // Orden_Web1
        private void FixupOrden_Web1(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for Orden_Web1. It touches only SucursalRetiro, mirroring FixupOrden_Web.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (OrdenWeb item in e.NewItems)
                {
                    item.SucursalRetiro = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Orden_Web1", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (OrdenWeb item in e.OldItems)
                {
                    if (ReferenceEquals(item.SucursalRetiro, this))
                    {
                        item.SucursalRetiro = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Orden_Web1", item);
                    }
                }
            }
        }
    
        // Orden_Web_Linea
        private void FixupOrden_Web_Linea(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handler for Orden_Web_Linea; it keeps each line's Sucursal in step and records the
            // change while tracking.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (OrdenWebLinea item in e.NewItems)
                {
                    item.Sucursal = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Orden_Web_Linea", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (OrdenWebLinea item in e.OldItems)
                {
                    if (ReferenceEquals(item.Sucursal, this))
                    {
                        item.Sucursal = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Orden_Web_Linea", item);
                    }
                }
            }
        }

        #endregion

        // Uses the key once it is positive and falls back to the reference-based object hash
        // before that. Example: ID 42 hashes to 42, while an unsaved entity with ID 0 gets its
        // per-instance hash. The hash therefore changes when a key is first assigned. In the
        // default unchecked context, a key above int.MaxValue keeps only its low 32 bits, so
        // 4294967297 hashes to 1.
        public override int GetHashCode()
        {
            if (ID > 0)
                return (int)ID;
            else
                return base.GetHashCode();
        }

        // Enum view of tTipoSucursal. The getter casts the stored int, so an int with no matching
        // enum member still comes back as an unnamed enum value. The public setter is the way to
        // change the type from outside the assembly, and it goes through the tracked internal
        // setter.
        public MileLio.Commons.Utils.TipoSucursal TipoSucursal
        {
            get { return (MileLio.Commons.Utils.TipoSucursal)tTipoSucursal; }
            set { tTipoSucursal = (int)value; }
        }

        // Sets defaults through the tracked setters, so the tracker is created here. EsShopping =
        // false matches the field default and records nothing, PrioridadEntrega records its change
        // from 0, and TipoSucursal is set to Shop.
        public Sucursal() 
        {
            EsShopping = false;
            TipoSucursal = MileLio.Commons.Utils.TipoSucursal.Shop;
            PrioridadEntrega = 100;
        }

        // Runs the defaults first, then assigns the name and key. The key assignment succeeds as
        // long as the fresh tracker is not tracking, or the entity is in the Added state.
        public Sucursal(String nombre, long idSucursal)
            : this()
        {
            Nombre = nombre;
            IDSucursal = idSucursal;
        }

        // Untracked alias of SucursalPresupuesto with no DataMember, so it is not serialized on
        // its own. Assigning it runs the same fixup, which updates IDSucursalPrespuestoOutlet.
        public Sucursal SucursalPresupuestoOutlet
        {
            get { return SucursalPresupuesto; }
            set { SucursalPresupuesto = value; }
        }

        // Joins the two phone columns with " - ", skipping blank ones. Examples: "111" and "222"
        // give "111 - 222"; "111" and a blank give "111 - ", which the trailing-separator check
        // reduces to "111"; a blank and "222" give "222"; two blanks give "".
        public string Telefonos
        {
            get
            {
                string salida = "";
                if (!StringUtils.IsNullOrWhiteSpace(Telefono1)) salida = salida +Telefono1 + " - ";
                if (!StringUtils.IsNullOrWhiteSpace(Telefono2)) salida += Telefono2;
                if (salida.EndsWith(" - ")) salida = salida.Replace(" - ", "");
                return salida;
            }
        }

        // Trims Nombre and Codigo through their setters, so trimming alone can mark the entity
        // Modified. It then throws InvalidPropertyValueException for the first failing property,
        // in the order Nombre, Codigo, DescripcionAbreviada. DescripcionAbreviada is checked for
        // whitespace but never trimmed. Example: Nombre "  Centro  " becomes "Centro" and passes,
        // while Codigo "   " becomes empty and throws for Codigo.
        public void Validate()
        {
            Nombre = StringUtils.TrimOrEmpty(this.Nombre);
            Codigo = StringUtils.TrimOrEmpty(this.Codigo);
            if (String.IsNullOrEmpty(Nombre)) throw new InvalidPropertyValueException(this, "Nombre");
            if (String.IsNullOrEmpty(Codigo)) throw new InvalidPropertyValueException(this, "Codigo");
            if (StringUtils.IsNullOrWhiteSpace(DescripcionAbreviada)) throw new InvalidPropertyValueException(this, "DescripcionAbreviada");
        }

        // Returns the raw name, which is null on an entity whose Nombre was never set.
        public override string ToString()
        {
            return Nombre;
        }

        // Declares three independent single-property unique constraints, one each for Codigo,
        // Nombre and DescripcionAbreviada, rather than one combined key. A new list is built on
        // every call, so callers may change it freely.
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            List<UniqueConstraint> ret = new List<UniqueConstraint>();

            ret.Add(new UniqueConstraint<Sucursal>(
                null,
                x => x.Codigo));

            ret.Add(new UniqueConstraint<Sucursal>(
                null,
                x => x.Nombre));
            ret.Add(new UniqueConstraint<Sucursal>(
                null,
                x => x.DescripcionAbreviada));
            return ret;
        }

        // Delegates equality to the shared IsEntityEqual helper; GetHashCode is implemented
        // separately, from the key.
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }


        // POS items sorted by Descripcion, copied into a new list on each read; changes to that
        // list do not reach POSs or trigger any fixup.
        public System.Collections.IList HijosEstructura
        {
            get
            {
                return POSs.OrderBy(x => x.Descripcion).ToList();
            }
        }

        // Depositos sorted by Nombre as a fresh list on each read; the underlying collection is
        // left unchanged.
        public List<Deposito> DepositosOrdenadosPorNombre
        {
            get { return Depositos.OrderBy(x => x.Nombre).ToList(); }
        }

        // Orders Sucursal objects by IDSucursal using long comparison. Example: ID 3 against ID 8
        // gives a negative result. For null or any other type it returns -1, placing this entity
        // first.
        public int CompareTo(object obj)
        {
            Sucursal suc = obj as Sucursal;
            if (suc != null)
                return this.IDSucursal.CompareTo(suc.IDSucursal);
            else
                return -1;
        }
        // Key rendered as decimal text, for example "42"; an unsaved entity gives "0".
        public string BranchID
        {
            get { return this.ID.ToString() ?? ""; }
        }


    }
}
