/*
 * Holds one record tied to a single Usuario: an optional double ObjetivoCantidad, an optional
 * decimal ObjetivoMonto, a PeriodoDesde–PeriodoHasta date pair, audit fields, six spare data slots
 * and a row version. It is a self-tracking entity. Every scalar setter ignores same-value writes,
 * passes the old value to ChangeTracker.RecordOriginalValue, stores the new one and calls
 * OnPropertyChanged. That call moves the tracker to Modified unless the entity is Added or
 * Deleted. The Usuario reference, the IDUsuario key and the user's Objetivos collection are kept
 * in step by FixupUsuario and the IDUsuario setter. The deserialization hooks pause that fixup and
 * switch tracking on at the end, and a move to Deleted drops the Usuario link.
 */
namespace MileLio.Entities
{
    using System;
    using System.ComponentModel;
    using System.Data.Common;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    
    /// <summary>
    /// IsReference makes the data contract serializer write shared objects once and refer back to
    /// them, so this entity and its Usuario, whose Objetivos list points back here, can travel in
    /// one graph without looping; KnownType lets the serializer accept a Usuario on the navigation
    /// member.
    /// </summary>
    [DataContract(IsReference=true)]
    [KnownType(typeof(Usuario))]
    public class ObjetivoUsuario: IObjectWithChangeTracker, INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTAuditableEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Read-only alias of the key used by GetHashCode; it is kept out of serialization so the
        /// key is written only once, under IDObjetivoUsuario.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDObjetivoUsuario; }
        }
    
        /// <summary>
        /// The static and instance members give the same key name and single-key flag, so code can
        /// look up the key column with or without an instance in hand.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDObjetivoUsuario"; } }
        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDObjetivoUsuario"; } }
    
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }
            
    
        /// <summary>
        /// The key may be set freely while tracking is off; once tracking is on it may change only
        /// in the Added state, so a tracked Unchanged or Modified row with key 7 set to 8 throws
        /// before the field changes. Unlike the other scalars, no original value is recorded for
        /// it.
        /// </summary>
        [DataMember]
        public long IDObjetivoUsuario
        {
            get { return _iDObjetivoUsuario; }
            set
            {
                if (_iDObjetivoUsuario != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'IDObjetivoUsuario' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _iDObjetivoUsuario = value;
                    OnPropertyChanged("IDObjetivoUsuario");
                }
            }
        }
        private long _iDObjetivoUsuario;
    
        /// <summary>
        /// The lifted != on nullables treats null and a number as different, so going from null to
        /// 0 counts as a change and records null as the original value.
        /// </summary>
        [DataMember]
        public Nullable<double> ObjetivoCantidad
        {
            get { return _objetivoCantidad; }
            set
            {
                if (_objetivoCantidad != value)
                {
                    ChangeTracker.RecordOriginalValue("ObjetivoCantidad", _objetivoCantidad);
                    _objetivoCantidad = value;
                    OnPropertyChanged("ObjetivoCantidad");
                }
            }
        }
        private Nullable<double> _objetivoCantidad;
    
        [DataMember]
        public Nullable<decimal> ObjetivoMonto
        {
            get { return _objetivoMonto; }
            set
            {
                if (_objetivoMonto != value)
                {
                    ChangeTracker.RecordOriginalValue("ObjetivoMonto", _objetivoMonto);
                    _objetivoMonto = value;
                    OnPropertyChanged("ObjetivoMonto");
                }
            }
        }
        private Nullable<decimal> _objetivoMonto;
    
        /// <summary>
        /// Nothing in this class keeps PeriodoDesde at or before PeriodoHasta; each date is tracked
        /// on its own.
        /// </summary>
        [DataMember]
        public System.DateTime PeriodoDesde
        {
            get { return _periodoDesde; }
            set
            {
                if (_periodoDesde != value)
                {
                    ChangeTracker.RecordOriginalValue("PeriodoDesde", _periodoDesde);
                    _periodoDesde = value;
                    OnPropertyChanged("PeriodoDesde");
                }
            }
        }
        private System.DateTime _periodoDesde;
    
        [DataMember]
        public System.DateTime PeriodoHasta
        {
            get { return _periodoHasta; }
            set
            {
                if (_periodoHasta != value)
                {
                    ChangeTracker.RecordOriginalValue("PeriodoHasta", _periodoHasta);
                    _periodoHasta = value;
                    OnPropertyChanged("PeriodoHasta");
                }
            }
        }
        private System.DateTime _periodoHasta;
    
        /// <summary>
        /// Foreign key to Usuario. It has to stay consistent with the Usuario navigation property,
        /// which is why it does more than the other scalar setters.
        /// </summary>
        [DataMember]
        public long IDUsuario
        {
            get { return _iDUsuario; }
            set
            {
                if (_iDUsuario != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUsuario", _iDUsuario);
                    // While deserializing, the key and the reference arrive separately from the
                    // stream and must not clear each other, so the consistency check is skipped.
                    if (!IsDeserializing)
                    {
                        // If the loaded Usuario has a different ID, the stale reference is
                        // dropped: with Usuario 5 loaded, setting IDUsuario to 9 sets Usuario to
                        // null, which removes this row from user 5's Objetivos before the key
                        // becomes 9.
                        if (this.Usuario != null && !(this.Usuario.IDUsuario == value))
                        {
                            this.Usuario = null;
                        }
                    }
                    _iDUsuario = value;
                    OnPropertyChanged("IDUsuario");
                }
            }
        }
        private long _iDUsuario;
    
        /// <summary>
        /// The creation and modification fields are ordinary tracked values; nothing in this class
        /// fills them in, so they hold whatever callers assign.
        /// </summary>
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
    
        /// <summary>
        /// Dato1 to Dato6 are spare numeric and text slots with the same change-detect, record and
        /// notify sequence as the other scalars.
        /// </summary>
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
    
        /// <summary>
        /// For byte arrays, != compares references, not contents, so assigning any new array
        /// instance counts as a change even if its bytes are equal.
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
        private byte[] _rowVersion;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// Setting the reference runs FixupUsuario, which updates both users' Objetivos lists and
        /// copies the key. Comparing with ReferenceEquals means re-assigning the same instance does
        /// nothing.
        /// </summary>
        [DataMember]
        public Usuario Usuario
        {
            get { return _usuario; }
            set
            {
                if (!ReferenceEquals(_usuario, value))
                {
                    // With ManualPropertySet on, only the field is stored: no previous value is
                    // kept, and no fixup or notification runs, so the collections and IDUsuario
                    // are left for the caller to set.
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
    
        #region PropertyChanged
        /// <summary>
        /// Reached from every scalar setter, including the key. Unchanged becomes Modified, but
        /// Added stays Added so a new row is still inserted, and Deleted stays Deleted so an edit
        /// cannot undo a delete. Listeners are notified afterwards.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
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
        /// Raises PropertyChanged without touching the state. A reference change still marks the
        /// row Modified through the IDUsuario assignment in FixupUsuario when the key actually
        /// changes.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Implemented explicitly, so handlers can be attached only through an
        /// INotifyPropertyChanged reference.
        /// </summary>
        event System.ComponentModel.PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
        #endregion
    
        #region ChangeTracker
        /// <summary>
        /// Created lazily on first access, so reading the tracker never returns null. The new
        /// tracker's ObjectStateChanging is wired to HandleObjectStateChanging at once.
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
            // The handler is moved from the old tracker to the new one. Without the unsubscribe, a
            // later delete on a discarded tracker would still clear this entity's navigation
            // property.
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
        /// Runs before the state change lands. Moving to Deleted clears the Usuario link so the
        /// user's Objetivos collection no longer holds a deleted row.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
           if (e.NewState == ObjectState.Deleted)
           {
              ClearNavigationProperties();
           }
        }
        #endregion
    
        #region Association Fixup
    
        /// <summary>
        /// Event handler form of cascade delete: when the entity raising the event moves to
        /// Deleted, this one is marked deleted too through MarkAsDeleted.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
    
        #endregion
    
        #endregion

        #region Deserialization Methods
    
        /// <summary>
        /// True only between OnDeserializingMethod and OnDeserializedMethod; every fixup routine
        /// and the IDUsuario check return early or skip while it is set.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        /// <summary>
        /// Clears the flag first so later edits get fixup again, then enables change tracking, so
        /// every freshly deserialized instance starts out tracking.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        #endregion
    
        #region Navigation Fixup
    
        /// <summary>
        /// Setting Usuario to null goes through the normal setter, so FixupUsuario removes this row
        /// from the former user's Objetivos. IDUsuario keeps its old value.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        { 
            this.Usuario = null;
        }
    
        /// <summary>
        /// Keeps both sides of the link and the foreign key in step after the Usuario reference
        /// changes, and records the old reference for change tracking.
        /// </summary>
        private void FixupUsuario(Usuario previousValue)
        {
            if (IsDeserializing)
            {
                //no need to fix up if deserializing
                return;
            }
    
            // Detaches from the old owner first, so a move from user A to user B never leaves the
            // row in both lists.
            if (previousValue != null && previousValue.Objetivos.Contains(this))
            {
                previousValue.Objetivos.Remove(this);
            }
    
            // The Contains checks stop double adds when the user's collection fixup has already
            // inserted this row. For example, with A (ID 5) replaced by B (ID 9): A.Objetivos
            // loses the row, B.Objetivos gains it, and IDUsuario becomes 9.
            if (Usuario != null)
            {
                if (!Usuario.Objetivos.Contains(this))
                {
                    Usuario.Objetivos.Add(this);
                }
                // The IDUsuario setter then finds Usuario.IDUsuario equal to the new value, so it
                // keeps the reference instead of clearing it, and the two setters do not loop.
                IDUsuario = Usuario.IDUsuario;
            }
            // Undo bookkeeping. If the new reference equals the stored original, the entry is
            // dropped because the link is back where it began. Otherwise the previous reference is
            // recorded. For example, original A set to B records A, and setting it back to A
            // removes the entry.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Usuario")
                    && (ChangeTracker.OriginalValues["Usuario"] == Usuario))
                {
                    ChangeTracker.OriginalValues.Remove("Usuario");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Usuario", previousValue);
                }
                // A related user whose tracking is off is started, so later edits on that side are
                // recorded too.
                if (Usuario != null && !Usuario.ChangeTracker.ChangeTrackingEnabled)
                {
                    Usuario.StartTracking();
                }
            }
        }

        #endregion
        
        #region GetHashCode
        /// <summary>
        /// IDs above zero hash as the key cast to int. In the default unchecked context, an ID
        /// above int.MaxValue keeps only its low 32 bits, so 4294967297 hashes as 1. Unsaved rows
        /// with ID 0 or less fall back to the object's default hash.
        /// </summary>
        public override int GetHashCode()
        {
            if(this.ID > 0)
                return (int)this.ID;
            
            return base.GetHashCode();
        }
        #endregion
    
    }
}
