/*
 * Defines a bank record that can be serialized, tracks its own changes and keeps its related
 * records in step with it. Each scalar setter ignores an assignment of an equal value. Otherwise
 * it hands the old value to the change tracker, stores the new one and calls OnPropertyChanged,
 * which marks the record Modified. Collection navigation properties are created on first read and
 * wired to a Fixup handler. That handler points each added item back at this bank and records
 * additions and removals while tracking is on. The Pais reference goes through FixupPais, which
 * keeps IDPais and the country's Bancos list consistent. While the serializer rebuilds the object,
 * IsDeserializing suppresses all fixups, and tracking is switched on once rebuilding ends.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
namespace MileLio.Entities
{
    /// <summary>
    /// With IsReference set, the serializer keeps object identity, so the cycle Banco → Pais →
    /// Bancos → Banco is written once instead of recursing. The KnownType list names the types
    /// reachable through the navigation properties below.
    /// </summary>
    [DataContract(IsReference=true)]
    [KnownType(typeof(PromocionFinanciera))]
    [KnownType(typeof(Pais))]
    [KnownType(typeof(IdentificacionTarjetaBanco))]
    [KnownType(typeof(FacturaMedioPago))]
    [KnownType(typeof(ChequeEmitido))]
    [KnownType(typeof(ReciboMedioPago))]
    public class Banco : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Read-only alias of the IDBanco backing field, used by GetHashCode; it is not serialized,
        /// so only IDBanco carries the key over the wire.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDBanco; }
        }
    
        /// <summary>
        /// The static and instance forms return the same key name, so code holding only the type
        /// and code holding an instance agree on it.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDBanco"; } }
    
        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDBanco"; } }
    
        /// <summary>
        /// Reports that the key is a single property (IDBanco), again in both a static and an
        /// instance form.
        /// </summary>
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }
    
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }
    
        /// <summary>
        /// Primary key. Unlike the other scalars, it records no original value, because it may only
        /// change before the record is tracked or while it is still Added.
        /// </summary>
        [DataMember]
        public long IDBanco
        {
            get { return _iDBanco; }
            set
            {
                // Assigning the current value is a no-op: no exception, no notification and no
                // state change.
                if (_iDBanco != value)
                {
                    // The key is frozen once tracking is on, except for Added records. For
                    // example, a loaded bank with IDBanco 5 that is being tracked and is Unchanged
                    // throws here when it is set to 7. A new bank in the Added state can be
                    // renumbered freely.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property '" + "IDBanco" + "' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDBanco = value;
                    OnPropertyChanged("IDBanco");
                }
            }
        }
        private long _iDBanco;
    
        /// <summary>
        /// Required name, checked non-empty in Validate and declared unique in
        /// GetUniqueKeyProperties.
        /// </summary>
        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set
            {
                // String inequality compares contents, so assigning an equal string from another
                // source does not mark the record Modified.
                if (_nombre != value)
                {
                    // The old value must be captured before the field is overwritten; after the
                    // assignment it is gone.
                    ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                    _nombre = value;
                    OnPropertyChanged("Nombre");
                }
            }
        }
        private string _nombre;
    
        /// <summary>
        /// Code shown first by ToString and declared unique on its own. Validate trims it but does
        /// not require it.
        /// </summary>
        [DataMember]
        public string Codigo
        {
            get { return _codigo; }
            set
            {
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
        /// Audit fields follow: creator and creation time are non-nullable, while modifier and
        /// modification time stay null until set.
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
                // Lifted comparison on Nullable<long>: null to null is a no-op, while null to a
                // value, or a value to null, counts as a change.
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
        /// Dato1 to Dato3 are optional numbers and Dato4 to Dato6 optional strings. All of them
        /// follow the same record, store and notify sequence.
        /// </summary>
        [DataMember]
        public Nullable<double> Dato1
        {
            get { return _dato1; }
            set
            {
                // Nullable<double> comparison follows double rules, so a stored NaN never equals a
                // newly assigned NaN and each such assignment counts as a change.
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
        /// Concurrency token held as a byte array.
        /// </summary>
        [DataMember]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // Arrays are compared by reference here, so assigning a new array with the same
                // bytes still records an original value and marks the record Modified.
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
        /// Assigning this flag is an ordinary property change that leads to Modified. It does not
        /// move the tracker into the Deleted state, which only MarkAsDeleted or a state change
        /// does.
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
        /// Foreign key to the country. It is kept in step with the Pais reference from both sides:
        /// this setter clears a mismatched reference, and FixupPais copies the reference's key into
        /// it.
        /// </summary>
        [DataMember]
        public long IDPais
        {
            get { return _iDPais; }
            set
            {
                if (_iDPais != value)
                {
                    ChangeTracker.RecordOriginalValue("IDPais", _iDPais);
                    // While the serializer is filling members, Pais and IDPais can arrive in
                    // either order, so the consistency check waits until deserialization is over.
                    if (!IsDeserializing)
                    {
                        // If the loaded country has a different key, the reference is dropped. For
                        // example, with Pais.IDPais 3, setting IDPais to 4 sets Pais to null, and
                        // FixupPais then removes this bank from country 3's Bancos. The key keeps
                        // 4 and the reference stays null until a matching country is assigned.
                        if (Pais != null && Pais.IDPais != value)
                        {
                            Pais = null;
                        }
                    }
                    _iDPais = value;
                    OnPropertyChanged("IDPais");
                }
            }
        }
        private long _iDPais;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// Collection of financial promotions. Each added item gets its Banco set to this bank
        /// through FixupPromocionesFinancieras.
        /// </summary>
        [DataMember]
        public TrackableCollection<PromocionFinanciera> PromocionesFinancieras
        {
            get
            {
                // Created lazily and subscribed at once, so reading the property never returns
                // null and every later Add or Remove reaches the fixup handler.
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
                    // Replacing the whole collection throws while tracking is on, unless the
                    // tracker is in ManualPropertySet mode; otherwise only tracking-off code may
                    // swap it.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    // The handler is moved from the old collection to the new one so that only the
                    // current collection drives fixup. Items already inside the new collection
                    // raise no event, so assigning it does not set their back-references.
                    if (_promocionesFinancieras != null)
                    {
                        _promocionesFinancieras.CollectionChanged -= FixupPromocionesFinancieras;
                    }
                    _promocionesFinancieras = value;
                    if (_promocionesFinancieras != null)
                    {
                        _promocionesFinancieras.CollectionChanged += FixupPromocionesFinancieras;
                    }
                    // A navigation change notifies listeners but does not change the tracker
                    // state, unlike scalar changes. In ManualPropertySet mode even the
                    // notification is skipped.
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("PromocionesFinancieras");
                }
            }
        }
        private TrackableCollection<PromocionFinanciera> _promocionesFinancieras;
    
        /// <summary>
        /// Reference to the owning country. Its setter routes through FixupPais so that the
        /// country's Bancos list and IDPais follow it.
        /// </summary>
        [DataMember]
        public Pais Pais
        {
            get { return _pais; }
            set
            {
                if (!ReferenceEquals(_pais, value))
                {
                    Pais previousValue = null;
                    // In ManualPropertySet mode the field is swapped with no fixup, no original
                    // value and no notification. The caller is then responsible for both ends of
                    // the link.
                    if (!ChangeTracker.ManualPropertySet) previousValue = _pais;
                    _pais = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupPais(previousValue);
                        OnNavigationPropertyChanged("Pais");
                    }
                }
            }
        }
        private Pais _pais;
    
        /// <summary>
        /// Card identifications for this bank. Fixup points each added item's Banco at this bank;
        /// the setter follows the same rules as PromocionesFinancieras.
        /// </summary>
        [DataMember]
        public TrackableCollection<IdentificacionTarjetaBanco> IdentificacionesTarjetaBanco
        {
            get
            {
                if (_identificacionesTarjetaBanco == null)
                {
                    _identificacionesTarjetaBanco = new TrackableCollection<IdentificacionTarjetaBanco>();
                    _identificacionesTarjetaBanco.CollectionChanged += FixupIdentificacionesTarjetaBanco;
                }
                return _identificacionesTarjetaBanco;
            }
            set
            {
                if (!ReferenceEquals(_identificacionesTarjetaBanco, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_identificacionesTarjetaBanco != null)
                    {
                        _identificacionesTarjetaBanco.CollectionChanged -= FixupIdentificacionesTarjetaBanco;
                    }
                    _identificacionesTarjetaBanco = value;
                    if (_identificacionesTarjetaBanco != null)
                    {
                        _identificacionesTarjetaBanco.CollectionChanged += FixupIdentificacionesTarjetaBanco;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("IdentificacionesTarjetaBanco");
                }
            }
        }
        private TrackableCollection<IdentificacionTarjetaBanco> _identificacionesTarjetaBanco;
    
        /// <summary>
        /// Invoice payment entries for which this bank is the cheque bank. Fixup sets each item's
        /// ChequeBanco, so the same FacturaMedioPago type is split across two collections by which
        /// property names this bank.
        /// </summary>
        [DataMember]
        public TrackableCollection<FacturaMedioPago> FacturasMedioPagoCheque
        {
            get
            {
                if (_facturasMedioPagoCheque == null)
                {
                    _facturasMedioPagoCheque = new TrackableCollection<FacturaMedioPago>();
                    _facturasMedioPagoCheque.CollectionChanged += FixupFacturasMedioPagoCheque;
                }
                return _facturasMedioPagoCheque;
            }
            set
            {
                if (!ReferenceEquals(_facturasMedioPagoCheque, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_facturasMedioPagoCheque != null)
                    {
                        _facturasMedioPagoCheque.CollectionChanged -= FixupFacturasMedioPagoCheque;
                    }
                    _facturasMedioPagoCheque = value;
                    if (_facturasMedioPagoCheque != null)
                    {
                        _facturasMedioPagoCheque.CollectionChanged += FixupFacturasMedioPagoCheque;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("FacturasMedioPagoCheque");
                }
            }
        }
        private TrackableCollection<FacturaMedioPago> _facturasMedioPagoCheque;
    
        /// <summary>
        /// Invoice payment entries for which this bank is the credit card bank. Fixup sets
        /// TarjetaCreditoBanco here, unlike FacturasMedioPagoCheque.
        /// </summary>
        [DataMember]
        public TrackableCollection<FacturaMedioPago> FacturasMedioPagoTC
        {
            get
            {
                if (_facturasMedioPagoTC == null)
                {
                    _facturasMedioPagoTC = new TrackableCollection<FacturaMedioPago>();
                    _facturasMedioPagoTC.CollectionChanged += FixupFacturasMedioPagoTC;
                }
                return _facturasMedioPagoTC;
            }
            set
            {
                if (!ReferenceEquals(_facturasMedioPagoTC, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_facturasMedioPagoTC != null)
                    {
                        _facturasMedioPagoTC.CollectionChanged -= FixupFacturasMedioPagoTC;
                    }
                    _facturasMedioPagoTC = value;
                    if (_facturasMedioPagoTC != null)
                    {
                        _facturasMedioPagoTC.CollectionChanged += FixupFacturasMedioPagoTC;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("FacturasMedioPagoTC");
                }
            }
        }
        private TrackableCollection<FacturaMedioPago> _facturasMedioPagoTC;
    
        /// <summary>
        /// Cheques issued on this bank; fixup sets each item's Banco.
        /// </summary>
        [DataMember]
        public TrackableCollection<ChequeEmitido> ChequesEmitidos
        {
            get
            {
                if (_chequesEmitidos == null)
                {
                    _chequesEmitidos = new TrackableCollection<ChequeEmitido>();
                    _chequesEmitidos.CollectionChanged += FixupChequesEmitidos;
                }
                return _chequesEmitidos;
            }
            set
            {
                if (!ReferenceEquals(_chequesEmitidos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_chequesEmitidos != null)
                    {
                        _chequesEmitidos.CollectionChanged -= FixupChequesEmitidos;
                    }
                    _chequesEmitidos = value;
                    if (_chequesEmitidos != null)
                    {
                        _chequesEmitidos.CollectionChanged += FixupChequesEmitidos;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ChequesEmitidos");
                }
            }
        }
        private TrackableCollection<ChequeEmitido> _chequesEmitidos;
    
        /// <summary>
        /// Receipt payment entries for which this bank is the credit card bank. Fixup sets
        /// TarjetaCreditoBanco.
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
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Recibo_Medio_Pago");
                }
            }
        }
        private TrackableCollection<ReciboMedioPago> _recibo_Medio_Pago;
    
        /// <summary>
        /// Receipt payment entries for which this bank is the cheque bank. Fixup sets ChequeBanco,
        /// which is the counterpart of Recibo_Medio_Pago.
        /// </summary>
        [DataMember]
        public TrackableCollection<ReciboMedioPago> Recibo_Medio_Pago1
        {
            get
            {
                if (_recibo_Medio_Pago1 == null)
                {
                    _recibo_Medio_Pago1 = new TrackableCollection<ReciboMedioPago>();
                    _recibo_Medio_Pago1.CollectionChanged += FixupRecibo_Medio_Pago1;
                }
                return _recibo_Medio_Pago1;
            }
            set
            {
                if (!ReferenceEquals(_recibo_Medio_Pago1, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_recibo_Medio_Pago1 != null)
                    {
                        _recibo_Medio_Pago1.CollectionChanged -= FixupRecibo_Medio_Pago1;
                    }
                    _recibo_Medio_Pago1 = value;
                    if (_recibo_Medio_Pago1 != null)
                    {
                        _recibo_Medio_Pago1.CollectionChanged += FixupRecibo_Medio_Pago1;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Recibo_Medio_Pago1");
                }
            }
        }
        private TrackableCollection<ReciboMedioPago> _recibo_Medio_Pago1;

        #endregion

        #region ChangeTracking
    
        /// <summary>
        /// Called by every scalar setter after the new value is stored, so handlers read the
        /// updated value.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are kept as they are, so editing a new record does not turn it
            // into an update, and editing a deleted one does not revive it. Unchanged and Modified
            // both become Modified.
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
        /// Navigation changes only notify; the related record's own state and the collection
        /// records hold the change.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Explicit interface event: subscribers attach through INotifyPropertyChanged, and both
        /// notify methods raise the private event behind it.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// Serialized with the bank, so tracking state and original values travel with it.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Created on first use and subscribed so that a move to Deleted clears
                // navigations; any code that touches ChangeTracker gets a usable tracker.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Moves the state-change subscription from the old tracker to the new one, so a
                // discarded tracker no longer clears this bank's navigations. Assigning null is
                // allowed; the next read then creates a fresh tracker.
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
        /// On a move to Deleted, all links are detached. Clearing the collections and nulling Pais
        /// runs the fixups, which unhook the related items and remove this bank from its country's
        /// Bancos.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
        
        /// <summary>
        /// When attached to some tracker's ObjectStateChanging event, this handler makes the bank
        /// follow that tracker into Deleted by marking itself deleted. Nothing in this class
        /// attaches it.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// True only between OnDeserializingMethod and OnDeserializedMethod. The IDPais setter and
        /// every fixup handler check it to skip relation syncing while members arrive in arbitrary
        /// order.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    
        /// <summary>
        /// The serializer calls this before any member is set, so the flag is up before the first
        /// setter runs.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        /// <summary>
        /// Runs after all members are set. From then on the bank is tracked, so its key is frozen
        /// unless its state is Added.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Each collection is cleared through its own property, which creates it if it was null,
        /// and then Pais is nulled. Every step goes through the usual fixup path rather than
        /// touching fields directly.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            PromocionesFinancieras.Clear();
            Pais = null;
            IdentificacionesTarjetaBanco.Clear();
            FacturasMedioPagoCheque.Clear();
            FacturasMedioPagoTC.Clear();
            ChequesEmitidos.Clear();
            Recibo_Medio_Pago.Clear();
            Recibo_Medio_Pago1.Clear();
        }

        #endregion

        #region Association Fixup
    
        /// <summary>
        /// Keeps both ends of the country link consistent. The bank leaves the old country's list
        /// and joins the new one, and IDPais is copied from the new country.
        /// </summary>
        private void FixupPais(Pais previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
            // The Contains check makes this safe to call when the old country's list no longer
            // holds the bank.
            if (previousValue != null && previousValue.Bancos.Contains(this))
            {
                previousValue.Bancos.Remove(this);
            }
            if (Pais != null)
            {
                // The bank is added only if it is missing, so it never appears twice in Bancos
                // when the country side has already added it.
                if (!Pais.Bancos.Contains(this))
                {
                    Pais.Bancos.Add(this);
                }
                // Copying the key goes through the IDPais setter. That setter does not clear Pais
                // again, because the keys now match.
                IDPais = Pais.IDPais;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the recorded original equals the new country, the change has been reversed
                // and the entry is dropped. For example, after a change from A to B, which records
                // A, a change back to A removes the entry. Otherwise the previous country is
                // recorded.
                if (ChangeTracker.OriginalValues.ContainsKey("Pais")
                    && ChangeTracker.OriginalValues["Pais"] == Pais)
                {
                    ChangeTracker.OriginalValues.Remove("Pais");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Pais", previousValue);
                }
                // Starts tracking a country that is not yet tracked, so later changes on the
                // country side are recorded too.
                if (Pais != null && !Pais.ChangeTracker.ChangeTrackingEnabled)
                {
                    Pais.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Runs on every change to PromocionesFinancieras. It does nothing while deserializing,
        /// because the serialized graph already carries both ends.
        /// </summary>
        private void FixupPromocionesFinancieras(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (e.NewItems != null)
            {
                // Each added item is pointed at this bank even when tracking is off; the item is
                // started and the addition recorded only when this bank is tracked.
                foreach (PromocionFinanciera item in e.NewItems)
                {
                    item.Banco = this;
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
                // The back-reference is cleared only if it still names this bank, so an item that
                // has already moved to another bank keeps its new owner. The removal is recorded
                // whenever tracking is on.
                foreach (PromocionFinanciera item in e.OldItems)
                {
                    if (ReferenceEquals(item.Banco, this))
                    {
                        item.Banco = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PromocionesFinancieras", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same pattern for card identifications, using each item's Banco property.
        /// </summary>
        private void FixupIdentificacionesTarjetaBanco(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (e.NewItems != null)
            {
                foreach (IdentificacionTarjetaBanco item in e.NewItems)
                {
                    item.Banco = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("IdentificacionesTarjetaBanco", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (IdentificacionTarjetaBanco item in e.OldItems)
                {
                    if (ReferenceEquals(item.Banco, this))
                    {
                        item.Banco = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("IdentificacionesTarjetaBanco", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same pattern, using ChequeBanco. An item's removal clears ChequeBanco only if that
        /// property still points here.
        /// </summary>
        private void FixupFacturasMedioPagoCheque(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (e.NewItems != null)
            {
                foreach (FacturaMedioPago item in e.NewItems)
                {
                    item.ChequeBanco = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("FacturasMedioPagoCheque", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (FacturaMedioPago item in e.OldItems)
                {
                    if (ReferenceEquals(item.ChequeBanco, this))
                    {
                        item.ChequeBanco = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("FacturasMedioPagoCheque", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same pattern, using TarjetaCreditoBanco. The same FacturaMedioPago can sit in this
        /// collection and in FacturasMedioPagoCheque when both of its bank properties name this
        /// bank.
        /// </summary>
        private void FixupFacturasMedioPagoTC(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (e.NewItems != null)
            {
                foreach (FacturaMedioPago item in e.NewItems)
                {
                    item.TarjetaCreditoBanco = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("FacturasMedioPagoTC", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (FacturaMedioPago item in e.OldItems)
                {
                    if (ReferenceEquals(item.TarjetaCreditoBanco, this))
                    {
                        item.TarjetaCreditoBanco = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("FacturasMedioPagoTC", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same pattern for issued cheques, using each item's Banco.
        /// </summary>
        private void FixupChequesEmitidos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (e.NewItems != null)
            {
                foreach (ChequeEmitido item in e.NewItems)
                {
                    item.Banco = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ChequesEmitidos", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (ChequeEmitido item in e.OldItems)
                {
                    if (ReferenceEquals(item.Banco, this))
                    {
                        item.Banco = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ChequesEmitidos", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same pattern for receipts, using TarjetaCreditoBanco.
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
                    item.TarjetaCreditoBanco = this;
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
                    if (ReferenceEquals(item.TarjetaCreditoBanco, this))
                    {
                        item.TarjetaCreditoBanco = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Recibo_Medio_Pago", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same pattern for receipts, using ChequeBanco.
        /// </summary>
        private void FixupRecibo_Medio_Pago1(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (e.NewItems != null)
            {
                foreach (ReciboMedioPago item in e.NewItems)
                {
                    item.ChequeBanco = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Recibo_Medio_Pago1", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (ReciboMedioPago item in e.OldItems)
                {
                    if (ReferenceEquals(item.ChequeBanco, this))
                    {
                        item.ChequeBanco = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Recibo_Medio_Pago1", item);
                    }
                }
            }
        }

        #endregion

        #region Hash and Validate Functions

        /// <summary>
        /// A saved bank hashes by its key truncated to int; for example, ID 42 gives 42. A new bank
        /// with ID 0 or less falls back to the object's default hash, so two unsaved banks hash
        /// differently.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0)
                return (int)ID;
            return base.GetHashCode();
        }

        /// <summary>
        /// Must be called before saving. It normalizes the text fields and then throws on the first
        /// missing required value.
        /// </summary>
        public void Validate()
        {
            // Trimmed values are written back through the setters. If trimming changes the text,
            // as with "  ABC " becoming "ABC", an original value is recorded and the state becomes
            // Modified.
            Nombre = Nombre.TrimOrEmpty();
            Codigo = Codigo.TrimOrEmpty();

            // The name is checked after trimming, so a name made only of spaces fails.
            if (string.IsNullOrEmpty(Nombre)) throw new InvalidPropertyValueException(this, "Nombre");
            // A country is required, but either the key or the reference is enough. A new country
            // object that has no key yet passes.
            if (IDPais == 0 && Pais == null) throw new InvalidPropertyValueException(this, "Pais");
        }

        /// <summary>
        /// Two separate constraints, one per property, so code and name must each be unique on
        /// their own, not only as a pair.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            var properties = new List<UniqueConstraint>();
            properties.Add(new UniqueConstraint<Banco>(null, x => x.Codigo));
            properties.Add(new UniqueConstraint<Banco>(null, x => x.Nombre));

            return properties;
        }

        public override string ToString()
        {
            // String concatenation treats null as empty, so a bank with no code and the name "X"
            // prints " - X".
            return Codigo + " - " + Nombre;
        }

        public override bool Equals(object o)
        {
            // Equality is delegated to IsEntityEqual; GetHashCode above is the other half of that
            // contract.
            return this.IsEntityEqual(o);
        }

        #endregion
    }
}
