/*
 * Defines the serializable, self-tracking NotificacionAccion entity. Each scalar setter records
 * the old value in ChangeTracker and calls OnPropertyChanged, which moves the entity to Modified
 * unless it is Added or Deleted, and then raises PropertyChanged. The Fixup methods keep the
 * Notificacion and Usuario references consistent with the IDNotificacion and IDUsuario keys and
 * with the inverse Acciones and AccionesNotificaciones collections. They do this partly by calling
 * the key setters. An IsDeserializing flag, set by the serialization callbacks, suspends this
 * fixup while members arrive. When the tracker switches to Deleted, both references are cleared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data.Entity;
using System.Xml.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Windows;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(Notificacion))]
    [KnownType(typeof(Usuario))]
    public partial class NotificacionAccion : IObjectWithChangeTracker, INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTAuditableEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Read-only alias for the key, backed by the same field as IDNotificacionAccion.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDNotificacionAccion; }
        }
    
        /// <summary>
        /// Gives the key property's name both statically and per instance, matching the
        /// IDNotificacionAccion property below.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDNotificacionAccion"; } }
        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDNotificacionAccion"; } }
    
        /// <summary>
        /// The key is a single property, both statically and per instance.
        /// </summary>
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }
    
        [DataMember]
        public long IDNotificacionAccion
        {
            get { return _iDNotificacionAccion; }
            set
            {
                // Assigning the current value again is a no-op, so it never reaches the key guard
                // below.
                if (_iDNotificacionAccion != value)
                {
                    // Key changes are allowed only while tracking is off or the entity is Added.
                    // For example, a tracked Unchanged entity changing its key from 7 to 8 throws,
                    // while a new Added one may take any key.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDNotificacionAccion' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // Unlike the other properties, the old key is not recorded as an original
                    // value.
                    _iDNotificacionAccion = value;
                    OnPropertyChanged("IDNotificacionAccion");
                }
            }
        }
        private long _iDNotificacionAccion;
    
        [DataMember]
        public int tTipoAccion
        {
            get { return _tTipoAccion; }
            // The setter is internal, so outside code sets the type through the TipoAccion enum
            // wrapper in the other part of the class.
            internal set
            {
                if (_tTipoAccion != value)
                {
                    ChangeTracker.RecordOriginalValue("tTipoAccion", _tTipoAccion);
                    _tTipoAccion = value;
                    OnPropertyChanged("tTipoAccion");
                }
            }
        }
        private int _tTipoAccion;
    
        [DataMember]
        public long IDNotificacion
        {
            get { return _iDNotificacion; }
            set
            {
                if (_iDNotificacion != value)
                {
                    // The old key is recorded before any navigation clearing, so the tracker keeps
                    // the value from before this assignment.
                    ChangeTracker.RecordOriginalValue("IDNotificacion", _iDNotificacion);
                    // Skipped during deserialization, so a Notificacion already filled in is not
                    // dropped while members are still arriving.
                    if (!IsDeserializing)
                    {
                        // A key that points elsewhere detaches the loaded Notificacion. Setting it
                        // to null runs FixupNotificacion, which removes this action from that
                        // object's Acciones. When the fixup itself sets the key, the values match
                        // and nothing is cleared.
                        if (Notificacion != null && Notificacion.IDNotificacion != value)
                        {
                            Notificacion = null;
                        }
                    }
                    _iDNotificacion = value;
                    OnPropertyChanged("IDNotificacion");
                }
            }
        }
        private long _iDNotificacion;
    
        [DataMember]
        public long IDUsuario
        {
            get { return _iDUsuario; }
            set
            {
                if (_iDUsuario != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUsuario", _iDUsuario);
                    // Same rule as for IDNotificacion: a differing IDUsuario detaches the loaded
                    // Usuario, except during deserialization.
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
        private long _iDUsuario;
    
        [DataMember]
        public string Comentarios
        {
            get { return _comentarios; }
            set
            {
                // Strings compare by value, so assigning an equal string records nothing and
                // leaves the state alone.
                if (_comentarios != value)
                {
                    ChangeTracker.RecordOriginalValue("Comentarios", _comentarios);
                    _comentarios = value;
                    OnPropertyChanged("Comentarios");
                }
            }
        }
        private string _comentarios;
    
        [DataMember]
        public bool CerrarNotificacion
        {
            get { return _cerrarNotificacion; }
            set
            {
                if (_cerrarNotificacion != value)
                {
                    ChangeTracker.RecordOriginalValue("CerrarNotificacion", _cerrarNotificacion);
                    _cerrarNotificacion = value;
                    OnPropertyChanged("CerrarNotificacion");
                }
            }
        }
        private bool _cerrarNotificacion;
    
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
                // Nullable comparison treats null and a value as different, so clearing a set
                // value counts as a change.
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
                // Arrays compare by reference, so a new array with identical bytes still counts as
                // a change and is recorded.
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
        public Notificacion Notificacion
        {
            get { return _notificacion; }
            set
            {
                // Uses reference equality, so an equal but distinct Notificacion still counts as a
                // change.
                if (!ReferenceEquals(_notificacion, value))
                {
                    // With ManualPropertySet on, only the field is assigned: no fixup, no
                    // original-value record and no PropertyChanged event.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _notificacion;
                    _notificacion = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupNotificacion(previousValue);
                        OnNavigationPropertyChanged("Notificacion");
                    }
                }
            }
        }
        private Notificacion _notificacion;
    
        [DataMember]
        public Usuario Usuario
        {
            get { return _usuario; }
            set
            {
                // Follows the same rules as the Notificacion setter, using FixupUsuario.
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

        #endregion

        #region ChangeTracking
    
        /// <summary>
        /// The Added and Deleted states are kept, so a pending insert or delete is not turned into
        /// an update. Any other state becomes Modified.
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
        /// Raises the event without touching the state. Any state change comes from the key setter
        /// that the fixup calls.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Explicit implementation, so listeners can subscribe only through an
        /// INotifyPropertyChanged reference.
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
            // Created lazily on first read, so ChangeTracker is never null when read. Every
            // tracker created here gets the deletion handler.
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
                // The handler moves from the old tracker to the new one, so only the current
                // tracker's switch to Deleted clears this object's references.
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
    
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Clearing goes through the navigation setters, so the fixups also remove this action
            // from the parents' collections.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        #endregion
    
        #region Association Fixup
    
        /// <summary>
        /// Cascades a deletion: when the signalled state becomes Deleted, this action is marked
        /// deleted through MarkAsDeleted.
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
            // While this flag is true, the key setters keep navigation references and both fixups
            // return at once.
            IsDeserializing = true;
        }
    
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Every deserialized entity ends with change tracking enabled.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        protected virtual void  ClearNavigationProperties()
        {
            // Each assignment runs its fixup, which detaches this action from the previous
            // parent's collection.
            Notificacion = null;
            Usuario = null;
        }
        
        private void FixupNotificacion(Notificacion previousValue)
        {
            // During deserialization, keys and collections are restored as they arrive, so no
            // fixup is done.
            if (IsDeserializing)
                        {
                            return;
                        }
    
            // The steps run in order: detach from the old parent, attach to the new one, copy its
            // key, then record the original reference.
            if (previousValue != null && previousValue.Acciones.Contains(this))
            {
                previousValue.Acciones.Remove(this);
            }
    
            if (Notificacion != null)
            {
                // The Contains check keeps the action from appearing twice in Acciones.
                if (!Notificacion.Acciones.Contains(this))
                {
                    Notificacion.Acciones.Add(this);
                }
                // Goes through the key setter, which records the old key and may mark the entity
                // Modified. Because the values now match, the setter leaves Notificacion in place.
                IDNotificacion = Notificacion.IDNotificacion;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Returning to the originally recorded parent cancels the change. For example,
                // moving from A to B records A, and moving back from B to A finds A and removes
                // the record.
                if (ChangeTracker.OriginalValues.ContainsKey("Notificacion")
                    && (ChangeTracker.OriginalValues["Notificacion"] == Notificacion))
                {
                    ChangeTracker.OriginalValues.Remove("Notificacion");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Notificacion", previousValue);
                }
                // A newly attached parent whose tracking is off is started through StartTracking.
                if (Notificacion != null && !Notificacion.ChangeTracker.ChangeTrackingEnabled)
                {
                    Notificacion.StartTracking();
                }
            }
        }
        
        /// <summary>
        /// Mirrors FixupNotificacion for the Usuario reference, its AccionesNotificaciones
        /// collection and IDUsuario.
        /// </summary>
        private void FixupUsuario(Usuario previousValue)
        {
            if (IsDeserializing)
                        {
                            return;
                        }
    
            if (previousValue != null && previousValue.AccionesNotificaciones.Contains(this))
            {
                previousValue.AccionesNotificaciones.Remove(this);
            }
    
            if (Usuario != null)
            {
                if (!Usuario.AccionesNotificaciones.Contains(this))
                {
                    Usuario.AccionesNotificaciones.Add(this);
                }
                // Copies the user's key, so IDUsuario and Usuario agree after any assignment
                // outside deserialization.
                IDUsuario = Usuario.IDUsuario;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // As with Notificacion, switching back to the recorded original Usuario removes
                // the record instead of adding one.
                if (ChangeTracker.OriginalValues.ContainsKey("Usuario")
                    && (ChangeTracker.OriginalValues["Usuario"] == Usuario))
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

        #endregion

    }
}
