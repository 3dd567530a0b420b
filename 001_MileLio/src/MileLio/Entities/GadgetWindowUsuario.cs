/*
 * Self-tracking entity for a user's gadget window. It holds a name, a number, a layout string, the
 * owning user and an optional menu image, plus audit columns, a row version and a collection of
 * gadgets. Each scalar setter records the old value in the ObjectChangeTracker and, through
 * OnPropertyChanged, moves the object to Modified unless it is Added or Deleted. Navigation
 * setters call Fixup methods that keep both ends of each relationship and the matching foreign key
 * in step, and the foreign-key setters drop a navigation whose key no longer matches. While
 * deserializing, IsDeserializing suppresses fixup, and OnDeserializedMethod then switches tracking
 * on.
 */
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using System.Runtime.Serialization;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference = true lets the DataContractSerializer write shared and cyclic references once.
    /// This graph needs it because the window, its user, its image and its gadgets point back at
    /// each other.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Imagen))]
    [KnownType(typeof(GadgetUsuario))]
    [KnownType(typeof(Usuario))]
    public class GadgetWindowUsuario : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Outside deserialization and ManualPropertySet, the backing fields are written only
        /// through the property setters, so the tracker sees every ordinary change.
        /// </summary>
        private long _iDGadgetWindowUsuario;
        private string _nombre;
        private int _numero;
        private string _layout;
        private long _iDUsuario;
        private Nullable<long> _iDImagenMenu;
        private long _usrCreacion;
        private DateTime _fechaCreacion;
        private Nullable<long> _usrModificacion;
        private Nullable<DateTime> _fechaModificacion;
        private Byte[] _rowVersion;
        private TrackableCollection<GadgetUsuario> _gadgetsUsuario;
        private Imagen _imagenMenu;
        private Usuario _usuario;

        public const int HOME_GADGET_WINDOW_NUMBER = -1111;

        /// <summary>
        /// Read-only alias of the key for generic code. It is excluded from serialization so the
        /// key travels once, as IDGadgetWindowUsuario.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get
            {
                return _iDGadgetWindowUsuario;
            }
        }

        /// <summary>
        /// Name of the key property as a string, exposed both statically and per instance so
        /// generic code can find the key with or without an instance.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName
        {
            get
            {
                return "IDGadgetWindowUsuario";
            }
        }

        [IgnoreDataMember]
        public string IDPropertyName
        {
            get
            {
                return "IDGadgetWindowUsuario";
            }
        }

        [DataMember]
        public static bool StaticHasOnePropertyID
        {
            get
            {
                return true;
            }
        }

        [IgnoreDataMember]
        public bool HasOnePropertyID
        {
            get
            {
                return true;
            }
        }

        #region Primitive Properties
    
        [DataMember]
        public long IDGadgetWindowUsuario
        {
            get
            {
                return _iDGadgetWindowUsuario;
            }
            set
            {
                // Once tracking is on, the key may change only while the object is Added; a
                // tracked object in any other state throws. Unlike the other scalar properties, no
                // original value is recorded for the key.
                if (_iDGadgetWindowUsuario != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDGadgetWindowUsuario' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDGadgetWindowUsuario = value;
                    OnPropertyChanged("IDGadgetWindowUsuario");
                }
            }
        }
    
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
                    // Each scalar property follows this pattern: only a real change records the
                    // previous value and raises OnPropertyChanged, so assigning an equal value
                    // leaves the state as it is.
                    ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                    _nombre = value;
                    OnPropertyChanged("Nombre");
                }
            }
        }
    
        [DataMember]
        public int Numero
        {
            get
            {
                return _numero;
            }
            set
            {
                if (_numero != value)
                {
                    ChangeTracker.RecordOriginalValue("Numero", _numero);
                    _numero = value;
                    OnPropertyChanged("Numero");
                }
            }
        }
    
        [DataMember]
        public string Layout
        {
            get
            {
                return _layout;
            }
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
    
        [DataMember]
        public long IDUsuario
        {
            get { return _iDUsuario; }
            set
            {
                if (_iDUsuario != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUsuario", _iDUsuario);
                    // Outside deserialization, a key that no longer matches the loaded Usuario
                    // drops that navigation. Setting Usuario to null runs FixupUsuario, which
                    // removes this window from the old user's GadgetWindows but does not write
                    // IDUsuario, so there is no loop. Example: Usuario.IDUsuario is 5 and
                    // IDUsuario is set to 7; Usuario becomes null and the key becomes 7.
                    if (!IsDeserializing)
                    {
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
        public Nullable<long> IDImagenMenu
        {
            get { return _iDImagenMenu; }
            set
            {
                // The comparison of Nullable<long> is lifted, so null to 3 and 3 to null both
                // count as a change.
                if (_iDImagenMenu != value)
                {
                    ChangeTracker.RecordOriginalValue("IDImagenMenu", _iDImagenMenu);
                    if (!IsDeserializing)
                    {
                        // A mismatching key detaches ImagenMenu. FixupImagenMenu then writes
                        // IDImagenMenu to null through a nested call, but this setter stores the
                        // requested value afterwards. Example: image 3 is attached and 7 is
                        // assigned; the key passes through null and ends at 7.
                        if (ImagenMenu != null && ImagenMenu.IDImagen != value)
                        {
                            ImagenMenu = null;
                        }
                    }
                    _iDImagenMenu = value;
                    OnPropertyChanged("IDImagenMenu");
                }
            }
        }
    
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
    
        [DataMember]
        public DateTime FechaCreacion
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
    
        [DataMember]
        public Nullable<DateTime> FechaModificacion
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
    
        [DataMember]
        public Byte[] RowVersion
        {
            get
            {
                return _rowVersion;
            }
            set
            {
                // Byte arrays compare by reference here, so a new array with the same bytes still
                // counts as a change and is recorded.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }

        #endregion
        #region Navigation Properties
    
        [DataMember]
        public TrackableCollection<GadgetUsuario> GadgetsUsuario
        {
            get
            {
                // The collection is created lazily on first read and wired to FixupGadgetsUsuario,
                // so adds and removes made through the getter always go through fixup.
                if (_gadgetsUsuario == null)
                {
                    _gadgetsUsuario = new TrackableCollection<GadgetUsuario>();
                    _gadgetsUsuario.CollectionChanged += FixupGadgetsUsuario;
                }
                return _gadgetsUsuario;
            }
            set
            {
                if (!ReferenceEquals(_gadgetsUsuario, value))
                {
                    // Replacing the whole collection is allowed only while tracking is off or
                    // ManualPropertySet is on; otherwise it throws.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    // The CollectionChanged handler and each item's cascade-delete handler move
                    // from the old collection to the new one. Items already in the new collection
                    // are not run through FixupGadgetsUsuario, so their GadgetWindow is not set
                    // here.
                    if (_gadgetsUsuario != null)
                    {
                        _gadgetsUsuario.CollectionChanged -= FixupGadgetsUsuario;
                        foreach (var item in _gadgetsUsuario)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _gadgetsUsuario = value;
                    if (_gadgetsUsuario != null)
                    {
                        _gadgetsUsuario.CollectionChanged += FixupGadgetsUsuario;
                        foreach (var item in _gadgetsUsuario)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    // Under ManualPropertySet no notification is raised.
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("GadgetsUsuario");
                }
            }
        }
    
        [DataMember]
        public Imagen ImagenMenu
        {
            get
            {
                return _imagenMenu;
            }
            set
            {
                if (!ReferenceEquals(_imagenMenu, value))
                {
                    // With ManualPropertySet on, the value is stored as is: no previous value is
                    // kept, no fixup runs and no notification is raised.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _imagenMenu;
                    _imagenMenu = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupImagenMenu(previousValue);
                        OnNavigationPropertyChanged("ImagenMenu");
                    }
                }
            }
        }
    
        /// <summary>
        /// Follows the same pattern as ImagenMenu, with FixupUsuario keeping the user's
        /// GadgetWindows and IDUsuario in step.
        /// </summary>
        [DataMember]
        public Usuario Usuario
        {
            get
            {
                return _usuario;
            }
            set
            {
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

        #endregion
        #region ChangeTracking
    
    	#region INotifyPropertyChanged implementation
    
        /// <summary>
        /// Alerts subscribers (WPF client) for the change of a property.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Any scalar change turns Unchanged into Modified. Added and Deleted are left alone,
            // so a new object is still inserted and a deleted one is still removed.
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
        /// Alerts subscribers (WPF client) that a navigation property is being changed.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            // Navigation changes only notify. The state changes through the foreign-key setters
            // that the fixups call.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Explicit implementation backed by a private event, so handlers attach only through the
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
    
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // The tracker is created on first use, so it exists before any setter consults it.
                // HandleObjectStateChanging is hooked when it is created.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // A replacement tracker, for example one set during deserialization, gets
                // HandleObjectStateChanging moved onto it. Cascade-delete handlers added for
                // gadgets stay on the tracker they were added to.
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
        
        /// <summary>
        /// On the move to Deleted, the object detaches itself from its related entities through
        /// ClearNavigationProperties.
        /// </summary>
        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
        
        /// <summary>
        /// When raised from another entity's ObjectStateChanging event, this marks this window
        /// deleted as soon as that entity moves to Deleted.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// True if the object is being deserialized.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        /// <summary>
        /// Handle deserialization.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // While this is set, the foreign-key setters skip their navigation checks and every
            // fixup returns at once, since related objects may not yet be filled in.
            IsDeserializing = true;
        }

        /// <summary>
        /// Handle deserialization.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // After the graph is read, fixup is allowed again and tracking is switched on, so
            // every deserialized instance starts out tracked.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Clears all navigation properties when the object is marked as deleted.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            // Both references are cleared through their setters, so FixupImagenMenu and
            // FixupUsuario remove this window from the related collections. IDImagenMenu becomes
            // null, while IDUsuario keeps its value.
            GadgetsUsuario.Clear();
            ImagenMenu = null;
            Usuario = null;
        }
    
        /// <summary>
        /// With skipKeys true, IDImagenMenu is kept when the image is cleared. The only call in
        /// this class passes the default, false.
        /// </summary>
        private void FixupImagenMenu(Imagen previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // Moves the back-reference from the old image to the new one. Checking Contains first
            // keeps repeated fixups from inserting duplicates.
            if (previousValue != null && previousValue.GadgetWindowsUsuarios.Contains(this))
            {
                previousValue.GadgetWindowsUsuarios.Remove(this);
            }
    
            if (ImagenMenu != null)
            {
                if (!ImagenMenu.GadgetWindowsUsuarios.Contains(this))
                {
                    ImagenMenu.GadgetWindowsUsuarios.Add(this);
                }
                // Writing the key through its setter records the original value and marks the
                // object Modified. The setter's mismatch check does not fire because the keys are
                // now equal.
                IDImagenMenu = ImagenMenu.IDImagen;
            }
            else if (!skipKeys)
            {
                IDImagenMenu = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the reference has returned to the value recorded as original, the change is
                // undone and the entry is dropped; otherwise the previous reference is recorded.
                if (ChangeTracker.OriginalValues.ContainsKey("ImagenMenu")
                    && ChangeTracker.OriginalValues["ImagenMenu"] == ImagenMenu)
                {
                    ChangeTracker.OriginalValues.Remove("ImagenMenu");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ImagenMenu", previousValue);
                }
                // A newly linked image starts tracking too, so its own later changes are captured.
                if (ImagenMenu != null && !ImagenMenu.ChangeTracker.ChangeTrackingEnabled)
                {
                    ImagenMenu.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Follows the same steps as FixupImagenMenu for the owning user, without the skipKeys
        /// option.
        /// </summary>
        private void FixupUsuario(Usuario previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.GadgetWindows.Contains(this))
            {
                previousValue.GadgetWindows.Remove(this);
            }
    
            // There is no branch for a null user: IDUsuario is a non-nullable long and keeps its
            // value when Usuario is cleared.
            if (Usuario != null)
            {
                if (!Usuario.GadgetWindows.Contains(this))
                {
                    Usuario.GadgetWindows.Add(this);
                }
                IDUsuario = Usuario.IDUsuario;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Usuario")
                    && ChangeTracker.OriginalValues["Usuario"] == Usuario)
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
    
        private void FixupGadgetsUsuario(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                // Each added gadget is pointed back at this window. When this object tracks, the
                // gadget starts tracking and is recorded as an addition. Its HandleCascadeDelete
                // is hooked to this tracker, so deleting the window deletes the gadget.
                foreach (GadgetUsuario item in e.NewItems)
                {
                    item.GadgetWindow = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("GadgetsUsuario", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (GadgetUsuario item in e.OldItems)
                {
                    // A removed gadget is unlinked only if it still points here. If it has already
                    // moved to another window, that link stays.
                    if (ReferenceEquals(item.GadgetWindow, this))
                    {
                        item.GadgetWindow = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("GadgetsUsuario", item);
                    }
                    // Unhooking happens whether or not tracking is on, matching the unconditional
                    // hook for added items.
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }

        #endregion

        public override int GetHashCode()
        {
            // Saved objects hash by key, truncated to 32 bits; objects with an ID of 0 or less use
            // the reference hash. Example: ID 42 hashes to 42. The hash therefore changes when the
            // object gets its first positive key.
            return ID > 0L ? (int)ID : base.GetHashCode();
        }

        public void Validate()
        {
            // Normalization goes through the setters, so a trimmed Nombre or a null Layout turned
            // into an empty string is recorded and can mark the object Modified.
            Nombre = Nombre.TrimOrEmpty();
            Layout = Layout ?? String.Empty;

            if (String.IsNullOrEmpty(Nombre))
                throw new InvalidPropertyValueException(this, "Nombre");

            // The user check passes with either a nonzero IDUsuario or an attached Usuario.
            if (IDUsuario == 0L && Usuario == null)
                throw new InvalidPropertyValueException(this, "Usuario");            
        }

        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // No unique key constraints are declared; callers receive null, not an empty list.
            return null;                
        }

        public void CopyTo(GadgetWindowUsuario destino)
        {
            // Values are copied through the destination's setters, so its tracking rules apply. If
            // the destination is tracked and not Added, a differing key throws. Navigation
            // properties and the gadget collection are not copied.
            destino.FechaCreacion = this.FechaCreacion;
            destino.FechaModificacion = this.FechaModificacion;
            destino.IDGadgetWindowUsuario = this.IDGadgetWindowUsuario;
            destino.IDImagenMenu = this.IDImagenMenu;
            destino.IDUsuario = this.IDUsuario;
            destino.Layout = this.Layout;
            destino.Nombre = this.Nombre;
            destino.Numero = this.Numero;
            destino.RowVersion = this.RowVersion;
            destino.UsrCreacion = this.UsrCreacion;
            destino.UsrModificacion = this.UsrModificacion;
        }
    }
}
