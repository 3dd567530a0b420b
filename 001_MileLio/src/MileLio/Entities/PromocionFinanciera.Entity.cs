/*
 * Keeps the stored fields of a financial promotion as a self-tracking entity that is sent with
 * DataContract serialization. Each scalar setter records the old value with ChangeTracker and
 * calls OnPropertyChanged, which marks the object Modified unless it is Added or Deleted. The
 * Banco and PlanPagos references and the four collections are kept in step on both sides by the
 * Fixup methods, which also copy foreign keys, record original values or collection additions and
 * removals, and start tracking on related objects. While deserializing, IsDeserializing turns off
 * these fixups and the clearing of a reference by a key change; afterwards tracking is switched
 * on. A change to the Deleted state empties all navigation properties.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;
using MileLio.Commons.Interfaces;

namespace MileLio.Entities
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(Banco))]
    [KnownType(typeof(PlanPagos))]
    [KnownType(typeof(Sucursal))]
    [KnownType(typeof(FacturaMedioPago))]
    [KnownType(typeof(PromocionEnGrupo))]
    [KnownType(typeof(ReciboMedioPago))]
    public partial class PromocionFinanciera : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties

        /// <summary>
        /// Read-only alias of the key field, left out of serialization; GetHashCode uses it.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDPromocionFinanciera; }
        }

        /// <summary>
        /// Key property name as a string, available without an instance; it returns the same text
        /// as the instance IDPropertyName below.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDPromocionFinanciera"; }
        }

        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDPromocionFinanciera"; }
        }

        /// <summary>
        /// Reports a single-column key; the static and instance versions return the same constant.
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
        /// Primary key. Unlike the other setters it records no original value, because the key may
        /// only change while the entity is untracked or Added.
        /// </summary>
        [DataMember]
        public long IDPromocionFinanciera
        {
            get { return _iDPromocionFinanciera; }
            set
            {
                if (_iDPromocionFinanciera != value)
                {
                    // Example: a tracked entity loaded as Unchanged with key 5 throws if set to 6,
                    // while a new entity in the Added state or one with tracking off can be
                    // renumbered freely.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDPromocionFinanciera' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDPromocionFinanciera = value;
                    OnPropertyChanged("IDPromocionFinanciera");
                }
            }
        }
        private long _iDPromocionFinanciera;

        /// <summary>
        /// Foreign key to PlanPagos. The original value is recorded before anything else so the
        /// tracker keeps the pre-change key.
        /// </summary>
        [DataMember]
        public long IDPlanPagos
        {
            get { return _iDPlanPagos; }
            set
            {
                if (_iDPlanPagos != value)
                {
                    ChangeTracker.RecordOriginalValue("IDPlanPagos", _iDPlanPagos);
                    // During deserialization the key and the reference arrive separately, so a
                    // PlanPagos that was read first must not be dropped here.
                    if (!IsDeserializing)
                    {
                        // A reference that points to a different key is dropped. Example:
                        // PlanPagos with IDPlanPagos 3 is attached and IDPlanPagos is set to 4;
                        // PlanPagos becomes null, and FixupPlanPagos removes this promotion from
                        // the old plan's collection.
                        if (PlanPagos != null && PlanPagos.IDPlanPagos != value)
                        {
                            PlanPagos = null;
                        }
                    }
                    _iDPlanPagos = value;
                    OnPropertyChanged("IDPlanPagos");
                }
            }
        }
        private long _iDPlanPagos;

        /// <summary>
        /// Nullable foreign key; null means no bank is linked.
        /// </summary>
        [DataMember]
        public long? IDBanco
        {
            get { return _iDBanco; }
            set
            {
                if (_iDBanco != value)
                {
                    ChangeTracker.RecordOriginalValue("IDBanco", _iDBanco);
                    if (!IsDeserializing)
                    {
                        // Clearing Banco runs FixupBanco, which sets IDBanco to null through this
                        // same setter. The assignment below then runs after that nested call and
                        // stores the requested value. Example: Banco with IDBanco 3, set IDBanco
                        // to 4; the nested call stores null, then 4 is stored, and Banco stays
                        // null.
                        if (Banco != null && Banco.IDBanco != value)
                        {
                            Banco = null;
                        }
                    }
                    _iDBanco = value;
                    OnPropertyChanged("IDBanco");
                }
            }
        }
        private long? _iDBanco;

        /// <summary>
        /// Same pattern as the other scalar setters. The inequality check means assigning the
        /// current value records nothing and does not mark the entity Modified.
        /// </summary>
        [DataMember]
        public int? DiasParaCobro
        {
            get { return _diasParaCobro; }
            set
            {
                if (_diasParaCobro != value)
                {
                    ChangeTracker.RecordOriginalValue("DiasParaCobro", _diasParaCobro);
                    _diasParaCobro = value;
                    OnPropertyChanged("DiasParaCobro");
                }
            }
        }
        private int? _diasParaCobro;

        /// <summary>
        /// Share of the plan's interest taken by the bank, in percent. Validate requires it and
        /// PorcentajeInteresAbsorcionEmpresa to be both set or both null, each within 0..100.
        /// </summary>
        [DataMember]
        public double? PorcentajeInteresAbsorcionBanco
        {
            get { return _porcentajeInteresAbsorcionBanco; }
            set
            {
                if (_porcentajeInteresAbsorcionBanco != value)
                {
                    ChangeTracker.RecordOriginalValue("PorcentajeInteresAbsorcionBanco", _porcentajeInteresAbsorcionBanco);
                    _porcentajeInteresAbsorcionBanco = value;
                    OnPropertyChanged("PorcentajeInteresAbsorcionBanco");
                }
            }
        }
        private double? _porcentajeInteresAbsorcionBanco;

        /// <summary>
        /// Share of the plan's interest taken by the company. InteresAbsEmpresa converts between
        /// this percentage and an amount.
        /// </summary>
        [DataMember]
        public double? PorcentajeInteresAbsorcionEmpresa
        {
            get { return _porcentajeInteresAbsorcionEmpresa; }
            set
            {
                if (_porcentajeInteresAbsorcionEmpresa != value)
                {
                    ChangeTracker.RecordOriginalValue("PorcentajeInteresAbsorcionEmpresa", _porcentajeInteresAbsorcionEmpresa);
                    _porcentajeInteresAbsorcionEmpresa = value;
                    OnPropertyChanged("PorcentajeInteresAbsorcionEmpresa");
                }
            }
        }
        private double? _porcentajeInteresAbsorcionEmpresa;

        /// <summary>
        /// Start of the validity window. IsVigente compares it with the local current time, and it
        /// is part of the unique constraint.
        /// </summary>
        [DataMember]
        public DateTime VigenciaDesde
        {
            get { return _vigenciaDesde; }
            set
            {
                if (_vigenciaDesde != value)
                {
                    ChangeTracker.RecordOriginalValue("VigenciaDesde", _vigenciaDesde);
                    _vigenciaDesde = value;
                    OnPropertyChanged("VigenciaDesde");
                }
            }
        }
        private DateTime _vigenciaDesde;

        /// <summary>
        /// End of the validity window; null means no end date, and both IsVigente and
        /// IsVigenteAFuturo treat null as still valid.
        /// </summary>
        [DataMember]
        public DateTime? VigenciaHasta
        {
            get { return _vigenciaHasta; }
            set
            {
                if (_vigenciaHasta != value)
                {
                    ChangeTracker.RecordOriginalValue("VigenciaHasta", _vigenciaHasta);
                    _vigenciaHasta = value;
                    OnPropertyChanged("VigenciaHasta");
                }
            }
        }
        private DateTime? _vigenciaHasta;

        /// <summary>
        /// Discount in percent applied on the invoice. Validate turns 0 into null and rejects
        /// having it together with DescuentoEstadoCuenta.
        /// </summary>
        [DataMember]
        public double? DescuentoEnFactura
        {
            get { return _descuentoEnFactura; }
            set
            {
                if (_descuentoEnFactura != value)
                {
                    ChangeTracker.RecordOriginalValue("DescuentoEnFactura", _descuentoEnFactura);
                    _descuentoEnFactura = value;
                    OnPropertyChanged("DescuentoEnFactura");
                }
            }
        }
        private double? _descuentoEnFactura;

        /// <summary>
        /// Percentage of the discount taken by the promotion. Validate clears it when neither
        /// discount is set, and PorcentajeAbosrcionPromoBanco returns 100 minus it.
        /// </summary>
        [DataMember]
        public double? PorcentajeAbosrcionPromo
        {
            get { return _porcentajeAbosrcionPromo; }
            set
            {
                if (_porcentajeAbosrcionPromo != value)
                {
                    ChangeTracker.RecordOriginalValue("PorcentajeAbosrcionPromo", _porcentajeAbosrcionPromo);
                    _porcentajeAbosrcionPromo = value;
                    OnPropertyChanged("PorcentajeAbosrcionPromo");
                }
            }
        }
        private double? _porcentajeAbosrcionPromo;

        /// <summary>
        /// Audit fields for creator, creation time, last modifier and modification time; the
        /// modifier and modification time are nullable.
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
        private long? _usrModificacion;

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
        private DateTime? _fechaModificacion;

        /// <summary>
        /// Generic numeric and text fields (Dato1 to Dato6). For the string ones, != compares
        /// string contents, so assigning equal text is not a change.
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
        private double? _dato1;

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
        private double? _dato2;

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
        private double? _dato3;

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
        /// Concurrency token stored as a byte array. The != test here compares references, so
        /// assigning a different array with identical bytes still counts as a change and marks the
        /// entity Modified.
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
        /// Flag kept as a normal tracked field; setting it changes state to Modified, not Deleted.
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
        /// Discount in percent on the account statement; only one of this or DescuentoEnFactura may
        /// remain after Validate.
        /// </summary>
        [DataMember]
        public double? DescuentoEstadoCuenta
        {
            get { return _descuentoEstadoCuenta; }
            set
            {
                if (_descuentoEstadoCuenta != value)
                {
                    ChangeTracker.RecordOriginalValue("DescuentoEstadoCuenta", _descuentoEstadoCuenta);
                    _descuentoEstadoCuenta = value;
                    OnPropertyChanged("DescuentoEstadoCuenta");
                }
            }
        }
        private double? _descuentoEstadoCuenta;

        /// <summary>
        /// The seven weekday flags (Domingo to Sabado) feed the Disponible and DisponibleTrue maps,
        /// and Validate requires at least one of them to be true.
        /// </summary>
        [DataMember]
        public bool DisponibleDomingo
        {
            get { return _disponibleDomingo; }
            set
            {
                if (_disponibleDomingo != value)
                {
                    ChangeTracker.RecordOriginalValue("DisponibleDomingo", _disponibleDomingo);
                    _disponibleDomingo = value;
                    OnPropertyChanged("DisponibleDomingo");
                }
            }
        }
        private bool _disponibleDomingo;

        [DataMember]
        public bool DisponibleLunes
        {
            get { return _disponibleLunes; }
            set
            {
                if (_disponibleLunes != value)
                {
                    ChangeTracker.RecordOriginalValue("DisponibleLunes", _disponibleLunes);
                    _disponibleLunes = value;
                    OnPropertyChanged("DisponibleLunes");
                }
            }
        }
        private bool _disponibleLunes;

        [DataMember]
        public bool DisponibleMartes
        {
            get { return _disponibleMartes; }
            set
            {
                if (_disponibleMartes != value)
                {
                    ChangeTracker.RecordOriginalValue("DisponibleMartes", _disponibleMartes);
                    _disponibleMartes = value;
                    OnPropertyChanged("DisponibleMartes");
                }
            }
        }
        private bool _disponibleMartes;

        [DataMember]
        public bool DisponibleMiercoles
        {
            get { return _disponibleMiercoles; }
            set
            {
                if (_disponibleMiercoles != value)
                {
                    ChangeTracker.RecordOriginalValue("DisponibleMiercoles", _disponibleMiercoles);
                    _disponibleMiercoles = value;
                    OnPropertyChanged("DisponibleMiercoles");
                }
            }
        }
        private bool _disponibleMiercoles;

        [DataMember]
        public bool DisponibleJueves
        {
            get { return _disponibleJueves; }
            set
            {
                if (_disponibleJueves != value)
                {
                    ChangeTracker.RecordOriginalValue("DisponibleJueves", _disponibleJueves);
                    _disponibleJueves = value;
                    OnPropertyChanged("DisponibleJueves");
                }
            }
        }
        private bool _disponibleJueves;

        [DataMember]
        public bool DisponibleViernes
        {
            get { return _disponibleViernes; }
            set
            {
                if (_disponibleViernes != value)
                {
                    ChangeTracker.RecordOriginalValue("DisponibleViernes", _disponibleViernes);
                    _disponibleViernes = value;
                    OnPropertyChanged("DisponibleViernes");
                }
            }
        }
        private bool _disponibleViernes;

        [DataMember]
        public bool DisponibleSabado
        {
            get { return _disponibleSabado; }
            set
            {
                if (_disponibleSabado != value)
                {
                    ChangeTracker.RecordOriginalValue("DisponibleSabado", _disponibleSabado);
                    _disponibleSabado = value;
                    OnPropertyChanged("DisponibleSabado");
                }
            }
        }
        private bool _disponibleSabado;

        /// <summary>
        /// Validate trims it and rejects an empty result. Together with PlanPagos and VigenciaDesde
        /// it forms the unique key.
        /// </summary>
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
        private string _nombre;

        /// <summary>
        /// Lower bound of the payment amount. When null, IsEnableForPay uses the plan's
        /// ImporteDesde, then 0.
        /// </summary>
        [DataMember]
        public decimal? ImporteDesde
        {
            get { return _importeDesde; }
            set
            {
                if (_importeDesde != value)
                {
                    ChangeTracker.RecordOriginalValue("ImporteDesde", _importeDesde);
                    _importeDesde = value;
                    OnPropertyChanged("ImporteDesde");
                }
            }
        }
        private decimal? _importeDesde;

        /// <summary>
        /// Upper bound of the payment amount. When null, IsEnableForPay uses the plan's
        /// ImporteHasta, then decimal.MaxValue.
        /// </summary>
        [DataMember]
        public decimal? ImporteHasta
        {
            get { return _importeHasta; }
            set
            {
                if (_importeHasta != value)
                {
                    ChangeTracker.RecordOriginalValue("ImporteHasta", _importeHasta);
                    _importeHasta = value;
                    OnPropertyChanged("ImporteHasta");
                }
            }
        }
        private decimal? _importeHasta;

        /// <summary>
        /// Validate rejects values of zero or below; null is allowed.
        /// </summary>
        [DataMember]
        public decimal? TopeReintegro
        {
            get { return _topeReintegro; }
            set
            {
                if (_topeReintegro != value)
                {
                    ChangeTracker.RecordOriginalValue("TopeReintegro", _topeReintegro);
                    _topeReintegro = value;
                    OnPropertyChanged("TopeReintegro");
                }
            }
        }
        private decimal? _topeReintegro;

        #endregion

        #region Navigation Properties

        /// <summary>
        /// When ManualPropertySet is on, only the field is replaced: no fixup, no original value
        /// and no notification. Otherwise the old reference is captured first so FixupBanco can
        /// remove this promotion from the old bank's collection before adding it to the new one.
        /// </summary>
        [DataMember]
        public Banco Banco
        {
            get { return _banco; }
            set
            {
                // Comparing references means assigning the same object does nothing, even if
                // another instance has equal data.
                if (!ReferenceEquals(_banco, value))
                {
                    Banco previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _banco;
                    _banco = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupBanco(previousValue);
                        OnNavigationPropertyChanged("Banco");
                    }
                }
            }
        }
        private Banco _banco;

        /// <summary>
        /// Same flow as Banco. FixupPlanPagos also copies the plan's key into IDPlanPagos, and a
        /// null plan leaves that key unchanged.
        /// </summary>
        [DataMember]
        public PlanPagos PlanPagos
        {
            get { return _planPagos; }
            set
            {
                if (!ReferenceEquals(_planPagos, value))
                {
                    PlanPagos previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _planPagos;
                    _planPagos = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupPlanPagos(previousValue);
                        OnNavigationPropertyChanged("PlanPagos");
                    }
                }
            }
        }
        private PlanPagos _planPagos;

        /// <summary>
        /// Many-to-many collection. The getter creates it on first access and subscribes
        /// FixupSucursales, so adding or removing a branch updates that branch's
        /// PromocionesFinancieras.
        /// </summary>
        [DataMember]
        public TrackableCollection<Sucursal> Sucursales
        {
            get
            {
                if (_sucursales == null)
                {
                    _sucursales = new TrackableCollection<Sucursal>();
                    _sucursales.CollectionChanged += FixupSucursales;
                }
                return _sucursales;
            }
            set
            {
                if (!ReferenceEquals(_sucursales, value))
                {
                    // While tracking is on, the whole collection may only be replaced under
                    // ManualPropertySet; callers should add and remove items instead.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    // The handler moves from the old collection to the new one, so only the
                    // current collection drives fixup. Items already in either collection are not
                    // fixed up by the swap itself.
                    if (_sucursales != null)
                    {
                        _sucursales.CollectionChanged -= FixupSucursales;
                    }
                    _sucursales = value;
                    if (_sucursales != null)
                    {
                        _sucursales.CollectionChanged += FixupSucursales;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Sucursales");
                }
            }
        }
        private TrackableCollection<Sucursal> _sucursales;

        /// <summary>
        /// One-to-many collection of invoice payment lines. FixupFacturasMedioPago points each
        /// added item's TarjetaCreditoPromocionFinanciera at this promotion.
        /// </summary>
        [DataMember]
        public TrackableCollection<FacturaMedioPago> FacturasMedioPago
        {
            get
            {
                if (_facturasMedioPago == null)
                {
                    _facturasMedioPago = new TrackableCollection<FacturaMedioPago>();
                    _facturasMedioPago.CollectionChanged += FixupFacturasMedioPago;
                }
                return _facturasMedioPago;
            }
            set
            {
                if (!ReferenceEquals(_facturasMedioPago, value))
                {
                    // Same rule as for Sucursales: replacing the collection while tracking throws
                    // unless ManualPropertySet is on.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_facturasMedioPago != null)
                    {
                        _facturasMedioPago.CollectionChanged -= FixupFacturasMedioPago;
                    }
                    _facturasMedioPago = value;
                    if (_facturasMedioPago != null)
                    {
                        _facturasMedioPago.CollectionChanged += FixupFacturasMedioPago;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("FacturasMedioPago");
                }
            }
        }
        private TrackableCollection<FacturaMedioPago> _facturasMedioPago;

        /// <summary>
        /// Many-to-many link to PromocionEnGrupo. Its fixup keeps the item's
        /// PromocionesFinancieraDeshabilita collection in step.
        /// </summary>
        [DataMember]
        public TrackableCollection<PromocionEnGrupo> PromocionesDesahbilita
        {
            get
            {
                if (_promocionesDesahbilita == null)
                {
                    _promocionesDesahbilita = new TrackableCollection<PromocionEnGrupo>();
                    _promocionesDesahbilita.CollectionChanged += FixupPromocionesDesahbilita;
                }
                return _promocionesDesahbilita;
            }
            set
            {
                if (!ReferenceEquals(_promocionesDesahbilita, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_promocionesDesahbilita != null)
                    {
                        _promocionesDesahbilita.CollectionChanged -= FixupPromocionesDesahbilita;
                    }
                    _promocionesDesahbilita = value;
                    if (_promocionesDesahbilita != null)
                    {
                        _promocionesDesahbilita.CollectionChanged += FixupPromocionesDesahbilita;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("PromocionesDesahbilita");
                }
            }
        }
        private TrackableCollection<PromocionEnGrupo> _promocionesDesahbilita;

        /// <summary>
        /// One-to-many collection of receipt payment lines, kept in step through the item's
        /// TarjetaCreditoPromocionFinanciera.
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
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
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

        #endregion

        #region ChangeTracking

        /// <summary>
        /// Used only for scalar changes. An Unchanged entity becomes Modified, while an Added one
        /// stays Added and a Deleted one stays Deleted, so the pending insert or delete is not
        /// turned into an update.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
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
        /// Navigation changes only notify listeners and leave the state as it is; the fixups record
        /// those changes separately as original values or collection entries.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Explicit interface event backed by the private _propertyChanged, so subscribers must go
        /// through the INotifyPropertyChanged interface.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;

        /// <summary>
        /// Created on first access and wired to HandleObjectStateChanging. The setter moves that
        /// subscription to the new tracker, and assigning null makes the next read create a fresh
        /// one.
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
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }

        /// <summary>
        /// Moving to Deleted detaches every relation before the state change completes.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        // Elimina en cascada cuando se borra el principal de la relación
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Only the Deleted transition of the principal matters; other state changes leave this
            // entity as it is.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// True between the OnDeserializing and OnDeserialized callbacks. All fixups return early
        /// while it is true, and key setters do not drop references.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        /// <summary>
        /// Called by the DataContract serializer before member values are read in.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        /// <summary>
        /// After all members are read the flag is cleared and tracking is enabled, so a received
        /// entity is tracked from then on.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Runs when the entity moves to Deleted. Setting the references to null goes through their
        /// fixups, which removes this promotion from the bank's and the plan's collections and sets
        /// IDBanco to null; IDPlanPagos keeps its value.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Banco = null;
            PlanPagos = null;
            Sucursales.Clear();
            FacturasMedioPago.Clear();
            PromocionesDesahbilita.Clear();
            Recibo_Medio_Pago.Clear();
        }

        #endregion

        #region Association Fixup

        /// <summary>
        /// With skipKeys true, a null Banco leaves IDBanco unchanged. The Banco setter uses the
        /// default false, so clearing the bank also clears the key.
        /// </summary>
        private void FixupBanco(Banco previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            // The Contains checks make the updates idempotent: repeated fixup from either side
            // neither adds this promotion twice nor removes something that is absent.
            if (previousValue != null && previousValue.PromocionesFinancieras.Contains(this))
            {
                previousValue.PromocionesFinancieras.Remove(this);
            }

            if (Banco != null)
            {
                if (!Banco.PromocionesFinancieras.Contains(this))
                {
                    Banco.PromocionesFinancieras.Add(this);
                }

                // Goes through the IDBanco setter. Because the key now matches Banco.IDBanco, that
                // setter keeps the reference.
                IDBanco = Banco.IDBanco;
            }
            else if (!skipKeys)
            {
                IDBanco = null;
            }

            // If the recorded original is the reference now assigned, the entry is removed, so
            // switching back to the original bank leaves no recorded change for Banco. Otherwise
            // the previous reference is recorded.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Banco")
                    && (ChangeTracker.OriginalValues["Banco"] == Banco))
                {
                    ChangeTracker.OriginalValues.Remove("Banco");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Banco", previousValue);
                }
                // A bank newly attached to a tracked promotion is made tracked too, so the graph
                // is tracked as one unit.
                if (Banco != null && !Banco.ChangeTracker.ChangeTrackingEnabled)
                {
                    Banco.StartTracking();
                }
            }
        }

        /// <summary>
        /// Mirrors FixupBanco, with one difference: IDPlanPagos is a non-nullable long, so when
        /// PlanPagos becomes null the key keeps its last value.
        /// </summary>
        private void FixupPlanPagos(PlanPagos previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.PromocionesFinancieras.Contains(this))
            {
                previousValue.PromocionesFinancieras.Remove(this);
            }

            if (PlanPagos != null)
            {
                if (!PlanPagos.PromocionesFinancieras.Contains(this))
                {
                    PlanPagos.PromocionesFinancieras.Add(this);
                }

                IDPlanPagos = PlanPagos.IDPlanPagos;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("PlanPagos")
                    && (ChangeTracker.OriginalValues["PlanPagos"] == PlanPagos))
                {
                    ChangeTracker.OriginalValues.Remove("PlanPagos");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("PlanPagos", previousValue);
                }
                if (PlanPagos != null && !PlanPagos.ChangeTracker.ChangeTrackingEnabled)
                {
                    PlanPagos.StartTracking();
                }
            }
        }

        /// <summary>
        /// Reacts to CollectionChanged on Sucursales. A replace event carries both NewItems and
        /// OldItems, and both loops run.
        /// </summary>
        private void FixupSucursales(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (Sucursal item in e.NewItems)
                {
                    // The reverse side is updated only when needed. Its own handler may call back,
                    // and the Contains check stops that from looping or adding twice.
                    if (!item.PromocionesFinancieras.Contains(this))
                    {
                        item.PromocionesFinancieras.Add(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        // The addition is recorded under the property name only while tracking is
                        // on; an untracked promotion changes the collections without any record.
                        ChangeTracker.RecordAdditionToCollectionProperties("Sucursales", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (Sucursal item in e.OldItems)
                {
                    if (item.PromocionesFinancieras.Contains(this))
                    {
                        item.PromocionesFinancieras.Remove(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Sucursales", item);
                    }
                }
            }
        }

        /// <summary>
        /// Adding an invoice line sets its TarjetaCreditoPromocionFinanciera to this promotion,
        /// whose setter is expected to keep this collection in step.
        /// </summary>
        private void FixupFacturasMedioPago(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (FacturaMedioPago item in e.NewItems)
                {
                    item.TarjetaCreditoPromocionFinanciera = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("FacturasMedioPago", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (FacturaMedioPago item in e.OldItems)
                {
                    // The link is cleared only if the line still points at this promotion, so a
                    // line already moved to another promotion is not detached from it.
                    if (ReferenceEquals(item.TarjetaCreditoPromocionFinanciera, this))
                    {
                        item.TarjetaCreditoPromocionFinanciera = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("FacturasMedioPago", item);
                    }
                }
            }
        }

        /// <summary>
        /// Many-to-many fixup like FixupSucursales, but it works on the item's
        /// PromocionesFinancieraDeshabilita collection.
        /// </summary>
        private void FixupPromocionesDesahbilita(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (PromocionEnGrupo item in e.NewItems)
                {
                    if (!item.PromocionesFinancieraDeshabilita.Contains(this))
                    {
                        item.PromocionesFinancieraDeshabilita.Add(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PromocionesDesahbilita", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (PromocionEnGrupo item in e.OldItems)
                {
                    if (item.PromocionesFinancieraDeshabilita.Contains(this))
                    {
                        item.PromocionesFinancieraDeshabilita.Remove(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PromocionesDesahbilita", item);
                    }
                }
            }
        }

        /// <summary>
        /// One-to-many fixup like FixupFacturasMedioPago, for receipt payment lines.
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
                    item.TarjetaCreditoPromocionFinanciera = this;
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
                    if (ReferenceEquals(item.TarjetaCreditoPromocionFinanciera, this))
                    {
                        item.TarjetaCreditoPromocionFinanciera = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Recibo_Medio_Pago", item);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// A positive key gives a hash based on the key; an unsaved entity with ID 0 uses the
        /// reference hash. The hash therefore changes once a key is assigned, which matters for
        /// entities held in hashed collections across a save.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0)
                return (int)ID;
            return base.GetHashCode();
        }
    }
}
