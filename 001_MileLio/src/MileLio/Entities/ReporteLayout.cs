/*
 * Represents a saved report layout: a name, the layout text, a numeric report type, an optional
 * owning Usuario, six general-purpose values Dato1 to Dato6, and audit fields. It follows the same
 * self-tracking pattern as the other entities. Scalar setters record original values and mark the
 * entity Modified. The Usuario setter runs FixupUsuario to keep Usuario.ReporteesLayout and
 * IDUsuario in step. The Tipo_Documento collection reacts to its own CollectionChanged events by
 * setting each added or removed item's Reporte_Layout back-reference. The custom region adds a
 * typed view of tTipo, a name-per-user uniqueness rule, validation, equality by entity and a
 * field-by-field copy.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using UniqueConstraint = MileLio.Commons.Utils.UniqueConstraint;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{

    #region Classes

    /// <summary>
    /// IsReference = true lets the Usuario and TipoDocumento instances that refer back to this
    /// layout serialize it once.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof (Usuario))]
    [KnownType(typeof (TipoDocumento))]
    public class ReporteLayout : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity, IReporteLayout
    {
        #region Primitive Properties
    
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDReporteLayout; }
        }
    	
    	[DataMember]
    	public static string StaticIDPropertyName
    	{
    		get { return "IDReporteLayout"; }
    	}
    	
    	[IgnoreDataMember]
    	public string IDPropertyName
    	{
    		get { return "IDReporteLayout"; }
    	}
    	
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
    	
        [DataMember]
        public long IDReporteLayout
        {
            get { return _iDReporteLayout; }
            set
            {
                // The key is not a foreign key here, so its setter only guards against changes
                // after persistence and has no navigation to reconcile.
                if (_iDReporteLayout != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDReporteLayout' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDReporteLayout = value;
                    OnPropertyChanged("IDReporteLayout");
                }
            }
        }
        private long _iDReporteLayout;
    
        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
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
    
        /// <summary>
        /// The setter is internal; outside the assembly, the type is changed through TipoReporte.
        /// </summary>
        [DataMember]
        public long tTipo
        {
            get { return _tTipo; }
            internal set
            {
                if (_tTipo != value)
                {
                    ChangeTracker.RecordOriginalValue("tTipo", _tTipo);
                    _tTipo = value;
                    OnPropertyChanged("tTipo");
                }
            }
        }
        private long _tTipo;
    
        [DataMember]
        public string Layout
        {
            get { return _layout; }
            set
            {
                if (_layout != value)
                {
                    ChangeTracker.RecordOriginalValue("Layout", _layout);
                    _layout = value;
                    OnPropertyChanged("Layout");
                }
            }
        }
        private string _layout;
    
        [DataMember]
        public Nullable<long> IDUsuario
        {
            get { return _iDUsuario; }
            set
            {
                // Nullable comparison treats null and a value as different, so clearing an
                // IDUsuario of 3 counts as a change.
                if (_iDUsuario != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUsuario", _iDUsuario);
                    if (!IsDeserializing)
                    {
                        // If the loaded Usuario no longer matches, it is dropped. This includes
                        // setting the ID to null while a Usuario is attached: its IDUsuario
                        // differs from null, so Usuario is cleared.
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
        private Nullable<long> _iDUsuario;
    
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
        public DateTime FechaCreacion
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
        private DateTime _fechaCreacion;
    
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
        private Nullable<long> _usrModificacion;
    
        [DataMember]
        public Nullable<DateTime> FechaModificacion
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
        private Nullable<DateTime> _fechaModificacion;
    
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
                // Reference comparison, as in the other entities: a fresh array with identical
                // bytes still counts as a change.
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
        public Usuario Usuario
        {
            get { return _usuario; }
            set
            {
                // The relationship is optional, so unlike an identifying one it has no guard and
                // can be switched in any state.
                if (!ReferenceEquals(_usuario, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _usuario;
                    _usuario = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUsuario(previousValue);
                        OnNavigationPropertyChanged("Usuario");
                    }
                }
            }
        }
        private Usuario _usuario;
    
        [DataMember]
        public TrackableCollection<TipoDocumento> Tipo_Documento
        {
            // Created on first read, with the fixup handler attached, so the getter never returns
            // null.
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
                    // Swapping the whole collection is allowed only while untracked or during a
                    // manual set. A tracked layout must be edited through Add and Remove so the
                    // fixup can record each change.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    // The handler moves from the old collection to the new one. Items already in
                    // the new collection get no fixup, because the handler only reacts to later
                    // changes.
                    if (_tipo_Documento != null)
                    {
                        _tipo_Documento.CollectionChanged -= FixupTipo_Documento;
                    }
                    _tipo_Documento = value;
                    if (_tipo_Documento != null)
                    {
                        _tipo_Documento.CollectionChanged += FixupTipo_Documento;
                    }
                    if(!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Tipo_Documento");
                }
            }
        }
        private TrackableCollection<TipoDocumento> _tipo_Documento;

        #endregion
        #region ChangeTracking
    
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Moves the state to Modified unless it is already Added or Deleted; the Deleted state
            // must not be reverted by the property changes that deletion itself triggers.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            var handler = _propertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        protected virtual void OnNavigationPropertyChanged(String propertyName) 
        {
            var handler = _propertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        [DataMember]
        public ObjectChangeTracker ChangeTracker 
    	{
    		get 
    		{
    			// Lazy creation means any setter can use ChangeTracker before a tracker was
    			// supplied.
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
            // Deleting this layout detaches it from its Usuario and empties Tipo_Documento.
            if(e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Marks this layout deleted when the tracker that raised the event is moving to
            // Deleted.
            if(e.NewState == ObjectState.Deleted)
            {
            	this.MarkAsDeleted();	
            }
        }
        #endregion
        #region Association Fixup
    
        protected bool IsDeserializing { get; private set; }
        
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
        
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // Turning tracking on after the graph is populated means values read from the stream
            // are not recorded as edits.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        protected virtual void ClearNavigationProperties()
        {
            // Setting Usuario to null runs FixupUsuario, which also sets IDUsuario to null.
            Usuario = null;
            Tipo_Documento.Clear();
        }
    
        /// <summary>
        /// skipKeys keeps IDUsuario unchanged when Usuario becomes null; the setter in this class
        /// calls it without that flag, so the key is cleared.
        /// </summary>
        private void FixupUsuario(Usuario previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // Detaches from the previous Usuario's list only if this layout is still in it.
            if (previousValue != null && previousValue.ReporteesLayout.Contains(this))
            {
                previousValue.ReporteesLayout.Remove(this);
            }
    
            if (Usuario != null)
            {
                // The Contains check keeps ReporteesLayout free of duplicates when both ends are
                // set.
                if (!Usuario.ReporteesLayout.Contains(this))
                {
                    Usuario.ReporteesLayout.Add(this);
                }
                IDUsuario = Usuario.IDUsuario;
            }
            else if (!skipKeys)
            {
                IDUsuario = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Going back to the original Usuario drops the recorded original value; any other
                // change records previousValue.
                if (ChangeTracker.OriginalValues.ContainsKey("Usuario")
                    && ChangeTracker.OriginalValues["Usuario"] == Usuario)
                {
                    ChangeTracker.OriginalValues.Remove("Usuario");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Usuario", previousValue);
                }
                // A Usuario that is not yet tracked starts tracking so its later edits are
                // recorded.
                if (Usuario != null && !Usuario.ChangeTracker.ChangeTrackingEnabled)
                {
                    Usuario.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Each added TipoDocumento is pointed at this layout. If this layout is tracked, the item
        /// starts tracking as well and the addition is recorded under Tipo_Documento.
        /// </summary>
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
                    item.Reporte_Layout = this;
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
                // For removed items, the back-reference is cleared only if it still points here.
                // An item already reassigned to another layout keeps its new owner, and the
                // removal is still recorded.
                foreach (TipoDocumento item in e.OldItems)
                {
                    if (ReferenceEquals(item.Reporte_Layout, this))
                    {
                        item.Reporte_Layout = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Tipo_Documento", item);
                    }
                }
            }
        }
        #endregion
    
        public override int GetHashCode()
        {
            // Same hashing rule as the other entities: a positive key cast to int, otherwise the
            // object-based hash.
            if (ID > 0)
                return (int)ID;
            else
                return base.GetHashCode();
        }
    
        #region Custom
        
        public TipoReporte TipoReporte
        {
            // The cast performs no check that tTipo holds a defined TipoReporte member.
            get { return (TipoReporte)tTipo; }
            set { tTipo = (long)value; }
        }
        
        /// <summary>
        /// Gets the unique key properties.
        /// </summary>
        /// <returns></returns>
        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            var uniqueConstraints = new List<UniqueConstraint>();
    
            // The pair is built from Nombre and the Usuario navigation property, not IDUsuario.
            uniqueConstraints.Add(new UniqueConstraint<ReporteLayout>(
                null,
                //Constraint 1: Cannot have duplicatename on same user
                x => x.Nombre,
                x => x.Usuario
                )
            );
    
            return uniqueConstraints;
        }
    
        /// <summary>
        /// ISTEntity implementation. Validates this instance.
        /// </summary>
        /// <exception cref="InvalidPropertyValueException"></exception>
        public void Validate()
        {
            // Layout must be non-null but may be empty, while Nombre must be non-empty. For
            // example, Layout "" with Nombre "A" passes, and Nombre "" fails. The first failing
            // check throws, so Layout is reported before Nombre.
            if (Layout == null)
                throw new InvalidPropertyValueException(this, "Layout");
            if(String.IsNullOrEmpty(Nombre))
                throw new InvalidPropertyValueException(this, "Nombre");
    
        }
    
        /// <summary>
        /// Override Should you use this optimized [a->b] domain logic validation to detect if two objects are the same
        /// </summary>
        /// <returns></returns>
        public override bool Equals(object o)
        {
            // Equality is delegated to IsEntityEqual, not to reference identity.
            return this.IsEntityEqual(o);
        }
    
        public override string ToString()
        {
            // Returns Nombre as it is, which can be null.
            return Nombre;
        }
    
        /// <summary>
        /// Copies only scalar values through the clone's setters, so the clone records each as a
        /// change if it is tracked. RowVersion, Usuario and Tipo_Documento are not copied.
        /// </summary>
        public void CopyTo(ReporteLayout clone)
        {
            clone.Dato1 = Dato1;
            clone.Dato2 = Dato2;
            clone.Dato3 = Dato3;
            clone.Dato4 = Dato4;
            clone.Dato5 = Dato5;
            clone.Dato6 = Dato6;
            // This assignment throws if the clone is tracked, not Added, and has a different key.
            clone.IDReporteLayout = IDReporteLayout;
            clone.Nombre = Nombre;
            // Goes through TipoReporte because the tTipo setter is internal.
            clone.TipoReporte = TipoReporte;
            clone.Layout = Layout;
            // Copying the ID drops any Usuario on the clone whose IDUsuario differs, leaving only
            // the key set.
            clone.IDUsuario = IDUsuario;
            clone.UsrCreacion = UsrCreacion;
            clone.FechaCreacion = FechaCreacion;
            clone.UsrModificacion = UsrModificacion;
            clone.FechaModificacion = FechaModificacion;
        }
    
        #endregion
    }

    #endregion
}
