/*
 * Holds a season record with audit fields, free-form data slots and an active flag, and keeps it
 * in step with a change tracker. Each scalar setter passes the old value to the tracker and then
 * raises a notification that can move the tracker state to Modified. Four child collections are
 * created on first read and wired to fixup handlers that set or clear each child's back-reference
 * to this season and log additions and removals. The handlers do nothing while deserializing, and
 * tracking is switched on once deserialization ends. When the tracker reports a move to Deleted,
 * the collections are emptied so that children are detached.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Utils;
using System.Linq.Expressions;
using MileLio.Commons.Properties;
namespace MileLio.Entities
{
    #region Object got from reverse engineering

    /// <summary>
    /// IsReference = true makes the serializer keep object identity, so the cycles formed by the
    /// children's Temporada back-references can be written and read without endless recursion. The
    /// KnownType entries name the four child types reachable through the collections.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(ListaPrecio))]
    [KnownType(typeof(Producto))]
    [KnownType(typeof(SKU))]
    [KnownType(typeof(Pedido))]
    public class Temporada : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity 
    {
        #region Primitive Properties
    
        /// <summary>
        /// Read-only alias of IDTemporada for callers that use the entity interfaces. GetHashCode
        /// also reads it.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return this.IDTemporada;  }
        }

        /// <summary>
        /// Static and instance forms both give the name of the key property, so the key can be
        /// found with or without an instance.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDTemporada"; } }

        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDTemporada"; } }

        /// <summary>
        /// True because the key is the single column IDTemporada.
        /// </summary>
        [DataMember]
        public static bool StaticHasOnePropertyID { get {  return true;} }

        [IgnoreDataMember]
        public bool HasOnePropertyID { get {  return true;} }

	
        [DataMember]
        public long IDTemporada
        {
            get { return _iDTemporada; }
            // The key can be set freely while tracking is off or the object is still Added. Once a
            // tracked object is persisted, changing it throws, because its tracked identity
            // depends on it. Setting the same value is a no-op and raises no event.
            set
            {
                if (_iDTemporada != value)
                {
                    // The key setter does not call RecordOriginalValue, so a key change keeps no
                    // original value.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new System.InvalidOperationException("The property 'IDTemporada' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDTemporada = value;
                    OnPropertyChanged("IDTemporada");
                }
            }
        }
        private long _iDTemporada;
    
        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            // Same pattern as all scalar setters below: skip equal values, give the tracker the
            // old value, assign, then notify. String comparison here is by value, so assigning an
            // equal string records nothing.
            set
            {
                if (_nombre != value)
                {
                    ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                    _nombre = value;
                    OnPropertyChanged("Nombre");
                }
            }
        }
        private string _nombre;
    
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

        [DataMember]
        public long UsrCreacion
        {
            get { return _usrCreacion; }
            set
            {
                // Audit fields go through the same tracking as data fields, so stamping the
                // creating user marks a persisted object Modified.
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
                // Lifted nullable comparison: null to null counts as equal and skips tracking,
                // while null to a value counts as a change.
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
    
        [DataMember]
        public Nullable<double> Dato1
        {
            get { return _dato1; }
            set
            {
                // For Nullable<double>, a stored NaN never equals a new NaN, so assigning NaN
                // again records a fresh change each time.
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
                // Arrays compare by reference here, so a new array with the same bytes still
                // counts as a change and is recorded. Reassigning the same instance is skipped.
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
        public bool Activo
        {
            get { return _activo; }
            set
            {
                // _activo starts false, so the constructor's Activo = true goes through this path.
                // It creates the tracker, records false as the original value and calls
                // OnPropertyChanged.
                if (_activo != value)
                {
                    ChangeTracker.RecordOriginalValue("Activo", _activo);
                    _activo = value;
                    OnPropertyChanged("Activo");
                }
            }
        }
        private bool _activo;
    
        #endregion

        #region Navigation Properties
    
        [DataMember]
        public TrackableCollection<ListaPrecio> ListasPrecios
        {
            // Created on first read, and the fixup handler is attached at once, so any later Add
            // or Remove updates the child's back-reference and the tracker.
            get
            {
                if (_listasPrecios == null)
                {
                    _listasPrecios = new TrackableCollection<ListaPrecio>();
                    _listasPrecios.CollectionChanged += FixupListasPrecios;
                }
                return _listasPrecios;
            }
            // Replacing the whole collection is allowed only while tracking is off or the tracker
            // is in manual mode. Otherwise it throws, since items moved in by swapping would
            // bypass the fixup logging. The handler is moved from the old instance to the new one
            // so the discarded collection no longer affects this entity. In manual mode no
            // notification is raised.
            set
            {
                if (!ReferenceEquals(_listasPrecios, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new System.InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_listasPrecios != null)
                    {
                        _listasPrecios.CollectionChanged -= FixupListasPrecios;
                    }
                    _listasPrecios = value;
                    if (_listasPrecios != null)
                    {
                        _listasPrecios.CollectionChanged += FixupListasPrecios;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ListasPrecios");
                }
            }
        }
        private TrackableCollection<ListaPrecio> _listasPrecios;
    
        [DataMember]
        public TrackableCollection<Producto> Productos
        {
            get
            {
                if (_productos == null)
                {
                    _productos = new TrackableCollection<Producto>();
                    _productos.CollectionChanged += FixupProductos;
                }
                return _productos;
            }
            set
            {
                // Same rules as ListasPrecios: lazy creation, a guarded setter, and handler
                // rewiring.
                if (!ReferenceEquals(_productos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new System.InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_productos != null)
                    {
                        _productos.CollectionChanged -= FixupProductos;
                    }
                    _productos = value;
                    if (_productos != null)
                    {
                        _productos.CollectionChanged += FixupProductos;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Productos");
                }
            }
        }
        private TrackableCollection<Producto> _productos;
    
        [DataMember]
        public TrackableCollection<SKU> SKUs
        {
            get
            {
                if (_sKUs == null)
                {
                    _sKUs = new TrackableCollection<SKU>();
                    _sKUs.CollectionChanged += FixupSKUs;
                }
                return _sKUs;
            }
            set
            {
                // Same rules as ListasPrecios: lazy creation, a guarded setter, and handler
                // rewiring.
                if (!ReferenceEquals(_sKUs, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new System.InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_sKUs != null)
                    {
                        _sKUs.CollectionChanged -= FixupSKUs;
                    }
                    _sKUs = value;
                    if (_sKUs != null)
                    {
                        _sKUs.CollectionChanged += FixupSKUs;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("SKUs");
                }
            }
        }
        private TrackableCollection<SKU> _sKUs;
    
        [DataMember]
        public TrackableCollection<Pedido> Pedido
        {
            get
            {
                if (_pedido == null)
                {
                    _pedido = new TrackableCollection<Pedido>();
                    _pedido.CollectionChanged += FixupPedido;
                }
                return _pedido;
            }
            set
            {
                // Same rules as ListasPrecios: lazy creation, a guarded setter, and handler
                // rewiring.
                if (!ReferenceEquals(_pedido, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new System.InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_pedido != null)
                    {
                        _pedido.CollectionChanged -= FixupPedido;
                    }
                    _pedido = value;
                    if (_pedido != null)
                    {
                        _pedido.CollectionChanged += FixupPedido;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Pedido");
                }
            }
        }
        private TrackableCollection<Pedido> _pedido;

        #endregion

        #region ChangeTracking

        /// <summary>
        /// Backing field for ChangeTracker. It stays null until first read or set, and the property
        /// getter creates it on demand.
        /// </summary>
        private ObjectChangeTracker _changeTracker;

        /// <summary>
        /// A scalar edit moves the state to Modified unless it is Added or Deleted. Those two
        /// states are kept because an unsaved insert or a pending delete must not be turned into an
        /// update. Example: Added followed by setting Nombre stays Added, while Unchanged becomes
        /// Modified.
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
        /// Navigation changes raise the event but leave the state alone. Collection membership is
        /// logged separately by the fixup handlers.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Explicit implementation: handlers can only be attached through an INotifyPropertyChanged
        /// reference, not through a Temporada-typed variable.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Serialized with the entity so that its state and recorded changes travel with it. The
        /// setter moves the state-changing handler from the old tracker to the new one, so only the
        /// current tracker can trigger collection clearing.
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
        /// Moving to Deleted empties all four collections. Through the fixup handlers this nulls
        /// each child's back-reference when it points here, and records the removals if tracking is
        /// on.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// Meant to be attached to another object's ObjectStateChanging. When that object goes to
        /// Deleted, this season is marked deleted as well, which cascades the delete.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// True only between the OnDeserializing and OnDeserialized callbacks. The fixup handlers
        /// check it so that collections filled from the stream are not logged as new additions and
        /// do not reset back-references.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        /// <summary>
        /// Tracking is switched on only after every member is read, so values applied during
        /// deserialization are not recorded as edits.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Uses the getters, so a collection never read is created and then cleared. Clear goes
        /// through the fixup handlers only as far as the collection reports the removed items.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            ListasPrecios.Clear();
            Productos.Clear();
            SKUs.Clear();
            Pedido.Clear();
        }

        # endregion
    
        #region Association Fixup
    
        /// <summary>
        /// The fixup handlers below share one pattern. Added items point back to this season, and
        /// removed items lose the back-reference only if it still points here.
        /// </summary>
        private void FixupListasPrecios(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (ListaPrecio item in e.NewItems)
                {
                    // Sets the child's side of the relationship, so adding to the collection alone
                    // is enough to link both ends.
                    item.Temporada = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        // A child joining a tracked parent starts tracking too, so its later edits
                        // are recorded.
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ListasPrecios", item);
                    }

                }
            }

            if (e.OldItems != null)
            {
                foreach (ListaPrecio item in e.OldItems)
                {
                    // The reference check stops the handler from wiping a link the child already
                    // has to a different season. Example: a price list moved from season A to
                    // season B and then removed from A keeps Temporada = B.
                    if (ReferenceEquals(item.Temporada, this))
                    {
                        item.Temporada = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ListasPrecios", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same fixup as ListasPrecios, applied to Producto children under the property name
        /// "Productos".
        /// </summary>
        private void FixupProductos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (Producto item in e.NewItems)
                {
                    item.Temporada = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Productos", item);
                    }

                }
            }

            if (e.OldItems != null)
            {
                foreach (Producto item in e.OldItems)
                {
                    if (ReferenceEquals(item.Temporada, this))
                    {
                        item.Temporada = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Productos", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same fixup as ListasPrecios, applied to SKU children under the property name "SKUs".
        /// </summary>
        private void FixupSKUs(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (SKU item in e.NewItems)
                {
                    item.Temporada = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("SKUs", item);
                    }

                }
            }

            if (e.OldItems != null)
            {
                foreach (SKU item in e.OldItems)
                {
                    if (ReferenceEquals(item.Temporada, this))
                    {
                        item.Temporada = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SKUs", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same fixup as ListasPrecios, applied to Pedido children under the property name
        /// "Pedido".
        /// </summary>
        private void FixupPedido(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (Pedido item in e.NewItems)
                {
                    item.Temporada = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Pedido", item);
                    }

                }
            }

            if (e.OldItems != null)
            {
                foreach (Pedido item in e.OldItems)
                {
                    if (ReferenceEquals(item.Temporada, this))
                    {
                        item.Temporada = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Pedido", item);
                    }
                }
            }
        }

        /// <summary>
        /// A positive key is cast to int, which keeps the low 32 bits. ID 5 hashes to 5, and so
        /// does 4294967301. A key of zero or less falls back to the reference-based hash. So an
        /// instance's hash changes once it receives a positive key, and a hashed collection that
        /// holds it from before then will look it up under the old hash.
        /// </summary>
        public override int GetHashCode()
        {
            if(ID>0)	return (int)ID;
            else		return base.GetHashCode();
        }
        #endregion
        #endregion

        /// <summary>
        /// Since Activo is set through its setter, a new instance already has a tracker with an
        /// original value recorded for Activo.
        /// </summary>
        public Temporada()
        {
            Activo = true;
        }

        /// <summary>
        /// Nombre is reassigned through its setter, so if TrimOrEmpty alters the value the change
        /// is tracked and can mark a persisted object Modified. A name that ends up null or empty
        /// throws InvalidPropertyValueException naming the "Nombre" property.
        /// </summary>
        public void Validate()
        {
            this.Nombre = StringUtils.TrimOrEmpty(this.Nombre);
            if (string.IsNullOrEmpty(this.Nombre))
                throw new InvalidPropertyValueException(this, "Nombre");
        }

        /// <summary>
        /// Returns Nombre directly, so this can return null before Validate has run.
        /// </summary>
        public override string ToString()
        {
            return Nombre;
        }

        /// <summary>
        /// Two separate constraints are returned, so Codigo and Nombre must each be unique on their
        /// own rather than as a pair. A new list is built on every call.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            List<UniqueConstraint> ret = new List<UniqueConstraint>();
            ret.Add(new UniqueConstraint<Temporada>(null, x => x.Codigo));
            ret.Add(new UniqueConstraint<Temporada>(null, x => x.Nombre));
            return ret;
        }

        /// <summary>
        /// Equality is delegated to IsEntityEqual. GetHashCode is overridden above alongside it.
        /// </summary>
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }

        /// <summary>
        /// Display text for the active flag, read from resource strings so that it follows the
        /// resource culture. It is not marked as a data member.
        /// </summary>
        public string ActivoString
        {
            get
            {
                return Activo ? EntitiesFields.Temporada_Activa : EntitiesFields.Temporada_Inactiva;
            }
        }
    }
}
