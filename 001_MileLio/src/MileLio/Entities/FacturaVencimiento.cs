/*
 * Represents one instalment of an invoice: its amount, amount paid, due date and settlement date.
 * It derives pending balance, days overdue and days of delay for late charges from those values.
 * It is a self-tracking entity: every scalar setter records the old value in ChangeTracker and
 * calls OnPropertyChanged, which moves an Unchanged entity to Modified. Setting Factura or
 * Sucursal runs a fixup that copies the related key into IDFactura or IDSucursalEmision and keeps
 * Factura.Vencimientos and each PagoEnRecibo item's back-reference in step. While deserializing,
 * IsDeserializing suppresses those fixups, and OnDeserializedMethod turns tracking on afterwards.
 * Validate checks amount and instalment rules, then stamps FechaSaldado when the instalment is
 * fully paid.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections.Specialized;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Utils;
using MileLio.Entities;
namespace MileLio.Entities
{
    /// <summary>
    /// IsReference = true makes DataContractSerializer keep object identity, so the cycle from
    /// Factura through its Vencimientos back to this instance is written once rather than looping;
    /// the KnownType list covers the types reachable through the navigation properties.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Factura))]
    [KnownType(typeof(Sucursal))]
    [KnownType(typeof(ReciboVencimientoPago))]
    public class FacturaVencimiento : ISTEntity, IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity
    {
        /// <summary>
        /// Backing field shared by the read-only ID alias and by the IDFacturaVencimiento key
        /// property.
        /// </summary>
        private long _iDFacturaVencimiento;
        private long _iDFactura;
        private int _cuota;
        private int _totalCuotas;
        private decimal _monto;
        private decimal _montoPago;
        private DateTime _fechaVencimiento;
        private Nullable<DateTime> _fechaGeneracionDeMora;
        private long _iDSucursalEmision;
        private long _usrCreacion;
        private DateTime _fechaCreacion;
        private Nullable<long> _usrModificacion;
        private Nullable<DateTime> _fechaModificacion;
        private byte[] _rowVersion;
        private Nullable<double> _dato1;
        private Nullable<double> _dato2;
        private Nullable<double> _dato3;
        private string _dato4;
        private string _dato5;
        private string _dato6;
        private Nullable<DateTime> _fechaSaldado;
        private Factura _factura;
        private Sucursal _sucursal;
        private TrackableCollection<ReciboVencimientoPago> _pagoEnRecibo;

        #region Validate
		/// <summary>
		/// Checks run in order and the first failure throws, so later rules assume earlier ones
		/// passed; the final step is not a check but a mutation that marks a fully paid instalment
		/// as settled today.
		/// </summary>
		public void Validate()
        {
            // A zero key counts as unset, so the link is accepted either through the foreign key
            // or through a loaded Factura not yet saved.
            if (IDFactura == 0 && Factura == null)
            {
                throw new InvalidPropertyValueException(this, "Factura");
            }

            if (Monto < 0)
            {
                throw new InvalidPropertyValueException(this, "Monto", Monto, ">= 0");
            }

            // Equality passes, so 3/3 is valid and only something like 4/3 is rejected.
            if (Cuota > TotalCuotas)
            {
                throw new InvalidPropertyValueException(this, "Cuota", Cuota, StringUtils.FormatString("< Total Cuotas: {0}", TotalCuotas));
            }

            // Together with the next check this keeps MontoPago within 0..Monto; for example Monto
            // 100 with MontoPago 120 throws here.
            if (MontoPago > Monto)
            {
                throw new InvalidPropertyValueException(this, "MontoPago", MontoPago, StringUtils.FormatString("<= Monto: {0:C2}", Monto));
            }

            if (MontoPago < 0)
            {
                throw new InvalidPropertyValueException(this, "MontoPago", MontoPago, ">= 0");
            }

            if (IDSucursalEmision == 0 && Sucursal == null)
            {
                throw new InvalidPropertyValueException(this, "Sucursal");
            }

            // A settlement date with balance still open is rejected: Monto 100, MontoPago 60 and
            // FechaSaldado set throws here.
            if (FechaSaldado.HasValue && PendientePago)
            {
                throw new InvalidPropertyValueException(this, "FechaSaldado", FechaSaldado, "-- El MontoPago no está actualizado, Vencimiento PENDIENTE --");
            }

            // Runs only after every rule passed; the assignment goes through the FechaSaldado
            // setter, so it is recorded by the change tracker and marks the entity Modified. Monto
            // 0 with MontoPago 0 also counts as fully paid and gets stamped.
            if (MontoPago == Monto && !FechaSaldado.HasValue)
                FechaSaldado = DateTime.Today;
		}

        /// <summary>
        /// An empty list means no unique constraint is declared for this entity apart from its ID.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return new List<UniqueConstraint>();
        }
        #endregion
        
		#region Métodos globales, propiedades y vistas relacionadas
		
		/// <summary>
        /// Indica si el Vencimiento tiene saldo pendiente de pago.
        /// </summary>
        public bool PendientePago
        {
            // An instalment with Monto 0 is never pending, and once MontoPago reaches Monto it
            // stops being pending.
            get { return Monto > MontoPago; }
        }

        /// <summary>
        /// Monto 100 with MontoPago 40 gives 60; the value is not clamped, so it goes negative if
        /// MontoPago exceeds Monto before Validate rejects it.
        /// </summary>
        public decimal ImportePendiente
        {
            get { return Monto - MontoPago; }
        }

        /// <summary>
        /// Cuota 2 of TotalCuotas 5 renders as "2/5".
        /// </summary>
        public string NroCuotaString
        {
            get { return StringUtils.FormatString("{0}/{1}", Cuota, TotalCuotas); }
        }

        /// <summary>
        /// Static so the delay can be computed from raw dates without an entity. A settled
        /// instalment always yields 0; otherwise whole days from the due date to today are
        /// truncated and future due dates clamp to 0. Example: due on the 10th at 12:00, today the
        /// 13th at midnight gives 2.5 days, which truncates to 2.
        /// </summary>
        public static int CalcularDiasAtrasoActual(DateTime? fechaSaldado, DateTime FechaVencimiento)
        {
            if (!fechaSaldado.HasValue)
            {
                var atraso = (DateTime.Today - FechaVencimiento).TotalDays;
                if (atraso < 0)
                    return 0;
                else
                    return ((int)Math.Truncate(atraso));
            }
            else
                return 0;
        }
        
        /// <summary>
        /// Calcula los días de atraso entre FechaVencimiento y Today. Si se saldó el vencimiento el valor es 0.
        /// </summary>
        public int DiasAtrasoActual
        {
            get
            {
                return CalcularDiasAtrasoActual(FechaSaldado, FechaVencimiento);
            }
        }

        /// <summary>
        /// Días entre la fecha de pago de un vencimiento y su fecha de vencimiento.
        /// </summary>
        public int? DiasPagoAtrasado
        {
            get
            {
                // Can be negative when paid early: settled on the 8th for a due date of the 10th
                // gives -2; null while unsettled.
                if (FechaSaldado.HasValue)
                {
                    var atraso = (FechaSaldado.Value - FechaVencimiento).TotalDays;
                    return ((int)Math.Truncate(atraso));
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Días de atraso para generar un carga de mora por atraso en el pago.
        /// Si FechaGeneracionDeMora tiene valor el atraso se calcula con relación a esa fecha.
        /// En caso contrario se usa FechaVencimiento del Vencimiento. 
        /// </summary>
        public int DiasAtrasadoParaGenerarMora
        {
            get
            {
                // The gate on DiasAtrasoActual returns 0 for settled or not yet due instalments.
                // Otherwise the count starts from the last late-charge date when there is one: due
                // on the 1st, charge generated on the 10th, today the 15th gives 5 instead of 14.
                // A late-charge date of today or later gives 0 or less.
                if (DiasAtrasoActual > 0)
                {
                    var fechaBaseCalc = FechaGeneracionDeMora.HasValue ? FechaGeneracionDeMora.Value : FechaVencimiento;
                    var diasAtraso = (DateTime.Today - fechaBaseCalc).TotalDays;
                    return ((int)Math.Truncate(diasAtraso));
                }
                else
                    return 0;
            }
        }

        public override string ToString()
        {
            // Uses the loaded Factura's text when available, otherwise just the raw IDFactura; C2
            // formats Monto as currency in the current culture.
            var resultado = String.Format("{0:C2} Doc: {1}. Cuota {2}", Monto, Factura == null ? IDFactura.ToString() : Factura.ToString(), NroCuotaString);
            return resultado;
        }


        /// <summary>
        /// Devuelve el Monto del Vencimiento con el signo correspondiente, según si la Factura es negativo o no.
        /// </summary>
        public decimal MontoConSigno
        {
            get
            {
                // The sign flips only when Factura is loaded; with Factura null the amount stays
                // positive even for a return document. Monto 50 on a return gives -50.
                return Monto * (Factura != null && Factura.TipoDocumentoEsDevolucion ? -1 : 1);
            }
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// El ID unico y la PK de la tabla
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            // Read-only alias of the key, excluded from serialization because IDFacturaVencimiento
            // already carries it.
            get { return _iDFacturaVencimiento; }
        }

        /// <summary>
        /// En nombre de la propiedad usada por el framework para identificar el atributo único de la entidad.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDFacturaVencimiento"; } }

        /// <summary>
        /// Instance counterpart of StaticIDPropertyName, returning the same name for code that only
        /// holds an instance.
        /// </summary>
        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDFacturaVencimiento"; } }

        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }

        /// <summary>
        /// Indica si la entidad tiene un solo atributo considerado ID único
        /// </summary>
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }

        [DataMember]
        public long IDFacturaVencimiento
        {
            get { return _iDFacturaVencimiento; }
            set
            {
                if (_iDFacturaVencimiento != value)
                {
                    // A key change is only allowed while tracking is off or the entity is still
                    // Added; otherwise a persisted or tracked key would silently change identity.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDFacturaVencimiento' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDFacturaVencimiento = value;
                    OnPropertyChanged("IDFacturaVencimiento");
                }
            }
        }
    
        [DataMember]
        public long IDFactura
        {
            get { return _iDFactura; }
            set
            {
                if (_iDFactura != value)
                {
                    // The old key is recorded before anything else changes. Outside
                    // deserialization, a loaded Factura whose IDDocumento differs is detached
                    // first, and its fixup removes this instance from that Factura's Vencimientos.
                    // During deserialization the check is skipped because Factura may arrive after
                    // or before the key.
                    ChangeTracker.RecordOriginalValue("IDFactura", _iDFactura);
                    if (!IsDeserializing)
                    {
                        if (Factura != null && Factura.IDDocumento != value)
                        {
                            Factura = null;
                        }
                    }
                    _iDFactura = value;
                    OnPropertyChanged("IDFactura");
                }
            }
        }
    
        [DataMember]
        public int Cuota
        {
            get { return _cuota; }
            set
            {
                if (_cuota != value)
                {
                    // Same pattern as every scalar setter below: skip when unchanged, record the
                    // old value, assign, then raise the change so the entity is marked Modified.
                    ChangeTracker.RecordOriginalValue("Cuota", _cuota);
                    _cuota = value;
                    OnPropertyChanged("Cuota");
                }
            }
        }
    
        /// <summary>
        /// Total de cuotas del vencimiento. Incluye la actual 1/1, 1/2, etc
        /// </summary>
        [DataMember]
        public int TotalCuotas
        {
            get { return _totalCuotas; }
            set
            {
                if (_totalCuotas != value)
                {
                    ChangeTracker.RecordOriginalValue("TotalCuotas", _totalCuotas);
                    _totalCuotas = value;
                    OnPropertyChanged("TotalCuotas");
                }
            }
        }
    
        /// <summary>
        /// La suma de todos los montos de las cuotas del vencimiento debe ser igual al total.
        /// La suma de subTotal + Flete en la factura debe ser igual a la suma de todas las cuotas.
        /// El 1er vencimiento va a tener seteado un valor, los demás son 0, siempre salvo en este ultimo escenario.
        /// </summary>
        [DataMember]
        public decimal Monto
        {
            get { return _monto; }
            set
            {
                if (_monto != value)
                {
                    ChangeTracker.RecordOriginalValue("Monto", _monto);
                    _monto = value;
                    OnPropertyChanged("Monto");
                }
            }
        }
    
        /// <summary>
        /// En el primer vencimiento no habrán cobranzas parciales al ser generado. En el resto de los vencimientos este campo se utiliza
        /// en las generaciones de cobranzas.
        /// Debe ser igual a lo recibido.
        /// </summary>
        [DataMember]
        public decimal MontoPago
        {
            get { return _montoPago; }
            set
            {
                if (_montoPago != value)
                {
                    ChangeTracker.RecordOriginalValue("MontoPago", _montoPago);
                    _montoPago = value;
                    OnPropertyChanged("MontoPago");
                }
            }
        }
    
        /// <summary>
        /// Contiene la fecha de vto de la cuota, así como también cuando se imprime la factura.
        /// </summary>
        [DataMember]
        public DateTime FechaVencimiento
        {
            get { return _fechaVencimiento; }
            set
            {
                if (_fechaVencimiento != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaVencimiento", _fechaVencimiento);
                    _fechaVencimiento = value;
                    OnPropertyChanged("FechaVencimiento");
                }
            }
        }
    
        /// <summary>
        /// Se utiliza para calcular si hay vencimientos con mora que cargar cuando se genera los movimientos de caja.
        /// </summary>
        [DataMember]
        public Nullable<DateTime> FechaGeneracionDeMora
        {
            get { return _fechaGeneracionDeMora; }
            set
            {
                if (_fechaGeneracionDeMora != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaGeneracionDeMora", _fechaGeneracionDeMora);
                    _fechaGeneracionDeMora = value;
                    OnPropertyChanged("FechaGeneracionDeMora");
                }
            }
        }
    
        [DataMember]
        public long IDSucursalEmision
        {
            get { return _iDSucursalEmision; }
            set
            {
                if (_iDSucursalEmision != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursalEmision", _iDSucursalEmision);
                    if (!IsDeserializing)
                    {
                        // Mirrors IDFactura: a loaded Sucursal with a different IDSucursal is
                        // dropped so the navigation and key cannot disagree.
                        if (Sucursal != null && Sucursal.IDSucursal != value)
                        {
                            Sucursal = null;
                        }
                    }
                    _iDSucursalEmision = value;
                    OnPropertyChanged("IDSucursalEmision");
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
    
        [DataMember]
        public Nullable<DateTime> FechaModificacion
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
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // Arrays compare by reference here, so assigning a new array with identical bytes
                // still records an original value and marks the entity Modified.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
    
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
        public Nullable<System.DateTime> FechaSaldado
        {
            get { return _fechaSaldado; }
            set
            {
                if (_fechaSaldado != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaSaldado", _fechaSaldado);
                    _fechaSaldado = value;
                    OnPropertyChanged("FechaSaldado");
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
        /// <summary>
        /// DataContractSerializer does not run field initializers, so a deserialized instance gets
        /// this flag only from the payload; the default of true applies to instances built in code.
        /// </summary>
        private bool _activeForReplication = true;

        #endregion

        #region Navigation Properties
    
        [DataMember]
        public Factura Factura
        {
            get { return _factura; }
            set
            {
                // In ManualPropertySet mode only the field is assigned: the previous value is not
                // captured, no fixup runs and no notification is raised. Navigation changes
                // themselves do not mark the entity Modified; that happens through the key copied
                // by the fixup.
                if (!ReferenceEquals(_factura, value))
                {
                    Factura previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _factura;
                    _factura = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupFactura(previousValue);
                        OnNavigationPropertyChanged("Factura");
                    }
                }
            }
        }
        [DataMember]
        public Sucursal Sucursal
        {
            get { return _sucursal; }
            set
            {
                if (!ReferenceEquals(_sucursal, value))
                {
                    Sucursal previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _sucursal;
                    _sucursal = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupSucursal(previousValue);
                        OnNavigationPropertyChanged("Sucursal");
                    }
                }
            }
        }
        [DataMember]
        public TrackableCollection<ReciboVencimientoPago> PagoEnRecibo
        {
    	    get
    	    {
                // Created lazily and hooked to FixupPagoEnRecibo so that every later add or remove
                // keeps back-references and tracking records in step.
                if (_pagoEnRecibo == null)
    		    {
    			    _pagoEnRecibo = new TrackableCollection<ReciboVencimientoPago>();
    			    _pagoEnRecibo.CollectionChanged += FixupPagoEnRecibo;
    		    }
    		    return _pagoEnRecibo;
    	    }
    	    set
    	    {
                if (!ReferenceEquals(_pagoEnRecibo, value))
    		    {
    			    // Replacing the whole collection is refused while tracking is on, unless in
    			    // ManualPropertySet mode. The handler moves from the old collection to the new
    			    // one, but items already in the new collection are not passed through the
    			    // fixup by this assignment.
    			    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
    			    {
    				    throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    			    }
    			    if (_pagoEnRecibo != null)
    			    {
    				    _pagoEnRecibo.CollectionChanged -= FixupPagoEnRecibo;
    			    }
    			    _pagoEnRecibo = value;
    			    if (_pagoEnRecibo != null)
    			    {
    				    _pagoEnRecibo.CollectionChanged += FixupPagoEnRecibo;
    			    }
                    if ( !ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("PagoEnRecibo");
                }
    	    }
        }

        #endregion

        #region ChangeTracking
    
        #region Extension Methods
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted states are kept as they are, so editing a new or deleted entity
            // does not turn it into an update; any other state becomes Modified.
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
        /// Raises the notification only and leaves State untouched, unlike OnPropertyChanged.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Explicit implementation, so subscribers must go through the INotifyPropertyChanged
        /// interface to attach.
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
    
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Created on first access because deserialization may bypass constructors; the
                // state-change handler is hooked at the same time so deletions always clear
                // navigations.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Unhooks the old tracker before taking the new one, so a replaced tracker no
                // longer drives this entity's cleanup.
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
    
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // When the entity is being marked Deleted, its navigations are cleared, which detaches
            // it from its Factura's Vencimientos and empties PagoEnRecibo.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
        /// <summary>
        /// Handler with the ObjectStateChanging signature: when the entity that raised the event
        /// moves to Deleted, this instance is marked deleted too.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
                this.MarkAsDeleted();
        }
        #endregion

        #region Association Fixup
    
        /// <summary>
        /// Indica si el objeto está en modo de deserialización ó no. Deshabilita la llamada a los métodos de fixup en algunos campos.
        /// Asigna True en OnDeserializingMethod y False en OnDeserializedMethod.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        /// <summary>
        /// OnDeserializing. Marca la entidad como "deserializando" para deshabilitar ciertos métodos (como los de los campos en general). Mejora la performance.
        /// </summary>
        /// <param name="context"></param>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Set first so the setters invoked by the serializer skip navigation clearing and
            // fixups while the graph is only partly built.
            IsDeserializing = true;
        }

        /// <summary>
        /// OnDeserialized. Marca la entidad como "deserializada" para indicar finalización de los procesos de fixup y básicos del Entity Framework.
        /// </summary>
        /// <param name="context"></param>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // Set dependent entity's change tracking enabled
            IsDeserializing = false;
            // Tracking is switched on only once all members are populated, so later edits are
            // recorded against the deserialized state.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // Each assignment goes through its setter, so the usual fixups and tracking records
            // run; PagoEnRecibo is cleared rather than replaced because replacement is refused
            // while tracking is on.
            Factura = null;
            Sucursal = null;
            PagoEnRecibo.Clear();
        }
    
        private void FixupFactura(Factura previousValue)
        {
            // During deserialization both ends are being filled in by the serializer, so adjusting
            // collections here could double-add or reorder them.
            if (IsDeserializing)
            {
                return;
            }
            
    	    // Find the principal and dependent ends
    	    if (previousValue != null && previousValue.Vencimientos.Contains(this))
    	    {
    		    // Detaches from the old invoice first, so moving an instalment between invoices
    		    // leaves it in exactly one Vencimientos collection.
    		    previousValue.Vencimientos.Remove(this);
    	    }
    	    if (Factura != null)
    	    {
                // The Contains guard keeps the collection free of duplicates when the Factura side
                // has already added this instance.
                if (!Factura.Vencimientos.Contains(this))
    		    {
    			    Factura.Vencimientos.Add(this);
    		    }
                // Re-enters the IDFactura setter; because the new key equals Factura.IDDocumento,
                // that setter does not clear Factura again and the recursion stops there.
                IDFactura = Factura.IDDocumento;
    	    }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Setting the navigation back to its recorded original drops the record, so A to B
                // to A leaves the navigation looking unchanged; any other change passes
                // previousValue to RecordOriginalValue.
                if (ChangeTracker.OriginalValues.ContainsKey("Factura") 
                    && (ChangeTracker.OriginalValues["Factura"] == Factura))
                {
                    ChangeTracker.OriginalValues.Remove("Factura");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Factura", previousValue);
                }
                // The newly attached invoice starts tracking as well, so its own changes are
                // captured alongside this entity's.
                if (Factura != null && !Factura.ChangeTracker.ChangeTrackingEnabled)
                {
                    Factura.StartTracking();
                }
            }
        }
        /// <summary>
        /// Unlike Factura, no inverse collection is maintained; only the key is copied. Setting
        /// Sucursal to null leaves IDSucursalEmision at its last value.
        /// </summary>
        private void FixupSucursal(Sucursal previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    	    // Find the principal and dependent ends
    	    if (Sucursal != null)
    	    {
                IDSucursalEmision = Sucursal.IDSucursal;
    	    }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Sucursal") 
                    && (ChangeTracker.OriginalValues["Sucursal"] == Sucursal))
                {
                    ChangeTracker.OriginalValues.Remove("Sucursal");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Sucursal", previousValue);
                }
                // Starts tracking on the newly attached branch so that it is recorded along with
                // this entity.
                if (Sucursal != null && !Sucursal.ChangeTracker.ChangeTrackingEnabled)
                {
                    Sucursal.StartTracking();
                }
            }
        }
        private void FixupPagoEnRecibo(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                // Each added payment gets this instance as its Vencimiento, starts tracking if it
                // was not yet tracked, and is recorded as an addition so the link is persisted.
                foreach (ReciboVencimientoPago item in e.NewItems)
                {
                    item.Vencimiento = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PagoEnRecibo", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (ReciboVencimientoPago item in e.OldItems)
                {
        	        // The back-reference is cleared only if it still points here, so a payment
        	        // already moved to another instalment keeps its new owner.
        	        if (ReferenceEquals(item.Vencimiento, this))
    	    	    {
                    	item.Vencimiento = null;
    	    	    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        // Removals are recorded only while tracking is on, mirroring how additions
                        // are recorded above.
                        ChangeTracker.RecordRemovalFromCollectionProperties("PagoEnRecibo", item);
                    }
                }
            }
        }
        #endregion

        #region Hash Code Override
        public override int GetHashCode()
        {
            // A saved entity hashes by its key, truncated to int, while an unsaved one (ID 0) uses
            // the reference hash; the hash therefore changes when the entity receives its ID.
            if (this.ID > 0)
                return (int)this.ID;
            return base.GetHashCode();
        }
        #endregion

		#endregion

    }
}
