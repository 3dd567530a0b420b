/*
 * Holds one identity document type as a self-tracking entity: a name, a mask, audit fields, six
 * generic data slots, a row version, a flag and two related collections, ClientesRetail and
 * Empresas. Each scalar setter skips equal values, passes the old value to the ChangeTracker, then
 * raises a property change that moves the state to Modified unless it is Added or Deleted. The
 * collections are created on first read and wired to fixup handlers that set each item's
 * back-reference and record additions and removals while tracking is on. During deserialization
 * fixup is suspended, and tracking is switched on once it ends.
 */
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using MileLio.Commons.Exceptions.Validation;
using System.Collections.Generic;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference = true makes the data contract serializer keep object identity, so shared
    /// related objects and the back-references set by fixup serialize as references instead of
    /// repeated copies; the KnownType entries let ClienteRetail and Empresa appear in the graph.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(ClienteRetail))]
	[KnownType(typeof(Empresa))]
    public class TipoDocumentoIdentidad : MileLio.Commons.Interfaces.ISTEntity, IObjectWithChangeTracker, INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTAuditableEntity
    {
        /// <summary>
        /// Key value behind both ID and IDTipoDocumentoIdentidad; it stays 0 until assigned, and
        /// GetHashCode uses it only once it is above 0.
        /// </summary>
        private long _iDTipoDocumentoIdentidad;
        private string _nombre;
        private string _mascara;
        private long _usrCreacion;
        private DateTime _fechaCreacion;
        private long? _usrModificacion;
        private DateTime? _fechaModificacion;
        private double? _dato1;
        private double? _dato2;
        private double? _dato3;
        private string _dato4;
        private string _dato5;
        private string _dato6;
        /// <summary>
        /// Kept as an array reference, and the RowVersion setter compares references, so assigning
        /// a new array with the same bytes still counts as a change.
        /// </summary>
        private byte[] _rowVersion;
        private bool _borrado;
        private TrackableCollection<ClienteRetail> _clientesRetail;
        private TrackableCollection<Empresa> _empresas;

        /// <summary>
        /// Throws InvalidPropertyValueException naming "Nombre" when the name is null or empty
        /// after trimming.
        /// </summary>
        public void Validate()
        {
            // The TrimOrEmpty result goes back through the Nombre setter before the check, so it
            // is recorded as a change and can mark the entity Modified even when validation then
            // throws.
            Nombre = Nombre.TrimOrEmpty();
            if (string.IsNullOrEmpty(Nombre)) throw new InvalidPropertyValueException(this, "Nombre");
        }

        /// <summary>
        /// Returns a list holding one constraint whose only member is Nombre; the constraint's
        /// first argument is passed as null.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
        var cs = new List<UniqueConstraint>();

            cs.Add(new UniqueConstraint<TipoDocumentoIdentidad>
            (
                null,
                new Expression<System.Func<TipoDocumentoIdentidad, object>>[] 
                { 
                    x => x.Nombre, 

                }
            ));

            return cs;
        }

        #region Primitive Properties

        [IgnoreDataMember]
        public long ID
        {
            // Read-only view of the key for the common entity interfaces; it is not serialized
            // because IDTipoDocumentoIdentidad already carries the same value.
            get { return _iDTipoDocumentoIdentidad; }
        }

        [DataMember]
        public static string StaticIDPropertyName { get { return "IDTipoDocumentoIdentidad"; } }

        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDTipoDocumentoIdentidad"; } }

        /// <summary>
        /// Both flags report a single-property key, matching the one long key below.
        /// </summary>
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }

        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }

        [DataMember]
        public long IDTipoDocumentoIdentidad
        {
            get { return _iDTipoDocumentoIdentidad; }
            set
            {
                // Key changes are allowed while tracking is off or the state is Added; with
                // tracking on and state Unchanged, setting 5 to 7 throws and the field keeps 5.
                // Unlike the other setters, no original value is recorded.
                if (_iDTipoDocumentoIdentidad != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDTipoDocumentoIdentidad' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _iDTipoDocumentoIdentidad = value;

                    OnPropertyChanged("IDTipoDocumentoIdentidad");
                }
            }
        }

        

        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set
            {
                // The equality guard means assigning the same value leaves the tracker and the
                // state untouched; on a real change the old value goes to RecordOriginalValue
                // first, then the field changes, then OnPropertyChanged may set Modified.
                if (_nombre != value)
                {
                    ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                    _nombre = value;
                    OnPropertyChanged("Nombre");
                }
            }
        }
 
        [DataMember]
        public string Mascara
        {
            get { return _mascara; }
            set
            {
                if (_mascara != value)
                {
                    ChangeTracker.RecordOriginalValue("Mascara", _mascara);
                    _mascara = value;
                    OnPropertyChanged("Mascara");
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
 
        [DataMember]
        public long? UsrModificacion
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
        public DateTime? FechaModificacion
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
 
        [DataMember]
        public double? Dato1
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
 
        [DataMember]
        public double? Dato2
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
 
        [DataMember]
        public double? Dato3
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
 
        [DataMember]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // Reference comparison, so two arrays with equal contents are treated as different
                // values.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }

        [DataMember]
        public bool Borrado
        {
            get { return _borrado; }
            set
            {
                // Setting this flag is an ordinary scalar change: it records the old value and may
                // set Modified, and it neither marks the entity deleted nor clears the
                // collections.
                if (_borrado != value)
                {
                    ChangeTracker.RecordOriginalValue("Borrado", _borrado);
                    _borrado = value;
                    OnPropertyChanged("Borrado");
                }
            }
        }

        #endregion Primitive Properties

        #region Navigation Properties

        [DataMember]
        public TrackableCollection<ClienteRetail> ClientesRetail
        {
            get
            {
                // Created lazily, so the getter never returns null; the fixup handler is hooked at
                // creation so items added later get their back-reference.
                if (_clientesRetail == null)
                {
                    _clientesRetail = new TrackableCollection<ClienteRetail>();
                    _clientesRetail.CollectionChanged += FixupClientesRetail;
                }
                return _clientesRetail;
            }
            set
            {
                if (!ReferenceEquals(_clientesRetail, value))
                {
                    // With tracking on, replacing the whole collection is refused unless
                    // ManualPropertySet is true; the fixup handler is then moved from the old
                    // collection to the new one so only the current instance drives fixup.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_clientesRetail != null)
                    {
                        _clientesRetail.CollectionChanged -= FixupClientesRetail;
                    }
                    _clientesRetail = value;
                    if (_clientesRetail != null)
                    {
                        _clientesRetail.CollectionChanged += FixupClientesRetail;
                    }
                    // Navigation changes notify listeners but, unlike OnPropertyChanged, leave the
                    // object state as it is.
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ClientesRetail");
                }
            }
        }
        [DataMember]
        public TrackableCollection<Empresa> Empresas
        {
            get
            {
                // Same lazy creation and handler wiring as ClientesRetail, using FixupEmpresas.
                if (_empresas == null)
                {
                    _empresas = new TrackableCollection<Empresa>();
                    _empresas.CollectionChanged += FixupEmpresas;
                }
                return _empresas;
            }
            set
            {
                if (!ReferenceEquals(_empresas, value))
                {
                    // Same replacement rules as ClientesRetail: refused while tracking unless
                    // ManualPropertySet, and the handler follows the current collection.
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
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Empresas");
                }
            }
        }

        #endregion Navigation Properties

        #region Change Tracking

        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Any state other than Added or Deleted becomes Modified, so a new entity stays Added
            // and a deleted one stays Deleted; this runs whether or not ChangeTrackingEnabled is
            // true.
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
        /// Implemented explicitly, so subscribers reach it only through an INotifyPropertyChanged
        /// reference.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        private event PropertyChangedEventHandler _propertyChanged;

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Created lazily with the state-changing handler attached; the setter detaches the
                // handler from the old tracker and attaches it to the new one, so the Deleted
                // cleanup follows whichever tracker is current.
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
            // A move to Deleted empties both related collections through
            // ClearNavigationProperties; other state changes do nothing here.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// Shaped for another object's ObjectStateChanging event: when that object's new state is
        /// Deleted, this entity is marked deleted through MarkAsDeleted.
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
            // While this is true both fixup handlers return at once, so items placed in the
            // collections by the serializer neither get their back-reference reassigned nor are
            // recorded as additions.
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // After deserialization tracking is switched on, so later edits are recorded and the
            // fixup handlers run normally.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Virtual, so a derived type can override it to clear more; reading each property first
        /// creates the collection if it was still null.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
    		ClientesRetail.Clear();
    		Empresas.Clear();
        }

        #endregion

        #region Association Fixup

        private void FixupClientesRetail(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (ClienteRetail item in e.NewItems)
                {
                    // Each added item is pointed back at this entity; if this entity is tracking,
                    // the item is made to track too before the addition is recorded.
                    item.TipoDocIdentidad = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ClientesRetail", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (ClienteRetail item in e.OldItems)
                {
                    // The back-reference is cleared only if it still points here, so an item
                    // already reassigned to another TipoDocumentoIdentidad keeps that link.
                    if (ReferenceEquals(item.TipoDocIdentidad, this))
                    {
                        item.TipoDocIdentidad = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        // Removals are recorded only while tracking is on; with tracking off the
                        // item is unlinked but nothing is logged.
                        ChangeTracker.RecordRemovalFromCollectionProperties("ClientesRetail", item);
                    }
                }
            }
        }
 
        private void FixupEmpresas(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (Empresa item in e.NewItems)
                {
                    // Empresa items are linked through TipoDocumentoIdentidadDefault, not through
                    // a property named after this collection.
                    item.TipoDocumentoIdentidadDefault = this;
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
                foreach (Empresa item in e.OldItems)
                {
                    // Same guard as for ClientesRetail: only a link that still points here is
                    // cleared.
                    if (ReferenceEquals(item.TipoDocumentoIdentidadDefault, this))
                    {
                        item.TipoDocumentoIdentidadDefault = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Empresas", item);
                    }
                }
            }
        }
 
		#endregion Association Fixup

        public override int GetHashCode()
			{
				// IDs above 0 hash to the key cast to int, which keeps the low 32 bits in an
				// unchecked context, so 4294967297 hashes to 1; an entity whose key is still 0
				// falls back to the object's default hash.
				if (ID > 0) return (int)ID;
				return base.GetHashCode();
			}
		
        /// <summary>
        /// Returns null when Nombre has not been set.
        /// </summary>
        public override string ToString() { return Nombre; }

        /// <summary>
        /// Equality is handed entirely to IsEntityEqual.
        /// </summary>
        public override bool Equals(object o) { return this.IsEntityEqual(o); }
	}
}
