/*
 * Holds one named view that belongs to a parent ConsultaSQL and keeps itself in step with change
 * tracking. Every scalar setter records the old value in the ObjectChangeTracker and then calls
 * OnPropertyChanged, which marks the entity Modified unless it is Added or Deleted. The
 * ConsultaSQL navigation property, the parent's Views collection and the IDConsultaSQL foreign key
 * are kept consistent by FixupConsultaSQL. This syncing is switched off while the deserialization
 * callbacks have IsDeserializing set. Deleting the entity clears its navigation, and a cascade
 * from the parent marks it deleted. Validate, GetUniqueKeyProperties and Equals supply the checks
 * and the identity used around persistence.
 */
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Linq.Expressions;

namespace MileLio.Entities
{   
    /// <summary>
    /// IsReference = true makes the serializer write each object once and refer back to it, so the
    /// loop between this view and its parent's Views collection can be serialized. KnownType lets a
    /// ConsultaSQL instance be read back through the navigation property.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(ConsultaSQL))]
    public class ConsultaSQLView : IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties

        /// <summary>
        /// Read-only alias of the key field, left out of serialization; GetHashCode relies on it.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDConsultaSQLView; }
        }

        /// <summary>
        /// The key property's name as a string, matching IDConsultaSQLView below, so callers can
        /// find the key without an instance.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDConsultaSQLView"; }
        }

        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return StaticIDPropertyName; }
        }

        /// <summary>
        /// The key is a single property (IDConsultaSQLView), so this is always true.
        /// </summary>
        [DataMember]
        public static bool StaticHasOnePropertyID
        {
            get { return true; }
        }

        [IgnoreDataMember]
        public bool HasOnePropertyID
        {
            get { return StaticHasOnePropertyID; }
        }
        /// <summary>
        /// Backing field for the primary key, also returned by ID.
        /// </summary>
        private long _iDConsultaSQLView;
        [DataMember]
        public long IDConsultaSQLView
        {
            get { return _iDConsultaSQLView; }
            // The key may change only while tracking is off or the entity is Added. For example, a
            // tracked Unchanged entity going from 5 to 6 throws, while an Added one accepts it.
            // Unlike the other setters, no original value is recorded.
            set
            {
                if (_iDConsultaSQLView != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDConsultaSQLView' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDConsultaSQLView = value;
                    OnPropertyChanged("IDConsultaSQLView");
                }
            }
        }

        private string _nombre;
        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set
            {
                if (_nombre != value)
                {
                    // The old value is recorded before the field is overwritten, so the tracker
                    // sees the value being replaced; swapping these two lines would record the new
                    // value instead.
                    ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                    _nombre = value;
                    OnPropertyChanged("Nombre");
                }
            }
        }

        private int _tTipoVista;
        [DataMember]
        public int tTipoVista
        {
            get { return _tTipoVista; }
            set
            {
                if (_tTipoVista != value)
                {
                    // Raw integer storage for the TipoView enum; TipoView reads and writes through
                    // this setter, so it is tracked too.
                    ChangeTracker.RecordOriginalValue("tTipoVista", _tTipoVista);
                    _tTipoVista = value;
                    OnPropertyChanged("tTipoVista");
                }
            }
        }
        private string _layout;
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

        private long _iDConsultaSQL;
        [DataMember]
        public long IDConsultaSQL
        {
            get { return _iDConsultaSQL; }
            set
            {
                if (_iDConsultaSQL != value)
                {
                    // The old key is recorded before the reference check below, which may itself
                    // record the old ConsultaSQL through FixupConsultaSQL.
                    ChangeTracker.RecordOriginalValue("IDConsultaSQL", _iDConsultaSQL);
                    // Outside deserialization, pointing the key at a different parent drops a
                    // loaded ConsultaSQL whose key no longer matches. Its setter then removes this
                    // view from the old parent's Views. Setting null does not touch IDConsultaSQL,
                    // so the new key value stays.
                    if (!IsDeserializing)
                    {
                        if (ConsultaSQL != null && ConsultaSQL.IDConsultaSQL != value)
                        {
                            ConsultaSQL = null;
                        }
                    }
                    _iDConsultaSQL = value;
                    OnPropertyChanged("IDConsultaSQL");
                }
            }
        }

        private long _usrCreacion;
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

        private DateTime _fechaCreacion;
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

        private Nullable<long> _usrModificacion;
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

        private Nullable<DateTime> _fechaModificacion;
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

        private Nullable<double> _dato1;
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

        private Nullable<double> _dato2;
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

        private Nullable<double> _dato3;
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

        private string _dato4;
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

        private string _dato5;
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

        private string _dato6;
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

        /// <summary>
        /// Byte arrays are compared by reference here, so assigning a new array with the same bytes
        /// still counts as a change and is recorded.
        /// </summary>
        private byte[] _rowVersion;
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

        private Nullable<int> _iDInternoR2B;
        [DataMember]
        public Nullable<int> IDInternoR2B
        {
            get { return _iDInternoR2B; }
            set
            {
                if (_iDInternoR2B != value)
                {
                    ChangeTracker.RecordOriginalValue("IDInternoR2B", _iDInternoR2B);
                    _iDInternoR2B = value;
                    OnPropertyChanged("IDInternoR2B");
                }
            }
        }

        #endregion

        #region Navigation Properties
    
        private ConsultaSQL _consultaSQL;
        [DataMember]
        public ConsultaSQL ConsultaSQL
        {
            get { return _consultaSQL; }
            set
            {
                // Only a different object counts as a change; reassigning the same instance does
                // nothing.
                if (!ReferenceEquals(_consultaSQL, value))
                {
                    ConsultaSQL previousValue = null;
                    // With ManualPropertySet on, only the field is assigned: no fixup, no
                    // notification, and the previous value is not kept.
                    if (!ChangeTracker.ManualPropertySet) previousValue = _consultaSQL;
    		        _consultaSQL = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupConsultaSQL(previousValue);
                        // Unlike OnPropertyChanged, this does not change the tracker state. The
                        // Modified state comes from the IDConsultaSQL assignment inside the fixup.
                        OnNavigationPropertyChanged("ConsultaSQL");
                    }
                }
            }
        }
        #endregion
        #region INotifyPropertyChanged

        /// <summary>
        /// Added and Deleted are kept as they are, so editing a new or deleted entity does not turn
        /// it into Modified. Listeners are notified after the state update.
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

        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// The event is implemented explicitly and stored in the private _propertyChanged field, so
        /// the two On...Changed methods can raise it.
        /// </summary>
        event System.ComponentModel.PropertyChangedEventHandler System.ComponentModel.INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
        #endregion
        #region ChangeTracking
    
        private ObjectChangeTracker _changeTracker;
    
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            // Created lazily on first access and subscribed straight away, so even an entity that
            // never got a tracker clears its navigation when deleted.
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
               // The handler moves from the old tracker to the new one. Only the current tracker's
               // state changes then trigger ClearNavigationProperties, and a replaced tracker
               // stops calling back into this entity.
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
            // When the entity is deleted, the parent link is cleared. Through the ConsultaSQL
            // setter this removes the view from the parent's Views.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        // This entity type is the dependent end in at least one association that performs cascade deletes.
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Other state transitions of the principal are ignored; only a move to Deleted
            // cascades.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
    
        /// <summary>
        /// True only between the OnDeserializing and OnDeserialized callbacks. While it is set, the
        /// IDConsultaSQL setter and FixupConsultaSQL skip syncing, because members may arrive in
        /// any order.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    
        [System.Runtime.Serialization.OnDeserializing]
        public void OnDeserializingMethod(System.Runtime.Serialization.StreamingContext context)
        {
            IsDeserializing = true;
        }

        [System.Runtime.Serialization.OnDeserialized]
        public void OnDeserializedMethod(System.Runtime.Serialization.StreamingContext context)
        {
            IsDeserializing = false;
            // Tracking is switched on once deserialization finishes, so an entity received through
            // serialization records later edits.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // Goes through the setter, not the field, so fixup runs and the parent's Views loses
            // this view.
            ConsultaSQL = null;
        }
        #endregion
        #region Association Fixup
    
        private void FixupConsultaSQL(ConsultaSQL previousValue)
        {
            // During deserialization the serializer restores both sides and the key itself, so no
            // fixup is done here.
            if (IsDeserializing)
            {
                //do nothing
            }
            else
            {
                // The view is first detached from the previous parent's Views, if it is listed
                // there.
                if (previousValue != null && previousValue.Views.Contains(this))
                {
                    previousValue.Views.Remove(this);
                }
    
                // The new parent gets the view in its Views, without duplicates, and its key is
                // copied into IDConsultaSQL. For example, moving from A (key 3) to B (key 7)
                // removes the view from A.Views and adds it to B.Views. It then sets IDConsultaSQL
                // to 7. The key setter sees that B's key equals 7 and keeps B.
                if (ConsultaSQL != null)
                {
                    if (!ConsultaSQL.Views.Contains(this))
                    {
                        ConsultaSQL.Views.Add(this);
                    }
                    IDConsultaSQL = ConsultaSQL.IDConsultaSQL;
                }
    
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    // Going back to the recorded original undoes the change by removing the entry;
                    // any other move records the previous value. For example, A to B records A,
                    // and B back to A finds A recorded and removes it.
                    if (ChangeTracker.OriginalValues.ContainsKey("ConsultaSQL")
                        && (ChangeTracker.OriginalValues["ConsultaSQL"] == ConsultaSQL))
                    {
                        ChangeTracker.OriginalValues.Remove("ConsultaSQL");
                    }
                    else
                    {
                        ChangeTracker.RecordOriginalValue("ConsultaSQL", previousValue);
                    }
                    // Starts tracking on the new parent if it is not already tracking, so both
                    // ends of the association record changes.
                    if (ConsultaSQL != null && !ConsultaSQL.ChangeTracker.ChangeTrackingEnabled)
                    {
                        ConsultaSQL.StartTracking();
                    }
                }
            }
        }

        #endregion
        #region Custom Metods
        public override int GetHashCode()
        {
            // A saved entity (positive ID) hashes by its key. An unsaved one (ID 0) uses the
            // reference hash, so a new entity's hash changes once it gets a positive key.
            if (ID > 0)
                return (int)ID;
            else
                return base.GetHashCode();
        }
        #endregion

        #region Enums
        public TipoViewConsultaSQL TipoView
        {
            // A plain cast with no range check: any stored integer maps to an enum value, even one
            // the enum does not name.
            get { return (TipoViewConsultaSQL) tTipoVista; }
            set { tTipoVista = (int) value; }
        }
        #endregion

        #region Logic

        public void Validate()
        {
            // The trimmed name is written back through the setter, so Validate itself can record
            // an original value and mark the entity Modified when trimming changes Nombre.
            Nombre = Nombre.TrimOrEmpty();
            if (string.IsNullOrEmpty(Nombre))
                throw new InvalidPropertyValueException(this, "Nombre");

            // Either a loaded parent or a nonzero foreign key is enough; only when both are
            // missing is ConsultaSQL reported invalid.
            if (ConsultaSQL == null && IDConsultaSQL == 0)
                throw new InvalidPropertyValueException(this, "ConsultaSQL");
        }

        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            var ret = new List<UniqueConstraint>();
            // Declares Nombre together with the parent ConsultaSQL as one unique pair, so the same
            // name may be reused under different parents.
            ret.Add(new UniqueConstraint<ConsultaSQLView>(null, x=>x.Nombre, x=>x.ConsultaSQL));
            return ret;
        }

        public override bool Equals(object o)
        {
            // Equality is delegated to STEntityExtensions.IsEntityEqual, while GetHashCode above
            // is based on ID.
            return STEntityExtensions.IsEntityEqual(this, o);
        }

        public override string ToString()
        {
            // Returns Nombre as stored, so it is null until a name is set.
            return Nombre;
        }
        #endregion
    }
}
