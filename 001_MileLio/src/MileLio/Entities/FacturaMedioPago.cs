/*
 * Represents one invoice payment line (cash, cheque, card, loyalty card, voucher or external) as a
 * change-tracked, serializable entity that also acts as an invoice line and a card payment through
 * its interfaces. Scalar setters record the old value and raise PropertyChanged; key setters drop
 * a loaded reference whose key no longer matches, and reference setters call a Fixup method that
 * updates the related entity's inverse collection and this line's key. Collections are created on
 * first read and fix each child's back-reference on add or remove. IsDeserializing suspends all
 * fixup during data contract deserialization.
 */
namespace MileLio.Entities
{
    using System;
    using System.Collections.Specialized;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using MileLio.Commons.Interfaces;
    using MileLio.Commons.Utils;
    
    
    /// <summary>
    /// The KnownType list names each related entity type reachable through the navigation
    /// properties, so the data contract serializer can read and write them inside the same object
    /// graph. IsReference = true keeps shared instances and cycles as single references instead of
    /// copies; an example is a Factura whose MediosPago lists this line while this line's Factura
    /// points back at it.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Factura))]
    [KnownType(typeof(MonedaCotizacion))]
    [KnownType(typeof(Moneda))]
    [KnownType(typeof(Banco))]
    [KnownType(typeof(FidelizacionCliente))]
    [KnownType(typeof(PlanPagos))]
    [KnownType(typeof(PromocionFinanciera))]
    [KnownType(typeof(TipoMedioPago))]
    [KnownType(typeof(Vale))]
    [KnownType(typeof(CuponesConciliacion))]
    [KnownType(typeof(MovimientoCaja))]
    [KnownType(typeof(FacturaCompraMedioPago))]
    [KnownType(typeof(ChequeRecibido))]
    public class FacturaMedioPago : IObjectWithChangeTracker, INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTAuditableEntity, MileLio.Commons.Interfaces.ISTEntity, MileLio.Commons.Interfaces.IFacturaMedioPago, MileLio.Commons.Interfaces.IFacturaLinea, MileLio.Commons.Interfaces.IFacturaMedioPagoTC
    {
        #region Fields
        /// <summary>
        /// The primary key. ID, IDFacturaMediopago and GetHashCode all read this field, and
        /// GetHashCode falls back to the reference-based hash while it is 0 or less.
        /// </summary>
        private long _iDFacturaMediopago;
        private decimal _monto;
        private long _iDFactura;
        private System.Nullable<long> _iDCotizacion;
        private System.Nullable<long> _iDMoneda;
        private long _usrCreacion;
        private System.DateTime _fechaCreacion;
        private System.Nullable<long> _usrModificacion;
        private System.Nullable<System.DateTime> _fechaModificacion;
        /// <summary>
        /// Dato1 to Dato6 are generic slots, three nullable doubles and three strings, with no
        /// logic attached in this class beyond change tracking; Clone copies all six.
        /// </summary>
        private System.Nullable<double> _dato1;
        private System.Nullable<double> _dato2;
        private System.Nullable<double> _dato3;
        private string _dato4;
        private string _dato5;
        private string _dato6;
        /// <summary>
        /// The RowVersion setter compares this array by reference, so assigning a different array
        /// with identical bytes still counts as a change and is recorded as an original value.
        /// </summary>
        private byte[] _rowVersion;
        private decimal _valorCotizacion;
        private System.Nullable<long> _iDTipoMedioPago;
        private string _descripcion;
        private string _chequeNumero;
        private string _chequeSerie;
        private System.Nullable<long> _iDChequeBanco;
        private System.Nullable<System.DateTime> _chequeFecha;
        private string _chequeCodigoAutorizacion;
        private string _efectivoComentarios;
        private string _externoNumero;
        private System.Nullable<System.DateTime> _externoVencimiento;
        private string _externoComentarios;
        private System.Nullable<long> _iDTarjetaCreditoPlanPagos;
        private System.Nullable<long> _iDTarjetaCreditoBanco;
        private System.Nullable<System.DateTime> _tarjetaCreditoFechaCobro;
        private System.Nullable<long> _tarjetaCreditoNumero;
        private System.Nullable<long> _iDTarjetaCreditoPromocion;
        private System.Nullable<decimal> _tarjetaCreditoMontoInteres;
        private System.Nullable<int> _tarjetaCreditoLote;
        private string _tarjetaCreditoTitular;
        private string _tarjetaCreditoDocIdentidad;
        private string _tarjetaCreditoNroTicket;
        private System.Nullable<System.DateTime> _tarjetaCreditoFechaDevuelto;
        /// <summary>
        /// Stores the card type as a nullable int. TarjetaCreditoTipoTarjeta converts it to and
        /// from the TipoTarjeta enum, and a null value reads as the enum's zero value.
        /// </summary>
        private System.Nullable<int> _tTarjetaCreditoTipoTarjeta;
        private System.Nullable<bool> _tarjetaCreditoAutorizacionManual;
        private System.Nullable<bool> _tarjetaCreditoLecturaManual;
        private string _tarjetaCreditoVencimiento;
        private string _tarjetaCreditoIDTerminal;
        private System.Nullable<bool> _tarjetaCreditoEsDevolucion;
        private System.Nullable<long> _tarjetaFidIDFidelizacionCliente;
        private System.Nullable<long> _valeIDDocumento;
        private System.Nullable<bool> _tarjetaCreditoAutorizacionExterna;
        private System.Nullable<decimal> _tarjetaCreditoMontoAbsInteresEmpresa;
        private System.Nullable<decimal> _tarjetaCreditoMontoAbsInteresBanco;
        private string _chequeTitular;
        private string _tarjetaCreditoAutorizacion;
        private string _tarjetaCreditoCodComercio;
        private string _tarjetaCreditoDocTransact;
        private System.Nullable<decimal> _tarjetaCreditoMontoArancel;
        private System.Nullable<decimal> _tarjetaCreditoMontoDtoFactura;
        private string _tarjetaCreditoBIN;
        private System.Nullable<long> _tarjetaCreditoIDDocDevIVAPromo;
        private System.Nullable<decimal> _tarjetaCreditoMontoDtoEstadoCta;
        private System.Nullable<decimal> _tarjetaCreditoMontoReintegroImp;
        private string _tarjetaCreditoTextoReintegroImp;
        private string _tarjetaCreditoDevIVATexto;
        private string _tarjetaCreditoTipoCuenta;
        /// <summary>
        /// Each single-reference field from here on is paired with a key field above, for example
        /// _factura with _iDFactura or _docDevolucionIVAPromo with _tarjetaCreditoIDDocDevIVAPromo;
        /// the key setters and the matching Fixup method keep each pair in step.
        /// </summary>
        private Factura _factura;
        private MonedaCotizacion _cotizacion;
        private Moneda _moneda;
        private Banco _chequeBanco;
        private Banco _tarjetaCreditoBanco;
        private FidelizacionCliente _tarjetaFidFidelizacionCliente;
        private PlanPagos _tarjetaCreditoPlanPagos;
        private PromocionFinanciera _tarjetaCreditoPromocionFinanciera;
        private TipoMedioPago _tipoMedioPago;
        private Vale _vale;
        /// <summary>
        /// The TrackableCollection fields start out null and are created by their property getters,
        /// which also attach the Fixup handler, so code reading these fields directly can see null
        /// where the property never does.
        /// </summary>
        private TrackableCollection<Vale> _valesUso;
        private TrackableCollection<CuponesConciliacion> _cuponesConciliacion;
        private TrackableCollection<MovimientoCaja> _movimientoCaja;
        private Factura _docDevolucionIVAPromo;
        private TrackableCollection<FacturaCompraMedioPago> _chequeEnFacturaCompras;
        private TrackableCollection<ChequeRecibido> _cheque_Recibido;
        /// <summary>
        /// Created on first use by the ChangeTracker getter; since almost every setter reads
        /// ChangeTracker, the first assignment on a new instance is usually what creates it.
        /// </summary>
        private ObjectChangeTracker _changeTracker;
        #endregion
        #region Primitive Properties
        /// <summary>
        /// A read-only alias of the key for the interfaces this class implements; it is excluded
        /// from serialization because IDFacturaMediopago already carries the same value.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDFacturaMediopago; }
        }
        /// <summary>
        /// StaticIDPropertyName and IDPropertyName name the key property by its string, the same
        /// string the key setter passes to OnPropertyChanged.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName
        {
    		get { return "IDFacturaMediopago"; }
        }
        [IgnoreDataMember]
        public string IDPropertyName
        {
    		get { return "IDFacturaMediopago"; }
        }
        /// <summary>
        /// Both HasOnePropertyID members return true: the key is the single value
        /// IDFacturaMediopago, with no second part.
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
        [DataMember]
        public long IDFacturaMediopago
        {
            get { return _iDFacturaMediopago; }
            set
            {
                // The key may change freely while tracking is off or the entity is in the Added
                // state; in any other tracked state a different value throws
                // InvalidOperationException. Assigning the value it already has is a no-op that
                // never reaches the check.
                if (_iDFacturaMediopago != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDFacturaMediopago' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDFacturaMediopago = value;
                    // Unlike the other scalar setters, the key setter records no original value
                    // before the change; OnPropertyChanged still runs and may update the tracked
                    // state.
                    OnPropertyChanged("IDFacturaMediopago");
                }
            }
        }
        #endregion
        #region Primitive Properties
        [DataMember]
        public decimal Monto
        {
            get { return _monto; }
            set
            {
                // Every plain scalar setter has this shape: skip equal values, record the old
                // value under the property name, assign, then call OnPropertyChanged. Recording
                // before the assignment is what lets the tracker keep the value as it was before
                // the change.
                if (_monto != value)
                {
                    ChangeTracker.RecordOriginalValue("Monto", _monto);
                    _monto = value;
                    OnPropertyChanged("Monto");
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
                    // Key setters add one step to the scalar pattern: when the loaded Factura has
                    // a different IDDocumento, the reference is cleared so reference and key never
                    // disagree. During deserialization the check is skipped, because key and
                    // reference are both being read from the stream.
                    ChangeTracker.RecordOriginalValue("IDFactura", _iDFactura);
                    if (!IsDeserializing)
                    {
                        if (Factura != null && Factura.IDDocumento != value)
                        {
                            // Clearing Factura runs FixupFactura, which removes this line from the
                            // old invoice's MediosPago; that method never writes IDFactura when
                            // the reference is null, so the assignment below alone decides the
                            // final key.
                            Factura = null;
                        }
                    }
                    _iDFactura = value;
                    OnPropertyChanged("IDFactura");
                }
            }
        }
        [DataMember]
        public System.Nullable<long> IDCotizacion
        {
            get { return _iDCotizacion; }
            set
            {
                // Nullable comparison is lifted: two nulls are equal, and null against a number is
                // different, so clearing the key is recorded and notified like any other change.
                if (_iDCotizacion != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCotizacion", _iDCotizacion);
                    if (!IsDeserializing)
                    {
                        if (Cotizacion != null && Cotizacion.IDMonedaCotizacion != value)
                        {
                            // Worked case: Cotizacion is loaded with IDMonedaCotizacion 5 and the
                            // new value is 7. This line clears Cotizacion; FixupCotizacion then
                            // calls this setter again with null, which records 5, stores null and
                            // notifies. Back here, the line below stores 7, so the key ends at 7
                            // and the reference is empty.
                            Cotizacion = null;
                        }
                    }
                    _iDCotizacion = value;
                    OnPropertyChanged("IDCotizacion");
                }
            }
        }
        [DataMember]
        public System.Nullable<long> IDMoneda
        {
            get { return _iDMoneda; }
            set
            {
                if (_iDMoneda != value)
                {
                    ChangeTracker.RecordOriginalValue("IDMoneda", _iDMoneda);
                    if (!IsDeserializing)
                    {
                        // Same sequence as for Cotizacion, comparing against Moneda.IDMoneda:
                        // FixupMoneda sets IDMoneda to null on the way, and the assignment below
                        // then leaves the requested value in place.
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
        /// <summary>
        /// The four audit fields UsrCreacion, FechaCreacion, UsrModificacion and FechaModificacion
        /// are ordinary tracked scalars in this class; no code here derives their values, and Clone
        /// copies them unchanged.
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
        [DataMember]
        public System.Nullable<long> UsrModificacion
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
        public System.Nullable<System.DateTime> FechaModificacion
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
        public System.Nullable<double> Dato1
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
        public System.Nullable<double> Dato2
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
        public System.Nullable<double> Dato3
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
        /// <summary>
        /// ValorCotizacion is a plain decimal with no link to the Cotizacion reference; Validate
        /// rejects 0 whenever TipoMedioPago is loaded, and Clone copies it as stored.
        /// </summary>
        [DataMember]
        public decimal ValorCotizacion
        {
            get { return _valorCotizacion; }
            set
            {
                if (_valorCotizacion != value)
                {
                    ChangeTracker.RecordOriginalValue("ValorCotizacion", _valorCotizacion);
                    _valorCotizacion = value;
                    OnPropertyChanged("ValorCotizacion");
                }
            }
        }
        [DataMember]
        public System.Nullable<long> IDTipoMedioPago
        {
            get { return _iDTipoMedioPago; }
            set
            {
                if (_iDTipoMedioPago != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoMedioPago", _iDTipoMedioPago);
                    if (!IsDeserializing)
                    {
                        // TipoMedioPago has no inverse collection, so clearing it here only
                        // empties the reference; FixupTipoMedioPago then sets IDTipoMedioPago to
                        // null before the assignment below stores the requested key.
                        if (TipoMedioPago != null && TipoMedioPago.IDTipoMedioPago != value)
                        {
                            TipoMedioPago = null;
                        }
                    }
                    _iDTipoMedioPago = value;
                    OnPropertyChanged("IDTipoMedioPago");
                }
            }
        }
        [DataMember]
        public string Descripcion
        {
            get { return _descripcion; }
            set
            {
                if (_descripcion != value)
                {
                    ChangeTracker.RecordOriginalValue("Descripcion", _descripcion);
                    _descripcion = value;
                    OnPropertyChanged("Descripcion");
                }
            }
        }
        /// <summary>
        /// ChequeNumero and ChequeSerie are the two cheque fields Validate requires for cheque
        /// lines, and CreateDetalleLinea prints them as serie first, then number.
        /// </summary>
        [DataMember]
        public string ChequeNumero
        {
            get { return _chequeNumero; }
            set
            {
                if (_chequeNumero != value)
                {
                    ChangeTracker.RecordOriginalValue("ChequeNumero", _chequeNumero);
                    _chequeNumero = value;
                    OnPropertyChanged("ChequeNumero");
                }
            }
        }
        [DataMember]
        public string ChequeSerie
        {
            get { return _chequeSerie; }
            set
            {
                if (_chequeSerie != value)
                {
                    ChangeTracker.RecordOriginalValue("ChequeSerie", _chequeSerie);
                    _chequeSerie = value;
                    OnPropertyChanged("ChequeSerie");
                }
            }
        }
        [DataMember]
        public System.Nullable<long> IDChequeBanco
        {
            get { return _iDChequeBanco; }
            set
            {
                if (_iDChequeBanco != value)
                {
                    ChangeTracker.RecordOriginalValue("IDChequeBanco", _iDChequeBanco);
                    if (!IsDeserializing)
                    {
                        // ChequeBanco and TarjetaCreditoBanco are both Banco references but have
                        // separate keys and separate inverse collections (FacturasMedioPagoCheque
                        // and FacturasMedioPagoTC), so changing one never affects the other.
                        if (ChequeBanco != null && ChequeBanco.IDBanco != value)
                        {
                            ChequeBanco = null;
                        }
                    }
                    _iDChequeBanco = value;
                    OnPropertyChanged("IDChequeBanco");
                }
            }
        }
        [DataMember]
        public System.Nullable<System.DateTime> ChequeFecha
        {
            get { return _chequeFecha; }
            set
            {
                if (_chequeFecha != value)
                {
                    ChangeTracker.RecordOriginalValue("ChequeFecha", _chequeFecha);
                    _chequeFecha = value;
                    OnPropertyChanged("ChequeFecha");
                }
            }
        }
        [DataMember]
        public string ChequeCodigoAutorizacion
        {
            get { return _chequeCodigoAutorizacion; }
            set
            {
                if (_chequeCodigoAutorizacion != value)
                {
                    ChangeTracker.RecordOriginalValue("ChequeCodigoAutorizacion", _chequeCodigoAutorizacion);
                    _chequeCodigoAutorizacion = value;
                    OnPropertyChanged("ChequeCodigoAutorizacion");
                }
            }
        }
        [DataMember]
        public string EfectivoComentarios
        {
            get { return _efectivoComentarios; }
            set
            {
                if (_efectivoComentarios != value)
                {
                    ChangeTracker.RecordOriginalValue("EfectivoComentarios", _efectivoComentarios);
                    _efectivoComentarios = value;
                    OnPropertyChanged("EfectivoComentarios");
                }
            }
        }
        /// <summary>
        /// ExternoNumero and ExternoComentarios feed the text CreateDetalleLinea builds for
        /// external payments; Validate places no requirement on them.
        /// </summary>
        [DataMember]
        public string ExternoNumero
        {
            get { return _externoNumero; }
            set
            {
                if (_externoNumero != value)
                {
                    ChangeTracker.RecordOriginalValue("ExternoNumero", _externoNumero);
                    _externoNumero = value;
                    OnPropertyChanged("ExternoNumero");
                }
            }
        }
        [DataMember]
        public System.Nullable<System.DateTime> ExternoVencimiento
        {
            get { return _externoVencimiento; }
            set
            {
                if (_externoVencimiento != value)
                {
                    ChangeTracker.RecordOriginalValue("ExternoVencimiento", _externoVencimiento);
                    _externoVencimiento = value;
                    OnPropertyChanged("ExternoVencimiento");
                }
            }
        }
        [DataMember]
        public string ExternoComentarios
        {
            get { return _externoComentarios; }
            set
            {
                if (_externoComentarios != value)
                {
                    ChangeTracker.RecordOriginalValue("ExternoComentarios", _externoComentarios);
                    _externoComentarios = value;
                    OnPropertyChanged("ExternoComentarios");
                }
            }
        }
        [DataMember]
        public System.Nullable<long> IDTarjetaCreditoPlanPagos
        {
            get { return _iDTarjetaCreditoPlanPagos; }
            set
            {
                if (_iDTarjetaCreditoPlanPagos != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTarjetaCreditoPlanPagos", _iDTarjetaCreditoPlanPagos);
                    if (!IsDeserializing)
                    {
                        // The plan is matched through PlanPagos.IDPlanPagos. Card-line adapter
                        // members such as TarjetaCreditoNombre and TarjetaCreditoCuotas read the
                        // card through this reference, so clearing it here leaves those members
                        // without data until it is loaded again.
                        if (TarjetaCreditoPlanPagos != null && TarjetaCreditoPlanPagos.IDPlanPagos != value)
                        {
                            TarjetaCreditoPlanPagos = null;
                        }
                    }
                    _iDTarjetaCreditoPlanPagos = value;
                    OnPropertyChanged("IDTarjetaCreditoPlanPagos");
                }
            }
        }
        [DataMember]
        public System.Nullable<long> IDTarjetaCreditoBanco
        {
            get { return _iDTarjetaCreditoBanco; }
            set
            {
                if (_iDTarjetaCreditoBanco != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTarjetaCreditoBanco", _iDTarjetaCreditoBanco);
                    if (!IsDeserializing)
                    {
                        if (TarjetaCreditoBanco != null && TarjetaCreditoBanco.IDBanco != value)
                        {
                            TarjetaCreditoBanco = null;
                        }
                    }
                    _iDTarjetaCreditoBanco = value;
                    OnPropertyChanged("IDTarjetaCreditoBanco");
                }
            }
        }
        [DataMember]
        public System.Nullable<System.DateTime> TarjetaCreditoFechaCobro
        {
            get { return _tarjetaCreditoFechaCobro; }
            set
            {
                if (_tarjetaCreditoFechaCobro != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoFechaCobro", _tarjetaCreditoFechaCobro);
                    _tarjetaCreditoFechaCobro = value;
                    OnPropertyChanged("TarjetaCreditoFechaCobro");
                }
            }
        }
        /// <summary>
        /// A nullable long. NroTarjetaCredito and NroTarjetaCreditoCompleto turn it into text,
        /// where a null value becomes an empty string, and Validate rejects negative values for
        /// card lines.
        /// </summary>
        [DataMember]
        public System.Nullable<long> TarjetaCreditoNumero
        {
            get { return _tarjetaCreditoNumero; }
            set
            {
                if (_tarjetaCreditoNumero != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoNumero", _tarjetaCreditoNumero);
                    _tarjetaCreditoNumero = value;
                    OnPropertyChanged("TarjetaCreditoNumero");
                }
            }
        }
        [DataMember]
        public System.Nullable<long> IDTarjetaCreditoPromocion
        {
            get { return _iDTarjetaCreditoPromocion; }
            set
            {
                if (_iDTarjetaCreditoPromocion != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTarjetaCreditoPromocion", _iDTarjetaCreditoPromocion);
                    if (!IsDeserializing)
                    {
                        // The key IDTarjetaCreditoPromocion is matched against
                        // TarjetaCreditoPromocionFinanciera.IDPromocionFinanciera; key and
                        // reference names differ, so a rename has to keep this check and
                        // FixupTarjetaCreditoPromocionFinanciera in agreement.
                        if (TarjetaCreditoPromocionFinanciera != null && TarjetaCreditoPromocionFinanciera.IDPromocionFinanciera != value)
                        {
                            TarjetaCreditoPromocionFinanciera = null;
                        }
                    }
                    _iDTarjetaCreditoPromocion = value;
                    OnPropertyChanged("IDTarjetaCreditoPromocion");
                }
            }
        }
        /// <summary>
        /// The total interest is the starting figure for TarjetaCreditoMontoAbsInteresCliente,
        /// which subtracts the bank and company shares held in the two properties further down.
        /// </summary>
        [DataMember]
        public System.Nullable<decimal> TarjetaCreditoMontoInteres
        {
            get { return _tarjetaCreditoMontoInteres; }
            set
            {
                if (_tarjetaCreditoMontoInteres != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoMontoInteres", _tarjetaCreditoMontoInteres);
                    _tarjetaCreditoMontoInteres = value;
                    OnPropertyChanged("TarjetaCreditoMontoInteres");
                }
            }
        }
        [DataMember]
        public System.Nullable<int> TarjetaCreditoLote
        {
            get { return _tarjetaCreditoLote; }
            set
            {
                if (_tarjetaCreditoLote != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoLote", _tarjetaCreditoLote);
                    _tarjetaCreditoLote = value;
                    OnPropertyChanged("TarjetaCreditoLote");
                }
            }
        }
        [DataMember]
        public string TarjetaCreditoTitular
        {
            get { return _tarjetaCreditoTitular; }
            set
            {
                if (_tarjetaCreditoTitular != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoTitular", _tarjetaCreditoTitular);
                    _tarjetaCreditoTitular = value;
                    OnPropertyChanged("TarjetaCreditoTitular");
                }
            }
        }
        [DataMember]
        public string TarjetaCreditoDocIdentidad
        {
            get { return _tarjetaCreditoDocIdentidad; }
            set
            {
                if (_tarjetaCreditoDocIdentidad != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoDocIdentidad", _tarjetaCreditoDocIdentidad);
                    _tarjetaCreditoDocIdentidad = value;
                    OnPropertyChanged("TarjetaCreditoDocIdentidad");
                }
            }
        }
        [DataMember]
        public string TarjetaCreditoNroTicket
        {
            get { return _tarjetaCreditoNroTicket; }
            set
            {
                if (_tarjetaCreditoNroTicket != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoNroTicket", _tarjetaCreditoNroTicket);
                    _tarjetaCreditoNroTicket = value;
                    OnPropertyChanged("TarjetaCreditoNroTicket");
                }
            }
        }
        [DataMember]
        public System.Nullable<System.DateTime> TarjetaCreditoFechaDevuelto
        {
            get { return _tarjetaCreditoFechaDevuelto; }
            set
            {
                if (_tarjetaCreditoFechaDevuelto != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoFechaDevuelto", _tarjetaCreditoFechaDevuelto);
                    _tarjetaCreditoFechaDevuelto = value;
                    OnPropertyChanged("TarjetaCreditoFechaDevuelto");
                }
            }
        }
        /// <summary>
        /// The raw int is what gets serialized and tracked under the name
        /// tTarjetaCreditoTipoTarjeta; the typed TarjetaCreditoTipoTarjeta property writes through
        /// this setter, so enum assignments are recorded too.
        /// </summary>
        [DataMember]
        public System.Nullable<int> tTarjetaCreditoTipoTarjeta
        {
            get { return _tTarjetaCreditoTipoTarjeta; }
            set
            {
                if (_tTarjetaCreditoTipoTarjeta != value)
                {
                    ChangeTracker.RecordOriginalValue("tTarjetaCreditoTipoTarjeta", _tTarjetaCreditoTipoTarjeta);
                    _tTarjetaCreditoTipoTarjeta = value;
                    OnPropertyChanged("tTarjetaCreditoTipoTarjeta");
                }
            }
        }
        [DataMember]
        public System.Nullable<bool> TarjetaCreditoAutorizacionManual
        {
            get { return _tarjetaCreditoAutorizacionManual; }
            set
            {
                if (_tarjetaCreditoAutorizacionManual != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoAutorizacionManual", _tarjetaCreditoAutorizacionManual);
                    _tarjetaCreditoAutorizacionManual = value;
                    OnPropertyChanged("TarjetaCreditoAutorizacionManual");
                }
            }
        }
        [DataMember]
        public System.Nullable<bool> TarjetaCreditoLecturaManual
        {
            get { return _tarjetaCreditoLecturaManual; }
            set
            {
                if (_tarjetaCreditoLecturaManual != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoLecturaManual", _tarjetaCreditoLecturaManual);
                    _tarjetaCreditoLecturaManual = value;
                    OnPropertyChanged("TarjetaCreditoLecturaManual");
                }
            }
        }
        [DataMember]
        public string TarjetaCreditoVencimiento
        {
            get { return _tarjetaCreditoVencimiento; }
            set
            {
                if (_tarjetaCreditoVencimiento != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoVencimiento", _tarjetaCreditoVencimiento);
                    _tarjetaCreditoVencimiento = value;
                    OnPropertyChanged("TarjetaCreditoVencimiento");
                }
            }
        }
        [DataMember]
        public string TarjetaCreditoIDTerminal
        {
            get { return _tarjetaCreditoIDTerminal; }
            set
            {
                if (_tarjetaCreditoIDTerminal != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoIDTerminal", _tarjetaCreditoIDTerminal);
                    _tarjetaCreditoIDTerminal = value;
                    OnPropertyChanged("TarjetaCreditoIDTerminal");
                }
            }
        }
        [DataMember]
        public System.Nullable<bool> TarjetaCreditoEsDevolucion
        {
            get { return _tarjetaCreditoEsDevolucion; }
            set
            {
                if (_tarjetaCreditoEsDevolucion != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoEsDevolucion", _tarjetaCreditoEsDevolucion);
                    _tarjetaCreditoEsDevolucion = value;
                    OnPropertyChanged("TarjetaCreditoEsDevolucion");
                }
            }
        }
        [DataMember]
        public System.Nullable<long> TarjetaFidIDFidelizacionCliente
        {
            get { return _tarjetaFidIDFidelizacionCliente; }
            set
            {
                if (_tarjetaFidIDFidelizacionCliente != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaFidIDFidelizacionCliente", _tarjetaFidIDFidelizacionCliente);
                    if (!IsDeserializing)
                    {
                        if (TarjetaFidFidelizacionCliente != null && TarjetaFidFidelizacionCliente.IDFidelizacionCliente != value)
                        {
                            TarjetaFidFidelizacionCliente = null;
                        }
                    }
                    _tarjetaFidIDFidelizacionCliente = value;
                    OnPropertyChanged("TarjetaFidIDFidelizacionCliente");
                }
            }
        }
        [DataMember]
        public System.Nullable<long> ValeIDDocumento
        {
            get { return _valeIDDocumento; }
            set
            {
                if (_valeIDDocumento != value)
                {
                    ChangeTracker.RecordOriginalValue("ValeIDDocumento", _valeIDDocumento);
                    if (!IsDeserializing)
                    {
                        // Vale is matched by IDDocumento. Clearing it runs FixupVale, which
                        // removes this line from the old voucher's FacturaMediosPagoUso and sets
                        // ValeIDDocumento to null before the assignment below stores the new key.
                        if (Vale != null && Vale.IDDocumento != value)
                        {
                            Vale = null;
                        }
                    }
                    _valeIDDocumento = value;
                    OnPropertyChanged("ValeIDDocumento");
                }
            }
        }
        [DataMember]
        public System.Nullable<bool> TarjetaCreditoAutorizacionExterna
        {
            get { return _tarjetaCreditoAutorizacionExterna; }
            set
            {
                if (_tarjetaCreditoAutorizacionExterna != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoAutorizacionExterna", _tarjetaCreditoAutorizacionExterna);
                    _tarjetaCreditoAutorizacionExterna = value;
                    OnPropertyChanged("TarjetaCreditoAutorizacionExterna");
                }
            }
        }
        [DataMember]
        public System.Nullable<decimal> TarjetaCreditoMontoAbsInteresEmpresa
        {
            get { return _tarjetaCreditoMontoAbsInteresEmpresa; }
            set
            {
                if (_tarjetaCreditoMontoAbsInteresEmpresa != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoMontoAbsInteresEmpresa", _tarjetaCreditoMontoAbsInteresEmpresa);
                    _tarjetaCreditoMontoAbsInteresEmpresa = value;
                    OnPropertyChanged("TarjetaCreditoMontoAbsInteresEmpresa");
                }
            }
        }
        [DataMember]
        public System.Nullable<decimal> TarjetaCreditoMontoAbsInteresBanco
        {
            get { return _tarjetaCreditoMontoAbsInteresBanco; }
            set
            {
                if (_tarjetaCreditoMontoAbsInteresBanco != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoMontoAbsInteresBanco", _tarjetaCreditoMontoAbsInteresBanco);
                    _tarjetaCreditoMontoAbsInteresBanco = value;
                    OnPropertyChanged("TarjetaCreditoMontoAbsInteresBanco");
                }
            }
        }
        [DataMember]
        public string ChequeTitular
        {
            get { return _chequeTitular; }
            set
            {
                if (_chequeTitular != value)
                {
                    ChangeTracker.RecordOriginalValue("ChequeTitular", _chequeTitular);
                    _chequeTitular = value;
                    OnPropertyChanged("ChequeTitular");
                }
            }
        }
        [DataMember]
        public string TarjetaCreditoAutorizacion
        {
            get { return _tarjetaCreditoAutorizacion; }
            set
            {
                if (_tarjetaCreditoAutorizacion != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoAutorizacion", _tarjetaCreditoAutorizacion);
                    _tarjetaCreditoAutorizacion = value;
                    OnPropertyChanged("TarjetaCreditoAutorizacion");
                }
            }
        }
        [DataMember]
        public string TarjetaCreditoCodComercio
        {
            get { return _tarjetaCreditoCodComercio; }
            set
            {
                if (_tarjetaCreditoCodComercio != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoCodComercio", _tarjetaCreditoCodComercio);
                    _tarjetaCreditoCodComercio = value;
                    OnPropertyChanged("TarjetaCreditoCodComercio");
                }
            }
        }
        [DataMember]
        public string TarjetaCreditoDocTransact
        {
            get { return _tarjetaCreditoDocTransact; }
            set
            {
                if (_tarjetaCreditoDocTransact != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoDocTransact", _tarjetaCreditoDocTransact);
                    _tarjetaCreditoDocTransact = value;
                    OnPropertyChanged("TarjetaCreditoDocTransact");
                }
            }
        }
        [DataMember]
        public System.Nullable<decimal> TarjetaCreditoMontoArancel
        {
            get { return _tarjetaCreditoMontoArancel; }
            set
            {
                if (_tarjetaCreditoMontoArancel != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoMontoArancel", _tarjetaCreditoMontoArancel);
                    _tarjetaCreditoMontoArancel = value;
                    OnPropertyChanged("TarjetaCreditoMontoArancel");
                }
            }
        }
        [DataMember]
        public System.Nullable<decimal> TarjetaCreditoMontoDtoFactura
        {
            get { return _tarjetaCreditoMontoDtoFactura; }
            set
            {
                if (_tarjetaCreditoMontoDtoFactura != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoMontoDtoFactura", _tarjetaCreditoMontoDtoFactura);
                    _tarjetaCreditoMontoDtoFactura = value;
                    OnPropertyChanged("TarjetaCreditoMontoDtoFactura");
                }
            }
        }
        /// <summary>
        /// The stored BIN is left-padded to six digits when NroTarjetaCreditoCompleto builds the
        /// masked card number.
        /// </summary>
        [DataMember]
        public string TarjetaCreditoBIN
        {
            get { return _tarjetaCreditoBIN; }
            set
            {
                if (_tarjetaCreditoBIN != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoBIN", _tarjetaCreditoBIN);
                    _tarjetaCreditoBIN = value;
                    OnPropertyChanged("TarjetaCreditoBIN");
                }
            }
        }
        [DataMember]
        public System.Nullable<long> TarjetaCreditoIDDocDevIVAPromo
        {
            get { return _tarjetaCreditoIDDocDevIVAPromo; }
            set
            {
                if (_tarjetaCreditoIDDocDevIVAPromo != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoIDDocDevIVAPromo", _tarjetaCreditoIDDocDevIVAPromo);
                    if (!IsDeserializing)
                    {
                        // This key points at a second Factura, separate from Factura and
                        // IDFactura; its inverse collection on that invoice is
                        // MediosPagoDevuelveIVA rather than MediosPago.
                        if (DocDevolucionIVAPromo != null && DocDevolucionIVAPromo.IDDocumento != value)
                        {
                            DocDevolucionIVAPromo = null;
                        }
                    }
                    _tarjetaCreditoIDDocDevIVAPromo = value;
                    OnPropertyChanged("TarjetaCreditoIDDocDevIVAPromo");
                }
            }
        }
        [DataMember]
        public System.Nullable<decimal> TarjetaCreditoMontoDtoEstadoCta
        {
            get { return _tarjetaCreditoMontoDtoEstadoCta; }
            set
            {
                if (_tarjetaCreditoMontoDtoEstadoCta != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoMontoDtoEstadoCta", _tarjetaCreditoMontoDtoEstadoCta);
                    _tarjetaCreditoMontoDtoEstadoCta = value;
                    OnPropertyChanged("TarjetaCreditoMontoDtoEstadoCta");
                }
            }
        }
        [DataMember]
        public System.Nullable<decimal> TarjetaCreditoMontoReintegroImp
        {
            get { return _tarjetaCreditoMontoReintegroImp; }
            set
            {
                if (_tarjetaCreditoMontoReintegroImp != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoMontoReintegroImp", _tarjetaCreditoMontoReintegroImp);
                    _tarjetaCreditoMontoReintegroImp = value;
                    OnPropertyChanged("TarjetaCreditoMontoReintegroImp");
                }
            }
        }
        [DataMember]
        public string TarjetaCreditoTextoReintegroImp
        {
            get { return _tarjetaCreditoTextoReintegroImp; }
            set
            {
                if (_tarjetaCreditoTextoReintegroImp != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoTextoReintegroImp", _tarjetaCreditoTextoReintegroImp);
                    _tarjetaCreditoTextoReintegroImp = value;
                    OnPropertyChanged("TarjetaCreditoTextoReintegroImp");
                }
            }
        }
        [DataMember]
        public string TarjetaCreditoDevIVATexto
        {
            get { return _tarjetaCreditoDevIVATexto; }
            set
            {
                if (_tarjetaCreditoDevIVATexto != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoDevIVATexto", _tarjetaCreditoDevIVATexto);
                    _tarjetaCreditoDevIVATexto = value;
                    OnPropertyChanged("TarjetaCreditoDevIVATexto");
                }
            }
        }
        [DataMember]
        public string TarjetaCreditoTipoCuenta
        {
            get { return _tarjetaCreditoTipoCuenta; }
            set
            {
                if (_tarjetaCreditoTipoCuenta != value)
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoTipoCuenta", _tarjetaCreditoTipoCuenta);
                    _tarjetaCreditoTipoCuenta = value;
                    OnPropertyChanged("TarjetaCreditoTipoCuenta");
                }
            }
        }
        #endregion
        #region Navigation Properties
        [DataMember]
        public Factura Factura
        {
            get { return _factura; }
            set
            {
                // Reference setters compare by reference, so assigning another instance that
                // stands for the same row still runs fixup. With ChangeTracker.ManualPropertySet
                // on, only the field changes: no inverse collection, key, original value or
                // notification is touched.
                if (!ReferenceEquals(_factura, value))
                {
                    var previousValue = _factura;
                    _factura = value;
                    if(!ChangeTracker.ManualPropertySet)
                    {
                        FixupFactura(previousValue);
                        // Fixup runs before the notification, so PropertyChanged listeners already
                        // see IDFactura updated and this line present in the invoice's MediosPago.
                        OnNavigationPropertyChanged("Factura");
                    }
                }
            }
        }
        [DataMember]
        public MonedaCotizacion Cotizacion
        {
            get { return _cotizacion; }
            set
            {
                if (!ReferenceEquals(_cotizacion, value))
                {
                    var previousValue = _cotizacion;
                    _cotizacion = value;
                    if(!ChangeTracker.ManualPropertySet)
                    {
                        FixupCotizacion(previousValue);
                        OnNavigationPropertyChanged("Cotizacion");
                    }
                }
            }
        }
        [DataMember]
        public Moneda Moneda
        {
            get { return _moneda; }
            set
            {
                // Assigning a Moneda also adds this line to that currency's FacturasMediosPago
                // through FixupMoneda, so one currency instance collects every line that points to
                // it.
                if (!ReferenceEquals(_moneda, value))
                {
                    var previousValue = _moneda;
                    _moneda = value;
                    if(!ChangeTracker.ManualPropertySet)
                    {
                        FixupMoneda(previousValue);
                        OnNavigationPropertyChanged("Moneda");
                    }
                }
            }
        }
        [DataMember]
        public Banco ChequeBanco
        {
            get { return _chequeBanco; }
            set
            {
                if (!ReferenceEquals(_chequeBanco, value))
                {
                    var previousValue = _chequeBanco;
                    _chequeBanco = value;
                    if(!ChangeTracker.ManualPropertySet)
                    {
                        FixupChequeBanco(previousValue);
                        OnNavigationPropertyChanged("ChequeBanco");
                    }
                }
            }
        }
        [DataMember]
        public Banco TarjetaCreditoBanco
        {
            get { return _tarjetaCreditoBanco; }
            set
            {
                if (!ReferenceEquals(_tarjetaCreditoBanco, value))
                {
                    var previousValue = _tarjetaCreditoBanco;
                    _tarjetaCreditoBanco = value;
                    if(!ChangeTracker.ManualPropertySet)
                    {
                        FixupTarjetaCreditoBanco(previousValue);
                        OnNavigationPropertyChanged("TarjetaCreditoBanco");
                    }
                }
            }
        }
        [DataMember]
        public FidelizacionCliente TarjetaFidFidelizacionCliente
        {
            get { return _tarjetaFidFidelizacionCliente; }
            set
            {
                if (!ReferenceEquals(_tarjetaFidFidelizacionCliente, value))
                {
                    var previousValue = _tarjetaFidFidelizacionCliente;
                    _tarjetaFidFidelizacionCliente = value;
                    if(!ChangeTracker.ManualPropertySet)
                    {
                        FixupTarjetaFidFidelizacionCliente(previousValue);
                        OnNavigationPropertyChanged("TarjetaFidFidelizacionCliente");
                    }
                }
            }
        }
        [DataMember]
        public PlanPagos TarjetaCreditoPlanPagos
        {
            get { return _tarjetaCreditoPlanPagos; }
            set
            {
                if (!ReferenceEquals(_tarjetaCreditoPlanPagos, value))
                {
                    var previousValue = _tarjetaCreditoPlanPagos;
                    _tarjetaCreditoPlanPagos = value;
                    if(!ChangeTracker.ManualPropertySet)
                    {
                        FixupTarjetaCreditoPlanPagos(previousValue);
                        OnNavigationPropertyChanged("TarjetaCreditoPlanPagos");
                    }
                }
            }
        }
        [DataMember]
        public PromocionFinanciera TarjetaCreditoPromocionFinanciera
        {
            get { return _tarjetaCreditoPromocionFinanciera; }
            set
            {
                if (!ReferenceEquals(_tarjetaCreditoPromocionFinanciera, value))
                {
                    var previousValue = _tarjetaCreditoPromocionFinanciera;
                    _tarjetaCreditoPromocionFinanciera = value;
                    if(!ChangeTracker.ManualPropertySet)
                    {
                        FixupTarjetaCreditoPromocionFinanciera(previousValue);
                        OnNavigationPropertyChanged("TarjetaCreditoPromocionFinanciera");
                    }
                }
            }
        }
        [DataMember]
        public TipoMedioPago TipoMedioPago
        {
            get { return _tipoMedioPago; }
            set
            {
                // FixupTipoMedioPago touches no collection, so assigning one shared TipoMedioPago
                // instance to many lines never grows a list on the type; only the key and the
                // original values change.
                if (!ReferenceEquals(_tipoMedioPago, value))
                {
                    var previousValue = _tipoMedioPago;
                    _tipoMedioPago = value;
                    if(!ChangeTracker.ManualPropertySet)
                    {
                        FixupTipoMedioPago(previousValue);
                        OnNavigationPropertyChanged("TipoMedioPago");
                    }
                }
            }
        }
        [DataMember]
        public Vale Vale
        {
            get { return _vale; }
            set
            {
                if (!ReferenceEquals(_vale, value))
                {
                    var previousValue = _vale;
                    _vale = value;
                    if(!ChangeTracker.ManualPropertySet)
                    {
                        FixupVale(previousValue);
                        OnNavigationPropertyChanged("Vale");
                    }
                }
            }
        }
        [DataMember]
        public TrackableCollection<Vale> ValesUso
        {
            get
            {
                // The list is created on first read and FixupValesUso is attached at that moment,
                // so even the first Add through the property gets its back-reference set.
                if (_valesUso == null)
                {
                    _valesUso = new TrackableCollection<Vale>();
                    _valesUso.CollectionChanged += FixupValesUso;
                }
                return _valesUso;
            }
            set
            {
                if (!ReferenceEquals(_valesUso, value))
                {
                    // Replacing the whole collection is allowed only while tracking is off or
                    // during a manual set; with tracking on, callers must add and remove items
                    // instead so that each change is recorded.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    // The handler moves from the old collection to the new one. Items already
                    // inside the new collection do not pass through FixupValesUso, so their
                    // back-references stay as they were.
                    if (_valesUso != null)
                    {
                        _valesUso.CollectionChanged -= FixupValesUso;
                    }
                    _valesUso = value;
                    if (_valesUso != null)
                    {
                        _valesUso.CollectionChanged += FixupValesUso;
                    }
                    // Only the notification depends on ManualPropertySet; the handler swap above
                    // runs in both cases.
                    if(!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("ValesUso");
                }
            }
        }
        [DataMember]
        public TrackableCollection<CuponesConciliacion> CuponesConciliacion
        {
            get
            {
                if (_cuponesConciliacion == null)
                {
                    // Same lazy creation and handler hook as ValesUso; FixupCuponesConciliacion
                    // sets each coupon's FacturaMedioPago to this line.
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
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_cuponesConciliacion != null)
                    {
                        _cuponesConciliacion.CollectionChanged -= FixupCuponesConciliacion;
                    }
                    _cuponesConciliacion = value;
                    if (_cuponesConciliacion != null)
                    {
                        _cuponesConciliacion.CollectionChanged += FixupCuponesConciliacion;
                    }
                    if(!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("CuponesConciliacion");
                }
            }
        }
        [DataMember]
        public TrackableCollection<MovimientoCaja> MovimientoCaja
        {
            get
            {
                if (_movimientoCaja == null)
                {
                    // Cash movements hang off this line the same way; FixupMovimientoCaja sets
                    // each item's FacturaMedioPago.
                    _movimientoCaja = new TrackableCollection<MovimientoCaja>();
                    _movimientoCaja.CollectionChanged += FixupMovimientoCaja;
                }
                return _movimientoCaja;
            }
            set
            {
                if (!ReferenceEquals(_movimientoCaja, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_movimientoCaja != null)
                    {
                        _movimientoCaja.CollectionChanged -= FixupMovimientoCaja;
                    }
                    _movimientoCaja = value;
                    if (_movimientoCaja != null)
                    {
                        _movimientoCaja.CollectionChanged += FixupMovimientoCaja;
                    }
                    if(!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("MovimientoCaja");
                }
            }
        }
        [DataMember]
        public Factura DocDevolucionIVAPromo
        {
            get { return _docDevolucionIVAPromo; }
            set
            {
                // Same pattern as Factura, but FixupDocDevolucionIVAPromo writes
                // TarjetaCreditoIDDocDevIVAPromo and the invoice's MediosPagoDevuelveIVA, leaving
                // IDFactura and MediosPago alone.
                if (!ReferenceEquals(_docDevolucionIVAPromo, value))
                {
                    var previousValue = _docDevolucionIVAPromo;
                    _docDevolucionIVAPromo = value;
                    if(!ChangeTracker.ManualPropertySet)
                    {
                        FixupDocDevolucionIVAPromo(previousValue);
                        OnNavigationPropertyChanged("DocDevolucionIVAPromo");
                    }
                }
            }
        }
        [DataMember]
        public TrackableCollection<FacturaCompraMedioPago> ChequeEnFacturaCompras
        {
            get
            {
                if (_chequeEnFacturaCompras == null)
                {
                    // The items are FacturaCompraMedioPago lines whose ChequeRecibido reference
                    // points back at this line; FixupChequeEnFacturaCompras keeps that reference
                    // set.
                    _chequeEnFacturaCompras = new TrackableCollection<FacturaCompraMedioPago>();
                    _chequeEnFacturaCompras.CollectionChanged += FixupChequeEnFacturaCompras;
                }
                return _chequeEnFacturaCompras;
            }
            set
            {
                if (!ReferenceEquals(_chequeEnFacturaCompras, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_chequeEnFacturaCompras != null)
                    {
                        _chequeEnFacturaCompras.CollectionChanged -= FixupChequeEnFacturaCompras;
                    }
                    _chequeEnFacturaCompras = value;
                    if (_chequeEnFacturaCompras != null)
                    {
                        _chequeEnFacturaCompras.CollectionChanged += FixupChequeEnFacturaCompras;
                    }
                    if(!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("ChequeEnFacturaCompras");
                }
            }
        }
        [DataMember]
        public TrackableCollection<ChequeRecibido> Cheque_Recibido
        {
            get
            {
                if (_cheque_Recibido == null)
                {
                    // ChequeRecibido items point back through FacturaMedioPagoRecepcion, which
                    // FixupCheque_Recibido sets and clears.
                    _cheque_Recibido = new TrackableCollection<ChequeRecibido>();
                    _cheque_Recibido.CollectionChanged += FixupCheque_Recibido;
                }
                return _cheque_Recibido;
            }
            set
            {
                if (!ReferenceEquals(_cheque_Recibido, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_cheque_Recibido != null)
                    {
                        _cheque_Recibido.CollectionChanged -= FixupCheque_Recibido;
                    }
                    _cheque_Recibido = value;
                    if (_cheque_Recibido != null)
                    {
                        _cheque_Recibido.CollectionChanged += FixupCheque_Recibido;
                    }
                    if(!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Cheque_Recibido");
                }
            }
        }
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // This is where scalar changes mark the entity Modified: an Added or Deleted entity
            // keeps its state, any other state becomes Modified. The state change happens even
            // when nobody is subscribed to PropertyChanged.
            if(ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Reference changes raise PropertyChanged but leave the state alone here; the key setter
        /// that the Fixup method calls goes through OnPropertyChanged, and that is what can mark
        /// the entity Modified.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// The event is implemented explicitly, so subscribers must attach through the
        /// INotifyPropertyChanged interface; both notification methods invoke the private
        /// _propertyChanged delegate.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        #endregion
        #region ChangeTracking
        /// <summary>
        /// ChangeTracker is itself a data member, so the tracked state and the original values
        /// travel with the entity when it is serialized.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                if (_changeTracker == null) 
                {
                    _changeTracker = new ObjectChangeTracker();
                    // The state-change handler is attached together with the new tracker, so a
                    // tracker created here already clears the references when the entity moves to
                    // Deleted.
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            // Swapping trackers moves the handler as well, so the replaced tracker no longer
            // triggers ClearNavigationProperties on this entity; assigning null simply leaves no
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
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Moving to Deleted detaches the entity from all its relations by clearing every
            // reference and collection; other state changes pass through untouched.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
        /// <summary>
        /// Has the signature of an ObjectStateChanging handler; once subscribed to another entity's
        /// tracker, that entity's move to Deleted calls MarkAsDeleted on this line as well.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
             if (e.NewState == ObjectState.Deleted)
             {
                this.MarkAsDeleted();
             }
        }
        /// <summary>
        /// True between the OnDeserializing and OnDeserialized callbacks; every Fixup method and
        /// every key setter's reference check reads it and does nothing while it is set.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
        [OnDeserializing()]
        public void OnDeserializingMethod(StreamingContext context)
        {
             IsDeserializing = true;
        }
        [OnDeserialized()]
        public void OnDeserializedMethod(StreamingContext context)
        {
             IsDeserializing = false;
             // Tracking is switched on once the graph is complete, so later changes are recorded;
             // instances built with the constructor do not pass through here.
             ChangeTracker.ChangeTrackingEnabled = true;
        }
        /// <summary>
        /// Setting each reference to null runs its Fixup, which removes this line from the related
        /// entity's inverse collection and, for nullable keys, sets the key to null; IDFactura is a
        /// non-nullable long and keeps its value. The collections are emptied after the references.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Factura = null;
            Cotizacion = null;
            Moneda = null;
            ChequeBanco = null;
            TarjetaCreditoBanco = null;
            TarjetaFidFidelizacionCliente = null;
            TarjetaCreditoPlanPagos = null;
            TarjetaCreditoPromocionFinanciera = null;
            TipoMedioPago = null;
            Vale = null;
            ValesUso.Clear();
            this.CuponesConciliacion.Clear();
            this.MovimientoCaja.Clear();
            DocDevolucionIVAPromo = null;
            ChequeEnFacturaCompras.Clear();
            Cheque_Recibido.Clear();
        }
        #endregion
        #region Association Fixup

        /// <summary>
        /// Keeps Factura and Factura.MediosPago in agreement. The Contains checks keep this line
        /// from being added twice or removed from a list it is not in. Unlike the other reference
        /// fixups it has no skipKeys parameter and never clears IDFactura, since that key cannot be
        /// null.
        /// </summary>
        private void FixupFactura(Factura previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.MediosPago.Contains(this))
            {
                previousValue.MediosPago.Remove(this);
            }
            if (Factura != null)
            {
                if (!Factura.MediosPago.Contains(this))
                {
                    Factura.MediosPago.Add(this);
                }
                // The copy goes through the IDFactura setter, so it records the old key and marks
                // this line Modified unless it is Added or Deleted.
                IDFactura = Factura.IDDocumento;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Original-value bookkeeping, with == comparing object references. Example:
                // Factura goes from A to B, and since no entry exists A is recorded; going back
                // from B to A finds A recorded and equal to the current reference, so the entry is
                // removed and the reference counts as unchanged again.
                if (ChangeTracker.OriginalValues.ContainsKey("Factura")
                    && (ChangeTracker.OriginalValues["Factura"] == Factura))
                {
                    ChangeTracker.OriginalValues.Remove("Factura");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Factura", previousValue);
                }
                // A newly attached invoice that is not yet tracking is passed to StartTracking, so
                // changes made to it afterwards are recorded as well.
                if (Factura != null && !Factura.ChangeTracker.ChangeTrackingEnabled)
                {
                    Factura.StartTracking();
                }
            }
        }

        /// <summary>
        /// skipKeys lets a caller clear the reference without nulling IDCotizacion; every call in
        /// this class passes only previousValue, so the key is nulled whenever Cotizacion becomes
        /// null.
        /// </summary>
        private void FixupCotizacion(MonedaCotizacion previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.FacturasMediosPago.Contains(this))
            {
                previousValue.FacturasMediosPago.Remove(this);
            }
            if (Cotizacion != null)
            {
                if (!Cotizacion.FacturasMediosPago.Contains(this))
                {
                    Cotizacion.FacturasMediosPago.Add(this);
                }
                IDCotizacion = Cotizacion.IDMonedaCotizacion;
            }
            else if(!skipKeys)
            {
                // This assignment re-enters the IDCotizacion setter, whose reference check finds
                // Cotizacion already null and so does not clear it again.
                IDCotizacion = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Cotizacion")
                    && (ChangeTracker.OriginalValues["Cotizacion"] == Cotizacion))
                {
                    ChangeTracker.OriginalValues.Remove("Cotizacion");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Cotizacion", previousValue);
                }
                if (Cotizacion != null && !Cotizacion.ChangeTracker.ChangeTrackingEnabled)
                {
                    Cotizacion.StartTracking();
                }
            }
        }

        private void FixupMoneda(Moneda previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.FacturasMediosPago.Contains(this))
            {
                previousValue.FacturasMediosPago.Remove(this);
            }
            if (Moneda != null)
            {
                if (!Moneda.FacturasMediosPago.Contains(this))
                {
                    Moneda.FacturasMediosPago.Add(this);
                }
                // The currency key is taken from the loaded Moneda; when the reference is null the
                // else branch nulls IDMoneda, which is why a line whose Moneda is cleared loses
                // its currency key too.
                IDMoneda = Moneda.IDMoneda;
            }
            else if(!skipKeys)
            {
                IDMoneda = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Moneda")
                    && (ChangeTracker.OriginalValues["Moneda"] == Moneda))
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

        private void FixupChequeBanco(Banco previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.FacturasMedioPagoCheque.Contains(this))
            {
                previousValue.FacturasMedioPagoCheque.Remove(this);
            }
            if (ChequeBanco != null)
            {
                if (!ChequeBanco.FacturasMedioPagoCheque.Contains(this))
                {
                    ChequeBanco.FacturasMedioPagoCheque.Add(this);
                }
                // For cheques the bank's IDBanco becomes IDChequeBanco, and the line is listed in
                // the bank's FacturasMedioPagoCheque.
                IDChequeBanco = ChequeBanco.IDBanco;
            }
            else if(!skipKeys)
            {
                IDChequeBanco = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("ChequeBanco")
                    && (ChangeTracker.OriginalValues["ChequeBanco"] == ChequeBanco))
                {
                    ChangeTracker.OriginalValues.Remove("ChequeBanco");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ChequeBanco", previousValue);
                }
                if (ChequeBanco != null && !ChequeBanco.ChangeTracker.ChangeTrackingEnabled)
                {
                    ChequeBanco.StartTracking();
                }
            }
        }

        private void FixupTarjetaCreditoBanco(Banco previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.FacturasMedioPagoTC.Contains(this))
            {
                previousValue.FacturasMedioPagoTC.Remove(this);
            }
            if (TarjetaCreditoBanco != null)
            {
                if (!TarjetaCreditoBanco.FacturasMedioPagoTC.Contains(this))
                {
                    TarjetaCreditoBanco.FacturasMedioPagoTC.Add(this);
                }
                // The card bank uses the same Banco type as ChequeBanco but writes
                // IDTarjetaCreditoBanco and lists the line in FacturasMedioPagoTC instead.
                IDTarjetaCreditoBanco = TarjetaCreditoBanco.IDBanco;
            }
            else if(!skipKeys)
            {
                IDTarjetaCreditoBanco = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TarjetaCreditoBanco")
                    && (ChangeTracker.OriginalValues["TarjetaCreditoBanco"] == TarjetaCreditoBanco))
                {
                    ChangeTracker.OriginalValues.Remove("TarjetaCreditoBanco");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoBanco", previousValue);
                }
                if (TarjetaCreditoBanco != null && !TarjetaCreditoBanco.ChangeTracker.ChangeTrackingEnabled)
                {
                    TarjetaCreditoBanco.StartTracking();
                }
            }
        }

        private void FixupTarjetaFidFidelizacionCliente(FidelizacionCliente previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.FacturasMedioPago.Contains(this))
            {
                previousValue.FacturasMedioPago.Remove(this);
            }
            if (TarjetaFidFidelizacionCliente != null)
            {
                if (!TarjetaFidFidelizacionCliente.FacturasMedioPago.Contains(this))
                {
                    TarjetaFidFidelizacionCliente.FacturasMedioPago.Add(this);
                }
                // The loyalty card's key is the customer record's IDFidelizacionCliente, and the
                // line appears in that record's FacturasMedioPago.
                TarjetaFidIDFidelizacionCliente = TarjetaFidFidelizacionCliente.IDFidelizacionCliente;
            }
            else if(!skipKeys)
            {
                TarjetaFidIDFidelizacionCliente = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TarjetaFidFidelizacionCliente")
                    && (ChangeTracker.OriginalValues["TarjetaFidFidelizacionCliente"] == TarjetaFidFidelizacionCliente))
                {
                    ChangeTracker.OriginalValues.Remove("TarjetaFidFidelizacionCliente");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TarjetaFidFidelizacionCliente", previousValue);
                }
                if (TarjetaFidFidelizacionCliente != null && !TarjetaFidFidelizacionCliente.ChangeTracker.ChangeTrackingEnabled)
                {
                    TarjetaFidFidelizacionCliente.StartTracking();
                }
            }
        }

        private void FixupTarjetaCreditoPlanPagos(PlanPagos previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.FacturasMediosPago.Contains(this))
            {
                previousValue.FacturasMediosPago.Remove(this);
            }
            if (TarjetaCreditoPlanPagos != null)
            {
                if (!TarjetaCreditoPlanPagos.FacturasMediosPago.Contains(this))
                {
                    TarjetaCreditoPlanPagos.FacturasMediosPago.Add(this);
                }
                // Assigning a plan lists the line in PlanPagos.FacturasMediosPago and copies
                // IDPlanPagos into IDTarjetaCreditoPlanPagos.
                IDTarjetaCreditoPlanPagos = TarjetaCreditoPlanPagos.IDPlanPagos;
            }
            else if(!skipKeys)
            {
                IDTarjetaCreditoPlanPagos = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TarjetaCreditoPlanPagos")
                    && (ChangeTracker.OriginalValues["TarjetaCreditoPlanPagos"] == TarjetaCreditoPlanPagos))
                {
                    ChangeTracker.OriginalValues.Remove("TarjetaCreditoPlanPagos");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoPlanPagos", previousValue);
                }
                if (TarjetaCreditoPlanPagos != null && !TarjetaCreditoPlanPagos.ChangeTracker.ChangeTrackingEnabled)
                {
                    TarjetaCreditoPlanPagos.StartTracking();
                }
            }
        }

        private void FixupTarjetaCreditoPromocionFinanciera(PromocionFinanciera previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.FacturasMedioPago.Contains(this))
            {
                previousValue.FacturasMedioPago.Remove(this);
            }
            if (TarjetaCreditoPromocionFinanciera != null)
            {
                if (!TarjetaCreditoPromocionFinanciera.FacturasMedioPago.Contains(this))
                {
                    TarjetaCreditoPromocionFinanciera.FacturasMedioPago.Add(this);
                }
                // The promotion's IDPromocionFinanciera is copied into IDTarjetaCreditoPromocion;
                // the line is listed in the promotion's FacturasMedioPago.
                IDTarjetaCreditoPromocion = TarjetaCreditoPromocionFinanciera.IDPromocionFinanciera;
            }
            else if(!skipKeys)
            {
                IDTarjetaCreditoPromocion = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TarjetaCreditoPromocionFinanciera")
                    && (ChangeTracker.OriginalValues["TarjetaCreditoPromocionFinanciera"] == TarjetaCreditoPromocionFinanciera))
                {
                    ChangeTracker.OriginalValues.Remove("TarjetaCreditoPromocionFinanciera");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TarjetaCreditoPromocionFinanciera", previousValue);
                }
                if (TarjetaCreditoPromocionFinanciera != null && !TarjetaCreditoPromocionFinanciera.ChangeTracker.ChangeTrackingEnabled)
                {
                    TarjetaCreditoPromocionFinanciera.StartTracking();
                }
            }
        }

        /// <summary>
        /// The only reference fixup without an inverse collection: it just copies or clears the key
        /// and maintains the original value.
        /// </summary>
        private void FixupTipoMedioPago(TipoMedioPago previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (TipoMedioPago != null)
            {
                IDTipoMedioPago = TipoMedioPago.IDTipoMedioPago;
            }
            else if(!skipKeys)
            {
                IDTipoMedioPago = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TipoMedioPago")
                    && (ChangeTracker.OriginalValues["TipoMedioPago"] == TipoMedioPago))
                {
                    ChangeTracker.OriginalValues.Remove("TipoMedioPago");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TipoMedioPago", previousValue);
                }
                if (TipoMedioPago != null && !TipoMedioPago.ChangeTracker.ChangeTrackingEnabled)
                {
                    TipoMedioPago.StartTracking();
                }
            }
        }

        private void FixupVale(Vale previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.FacturaMediosPagoUso.Contains(this))
            {
                previousValue.FacturaMediosPagoUso.Remove(this);
            }
            if (Vale != null)
            {
                if (!Vale.FacturaMediosPagoUso.Contains(this))
                {
                    Vale.FacturaMediosPagoUso.Add(this);
                }
                // A voucher used as payment lists this line in FacturaMediosPagoUso, and its
                // IDDocumento becomes ValeIDDocumento.
                ValeIDDocumento = Vale.IDDocumento;
            }
            else if(!skipKeys)
            {
                ValeIDDocumento = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Vale")
                    && (ChangeTracker.OriginalValues["Vale"] == Vale))
                {
                    ChangeTracker.OriginalValues.Remove("Vale");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Vale", previousValue);
                }
                if (Vale != null && !Vale.ChangeTracker.ChangeTrackingEnabled)
                {
                    Vale.StartTracking();
                }
            }
        }

        private void FixupDocDevolucionIVAPromo(Factura previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.MediosPagoDevuelveIVA.Contains(this))
            {
                previousValue.MediosPagoDevuelveIVA.Remove(this);
            }
            if (DocDevolucionIVAPromo != null)
            {
                if (!DocDevolucionIVAPromo.MediosPagoDevuelveIVA.Contains(this))
                {
                    DocDevolucionIVAPromo.MediosPagoDevuelveIVA.Add(this);
                }
                // The copied key is the second invoice's IDDocumento, stored in
                // TarjetaCreditoIDDocDevIVAPromo.
                TarjetaCreditoIDDocDevIVAPromo = DocDevolucionIVAPromo.IDDocumento;
            }
            else if(!skipKeys)
            {
                TarjetaCreditoIDDocDevIVAPromo = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("DocDevolucionIVAPromo")
                    && (ChangeTracker.OriginalValues["DocDevolucionIVAPromo"] == DocDevolucionIVAPromo))
                {
                    ChangeTracker.OriginalValues.Remove("DocDevolucionIVAPromo");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("DocDevolucionIVAPromo", previousValue);
                }
                if (DocDevolucionIVAPromo != null && !DocDevolucionIVAPromo.ChangeTracker.ChangeTrackingEnabled)
                {
                    DocDevolucionIVAPromo.StartTracking();
                }
            }
        }

        /// <summary>
        /// Handles every add and remove on ValesUso. The back-reference on each Vale is
        /// FacturaMedioPagoUso, a link separate from this line's own Vale and ValeIDDocumento pair.
        /// </summary>
        private void FixupValesUso(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (e.NewItems != null)
            {
                foreach (Vale item in e.NewItems)
                {
                    // Setting the back-reference ties the voucher to this line; tracking of the
                    // item starts before the addition is recorded, so the item's own later changes
                    // are captured too.
                    item.FacturaMedioPagoUso = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ValesUso", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (Vale item in e.OldItems)
                {
                    // An item is detached only if it still points here; if it has already been
                    // moved to another line, its new back-reference is kept.
                    if (ReferenceEquals(item.FacturaMedioPagoUso, this))
                    {
                        item.FacturaMedioPagoUso = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        // The removal is recorded even when the back-reference was left alone, so
                        // the tracker still sees the item as removed from this collection.
                        ChangeTracker.RecordRemovalFromCollectionProperties("ValesUso", item);
                    }
                }
            }
        }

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
                    // New coupons get this line as their FacturaMedioPago, and with tracking on
                    // they start tracking before the addition is recorded.
                    item.FacturaMedioPago = this;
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
                    if (ReferenceEquals(item.FacturaMedioPago, this))
                    {
                        item.FacturaMedioPago = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("CuponesConciliacion", item);
                    }
                }
            }
        }

        private void FixupMovimientoCaja(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (e.NewItems != null)
            {
                foreach (MovimientoCaja item in e.NewItems)
                {
                    // Cash movements follow the same rule as coupons: back-reference first, then
                    // tracking, then the recorded addition.
                    item.FacturaMedioPago = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("MovimientoCaja", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (MovimientoCaja item in e.OldItems)
                {
                    if (ReferenceEquals(item.FacturaMedioPago, this))
                    {
                        item.FacturaMedioPago = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("MovimientoCaja", item);
                    }
                }
            }
        }

        private void FixupChequeEnFacturaCompras(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (e.NewItems != null)
            {
                foreach (FacturaCompraMedioPago item in e.NewItems)
                {
                    // For these purchase-invoice lines the back-reference property is
                    // ChequeRecibido, typed as this class, even though the collection is named
                    // ChequeEnFacturaCompras.
                    item.ChequeRecibido = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ChequeEnFacturaCompras", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (FacturaCompraMedioPago item in e.OldItems)
                {
                    if (ReferenceEquals(item.ChequeRecibido, this))
                    {
                        item.ChequeRecibido = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ChequeEnFacturaCompras", item);
                    }
                }
            }
        }

        private void FixupCheque_Recibido(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (e.NewItems != null)
            {
                foreach (ChequeRecibido item in e.NewItems)
                {
                    // Received cheques point back through FacturaMedioPagoRecepcion; removal below
                    // clears it only while it still refers to this line.
                    item.FacturaMedioPagoRecepcion = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Cheque_Recibido", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (ChequeRecibido item in e.OldItems)
                {
                    if (ReferenceEquals(item.FacturaMedioPagoRecepcion, this))
                    {
                        item.FacturaMedioPagoRecepcion = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Cheque_Recibido", item);
                    }
                }
            }
        }

        #endregion
        #region Equals and HashCode
        public override int GetHashCode()
        {
            // Saved rows hash by their key cast to int, which keeps the low 32 bits: ID 4294967297
            // hashes to 1. IDs of 0 or less use the default reference-based hash.
            if (ID > 0)
                return (int)ID;
            return base.GetHashCode();
        }
        public override bool Equals(object obj)
        {
             return this.IsEntityEqual(obj);
        }
        public override string ToString()
        {
            // A missing Factura or Moneda adds an empty string and a missing TipoMedioPago leaves
            // the tail empty, so the text never dereferences an unloaded reference. Example: no
            // Factura, no Moneda, Monto 150 and no type give "  150 - ".
            return Factura?.ToString() + " " + Moneda?.ToString() + " " + Monto.ToString() + " - " + (TipoMedioPago != null ? TipoMedioPago.Nombre : "");
        }
        #endregion

        #region Specific
        /// <summary>
        /// Not a data member and not tracked; when non-zero it replaces the computed
        /// TarjetaCreditoMontoAbsInteresCliente.
        /// </summary>
        public decimal MontoInteserClienteTemp { get; set; }
        #endregion

        public void Validate()
        {
            // Checks run in a fixed order and the first failure throws
            // InvalidPropertyValueException naming the property, so one call reports at most one
            // problem. A reference check passes with either a non-zero key or a loaded reference:
            // IDFactura 0 with Factura loaded passes.
            if (IDFactura == 0 && Factura == null)
                throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "Factura");
            // The type needs a loaded reference or a non-zero key; with only the key set, the
            // per-type checks further down are skipped because they read the loaded TipoMedioPago.
            if ((TipoMedioPago == null && (IDTipoMedioPago == null || IDTipoMedioPago == 0)))
                throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "TipoMedioPago");
            // The currency check is skipped for loyalty cards, which have no currency.
            if ((IDMoneda == null || IDMoneda == 0) && Moneda == null && (TipoMedioPago == null || TipoMedioPago.TipoMPago != TipoMPago.TarjetaFidelizacion))
                throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "Moneda");

            // ValorCotizacion and every per-type rule run only when the type reference is loaded,
            // not when just IDTipoMedioPago is set.
            if (TipoMedioPago != null)
            {
                if (ValorCotizacion == 0)
                    throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "ValorCotizacion");

                switch (TipoMedioPago.TipoMPago)
                {
                    case TipoMPago.Cheque:
                        // IsNullOrWhiteSpace is called as an extension method, so a null string is
                        // passed to it rather than dereferenced here.
                        if (ChequeNumero.IsNullOrWhiteSpace())
                            throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "ChequeNumero");
                        if (ChequeSerie.IsNullOrWhiteSpace())
                            throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "ChequeSerie");
                        break;
                    // External and cash lines need nothing beyond the common checks above.
                    case TipoMPago.Externo:
                        break;
                    case TipoMPago.Efectivo:
                        break;
                    case TipoMPago.Tarjeta:
                        // Nullable comparison: a null TarjetaCreditoNumero is not less than 0, so
                        // only an explicit negative number fails. The extra arguments give the
                        // exception the offending value and the allowed range text.
                        if (TarjetaCreditoNumero < 0)
                            throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "Numero", TarjetaCreditoNumero, "[>=0]");
                        if (IDTarjetaCreditoPlanPagos == 0 && TarjetaCreditoPlanPagos == null)
                            throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "PlanPagos");
                        break;
                    case TipoMPago.TarjetaFidelizacion:
                        // Loyalty lines need the customer's card record by key or by reference;
                        // they are also the only type exempt from the currency check above.
                        if ((TarjetaFidIDFidelizacionCliente == null || TarjetaFidIDFidelizacionCliente == 0) && TarjetaFidFidelizacionCliente == null)
                            throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "TarjetaFidFidelizacionCliente");
                        break;
                    case TipoMPago.Vale:
                        if ((ValeIDDocumento == null || ValeIDDocumento == 0) && Vale == null)
                            throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "Vale");
                        break;
                    default:
                        break;
                }
            }
        }

        public System.Collections.Generic.List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return null;
        }

        #region IFacturaMedioPago

        /// <summary>
        /// TipoMedioPagoDesc and TipoMedioPagoCodigo read straight from the reference and require
        /// TipoMedioPago to be loaded.
        /// </summary>
        public string TipoMedioPagoDesc
        {
            get { return TipoMedioPago.Nombre; }
        }

        public string TipoMedioPagoCodigo
        {
            get { return TipoMedioPago.Codigo; }
        }

        /// <summary>
        /// Both flags go through TipoMPago, which reads TipoMedioPago.TipoMPago, so they also
        /// require the reference to be loaded.
        /// </summary>
        public bool EsTarjetaCredito
        {
            get { return TipoMPago == TipoMPago.Tarjeta; }
        }

        public bool EsTarjetaFidelizacion
        {
            get { return TipoMPago == TipoMPago.TarjetaFidelizacion; }
        }

        public string MonedaCodigo
        {
            get
            {
                // Loyalty lines have no currency and return an empty code; every other type reads
                // Moneda.Codigo directly, while MonedaSimbolo below also returns an empty string
                // when Moneda is not loaded.
                if (TipoMPago == TipoMPago.TarjetaFidelizacion)
                    return "";
                return Moneda.Codigo;
            }
        }

        public string MonedaSimbolo
        {
            get
            {
                if (TipoMPago == TipoMPago.TarjetaFidelizacion)
                    return "";
                if (Moneda == null)
                    return "";
                return Moneda.Simbolo;
            }
        }

        public string NroTarjetaCredito
        {
            get
            {
                // For a null number the nullable ToString gives an empty string, not null;
                // non-card lines return null.
                if (TipoMPago == TipoMPago.Tarjeta)
                    return TarjetaCreditoNumero.ToString();
                return null;
            }
        }

        public string NroTarjetaCreditoCompleto
        {
            get
            {
                // The BIN is left-padded with zeros to at least 6 characters, six X characters
                // follow, then the number left-padded to at least 4. Example: BIN "45" and number
                // 123 give "000045XXXXXX0123". PadLeft never shortens, so a 7-character BIN stays
                // 7 long, and a null number becomes "0000".
                if (TipoMPago == TipoMPago.Tarjeta)
                    return (TarjetaCreditoBIN ?? "").PadLeft(6, '0') + "X".PadLeft(6, 'X') + (TarjetaCreditoNumero.ToString() ?? "").PadLeft(4, '0');
                return null;
            }
        }

        public string NroAutorizacion
        {
            get
            {
                if (TipoMPago == TipoMPago.Tarjeta)
                    return TarjetaCreditoAutorizacion;
                return null;
            }
            set
            {
                // The setter writes only on card lines; on any other type the assignment is
                // dropped without error.
                if (TipoMPago == TipoMPago.Tarjeta)
                    TarjetaCreditoAutorizacion = value;
            }
        }

        public string Lote
        {
            get
            {
                // A null lote becomes an empty string rather than null.
                if (TipoMPago == TipoMPago.Tarjeta)
                    return TarjetaCreditoLote.ToString();
                return null;
            }
        }

        public string NroDocumentoIdentidadCliente
        {
            get
            {
                if (TipoMPago == TipoMPago.Tarjeta)
                    return TarjetaCreditoDocIdentidad;
                return null;
            }
        }

        public string TitularTarjeta
        {
            get
            {
                if (TipoMPago == TipoMPago.Tarjeta)
                    return TarjetaCreditoTitular;
                return null;
            }
        }

        public string NumeroTicket
        {
            get
            {
                if (TipoMPago == TipoMPago.Tarjeta)
                    return TarjetaCreditoNroTicket;
                return null;
            }
        }

        /// <summary>
        /// A private alias for Vale used by the IFacturaLinea members below; most of them
        /// dereference it and therefore require a loaded voucher.
        /// </summary>
        private Vale MedioPagoVale
        {
            get
            {
                return Vale;
            }
        }

        #region IFacturaLinea
        public decimal PrecioUnitario
        {
            get
            {
                // Presents a voucher payment as an invoice line priced from the voucher's own
                // amounts. Most setters in this group throw ErrorDeProgramacionException, so these
                // values can only be read through the interface.
                return MedioPagoVale.MontoSinIVA;
            }
            set
            {
                throw new MileLio.Commons.Exceptions.ErrorDeProgramacionException(string.Format("No se puede llamar al Set {0} de FacturaMedioPago.", "PrecioUnitario"));
            }
        }

        public decimal PrecioUnitarioImpuestoInc
        {
            get
            {
                return MedioPagoVale.MontoIVAInc;
            }
            set
            {
                throw new MileLio.Commons.Exceptions.ErrorDeProgramacionException(string.Format("No se puede llamar al Set {0} de FacturaMedioPago.", "PrecioUnitarioImpuestoInc"));
            }
        }

        public double Cantidad
        {
            get
            {
                // Cantidad carries the sign of the line: a voucher line with negative Monto
                // reports 1, every other case -1. Example: Monto -200 on a voucher gives 1; Monto
                // 200, or any non-voucher line, gives -1.
                if (IsValeMedioPago && Monto < 0) return 1;
                return -1;
            }
            set
            {
                throw new MileLio.Commons.Exceptions.ErrorDeProgramacionException(string.Format("No se puede llamar al Set {0} de FacturaMedioPago.", "Cantidad"));
            }
        }

        public decimal Descuento
        {
            get
            {
                // A payment line carries no discount; DescuentoUsuarioYPromoReglas combines this 0
                // with DescuentoPromoReglas, which is also 0.
                return 0;
            }
            set
            {
                throw new MileLio.Commons.Exceptions.ErrorDeProgramacionException(string.Format("No se puede llamar al Set {0} de FacturaMedioPago.", "Descuento"));
            }
        }

        public decimal PrecioLineaImpuestoInc
        {
            get
            {
                // The line price, the line amount and the amount with discounts all equal the unit
                // figures, since Descuento is always 0 and Cantidad only carries a sign.
                return PrecioUnitarioImpuestoInc;
            }
        }

        public decimal ImporteLinea
        {
            get
            {
                return PrecioUnitario;
            }
        }

        public decimal ImporteLineaDescIncludios
        {
            get 
            {
                return ImporteLinea;
            }
        }

        public decimal TotalLinea
        {
            get
            {
                // The negated tax-included voucher amount: MontoIVAInc 122 gives -122.
                // TotalImpuesto works from this negative figure.
                return -PrecioUnitarioImpuestoInc;
            }
            set
            {
                throw new MileLio.Commons.Exceptions.ErrorDeProgramacionException(string.Format("No se puede llamar al Set {0} de FacturaMedioPago.", "TotalLinea"));
            }
        }

        public decimal Impuesto
        {
            get
            {
                // Returns the VAT rate in percent, as TotalImpuesto divides it by 100. ValeTemp
                // takes priority over the stored Vale when it has a TipoDocumento. If that
                // document type calculates taxes but no ImpuestoIVA is set, the getter calls
                // BreakIntoDebugger, mails support and throws ErrorDeProgramacionException.
                if (ValeTemp != null && ValeTemp.TipoDocumento != null)
                {
                    if(ValeTemp.TipoDocumento.CalculaImpuestos)
                        if (ValeTemp.ImpuestoIVA == null)
                        {
                            System.Windows.WindowExtensions.BreakIntoDebugger();
                            MileLio.Common.Utils.MailUtils.SendMailToSupport("ValeTemp.ImpuestoIVA == null en FacturaMedioPago ln 263", "", true);
                            throw new MileLio.Commons.Exceptions.ErrorDeProgramacionException("No está asignado el ImpuestoIVA en el ValeTemp");
                        }
                    return (decimal)ValeTemp.ImpuestoIVA.Tasa;
                }
                else if (MedioPagoVale != null)
                {
                    // A stored voucher without TipoDocumento also calls BreakIntoDebugger and
                    // mails support; if it has an ImpuestoIVA, that rate is returned at once.
                    if (MedioPagoVale.TipoDocumento == null)
                    {
                        System.Windows.WindowExtensions.BreakIntoDebugger();
                        MileLio.Common.Utils.MailUtils.SendMailToSupport("MedioPagoVale.TipoDocumento = null en FacturaMedioPago ln 267", "", true);
                        if (MedioPagoVale.ImpuestoIVA != null) return (decimal)MedioPagoVale.ImpuestoIVA.Tasa;
                    }
                    if (MedioPagoVale.TipoDocumento.CalculaImpuestos)
                        if (MedioPagoVale.ImpuestoIVA == null)
                        {
                            System.Windows.WindowExtensions.BreakIntoDebugger();
                            MileLio.Common.Utils.MailUtils.SendMailToSupport("MedioPagoVale.ImpuestoIVA == nul en FacturaMedioPago ln 281", "", true);
                            throw new MileLio.Commons.Exceptions.ErrorDeProgramacionException("No está asignado el ImpuestoIVA en el MedioPagoVale");
                        }
                    return (decimal)MedioPagoVale.ImpuestoIVA.Tasa;
                }
                else
                {
                    // With neither ValeTemp nor Vale available, the rate is 0 after the debugger
                    // call and the support mail, so TotalImpuesto then gives 0.
                    System.Windows.WindowExtensions.BreakIntoDebugger();
                    MileLio.Common.Utils.MailUtils.SendMailToSupport("Error en FacturaMedioPago ln 287", "", true);
                    return 0;
                }
            }
        }

        public string CodigoImpuesto
        {
            get
            {
                // Same priority as Impuesto: ValeTemp with a TipoDocumento first, then the stored
                // Vale. A missing ImpuestoIVA yields null through ?. unless ValeTemp's type
                // calculates taxes, which throws; with no voucher at all this calls
                // BreakIntoDebugger and returns null without mailing support.
                if (ValeTemp != null && ValeTemp.TipoDocumento != null)
                {
                    if (ValeTemp.TipoDocumento.CalculaImpuestos)
                        if (ValeTemp.ImpuestoIVA == null)
                        {
                            System.Windows.WindowExtensions.BreakIntoDebugger();
                            throw new MileLio.Commons.Exceptions.ErrorDeProgramacionException("No está asignado el ImpuestoIVA en el ValeTemp");
                        }
                    return ValeTemp.ImpuestoIVA?.Codigo;
                }
                else if (MedioPagoVale != null)
                {
                    return MedioPagoVale.ImpuestoIVA?.Codigo;
                }
                else
                {
                    System.Windows.WindowExtensions.BreakIntoDebugger();
                    return null;
                }
            }
        }

        public long? IDFacturaOrigenVenta
        {
            get
            {
                // The getter returns null and the setter throws, so no original sale can be
                // attached through this interface.
                return null;
            }
            set
            {
                throw new MileLio.Commons.Exceptions.ErrorDeProgramacionException(string.Format("No se puede llamar al Set {0} de FacturaMedioPago.", "IDFacturaOrigenVenta"));
            }
        }

        /// <summary>
        /// Index and the flags further down are plain auto-properties: not data members, so they
        /// are not serialized and their changes are not tracked.
        /// </summary>
        public int Index
        {
            get;
            set;
        }

        public string TextoLinea
        {
            get
            {
                // Combines two localized resource strings with the voucher's IDDocumento and
                // SerieYNroInterno; it requires Vale to be loaded.
                return "(" + MileLio.Commons.Properties.EntitiesFields.Vale_MedioPago_Cancelacion + ") " + MileLio.Commons.Properties.EntitiesFields.Property_ReferenciaShort + ": " + MedioPagoVale.IDDocumento + " Nro.: " + MedioPagoVale.SerieYNroInterno;
            }
            set
            {
                throw new MileLio.Commons.Exceptions.ErrorDeProgramacionException("No se puede setear el TextoLinea de un vale.");
            }
        }

        public string Comentario
        {
            get
            {
                return MedioPagoVale?.Comentario;
            }
            set
            {
                // Unlike the getter, the setter writes through to the voucher and requires Vale to
                // be loaded; the text is stored on the Vale, not on this line.
                MedioPagoVale.Comentario = value;
            }
        }

        public string TextoLote
        {
            get
            {
                return null;
            }
            set
            {
                throw new MileLio.Commons.Exceptions.ErrorDeProgramacionException("No se puede setear el TextoLote de un vale.");
            }
        }

        public bool IsVale
        {
            get
            {
                return IsValeMedioPago;
            }
        }

        public bool IsValeMedioPago
        {
            get
            {
                // Reads the loaded TipoMedioPago; IsVale simply forwards here.
                return TipoMedioPago.TipoMPago == TipoMPago.Vale;
            }
        }

        public bool IsValeAutoGenerado
        {
            get;
            set;
        }

        public bool AllowPrintVoucher
        {
            get;
            set;
        }

        public bool CambiarPrecio
        {
            get
            {
                // Price and description cannot be changed on a payment line, and the
                // product-related strings below (Talle, CodigoSKU, CodigoProducto, NombreProducto,
                // CodigoRubroShopping) all return empty.
                return false;
            }
        }

        public bool CambiarDescripcion
        {
            get
            {
                return false;
            }
        }

        public string Talle
        {
            get
            {
                return "";
            }
        }

        public string CodigoSKU
        {
            get
            {
                return "";
            }
        }

        public string CodigoProducto
        {
            get
            {
                return "";
            }
        }

        public string NombreProducto
        {
            get
            {
                return "";
            }
        }

        public string CodigoRubroShopping
        {
            get
            {
                return "";
            }
        }

        #endregion

        #region IFacturaMedioPagoTC

        public bool TarjetaCreditoEsDebito
        {
            get
            {
                // The IFacturaMedioPagoTC members read card data through
                // TarjetaCreditoPlanPagos.TarjetaCredito, so card lines need the plan and its card
                // loaded; other types get false, null or 0 without touching them.
                if (EsTarjetaCredito)
                    return TarjetaCreditoPlanPagos.TarjetaCredito.TipoTarjeta == TipoTarjeta.Debito;
                return false;
            }
        }

        public string TarjetaCreditoNombre
        {
            get 
            {
                if (EsTarjetaCredito)
                    return TarjetaCreditoPlanPagos.TarjetaCredito.Nombre;
                return null;
            }
        }

        public string TarjetaCreditoCodigo
        {
            get
            {
                if (EsTarjetaCredito)
                    return TarjetaCreditoPlanPagos.TarjetaCredito.Codigo;
                return null;
            }
        }

        public int TarjetaCreditoCuotas
        {
            get
            {
                // The installment count comes from the payment plan, not from this line;
                // CreateDetalleLinea prints the same value in parentheses.
                if (EsTarjetaCredito)
                    return TarjetaCreditoPlanPagos.Cuotas;
                return 0;
            }
        }

        public TipoTarjeta TarjetaCreditoTipoTarjeta
        {
            // A null raw value reads as the enum's zero value; writing stores the enum's int
            // through the tracked tTarjetaCreditoTipoTarjeta setter.
            get { return (TipoTarjeta)tTarjetaCreditoTipoTarjeta.GetValueOrDefault(); }
            set { tTarjetaCreditoTipoTarjeta = (int)value; }
        }

        #endregion

        #region ILineaFactura Members


        public TipoMPago TipoMPago
        {
            // The payment type that the adapter members, Detalle and Clone all use; it
            // dereferences TipoMedioPago, so each of those members requires the reference to be
            // loaded.
            get { return TipoMedioPago.TipoMPago; }
        }

        #endregion

        /// <summary>
        /// ValeTemp, IsValeViaConsulta, PromocionFinancieraTemp and PlanPagosTemp are untracked,
        /// unserialized holders; Impuesto and CodigoImpuesto prefer ValeTemp over Vale, and Clone
        /// fills the plan and promotion holders from the source references.
        /// </summary>
        public Vale ValeTemp { get; set; }

        public bool IsValeViaConsulta { get; set; }

        public PromocionFinanciera PromocionFinancieraTemp { get; set; }

        public PlanPagos PlanPagosTemp { get; set; }

        public decimal TotalImpuesto
        {
            // Extracts the tax contained in TotalLinea as total minus total divided by (1 + rate /
            // 100). Example: TotalLinea -122 and Impuesto 22 give -122 / 1.22 = -100, so the tax
            // is -122 - (-100) = -22, with the sign following TotalLinea.
            get { return TotalLinea - (TotalLinea / (1 + (Impuesto / 100))); }
        }

        public decimal TarjetaCreditoMontoAbsInteresCliente
        {
            get 
            {
                // Client interest is the total interest minus the shares absorbed by the bank and
                // the company, with missing amounts counted as 0: 30 - 10 - 5 = 15. A non-zero
                // MontoInteserClienteTemp replaces that result.
                if (MontoInteserClienteTemp == 0)
                    return (TarjetaCreditoMontoInteres ?? 0)
                        - (TarjetaCreditoMontoAbsInteresBanco ?? 0)
                        - (TarjetaCreditoMontoAbsInteresEmpresa ?? 0);
                else
                    return MontoInteserClienteTemp;
            }
        }

        public double DescuentoPromoReglas
        {
            get { return 0; }
            set { throw new MileLio.Commons.Exceptions.ErrorDeProgramacionException(string.Format("No se puede llamar al Set {0} de FacturaMedioPago.", "DescuentoPromoReglas")); }
        }

        public decimal DescuentoUsuarioYPromoReglas
        {
            // Factura.MultipicarDescuentos receives Descuento and DescuentoPromoReglas, both 0
            // here, the second converted from double to decimal.
            get { return Factura.MultipicarDescuentos(Descuento, (decimal)DescuentoPromoReglas); }
        }

        public double FactorPuntosGeneradosPromociones
        {
            // The float literal 1f is widened to the double 1.0.
            get { return 1f; }
        }

        public bool EsVoucherManual
        {
            get
            {
                // Only an explicit true in both nullable flags counts; null in either gives false.
                return TarjetaCreditoAutorizacionExterna == true && TarjetaCreditoAutorizacionManual == true;
            }
        }

        public string TipoAutorizacion
        {
            get
            {
                return GetTipoVoucherTC(TarjetaCreditoAutorizacionExterna, TarjetaCreditoAutorizacionManual);
            }
        }

        public static string GetTipoVoucherTC(bool? autorizacionExterna, bool? autorizacionManual)
        {
            // Only an explicit false external flag selects the first branch, so null behaves like
            // true. Examples: (false, true) gives Offline, (false, null) gives Online, (null,
            // true) gives Voucher Manual, (true, false) gives Externo. The manual flag likewise
            // counts only when explicitly true.
            if (autorizacionExterna == false)
            {
                if (autorizacionManual == true)
                    return "Offline";
                else return "Online";
            }
            else
            {
                if (autorizacionManual == true)
                    return "Voucher Manual";
                else return "Externo";
            }
        }

        /// <summary>
        /// TarjetaCreditoNroDGI, CodigoGTIN and TarjetaCreditoPropinaTmp are plain auto-properties:
        /// not data members, not tracked, and not copied by Clone.
        /// </summary>
        public string TarjetaCreditoNroDGI { get; set; }

        #endregion

        public string CodigoGTIN { get; set; }


        public string GetCodigoBarrasAdicionales(int numero)
        {
            throw new NotImplementedException();
        }

        public decimal TarjetaCreditoPropinaTmp { get; set; }

        #region Helpers
        #region MontoWrp
        /// <summary>
        /// Every instance gets its own amount wrapper bound to itself. Clone gives the copy a
        /// wrapper bound to the copy.
        /// </summary>
        public FacturaMedioPago()
        {
            MontoWrp = new FacturaMedioPagoMontoWrapper(this);
        }

        /// <summary>
        /// The data contract serializer creates instances without running constructors, and
        /// MontoWrp is not a data member, so it is null on an instance that came from
        /// deserialization.
        /// </summary>
        public FacturaMedioPagoMontoWrapper MontoWrp { get; set; }
        #endregion

        public FacturaMedioPago Self { get { return this; } }

        #region Detalle
        public string Detalle
        {
            // Applies CreateDetalleLinea to this line's own type, so it requires TipoMedioPago to
            // be loaded.
            get { return CreateDetalleLinea(TipoMPago, this); }
        }

        public static string CreateDetalleLinea(TipoMPago tipo, FacturaMedioPago medioPago)
        {
            // Cash needs no instance and works even with a null medioPago; for any other type a
            // null medioPago, or a type not listed in the switch, gives an empty string. The label
            // comes from TipoMPagoLabelConverter, called like a value converter with no target
            // type, parameter or culture.
            if (tipo == TipoMPago.Efectivo || medioPago != null)
            {
                switch (tipo)
                {
                    case TipoMPago.Efectivo:
                        return (new MileLio.Commons.Utils.TipoMPagoLabelConverter().Convert(TipoMPago.Efectivo, null, null, null)).ToString();
                    // A cheque prints the label, a space, then serie, " - " and number, for
                    // example the label followed by " A - 1234".
                    case TipoMPago.Cheque:
                        return (new MileLio.Commons.Utils.TipoMPagoLabelConverter().Convert(TipoMPago.Cheque, null, null, null)).ToString() + " " + 
                            medioPago.ChequeSerie + " - " + medioPago.ChequeNumero;
                    case TipoMPago.Vale:
                        return (new MileLio.Commons.Utils.TipoMPagoLabelConverter().Convert(TipoMPago.Vale, null, null, null)).ToString() + " " +
                            medioPago.Vale.SerieYNroInterno;
                    // A card prints the card name with the installment count in parentheses, such
                    // as the name followed by " (3)"; it requires the plan and its card to be
                    // loaded.
                    case TipoMPago.Tarjeta:
                        return medioPago.TarjetaCreditoPlanPagos.TarjetaCredito.Nombre + " (" +
                            medioPago.TarjetaCreditoPlanPagos.Cuotas + ")";
                    case TipoMPago.TarjetaFidelizacion:
                        // A loyalty card prints the program name, " - " and the customer's Puntos,
                        // read through TarjetaFidFidelizacionCliente.
                        return medioPago.TarjetaFidFidelizacionCliente.TarjetaFidelizacion.Nombre + " - " +
                            medioPago.TarjetaFidFidelizacionCliente.Puntos;
                    case TipoMPago.Externo:
                        // External payments put the comments first and the number second, the
                        // reverse of the cheque order.
                        return medioPago.ExternoComentarios + " - " + medioPago.ExternoNumero;
                    default:
                        break;
                }
            }
            return "";
        }
        #endregion

        public FacturaMedioPago Clone(bool cloneWithNavigations = false)
        {
            // Produces a new, unsaved line. The key, IDFactura, RowVersion, Factura,
            // DocDevolucionIVAPromo and its key, the child collections and the temporary amounts
            // are not copied. By default only keys are copied for references; with
            // cloneWithNavigations true the reference objects are shared too, and each assignment
            // runs its Fixup, adding the copy to the related entity's inverse collection.
            FacturaMedioPago c = new FacturaMedioPago();

            // The key comes from ReferenceNulleableID over the Cotizacion reference; if the
            // reference is assigned next, FixupCotizacion overwrites IDCotizacion with that
            // object's IDMonedaCotizacion.
            c.IDCotizacion = this.ReferenceNulleableID(x => x.Cotizacion);
            if (cloneWithNavigations)
                c.Cotizacion = this.Cotizacion;

            c.Dato1 = this.Dato1;
            c.Dato2 = this.Dato2;
            c.Dato3 = this.Dato3;
            c.Dato4 = this.Dato4;
            c.Dato5 = this.Dato5;
            c.Dato6 = this.Dato6;
            c.FechaCreacion = this.FechaCreacion;
            c.FechaModificacion = this.FechaModificacion;
            c.UsrCreacion = this.UsrCreacion;
            c.UsrModificacion = this.UsrModificacion;

            c.ChequeCodigoAutorizacion = this.ChequeCodigoAutorizacion;
            c.ChequeFecha = this.ChequeFecha;

            // Here the reference is assigned before the key: FixupChequeBanco writes IDChequeBanco
            // first, then the copied key is written, and if the source's key and reference
            // disagree the key setter clears the copied reference.
            if (cloneWithNavigations)
                c.ChequeBanco = ChequeBanco;
            c.IDChequeBanco = this.IDChequeBanco;

            c.ChequeNumero = this.ChequeNumero;
            c.ChequeSerie = this.ChequeSerie;
            c.ChequeTitular = this.ChequeTitular;
            c.EfectivoComentarios = this.EfectivoComentarios;
            c.ExternoComentarios = this.ExternoComentarios;
            c.ExternoNumero = this.ExternoNumero;
            c.ExternoVencimiento = this.ExternoVencimiento;
            c.TarjetaCreditoAutorizacionExterna = this.TarjetaCreditoAutorizacionExterna;
            c.TarjetaCreditoAutorizacionManual = this.TarjetaCreditoAutorizacionManual;
            if (cloneWithNavigations)
                c.TarjetaCreditoBanco = this.TarjetaCreditoBanco;

            c.TarjetaCreditoAutorizacion = this.TarjetaCreditoAutorizacion;
            c.TarjetaCreditoDocIdentidad = this.TarjetaCreditoDocIdentidad;
            c.TarjetaCreditoDocTransact = this.TarjetaCreditoDocTransact;
            c.TarjetaCreditoEsDevolucion = this.TarjetaCreditoEsDevolucion;
            c.TarjetaCreditoFechaCobro = this.TarjetaCreditoFechaCobro;
            c.TarjetaCreditoFechaDevuelto = this.TarjetaCreditoFechaDevuelto;
            c.IDTarjetaCreditoBanco = this.IDTarjetaCreditoBanco;
            // The plan and promotion keys are written before their references further down, so
            // when references are cloned their Fixup methods overwrite these keys from the
            // objects; the card bank reference, assigned earlier, is instead checked against the
            // key written just above.
            c.IDTarjetaCreditoPlanPagos = this.IDTarjetaCreditoPlanPagos;
            c.IDTarjetaCreditoPromocion = this.IDTarjetaCreditoPromocion;
            c.TarjetaCreditoIDTerminal = this.TarjetaCreditoIDTerminal;
            c.TarjetaCreditoLecturaManual = this.TarjetaCreditoLecturaManual;
            c.TarjetaCreditoLote = this.TarjetaCreditoLote;
            c.TarjetaCreditoMontoAbsInteresBanco = this.TarjetaCreditoMontoAbsInteresBanco;
            c.TarjetaCreditoMontoAbsInteresEmpresa = this.TarjetaCreditoMontoAbsInteresEmpresa;
            c.TarjetaCreditoMontoArancel = this.TarjetaCreditoMontoArancel;
            c.TarjetaCreditoMontoInteres = this.TarjetaCreditoMontoInteres;
            c.TarjetaCreditoNroTicket = this.TarjetaCreditoNroTicket;
            c.TarjetaCreditoNumero = this.TarjetaCreditoNumero;
            c.TarjetaCreditoBIN = this.TarjetaCreditoBIN;
            c.TarjetaCreditoCodComercio = this.TarjetaCreditoCodComercio;
            c.TarjetaCreditoDevIVATexto = this.TarjetaCreditoDevIVATexto;
            c.TarjetaCreditoMontoReintegroImp = this.TarjetaCreditoMontoReintegroImp;
            c.TarjetaCreditoTextoReintegroImp = this.TarjetaCreditoTextoReintegroImp;
            c.TarjetaCreditoTipoCuenta = this.TarjetaCreditoTipoCuenta;
            if (cloneWithNavigations)
                c.TarjetaCreditoPlanPagos = this.TarjetaCreditoPlanPagos;
            c.TarjetaCreditoTipoTarjeta = this.TarjetaCreditoTipoTarjeta;
            c.TarjetaCreditoTitular = this.TarjetaCreditoTitular;
            c.TarjetaCreditoVencimiento = this.TarjetaCreditoVencimiento;
            c.TarjetaCreditoMontoDtoFactura = this.TarjetaCreditoMontoDtoFactura;
            c.TarjetaCreditoMontoDtoEstadoCta = this.TarjetaCreditoMontoDtoEstadoCta;
            if (cloneWithNavigations)
                c.TarjetaCreditoPromocionFinanciera = this.TarjetaCreditoPromocionFinanciera;
            // The holders are filled whether or not references are cloned, giving the copy access
            // to the plan and promotion without listing it in their inverse collections.
            c.PlanPagosTemp = this.TarjetaCreditoPlanPagos;
            c.PromocionFinancieraTemp = this.TarjetaCreditoPromocionFinanciera;

            if (cloneWithNavigations)
                c.TarjetaFidFidelizacionCliente = this.TarjetaFidFidelizacionCliente;
            c.TarjetaFidIDFidelizacionCliente = this.TarjetaFidIDFidelizacionCliente;
            if (cloneWithNavigations)
                c.TarjetaFidFidelizacionCliente = this.TarjetaFidFidelizacionCliente;

            // This branch runs only for voucher lines; since it reads TipoMPago, Clone always
            // requires TipoMedioPago loaded on the source. For other types the voucher fields of
            // the copy stay at their defaults.
            if (this.TipoMPago == TipoMPago.Vale)
            {
                c.IsValeViaConsulta = this.IsValeViaConsulta;
                c.ValeTemp = this.ValeTemp;

                // Vale falls back to ValeTemp. A voucher for which IsNewEntity is true is cloned
                // deeply and attached, so the copy gets its own unsaved voucher; assigning it runs
                // FixupVale, which lists the copy in that voucher's FacturaMediosPagoUso and
                // copies its IDDocumento.
                Vale vale = this.Vale ?? this.ValeTemp;
                if (vale != null && vale.IsNewEntity())
                {
                    Vale cVale = vale.Clone(cloneWithNavigations);

                    c.Vale = cVale;
                }
                else
                {
                    // An existing voucher is shared by ID, with the reference added only on
                    // request; when no voucher object exists at all, the source's stored
                    // ValeIDDocumento is copied as is.
                    c.ValeIDDocumento = vale != null ? vale.ID : this.ValeIDDocumento;
                    if (cloneWithNavigations)
                        c.Vale = vale;
                }
            }
            c.IDTipoMedioPago = this.ReferenceID(x => x.TipoMedioPago);
            if (cloneWithNavigations)
                c.TipoMedioPago = this.TipoMedioPago;
            c.Descripcion = this.Descripcion;
            // The currency key comes from ReferenceNulleableID over Moneda, and with references
            // cloned FixupMoneda then rewrites IDMoneda from the shared Moneda object.
            c.IDMoneda = this.ReferenceNulleableID(x => x.Moneda);
            if (cloneWithNavigations)
                c.Moneda = this.Moneda;
            c.Monto = this.Monto;
            // The clone gets a wrapper bound to itself, not to the source.
            c.MontoWrp = new FacturaMedioPagoMontoWrapper(c);
            // The exchange value is copied as stored, not recalculated from Cotizacion.
            c.ValorCotizacion = this.ValorCotizacion;

            return c;
        }
        #endregion
    }
}
