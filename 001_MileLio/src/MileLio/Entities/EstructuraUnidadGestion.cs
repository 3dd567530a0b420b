/*
 * Serializable self-tracking entity that ties a CategoriaProducto to a UnidadGestion and holds the
 * chosen ValorCategoria items and a default value. Scalar setters record the old value in
 * ChangeTracker before assigning and then call OnPropertyChanged, which moves the entity to
 * Modified. Navigation setters call a Fixup method instead, which keeps the inverse collection on
 * the related entity in sync, copies its key into the matching ID property and records the
 * previous reference. OnDeserializingMethod and OnDeserializedMethod set and clear IsDeserializing
 * so fixups stay off while a graph is rebuilt, then switch tracking on. The computed lists at the
 * end walk the UnidadGestion parent chain and merge value lists, dropping Borrado items and
 * sorting by Valor.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference = true makes the serializer keep object identity, which this graph needs because
    /// the entity also sits in the collections of its category, unit and values; the KnownType
    /// entries list the related types the serializer must accept.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(CategoriaProducto))]
    [KnownType(typeof(UnidadGestion))]
    [KnownType(typeof(ValorCategoria))]
    public class EstructuraUnidadGestion : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties

        /// <summary>
        /// Read-only alias of the key field, excluded from serialization; GetHashCode relies on it.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get => _iDEstructuraUnidadGestion;
            
        }
        /// <summary>
        /// Gives the key property name to code that has the type but no instance; the instance
        /// IDPropertyName returns the same string.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDEstructuraUnidadGestion"; }
        }
        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDEstructuraUnidadGestion"; }
        }
        /// <summary>
        /// Both the static and the instance flag report a single-property key.
        /// </summary>
        [DataMember]
        public static bool StaticHasOnePropertyID
        {
            get { return true; }
        }
        [IgnoreDataMember]
        public bool HasOnePropertyID
        {
            get { return true; }
        }




        /// <summary>
        /// Key property. Once tracking is on, the key can change only while the state is Added: an
        /// entity loaded and tracked as Unchanged throws here, while a new Added entity can still
        /// take an assigned key.
        /// </summary>
        [DataMember]
        public long IDEstructuraUnidadGestion
        {
            get { return _iDEstructuraUnidadGestion; }
            set
            {
                // Setting the same value returns early, so a no-op assignment neither records an
                // original value nor flips the state to Modified.
                if (_iDEstructuraUnidadGestion != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDEstructuraUnidadGestion' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDEstructuraUnidadGestion = value;

                    OnPropertyChanged("IDEstructuraUnidadGestion");
                }
            }
        }
        private long _iDEstructuraUnidadGestion;

        /// <summary>
        /// Every scalar property below uses the same order: compare, record the old value, assign,
        /// notify. The old value must be recorded before assignment, or the tracker would keep the
        /// new value as the original.
        /// </summary>
        [DataMember]
        public bool DefineSKU
        {
            get { return _defineSKU; }
            set
            {
                if (_defineSKU != value)
                {
                    ChangeTracker.RecordOriginalValue("DefineSKU", _defineSKU);
                    _defineSKU = value;
                    OnPropertyChanged("DefineSKU");
                }
            }
        }
        private bool _defineSKU;

        [DataMember]
        public bool TodosValores
        {
            get { return _todosValores; }
            set
            {
                if (_todosValores != value)
                {
                    ChangeTracker.RecordOriginalValue("TodosValores", _todosValores);
                    _todosValores = value;
                    OnPropertyChanged("TodosValores");
                }
            }
        }
        private bool _todosValores;

        [DataMember]
        public int OrdenDespliegue
        {
            get { return _ordenDespliegue; }
            set
            {
                if (_ordenDespliegue != value)
                {
                    ChangeTracker.RecordOriginalValue("OrdenDespliegue", _ordenDespliegue);
                    _ordenDespliegue = value;
                    OnPropertyChanged("OrdenDespliegue");
                }
            }
        }
        private int _ordenDespliegue;

        /// <summary>
        /// Foreign key for Categoria. If a loaded Categoria has a different key, the reference is
        /// cleared first so key and reference never disagree; clearing it runs FixupCategoria,
        /// which removes this entity from that category's EstructurasUnidadGestion.
        /// </summary>
        [DataMember]
        public long IDCategoria
        {
            get { return _iDCategoria; }
            set
            {
                if (_iDCategoria != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCategoria", _iDCategoria);
                    // Skipped while deserializing so restoring the stored key does not drop a
                    // reference restored alongside it.
                    if (!IsDeserializing)
                    {
                        if (Categoria != null && Categoria.IDCategoriaProducto != value)
                        {
                            Categoria = null;
                        }
                    }
                    _iDCategoria = value;
                    OnPropertyChanged("IDCategoria");
                }
            }
        }
        private long _iDCategoria;

        /// <summary>
        /// Nullable foreign key for ValorDefecto. Example: key 5 with a loaded ValorDefecto of key
        /// 5, set to 7: ValorDefecto is cleared, FixupValorDefecto sets this property to null
        /// through a nested call, then control returns here and the field becomes 7.
        /// </summary>
        [DataMember]
        public long? IDValorDefecto
        {
            get { return _iDValorDefecto; }
            set
            {
                if (_iDValorDefecto != value)
                {
                    ChangeTracker.RecordOriginalValue("IDValorDefecto", _iDValorDefecto);
                    if (!IsDeserializing)
                    {
                        if (ValorDefecto != null && ValorDefecto.IDValorCategoria != value)
                        {
                            ValorDefecto = null;
                        }
                    }
                    _iDValorDefecto = value;
                    OnPropertyChanged("IDValorDefecto");
                }
            }
        }
        private long? _iDValorDefecto;

        /// <summary>
        /// Foreign key for UnidadGestion; when the loaded unit's key differs, the reference is
        /// cleared before the new key is stored.
        /// </summary>
        [DataMember]
        public long IDUnidadGestion
        {
            get { return _iDUnidadGestion; }
            set
            {
                if (_iDUnidadGestion != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUnidadGestion", _iDUnidadGestion);
                    if (!IsDeserializing)
                    {
                        if (UnidadGestion != null && UnidadGestion.IDUnidadGestion != value)
                        {
                            UnidadGestion = null;
                        }
                    }
                    _iDUnidadGestion = value;
                    OnPropertyChanged("IDUnidadGestion");
                }
            }
        }
        private long _iDUnidadGestion;

        /// <summary>
        /// Creation and modification audit fields follow the plain record-then-notify pattern with
        /// no link to other properties.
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
        private DateTime _fechaCreacion;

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
        private long? _usrModificacion;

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
        private DateTime? _fechaModificacion;

        /// <summary>
        /// Dato1 to Dato6 follow the same pattern; the first three are nullable doubles and the
        /// last three strings.
        /// </summary>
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
        private double? _dato1;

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
        private double? _dato2;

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
        private double? _dato3;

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
        /// byte[] is compared by reference here, so assigning a new array with equal contents still
        /// counts as a change and is recorded.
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
        /// <summary>
        /// Starts as true because the constructor assigns it through this setter.
        /// </summary>
        [DataMember]
        public bool Requerido
        {
            get { return _requerido; }
            set
            {
                if (_requerido != value)
                {
                    ChangeTracker.RecordOriginalValue("Requerido", _requerido);
                    _requerido = value;
                    OnPropertyChanged("Requerido");
                }
            }
        }
        private bool _requerido;

        #endregion

        #region Navigation Properties

        /// <summary>
        /// When ManualPropertySet is on, only the field is assigned: no fixup and no notification
        /// run. Otherwise the previous reference is kept so FixupCategoria can detach this entity
        /// from it. OnNavigationPropertyChanged leaves the object state alone; the change is
        /// recorded by the fixup instead.
        /// </summary>
        [DataMember]
        public CategoriaProducto Categoria
        {
            get { return _categoria; }
            set
            {
                if (!ReferenceEquals(_categoria, value))
                {
                    CategoriaProducto previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _categoria;
                    _categoria = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupCategoria(previousValue);
                        OnNavigationPropertyChanged("Categoria");
                    }
                }
            }
        }
        private CategoriaProducto _categoria;

        /// <summary>
        /// Same flow as Categoria, detaching from and attaching to the units'
        /// EstructurasUnidadesGestion collections.
        /// </summary>
        [DataMember]
        public UnidadGestion UnidadGestion
        {
            get { return _unidadGestion; }
            set
            {
                if (!ReferenceEquals(_unidadGestion, value))
                {
                    UnidadGestion previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _unidadGestion;
                    _unidadGestion = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUnidadGestion(previousValue);
                        OnNavigationPropertyChanged("UnidadGestion");
                    }
                }
            }
        }
        private UnidadGestion _unidadGestion;

        /// <summary>
        /// Same flow as Categoria; FixupValorDefecto also nulls IDValorDefecto when the reference
        /// is cleared.
        /// </summary>
        [DataMember]
        public ValorCategoria ValorDefecto
        {
            get { return _valorDefecto; }
            set
            {
                if (!ReferenceEquals(_valorDefecto, value))
                {
                    ValorCategoria previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _valorDefecto;
                    _valorDefecto = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupValorDefecto(previousValue);
                        OnNavigationPropertyChanged("ValorDefecto");
                    }
                }
            }
        }
        private ValorCategoria _valorDefecto;

        /// <summary>
        /// Created on first read with FixupValores subscribed, so every add or remove through this
        /// collection updates the inverse side and the tracker.
        /// </summary>
        [DataMember]
        public TrackableCollection<ValorCategoria> Valores
        {
            get
            {
                if (_valores == null)
                {
                    _valores = new TrackableCollection<ValorCategoria>();
                    _valores.CollectionChanged += FixupValores;
                }
                return _valores;
            }
            set
            {
                if (!ReferenceEquals(_valores, value))
                {
                    // A whole collection cannot be swapped while tracking is on unless the tracker
                    // itself is applying values (ManualPropertySet).
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    // The handler moves from the old collection to the new one, so edits to a
                    // detached collection no longer reach this entity.
                    if (_valores != null)
                    {
                        _valores.CollectionChanged -= FixupValores;
                    }
                    _valores = value;
                    if (_valores != null)
                    {
                        _valores.CollectionChanged += FixupValores;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Valores");
                }
            }
        }
        private TrackableCollection<ValorCategoria> _valores;
        #endregion

        #region ChangeTracking

        /// <summary>
        /// Added and Deleted are kept as they are, because Modified would hide a pending insert or
        /// delete; any other state becomes Modified.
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
        /// Only raises the event; navigation changes do not alter the object state, since the Fixup
        /// methods record them as original values.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Explicit interface event backed by a private delegate, so handlers attach through
        /// INotifyPropertyChanged only.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Created lazily and serialized with the entity so tracking state survives a round trip.
        /// The setter moves HandleObjectStateChanging to the new tracker, so only the current
        /// tracker's state changes reach this entity.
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
        /// On the move to Deleted, all navigation is cleared; through the fixups this removes the
        /// entity from the inverse collections of its category, unit, default value and values.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// Handles cascade deletion of a required parent's dependent entities when the parent is marked as Deleted.
        /// This has to be invoked manually from setters on the corresponding navigation properties
        /// of types representing required parents.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        #endregion

        #region Association Fixup

        /// <summary>
        /// True only between OnDeserializingMethod and OnDeserializedMethod; every ID setter and
        /// Fixup method checks it.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        /// <summary>
        /// Runs before members are restored, so the setters called by the serializer skip fixup and
        /// reference clearing.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        /// <summary>
        /// The flag is cleared before tracking is enabled, so changes made after the entity arrives
        /// are tracked with fixups on.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;

            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Goes through the setters and the collection, so each fixup detaches this entity from the
        /// related side; reading Valores creates the collection if it is missing.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Categoria = null;
            UnidadGestion = null;
            ValorDefecto = null;
            Valores.Clear();
        }

        /// <summary>
        /// The previous value is detached, then the new one is attached with a Contains check,
        /// which prevents duplicates and stops the inverse fixup from adding back endlessly.
        /// Setting null leaves IDCategoria as it was.
        /// </summary>
        private void FixupCategoria(CategoriaProducto previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.EstructurasUnidadGestion.Contains(this))
            {
                previousValue.EstructurasUnidadGestion.Remove(this);
            }

            if (Categoria != null)
            {
                if (!Categoria.EstructurasUnidadGestion.Contains(this))
                {
                    Categoria.EstructurasUnidadGestion.Add(this);
                }
                IDCategoria = Categoria.IDCategoriaProducto;
            }

            // If the new reference equals the recorded original, the entry is removed because
            // there is no net change; otherwise the previous reference is recorded. Example: A to
            // B records A, then B back to A finds A and removes the entry.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Categoria")
                    && (ChangeTracker.OriginalValues["Categoria"] == Categoria))
                {
                    ChangeTracker.OriginalValues.Remove("Categoria");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Categoria", previousValue);
                }
                // A related entity joined to a tracked entity starts tracking too, so the graph is
                // tracked consistently.
                if (Categoria != null && !Categoria.ChangeTracker.ChangeTrackingEnabled)
                {
                    Categoria.StartTracking();
                }
            }
        }

        /// <summary>
        /// Same steps as FixupCategoria for the unit; clearing the unit also leaves IDUnidadGestion
        /// unchanged.
        /// </summary>
        private void FixupUnidadGestion(UnidadGestion previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.EstructurasUnidadesGestion.Contains(this))
            {
                previousValue.EstructurasUnidadesGestion.Remove(this);
            }

            if (UnidadGestion != null)
            {
                if (!UnidadGestion.EstructurasUnidadesGestion.Contains(this))
                {
                    UnidadGestion.EstructurasUnidadesGestion.Add(this);
                }
                IDUnidadGestion = UnidadGestion.IDUnidadGestion;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UnidadGestion")
                    && (ChangeTracker.OriginalValues["UnidadGestion"] == UnidadGestion))
                {
                    ChangeTracker.OriginalValues.Remove("UnidadGestion");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UnidadGestion", previousValue);
                }
                if (UnidadGestion != null && !UnidadGestion.ChangeTracker.ChangeTrackingEnabled)
                {
                    UnidadGestion.StartTracking();
                }
            }
        }

        /// <summary>
        /// Unlike the other two fixups, clearing the reference also nulls IDValorDefecto unless
        /// skipKeys is true; the only call shown uses the default false.
        /// </summary>
        private void FixupValorDefecto(ValorCategoria previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.EstructurasUnidadesGestionDefecto.Contains(this))
            {
                previousValue.EstructurasUnidadesGestionDefecto.Remove(this);
            }

            if (ValorDefecto != null)
            {
                if (!ValorDefecto.EstructurasUnidadesGestionDefecto.Contains(this))
                {
                    ValorDefecto.EstructurasUnidadesGestionDefecto.Add(this);
                }
                IDValorDefecto = ValorDefecto.IDValorCategoria;
            }
            else if (!skipKeys)
            {
                IDValorDefecto = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("ValorDefecto")
                    && (ChangeTracker.OriginalValues["ValorDefecto"] == ValorDefecto))
                {
                    ChangeTracker.OriginalValues.Remove("ValorDefecto");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ValorDefecto", previousValue);
                }
                if (ValorDefecto != null && !ValorDefecto.ChangeTracker.ChangeTrackingEnabled)
                {
                    ValorDefecto.StartTracking();
                }
            }
        }

        /// <summary>
        /// Many-to-many fixup: each added ValorCategoria gets this entity in its
        /// EstructuraesUnidadesGestion, and each removed one loses it; Contains checks keep the
        /// inverse side free of duplicates.
        /// </summary>
        private void FixupValores(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (ValorCategoria item in e.NewItems)
                {
                    if (!item.EstructuraesUnidadesGestion.Contains(this))
                    {
                        item.EstructuraesUnidadesGestion.Add(this);
                    }

                    // The item starts tracking before the addition is recorded, so both ends of
                    // the link are tracked.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Valores", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (ValorCategoria item in e.OldItems)
                {
                    if (item.EstructuraesUnidadesGestion.Contains(this))
                    {
                        item.EstructuraesUnidadesGestion.Remove(this);
                    }

                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Valores", item);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Saved entities hash by ID cast to int, so keys above int.MaxValue wrap, e.g. 4294967297
        /// gives 1; entities with ID 0 or below fall back to the reference hash.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0) return (int)ID;
            return base.GetHashCode();
        }

        /// <summary>
        /// Rebuilt on every read. It starts at the parent of UnidadGestion, so the entity's own
        /// unit is left out, and climbs to the root. At each ancestor it takes the first structure
        /// whose Categoria equals this one and appends its Valores. Example: parent values {b, a},
        /// grandparent {c}, result a, b, c after the Borrado filter and the sort by Valor.
        /// </summary>
        public List<ValorCategoria> ValoresHeredados
        {
            get
            {
                valoresHeredados = new List<ValorCategoria>();
                if (UnidadGestion != null)
                {
                    UnidadGestion Actual = UnidadGestion.UnidadGestionPadre;
                    while (Actual != null)
                    {
                        var UnidadP = Actual.EstructurasUnidadesGestion.Where(x => x.Categoria.Equals(Categoria)).FirstOrDefault();
                        if (UnidadP != null)
                            valoresHeredados.AddRange(UnidadP.Valores);

                        Actual = Actual.UnidadGestionPadre;
                    }
                }
                valoresHeredados = valoresHeredados.Where(x=>!x.Borrado).ToList();
                valoresHeredados = valoresHeredados.OrderBy(x => x.Valor).ToList();
                return valoresHeredados;
            }
            set
            {
                valoresHeredados = value;
            }
        }

        List<ValorCategoria> valoresHeredados = null;
        public ObservableCollection<ValorCategoria> ValoresReales
        {
            get
            {
                if (Categoria == null) throw new ErrorDeProgramacionException("No se cargo la Categoria");
                if (valoresReales == null)
                    valoresReales = new ObservableCollection<ValorCategoria>();
                else
                    valoresReales.Clear();

                List<ValorCategoria> ListaResult = null;
                if (TodosValores)
                    ListaResult = new List<ValorCategoria>(Categoria.Valores.ToList());
                else
                    ListaResult = new List<ValorCategoria>(Valores.ToList());

                ListaResult = ListaResult.Where(x => !x.Borrado).OrderBy(x => x.Valor).ToList();
                ListaResult.ForEach(x => valoresReales.Add(x));
                return valoresReales;
            }
        }
        ObservableCollection<ValorCategoria> valoresReales = null;

        /// <summary>
        /// Union of inherited and own values, made distinct through a HashSet that uses
        /// ValorCategoria's Equals and GetHashCode, then sorted by Valor; it reads ValoresReales,
        /// so it throws when Categoria is not loaded.
        /// </summary>
        public List<ValorCategoria> ValoresRealesHeredados
        {
            get
            {
                List<ValorCategoria> ListaGeneral = new List<ValorCategoria>();
                ListaGeneral.AddRange(ValoresHeredados);
                ListaGeneral.AddRange(ValoresReales);

                HashSet<ValorCategoria> hasSet = new HashSet<ValorCategoria>(ListaGeneral);
                ListaGeneral = hasSet.ToList();

                ListaGeneral = ListaGeneral.OrderBy(x =>x.Valor).ToList();
                return ListaGeneral;
            }
        }

        /// <summary>
        /// Rebuilds ValoresReales to answer, so it has the same cost and throws in the same case.
        /// </summary>
        public bool HasValores
        {
            get
            {
                return ValoresReales.Any();
            }
        }
        public EstructuraUnidadGestion()
        {
            Requerido = true;
        }



        /// <summary>
        /// Returns null: no unique key properties are declared for this entity.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return null;
        }

        /// <summary>
        /// The category counts as set if either the key is non-zero or the entity is loaded;
        /// otherwise an InvalidPropertyValueException naming Categoria is thrown.
        /// </summary>
        public void Validate()
        {
            if(IDCategoria == 0 && Categoria==null) throw new InvalidPropertyValueException(this, "Categoria");
        }

        /// <summary>
        /// Equality goes through IsEntityEqual, which goes with the ID-based GetHashCode above.
        /// </summary>
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }

        /// <summary>
        /// Shows the category name, or null when Categoria is not loaded.
        /// </summary>
        public override string ToString()
        {
            return Categoria != null ? Categoria.Nombre : null;
        }

        /// <summary>
        /// Its own ValorDefecto wins. Otherwise it returns the first non-null default among
        /// UnidadGestion.EstructurasUnidadesGestionHeredadasRepetidas with an equal Categoria, or
        /// null if none has one. That path reads UnidadGestion, so the unit must be loaded.
        /// </summary>
        public ValorCategoria ValorDefectoReal
        {
            get
            {
                if (ValorDefecto != null )
                    return ValorDefecto;
                else
                {
                    foreach (EstructuraUnidadGestion e in UnidadGestion.EstructurasUnidadesGestionHeredadasRepetidas)
                    {
                        if (e.Categoria.Equals(this.Categoria) && e.ValorDefecto != null )
                            return e.ValorDefecto;
                    }
                    return null;
                }
            }
        }
    }
}
