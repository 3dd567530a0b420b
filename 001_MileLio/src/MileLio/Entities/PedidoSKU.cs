/*
 * Declares PedidoSKU as a self-tracking entity for DataContract serialization. Each scalar setter
 * records the old value in the ChangeTracker and raises PropertyChanged, and this moves the state
 * to Modified. Navigation setters call Fixup methods that keep the inverse collections
 * (Pedido.SKUs, SKUEmpresa.Pedidos) and the foreign-key IDs in step. The RemitoLineasAbastecidas
 * collection keeps each line's back-reference in step through its CollectionChanged handler.
 * During deserialization IsDeserializing suppresses all fixup, and OnDeserializedMethod turns
 * tracking on at the end. The ISTEntity members supply key metadata and validation.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MileLio.Entities
{
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Pedido))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SKUEmpresa))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RemitoLinea))]
    public partial class PedidoSKU : IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTAuditableEntity, MileLio.Commons.Interfaces.ISTEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Ignored by serialization because it only mirrors the IDPedidoProducto backing field,
        /// which is serialized on its own.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public long ID
        {
            get
            {
                return _iDPedidoProducto;
            }
        }
        /// <summary>
        /// Static and instance forms both name IDPedidoProducto as the single key property, so
        /// callers can get the key name with or without an instance.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public static string StaticIDPropertyName { get { return "IDPedidoProducto"; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public string IDPropertyName { get { return "IDPedidoProducto"; } }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public static bool StaticHasOnePropertyID { get { return true; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public bool HasOnePropertyID { get { return true; } }
        private long _iDPedidoProducto;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long IDPedidoProducto
        {
            get
            {
                return _iDPedidoProducto;
            }
            set
            {
                if (_iDPedidoProducto != value)
                {
                    // A key may only change while tracking is off or the entity is Added. Changing
                    // it on a tracked, persisted row raises InvalidOperationException before
                    // anything is stored.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new System.InvalidOperationException("The property \'IDPedidoProducto\' is part of the object\'s key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
    
                    _iDPedidoProducto = value;
                    OnPropertyChanged("IDPedidoProducto");
                }
            }
        }
        private double _cantidadPedida;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double CantidadPedida
        {
            get
            {
                return _cantidadPedida;
            }
            set
            {
                if (_cantidadPedida != value)
                {
                    // The old value is recorded before it is overwritten, so the tracker can still
                    // see what the row held before the edit. The same pattern repeats in every
                    // scalar setter below.
                    ChangeTracker.RecordOriginalValue("CantidadPedida", _cantidadPedida);
                    _cantidadPedida = value;
                    OnPropertyChanged("CantidadPedida");
                }
            }
        }
        private double _cantidadReservadaDB;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double CantidadReservadaDB
        {
            get
            {
                return _cantidadReservadaDB;
            }
            set
            {
                if (_cantidadReservadaDB != value)
                {
                    ChangeTracker.RecordOriginalValue("CantidadReservadaDB", _cantidadReservadaDB);
                    _cantidadReservadaDB = value;
                    OnPropertyChanged("CantidadReservadaDB");
                }
            }
        }
        private double _cantidadAbastecida;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double CantidadAbastecida
        {
            get
            {
                return _cantidadAbastecida;
            }
            set
            {
                if (_cantidadAbastecida != value)
                {
                    ChangeTracker.RecordOriginalValue("CantidadAbastecida", _cantidadAbastecida);
                    _cantidadAbastecida = value;
                    OnPropertyChanged("CantidadAbastecida");
                }
            }
        }
        private double _cantidadNoAbastecer;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double CantidadNoAbastecer
        {
            get
            {
                return _cantidadNoAbastecer;
            }
            set
            {
                if (_cantidadNoAbastecer != value)
                {
                    ChangeTracker.RecordOriginalValue("CantidadNoAbastecer", _cantidadNoAbastecer);
                    _cantidadNoAbastecer = value;
                    OnPropertyChanged("CantidadNoAbastecer");
                }
            }
        }
        private long _iDSKUEmpresa;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long IDSKUEmpresa
        {
            get
            {
                return _iDSKUEmpresa;
            }
            set
            {
                if (_iDSKUEmpresa != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSKUEmpresa", _iDSKUEmpresa);
                    // Skipped while deserializing because members may arrive in any order.
                    // Otherwise an ID read before its SKUEmpresa reference could wrongly null that
                    // reference.
                    if(!IsDeserializing)
                    {
                        // A SKUEmpresa reference whose ID no longer matches is dropped, so the ID
                        // and the reference cannot disagree. When the ID is assigned by
                        // FixupSKUEmpresa, the IDs match and the reference is kept.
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
        private long _iDPedido;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long IDPedido
        {
            get
            {
                return _iDPedido;
            }
            set
            {
                if (_iDPedido != value)
                {
                    ChangeTracker.RecordOriginalValue("IDPedido", _iDPedido);
                    if(!IsDeserializing)
                    {
                        // Matches Pedido.IDDocumento, not an IDPedido property, against the new
                        // value. A mismatch drops the Pedido reference for the same reason as
                        // IDSKUEmpresa above.
                        if (Pedido != null && Pedido.IDDocumento != value)
                        {
                            Pedido = null;
                        }
                    }
                    _iDPedido = value;
                    OnPropertyChanged("IDPedido");
                }
            }
        }
        private bool _vigente;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Vigente
        {
            get
            {
                return _vigente;
            }
            set
            {
                if (_vigente != value)
                {
                    ChangeTracker.RecordOriginalValue("Vigente", _vigente);
                    _vigente = value;
                    OnPropertyChanged("Vigente");
                }
            }
        }
        private long _usrCreacion;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long UsrCreacion
        {
            get
            {
                return _usrCreacion;
            }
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
        private global::System.DateTime _fechaCreacion;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime FechaCreacion
        {
            get
            {
                return _fechaCreacion;
            }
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
        private Nullable<long> _usrModificacion;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<long> UsrModificacion
        {
            get
            {
                return _usrModificacion;
            }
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
        private Nullable<global::System.DateTime> _fechaModificacion;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> FechaModificacion
        {
            get
            {
                return _fechaModificacion;
            }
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
        private Nullable<double> _dato1;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<double> Dato1
        {
            get
            {
                return _dato1;
            }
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
        private Nullable<double> _dato2;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<double> Dato2
        {
            get
            {
                return _dato2;
            }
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
        private Nullable<double> _dato3;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<double> Dato3
        {
            get
            {
                return _dato3;
            }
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
        private string _dato4;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Dato4
        {
            get
            {
                return _dato4;
            }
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
        private string _dato5;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Dato5
        {
            get
            {
                return _dato5;
            }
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
        private string _dato6;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Dato6
        {
            get
            {
                return _dato6;
            }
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
        private byte[] _rowVersion;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] RowVersion
        {
            get
            {
                return _rowVersion;
            }
            set
            {
                // For a byte array, != compares references, so assigning a new array with the same
                // bytes still counts as a change and marks the entity Modified.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
        private bool _esSaldo;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool EsSaldo
        {
            get
            {
                return _esSaldo;
            }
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
        private decimal _precioUnitario;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PrecioUnitario
        {
            get
            {
                return _precioUnitario;
            }
            set
            {
                if (_precioUnitario != value)
                {
                    ChangeTracker.RecordOriginalValue("PrecioUnitario", _precioUnitario);
                    _precioUnitario = value;
                    OnPropertyChanged("PrecioUnitario");
                }
            }
        }
        private double _descuento1;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double Descuento1
        {
            get
            {
                return _descuento1;
            }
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
        private double _descuento2;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double Descuento2
        {
            get
            {
                return _descuento2;
            }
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
        private decimal _importeLinea;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ImporteLinea
        {
            get
            {
                return _importeLinea;
            }
            set
            {
                if (_importeLinea != value)
                {
                    ChangeTracker.RecordOriginalValue("ImporteLinea", _importeLinea);
                    _importeLinea = value;
                    OnPropertyChanged("ImporteLinea");
                }
            }
        }
        private decimal _total_Linea;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Total_Linea
        {
            get
            {
                return _total_Linea;
            }
            set
            {
                if (_total_Linea != value)
                {
                    ChangeTracker.RecordOriginalValue("Total_Linea", _total_Linea);
                    _total_Linea = value;
                    OnPropertyChanged("Total_Linea");
                }
            }
        }

        #endregion

    
        #region Navigation Properties
    
        private Pedido _pedido;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Pedido Pedido
        {
            get
            {
                return _pedido;
            }
            set
            {
                if (!ReferenceEquals(_pedido, value))
                {
                    var previousValue = _pedido;
                    _pedido = value;
                    // With ManualPropertySet on, the reference is stored without fixup, so
                    // Pedido.SKUs, IDPedido and the original-value record are left untouched, and
                    // no PropertyChanged is raised.
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupPedido(previousValue);
                        OnNavigationPropertyChanged("Pedido");
                    }
                }
            }
        }
        private SKUEmpresa _sKUEmpresa;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public SKUEmpresa SKUEmpresa
        {
            get
            {
                return _sKUEmpresa;
            }
            set
            {
                if (!ReferenceEquals(_sKUEmpresa, value))
                {
                    var previousValue = _sKUEmpresa;
                    _sKUEmpresa = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupSKUEmpresa(previousValue);
                        OnNavigationPropertyChanged("SKUEmpresa");
                    }
                }
            }
        }
        private TrackableCollection<RemitoLinea> _remitoLineasAbastecidas;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public TrackableCollection<RemitoLinea> RemitoLineasAbastecidas
        {
            get
            {
                // Created lazily and subscribed to FixupRemitoLineasAbastecidas at once, so
                // additions made through this getter always go through fixup.
                if (_remitoLineasAbastecidas == null)
                {
                    _remitoLineasAbastecidas = new TrackableCollection<RemitoLinea>();
                    _remitoLineasAbastecidas.CollectionChanged += FixupRemitoLineasAbastecidas;
                }
                return _remitoLineasAbastecidas;
            }
            set
            {
                if (!ReferenceEquals(_remitoLineasAbastecidas, value))
                {
                    // While tracking is on, the collection may only be replaced under
                    // ManualPropertySet. Normal code should add to and remove from the existing
                    // instance instead.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_remitoLineasAbastecidas != null)
                    {
                        // The handler is moved from the old collection to the new one, so a
                        // detached collection no longer rewrites back-references on this entity.
                        _remitoLineasAbastecidas.CollectionChanged -= FixupRemitoLineasAbastecidas;
                    }
                    _remitoLineasAbastecidas = value;
                    if (_remitoLineasAbastecidas != null)
                    {
                        _remitoLineasAbastecidas.CollectionChanged += FixupRemitoLineasAbastecidas;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("RemitoLineasAbastecidas");
                }
            }
        }

        #endregion

        #region Change Tracking
    
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are kept as they are, so editing a new row does not turn it into
            // an update, and editing a deleted row does not revive it. Any other state becomes
            // Modified.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Unlike OnPropertyChanged, this does not change the object state. Changes to references
        /// are recorded by the Fixup methods through OriginalValues instead.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// The event is implemented explicitly, so subscribers must go through
        /// INotifyPropertyChanged. Handlers are stored in the private _propertyChanged event.
        /// </summary>
        event global::System.ComponentModel.PropertyChangedEventHandler global::System.ComponentModel.INotifyPropertyChanged.PropertyChanged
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
        private event global::System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        [DataMember()]
        public ObjectChangeTracker ChangeTracker
        {
            get 
            {
                // Created on first access, so every setter that touches ChangeTracker, even before
                // deserialization, gets a tracker already hooked to HandleObjectStateChanging.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Replacing the tracker moves the ObjectStateChanging subscription, so only the
                // current tracker's Deleted transition clears the navigation properties.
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
            // Only the transition to Deleted clears the references, which detaches this entity
            // from its Pedido, its SKUEmpresa and its remito lines.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
        // This entity type is the dependent end in at least one association that performs cascade deletes.
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        protected bool IsDeserializing { get; private set; }
    
        [System.Runtime.Serialization.OnDeserializing]
        public void OnDeserializingMethod(System.Runtime.Serialization.StreamingContext context)
        {
            // While this is true, the ID setters keep their references and all three Fixup methods
            // return at once.
            IsDeserializing = true;
        }
    
        [System.Runtime.Serialization.OnDeserialized]
        public void OnDeserializedMethod(System.Runtime.Serialization.StreamingContext context)
        {
            IsDeserializing = false;
            // Tracking starts only after the whole graph has been read, so values set during
            // deserialization are not recorded as edits.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        protected virtual void ClearNavigationProperties()
        {
            // Each null assignment goes through the setter and its Fixup, which removes this
            // entity from the previous Pedido.SKUs and SKUEmpresa.Pedidos.
            Pedido = null;
            SKUEmpresa = null;
            RemitoLineasAbastecidas.Clear();
        }

        #endregion

        #region Association Fixup
    
        private void FixupPedido(Pedido previousValue)
        {
            if (IsDeserializing)
            {
                // we're in the process of de-serialization, so bail we'll let the collection fixup happen in the setter.
                return;
            }
            // The entity is detached from the previous owner's collection first, so it never sits
            // in two Pedido.SKUs collections at once.
            if (previousValue != null && previousValue.SKUs.Contains(this))
            {
                previousValue.SKUs.Remove(this);
            }
    
            if (Pedido != null)
            {
                if (!Pedido.SKUs.Contains(this))
                {
                    Pedido.SKUs.Add(this);
                }
                // The foreign key is synchronized through the tracked IDPedido setter. Because the
                // IDs now match, that setter keeps the Pedido reference.
                IDPedido = Pedido.IDDocumento;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // When the reference returns to the value stored as original, the entry is removed
                // and no change remains. For example, once "Pedido" holds A after setting B,
                // setting A again removes it. Any other move records the previous value.
                if (ChangeTracker.OriginalValues.ContainsKey("Pedido")
                    && (ChangeTracker.OriginalValues["Pedido"] == Pedido))
                {
                    ChangeTracker.OriginalValues.Remove("Pedido");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Pedido", previousValue);
                }
                // A newly attached Pedido that is not yet tracked starts tracking, so the tracked
                // graph stays consistent.
                if (Pedido != null && !Pedido.ChangeTracker.ChangeTrackingEnabled)
                {
                    Pedido.StartTracking();
                }
            }
        }
    
        private void FixupSKUEmpresa(SKUEmpresa previousValue)
        {
            if (IsDeserializing)
            {
                // we're in the process of de-serialization, so bail we'll let the collection fixup happen in the setter.
                return;
            }
            // Same sequence as FixupPedido: detach from the old SKUEmpresa.Pedidos, attach to the
            // new one, then sync IDSKUEmpresa through its tracked setter.
            if (previousValue != null && previousValue.Pedidos.Contains(this))
            {
                previousValue.Pedidos.Remove(this);
            }
    
            if (SKUEmpresa != null)
            {
                if (!SKUEmpresa.Pedidos.Contains(this))
                {
                    SKUEmpresa.Pedidos.Add(this);
                }
                IDSKUEmpresa = SKUEmpresa.IDSKUEmpresa;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If SKUEmpresa is set back to the value stored as original, the entry is removed.
                // Otherwise the previous value is recorded.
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
    
        private void FixupRemitoLineasAbastecidas(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                // we're in the process of de-serialization, so bail we'll let the collection fixup happen in the setter.
                return;
            }
            if (e.NewItems != null)
            {
                foreach (RemitoLinea item in e.NewItems)
                {
                    // Each added line points back to this PedidoSKU. Under tracking, the line
                    // starts tracking if needed and the addition is recorded against the
                    // collection.
                    item.PedidoSKUAbastece = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("RemitoLineasAbastecidas", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (RemitoLinea item in e.OldItems)
                {
                    // The back-reference is cleared only if the line still points here. A line
                    // already moved to another PedidoSKU keeps its new owner.
                    if (ReferenceEquals(item.PedidoSKUAbastece, this))
                    {
                        item.PedidoSKUAbastece = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("RemitoLineasAbastecidas", item);
                    }
                }
            }
        }

        #endregion
        
        public override int GetHashCode()
        {
            // Saved rows with a positive ID hash by that ID, cast to int. Unsaved rows fall back
            // to the default reference-based hash.
            if (ID > 0)
                return (int)ID;
            
            return base.GetHashCode();
        }

        void MileLio.Commons.Interfaces.ISTEntity.Validate()
        {
            //Validar SKU
            if (IDSKUEmpresa == 0 && SKUEmpresa == null)
                throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "SKUEmpresa");

            //Validar Pedido
            if (IDPedido == 0 && Pedido == null)
                throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "Pedido");

            // Zero and negative quantities are both rejected. A CantidadPedida of 0 raises
            // InvalidPropertyValueException with the requirement ">0".
            if (CantidadPedida <= 0)
                throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "CantidadPedida", CantidadPedida, ">0");
        }

        List<MileLio.Commons.Utils.UniqueConstraint> MileLio.Commons.Interfaces.ISTEntity.GetUniqueKeyProperties()
        {
            // Returns null rather than an empty list, so callers receive no unique-key constraints
            // for this entity.
            return null;
        }
    }

}
