/*
 * Defines an authorization record that tracks its own changes and keeps its foreign-key values and
 * its references to users and a point of sale in agreement. Every scalar setter passes the old
 * value to the change tracker and raises a property-changed notification, which also moves the
 * tracker state to Modified. Navigation setters run a matching Fixup method that moves this record
 * between the related objects' collections, copies the related key, and records or discards the
 * original reference. A deserialization flag turns the key-to-reference and reference-to-key
 * syncing off while the serializer fills fields, and the tracker's switch to Deleted clears every
 * reference. Validate trims and checks the text fields and the system-user reference before the
 * entity is used.
 */
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference makes the serializer keep object identity, so the cycle formed by this record
    /// and the collections on Usuario and POS that hold it serializes as shared references instead
    /// of repeating forever; the KnownType entries let those two related types appear in the graph.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Usuario))]
    [KnownType(typeof(POS))]
    public class Autorizacion : IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Read-only alias of the key field, kept out of serialization so the key travels only
        /// once, through IDAutorizacion.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDAutorizacion; }
        }
    
        /// <summary>
        /// Static and instance forms of the same metadata: the key property is named IDAutorizacion
        /// and the key is a single property.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDAutorizacion"; } }
        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDAutorizacion"; } }
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }
    
        [DataMember]
        public long IDAutorizacion
        {
            get { return _iDAutorizacion; }
            // Once tracking is on, the key may change only while the entity is still Added; any
            // other tracked state throws before the field is touched, so no original value or
            // Modified state is recorded for a rejected change.
            set
            {
                if (_iDAutorizacion != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDAutorizacion' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDAutorizacion = value;
                    OnPropertyChanged("IDAutorizacion");
                }
            }
        }
        private long _iDAutorizacion;
    
        [DataMember]
        public string Entidad
        {
            get { return _entidad; }
            set
            {
                if (_entidad != value)
                {
                    ChangeTracker.RecordOriginalValue("Entidad", _entidad);
                    _entidad = value;
                    OnPropertyChanged("Entidad");
                }
            }
        }
        private string _entidad;
    
        [DataMember]
        public long IDEntidad
        {
            get { return _iDEntidad; }
            set
            {
                if (_iDEntidad != value)
                {
                    ChangeTracker.RecordOriginalValue("IDEntidad", _iDEntidad);
                    _iDEntidad = value;
                    OnPropertyChanged("IDEntidad");
                }
            }
        }
        private long _iDEntidad;
    
        [DataMember]
        public Nullable<long> IDUsuarioAutorizaAccion
        {
            get { return _iDUsuarioAutorizaAccion; }
            // If the new key no longer matches the loaded user, the reference is dropped first.
            // Example: user 3 is loaded and the key is set to 5; nulling the reference runs the
            // fixup, which sets this key to null through this same setter, and then the outer call
            // writes 5, so the caller's value wins because the field is assigned after the
            // reference is cleared.
            set
            {
                if (_iDUsuarioAutorizaAccion != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUsuarioAutorizaAccion", _iDUsuarioAutorizaAccion);
                    // While deserializing, the serializer may set keys before references, so the
                    // reference is left alone.
                    if (!IsDeserializing)
                    {
                        if (UsuarioAutorizaAccion != null && UsuarioAutorizaAccion.IDUsuario != value)
                        {
                            UsuarioAutorizaAccion = null;
                        }
                    }
                    _iDUsuarioAutorizaAccion = value;
                    OnPropertyChanged("IDUsuarioAutorizaAccion");
                }
            }
        }
        private Nullable<long> _iDUsuarioAutorizaAccion;
    
        [DataMember]
        public long IDUsuarioAutorizaSistema
        {
            get { return _iDUsuarioAutorizaSistema; }
            // Same key-versus-reference check as IDUsuarioAutorizaAccion, for a non-nullable key,
            // so a cleared reference can never write null back here.
            set
            {
                if (_iDUsuarioAutorizaSistema != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUsuarioAutorizaSistema", _iDUsuarioAutorizaSistema);
                    if (!IsDeserializing)
                    {
                        if (UsuarioAutorizaSistema != null && UsuarioAutorizaSistema.IDUsuario != value)
                        {
                            UsuarioAutorizaSistema = null;
                        }
                    }
                    _iDUsuarioAutorizaSistema = value;
                    OnPropertyChanged("IDUsuarioAutorizaSistema");
                }
            }
        }
        private long _iDUsuarioAutorizaSistema;
    
        [DataMember]
        public string TextoAutorizacion
        {
            get { return _textoAutorizacion; }
            set
            {
                if (_textoAutorizacion != value)
                {
                    ChangeTracker.RecordOriginalValue("TextoAutorizacion", _textoAutorizacion);
                    _textoAutorizacion = value;
                    OnPropertyChanged("TextoAutorizacion");
                }
            }
        }
        private string _textoAutorizacion;
    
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
        private System.DateTime _fecha;
    
        [DataMember]
        public string TextoAutorizacionUsuario
        {
            get { return _textoAutorizacionUsuario; }
            set
            {
                if (_textoAutorizacionUsuario != value)
                {
                    ChangeTracker.RecordOriginalValue("TextoAutorizacionUsuario", _textoAutorizacionUsuario);
                    _textoAutorizacionUsuario = value;
                    OnPropertyChanged("TextoAutorizacionUsuario");
                }
            }
        }
        private string _textoAutorizacionUsuario;
    
        [DataMember]
        public Nullable<long> IDPos
        {
            get { return _iDPos; }
            // Drops a loaded POS whose IDPOS differs from the new key, so the key and the
            // reference cannot disagree after this assignment.
            set
            {
                if (_iDPos != value)
                {
                    ChangeTracker.RecordOriginalValue("IDPos", _iDPos);
                    if (!IsDeserializing)
                    {
                        if (POS != null && POS.IDPOS != value)
                        {
                            POS = null;
                        }
                    }
                    _iDPos = value;
                    OnPropertyChanged("IDPos");
                }
            }
        }
        private Nullable<long> _iDPos;
    
        [DataMember]
        public int EstadoAuditoria
        {
            get { return _estadoAuditoria; }
            set
            {
                if (_estadoAuditoria != value)
                {
                    ChangeTracker.RecordOriginalValue("EstadoAuditoria", _estadoAuditoria);
                    _estadoAuditoria = value;
                    OnPropertyChanged("EstadoAuditoria");
                }
            }
        }
        private int _estadoAuditoria;
    
        [DataMember]
        public string ComentariosAuditoria
        {
            get { return _comentariosAuditoria; }
            set
            {
                if (_comentariosAuditoria != value)
                {
                    ChangeTracker.RecordOriginalValue("ComentariosAuditoria", _comentariosAuditoria);
                    _comentariosAuditoria = value;
                    OnPropertyChanged("ComentariosAuditoria");
                }
            }
        }
        private string _comentariosAuditoria;
    
        [DataMember]
        public Nullable<long> IDUsuarioAuditoria
        {
            get { return _iDUsuarioAuditoria; }
            // Same pattern as the other nullable user keys: a mismatched loaded auditing user is
            // detached before the new key is stored.
            set
            {
                if (_iDUsuarioAuditoria != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUsuarioAuditoria", _iDUsuarioAuditoria);
                    if (!IsDeserializing)
                    {
                        if (UsuarioAuditoria != null && UsuarioAuditoria.IDUsuario != value)
                        {
                            UsuarioAuditoria = null;
                        }
                    }
                    _iDUsuarioAuditoria = value;
                    OnPropertyChanged("IDUsuarioAuditoria");
                }
            }
        }
        private Nullable<long> _iDUsuarioAuditoria;

        #endregion
        #region Navigation Properties
    
        [DataMember]
        public Usuario UsuarioAutorizaAccion
        {
            get { return _usuarioAutorizaAccion; }
            // When ManualPropertySet is on, only the field is replaced: no previous value is kept,
            // no fixup runs and no notification is raised, so collections and keys stay as the
            // caller sets them.
            set
            {
                if (!ReferenceEquals(_usuarioAutorizaAccion, value))
                {
                    Usuario previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _usuarioAutorizaAccion;
                    }
                    _usuarioAutorizaAccion = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUsuarioAutorizaAccion(previousValue);
                        OnNavigationPropertyChanged("UsuarioAutorizaAccion");
                    }
                }
            }
        }
        private Usuario _usuarioAutorizaAccion;
    
        [DataMember]
        public Usuario UsuarioAutorizaSistema
        {
            get { return _usuarioAutorizaSistema; }
            // Same guarded replace-and-fixup sequence as UsuarioAutorizaAccion, delegating to
            // FixupUsuarioAutorizaSistema.
            set
            {
                if (!ReferenceEquals(_usuarioAutorizaSistema, value))
                {
                    Usuario previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _usuarioAutorizaSistema;
                    }
                    _usuarioAutorizaSistema = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUsuarioAutorizaSistema(previousValue);
                        OnNavigationPropertyChanged("UsuarioAutorizaSistema");
                    }
                }
            }
        }
        private Usuario _usuarioAutorizaSistema;
    
        [DataMember]
        public POS POS
        {
            get { return _pOS; }
            // Assigning a different POS triggers FixupPOS, which moves this record from the old
            // POS's Autorizacions to the new one and copies IDPOS into IDPos.
            set
            {
                if (!ReferenceEquals(_pOS, value))
                {
                    POS previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _pOS;
                    }
                    _pOS = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupPOS(previousValue);
                        OnNavigationPropertyChanged("POS");
                    }
                }
            }
        }
        private POS _pOS;
    
        [DataMember]
        public Usuario UsuarioAuditoria
        {
            get { return _usuarioAuditoria; }
            // Assigning a different auditing user triggers FixupUsuarioAuditoria, which updates
            // AutorizacionesAuditadas on both users and IDUsuarioAuditoria.
            set
            {
                if (!ReferenceEquals(_usuarioAuditoria, value))
                {
                    Usuario previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _usuarioAuditoria;
                    }
                    _usuarioAuditoria = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUsuarioAuditoria(previousValue);
                        OnNavigationPropertyChanged("UsuarioAuditoria");
                    }
                }
            }
        }
        private Usuario _usuarioAuditoria;

        #endregion
        #region ChangeTracking
    
        /// <summary>
        /// Added and Deleted states are kept, because turning them into Modified would change what
        /// the tracker later does with the record; every other state becomes Modified on any scalar
        /// change.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Navigation changes only notify; the state change comes from the key setter the fixup
        /// calls, if the key actually changed.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    
        event System.ComponentModel.PropertyChangedEventHandler System.ComponentModel.INotifyPropertyChanged.PropertyChanged { add { _propertyChanged += value; } remove { _propertyChanged -= value; } }
        private event System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            // Created lazily on first access and subscribed at once, so the Deleted handling is in
            // place even for a newly constructed entity.
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            // Unsubscribes from the outgoing tracker before subscribing to the incoming one, so
            // only the current tracker's state changes reach this entity. Setting null is allowed;
            // the next read of ChangeTracker creates a fresh tracker.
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
        /// Moving to Deleted clears all four references, and their fixups remove this record from
        /// the related collections and null the nullable keys.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// Handler with the event's signature that marks this record deleted when the sender
        /// becomes Deleted; nothing in this class subscribes it.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// True only between the serializer's deserializing and deserialized callbacks; key setters
        /// and fixups check it so values restored from the stream do not trigger cross-updates.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    
        [System.Runtime.Serialization.OnDeserializingAttribute()]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        /// <summary>
        /// Tracking is switched on here, after all fields are restored, so the restore itself
        /// records no original values through the fixups.
        /// </summary>
        [System.Runtime.Serialization.OnDeserializedAttribute()]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Each assignment goes through its setter so that fixups and notifications run, unless
        /// ManualPropertySet is on.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            UsuarioAutorizaAccion = null;
            UsuarioAutorizaSistema = null;
            POS = null;
            UsuarioAuditoria = null;
        }

        #endregion
        #region Association Fixup
    
        /// <summary>
        /// Keeps both sides of the link consistent: removes this record from the previous user's
        /// AutorizacionesAccion, adds it to the new user's if absent, and copies the user's
        /// IDUsuario into the key. With skipKeys true, clearing the reference leaves the key value
        /// in place; the setter always uses the default of false.
        /// </summary>
        private void FixupUsuarioAutorizaAccion(Usuario previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.AutorizacionesAccion.Contains(this))
            {
                previousValue.AutorizacionesAccion.Remove(this);
            }
    
            if (UsuarioAutorizaAccion != null)
            {
                if (!UsuarioAutorizaAccion.AutorizacionesAccion.Contains(this))
                {
                    UsuarioAutorizaAccion.AutorizacionesAccion.Add(this);
                }
                IDUsuarioAutorizaAccion = UsuarioAutorizaAccion.IDUsuario;
            }
            else if (!skipKeys)
            {
                IDUsuarioAutorizaAccion = null;
            }
    
            // Setting the reference back to the value already held as original removes the entry,
            // so a round trip from user A to B and back to A leaves no recorded change for this
            // reference; otherwise the previous reference is recorded.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UsuarioAutorizaAccion")
                    && ChangeTracker.OriginalValues["UsuarioAutorizaAccion"] == UsuarioAutorizaAccion)
                {
                    ChangeTracker.OriginalValues.Remove("UsuarioAutorizaAccion");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UsuarioAutorizaAccion", previousValue);
                }
                // A newly attached user that is not tracking is started, so changes made through
                // it from here on are tracked as well.
                if (UsuarioAutorizaAccion != null && !UsuarioAutorizaAccion.ChangeTracker.ChangeTrackingEnabled)
                {
                    UsuarioAutorizaAccion.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Unlike the other fixups, this one updates no collection on the user, and when the
        /// reference becomes null the non-nullable key keeps its last value.
        /// </summary>
        private void FixupUsuarioAutorizaSistema(Usuario previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (UsuarioAutorizaSistema != null)
            {
                IDUsuarioAutorizaSistema = UsuarioAutorizaSistema.IDUsuario;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UsuarioAutorizaSistema")
                    && ChangeTracker.OriginalValues["UsuarioAutorizaSistema"] == UsuarioAutorizaSistema)
                {
                    ChangeTracker.OriginalValues.Remove("UsuarioAutorizaSistema");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UsuarioAutorizaSistema", previousValue);
                }
                if (UsuarioAutorizaSistema != null && !UsuarioAutorizaSistema.ChangeTracker.ChangeTrackingEnabled)
                {
                    UsuarioAutorizaSistema.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same steps as the user fixups, against POS.Autorizacions and IDPos, with the key copied
        /// from IDPOS.
        /// </summary>
        private void FixupPOS(POS previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Autorizacions.Contains(this))
            {
                previousValue.Autorizacions.Remove(this);
            }
    
            if (POS != null)
            {
                if (!POS.Autorizacions.Contains(this))
                {
                    POS.Autorizacions.Add(this);
                }
                IDPos = POS.IDPOS;
            }
            else if (!skipKeys)
            {
                IDPos = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("POS")
                    && ChangeTracker.OriginalValues["POS"] == POS)
                {
                    ChangeTracker.OriginalValues.Remove("POS");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("POS", previousValue);
                }
                if (POS != null && !POS.ChangeTracker.ChangeTrackingEnabled)
                {
                    POS.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same steps against AutorizacionesAuditadas and IDUsuarioAuditoria.
        /// </summary>
        private void FixupUsuarioAuditoria(Usuario previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.AutorizacionesAuditadas.Contains(this))
            {
                previousValue.AutorizacionesAuditadas.Remove(this);
            }
    
            if (UsuarioAuditoria != null)
            {
                if (!UsuarioAuditoria.AutorizacionesAuditadas.Contains(this))
                {
                    UsuarioAuditoria.AutorizacionesAuditadas.Add(this);
                }
                IDUsuarioAuditoria = UsuarioAuditoria.IDUsuario;
            }
            else if (!skipKeys)
            {
                IDUsuarioAuditoria = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UsuarioAuditoria")
                    && ChangeTracker.OriginalValues["UsuarioAuditoria"] == UsuarioAuditoria)
                {
                    ChangeTracker.OriginalValues.Remove("UsuarioAuditoria");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UsuarioAuditoria", previousValue);
                }
                if (UsuarioAuditoria != null && !UsuarioAuditoria.ChangeTracker.ChangeTrackingEnabled)
                {
                    UsuarioAuditoria.StartTracking();
                }
            }
        }

        #endregion

        /// <summary>
        /// A positive key gives the hash directly, truncated to int; for example ID 42 hashes to
        /// 42. Unsaved records with key 0 or less use the reference-based hash from the base class.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0)
                return (int)this.ID;
            else
                return base.GetHashCode();
        }

        #region ISTAuditableEntity memebers
        /// <summary>
        /// Plain auto-properties: setting them records no original value, does not change the
        /// tracker state and raises no notification, and without DataMember the data-contract
        /// serializer does not carry them.
        /// </summary>
        public byte[] RowVersion { get; set; }
        public long UsrCreacion { get; set; }
        public long? UsrModificacion { get; set; }
        public DateTime FechaCreacion { get; set; }
        public DateTime? FechaModificacion { get; set; }
        #endregion

        #region ISTEntity members
        /// <summary>
        /// Changes the entity as well as checking it: the three text fields are replaced by their
        /// trimmed form through their setters, which can record originals and mark the record
        /// Modified. The checks then run in order and throw for the first failure: Entidad, then
        /// TextoAutorizacion, then a missing UsuarioAutorizaSistema id.
        /// </summary>
        public void Validate()
        {
            Entidad = Entidad.TrimOrEmpty();
            TextoAutorizacion = TextoAutorizacion.TrimOrEmpty();
            TextoAutorizacionUsuario = TextoAutorizacionUsuario.TrimOrEmpty();

            if (String.IsNullOrEmpty(Entidad))
                throw new InvalidPropertyValueException(this, "Entidad");
            if (String.IsNullOrEmpty(TextoAutorizacion))
                throw new InvalidPropertyValueException(this, "TextoAutorizacion");
            if (!this.ReferenceNulleableID((Expression<Func<Autorizacion, Usuario>>)(x => x.UsuarioAutorizaSistema)).HasValue)
				throw new InvalidPropertyValueException(this, "UsuarioAutorizaSistema");
        }

        /// <summary>
        /// Returns null rather than an empty list, so callers must treat null as meaning there are
        /// no unique constraints.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return null;
        }
        #endregion

        #region Interfaz ISTEntityHome
        /// <summary>
        /// Null, empty or whitespace-only names return an empty string without calling
        /// ResourceHelper.
        /// </summary>
        public static string GetEntityDisplayName(string entityTypeName)
        {
            if (string.IsNullOrWhiteSpace(entityTypeName))
            {
                return "";
            }
            return ResourceHelper.GetEntytyDisplayName(entityTypeName);
        }
        #endregion

        public MileLio.Commons.Interfaces.ISTEntity EntityTemp { get; set; }
    }
}
