/*
 * Defines a self-tracking entity for a group of functions that can nest inside a parent group,
 * forming a tree. Key, name and parent-key setters record original values in an
 * ObjectChangeTracker and mark the entity Modified. Navigation setters and collection events run
 * fixup methods that keep both ends of each link in step. During deserialization the
 * IsDeserializing flag suppresses fixup until the serializer finishes. RaiseEnRol and the
 * AllChecked/AllNotChecked pair derive a tri-state EnRol for each group from its functions and
 * subgroups.
 */
namespace MileLio.Entities
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.Serialization;
    /// <summary>
    /// IsReference keeps object identity through serialization, so the parent/child references
    /// between groups and functions can form cycles without being duplicated.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Funcion))]
    [KnownType(typeof(FuncionAgrupador))]
    public class FuncionAgrupador : IObjectWithChangeTracker, INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// ID reads the same field as IDFuncionAgrupador and is excluded from serialization, so
        /// only the named key travels.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDFuncionAgrupador; }
        }
    
        private long _iDFuncionAgrupador;
        /// <summary>
        /// The key property's name is exposed as text, statically and per instance, and the
        /// HasOnePropertyID pair states that the key is that single property.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDFuncionAgrupador"; } }
        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDFuncionAgrupador"; } }
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } } 
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } } 
        [DataMember]
        public long IDFuncionAgrupador
        {
            get { return _iDFuncionAgrupador; }
            set
            {
                if (_iDFuncionAgrupador != value)
                {
                    // A key may change only while tracking is off or the entity is still Added;
                    // otherwise the setter throws before touching the field.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDFuncionAgrupador' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDFuncionAgrupador = value;
                    OnPropertyChanged("IDFuncionAgrupador");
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
                    // The old value is recorded before assignment so the tracker keeps the
                    // pre-change name.
                    ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                    _nombre = value;
                    OnPropertyChanged("Nombre");
                }
            }
        }
    
        private Nullable<long> _iDFuncionAgrupadorPadre;
        [DataMember]
        public Nullable<long> IDFuncionAgrupadorPadre
        {
            get { return _iDFuncionAgrupadorPadre; }
            set
            {
                if (_iDFuncionAgrupadorPadre != value)
                {
                    ChangeTracker.RecordOriginalValue("IDFuncionAgrupadorPadre", _iDFuncionAgrupadorPadre);
                    // When the key changes outside deserialization, a loaded parent whose key no
                    // longer matches is detached. For example, parent ID 7 and new value 9 set
                    // FuncionAgrupadorPadre to null; that fixup writes null here re-entrantly, and
                    // the assignment below then stores 9.
                    if (!IsDeserializing)
                    {
                        if (FuncionAgrupadorPadre != null && FuncionAgrupadorPadre.IDFuncionAgrupador != value)
                        {
                            FuncionAgrupadorPadre = null;
                        }
                    }
                    _iDFuncionAgrupadorPadre = value;
                    OnPropertyChanged("IDFuncionAgrupadorPadre");
                }
            }
        }

        private TrackableCollection<Funcion> _funciones;
        [DataMember]
        public TrackableCollection<Funcion> Funciones
        {
            get
            {
                // The collection is created lazily and wired to FixupFunciones, so every add or
                // remove updates the back-reference and the tracker.
                if (_funciones == null)
                {
                    _funciones = new TrackableCollection<Funcion>();
                    _funciones.CollectionChanged += FixupFunciones;
                }
                return _funciones;
            }
            set
            {
                if (!ReferenceEquals(_funciones, value))
                {
                    // Replacing the whole collection is refused while tracking is on unless
                    // ManualPropertySet is set; the handler moves from the old collection to the
                    // new one so only the current collection drives fixup.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_funciones != null)
                    {
                        _funciones.CollectionChanged -= FixupFunciones;
                    }
                    _funciones = value;
                    if (_funciones != null)
                    {
                        _funciones.CollectionChanged += FixupFunciones;
                    }
                    // In manual mode the swap is silent, with no navigation notification.
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Funciones");
                }
            }
        }

        private TrackableCollection<FuncionAgrupador> _funcionesAgrupadoresHijos;
        [DataMember]
        public TrackableCollection<FuncionAgrupador> FuncionesAgrupadoresHijos
        {
            get
            {
                // The same lazy creation and handler wiring as Funciones, here running
                // FixupFuncionesAgrupadoresHijos for child groups.
                if (_funcionesAgrupadoresHijos == null)
                {
                    _funcionesAgrupadoresHijos = new TrackableCollection<FuncionAgrupador>();
                    _funcionesAgrupadoresHijos.CollectionChanged += FixupFuncionesAgrupadoresHijos;
                }
                return _funcionesAgrupadoresHijos;
            }
            set
            {
                if (!ReferenceEquals(_funcionesAgrupadoresHijos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_funcionesAgrupadoresHijos != null)
                    {
                        _funcionesAgrupadoresHijos.CollectionChanged -= FixupFuncionesAgrupadoresHijos;
                    }
                    _funcionesAgrupadoresHijos = value;
                    if (_funcionesAgrupadoresHijos != null)
                    {
                        _funcionesAgrupadoresHijos.CollectionChanged += FixupFuncionesAgrupadoresHijos;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("FuncionesAgrupadoresHijos");
                }
            }
        }
        private FuncionAgrupador _funcionAgrupadorPadre;
        [DataMember]
        public FuncionAgrupador FuncionAgrupadorPadre
        {
            get { return _funcionAgrupadorPadre; }
            set
            {
                // In manual mode only the field is assigned: no previous value is captured, no
                // fixup runs and no notification is raised.
                FuncionAgrupador previousValue = null;
                if (!ChangeTracker.ManualPropertySet)
                    previousValue = this._funcionAgrupadorPadre;
                if (!ReferenceEquals(_funcionAgrupadorPadre, value))
                {
                    // The field is set before fixup, so handlers that read FuncionAgrupadorPadre
                    // during fixup already see the new parent.
                    _funcionAgrupadorPadre = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupFuncionAgrupadorPadre(previousValue);
                        OnNavigationPropertyChanged("FuncionAgrupadorPadre");
                    }
                }
            }
        }
    
        #endregion
        #region ChangeTracking
    
        /// <summary>
        /// A property change moves an Unchanged entity to Modified; Added and Deleted stay as they
        /// are so inserts and deletes are not downgraded.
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
        /// Navigation changes only notify listeners; the fixup methods record them in the tracker
        /// instead of changing the state.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// The interface event forwards to a private event, so handlers attach through
        /// INotifyPropertyChanged.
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
        private ObjectChangeTracker _changeTracker;
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // The tracker is created lazily and subscribed to state changes; the setter moves
                // that subscription to a replacement tracker.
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
            // Moving to Deleted clears every navigation property, which detaches this group from
            // its parent, functions and child groups.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        // This entity type is the dependent end in at least one association that performs cascade deletes.
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        /// <summary>
        /// True only between the two serialization callbacks below; every fixup method returns
        /// early while it is set, because the other end of a link may not be filled in yet.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
        
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Tracking is switched on only after the whole graph has been read.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        protected virtual void ClearNavigationProperties()
        {
            Funciones.Clear();
            FuncionesAgrupadoresHijos.Clear();
            // Setting the parent to null runs FixupFuncionAgrupadorPadre, which removes this group
            // from the old parent's children and clears the parent key.
            FuncionAgrupadorPadre = null;
        }

        #endregion
        #region Association Fixup
        
        /// <summary>
        /// Keeps the child list and the foreign key consistent with the parent reference; skipKeys
        /// leaves the key untouched when the new parent is null, and the setter passes the default
        /// false.
        /// </summary>
        private void FixupFuncionAgrupadorPadre(FuncionAgrupador previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            // Removing from the old parent raises that parent's child-collection fixup, which
            // leaves the back-reference alone because it already points to the new parent.
            if (previousValue != null && previousValue.FuncionesAgrupadoresHijos.Contains(this))
            {
                previousValue.FuncionesAgrupadoresHijos.Remove(this);
            }
            
            if (FuncionAgrupadorPadre != null)
            {
                // Contains is checked before Add, so the re-entrant call from the parent's
                // collection handler adds no duplicate.
                if (!FuncionAgrupadorPadre.FuncionesAgrupadoresHijos.Contains(this))
                {
                    FuncionAgrupadorPadre.FuncionesAgrupadoresHijos.Add(this);
                }
                // The foreign key is copied from the parent, which passes through the key setter
                // and records its original value.
                IDFuncionAgrupadorPadre = FuncionAgrupadorPadre.IDFuncionAgrupador;
            }
            else if (!skipKeys)
            {
                IDFuncionAgrupadorPadre = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
             
                // Assigning back the recorded original undoes the change: after A to B, setting A
                // again finds the stored A equal to the current A and drops the entry instead of
                // recording B.
                if (ChangeTracker.OriginalValues.ContainsKey("FuncionAgrupadorPadre")
                    && ChangeTracker.OriginalValues["FuncionAgrupadorPadre"] == FuncionAgrupadorPadre)
                {
                    ChangeTracker.OriginalValues.Remove("FuncionAgrupadorPadre");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("FuncionAgrupadorPadre", previousValue);
                }
                // A newly linked parent starts tracking as soon as this group tracks, so changes
                // on both ends are recorded.
                if (FuncionAgrupadorPadre != null && !FuncionAgrupadorPadre.ChangeTracker.ChangeTrackingEnabled)
                {
                    FuncionAgrupadorPadre.StartTracking();
                }
            }
        }
        private void FixupFunciones(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (e.NewItems != null)
            {
                foreach (Funcion item in e.NewItems)
                {
                    // Each added function points back to this group, and when tracking is on it is
                    // started and recorded as an addition.
                    item.FuncionAgrupador = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Funciones", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (Funcion item in e.OldItems)
                {
                    // The back-reference is cleared only if it still points here, so a function
                    // already moved to another group keeps its new group.
                    if (ReferenceEquals(item.FuncionAgrupador, this))
                    {
                        item.FuncionAgrupador = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Funciones", item);
                    }
                }
            }
        }
        private void FixupFuncionesAgrupadoresHijos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (e.NewItems != null)
            {
                foreach (FuncionAgrupador item in e.NewItems)
                {
                    // Setting the child's parent runs its parent fixup, which finds the child
                    // already in this collection and skips the Add.
                    item.FuncionAgrupadorPadre = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("FuncionesAgrupadoresHijos", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (FuncionAgrupador item in e.OldItems)
                {
                    // As with functions, the child's parent is nulled only when it still refers to
                    // this group.
                    if (ReferenceEquals(item.FuncionAgrupadorPadre, this))
                    {
                        item.FuncionAgrupadorPadre = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("FuncionesAgrupadoresHijos", item);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// A saved entity with a positive ID hashes by that ID, for example ID 42 gives 42; an
        /// unsaved one with ID 0 falls back to the reference-based hash.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0)
                return (int)ID;
            return base.GetHashCode();
        }

        /// <summary>
        /// A new list is built on every read, listing functions first and then child groups, so
        /// changing it does not change either collection.
        /// </summary>
        public System.Collections.IList Hijos
        {
            get
            {
                System.Collections.Generic.List<object> list = new System.Collections.Generic.List<object>();
                
                foreach (var o in Funciones)
                    list.Add(o);
                foreach (var o in FuncionesAgrupadoresHijos)
                    list.Add(o);

                return list;
            }
        }

        /// <summary>
        /// EnRol is true when every descendant function is true, false when every one is false, and
        /// null for a mix or any null.
        /// </summary>
        public bool? EnRol { get; set; }

        public void RaiseEnRol()
        {
            // An empty group passes both AllChecked and AllNotChecked; the first test wins, so it
            // gets true.
            if (AllChecked())
                EnRol = true;
            else if (AllNotChecked())
                EnRol = false;
            else
                EnRol = null;

            // This goes through OnPropertyChanged, so it also marks an Unchanged group as
            // Modified.
            OnPropertyChanged("EnRol");

            foreach (var o in Hijos)
            {
                if (o is FuncionAgrupador)
                {
                    // Each child group's EnRol is set here and set again by its own RaiseEnRol
                    // below, which also raises its notification and walks that child's subtree, so
                    // the whole tree is refreshed.
                    if ((o as FuncionAgrupador).AllChecked())
                        (o as FuncionAgrupador).EnRol = true;
                    else if ((o as FuncionAgrupador).AllNotChecked())
                        (o as FuncionAgrupador).EnRol = false;
                    else
                        (o as FuncionAgrupador).EnRol = null;

                    (o as FuncionAgrupador).RaiseEnRol();
                }
                else if (o is Funcion)
                    (o as Funcion).RaiseEnRol();
            }
        }

        /// <summary>
        /// Recurses depth-first and stops at the first function whose EnRol is null or false, or
        /// the first subgroup that fails; no functions at any depth yields true.
        /// </summary>
        public bool AllChecked()
        {
            foreach (var o in Hijos)
            {
                if (o is Funcion)
                {
                    if ((o as Funcion).EnRol == null || (o as Funcion).EnRol == false)
                        return false;
                }
                else if (o is FuncionAgrupador)
                {
                    if (!(o as FuncionAgrupador).AllChecked())
                        return false;
                }
            }
            return true;
        }

        public bool AllNotChecked()
        {
            foreach (var o in Hijos)
            {
                if (o is Funcion)
                {
                    // The mirror of AllChecked: any function that is null or true fails, so mixed
                    // or unset values make both checks false.
                    if ((o as Funcion).EnRol == null || (o as Funcion).EnRol == true)
                        return false;
                }
                else if (o is FuncionAgrupador)
                {
                    if (!(o as FuncionAgrupador).AllNotChecked())
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Read-only alias of Nombre.
        /// </summary>
        public string Descripcion
        {
            get { return Nombre; }
        }

        // An entity as the context helpers take it (LoadPropertiesIfNull loads the group's functions and children).
        public void Validate() { }

        /// <summary>
        /// A new empty list is returned on each call, so no unique constraints are declared for
        /// this entity.
        /// </summary>
        public List<MileLio.Commons.Utils.UniqueConstraint> GetUniqueKeyProperties() { return new List<MileLio.Commons.Utils.UniqueConstraint>(); }
    }
}
