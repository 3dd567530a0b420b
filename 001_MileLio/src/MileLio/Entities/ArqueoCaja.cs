/*
 * Holds one record tied to a Caja, a responsible Usuario, an optional audit Usuario and an
 * optional opening record of the same type, as a serializable entity that tracks its own changes.
 * Scalar setters hand the old value to an ObjectChangeTracker and move the state to Modified.
 * Reference setters call a Fixup method that edits the inverse collection on the related object
 * and copies its key. Collection edits reach matching Fixup handlers through CollectionChanged,
 * and these set each item's back-reference. IsDeserializing, raised between the serializer
 * callbacks, pauses all fixups, and IsReference on the data contract keeps the cycles between
 * these objects intact. Entering Deleted clears every relation, and items in Valores and Recibos
 * are subscribed to hear about it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Utils;
using System.Runtime.Serialization;
using MileLio.Commons.Interfaces;

namespace MileLio.Entities
{
    #region Entities

    /// <summary>
    /// Representa el arqueo de la caja.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Caja))]
    [KnownType(typeof(Usuario))]
    [KnownType(typeof(ArqueoValorCaja))]
    [KnownType(typeof(ArqueoCaja))]
    [KnownType(typeof(Factura))]
    [KnownType(typeof(MovimientoCaja))]
    [KnownType(typeof(Remito))]
    [KnownType(typeof(AnulacionFormulario))]
    [KnownType(typeof(DocumentoFormularioOtros))]
    [KnownType(typeof(Recibo))]
    [KnownType(typeof(FacturaCompra))]
    public class ArqueoCaja : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity, IArqueoCaja
    {
        #region Fields

        /// <summary>
        /// Backs both IDArqueoCaja and the read-only ID. It stays zero until a key is assigned, and
        /// GetHashCode then falls back to object identity.
        /// </summary>
        private long _iDArqueoCaja;
        private System.DateTime _fecha;
        private decimal _montoDiferencia;
        /// <summary>
        /// Stored as an int and exposed as TipoArqueo through a cast near the end of the class. Its
        /// property setter is internal, so code outside the assembly changes it only through
        /// TipoArqueo.
        /// </summary>
        private int _tTipoArqueo;
        /// <summary>
        /// Foreign key kept in step with _caja. FixupCaja copies Caja.IDCaja here, and the IDCaja
        /// setter detaches a loaded Caja whose id no longer matches.
        /// </summary>
        private long _iDCaja;
        private string _comentarios;
        /// <summary>
        /// Foreign key for _usuario, kept in step the same way through FixupUsuario and the
        /// IDUsuarioResponsable setter.
        /// </summary>
        private long _iDUsuarioResponsable;
        private long _usrCreacion;
        private System.DateTime _fechaCreacion;
        private Nullable<long> _usrModificacion;
        private Nullable<System.DateTime> _fechaModificacion;
        private Nullable<double> _dato1;
        private Nullable<double> _dato2;
        private Nullable<double> _dato3;
        private string _dato4;
        private string _dato5;
        private string _dato6;
        /// <summary>
        /// Arrays compare by reference in the setter, so assigning a new array with identical bytes
        /// still counts as a change and is recorded.
        /// </summary>
        private byte[] _rowVersion;
        /// <summary>
        /// Only whether this has a value matters to PasadoContabilidad. The date itself is not read
        /// anywhere else in this class.
        /// </summary>
        private Nullable<System.DateTime> _fechaPasajeContabilidad;
        /// <summary>
        /// Nullable key to another ArqueoCaja, with null meaning no opening record.
        /// FixupAperturaCaja sets it from AperturaCaja and resets it to null when that reference is
        /// cleared.
        /// </summary>
        private Nullable<long> _iDAperturaCaja;
        private Nullable<System.DateTime> _fechaEntrega;
        private string _comentariosEntrega;
        /// <summary>
        /// Int form of EstadoAuditoria. It starts at 0, the same value as default(EstadoAuditoria)
        /// that the constructor assigns.
        /// </summary>
        private int _tEstadoAuditoria;
        /// <summary>
        /// The property, its setter and the tracker key all use this accented spelling, so renaming
        /// one means renaming all three.
        /// </summary>
        private string _comentariosAuditoría;
        /// <summary>
        /// Optional foreign key for _usuarioAuditoria. FixupUsuarioAuditoria nulls it when the
        /// audit user reference is cleared.
        /// </summary>
        private Nullable<long> _iDUsuarioAuditoria;
        private Nullable<decimal> _totalVentasML;
        /// <summary>
        /// Starts true, so the constructor's assignment of true compares equal and the setter does
        /// nothing.
        /// </summary>
        private bool _activeForReplication = true;
        private string _serieInterna;
        private Nullable<long> _numeroInterno;
        private Caja _caja;
        private Usuario _usuario;
        /// <summary>
        /// Created lazily by the Valores getter. Its items are also subscribed to this entity's
        /// tracker for cascade delete.
        /// </summary>
        private TrackableCollection<ArqueoValorCaja> _valores;
        /// <summary>
        /// Inverse side of AperturaCaja: the other ArqueoCaja instances that name this one as their
        /// opening record.
        /// </summary>
        private TrackableCollection<ArqueoCaja> _aperturasCajas;
        /// <summary>
        /// Opening record, paired with _aperturasCajas on that record and with _iDAperturaCaja
        /// here.
        /// </summary>
        private ArqueoCaja _aperturaCaja;
        private Usuario _usuarioAuditoria;
        private TrackableCollection<Factura> _facturasApertura;
        private TrackableCollection<MovimientoCaja> _movimientosApertura;
        private TrackableCollection<Remito> _remitosApertura;
        private TrackableCollection<AnulacionFormulario> _anulacionesApertura;
        private TrackableCollection<DocumentoFormularioOtros> _documentoFormularioOtros;
        /// <summary>
        /// Together with _valores, the only collection whose items get a cascade-delete
        /// subscription to this entity's tracker.
        /// </summary>
        private TrackableCollection<Recibo> _recibos;
        private TrackableCollection<FacturaCompra> _facturasCompra;

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// Read-only alias of IDArqueoCaja, left out of serialization because the key already
        /// travels as IDArqueoCaja.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDArqueoCaja; }
        }

        /// <summary>
        /// This static member and IDPropertyName both name the single key property as text. Both
        /// must change together with IDArqueoCaja if the key is renamed.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDArqueoCaja"; } }

        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDArqueoCaja"; } }

        /// <summary>
        /// Together with HasOnePropertyID, declares a single-column key, matching the one long
        /// value returned by ID.
        /// </summary>
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }

        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }

        [DataMember]
        public long IDArqueoCaja
        {
            get { return _iDArqueoCaja; }
            set
            {
                // Equal values return early, so re-assigning the current key never reaches the
                // guard below and never raises PropertyChanged.
                if (_iDArqueoCaja != value)
                {
                    // Key changes are allowed only while tracking is off or the state is Added.
                    // Example: with tracking enabled and the state Modified, setting IDArqueoCaja
                    // from 10 to 11 throws, and the field keeps 10.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDArqueoCaja' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // Unlike the other scalar setters, this one records no original value for the
                    // key.
                    _iDArqueoCaja = value;
                    OnPropertyChanged("IDArqueoCaja");
                }
            }
        }

        [DataMember]
        public System.DateTime Fecha
        {
            get { return _fecha; }
            set
            {
                // The scalar setters from here down share this shape: skip when equal, hand the
                // old value to the tracker, overwrite, then notify through OnPropertyChanged,
                // which also updates the state.
                if (_fecha != value)
                {
                    // The old value is recorded before the field is overwritten. Swapping these
                    // two lines would record the new value as the original.
                    ChangeTracker.RecordOriginalValue("Fecha", _fecha);
                    _fecha = value;
                    OnPropertyChanged("Fecha");
                }
            }
        }

        [DataMember]
        public decimal MontoDiferencia
        {
            get { return _montoDiferencia; }
            set
            {
                if (_montoDiferencia != value)
                {
                    ChangeTracker.RecordOriginalValue("MontoDiferencia", _montoDiferencia);
                    _montoDiferencia = value;
                    OnPropertyChanged("MontoDiferencia");
                }
            }
        }

        [DataMember]
        public int tTipoArqueo
        {
            get { return _tTipoArqueo; }
            // Internal, so the int can only be set inside the assembly. Callers outside it go
            // through the TipoArqueo wrapper, which calls this setter and is tracked the same way.
            internal set
            {
                if (_tTipoArqueo != value)
                {
                    ChangeTracker.RecordOriginalValue("tTipoArqueo", _tTipoArqueo);
                    _tTipoArqueo = value;
                    OnPropertyChanged("tTipoArqueo");
                }
            }
        }

        [DataMember]
        public long IDCaja
        {
            get { return _iDCaja; }
            set
            {
                if (_iDCaja != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCaja", _iDCaja);
                    // Skipped during deserialization, so the order in which the serializer fills
                    // IDCaja and Caja cannot cause the reference to be cleared.
                    if (!IsDeserializing)
                    {
                        // A loaded Caja with another id would contradict the new key, so it is
                        // detached. Setting Caja to null runs FixupCaja, which removes this entity
                        // from that Caja's ArqueosCaja. Example: Caja has IDCaja 3 and the key is
                        // set to 8, so Caja becomes null and then _iDCaja becomes 8. If Caja
                        // already had IDCaja 8, it would stay attached.
                        if (Caja != null && Caja.IDCaja != value)
                        {
                            Caja = null;
                        }
                    }
                    // Written after any detach. FixupCaja leaves the key alone when Caja is null,
                    // so the new value is the one that remains.
                    _iDCaja = value;
                    OnPropertyChanged("IDCaja");
                }
            }
        }

        [DataMember]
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

        [DataMember]
        public long IDUsuarioResponsable
        {
            get { return _iDUsuarioResponsable; }
            set
            {
                if (_iDUsuarioResponsable != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUsuarioResponsable", _iDUsuarioResponsable);
                    if (!IsDeserializing)
                    {
                        // Same check as for IDCaja, but against Usuario.IDUsuario. A mismatching
                        // Usuario is detached and, through FixupUsuario, removed from its
                        // ArqueosCaja.
                        if (Usuario != null && Usuario.IDUsuario != value)
                        {
                            Usuario = null;
                        }
                    }
                    _iDUsuarioResponsable = value;
                    OnPropertyChanged("IDUsuarioResponsable");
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
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // Reference inequality here means a freshly read copy of the same version bytes
                // still passes the check and is recorded as an original value.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }

        [DataMember]
        public Nullable<System.DateTime> FechaPasajeContabilidad
        {
            get { return _fechaPasajeContabilidad; }
            set
            {
                if (_fechaPasajeContabilidad != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaPasajeContabilidad", _fechaPasajeContabilidad);
                    _fechaPasajeContabilidad = value;
                    OnPropertyChanged("FechaPasajeContabilidad");
                }
            }
        }

        [DataMember]
        public Nullable<long> IDAperturaCaja
        {
            get { return _iDAperturaCaja; }
            set
            {
                if (_iDAperturaCaja != value)
                {
                    ChangeTracker.RecordOriginalValue("IDAperturaCaja", _iDAperturaCaja);
                    if (!IsDeserializing)
                    {
                        // Dropping AperturaCaja here re-enters this setter, because
                        // FixupAperturaCaja sees a null reference and sets IDAperturaCaja to null.
                        // Example: AperturaCaja has IDArqueoCaja 5 and the key is set to 7. The
                        // nested call stores null and notifies, then the outer call stores 7,
                        // leaving two notifications. The long-to-nullable comparison is lifted, so
                        // setting the key to null also counts as a mismatch.
                        if (AperturaCaja != null && AperturaCaja.IDArqueoCaja != value)
                        {
                            AperturaCaja = null;
                        }
                    }
                    _iDAperturaCaja = value;
                    OnPropertyChanged("IDAperturaCaja");
                }
            }
        }

        [DataMember]
        public Nullable<System.DateTime> FechaEntrega
        {
            get { return _fechaEntrega; }
            set
            {
                if (_fechaEntrega != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaEntrega", _fechaEntrega);
                    _fechaEntrega = value;
                    OnPropertyChanged("FechaEntrega");
                }
            }
        }

        [DataMember]
        public string ComentariosEntrega
        {
            get { return _comentariosEntrega; }
            set
            {
                if (_comentariosEntrega != value)
                {
                    ChangeTracker.RecordOriginalValue("ComentariosEntrega", _comentariosEntrega);
                    _comentariosEntrega = value;
                    OnPropertyChanged("ComentariosEntrega");
                }
            }
        }

        [DataMember]
        public int tEstadoAuditoria
        {
            get { return _tEstadoAuditoria; }
            // Public, unlike the internal setter on tTipoArqueo, so the audit state can be changed
            // both as an int and through the EstadoAuditoria wrapper.
            set
            {
                if (_tEstadoAuditoria != value)
                {
                    ChangeTracker.RecordOriginalValue("tEstadoAuditoria", _tEstadoAuditoria);
                    _tEstadoAuditoria = value;
                    OnPropertyChanged("tEstadoAuditoria");
                }
            }
        }

        [DataMember]
        public string ComentariosAuditoría
        {
            get { return _comentariosAuditoría; }
            set
            {
                if (_comentariosAuditoría != value)
                {
                    ChangeTracker.RecordOriginalValue("ComentariosAuditoría", _comentariosAuditoría);
                    _comentariosAuditoría = value;
                    OnPropertyChanged("ComentariosAuditoría");
                }
            }
        }

        [DataMember]
        public Nullable<long> IDUsuarioAuditoria
        {
            get { return _iDUsuarioAuditoria; }
            set
            {
                if (_iDUsuarioAuditoria != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUsuarioAuditoria", _iDUsuarioAuditoria);
                    if (!IsDeserializing)
                    {
                        // Same detach-then-assign order as IDAperturaCaja. Clearing
                        // UsuarioAuditoria runs FixupUsuarioAuditoria, which nulls this key in a
                        // nested call before the outer call stores the new value.
                        if (UsuarioAuditoria != null && UsuarioAuditoria.IDUsuario != value)
                        {
                            UsuarioAuditoria = null;
                        }
                    }
                    _iDUsuarioAuditoria = value;
                    OnPropertyChanged("IDUsuarioAuditoria");
                }
            }
        }

        [DataMember]
        public Nullable<decimal> TotalVentasML
        {
            get { return _totalVentasML; }
            set
            {
                if (_totalVentasML != value)
                {
                    ChangeTracker.RecordOriginalValue("TotalVentasML", _totalVentasML);
                    _totalVentasML = value;
                    OnPropertyChanged("TotalVentasML");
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

        [DataMember]
        public string SerieInterna
        {
            get { return _serieInterna; }
            set
            {
                if (_serieInterna != value)
                {
                    ChangeTracker.RecordOriginalValue("SerieInterna", _serieInterna);
                    _serieInterna = value;
                    OnPropertyChanged("SerieInterna");
                }
            }
        }

        [DataMember]
        public Nullable<long> NumeroInterno
        {
            get { return _numeroInterno; }
            set
            {
                if (_numeroInterno != value)
                {
                    ChangeTracker.RecordOriginalValue("NumeroInterno", _numeroInterno);
                    _numeroInterno = value;
                    OnPropertyChanged("NumeroInterno");
                }
            }
        }

        #endregion
        #region Navigation Properties
    
        [DataMember]
        public Caja Caja
        {
            get { return _caja; }
            set
            {
                // Reference comparison, so assigning the object already held returns at once. This
                // is what stops a round of fixups from looping when the same Caja is assigned
                // again.
                if (!ReferenceEquals(_caja, value))
                {
                    Caja previousValue = null;
                    // With ManualPropertySet on, only the field is replaced. No previous value is
                    // kept, no fixup runs and nothing is raised, so the inverse collection and
                    // IDCaja are left as they were.
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _caja;
                    }
                    _caja = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // Runs after the field is written, because FixupCaja reads the new value
                        // through the Caja property and compares it with previousValue.
                        FixupCaja(previousValue);
                        // Navigation notifications do not touch ChangeTracker.State. Any state
                        // change comes from the IDCaja assignment inside FixupCaja, and only when
                        // the key actually differs.
                        OnNavigationPropertyChanged("Caja");
                    }
                }
            }
        }
    
        [DataMember]
        public Usuario Usuario
        {
            get { return _usuario; }
            set
            {
                if (!ReferenceEquals(_usuario, value))
                {
                    Usuario previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _usuario;
                    }
                    _usuario = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUsuario(previousValue);
                        OnNavigationPropertyChanged("Usuario");
                    }
                }
            }
        }
    
        [DataMember]
        public TrackableCollection<ArqueoValorCaja> Valores
        {
            get
            {
                // Created on first read and hooked to FixupValores immediately, so items added to
                // a never-touched collection still get their back-reference.
                // ClearNavigationProperties also goes through this getter, which creates an empty
                // collection rather than failing on null.
                if (_valores == null)
                {
                    _valores = new TrackableCollection<ArqueoValorCaja>();
                    _valores.CollectionChanged += FixupValores;
                }
                return _valores;
            }
            set
            {
                if (!ReferenceEquals(_valores, value))
                {
                    // Replacing the whole collection would bypass the per-item recording done in
                    // FixupValores. It is therefore refused while tracking is on, unless
                    // ManualPropertySet is set.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    // Cascade-delete subscriptions move with the collection: old items stop
                    // listening to this tracker and new items start. Swapping collections raises
                    // no CollectionChanged, so the new items do not get ArqueoCaja pointed here by
                    // this setter.
                    if (_valores != null)
                    {
                        _valores.CollectionChanged -= FixupValores;
                        foreach (var item in _valores)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _valores = value;
                    if (_valores != null)
                    {
                        _valores.CollectionChanged += FixupValores;
                        foreach (var item in _valores)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        OnNavigationPropertyChanged("Valores");
                    }
                }
            }
        }
    
        [DataMember]
        public TrackableCollection<ArqueoCaja> AperturasCajas
        {
            get
            {
                if (_aperturasCajas == null)
                {
                    _aperturasCajas = new TrackableCollection<ArqueoCaja>();
                    _aperturasCajas.CollectionChanged += FixupAperturasCajas;
                }
                return _aperturasCajas;
            }
            set
            {
                if (!ReferenceEquals(_aperturasCajas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    // Same swap as for Valores, but no cascade-delete handlers are moved, because
                    // items in this collection are never subscribed.
                    if (_aperturasCajas != null)
                    {
                        _aperturasCajas.CollectionChanged -= FixupAperturasCajas;
                    }
                    _aperturasCajas = value;
                    if (_aperturasCajas != null)
                    {
                        _aperturasCajas.CollectionChanged += FixupAperturasCajas;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        OnNavigationPropertyChanged("AperturasCajas");
                    }
                }
            }
        }
    
        [DataMember]
        public ArqueoCaja AperturaCaja
        {
            get { return _aperturaCaja; }
            set
            {
                if (!ReferenceEquals(_aperturaCaja, value))
                {
                    ArqueoCaja previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _aperturaCaja;
                    }
                    _aperturaCaja = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupAperturaCaja(previousValue);
                        OnNavigationPropertyChanged("AperturaCaja");
                    }
                }
            }
        }
    
        [DataMember]
        public Usuario UsuarioAuditoria
        {
            get { return _usuarioAuditoria; }
            set
            {
                if (!ReferenceEquals(_usuarioAuditoria, value))
                {
                    Usuario previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _usuarioAuditoria;
                    }
                    _usuarioAuditoria = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUsuarioAuditoria(previousValue);
                        OnNavigationPropertyChanged("UsuarioAuditoria");
                    }
                }
            }
        }
    
        [DataMember]
        public TrackableCollection<Factura> FacturasApertura
        {
            get
            {
                if (_facturasApertura == null)
                {
                    _facturasApertura = new TrackableCollection<Factura>();
                    _facturasApertura.CollectionChanged += FixupFacturasApertura;
                }
                return _facturasApertura;
            }
            set
            {
                if (!ReferenceEquals(_facturasApertura, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    // The old collection is unhooked before the new one is hooked, so later edits
                    // to a discarded collection no longer reach this entity's fixup.
                    if (_facturasApertura != null)
                    {
                        _facturasApertura.CollectionChanged -= FixupFacturasApertura;
                    }
                    _facturasApertura = value;
                    if (_facturasApertura != null)
                    {
                        _facturasApertura.CollectionChanged += FixupFacturasApertura;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        OnNavigationPropertyChanged("FacturasApertura");
                    }
                }
            }
        }
    
        [DataMember]
        public TrackableCollection<MovimientoCaja> MovimientosApertura
        {
            get
            {
                if (_movimientosApertura == null)
                {
                    _movimientosApertura = new TrackableCollection<MovimientoCaja>();
                    _movimientosApertura.CollectionChanged += FixupMovimientosApertura;
                }
                return _movimientosApertura;
            }
            set
            {
                if (!ReferenceEquals(_movimientosApertura, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_movimientosApertura != null)
                    {
                        _movimientosApertura.CollectionChanged -= FixupMovimientosApertura;
                    }
                    _movimientosApertura = value;
                    if (_movimientosApertura != null)
                    {
                        _movimientosApertura.CollectionChanged += FixupMovimientosApertura;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        OnNavigationPropertyChanged("MovimientosApertura");
                    }
                }
            }
        }
    
        [DataMember]
        public TrackableCollection<Remito> RemitosApertura
        {
            get
            {
                if (_remitosApertura == null)
                {
                    _remitosApertura = new TrackableCollection<Remito>();
                    _remitosApertura.CollectionChanged += FixupRemitosApertura;
                }
                return _remitosApertura;
            }
            set
            {
                if (!ReferenceEquals(_remitosApertura, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_remitosApertura != null)
                    {
                        _remitosApertura.CollectionChanged -= FixupRemitosApertura;
                    }
                    _remitosApertura = value;
                    if (_remitosApertura != null)
                    {
                        _remitosApertura.CollectionChanged += FixupRemitosApertura;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        OnNavigationPropertyChanged("RemitosApertura");
                    }
                }
            }
        }
    
        [DataMember]
        public TrackableCollection<AnulacionFormulario> AnulacionesApertura
        {
            get
            {
                if (_anulacionesApertura == null)
                {
                    _anulacionesApertura = new TrackableCollection<AnulacionFormulario>();
                    _anulacionesApertura.CollectionChanged += FixupAnulacionesApertura;
                }
                return _anulacionesApertura;
            }
            set
            {
                if (!ReferenceEquals(_anulacionesApertura, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_anulacionesApertura != null)
                    {
                        _anulacionesApertura.CollectionChanged -= FixupAnulacionesApertura;
                    }
                    _anulacionesApertura = value;
                    if (_anulacionesApertura != null)
                    {
                        _anulacionesApertura.CollectionChanged += FixupAnulacionesApertura;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        OnNavigationPropertyChanged("AnulacionesApertura");
                    }
                }
            }
        }
    
        [DataMember]
        public TrackableCollection<DocumentoFormularioOtros> DocumentoFormularioOtros
        {
            get
            {
                if (_documentoFormularioOtros == null)
                {
                    _documentoFormularioOtros = new TrackableCollection<DocumentoFormularioOtros>();
                    _documentoFormularioOtros.CollectionChanged += FixupDocumentoFormularioOtros;
                }
                return _documentoFormularioOtros;
            }
            set
            {
                if (!ReferenceEquals(_documentoFormularioOtros, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_documentoFormularioOtros != null)
                    {
                        _documentoFormularioOtros.CollectionChanged -= FixupDocumentoFormularioOtros;
                    }
                    _documentoFormularioOtros = value;
                    if (_documentoFormularioOtros != null)
                    {
                        _documentoFormularioOtros.CollectionChanged += FixupDocumentoFormularioOtros;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        OnNavigationPropertyChanged("DocumentoFormularioOtros");
                    }
                }
            }
        }
    
        [DataMember]
        public TrackableCollection<Recibo> Recibos
        {
            get
            {
                if (_recibos == null)
                {
                    _recibos = new TrackableCollection<Recibo>();
                    _recibos.CollectionChanged += FixupRecibos;
                }
                return _recibos;
            }
            set
            {
                if (!ReferenceEquals(_recibos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    // As with Valores, cascade-delete handlers move from the old items to the new
                    // ones together with the collection.
                    if (_recibos != null)
                    {
                        _recibos.CollectionChanged -= FixupRecibos;
                        foreach (var item in _recibos)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _recibos = value;
                    if (_recibos != null)
                    {
                        _recibos.CollectionChanged += FixupRecibos;
                        foreach (var item in _recibos)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        OnNavigationPropertyChanged("Recibos");
                    }
                }
            }
        }
    
        [DataMember]
        public TrackableCollection<FacturaCompra> FacturasCompra
        {
            get
            {
                if (_facturasCompra == null)
                {
                    _facturasCompra = new TrackableCollection<FacturaCompra>();
                    _facturasCompra.CollectionChanged += FixupFacturasCompra;
                }
                return _facturasCompra;
            }
            set
            {
                if (!ReferenceEquals(_facturasCompra, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_facturasCompra != null)
                    {
                        _facturasCompra.CollectionChanged -= FixupFacturasCompra;
                    }
                    _facturasCompra = value;
                    if (_facturasCompra != null)
                    {
                        _facturasCompra.CollectionChanged += FixupFacturasCompra;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        OnNavigationPropertyChanged("FacturasCompra");
                    }
                }
            }
        }

        #endregion
        #region Change Tracking 
    
        /// <summary>
        /// Added and Deleted stay as they are, and any other state becomes Modified. Example:
        /// changing Comentarios on a Deleted entity leaves it Deleted. Listeners are notified only
        /// after the state update, so they see the new state.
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
        /// Leaves ChangeTracker.State alone. Reference and collection edits are recorded through
        /// OriginalValues and the collection-property records in the Fixup methods instead.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Explicit interface event, so subscribers attach through INotifyPropertyChanged. Both
        /// notification methods raise the private _propertyChanged behind it.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// Serialized with the entity, so its state and recorded values travel along with the data.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Created lazily. The first setter or fixup that reads ChangeTracker creates it
                // and hooks HandleObjectStateChanging.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Replacing the tracker moves only the HandleObjectStateChanging subscription.
                // Handlers that items in Valores and Recibos attached to the previous tracker
                // remain on that tracker.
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
            // Entering Deleted detaches all four references and empties all nine collections
            // through ClearNavigationProperties. Their fixups then take this entity out of the
            // related inverse collections.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        // This entity type is the dependent end in at least one association that performs cascade deletes.
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Reacts only to a transition to Deleted on the tracker it is subscribed to, and then
            // calls MarkAsDeleted on this entity. Other state changes are ignored.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
    
        /// <summary>
        /// True only between the OnDeserializing and OnDeserialized callbacks. While it is set,
        /// every Fixup method and the foreign-key consistency checks in the key setters return
        /// early.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Raised before the serializer writes any member, so the property setters it calls
            // skip fixups and skip detaching references.
            IsDeserializing = true;
        }
    
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Tracking is switched on only after all members are in place. From then on, the key
            // guard in IDArqueoCaja and the tracking branches of the Fixup methods apply.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Setting each reference to null runs its Fixup, which removes this entity from the
        /// related inverse collection. FixupAperturaCaja and FixupUsuarioAuditoria also null their
        /// optional keys, while IDCaja and IDUsuarioResponsable keep their values. Collections are
        /// read through their getters, so an unused one is created empty before Clear.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Caja = null;
            Usuario = null;
            // Clear goes through CollectionChanged into FixupValores, which undoes back-references
            // and cascade-delete subscriptions for whatever items the event reports as removed.
            // Recibos is handled the same way further down.
            Valores.Clear();
            AperturasCajas.Clear();
            AperturaCaja = null;
            UsuarioAuditoria = null;
            FacturasApertura.Clear();
            MovimientosApertura.Clear();
            RemitosApertura.Clear();
            AnulacionesApertura.Clear();
            DocumentoFormularioOtros.Clear();
            Recibos.Clear();
            FacturasCompra.Clear();
        }

        #endregion
        #region Association Fixup
    
        private void FixupCaja(Caja previousValue)
        {
            // Returns during deserialization, leaving inverse collections, keys and OriginalValues
            // exactly as the serializer wrote them.
            if (IsDeserializing)
            {
                return;
            }
    
            // The Contains checks make each step idempotent. Running the fixup again for the same
            // pair neither removes twice nor adds a duplicate.
            if (previousValue != null && previousValue.ArqueosCaja.Contains(this))
            {
                previousValue.ArqueosCaja.Remove(this);
            }
    
            // There is no else branch, so clearing Caja leaves IDCaja holding the old key.
            // FixupAperturaCaja below handles the null case differently.
            if (Caja != null)
            {
                if (!Caja.ArqueosCaja.Contains(this))
                {
                    Caja.ArqueosCaja.Add(this);
                }
                // Copies the key even from a Caja that is itself new. If its IDCaja is 0, this
                // writes 0, and Validate still accepts it because Caja is not null.
                IDCaja = Caja.IDCaja;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Going back to the recorded original reference erases the record instead of
                // adding one. Example: Caja changes from A to B, so "Caja" is recorded as A.
                // Changing it back from B to A finds A recorded and equal to the current Caja, so
                // the entry is removed and the relation reads as unchanged.
                if (ChangeTracker.OriginalValues.ContainsKey("Caja")
                    && ChangeTracker.OriginalValues["Caja"] == Caja)
                {
                    ChangeTracker.OriginalValues.Remove("Caja");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Caja", previousValue);
                }
                // While this entity is tracked, a Caja it attaches has tracking started too, so
                // edits across the relation are tracked on both sides.
                if (Caja != null && !Caja.ChangeTracker.ChangeTrackingEnabled)
                {
                    Caja.StartTracking();
                }
            }
        }
    
        private void FixupUsuario(Usuario previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.ArqueosCaja.Contains(this))
            {
                previousValue.ArqueosCaja.Remove(this);
            }
    
            if (Usuario != null)
            {
                if (!Usuario.ArqueosCaja.Contains(this))
                {
                    Usuario.ArqueosCaja.Add(this);
                }
                // Copies Usuario.IDUsuario into IDUsuarioResponsable. As in FixupCaja, a null
                // Usuario leaves the key as it was.
                IDUsuarioResponsable = Usuario.IDUsuario;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Usuario")
                    && ChangeTracker.OriginalValues["Usuario"] == Usuario)
                {
                    ChangeTracker.OriginalValues.Remove("Usuario");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Usuario", previousValue);
                }
                if (Usuario != null && !Usuario.ChangeTracker.ChangeTrackingEnabled)
                {
                    Usuario.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Follows the same steps as FixupCaja, using AperturasCajas on the opening record, and can
        /// also clear the optional key. skipKeys keeps IDAperturaCaja when the reference goes null.
        /// The AperturaCaja setter passes no argument, so there the key is nulled.
        /// </summary>
        private void FixupAperturaCaja(ArqueoCaja previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.AperturasCajas.Contains(this))
            {
                previousValue.AperturasCajas.Remove(this);
            }
    
            if (AperturaCaja != null)
            {
                // Self-referencing trace: setting B.AperturaCaja = A adds B to A.AperturasCajas.
                // That raises FixupAperturasCajas on A, which assigns B.AperturaCaja = A again.
                // The setter's ReferenceEquals check ignores that assignment, and this Contains
                // check prevents a second add.
                if (!AperturaCaja.AperturasCajas.Contains(this))
                {
                    AperturaCaja.AperturasCajas.Add(this);
                }
                // An opening record that is not yet saved has IDArqueoCaja 0, so the key becomes
                // 0, not null.
                IDAperturaCaja = AperturaCaja.IDArqueoCaja;
            }
            else if (!skipKeys)
            {
                IDAperturaCaja = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("AperturaCaja")
                    && ChangeTracker.OriginalValues["AperturaCaja"] == AperturaCaja)
                {
                    ChangeTracker.OriginalValues.Remove("AperturaCaja");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("AperturaCaja", previousValue);
                }
                if (AperturaCaja != null && !AperturaCaja.ChangeTracker.ChangeTrackingEnabled)
                {
                    AperturaCaja.StartTracking();
                }
            }
        }
    
        private void FixupUsuarioAuditoria(Usuario previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // The audit user's inverse collection is Arqueo_Caja, separate from the ArqueosCaja
            // used for the responsible Usuario. One Usuario filling both roles therefore holds
            // this record in both collections.
            if (previousValue != null && previousValue.Arqueo_Caja.Contains(this))
            {
                previousValue.Arqueo_Caja.Remove(this);
            }
    
            if (UsuarioAuditoria != null)
            {
                if (!UsuarioAuditoria.Arqueo_Caja.Contains(this))
                {
                    UsuarioAuditoria.Arqueo_Caja.Add(this);
                }
                IDUsuarioAuditoria = UsuarioAuditoria.IDUsuario;
            }
            else if (!skipKeys)
            {
                IDUsuarioAuditoria = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UsuarioAuditoria")
                    && ChangeTracker.OriginalValues["UsuarioAuditoria"] == UsuarioAuditoria)
                {
                    ChangeTracker.OriginalValues.Remove("UsuarioAuditoria");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UsuarioAuditoria", previousValue);
                }
                if (UsuarioAuditoria != null && !UsuarioAuditoria.ChangeTracker.ChangeTrackingEnabled)
                {
                    UsuarioAuditoria.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Handles every CollectionChanged on Valores. Added items get this entity as ArqueoCaja,
        /// are tracked if this entity is, are recorded as additions and subscribe to cascade
        /// delete. Removed items have each of those steps undone.
        /// </summary>
        private void FixupValores(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // NewItems and OldItems are checked separately, because an event may carry only one of
            // them, or, for a replace, both.
            if (e.NewItems != null)
            {
                foreach (ArqueoValorCaja item in e.NewItems)
                {
                    // Assigned whether or not tracking is on, so the object graph stays consistent
                    // in both modes.
                    item.ArqueoCaja = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Valores", item);
                    }
                    // Subscribed outside the tracking check, so when this entity's tracker
                    // announces a state change, each item's HandleCascadeDelete is called even if
                    // the items are untracked.
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ArqueoValorCaja item in e.OldItems)
                {
                    // The back-reference is cleared only if it still points here. An item already
                    // moved to another ArqueoCaja keeps its new owner.
                    if (ReferenceEquals(item.ArqueoCaja, this))
                    {
                        item.ArqueoCaja = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Valores", item);
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        private void FixupAperturasCajas(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ArqueoCaja item in e.NewItems)
                {
                    // Added records take this one as their opening record. No cascade-delete
                    // subscription is made here, unlike in FixupValores and FixupRecibos.
                    item.AperturaCaja = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("AperturasCajas", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ArqueoCaja item in e.OldItems)
                {
                    if (ReferenceEquals(item.AperturaCaja, this))
                    {
                        item.AperturaCaja = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("AperturasCajas", item);
                    }
                }
            }
        }
    
        private void FixupFacturasApertura(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Factura item in e.NewItems)
                {
                    // Each added Factura gets ArqueoApertura set to this entity. The removal
                    // branch below clears it only if it still refers here.
                    item.ArqueoApertura = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("FacturasApertura", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Factura item in e.OldItems)
                {
                    if (ReferenceEquals(item.ArqueoApertura, this))
                    {
                        item.ArqueoApertura = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("FacturasApertura", item);
                    }
                }
            }
        }
    
        private void FixupMovimientosApertura(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (MovimientoCaja item in e.NewItems)
                {
                    // Same pattern for MovimientoCaja, whose back-reference is also named
                    // ArqueoApertura.
                    item.ArqueoApertura = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("MovimientosApertura", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (MovimientoCaja item in e.OldItems)
                {
                    if (ReferenceEquals(item.ArqueoApertura, this))
                    {
                        item.ArqueoApertura = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("MovimientosApertura", item);
                    }
                }
            }
        }
    
        private void FixupRemitosApertura(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Remito item in e.NewItems)
                {
                    // Same pattern for Remito through ArqueoApertura, with additions recorded
                    // under "RemitosApertura".
                    item.ArqueoApertura = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("RemitosApertura", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Remito item in e.OldItems)
                {
                    if (ReferenceEquals(item.ArqueoApertura, this))
                    {
                        item.ArqueoApertura = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("RemitosApertura", item);
                    }
                }
            }
        }
    
        private void FixupAnulacionesApertura(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (AnulacionFormulario item in e.NewItems)
                {
                    // Same pattern for AnulacionFormulario through ArqueoApertura.
                    item.ArqueoApertura = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("AnulacionesApertura", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (AnulacionFormulario item in e.OldItems)
                {
                    if (ReferenceEquals(item.ArqueoApertura, this))
                    {
                        item.ArqueoApertura = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("AnulacionesApertura", item);
                    }
                }
            }
        }
    
        private void FixupDocumentoFormularioOtros(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (DocumentoFormularioOtros item in e.NewItems)
                {
                    // Same pattern for DocumentoFormularioOtros. The tracker key repeats the
                    // collection name exactly, "DocumentoFormularioOtros".
                    item.ArqueoApertura = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("DocumentoFormularioOtros", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (DocumentoFormularioOtros item in e.OldItems)
                {
                    if (ReferenceEquals(item.ArqueoApertura, this))
                    {
                        item.ArqueoApertura = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("DocumentoFormularioOtros", item);
                    }
                }
            }
        }
    
        private void FixupRecibos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Recibo item in e.NewItems)
                {
                    item.ArqueoApertura = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Recibos", item);
                    }
                    // Same cascade-delete subscription as in FixupValores, so each Recibo's
                    // HandleCascadeDelete hears this entity's state changes.
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Recibo item in e.OldItems)
                {
                    if (ReferenceEquals(item.ArqueoApertura, this))
                    {
                        item.ArqueoApertura = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Recibos", item);
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        private void FixupFacturasCompra(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (FacturaCompra item in e.NewItems)
                {
                    // FacturaCompra names its back-reference AperturaCaja rather than
                    // ArqueoApertura, so this handler and the removal check below use that name.
                    item.AperturaCaja = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("FacturasCompra", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (FacturaCompra item in e.OldItems)
                {
                    if (ReferenceEquals(item.AperturaCaja, this))
                    {
                        item.AperturaCaja = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("FacturasCompra", item);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Saved entities hash by key, so two instances with the same positive ID share a hash.
        /// Example: ID 42 gives 42, while ID 0 falls back to object identity. Assigning a key while
        /// the entity sits in a hashed collection changes its hash.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0)
                return (int)ID;

            return base.GetHashCode();
        }

        /// <summary>
        /// Casts without a range check, so any stored int, even one with no named member, comes
        /// back as a TipoArqueo. Setting this property goes through the internal tTipoArqueo setter
        /// and is tracked.
        /// </summary>
        public TipoArqueo TipoArqueo
        {
            get { return (TipoArqueo)this.tTipoArqueo; }
            set { this.tTipoArqueo = (int)value; }
        }

        /// <summary>
        /// Same unchecked cast over tEstadoAuditoria. Assignments through this wrapper are recorded
        /// and notified under the name "tEstadoAuditoria".
        /// </summary>
        public EstadoAuditoria EstadoAuditoria
        {
            get { return (EstadoAuditoria)this.tEstadoAuditoria; }
            set { this.tEstadoAuditoria = (int)value; }
        }

        /// <summary>
        /// Both assignments match the field defaults, tEstadoAuditoria 0 and _activeForReplication
        /// true. Their setters stop at the equality check, so nothing is recorded, no tracker is
        /// created and no event is raised.
        /// </summary>
        public ArqueoCaja()
        {
            EstadoAuditoria = default(EstadoAuditoria);
            ActiveForReplication = true;
        }

        /// <summary>
        /// True as soon as FechaPasajeContabilidad has any value, and false again if it is set back
        /// to null.
        /// </summary>
        public bool PasadoContabilidad
        {
            get { return this.FechaPasajeContabilidad.HasValue; }
        }

        /// <summary>
        /// Normalizes the three comment fields first, then requires both Caja and Usuario. Each
        /// requirement is met by either a nonzero key or a loaded reference.
        /// </summary>
        public void Validate()
        {
            // The results are written back through the setters, so a value that TrimOrEmpty
            // changes is recorded and can move the state to Modified.
            Comentarios = StringUtils.TrimOrEmpty(Comentarios);
            ComentariosAuditoría = StringUtils.TrimOrEmpty(ComentariosAuditoría);
            ComentariosEntrega = StringUtils.TrimOrEmpty(ComentariosEntrega);

            // Example: a new record whose Caja is unsaved has IDCaja 0 and passes, and a record
            // with IDCaja 4 and no loaded Caja also passes. Only IDCaja 0 with Caja null throws,
            // naming "Caja".
            if (IDCaja == 0 && Caja == null)
                throw new InvalidPropertyValueException(this, "Caja");

            // Same rule for the responsible user. IDUsuarioResponsable 0 with no loaded Usuario
            // throws, naming "Usuario".
            if (IDUsuarioResponsable == 0 && Usuario == null)
                throw new InvalidPropertyValueException(this, "Usuario");
        }

        /// <summary>
        /// Returns null rather than an empty list, so callers get null when asking for unique-key
        /// properties of this entity.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return null;
        }

        /// <summary>
        /// Equality is delegated to STEntityExtensions.IsEntityEqual. Any change to GetHashCode
        /// must stay consistent with what that method compares.
        /// </summary>
        public override bool Equals(object o)
        {
            return STEntityExtensions.IsEntityEqual(this, o);
        }

        public override string ToString()
        {
            // Example: with IDCaja 12, the text is the TipoArqueo name, then " Caja: 12 ", then
            // Fecha in the current culture's default format. An undefined TipoArqueo number prints
            // as its digits.
            return TipoArqueo.ToString() + " Caja: " + this.IDCaja.ToString() + " " + Fecha.ToString();
        }

        public string SerieYNroInterno
        {
             get
            {
                // Computed on every read from SerieInterna and NumeroInterno. It has no
                // DataMember, so it is neither stored nor serialized.
                return Documento.GetSerieYNumero(this.SerieInterna, this.NumeroInterno);
            }
        }
    }

    #endregion
}
