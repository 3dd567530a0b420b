/*
 * Holds a stock movement as a serializable, self-tracking entity whose keys and references stay in
 * step. Scalar setters hand the old value to the change tracker and call OnPropertyChanged, which
 * turns any state but Added or Deleted into Modified; key setters also drop a loaded reference
 * whose ID no longer matches. Reference setters run a Fixup method that moves this movement
 * between the parents' MovimientosStock collections, copies the parent's ID into the key and
 * records the original reference. Child collections call back on CollectionChanged to point each
 * child at this movement. While IsDeserializing is set, fixup and key checks are skipped.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace MileLio.Entities
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(Carton))]
    [KnownType(typeof(DepositoUbicacion))]
    [KnownType(typeof(Documento))]
    [KnownType(typeof(RemitoLinea))]
    [KnownType(typeof(SKUEmpresa))]
    [KnownType(typeof(TipoMovimientoStock))]
    [KnownType(typeof(MoviminetoStockUF))]
    [KnownType(typeof(Usuario))]
    [KnownType(typeof(OrdenInsumoConsumido))]
    [KnownType(typeof(OrdenEntregaParcial))]
    public partial class MovimientoStock : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// Read-only alias of the key, kept out of the serialized form since IDMovimientoStock
        /// already carries it; GetHashCode reads it, and with no setter, changes must go through
        /// IDMovimientoStock.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDMovimientoStock; }
        }

        /// <summary>
        /// This and IDPropertyName both return the key property's name as text, and the two
        /// HasOnePropertyID members report a key made of that single property; the static and
        /// instance pairs return the same constants.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDMovimientoStock"; }
        }

        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDMovimientoStock"; }
        }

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
        /// Primary key. Unlike the other scalar setters it records no original value, and it is
        /// guarded against changes once the entity is tracked.
        /// </summary>
        [DataMember]
        public long IDMovimientoStock
        {
            get { return _iDMovimientoStock; }
            set
            {
                // Equal values return early, so assigning the current key again never throws and
                // raises no PropertyChanged.
                if (_iDMovimientoStock != value)
                {
                    // A key change is allowed only while tracking is off or the entity is Added; a
                    // tracked movement in the Unchanged or Modified state throws here, and the
                    // field is left as it was.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDMovimientoStock' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDMovimientoStock = value;
                    OnPropertyChanged("IDMovimientoStock");
                }
            }
        }
        private long _iDMovimientoStock;

        [DataMember]
        public DateTime Fecha
        {
            get { return _fecha; }
            set
            {
                // Same pattern as the scalar setters below: skip equal values, give the tracker
                // the value before it is overwritten, assign, then OnPropertyChanged marks the
                // entity Modified unless it is Added or Deleted and notifies listeners.
                if (_fecha != value)
                {
                    ChangeTracker.RecordOriginalValue("Fecha", _fecha);
                    _fecha = value;
                    OnPropertyChanged("Fecha");
                }
            }
        }
        private DateTime _fecha;

        [DataMember]
        public long IDSKUEmpresa
        {
            get { return _iDSKUEmpresa; }
            set
            {
                if (_iDSKUEmpresa != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSKUEmpresa", _iDSKUEmpresa);
                    // Outside deserialization a loaded SKUEmpresa whose own ID differs from the
                    // new key is cleared, so key and reference cannot disagree. Example: setting 9
                    // while SKUEmpresa.IDSKUEmpresa is 4 sets SKUEmpresa to null, whose setter
                    // runs FixupSKUEmpresa and takes this movement out of that SKU's
                    // MovimientosStock; the key then becomes 9. When FixupSKUEmpresa copies a new
                    // reference's ID in here, the IDs match and the reference just assigned is
                    // kept. The check is skipped while deserializing, when key and reference
                    // arrive as separate members.
                    if (!IsDeserializing)
                    {
                        if (SKUEmpresa != null && SKUEmpresa.IDSKUEmpresa != value)
                        {
                            SKUEmpresa = null;
                        }
                    }
                    _iDSKUEmpresa = value;
                    OnPropertyChanged("IDSKUEmpresa");
                }
            }
        }
        private long _iDSKUEmpresa;

        [DataMember]
        public decimal Cantidad
        {
            get { return _cantidad; }
            set
            {
                // Any decimal is accepted, zero and negatives included; CantidadSigno negates it
                // on read when the movement type's sign is not Positivo.
                if (_cantidad != value)
                {
                    ChangeTracker.RecordOriginalValue("Cantidad", _cantidad);
                    _cantidad = value;
                    OnPropertyChanged("Cantidad");
                }
            }
        }
        private decimal _cantidad;

        [DataMember]
        public long IDUbicacion
        {
            get { return _iDUbicacion; }
            set
            {
                if (_iDUbicacion != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUbicacion", _iDUbicacion);
                    // Same reconciliation as IDSKUEmpresa, compared against
                    // Ubicacion.IDDepositoUbicacion; FixupUbicacion never writes this key when
                    // Ubicacion becomes null, so it keeps its last value until set here.
                    if (!IsDeserializing)
                    {
                        if (Ubicacion != null && Ubicacion.IDDepositoUbicacion != value)
                        {
                            Ubicacion = null;
                        }
                    }
                    _iDUbicacion = value;
                    OnPropertyChanged("IDUbicacion");
                }
            }
        }
        private long _iDUbicacion;

        [DataMember]
        public long IDTipoMovimiento
        {
            get { return _iDTipoMovimiento; }
            set
            {
                if (_iDTipoMovimiento != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoMovimiento", _iDTipoMovimiento);
                    // A mismatched TipoMovimiento is dropped here, and CantidadSigno then throws
                    // until a type is assigned again, even though this key is set.
                    if (!IsDeserializing)
                    {
                        if (TipoMovimiento != null && TipoMovimiento.IDTipoMovimientoStock != value)
                        {
                            TipoMovimiento = null;
                        }
                    }
                    _iDTipoMovimiento = value;
                    OnPropertyChanged("IDTipoMovimiento");
                }
            }
        }
        private long _iDTipoMovimiento;

        [DataMember]
        public long IDUsrResponsable
        {
            get { return _iDUsrResponsable; }
            set
            {
                if (_iDUsrResponsable != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUsrResponsable", _iDUsrResponsable);
                    // Compared against Usuario.IDUsuario; key and navigation carry different
                    // names, IDUsrResponsable and Usuario.
                    if (!IsDeserializing)
                    {
                        if (Usuario != null && Usuario.IDUsuario != value)
                        {
                            Usuario = null;
                        }
                    }
                    _iDUsrResponsable = value;
                    OnPropertyChanged("IDUsrResponsable");
                }
            }
        }
        private long _iDUsrResponsable;

        [DataMember]
        public Nullable<long> IDRemitoLinea
        {
            get { return _iDRemitoLinea; }
            set
            {
                // Nullable comparison: null against a value counts as a change. Setting the key to
                // null while RemitoLinea is loaded makes RemitoLinea.IDRemitoLinea != null true,
                // so the reference is dropped; FixupRemitoLinea then writes null into this key
                // through this same setter before the outer assignment runs, so PropertyChanged
                // for IDRemitoLinea is raised twice.
                if (_iDRemitoLinea != value)
                {
                    ChangeTracker.RecordOriginalValue("IDRemitoLinea", _iDRemitoLinea);
                    if (!IsDeserializing)
                    {
                        if (RemitoLinea != null && RemitoLinea.IDRemitoLinea != value)
                        {
                            RemitoLinea = null;
                        }
                    }
                    _iDRemitoLinea = value;
                    OnPropertyChanged("IDRemitoLinea");
                }
            }
        }
        private Nullable<long> _iDRemitoLinea;

        [DataMember]
        public Nullable<long> IDDocumento
        {
            get { return _iDDocumento; }
            set
            {
                // Same nullable handling as IDRemitoLinea, checked against Documento.IDDocumento.
                if (_iDDocumento != value)
                {
                    ChangeTracker.RecordOriginalValue("IDDocumento", _iDDocumento);
                    if (!IsDeserializing)
                    {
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

        [DataMember]
        public Nullable<long> IDCarton
        {
            get { return _iDCarton; }
            set
            {
                // Checked against Carton.IDCarton; a null key with a loaded Carton drops the
                // Carton the same way as for IDRemitoLinea.
                if (_iDCarton != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCarton", _iDCarton);
                    if (!IsDeserializing)
                    {
                        if (Carton != null && Carton.IDCarton != value)
                        {
                            Carton = null;
                        }
                    }
                    _iDCarton = value;
                    OnPropertyChanged("IDCarton");
                }
            }
        }
        private Nullable<long> _iDCarton;

        [DataMember]
        public string Observaciones
        {
            get { return _observaciones; }
            set
            {
                // Strings compare by value here, so assigning equal text held in a different
                // string instance records nothing.
                if (_observaciones != value)
                {
                    ChangeTracker.RecordOriginalValue("Observaciones", _observaciones);
                    _observaciones = value;
                    OnPropertyChanged("Observaciones");
                }
            }
        }
        private string _observaciones;

        [DataMember]
        public bool Auditado
        {
            get { return _auditado; }
            set
            {
                // The constructor's Auditado = false equals the field's default, so it returns
                // here without touching the tracker.
                if (_auditado != value)
                {
                    ChangeTracker.RecordOriginalValue("Auditado", _auditado);
                    _auditado = value;
                    OnPropertyChanged("Auditado");
                }
            }
        }
        private bool _auditado;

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
        public Nullable<long> UsrModificacion
        {
            get { return _usrModificacion; }
            set
            {
                // The modification pair is nullable, so null against a value counts as a change
                // while null against null returns early.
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
        private Nullable<DateTime> _fechaModificacion;

        [DataMember]
        public Nullable<double> Dato1
        {
            get { return _dato1; }
            set
            {
                // For Nullable<double>, != is true for NaN against NaN, so assigning NaN when the
                // field already holds NaN still records and raises PropertyChanged; null against
                // null is equal and returns early.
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

        [DataMember]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // Arrays compare by reference: a new array with the same bytes counts as a change,
                // while changing bytes inside the current array bypasses the setter entirely.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
        private byte[] _rowVersion;

        [DataMember]
        public Nullable<long> IDEntregaParcial
        {
            get { return _iDEntregaParcial; }
            set
            {
                if (_iDEntregaParcial != value)
                {
                    ChangeTracker.RecordOriginalValue("IDEntregaParcial", _iDEntregaParcial);
                    // Checked against OrdenEntregaParcial.IDOrdenEntregaParcial; key and
                    // navigation names differ here, IDEntregaParcial versus OrdenEntregaParcial.
                    if (!IsDeserializing)
                    {
                        if (OrdenEntregaParcial != null && OrdenEntregaParcial.IDOrdenEntregaParcial != value)
                        {
                            OrdenEntregaParcial = null;
                        }
                    }
                    _iDEntregaParcial = value;
                    OnPropertyChanged("IDEntregaParcial");
                }
            }
        }
        private Nullable<long> _iDEntregaParcial;

        [DataMember]
        public long IDSucursal
        {
            get { return _iDSucursal; }
            set
            {
                // No navigation property backs IDSucursal, so there is nothing to reconcile;
                // Validate rejects a zero value.
                if (_iDSucursal != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursal", _iDSucursal);
                    _iDSucursal = value;
                    OnPropertyChanged("IDSucursal");
                }
            }
        }
        private long _iDSucursal;

        #endregion

        #region Navigation Properties

        [DataMember]
        public Carton Carton
        {
            get { return _carton; }
            set
            {
                // Reference comparison is used, so assigning a different instance that stands for
                // the same Carton still runs fixup.
                if (!ReferenceEquals(_carton, value))
                {
                    Carton previousValue = null;
                    // Under ManualPropertySet only the field is assigned: no previous value is
                    // kept, and no fixup, key copy or notification happens.
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _carton;
                    _carton = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // Fixup runs before the notification, so listeners already see IDCarton
                        // and the parents' collections updated.
                        FixupCarton(previousValue);
                        OnNavigationPropertyChanged("Carton");
                    }
                }
            }
        }
        private Carton _carton;

        [DataMember]
        public DepositoUbicacion Ubicacion
        {
            get { return _ubicacion; }
            set
            {
                // Same pattern as Carton; FixupUbicacion updates IDUbicacion only when the new
                // location is not null.
                if (!ReferenceEquals(_ubicacion, value))
                {
                    DepositoUbicacion previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _ubicacion;
                    _ubicacion = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUbicacion(previousValue);
                        OnNavigationPropertyChanged("Ubicacion");
                    }
                }
            }
        }
        private DepositoUbicacion _ubicacion;

        [DataMember]
        public Documento Documento
        {
            get { return _documento; }
            set
            {
                if (!ReferenceEquals(_documento, value))
                {
                    Documento previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _documento;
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
        public RemitoLinea RemitoLinea
        {
            get { return _remitoLinea; }
            set
            {
                if (!ReferenceEquals(_remitoLinea, value))
                {
                    RemitoLinea previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _remitoLinea;
                    _remitoLinea = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupRemitoLinea(previousValue);
                        OnNavigationPropertyChanged("RemitoLinea");
                    }
                }
            }
        }
        private RemitoLinea _remitoLinea;

        [DataMember]
        public SKUEmpresa SKUEmpresa
        {
            get { return _sKUEmpresa; }
            set
            {
                // Assigning an SKU also updates IDSKUEmpresa, since the fixup copies
                // SKUEmpresa.IDSKUEmpresa into the key.
                if (!ReferenceEquals(_sKUEmpresa, value))
                {
                    SKUEmpresa previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _sKUEmpresa;
                    _sKUEmpresa = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupSKUEmpresa(previousValue);
                        OnNavigationPropertyChanged("SKUEmpresa");
                    }
                }
            }
        }
        private SKUEmpresa _sKUEmpresa;

        [DataMember]
        public TipoMovimientoStock TipoMovimiento
        {
            get { return _tipoMovimiento; }
            set
            {
                // CantidadSigno reads this reference, not IDTipoMovimiento, so it needs the object
                // assigned here.
                if (!ReferenceEquals(_tipoMovimiento, value))
                {
                    TipoMovimientoStock previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _tipoMovimiento;
                    _tipoMovimiento = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTipoMovimiento(previousValue);
                        OnNavigationPropertyChanged("TipoMovimiento");
                    }
                }
            }
        }
        private TipoMovimientoStock _tipoMovimiento;

        [DataMember]
        public TrackableCollection<MoviminetoStockUF> UnidadesFisicas
        {
            get
            {
                // Created on first read and hooked to FixupUnidadesFisicas, so even items added to
                // a fresh collection get their MovimientoStock set and their cascade hook.
                if (_unidadesFisicas == null)
                {
                    _unidadesFisicas = new TrackableCollection<MoviminetoStockUF>();
                    _unidadesFisicas.CollectionChanged += FixupUnidadesFisicas;
                }
                return _unidadesFisicas;
            }
            set
            {
                if (!ReferenceEquals(_unidadesFisicas, value))
                {
                    // While tracking is on, the whole collection can only be swapped under
                    // ManualPropertySet; otherwise items must be added and removed one by one so
                    // each change passes through FixupUnidadesFisicas.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    // Handlers follow the collection: the old one and every item in it are
                    // unhooked from CollectionChanged and from this tracker's ObjectStateChanging
                    // before the new ones are hooked, so items no longer held here stop receiving
                    // this movement's state changes.
                    if (_unidadesFisicas != null)
                    {
                        _unidadesFisicas.CollectionChanged -= FixupUnidadesFisicas;
                        foreach (MoviminetoStockUF item in _unidadesFisicas)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _unidadesFisicas = value;
                    // Items already in the new collection get the cascade hook but raise no
                    // CollectionChanged, so their MovimientoStock is not set by this setter.
                    if (_unidadesFisicas != null)
                    {
                        _unidadesFisicas.CollectionChanged += FixupUnidadesFisicas;
                        foreach (MoviminetoStockUF item in _unidadesFisicas)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    // Notification is skipped under ManualPropertySet, as for the reference
                    // properties.
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("UnidadesFisicas");
                }
            }
        }
        private TrackableCollection<MoviminetoStockUF> _unidadesFisicas;

        [DataMember]
        public Usuario Usuario
        {
            get { return _usuario; }
            set
            {
                // Same pattern; FixupUsuario only copies Usuario.IDUsuario into IDUsrResponsable
                // and touches no collection on the user.
                if (!ReferenceEquals(_usuario, value))
                {
                    Usuario previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _usuario;
                    _usuario = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUsuario(previousValue);
                        OnNavigationPropertyChanged("Usuario");
                    }
                }
            }
        }
        private Usuario _usuario;

        [DataMember]
        public TrackableCollection<OrdenInsumoConsumido> OrdenesInsumosConsumidos
        {
            get
            {
                // Lazily created and hooked like UnidadesFisicas, but its handler attaches no
                // cascade hook.
                if (_ordenesInsumosConsumidos == null)
                {
                    _ordenesInsumosConsumidos = new TrackableCollection<OrdenInsumoConsumido>();
                    _ordenesInsumosConsumidos.CollectionChanged += FixupOrdenesInsumosConsumidos;
                }
                return _ordenesInsumosConsumidos;
            }
            set
            {
                if (!ReferenceEquals(_ordenesInsumosConsumidos, value))
                {
                    // Same replacement rule as UnidadesFisicas; here only CollectionChanged moves
                    // to the new collection, since these items never subscribe to
                    // ObjectStateChanging.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_ordenesInsumosConsumidos != null)
                    {
                        _ordenesInsumosConsumidos.CollectionChanged -= FixupOrdenesInsumosConsumidos;
                    }
                    _ordenesInsumosConsumidos = value;
                    if (_ordenesInsumosConsumidos != null)
                    {
                        _ordenesInsumosConsumidos.CollectionChanged += FixupOrdenesInsumosConsumidos;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("OrdenesInsumosConsumidos");
                }
            }
        }
        private TrackableCollection<OrdenInsumoConsumido> _ordenesInsumosConsumidos;

        [DataMember]
        public OrdenEntregaParcial OrdenEntregaParcial
        {
            get { return _ordenEntregaParcial; }
            set
            {
                // Nullable key, so clearing this reference also sets IDEntregaParcial to null
                // through FixupOrdenEntregaParcial.
                if (!ReferenceEquals(_ordenEntregaParcial, value))
                {
                    OrdenEntregaParcial previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _ordenEntregaParcial;
                    _ordenEntregaParcial = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupOrdenEntregaParcial(previousValue);
                        OnNavigationPropertyChanged("OrdenEntregaParcial");
                    }
                }
            }
        }
        private OrdenEntregaParcial _ordenEntregaParcial;

        #endregion

        #region ChangeTracking

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Reading ChangeTracker here creates a tracker on first use. A scalar change turns any
            // state other than Added or Deleted, for example Unchanged, into Modified; Added and
            // Deleted are kept as they are.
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
        /// Navigation changes only notify; the state is left alone and the change is recorded
        /// through OriginalValues in the Fixup methods instead.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Explicit implementation: listeners subscribe through an INotifyPropertyChanged
        /// reference, and both OnPropertyChanged and OnNavigationPropertyChanged raise the private
        /// event.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Created lazily, so a tracker exists on every read, and subscribed so a move to
                // Deleted clears the navigation properties.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The state handler moves from the old tracker to the new one, including one set
                // by the serializer; assigning null leaves none, and the next read creates a
                // fresh, subscribed tracker.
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
            // A move to Deleted clears every reference and empties both child collections through
            // their setters, so this movement leaves its parents' MovimientosStock; the nullable
            // keys IDCarton, IDDocumento, IDRemitoLinea and IDEntregaParcial become null, while
            // the non-nullable keys keep their values.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        // Marca esta entidad como borrada cuando se borra su entidad principal.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Any other new state is ignored.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// True only between OnDeserializingMethod and OnDeserializedMethod; while set, key setters
        /// skip reference checks and every Fixup method returns at once.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // DataContractSerializer calls this before filling members, so the setters it invokes
            // do not fix up half-built references.
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // Cleared before tracking is enabled; afterwards every deserialized movement has
            // ChangeTrackingEnabled on, whatever value was serialized.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // Each assignment runs its setter, so unless ManualPropertySet is on, the matching
            // Fixup removes this movement from that parent's MovimientosStock and records the
            // original reference when tracking is on.
            Carton = null;
            Ubicacion = null;
            Documento = null;
            RemitoLinea = null;
            SKUEmpresa = null;
            TipoMovimiento = null;
            UnidadesFisicas.Clear();
            Usuario = null;
            OrdenesInsumosConsumidos.Clear();
            OrdenEntregaParcial = null;
        }

        #endregion

        #region Association Fixup

        /// <summary>
        /// Keeps both ends of the Carton link and the key in step after the reference changes:
        /// leaves the old Carton's MovimientosStock, joins the new one's, copies its IDCarton, then
        /// updates OriginalValues. The setter passes skipKeys as false, so a null Carton also nulls
        /// IDCarton.
        /// </summary>
        private void FixupCarton(Carton previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            // Contains checks keep the collections free of duplicates and avoid removing what is
            // already gone, whichever side made the change first.
            if (previousValue != null && previousValue.MovimientosStock.Contains(this))
            {
                previousValue.MovimientosStock.Remove(this);
            }

            if (Carton != null)
            {
                if (!Carton.MovimientosStock.Contains(this))
                {
                    Carton.MovimientosStock.Add(this);
                }

                // Goes through the IDCarton setter; the IDs now match, so it keeps the Carton just
                // assigned.
                IDCarton = Carton.IDCarton;
            }
            else if (!skipKeys)
            {
                IDCarton = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Setting the reference back to the recorded original removes the entry, so
                // changing A to B and back to A leaves no pending Carton change; any other change
                // records previousValue.
                if (ChangeTracker.OriginalValues.ContainsKey("Carton")
                    && (ChangeTracker.OriginalValues["Carton"] == Carton))
                {
                    ChangeTracker.OriginalValues.Remove("Carton");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Carton", previousValue);
                }
                // A newly attached Carton whose tracking is off gets StartTracking, so it is
                // tracked together with this movement.
                if (Carton != null && !Carton.ChangeTracker.ChangeTrackingEnabled)
                {
                    Carton.StartTracking();
                }
            }
        }

        /// <summary>
        /// Like FixupCarton but without skipKeys and without clearing the key: IDUbicacion is a
        /// non-nullable long, so setting Ubicacion to null leaves, say, IDUbicacion 12 in place,
        /// and Validate still passes on that key.
        /// </summary>
        private void FixupUbicacion(DepositoUbicacion previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.MovimientosStock.Contains(this))
            {
                previousValue.MovimientosStock.Remove(this);
            }

            if (Ubicacion != null)
            {
                if (!Ubicacion.MovimientosStock.Contains(this))
                {
                    Ubicacion.MovimientosStock.Add(this);
                }

                IDUbicacion = Ubicacion.IDDepositoUbicacion;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Ubicacion")
                    && (ChangeTracker.OriginalValues["Ubicacion"] == Ubicacion))
                {
                    ChangeTracker.OriginalValues.Remove("Ubicacion");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Ubicacion", previousValue);
                }
                if (Ubicacion != null && !Ubicacion.ChangeTracker.ChangeTrackingEnabled)
                {
                    Ubicacion.StartTracking();
                }
            }
        }

        /// <summary>
        /// Same steps as FixupCarton for Documento; the nullable IDDocumento is set to null when
        /// Documento is cleared.
        /// </summary>
        private void FixupDocumento(Documento previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.MovimientosStock.Contains(this))
            {
                previousValue.MovimientosStock.Remove(this);
            }

            if (Documento != null)
            {
                if (!Documento.MovimientosStock.Contains(this))
                {
                    Documento.MovimientosStock.Add(this);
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
        /// Same steps for RemitoLinea; clearing the reference writes null into IDRemitoLinea
        /// through its setter.
        /// </summary>
        private void FixupRemitoLinea(RemitoLinea previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.MovimientosStock.Contains(this))
            {
                previousValue.MovimientosStock.Remove(this);
            }

            if (RemitoLinea != null)
            {
                if (!RemitoLinea.MovimientosStock.Contains(this))
                {
                    RemitoLinea.MovimientosStock.Add(this);
                }

                IDRemitoLinea = RemitoLinea.IDRemitoLinea;
            }
            else if (!skipKeys)
            {
                IDRemitoLinea = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("RemitoLinea")
                    && (ChangeTracker.OriginalValues["RemitoLinea"] == RemitoLinea))
                {
                    ChangeTracker.OriginalValues.Remove("RemitoLinea");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("RemitoLinea", previousValue);
                }
                if (RemitoLinea != null && !RemitoLinea.ChangeTracker.ChangeTrackingEnabled)
                {
                    RemitoLinea.StartTracking();
                }
            }
        }

        /// <summary>
        /// Same as FixupUbicacion: IDSKUEmpresa is written only when a new SKU is set, and a
        /// cleared SKUEmpresa leaves the old key, which lets Validate pass on the key alone.
        /// </summary>
        private void FixupSKUEmpresa(SKUEmpresa previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.MovimientosStock.Contains(this))
            {
                previousValue.MovimientosStock.Remove(this);
            }

            if (SKUEmpresa != null)
            {
                if (!SKUEmpresa.MovimientosStock.Contains(this))
                {
                    SKUEmpresa.MovimientosStock.Add(this);
                }

                IDSKUEmpresa = SKUEmpresa.IDSKUEmpresa;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("SKUEmpresa")
                    && (ChangeTracker.OriginalValues["SKUEmpresa"] == SKUEmpresa))
                {
                    ChangeTracker.OriginalValues.Remove("SKUEmpresa");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("SKUEmpresa", previousValue);
                }
                if (SKUEmpresa != null && !SKUEmpresa.ChangeTracker.ChangeTrackingEnabled)
                {
                    SKUEmpresa.StartTracking();
                }
            }
        }

        /// <summary>
        /// Writes IDTipoMovimiento only for a non-null type; after TipoMovimiento is cleared the
        /// key stays, yet CantidadSigno throws because it reads the reference.
        /// </summary>
        private void FixupTipoMovimiento(TipoMovimientoStock previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.MovimientosStock.Contains(this))
            {
                previousValue.MovimientosStock.Remove(this);
            }

            if (TipoMovimiento != null)
            {
                if (!TipoMovimiento.MovimientosStock.Contains(this))
                {
                    TipoMovimiento.MovimientosStock.Add(this);
                }

                IDTipoMovimiento = TipoMovimiento.IDTipoMovimientoStock;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TipoMovimiento")
                    && (ChangeTracker.OriginalValues["TipoMovimiento"] == TipoMovimiento))
                {
                    ChangeTracker.OriginalValues.Remove("TipoMovimiento");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TipoMovimiento", previousValue);
                }
                if (TipoMovimiento != null && !TipoMovimiento.ChangeTracker.ChangeTrackingEnabled)
                {
                    TipoMovimiento.StartTracking();
                }
            }
        }

        /// <summary>
        /// Has no inverse collection to update, so it only copies Usuario.IDUsuario into
        /// IDUsrResponsable and handles OriginalValues and tracking; clearing Usuario keeps the old
        /// key.
        /// </summary>
        private void FixupUsuario(Usuario previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (Usuario != null)
            {
                IDUsrResponsable = Usuario.IDUsuario;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Usuario")
                    && (ChangeTracker.OriginalValues["Usuario"] == Usuario))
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
        /// Same steps as FixupCarton; the key here is IDEntregaParcial, copied from
        /// IDOrdenEntregaParcial and set to null when the order is cleared.
        /// </summary>
        private void FixupOrdenEntregaParcial(OrdenEntregaParcial previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.MovimientosStock.Contains(this))
            {
                previousValue.MovimientosStock.Remove(this);
            }

            if (OrdenEntregaParcial != null)
            {
                if (!OrdenEntregaParcial.MovimientosStock.Contains(this))
                {
                    OrdenEntregaParcial.MovimientosStock.Add(this);
                }

                IDEntregaParcial = OrdenEntregaParcial.IDOrdenEntregaParcial;
            }
            else if (!skipKeys)
            {
                IDEntregaParcial = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("OrdenEntregaParcial")
                    && (ChangeTracker.OriginalValues["OrdenEntregaParcial"] == OrdenEntregaParcial))
                {
                    ChangeTracker.OriginalValues.Remove("OrdenEntregaParcial");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("OrdenEntregaParcial", previousValue);
                }
                if (OrdenEntregaParcial != null && !OrdenEntregaParcial.ChangeTracker.ChangeTrackingEnabled)
                {
                    OrdenEntregaParcial.StartTracking();
                }
            }
        }

        private void FixupUnidadesFisicas(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            // Each added unit is pointed back at this movement; starting its tracking and
            // recording the addition happen only while this movement's tracking is on, but the
            // cascade hook is attached regardless.
            if (e.NewItems != null)
            {
                foreach (MoviminetoStockUF item in e.NewItems)
                {
                    item.MovimientoStock = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        // Units added before tracking starts leave no addition record, since this
                        // call is skipped while tracking is off.
                        ChangeTracker.RecordAdditionToCollectionProperties("UnidadesFisicas", item);
                    }
                    // Las unidades físicas se borran junto con el movimiento.
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }

            if (e.OldItems != null)
            {
                foreach (MoviminetoStockUF item in e.OldItems)
                {
                    // Only a unit that still points here loses its back reference; one already
                    // moved to another movement keeps its new owner.
                    if (ReferenceEquals(item.MovimientoStock, this))
                    {
                        item.MovimientoStock = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("UnidadesFisicas", item);
                        // With tracking on, a removed unit in any state but Added gets
                        // MarkAsDeleted, while an Added unit is only detached; removing an
                        // Unchanged unit calls MarkAsDeleted on it, removing an Added one does
                        // not.
                        if (item.ChangeTracker.State != ObjectState.Added)
                        {
                            item.MarkAsDeleted();
                        }
                    }
                    // The cascade hook is removed even when tracking is off, so a detached unit no
                    // longer receives this movement's state changes.
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }

        /// <summary>
        /// Mirrors FixupUnidadesFisicas for consumed inputs, minus the cascade: removed items lose
        /// their back reference and the removal is recorded, but none is marked deleted and no
        /// ObjectStateChanging hook is added or removed.
        /// </summary>
        private void FixupOrdenesInsumosConsumidos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (OrdenInsumoConsumido item in e.NewItems)
                {
                    item.MovimientoStock = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("OrdenesInsumosConsumidos", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (OrdenInsumoConsumido item in e.OldItems)
                {
                    if (ReferenceEquals(item.MovimientoStock, this))
                    {
                        item.MovimientoStock = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("OrdenesInsumosConsumidos", item);
                    }
                }
            }
        }

        #endregion
    }
}
