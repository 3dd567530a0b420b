/*
 * Holds one user's placed gadget as an entity that records its own edits: its window, screen
 * position, size, page, type code, settings text and audit columns. Each scalar setter does
 * nothing when the value is unchanged. Otherwise it stores the old value in the ChangeTracker,
 * assigns the new one, and calls OnPropertyChanged, which marks the entity Modified unless it is
 * Added or Deleted and then raises PropertyChanged. The two reference setters copy the related
 * entity's ID into the matching foreign-key field, and start tracking on that entity when this one
 * is tracked and it is not. Deserialization turns tracking on at its end, which locks the key on
 * any entity not in the Added state. Moving to Deleted clears both references.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    /// <summary>
    /// Entidad self-tracking de GadgetUsuarioSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class GadgetUsuario : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// The setters below are what record original values and change the state, so writing these
        /// fields directly skips tracking.
        /// </summary>
        long _iDGadgetUsuario;
        long _iDGadgetWindow;
        int _posicionX;
        int _posicionY;
        long _iDUsuario;
        int _implGadget;
        int _width;
        int _height;
        string _settings;
        int _tGadgetType;
        int _pagina;
        long _usrCreacion;
        DateTime _fechaCreacion;
        long? _usrModificacion;
        DateTime? _fechaModificacion;
        byte[] _rowVersion;
        GadgetWindowUsuario _gadgetWindow;
        Usuario _usuario;

        /// <summary>
        /// Exposes the key under a common name with no setter, so every change to the key goes
        /// through IDGadgetUsuario and its key rule.
        /// </summary>
        public long ID { get { return _iDGadgetUsuario; } }
        /// <summary>
        /// The static and instance forms return the same name and the same single-key flag, so
        /// callers can read them with or without an instance.
        /// </summary>
        public static string StaticIDPropertyName { get { return "IDGadgetUsuario"; } }
        public string IDPropertyName { get { return "IDGadgetUsuario"; } }
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDGadgetUsuario
        {
            get { return _iDGadgetUsuario; }
            set
            {
                if (_iDGadgetUsuario != value)
                {
                    // A change is refused once tracking is on and the entity is anything but
                    // Added. For example, after deserialization enables tracking, setting 7 on an
                    // Unchanged entity whose key is 5 throws. Reassigning the current key returns
                    // early above, so it never throws.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDGadgetUsuario' is part of the object's key and cannot be changed.");
                    // Unlike the other setters, no original value is recorded for the key before
                    // it is overwritten.
                    _iDGadgetUsuario = value;
                    OnPropertyChanged("IDGadgetUsuario");
                }
            }
        }

        [DataMember]
        public long IDGadgetWindow
        {
            get { return _iDGadgetWindow; }
            set
            {
                if (_iDGadgetWindow != value)
                {
                    // Recording the old value before overwriting it keeps the pre-edit value in
                    // the tracker; the same check, record, assign, notify order repeats in every
                    // scalar setter below.
                    ChangeTracker.RecordOriginalValue("IDGadgetWindow", _iDGadgetWindow);
                    _iDGadgetWindow = value;
                    OnPropertyChanged("IDGadgetWindow");
                }
            }
        }

        [DataMember]
        public int PosicionX
        {
            get { return _posicionX; }
            set
            {
                if (_posicionX != value)
                {
                    ChangeTracker.RecordOriginalValue("PosicionX", _posicionX);
                    _posicionX = value;
                    OnPropertyChanged("PosicionX");
                }
            }
        }

        [DataMember]
        public int PosicionY
        {
            get { return _posicionY; }
            set
            {
                if (_posicionY != value)
                {
                    ChangeTracker.RecordOriginalValue("PosicionY", _posicionY);
                    _posicionY = value;
                    OnPropertyChanged("PosicionY");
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
                    _iDUsuario = value;
                    OnPropertyChanged("IDUsuario");
                }
            }
        }

        [DataMember]
        public int ImplGadget
        {
            get { return _implGadget; }
            set
            {
                if (_implGadget != value)
                {
                    ChangeTracker.RecordOriginalValue("ImplGadget", _implGadget);
                    _implGadget = value;
                    OnPropertyChanged("ImplGadget");
                }
            }
        }

        [DataMember]
        public int Width
        {
            get { return _width; }
            set
            {
                if (_width != value)
                {
                    ChangeTracker.RecordOriginalValue("Width", _width);
                    _width = value;
                    OnPropertyChanged("Width");
                }
            }
        }

        [DataMember]
        public int Height
        {
            get { return _height; }
            set
            {
                if (_height != value)
                {
                    ChangeTracker.RecordOriginalValue("Height", _height);
                    _height = value;
                    OnPropertyChanged("Height");
                }
            }
        }

        [DataMember]
        public string Settings
        {
            get { return _settings; }
            set
            {
                // String != compares contents, so assigning an equal string built elsewhere
                // records nothing and leaves the state alone.
                if (_settings != value)
                {
                    ChangeTracker.RecordOriginalValue("Settings", _settings);
                    _settings = value;
                    OnPropertyChanged("Settings");
                }
            }
        }

        [DataMember]
        public int tGadgetType
        {
            get { return _tGadgetType; }
            set
            {
                if (_tGadgetType != value)
                {
                    ChangeTracker.RecordOriginalValue("tGadgetType", _tGadgetType);
                    _tGadgetType = value;
                    OnPropertyChanged("tGadgetType");
                }
            }
        }

        [DataMember]
        public int Pagina
        {
            get { return _pagina; }
            set
            {
                if (_pagina != value)
                {
                    ChangeTracker.RecordOriginalValue("Pagina", _pagina);
                    _pagina = value;
                    OnPropertyChanged("Pagina");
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
                // DateTime equality compares ticks, so the same instant stored with a different
                // Kind still counts as unchanged.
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
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // Arrays are compared by reference here, so a new array with identical bytes still
                // records the old array and marks the entity Modified.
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
        public GadgetWindowUsuario GadgetWindow
        {
            get { return _gadgetWindow; }
            set
            {
                // ReferenceEquals is used instead of the overridden Equals, so a different
                // instance with the same ID still counts as a change.
                if (!ReferenceEquals(_gadgetWindow, value))
                {
                    ChangeTracker.RecordOriginalValue("GadgetWindow", _gadgetWindow);
                    _gadgetWindow = value;
                    // For example, assigning a window whose ID is 12 while IDGadgetWindow is 3
                    // sets IDGadgetWindow to 12 through its setter, which records 3 and can mark
                    // this entity Modified. Assigning null leaves IDGadgetWindow as it was,
                    // because the field cannot hold null.
                    if (value != null)
                        IDGadgetWindow = value.ID;
                    // Brings a newly attached entity under tracking so that edits made to it later
                    // are recorded too.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    // Reference changes only notify listeners; the state changes only through the
                    // foreign-key setter above.
                    OnNavigationPropertyChanged("GadgetWindow");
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
                    ChangeTracker.RecordOriginalValue("Usuario", _usuario);
                    _usuario = value;
                    // The same as GadgetWindow: the user's ID flows into IDUsuario, and null
                    // leaves IDUsuario unchanged.
                    if (value != null)
                        IDUsuario = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("Usuario");
                }
            }
        }
        #endregion

        /// <summary>
        /// Copies the key, foreign keys, layout, type, page, settings and audit values onto destino
        /// through its own setters. Destino therefore records originals and may become Modified.
        /// RowVersion and the two references are not assigned. If destino has a different key and
        /// is tracked in any state but Added, the first assignment throws before anything else is
        /// copied.
        /// </summary>
        public void CopyTo(GadgetUsuario destino)
        {
            if (destino == null) throw new ArgumentNullException(nameof(destino));
            destino.IDGadgetUsuario = this.IDGadgetUsuario;     // the saved gadget's new ID goes back to the caller's
            destino.IDGadgetWindow = this.IDGadgetWindow;
            destino.PosicionX = this.PosicionX;
            destino.PosicionY = this.PosicionY;
            destino.IDUsuario = this.IDUsuario;
            destino.ImplGadget = this.ImplGadget;
            destino.Width = this.Width;
            destino.Height = this.Height;
            destino.Settings = this.Settings;
            destino.tGadgetType = this.tGadgetType;
            destino.Pagina = this.Pagina;
            destino.UsrCreacion = this.UsrCreacion;
            destino.FechaCreacion = this.FechaCreacion;
            destino.UsrModificacion = this.UsrModificacion;
            destino.FechaModificacion = this.FechaModificacion;
        }

        #region ChangeTracking
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are left as they are, so a pending insert or delete is not turned
            // into an update; any other state becomes Modified.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The event is implemented explicitly, so subscribers must go through
        /// INotifyPropertyChanged; the handlers are stored in the private _propertyChanged
        /// delegate.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        event PropertyChangedEventHandler _propertyChanged;
        ObjectChangeTracker _changeTracker;

        /// <summary>
        /// Serialized with the entity, so its recorded state and originals travel with it.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Created on first read, so every setter can use ChangeTracker without a null
                // check; the new tracker is wired to HandleObjectStateChanging at once.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Unsubscribing first stops a replaced tracker from clearing this entity's
                // references later. Assigning null leaves the field empty until the next read
                // creates a fresh tracker.
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Only a move to Deleted clears the references; the foreign-key fields keep their
            // values because the null branches in the setters do not touch them.
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        /// <summary>
        /// Has the signature of an ObjectStateChanging handler, so it can listen on another
        /// entity's tracker and mark this entity deleted when that one is deleted.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted) this.MarkAsDeleted();
        }

        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Stays true from the start of deserialization until OnDeserializedMethod runs.
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Entities arriving through serialization start tracked, and from then on the key rule
            // in IDGadgetUsuario applies.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Each reference is set to null through its setter, so the old reference is recorded and
        /// PropertyChanged is raised for each.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            GadgetWindow = null;
            Usuario = null;
        }
        #endregion

        public override int GetHashCode()
        {
            // A positive ID is its own hash, for example 42 gives 42. An unsaved entity with ID 0
            // uses the reference hash, so its hash changes once it receives an ID. IDs above
            // int.MaxValue are truncated in the default unchecked context; for example, 4294967297
            // gives 1.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            // Equality is decided by IsEntityEqual, so any change there must stay consistent with
            // the ID-based hash above.
            return this.IsEntityEqual(o);
        }

        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // Returns a new empty list on each call, meaning no unique keys are declared for this
            // entity.
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// Has no checks; any rules must be added here or in an override.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
