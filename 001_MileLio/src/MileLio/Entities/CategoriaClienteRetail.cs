/*
 * Represents a retail customer category as a self-tracking entity that can be serialized with a
 * DataContract serializer. Each scalar setter works the same way: it stores the old value in the
 * ChangeTracker, overwrites the field, and then raises OnPropertyChanged, which moves the entity
 * to Modified. The price-list reference, the key IDListaPrecio and the two child collections are
 * kept consistent in both directions by the Fixup methods. Those methods are suspended while
 * IsDeserializing is true, and deserialization ends by switching tracking on. Validate, the
 * unique-key list, and the ID-based hash and equality are what the rest of the program uses to
 * check and compare categories.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.ComponentModel;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Utils;
namespace MileLio.Entities
{
	
	/// <summary>
	/// IsReference = true makes the DataContract serializer preserve object identity, so the cycle
	/// between a category, its price list and its clients serializes as shared references instead
	/// of recursing. The KnownType entries let the serializer accept the related entity types.
	/// </summary>
	[DataContract(IsReference = true)]
	[KnownType(typeof(ListaPrecio))]
	[KnownType(typeof(Cliente))]
	[KnownType(typeof(CategoriaClienteRetailSucursal))]
	public class CategoriaClienteRetail : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
	{
		#region Primitive
		
		/// <summary>
		/// Exposes the key for generic code such as GetHashCode. It is excluded from serialization
		/// because the key already travels as IDCategoriaClienteRetail.
		/// </summary>
		[IgnoreDataMember]
		public long ID
		{
			get { return this._iDCategoriaClienteRetail; }
		}
		[DataMember]
		public static string StaticIDPropertyName { get { return "IDCategoriaClienteRetail"; } }
		[IgnoreDataMember]
		public string IDPropertyName { get { return "IDCategoriaClienteRetail"; } }
		[DataMember]
		public static bool StaticHasOnePropertyID { get { return true; } }
		[IgnoreDataMember]
		public bool HasOnePropertyID{ get { return true; } }
		
		[DataMember]
		public long IDCategoriaClienteRetail
		{
			get { return this._iDCategoriaClienteRetail; }
	    	set 
	    	{
	    	    // The key setter differs from the other scalar setters because it never records an
	    	    // original value. Once tracking is enabled, it refuses any change unless the
	    	    // entity is still in the Added state.
	    	    if (this._iDCategoriaClienteRetail != value)
	    	    {
	    	        // El campo de clave no se puede cambiar cuando haya rastreo de cambios y el estado no sea Agregado
	    	        if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
	    	            throw new System.InvalidOperationException("The property 'IDCategoriaClienteRetail' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
	    		    this._iDCategoriaClienteRetail = value;
	    		    OnPropertyChanged("IDCategoriaClienteRetail");
	    	    }
	    	}
		}
		private long _iDCategoriaClienteRetail;
			
		[DataMember]
		public string Nombre
		{
			get { return this._nombre; }
			set 
	    	{
			    // Assigning the current value is a no-op, so nothing is recorded and the state is
			    // unchanged. The old value must be recorded before the field is overwritten,
			    // otherwise the tracker would store the new value as the original.
			    if (this._nombre != value)
	    		{
			        this.ChangeTracker.RecordOriginalValue("Nombre", this._nombre);
	    			this._nombre = value;
	    			OnPropertyChanged("Nombre");
	    		}
	    	}
		}
		private string _nombre;
			
		[DataMember]
		public decimal? CreditoMaximo
		{
			get { return this._creditoMaximo; }
			set 
	    	{
			    // Nullable comparison treats null and 0 as different, so going from null to 0
			    // counts as a change and is recorded.
			    if (this._creditoMaximo != value)
	    		{
			        this.ChangeTracker.RecordOriginalValue("CreditoMaximo", this._creditoMaximo);
	    			this._creditoMaximo = value;
	    			OnPropertyChanged("CreditoMaximo");
	    		}
	    	}
		}
		private decimal? _creditoMaximo;
			
		[DataMember]
		public string Descripcion
		{
			get { return this._descripcion; }
			set 
	    	{
			    if (this._descripcion != value)
	    		{
			        this.ChangeTracker.RecordOriginalValue("Descripcion", this._descripcion);
	    			this._descripcion = value;
	    			OnPropertyChanged("Descripcion");
	    		}
	    	}
		}
		private string _descripcion;
			
		/// <summary>
		/// The setter accepts any double. The 0 to 100 range is enforced only when Validate runs.
		/// </summary>
		[DataMember]
		public double Descuento
		{
			get { return this._descuento; }
			set 
	    	{
			    if (this._descuento != value)
	    		{
			        this.ChangeTracker.RecordOriginalValue("Descuento", this._descuento);
	    			this._descuento = value;
	    			OnPropertyChanged("Descuento");
	    		}
	    	}
		}
		private double _descuento;
			
		[DataMember]
		public bool Habilitado
		{
			get { return this._habilitado; }
			set 
	    	{
			    if (this._habilitado != value)
	    		{
			        this.ChangeTracker.RecordOriginalValue("Habilitado", this._habilitado);
	    			this._habilitado = value;
	    			OnPropertyChanged("Habilitado");
	    		}
	    	}
		}
		private bool _habilitado;
			
		[DataMember]
		public decimal LimiteCompraMonto
		{
			get { return this._limiteCompraMonto; }
			set 
	    	{
			    if (this._limiteCompraMonto != value)
	    		{
			        this.ChangeTracker.RecordOriginalValue("LimiteCompraMonto", this._limiteCompraMonto);
	    			this._limiteCompraMonto = value;
	    			OnPropertyChanged("LimiteCompraMonto");
	    		}
	    	}
		}
		private decimal _limiteCompraMonto;
			
		[DataMember]
		public int LimiteCompraUnidades
		{
			get { return this._limiteCompraUnidades; }
			set 
	    	{
			    if (this._limiteCompraUnidades != value)
	    		{
			        this.ChangeTracker.RecordOriginalValue("LimiteCompraUnidades", this._limiteCompraUnidades);
	    			this._limiteCompraUnidades = value;
	    			OnPropertyChanged("LimiteCompraUnidades");
	    		}
	    	}
		}
		private int _limiteCompraUnidades;
			
		[DataMember]
		public long? IDListaPrecio
		{
			get { return this._iDListaPrecio; }
			set 
	    	{
			    if (this._iDListaPrecio != value)
	    		{
	    		    this.ChangeTracker.RecordOriginalValue("IDListaPrecio", this._iDListaPrecio);
	    		    if (!IsDeserializing)
					{
		                if (this.ListaPrecio != null && this.ListaPrecio.IDListaPrecio != value)
		                {
		                    this.ListaPrecio = null;
		                }
		            }
	    			// This runs after the nested fixup so the requested value wins over the null
	    			// written while the reference was cleared.
	    			this._iDListaPrecio = value;
	    			OnPropertyChanged("IDListaPrecio");
	    		}
	    	}
		}
		private long? _iDListaPrecio;
			
		[DataMember]
		public long UsrCreacion
		{
			get { return this._usrCreacion; }
			set 
	    	{
			    if (this._usrCreacion != value)
	    		{
			        this.ChangeTracker.RecordOriginalValue("UsrCreacion", this._usrCreacion);
	    			this._usrCreacion = value;
	    			OnPropertyChanged("UsrCreacion");
	    		}
	    	}
		}
		private long _usrCreacion;
			
		[DataMember]
		public DateTime FechaCreacion
		{
			get { return this._fechaCreacion; }
			set 
	    	{
			    if (this._fechaCreacion != value)
	    		{
			        this.ChangeTracker.RecordOriginalValue("FechaCreacion", this._fechaCreacion);
	    			this._fechaCreacion = value;
	    			OnPropertyChanged("FechaCreacion");
	    		}
	    	}
		}
		private DateTime _fechaCreacion;
			
		[DataMember]
		public long? UsrModificacion
		{
			get { return this._usrModificacion; }
			set 
	    	{
			    if (this._usrModificacion != value)
	    		{
			        this.ChangeTracker.RecordOriginalValue("UsrModificacion", this._usrModificacion);
	    			this._usrModificacion = value;
	    			OnPropertyChanged("UsrModificacion");
	    		}
	    	}
		}
		private long? _usrModificacion;
			
		[DataMember]
		public DateTime? FechaModificacion
		{
			get { return this._fechaModificacion; }
			set 
	    	{
			    if (this._fechaModificacion != value)
	    		{
			        this.ChangeTracker.RecordOriginalValue("FechaModificacion", this._fechaModificacion);
	    			this._fechaModificacion = value;
	    			OnPropertyChanged("FechaModificacion");
	    		}
	    	}
		}
		private DateTime? _fechaModificacion;
			
		[DataMember]
		public double? Dato1
		{
			get { return this._dato1; }
			set 
	    	{
			    if (this._dato1 != value)
	    		{
			        this.ChangeTracker.RecordOriginalValue("Dato1", this._dato1);
	    			this._dato1 = value;
	    			OnPropertyChanged("Dato1");
	    		}
	    	}
		}
		private double? _dato1;
			
		[DataMember]
		public double? Dato2
		{
			get { return this._dato2; }
			set 
	    	{
			    if (this._dato2 != value)
	    		{
			        this.ChangeTracker.RecordOriginalValue("Dato2", this._dato2);
	    			this._dato2 = value;
	    			OnPropertyChanged("Dato2");
	    		}
	    	}
		}
		private double? _dato2;
			
		[DataMember]
		public double? Dato3
		{
			get { return this._dato3; }
			set 
	    	{
			    if (this._dato3 != value)
	    		{
			        this.ChangeTracker.RecordOriginalValue("Dato3", this._dato3);
	    			this._dato3 = value;
	    			OnPropertyChanged("Dato3");
	    		}
	    	}
		}
		private double? _dato3;
			
		[DataMember]
		public string Dato4
		{
			get { return this._dato4; }
			set 
	    	{
			    if (this._dato4 != value)
	    		{
			        this.ChangeTracker.RecordOriginalValue("Dato4", this._dato4);
	    			this._dato4 = value;
	    			OnPropertyChanged("Dato4");
	    		}
	    	}
		}
		private string _dato4;
			
		[DataMember]
		public string Dato5
		{
			get { return this._dato5; }
			set 
	    	{
			    if (this._dato5 != value)
	    		{
			        this.ChangeTracker.RecordOriginalValue("Dato5", this._dato5);
	    			this._dato5 = value;
	    			OnPropertyChanged("Dato5");
	    		}
	    	}
		}
		private string _dato5;
			
		[DataMember]
		public string Dato6
		{
			get { return this._dato6; }
			set 
	    	{
			    if (this._dato6 != value)
	    		{
			        this.ChangeTracker.RecordOriginalValue("Dato6", this._dato6);
	    			this._dato6 = value;
	    			OnPropertyChanged("Dato6");
	    		}
	    	}
		}
		private string _dato6;
			
		[DataMember]
		public byte[] RowVersion
		{
			get { return this._rowVersion; }
			// byte[] is compared by reference, so assigning a new array with identical contents
			// still counts as a change.
			set 
	    	{
			    if (this._rowVersion != value)
	    		{
			        this.ChangeTracker.RecordOriginalValue("RowVersion", this._rowVersion);
	    			this._rowVersion = value;
	    			OnPropertyChanged("RowVersion");
	    		}
	    	}
		}
		private byte[] _rowVersion;
			
		[DataMember]
		public bool Borrado
		{
			get { return this._borrado; }
			set 
	    	{
			    if (this._borrado != value)
	    		{
			        this.ChangeTracker.RecordOriginalValue("Borrado", this._borrado);
	    			this._borrado = value;
	    			OnPropertyChanged("Borrado");
	    		}
	    	}
		}
		private bool _borrado;

		#endregion

		#region Navigation

		[DataMember]
		public ListaPrecio ListaPrecio
		{
			get { return _listaPrecio; }
			set
	        {
	            // Only a different object counts as a change. When ManualPropertySet is on, the
	            // previous value is discarded and neither the fixup nor the notification runs. The
	            // reference is just stored, without touching the inverse collection or the key.
	            if (!ReferenceEquals(_listaPrecio, value))
	            {
	                var previousValue = this.ChangeTracker.ManualPropertySet ? null : _listaPrecio;
	                _listaPrecio = value;
	                if (!this.ChangeTracker.ManualPropertySet)
	                {
	                    // The fixup runs before the notification so listeners already see the key
	                    // and the price list's collection in their updated state.
	                    FixupListaPrecio(previousValue);
	                    OnNavigationPropertyChanged("ListaPrecio");
	                }
	            }
	        }
		}
		private ListaPrecio _listaPrecio;

		[DataMember]
		public TrackableCollection<Cliente> Clientes
		{
			get
			{
				// The collection is created lazily and FixupClientes is attached at creation. Any
				// later Add or Remove therefore updates the client's back reference.
				if (_clientes == null)
				{
					_clientes = new TrackableCollection<Cliente>();
					_clientes.CollectionChanged += FixupClientes;
				}
				return _clientes;
			}
			set
			{
			    if (!ReferenceEquals(_clientes, value))
			    {
				    // Replacing the whole collection is allowed only while tracking is off or
				    // ManualPropertySet is on. The handler is moved from the old collection to the
				    // new one, so the old collection no longer drives fixups.
				    if (ChangeTracker.ChangeTrackingEnabled && !this.ChangeTracker.ManualPropertySet)
				    {
					    throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
				    }
				    if (_clientes != null)
				    {
					    _clientes.CollectionChanged -= FixupClientes;
				    }
				    _clientes = value;
				    if (_clientes != null)
				    {
					    _clientes.CollectionChanged += FixupClientes;
				    }
   				    if (!this.ChangeTracker.ManualPropertySet)
					    OnNavigationPropertyChanged("Clientes");
			    }
			}
		}
		private TrackableCollection<Cliente> _clientes;

		[DataMember]
		public TrackableCollection<CategoriaClienteRetailSucursal> Sucursales
		{
			get
			{
				// Same lazy creation as Clientes, with FixupSucursales attached.
				if (_sucursales == null)
				{
					_sucursales = new TrackableCollection<CategoriaClienteRetailSucursal>();
					_sucursales.CollectionChanged += FixupSucursales;
				}
				return _sucursales;
			}
			set
			{
			    if (!ReferenceEquals(_sucursales, value))
			    {
				    if (ChangeTracker.ChangeTrackingEnabled && !this.ChangeTracker.ManualPropertySet)
				    {
					    throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
				    }
				    if (_sucursales != null)
				    {
					    _sucursales.CollectionChanged -= FixupSucursales;
				    }
				    _sucursales = value;
				    if (_sucursales != null)
				    {
					    _sucursales.CollectionChanged += FixupSucursales;
				    }
   				    if (!this.ChangeTracker.ManualPropertySet)
					    OnNavigationPropertyChanged("Sucursales");
			    }
			}
		}
		private TrackableCollection<CategoriaClienteRetailSucursal> _sucursales;

		#endregion

		#region ChangeTracking

		protected virtual void OnPropertyChanged(String propertyName)
		{
		    // Added and Deleted are kept as they are, because a new or deleted row must stay that
		    // way. Any other state becomes Modified before listeners are notified.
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
		/// Navigation changes only notify listeners and leave the state alone. The reference change
		/// is tracked through the original value recorded in the fixup.
		/// </summary>
		protected virtual void OnNavigationPropertyChanged(String propertyName)
		{
			if (_propertyChanged != null)
			{
				_propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#region INotifyPropertyChanged Members
		
		/// <summary>
		/// Explicit interface implementation, so subscribers must go through an
		/// INotifyPropertyChanged reference to attach.
		/// </summary>
		event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
		{
			add { _propertyChanged += value; }
			remove { _propertyChanged -= value; }
		}
		
		private event PropertyChangedEventHandler _propertyChanged;
		
		#endregion
		[DataMember]
		public ObjectChangeTracker ChangeTracker
		{
			get
			{
				// The tracker is created on first access, including the first scalar assignment in
				// the constructor. The setter moves the state-change subscription so only the
				// current tracker can trigger ClearNavigationProperties.
				if (_changeTracker == null)
				{
					_changeTracker = new ObjectChangeTracker();
					_changeTracker.ObjectStateChanging += HandleObjectStateChanging;
				}
				return _changeTracker;
			}
			set
			{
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
		private ObjectChangeTracker _changeTracker;

		private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
		{
	        // Reacts only to a transition to Deleted, detaching this category from its price list
	        // and emptying both child collections.
	        if (e.NewState == ObjectState.Deleted) 
	        { 
		        ClearNavigationProperties();
	        }
		}

		/// <summary>
		/// Whatever state change is raised, only Deleted matters. In that case this entity is
		/// marked deleted as well, so the deletion cascades to it.
		/// </summary>
		internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
		{
			if (e.NewState == ObjectState.Deleted)
	        { 
	            this.MarkAsDeleted(); 
	        }
		}

		/// <summary>
		/// Set only between the OnDeserializing and OnDeserialized callbacks. Setters and fixups
		/// check it so that members arriving in any order do not rewrite each other.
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
			// Every deserialized category starts with tracking enabled. Edits made after receiving
			// it are therefore recorded against the deserialized values.
			ChangeTracker.ChangeTrackingEnabled = true;
		}

		protected virtual void ClearNavigationProperties()
		{
					// Setting ListaPrecio to null goes through its setter, which runs
					// FixupListaPrecio. That removes this category from the price list's
					// collection and nulls the key.
					ListaPrecio = null;
			Clientes.Clear();
			Sucursales.Clear();
		}

		#endregion

		#region Association Fixup

		/// <summary>
		/// Keeps the association consistent in three steps: remove this from the old list's
		/// collection, add it to the new one, then copy the key. When the reference is cleared,
		/// skipKeys decides whether IDListaPrecio is also set to null.
		/// </summary>
		private void FixupListaPrecio(ListaPrecio previousValue, bool skipKeys = false)
		{
		    if (IsDeserializing)
		    {
		        return;
		    }

		    if (previousValue != null && previousValue.CategoriasClientesRetail.Contains(this))
		    {
		        previousValue.CategoriasClientesRetail.Remove(this);
		    }

		    if (ListaPrecio != null)
		    {
		        if (!ListaPrecio.CategoriasClientesRetail.Contains(this))
		        {
		            ListaPrecio.CategoriasClientesRetail.Add(this);
		        }

		        IDListaPrecio = ListaPrecio.IDListaPrecio;
		    }
		    else if (!skipKeys)
		    {
		        IDListaPrecio = null;
		    }

		    if (ChangeTracker.ChangeTrackingEnabled)
		    {
		        // Reverting to the reference stored as original drops the entry. Example: A to B
		        // records A, then B back to A removes the record because it equals the current
		        // value. Any other move records previousValue.
		        if (ChangeTracker.OriginalValues.ContainsKey("ListaPrecio") && ChangeTracker.OriginalValues["ListaPrecio"] == ListaPrecio)
		        {
		            ChangeTracker.OriginalValues.Remove("ListaPrecio");
		        }
		        else
		        {
		            ChangeTracker.RecordOriginalValue("ListaPrecio", previousValue);
		        }
		        // Starts tracking on the new price list so edits made through it are recorded as
		        // well.
		        if (ListaPrecio != null && !ListaPrecio.ChangeTracker.ChangeTrackingEnabled)
		        {
		            ListaPrecio.StartTracking();
		        }
		    }
		}

		/// <summary>
		/// New clients get their CategoriaCliente pointed at this category. Under tracking, each
		/// one has tracking started and the addition is recorded.
		/// </summary>
		private void FixupClientes(object sender, NotifyCollectionChangedEventArgs e)
		{
		    if (IsDeserializing)
		    {
		        return;
		    }

		    if (e.NewItems != null)
		    {
		        foreach (Cliente item in e.NewItems)
		        {
		            item.CategoriaCliente = this;
		            if (ChangeTracker.ChangeTrackingEnabled)
		            {
		                if (!item.ChangeTracker.ChangeTrackingEnabled)
		                {
		                    item.StartTracking();
		                }
		                ChangeTracker.RecordAdditionToCollectionProperties("Clientes", item);
		            }
		        }
		    }

		    if (e.OldItems != null)
		    {
		        foreach (Cliente item in e.OldItems)
		        {
		            // A removed client is detached only if it still points here. A client already
		            // moved to another category keeps that new reference.
		            if (ReferenceEquals(item.CategoriaCliente, this))
		            {
		                item.CategoriaCliente = null;
		            }
		            if (ChangeTracker.ChangeTrackingEnabled)
		            {
		                ChangeTracker.RecordRemovalFromCollectionProperties("Clientes", item);
		            }
		        }
		    }
		}

		private void FixupSucursales(object sender, NotifyCollectionChangedEventArgs e)
		{
		    if (IsDeserializing)
		    {
		        return;
		    }

		    // Same scheme as FixupClientes: added branch links point back to this category and,
		    // under tracking, the addition is recorded.
		    if (e.NewItems != null)
		    {
		        foreach (CategoriaClienteRetailSucursal item in e.NewItems)
		        {
		            item.CategoriaClienteRetail = this;
		            if (ChangeTracker.ChangeTrackingEnabled)
		            {
		                if (!item.ChangeTracker.ChangeTrackingEnabled)
		                {
		                    item.StartTracking();
		                }
		                ChangeTracker.RecordAdditionToCollectionProperties("Sucursales", item);
		            }
		        }
		    }

		    if (e.OldItems != null)
		    {
		        foreach (CategoriaClienteRetailSucursal item in e.OldItems)
		        {
		            // The back reference is cleared only when it still points at this category,
		            // mirroring the Clientes case.
		            if (ReferenceEquals(item.CategoriaClienteRetail, this))
		            {
		                item.CategoriaClienteRetail = null;
		            }
		            if (ChangeTracker.ChangeTrackingEnabled)
		            {
		                ChangeTracker.RecordRemovalFromCollectionProperties("Sucursales", item);
		            }
		        }
		    }
		}

		#endregion
		#region Hashing

        public override int GetHashCode()
        {
            // A saved category hashes by its key, truncated to int in the default unchecked
            // context, so id 4294967297 hashes as 1. An unsaved category (ID 0) uses the object
            // hash, so its hash changes once a key is assigned.
            if (this.ID > 0)
                return (int)this.ID;
            else
                return base.GetHashCode();
        }

		#endregion

		#region Constructor

        public CategoriaClienteRetail()
        {
			// Habilitado defaults to true through the setter, which records the original value.
			this.Habilitado = true;
			this.Descuento = 0;
        }
		#endregion

		#region Validación
	    public void Validate()
	    {
	        // Validate writes the trimmed name back through the setter, so a name with surrounding
	        // spaces is both fixed and marked as a change. A null or all-blank name then fails the
	        // next check.
	        this.Nombre = this.Nombre.TrimOrEmpty();
	        if (string.IsNullOrEmpty(this.Nombre))
	            throw new InvalidPropertyValueException(this, "Nombre");
	        // Both bounds are inclusive. For example 100 passes, while 120 or -1 throws with the
	        // range text "[0..100]".
	        if (this.Descuento < 0 || this.Descuento > 100)
	            throw new InvalidPropertyValueException(this, "Descuento", this.Descuento, "[0..100]");
	        // A null credit limit is allowed. Only a negative value fails.
	        if (this.CreditoMaximo != null && this.CreditoMaximo < 0)
	            throw new InvalidPropertyValueException(this, "CreditoMaximo", this.CreditoMaximo, "[0..]");
	        if (this.LimiteCompraMonto < 0)
	            throw new InvalidPropertyValueException(this, "LimiteCompraMonto", this.LimiteCompraMonto, "[0..]");
	        if (this.LimiteCompraUnidades < 0)
	            throw new InvalidPropertyValueException(this, "LimiteCompraUnidades", this.LimiteCompraUnidades, "[0..]");
	    }

	    public List<UniqueConstraint> GetUniqueKeyProperties()
	    {
	        var uks = new List<UniqueConstraint>();
	        // Declares Nombre as this entity's single unique key.
	        uks.Add(new UniqueConstraint<CategoriaClienteRetail>(null, x => x.Nombre));
	        return uks;
	    }

		#endregion

		#region Other Virtual Methods
		public override bool Equals(object o)
		{
			// Equality is delegated to the IsEntityEqual helper rather than reference identity.
			return this.IsEntityEqual(o);
		}

		public override string ToString()
		{
			// Returns the raw Nombre, which can be null before Validate runs.
			return this.Nombre;
		}
		#endregion
	}
}
