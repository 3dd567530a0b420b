/*
 * Holds a product type as a self-tracking, data-contract entity. Each scalar setter skips equal
 * values, passes the old value to ChangeTracker, stores the new one and calls OnPropertyChanged.
 * OnPropertyChanged moves the object to Modified and raises PropertyChanged. The two navigation
 * collections are created on first read and wired to fixup handlers. Those handlers keep the
 * inverse reference on Producto or UnidadGestion in step and record additions and removals while
 * tracking is on. Deserialization turns fixup off until it finishes and then enables tracking, and
 * a move to the Deleted state empties both collections.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MileLio.Entities
{
    [KnownType(typeof(Producto))]
    [KnownType(typeof(UnidadGestion))]
    [DataContract(IsReference = true)]
    public partial class TipoProducto: IObjectWithChangeTracker, INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTAuditableEntity, MileLio.Commons.Interfaces.ISTEntity
    {
        /// <summary>
        /// Backing field for the key, shared by ID and IDTipoProducto.
        /// </summary>
        private long _iDTipoProducto;
        private string _nombre;
        private string _codigo;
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
        private byte[] _rowVersion;
        private bool _borrado;
        /// <summary>
        /// Stays null until the Productos getter creates it or a value is assigned through the
        /// setter.
        /// </summary>
        private TrackableCollection<Producto> _productos;
        private TrackableCollection<UnidadGestion> _unidadesGestionTipoDefecto;

        /// <summary>
        /// Read-only alias of IDTipoProducto, so ID and the key always return the same value.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDTipoProducto; }
        }

        /// <summary>
        /// Gives the key property's name without needing an instance; it returns the same text as
        /// IDPropertyName.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDTipoProducto"; }
        }

        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDTipoProducto"; }
        }

        /// <summary>
        /// The key is a single column, which is why ID can expose it as one long.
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

        [DataMember()]
        public long IDTipoProducto
        {
            get
            {
                return _iDTipoProducto;
            }
            set
            {
                // Assigning the current value is a no-op. For any other value, the key may change
                // only while tracking is off or the object is Added. For example, a tracked
                // Unchanged entity moving from 5 to 6 throws.
                if (_iDTipoProducto != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'IDTipoProducto' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _iDTipoProducto = value;
                    // No original value is recorded for the key, unlike the other scalar
                    // properties.
                    OnPropertyChanged("IDTipoProducto");
                }
            }
        }

        [DataMember()]
        public string Nombre
        {
            get
            {
                return _nombre;
            }
            set
            {
                // String comparison here is by value, so assigning an equal string records nothing
                // and raises no event.
                if (_nombre != value)
                {
                    // The pre-change value goes to the tracker before the field is overwritten.
                    // Every scalar setter below repeats this order.
                    ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                    _nombre = value;
                    OnPropertyChanged("Nombre");
                }
            }
        }

        [DataMember()]
        public string Codigo
        {
            get
            {
                return _codigo;
            }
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

        [DataMember()]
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

        [DataMember()]
        public System.DateTime FechaCreacion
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

        [DataMember()]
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

        [DataMember()]
        public Nullable<System.DateTime> FechaModificacion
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

        [DataMember()]
        public Nullable<double> Dato1
        {
            get
            {
                return _dato1;
            }
            set
            {
                // The lifted != treats null and 0 as different, so changing null to 0 counts as a
                // change and is recorded.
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

        [DataMember()]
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

        [DataMember()]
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

        [DataMember()]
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

        [DataMember()]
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

        [DataMember()]
        public byte[] RowVersion
        {
            get
            {
                return _rowVersion;
            }
            set
            {
                // Arrays compare by reference here, so a new array holding identical bytes still
                // counts as a change and is recorded.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }

        [DataMember()]
        public bool Borrado
        {
            get
            {
                return _borrado;
            }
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

        [DataMember]
        public TrackableCollection<Producto> Productos
        {
            get
            {
                // Creating the collection lazily and subscribing at once means every collection
                // handed out has FixupProductos attached.
                if (_productos == null)
                {
                    _productos = new TrackableCollection<Producto>();
                    _productos.CollectionChanged += FixupProductos;
                }
                return _productos;
            }
            set
            {
                if (!ReferenceEquals(_productos, value))
                {
                    // Replacing the whole collection is allowed only while tracking is off or the
                    // tracker reports ManualPropertySet.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_productos != null)
                    {
                        // The old collection is unhooked so that later edits to it no longer fix
                        // up items against this entity.
                        _productos.CollectionChanged -= FixupProductos;
                    }
                    _productos = value;
                    if (_productos != null)
                    {
                        // The setter runs no fixup for items already inside the new collection;
                        // only later collection changes reach FixupProductos.
                        _productos.CollectionChanged += FixupProductos;
                    }
                    // This raises only the notification and leaves the object state alone. It is
                    // skipped entirely while ManualPropertySet is on.
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Productos");
                }
            }
        }

        [DataMember]
        public TrackableCollection<UnidadGestion> UnidadesGestionTipoDefecto
        {
            get
            {
                if (_unidadesGestionTipoDefecto == null)
                {
                    _unidadesGestionTipoDefecto = new TrackableCollection<UnidadGestion>();
                    _unidadesGestionTipoDefecto.CollectionChanged += FixupUnidadesGestionTipoDefecto;
                }
                return _unidadesGestionTipoDefecto;
            }
            set
            {
                if (!ReferenceEquals(_unidadesGestionTipoDefecto, value))
                {
                    // The same rules apply as for Productos: a replacement is allowed only with
                    // tracking off or ManualPropertySet, the old collection is unhooked, and the
                    // new one is hooked.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_unidadesGestionTipoDefecto != null)
                    {
                        _unidadesGestionTipoDefecto.CollectionChanged -= FixupUnidadesGestionTipoDefecto;
                    }
                    _unidadesGestionTipoDefecto = value;
                    if (_unidadesGestionTipoDefecto != null)
                    {
                        _unidadesGestionTipoDefecto.CollectionChanged += FixupUnidadesGestionTipoDefecto;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("UnidadesGestionTipoDefecto");
                }
            }
        }

        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted keep their state, while any other state becomes Modified. This
            // step runs even when tracking is disabled.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            // Unlike OnPropertyChanged, this leaves ChangeTracker.State untouched, so a navigation
            // change alone does not mark the entity Modified.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Because the event is implemented explicitly, subscribers must go through an
        /// INotifyPropertyChanged reference. Handlers are stored in the private _propertyChanged.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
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

        private event PropertyChangedEventHandler _propertyChanged;

        private ObjectChangeTracker _changeTracker;

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Every setter reads ChangeTracker, so the first assignment to any property
                // creates the tracker and subscribes the Deleted handler.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Moving the subscription along with the tracker keeps HandleObjectStateChanging
                // attached to whichever tracker is current. Assigning null leaves the next read to
                // create a fresh one.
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

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Only the move to Deleted matters here. Clearing both collections sends the removals
            // through the fixup handlers, which detach the related items.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// This is subscribed to another object's state changes; when that object moves to Deleted,
        /// this entity is marked deleted as well.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // While this flag is set, both fixup handlers return at once. This stops them from
            // rewriting inverse references while the serializer fills the collections, since
            // IsReference = true preserves the shared object graph.
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // Tracking is enabled only once the whole object is rebuilt. From then on, edits are
            // recorded, and replacing a collection throws unless ManualPropertySet is on.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // Going through the getters means a collection that was never read is created and then
            // emptied rather than throwing.
            Productos.Clear();
            UnidadesGestionTipoDefecto.Clear();
        }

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
                    // Each added product is pointed back at this type, and is made tracked if this
                    // type is tracked, before the addition is recorded.
                    item.TipoProducto = this;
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
                    // The back reference is cleared only if it still points here. A product
                    // already moved to another type, A to B, keeps B when A's collection drops it.
                    if (ReferenceEquals(item.TipoProducto, this))
                    {
                        item.TipoProducto = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Productos", item);
                    }
                }
            }
        }

        private void FixupUnidadesGestionTipoDefecto(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (UnidadGestion item in e.NewItems)
                {
                    // The same pattern as FixupProductos applies, but the inverse side is
                    // UnidadGestion.TipoProductoDefault.
                    item.TipoProductoDefault = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("UnidadesGestionTipoDefecto", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (UnidadGestion item in e.OldItems)
                {
                    // Only a default reference still pointing here is nulled, so a unit already
                    // reassigned to another type keeps that type.
                    if (ReferenceEquals(item.TipoProductoDefault, this))
                    {
                        item.TipoProductoDefault = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("UnidadesGestionTipoDefecto", item);
                    }
                }
            }
        }

    }
}
