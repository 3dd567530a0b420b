/*
 * Holds one product's per-company settings as a self-tracking entity: sale and stock flags,
 * warranty days, notes, order and sale dates, audit fields and a stock minimum, plus references to
 * the product, company, two taxes, three ledger accounts, a cost and a supplier, and collections
 * of supplier prices, competitor prices, SKUs and properties. Each scalar setter other than the
 * key's hands the old value to the shared ChangeTracker and then calls OnPropertyChanged, which
 * can mark the object Modified. Foreign-key setters drop a loaded reference whose key no longer
 * matches. Reference setters run a Fixup method that moves this object between the inverse
 * collections of the old and new related objects and copies the related key back. Collection
 * changes go through handlers that set or clear each item's link to this object and record
 * additions and removals. While IsDeserializing is true every fixup returns at once;
 * OnDeserializedMethod clears the flag and turns tracking on.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.Serialization;

using MileLio.Commons.Interfaces;
using MileLio.Commons.Exceptions.Validation;
using System.Linq.Expressions;
using System.ComponentModel;
using MileLio.Commons.Utils;
namespace MileLio.Entities
{
    /// <summary>
    /// IsReference = true makes the data contract serializer write each object once and refer back
    /// to it afterwards. This lets the two-way links kept by the fixup methods survive
    /// serialization, for example this object sitting in Empresa.ProductosEmpresa while its own
    /// Empresa points back. The KnownType list names the related types that the navigation
    /// properties and collections can carry.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(CuentaContable))]
    [KnownType(typeof(Empresa))]
    [KnownType(typeof(Impuesto))]
    [KnownType(typeof(PrecioProveedor))]
    [KnownType(typeof(Producto))]
    [KnownType(typeof(PropiedadProducto))]
    [KnownType(typeof(SKUEmpresa))]
    [KnownType(typeof(Costo))]
    [KnownType(typeof(PrecioCompetencia))]
    [KnownType(typeof(Proveedor))]
    public class ProductoEmpresa : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Defaults are assigned through the public setters, so each one runs the normal comparison
        /// and tracking path. ALiquidar, Importado, EdadRequeridaVTA and GarantiaDias already hold
        /// these values, and the equality check skips them. ActiveForReplication is skipped too,
        /// because its field initializer already makes it true. HabilitadoVenta,
        /// PrecioCompetenciaNivelProducto, SaldoNivelProducto, CostoNivelProducto and Activo change
        /// from false to true, which creates the ChangeTracker on first use, records false as each
        /// original value and calls OnPropertyChanged.
        /// </summary>
        public ProductoEmpresa()
        {
            ALiquidar = false;
            EdadRequeridaVTA = 0;
            GarantiaDias = 0;
            HabilitadoVenta = true;
            Importado = false;
            PrecioCompetenciaNivelProducto = true;
            SaldoNivelProducto = true;
            CostoNivelProducto = true;
            Activo = true;
            ActiveForReplication = true;
        }

        #region Primitive Properties
        /// <summary>
        /// Read-only alias of IDProductoEmpresa. It is excluded from serialization because the key
        /// itself is already a data member, and GetHashCode reads it.
        /// </summary>
        [IgnoreDataMember]
        public Int64 ID
        {
            get { return IDProductoEmpresa; }
        }
    
        /// <summary>
        /// Returns the key property's name as text, for code that has no instance. It and
        /// IDPropertyName must match the IDProductoEmpresa property name exactly.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDProductoEmpresa"; }
        }
        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDProductoEmpresa"; }
        }
        /// <summary>
        /// True because the key is the single member IDProductoEmpresa; the instance
        /// HasOnePropertyID below gives the same answer.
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
        /// Primary key. Unlike the other scalar setters, it does not call RecordOriginalValue, so
        /// no original key is kept; a change only stores the value and calls OnPropertyChanged.
        /// </summary>
        [DataMember]
        public long IDProductoEmpresa
        {
            get { return _iDProductoEmpresa; }
            set
            {
                if (_iDProductoEmpresa != value)
                {
                    // Rule for key edits: once tracking is enabled, the key may change only while
                    // the object is in the Added state, and any other state throws here. A tracker
                    // with tracking disabled accepts any new value. An object that has been
                    // deserialized has tracking turned on by OnDeserializedMethod, so its key is
                    // fixed unless it is Added.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDProductoEmpresa' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDProductoEmpresa = value;
                    OnPropertyChanged("IDProductoEmpresa");
                }
            }
        }
        private long _iDProductoEmpresa;
    
        /// <summary>
        /// Each ordinary scalar property has this shape. If the new value equals the field, nothing
        /// happens. Otherwise the old value goes to ChangeTracker.RecordOriginalValue under the
        /// property's name, the new value is stored, and OnPropertyChanged may mark the whole
        /// object Modified.
        /// </summary>
        [DataMember]
        public bool ALiquidar
        {
            get { return _aLiquidar; }
            set
            {
                // The equality guard keeps a repeated assignment of the same value from recording
                // an original, changing the state or raising PropertyChanged.
                if (_aLiquidar != value)
                {
                // The old value has to be handed over before the field is overwritten; swapping
                // these two lines would record the new value as the original.
                ChangeTracker.RecordOriginalValue("ALiquidar", _aLiquidar);
                _aLiquidar = value;
                    OnPropertyChanged("ALiquidar");
                }
            }
        }
        private bool _aLiquidar;
    
        /// <summary>
        /// A plain int with no range check. Zero is the constructor's default, and negative or
        /// large values are stored as given.
        /// </summary>
        [DataMember]
        public int EdadRequeridaVTA
        {
            get { return _edadRequeridaVTA; }
            set
            {
                if (_edadRequeridaVTA != value)
                {
                ChangeTracker.RecordOriginalValue("EdadRequeridaVTA", _edadRequeridaVTA);
                _edadRequeridaVTA = value;
                    OnPropertyChanged("EdadRequeridaVTA");
                }
            }
        }
        private int _edadRequeridaVTA;
    
        /// <summary>
        /// One of four NivelProducto flags. The constructor turns this one, CostoNivelProducto and
        /// PrecioCompetenciaNivelProducto on, and leaves PrecioProveedorNivelProducto off.
        /// </summary>
        [DataMember]
        public bool SaldoNivelProducto
        {
            get { return _saldoNivelProducto; }
            set
            {
                if (_saldoNivelProducto != value)
                {
                ChangeTracker.RecordOriginalValue("SaldoNivelProducto", _saldoNivelProducto);
                _saldoNivelProducto = value;
                    OnPropertyChanged("SaldoNivelProducto");
                }
            }
        }
        private bool _saldoNivelProducto;
    
        /// <summary>
        /// Starts true from the constructor. Like every scalar flag here, changing it only records
        /// the change and touches no related object.
        /// </summary>
        [DataMember]
        public bool HabilitadoVenta
        {
            get { return _habilitadoVenta; }
            set
            {
                if (_habilitadoVenta != value)
                {
                ChangeTracker.RecordOriginalValue("HabilitadoVenta", _habilitadoVenta);
                _habilitadoVenta = value;
                    OnPropertyChanged("HabilitadoVenta");
                }
            }
        }
        private bool _habilitadoVenta;
    
        [DataMember]
        public bool Importado
        {
            get { return _importado; }
            set
            {
                if (_importado != value)
                {
                ChangeTracker.RecordOriginalValue("Importado", _importado);
                _importado = value;
                    OnPropertyChanged("Importado");
                }
            }
        }
        private bool _importado;
    
        /// <summary>
        /// String comparison with != is by value, so assigning an equal string from another
        /// instance does nothing. Changing null to an empty string counts as a change and is
        /// recorded.
        /// </summary>
        [DataMember]
        public string NotaVendedor
        {
            get { return _notaVendedor; }
            set
            {
                if (_notaVendedor != value)
                {
                ChangeTracker.RecordOriginalValue("NotaVendedor", _notaVendedor);
                _notaVendedor = value;
                    OnPropertyChanged("NotaVendedor");
                }
            }
        }
        private string _notaVendedor;
    
        [DataMember]
        public string NotaCliente
        {
            get { return _notaCliente; }
            set
            {
                if (_notaCliente != value)
                {
                ChangeTracker.RecordOriginalValue("NotaCliente", _notaCliente);
                _notaCliente = value;
                    OnPropertyChanged("NotaCliente");
                }
            }
        }
        private string _notaCliente;
    
        [DataMember]
        public bool CostoNivelProducto
        {
            get { return _costoNivelProducto; }
            set
            {
                if (_costoNivelProducto != value)
                {
                ChangeTracker.RecordOriginalValue("CostoNivelProducto", _costoNivelProducto);
                _costoNivelProducto = value;
                    OnPropertyChanged("CostoNivelProducto");
                }
            }
        }
        private bool _costoNivelProducto;
    
        [DataMember]
        public bool PrecioCompetenciaNivelProducto
        {
            get { return _precioCompetenciaNivelProducto; }
            set
            {
                if (_precioCompetenciaNivelProducto != value)
                {
                ChangeTracker.RecordOriginalValue("PrecioCompetenciaNivelProducto", _precioCompetenciaNivelProducto);
                _precioCompetenciaNivelProducto = value;
                    OnPropertyChanged("PrecioCompetenciaNivelProducto");
                }
            }
        }
        private bool _precioCompetenciaNivelProducto;
    
        /// <summary>
        /// The constructor does not assign this flag, so it keeps the bool default of false, unlike
        /// the other NivelProducto flags.
        /// </summary>
        [DataMember]
        public bool PrecioProveedorNivelProducto
        {
            get { return _precioProveedorNivelProducto; }
            set
            {
                if (_precioProveedorNivelProducto != value)
                {
                ChangeTracker.RecordOriginalValue("PrecioProveedorNivelProducto", _precioProveedorNivelProducto);
                _precioProveedorNivelProducto = value;
                    OnPropertyChanged("PrecioProveedorNivelProducto");
                }
            }
        }
        private bool _precioProveedorNivelProducto;
    
        /// <summary>
        /// Whole days as an int, defaulted to 0 by the constructor; no range is enforced.
        /// </summary>
        [DataMember]
        public int GarantiaDias
        {
            get { return _garantiaDias; }
            set
            {
                if (_garantiaDias != value)
                {
                ChangeTracker.RecordOriginalValue("GarantiaDias", _garantiaDias);
                _garantiaDias = value;
                    OnPropertyChanged("GarantiaDias");
                }
            }
        }
        private int _garantiaDias;
    
        /// <summary>
        /// Foreign key to Producto. Besides the usual tracking, the setter keeps the key and the
        /// loaded Producto from disagreeing.
        /// </summary>
        [DataMember]
        public long IDProducto
        {
            get { return _iDProducto; }
            set
            {
                if (_iDProducto != value)
                {
                ChangeTracker.RecordOriginalValue("IDProducto", _iDProducto);
                // While members are being filled from the stream, the loaded reference is left
                // untouched whatever order the key and reference arrive in; the fixup methods also
                // return early then.
                if (!IsDeserializing)
                {
                    // Worked case: Producto is loaded with IDProducto 10, and the key is set to
                    // 12. The reference no longer matches, so Producto is set to null, which runs
                    // FixupProducto and removes this object from the old product's
                    // ProductosEmpresa. FixupProducto leaves the non-nullable key alone when the
                    // reference is null, so the field then becomes 12 in one step. Assigning a
                    // value equal to the loaded product's own key keeps the reference.
                    if (Producto != null && Producto.IDProducto != value)
                    {
                        Producto = null;
                    }
                }
                _iDProducto = value;
                    OnPropertyChanged("IDProducto");
                }
            }
        }
        private long _iDProducto;
    
        /// <summary>
        /// Nullable foreign key to the stock ledger account. The lifted != treats null and a value
        /// as different and two nulls as equal.
        /// </summary>
        [DataMember]
        public Nullable<long> IDCuentaContableStock
        {
            get { return _iDCuentaContableStock; }
            set
            {
                if (_iDCuentaContableStock != value)
                {
                ChangeTracker.RecordOriginalValue("IDCuentaContableStock", _iDCuentaContableStock);
                if (!IsDeserializing)
                {
                    // Worked case with a nullable key: the field is 5, CuentaContableStock is
                    // loaded with key 5, and 7 is assigned. The original 5 is recorded first.
                    // Clearing the reference then runs FixupCuentaContableStock with skipKeys
                    // false, which re-enters this setter with null: it records 5 again, stores
                    // null and raises the change. Back here the field is overwritten with 7 and
                    // the change is raised again, so the key passes through null on its way to 7.
                    if (CuentaContableStock != null && CuentaContableStock.IDCuentaContable != value)
                    {
                        CuentaContableStock = null;
                    }
                }
                _iDCuentaContableStock = value;
                    OnPropertyChanged("IDCuentaContableStock");
                }
            }
        }
        private Nullable<long> _iDCuentaContableStock;
    
        /// <summary>
        /// Sales ledger account key. It follows the same nullable pattern as IDCuentaContableStock,
        /// including the pass through null when a mismatched loaded account is dropped.
        /// </summary>
        [DataMember]
        public Nullable<long> IDCuentaContableVentas
        {
            get { return _iDCuentaContableVentas; }
            set
            {
                if (_iDCuentaContableVentas != value)
                {
                ChangeTracker.RecordOriginalValue("IDCuentaContableVentas", _iDCuentaContableVentas);
                if (!IsDeserializing)
                {
                    if (CuentaContableVentas != null && CuentaContableVentas.IDCuentaContable != value)
                    {
                        CuentaContableVentas = null;
                    }
                }
                _iDCuentaContableVentas = value;
                    OnPropertyChanged("IDCuentaContableVentas");
                }
            }
        }
        private Nullable<long> _iDCuentaContableVentas;
    
        /// <summary>
        /// Company key. Like IDProducto it is non-nullable, so FixupEmpresa never resets it; a
        /// mismatched Empresa is simply dropped before the new key is stored.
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
        /// Tax key, non-nullable. The loaded Impuesto is dropped when its IDImpuesto differs from
        /// the new value, and FixupImpuesto never resets this key.
        /// </summary>
        [DataMember]
        public long IDImpuesto
        {
            get { return _iDImpuesto; }
            set
            {
                if (_iDImpuesto != value)
                {
                ChangeTracker.RecordOriginalValue("IDImpuesto", _iDImpuesto);
                if (!IsDeserializing)
                {
                    if (Impuesto != null && Impuesto.IDImpuesto != value)
                    {
                        Impuesto = null;
                    }
                }
                _iDImpuesto = value;
                    OnPropertyChanged("IDImpuesto");
                }
            }
        }
        private long _iDImpuesto;
    
        /// <summary>
        /// Optional start of the order window, with null allowed. FechaInicialPedidos and
        /// FechaFinalPedidos are stored independently, and each setter compares only with its own
        /// field.
        /// </summary>
        [DataMember]
        public Nullable<System.DateTime> FechaInicialPedidos
        {
            get { return _fechaInicialPedidos; }
            set
            {
                if (_fechaInicialPedidos != value)
                {
                ChangeTracker.RecordOriginalValue("FechaInicialPedidos", _fechaInicialPedidos);
                _fechaInicialPedidos = value;
                    OnPropertyChanged("FechaInicialPedidos");
                }
            }
        }
        private Nullable<System.DateTime> _fechaInicialPedidos;
    
        [DataMember]
        public Nullable<System.DateTime> FechaFinalPedidos
        {
            get { return _fechaFinalPedidos; }
            set
            {
                if (_fechaFinalPedidos != value)
                {
                ChangeTracker.RecordOriginalValue("FechaFinalPedidos", _fechaFinalPedidos);
                _fechaFinalPedidos = value;
                    OnPropertyChanged("FechaFinalPedidos");
                }
            }
        }
        private Nullable<System.DateTime> _fechaFinalPedidos;
    
        /// <summary>
        /// The audit fields UsrCreacion, FechaCreacion, UsrModificacion and FechaModificacion are
        /// tracked like any other scalar; nothing in this class fills them in.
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
        /// Non-nullable DateTime, so an unset value is DateTime.MinValue rather than null. DateTime
        /// equality compares ticks only, so a change of Kind alone is not seen by the guard.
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
        /// Nullable double. The lifted != compares values, and NaN is never equal to itself, so
        /// assigning NaN over NaN is recorded as a change every time.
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
        /// Dato4 to Dato6 are free-text slots that use the same by-value string comparison as the
        /// notes.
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
        /// byte[] is compared by reference. A new array with the same bytes therefore counts as a
        /// change and is recorded, while editing the current array in place never reaches the
        /// setter.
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
        /// A plain tracked flag, separate from the ChangeTracker's Deleted state. Setting it does
        /// not clear navigation properties or change the object state beyond Modified.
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
        /// Optional cost key. A loaded Costo with a different IDCosto is dropped, and because the
        /// key is nullable it passes through null, as traced for IDCuentaContableStock.
        /// </summary>
        [DataMember]
        public Nullable<long> IDCosto
        {
            get { return _iDCosto; }
            set
            {
                if (_iDCosto != value)
                {
                ChangeTracker.RecordOriginalValue("IDCosto", _iDCosto);
                if (!IsDeserializing)
                {
                    if (Costo != null && Costo.IDCosto != value)
                    {
                        Costo = null;
                    }
                }
                _iDCosto = value;
                    OnPropertyChanged("IDCosto");
                }
            }
        }
        private Nullable<long> _iDCosto;
    
        [DataMember]
        public bool Activo
        {
            get { return _activo; }
            set
            {
                if (_activo != value)
                {
                ChangeTracker.RecordOriginalValue("Activo", _activo);
                _activo = value;
                    OnPropertyChanged("Activo");
                }
            }
        }
        private bool _activo;
    
        /// <summary>
        /// The field initializer already makes this true, so the constructor's assignment of true
        /// is skipped by the guard; Activo gets its true from the constructor instead.
        /// </summary>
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
        private bool _activeForReplication = true;
    
        [DataMember]
        public bool TagOn
        {
            get { return _tagOn; }
            set
            {
                if (_tagOn != value)
                {
                ChangeTracker.RecordOriginalValue("TagOn", _tagOn);
                _tagOn = value;
                    OnPropertyChanged("TagOn");
                }
            }
        }
        private bool _tagOn;
    
        /// <summary>
        /// Nullable double stored as given. Null is allowed, and no range or sign is enforced.
        /// </summary>
        [DataMember]
        public Nullable<double> MarkupObjetivo
        {
            get { return _markupObjetivo; }
            set
            {
                if (_markupObjetivo != value)
                {
                ChangeTracker.RecordOriginalValue("MarkupObjetivo", _markupObjetivo);
                _markupObjetivo = value;
                    OnPropertyChanged("MarkupObjetivo");
                }
            }
        }
        private Nullable<double> _markupObjetivo;
    
        [DataMember]
        public bool EsSaldo
        {
            get { return _esSaldo; }
            set
            {
                if (_esSaldo != value)
                {
                ChangeTracker.RecordOriginalValue("EsSaldo", _esSaldo);
                _esSaldo = value;
                    OnPropertyChanged("EsSaldo");
                }
            }
        }
        private bool _esSaldo;
    
        /// <summary>
        /// Optional supplier key. It follows the same drop-then-store pattern, with the loaded
        /// Proveedor compared by IDProveedor.
        /// </summary>
        [DataMember]
        public Nullable<long> IDProveedor
        {
            get { return _iDProveedor; }
            set
            {
                if (_iDProveedor != value)
                {
                ChangeTracker.RecordOriginalValue("IDProveedor", _iDProveedor);
                if (!IsDeserializing)
                {
                    if (Proveedor != null && Proveedor.IDProveedor != value)
                    {
                        Proveedor = null;
                    }
                }
                _iDProveedor = value;
                    OnPropertyChanged("IDProveedor");
                }
            }
        }
        private Nullable<long> _iDProveedor;
    
        [DataMember]
        public Nullable<System.DateTime> FechaInicioVenta
        {
            get { return _fechaInicioVenta; }
            set
            {
                if (_fechaInicioVenta != value)
                {
                ChangeTracker.RecordOriginalValue("FechaInicioVenta", _fechaInicioVenta);
                _fechaInicioVenta = value;
                    OnPropertyChanged("FechaInicioVenta");
                }
            }
        }
        private Nullable<System.DateTime> _fechaInicioVenta;
    
        /// <summary>
        /// Optional key of a third ledger account. Its reference, CuentaContableDtoVentas, uses its
        /// own inverse collection ProductosEmpresaCuentaDtoVenta on CuentaContable, separate from
        /// the sales and stock ones.
        /// </summary>
        [DataMember]
        public Nullable<long> IDCuentaContableDtoVentas
        {
            get { return _iDCuentaContableDtoVentas; }
            set
            {
                if (_iDCuentaContableDtoVentas != value)
                {
                ChangeTracker.RecordOriginalValue("IDCuentaContableDtoVentas", _iDCuentaContableDtoVentas);
                if (!IsDeserializing)
                {
                    if (CuentaContableDtoVentas != null && CuentaContableDtoVentas.IDCuentaContable != value)
                    {
                        CuentaContableDtoVentas = null;
                    }
                }
                _iDCuentaContableDtoVentas = value;
                    OnPropertyChanged("IDCuentaContableDtoVentas");
                }
            }
        }
        private Nullable<long> _iDCuentaContableDtoVentas;
    
        /// <summary>
        /// Nullable decimal stored as given. The guard treats null and 0 as different values.
        /// </summary>
        [DataMember]
        public Nullable<decimal> StockMinimo
        {
            get { return _stockMinimo; }
            set
            {
                if (_stockMinimo != value)
                {
                ChangeTracker.RecordOriginalValue("StockMinimo", _stockMinimo);
                _stockMinimo = value;
                    OnPropertyChanged("StockMinimo");
                }
            }
        }
        private Nullable<decimal> _stockMinimo;
    
        /// <summary>
        /// Second tax key pointing at the same Impuesto type as IDImpuesto. It is nullable and
        /// linked through ImpuestoInterno and the ProductosEmpresaImpuestoInterno collection, so
        /// the two tax links are maintained separately.
        /// </summary>
        [DataMember]
        public Nullable<long> IDImpuestoInterno
        {
            get { return _iDImpuestoInterno; }
            set
            {
                if (_iDImpuestoInterno != value)
                {
                ChangeTracker.RecordOriginalValue("IDImpuestoInterno", _iDImpuestoInterno);
                if (!IsDeserializing)
                {
                    if (ImpuestoInterno != null && ImpuestoInterno.IDImpuesto != value)
                    {
                        ImpuestoInterno = null;
                    }
                }
                _iDImpuestoInterno = value;
                    OnPropertyChanged("IDImpuestoInterno");
                }
            }
        }
        private Nullable<long> _iDImpuestoInterno;

        #endregion

        #region Navigation Properties
        /// <summary>
        /// Reference navigation pattern shared by the single-object properties. The setter skips
        /// the same instance, keeps the old reference, stores the new one, runs the matching Fixup
        /// method, and raises PropertyChanged without marking the object Modified.
        /// </summary>
        [DataMember]
        public CuentaContable CuentaContableVentas
        {
            get { return _cuentaContableVentas; }
            set
            {
                // ReferenceEquals, not Equals, decides whether anything changed. A different
                // instance that Equals the current one still goes through fixup, while assigning
                // the same instance again returns at once.
                if (!ReferenceEquals(_cuentaContableVentas, value))
                {
                    CuentaContable previousValue = null;
                    // When ManualPropertySet is on, the value is stored with no previous value
                    // captured, no fixup and no event. The inverse collection and the foreign key
                    // are then not updated by this setter.
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _cuentaContableVentas;
                    _cuentaContableVentas = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // Fixup runs before the event, so listeners already see the foreign key
                        // and the inverse collections updated.
                        FixupCuentaContableVentas(previousValue);
                        OnNavigationPropertyChanged("CuentaContableVentas");
                    }
                }
            }
        }
        private CuentaContable _cuentaContableVentas;
    
        /// <summary>
        /// Stock ledger account reference. Its fixup keeps IDCuentaContableStock and
        /// CuentaContable.ProductosEmpresaCuentaStock in step.
        /// </summary>
        [DataMember]
        public CuentaContable CuentaContableStock
        {
            get { return _cuentaContableStock; }
            set
            {
                if (!ReferenceEquals(_cuentaContableStock, value))
                {
                    CuentaContable previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _cuentaContableStock;
                    _cuentaContableStock = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupCuentaContableStock(previousValue);
                        OnNavigationPropertyChanged("CuentaContableStock");
                    }
                }
            }
        }
        private CuentaContable _cuentaContableStock;
    
        /// <summary>
        /// Company reference. FixupEmpresa copies Empresa.IDEmpresa into IDEmpresa but leaves the
        /// key alone when the reference is cleared.
        /// </summary>
        [DataMember]
        public Empresa Empresa
        {
            get { return _empresa; }
            set
            {
                if (!ReferenceEquals(_empresa, value))
                {
                    Empresa previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _empresa;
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
        /// Main tax reference, kept apart from ImpuestoInterno even though both hold an Impuesto;
        /// each uses its own inverse collection.
        /// </summary>
        [DataMember]
        public Impuesto Impuesto
        {
            get { return _impuesto; }
            set
            {
                if (!ReferenceEquals(_impuesto, value))
                {
                    Impuesto previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _impuesto;
                    _impuesto = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupImpuesto(previousValue);
                        OnNavigationPropertyChanged("Impuesto");
                    }
                }
            }
        }
        private Impuesto _impuesto;
    
        /// <summary>
        /// Collection navigation pattern. The getter creates the collection on first read and
        /// subscribes the fixup handler, so readers never get null. The setter moves the
        /// subscription from the old collection to the new one.
        /// </summary>
        [DataMember]
        public TrackableCollection<PrecioProveedor> PreciosProveedores
        {
            get
            {
                if (_preciosProveedores == null)
                {
                    _preciosProveedores = new TrackableCollection<PrecioProveedor>();
                    _preciosProveedores.CollectionChanged += FixupPreciosProveedores;
                }
                return _preciosProveedores;
            }
            set
            {
                if (!ReferenceEquals(_preciosProveedores, value))
                {
                    // Replacing the whole collection is refused while tracking is enabled, unless
                    // ManualPropertySet is on. Additions and removals are recorded item by item
                    // through CollectionChanged, and a swap would raise none. After
                    // deserialization tracking is on, so only edits through Add and Remove are
                    // allowed then.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    // The handler is detached from the old collection, so later edits to it no
                    // longer affect this object. Items already in it keep whatever link they had,
                    // because no fixup runs for them during the swap.
                    if (_preciosProveedores != null)
                    {
                        _preciosProveedores.CollectionChanged -= FixupPreciosProveedores;
                    }
                    _preciosProveedores = value;
                    // Null is accepted here; the next read through the getter then creates a fresh
                    // empty collection.
                    if (_preciosProveedores != null)
                    {
                        _preciosProveedores.CollectionChanged += FixupPreciosProveedores;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("PreciosProveedores");
                }
            }
        }
        private TrackableCollection<PrecioProveedor> _preciosProveedores;
    
        /// <summary>
        /// Product reference. FixupProducto keeps IDProducto and Producto.ProductosEmpresa in step.
        /// </summary>
        [DataMember]
        public Producto Producto
        {
            get { return _producto; }
            set
            {
                if (!ReferenceEquals(_producto, value))
                {
                    Producto previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _producto;
                    _producto = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupProducto(previousValue);
                        OnNavigationPropertyChanged("Producto");
                    }
                }
            }
        }
        private Producto _producto;
    
        /// <summary>
        /// Many-to-many collection. Each PropiedadProducto holds its own ProductosEmpresa
        /// collection, and FixupPropiedades adds or removes this object there instead of setting a
        /// single owner.
        /// </summary>
        [DataMember]
        public TrackableCollection<PropiedadProducto> Propiedades
        {
            get
            {
                if (_propiedades == null)
                {
                    _propiedades = new TrackableCollection<PropiedadProducto>();
                    _propiedades.CollectionChanged += FixupPropiedades;
                }
                return _propiedades;
            }
            set
            {
                if (!ReferenceEquals(_propiedades, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_propiedades != null)
                    {
                        _propiedades.CollectionChanged -= FixupPropiedades;
                    }
                    _propiedades = value;
                    if (_propiedades != null)
                    {
                        _propiedades.CollectionChanged += FixupPropiedades;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Propiedades");
                }
            }
        }
        private TrackableCollection<PropiedadProducto> _propiedades;
    
        /// <summary>
        /// SKU collection. FixupSKUsEmpresa points each added SKUEmpresa at this object through its
        /// ProductoEmpresa property.
        /// </summary>
        [DataMember]
        public TrackableCollection<SKUEmpresa> SKUsEmpresa
        {
            get
            {
                if (_sKUsEmpresa == null)
                {
                    _sKUsEmpresa = new TrackableCollection<SKUEmpresa>();
                    _sKUsEmpresa.CollectionChanged += FixupSKUsEmpresa;
                }
                return _sKUsEmpresa;
            }
            set
            {
                if (!ReferenceEquals(_sKUsEmpresa, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_sKUsEmpresa != null)
                    {
                        _sKUsEmpresa.CollectionChanged -= FixupSKUsEmpresa;
                    }
                    _sKUsEmpresa = value;
                    if (_sKUsEmpresa != null)
                    {
                        _sKUsEmpresa.CollectionChanged += FixupSKUsEmpresa;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("SKUsEmpresa");
                }
            }
        }
        private TrackableCollection<SKUEmpresa> _sKUsEmpresa;
    
        /// <summary>
        /// Cost reference. FixupCosto copies Costo.IDCosto into the nullable IDCosto, or sets it to
        /// null when the reference is cleared.
        /// </summary>
        [DataMember]
        public Costo Costo
        {
            get { return _costo; }
            set
            {
                if (!ReferenceEquals(_costo, value))
                {
                    Costo previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _costo;
                    _costo = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupCosto(previousValue);
                        OnNavigationPropertyChanged("Costo");
                    }
                }
            }
        }
        private Costo _costo;
    
        /// <summary>
        /// Competitor price collection, with the same lazy creation and single-owner fixup as
        /// PreciosProveedores.
        /// </summary>
        [DataMember]
        public TrackableCollection<PrecioCompetencia> PreciosCompetencia
        {
            get
            {
                if (_preciosCompetencia == null)
                {
                    _preciosCompetencia = new TrackableCollection<PrecioCompetencia>();
                    _preciosCompetencia.CollectionChanged += FixupPreciosCompetencia;
                }
                return _preciosCompetencia;
            }
            set
            {
                if (!ReferenceEquals(_preciosCompetencia, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_preciosCompetencia != null)
                    {
                        _preciosCompetencia.CollectionChanged -= FixupPreciosCompetencia;
                    }
                    _preciosCompetencia = value;
                    if (_preciosCompetencia != null)
                    {
                        _preciosCompetencia.CollectionChanged += FixupPreciosCompetencia;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("PreciosCompetencia");
                }
            }
        }
        private TrackableCollection<PrecioCompetencia> _preciosCompetencia;
    
        /// <summary>
        /// Supplier reference. FixupProveedor keeps the nullable IDProveedor and
        /// Proveedor.ProductosEmpresa in step.
        /// </summary>
        [DataMember]
        public Proveedor Proveedor
        {
            get { return _proveedor; }
            set
            {
                if (!ReferenceEquals(_proveedor, value))
                {
                    Proveedor previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _proveedor;
                    _proveedor = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupProveedor(previousValue);
                        OnNavigationPropertyChanged("Proveedor");
                    }
                }
            }
        }
        private Proveedor _proveedor;
    
        /// <summary>
        /// Discount-sales account reference, fixed up through ProductosEmpresaCuentaDtoVenta and
        /// IDCuentaContableDtoVentas.
        /// </summary>
        [DataMember]
        public CuentaContable CuentaContableDtoVentas
        {
            get { return _cuentaContableDtoVentas; }
            set
            {
                if (!ReferenceEquals(_cuentaContableDtoVentas, value))
                {
                    CuentaContable previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _cuentaContableDtoVentas;
                    _cuentaContableDtoVentas = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupCuentaContableDtoVentas(previousValue);
                        OnNavigationPropertyChanged("CuentaContableDtoVentas");
                    }
                }
            }
        }
        private CuentaContable _cuentaContableDtoVentas;
    
        /// <summary>
        /// Internal tax reference, fixed up through ProductosEmpresaImpuestoInterno and the
        /// nullable IDImpuestoInterno.
        /// </summary>
        [DataMember]
        public Impuesto ImpuestoInterno
        {
            get { return _impuestoInterno; }
            set
            {
                if (!ReferenceEquals(_impuestoInterno, value))
                {
                    Impuesto previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _impuestoInterno;
                    _impuestoInterno = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupImpuestoInterno(previousValue);
                        OnNavigationPropertyChanged("ImpuestoInterno");
                    }
                }
            }
        }
        private Impuesto _impuestoInterno;

        #endregion

        #region Change Tracking
    
        /// <summary>
        /// Scalar change hook. An object in the Added or Deleted state keeps that state, and any
        /// other state becomes Modified. For example, an Added object whose ALiquidar changes stays
        /// Added. The event is raised afterwards in every case.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added &&
                ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Navigation changes only raise the event and leave the state alone. The reference change
        /// is recorded by the Fixup method, and the key it copies goes through a scalar setter that
        /// does call OnPropertyChanged.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #region INotifyPropertyChanged Members
    
        /// <summary>
        /// The event is kept private and exposed only through the explicit INotifyPropertyChanged
        /// implementation, so subscribers reach it through the interface. Both change hooks raise
        /// it through this field.
        /// </summary>
        private event PropertyChangedEventHandler _propertyChanged;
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
        #endregion
    
        /// <summary>
        /// The tracker is created on first read, so any tracked setter, even one run from the
        /// constructor, brings it into being. The ObjectStateChanging handler is attached whenever
        /// a tracker is created or assigned.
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
            // Assigning a tracker moves the state-change handler from the old instance to the new
            // one, so only the current tracker triggers ClearNavigationProperties. Assigning null
            // detaches the handler, and the next read creates a fresh tracker.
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
        /// When the tracker is about to enter Deleted, ClearNavigationProperties nulls the
        /// references and clears the collections, so this object leaves the related inverse
        /// collections before the state changes.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        /// <summary>
        /// Matches the ObjectStateChanging handler signature but is not attached within this class.
        /// When attached to another object's tracker, it calls MarkAsDeleted on this object
        /// whenever that tracker moves to Deleted.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        #endregion
    
        #region Association Fixup
    
        /// <summary>
        /// Reference fixup pattern shared by the single-reference Fixup methods. This object leaves
        /// the old account's ProductosEmpresaCuentaVenta and joins the new one's, the account's key
        /// is copied, and the tracker's original value for the reference is updated.
        /// </summary>
        private void FixupCuentaContableVentas(CuentaContable previousValue, bool skipKeys = false)
        {
            // Returns at once while IsDeserializing is true, so no inverse collection, key or
            // tracker entry is touched until OnDeserializedMethod clears the flag.
            if (IsDeserializing)
            {
                return;
            }
        
            // The Contains checks make the remove and add idempotent, so this object appears at
            // most once in each inverse collection even if the other side has already placed it
            // there.
            if (previousValue != null && previousValue.ProductosEmpresaCuentaVenta.Contains(this))
            {
                previousValue.ProductosEmpresaCuentaVenta.Remove(this);
            }
        
            if (CuentaContableVentas != null)
            {
                if (!CuentaContableVentas.ProductosEmpresaCuentaVenta.Contains(this))
                {
                    CuentaContableVentas.ProductosEmpresaCuentaVenta.Add(this);
                }
                // Copying the key re-enters the IDCuentaContableVentas setter. The loaded account
                // has exactly that key, so the setter keeps the reference and only records and
                // stores the key when it differs.
                IDCuentaContableVentas = CuentaContableVentas.IDCuentaContable;
            }
            else if (!skipKeys)
            {
                // With skipKeys true, a cleared reference leaves the key as it was. With the
                // default of false, clearing CuentaContableVentas also sets IDCuentaContableVentas
                // to null.
                IDCuentaContableVentas = null;
            }
        
            // The tracker step compares against the recorded original reference using ==. If the
            // reference is back to that original, the entry is removed; otherwise previousValue is
            // passed as the original. Example: A replaced by B records A; B replaced by A again
            // finds original A equal to the current A and removes the entry.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("CuentaContableVentas")
                    && ChangeTracker.OriginalValues["CuentaContableVentas"] == CuentaContableVentas)
                {
                    ChangeTracker.OriginalValues.Remove("CuentaContableVentas");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("CuentaContableVentas", previousValue);
                }
                // A newly linked account whose own tracking is off is started, so later changes
                // made on it are recorded as well.
                if (CuentaContableVentas != null && !CuentaContableVentas.ChangeTracker.ChangeTrackingEnabled)
                {
                    CuentaContableVentas.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupCuentaContableVentas, using ProductosEmpresaCuentaStock and
        /// IDCuentaContableStock.
        /// </summary>
        private void FixupCuentaContableStock(CuentaContable previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (previousValue != null && previousValue.ProductosEmpresaCuentaStock.Contains(this))
            {
                previousValue.ProductosEmpresaCuentaStock.Remove(this);
            }
        
            if (CuentaContableStock != null)
            {
                if (!CuentaContableStock.ProductosEmpresaCuentaStock.Contains(this))
                {
                    CuentaContableStock.ProductosEmpresaCuentaStock.Add(this);
                }
                IDCuentaContableStock = CuentaContableStock.IDCuentaContable;
            }
            else if (!skipKeys)
            {
                IDCuentaContableStock = null;
            }
        
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("CuentaContableStock")
                    && ChangeTracker.OriginalValues["CuentaContableStock"] == CuentaContableStock)
                {
                    ChangeTracker.OriginalValues.Remove("CuentaContableStock");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("CuentaContableStock", previousValue);
                }
                if (CuentaContableStock != null && !CuentaContableStock.ChangeTracker.ChangeTrackingEnabled)
                {
                    CuentaContableStock.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same steps as the account fixups, except that there is no skipKeys parameter and no
        /// branch for a null reference. IDEmpresa is a non-nullable long, so clearing Empresa
        /// leaves the old company key in place.
        /// </summary>
        private void FixupEmpresa(Empresa previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (previousValue != null && previousValue.ProductosEmpresa.Contains(this))
            {
                previousValue.ProductosEmpresa.Remove(this);
            }
        
            if (Empresa != null)
            {
                if (!Empresa.ProductosEmpresa.Contains(this))
                {
                    Empresa.ProductosEmpresa.Add(this);
                }
                // When the new company's key differs, the IDEmpresa setter records the old key and
                // calls OnPropertyChanged; the same key is a no-op.
                IDEmpresa = Empresa.IDEmpresa;
            }
        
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
                if (Empresa != null && !Empresa.ChangeTracker.ChangeTrackingEnabled)
                {
                    Empresa.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Tax fixup, shaped like FixupEmpresa: clearing Impuesto leaves IDImpuesto unchanged.
        /// </summary>
        private void FixupImpuesto(Impuesto previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (previousValue != null && previousValue.ProductosEmpresa.Contains(this))
            {
                previousValue.ProductosEmpresa.Remove(this);
            }
        
            if (Impuesto != null)
            {
                if (!Impuesto.ProductosEmpresa.Contains(this))
                {
                    Impuesto.ProductosEmpresa.Add(this);
                }
                IDImpuesto = Impuesto.IDImpuesto;
            }
        
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Impuesto")
                    && ChangeTracker.OriginalValues["Impuesto"] == Impuesto)
                {
                    ChangeTracker.OriginalValues.Remove("Impuesto");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Impuesto", previousValue);
                }
                if (Impuesto != null && !Impuesto.ChangeTracker.ChangeTrackingEnabled)
                {
                    Impuesto.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Product fixup. Clearing Producto keeps IDProducto, so Validate still passes afterwards
        /// as long as that key is non-zero.
        /// </summary>
        private void FixupProducto(Producto previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (previousValue != null && previousValue.ProductosEmpresa.Contains(this))
            {
                previousValue.ProductosEmpresa.Remove(this);
            }
        
            if (Producto != null)
            {
                if (!Producto.ProductosEmpresa.Contains(this))
                {
                    Producto.ProductosEmpresa.Add(this);
                }
                IDProducto = Producto.IDProducto;
            }
        
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Producto")
                    && ChangeTracker.OriginalValues["Producto"] == Producto)
                {
                    ChangeTracker.OriginalValues.Remove("Producto");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Producto", previousValue);
                }
                if (Producto != null && !Producto.ChangeTracker.ChangeTrackingEnabled)
                {
                    Producto.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Cost fixup. IDCosto is nullable, so, as in the account fixups, it is set to null when
        /// Costo is cleared unless skipKeys is true.
        /// </summary>
        private void FixupCosto(Costo previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (previousValue != null && previousValue.ProductosEmpresa.Contains(this))
            {
                previousValue.ProductosEmpresa.Remove(this);
            }
        
            if (Costo != null)
            {
                if (!Costo.ProductosEmpresa.Contains(this))
                {
                    Costo.ProductosEmpresa.Add(this);
                }
                IDCosto = Costo.IDCosto;
            }
            else if (!skipKeys)
            {
                IDCosto = null;
            }
        
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Costo")
                    && ChangeTracker.OriginalValues["Costo"] == Costo)
                {
                    ChangeTracker.OriginalValues.Remove("Costo");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Costo", previousValue);
                }
                if (Costo != null && !Costo.ChangeTracker.ChangeTrackingEnabled)
                {
                    Costo.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Supplier fixup, using Proveedor.ProductosEmpresa and the nullable IDProveedor, which is
        /// set to null on a cleared reference unless skipKeys is true.
        /// </summary>
        private void FixupProveedor(Proveedor previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (previousValue != null && previousValue.ProductosEmpresa.Contains(this))
            {
                previousValue.ProductosEmpresa.Remove(this);
            }
        
            if (Proveedor != null)
            {
                if (!Proveedor.ProductosEmpresa.Contains(this))
                {
                    Proveedor.ProductosEmpresa.Add(this);
                }
                IDProveedor = Proveedor.IDProveedor;
            }
            else if (!skipKeys)
            {
                IDProveedor = null;
            }
        
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Proveedor")
                    && ChangeTracker.OriginalValues["Proveedor"] == Proveedor)
                {
                    ChangeTracker.OriginalValues.Remove("Proveedor");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Proveedor", previousValue);
                }
                if (Proveedor != null && !Proveedor.ChangeTracker.ChangeTrackingEnabled)
                {
                    Proveedor.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Discount-sales account fixup, using ProductosEmpresaCuentaDtoVenta and the nullable
        /// IDCuentaContableDtoVentas.
        /// </summary>
        private void FixupCuentaContableDtoVentas(CuentaContable previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (previousValue != null && previousValue.ProductosEmpresaCuentaDtoVenta.Contains(this))
            {
                previousValue.ProductosEmpresaCuentaDtoVenta.Remove(this);
            }
        
            if (CuentaContableDtoVentas != null)
            {
                if (!CuentaContableDtoVentas.ProductosEmpresaCuentaDtoVenta.Contains(this))
                {
                    CuentaContableDtoVentas.ProductosEmpresaCuentaDtoVenta.Add(this);
                }
                IDCuentaContableDtoVentas = CuentaContableDtoVentas.IDCuentaContable;
            }
            else if (!skipKeys)
            {
                IDCuentaContableDtoVentas = null;
            }
        
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("CuentaContableDtoVentas")
                    && ChangeTracker.OriginalValues["CuentaContableDtoVentas"] == CuentaContableDtoVentas)
                {
                    ChangeTracker.OriginalValues.Remove("CuentaContableDtoVentas");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("CuentaContableDtoVentas", previousValue);
                }
                if (CuentaContableDtoVentas != null && !CuentaContableDtoVentas.ChangeTracker.ChangeTrackingEnabled)
                {
                    CuentaContableDtoVentas.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Internal tax fixup. It uses ProductosEmpresaImpuestoInterno rather than
        /// ProductosEmpresa, so linking one Impuesto as both Impuesto and ImpuestoInterno puts this
        /// object in two separate collections of that tax.
        /// </summary>
        private void FixupImpuestoInterno(Impuesto previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (previousValue != null && previousValue.ProductosEmpresaImpuestoInterno.Contains(this))
            {
                previousValue.ProductosEmpresaImpuestoInterno.Remove(this);
            }
        
            if (ImpuestoInterno != null)
            {
                if (!ImpuestoInterno.ProductosEmpresaImpuestoInterno.Contains(this))
                {
                    ImpuestoInterno.ProductosEmpresaImpuestoInterno.Add(this);
                }
                IDImpuestoInterno = ImpuestoInterno.IDImpuesto;
            }
            else if (!skipKeys)
            {
                IDImpuestoInterno = null;
            }
        
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("ImpuestoInterno")
                    && ChangeTracker.OriginalValues["ImpuestoInterno"] == ImpuestoInterno)
                {
                    ChangeTracker.OriginalValues.Remove("ImpuestoInterno");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ImpuestoInterno", previousValue);
                }
                if (ImpuestoInterno != null && !ImpuestoInterno.ChangeTracker.ChangeTrackingEnabled)
                {
                    ImpuestoInterno.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Runs on each CollectionChanged of PreciosProveedores. Added items are pointed at this
        /// object and recorded as additions. Removed items lose their owner only if it still points
        /// here, and are recorded as removals.
        /// </summary>
        private void FixupPreciosProveedores(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (PrecioProveedor item in e.NewItems)
                {
                    // Assigned for every added item, making this object its owner even if the item
                    // had another one before.
                    item.ProductoEmpresa = this;
                    // An untracked item is started before its addition is recorded, so later edits
                    // to the item are tracked too.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PreciosProveedores", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (PrecioProveedor item in e.OldItems)
                {
                    // If a removed item had already been given another owner, its ProductoEmpresa
                    // points elsewhere and is left alone; only a link still pointing here is
                    // cleared.
                    if (ReferenceEquals(item.ProductoEmpresa, this))
                    {
                        item.ProductoEmpresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PreciosProveedores", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Many-to-many fixup. Instead of setting one owner, this object is added to or removed
        /// from each property's ProductosEmpresa, and the Contains checks keep repeats from adding
        /// duplicates.
        /// </summary>
        private void FixupPropiedades(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (PropiedadProducto item in e.NewItems)
                {
                    if (!item.ProductosEmpresa.Contains(this))
                    {
                        item.ProductosEmpresa.Add(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Propiedades", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (PropiedadProducto item in e.OldItems)
                {
                    if (item.ProductosEmpresa.Contains(this))
                    {
                        item.ProductosEmpresa.Remove(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Propiedades", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same owner-style fixup as PreciosProveedores, applied to SKUs and recorded under the
        /// name SKUsEmpresa.
        /// </summary>
        private void FixupSKUsEmpresa(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (SKUEmpresa item in e.NewItems)
                {
                    item.ProductoEmpresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("SKUsEmpresa", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (SKUEmpresa item in e.OldItems)
                {
                    if (ReferenceEquals(item.ProductoEmpresa, this))
                    {
                        item.ProductoEmpresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SKUsEmpresa", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same owner-style fixup for competitor prices, recorded under the name
        /// PreciosCompetencia.
        /// </summary>
        private void FixupPreciosCompetencia(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (PrecioCompetencia item in e.NewItems)
                {
                    item.ProductoEmpresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PreciosCompetencia", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (PrecioCompetencia item in e.OldItems)
                {
                    if (ReferenceEquals(item.ProductoEmpresa, this))
                    {
                        item.ProductoEmpresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PreciosCompetencia", item);
                    }
                }
            }
        }

        #endregion
    
        /// <summary>
        /// True only between the OnDeserializing and OnDeserialized callbacks. Key setters and all
        /// fixups read it to skip link maintenance while members are filled from the stream.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
        /// <summary>
        /// The serializer calls this before filling any member, so every setter that runs during
        /// deserialization sees IsDeserializing as true.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        /// <summary>
        /// Called after all members are filled. Clearing the flag restores normal fixups, and
        /// enabling tracking means later edits are recorded and the collection properties can no
        /// longer be replaced.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Clears every reference and collection through its public member, so each clear runs its
        /// fixup and removes this object from the related inverse collections, unless
        /// ManualPropertySet is on. The nullable keys (accounts, cost, supplier and internal tax)
        /// are set to null by those fixups, while IDEmpresa, IDImpuesto and IDProducto keep their
        /// values.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            CuentaContableVentas = null;
            CuentaContableStock = null;
            Empresa = null;
            Impuesto = null;
            PreciosProveedores.Clear();
            Producto = null;
            Propiedades.Clear();
            SKUsEmpresa.Clear();
            Costo = null;
            PreciosCompetencia.Clear();
            Proveedor = null;
            CuentaContableDtoVentas = null;
            ImpuestoInterno = null;
        }
    
        #region IEntidadEditable
        /// <summary>
        /// Returns a single constraint built from the Producto and Empresa selectors, with null as
        /// its first argument; that pair is the only unique key this entity reports.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            var forRet = new List<UniqueConstraint>();
            forRet.Add(new UniqueConstraint<ProductoEmpresa>(null, x => x.Producto, x => x.Empresa));
            return forRet;
        }
        /// <summary>
        /// A product and a company are required, each by key or by reference. A zero key together
        /// with a null reference throws InvalidPropertyValueException naming the property. Producto
        /// is checked first, so when both are missing only the Producto error surfaces. A non-zero
        /// key alone passes even when nothing is loaded.
        /// </summary>
        public void Validate()
        {
            if (IDProducto == 0 && Producto == null)
                throw new InvalidPropertyValueException(this,"Producto");
            if (IDEmpresa == 0 && Empresa == null)
                throw new InvalidPropertyValueException(this,"Empresa");
        }
        #endregion
    
    
    
        #region IEquatable<IEntity>
        /// <summary>
        /// Equality is delegated to IsEntityEqual rather than to reference identity; GetHashCode
        /// below has to stay consistent with it.
        /// </summary>
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }
        /// <summary>
        /// Hashes by key once one is assigned, truncated to int: ID 7 gives 7, and ID 4294967303
        /// (2^32 + 7) also gives 7. A zero or negative ID falls back to the reference hash, so the
        /// hash changes when the key is first set. The object should not be held in a hashed
        /// collection across that change.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0)
                return (int)ID;
            else
                return base.GetHashCode();
        }
        #endregion
    
        /// <summary>
        /// Joins the product and company texts with " : ". A null reference contributes an empty
        /// string through ?. and string concatenation, so an object with neither loaded prints just
        /// " : ".
        /// </summary>
        public override string ToString()
        {
            return Producto?.ToString() + " : " + Empresa?.ToString();
        }
    }
}
