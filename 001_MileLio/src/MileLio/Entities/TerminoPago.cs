/*
 * Holds one TerminoPago record as a self-tracking entity that can be serialized with data
 * contracts and kept consistent with its related objects. Each scalar setter saves the old value
 * in the ChangeTracker and then calls OnPropertyChanged, which marks the entity Modified and
 * raises PropertyChanged. The four collection properties are created on first read and wired to
 * Fixup handlers. Those handlers set or clear each item's back-reference to this object and log
 * additions and removals while tracking is on. An IsDeserializing flag turns the fixups off while
 * a stream is read, and tracking is switched on once reading ends.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
 
namespace MileLio.Entities
{
	/// <summary>
	/// KnownType lists the related entity types reachable through the collections, so the data
	/// contract serializer can handle them in the graph. IsReference=true keeps shared and circular
	/// references intact across serialization.
	/// </summary>
	[DataContractAttribute(IsReference=true)]
	[KnownType(typeof(FacturaTerminoPago))]
	[KnownType(typeof(TerminoPagoEmpresa))]
	[KnownType(typeof(ClienteMayorista))]
	[KnownType(typeof(Empresa))]
	public class TerminoPago: ISTEntity, IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity
	{
		/// <summary>
		/// These assignments go through the property setters, so the change tracker is created
		/// here. Because CantidadVencimientos starts at 1, DiasEntreCuotas can be read safely on a
		/// fresh instance.
		/// </summary>
		public TerminoPago()
		{
			CantidadVencimientos = 1;
			DiasVencimientoFactura = 1;
		}

		#region Primitive Properties
	
		/// <summary>
		/// ID returns the same backing field as IDTerminoPago. It is excluded from serialization so
		/// the key is written only once.
		/// </summary>
		[IgnoreDataMemberAttribute()]
		public long ID
		{
			get { return _iDTerminoPago; }
		}
		
		/// <summary>
		/// The static and instance name properties both give the key's property name as text, for
		/// code that cannot refer to the property directly.
		/// </summary>
		[DataMemberAttribute()]
		public static string StaticIDPropertyName { get { return "IDTerminoPago"; } }
		
		[IgnoreDataMemberAttribute()]
		public string IDPropertyName { get { return "IDTerminoPago"; } }
		/// <summary>
		/// Both HasOnePropertyID members return true: the key is the single property IDTerminoPago.
		/// </summary>
		[DataMemberAttribute()]
		public static bool StaticHasOnePropertyID { get { return true; } }
		
		[IgnoreDataMemberAttribute()]
		public bool HasOnePropertyID { get { return true; } }
		private long _iDTerminoPago;
		[DataMemberAttribute()]
		public long IDTerminoPago
		{
			get
			{
				return _iDTerminoPago;
			}
			set
			{
				// The equality check skips tracking and notification when the same ID is assigned
				// again.
				if (_iDTerminoPago != value)
				{
					// A tracked entity may change its key only while in the Added state. In any
					// other tracked state, changing it throws before the field is touched.
					if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
						throw new System.InvalidOperationException("The property 'IDTerminoPago' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
					_iDTerminoPago = value;
					OnPropertyChanged("IDTerminoPago");
				}
			}
		}
		private string _codigo;
		[DataMemberAttribute()]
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
					// The old value is saved before the field is overwritten, so the tracker keeps
					// the value from before the edit. The other scalar setters below follow the
					// same order.
					ChangeTracker.RecordOriginalValue("Codigo", _codigo);
					_codigo = value;
					OnPropertyChanged("Codigo");
				}
			}
		}
		private string _nombre;
		[DataMemberAttribute()]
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
					ChangeTracker.RecordOriginalValue("Nombre", _nombre);
					_nombre = value;
					OnPropertyChanged("Nombre");
				}
			}
		}
		private int _cantidadVencimientos;
		[DataMemberAttribute()]
		public int CantidadVencimientos
		{
			get
			{
				return _cantidadVencimientos;
			}
			set
			{
				if (_cantidadVencimientos != value)
				{
					ChangeTracker.RecordOriginalValue("CantidadVencimientos", _cantidadVencimientos);
					_cantidadVencimientos = value;
					OnPropertyChanged("CantidadVencimientos");
				}
			}
		}
		private int _diasVencimientoFactura;
		[DataMemberAttribute()]
		public int DiasVencimientoFactura
		{
			get
			{
				return _diasVencimientoFactura;
			}
			set
			{
				if (_diasVencimientoFactura != value)
				{
					ChangeTracker.RecordOriginalValue("DiasVencimientoFactura", _diasVencimientoFactura);
					_diasVencimientoFactura = value;
					OnPropertyChanged("DiasVencimientoFactura");
				}
			}
		}
		private long _usrCreacion;
		[DataMemberAttribute()]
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
		private DateTime _fechaCreacion;
		[DataMemberAttribute()]
		public DateTime FechaCreacion
		{
			get
			{
				return _fechaCreacion;
			}
			set
			{
				// DateTime and the nullable types compare by value. For example, null against 5.0
				// counts as a change, and null against null does not.
				if (_fechaCreacion != value)
				{
					ChangeTracker.RecordOriginalValue("FechaCreacion", _fechaCreacion);
					_fechaCreacion = value;
					OnPropertyChanged("FechaCreacion");
				}
			}
		}
		private long? _usrModificacion;
		[DataMemberAttribute()]
		public long? UsrModificacion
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
		private DateTime? _fechaModificacion;
		[DataMemberAttribute()]
		public DateTime? FechaModificacion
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
		private double? _dato1;
		[DataMemberAttribute()]
		public double? Dato1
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
		private double? _dato2;
		[DataMemberAttribute()]
		public double? Dato2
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
		private double? _dato3;
		[DataMemberAttribute()]
		public double? Dato3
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
		[DataMemberAttribute()]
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
		[DataMemberAttribute()]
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
		[DataMemberAttribute()]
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
		[DataMemberAttribute()]
		public byte[] RowVersion
		{
			get
			{
				return _rowVersion;
			}
			set
			{
				// This compares the array reference, not its bytes. A new array with identical
				// content still counts as a change and is recorded.
				if (_rowVersion != value)
				{
					ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
					_rowVersion = value;
					OnPropertyChanged("RowVersion");
				}
			}
		}
		private double _ptajePagoContado;
		[DataMemberAttribute()]
		public double PtajePagoContado
		{
			get
			{
				return _ptajePagoContado;
			}
			set
			{
				if (_ptajePagoContado != value)
				{
					ChangeTracker.RecordOriginalValue("PtajePagoContado", _ptajePagoContado);
					_ptajePagoContado = value;
					OnPropertyChanged("PtajePagoContado");
				}
			}
		}
		/// <summary>
		/// The four collection properties share one pattern: a lazy getter, a guarded setter and a
		/// Fixup handler.
		/// </summary>
		private TrackableCollection<FacturaTerminoPago> _facturaTerminosPagos;
		[DataMemberAttribute()]
		public TrackableCollection<FacturaTerminoPago> FacturaTerminosPagos
		{
			get
			{
				// The collection is created on first read and the handler is attached at that
				// point. As a result, items added through the getter always reach
				// FixupFacturaTerminosPagos.
				if (_facturaTerminosPagos == null)
				{
					_facturaTerminosPagos = new TrackableCollection<FacturaTerminoPago>();
					_facturaTerminosPagos.CollectionChanged += FixupFacturaTerminosPagos;
				}
				return _facturaTerminosPagos;
			}
			set
			{
				if (!ReferenceEquals(_facturaTerminosPagos, value))
				{
					// While tracking is on, the whole collection can be replaced only when
					// ManualPropertySet is set. Otherwise, changes must be made by adding and
					// removing items.
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					// The handler is moved from the old collection to the new one, so only the
					// current collection drives fixup.
					if (_facturaTerminosPagos != null)
					{
						_facturaTerminosPagos.CollectionChanged -= FixupFacturaTerminosPagos;
					}
					_facturaTerminosPagos = value;
					if (_facturaTerminosPagos != null)
					{
						_facturaTerminosPagos.CollectionChanged += FixupFacturaTerminosPagos;
					}
					// OnNavigationPropertyChanged raises the event without changing the entity's
					// state. Replacing a collection therefore does not mark the entity Modified.
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("FacturaTerminosPagos");
				}
			}
		}
		private TrackableCollection<TerminoPagoEmpresa> _empresas;
		[DataMemberAttribute()]
		public TrackableCollection<TerminoPagoEmpresa> Empresas
		{
			get
			{
				if (_empresas == null)
				{
					_empresas = new TrackableCollection<TerminoPagoEmpresa>();
					_empresas.CollectionChanged += FixupEmpresas;
				}
				return _empresas;
			}
			set
			{
				if (!ReferenceEquals(_empresas, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_empresas != null)
					{
						_empresas.CollectionChanged -= FixupEmpresas;
					}
					_empresas = value;
					if (_empresas != null)
					{
						_empresas.CollectionChanged += FixupEmpresas;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("Empresas");
				}
			}
		}
		private TrackableCollection<ClienteMayorista> _clientesMayoristasDefault;
		[DataMemberAttribute()]
		public TrackableCollection<ClienteMayorista> ClientesMayoristasDefault
		{
			get
			{
				if (_clientesMayoristasDefault == null)
				{
					_clientesMayoristasDefault = new TrackableCollection<ClienteMayorista>();
					_clientesMayoristasDefault.CollectionChanged += FixupClientesMayoristasDefault;
				}
				return _clientesMayoristasDefault;
			}
			set
			{
				if (!ReferenceEquals(_clientesMayoristasDefault, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_clientesMayoristasDefault != null)
					{
						_clientesMayoristasDefault.CollectionChanged -= FixupClientesMayoristasDefault;
					}
					_clientesMayoristasDefault = value;
					if (_clientesMayoristasDefault != null)
					{
						_clientesMayoristasDefault.CollectionChanged += FixupClientesMayoristasDefault;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("ClientesMayoristasDefault");
				}
			}
		}
		private TrackableCollection<Empresa> _empresasDefault;
		[DataMemberAttribute()]
		public TrackableCollection<Empresa> EmpresasDefault
		{
			get
			{
				if (_empresasDefault == null)
				{
					_empresasDefault = new TrackableCollection<Empresa>();
					_empresasDefault.CollectionChanged += FixupEmpresasDefault;
				}
				return _empresasDefault;
			}
			set
			{
				if (!ReferenceEquals(_empresasDefault, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_empresasDefault != null)
					{
						_empresasDefault.CollectionChanged -= FixupEmpresasDefault;
					}
					_empresasDefault = value;
					if (_empresasDefault != null)
					{
						_empresasDefault.CollectionChanged += FixupEmpresasDefault;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("EmpresasDefault");
				}
			}
		}

		#endregion
		#region Extension method properties
		/// <summary>
		/// Days between instalments, rounded to a whole day, so 30 days over 4 instalments gives 8.
		/// Zero instalments throws DivideByZeroException, and Validate does not reject zero. With
		/// the monthly marker of -1, the result is negative or zero.
		/// </summary>
		public int DiasEntreCuotas
		{
			get
			{
				return (int) Math.Round( (decimal)DiasVencimientoFactura / CantidadVencimientos   ,0 );
			}
		}

        /// <summary>
        /// DiasVencimientoFactura == -1 is the marker for monthly payments.
        /// </summary>
        public bool EsMensualidades
        {
            get { return DiasVencimientoFactura == -1; }
            // Assigning true writes -1. Assigning false writes back the current value, so a -1
            // already stored stays -1.
            set { DiasVencimientoFactura = value?-1:DiasVencimientoFactura; }
        }
		#endregion
		#region Validations

		/// <summary>
		/// Codigo and Nombre are trimmed first and written back through their setters, which can
		/// record a change. Codigo is then checked before Nombre, and the first failure throws.
		/// PtajePagoContado must lie in the inclusive range 0 to 100: 100 passes, 100.5 and -0.1
		/// throw.
		/// </summary>
		void ISTEntity.Validate()
		{
			Codigo = StringUtils.TrimOrEmpty(Codigo);			
			Nombre = StringUtils.TrimOrEmpty(Nombre);
			if (StringUtils.IsNullOrWhiteSpace(Codigo))
				throw new InvalidPropertyValueException(this, "Codigo");
			if (StringUtils.IsNullOrWhiteSpace(Nombre))
				throw new InvalidPropertyValueException(this, "Nombre");

			if (PtajePagoContado > 100 || PtajePagoContado < 0)
				throw new InvalidPropertyValueException(this, "PtajePagoContado", "[0..100]");
		}

		/// <summary>
		/// These are two separate constraints, so Codigo and Nombre must each be unique on their
		/// own, not just as a pair.
		/// </summary>
		List<UniqueConstraint> ISTEntity.GetUniqueKeyProperties()
		{
			var _constraints = new List<UniqueConstraint>();
			_constraints.Add(new UniqueConstraint<TerminoPago>(null, x => x.Codigo));
			_constraints.Add(new UniqueConstraint<TerminoPago>(null, x => x.Nombre));
			
			return _constraints;
		}

		/// <summary>
		/// Equality is left to STEntityExtensions.IsEntityEqual, so it is not reference equality.
		/// </summary>
		public override bool Equals(object o)
		{
			return STEntityExtensions.IsEntityEqual(this, o);
		}

		/// <summary>
		/// Returns Nombre as it is, which can be null before Validate has run.
		/// </summary>
		public override string ToString()
		{
			return Nombre;
		}
		#endregion

		#region ChangeTracking
	
		#region Property Changed event
		/// <summary>
		/// Added and Deleted states are kept as they are. Any other state, including Unchanged,
		/// becomes Modified on the first property change.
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
		
		protected virtual void OnNavigationPropertyChanged(String propertyName)
		{
			if (_propertyChanged != null)
			{
				_propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// The event is implemented explicitly, so subscribers must go through the
		/// INotifyPropertyChanged interface.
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

		#region ObjectState Management
		
		private ObjectChangeTracker _changeTracker;

		[DataMemberAttribute()]
		public ObjectChangeTracker ChangeTracker
		{
			// The tracker is created on first access with the state handler attached. Because of
			// this, the setters can use ChangeTracker without null checks.
			get {
    			if (_changeTracker == null)
					{
	  					_changeTracker = new ObjectChangeTracker(); 
						_changeTracker.ObjectStateChanging += HandleObjectStateChanging;
					}
					return _changeTracker as ObjectChangeTracker;
			  } 
			// A tracker restored from the stream comes in through this setter, so the handler is
			// moved to it. Assigning null detaches the handler, and the next read creates a fresh
			// tracker.
			set {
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
		/// When this entity moves to Deleted, all four collections are cleared so related items are
		/// no longer linked to it.
		/// </summary>
		private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
		{
			if (e.NewState == ObjectState.Deleted)
			{
				ClearNavigationProperties();
			}
		}

		/// <summary>
		/// Has the signature of an ObjectStateChanging handler. When attached to another entity's
		/// tracker, it marks this entity deleted once that entity becomes Deleted.
		/// </summary>
		internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
		{
			if (e.NewState == ObjectState.Deleted)
			{
			  this.MarkAsDeleted();
			}
		}
		
	#endregion
	
	
	#region Association Fixup
		
		protected bool IsDeserializing { get; private set; }
		
		/// <summary>
		/// While the flag is set, the Fixup handlers return at once. Collections filled from the
		/// stream then keep their serialized links and tracking records.
		/// </summary>
		[OnDeserializing]
		public void OnDeserializingMethod(StreamingContext context)
		{
			IsDeserializing = true;
		}
		
		[OnDeserialized]
		public void OnDeserializedMethod(StreamingContext context)
		{
			IsDeserializing = false;
			// Tracking is switched on only after the whole object has been read, so restoring
			// values does not count as edits.
			ChangeTracker.ChangeTrackingEnabled = true;
		}

		/// <summary>
		/// Any removals these Clear calls report reach the Fixup handlers, which remove the
		/// back-references.
		/// </summary>
		protected virtual void ClearNavigationProperties()
		{
			FacturaTerminosPagos.Clear();
			Empresas.Clear();
			ClientesMayoristasDefault.Clear();
			EmpresasDefault.Clear();
		}
	
		private void FixupFacturaTerminosPagos(object sender, NotifyCollectionChangedEventArgs e)
		{
		    if (IsDeserializing)
		    {
		        return;
		    }
		
			// For each added item, the back-reference is set to this object. If this entity is
			// tracked, the item starts tracking when it isn't already, and the addition is
			// recorded.
			if (e.NewItems != null)
			{
				foreach (FacturaTerminoPago item in e.NewItems)
				{
					item.TerminoPago = this;
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						if (!item.ChangeTracker.ChangeTrackingEnabled)
						{
							item.StartTracking();
						}
						ChangeTracker.RecordAdditionToCollectionProperties("FacturaTerminosPagos", item);
					}
				}
			}
			
			if (e.OldItems != null)
			{
				foreach (FacturaTerminoPago item in e.OldItems)
				{
					// The back-reference is cleared only if it still points here. If the item has
					// already been moved to another TerminoPago, that newer link is left alone.
					if (ReferenceEquals(item.TerminoPago, this))
					{
						item.TerminoPago = null;
					}
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						ChangeTracker.RecordRemovalFromCollectionProperties("FacturaTerminosPagos", item);
					}
				}
			}
		}
		
		/// <summary>
		/// Works like FixupFacturaTerminosPagos, but for TerminoPagoEmpresa items and their
		/// TerminoPago link.
		/// </summary>
		private void FixupEmpresas(object sender, NotifyCollectionChangedEventArgs e)
		{
		    if (IsDeserializing)
		    {
		        return;
		    }
		
			if (e.NewItems != null)
			{
				foreach (TerminoPagoEmpresa item in e.NewItems)
				{
					item.TerminoPago = this;
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						if (!item.ChangeTracker.ChangeTrackingEnabled)
						{
							item.StartTracking();
						}
						ChangeTracker.RecordAdditionToCollectionProperties("Empresas", item);
					}
				}
			}
			
			if (e.OldItems != null)
			{
				foreach (TerminoPagoEmpresa item in e.OldItems)
				{
					if (ReferenceEquals(item.TerminoPago, this))
					{
						item.TerminoPago = null;
					}
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						ChangeTracker.RecordRemovalFromCollectionProperties("Empresas", item);
					}
				}
			}
		}
		
		/// <summary>
		/// Here the back-reference is TerminoPagoDefault on ClienteMayorista, not TerminoPago.
		/// Otherwise it follows the same add and remove steps.
		/// </summary>
		private void FixupClientesMayoristasDefault(object sender, NotifyCollectionChangedEventArgs e)
		{
		    if (IsDeserializing)
		    {
		        return;
		    }
		
			if (e.NewItems != null)
			{
				foreach (ClienteMayorista item in e.NewItems)
				{
					item.TerminoPagoDefault = this;
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						if (!item.ChangeTracker.ChangeTrackingEnabled)
						{
							item.StartTracking();
						}
						ChangeTracker.RecordAdditionToCollectionProperties("ClientesMayoristasDefault", item);
					}
				}
			}
			
			if (e.OldItems != null)
			{
				foreach (ClienteMayorista item in e.OldItems)
				{
					if (ReferenceEquals(item.TerminoPagoDefault, this))
					{
						item.TerminoPagoDefault = null;
					}
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						ChangeTracker.RecordRemovalFromCollectionProperties("ClientesMayoristasDefault", item);
					}
				}
			}
		}
		
		/// <summary>
		/// Same steps as FixupClientesMayoristasDefault, applied to Empresa.TerminoPagoDefault.
		/// </summary>
		private void FixupEmpresasDefault(object sender, NotifyCollectionChangedEventArgs e)
		{
		    if (IsDeserializing)
		    {
		        return;
		    }
		
			if (e.NewItems != null)
			{
				foreach (Empresa item in e.NewItems)
				{
					item.TerminoPagoDefault = this;
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						if (!item.ChangeTracker.ChangeTrackingEnabled)
						{
							item.StartTracking();
						}
						ChangeTracker.RecordAdditionToCollectionProperties("EmpresasDefault", item);
					}
				}
			}
			
			if (e.OldItems != null)
			{
				foreach (Empresa item in e.OldItems)
				{
					if (ReferenceEquals(item.TerminoPagoDefault, this))
					{
						item.TerminoPagoDefault = null;
					}
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						ChangeTracker.RecordRemovalFromCollectionProperties("EmpresasDefault", item);
					}
				}
			}
		}

		#endregion

	  /// <summary>
	  /// A positive ID is cast to int and used as the hash, so ID 42 hashes to 42. With the default
	  /// unchecked cast, an ID beyond the int range keeps only its low 32 bits. An ID of zero or
	  /// less falls back to the reference-based hash.
	  /// </summary>
	  public override int GetHashCode()
	  {
	    if (ID > 0)
	      return (int) ID;
	    else
	      return base.GetHashCode();
	  }

	#endregion
	}
}
