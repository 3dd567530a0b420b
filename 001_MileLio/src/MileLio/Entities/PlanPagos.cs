/*
 * Models a credit-card payment plan: a card, a number of instalments (Cuotas), an interest rate
 * split between bank, company and customer shares, an optional amount range, and links to a
 * company, a tax and several dependent collections. Every scalar setter hands the old value to the
 * ObjectChangeTracker and, through OnPropertyChanged, moves the object to Modified. Every
 * reference or collection change runs a fixup method that updates the other side of the
 * relationship and the tracker. The fixups stand down while IsDeserializing is true, and
 * OnDeserializedMethod switches tracking on once the graph is rebuilt. Validate, CompareTo,
 * ToString and IsEnableForPay hold the rules for checking and choosing plans.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions.Validation;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference = true makes DataContractSerializer write each object once and refer back to it
    /// afterwards. The plan needs this because it points at its card, company and tax and also sits
    /// in their PlanesPagos collections, which forms cycles. The KnownType list names the related
    /// types the serializer may meet in that graph.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Empresa))]
    [KnownType(typeof(Impuesto))]
    [KnownType(typeof(TarjetaCredito))]
    [KnownType(typeof(PromocionFinanciera))]
    [KnownType(typeof(Sucursal))]
    [KnownType(typeof(ArqueoValorCaja))]
    [KnownType(typeof(FacturaMedioPago))]
    [KnownType(typeof(MovimientoCaja))]
    [KnownType(typeof(PromocionEnGrupo))]
    [KnownType(typeof(ReciboMedioPago))]
    
    public class PlanPagos: IObjectWithChangeTracker,INotifyPropertyChanged,MileLio.Commons.Interfaces.ISTAuditableEntity,MileLio.Commons.Interfaces.ISTEntity
    {
        #region Primitive Properties
        /// <summary>
        /// Read-only key exposed through the entity interfaces. It is excluded from serialization
        /// because IDPlanPagos carries the same field.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDPlanPagos; }
        }
    
        /// <summary>
        /// Name of the key property as text, for code that locates the key by name; IDPropertyName
        /// returns the same text from an instance.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDPlanPagos"; } }
    
        [IgnoreDataMember]
        public string IDPropertyName { get { return StaticIDPropertyName; } }
    
        /// <summary>
        /// Reports that the key consists of the single property IDPlanPagos.
        /// </summary>
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return StaticHasOnePropertyID; } }
    
        /// <summary>
        /// Primary key. Unlike the other scalars it records no original value. Once tracking is on,
        /// it may change only while the state is Added; in any other state a different value throws
        /// InvalidOperationException. Assigning the current value never throws, because the
        /// equality check comes first.
        /// </summary>
        [DataMember]
        public long IDPlanPagos
        {
            get { return _iDPlanPagos; }
            set
            {
                if (_iDPlanPagos != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property '" + "IDPlanPagos" + "' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    
                    _iDPlanPagos = value;
                    OnPropertyChanged("IDPlanPagos");
                }
            }
        }
        private long _iDPlanPagos;
    
        /// <summary>
        /// Number of instalments. The constructor sets it to 1, Validate accepts 1 to 100, and
        /// GetUniqueKeyProperties uses it together with card and company. Like every tracked scalar
        /// here, the setter does nothing when the value is unchanged. Otherwise it hands the old
        /// value to RecordOriginalValue, overwrites the field and calls OnPropertyChanged.
        /// </summary>
        [DataMember]
        public int Cuotas
        {
            get { return _cuotas; }
            set
            {
                if (_cuotas != value)
                {
                    // The old value must be handed over before the field is overwritten, otherwise
                    // the tracker would receive the new value as the original.
                    ChangeTracker.RecordOriginalValue("Cuotas", _cuotas);
                    _cuotas = value;
                    OnPropertyChanged("Cuotas");
                }
            }
        }
        private int _cuotas;
    
        /// <summary>
        /// Lower bound of the amount range; null means no lower bound. IsEnableForPay reads null as
        /// 0, and Validate's lifted comparisons against null are false, so a null bound never fails
        /// validation.
        /// </summary>
        [DataMember]
        public Nullable<decimal> ImporteDesde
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
        private Nullable<decimal> _importeDesde;
    
        /// <summary>
        /// Upper bound of the amount range. When both bounds are set, Validate requires Desde &lt;=
        /// Hasta; for example, Desde 500 with Hasta 100 throws for ImporteHasta.
        /// </summary>
        [DataMember]
        public Nullable<decimal> ImporteHasta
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
        private Nullable<decimal> _importeHasta;
    
        /// <summary>
        /// Interest rate, which Validate requires to be 0 or more. InteresPagaCliente keeps only
        /// the customer's share of it.
        /// </summary>
        [DataMember]
        public double Interes
        {
            get { return _interes; }
            set
            {
                if (_interes != value)
                {
                    ChangeTracker.RecordOriginalValue("Interes", _interes);
                    _interes = value;
                    OnPropertyChanged("Interes");
                }
            }
        }
        private double _interes;
    
        /// <summary>
        /// Foreign key to the card. If a different TarjetaCredito object is loaded, the setter
        /// drops that reference so key and object cannot disagree. Setting the reference to null
        /// runs FixupTarjetaCredito, which removes this plan from the old card's PlanesPagos.
        /// </summary>
        [DataMember]
        public long IDTarjetaCredito
        {
            get { return _iDTarjetaCredito; }
            set
            {
                if (_iDTarjetaCredito != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTarjetaCredito", _iDTarjetaCredito);
                    // Skipped while deserializing, so filling in the key never clears a reference
                    // the serializer has already set.
                    if (!IsDeserializing)
                    {
                        // When the loaded card already has this key, the reference is kept. This
                        // happens when FixupTarjetaCredito copies the card's key here, and it
                        // stops the two setters from undoing each other.
                        if (TarjetaCredito != null && TarjetaCredito.IDTarjetaCredito != value)
                        {
                            TarjetaCredito = null;
                        }
                    }
                    _iDTarjetaCredito = value;
                    OnPropertyChanged("IDTarjetaCredito");
                }
            }
        }
        private long _iDTarjetaCredito;
    
        /// <summary>
        /// Foreign key to the company, kept in step with Empresa the same way IDTarjetaCredito is
        /// kept in step with TarjetaCredito.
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
        /// Foreign key to the Impuesto, compared against ImpuestoIvaInteres.IDImpuesto. Validate
        /// accepts either this key being non-zero or the ImpuestoIvaInteres object being set.
        /// </summary>
        [DataMember]
        public long IDImpuestoIvaInteres
        {
            get { return _iDImpuestoIvaInteres; }
            set
            {
                if (_iDImpuestoIvaInteres != value)
                {
                    ChangeTracker.RecordOriginalValue("IDImpuestoIvaInteres", _iDImpuestoIvaInteres);
                    if (!IsDeserializing)
                    {
                        if (ImpuestoIvaInteres != null && ImpuestoIvaInteres.IDImpuesto != value)
                        {
                            ImpuestoIvaInteres = null;
                        }
                    }
                    _iDImpuestoIvaInteres = value;
                    OnPropertyChanged("IDImpuestoIvaInteres");
                }
            }
        }
        private long _iDImpuestoIvaInteres;
    
        /// <summary>
        /// Audit fields go through the same tracking path as the business fields. Changing one of
        /// them therefore also moves an Unchanged or Modified plan to Modified.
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
    
        /// <summary>
        /// Nullable, unlike UsrCreacion, so a plan can exist without any modification user or date.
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
        /// Dato1 to Dato3 are nullable doubles and Dato4 to Dato6 are strings. None of them is read
        /// by this class's logic or checked by Validate.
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
                // String != compares text, so assigning equal text held in a different string
                // instance records nothing and raises no notification.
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
        /// Arrays are compared by reference, not by content. Assigning a new array with the same
        /// bytes therefore still counts as a change and is recorded.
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
        /// Flag that is stored and tracked like the other scalars; nothing in this class reads it.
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
    
        [DataMember]
        public bool MostrarComoPromo
        {
            get { return _mostrarComoPromo; }
            set
            {
                if (_mostrarComoPromo != value)
                {
                    ChangeTracker.RecordOriginalValue("MostrarComoPromo", _mostrarComoPromo);
                    _mostrarComoPromo = value;
                    OnPropertyChanged("MostrarComoPromo");
                }
            }
        }
        private bool _mostrarComoPromo;
    
        /// <summary>
        /// One of two shares of the interest that Validate holds to 0..100 each. Together with
        /// PorcentajeInteresAbsorcionEmpresa it determines PorcentajeInteresAbsorcionCliente, so
        /// their sum must also not exceed 100.
        /// </summary>
        [DataMember]
        public double PorcentajeInteresAbsorcionBanco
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
        private double _porcentajeInteresAbsorcionBanco;
    
        [DataMember]
        public double PorcentajeInteresAbsorcionEmpresa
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
        private double _porcentajeInteresAbsorcionEmpresa;
    
        /// <summary>
        /// Not checked by Validate, so any int value is accepted.
        /// </summary>
        [DataMember]
        public int DiasParaCobro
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
        private int _diasParaCobro;
    
        /// <summary>
        /// Decimal that Validate limits to 0..100.
        /// </summary>
        [DataMember]
        public decimal Arancel
        {
            get { return _arancel; }
            set
            {
                if (_arancel != value)
                {
                    ChangeTracker.RecordOriginalValue("Arancel", _arancel);
                    _arancel = value;
                    OnPropertyChanged("Arancel");
                }
            }
        }
        private decimal _arancel;
    
        /// <summary>
        /// Validate overwrites this from TarjetaCuotas, so a name assigned directly lasts only
        /// until the next validation.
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

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// Reference to the company. A different object, compared by reference and not by key,
        /// triggers FixupEmpresa and a PropertyChanged notification. When ManualPropertySet is on,
        /// only the field changes, with no fixup and no notification. Navigation changes do not
        /// call OnPropertyChanged, so by themselves they do not move the state to Modified.
        /// </summary>
        [DataMember]
        public Empresa Empresa
        {
            get { return _empresa; }
            set
            {
                if (!ReferenceEquals(_empresa, value))
                {
                    // The previous value is kept so the fixup can detach this plan from the old
                    // company's PlanesPagos.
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
        private Empresa _empresa;
    
        /// <summary>
        /// Reference to the tax, handled like Empresa; FixupImpuestoIvaInteres keeps
        /// IDImpuestoIvaInteres in step with it.
        /// </summary>
        [DataMember]
        public Impuesto ImpuestoIvaInteres
        {
            get { return _impuestoIvaInteres; }
            set
            {
                if (!ReferenceEquals(_impuestoIvaInteres, value))
                {
                    var previousValue = _impuestoIvaInteres;
                    _impuestoIvaInteres = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupImpuestoIvaInteres(previousValue);
                        OnNavigationPropertyChanged("ImpuestoIvaInteres");
                    }
                }
            }
        }
        private Impuesto _impuestoIvaInteres;
    
        /// <summary>
        /// Reference to the card, handled like Empresa; FixupTarjetaCredito keeps IDTarjetaCredito
        /// in step with it.
        /// </summary>
        [DataMember]
        public TarjetaCredito TarjetaCredito
        {
            get { return _tarjetaCredito; }
            set
            {
                if (!ReferenceEquals(_tarjetaCredito, value))
                {
                    var previousValue = _tarjetaCredito;
                    _tarjetaCredito = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTarjetaCredito(previousValue);
                        OnNavigationPropertyChanged("TarjetaCredito");
                    }
                }
            }
        }
        private TarjetaCredito _tarjetaCredito;
    
        /// <summary>
        /// Created on first read with the fixup handler attached, so reading it never returns null
        /// and every Add or Remove runs FixupPromocionesFinancieras. Replacing the whole collection
        /// is allowed only while tracking is off or ManualPropertySet is on; otherwise it throws.
        /// </summary>
        [DataMember]
        public TrackableCollection<PromocionFinanciera> PromocionesFinancieras
        {
            get
            {
                if (_promocionesFinancieras == null)
                {
                    _promocionesFinancieras = new TrackableCollection<PromocionFinanciera>();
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
                    // The handler moves from the old collection to the new one, so later edits to
                    // a discarded collection no longer touch this plan.
                    if (_promocionesFinancieras != null)
                    {
                        _promocionesFinancieras.CollectionChanged -= FixupPromocionesFinancieras;
                    }
                    _promocionesFinancieras = value;
                    if (_promocionesFinancieras != null)
                    {
                        _promocionesFinancieras.CollectionChanged += FixupPromocionesFinancieras;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("PromocionesFinancieras");
                }
            }
        }
        private TrackableCollection<PromocionFinanciera> _promocionesFinancieras;
    
        /// <summary>
        /// Same lazy creation and replacement rules as PromocionesFinancieras. Its fixup keeps each
        /// Sucursal's own PlanesPagos list in step instead of setting a single back reference.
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
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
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
        /// Same pattern; items point back to this plan through their PlanPagos property.
        /// </summary>
        [DataMember]
        public TrackableCollection<ArqueoValorCaja> ValoresArqueosCaja
        {
            get
            {
                if (_valoresArqueosCaja == null)
                {
                    _valoresArqueosCaja = new TrackableCollection<ArqueoValorCaja>();
                    _valoresArqueosCaja.CollectionChanged += FixupValoresArqueosCaja;
                }
                return _valoresArqueosCaja;
            }
            set
            {
                if (!ReferenceEquals(_valoresArqueosCaja, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_valoresArqueosCaja != null)
                    {
                        _valoresArqueosCaja.CollectionChanged -= FixupValoresArqueosCaja;
                    }
                    _valoresArqueosCaja = value;
                    if (_valoresArqueosCaja != null)
                    {
                        _valoresArqueosCaja.CollectionChanged += FixupValoresArqueosCaja;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("ValoresArqueosCaja");
                }
            }
        }
        private TrackableCollection<ArqueoValorCaja> _valoresArqueosCaja;
    
        /// <summary>
        /// Same pattern, but FacturaMedioPago items point back through TarjetaCreditoPlanPagos
        /// rather than PlanPagos.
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
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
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
        /// Same pattern; MovimientoCaja items point back through PlanPagos.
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
        /// Same pattern; each PromocionEnGrupo links back by holding this plan in its
        /// PlanesPagosDeshabilita collection.
        /// </summary>
        [DataMember]
        public TrackableCollection<PromocionEnGrupo> PromocionesDeshabilita
        {
            get
            {
                if (_promocionesDeshabilita == null)
                {
                    _promocionesDeshabilita = new TrackableCollection<PromocionEnGrupo>();
                    _promocionesDeshabilita.CollectionChanged += FixupPromocionesDeshabilita;
                }
                return _promocionesDeshabilita;
            }
            set
            {
                if (!ReferenceEquals(_promocionesDeshabilita, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_promocionesDeshabilita != null)
                    {
                        _promocionesDeshabilita.CollectionChanged -= FixupPromocionesDeshabilita;
                    }
                    _promocionesDeshabilita = value;
                    if (_promocionesDeshabilita != null)
                    {
                        _promocionesDeshabilita.CollectionChanged += FixupPromocionesDeshabilita;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("PromocionesDeshabilita");
                }
            }
        }
        private TrackableCollection<PromocionEnGrupo> _promocionesDeshabilita;
    
        /// <summary>
        /// Same pattern; ReciboMedioPago items point back through TarjetaCreditoPlanPagos.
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
        #region State and PropertyChanged
    
        /// <summary>
        /// Called by every scalar setter. An Added plan stays Added and a Deleted plan stays
        /// Deleted; only the other states become Modified. Listeners then receive the property
        /// name.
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
        /// Used for references and collections. It raises PropertyChanged without touching the
        /// object state.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Implemented explicitly, so subscribers must go through the INotifyPropertyChanged
        /// interface; the handlers are stored in the private _propertyChanged event.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
    
        private event PropertyChangedEventHandler _propertyChanged;
    
        #endregion
    
        /// <summary>
        /// Created lazily on first access, so any setter, including those called by the
        /// constructor, brings a tracker into existence. Both the lazy path and the setter
        /// subscribe HandleObjectStateChanging. The setter first unsubscribes from the tracker it
        /// replaces, so an old tracker can no longer clear this plan's links. As a DataMember, the
        /// tracker travels with the plan when it is serialized.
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
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// When the plan is about to become Deleted, its links are cleared first. Nulling each
        /// reference runs its fixup, which removes the plan from the related object's PlanesPagos.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        /// <summary>
        /// Matches the ObjectStateChanging handler signature, so it can be subscribed to another
        /// entity's tracker; when that entity turns Deleted, this plan is marked deleted as well.
        /// Nothing in this class subscribes it.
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
        /// Keeps both sides of the company link and the tracker consistent after Empresa changes.
        /// It drops this plan from the old company's PlanesPagos, adds it to the new company's
        /// list, copies the company's key into IDEmpresa and then updates the tracker. Setting
        /// Empresa to null only detaches from the old company; IDEmpresa keeps its last value.
        /// </summary>
        private void FixupEmpresa(Empresa previousValue)
        {
            // No fixup runs while deserializing; IsDeserializing is cleared only in
            // OnDeserializedMethod.
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.PlanesPagos.Contains(this))
            {
                previousValue.PlanesPagos.Remove(this);
            }
    
            if (Empresa != null)
            {
                if (!Empresa.PlanesPagos.Contains(this))
                {
                    Empresa.PlanesPagos.Add(this);
                }
                // The keys are compared first, so IDEmpresa's setter, which records an original
                // value and marks the plan Modified, runs only on a real key change.
                if (IDEmpresa != Empresa.IDEmpresa)
                {
                    IDEmpresa = Empresa.IDEmpresa;
                }
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // The original entry is compared by reference with the current company. If they
                // match, as when A is changed to B and back to A, the entry is removed and the
                // reference no longer counts as changed. Otherwise the previous company is passed
                // to RecordOriginalValue. Tracking is then started on the new company so its own
                // changes are recorded too.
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
        /// Same steps as FixupEmpresa for the tax reference. It syncs IDImpuestoIvaInteres from
        /// IDImpuesto and keeps the tax's PlanesPagos list in step.
        /// </summary>
        private void FixupImpuestoIvaInteres(Impuesto previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.PlanesPagos.Contains(this))
            {
                previousValue.PlanesPagos.Remove(this);
            }
    
            if (ImpuestoIvaInteres != null)
            {
                if (!ImpuestoIvaInteres.PlanesPagos.Contains(this))
                {
                    ImpuestoIvaInteres.PlanesPagos.Add(this);
                }
                if (IDImpuestoIvaInteres != ImpuestoIvaInteres.IDImpuesto)
                {
                    IDImpuestoIvaInteres = ImpuestoIvaInteres.IDImpuesto;
                }
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("ImpuestoIvaInteres")
                    && ChangeTracker.OriginalValues["ImpuestoIvaInteres"] == ImpuestoIvaInteres)
                {
                    ChangeTracker.OriginalValues.Remove("ImpuestoIvaInteres");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ImpuestoIvaInteres", previousValue);
                }
                if (ImpuestoIvaInteres != null && !ImpuestoIvaInteres.ChangeTracker.ChangeTrackingEnabled)
                {
                    ImpuestoIvaInteres.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupEmpresa for the card. Moving a plan from card A to card B removes it
        /// from A.PlanesPagos, adds it to B.PlanesPagos and sets IDTarjetaCredito to B's key. The
        /// IDTarjetaCredito setter then sees that B already has that key and keeps the reference.
        /// </summary>
        private void FixupTarjetaCredito(TarjetaCredito previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.PlanesPagos.Contains(this))
            {
                previousValue.PlanesPagos.Remove(this);
            }
    
            if (TarjetaCredito != null)
            {
                if (!TarjetaCredito.PlanesPagos.Contains(this))
                {
                    TarjetaCredito.PlanesPagos.Add(this);
                }
                if (IDTarjetaCredito != TarjetaCredito.IDTarjetaCredito)
                {
                    IDTarjetaCredito = TarjetaCredito.IDTarjetaCredito;
                }
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TarjetaCredito")
                    && ChangeTracker.OriginalValues["TarjetaCredito"] == TarjetaCredito)
                {
                    ChangeTracker.OriginalValues.Remove("TarjetaCredito");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCredito", previousValue);
                }
                if (TarjetaCredito != null && !TarjetaCredito.ChangeTracker.ChangeTrackingEnabled)
                {
                    TarjetaCredito.StartTracking();
                }
            }
        }

        /// <summary>
        /// Handler for edits to PromocionesFinancieras. Added items get this plan as their
        /// PlanPagos; with tracking on, untracked items start tracking and the addition is
        /// recorded. A removed item loses its PlanPagos only if it still points here, so an item
        /// already moved to another plan keeps its new owner. The removal is recorded when tracking
        /// is on.
        /// </summary>
        private void FixupPromocionesFinancieras(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (PromocionFinanciera item in e.NewItems)
                {
                    // Setting the back reference here means callers only need to add the item to
                    // the collection.
                    item.PlanPagos = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PromocionesFinancieras", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (PromocionFinanciera item in e.OldItems)
                {
                    if (ReferenceEquals(item.PlanPagos, this))
                    {
                        item.PlanPagos = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PromocionesFinancieras", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Sucursal keeps its own PlanesPagos list, so instead of setting a single back reference,
        /// this plan is added to or removed from that list. The Contains checks prevent a duplicate
        /// entry when the two are already linked from the other side.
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
                    if (!item.PlanesPagos.Contains(this))
                    {
                        item.PlanesPagos.Add(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Sucursales", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Sucursal item in e.OldItems)
                {
                    if (item.PlanesPagos.Contains(this))
                    {
                        item.PlanesPagos.Remove(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Sucursales", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same handling as FixupPromocionesFinancieras for ArqueoValorCaja items, which point back
        /// through PlanPagos.
        /// </summary>
        private void FixupValoresArqueosCaja(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (ArqueoValorCaja item in e.NewItems)
                {
                    item.PlanPagos = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ValoresArqueosCaja", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (ArqueoValorCaja item in e.OldItems)
                {
                    if (ReferenceEquals(item.PlanPagos, this))
                    {
                        item.PlanPagos = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ValoresArqueosCaja", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Like FixupPromocionesFinancieras, but the back reference on FacturaMedioPago is
        /// TarjetaCreditoPlanPagos, and it is nulled on removal only if it still points at this
        /// plan.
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
                    item.TarjetaCreditoPlanPagos = this;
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
                    if (ReferenceEquals(item.TarjetaCreditoPlanPagos, this))
                    {
                        item.TarjetaCreditoPlanPagos = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("FacturasMediosPago", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same handling as FixupPromocionesFinancieras for MovimientoCaja items.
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
                    item.PlanPagos = this;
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
                    if (ReferenceEquals(item.PlanPagos, this))
                    {
                        item.PlanPagos = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("MovimientosCaja", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Like FixupSucursales: this plan is added to or removed from each item's
        /// PlanesPagosDeshabilita list, with Contains checks that prevent duplicates.
        /// </summary>
        private void FixupPromocionesDeshabilita(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (PromocionEnGrupo item in e.NewItems)
                {
                    if (!item.PlanesPagosDeshabilita.Contains(this))
                    {
                        item.PlanesPagosDeshabilita.Add(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PromocionesDeshabilita", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (PromocionEnGrupo item in e.OldItems)
                {
                    if (item.PlanesPagosDeshabilita.Contains(this))
                    {
                        item.PlanesPagosDeshabilita.Remove(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PromocionesDeshabilita", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Like FixupFacturasMediosPago, using TarjetaCreditoPlanPagos as the back reference on
        /// ReciboMedioPago.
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
                    item.TarjetaCreditoPlanPagos = this;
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
                    if (ReferenceEquals(item.TarjetaCreditoPlanPagos, this))
                    {
                        item.TarjetaCreditoPlanPagos = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Recibo_Medio_Pago", item);
                    }
                }
            }
        }
    
        #endregion
        #region Serialization & Deserialization
        // Note: Serialization and deserialization callbacks are necessary only if
        // the object graph contains reference cycles (for example: Customer has a collection 
        // of Orders, and each Order has a reference back to its parent Customer) 
        // and one of the following conditions is also true: 
        //
        // 1. DataContract classes used for serialization/deserialization are not 
        // autogenerated by WCF data services tools (the proxy generation utilities such 
        // as DataSvcUtil.exe or "Add Service Reference" feature in Visual Studio).
        //
        // 2. One-way serialization is performed in which case proxy classes will 
        // not have ChangeTracker attribute defined.
        //
        // Also, note that deserialization callback does not need to be defined on the child object. Implementing the method on the parent object is sufficient: 
        // when an object graph is deserialized the fixup methods will be called starting with the leaf object. 
    
        protected bool IsDeserializing { get; private set; }
    
        /// <summary>
        /// Called by the serializer before members are read. Raising IsDeserializing turns off the
        /// relationship logic in the key setters and fixups until the object is complete; scalar
        /// setters still run their tracking calls.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        /// <summary>
        /// Runs after this object's members are filled in. It re-enables the fixups and switches
        /// change tracking on, so every deserialized plan records the edits made to it afterwards.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        #endregion
        /// <summary>
        /// Called from HandleObjectStateChanging before deletion. Each reference set to null runs
        /// its fixup, which records the old value and removes the plan from that object's
        /// PlanesPagos. Reading each collection creates it if missing before Clear runs.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Empresa = null;
            ImpuestoIvaInteres = null;
            TarjetaCredito = null;
            PromocionesFinancieras.Clear();
            Sucursales.Clear();
            ValoresArqueosCaja.Clear();
            FacturasMediosPago.Clear();
            MovimientosCaja.Clear();
            PromocionesDeshabilita.Clear();
            Recibo_Medio_Pago.Clear();
        }

        /// <summary>
        /// A saved plan hashes by its key cast to int, so ID 42 gives 42. A plan whose ID is 0 uses
        /// object's default reference-based hash.
        /// </summary>
        public override int GetHashCode()
        {
            return     ID > 0 ? (int)ID : base.GetHashCode();
        }

        /// <summary>
        /// Starts every plan with one instalment. Because Cuotas goes through its setter, the
        /// constructor already creates the ChangeTracker and passes through OnPropertyChanged.
        /// Interes = 0 matches the field's default, so that setter does nothing.
        /// </summary>
        public PlanPagos()
        {
            Cuotas = 1;
            Interes = 0;
        }

        /// <summary>
        /// Checks the plan and throws InvalidPropertyValueException for the first rule that fails;
        /// it returns normally on success. It also writes Nombre, so calling it can change the
        /// object and, outside the Added and Deleted states, mark it Modified when the name
        /// differs.
        /// </summary>
        public void Validate()
        {
            // Nombre is rebuilt from the card name and the instalment count on every call,
            // replacing any earlier value before it is trimmed and checked.
            Nombre = this.TarjetaCuotas;
            Nombre = MileLio.Commons.Utils.StringUtils.TrimOrEmpty(Nombre);
            if (String.IsNullOrEmpty(Nombre))
                throw new InvalidPropertyValueException(this, "Nombre");

            // Either a non-zero key or a loaded Impuesto object satisfies this rule; only when
            // both are missing does it throw.
            if (IDImpuestoIvaInteres == 0 && ImpuestoIvaInteres == null)
                throw new InvalidPropertyValueException(this, "ImpuestoIvaInteres");

            // Both ends are inclusive: 1 and 100 pass, while 0 or 101 throws with the range text
            // [1..100].
            if (Cuotas <= 0 || Cuotas > 100)
                throw new InvalidPropertyValueException(this, "Cuotas", Cuotas, "[1..100]");

            // This is a lifted comparison on nullable decimals. If either bound is null the test
            // is false and nothing is thrown.
            if (ImporteDesde > ImporteHasta)
                throw new InvalidPropertyValueException(this, "ImporteHasta", ImporteHasta, ">" + ImporteDesde.ToString());

            if (ImporteDesde < 0)
                throw new InvalidPropertyValueException(this, "ImporteDesde", ImporteDesde, ">= 0");

            // A null ImporteHasta also passes here, and IsEnableForPay then treats the upper bound
            // as open.
            if (ImporteHasta <= 0)
                throw new InvalidPropertyValueException(this, "ImporteHasta", ImporteHasta, "> 0");

            // Each share is checked on its own here; their combined limit is enforced by the
            // customer-share rule at the end.
            if (PorcentajeInteresAbsorcionBanco < 0 || PorcentajeInteresAbsorcionBanco > 100)
                throw new InvalidPropertyValueException(this, "PorcentajeInteresAbsorcionBanco", PorcentajeInteresAbsorcionBanco, "[0..100]");

            if (PorcentajeInteresAbsorcionEmpresa < 0 || PorcentajeInteresAbsorcionEmpresa > 100)
                throw new InvalidPropertyValueException(this, "PorcentajeInteresAbsorcionEmpresa", PorcentajeInteresAbsorcionEmpresa, "[0..100]");

            if (Interes < 0)
                throw new InvalidPropertyValueException(this, "Interes", Interes, ">=0");

            // For example, 2.5 passes and 120 throws.
            if (Arancel < 0 || Arancel > 100)
                throw new InvalidPropertyValueException(this, "Arancel", Arancel, "[0..100]");

            // The customer share is negative exactly when the other two shares add up to more than
            // 100. Shares of 60 and 50 give -10, and the message shows the sum 110.
            if (PorcentajeInteresAbsorcionCliente < 0)
                throw new InvalidPropertyValueException(this, "PorcentajeInteresAbsorcionCliente", PorcentajeInteresAbsorcionCliente, "Suma Absorción Intereses (" + (PorcentajeInteresAbsorcionBanco + PorcentajeInteresAbsorcionEmpresa) + ") <= 100%");

        }


        /// <summary>
        /// Returns a single UniqueConstraint over Cuotas, TarjetaCredito and Empresa, expressed
        /// through the navigation objects rather than their keys.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            List<UniqueConstraint> uniques = new List<UniqueConstraint>();
            uniques.Add(new UniqueConstraint<PlanPagos>(null, x => x.Cuotas, x => x.TarjetaCredito, x => x.Empresa));
            return uniques;
        }

        #region IComparable Members

        /// <summary>
        /// What remains of 100 after the bank and company shares; 30 and 20 leave 50. It goes
        /// negative when the other two exceed 100, which Validate rejects.
        /// </summary>
        public double PorcentajeInteresAbsorcionCliente
        {
            get { return 100 - PorcentajeInteresAbsorcionBanco - PorcentajeInteresAbsorcionEmpresa; }
        }

        /// <summary>
        /// The part of Interes borne by the customer. Interes 12 with a customer share of 50 gives
        /// 6; with both other shares at 0, the customer bears all 12.
        /// </summary>
        public double InteresPagaCliente
        {
            get { return Interes * PorcentajeInteresAbsorcionCliente / 100; }
        }

        /// <summary>
        /// Orders plans by card, then by Cuotas. Anything that is not a PlanPagos, including null,
        /// makes this plan sort first with -1. If this plan has no card object loaded, only the
        /// card keys are compared and Cuotas is ignored, so two such plans with the same card key
        /// compare equal whatever their instalments.
        /// </summary>
        public int CompareTo(object obj)
        {
            PlanPagos otro = obj as PlanPagos;
            if (otro == null)
                return -1;

            if (TarjetaCredito == null)
                return IDTarjetaCredito.CompareTo(otro.IDTarjetaCredito);

            // Card order comes from TarjetaCredito.CompareTo. Instalments decide only when that
            // returns 0, so for the same card 3 sorts before 6.
            int ret = TarjetaCredito.CompareTo(otro.TarjetaCredito);
            if (ret != 0)
                return ret;

            return Cuotas.CompareTo(otro.Cuotas);
        }

        #endregion

        /// <summary>
        /// Equality is delegated to the IsEntityEqual extension, while GetHashCode above is
        /// key-based for saved plans.
        /// </summary>
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }

        /// <summary>
        /// Produces the card code, " - ", the instalment count and a word from EntitiesFields,
        /// singular only when Cuotas is 1; code "AB" with 3 instalments gives "AB - 3 " plus the
        /// plural word. Without a card object it prints "Tarjeta: NULL", the count and always the
        /// plural word.
        /// </summary>
        public override string ToString()
        {
            if (TarjetaCredito == null)
                return "Tarjeta: NULL "+Cuotas.ToString()+" "+MileLio.Commons.Properties.EntitiesFields.Property_Cuotas;

            if(Cuotas==1)
                return TarjetaCredito.Codigo + " - " + Cuotas.ToString() + " " + MileLio.Commons.Properties.EntitiesFields.Property_Cuota;
            else
                return TarjetaCredito.Codigo + " - " + Cuotas.ToString() + " " + MileLio.Commons.Properties.EntitiesFields.Property_Cuotas;
        }

        /// <summary>
        /// Card name, a space and the instalment count; a card named "Oro" with 6 instalments gives
        /// "Oro 6". It is empty when no card object is loaded, even if IDTarjetaCredito is set.
        /// Validate copies this value into Nombre.
        /// </summary>
        public string TarjetaCuotas
        {
            get {
                if (TarjetaCredito != null)
                    return TarjetaCredito.Nombre + " " + Cuotas.ToString();
                else
                    return "";
            }
        }


        /// <summary>
        /// Plain auto-property without a DataMember attribute, so DataContractSerializer does not
        /// carry it. Its changes are neither tracked nor notified.
        /// </summary>
        public bool IsUsed { get; set; }

        public bool IsEnableForPay(decimal importePago)
        {
            // A null ImporteHasta leaves the upper bound open, so a plan with no upper limit
            // accepts any amount above the lower bound. A null ImporteDesde counts as 0, so the lower bound is
            // open down to zero. Example: Desde 100, Hasta 500 accepts 100 and 500 and rejects
            // 99.99 and 500.01.
            return (importePago >= ImporteDesde.GetValueOrDefault()
                    && importePago <= (ImporteHasta ?? decimal.MaxValue));
        }
    }
}
