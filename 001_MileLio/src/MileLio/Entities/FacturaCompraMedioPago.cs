/*
 * Models one payment line of a purchase invoice as a self-tracking entity. Scalar properties hold
 * the amount, exchange rate, cheque and card details, audit stamps and foreign keys, and
 * navigation properties hold the related invoice, currency, payment type, issued cheque, received
 * cheque and card. Each scalar setter records the old value in the ObjectChangeTracker and raises
 * PropertyChanged, which moves an unchanged entity to Modified. Each navigation setter runs a
 * fixup that copies the related key into the foreign key, updates the inverse collection where one
 * exists, records the original reference and starts tracking on the new entity; foreign-key
 * setters in turn detach a loaded navigation whose key no longer matches. IsDeserializing turns
 * this off while the serializer rebuilds the object, and tracking is enabled once it finishes.
 */
namespace MileLio.Entities
{
    using MileLio.Commons.Exceptions.Validation;
    using MileLio.Commons.Interfaces;
    using MileLio.Commons.Utils;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using UniqueConstraint = MileLio.Commons.Utils.UniqueConstraint;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// The known types let the data contract serializer resolve each related entity that can appear
    /// in the graph. IsReference writes shared objects once and refers to them afterwards, which
    /// the graph needs because the invoice's MediosPago collection points back at this entity while
    /// this entity points at the invoice.
    /// </summary>
    [KnownType(typeof(ChequeEmitido)), KnownType(typeof(FacturaCompra)), KnownType(typeof(FacturaMedioPago)), KnownType(typeof(Moneda)), KnownType(typeof(TarjetaCredito)), KnownType(typeof(TipoMedioPago))]
    [DataContract(IsReference=true)]
    public class FacturaCompraMedioPago : ISTEntity, IFacturaMedioPago, IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity
    {
        
        /// <summary>
        /// Optional explicit payment kind; while null, the TipoMPago property falls back to the
        /// kind of the loaded TipoMedioPago.
        /// </summary>
        private TipoMPago? _TipoMPago;
        /// <summary>
        /// Primary key, exposed both as ID and as IDFacturaCMedioPago.
        /// </summary>
        private long _iDFacturaCMedioPago;
        private decimal _monto;
        private long _iDFacturaCompra;
        private long _iDMoneda;
        private decimal _valorCotizacion;
        private long _iDTipoMedioPago;
        private string _descripcion;
        /// <summary>
        /// Nullable foreign keys, which their fixups set to null when the matching navigation is
        /// cleared; the non-nullable IDFacturaCompra, IDMoneda and IDTipoMedioPago instead keep
        /// their last value.
        /// </summary>
        private long? _iDChequeEmitido;
        private long? _iDChequeRecibido;
        private string _chequeTitular;
        private string _chequeNumero;
        private string _chequeSerie;
        private long? _chequeIDBanco;
        private DateTime? _chequeFecha;
        private string _comentarios;
        private long? _iDTarjetaCredito;
        private long? _tarjetaCreditoNumero;
        private string _tarjetaCreditoTitular;
        private long _usrCreacion;
        private System.DateTime _fechaCreacion;
        private long? _usrModificacion;
        private System.DateTime? _fechaModificacion;
        private byte[] _rowVersion;
        private double? _dato1;
        private double? _dato2;
        private double? _dato3;
        private string _dato4;
        private string _dato5;
        private string _dato6;
        /// <summary>
        /// Related entities, each kept in step with its foreign-key field by the Fixup methods
        /// further down.
        /// </summary>
        private ChequeEmitido _chequeEmitido;
        private FacturaCompra _facturaCompra;
        private FacturaMedioPago _chequeRecibido;
        private Moneda _moneda;
        private TarjetaCredito _tarjetaCredito;
        private TipoMedioPago _tipoMedioPago;
        /// <summary>
        /// Created on the first read of ChangeTracker, so callers never see it null through that
        /// property.
        /// </summary>
        private ObjectChangeTracker _changeTracker;

        #region ISTEntity Members
        /// <summary>
        /// Throws InvalidPropertyValueException naming the first field that fails, checking in the
        /// order written, so an entity missing both invoice and currency reports only the invoice.
        /// A related entity counts as present when either its navigation is loaded or its key is
        /// non-zero.
        /// </summary>
        public void Validate()
        {
            if (IDFacturaCompra == 0 && this.FacturaCompra == null) { throw new InvalidPropertyValueException(this, "Factura"); }
            // Currency may be left out only when the payment type is loaded and is
            // TarjetaFidelizaciónCliente; with no TipoMedioPago loaded, a missing currency always
            // fails.
            if (this.Moneda == null && IDMoneda == 0 && (TipoMedioPago == null || TipoMedioPago.TipoMPago != TipoMPago.TarjetaFidelizaciónCliente)) { throw new InvalidPropertyValueException(this, "Moneda"); }

            // Type-specific rules run only when the TipoMedioPago navigation is loaded; with just
            // IDTipoMedioPago set, neither the exchange rate nor the cheque or card fields are
            // checked.
            if (this.TipoMedioPago != null)
            {
                // A zero exchange rate is rejected for every loaded payment type, cash included;
                // negative rates pass this check.
                if (ValorCotizacion == 0) { throw new InvalidPropertyValueException(this, "ValorCotizacion"); }
                switch (this.TipoMedioPago.TipoMPago)
                {
                    case TipoMPago.Cheque:
                        // A cheque payment must carry both a number and a series, each tested with
                        // the IsNullOrWhiteSpace helper.
                        if (ChequeNumero.IsNullOrWhiteSpace()) { throw new InvalidPropertyValueException(this, "ChequeNumero"); }
                        if (ChequeSerie.IsNullOrWhiteSpace()) { throw new InvalidPropertyValueException(this, "ChequeSerie"); }
                        break;
                    case TipoMPago.Efectivo:
                        break;
                    case TipoMPago.NotaCredito:
                        break;
                    case TipoMPago.TarjetaCredito:
                        // This is a lifted comparison on a nullable value: a null
                        // TarjetaCreditoNumero compares false and passes, and only an actual
                        // negative such as -1 is rejected.
                        if (TarjetaCreditoNumero < 0) { throw new InvalidPropertyValueException(this, "Numero", this.TarjetaCreditoNumero, "[>=0]"); }
                        // A card payment needs its card, either loaded as TarjetaCredito or
                        // referenced through IDTarjetaCredito.
                        if (IDTarjetaCredito == 0 && this.TarjetaCredito == null) { throw new InvalidPropertyValueException(this, "PlanPagos"); }
                        break;
                    // Loyalty-card and voucher payment types are rejected whenever the type is
                    // loaded, whatever the other fields hold.
                    case TipoMPago.TarjetaFidelizaciónCliente:
                        throw new InvalidPropertyValueException(this, "TarjetaFidFidelizacionCliente");
                    case TipoMPago.Vale:
                        throw new InvalidPropertyValueException(this, "Vale");
                    // Any other kind, like cash and credit notes above, needs nothing beyond the
                    // non-zero exchange rate.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Declares no unique constraints; callers receive null rather than an empty list.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return null;
        }
        #endregion

        #region ISTPaymentMedium Members

        public bool EsTarjetaCredito { get { throw new NotImplementedException(); } }

        public bool EsTarjetaFidelizacion { get { throw new NotImplementedException(); } }

        public string TipoMedioPagoDesc { get { throw new NotImplementedException(); } }

        public string TipoMedioPagoCodigo { get { throw new NotImplementedException(); } }

        public string MonedaCodigo { get { throw new NotImplementedException(); } }
        public string MonedaSimbolo { get { throw new NotImplementedException(); } }
        
        public string NroTarjetaCredito { get { throw new NotImplementedException(); } }
        public string TarjetaCreditoCodigo { get { throw new NotImplementedException(); } }
        
        public bool? TarjetaCreditoAutorizacionExterna { get { throw new NotImplementedException(); } }

        public string NroAutorizacion { get { throw new NotImplementedException(); } }
        public string Lote { get { throw new NotImplementedException(); } }
        public string NroDocumentoIdentidadCliente { get { throw new NotImplementedException(); } }
        
        
        public string TitularTarjeta { get { throw new NotImplementedException(); } }

        public string NumeroTicket { get { throw new NotImplementedException(); } }

        #endregion
        
        #region Métodos no Implementados

        public int TarjetaCreditoCuotas { get { throw new NotImplementedException(); } }
        
        public bool TarjetaCreditoEsDebito { get { throw new NotImplementedException(); } }
        
        #endregion

        #region IFacturaMedioPago Members

        /// <summary>
        /// Returns the explicit kind when one was assigned, otherwise reads it from TipoMedioPago,
        /// so with neither available the getter throws a NullReferenceException. The setter takes a
        /// non-nullable value, so once assigned the explicit kind cannot be cleared through this
        /// property.
        /// </summary>
        public TipoMPago TipoMPago { get { return this._TipoMPago ?? this.TipoMedioPago.TipoMPago; } set { _TipoMPago = value; } }
        #endregion

        
        #region Primitive Properties
    
        /// <summary>
        /// Read-only alias of the key for code working through the entity interfaces; left out of
        /// serialization because IDFacturaCMedioPago already carries the value.
        /// </summary>
        [IgnoreDataMember()]
        public long ID
        {
            get { return _iDFacturaCMedioPago; }
        }
        
        /// <summary>
        /// Key column name available without an instance; it matches the instance IDPropertyName.
        /// </summary>
        [DataMember()]
        public static string StaticIDPropertyName
        {
            get { return "IDFacturaCMedioPago"; }
        }
    
        [IgnoreDataMember()]
        public string IDPropertyName
        {
            get { return "IDFacturaCMedioPago"; }
        }
    
        /// <summary>
        /// The key is a single column, so ID alone identifies the row.
        /// </summary>
        [DataMember()]
        public static bool StaticHasOnePropertyID
        {
            get { return true; }
        }
    
        [IgnoreDataMember()]
        public bool HasOnePropertyID
        {
            get { return true; }
        }
    
        [DataMember()]
        public long IDFacturaCMedioPago
        {
            get { return _iDFacturaCMedioPago; }
            set
            {
                // Key changes are refused once tracking is on and the entity is in any state
                // except Added, because a stored row is identified by this value. Unlike the other
                // scalar setters, no original value is recorded here.
                if (_iDFacturaCMedioPago != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDFacturaCMedioPago' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDFacturaCMedioPago = value;
                    OnPropertyChanged("IDFacturaCMedioPago");
                }
            }
        }
    
        [DataMember()]
        public decimal Monto
        {
            get { return _monto; }
            set
            {
                if (_monto != value)
                {
                    // Same sequence as every scalar setter below: ignore an equal value, record
                    // the old value before overwriting it, then notify, which also turns an
                    // Unchanged entity into Modified.
                    ChangeTracker.RecordOriginalValue("Monto", _monto);
                    _monto = value;
                    OnPropertyChanged("Monto");
                }
            }
        }
    
        [DataMember()]
        public long IDFacturaCompra
        {
            get { return _iDFacturaCompra; }
            set
            {
                if (_iDFacturaCompra != value)
                {
                    ChangeTracker.RecordOriginalValue("IDFacturaCompra", _iDFacturaCompra);
                    // A loaded invoice whose IDDocumento differs is dropped so the key and the
                    // reference cannot disagree. Dropping it runs FixupFacturaCompra, which takes
                    // this entity out of the old invoice's MediosPago but leaves the key alone,
                    // and then the new value is stored. When the call comes from the fixup itself
                    // the IDs already match, so the invoice stays attached. The check is skipped
                    // while deserializing so incoming values are stored as they arrive.
                    if (!IsDeserializing)
                    {
                        if (this.FacturaCompra != null && this.FacturaCompra.IDDocumento != value)
                        {
                            this.FacturaCompra = null;
                        }
                    }
                    _iDFacturaCompra = value;
                    OnPropertyChanged("IDFacturaCompra");
                }
            }
        }
    
        [DataMember()]
        public long IDMoneda
        {
            get { return _iDMoneda; }
            set
            {
                if (_iDMoneda != value)
                {
                    ChangeTracker.RecordOriginalValue("IDMoneda", _iDMoneda);
                    // Same consistency rule as IDFacturaCompra: a loaded currency with a different
                    // IDMoneda is detached before the new key is stored.
                    if (!IsDeserializing)
                    {
                        if (this.Moneda != null && this.Moneda.IDMoneda != value)
                        {
                            this.Moneda = null;
                        }
                    }
                    _iDMoneda = value;
                    OnPropertyChanged("IDMoneda");
                }
            }
        }
    
        [DataMember()]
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
    
        [DataMember()]
        public long IDTipoMedioPago
        {
            get { return _iDTipoMedioPago; }
            set
            {
                if (_iDTipoMedioPago != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoMedioPago", _iDTipoMedioPago);
                    // A loaded payment type with a different key is detached, after which Validate
                    // skips the type-specific rules and TipoMPago can only return an explicitly
                    // assigned kind.
                    if (!IsDeserializing)
                    {
                        if (this.TipoMedioPago != null && this.TipoMedioPago.IDTipoMedioPago != value)
                        {
                            this.TipoMedioPago = null;
                        }
                    }
                    _iDTipoMedioPago = value;
                    OnPropertyChanged("IDTipoMedioPago");
                }
            }
        }
    
        [DataMember()]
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
    
        [DataMember()]
        public long? IDChequeEmitido
        {
            get { return _iDChequeEmitido; }
            set
            {
                if (_iDChequeEmitido != value)
                {
                    ChangeTracker.RecordOriginalValue("IDChequeEmitido", _iDChequeEmitido);
                    // Detaching a mismatched cheque runs FixupChequeEmitido, which first sets
                    // IDChequeEmitido to null through this same setter; this call then stores the
                    // requested value. Example: with cheque 5 loaded, assigning 7 passes through
                    // null and ends at 7, raising PropertyChanged twice.
                    if (!IsDeserializing)
                    {
                        if (this.ChequeEmitido != null && this.ChequeEmitido.IDChequeEmitido != value)
                        {
                            this.ChequeEmitido = null;
                        }
                    }
                    _iDChequeEmitido = value;
                    OnPropertyChanged("IDChequeEmitido");
                }
            }
        }
    
        [DataMember()]
        public long? IDChequeRecibido
        {
            get { return _iDChequeRecibido; }
            set
            {
                if (_iDChequeRecibido != value)
                {
                    ChangeTracker.RecordOriginalValue("IDChequeRecibido", _iDChequeRecibido);
                    // The received cheque is a FacturaMedioPago, so its key is compared through
                    // IDFacturaMediopago; a mismatch detaches it and, as with the issued cheque,
                    // the key passes through null before taking the new value.
                    if (!IsDeserializing)
                    {
                        if (this.ChequeRecibido != null && this.ChequeRecibido.IDFacturaMediopago != value)
                        {
                            this.ChequeRecibido = null;
                        }
                    }
                    _iDChequeRecibido = value;
                    OnPropertyChanged("IDChequeRecibido");
                }
            }
        }
    
        [DataMember()]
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
    
        [DataMember()]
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
    
        [DataMember()]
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
    
        [DataMember()]
        public long? ChequeIDBanco
        {
            get { return _chequeIDBanco; }
            set
            {
                if (_chequeIDBanco != value)
                {
                    ChangeTracker.RecordOriginalValue("ChequeIDBanco", _chequeIDBanco);
                    _chequeIDBanco = value;
                    OnPropertyChanged("ChequeIDBanco");
                }
            }
        }
    
        [DataMember()]
        public Nullable<DateTime> ChequeFecha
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
    
        [DataMember()]
        public string Comentarios
        {
            get { return _comentarios; }
            set
            {
                if (_comentarios != value)
                {
                    ChangeTracker.RecordOriginalValue("Comentarios", _comentarios);
                    _comentarios = value;
                    OnPropertyChanged("Comentarios");
                }
            }
        }
    
        [DataMember()]
        public long? IDTarjetaCredito
        {
            get { return _iDTarjetaCredito; }
            set
            {
                if (_iDTarjetaCredito != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTarjetaCredito", _iDTarjetaCredito);
                    // Same detaching rule as the cheque keys; FixupTarjetaCredito nulls the key on
                    // the way before the requested value is stored.
                    if (!IsDeserializing)
                    {
                        if (this.TarjetaCredito != null && this.TarjetaCredito.IDTarjetaCredito != value)
                        {
                            this.TarjetaCredito = null;
                        }
                    }
                    _iDTarjetaCredito = value;
                    OnPropertyChanged("IDTarjetaCredito");
                }
            }
        }
    
        [DataMember()]
        public long? TarjetaCreditoNumero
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
    
        [DataMember()]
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
    
        [DataMember()]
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
    
        [DataMember()]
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
    
        [DataMember()]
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
    
        [DataMember()]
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
    
        [DataMember()]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // Arrays are compared by reference, so assigning a new array holding the same
                // bytes still counts as a change and records the old array.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
    
        [DataMember()]
        public Nullable<double> Dato1
        {
            get { return _dato1; }
            set
            {
                // Lifted comparison on double?: null to null is no change, null to 0 is a change,
                // and because NaN never equals itself, assigning NaN over NaN is recorded each
                // time.
                if (_dato1 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato1", _dato1);
                    _dato1 = value;
                    OnPropertyChanged("Dato1");
                }
            }
        }
    
        [DataMember()]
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
    
        [DataMember()]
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
    
        [DataMember()]
        public string Dato4
        {
            get { return _dato4; }
            set
            {
                // String inequality compares contents, so assigning an equal but distinct string
                // instance is ignored.
                if (_dato4 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato4", _dato4);
                    _dato4 = value;
                    OnPropertyChanged("Dato4");
                }
            }
        }
    
        [DataMember()]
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
    
        [DataMember()]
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

        #endregion

        #region Navigation Properties
    
        [DataMember()]
        public ChequeEmitido ChequeEmitido
        {
            get { return _chequeEmitido; }
            set
            {
                // Compares by reference, so a different instance carrying the same key is still a
                // change. With the tracker's ManualPropertySet flag on, only the field is
                // assigned: no fixup, no key copy, no notification, and the previous value is not
                // captured.
                if (!ReferenceEquals(_chequeEmitido, value))
                {
                    ChequeEmitido previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _chequeEmitido;
                    _chequeEmitido = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // The fixup runs before notification so listeners already see the updated
                        // IDChequeEmitido and the cheque's updated collection.
                        FixupChequeEmitido(previousValue);
                        OnNavigationPropertyChanged("ChequeEmitido");
                    }
                }
            }
        }
    
        [DataMember()]
        public FacturaCompra FacturaCompra
        {
            get { return _facturaCompra; }
            set
            {
                if (!ReferenceEquals(_facturaCompra, value))
                {
                    FacturaCompra previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _facturaCompra;
                    _facturaCompra = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // Example: assigning an invoice with IDDocumento 42 adds this entity to
                        // its MediosPago and leaves IDFacturaCompra at 42 before PropertyChanged
                        // reports FacturaCompra.
                        FixupFacturaCompra(previousValue);
                        OnNavigationPropertyChanged("FacturaCompra");
                    }
                }
            }
        }
    
        [DataMember()]
        public FacturaMedioPago ChequeRecibido
        {
            get { return _chequeRecibido; }
            set
            {
                if (!ReferenceEquals(_chequeRecibido, value))
                {
                    FacturaMedioPago previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _chequeRecibido;
                    _chequeRecibido = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // The fixup moves this entity between the old and new cheques'
                        // ChequeEnFacturaCompras collections and copies the cheque's key.
                        FixupChequeRecibido(previousValue);
                        OnNavigationPropertyChanged("ChequeRecibido");
                    }
                }
            }
        }
    
        [DataMember()]
        public Moneda Moneda
        {
            get { return _moneda; }
            set
            {
                if (!ReferenceEquals(_moneda, value))
                {
                    Moneda previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _moneda;
                    _moneda = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // Assigning null leaves IDMoneda at its last value, because FixupMoneda
                        // only copies a key when a currency is present.
                        FixupMoneda(previousValue);
                        OnNavigationPropertyChanged("Moneda");
                    }
                }
            }
        }
    
        [DataMember()]
        public TarjetaCredito TarjetaCredito
        {
            get { return _tarjetaCredito; }
            set
            {
                if (!ReferenceEquals(_tarjetaCredito, value))
                {
                    TarjetaCredito previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _tarjetaCredito;
                    _tarjetaCredito = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // Assigning null here also sets IDTarjetaCredito to null through the
                        // fixup.
                        FixupTarjetaCredito(previousValue);
                        OnNavigationPropertyChanged("TarjetaCredito");
                    }
                }
            }
        }
    
        [DataMember()]
        public TipoMedioPago TipoMedioPago
        {
            get { return _tipoMedioPago; }
            set
            {
                if (!ReferenceEquals(_tipoMedioPago, value))
                {
                    TipoMedioPago previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _tipoMedioPago;
                    _tipoMedioPago = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // As with currency, assigning null keeps IDTipoMedioPago, although the
                        // TipoMPago fallback and Validate no longer see a type.
                        FixupTipoMedioPago(previousValue);
                        OnNavigationPropertyChanged("TipoMedioPago");
                    }
                }
            }
        }

        #endregion
        
        #region Changed Methods

        /// <summary>
        /// Added and Deleted are kept so a pending insert or delete is not turned into an update;
        /// any other state becomes Modified before subscribers are told.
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
        /// Navigation changes only notify and leave State alone; the state moves through the
        /// foreign-key setters that the fixups call.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
        
        #region INotifyPropertyChanged Members
    
        /// <summary>
        /// The public event is implemented explicitly, so subscribers attach through
        /// INotifyPropertyChanged, while the raise methods invoke this private backing event.
        /// </summary>
        private event PropertyChangedEventHandler _propertyChanged;
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        #endregion

        #region Change Tracking

        [DataMember()]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Creates the tracker on demand and subscribes to its state changes, so deletion
                // handling is in place from the first use.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Moves the state-changing subscription from the old tracker to the new one, so a
                // replaced tracker no longer reaches this entity. A null value is accepted, and
                // the next read then creates a fresh tracker.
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
            // On a move to Deleted, every navigation is cleared; through the fixups this takes the
            // entity out of the invoice's and cheques' collections and nulls the nullable foreign
            // keys, while IDFacturaCompra, IDMoneda and IDTipoMedioPago keep their values.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        /// <summary>
        /// Handler for another object's ObjectStateChanging event; when that sender moves to
        /// Deleted, MarkAsDeleted is called on this entity. Nothing in this class subscribes it.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
    	/// <summary>
    	/// True between the OnDeserializing and OnDeserialized callbacks; setters and fixups check
    	/// it so keys and navigations read from the stream are stored without clearing or rewriting
    	/// each other.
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
            // Tracking is switched on only after the whole object has been read, so none of the
            // deserialized values are recorded as changes.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Each assignment goes through its normal setter, so the fixups run for each one unless
        /// ManualPropertySet is on.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            this.ChequeEmitido = null;
            this.FacturaCompra = null;
            this.ChequeRecibido = null;
            this.Moneda = null;
            this.TarjetaCredito = null;
            this.TipoMedioPago = null;
        }

        #endregion

        #region Association Fixup
    
        /// <summary>
        /// Runs after the ChequeEmitido setter has stored the new value: it takes this entity out
        /// of the old cheque's FacturaCompraMPUtilizado, adds it to the new one's if absent, copies
        /// the key and records the original reference. With skipKeys set, clearing the cheque
        /// leaves IDChequeEmitido alone; the setter uses the default.
        /// </summary>
        private void FixupChequeEmitido(ChequeEmitido previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null)
            {
                // The Contains checks keep each collection from gaining duplicates or being asked
                // to remove an entry it lacks.
                if (previousValue.FacturaCompraMPUtilizado.Contains(this))
                {
                    previousValue.FacturaCompraMPUtilizado.Remove(this);
                }
            }
    
            if (ChequeEmitido != null)
            {
                if (!ChequeEmitido.FacturaCompraMPUtilizado.Contains(this))
                {
                    ChequeEmitido.FacturaCompraMPUtilizado.Add(this);
                }
                // Copying the key goes through the IDChequeEmitido setter, whose mismatch check
                // then finds equal IDs and keeps the cheque attached.
                IDChequeEmitido = ChequeEmitido.IDChequeEmitido;
            }
            else if (!skipKeys)
            {
                IDChequeEmitido = null;
            }
    
            // If the new reference is the one already recorded as original, the change has been
            // undone and the entry is removed; otherwise the previous reference is recorded.
            // Example: replacing cheque A with B records A, and putting A back finds A recorded
            // and removes the entry.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("ChequeEmitido") && ChangeTracker.OriginalValues["ChequeEmitido"] == ChequeEmitido)
                {
                    ChangeTracker.OriginalValues.Remove("ChequeEmitido");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ChequeEmitido", previousValue);
                }
                // A newly attached cheque that is not yet tracking is started, so later edits to
                // it are recorded as well.
                if (ChequeEmitido != null && !ChequeEmitido.ChangeTracker.ChangeTrackingEnabled)
                {
                    ChequeEmitido.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Mirrors FixupChequeEmitido against the invoice's MediosPago collection, except that
        /// clearing the invoice does not touch IDFacturaCompra, which is non-nullable.
        /// </summary>
        private void FixupFacturaCompra(FacturaCompra previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null)
            {
                if (previousValue.MediosPago.Contains(this))
                {
                    previousValue.MediosPago.Remove(this);
                }
            }
    
            if (FacturaCompra != null)
            {
                if (!FacturaCompra.MediosPago.Contains(this))
                {
                    FacturaCompra.MediosPago.Add(this);
                }
                // Copies the invoice's IDDocumento, not an ID property, into the foreign key.
                IDFacturaCompra = FacturaCompra.IDDocumento;
            }
    
            // Same original-value bookkeeping as for the cheque: reverting to the recorded invoice
            // removes the entry, any other change records the previous one.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("FacturaCompra") && ChangeTracker.OriginalValues["FacturaCompra"] == FacturaCompra)
                {
                    ChangeTracker.OriginalValues.Remove("FacturaCompra");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("FacturaCompra", previousValue);
                }
                if (FacturaCompra != null && !FacturaCompra.ChangeTracker.ChangeTrackingEnabled)
                {
                    FacturaCompra.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Mirrors FixupChequeEmitido for the received cheque, using its ChequeEnFacturaCompras
        /// collection and IDFacturaMediopago as the key.
        /// </summary>
        private void FixupChequeRecibido(FacturaMedioPago previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null)
            {
                if (previousValue.ChequeEnFacturaCompras.Contains(this))
                {
                    previousValue.ChequeEnFacturaCompras.Remove(this);
                }
            }
    
            if (ChequeRecibido != null)
            {
                if (!ChequeRecibido.ChequeEnFacturaCompras.Contains(this))
                {
                    ChequeRecibido.ChequeEnFacturaCompras.Add(this);
                }
                IDChequeRecibido = ChequeRecibido.IDFacturaMediopago;
            }
            else if (!skipKeys)
            {
                IDChequeRecibido = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("ChequeRecibido") && ChangeTracker.OriginalValues["ChequeRecibido"] == ChequeRecibido)
                {
                    ChangeTracker.OriginalValues.Remove("ChequeRecibido");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ChequeRecibido", previousValue);
                }
                if (ChequeRecibido != null && !ChequeRecibido.ChangeTracker.ChangeTrackingEnabled)
                {
                    ChequeRecibido.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Currency has no inverse collection to maintain here, so only the key copy and the
        /// original-value bookkeeping run; a null currency leaves IDMoneda as it was.
        /// </summary>
        private void FixupMoneda(Moneda previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (Moneda != null)
            {
                IDMoneda = Moneda.IDMoneda;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Moneda") && ChangeTracker.OriginalValues["Moneda"] == Moneda)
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
        /// No inverse collection is kept for the card; the key follows the reference, and a cleared
        /// card nulls IDTarjetaCredito unless skipKeys is set.
        /// </summary>
        private void FixupTarjetaCredito(TarjetaCredito previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (TarjetaCredito != null)
            {
                IDTarjetaCredito = TarjetaCredito.IDTarjetaCredito;
            }
            else if (!skipKeys)
            {
                IDTarjetaCredito = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TarjetaCredito") && ChangeTracker.OriginalValues["TarjetaCredito"] == TarjetaCredito)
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
        /// Like FixupMoneda: copies the type's key when one is present and never clears
        /// IDTipoMedioPago.
        /// </summary>
        private void FixupTipoMedioPago(TipoMedioPago previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (TipoMedioPago != null)
            {
                IDTipoMedioPago = TipoMedioPago.IDTipoMedioPago;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TipoMedioPago") && ChangeTracker.OriginalValues["TipoMedioPago"] == TipoMedioPago)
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

        #endregion

        /// <summary>
        /// Saved entities hash by their key, and those with an ID of 0 or less fall back to
        /// reference hashing. In the default unchecked context the cast keeps only the low 32 bits,
        /// so ID 4294967297 hashes as 1, the same as ID 1.
        /// </summary>
        public override int GetHashCode()
        {
            return ID > 0 ? (int)ID : base.GetHashCode();
        }
    }
}
