/*
 * Holds one row of per-document sales figures as a self-tracking entity with a composite key, and
 * serializes it with DataContract. Fourteen key properties refuse a new value while change
 * tracking is on, unless the state is Added. Every other property passes its old value to
 * ChangeTracker.RecordOriginalValue before overwriting it. Every property change goes through
 * OnPropertyChanged, which moves the tracker state to Modified and raises PropertyChanged. The
 * ChangeTracker is created lazily and subscribed to HandleObjectStateChanging, and the
 * deserialization callbacks turn change tracking on once an instance has been read back.
 */
namespace MileLio.Entities {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using MileLio.Commons.Exceptions;
    using MileLio.Commons.Interfaces;
    using MileLio.Commons.Utils;
    
    /// <summary>
    /// IsReference = true makes the DataContract serializer write each instance once and emit
    /// references for repeats, so shared instances and cycles survive a round trip.
    /// </summary>
    [DataContract(IsReference = true)]
    public class VW_VENTAS_POR_DOCUMENTO : ISTEntity, ISTAuditableEntity, IObjectWithChangeTracker, INotifyPropertyChanged
    {
        /// <summary>
        /// An empty body, so calling Validate never throws and never changes state; any rule on
        /// these values has to be enforced by callers.
        /// </summary>
        public void Validate()
        {
        }

        /// <summary>
        /// Returns null rather than an empty list, so a caller that loops over the result must test
        /// for null first.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return null;
        }

        /// <summary>
        /// An explicit interface member with no setter that always yields null, so this type offers
        /// no row version for concurrency checks through ISTAuditableEntity.
        /// </summary>
        byte[] ISTAuditableEntity.RowVersion
        {
            get { return null; }
        }

        /// <summary>
        /// These audit members are explicit implementations with no [DataMember]. They are
        /// reachable only through an ISTAuditableEntity reference, and DataContract serialization
        /// leaves them out, so their values are lost on a round trip.
        /// </summary>
        long ISTAuditableEntity.UsrCreacion { get; set; }

        Nullable<long> ISTAuditableEntity.UsrModificacion { get; set; }

        System.DateTime ISTAuditableEntity.FechaCreacion { get; set; }

        Nullable<System.DateTime> ISTAuditableEntity.FechaModificacion { get; set; }

        /// <summary>
        /// Always throws because no single key exists. [IgnoreDataMember] keeps it out of the
        /// serialized contract, and callers should test HasOnePropertyID before reading it.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { throw new ErrorDeProgramacionException("La entidad 'VW_VENTAS_POR_DOCUMENTO' tiene una clave compuesta, y por lo tanto no se puede llamar a la propiedad 'ID'"); }
        }

        /// <summary>
        /// Always false, so code that has only the type and no instance can still tell that this
        /// entity has no single ID property.
        /// </summary>
        [DataMember]
        public static bool StaticHasOnePropertyID
        {
            get { return false; }
        }

        /// <summary>
        /// Always false. Reading it before ID or IDPropertyName avoids the
        /// ErrorDeProgramacionException those two throw.
        /// </summary>
        public bool HasOnePropertyID
        {
            get { return false; }
        }

        /// <summary>
        /// Throws for the same reason as ID: with a composite key there is no single property name
        /// to return.
        /// </summary>
        public string IDPropertyName
        {
            get { throw new ErrorDeProgramacionException("La entidad 'VW_VENTAS_POR_DOCUMENTO' tiene una clave compuesta, y por lo tanto no se puede llamar a 'IDPropertyName'"); }
        }
		
		#region Primitive Properties

        /// <summary>
        /// The first of fourteen key properties that share one setter pattern. A value equal to the
        /// current one is ignored. A different value throws while tracking is enabled and the state
        /// is anything but Added. Otherwise the value is stored and OnPropertyChanged runs. For
        /// example, with tracking on and the state Unchanged, setting 5 over 7 throws and keeps 7,
        /// while in the Added state the same assignment succeeds. Key setters never call
        /// RecordOriginalValue.
        /// </summary>
        [DataMember]
        public long ID_Documento
        {
            get { return _iD_Documento; }
            set
            {
                // Comparing first means assigning the current key value again never throws, even
                // on a tracked, unchanged entity.
                if (_iD_Documento != value)
                {
                    // Reading ChangeTracker here creates a tracker if none exists yet. Both
                    // conditions must hold for the throw, so a new object with tracking off, or
                    // one in the Added state, can take any key value.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'ID_Documento' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // The field is written before OnPropertyChanged so that PropertyChanged
                    // handlers reading the property see the new value.
                    _iD_Documento = value;
                    OnPropertyChanged("ID_Documento");
                }
            }
        }
        /// <summary>
        /// Starts at 0 until a value is set or deserialized.
        /// </summary>
        private long _iD_Documento;

        /// <summary>
        /// Part of the composite key, guarded like ID_Documento. The odd casing of the name is kept
        /// as is in the event name passed to OnPropertyChanged.
        /// </summary>
        [DataMember]
        public long id_Empresa
        {
            get { return _id_Empresa; }
            set
            {
                if (_id_Empresa != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'id_Empresa' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _id_Empresa = value;
                    OnPropertyChanged("id_Empresa");
                }
            }
        }
        private long _id_Empresa;

        /// <summary>
        /// A long key member. Like the other key members, it can be assigned freely before tracking
        /// is enabled, for example while an instance is being filled by hand.
        /// </summary>
        [DataMember]
        public long id_sucursal
        {
            get { return _id_sucursal; }
            set
            {
                if (_id_sucursal != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'id_sucursal' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _id_sucursal = value;
                    OnPropertyChanged("id_sucursal");
                }
            }
        }
        private long _id_sucursal;

        /// <summary>
        /// A string key member. The != on strings compares contents ordinally and case-sensitively,
        /// so changing only the letter case counts as a change and hits the key guard on a tracked
        /// entity. A null and a non-null value always differ.
        /// </summary>
        [DataMember]
        public string Sucursal
        {
            get { return _sucursal; }
            set
            {
                if (_sucursal != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Sucursal' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _sucursal = value;
                    OnPropertyChanged("Sucursal");
                }
            }
        }
        private string _sucursal;

        /// <summary>
        /// A string key member with the same guard. Its backing field starts as null.
        /// </summary>
        [DataMember]
        public string Sucursal_Codigo
        {
            get { return _sucursal_Codigo; }
            set
            {
                if (_sucursal_Codigo != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Sucursal_Codigo' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _sucursal_Codigo = value;
                    OnPropertyChanged("Sucursal_Codigo");
                }
            }
        }
        private string _sucursal_Codigo;

        /// <summary>
        /// The first of the non-key properties. A differing value has its predecessor handed to
        /// RecordOriginalValue under the property name, then it is stored and OnPropertyChanged
        /// marks the entity Modified. These setters never throw on their own, whatever the tracker
        /// state.
        /// </summary>
        [DataMember]
        public Nullable<long> id_POS
        {
            get { return _id_POS; }
            set
            {
                if (_id_POS != value)
                {
                    // This call must come before the assignment, or the tracker would receive the
                    // new value instead of the old one.
                    ChangeTracker.RecordOriginalValue("id_POS", _id_POS);
                    _id_POS = value;
                    OnPropertyChanged("id_POS");
                }
            }
        }
        private Nullable<long> _id_POS;

        /// <summary>
        /// Nullable comparison treats two nulls as equal and null as different from any value.
        /// Setting 42 over null records null as the original, while setting null over null does
        /// nothing.
        /// </summary>
        [DataMember]
        public Nullable<long> ID_Cliente
        {
            get { return _iD_Cliente; }
            set
            {
                if (_iD_Cliente != value)
                {
                    ChangeTracker.RecordOriginalValue("ID_Cliente", _iD_Cliente);
                    _iD_Cliente = value;
                    OnPropertyChanged("ID_Cliente");
                }
            }
        }
        private Nullable<long> _iD_Cliente;

        /// <summary>
        /// A string key member guarded like the others. A null value cannot be replaced on a
        /// tracked entity unless the state is Added.
        /// </summary>
        [DataMember]
        public string Tipo_Sucursal
        {
            get { return _tipo_Sucursal; }
            set
            {
                if (_tipo_Sucursal != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Tipo_Sucursal' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _tipo_Sucursal = value;
                    OnPropertyChanged("Tipo_Sucursal");
                }
            }
        }
        private string _tipo_Sucursal;

        /// <summary>
        /// DateTime inequality compares only Ticks and ignores Kind. A value that differs from the
        /// stored one only in Kind is therefore treated as equal and is not stored, and no event is
        /// raised.
        /// </summary>
        [DataMember]
        public System.DateTime Fecha_Documento
        {
            get { return _fecha_Documento; }
            set
            {
                if (_fecha_Documento != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Fecha_Documento' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _fecha_Documento = value;
                    OnPropertyChanged("Fecha_Documento");
                }
            }
        }
        private System.DateTime _fecha_Documento;

        /// <summary>
        /// A non-key string. Its first change on a tracked entity records the previous string,
        /// which may be null, as the original.
        /// </summary>
        [DataMember]
        public string Serie_Interna
        {
            get { return _serie_Interna; }
            set
            {
                if (_serie_Interna != value)
                {
                    ChangeTracker.RecordOriginalValue("Serie_Interna", _serie_Interna);
                    _serie_Interna = value;
                    OnPropertyChanged("Serie_Interna");
                }
            }
        }
        private string _serie_Interna;

        /// <summary>
        /// A DateTime key member with the same Ticks-only comparison as Fecha_Documento. Its field
        /// starts at DateTime.MinValue.
        /// </summary>
        [DataMember]
        public System.DateTime Fecha_Apertura_caja
        {
            get { return _fecha_Apertura_caja; }
            set
            {
                if (_fecha_Apertura_caja != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Fecha_Apertura_caja' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _fecha_Apertura_caja = value;
                    OnPropertyChanged("Fecha_Apertura_caja");
                }
            }
        }
        private System.DateTime _fecha_Apertura_caja;

        /// <summary>
        /// A string key member. Like every key setter, it throws InvalidOperationException rather
        /// than returning silently, so bulk assignment code must catch it or check the state first.
        /// </summary>
        [DataMember]
        public string Tipo_Documento
        {
            get { return _tipo_Documento; }
            set
            {
                if (_tipo_Documento != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Tipo_Documento' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _tipo_Documento = value;
                    OnPropertyChanged("Tipo_Documento");
                }
            }
        }
        private string _tipo_Documento;

        /// <summary>
        /// A key member whose value is an opaque string here. Nothing in this type restricts which
        /// strings it accepts.
        /// </summary>
        [DataMember]
        public string CONTADO_CREDITO
        {
            get { return _cONTADO_CREDITO; }
            set
            {
                if (_cONTADO_CREDITO != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'CONTADO_CREDITO' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _cONTADO_CREDITO = value;
                    OnPropertyChanged("CONTADO_CREDITO");
                }
            }
        }
        private string _cONTADO_CREDITO;

        /// <summary>
        /// A non-key string, set with original-value recording and free to change in any tracker
        /// state.
        /// </summary>
        [DataMember]
        public string Tipo_CFE
        {
            get { return _tipo_CFE; }
            set
            {
                if (_tipo_CFE != value)
                {
                    ChangeTracker.RecordOriginalValue("Tipo_CFE", _tipo_CFE);
                    _tipo_CFE = value;
                    OnPropertyChanged("Tipo_CFE");
                }
            }
        }
        private string _tipo_CFE;

        /// <summary>
        /// A non-key string. Comparison is ordinal, so whitespace or case changes count as changes
        /// and are recorded.
        /// </summary>
        [DataMember]
        public string RUT_CLIENTE
        {
            get { return _rUT_CLIENTE; }
            set
            {
                if (_rUT_CLIENTE != value)
                {
                    ChangeTracker.RecordOriginalValue("RUT_CLIENTE", _rUT_CLIENTE);
                    _rUT_CLIENTE = value;
                    OnPropertyChanged("RUT_CLIENTE");
                }
            }
        }
        private string _rUT_CLIENTE;

        [DataMember]
        public string Empresa_Cliente
        {
            get { return _empresa_Cliente; }
            set
            {
                if (_empresa_Cliente != value)
                {
                    ChangeTracker.RecordOriginalValue("Empresa_Cliente", _empresa_Cliente);
                    _empresa_Cliente = value;
                    OnPropertyChanged("Empresa_Cliente");
                }
            }
        }
        private string _empresa_Cliente;

        /// <summary>
        /// A string key member, guarded like the others.
        /// </summary>
        [DataMember]
        public string Moneda
        {
            get { return _moneda; }
            set
            {
                if (_moneda != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Moneda' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _moneda = value;
                    OnPropertyChanged("Moneda");
                }
            }
        }
        private string _moneda;

        /// <summary>
        /// A long key member. Nothing in this type keeps it consistent with Moneda or
        /// Moneda_Nombre, so each of the three is set and guarded on its own.
        /// </summary>
        [DataMember]
        public long ID_Moneda
        {
            get { return _iD_Moneda; }
            set
            {
                if (_iD_Moneda != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'ID_Moneda' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iD_Moneda = value;
                    OnPropertyChanged("ID_Moneda");
                }
            }
        }
        private long _iD_Moneda;

        /// <summary>
        /// A string key member, the last string in the key set.
        /// </summary>
        [DataMember]
        public string Moneda_Nombre
        {
            get { return _moneda_Nombre; }
            set
            {
                if (_moneda_Nombre != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Moneda_Nombre' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _moneda_Nombre = value;
                    OnPropertyChanged("Moneda_Nombre");
                }
            }
        }
        private string _moneda_Nombre;

        /// <summary>
        /// An int key member. Its field defaults to 0, and because key setters skip
        /// RecordOriginalValue, no original value is kept when it is changed before tracking is
        /// enabled.
        /// </summary>
        [DataMember]
        public int Transacciones
        {
            get { return _transacciones; }
            set
            {
                if (_transacciones != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Transacciones' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _transacciones = value;
                    OnPropertyChanged("Transacciones");
                }
            }
        }
        private int _transacciones;

        /// <summary>
        /// A nullable non-key long. Clearing it to null records the previous id as the original.
        /// </summary>
        [DataMember]
        public Nullable<long> ID_Empleado_Vendedor
        {
            get { return _iD_Empleado_Vendedor; }
            set
            {
                if (_iD_Empleado_Vendedor != value)
                {
                    ChangeTracker.RecordOriginalValue("ID_Empleado_Vendedor", _iD_Empleado_Vendedor);
                    _iD_Empleado_Vendedor = value;
                    OnPropertyChanged("ID_Empleado_Vendedor");
                }
            }
        }
        private Nullable<long> _iD_Empleado_Vendedor;

        /// <summary>
        /// Stored as a string, not a number, so values such as leading-zero forms are kept exactly
        /// and compared ordinally.
        /// </summary>
        [DataMember]
        public string Numero_Interno
        {
            get { return _numero_Interno; }
            set
            {
                if (_numero_Interno != value)
                {
                    ChangeTracker.RecordOriginalValue("Numero_Interno", _numero_Interno);
                    _numero_Interno = value;
                    OnPropertyChanged("Numero_Interno");
                }
            }
        }
        private string _numero_Interno;

        /// <summary>
        /// A nullable double. Under IEEE rules NaN is never equal to NaN, so assigning double.NaN
        /// over a stored NaN still passes the inequality test, records an original, and raises
        /// PropertyChanged each time.
        /// </summary>
        [DataMember]
        public Nullable<double> Unidades
        {
            get { return _unidades; }
            set
            {
                if (_unidades != value)
                {
                    ChangeTracker.RecordOriginalValue("Unidades", _unidades);
                    _unidades = value;
                    OnPropertyChanged("Unidades");
                }
            }
        }
        private Nullable<double> _unidades;

        /// <summary>
        /// Decimal equality compares numeric value, not scale. Setting 1.00m over a stored 1.0m is
        /// treated as no change, so the stored value keeps its old scale and nothing is recorded.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Cotizacion_USD
        {
            get { return _cotizacion_USD; }
            set
            {
                if (_cotizacion_USD != value)
                {
                    ChangeTracker.RecordOriginalValue("Cotizacion_USD", _cotizacion_USD);
                    _cotizacion_USD = value;
                    OnPropertyChanged("Cotizacion_USD");
                }
            }
        }
        private Nullable<decimal> _cotizacion_USD;

        /// <summary>
        /// Like every other amount in this type, this is stored exactly as assigned. The class
        /// computes no total or tax from other properties, so keeping these figures consistent is
        /// left to whoever fills them.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Total_Final_Iva_Incl
        {
            get { return _total_Final_Iva_Incl; }
            set
            {
                if (_total_Final_Iva_Incl != value)
                {
                    ChangeTracker.RecordOriginalValue("Total_Final_Iva_Incl", _total_Final_Iva_Incl);
                    _total_Final_Iva_Incl = value;
                    OnPropertyChanged("Total_Final_Iva_Incl");
                }
            }
        }
        private Nullable<decimal> _total_Final_Iva_Incl;

        /// <summary>
        /// A nullable decimal with the standard non-key setter. Null is a legal value distinct from
        /// zero, so setting 0 over null counts as a change.
        /// </summary>
        [DataMember]
        public Nullable<decimal> IVA
        {
            get { return _iVA; }
            set
            {
                if (_iVA != value)
                {
                    ChangeTracker.RecordOriginalValue("IVA", _iVA);
                    _iVA = value;
                    OnPropertyChanged("IVA");
                }
            }
        }
        private Nullable<decimal> _iVA;

        /// <summary>
        /// Non-key, so it can be corrected on a tracked entity. The first edit records the value
        /// present before it.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Venta_Full_Price
        {
            get { return _venta_Full_Price; }
            set
            {
                if (_venta_Full_Price != value)
                {
                    ChangeTracker.RecordOriginalValue("Venta_Full_Price", _venta_Full_Price);
                    _venta_Full_Price = value;
                    OnPropertyChanged("Venta_Full_Price");
                }
            }
        }
        private Nullable<decimal> _venta_Full_Price;

        /// <summary>
        /// Same pattern: the old value goes to RecordOriginalValue, then the new value is stored
        /// and the event raised.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Venta_Full_Price_Sin_IVA
        {
            get { return _venta_Full_Price_Sin_IVA; }
            set
            {
                if (_venta_Full_Price_Sin_IVA != value)
                {
                    ChangeTracker.RecordOriginalValue("Venta_Full_Price_Sin_IVA", _venta_Full_Price_Sin_IVA);
                    _venta_Full_Price_Sin_IVA = value;
                    OnPropertyChanged("Venta_Full_Price_Sin_IVA");
                }
            }
        }
        private Nullable<decimal> _venta_Full_Price_Sin_IVA;

        /// <summary>
        /// A nullable decimal with no range check, so negative values are accepted.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Costo_Venta
        {
            get { return _costo_Venta; }
            set
            {
                if (_costo_Venta != value)
                {
                    ChangeTracker.RecordOriginalValue("Costo_Venta", _costo_Venta);
                    _costo_Venta = value;
                    OnPropertyChanged("Costo_Venta");
                }
            }
        }
        private Nullable<decimal> _costo_Venta;

        /// <summary>
        /// No sign or bound is enforced, so callers decide whether this is stored as positive or
        /// negative.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Descuento
        {
            get { return _descuento; }
            set
            {
                if (_descuento != value)
                {
                    ChangeTracker.RecordOriginalValue("Descuento", _descuento);
                    _descuento = value;
                    OnPropertyChanged("Descuento");
                }
            }
        }
        private Nullable<decimal> _descuento;

        /// <summary>
        /// Stored as given. Nothing rounds or limits the decimal scale of the assigned value.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Redondeo
        {
            get { return _redondeo; }
            set
            {
                if (_redondeo != value)
                {
                    ChangeTracker.RecordOriginalValue("Redondeo", _redondeo);
                    _redondeo = value;
                    OnPropertyChanged("Redondeo");
                }
            }
        }
        private Nullable<decimal> _redondeo;

        /// <summary>
        /// A non-key nullable decimal. The tracker receives its prior value on each effective
        /// change.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Total_Sin_IVA
        {
            get { return _total_Sin_IVA; }
            set
            {
                if (_total_Sin_IVA != value)
                {
                    ChangeTracker.RecordOriginalValue("Total_Sin_IVA", _total_Sin_IVA);
                    _total_Sin_IVA = value;
                    OnPropertyChanged("Total_Sin_IVA");
                }
            }
        }
        private Nullable<decimal> _total_Sin_IVA;

        /// <summary>
        /// A non-key nullable decimal with the usual recording setter.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Vales_Generados
        {
            get { return _vales_Generados; }
            set
            {
                if (_vales_Generados != value)
                {
                    ChangeTracker.RecordOriginalValue("Vales_Generados", _vales_Generados);
                    _vales_Generados = value;
                    OnPropertyChanged("Vales_Generados");
                }
            }
        }
        private Nullable<decimal> _vales_Generados;

        /// <summary>
        /// A non-key nullable decimal. The equality check means repeated assignment of the same
        /// value raises no event.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Senias_Generadas
        {
            get { return _senias_Generadas; }
            set
            {
                if (_senias_Generadas != value)
                {
                    ChangeTracker.RecordOriginalValue("Senias_Generadas", _senias_Generadas);
                    _senias_Generadas = value;
                    OnPropertyChanged("Senias_Generadas");
                }
            }
        }
        private Nullable<decimal> _senias_Generadas;

        /// <summary>
        /// The _ML and _USD variants from here on follow the identical setter. Each keeps its own
        /// original value under its own property name, so changing one variant does not touch its
        /// sibling.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Vales_Usados_ML
        {
            get { return _vales_Usados_ML; }
            set
            {
                if (_vales_Usados_ML != value)
                {
                    ChangeTracker.RecordOriginalValue("Vales_Usados_ML", _vales_Usados_ML);
                    _vales_Usados_ML = value;
                    OnPropertyChanged("Vales_Usados_ML");
                }
            }
        }
        private Nullable<decimal> _vales_Usados_ML;

        /// <summary>
        /// Independent of Total_Final_Iva_Incl: updating one does not update the other.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Total_Final_Iva_Incl_ML
        {
            get { return _total_Final_Iva_Incl_ML; }
            set
            {
                if (_total_Final_Iva_Incl_ML != value)
                {
                    ChangeTracker.RecordOriginalValue("Total_Final_Iva_Incl_ML", _total_Final_Iva_Incl_ML);
                    _total_Final_Iva_Incl_ML = value;
                    OnPropertyChanged("Total_Final_Iva_Incl_ML");
                }
            }
        }
        private Nullable<decimal> _total_Final_Iva_Incl_ML;

        /// <summary>
        /// A non-key nullable decimal, recorded and raised like the others.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Total_Final_Iva_Incl_USD
        {
            get { return _total_Final_Iva_Incl_USD; }
            set
            {
                if (_total_Final_Iva_Incl_USD != value)
                {
                    ChangeTracker.RecordOriginalValue("Total_Final_Iva_Incl_USD", _total_Final_Iva_Incl_USD);
                    _total_Final_Iva_Incl_USD = value;
                    OnPropertyChanged("Total_Final_Iva_Incl_USD");
                }
            }
        }
        private Nullable<decimal> _total_Final_Iva_Incl_USD;

        /// <summary>
        /// A non-key nullable decimal, set independently of Total_Sin_IVA.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Total_Sin_IVA_ML
        {
            get { return _total_Sin_IVA_ML; }
            set
            {
                if (_total_Sin_IVA_ML != value)
                {
                    ChangeTracker.RecordOriginalValue("Total_Sin_IVA_ML", _total_Sin_IVA_ML);
                    _total_Sin_IVA_ML = value;
                    OnPropertyChanged("Total_Sin_IVA_ML");
                }
            }
        }
        private Nullable<decimal> _total_Sin_IVA_ML;

        /// <summary>
        /// A non-key nullable decimal with the standard setter.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Total_Sin_IVA_USD
        {
            get { return _total_Sin_IVA_USD; }
            set
            {
                if (_total_Sin_IVA_USD != value)
                {
                    ChangeTracker.RecordOriginalValue("Total_Sin_IVA_USD", _total_Sin_IVA_USD);
                    _total_Sin_IVA_USD = value;
                    OnPropertyChanged("Total_Sin_IVA_USD");
                }
            }
        }
        private Nullable<decimal> _total_Sin_IVA_USD;

        /// <summary>
        /// A non-key nullable decimal. Null and zero differ for change detection.
        /// </summary>
        [DataMember]
        public Nullable<decimal> IVA_ML
        {
            get { return _iVA_ML; }
            set
            {
                if (_iVA_ML != value)
                {
                    ChangeTracker.RecordOriginalValue("IVA_ML", _iVA_ML);
                    _iVA_ML = value;
                    OnPropertyChanged("IVA_ML");
                }
            }
        }
        private Nullable<decimal> _iVA_ML;

        /// <summary>
        /// A non-key nullable decimal with the standard setter.
        /// </summary>
        [DataMember]
        public Nullable<decimal> IVA_USD
        {
            get { return _iVA_USD; }
            set
            {
                if (_iVA_USD != value)
                {
                    ChangeTracker.RecordOriginalValue("IVA_USD", _iVA_USD);
                    _iVA_USD = value;
                    OnPropertyChanged("IVA_USD");
                }
            }
        }
        private Nullable<decimal> _iVA_USD;

        /// <summary>
        /// A non-key nullable decimal with the standard setter.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Venta_Full_Price_ML
        {
            get { return _venta_Full_Price_ML; }
            set
            {
                if (_venta_Full_Price_ML != value)
                {
                    ChangeTracker.RecordOriginalValue("Venta_Full_Price_ML", _venta_Full_Price_ML);
                    _venta_Full_Price_ML = value;
                    OnPropertyChanged("Venta_Full_Price_ML");
                }
            }
        }
        private Nullable<decimal> _venta_Full_Price_ML;

        /// <summary>
        /// A non-key nullable decimal with the standard setter.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Venta_Full_Price_USD
        {
            get { return _venta_Full_Price_USD; }
            set
            {
                if (_venta_Full_Price_USD != value)
                {
                    ChangeTracker.RecordOriginalValue("Venta_Full_Price_USD", _venta_Full_Price_USD);
                    _venta_Full_Price_USD = value;
                    OnPropertyChanged("Venta_Full_Price_USD");
                }
            }
        }
        private Nullable<decimal> _venta_Full_Price_USD;

        /// <summary>
        /// A non-key nullable decimal with the standard setter.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Venta_Full_Price_Sin_IVA_ML
        {
            get { return _venta_Full_Price_Sin_IVA_ML; }
            set
            {
                if (_venta_Full_Price_Sin_IVA_ML != value)
                {
                    ChangeTracker.RecordOriginalValue("Venta_Full_Price_Sin_IVA_ML", _venta_Full_Price_Sin_IVA_ML);
                    _venta_Full_Price_Sin_IVA_ML = value;
                    OnPropertyChanged("Venta_Full_Price_Sin_IVA_ML");
                }
            }
        }
        private Nullable<decimal> _venta_Full_Price_Sin_IVA_ML;

        /// <summary>
        /// A non-key nullable decimal with the standard setter.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Venta_Full_Price_Sin_IVA_USD
        {
            get { return _venta_Full_Price_Sin_IVA_USD; }
            set
            {
                if (_venta_Full_Price_Sin_IVA_USD != value)
                {
                    ChangeTracker.RecordOriginalValue("Venta_Full_Price_Sin_IVA_USD", _venta_Full_Price_Sin_IVA_USD);
                    _venta_Full_Price_Sin_IVA_USD = value;
                    OnPropertyChanged("Venta_Full_Price_Sin_IVA_USD");
                }
            }
        }
        private Nullable<decimal> _venta_Full_Price_Sin_IVA_USD;

        /// <summary>
        /// Its name differs only in case from Costo_Venta, but it is a separate property with its
        /// own field and tracker entry.
        /// </summary>
        [DataMember]
        public Nullable<decimal> COSTO_VENTA_ML
        {
            get { return _cOSTO_VENTA_ML; }
            set
            {
                if (_cOSTO_VENTA_ML != value)
                {
                    ChangeTracker.RecordOriginalValue("COSTO_VENTA_ML", _cOSTO_VENTA_ML);
                    _cOSTO_VENTA_ML = value;
                    OnPropertyChanged("COSTO_VENTA_ML");
                }
            }
        }
        private Nullable<decimal> _cOSTO_VENTA_ML;

        /// <summary>
        /// A non-key nullable decimal with the standard setter.
        /// </summary>
        [DataMember]
        public Nullable<decimal> COSTO_VENTA_USD
        {
            get { return _cOSTO_VENTA_USD; }
            set
            {
                if (_cOSTO_VENTA_USD != value)
                {
                    ChangeTracker.RecordOriginalValue("COSTO_VENTA_USD", _cOSTO_VENTA_USD);
                    _cOSTO_VENTA_USD = value;
                    OnPropertyChanged("COSTO_VENTA_USD");
                }
            }
        }
        private Nullable<decimal> _cOSTO_VENTA_USD;

        /// <summary>
        /// A non-key nullable decimal with the standard setter.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Descuento_ML
        {
            get { return _descuento_ML; }
            set
            {
                if (_descuento_ML != value)
                {
                    ChangeTracker.RecordOriginalValue("Descuento_ML", _descuento_ML);
                    _descuento_ML = value;
                    OnPropertyChanged("Descuento_ML");
                }
            }
        }
        private Nullable<decimal> _descuento_ML;

        /// <summary>
        /// A non-key nullable decimal with the standard setter.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Descuento_USD
        {
            get { return _descuento_USD; }
            set
            {
                if (_descuento_USD != value)
                {
                    ChangeTracker.RecordOriginalValue("Descuento_USD", _descuento_USD);
                    _descuento_USD = value;
                    OnPropertyChanged("Descuento_USD");
                }
            }
        }
        private Nullable<decimal> _descuento_USD;

        /// <summary>
        /// A non-key nullable decimal with the standard setter.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Vales_Generados_ML
        {
            get { return _vales_Generados_ML; }
            set
            {
                if (_vales_Generados_ML != value)
                {
                    ChangeTracker.RecordOriginalValue("Vales_Generados_ML", _vales_Generados_ML);
                    _vales_Generados_ML = value;
                    OnPropertyChanged("Vales_Generados_ML");
                }
            }
        }
        private Nullable<decimal> _vales_Generados_ML;

        /// <summary>
        /// A non-key nullable decimal with the standard setter.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Vales_Generados_USD
        {
            get { return _vales_Generados_USD; }
            set
            {
                if (_vales_Generados_USD != value)
                {
                    ChangeTracker.RecordOriginalValue("Vales_Generados_USD", _vales_Generados_USD);
                    _vales_Generados_USD = value;
                    OnPropertyChanged("Vales_Generados_USD");
                }
            }
        }
        private Nullable<decimal> _vales_Generados_USD;

        /// <summary>
        /// A non-key nullable decimal with the standard setter.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Senias_Generadas_ML
        {
            get { return _senias_Generadas_ML; }
            set
            {
                if (_senias_Generadas_ML != value)
                {
                    ChangeTracker.RecordOriginalValue("Senias_Generadas_ML", _senias_Generadas_ML);
                    _senias_Generadas_ML = value;
                    OnPropertyChanged("Senias_Generadas_ML");
                }
            }
        }
        private Nullable<decimal> _senias_Generadas_ML;

        /// <summary>
        /// A non-key nullable decimal with the standard setter.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Senias_Generadas_USD
        {
            get { return _senias_Generadas_USD; }
            set
            {
                if (_senias_Generadas_USD != value)
                {
                    ChangeTracker.RecordOriginalValue("Senias_Generadas_USD", _senias_Generadas_USD);
                    _senias_Generadas_USD = value;
                    OnPropertyChanged("Senias_Generadas_USD");
                }
            }
        }
        private Nullable<decimal> _senias_Generadas_USD;

        /// <summary>
        /// A non-key nullable decimal, separate from Vales_Usados_ML and Vales_Usados_USD.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Vales_Usados
        {
            get { return _vales_Usados; }
            set
            {
                if (_vales_Usados != value)
                {
                    ChangeTracker.RecordOriginalValue("Vales_Usados", _vales_Usados);
                    _vales_Usados = value;
                    OnPropertyChanged("Vales_Usados");
                }
            }
        }
        private Nullable<decimal> _vales_Usados;

        /// <summary>
        /// A non-key nullable decimal with the standard setter.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Vales_Usados_USD
        {
            get { return _vales_Usados_USD; }
            set
            {
                if (_vales_Usados_USD != value)
                {
                    ChangeTracker.RecordOriginalValue("Vales_Usados_USD", _vales_Usados_USD);
                    _vales_Usados_USD = value;
                    OnPropertyChanged("Vales_Usados_USD");
                }
            }
        }
        private Nullable<decimal> _vales_Usados_USD;

        /// <summary>
        /// A non-key nullable decimal. Like the rest, it is not derived from the other voucher
        /// amounts in this type.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Resumen_Vales_ML
        {
            get { return _resumen_Vales_ML; }
            set
            {
                if (_resumen_Vales_ML != value)
                {
                    ChangeTracker.RecordOriginalValue("Resumen_Vales_ML", _resumen_Vales_ML);
                    _resumen_Vales_ML = value;
                    OnPropertyChanged("Resumen_Vales_ML");
                }
            }
        }
        private Nullable<decimal> _resumen_Vales_ML;

        /// <summary>
        /// A non-key string with original-value recording. Null is allowed and is distinct from any
        /// text.
        /// </summary>
        [DataMember]
        public string Orden_Web
        {
            get { return _orden_Web; }
            set
            {
                if (_orden_Web != value)
                {
                    ChangeTracker.RecordOriginalValue("Orden_Web", _orden_Web);
                    _orden_Web = value;
                    OnPropertyChanged("Orden_Web");
                }
            }
        }
        private string _orden_Web;

        /// <summary>
        /// Free text with no length limit enforced here. Its edits are tracked like any other
        /// non-key value.
        /// </summary>
        [DataMember]
        public string Observaciones
        {
            get { return _observaciones; }
            set
            {
                if (_observaciones != value)
                {
                    ChangeTracker.RecordOriginalValue("Observaciones", _observaciones);
                    _observaciones = value;
                    OnPropertyChanged("Observaciones");
                }
            }
        }
        private string _observaciones;

        /// <summary>
        /// A non-key nullable decimal with the standard setter.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Total_Dto_Puntos_IVA_INC
        {
            get { return _total_Dto_Puntos_IVA_INC; }
            set
            {
                if (_total_Dto_Puntos_IVA_INC != value)
                {
                    ChangeTracker.RecordOriginalValue("Total_Dto_Puntos_IVA_INC", _total_Dto_Puntos_IVA_INC);
                    _total_Dto_Puntos_IVA_INC = value;
                    OnPropertyChanged("Total_Dto_Puntos_IVA_INC");
                }
            }
        }
        private Nullable<decimal> _total_Dto_Puntos_IVA_INC;

        /// <summary>
        /// The last non-key property. After it, every scalar change has passed through either the
        /// key guard or RecordOriginalValue before OnPropertyChanged.
        /// </summary>
        [DataMember]
        public string Canal_Venta
        {
            get { return _canal_Venta; }
            set
            {
                if (_canal_Venta != value)
                {
                    ChangeTracker.RecordOriginalValue("Canal_Venta", _canal_Venta);
                    _canal_Venta = value;
                    OnPropertyChanged("Canal_Venta");
                }
            }
        }
        private string _canal_Venta;

		#endregion

        #region ChangeTracking

        /// <summary>
        /// Shared by every scalar setter, and runs only after the field has been updated.
        /// Overriding it in a derived type changes both the state update and event raising for
        /// every property.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Added and Deleted are kept as they are, so editing a new or deleted entity does not
            // turn it into an update. For example, Unchanged becomes Modified, and Modified stays
            // Modified. Reading ChangeTracker here may create the tracker.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            // Skips raising when nobody has subscribed through INotifyPropertyChanged.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises PropertyChanged without touching ChangeTracker.State. No member of this type
        /// calls it.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The event is exposed only through INotifyPropertyChanged, so subscribers need an
        /// interface reference. The accessors forward to the private backing event.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        /// <summary>
        /// The backing delegate both notification methods invoke. It carries no [DataMember], so
        /// subscriptions are not serialized.
        /// </summary>
        private event PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Null until ChangeTracker is first read or a tracker is assigned.
        /// </summary>
        private ObjectChangeTracker _changeTracker;

        /// <summary>
        /// Serialized with the entity, so the tracker state and recorded original values travel
        /// with it.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Lazy creation means every property setter and OnPropertyChanged can rely on a
                // non-null tracker, at the cost of creating one on first access.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The old tracker is detached before it is replaced, so its state changes no
                // longer clear this entity's navigation properties.
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                // Assigning null is allowed. The next read of the getter then builds a fresh
                // tracker and subscribes to it.
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }

        /// <summary>
        /// Subscribed to the tracker's ObjectStateChanging event, and acts only when the new state
        /// is Deleted. Any other transition is ignored.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                // Calls the virtual hook, which does nothing in this type, so deletion clears
                // nothing unless a derived type overrides it.
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// Has the same signature as an ObjectStateChanging handler but is not subscribed anywhere
        /// in this type. When attached to another object's tracker, a change of that object to
        /// Deleted calls MarkAsDeleted on this instance.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// True only between the two serialization callbacks below. Derived code can read it to
        /// tell deserialization apart from normal use.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        /// <summary>
        /// Runs before the serializer starts filling members.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        /// <summary>
        /// Runs once all members are read. It turns tracking on, so key setters are guarded from
        /// this point on.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // The getter call here creates a tracker if none was deserialized, so the flag always
            // has a tracker to land on.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// The empty virtual hook that HandleObjectStateChanging calls on deletion.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
        }

        #endregion

        /// <summary>
        /// Defers to the reference-based hash of the base type, so two instances holding the same
        /// composite key values still hash differently.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
