/*
 * Holds one possible value of a parameter as a self-tracking entity that is serialized through
 * DataContract. Each scalar setter ignores an unchanged value, gives the old value to the
 * ObjectChangeTracker, stores the new one and calls OnPropertyChanged, which also moves the
 * tracker state to Modified. The fixup methods keep the Parametro reference and the
 * Instanciaciones collection consistent from both sides, and while tracking is enabled they record
 * original values, additions and removals. During deserialization IsDeserializing keeps the fixups
 * idle while the graph is rebuilt, and tracking is switched on once it completes.
 */
namespace MileLio.Entities
{
    using System;
    using System.Collections.Generic;
    using MileLio.Commons.Interfaces;
    using System.Runtime.Serialization;


    [DataContract(IsReference = true)]
    [KnownType(typeof(Parametro))]
    [KnownType(typeof(ParametroInst))]
    public partial class ParametroValor : IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties

        /// <summary>
        /// Read-only alias of the key field, left out of serialization so the key travels only
        /// once, as IDParametroValor.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDParametroValor; }
        }

        /// <summary>
        /// Name of the key property, and below it the flag saying the key is that single property,
        /// for code that handles entities generically.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDParametroValor"; } }
        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDParametroValor"; } }

        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }

        [DataMember]
        public long IDParametroValor
        {
            get
            {
                return _iDParametroValor;
            }
            set
            {
                if (_iDParametroValor != value)
                {
                    // The key may change only while tracking is off or the object is still Added;
                    // otherwise the identity of a tracked row would move.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDParametroValor' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDParametroValor = value;
                    OnPropertyChanged("IDParametroValor");
                }
            }
        }
        private long _iDParametroValor;

        [DataMember]
        public string Valor
        {
            get
            {
                return _valor;
            }
            set
            {
                if (_valor != value)
                {
                    // The old value is handed to the tracker before it is overwritten, so the
                    // tracker can see what the value was before the edit.
                    ChangeTracker.RecordOriginalValue("Valor", _valor);
                    _valor = value;
                    OnPropertyChanged("Valor");
                }
            }
        }
        private string _valor;

        [DataMember]
        public long IDParametro
        {
            get
            {
                return _iDParametro;
            }
            set
            {
                if (_iDParametro != value)
                {
                    ChangeTracker.RecordOriginalValue("IDParametro", _iDParametro);
                    // While deserializing, the reference and the key arrive separately, so they
                    // are not checked against each other.
                    if (!IsDeserializing)
                    {
                        // A key that no longer matches the loaded parent drops the reference; for
                        // example, Parametro with IDParametro 3 and a new value of 5 sets
                        // Parametro to null. FixupParametro then removes this object from that
                        // parent's ValoresPosibles.
                        if (Parametro != null && Parametro.IDParametro != value)
                        {
                            Parametro = null;
                        }
                    }
                    _iDParametro = value;
                    OnPropertyChanged("IDParametro");
                }
            }
        }
        private long _iDParametro;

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
        private Nullable<long> _usrModificacion;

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
        private Nullable<DateTime> _fechaModificacion;

        [DataMember]
        public byte[] RowVersion
        {
            get
            {
                return _rowVersion;
            }
            set
            {
                // Arrays are compared by reference, so assigning a new array with the same bytes
                // still counts as a change and is recorded.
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
        public string Codigo
        {
            get
            {
                return _codigo;
            }
            set
            {
                if (_codigo != value)
                {
                    ChangeTracker.RecordOriginalValue("Codigo", _codigo);
                    _codigo = value;
                    OnPropertyChanged("Codigo");
                }
            }
        }
        private string _codigo;

        #endregion
        #region Navigation Properties

        [DataMember]
        public Parametro Parametro
        {
            get
            {
                return _parametro;
            }
            set
            {
                // Assigning the same object again does nothing.
                if (!ReferenceEquals(_parametro, value))
                {
                    Parametro previousValue = null;
                    // With ManualPropertySet only the field is written: no fixup runs, no original
                    // value is recorded and no change is reported.
                    if (!ChangeTracker.ManualPropertySet) previousValue = _parametro;
                    _parametro = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupParametro(previousValue);
                        OnNavigationPropertyChanged("Parametro");
                    }
                }
            }
        }
        private Parametro _parametro;

        [DataMember]
        public TrackableCollection<ParametroInst> Instanciaciones
        {
            get
            {
                // Created on first read, with the fixup handler attached, so adding to the
                // collection always keeps the children's back-reference in step.
                if (_instanciaciones == null)
                {
                    _instanciaciones = new TrackableCollection<ParametroInst>();
                    _instanciaciones.CollectionChanged += FixupInstanciaciones;
                }
                return _instanciaciones;
            }
            set
            {
                if (!ReferenceEquals(_instanciaciones, value))
                {
                    // Replacing the whole collection is refused while tracking is on, unless
                    // ManualPropertySet is set, because the item-by-item changes would go
                    // unrecorded.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_instanciaciones != null)
                    {
                        // The handler is moved from the old collection to the new one, so edits to
                        // a detached collection no longer affect this object.
                        _instanciaciones.CollectionChanged -= FixupInstanciaciones;
                    }
                    _instanciaciones = value;
                    if (_instanciaciones != null)
                    {
                        _instanciaciones.CollectionChanged += FixupInstanciaciones;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Instanciaciones");
                }
            }
        }
        private TrackableCollection<ParametroInst> _instanciaciones;

        #endregion
        #region INotifyPropertyChanged
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Added and Deleted states are kept; any other state becomes Modified. This happens
            // whether or not tracking is enabled.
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
        /// Navigation changes only notify listeners and leave the tracker state alone; their
        /// changes are recorded by the fixup methods instead.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The event is implemented explicitly, so subscribers must reach it through an
        /// INotifyPropertyChanged reference.
        /// </summary>
        event System.ComponentModel.PropertyChangedEventHandler System.ComponentModel.INotifyPropertyChanged.PropertyChanged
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

        private event System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

        #endregion
        #region ChangeTracking
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // The tracker is created lazily and subscribed at once, so a move to Deleted
                // always clears the navigation properties.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Swapping trackers moves the subscription, so a discarded tracker can no longer
                // clear this object's references.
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
            // On deletion the links to the parent and the children are broken, so the deleted
            // value does not stay in the parent's ValoresPosibles.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// When used as a handler for another object's state change, a move of that object to
        /// Deleted marks this value deleted as well.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        protected bool IsDeserializing { get; private set; }

        [System.Runtime.Serialization.OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Set before any member is read, so the fixups and the IDParametro consistency check
            // stay idle while the graph is rebuilt.
            IsDeserializing = true;
        }

        [System.Runtime.Serialization.OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Tracking starts only after the object is fully rebuilt, so restoring members is not
            // recorded as edits.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // Setting Parametro to null removes this object from the parent's ValoresPosibles.
            // Clear raises CollectionChanged, so FixupInstanciaciones handles whatever items that
            // event reports.
            Parametro = null;
            Instanciaciones.Clear();
        }

        #endregion
        #region Association Fixup

        private void FixupParametro(Parametro previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            // The object is taken out of the previous parent's list so it appears under one parent
            // only.
            if (previousValue != null && previousValue.ValoresPosibles.Contains(this))
            {
                previousValue.ValoresPosibles.Remove(this);
            }

            if (Parametro != null)
            {
                // The Contains check keeps the parent's list free of duplicates.
                if (!Parametro.ValoresPosibles.Contains(this))
                {
                    Parametro.ValoresPosibles.Add(this);
                }
                // The key is copied from the new parent; for example, a parent with IDParametro 7
                // sets IDParametro to 7. Because the reference already matches, the setter's check
                // keeps Parametro instead of clearing it.
                IDParametro = Parametro.IDParametro;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Going back to the recorded original cancels the entry; for example, A to B
                // records A, and B back to A removes the record, leaving no net change.
                if (ChangeTracker.OriginalValues.ContainsKey("Parametro")
                    && (ChangeTracker.OriginalValues["Parametro"] == Parametro))
                {
                    ChangeTracker.OriginalValues.Remove("Parametro");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Parametro", previousValue);
                }
                // A new parent that is not yet tracked starts tracking, so both ends of the link
                // are tracked together.
                if (Parametro != null && !Parametro.ChangeTracker.ChangeTrackingEnabled)
                {
                    Parametro.StartTracking();
                }
            }
        }

        private void FixupInstanciaciones(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (ParametroInst item in e.NewItems)
                {
                    // Each added child is pointed back at this value, so the child's reference and
                    // this collection agree.
                    item.Valor = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        // An untracked child starts tracking before its addition is recorded.
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Instanciaciones", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (ParametroInst item in e.OldItems)
                {
                    // The child's reference is cleared only if it still points here, so a child
                    // already moved to another ParametroValor keeps its new owner.
                    if (ReferenceEquals(item.Valor, this))
                    {
                        item.Valor = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Instanciaciones", item);
                    }
                }
            }
        }

        #endregion
    }

}
