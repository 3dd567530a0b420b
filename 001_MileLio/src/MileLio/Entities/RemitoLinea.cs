/*
 * Holds one RemitoLinea row as a serializable entity that tracks its own changes. Each primitive
 * setter returns early on an equal value. Otherwise it passes the old value to
 * ChangeTracker.RecordOriginalValue, stores the new one and calls OnPropertyChanged, which marks
 * the tracker Modified unless the entity is Added or Deleted. Navigation setters store the related
 * object, copy its ID into the matching foreign-key property and start tracking on it when needed,
 * then notify without touching state. The tracker is created lazily, and its ObjectStateChanging
 * event clears every navigation property when the entity moves to Deleted. During deserialization,
 * collection fixup is skipped and tracking is switched on at the end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    /// <summary>
    /// Entidad self-tracking de RemitoLineaSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class RemitoLinea : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Primary-key backing field, read by ID, IDRemitoLinea and GetHashCode.
        /// </summary>
        long _iDRemitoLinea;
        long _iDRemito;
        long _iDSKUEmpresa;
        double _cantidadEnviar;
        double _cantidadRecibida;
        double _cantidadNoEncontrada;
        long? _iDUsuarioConfirmacion;
        long? _iDPedidoSKUAbastece;
        long _usrCreacion;
        DateTime _fechaCreacion;
        long? _usrModificacion;
        DateTime? _fechaModificacion;
        double? _dato1;
        double? _dato2;
        double? _dato3;
        string _dato4;
        string _dato5;
        string _dato6;
        /// <summary>
        /// Arrays are compared by reference in the RowVersion setter, so assigning a new array with
        /// identical bytes still counts as a change.
        /// </summary>
        byte[] _rowVersion;
        bool _esSaldo;
        decimal? _costoSKU;
        decimal _precioUnitario;
        decimal _impuestos;
        string _comentario;
        bool _precioManual;
        decimal _precioUnitarioLista;
        string _textoLote;
        decimal _descuento1;
        decimal _descuento2;
        PedidoSKU _pedidoSKUAbastece;
        Remito _remito;
        SKUEmpresa _sKUEmpresa;
        Usuario _usuarioConfirmacion;
        /// <summary>
        /// Unlike the other references, this one has no foreign-key field in this class, so its
        /// setter copies no ID.
        /// </summary>
        RemitoLineaUF _remitoLineaUnidadFisica;
        /// <summary>
        /// Stays null until the MovimientosStock getter first reads it, which creates it and hooks
        /// the fixup handler.
        /// </summary>
        TrackableCollection<MovimientoStock> _movimientosStock;

        /// <summary>
        /// Read-only view of the key used by generic code and GetHashCode; it is 0 until a key is
        /// assigned.
        /// </summary>
        public long ID { get { return _iDRemitoLinea; } }
        /// <summary>
        /// Static and instance forms return the same key property name, so callers with or without
        /// an instance get a matching answer.
        /// </summary>
        public static string StaticIDPropertyName { get { return "IDRemitoLinea"; } }
        public string IDPropertyName { get { return "IDRemitoLinea"; } }
        /// <summary>
        /// True because the key is the single IDRemitoLinea column.
        /// </summary>
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDRemitoLinea
        {
            get { return _iDRemitoLinea; }
            // The key can change only while tracking is off or the entity is still Added. No
            // original value is recorded for it. Example: a loaded, tracked Unchanged entity with
            // key 5 throws when set to 6, while setting 5 again returns early without the check.
            set
            {
                if (_iDRemitoLinea != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDRemitoLinea' is part of the object's key and cannot be changed.");
                    _iDRemitoLinea = value;
                    OnPropertyChanged("IDRemitoLinea");
                }
            }
        }

        [DataMember]
        public long IDRemito
        {
            get { return _iDRemito; }
            // Every scalar setter below follows this pattern. The old value is recorded before the
            // field is overwritten, so the tracker receives the previous value. OnPropertyChanged
            // then moves the state to Modified. Setting the Remito reference also lands here
            // through IDRemito.
            set
            {
                if (_iDRemito != value)
                {
                    ChangeTracker.RecordOriginalValue("IDRemito", _iDRemito);
                    _iDRemito = value;
                    OnPropertyChanged("IDRemito");
                }
            }
        }

        [DataMember]
        public long IDSKUEmpresa
        {
            get { return _iDSKUEmpresa; }
            set
            {
                if (_iDSKUEmpresa != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSKUEmpresa", _iDSKUEmpresa);
                    _iDSKUEmpresa = value;
                    OnPropertyChanged("IDSKUEmpresa");
                }
            }
        }

        [DataMember]
        public double CantidadEnviar
        {
            get { return _cantidadEnviar; }
            set
            {
                // The check uses double !=, so assigning NaN over NaN is treated as a change each
                // time, because NaN never equals itself.
                if (_cantidadEnviar != value)
                {
                    ChangeTracker.RecordOriginalValue("CantidadEnviar", _cantidadEnviar);
                    _cantidadEnviar = value;
                    OnPropertyChanged("CantidadEnviar");
                }
            }
        }

        [DataMember]
        public double CantidadRecibida
        {
            get { return _cantidadRecibida; }
            set
            {
                if (_cantidadRecibida != value)
                {
                    ChangeTracker.RecordOriginalValue("CantidadRecibida", _cantidadRecibida);
                    _cantidadRecibida = value;
                    OnPropertyChanged("CantidadRecibida");
                }
            }
        }

        [DataMember]
        public double CantidadNoEncontrada
        {
            get { return _cantidadNoEncontrada; }
            set
            {
                if (_cantidadNoEncontrada != value)
                {
                    ChangeTracker.RecordOriginalValue("CantidadNoEncontrada", _cantidadNoEncontrada);
                    _cantidadNoEncontrada = value;
                    OnPropertyChanged("CantidadNoEncontrada");
                }
            }
        }

        [DataMember]
        public long? IDUsuarioConfirmacion
        {
            get { return _iDUsuarioConfirmacion; }
            set
            {
                // Lifted nullable comparison: null to null returns early, but null to 0 counts as
                // a change and is recorded.
                if (_iDUsuarioConfirmacion != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUsuarioConfirmacion", _iDUsuarioConfirmacion);
                    _iDUsuarioConfirmacion = value;
                    OnPropertyChanged("IDUsuarioConfirmacion");
                }
            }
        }

        [DataMember]
        public long? IDPedidoSKUAbastece
        {
            get { return _iDPedidoSKUAbastece; }
            set
            {
                if (_iDPedidoSKUAbastece != value)
                {
                    ChangeTracker.RecordOriginalValue("IDPedidoSKUAbastece", _iDPedidoSKUAbastece);
                    _iDPedidoSKUAbastece = value;
                    OnPropertyChanged("IDPedidoSKUAbastece");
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

        [DataMember]
        public string Dato4
        {
            get { return _dato4; }
            set
            {
                // String != compares contents, so assigning an equal string from another instance
                // records nothing.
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
                // Because this is a reference comparison, a fresh copy of the same version bytes
                // is still recorded as the original value and raises the notification.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }

        [DataMember]
        public bool EsSaldo
        {
            get { return _esSaldo; }
            set
            {
                if (_esSaldo != value)
                {
                    ChangeTracker.RecordOriginalValue("EsSaldo", _esSaldo);
                    _esSaldo = value;
                    OnPropertyChanged("EsSaldo");
                }
            }
        }

        [DataMember]
        public decimal? CostoSKU
        {
            get { return _costoSKU; }
            set
            {
                if (_costoSKU != value)
                {
                    ChangeTracker.RecordOriginalValue("CostoSKU", _costoSKU);
                    _costoSKU = value;
                    OnPropertyChanged("CostoSKU");
                }
            }
        }

        [DataMember]
        public decimal PrecioUnitario
        {
            get { return _precioUnitario; }
            set
            {
                // Decimal equality compares numeric value, not scale, so replacing 1.0m with 1.00m
                // returns early and the stored scale stays 1.0m.
                if (_precioUnitario != value)
                {
                    ChangeTracker.RecordOriginalValue("PrecioUnitario", _precioUnitario);
                    _precioUnitario = value;
                    OnPropertyChanged("PrecioUnitario");
                }
            }
        }

        [DataMember]
        public decimal Impuestos
        {
            get { return _impuestos; }
            set
            {
                if (_impuestos != value)
                {
                    ChangeTracker.RecordOriginalValue("Impuestos", _impuestos);
                    _impuestos = value;
                    OnPropertyChanged("Impuestos");
                }
            }
        }

        [DataMember]
        public string Comentario
        {
            get { return _comentario; }
            set
            {
                if (_comentario != value)
                {
                    ChangeTracker.RecordOriginalValue("Comentario", _comentario);
                    _comentario = value;
                    OnPropertyChanged("Comentario");
                }
            }
        }

        [DataMember]
        public bool PrecioManual
        {
            get { return _precioManual; }
            set
            {
                if (_precioManual != value)
                {
                    ChangeTracker.RecordOriginalValue("PrecioManual", _precioManual);
                    _precioManual = value;
                    OnPropertyChanged("PrecioManual");
                }
            }
        }

        [DataMember]
        public decimal PrecioUnitarioLista
        {
            get { return _precioUnitarioLista; }
            set
            {
                if (_precioUnitarioLista != value)
                {
                    ChangeTracker.RecordOriginalValue("PrecioUnitarioLista", _precioUnitarioLista);
                    _precioUnitarioLista = value;
                    OnPropertyChanged("PrecioUnitarioLista");
                }
            }
        }

        [DataMember]
        public string TextoLote
        {
            get { return _textoLote; }
            set
            {
                if (_textoLote != value)
                {
                    ChangeTracker.RecordOriginalValue("TextoLote", _textoLote);
                    _textoLote = value;
                    OnPropertyChanged("TextoLote");
                }
            }
        }

        [DataMember]
        public decimal Descuento1
        {
            get { return _descuento1; }
            set
            {
                if (_descuento1 != value)
                {
                    ChangeTracker.RecordOriginalValue("Descuento1", _descuento1);
                    _descuento1 = value;
                    OnPropertyChanged("Descuento1");
                }
            }
        }

        [DataMember]
        public decimal Descuento2
        {
            get { return _descuento2; }
            set
            {
                if (_descuento2 != value)
                {
                    ChangeTracker.RecordOriginalValue("Descuento2", _descuento2);
                    _descuento2 = value;
                    OnPropertyChanged("Descuento2");
                }
            }
        }
        #endregion

        #region Navigation Properties
        /// <summary>
        /// This and the following references keep the object graph consistent with the foreign-key
        /// properties above.
        /// </summary>
        [DataMember]
        public PedidoSKU PedidoSKUAbastece
        {
            get { return _pedidoSKUAbastece; }
            set
            {
                // ReferenceEquals is used instead of Equals, so a different instance with the same
                // ID still counts as a new value.
                if (!ReferenceEquals(_pedidoSKUAbastece, value))
                {
                    ChangeTracker.RecordOriginalValue("PedidoSKUAbastece", _pedidoSKUAbastece);
                    _pedidoSKUAbastece = value;
                    // Only a non-null value copies its ID. Setting the reference to null leaves
                    // IDPedidoSKUAbastece at its previous value.
                    if (value != null)
                        IDPedidoSKUAbastece = value.ID;
                    // A related object attached to a tracked entity starts tracking itself, so
                    // later edits to it are recorded too. An untracked entity leaves it alone.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    // This notification does not change state. The entity becomes Modified only
                    // through the ID setter above, and only when the ID differs. Example:
                    // assigning an object with ID 7 while the foreign key is 3 records 3 and marks
                    // Modified; if the foreign key is already 7, the state is unchanged.
                    OnNavigationPropertyChanged("PedidoSKUAbastece");
                }
            }
        }

        [DataMember]
        public Remito Remito
        {
            get { return _remito; }
            set
            {
                if (!ReferenceEquals(_remito, value))
                {
                    ChangeTracker.RecordOriginalValue("Remito", _remito);
                    _remito = value;
                    // Same rule as PedidoSKUAbastece: clearing Remito keeps the old IDRemito.
                    if (value != null)
                        IDRemito = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("Remito");
                }
            }
        }

        [DataMember]
        public SKUEmpresa SKUEmpresa
        {
            get { return _sKUEmpresa; }
            set
            {
                if (!ReferenceEquals(_sKUEmpresa, value))
                {
                    ChangeTracker.RecordOriginalValue("SKUEmpresa", _sKUEmpresa);
                    _sKUEmpresa = value;
                    // Clearing SKUEmpresa keeps the old IDSKUEmpresa, because IDSKUEmpresa is not
                    // nullable.
                    if (value != null)
                        IDSKUEmpresa = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("SKUEmpresa");
                }
            }
        }

        [DataMember]
        public Usuario UsuarioConfirmacion
        {
            get { return _usuarioConfirmacion; }
            set
            {
                if (!ReferenceEquals(_usuarioConfirmacion, value))
                {
                    ChangeTracker.RecordOriginalValue("UsuarioConfirmacion", _usuarioConfirmacion);
                    _usuarioConfirmacion = value;
                    // Unlike the other references, null here also clears the nullable foreign key,
                    // which passes through its setter and can mark the entity Modified.
                    IDUsuarioConfirmacion = value == null ? (long?)null : value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("UsuarioConfirmacion");
                }
            }
        }

        [DataMember]
        public RemitoLineaUF RemitoLineaUnidadFisica
        {
            get { return _remitoLineaUnidadFisica; }
            set
            {
                if (!ReferenceEquals(_remitoLineaUnidadFisica, value))
                {
                    ChangeTracker.RecordOriginalValue("RemitoLineaUnidadFisica", _remitoLineaUnidadFisica);
                    _remitoLineaUnidadFisica = value;
                    // No ID is copied, so assigning this reference alone never changes the tracker
                    // state.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("RemitoLineaUnidadFisica");
                }
            }
        }

        [DataMember]
        public TrackableCollection<MovimientoStock> MovimientosStock
        {
            get
            {
                // Created on first read so callers never get null. The handler keeps each added
                // item's RemitoLinea pointing back to this entity through FixupCollection.
                if (_movimientosStock == null)
                {
                    _movimientosStock = new TrackableCollection<MovimientoStock>();
                    _movimientosStock.CollectionChanged += (s, e) => FixupCollection("MovimientosStock", e, x => ((MovimientoStock)x).RemitoLinea = this);
                }
                return _movimientosStock;
            }
            set
            {
                if (!ReferenceEquals(_movimientosStock, value))
                {
                    // Replacing the whole collection is refused while tracking is on, unless the
                    // tracker's ManualPropertySet flag allows it. Deserialization is a case where
                    // tracking is still off.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _movimientosStock = value;
                    // A replacement collection gets the same back-reference handler as one created
                    // lazily.
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("MovimientosStock", e, x => ((MovimientoStock)x).RemitoLinea = this);
                    OnNavigationPropertyChanged("MovimientosStock");
                }
            }
        }
        #endregion

        // Los precios de los remitos llevan los impuestos incluidos.
        public decimal PrecioLineaImpuestoInc { get { return PrecioUnitario * (decimal)CantidadEnviar; } }

        /// <summary>
        /// Alias for CantidadEnviar. Writes go through that setter, so the change is recorded under
        /// the name CantidadEnviar.
        /// </summary>
        public double CantidadEnviada { get { return CantidadEnviar; } set { CantidadEnviar = value; } }

        /// <summary>
        /// Sent minus received. Example: 10 sent and 7 received gives 3; receiving more than was
        /// sent gives a negative value. CantidadNoEncontrada is not subtracted.
        /// </summary>
        public double Diferencia { get { return CantidadEnviar - CantidadRecibida; } }

        /// <summary>
        /// Copies scalar values through the destination's own setters, so its tracker records each
        /// value that differs. The key, IDRemito, RowVersion and every reference and collection are
        /// left as they are, so the destination keeps its identity and parent. A null destination
        /// throws.
        /// </summary>
        public void CopyTo(RemitoLinea destino)
        {
            if (destino == null) throw new ArgumentNullException(nameof(destino));
            destino.IDSKUEmpresa = this.IDSKUEmpresa;
            destino.CantidadEnviar = this.CantidadEnviar;
            destino.CantidadRecibida = this.CantidadRecibida;
            destino.CantidadNoEncontrada = this.CantidadNoEncontrada;
            destino.IDUsuarioConfirmacion = this.IDUsuarioConfirmacion;
            destino.IDPedidoSKUAbastece = this.IDPedidoSKUAbastece;
            destino.UsrCreacion = this.UsrCreacion;
            destino.FechaCreacion = this.FechaCreacion;
            destino.UsrModificacion = this.UsrModificacion;
            destino.FechaModificacion = this.FechaModificacion;
            destino.Dato1 = this.Dato1;
            destino.Dato2 = this.Dato2;
            destino.Dato3 = this.Dato3;
            destino.Dato4 = this.Dato4;
            destino.Dato5 = this.Dato5;
            destino.Dato6 = this.Dato6;
            destino.EsSaldo = this.EsSaldo;
            destino.CostoSKU = this.CostoSKU;
            destino.PrecioUnitario = this.PrecioUnitario;
            destino.Impuestos = this.Impuestos;
            destino.Comentario = this.Comentario;
            destino.PrecioManual = this.PrecioManual;
            destino.PrecioUnitarioLista = this.PrecioUnitarioLista;
            destino.TextoLote = this.TextoLote;
            destino.Descuento1 = this.Descuento1;
            destino.Descuento2 = this.Descuento2;
        }

        #region ChangeTracking
        /// <summary>
        /// Unchanged or Modified becomes Modified, while Added and Deleted keep their state so an
        /// insert or delete is not turned into an update. Listeners are then notified.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Notifies only; any state change comes from the foreign-key setter called just before.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Explicit implementation: callers subscribe through an INotifyPropertyChanged reference,
        /// and handlers land in _propertyChanged.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        event PropertyChangedEventHandler _propertyChanged;
        ObjectChangeTracker _changeTracker;

        /// <summary>
        /// Serialized with the entity so its state and recorded originals travel with it.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // A tracker is created on first access and wired to HandleObjectStateChanging, so
                // every path through the getter has that handler attached.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The handler moves from the old tracker to the new one, so only the current
                // tracker's deletion clears references. Assigning null leaves the field null, and
                // the next read creates a fresh tracker.
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        /// <summary>
        /// A move to Deleted detaches this entity from all related objects through
        /// ClearNavigationProperties.
        /// </summary>
        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        /// <summary>
        /// When the state change it observes is to Deleted, this entity is marked deleted too
        /// through MarkAsDeleted.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted) this.MarkAsDeleted();
        }

        /// <summary>
        /// True only between the two serialization callbacks below. FixupCollection reads it.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Each reference goes through its setter, so trackers and listeners see the removal.
        /// Clearing MovimientosStock raises CollectionChanged, which runs the fixup handler.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            PedidoSKUAbastece = null;
            Remito = null;
            SKUEmpresa = null;
            UsuarioConfirmacion = null;
            RemitoLineaUnidadFisica = null;
            MovimientosStock.Clear();
        }

        /// <summary>
        /// Changes are recorded only outside deserialization. setInverse is passed through for the
        /// back-reference assignment.
        /// </summary>
        void FixupCollection(string propertyName, System.Collections.Specialized.NotifyCollectionChangedEventArgs e, Action<object> setInverse = null)
        {
            if (!IsDeserializing) this.RecordCollectionChanges(propertyName, e, setInverse);
        }
        #endregion

        public override int GetHashCode()
        {
            // A positive key is its own hash, truncated to int (in an unchecked context, key
            // 4294967297 gives 1). Unsaved entities with key 0 use the reference hash, so the hash
            // changes when a key is assigned. Don't keep such an entity in a hash-based set across
            // that change.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            // Equality is delegated to IsEntityEqual rather than to reference identity.
            return this.IsEntityEqual(o);
        }

        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // A new empty list on each call means this entity declares no unique-key constraints.
            // Overrides can add some.
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// Does nothing here. It is virtual, so overrides can add validation.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
