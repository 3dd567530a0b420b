/*
 * Area is a self-tracking entity with a name, a code, audit fields, six generic Dato values, a row
 * version, a Borrado flag and three related collections. Each scalar setter stores the old value
 * in the ObjectChangeTracker before overwriting it. It then calls OnPropertyChanged, which marks
 * the entity Modified unless it is Added or Deleted. Each collection is created on first access
 * and wired to a fixup handler. That handler keeps the other end of the relationship in step and
 * records additions and removals while tracking is enabled. Deserialization suppresses fixup
 * through IsDeserializing and switches tracking on once it finishes; the trailing section adds
 * validation, unique constraints, equality and hashing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

using MileLio.Commons;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Exceptions.Validation;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference=true makes the data contract serializer write a shared instance once and refer
    /// to it afterwards, so cycles such as Area to AsuntoCliente and back serialize. The KnownType
    /// entries let it resolve the element types of the three collections.
    /// </summary>
    [DataContract(IsReference=true)]
    [KnownType(typeof(AsuntoCliente))]
    [KnownType(typeof(Notificacion))]
    [KnownType(typeof(Empleado))]
    public class Area: IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
	    #region Primitive Properties
	    /// <summary>
	    /// ID is a read-only alias of IDArea and is excluded from serialization because IDArea
	    /// already carries the value; GetHashCode relies on it.
	    /// </summary>
	    [IgnoreDataMember]
	    public long ID
	    {
		    get { return this.IDArea; }
	    }
	    #endregion


	    /// <summary>
	    /// This gives the name of the key property without needing an instance; IDPropertyName
	    /// returns the same string per instance.
	    /// </summary>
	    [DataMember]
	    public static string StaticIDPropertyName
	    {
		    get {
			    return "IDArea";
		    }
	    }


	    [IgnoreDataMember]
	    public string IDPropertyName
	    {
		    get {
			    return StaticIDPropertyName;
		    }
	    }


	    /// <summary>
	    /// Both the static and instance flags report that the key is the single IDArea column.
	    /// </summary>
	    [DataMember]
	    public static bool StaticHasOnePropertyID
	    {
		    get {
			    return true;
		    }
	    }


	    [IgnoreDataMember]
	    public bool HasOnePropertyID
	    {
		    get {
			    return true;
		    }
	    }

	    private long _iDArea;
	    [DataMember]
	    public long IDArea
	    {
		    get 
		    { 
			    return _iDArea; 
		    }
		    // The key can change only when tracking is off or the entity is still Added; any other
		    // change throws. Unlike the other setters it records no original value, and assigning
		    // the current value is a no-op that raises no event.
		    set
		    {
			    if (_iDArea != value)
			    {
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    { 
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new System.InvalidOperationException("The property '" + "IDArea" + "' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state."); 
                        };
                    }
				    _iDArea = value; 
				    OnPropertyChanged("IDArea");
			    }
		    }
	    }
	    private string _nombre;
	    [DataMember]
	    public string Nombre
	    {
		    get { return _nombre; }
		    // Every scalar setter below follows this order. It skips equal values, records the old
		    // value before overwriting it, and then raises the change. For example, changing
		    // Nombre from "A" to "B" on an Unchanged entity records ("Nombre", "A"), stores "B"
		    // and moves the state to Modified.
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
	    private string _codigo;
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
	    private long _usrCreacion;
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
	    private System.DateTime _fechaCreacion;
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
	    private System.Nullable<long> _usrModificacion;
	    [DataMember]
	    public System.Nullable<long> UsrModificacion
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
	    private System.Nullable<System.DateTime> _fechaModificacion;
	    [DataMember]
	    public System.Nullable<System.DateTime> FechaModificacion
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
	    private System.Nullable<double> _dato1;
	    [DataMember]
	    public System.Nullable<double> Dato1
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
	    private System.Nullable<double> _dato2;
	    [DataMember]
	    public System.Nullable<double> Dato2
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
	    private System.Nullable<double> _dato3;
	    [DataMember]
	    public System.Nullable<double> Dato3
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
	    private string _dato4;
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
	    private string _dato5;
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
	    private string _dato6;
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
	    private byte[] _rowVersion;
	    [DataMember]
	    public byte[] RowVersion
	    {
		    get { return _rowVersion; }
		    set
		    {
			    // Arrays compare by reference here, so assigning a new array with identical bytes
			    // still counts as a change and is recorded.
			    if (_rowVersion != value)
			    {
				    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
				    _rowVersion = value;
				    OnPropertyChanged("RowVersion");
			    }
		    }
	    }
	    private bool _borrado;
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


	    #region Navigation Properties
	    private TrackableCollection<AsuntoCliente> _asuntosClientes;
	    [DataMember]
	    public TrackableCollection<AsuntoCliente> AsuntosClientes
	    {
		    // The getter creates the collection on demand and hooks the fixup handler before
		    // returning it, so callers never get null or an unwired collection.
		    get
		    {
		        if (_asuntosClientes == null)
		        {
		            _asuntosClientes = new TrackableCollection<AsuntoCliente>();
		            _asuntosClientes.CollectionChanged += FixupAsuntosClientes;
		        }
		        return _asuntosClientes;
		    }
		    set
		    {
		        // A replacement collection is refused while tracking is on unless
		        // ManualPropertySet is set. The handler moves from the old collection to the new
		        // one. Items already in the new collection raise no CollectionChanged, so no fixup
		        // runs for them.
		        if (!ReferenceEquals(_asuntosClientes, value))
		        {
		            if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new System.InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled"); 
                    }
		            if (_asuntosClientes != null)
		            {
		                _asuntosClientes.CollectionChanged -= FixupAsuntosClientes;
		            }
		            _asuntosClientes = value;
		            if (_asuntosClientes != null)
		            {
		                _asuntosClientes.CollectionChanged += FixupAsuntosClientes;
		            }
		            // The property notification is skipped when ManualPropertySet is true, so
		            // whoever sets that flag handles notification itself.
		            if (!ChangeTracker.ManualPropertySet)
                    {
	                    OnNavigationPropertyChanged("AsuntosClientes");
                    }
	            }
            }
	    }
	    private TrackableCollection<Notificacion> _notificaciones;
	    [DataMember]
	    public TrackableCollection<Notificacion> Notificaciones
	    {
		    get
		    {
		        if (_notificaciones == null)
		        {
		            _notificaciones = new TrackableCollection<Notificacion>();
		            _notificaciones.CollectionChanged += FixupNotificaciones;
		        }
		        return _notificaciones;
		    }
		    set
		    {
		        if (!ReferenceEquals(_notificaciones, value))
		        {
		            if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new System.InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled"); 
                    }
		            if (_notificaciones != null)
		            {
		                _notificaciones.CollectionChanged -= FixupNotificaciones;
		            }
		            _notificaciones = value;
		            if (_notificaciones != null)
		            {
		                _notificaciones.CollectionChanged += FixupNotificaciones;
		            }
		            if (!ChangeTracker.ManualPropertySet)
                    {
	                    OnNavigationPropertyChanged("Notificaciones");
                    }
	            }
            }
	    }
	    private TrackableCollection<Empleado> _empleados;
	    [DataMember]
	    public TrackableCollection<Empleado> Empleados
	    {
		    get
		    {
		        if (_empleados == null)
		        {
		            _empleados = new TrackableCollection<Empleado>();
		            _empleados.CollectionChanged += FixupEmpleados;
		        }
		        return _empleados;
		    }
		    set
		    {
		        if (!ReferenceEquals(_empleados, value))
		        {
		            if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new System.InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled"); 
                    }
		            if (_empleados != null)
		            {
		                _empleados.CollectionChanged -= FixupEmpleados;
		            }
		            _empleados = value;
		            if (_empleados != null)
		            {
		                _empleados.CollectionChanged += FixupEmpleados;
		            }
		            if (!ChangeTracker.ManualPropertySet)
                    {
	                    OnNavigationPropertyChanged("Empleados");
                    }
	            }
            }
	    }

	    #endregion


	    #region ChangeTracking
	    #region INotifyPropertyChanged Members
	    /// <summary>
	    /// Added and Deleted are left alone so that a pending insert or delete is not downgraded to
	    /// an update; any other state becomes Modified before listeners are told.
	    /// </summary>
	    protected virtual void OnPropertyChanged(String propertyName)
	    {
		    if(ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
		    {
			    ChangeTracker.State = ObjectState.Modified;
		    }
		    if (_propertyChanged != null)
		    {
			    _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
		    }
	    }

	    /// <summary>
	    /// Navigation changes notify listeners but leave the object state untouched; collection
	    /// membership is recorded separately by the fixup handlers.
	    /// </summary>
	    protected virtual void OnNavigationPropertyChanged(String propertyName)
	    {
		    if (_propertyChanged != null)
		    {
			    _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
		    }
	    }
        /// <summary>
        /// The event is implemented explicitly, so subscribers must go through the
        /// INotifyPropertyChanged interface; it forwards to the private backing event.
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
	    #endregion
	    #region IObjectWithChangeTracker Members
	    [DataMember]
	    public ObjectChangeTracker ChangeTracker
	    {
		    // The tracker is created lazily and subscribed to ObjectStateChanging on creation, so
		    // every tracker this entity uses can trigger the delete handling below.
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
			    // Unsubscribing the old tracker prevents a detached tracker from still clearing
			    // this entity's collections when its state changes.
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
        private ObjectChangeTracker _changeTracker;
	    #endregion

	    private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
	    {
		    // A move to Deleted empties all three collections before the state change completes.
		    if (e.NewState == ObjectState.Deleted)
		    {
			    ClearNavigationProperties();
		    }
	    }

	    // This entity type is the dependent end in at least one association that performs cascade deletes.
	    // This event handler will process notifications that occur when the principal end is deleted.
	    internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
	    {
		    // MarkAsDeleted is applied to this Area when the notifying principal enters the
		    // Deleted state.
		    if (e.NewState == ObjectState.Deleted)
		    {
			    this.MarkAsDeleted();
		    }
	    }
	    /// <summary>
	    /// This flag is true only between the two serialization callbacks, and the fixup handlers
	    /// return early while it is set. Collections can then be filled from the stream without
	    /// rewriting back-references or recording additions.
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
		    // Every deserialized Area leaves the serializer with tracking enabled, so subsequent
		    // edits are recorded.
		    ChangeTracker.ChangeTrackingEnabled = true;
	    }
	    protected virtual void ClearNavigationProperties()
	    {
	        // Going through the getters means a collection that was never touched is created empty
	        // before being cleared.
	        AsuntosClientes.Clear();
	        Notificaciones.Clear();
	        Empleados.Clear();
	    }

	    #endregion
	    #region Association Fixup

	    private void FixupAsuntosClientes(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
	    {
		    if (IsDeserializing)
		    {
		        return;
		    }	
		    if (e.NewItems != null)
		    {
		        // Each added item gets this Area as its parent. If this Area is tracked, an
		        // untracked item is started first, so the item's own changes are recorded too, and
		        // the addition is logged.
		        foreach (AsuntoCliente item in e.NewItems)
		        {
		            item.Area = this;
				    if (ChangeTracker.ChangeTrackingEnabled)
				    {
					    if (!item.ChangeTracker.ChangeTrackingEnabled)
					    {
						    item.StartTracking();
					    }
					    ChangeTracker.RecordAdditionToCollectionProperties("AsuntosClientes", item);
				    }
		        }
		    }
	        if (e.OldItems != null)
	        {
	            foreach (AsuntoCliente item in e.OldItems)
	            {
	                // The parent is reset only if the item still points here, so an item already
	                // moved to another Area keeps its new parent. The removal is recorded either
	                // way when tracking is on.
	                if (ReferenceEquals(item.Area, this))
	                {
	                    item.Area = null;
	                }				    
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						ChangeTracker.RecordRemovalFromCollectionProperties("AsuntosClientes", item);
					}
	            }
	        }
	    }
	    private void FixupNotificaciones(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
	    {
		    if (IsDeserializing)
		    {
		        return;
		    }	
		    if (e.NewItems != null)
		    {
		        // This uses the same single-parent fixup as AsuntosClientes, applied to
		        // Notificacion items through their Area property.
		        foreach (Notificacion item in e.NewItems)
		        {
		            item.Area = this;
				    if (ChangeTracker.ChangeTrackingEnabled)
				    {
					    if (!item.ChangeTracker.ChangeTrackingEnabled)
					    {
						    item.StartTracking();
					    }
					    ChangeTracker.RecordAdditionToCollectionProperties("Notificaciones", item);
				    }
		        }
		    }
	        if (e.OldItems != null)
	        {
	            foreach (Notificacion item in e.OldItems)
	            {
	                // The reference check leaves a notification that was reassigned elsewhere
	                // untouched.
	                if (ReferenceEquals(item.Area, this))
	                {
	                    item.Area = null;
	                }				    
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						ChangeTracker.RecordRemovalFromCollectionProperties("Notificaciones", item);
					}
	            }
	        }
	    }
	    private void FixupEmpleados(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
	    {
		    if (IsDeserializing)
		    {
		        return;
		    }	
		    if (e.NewItems != null)
		    {
		        foreach (Empleado item in e.NewItems)
		        {
		            // Empleados is many-to-many, so fixup edits the item's Areas collection
		            // instead of setting a single parent. The Contains check keeps this Area from
		            // being added twice, for example when the Empleado side has already added it.
		            if (!item.Areas.Contains(this))
		            {
		                item.Areas.Add(this);
		            }
				    if (ChangeTracker.ChangeTrackingEnabled)
				    {
					    if (!item.ChangeTracker.ChangeTrackingEnabled)
					    {
						    item.StartTracking();
					    }
					    ChangeTracker.RecordAdditionToCollectionProperties("Empleados", item);
				    }
		        }
		    }
	        if (e.OldItems != null)
	        {
	            foreach (Empleado item in e.OldItems)
	            {
	                // The Contains check makes removal idempotent when the Empleado side has
	                // already dropped this Area.
	                if (item.Areas.Contains(this))
	                {
	                    item.Areas.Remove(this);
	                }				    
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						ChangeTracker.RecordRemovalFromCollectionProperties("Empleados", item);
					}
	            }
	        }
	    }
	    #endregion
	    #region Partial-Class
	    public override int GetHashCode()
	    {
	        // A saved entity hashes by its key, truncated to int. For example, ID 42 gives 42, and
	        // an ID above int.MaxValue wraps in an unchecked context. An entity with ID 0 uses the
	        // reference hash, so its hash changes once a positive ID is assigned.
	        if (ID > 0) return (int)ID;
	        return base.GetHashCode();
	    }

		public void Validate()
		{
	// Trimming goes through the setters, so on a tracked entity a value that actually changes is
	// recorded and the entity becomes Modified.
	Nombre = StringUtils.TrimOrEmpty(Nombre);
Codigo = StringUtils.TrimOrEmpty(Codigo);

            // The check runs after trimming, so a value made only of spaces is rejected with the
            // offending property name.
            if (string.IsNullOrEmpty(this.Nombre)) throw new InvalidPropertyValueException(this, "Nombre");
			if (string.IsNullOrEmpty(this.Codigo)) throw new InvalidPropertyValueException(this, "Codigo");
		}

		public override string ToString()
        {
            // For Codigo "A1" and Nombre "Ventas" this returns "A1 - Ventas".
            return Codigo+ " - " + Nombre;
        }

		public List<UniqueConstraint> GetUniqueKeyProperties()
		{
			List<UniqueConstraint> constraints = new List<UniqueConstraint>();
			
			// These are two independent constraints, so Codigo must be unique and Nombre must be
			// unique on their own, not just as a pair.
			constraints.Add(new UniqueConstraint<Area>(null, x => x.Codigo));
			constraints.Add(new UniqueConstraint<Area>(null, x => x.Nombre));

			return constraints;
		}
        

		public override bool Equals(Object o)
		{
			// Equality is delegated wholly to IsEntityEqual, paired with the key-based GetHashCode
			// above.
			return this.IsEntityEqual(o);
		}

	    #endregion
	}
}
