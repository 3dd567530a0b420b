/*
 * Holds one EncuestaResultado row as a self-tracking entity. Scalar setters pass the old value to
 * ChangeTracker.RecordOriginalValue and raise PropertyChanged, which moves the tracker to Modified
 * unless it is Added or Deleted. The Encuesta, Sucursal and Usuario setters call a Fixup method
 * that takes this object out of the previous owner's inverse collection, adds it to the new
 * owner's collection and copies the new owner's key into the matching ID field.
 * ResultadosPreguntas is wired through FixupResultadosPreguntas, which points each added child
 * back here and subscribes it to cascade delete. Fixups are skipped while data-contract
 * deserialization runs, tracking is enabled when it ends, and a move to Deleted clears the
 * navigation properties.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ComponentModel;
using MileLio.Commons.Interfaces;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference=true makes the data contract serializer keep object identity, so the cycles
    /// between this object and its owners' collections serialize each object once. The KnownType
    /// entries list the entity types reachable through the navigation properties.
    /// </summary>
    [DataContract(IsReference=true)]
    [KnownType(typeof(Encuesta))]
    [KnownType(typeof(EncuestaResultPreg))]
    [KnownType(typeof(Sucursal))]
    [KnownType(typeof(Usuario))]
    public class EncuestaResultado: IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity
    {
        private long _iDEncResultado;
        private long _iDEncuesta;
        private long _iDUsuario;
        /// <summary>
        /// Nullable, unlike the other two foreign keys, because FixupSucursal writes null here when
        /// Sucursal is cleared.
        /// </summary>
        private Nullable<long> _iDSucursal;
        private System.DateTime _fecha;
        private bool _finalizada;
        private long _usrCreacion;
        private Nullable<long> _usrModificacion;
        private Nullable<System.DateTime> _fechaModificacion;
        private byte[] _rowVersion;
        private System.DateTime _fechaCreacion;
        private Encuesta _encuesta;
        /// <summary>
        /// Created lazily by the ResultadosPreguntas getter, so the CollectionChanged fixup is
        /// attached before the first item can be added.
        /// </summary>
        private TrackableCollection<EncuestaResultPreg> _resultadosPreguntas;
        private Sucursal _sucursal;
        private Usuario _usuario;
    
        #region I Identificable
    	/// <summary>
    	/// Read-only alias for the key, used by GetHashCode; ignored by the serializer because
    	/// IDEncResultado already carries the value.
    	/// </summary>
    	[IgnoreDataMember]
    	public long ID {
    		get { return IDEncResultado; } 
    	}
    	/// <summary>
    	/// Instance and static forms return the same key name and have to be kept in step if the
    	/// key property is renamed.
    	/// </summary>
    	[DataMember]
    	public static string StaticIDPropertyName { 
    		get { return "IDEncResultado"; } 
    	}
    	[IgnoreDataMember]
    	public string IDPropertyName {
    		get { return "IDEncResultado"; } 
    	}
    	/// <summary>
    	/// The key is one property, so both forms of HasOnePropertyID return true.
    	/// </summary>
    	[DataMember]
    	public static bool StaticHasOnePropertyID { 
    		get { return true; } 
    	}
    	[IgnoreDataMember]
    	public bool HasOnePropertyID {
    		get { return true; } 
    	}
        #endregion
    	#region Primitive Properties
        [DataMember]
        public long IDEncResultado
        {
            get { return _iDEncResultado; }
            set
            {
                if (_iDEncResultado != value)
                {
                    // The key may change only while tracking is off or the object is Added;
                    // otherwise the setter throws before writing, e.g. changing 5 to 6 on a
                    // tracked Modified object raises InvalidOperationException and keeps 5. Unlike
                    // the other scalars it records no original value.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDEncResultado' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDEncResultado = value;
                    OnPropertyChanged("IDEncResultado");
                }
            }
        }

        [DataMember]
        public long IDEncuesta
        {
            get { return _iDEncuesta; }
            set
            {
                if (_iDEncuesta != value)
                {
                    // The old key is recorded before the field is overwritten, so the tracker
                    // holds the value from before this change.
                    ChangeTracker.RecordOriginalValue("IDEncuesta", _iDEncuesta);
                    // Outside deserialization, a loaded Encuesta whose key no longer matches is
                    // dropped, so reference and foreign key cannot disagree; during
                    // deserialization the two arrive separately and must not unset each other.
                    if (!IsDeserializing)
                    {
                        if (Encuesta != null && Encuesta.IDEncuesta != value)
                        {
                            Encuesta = null;
                        }
                    }
                    _iDEncuesta = value;
                    OnPropertyChanged("IDEncuesta");
                }
            }
        }

        [DataMember]
        public long IDUsuario
        {
            get { return _iDUsuario; }
            set
            {
                if (_iDUsuario != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUsuario", _iDUsuario);
                    if (!IsDeserializing)
                    {
                        // Same rule as IDEncuesta: a Usuario whose IDUsuario differs from the new
                        // value is set to null through its own setter.
                        if (Usuario != null && Usuario.IDUsuario != value)
                        {
                            Usuario = null;
                        }
                    }
                    _iDUsuario = value;
                    OnPropertyChanged("IDUsuario");
                }
            }
        }

        [DataMember]
        public Nullable<long> IDSucursal
        {
            get { return _iDSucursal; }
            set
            {
                if (_iDSucursal != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursal", _iDSucursal);
                    if (!IsDeserializing)
                    {
                        // The long key is lifted to compare with the nullable value. Setting null
                        // with a Sucursal whose key is 7 loaded unsets Sucursal; FixupSucursal
                        // then writes IDSucursal = null through this setter before this call
                        // finishes, so PropertyChanged for IDSucursal is raised twice.
                        if (Sucursal != null && Sucursal.IDSucursal != value)
                        {
                            Sucursal = null;
                        }
                    }
                    _iDSucursal = value;
                    OnPropertyChanged("IDSucursal");
                }
            }
        }

        [DataMember]
        public System.DateTime Fecha
        {
            get { return _fecha; }
            set
            {
                if (_fecha != value)
                {
                    ChangeTracker.RecordOriginalValue("Fecha", _fecha);
                    _fecha = value;
                    OnPropertyChanged("Fecha");
                }
            }
        }

        [DataMember]
        public bool Finalizada
        {
            get { return _finalizada; }
            set
            {
                if (_finalizada != value)
                {
                    ChangeTracker.RecordOriginalValue("Finalizada", _finalizada);
                    _finalizada = value;
                    OnPropertyChanged("Finalizada");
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
        public Nullable<long> UsrModificacion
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

        /// <summary>
        /// Arrays are compared by reference, so assigning a new array with the same bytes still
        /// counts as a change and marks the object Modified.
        /// </summary>
        [DataMember]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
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
    
    	#endregion

    	#region Navigation Properties
    
    	[DataMember]
        public Encuesta Encuesta
        {
            get { return _encuesta; }
            set
            {
            	if (!ReferenceEquals(_encuesta, value))
                {
                	// With ManualPropertySet on, only the field changes: no previous value is
                	// kept, no fixup runs and nothing is raised. Otherwise the old owner goes to
                	// FixupEncuesta so the inverse link can be undone. Sucursal and Usuario follow
                	// the same steps.
                	var previousValue = ChangeTracker.ManualPropertySet ? default(Encuesta) : _encuesta;
                    _encuesta = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                    	FixupEncuesta(previousValue);
                        OnNavigationPropertyChanged("Encuesta");
                    }
                }
            }
        }

        [DataMember]
        public TrackableCollection<EncuestaResultPreg> ResultadosPreguntas
        {
            get
            {
                if (_resultadosPreguntas == null)
                {
                    _resultadosPreguntas = new TrackableCollection<EncuestaResultPreg>();
                    _resultadosPreguntas.CollectionChanged += FixupResultadosPreguntas;
                }
                return _resultadosPreguntas;
            }
            set
            {
                if (!ReferenceEquals(_resultadosPreguntas, value))
                {
                    // Replacing the whole collection is refused while tracking is on, unless
                    // ManualPropertySet is set, because additions and removals are recorded per
                    // item through CollectionChanged.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");

                    // Handlers move from the old collection to the new one: the CollectionChanged
                    // fixup and each item's HandleCascadeDelete on this tracker, so items of a
                    // replaced collection stop following this object's deletion and the new ones
                    // start.
                    if (_resultadosPreguntas != null)
                    {
                        _resultadosPreguntas.CollectionChanged -= FixupResultadosPreguntas;
                        foreach (var item in _resultadosPreguntas)
                        {
                    	    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _resultadosPreguntas = value;
                    if (_resultadosPreguntas != null)
                    {
                        _resultadosPreguntas.CollectionChanged += FixupResultadosPreguntas;
                        foreach (var item in _resultadosPreguntas)
                        {
                    	    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    // Like the reference setters, this raises PropertyChanged only; navigation
                    // changes never move the state to Modified.
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("ResultadosPreguntas");
                }
            }
        }

        [DataMember]
        public Sucursal Sucursal
        {
            get { return _sucursal; }
            set
            {
            	if (!ReferenceEquals(_sucursal, value))
                {
                	var previousValue = ChangeTracker.ManualPropertySet ? default(Sucursal) : _sucursal;
                    _sucursal = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                    	FixupSucursal(previousValue);
                        OnNavigationPropertyChanged("Sucursal");
                    }
                }
            }
        }

        [DataMember]
        public Usuario Usuario
        {
            get { return _usuario; }
            set
            {
            	if (!ReferenceEquals(_usuario, value))
                {
                	var previousValue = ChangeTracker.ManualPropertySet ? default(Usuario) : _usuario;
                    _usuario = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                    	FixupUsuario(previousValue);
                        OnNavigationPropertyChanged("Usuario");
                    }
                }
            }
        }

        /// <summary>
        /// Every scalar setter ends here. Added and Deleted keep their state; any other state
        /// becomes Modified, so one changed Fecha is enough for the object to be saved as Modified.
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
        /// Implemented explicitly, so handlers attach only through an INotifyPropertyChanged
        /// reference; both raise methods read the private backing event.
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
    
        /// <summary>
        /// Created on first access and hooked to HandleObjectStateChanging. The setter moves that
        /// hook from the old tracker to the new one, so only the current tracker can clear the
        /// navigation properties.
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
        /// Runs on each state change of this object's tracker; only a move to Deleted acts, and
        /// clearing the links through their setters runs the fixups, which take this object out of
        /// its owners' collections.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
    	/// <summary>
    	/// Meant for another tracker's ObjectStateChanging, the way this class attaches each
    	/// EncuestaResultPreg's own handler to its tracker; when that tracker moves to Deleted,
    	/// this object is marked deleted too.
    	/// </summary>
    	internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
    	{
    		if (e.NewState == ObjectState.Deleted)
    		{
    			this.MarkAsDeleted();
    		}
    	}
    
    	/// <summary>
    	/// True between OnDeserializingMethod and OnDeserializedMethod; the foreign-key setters and
    	/// every Fixup method check it so members arriving in any order do not clear or rewire each
    	/// other.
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
    		// Tracking is switched on only after every member is set, so values restored by
    		// deserialization are not recorded as changes.
    		IsDeserializing = false;		
    		ChangeTracker.ChangeTrackingEnabled = true;
    	}
    
        /// <summary>
        /// Each assignment goes through its setter, so with ManualPropertySet off the matching
        /// fixup runs and, with tracking on, the previous reference is recorded as an original
        /// value.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Encuesta = null;
            ResultadosPreguntas.Clear();
            Sucursal = null;
            Usuario = null;
        }
    
        /// <summary>
        /// Keeps both ends in step: removes this from the previous Encuesta's Resultados, adds it
        /// once to the new one and copies its key into IDEncuesta. A null Encuesta leaves
        /// IDEncuesta unchanged, since that key is not nullable.
        /// </summary>
        private void FixupEncuesta(Encuesta previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (previousValue != null && previousValue.Resultados.Contains(this))
            {
                previousValue.Resultados.Remove(this);
            }
                
            if (Encuesta != null)
            {
                if (!Encuesta.Resultados.Contains(this))
                {
                    Encuesta.Resultados.Add(this);
                }
                if (IDEncuesta != Encuesta.IDEncuesta)
                {
                    IDEncuesta = Encuesta.IDEncuesta;
                }
            }
        
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // A reference set back to its recorded original drops the entry instead of
                // recording again, e.g. A to B passes A to RecordOriginalValue, and if A is
                // stored, B back to A finds it and removes it, leaving no pending change for
                // Encuesta.
                if (ChangeTracker.OriginalValues.ContainsKey("Encuesta")
                    && (ReferenceEquals(ChangeTracker.OriginalValues["Encuesta"], Encuesta)))
                {
                    ChangeTracker.OriginalValues.Remove("Encuesta");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Encuesta", previousValue);
                }
                // A newly linked Encuesta that is not yet tracked is started, so it is tracked
                // like this object.
                if (Encuesta != null && !Encuesta.ChangeTracker.ChangeTrackingEnabled)
                {
                    Encuesta.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// IDSucursal is nullable, so clearing Sucursal also writes null to the key unless skipKeys
        /// is true; the one call in this class passes only previousValue, so skipKeys is false
        /// there.
        /// </summary>
        private void FixupSucursal(Sucursal previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (previousValue != null && previousValue.ResultadosEncuestas.Contains(this))
            {
                previousValue.ResultadosEncuestas.Remove(this);
            }
                
            if (Sucursal != null)
            {
                if (!Sucursal.ResultadosEncuestas.Contains(this))
                {
                    Sucursal.ResultadosEncuestas.Add(this);
                }
                if (IDSucursal != Sucursal.IDSucursal)
                {
                    IDSucursal = Sucursal.IDSucursal;
                }
            }
            else if (!skipKeys)
            {
                IDSucursal = null;
            }
        
            // Same original-value bookkeeping as FixupEncuesta, keyed by "Sucursal".
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Sucursal")
                    && (ReferenceEquals(ChangeTracker.OriginalValues["Sucursal"], Sucursal)))
                {
                    ChangeTracker.OriginalValues.Remove("Sucursal");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Sucursal", previousValue);
                }
                if (Sucursal != null && !Sucursal.ChangeTracker.ChangeTrackingEnabled)
                {
                    Sucursal.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupEncuesta against Usuario.ResultadosEncuesta; IDUsuario is not
        /// nullable and keeps its value when Usuario becomes null.
        /// </summary>
        private void FixupUsuario(Usuario previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (previousValue != null && previousValue.ResultadosEncuesta.Contains(this))
            {
                previousValue.ResultadosEncuesta.Remove(this);
            }
                
            if (Usuario != null)
            {
                if (!Usuario.ResultadosEncuesta.Contains(this))
                {
                    Usuario.ResultadosEncuesta.Add(this);
                }
                if (IDUsuario != Usuario.IDUsuario)
                {
                    IDUsuario = Usuario.IDUsuario;
                }
            }
        
            // Same original-value bookkeeping, keyed by "Usuario", and a linked untracked Usuario
            // is started.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Usuario")
                    && (ReferenceEquals(ChangeTracker.OriginalValues["Usuario"], Usuario)))
                {
                    ChangeTracker.OriginalValues.Remove("Usuario");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Usuario", previousValue);
                }
                if (Usuario != null && !Usuario.ChangeTracker.ChangeTrackingEnabled)
                {
                    Usuario.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Runs on each CollectionChanged of ResultadosPreguntas, after the item is already in or
        /// out of the collection, and does nothing while deserializing.
        /// </summary>
        private void FixupResultadosPreguntas(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (EncuestaResultPreg item in e.NewItems)
                {
                    // The child's back reference is set to this object, so adding to the
                    // collection is enough to link both ends.
                    item.Resultado = this;
                    // With tracking on here, an untracked child is started and the addition is
                    // recorded; with tracking off, the child is linked but nothing is recorded.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ResultadosPreguntas", item);
                    }
                    // Subscribed whatever the tracking state, so this tracker moving to Deleted
                    // also deletes the child.
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (EncuestaResultPreg item in e.OldItems)
                {
                    // A removed child loses its Resultado only if it still points here, so a child
                    // already moved to another EncuestaResultado keeps its new owner.
                    if (ReferenceEquals(item.Resultado, this))
                    {
                        item.Resultado = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ResultadosPreguntas", item);
                    }
                    // Unsubscribing keeps a removed child from being deleted along with this
                    // object.
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
        #endregion

        /// <summary>
        /// A positive ID hashes to its value, e.g. 42 gives 42; objects whose ID is 0 or less use
        /// the reference-based hash, so one object's hash changes when its key goes from 0 to a
        /// positive value.
        /// </summary>
        public override int GetHashCode()
        {
            return ID > 0 ? (int)ID : base.GetHashCode();
        }
    }
}
