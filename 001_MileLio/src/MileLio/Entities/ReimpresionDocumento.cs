/*
 * Holds one reprint record of a document as a self-tracking entity that is serialized through
 * DataContract and tied to three parents: Documento, Motivo and POS. Scalar setters record the old
 * value in ChangeTracker before overwriting and then call OnPropertyChanged, which moves an
 * unchanged entity to Modified. Foreign-key setters detach a loaded parent whose key no longer
 * matches. Navigation setters run a Fixup method that moves this entity between the parents'
 * collections, copies the parent key into the foreign key and records the original reference.
 * While IsDeserializing is true that syncing is skipped, and entering the Deleted state clears all
 * three navigations.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System.Linq.Expressions;
using MileLio.Commons.Exceptions.Validation;
namespace MileLio.Entities
{
    /// <summary>
    /// IsReference = true makes the serializer keep object identity, so the cycle between this
    /// entity and its parents' collections is written once instead of recursing; the KnownType list
    /// names the navigation types the graph can carry.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof (Documento))]
    [KnownType(typeof (MotivoReimpresionDocumento))]
    [KnownType(typeof (POS))]
    public class ReimpresionDocumento: IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Read-only alias of the key field; it is left out of the contract because
        /// IDReimpresionDocumento already carries the value, and GetHashCode reads it.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get
            {
                return this._iDReimpresionDocumento;
            }
        }

        /// <summary>
        /// Same key name as IDPropertyName, reachable without an instance.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName
        {
            get
            {
                return "IDReimpresionDocumento";
            }
        }

        [IgnoreDataMember]
        public string IDPropertyName
        {
            get
            {
                return "IDReimpresionDocumento";
            }
        }

        /// <summary>
        /// Reports a single-column key, matching the one key property IDReimpresionDocumento.
        /// </summary>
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
        /// <summary>
        /// Key property: unlike the other scalars it records no original value, and it may only
        /// change while tracking is off or the entity is in the Added state.
        /// </summary>
        [DataMember]
        public long IDReimpresionDocumento
        {
            get
            {
                return _iDReimpresionDocumento;
            }
            set
            {
                if (_iDReimpresionDocumento != value)
                {
                    // Example: a tracked entity loaded with key 5 in Unchanged state that is
                    // assigned 6 throws here, while a new entity in Added state can receive its
                    // key after insertion.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDReimpresionDocumento' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDReimpresionDocumento = value;
                    OnPropertyChanged("IDReimpresionDocumento");
                }
            }
        }
        private long _iDReimpresionDocumento;
        /// <summary>
        /// Each scalar setter follows the same order: skip equal values, record the current value
        /// as original, overwrite, then notify; recording after the overwrite would store the new
        /// value instead.
        /// </summary>
        [DataMember]
        public DateTime FechaHora
        {
            get
            {
                return _fechaHora;
            }
            set
            {
                if (_fechaHora != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaHora", _fechaHora);
                    _fechaHora = value;
                    OnPropertyChanged("FechaHora");
                }
            }
        }
        private DateTime _fechaHora;
        [DataMember]
        public string SeriePreImpOriginal
        {
            get
            {
                return _seriePreImpOriginal;
            }
            set
            {
                if (_seriePreImpOriginal != value)
                {
                    ChangeTracker.RecordOriginalValue("SeriePreImpOriginal", _seriePreImpOriginal);
                    _seriePreImpOriginal = value;
                    OnPropertyChanged("SeriePreImpOriginal");
                }
            }
        }
        private string _seriePreImpOriginal;
        [DataMember]
        public long NumeroPreImpOriginal
        {
            get
            {
                return _numeroPreImpOriginal;
            }
            set
            {
                if (_numeroPreImpOriginal != value)
                {
                    ChangeTracker.RecordOriginalValue("NumeroPreImpOriginal", _numeroPreImpOriginal);
                    _numeroPreImpOriginal = value;
                    OnPropertyChanged("NumeroPreImpOriginal");
                }
            }
        }
        private long _numeroPreImpOriginal;
        /// <summary>
        /// Foreign key to Motivo; when a loaded Motivo carries a different key it is detached so
        /// the reference and the key never disagree.
        /// </summary>
        [DataMember]
        public long IDMotivo
        {
            get
            {
                return _iDMotivo;
            }
            set
            {
                if (_iDMotivo != value)
                {
                    ChangeTracker.RecordOriginalValue("IDMotivo", _iDMotivo);
                    // Skipped during deserialization so restoring this key cannot drop a Motivo
                    // that the serializer has restored.
                    if (!IsDeserializing)
                    {
                        if (Motivo != null && Motivo.IDMotivoReimpDoc != value)
                        {
                            // Goes through the Motivo setter, so FixupMotivo removes this entity
                            // from the old motive's collection; with Motivo now null the fixup
                            // leaves IDMotivo alone. Example: Motivo has IDMotivoReimpDoc 3 and
                            // IDMotivo is set to 7, so Motivo becomes null and then IDMotivo
                            // becomes 7.
                            Motivo = null;
                        }
                    }
                    _iDMotivo = value;
                    OnPropertyChanged("IDMotivo");
                }
            }
        }
        private long _iDMotivo;
        /// <summary>
        /// Foreign key to Documento, kept consistent with the Documento reference in the same way
        /// as IDMotivo.
        /// </summary>
        [DataMember]
        public long IDDocumento
        {
            get
            {
                return _iDDocumento;
            }
            set
            {
                if (_iDDocumento != value)
                {
                    ChangeTracker.RecordOriginalValue("IDDocumento", _iDDocumento);
                    if (!IsDeserializing)
                    {
                        if (Documento != null && Documento.IDDocumento != value)
                        {
                            Documento = null;
                        }
                    }
                    _iDDocumento = value;
                    OnPropertyChanged("IDDocumento");
                }
            }
        }
        private long _iDDocumento;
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
        private long _usrCreacion;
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
        private DateTime _fechaCreacion;
        /// <summary>
        /// Nullable comparison is lifted, so assigning null over null counts as no change and
        /// records nothing.
        /// </summary>
        [DataMember]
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
        private long? _usrModificacion;
        [DataMember]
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
        private DateTime? _fechaModificacion;
        [DataMember]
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
        private double? _dato1;
        [DataMember]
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
        private double? _dato2;
        [DataMember]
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
        private double? _dato3;
        [DataMember]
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
        private string _dato4;
        [DataMember]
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
        private string _dato5;
        [DataMember]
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
        private string _dato6;
        /// <summary>
        /// Arrays are compared by reference, so assigning a new array with identical bytes still
        /// records an original value and marks the entity Modified.
        /// </summary>
        [DataMember]
        public byte[] RowVersion
        {
            get
            {
                return _rowVersion;
            }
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
        private byte[] _rowVersion;
        [DataMember]
        public string Comentario
        {
            get
            {
                return _comentario;
            }
            set
            {
                if (_comentario != value)
                {
                    ChangeTracker.RecordOriginalValue("Comentario", _comentario);
                    _comentario = value;
                    OnPropertyChanged("Comentario");
                }
            }
        }
        private string _comentario;
        /// <summary>
        /// Together with SeriePreImpOriginal and NumeroPreImpOriginal this forms the unique key
        /// returned by GetUniqueKeyProperties.
        /// </summary>
        [DataMember]
        public int Via
        {
            get
            {
                return _via;
            }
            set
            {
                if (_via != value)
                {
                    ChangeTracker.RecordOriginalValue("Via", _via);
                    _via = value;
                    OnPropertyChanged("Via");
                }
            }
        }
        private int _via;
        /// <summary>
        /// Foreign key to POS; a loaded POS whose IDPOS differs is detached, as with the other
        /// foreign keys.
        /// </summary>
        [DataMember]
        public long IDPos
        {
            get
            {
                return _iDPos;
            }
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
        private long _iDPos;
        #endregion
        #region Navigation Properties
        /// <summary>
        /// Compared by reference, not Equals. When ManualPropertySet is true only the field
        /// changes: no fixup, no event, and the previous parent keeps this entity in its
        /// collection.
        /// </summary>
        [DataMember]
        public Documento Documento
        {
            get
            {
                return _documento;
            }
            set
            {
                if (!ReferenceEquals(_documento, value))
                {
                    // The old parent is captured before the overwrite because FixupDocumento needs
                    // it to remove this entity from its collection and to record it as the
                    // original value.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : this._documento;
                    _documento = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupDocumento(previousValue);
                        OnNavigationPropertyChanged("Documento");
                    }
                }
            }
        }
        private Documento _documento;
        [DataMember]
        public MotivoReimpresionDocumento Motivo
        {
            get
            {
                return _motivo;
            }
            set
            {
                if (!ReferenceEquals(_motivo, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : this._motivo;
                    _motivo = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupMotivo(previousValue);
                        OnNavigationPropertyChanged("Motivo");
                    }
                }
            }
        }
        private MotivoReimpresionDocumento _motivo;
        [DataMember]
        public POS POS
        {
            get
            {
                return _pOS;
            }
            set
            {
                if (!ReferenceEquals(_pOS, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : this._pOS;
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
        #endregion
        /// <summary>
        /// Added and Deleted states are kept because a pending insert or delete outranks a
        /// modification; any other state becomes Modified before listeners are told.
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
        /// Raises the event without touching the state; a navigation change reaches the state
        /// through the foreign-key setter that its fixup calls.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Implemented explicitly, so handlers can be attached only through an
        /// INotifyPropertyChanged reference.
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

        /// <summary>
        /// Created lazily on first read, so every setter can use it without a null check. The
        /// setter moves the ObjectStateChanging subscription from the old tracker to the new one,
        /// so the delete handling follows whichever tracker is current.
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
        private ObjectChangeTracker _changeTracker;

        /// <summary>
        /// Entering Deleted clears all three navigations, which through the fixups removes this
        /// entity from its parents' collections.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// Once attached to another tracker's ObjectStateChanging, it marks this entity deleted as
        /// soon as that state becomes Deleted.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// Set only by the two serialization callbacks below.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        /// <summary>
        /// Runs before members are restored, so the foreign-key setters and fixups see the flag and
        /// leave restored references alone.
        /// </summary>
        [OnDeserializing()]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
        /// <summary>
        /// Turning tracking on after the members are restored means only later edits are recorded
        /// as changes.
        /// </summary>
        [OnDeserialized()]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Each assignment runs through its setter, so unless ManualPropertySet is true the fixups
        /// update the parents' collections; the foreign-key values stay as they were.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Documento = null;
            Motivo = null;
            POS = null;
        }

        /// <summary>
        /// Keeps both sides of the Documento relation in step: it leaves the old parent's
        /// collection, joins the new one once, copies its key and records the original reference.
        /// </summary>
        private void FixupDocumento(Documento previousValue)
        {
            if (IsDeserializing)
            {
                // This is nessary to prevent the cleanup below from being run when the object is created
                return;
            }
            // The Contains checks make the fixup safe to repeat, so this entity is neither removed
            // twice nor listed twice in a collection.
            if (previousValue != null && previousValue.ReimpresionesDocumentos.Contains(this))
            {
                previousValue.ReimpresionesDocumentos.Remove(this);
            }
            if (Documento != null)
            {
                if (!Documento.ReimpresionesDocumentos.Contains(this))
                {
                    Documento.ReimpresionesDocumentos.Add(this);
                }
                // The copied key matches Documento.IDDocumento, so the IDDocumento setter keeps
                // this Documento instead of clearing it.
                if (IDDocumento != Documento.IDDocumento)
                {
                    IDDocumento = Documento.IDDocumento;
                }
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Reassigning the originally recorded parent cancels the pending change. Example:
                // Documento A is replaced by B, so A is recorded; B is then replaced by A, the
                // entry equals A and is removed.
                if (ChangeTracker.OriginalValues.ContainsKey("Documento")
                    && (ChangeTracker.OriginalValues["Documento"] == Documento))
                {
                    ChangeTracker.OriginalValues.Remove("Documento");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Documento", previousValue);
                }
                // A newly attached parent that is not yet tracking is started, so its own later
                // changes are recorded as well.
                if (Documento != null && !Documento.ChangeTracker.ChangeTrackingEnabled)
                {
                    Documento.StartTracking();
                }
            }
        }

        /// <summary>
        /// Same steps as FixupDocumento for Motivo, using the motive's ReimpresionesDocumento
        /// collection and its IDMotivoReimpDoc key.
        /// </summary>
        private void FixupMotivo(MotivoReimpresionDocumento previousValue)
        {
            if (IsDeserializing)
            {
                // This is nessary to prevent the cleanup below from being run when the object is created
                return;
            }
            if (previousValue != null && previousValue.ReimpresionesDocumento.Contains(this))
            {
                previousValue.ReimpresionesDocumento.Remove(this);
            }
            if (Motivo != null)
            {
                if (!Motivo.ReimpresionesDocumento.Contains(this))
                {
                    Motivo.ReimpresionesDocumento.Add(this);
                }
                if (IDMotivo != Motivo.IDMotivoReimpDoc)
                {
                    IDMotivo = Motivo.IDMotivoReimpDoc;
                }
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Motivo")
                    && (ChangeTracker.OriginalValues["Motivo"] == Motivo))
                {
                    ChangeTracker.OriginalValues.Remove("Motivo");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Motivo", previousValue);
                }
                if (Motivo != null && !Motivo.ChangeTracker.ChangeTrackingEnabled)
                {
                    Motivo.StartTracking();
                }
            }
        }

        /// <summary>
        /// Same steps as FixupDocumento for POS, using its ReimpresionesDocumentos collection and
        /// its IDPOS key.
        /// </summary>
        private void FixupPOS(POS previousValue)
        {
            if (IsDeserializing)
            {
                // This is nessary to prevent the cleanup below from being run when the object is created
                return;
            }
            if (previousValue != null && previousValue.ReimpresionesDocumentos.Contains(this))
            {
                previousValue.ReimpresionesDocumentos.Remove(this);
            }
            if (POS != null)
            {
                if (!POS.ReimpresionesDocumentos.Contains(this))
                {
                    POS.ReimpresionesDocumentos.Add(this);
                }
                if (IDPos != POS.IDPOS)
                {
                    IDPos = POS.IDPOS;
                }
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("POS")
                    && (ChangeTracker.OriginalValues["POS"] == POS))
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

        #region NotMapped Methods (Not Shown for Foreign DBs)
        /// <summary>
        /// A positive key gives its value cast to int, which keeps only the low 32 bits: 4294967301
        /// (2^32 + 5) hashes to 5. A key of zero or less falls back to the base hash, so the hash
        /// changes once a positive key is assigned.
        /// </summary>
        public override int GetHashCode()
        {
            if (this.ID > 0) 
                return (int) this.ID; 
            else 
                return base.GetHashCode();
        }

        /// <summary>
        /// Trims Comentario through its setter first, so a trimmed value counts as a change. Then
        /// it requires each of Motivo and Documento to be given either as a nonzero key or as a
        /// loaded object, checking Motivo first; POS is not checked.
        /// </summary>
        public void Validate()
	    {
		    this.Comentario = this.Comentario.TrimOrEmpty();
		    
		    // A key of 0 counts as unset; if either the key or the loaded Motivo is present, the
		    // check passes.
		    if (this.IDMotivo == 0 && Motivo == null)
		        throw new InvalidPropertyValueException(this, "Motivo");
			if (this.IDDocumento == 0 && this.Documento == null)
		        throw new InvalidPropertyValueException(this, "Documento");
        }

        /// <summary>
        /// Returns one constraint over SeriePreImpOriginal, NumeroPreImpOriginal and Via, so two
        /// reprints match on this key only if all three values are equal.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            var uks = new List<UniqueConstraint>();
            
			var uk0 = new UniqueConstraint<ReimpresionDocumento>(null, x => x.SeriePreImpOriginal, x => x.NumeroPreImpOriginal, x => x.Via);
			uks.Add(uk0);
            
		    return uks;
        }

        /// <summary>
        /// Equality is delegated to IsEntityEqual, while GetHashCode above relies on ID.
        /// </summary>
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }

        /// <summary>
        /// Shows the document's SerieYNroInterno when Documento is loaded; otherwise shows " @ "
        /// followed by FechaHora in the default format of the current culture.
        /// </summary>
        public override string ToString()
        {
            return Documento != null ? Documento.SerieYNroInterno : " @ " + FechaHora.ToString();
        }
        #endregion
    }
}
