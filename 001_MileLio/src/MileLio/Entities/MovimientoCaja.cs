/*
 * Holds one MovimientoCaja record as a data-contract-serializable entity. Its scalar setters pass
 * the old value to a shared ObjectChangeTracker and raise PropertyChanged. Its navigation setters
 * run Fixup methods that keep the foreign-key field, the related object's back-collection and the
 * tracker's original values in step. Foreign-key setters drop a loaded related object whose key no
 * longer matches, and navigation fixups copy the related object's key into the foreign-key field,
 * so either side can be assigned first. The deserialization callbacks suspend all fixup work
 * through IsDeserializing and switch tracking on once the graph is complete. Validate checks
 * required references and amounts, and Clone copies the scalar fields and, optionally, the
 * references.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions.Validation;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference keeps object identity in the serialized graph, so a related object reached
    /// through several navigation properties, and the cycles formed by back-collections such as
    /// Caja.MovimientosCaja, are written once and then referenced. The KnownType list names the
    /// related types the serializer may meet through those properties.
    /// </summary>
    [DataContract(IsReference = true)]    // This allow the client to returned modified entities to the server.
    [KnownType(typeof(Caja))]
    [KnownType(typeof(Documento))]
    [KnownType(typeof(Moneda))]
    [KnownType(typeof(TipoMovimientoCaja))]
    [KnownType(typeof(TipoMedioPago))]
    [KnownType(typeof(ArqueoCaja))]
    [KnownType(typeof(PlanPagos))]
    [KnownType(typeof(TipoDocumento))]
    [KnownType(typeof(FacturaMedioPago))]
    [KnownType(typeof(ChequeRecibido))]
	public class MovimientoCaja: IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Read-only alias of the key that reads the backing field directly, so it never touches
        /// the tracker. It is excluded from serialization because IDMovimientoCaja already carries
        /// the value, and GetHashCode relies on it.
        /// </summary>
        [IgnoreDataMember]
    	public long ID
        {
            get { return _iDMovimientoCaja; }
        }  
     
        /// <summary>
        /// The static and instance key-name properties both return "IDMovimientoCaja", which must
        /// stay equal to the key property's real name for any code that looks the key up by name.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDMovimientoCaja"; } }
    
        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDMovimientoCaja"; } }


        /// <summary>
        /// Both flags report a single-column key; they match the one key property,
        /// IDMovimientoCaja.
        /// </summary>
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }
    
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }

        /// <summary>
        /// Key property. Unlike the other scalar setters, it never records an original value. A key
        /// change is allowed only while tracking is off or the entity is still Added.
        /// </summary>
        [DataMember]
        public long IDMovimientoCaja
        {
            get { return _iDMovimientoCaja; }
            set
            {
                // The equality guard keeps a repeated assignment of the same value from raising
                // PropertyChanged or moving the state to Modified.
                if (_iDMovimientoCaja != value)
                {
                    // Example: an entity loaded as Unchanged with tracking enabled throws here on
                    // any new key. A freshly created Added entity, or one whose tracking is off,
                    // accepts the value.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDMovimientoCaja' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDMovimientoCaja = value;
                    // OnPropertyChanged runs only after the field holds the new value, so
                    // listeners read the updated key.
                    OnPropertyChanged("IDMovimientoCaja");
                }
            }
        }
        private long _iDMovimientoCaja;

        /// <summary>
        /// Validate replaces a null Descripcion with an empty, trimmed string. The string != here
        /// compares contents, so assigning an equal string is not a change.
        /// </summary>
        [DataMember]
        public string Descripcion
        {
            get { return _descripcion; }
            set
            {
                if (_descripcion != value)
                {
                    // The old value is handed to the tracker before the field is overwritten. This
                    // pattern repeats in every tracked scalar setter below. Reversing the two
                    // steps would record the new value as the original.
                    ChangeTracker.RecordOriginalValue("Descripcion", _descripcion);
                    _descripcion = value;
                    OnPropertyChanged("Descripcion");
                }
            }
        }
        private string _descripcion;

        [DataMember]
        public System.DateTime FechaHora
        {
            get { return _fechaHora; }
            set
            {
                if (_fechaHora != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaHora", _fechaHora);
                    _fechaHora = value;
                    OnPropertyChanged("FechaHora");
                }
            }
        }
        private System.DateTime _fechaHora;

        /// <summary>
        /// Raw, unsigned amount; MontoConSigno gives the signed view derived from
        /// TipoMovimientoCaja.Signo.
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
        private decimal _monto;

        /// <summary>
        /// Foreign key to Caja. It is non-nullable, so FixupCaja leaves it unchanged when Caja is
        /// set to null.
        /// </summary>
        [DataMember]
        public long IDCaja
        {
            get { return _iDCaja; }
            set
            {
                if (_iDCaja != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCaja", _iDCaja);
                    // While deserializing, the key and the navigation object can arrive in either
                    // order, so the mismatch check is skipped to avoid discarding a Caja whose key
                    // has not been set yet.
                    if (!IsDeserializing)
                    {
                        // Example: Caja with IDCaja 3 is loaded and IDCaja is set to 8. Caja
                        // becomes null, FixupCaja removes this entity from the old Caja's
                        // MovimientosCaja, and because Caja is now null it does not write IDCaja
                        // back, so the field below then becomes 8.
                        if (Caja != null && Caja.IDCaja != value)
                        {
                            Caja = null;
                        }
                    }
                    _iDCaja = value;
                    OnPropertyChanged("IDCaja");
                }
            }
        }
        private long _iDCaja;

        [DataMember]
        public long IDTipoMovimientoCaja
        {
            get { return _iDTipoMovimientoCaja; }
            set
            {
                if (_iDTipoMovimientoCaja != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoMovimientoCaja", _iDTipoMovimientoCaja);
                    if (!IsDeserializing)
                    {
                        // Same rule as IDCaja: a loaded TipoMovimientoCaja whose key differs from
                        // the new value is detached before the key is stored.
                        if (TipoMovimientoCaja != null && TipoMovimientoCaja.IDTipoMovimientoCaja != value)
                        {
                            TipoMovimientoCaja = null;
                        }
                    }
                    _iDTipoMovimientoCaja = value;
                    OnPropertyChanged("IDTipoMovimientoCaja");
                }
            }
        }
        private long _iDTipoMovimientoCaja;

        [DataMember]
        public long IDTipoMedioPago
        {
            get { return _iDTipoMedioPago; }
            set
            {
                if (_iDTipoMedioPago != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoMedioPago", _iDTipoMedioPago);
                    if (!IsDeserializing)
                    {
                        // Clearing TipoMedioPago here only runs FixupTipoMedioPago, which updates
                        // tracking; that relation has no back-collection to leave.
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
        private long _iDTipoMedioPago;

        [DataMember]
        public long IDMoneda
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
        private long _iDMoneda;

        /// <summary>
        /// Nullable foreign key. Here FixupDocumento's else branch does write the key when
        /// Documento is cleared, which makes the setter re-enter itself.
        /// </summary>
        [DataMember]
        public Nullable<long> IDDocumento
        {
            get { return _iDDocumento; }
            set
            {
                if (_iDDocumento != value)
                {
                    ChangeTracker.RecordOriginalValue("IDDocumento", _iDDocumento);
                    if (!IsDeserializing)
                    {
                        // Trace: Documento with IDDocumento 5 is loaded and IDDocumento is set to
                        // 7. Documento becomes null, FixupDocumento sets IDDocumento to null
                        // through this same setter (the nested call records the original and
                        // stores null), and then this outer call stores 7. Setting null instead
                        // also ends at null, through the nested call and this one.
                        if (Documento != null && Documento.IDDocumento != value)
                        {
                            Documento = null;
                        }
                    }
                    _iDDocumento = value;
                    OnPropertyChanged("IDDocumento");
                }
            }
        }
        private Nullable<long> _iDDocumento;

        /// <summary>
        /// The audit fields below are plain tracked scalars; nothing in this class fills them in.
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
        /// Dato1 to Dato6 are untyped extra slots, three nullable doubles and three strings,
        /// tracked like every other scalar.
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
        /// For a byte array, != compares references, not contents. A new array with the same bytes
        /// still counts as a change, is recorded and marks the entity Modified.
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
        /// Manual is only stored and copied by Clone; no logic in this class reads it.
        /// </summary>
        [DataMember]
        public bool Manual
        {
            get { return _manual; }
            set
            {
                if (_manual != value)
                {
                    ChangeTracker.RecordOriginalValue("Manual", _manual);
                    _manual = value;
                    OnPropertyChanged("Manual");
                }
            }
        }
        private bool _manual;

        /// <summary>
        /// Extornado is read by Validate to exempt a movement from one of its document checks.
        /// </summary>
        [DataMember]
        public bool Extornado
        {
            get { return _extornado; }
            set
            {
                if (_extornado != value)
                {
                    ChangeTracker.RecordOriginalValue("Extornado", _extornado);
                    _extornado = value;
                    OnPropertyChanged("Extornado");
                }
            }
        }
        private bool _extornado;

        /// <summary>
        /// Validate rejects a Cotizacion of 0; negative values pass.
        /// </summary>
        [DataMember]
        public decimal Cotizacion
        {
            get { return _cotizacion; }
            set
            {
                if (_cotizacion != value)
                {
                    ChangeTracker.RecordOriginalValue("Cotizacion", _cotizacion);
                    _cotizacion = value;
                    OnPropertyChanged("Cotizacion");
                }
            }
        }
        private decimal _cotizacion;

        /// <summary>
        /// Nullable key of the ArqueoCaja reached through ArqueoApertura. It is compared with the
        /// related object's IDArqueoCaja, and the back-collection on that side is
        /// MovimientosApertura.
        /// </summary>
        [DataMember]
        public Nullable<long> IDArqueoApertura
        {
            get { return _iDArqueoApertura; }
            set
            {
                if (_iDArqueoApertura != value)
                {
                    ChangeTracker.RecordOriginalValue("IDArqueoApertura", _iDArqueoApertura);
                    if (!IsDeserializing)
                    {
                        if (ArqueoApertura != null && ArqueoApertura.IDArqueoCaja != value)
                        {
                            ArqueoApertura = null;
                        }
                    }
                    _iDArqueoApertura = value;
                    OnPropertyChanged("IDArqueoApertura");
                }
            }
        }
        private Nullable<long> _iDArqueoApertura;

        /// <summary>
        /// Validate requires this key or the PlanPagos object whenever the loaded TipoMedioPago is
        /// of type TarjetaCredito.
        /// </summary>
        [DataMember]
        public Nullable<long> IDPlanPagos
        {
            get { return _iDPlanPagos; }
            set
            {
                if (_iDPlanPagos != value)
                {
                    ChangeTracker.RecordOriginalValue("IDPlanPagos", _iDPlanPagos);
                    if (!IsDeserializing)
                    {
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
        private Nullable<long> _iDPlanPagos;

        /// <summary>
        /// Key of a TipoDocumento reached through TipoDocVale. It is compared with IDTipoDocumento,
        /// and that side's back-collection is Movimiento_Caja.
        /// </summary>
        [DataMember]
        public Nullable<long> IDTipoDocVale
        {
            get { return _iDTipoDocVale; }
            set
            {
                if (_iDTipoDocVale != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoDocVale", _iDTipoDocVale);
                    if (!IsDeserializing)
                    {
                        if (TipoDocVale != null && TipoDocVale.IDTipoDocumento != value)
                        {
                            TipoDocVale = null;
                        }
                    }
                    _iDTipoDocVale = value;
                    OnPropertyChanged("IDTipoDocVale");
                }
            }
        }
        private Nullable<long> _iDTipoDocVale;

        /// <summary>
        /// BatchID is a tracked string with no other use in this class; Clone does not copy it.
        /// </summary>
        [DataMember]
        public string BatchID
        {
            get { return _batchID; }
            set
            {
                if (_batchID != value)
                {
                    ChangeTracker.RecordOriginalValue("BatchID", _batchID);
                    _batchID = value;
                    OnPropertyChanged("BatchID");
                }
            }
        }
        private string _batchID;

        /// <summary>
        /// Key of FacturaMedioPago, matched against that object's IDFacturaMediopago. When it has a
        /// value, Validate requires a Documento or IDDocumento too.
        /// </summary>
        [DataMember]
        public Nullable<long> IDFacturaMedioPago
        {
            get { return _iDFacturaMedioPago; }
            set
            {
                if (_iDFacturaMedioPago != value)
                {
                    ChangeTracker.RecordOriginalValue("IDFacturaMedioPago", _iDFacturaMedioPago);
                    if (!IsDeserializing)
                    {
                        if (FacturaMedioPago != null && FacturaMedioPago.IDFacturaMediopago != value)
                        {
                            FacturaMedioPago = null;
                        }
                    }
                    _iDFacturaMedioPago = value;
                    OnPropertyChanged("IDFacturaMedioPago");
                }
            }
        }
        private Nullable<long> _iDFacturaMedioPago;

        /// <summary>
        /// Tracked free-text field that Clone copies; nothing else here reads it.
        /// </summary>
        [DataMember]
        public string NroComprobante
        {
            get { return _nroComprobante; }
            set
            {
                if (_nroComprobante != value)
                {
                    ChangeTracker.RecordOriginalValue("NroComprobante", _nroComprobante);
                    _nroComprobante = value;
                    OnPropertyChanged("NroComprobante");
                }
            }
        }
        private string _nroComprobante;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// Navigation to Caja. ReferenceEquals means assigning a different instance with the same
        /// key still counts as a change and runs the fixup.
        /// </summary>
        [DataMember]
        public Caja Caja
        {
            get { return _caja; }
            set
            {
                if (!ReferenceEquals(_caja, value))
                {
                    // previousValue is captured before the field is overwritten so FixupCaja can
                    // detach this entity from the old Caja. Under ManualPropertySet it is left
                    // null because no fixup will run.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _caja;
                    _caja = value;
                    // With ManualPropertySet on, only the field is swapped. The key, the
                    // back-collections, the original values and PropertyChanged are all left
                    // untouched, so whoever sets that flag must keep them consistent.
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupCaja(previousValue);
                        OnNavigationPropertyChanged("Caja");
                    }
                }
            }
        }
        private Caja _caja;

        [DataMember]
        public Documento Documento
        {
            get { return _documento; }
            set
            {
                if (!ReferenceEquals(_documento, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _documento;
                    _documento = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupDocumento(previousValue);
                        OnNavigationPropertyChanged("Documento");
                    }
                }
            }
        }
        private Documento _documento;

        [DataMember]
        public Moneda Moneda
        {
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

        [DataMember]
        public TipoMovimientoCaja TipoMovimientoCaja
        {
            get { return _tipoMovimientoCaja; }
            set
            {
                if (!ReferenceEquals(_tipoMovimientoCaja, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _tipoMovimientoCaja;
                    _tipoMovimientoCaja = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTipoMovimientoCaja(previousValue);
                        OnNavigationPropertyChanged("TipoMovimientoCaja");
                    }
                }
            }
        }
        private TipoMovimientoCaja _tipoMovimientoCaja;

        /// <summary>
        /// Navigation whose fixup only copies the key and updates tracking; unlike the other
        /// references, TipoMedioPago keeps no collection of movements.
        /// </summary>
        [DataMember]
        public TipoMedioPago TipoMedioPago
        {
            get { return _tipoMedioPago; }
            set
            {
                if (!ReferenceEquals(_tipoMedioPago, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _tipoMedioPago;
                    _tipoMedioPago = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTipoMedioPago(previousValue);
                        OnNavigationPropertyChanged("TipoMedioPago");
                    }
                }
            }
        }
        private TipoMedioPago _tipoMedioPago;

        /// <summary>
        /// Navigation typed ArqueoCaja but named ArqueoApertura; it joins the related object's
        /// MovimientosApertura collection, not a MovimientosCaja.
        /// </summary>
        [DataMember]
        public ArqueoCaja ArqueoApertura
        {
            get { return _arqueoApertura; }
            set
            {
                if (!ReferenceEquals(_arqueoApertura, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _arqueoApertura;
                    _arqueoApertura = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupArqueoApertura(previousValue);
                        OnNavigationPropertyChanged("ArqueoApertura");
                    }
                }
            }
        }
        private ArqueoCaja _arqueoApertura;

        [DataMember]
        public PlanPagos PlanPagos
        {
            get { return _planPagos; }
            set
            {
                if (!ReferenceEquals(_planPagos, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _planPagos;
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
        /// Navigation typed TipoDocumento whose back-collection on the other side is named
        /// Movimiento_Caja.
        /// </summary>
        [DataMember]
        public TipoDocumento TipoDocVale
        {
            get { return _tipoDocVale; }
            set
            {
                if (!ReferenceEquals(_tipoDocVale, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _tipoDocVale;
                    _tipoDocVale = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTipoDocVale(previousValue);
                        OnNavigationPropertyChanged("TipoDocVale");
                    }
                }
            }
        }
        private TipoDocumento _tipoDocVale;

        /// <summary>
        /// Navigation whose back-collection on FacturaMedioPago is named MovimientoCaja, a
        /// collection despite the singular name.
        /// </summary>
        [DataMember]
        public FacturaMedioPago FacturaMedioPago
        {
            get { return _facturaMedioPago; }
            set
            {
                if (!ReferenceEquals(_facturaMedioPago, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _facturaMedioPago;
                    _facturaMedioPago = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupFacturaMedioPago(previousValue);
                        OnNavigationPropertyChanged("FacturaMedioPago");
                    }
                }
            }
        }
        private FacturaMedioPago _facturaMedioPago;

        /// <summary>
        /// One-to-many side: each ChequeRecibido added here gets its MovimientoCajaDeposito pointed
        /// at this entity by FixupCheque_Recibido.
        /// </summary>
        [DataMember]
        public TrackableCollection<ChequeRecibido> Cheque_Recibido
        {
            get
            {
                // Created lazily, so reading the property never yields null. The handler is
                // attached at creation so every later Add or Remove runs the fixup.
                if (_cheque_Recibido == null)
                {
                    _cheque_Recibido = new TrackableCollection<ChequeRecibido>();
                    _cheque_Recibido.CollectionChanged += FixupCheque_Recibido;
                }
                return _cheque_Recibido;
            }
            set
            {
                if (!ReferenceEquals(_cheque_Recibido, value))
                {
                    // Replacing the whole collection is refused while tracking is on, because adds
                    // and removes could no longer be recorded item by item. Example: after
                    // deserialization tracking is enabled, so assigning a new collection throws
                    // unless ManualPropertySet is true.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    // The handler is detached from the old collection first; otherwise edits to
                    // the discarded collection would still rewrite cheques'
                    // MovimientoCajaDeposito.
                    if (_cheque_Recibido != null)
                    {
                        _cheque_Recibido.CollectionChanged -= FixupCheque_Recibido;
                    }
                    _cheque_Recibido = value;
                    if (_cheque_Recibido != null)
                    {
                        _cheque_Recibido.CollectionChanged += FixupCheque_Recibido;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        OnNavigationPropertyChanged("Cheque_Recibido");
                    }
                }
            }
        }
        private TrackableCollection<ChequeRecibido> _cheque_Recibido;

        #endregion

        #region ChangeTracking
    
        /// <summary>
        /// Unchanged becomes Modified on any scalar change, while Added and Deleted keep their
        /// state. Example: editing Monto on a new entity leaves it Added, so it is still inserted
        /// rather than updated.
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
        /// Navigation changes do not alter ObjectState here; the Fixup methods record them in
        /// OriginalValues, and the key setters they call mark the state through OnPropertyChanged.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Implemented explicitly, so subscribers must go through an INotifyPropertyChanged
        /// reference; the backing event is private.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// Serialized with the entity, so its state and original values travel with it. The getter
        /// creates a tracker on first use, which is why any setter can call ChangeTracker without a
        /// null check.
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
                // The state-change handler is moved from the old tracker to the new one, so only
                // the current tracker's switch to Deleted clears this entity's navigations.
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
        /// When the entity is about to become Deleted, every reference is cleared, so its fixups
        /// pull it out of the related objects' back-collections.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        // This entity type is the dependent end in at least one association that performs cascade deletes.
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Only the sender's move to Deleted cascades; any other state change of the principal
            // is ignored.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// Shared flag read by the foreign-key setters and every Fixup method; while it is true,
        /// key and reference assignments are stored as they arrive, without cross-updates.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Set before any member is populated, so the setters run during deserialization skip
            // their fixup work.
            IsDeserializing = true;
        }
    
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // Cleared first so that enabling tracking, and any edit afterward, runs the normal
            // fixups. Every deserialized entity therefore comes out with tracking enabled,
            // creating a tracker if none was serialized.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Each assignment goes through its setter and Fixup method. The entity leaves every
        /// back-collection, the nullable keys (IDDocumento, IDArqueoApertura, IDPlanPagos,
        /// IDTipoDocVale, IDFacturaMedioPago) become null, and IDCaja, IDMoneda,
        /// IDTipoMovimientoCaja and IDTipoMedioPago keep their values.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Caja = null;
            Documento = null;
            Moneda = null;
            TipoMovimientoCaja = null;
            TipoMedioPago = null;
            ArqueoApertura = null;
            PlanPagos = null;
            TipoDocVale = null;
            FacturaMedioPago = null;
            // Clear goes through the collection's CollectionChanged handler, FixupCheque_Recibido.
            Cheque_Recibido.Clear();
        }

        #endregion
    
        #region Association Fixup
        
        /// <summary>
        /// Keeps the Caja link consistent after the reference changes. It leaves the previous
        /// Caja's collection, joins the new one, copies the key, records or withdraws the original
        /// value, and starts tracking on the new Caja.
        /// </summary>
        private void FixupCaja(Caja previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // The Contains checks keep the back-collections free of duplicates when both sides of
            // the link are updated.
            if (previousValue != null && previousValue.MovimientosCaja.Contains(this))
            {
                previousValue.MovimientosCaja.Remove(this);
            }
    
            if (Caja != null)
            {
                if (!Caja.MovimientosCaja.Contains(this))
                {
                    Caja.MovimientosCaja.Add(this);
                }
                // Goes through the IDCaja setter. Because Caja already carries this key, the
                // mismatch check does not clear it. Example: a new Caja whose IDCaja is still 0
                // sets IDCaja to 0, which Validate accepts only because Caja is loaded.
                IDCaja = Caja.IDCaja;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the recorded original is the object now assigned, the change has been undone
                // and its entry is dropped. Example: original A, set to B (A recorded), then back
                // to A, and the "Caja" entry is removed.
                if (ChangeTracker.OriginalValues.ContainsKey("Caja")
                    && (ChangeTracker.OriginalValues["Caja"] == Caja))
                {
                    ChangeTracker.OriginalValues.Remove("Caja");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Caja", previousValue);
                }
                // Tracking spreads to the newly attached Caja, so its later changes are recorded
                // alongside this entity's.
                if (Caja != null && !Caja.ChangeTracker.ChangeTrackingEnabled)
                {
                    Caja.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupCaja. Because IDDocumento is nullable, clearing Documento also nulls
        /// the key unless skipKeys is true, and every call in this class uses the default false.
        /// </summary>
        private void FixupDocumento(Documento previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.MovimientosCaja.Contains(this))
            {
                previousValue.MovimientosCaja.Remove(this);
            }
    
            // Joining the new Documento before copying its key means the IDDocumento setter sees a
            // matching Documento and does not clear it.
            if (Documento != null)
            {
                if (!Documento.MovimientosCaja.Contains(this))
                {
                    Documento.MovimientosCaja.Add(this);
                }
                IDDocumento = Documento.IDDocumento;
            }
            else if (!skipKeys)
            {
                IDDocumento = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Documento")
                    && (ChangeTracker.OriginalValues["Documento"] == Documento))
                {
                    ChangeTracker.OriginalValues.Remove("Documento");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Documento", previousValue);
                }
                if (Documento != null && !Documento.ChangeTracker.ChangeTrackingEnabled)
                {
                    Documento.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupCaja for Moneda: non-nullable key, kept when Moneda is set to null.
        /// </summary>
        private void FixupMoneda(Moneda previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.MovimientosCaja.Contains(this))
            {
                previousValue.MovimientosCaja.Remove(this);
            }
    
            if (Moneda != null)
            {
                if (!Moneda.MovimientosCaja.Contains(this))
                {
                    Moneda.MovimientosCaja.Add(this);
                }
                IDMoneda = Moneda.IDMoneda;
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
    
        /// <summary>
        /// Same steps as FixupCaja, with the TipoMovimientoCaja.MovimientosCaja back-collection and
        /// the IDTipoMovimientoCaja key.
        /// </summary>
        private void FixupTipoMovimientoCaja(TipoMovimientoCaja previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.MovimientosCaja.Contains(this))
            {
                previousValue.MovimientosCaja.Remove(this);
            }
    
            if (TipoMovimientoCaja != null)
            {
                if (!TipoMovimientoCaja.MovimientosCaja.Contains(this))
                {
                    TipoMovimientoCaja.MovimientosCaja.Add(this);
                }
                IDTipoMovimientoCaja = TipoMovimientoCaja.IDTipoMovimientoCaja;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TipoMovimientoCaja")
                    && (ChangeTracker.OriginalValues["TipoMovimientoCaja"] == TipoMovimientoCaja))
                {
                    ChangeTracker.OriginalValues.Remove("TipoMovimientoCaja");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TipoMovimientoCaja", previousValue);
                }
                if (TipoMovimientoCaja != null && !TipoMovimientoCaja.ChangeTracker.ChangeTrackingEnabled)
                {
                    TipoMovimientoCaja.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Reduced form: no back-collection is updated, and previousValue serves only as the
        /// original value recorded for the tracker.
        /// </summary>
        private void FixupTipoMedioPago(TipoMedioPago previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // When TipoMedioPago is cleared, IDTipoMedioPago keeps its old value, since it is
            // non-nullable.
            if (TipoMedioPago != null)
            {
                IDTipoMedioPago = TipoMedioPago.IDTipoMedioPago;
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
    
        /// <summary>
        /// Same pattern as FixupDocumento, but it works on ArqueoCaja.MovimientosApertura and
        /// copies IDArqueoCaja into IDArqueoApertura.
        /// </summary>
        private void FixupArqueoApertura(ArqueoCaja previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.MovimientosApertura.Contains(this))
            {
                previousValue.MovimientosApertura.Remove(this);
            }
    
            if (ArqueoApertura != null)
            {
                if (!ArqueoApertura.MovimientosApertura.Contains(this))
                {
                    ArqueoApertura.MovimientosApertura.Add(this);
                }
                IDArqueoApertura = ArqueoApertura.IDArqueoCaja;
            }
            else if (!skipKeys)
            {
                IDArqueoApertura = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("ArqueoApertura")
                    && (ChangeTracker.OriginalValues["ArqueoApertura"] == ArqueoApertura))
                {
                    ChangeTracker.OriginalValues.Remove("ArqueoApertura");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ArqueoApertura", previousValue);
                }
                if (ArqueoApertura != null && !ArqueoApertura.ChangeTracker.ChangeTrackingEnabled)
                {
                    ArqueoApertura.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same pattern as FixupDocumento, with PlanPagos.MovimientosCaja and the nullable
        /// IDPlanPagos key.
        /// </summary>
        private void FixupPlanPagos(PlanPagos previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.MovimientosCaja.Contains(this))
            {
                previousValue.MovimientosCaja.Remove(this);
            }
    
            if (PlanPagos != null)
            {
                if (!PlanPagos.MovimientosCaja.Contains(this))
                {
                    PlanPagos.MovimientosCaja.Add(this);
                }
                IDPlanPagos = PlanPagos.IDPlanPagos;
            }
            else if (!skipKeys)
            {
                IDPlanPagos = null;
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
        /// Same pattern as FixupDocumento, working on TipoDocumento.Movimiento_Caja and copying
        /// IDTipoDocumento into IDTipoDocVale.
        /// </summary>
        private void FixupTipoDocVale(TipoDocumento previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Movimiento_Caja.Contains(this))
            {
                previousValue.Movimiento_Caja.Remove(this);
            }
    
            if (TipoDocVale != null)
            {
                if (!TipoDocVale.Movimiento_Caja.Contains(this))
                {
                    TipoDocVale.Movimiento_Caja.Add(this);
                }
                IDTipoDocVale = TipoDocVale.IDTipoDocumento;
            }
            else if (!skipKeys)
            {
                IDTipoDocVale = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TipoDocVale")
                    && (ChangeTracker.OriginalValues["TipoDocVale"] == TipoDocVale))
                {
                    ChangeTracker.OriginalValues.Remove("TipoDocVale");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TipoDocVale", previousValue);
                }
                if (TipoDocVale != null && !TipoDocVale.ChangeTracker.ChangeTrackingEnabled)
                {
                    TipoDocVale.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same pattern as FixupDocumento, with FacturaMedioPago.MovimientoCaja and a key read from
        /// IDFacturaMediopago.
        /// </summary>
        private void FixupFacturaMedioPago(FacturaMedioPago previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.MovimientoCaja.Contains(this))
            {
                previousValue.MovimientoCaja.Remove(this);
            }
    
            if (FacturaMedioPago != null)
            {
                if (!FacturaMedioPago.MovimientoCaja.Contains(this))
                {
                    FacturaMedioPago.MovimientoCaja.Add(this);
                }
                IDFacturaMedioPago = FacturaMedioPago.IDFacturaMediopago;
            }
            else if (!skipKeys)
            {
                IDFacturaMedioPago = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("FacturaMedioPago")
                    && (ChangeTracker.OriginalValues["FacturaMedioPago"] == FacturaMedioPago))
                {
                    ChangeTracker.OriginalValues.Remove("FacturaMedioPago");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("FacturaMedioPago", previousValue);
                }
                if (FacturaMedioPago != null && !FacturaMedioPago.ChangeTracker.ChangeTrackingEnabled)
                {
                    FacturaMedioPago.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Runs on every change to Cheque_Recibido and keeps each cheque's MovimientoCajaDeposito
        /// and the tracker's collection records in step.
        /// </summary>
        private void FixupCheque_Recibido(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                // Each added cheque is pointed back at this entity. When this entity is tracked,
                // the cheque starts tracking too and the addition is recorded under
                // "Cheque_Recibido".
                foreach (ChequeRecibido item in e.NewItems)
                {
                    item.MovimientoCajaDeposito = this;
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
                    // The back-reference is cleared only if it still points here. A cheque already
                    // reassigned to another movement before leaving this collection keeps its new
                    // owner.
                    if (ReferenceEquals(item.MovimientoCajaDeposito, this))
                    {
                        item.MovimientoCajaDeposito = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        // The removal is recorded even when the cheque now points elsewhere, since
                        // it did leave this collection.
                        ChangeTracker.RecordRemovalFromCollectionProperties("Cheque_Recibido", item);
                    }
                }
            }
        }

        #endregion

        #region Aditionals

        /// <summary>
        /// Saved entities (ID above 0) hash by their key; the cast keeps the low 32 bits, so in the
        /// default unchecked context ID 4294967297 hashes to 1. IDs of 0 or less fall back to the
        /// object-identity hash.
        /// </summary>
        public override int GetHashCode()
        {
            return ID > 0 ? (int)ID : base.GetHashCode();
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure throws. Descripcion is normalized
        /// first so the RequiereDescripcion check sees the trimmed text.
        /// </summary>
        public void Validate()
        {
            // TrimOrEmpty is called on a value already made non-null, so Descripcion is never null
            // after Validate.
            if (Descripcion == null) Descripcion = "";
            Descripcion = Descripcion.TrimOrEmpty();

            // A required reference passes with either a nonzero key or a loaded object. Example:
            // IDMoneda 0 with Moneda null throws, and IDMoneda 0 with a new Moneda attached
            // passes.
            if (IDMoneda == 0 && Moneda == null)
            {
                throw new InvalidPropertyValueException(this, "Moneda");
            }
            if (IDTipoMovimientoCaja == 0 && TipoMovimientoCaja == null)
            {
                throw new InvalidPropertyValueException(this, "TipoMovimientoCaja");
            }
            if (IDTipoMedioPago == 0 && TipoMedioPago == null)
            {
                throw new InvalidPropertyValueException(this, "TipoMedioPago");
            }
            if (IDCaja == 0 && Caja == null)
            {
                throw new InvalidPropertyValueException(this, "Caja");
            }
            // This rule applies only when the TipoMovimientoCaja object is loaded; with just
            // IDTipoMovimientoCaja set, an empty Descripcion is not rejected.
            if (TipoMovimientoCaja != null && TipoMovimientoCaja.RequiereDescripcion && string.IsNullOrWhiteSpace(Descripcion))
            {
                throw new InvalidPropertyValueException(this, "Descripcion");
            }
            // Only exactly zero fails; the exception carries the value and the allowed range
            // "[!=0]".
            if (Cotizacion == 0)
            {
                throw new InvalidPropertyValueException(this, "Cotizacion", Cotizacion, "[!=0]");
            }
            if (IDArqueoApertura == 0 && IDArqueoApertura == null && ArqueoApertura == null)
            {
                throw new InvalidPropertyValueException(this, "ArqueoApertura");
            }
            // Card movements need a plan of payments. A loaded PlanPagos or an IDPlanPagos that
            // IDsHelper.CeroIfNull turns into a nonzero value satisfies it; otherwise
            // ErrorDeProgramacionException is thrown.
            if (TipoMedioPago != null && TipoMedioPago.TipoMPago == TipoMPago.TarjetaCredito)
            {
                if(PlanPagos==null &&
                    (IDsHelper.CeroIfNull(IDPlanPagos) == 0))
                    throw new Commons.Exceptions.ErrorDeProgramacionException("Plan de Pagos en NULL con un movimiento de tipo tarjeta");
            }

            if (Documento != null || IDDocumento.HasValue)
            {
                if ((FacturaMedioPago == null && IDFacturaMedioPago == null)
                    && Monto > 0 && !(Documento is Recibo) && !(Documento is FacturaCompra) && !Extornado)
                    System.Windows.WindowExtensions.BreakIntoDebugger();
            }

            // A FacturaMedioPago, loaded or by key, is accepted only together with a Documento or
            // an IDDocumento.
            if (FacturaMedioPago != null || IDFacturaMedioPago.HasValue)
            {
                if (Documento == null && !IDDocumento.HasValue)
                    throw new Commons.Exceptions.ErrorDeProgramacionException("No se puede crear un movimiento de Caja de un Documento sin Factura Medio de Pago");
            }

        }
        /// <summary>
        /// No unique constraints are declared for this entity; callers receive null, not an empty
        /// list.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return null;
        }
        /// <summary>
        /// Equality is delegated to the IsEntityEqual extension and pairs with the key-based
        /// GetHashCode above.
        /// </summary>
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }

        /// <summary>
        /// TipoMovimientoCaja must be loaded, or reading this throws a NullReferenceException.
        /// Example: Monto 150 with Signo.Egreso gives -150, and any other Signo gives 150.
        /// </summary>
        public Decimal MontoConSigno => TipoMovimientoCaja.Signo == Signo.Egreso ? -Monto : Monto;

        /// <summary>
        /// Builds a new entity from this one's values. Cheque_Recibido and BatchID are not copied,
        /// and RowVersion ends up referring to the same array as the source.
        /// </summary>
        public MovimientoCaja Clone(bool cloneWithNavigations = false)
        {
            MovimientoCaja clone = new MovimientoCaja();
            // The key is copied first, through the guarded setter, on a clone whose tracker is
            // created by this first assignment.
            clone.IDMovimientoCaja = this.IDMovimientoCaja;
            clone.Manual = this.Manual;
            clone.Cotizacion = this.Cotizacion;
            clone.Descripcion = this.Descripcion;
            clone.Dato1 = this.Dato1;
            clone.Dato2 = this.Dato2;
            clone.Dato3 = this.Dato3;
            clone.Dato4 = this.Dato4;
            clone.Dato5 = this.Dato5;
            clone.Dato6 = this.Dato6;
            clone.FechaCreacion = this.FechaCreacion;
            clone.UsrCreacion = this.UsrCreacion;
            clone.FechaModificacion = this.FechaModificacion;
            clone.UsrModificacion = this.UsrModificacion;
            clone.FechaHora = this.FechaHora;
            clone.Monto = this.Monto;
            clone.RowVersion = this.RowVersion;
            // Foreign keys are copied while the clone's navigations are still null, so the
            // mismatch checks in their setters clear nothing.
            clone.IDCaja = this.IDCaja;
            clone.IDDocumento = this.IDDocumento;
            clone.IDFacturaMedioPago = this.IDFacturaMedioPago;
            clone.IDMoneda = this.IDMoneda;
            clone.IDPlanPagos = this.IDPlanPagos;
            clone.IDTipoMedioPago = this.IDTipoMedioPago;
            clone.IDTipoMovimientoCaja = this.IDTipoMovimientoCaja;
            clone.IDArqueoApertura = this.IDArqueoApertura;
            clone.IDTipoDocVale = this.IDTipoDocVale;
            clone.NroComprobante = this.NroComprobante;

            // Each reference assignment runs its Fixup method. That adds the clone to the related
            // object's back-collection unless Contains already reports it there, and copies the
            // related key over the one set above.
            if (cloneWithNavigations)
            {
                clone.Caja = this.Caja;
                clone.Documento = this.Documento;
                clone.Moneda = this.Moneda;
                clone.TipoMedioPago = this.TipoMedioPago;
                clone.TipoMovimientoCaja = this.TipoMovimientoCaja;
                clone.ArqueoApertura = this.ArqueoApertura;
                clone.PlanPagos = this.PlanPagos;
                clone.TipoDocVale = this.TipoDocVale;
                clone.FacturaMedioPago = this.FacturaMedioPago;
            }

            return clone;
        }
        #endregion Aditionals
    }
}
