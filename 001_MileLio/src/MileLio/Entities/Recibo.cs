/*
 * Recibo is a receipt document that keeps each foreign-key property and its matching navigation
 * reference in agreement, and reports every change to its ChangeTracker. Changing a key drops a
 * related object whose own key no longer matches. Assigning a reference runs a Fixup method that
 * moves the receipt between the related objects' inverse collections, copies the related key, and
 * records or cancels the original value. The three child collections are created lazily, and their
 * CollectionChanged handlers set each child's Recibo back-reference. Validate normalizes
 * Observaciones, enforces the amount and party rules, and fills or checks the branch key. While
 * IsDeserializing is set, all of this syncing is skipped, so values arriving from the payload are
 * taken as they are.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using System.Runtime.Serialization;


namespace MileLio.Entities
{
    /// <summary>
    /// IsReference = true makes DataContractSerializer keep object identity, so the cycles built
    /// here (a receipt inside Cliente.Recibos pointing back to that Cliente) serialize as
    /// references instead of recursing. The KnownType list names the related types the serializer
    /// must accept in this graph.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(ArqueoCaja))]
    [KnownType(typeof(Cliente))]
    [KnownType(typeof(ReciboDocumentoPago))]
    [KnownType(typeof(Usuario))]
    [KnownType(typeof(ReciboMedioPago))]
    [KnownType(typeof(ReciboVencimientoPago))]
    [KnownType(typeof(Proveedor))]
    public class Recibo : Documento, ISTEntity, IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity
    {
        #region Primitive Properties
        /// <summary>
        /// The original value is recorded before the change. Outside deserialization, a Cliente
        /// whose IDCliente differs from the new key is dropped, which runs FixupCliente on the old
        /// client. During deserialization the key and the reference arrive separately, so neither
        /// is allowed to clear the other.
        /// </summary>
        [DataMember]
    
        public long? IDCliente
        {
            get { return _iDCliente; }
            set
            {
                if (_iDCliente != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCliente", _iDCliente);
                    if (!IsDeserializing)
                    {
                        if (this.Cliente != null && this.Cliente.IDCliente != value)
                        {
                            this.Cliente = null;
                        }
                    }
                    _iDCliente = value;
                    OnPropertyChanged("IDCliente");
                }
            }
        }
        private long? _iDCliente;
    
        /// <summary>
        /// This key is not nullable. When ArqueoApertura is cleared here, FixupArqueoApertura
        /// leaves the key alone, so the new value is written once with no intermediate reset.
        /// </summary>
        [DataMember]
    
        public long IDArqueoApertura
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
        private long _iDArqueoApertura;
    
        /// <summary>
        /// The setter takes any value. The range rules (not negative, and at least the discount and
        /// the assigned amounts) are checked only in Validate.
        /// </summary>
        [DataMember]
        public decimal MontoTotal
        {
            get { return _montoTotal; }
            set
            {
                if (_montoTotal != value)
                {
                    ChangeTracker.RecordOriginalValue("MontoTotal", _montoTotal);
                    _montoTotal = value;
                    OnPropertyChanged("MontoTotal");
                }
            }
        }
        private decimal _montoTotal;
    
        /// <summary>
        /// Validate requires this to be at least zero, and this amount plus the sum of
        /// DocumentosPagos MontoPago must not exceed MontoTotal.
        /// </summary>
        [DataMember]
        public decimal MontoPendienteAsignar
        {
            get { return _montoPendienteAsignar; }
            set
            {
                if (_montoPendienteAsignar != value)
                {
                    ChangeTracker.RecordOriginalValue("MontoPendienteAsignar", _montoPendienteAsignar);
                    _montoPendienteAsignar = value;
                    OnPropertyChanged("MontoPendienteAsignar");
                }
            }
        }
        private decimal _montoPendienteAsignar;
    
        /// <summary>
        /// Validate rejects a discount larger than MontoTotal; a discount equal to it passes.
        /// </summary>
        [DataMember]
        public decimal ImporteDescuentoTotal
        {
            get { return _importeDescuentoTotal; }
            set
            {
                if (_importeDescuentoTotal != value)
                {
                    ChangeTracker.RecordOriginalValue("ImporteDescuentoTotal", _importeDescuentoTotal);
                    _importeDescuentoTotal = value;
                    OnPropertyChanged("ImporteDescuentoTotal");
                }
            }
        }
        private decimal _importeDescuentoTotal;
    
        /// <summary>
        /// String != compares by value, so assigning equal text records nothing. Validate rewrites
        /// this through StringUtils.TrimOrEmpty before the other checks.
        /// </summary>
        [DataMember]
        public string Observaciones
        {
            get { return _observaciones; }
            set
            {
                if (_observaciones != value)
                {
                    ChangeTracker.RecordOriginalValue("Observaciones", _observaciones);
                    _observaciones = value;
                    OnPropertyChanged("Observaciones");
                }
            }
        }
        private string _observaciones;
    
        /// <summary>
        /// Same key/reference pattern as IDCliente. Clearing UsuarioCobrador here runs
        /// FixupUsuarioCobrador, which updates no inverse collection on Usuario.
        /// </summary>
        [DataMember]
    
        public long? IDUsuarioCobrador
        {
            get { return _iDUsuarioCobrador; }
            set
            {
                if (_iDUsuarioCobrador != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUsuarioCobrador", _iDUsuarioCobrador);
                    if (!IsDeserializing)
                    {
                        if (UsuarioCobrador != null && UsuarioCobrador.IDUsuario != value)
                        {
                            UsuarioCobrador = null;
                        }
                    }
                    _iDUsuarioCobrador = value;
                    OnPropertyChanged("IDUsuarioCobrador");
                }
            }
        }
        private long? _iDUsuarioCobrador;
    
        /// <summary>
        /// The field starts as true, so the constructor's assignment of true finds an equal value
        /// and records nothing. DataContractSerializer runs neither constructors nor field
        /// initializers, so deserialized receipts take this value from the payload.
        /// </summary>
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
        private bool _activeForReplication = true;
    
        /// <summary>
        /// This key has no navigation property on this class. Validate fills it from the document's
        /// Sucursal when it is 0 and otherwise requires it to match.
        /// </summary>
        [DataMember]
        public long IDSucursalRecibo
        {
            get { return _iDSucursalRecibo; }
            set
            {
                if (_iDSucursalRecibo != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursalRecibo", _iDSucursalRecibo);
                    _iDSucursalRecibo = value;
                    OnPropertyChanged("IDSucursalRecibo");
                }
            }
        }
        private long _iDSucursalRecibo;
    
        /// <summary>
        /// Same pattern as IDCliente, except that the inverse collection on Proveedor is named
        /// RECIBO.
        /// </summary>
        [DataMember]
    
        public long? IDProveedor
        {
            get { return _iDProveedor; }
            set
            {
                if (_iDProveedor != value)
                {
                    ChangeTracker.RecordOriginalValue("IDProveedor", _iDProveedor);
                    if (!IsDeserializing)
                    {
                        if (this.Proveedor != null && this.Proveedor.IDProveedor != value)
                        {
                            this.Proveedor = null;
                        }
                    }
                    _iDProveedor = value;
                    OnPropertyChanged("IDProveedor");
                }
            }
        }
        private long? _iDProveedor;

        #endregion

        #region Navigation Properties
        /// <summary>
        /// With ChangeTracker.ManualPropertySet on, only the reference is stored: the old value is
        /// not captured, and neither the fixup nor the notification runs. Otherwise
        /// FixupArqueoApertura receives the old value before OnNavigationPropertyChanged fires.
        /// </summary>
        [DataMember]
        public ArqueoCaja ArqueoApertura
        {
            get { return _arqueoApertura; }
            set
            {
                if (!ReferenceEquals(_arqueoApertura, value))
                {
                    var previousValue = !ChangeTracker.ManualPropertySet ? _arqueoApertura : null;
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
    
        /// <summary>
        /// Follows the ArqueoApertura pattern, with FixupCliente doing the syncing.
        /// </summary>
        [DataMember]
        public Cliente Cliente
        {
            get { return _cliente; }
            set
            {
                if (!ReferenceEquals(_cliente, value))
                {
                    var previousValue = !ChangeTracker.ManualPropertySet ? _cliente : null;
                    _cliente = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupCliente(previousValue);
                        OnNavigationPropertyChanged("Cliente");
                    }
                }
            }
        }
        private Cliente _cliente;
    
        /// <summary>
        /// The getter creates the collection on first read and hooks FixupDocumentosPagos, so it
        /// never returns null and every Add or Remove is synced. Replacing the whole collection is
        /// allowed only while tracking is off or ManualPropertySet is on. The handler then moves
        /// from the old instance to the new one. Items already inside the new collection raise no
        /// CollectionChanged, so this setter does not set their Recibo.
        /// </summary>
        [DataMember]
        public TrackableCollection<ReciboDocumentoPago> DocumentosPagos
        {
            get
            {
                if (_documentosPagos == null)
                {
                    _documentosPagos = new TrackableCollection<ReciboDocumentoPago>();
                    _documentosPagos.CollectionChanged += FixupDocumentosPagos;
                }
                return _documentosPagos;
            }
            set
            {
                if (!ReferenceEquals(_documentosPagos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_documentosPagos != null)
                    {
                        _documentosPagos.CollectionChanged -= FixupDocumentosPagos;
                    }
                    _documentosPagos = value;
                    if (_documentosPagos != null)
                    {
                        _documentosPagos.CollectionChanged += FixupDocumentosPagos;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("DocumentosPagos");
                }
            }
        }
        private TrackableCollection<ReciboDocumentoPago> _documentosPagos;
    
        /// <summary>
        /// Follows the ArqueoApertura pattern, with FixupUsuarioCobrador doing the syncing.
        /// </summary>
        [DataMember]
        public Usuario UsuarioCobrador
        {
            get { return _usuarioCobrador; }
            set
            {
                if (!ReferenceEquals(_usuarioCobrador, value))
                {
                    var previousValue = !ChangeTracker.ManualPropertySet ? _usuarioCobrador : null;
                    _usuarioCobrador = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        this.FixupUsuarioCobrador(previousValue);
                        OnNavigationPropertyChanged("UsuarioCobrador");
                    }
                }
            }
        }
        private Usuario _usuarioCobrador;
    
        /// <summary>
        /// Unlike DocumentosPagos, this setter also moves every item's HandleCascadeDelete
        /// subscription on this receipt's ObjectStateChanging. Old items are unsubscribed and the
        /// items of the new collection are subscribed, so state changes reach only the handlers of
        /// current members.
        /// </summary>
        [DataMember]
        public TrackableCollection<ReciboMedioPago> MediosPago
        {
            get
            {
                if (_mediosPago == null)
                {
                    _mediosPago = new TrackableCollection<ReciboMedioPago>();
                    _mediosPago.CollectionChanged += FixupMediosPago;
                }
                return _mediosPago;
            }
            set
            {
                if (!ReferenceEquals(_mediosPago, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_mediosPago != null)
                    {
                        _mediosPago.CollectionChanged -= FixupMediosPago;
                        foreach (ReciboMedioPago item in _mediosPago)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _mediosPago = value;
                    if (_mediosPago != null)
                    {
                        _mediosPago.CollectionChanged += FixupMediosPago;
                        foreach (ReciboMedioPago item in _mediosPago)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("MediosPago");
                }
            }
        }
        private TrackableCollection<ReciboMedioPago> _mediosPago;
    
        /// <summary>
        /// Same replacement rules and cascade-delete subscription handling as MediosPago.
        /// </summary>
        [DataMember]
        public TrackableCollection<ReciboVencimientoPago> VencimientosPagos
        {
            get
            {
                if (_vencimientosPagos == null)
                {
                    _vencimientosPagos = new TrackableCollection<ReciboVencimientoPago>();
                    _vencimientosPagos.CollectionChanged += FixupVencimientosPagos;
                }
                return _vencimientosPagos;
            }
            set
            {
                if (!ReferenceEquals(_vencimientosPagos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_vencimientosPagos != null)
                    {
                        _vencimientosPagos.CollectionChanged -= FixupVencimientosPagos;
                        foreach (ReciboVencimientoPago item in _vencimientosPagos)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _vencimientosPagos = value;
                    if (_vencimientosPagos != null)
                    {
                        _vencimientosPagos.CollectionChanged += FixupVencimientosPagos;
                        foreach (ReciboVencimientoPago item in _vencimientosPagos)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("VencimientosPagos");
                }
            }
        }
        private TrackableCollection<ReciboVencimientoPago> _vencimientosPagos;
    
        /// <summary>
        /// Follows the ArqueoApertura pattern, with FixupProveedor keeping Proveedor.RECIBO in
        /// step.
        /// </summary>
        [DataMember]
        public Proveedor Proveedor
        {
            get { return _proveedor; }
            set
            {
                if (!ReferenceEquals(_proveedor, value))
                {
                    var previousValue = !ChangeTracker.ManualPropertySet ? _proveedor : null;
                    _proveedor = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupProveedor(previousValue);
                        OnNavigationPropertyChanged("Proveedor");
                    }
                }
            }
        }
        private Proveedor _proveedor;

        #endregion

        /// <summary>
        /// The base class clears its own references first. The nulls below go through the setters,
        /// so each reference fixup takes this receipt out of the related collection. The Cliente,
        /// Proveedor and UsuarioCobrador fixups also null their keys, while IDArqueoApertura keeps
        /// its value.
        /// </summary>
        protected override void ClearNavigationProperties()
        {
            base.ClearNavigationProperties();
            ArqueoApertura = null;
            Cliente = null;
            DocumentosPagos.Clear();
            UsuarioCobrador = null;
            MediosPago.Clear();
            VencimientosPagos.Clear();
            Proveedor = null;
        }
    
        /// <summary>
        /// Moves the receipt from the previous ArqueoCaja's Recibos to the new one and copies the
        /// new IDArqueoCaja into IDArqueoApertura. When the reference becomes null the key is left
        /// as it was. While this receipt is tracked, the original-value entry is removed if the new
        /// reference equals the recorded original, otherwise the previous value is recorded. A
        /// newly linked ArqueoCaja is also started tracking.
        /// </summary>
        private void FixupArqueoApertura(ArqueoCaja previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // The Contains checks before Remove and Add keep at most one entry for this receipt in
            // each Recibos collection, even if the fixup runs again for the same pair.
            if (previousValue != null && previousValue.Recibos.Contains(this))
            {
                previousValue.Recibos.Remove(this);
            }
    
            if (ArqueoApertura != null)
            {
                if (!ArqueoApertura.Recibos.Contains(this))
                {
                    ArqueoApertura.Recibos.Add(this);
                }
                IDArqueoApertura = ArqueoApertura.IDArqueoCaja;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the recorded original for ArqueoApertura is A, then setting A to B and back
                // to A finds A here, so the entry is dropped and no pending change remains.
                if (ChangeTracker.OriginalValues.ContainsKey("ArqueoApertura")
                    && ChangeTracker.OriginalValues["ArqueoApertura"] == ArqueoApertura)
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
        /// skipKeys defaults to false, and no call in this class passes true. With true, clearing
        /// Cliente would keep IDCliente instead of nulling it.
        /// </summary>
        private void FixupCliente(Cliente previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Recibos.Contains(this))
            {
                previousValue.Recibos.Remove(this);
            }
    
            if (Cliente != null)
            {
                if (!Cliente.Recibos.Contains(this))
                {
                    Cliente.Recibos.Add(this);
                }
                IDCliente = Cliente.IDCliente;
            }
            else if (!skipKeys)
            {
                // Worked trace: with Cliente.IDCliente 5, setting IDCliente to 7 makes the key
                // setter clear Cliente, and that reaches this line while the field still holds 5,
                // so the key is set to null. The outer setter then assigns 7, which wins. Both
                // writes record an original value.
                IDCliente = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Cliente")
                    && ChangeTracker.OriginalValues["Cliente"] == Cliente)
                {
                    ChangeTracker.OriginalValues.Remove("Cliente");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Cliente", previousValue);
                }
                if (Cliente != null && !Cliente.ChangeTracker.ChangeTrackingEnabled)
                {
                    Cliente.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Only the key and tracking are synced here. Unlike the other reference fixups, no inverse
        /// collection on Usuario is touched.
        /// </summary>
        private void FixupUsuarioCobrador(Usuario previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (UsuarioCobrador != null)
            {
                IDUsuarioCobrador = UsuarioCobrador.IDUsuario;
            }
            else if (!skipKeys)
            {
                IDUsuarioCobrador = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UsuarioCobrador")
                    && ChangeTracker.OriginalValues["UsuarioCobrador"] == UsuarioCobrador)
                {
                    ChangeTracker.OriginalValues.Remove("UsuarioCobrador");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UsuarioCobrador", previousValue);
                }
                if (UsuarioCobrador != null && !UsuarioCobrador.ChangeTracker.ChangeTrackingEnabled)
                {
                    UsuarioCobrador.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Works like FixupCliente, but keeps Proveedor.RECIBO and IDProveedor in step.
        /// </summary>
        private void FixupProveedor(Proveedor previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.RECIBO.Contains(this))
            {
                previousValue.RECIBO.Remove(this);
            }
    
            if (Proveedor != null)
            {
                if (!Proveedor.RECIBO.Contains(this))
                {
                    Proveedor.RECIBO.Add(this);
                }
                IDProveedor = Proveedor.IDProveedor;
            }
            else if (!skipKeys)
            {
                IDProveedor = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Proveedor")
                    && ChangeTracker.OriginalValues["Proveedor"] == Proveedor)
                {
                    ChangeTracker.OriginalValues.Remove("Proveedor");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Proveedor", previousValue);
                }
                if (Proveedor != null && !Proveedor.ChangeTracker.ChangeTrackingEnabled)
                {
                    Proveedor.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Handles Add and Remove on DocumentosPagos. Each added item gets this receipt as its
        /// Recibo. When this receipt is tracked, the item is started tracking and recorded as an
        /// addition. A removed item loses its Recibo only if that still points here, so an item
        /// already moved to another receipt keeps its new owner. Tracked removals are recorded.
        /// </summary>
        private void FixupDocumentosPagos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // NewItems and OldItems are each null when the event carries no items of that kind, so
            // an event with neither list changes nothing here.
            if (e.NewItems != null)
            {
                foreach (ReciboDocumentoPago item in e.NewItems)
                {
                    item.Recibo = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("DocumentosPagos", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ReciboDocumentoPago item in e.OldItems)
                {
                    if (ReferenceEquals(item.Recibo, this))
                    {
                        item.Recibo = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("DocumentosPagos", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same syncing as FixupDocumentosPagos. In addition, each added item's HandleCascadeDelete
        /// is subscribed to this receipt's ObjectStateChanging and each removed item's is
        /// unsubscribed, whether or not tracking is enabled.
        /// </summary>
        private void FixupMediosPago(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ReciboMedioPago item in e.NewItems)
                {
                    item.Recibo = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("MediosPago", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ReciboMedioPago item in e.OldItems)
                {
                    if (ReferenceEquals(item.Recibo, this))
                    {
                        item.Recibo = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("MediosPago", item);
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        /// <summary>
        /// Mirrors FixupMediosPago for the VencimientosPagos children, including the cascade-delete
        /// subscription.
        /// </summary>
        private void FixupVencimientosPagos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ReciboVencimientoPago item in e.NewItems)
                {
                    item.Recibo = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("VencimientosPagos", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ReciboVencimientoPago item in e.OldItems)
                {
                    if (ReferenceEquals(item.Recibo, this))
                    {
                        item.Recibo = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("VencimientosPagos", item);
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }

        /// <summary>
        /// The field initializer already holds true, so this assignment is a no-op that records no
        /// original value.
        /// </summary>
        public Recibo()
        {
            ActiveForReplication = true;
        }

        #region Validation & Defalt Values

        /// <summary>
        /// Checks run in a fixed order and throw on the first failure. Base validation comes first,
        /// then Observaciones is normalized, then Moneda, the party, ArqueoApertura, the amounts
        /// and the branch are checked. A key counts as missing when it is null or 0 (via ?? 0), and
        /// either a key or a loaded reference satisfies each requirement.
        /// </summary>
        public override void Validate()
        {
            base.Validate();

            Observaciones = StringUtils.TrimOrEmpty(Observaciones);

            if ((IDMoneda ?? 0) == 0 && Moneda == null)
                throw new InvalidPropertyValueException(this, "Moneda");

            //Validaciones
            if ((IDProveedor ?? 0) == 0 && Proveedor == null && (IDCliente ?? 0) == 0 && Cliente == null)
                throw new InvalidPropertyValueException(this, "Cliente", "Proveedor o Cliente != NUll");
       
            if (IDArqueoApertura == 0 && ArqueoApertura == null)
                throw new InvalidPropertyValueException(this, "ArqueoApertura");


            // Zero passes; only negative totals throw.
            if (MontoTotal < 0)
                throw new InvalidPropertyValueException(this, "MontoTotal", MontoTotal, "> 0");

            if (MontoPendienteAsignar < 0)
                throw new InvalidPropertyValueException(this, "MontoPendienteAsignar", MontoPendienteAsignar, "> 0 ");
    
            // Worked example: MontoTotal 100, MontoPendienteAsignar 30 and documents paying 50 and
            // 30 give 110, which exceeds 100 and throws. With a pending amount of 20 the sum is
            // exactly 100, which passes.
            if ((MontoPendienteAsignar + DocumentosPagos.Sum(x => x.MontoPago)) > MontoTotal)
                throw new InvalidPropertyValueException(this, "MontoPendienteAsignar", MontoPendienteAsignar, "<=" + MontoTotal);

            if (this.ImporteDescuentoTotal > MontoTotal)
                throw new InvalidPropertyValueException(this, "ImporteDescuentoTotal", ImporteDescuentoTotal, "<=" + MontoTotal);

            // IDsHelper.ReferenceID is read for this document's Sucursal and stored when no branch
            // is set. After this fill, the check below can fail only when a nonzero
            // IDSucursalRecibo that differs was already present.
            if (IDSucursalRecibo == 0)
                IDSucursalRecibo = IDsHelper.ReferenceID(this, x => x.Sucursal);

            if (this.IDSucursalRecibo != IDsHelper.ReferenceID(this, x => x.Sucursal))
                throw new ErrorDeProgramacionException("El IDSucursalRecibo es distinto a la Sucursal real del Documento");
        }

        /// <summary>
        /// Only DocumentosPagos entries are counted; MediosPago and VencimientosPagos do not add
        /// lines.
        /// </summary>
        public override int CantLineas
        {
            get { return this.DocumentosPagos.Count(); }
        }

        /// <summary>
        /// Worked example: MontoTotal 150 gives -150 when TipoDocumento.EsDevolucion is true, and
        /// 150 otherwise. TipoDocumento is read without a null check, so it must be set.
        /// </summary>
        public decimal MontoTotalConSigno
        {
            get { return this.MontoTotal * (this.TipoDocumento.EsDevolucion ? -1 : 1); }
        }
        #endregion

        /// <summary>
        /// Once ID is positive the hash comes from ID, and before that from the base class. The
        /// hash therefore changes when an ID is assigned, so an unsaved receipt placed in a
        /// hash-based collection is looked up in a different bucket afterwards. The cast runs
        /// unchecked, so an ID of 2^32 + 5 hashes to 5.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID > 0 ? (int)this.ID : base.GetHashCode();
        }
    }
}
