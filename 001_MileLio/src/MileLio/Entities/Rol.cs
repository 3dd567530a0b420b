/*
 * Defines a role entity that tracks its own changes. Each scalar setter records the old value in
 * ChangeTracker and routes through OnPropertyChanged, which promotes the state to Modified. Five
 * navigation collections are created on first read and wired to Fixup handlers, which keep the
 * other end of each association in step and log additions and removals. Deserialization sets
 * IsDeserializing to silence those handlers, then turns tracking on. A move to Deleted empties the
 * collections. The custom region adds validation, hashing by ID, equality and a unique key on
 * Nombre.
 */
namespace MileLio.Entities
{
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using System.Runtime.Serialization;
	using MileLio.Commons.Interfaces;
	using MileLio.Commons.Utils;

	/// <summary>
	/// IsReference makes the data contract serializer keep object identity, so a role shared by
	/// several related items is written once and cycles back to it are allowed; the KnownType list
	/// names the element types of the five collections.
	/// </summary>
	[DataContract(IsReference = true)]
	[KnownType(typeof(PermisoSeguridad))]
	[KnownType(typeof(TipoMovimientoCaja))]
	[KnownType(typeof(Funcion))]
	[KnownType(typeof(ConsultaSQL))]
	[KnownType(typeof(TipoDocumento))]
	public class Rol : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
	{
		#region Primitive Properties

		/// <summary>
		/// Reads the same field as IDRol but has no setter and skips the key guard; it is not
		/// serialized, so the key travels only once, as IDRol.
		/// </summary>
		[IgnoreDataMember]
		public long ID
		{
			get { return _iDRol; }
		}

		/// <summary>
		/// These name strings must stay equal to the IDRol property name; renaming the key means
		/// changing all of them together.
		/// </summary>
		[DataMember]
		public static string StaticIDPropertyName { get { return "IDRol"; } }

		[IgnoreDataMember]
		public string IDPropertyName { get { return "IDRol"; } }
		[DataMember]
		public static bool StaticHasOnePropertyID { get { return true; } }

		[IgnoreDataMember]
		public bool HasOnePropertyID { get { return true; } }


		/// <summary>
		/// The key is not passed to RecordOriginalValue, unlike the other scalars, so no original
		/// key is kept.
		/// </summary>
		[DataMember]
		public long IDRol
		{
			get { return _iDRol; }
			set
			{
				if (_iDRol != value)
				{
					// Once tracking is on, the key can change only while the entity is Added;
					// assigning the value it already holds never reaches this check.
					if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
					{
						throw new System.InvalidOperationException("The property 'IDRol' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
					}
                    _iDRol = value;
					OnPropertyChanged("IDRol");
				}
			}
		}
		private long _iDRol;
	
		[DataMember]
		public string Nombre
		{
			get { return _nombre; }
			set
			{
				// Strings compare by value here, so setting an equal string records nothing and
				// leaves the state alone.
				if (_nombre != value)
				{
					// The old value is recorded before the field is overwritten, so the tracker
					// can hold the pre-edit value.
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
			get { return _descripcion; }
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
				// Nullable comparison treats null and null as equal, while null against a value
				// counts as a change, e.g. null to 5 records null as original.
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
				// Arrays compare by reference here: a new array with identical bytes still counts
				// as a change and records the old array, while bytes changed inside the current
				// array are not detected.
				if (_rowVersion != value)
				{
					ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
					_rowVersion = value;
					OnPropertyChanged("RowVersion");
				}
			}
		}
		private byte[] _rowVersion;

		#endregion
		#region Navigation Properties
	
		[DataMember]
		public TrackableCollection<PermisoSeguridad> PermisosSeguridad
		{
			get
			{
				// Created on first read and hooked to its fixup handler, so callers never get null
				// from the getter.
				if (_permisosSeguridad == null)
				{
					_permisosSeguridad = new TrackableCollection<PermisoSeguridad>();
					_permisosSeguridad.CollectionChanged += FixupPermisosSeguridad;
				}
				return _permisosSeguridad;
			}
			set
			{
				if (!ReferenceEquals(_permisosSeguridad, value))
				{
					// The whole collection can be replaced only when tracking is off or
					// ManualPropertySet is on; otherwise add and remove items instead.
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_permisosSeguridad != null)
					{
						// The handler moves from the old collection to the new one, so later edits
						// to the detached collection no longer fix up this role; items already in
						// the new collection get no fixup, because only later changes raise
						// events.
						_permisosSeguridad.CollectionChanged -= FixupPermisosSeguridad;
					}
					_permisosSeguridad = value;
					if (_permisosSeguridad != null)
					{
						_permisosSeguridad.CollectionChanged += FixupPermisosSeguridad;
					}
					// Navigation changes only raise PropertyChanged and do not mark the entity
					// Modified.
					if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("PermisosSeguridad");
				}
			}
		}
		private TrackableCollection<PermisoSeguridad> _permisosSeguridad;
	
		/// <summary>
		/// Same pattern as PermisosSeguridad; its fixup sets each item's RolAutoriza.
		/// </summary>
		[DataMember]
		public TrackableCollection<TipoMovimientoCaja> TiposMovimientoCaja
		{
			get
			{
				if (_tiposMovimientoCaja == null)
				{
					_tiposMovimientoCaja = new TrackableCollection<TipoMovimientoCaja>();
					_tiposMovimientoCaja.CollectionChanged += FixupTiposMovimientoCaja;
				}
				return _tiposMovimientoCaja;
			}
			set
			{
				if (!ReferenceEquals(_tiposMovimientoCaja, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_tiposMovimientoCaja != null)
					{
						_tiposMovimientoCaja.CollectionChanged -= FixupTiposMovimientoCaja;
					}
					_tiposMovimientoCaja = value;
					if (_tiposMovimientoCaja != null)
					{
						_tiposMovimientoCaja.CollectionChanged += FixupTiposMovimientoCaja;
					}
					if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("TiposMovimientoCaja");
				}
			}
		}
		private TrackableCollection<TipoMovimientoCaja> _tiposMovimientoCaja;
	
		/// <summary>
		/// Many-to-many collection; its fixup mirrors the link into each Funcion's Roles.
		/// </summary>
		[DataMember]
		public TrackableCollection<Funcion> Funciones
		{
			get
			{
				if (_funciones == null)
				{
					_funciones = new TrackableCollection<Funcion>();
					_funciones.CollectionChanged += FixupFunciones;
				}
				return _funciones;
			}
			set
			{
				if (!ReferenceEquals(_funciones, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_funciones != null)
					{
						_funciones.CollectionChanged -= FixupFunciones;
					}
					_funciones = value;
					if (_funciones != null)
					{
						_funciones.CollectionChanged += FixupFunciones;
					}
					if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Funciones");
				}
			}
		}
		private TrackableCollection<Funcion> _funciones;
	
		/// <summary>
		/// Many-to-many with ConsultaSQL.RolesAutorizados; same pattern as Funciones.
		/// </summary>
		[DataMember]
		public TrackableCollection<ConsultaSQL> ConsultasSQL
		{
			get
			{
				if (_consultasSQL == null)
				{
					_consultasSQL = new TrackableCollection<ConsultaSQL>();
					_consultasSQL.CollectionChanged += FixupConsultasSQL;
				}
				return _consultasSQL;
			}
			set
			{
				if (!ReferenceEquals(_consultasSQL, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_consultasSQL != null)
					{
						_consultasSQL.CollectionChanged -= FixupConsultasSQL;
					}
					_consultasSQL = value;
					if (_consultasSQL != null)
					{
						_consultasSQL.CollectionChanged += FixupConsultasSQL;
					}
					if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ConsultasSQL");
				}
			}
		}
		private TrackableCollection<ConsultaSQL> _consultasSQL;
	
		/// <summary>
		/// Many-to-many with TipoDocumento.RolesAutorizados; the tracker key string is
		/// "Tipo_Documento".
		/// </summary>
		[DataMember]
		public TrackableCollection<TipoDocumento> Tipo_Documento
		{
			get
			{
				if (_tipo_Documento == null)
				{
					_tipo_Documento = new TrackableCollection<TipoDocumento>();
					_tipo_Documento.CollectionChanged += FixupTipo_Documento;
				}
				return _tipo_Documento;
			}
			set
			{
				if (!ReferenceEquals(_tipo_Documento, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_tipo_Documento != null)
					{
						_tipo_Documento.CollectionChanged -= FixupTipo_Documento;
					}
					_tipo_Documento = value;
					if (_tipo_Documento != null)
					{
						_tipo_Documento.CollectionChanged += FixupTipo_Documento;
					}
					if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Tipo_Documento");
				}
			}
		}
		private TrackableCollection<TipoDocumento> _tipo_Documento;

		#endregion
		#region ChangeTracking
	
		/// <summary>
		/// Keeps Added and Deleted as they are, so a new role is still inserted and a deleted one
		/// is still removed; any other state becomes Modified before listeners are notified.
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
		/// Explicit interface event backed by the private field, so handlers are reached only
		/// through INotifyPropertyChanged.
		/// </summary>
		event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
		{
			add		{ _propertyChanged += value;	}
			remove	{ _propertyChanged -= value;	}
		}
		private event PropertyChangedEventHandler _propertyChanged;
		private ObjectChangeTracker _changeTracker;
	
		/// <summary>
		/// Created on first read. A tracker assigned later takes over the state-changing
		/// subscription from the old one. Setting null makes the next read build a fresh tracker.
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
	
		private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
		{
			// On a move to Deleted, all five collections are emptied so the role leaves no links.
			// Any removal notices go to the Fixup handlers, which detach the other ends.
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
		/// <summary>
		/// True only between the OnDeserializing and OnDeserialized callbacks.
		/// </summary>
		protected bool IsDeserializing { get; private set; }
	
		[OnDeserializing]
		public void OnDeserializingMethod(StreamingContext context)
		{
			// While this flag is set, every Fixup handler returns at once, so filling collections
			// from the stream neither rewrites back-references nor logs additions.
			IsDeserializing = true;
		}
	
		[OnDeserialized]
		public void OnDeserializedMethod(StreamingContext context)
		{
			IsDeserializing = false;
			// Tracking starts only after the graph is complete, so from here the key guard and the
			// collection-setter guard apply.
			ChangeTracker.ChangeTrackingEnabled = true;
		}
	
		protected virtual void ClearNavigationProperties()
		{
			// Each getter creates an empty collection if none exists, so no null checks are
			// needed.
			PermisosSeguridad.Clear();
			TiposMovimientoCaja.Clear();
			Funciones.Clear();
			ConsultasSQL.Clear();
			Tipo_Documento.Clear();
		}

		#endregion
		#region Association Fixup
	
		private void FixupPermisosSeguridad(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (IsDeserializing)
			{
				return;
			}
	
			// NewItems is null for removals and both lists are null for a Reset notification, so a
			// Reset does no fixup here.
			if (e.NewItems != null)
			{
				foreach (PermisoSeguridad item in e.NewItems)
				{
					// Sets the back-reference on each added permission so both ends point at this
					// role.
					item.Rol = this;
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						// A tracked role starts tracking any untracked item it receives, so that
						// item's later edits are recorded too.
						if (!item.ChangeTracker.ChangeTrackingEnabled)
						{
							item.StartTracking();
						}
						// The string must match the property name, since the tracker keys
						// collection changes by it.
						ChangeTracker.RecordAdditionToCollectionProperties("PermisosSeguridad", item);
					}
				}
			}
	
			if (e.OldItems != null)
			{
				foreach (PermisoSeguridad item in e.OldItems)
				{
					// The back-reference is cleared only if it still points here. An item already
					// moved to another role keeps its new owner.
					if (ReferenceEquals(item.Rol, this))
					{
						item.Rol = null;
					}
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						ChangeTracker.RecordRemovalFromCollectionProperties("PermisosSeguridad", item);
					}
				}
			}
		}
	
		private void FixupTiposMovimientoCaja(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (IsDeserializing)
			{
				return;
			}
	
			if (e.NewItems != null)
			{
				foreach (TipoMovimientoCaja item in e.NewItems)
				{
					// The back-reference on this association is RolAutoriza.
					item.RolAutoriza = this;
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						if (!item.ChangeTracker.ChangeTrackingEnabled)
						{
							item.StartTracking();
						}
						ChangeTracker.RecordAdditionToCollectionProperties("TiposMovimientoCaja", item);
					}
				}
			}
	
			if (e.OldItems != null)
			{
				foreach (TipoMovimientoCaja item in e.OldItems)
				{
					if (ReferenceEquals(item.RolAutoriza, this))
					{
						item.RolAutoriza = null;
					}
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						ChangeTracker.RecordRemovalFromCollectionProperties("TiposMovimientoCaja", item);
					}
				}
			}
		}
	
		private void FixupFunciones(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (IsDeserializing)
			{
				return;
			}
	
			if (e.NewItems != null)
			{
				foreach (Funcion item in e.NewItems)
				{
					// The Contains check keeps the link to one entry per side. When the Funcion's
					// own handler mirrors the add back, it finds this role already present and
					// stops, which ends the exchange.
					if (!item.Roles.Contains(this))
					{
						item.Roles.Add(this);
					}
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						if (!item.ChangeTracker.ChangeTrackingEnabled)
						{
							item.StartTracking();
						}
						ChangeTracker.RecordAdditionToCollectionProperties("Funciones", item);
					}
				}
			}
	
			if (e.OldItems != null)
			{
				foreach (Funcion item in e.OldItems)
				{
					// Removal is mirrored the same way: the role is dropped from the Funcion only
					// if it is still listed there.
					if (item.Roles.Contains(this))
					{
						item.Roles.Remove(this);
					}
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						ChangeTracker.RecordRemovalFromCollectionProperties("Funciones", item);
					}
				}
			}
		}
	
		private void FixupConsultasSQL(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (IsDeserializing)
			{
				return;
			}
	
			if (e.NewItems != null)
			{
				foreach (ConsultaSQL item in e.NewItems)
				{
					// Same two-way mirroring as Funciones, on the RolesAutorizados side.
					if (!item.RolesAutorizados.Contains(this))
					{
						item.RolesAutorizados.Add(this);
					}
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						if (!item.ChangeTracker.ChangeTrackingEnabled)
						{
							item.StartTracking();
						}
						ChangeTracker.RecordAdditionToCollectionProperties("ConsultasSQL", item);
					}
				}
			}
	
			if (e.OldItems != null)
			{
				foreach (ConsultaSQL item in e.OldItems)
				{
					if (item.RolesAutorizados.Contains(this))
					{
						item.RolesAutorizados.Remove(this);
					}
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						ChangeTracker.RecordRemovalFromCollectionProperties("ConsultasSQL", item);
					}
				}
			}
		}
	
		private void FixupTipo_Documento(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (IsDeserializing)
			{
				return;
			}
	
			if (e.NewItems != null)
			{
				foreach (TipoDocumento item in e.NewItems)
				{
					// Same mirroring for document types; the tracker key below uses the
					// underscored property name.
					if (!item.RolesAutorizados.Contains(this))
					{
						item.RolesAutorizados.Add(this);
					}
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						if (!item.ChangeTracker.ChangeTrackingEnabled)
						{
							item.StartTracking();
						}
						ChangeTracker.RecordAdditionToCollectionProperties("Tipo_Documento", item);
					}
				}
			}
	
			if (e.OldItems != null)
			{
				foreach (TipoDocumento item in e.OldItems)
				{
					if (item.RolesAutorizados.Contains(this))
					{
						item.RolesAutorizados.Remove(this);
					}
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						ChangeTracker.RecordRemovalFromCollectionProperties("Tipo_Documento", item);
					}
				}
			}
		}

		#endregion
		#region Custom Code

        public override int GetHashCode()
        {
            // A role with an assigned positive ID hashes to that ID cast to int, e.g. ID 42 gives
            // 42. A role with ID 0, such as a new one, falls back to the object's identity hash.
            if (ID > 0)
                return (int) ID;
            return base.GetHashCode();
        }

        public void Validate()
        {
            // Nombre is normalised through TrimOrEmpty and written back through the setter. If
            // that yields a different string, the old value is recorded and the role becomes
            // Modified.
            this.Nombre = Nombre.TrimOrEmpty();
            // Null or empty names are rejected, with the entity and the property name passed to
            // the exception.
            if (String.IsNullOrEmpty(this.Nombre))
                throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this,"Nombre");

        }

        public override string ToString()
        {
            // Returns Nombre as stored, which can be null before Validate has run.
            return Nombre;
        }

        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            var lst = new List<UniqueConstraint>();
            // Declares Nombre as the only unique-key property for roles; the first argument is
            // passed as null.
            lst.Add(new UniqueConstraint<Rol>(null, x => x.Nombre));
            return lst;
        }

        public override bool Equals(object o)
        {
            // Equality is decided by the IsEntityEqual helper rather than by reference.
            return this.IsEntityEqual(o);
        }

        #endregion
    }
}
