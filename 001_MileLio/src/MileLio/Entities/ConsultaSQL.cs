/*
 * Defines a serializable, self-tracking entity for a stored SQL query together with its
 * parameters, views and authorized roles. Each primitive setter stores the old value in the
 * per-instance ChangeTracker, and OnPropertyChanged then moves the state to Modified and raises
 * PropertyChanged. The three navigation collections are created on first read and wired to fixup
 * handlers. These handlers keep the opposite end of each association in step and log additions and
 * removals while tracking is on. A move to Deleted empties those collections; deserialization
 * suppresses fixup until it finishes and then switches tracking on. Equality, hashing and
 * validation rest on the key and on Nombre.
 */
namespace MileLio.Entities
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Data.Entity;
    using System.Linq;
    using System.Runtime.Serialization;
    using MileLio.Commons.Utils;
    using MileLio.Commons.Interfaces;
    using System.Diagnostics.CodeAnalysis;

    using MileLio.Commons.Exceptions.Validation;


    /// <summary>
    /// IsReference=true makes the data contract serializer preserve object identity. A parameter or
    /// view that points back to this query is therefore written as a reference instead of being
    /// serialized again. The KnownType entries cover the element types of the three navigation
    /// collections.
    /// </summary>
    [DataContract(IsReference=true)]
    [KnownType(typeof(ConsultaSQLParam))]
    [KnownType(typeof(ConsultaSQLView))]
    [KnownType(typeof(Rol))]
    [SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1202:ElementsMustBeOrderedByAccess")]
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented")]
    [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1307:AccessibleFieldsMustBeginWithUpperCaseLetter")]
    public class ConsultaSQL: IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties
    	
    	/// <summary>
    	/// Read-only alias for the key field. It is excluded from serialization because
    	/// IDConsultaSQL already carries the same value.
    	/// </summary>
    	[IgnoreDataMember]
    	public long ID
    	{
    		get {
                return _iDConsultaSQL;
            }
    	}
    	
      	/// <summary>
      	/// Returns the same key name as IDPropertyName, but can be read without an instance.
      	/// </summary>
      	[DataMember]
        public static string StaticIDPropertyName
        {
            get {
                return "IDConsultaSQL";
            }
        }

        [IgnoreDataMember]
    	public string IDPropertyName
    	{
    		get {
    			return "IDConsultaSQL";
    		}
    	}

      
    	/// <summary>
    	/// True because the key is the single property IDConsultaSQL; the instance property below
    	/// gives the same answer.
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
		
        /// <summary>
        /// Key property backed by the same field that ID returns.
        /// </summary>
        [DataMember]
        public long IDConsultaSQL
        {
            get
            {
                return _iDConsultaSQL;
            }
            set
            {
                if (_iDConsultaSQL != value)
                {
                    // Once tracking is enabled, the key may change only while the entity is Added;
                    // in any other state the setter throws before writing. Unlike the other
                    // properties, no original value is recorded for the key.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new System.InvalidOperationException("The property 'IDConsultaSQL' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDConsultaSQL = value;
                    OnPropertyChanged("IDConsultaSQL");
                }
            }
        }
        /// <summary>
        /// Backing field for both ID and IDConsultaSQL; it stays 0 until a key is assigned.
        /// </summary>
        private long _iDConsultaSQL;
    
        /// <summary>
        /// Pattern shared by every primitive property below: a value equal to the current one is
        /// ignored. Otherwise the old value is stored in ChangeTracker under the property name, the
        /// field is written, and OnPropertyChanged updates the state and notifies listeners.
        /// </summary>
        [DataMember]
        public string Nombre
        {
            get
            {
                return _nombre;
            }
            set
            {
                if (_nombre != value)
                {
                    // Recording before the assignment is what keeps the pre-edit value; with the
                    // two lines swapped, the tracker would store the new value as the original.
                    ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                    _nombre = value;
                    OnPropertyChanged("Nombre");
                }
            }
        }
        private string _nombre;
    
        [DataMember]
        public string Descripcion
        {
            get
            {
                return _descripcion;
            }
            set
            {
                if (_descripcion != value)
                {
                    ChangeTracker.RecordOriginalValue("Descripcion", _descripcion);
                    _descripcion = value;
                    OnPropertyChanged("Descripcion");
                }
            }
        }
        private string _descripcion;
    
        [DataMember]
        public string Query
        {
            get
            {
                return _query;
            }
            set
            {
                // Strings compare by value here, so setting the same query text again records
                // nothing, while a change of whitespace alone counts as a change.
                if (_query != value)
                {
                    ChangeTracker.RecordOriginalValue("Query", _query);
                    _query = value;
                    OnPropertyChanged("Query");
                }
            }
        }
        private string _query;
    
        [DataMember]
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
        private long _usrCreacion;
    
        [DataMember]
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
        private System.DateTime _fechaCreacion;
    
        /// <summary>
        /// The comparison is lifted over the nullable: null to null is no change, while null to 5
        /// or 5 to null records the old value and notifies.
        /// </summary>
        [DataMember]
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
        private Nullable<long> _usrModificacion;
    
        [DataMember]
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
        private Nullable<System.DateTime> _fechaModificacion;
    
        /// <summary>
        /// A stored NaN compares unequal to itself, so assigning NaN again still records a change
        /// and raises the event.
        /// </summary>
        [DataMember]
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
        private Nullable<double> _dato1;
    
        [DataMember]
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
        private Nullable<double> _dato2;
    
        [DataMember]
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
        private Nullable<double> _dato3;
    
        [DataMember]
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
        private string _dato4;
    
        [DataMember]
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
        private string _dato5;
    
        [DataMember]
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
        private string _dato6;
    
        /// <summary>
        /// byte[] compares by reference, so a new array with the same bytes still counts as a
        /// change and is recorded as an original value.
        /// </summary>
        [DataMember]
        public byte[] RowVersion
        {
            get
            {
                return _rowVersion;
            }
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
    
        [DataMember]
        public bool HabilitadaSales
        {
            get
            {
                return _habilitadaSales;
            }
            set
            {
                if (_habilitadaSales != value)
                {
                    ChangeTracker.RecordOriginalValue("HabilitadaSales", _habilitadaSales);
                    _habilitadaSales = value;
                    OnPropertyChanged("HabilitadaSales");
                }
            }
        }
        private bool _habilitadaSales;
    
        [DataMember]
        public string Grupo
        {
            get
            {
                return _grupo;
            }
            set
            {
                if (_grupo != value)
                {
                    ChangeTracker.RecordOriginalValue("Grupo", _grupo);
                    _grupo = value;
                    OnPropertyChanged("Grupo");
                }
            }
        }
        private string _grupo;
    
        [DataMember]
        public string SubGrupo
        {
            get
            {
                return _subGrupo;
            }
            set
            {
                if (_subGrupo != value)
                {
                    ChangeTracker.RecordOriginalValue("SubGrupo", _subGrupo);
                    _subGrupo = value;
                    OnPropertyChanged("SubGrupo");
                }
            }
        }
        private string _subGrupo;
    
        [DataMember]
        public bool EsPrincipal
        {
            get
            {
                return _esPrincipal;
            }
            set
            {
                if (_esPrincipal != value)
                {
                    ChangeTracker.RecordOriginalValue("EsPrincipal", _esPrincipal);
                    _esPrincipal = value;
                    OnPropertyChanged("EsPrincipal");
                }
            }
        }
        private bool _esPrincipal;
    
        [DataMember]
        public bool EsReadonly
        {
            get
            {
                return _esReadonly;
            }
            set
            {
                if (_esReadonly != value)
                {
                    ChangeTracker.RecordOriginalValue("EsReadonly", _esReadonly);
                    _esReadonly = value;
                    OnPropertyChanged("EsReadonly");
                }
            }
        }
        private bool _esReadonly;
    
        [DataMember]
        public Nullable<int> IDInternoR2B
        {
            get
            {
                return _iDInternoR2B;
            }
            set
            {
                if (_iDInternoR2B != value)
                {
                    ChangeTracker.RecordOriginalValue("IDInternoR2B", _iDInternoR2B);
                    _iDInternoR2B = value;
                    OnPropertyChanged("IDInternoR2B");
                }
            }
        }
        private Nullable<int> _iDInternoR2B;
    
        [DataMember]
        public bool TipoConexionServidor
        {
            get
            {
                return _tipoConexionServidor;
            }
            set
            {
                if (_tipoConexionServidor != value)
                {
                    ChangeTracker.RecordOriginalValue("TipoConexionServidor", _tipoConexionServidor);
                    _tipoConexionServidor = value;
                    OnPropertyChanged("TipoConexionServidor");
                }
            }
        }
        private bool _tipoConexionServidor;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// Pattern shared with Views and RolesAutorizados: the getter creates an empty collection
        /// on first read and subscribes its fixup handler, so callers never receive null from the
        /// getter.
        /// </summary>
        [DataMember]
        public TrackableCollection<ConsultaSQLParam> Parametros
        {
            get
            {
                if (_parametros == null)
                {
                    _parametros = new TrackableCollection<ConsultaSQLParam>();
                    _parametros.CollectionChanged += FixupParametros;
                }
                return _parametros;
            }
            set
            {
                if (!ReferenceEquals(_parametros, value))
                {
                    // The whole collection may be replaced only when tracking is off or
                    // ManualPropertySet is true; otherwise the setter throws and the existing
                    // collection stays in place.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new System.InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    // The handler moves from the old collection to the new one, so edits to a
                    // discarded collection no longer reach this entity. Assigning null leaves no
                    // handler until the getter creates a fresh collection.
                    if (_parametros != null)
                    {
                        _parametros.CollectionChanged -= FixupParametros;
                    }
                    _parametros = value;
                    if (_parametros != null)
                    {
                        _parametros.CollectionChanged += FixupParametros;
                    }
                    // Raises PropertyChanged without marking the entity Modified; the notice is
                    // skipped during a manual set.
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Parametros");
                }
            }
        }
        /// <summary>
        /// Stays null until the getter or the setter supplies a collection.
        /// </summary>
        private TrackableCollection<ConsultaSQLParam> _parametros;

        [DataMember]
        public TrackableCollection<ConsultaSQLView> Views
        {
            get
            {
                if (_views == null)
                {
                    _views = new TrackableCollection<ConsultaSQLView>();
                    _views.CollectionChanged += FixupViews;
                }
                return _views;
            }
            set
            {
                if (!ReferenceEquals(_views, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new System.InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_views != null)
                    {
                        _views.CollectionChanged -= FixupViews;
                    }
                    _views = value;
                    if (_views != null)
                    {
                        _views.CollectionChanged += FixupViews;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Views");
                }
            }
        }
        private TrackableCollection<ConsultaSQLView> _views;

        [DataMember]
        public TrackableCollection<Rol> RolesAutorizados
        {
            get
            {
                if (_rolesAutorizados == null)
                {
                    _rolesAutorizados = new TrackableCollection<Rol>();
                    _rolesAutorizados.CollectionChanged += FixupRolesAutorizados;
                }
                return _rolesAutorizados;
            }
            set
            {
                if (!ReferenceEquals(_rolesAutorizados, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new System.InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_rolesAutorizados != null)
                    {
                        _rolesAutorizados.CollectionChanged -= FixupRolesAutorizados;
                    }
                    _rolesAutorizados = value;
                    if (_rolesAutorizados != null)
                    {
                        _rolesAutorizados.CollectionChanged += FixupRolesAutorizados;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("RolesAutorizados");
                }
            }
        }
        private TrackableCollection<Rol> _rolesAutorizados;

        #endregion

        #region ChangeTracking
    
        /// <summary>
        /// Explicit interface event: handlers are stored in the private _propertyChanged, which
        /// both notification methods invoke.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Entity Framework interface")]
        event System.ComponentModel.PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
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
        private event System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// An Unchanged or Modified entity becomes Modified. Added and Deleted are left as they
        /// are, so a new or removed record is not turned into an update. Example: an Unchanged
        /// entity whose Nombre is edited ends up Modified.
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
        /// Unlike OnPropertyChanged, this only notifies and leaves ChangeTracker.State untouched.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // we need a separate object change tracker instance per object 
                // instance.  Initializing here ensures the lifetime of the 
                // change tracker is for as long as our object instance lives
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Replacing the tracker moves the ObjectStateChanging subscription with it, so
                // only the current tracker triggers the deletion cleanup; assigning null leaves
                // none until the getter creates a new one.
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
        /// One tracker per instance, created lazily by the getter or supplied through the setter.
        /// </summary>
        private ObjectChangeTracker _changeTracker;

        /// <summary>
        /// Only a transition to Deleted matters here: the three navigation collections are emptied
        /// so the deleted query no longer holds its parameters, views or roles.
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
            // Other state changes of the principal are ignored; only Deleted is passed on to this
            // entity.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// True only between OnDeserializingMethod and OnDeserializedMethod. The fixup handlers
        /// return early while it is set, so filling the collections during deserialization neither
        /// rewrites back references nor records additions.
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
            // The flag must be cleared before tracking is enabled, so that later collection edits
            // run through fixup again. A deserialized entity then tracks every change made
            // afterward.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        #endregion
    
        #region Association Fixup
    
        /// <summary>
        /// Called on deletion; clears Parametros, then Views, then RolesAutorizados.
        /// </summary>
        protected virtual void ClearNavigationProperties() {
    
            Parametros.Clear();
    
            Views.Clear();
    
            RolesAutorizados.Clear();
    
        }


        private void FixupParametros(object sender, NotifyCollectionChangedEventArgs e)
        {

            if (IsDeserializing)
            {
                return;
            }

            // Each added parameter is pointed at this query. When this entity is tracking, an
            // untracked item is started first so its own edits are recorded too, and then the
            // addition is logged under Parametros.
            if (e.NewItems != null)
            {
                foreach (ConsultaSQLParam item in e.NewItems)
                {
                    item.ConsultaSQL = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Parametros", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (ConsultaSQLParam item in e.OldItems)
                {
                    // The back reference is cleared only if it still points here, so an item
                    // already moved to another query keeps its new owner.
                    if (ReferenceEquals(item.ConsultaSQL, this))
                    {
                        item.ConsultaSQL = null;
                    }
                    // A removal is logged only while tracking is enabled, matching the additions
                    // above.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Parametros", item);
                    }

                }
            }

        }

        /// <summary>
        /// Same steps as FixupParametros, applied to Views and logged under the name Views.
        /// </summary>
        private void FixupViews(object sender, NotifyCollectionChangedEventArgs e)
        {

            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (ConsultaSQLView item in e.NewItems)
                {
                    item.ConsultaSQL = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Views", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (ConsultaSQLView item in e.OldItems)
                {
                    // Only a view that still points at this query loses its reference when
                    // removed.
                    if (ReferenceEquals(item.ConsultaSQL, this))
                    {
                        item.ConsultaSQL = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Views", item);
                    }

                }
            }

        }
    
        private void FixupRolesAutorizados(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Rol item in e.NewItems)
                {
                    // Many-to-many link: each added role gets this query in its ConsultasSQL. The
                    // Contains check means a role that already lists this query gains no duplicate
                    // entry.
                    if (!item.ConsultasSQL.Contains(this))
                    {
                        item.ConsultasSQL.Add(this);
                    }
                    // Tracking steps match the one-to-many handlers: an untracked role is started,
                    // then the addition is logged under RolesAutorizados.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("RolesAutorizados", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Rol item in e.OldItems)
                {
                    // Removal mirrors the add and drops this query from the role's ConsultasSQL
                    // only when it is present.
                    if (item.ConsultasSQL.Contains(this))
                    {
                        item.ConsultasSQL.Remove(this);
                    }                
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("RolesAutorizados", item);
                    }
                    
                }
            }
        }

        #endregion

        #region Equality

        /// <summary>
        /// Public static list of the eight group names in the order written. The GRUPO_ members are
        /// compile-time constants, so this initializer can use them even though they are declared
        /// further down.
        /// </summary>
        public static List<string> GRUPOS = new List<string>()
        {
            GRUPO_VENTAS,
            GRUPO_STOCK,
            GRUPO_ADMINISTRACION,
            GRUPO_AUDITORIA,
            GRUPO_RECURSOS_HUMANOS,
            GRUPO_IDICADORES,
            GRUPO_INTERFACES,
            GRUPO_OTROS
        };

        /// <summary>
        /// A key above zero gives its value cast to int: ID 42 gives 42, and in an unchecked
        /// context ID 4294967338 wraps to 42 too. ID 0 or less falls back to the reference hash, so
        /// the hash changes once a key is assigned.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0)
                return (int)ID;
            return base.GetHashCode();
        }
        
        
    	/// <summary>
    	/// Trims Nombre through its own setter, so '  Ventas ' becomes 'Ventas' and is recorded as
    	/// a change. If the result is null or empty, an InvalidPropertyValueException naming Nombre
    	/// is thrown. No other property is checked.
    	/// </summary>
    	public void Validate()
    	{
			
	            Nombre = StringUtils.TrimOrEmpty(Nombre); 
            if (string.IsNullOrEmpty(Nombre)) throw new InvalidPropertyValueException(this, "Nombre");
		
    	}
    	
    	
    	/// <summary>
    	/// Returns null, declaring no unique key sets for this entity.
    	/// </summary>
    	public List<UniqueConstraint> GetUniqueKeyProperties()
    	{
    		return null;
    	}


        /// <summary>
        /// Delegates to STEntityExtensions.IsEntityEqual, while GetHashCode above is based on ID.
        /// </summary>
        public override bool Equals(object o)
        {
            return STEntityExtensions.IsEntityEqual(this, o);
        }

        #endregion

        /// <summary>
        /// Returns Nombre unchanged, which is null until a name is set.
        /// </summary>
        public override string ToString()
        {
            return Nombre;
        }



/// <summary>
/// Public string constants. As const fields their values are inlined into the code that uses them,
/// so any change needs that code rebuilt.
/// </summary>
public const string NOW = "NOW";
public const string EMPRESA = "IDEmpresa";
public const string SUCURSAL = "IDSucursal";
public const string POS = "IDPOS";
public const string USUARIO = "IDUsuario";

public const string CATEGORIA_VALORES = "GetCategoriaValores()";
public const string CATEGORIA_CODIGO = "GetCategoriaCodigos()";

/// <summary>
/// These group names are the entries listed in GRUPOS.
/// </summary>
public const string GRUPO_VENTAS = "Ventas";
public const string GRUPO_STOCK = "Stock";
public const string GRUPO_ADMINISTRACION = "Administración";
public const string GRUPO_AUDITORIA = "Auditoría";
public const string GRUPO_RECURSOS_HUMANOS = "Recursos Humanos";
public const string GRUPO_IDICADORES = "Indicadores";
public const string GRUPO_INTERFACES = "Interfaces";
public const string GRUPO_OTROS = "Otros";




    }

}
