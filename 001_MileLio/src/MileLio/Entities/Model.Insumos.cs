/*
 * Models a stock-keeping unit as a self-tracking entity whose scalar setters skip unchanged
 * values, hand the old value to the change tracker and, through OnPropertyChanged, move the
 * tracker's state to Modified. Reference setters for Producto, Talle and Temporada run Fixup
 * methods that keep the other side's SKUs collection and the matching foreign-key field in step.
 * Collection properties run Fixup handlers on CollectionChanged to do the same for SKUsEmpresa,
 * Imagenes and Valores. While the serializer fills the object, IsDeserializing suppresses every
 * fixup, and OnDeserializedMethod then turns tracking on. On top of this sit display-name
 * builders, equality that compares unsaved SKUs by Talle and Valores, validation, and
 * category-value lookups that fall back to the product's values.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using MileLio.Commons;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;


namespace MileLio.Entities
{
    /// <summary>
    /// The KnownType list lets the DataContract serializer accept these related entity types in
    /// navigation members, and IsReference = true writes shared objects once and refers back to
    /// them, so cycles such as SKU to Producto to Producto.SKUs to the same SKU can be serialized.
    /// </summary>
    [KnownType(typeof(Producto))]
    [KnownType(typeof(SKUEmpresa))]
    [KnownType(typeof(Talle))]
    [KnownType(typeof(Imagen))]
    [KnownType(typeof(ValorCategoria))]
    [KnownType(typeof(Temporada))]
    [DataContract(IsReference = true)]
    public class SKU : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties

        /// <summary>
        /// Read-only alias of the key field, excluded from serialization so the key is written only
        /// once, as IDSKU.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDSKU; }
        }

        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDSKU"; }
        }

        /// <summary>
        /// Names the key property as "IDSKU", the same name the key setter uses in its error
        /// message; HasOnePropertyID states that this is a single-column key.
        /// </summary>
        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDSKU"; }
        }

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
        /// Primary key. It can be assigned freely before tracking starts or while the entity is
        /// Added, which is how a key assigned at insert time gets written back.
        /// </summary>
        [DataMember]
        public long IDSKU
        {
            get { return _iDSKU; }
            set
            {
                if (_iDSKU != value)
                {
                    // Changing the key of a tracked entity that is Unchanged, Modified or Deleted
                    // would break its identity, so the setter throws. Unlike the other scalar
                    // setters, it records no original value.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDSKU' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // Equal values return early, so writing the same key to a tracked, unchanged
                    // entity does not throw.
                    _iDSKU = value;
                    OnPropertyChanged("IDSKU");
                }
            }
        }
        private long _iDSKU;

        /// <summary>
        /// This setter shows the pattern every scalar setter below follows. An equal value returns
        /// at once, so no original value is recorded and the state is not touched.
        /// </summary>
        [DataMember]
        public bool ContabilizaStock
        {
            get { return _contabilizaStock; }
            set
            {
                if (_contabilizaStock != value)
                {
                    // The old value must reach the tracker before the field is overwritten, or the
                    // original would be lost.
                    ChangeTracker.RecordOriginalValue("ContabilizaStock", _contabilizaStock);
                    _contabilizaStock = value;
                    OnPropertyChanged("ContabilizaStock");
                }
            }
        }
        private bool _contabilizaStock;

        /// <summary>
        /// Foreign key to Talle. Nullable comparison is lifted, so null to null counts as no
        /// change.
        /// </summary>
        [DataMember]
        public Nullable<long> IDTalle
        {
            get { return _iDTalle; }
            set
            {
                if (_iDTalle != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTalle", _iDTalle);
                    // During deserialization the Talle reference may not be filled in yet, so the
                    // loaded reference is left alone.
                    if (!IsDeserializing)
                    {
                        // A loaded Talle with a different ID would contradict the new key. Setting
                        // Talle to null runs FixupTalle, which with no skipKeys argument sets
                        // IDTalle to null through this same setter. Trace: key 3 with Talle 3,
                        // then assign 5; the nested call stores null, and the line below then
                        // stores 5.
                        if (Talle != null && Talle.IDTalle != value)
                        {
                            Talle = null;
                        }
                    }
                    // This assignment runs after the reference was cleared, so the requested value
                    // overwrites the null written by FixupTalle.
                    _iDTalle = value;
                    OnPropertyChanged("IDTalle");
                }
            }
        }
        private Nullable<long> _iDTalle;

        /// <summary>
        /// Foreign key to Producto. FixupProducto copies the ID only when a Producto is set and
        /// never writes zero, so clearing the Producto reference leaves this value unchanged.
        /// </summary>
        [DataMember]
        public long IDProducto
        {
            get { return _iDProducto; }
            set
            {
                if (_iDProducto != value)
                {
                    ChangeTracker.RecordOriginalValue("IDProducto", _iDProducto);
                    if (!IsDeserializing)
                    {
                        if (Producto != null && Producto.IDProducto != value)
                        {
                            Producto = null;
                        }
                    }
                    _iDProducto = value;
                    OnPropertyChanged("IDProducto");
                }
            }
        }
        private long _iDProducto;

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
        private Nullable<DateTime> _fechaModificacion;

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
        /// Arrays are compared by reference, so assigning a new array with identical bytes still
        /// records the old value and raises the change.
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

        [DataMember]
        public bool Borrado
        {
            get { return _borrado; }
            set
            {
                if (_borrado != value)
                {
                    ChangeTracker.RecordOriginalValue("Borrado", _borrado);
                    _borrado = value;
                    OnPropertyChanged("Borrado");
                }
            }
        }
        private bool _borrado;

        /// <summary>
        /// Foreign key to Temporada. It behaves as IDTalle does: a loaded Temporada with another ID
        /// is dropped, FixupTemporada writes null, and the assignment below then stores the
        /// requested value.
        /// </summary>
        [DataMember]
        public Nullable<long> IDTemporada
        {
            get { return _iDTemporada; }
            set
            {
                if (_iDTemporada != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTemporada", _iDTemporada);
                    if (!IsDeserializing)
                    {
                        if (Temporada != null && Temporada.IDTemporada != value)
                        {
                            Temporada = null;
                        }
                    }
                    _iDTemporada = value;
                    OnPropertyChanged("IDTemporada");
                }
            }
        }
        private Nullable<long> _iDTemporada;

        [DataMember]
        public string Comentarios
        {
            get { return _comentarios; }
            set
            {
                if (_comentarios != value)
                {
                    ChangeTracker.RecordOriginalValue("Comentarios", _comentarios);
                    _comentarios = value;
                    OnPropertyChanged("Comentarios");
                }
            }
        }
        private string _comentarios;

        #endregion

        #region Navigation Properties

        /// <summary>
        /// Reference to the owning Producto; assignment runs FixupProducto with the old reference,
        /// so the old product's SKUs loses this SKU and the new one gains it.
        /// </summary>
        [DataMember]
        public Producto Producto
        {
            get { return _producto; }
            set
            {
                if (!ReferenceEquals(_producto, value))
                {
                    Producto previousValue = null;
                    // With ManualPropertySet on, the setter only stores the field: no fixup, no
                    // original value and no notification. previousValue stays null in that case.
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _producto;
                    _producto = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupProducto(previousValue);
                        OnNavigationPropertyChanged("Producto");
                    }
                }
            }
        }
        private Producto _producto;

        /// <summary>
        /// SKUs per company, owned by this SKU: each entry is hooked so that deleting this SKU also
        /// deletes it.
        /// </summary>
        [DataMember]
        public TrackableCollection<SKUEmpresa> SKUsEmpresa
        {
            get
            {
                // Created on first read and hooked to FixupSKUsEmpresa, so callers never get null
                // from the getter. The new collection is empty, so there are no cascade hooks to
                // add yet.
                if (_sKUsEmpresa == null)
                {
                    _sKUsEmpresa = new TrackableCollection<SKUEmpresa>();
                    _sKUsEmpresa.CollectionChanged += FixupSKUsEmpresa;
                }
                return _sKUsEmpresa;
            }
            set
            {
                if (!ReferenceEquals(_sKUsEmpresa, value))
                {
                    // Swapping the whole collection would bypass the per-item fixups while
                    // tracking is on, so this is only allowed with tracking off or under
                    // ManualPropertySet.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    // Handlers move from the old collection to the new one; without the unhook,
                    // items in the discarded collection would still be cascade-deleted with this
                    // SKU.
                    if (_sKUsEmpresa != null)
                    {
                        _sKUsEmpresa.CollectionChanged -= FixupSKUsEmpresa;
                        foreach (SKUEmpresa item in _sKUsEmpresa)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _sKUsEmpresa = value;
                    if (_sKUsEmpresa != null)
                    {
                        _sKUsEmpresa.CollectionChanged += FixupSKUsEmpresa;
                        foreach (SKUEmpresa item in _sKUsEmpresa)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("SKUsEmpresa");
                }
            }
        }
        private TrackableCollection<SKUEmpresa> _sKUsEmpresa;

        [DataMember]
        public Talle Talle
        {
            get { return _talle; }
            set
            {
                if (!ReferenceEquals(_talle, value))
                {
                    Talle previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _talle;
                    _talle = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTalle(previousValue);
                        OnNavigationPropertyChanged("Talle");
                    }
                }
            }
        }
        private Talle _talle;

        /// <summary>
        /// Many-to-many link to images; the same swap rules as SKUsEmpresa apply, but no
        /// cascade-delete hooks are attached.
        /// </summary>
        [DataMember]
        public TrackableCollection<Imagen> Imagenes
        {
            get
            {
                if (_imagenes == null)
                {
                    _imagenes = new TrackableCollection<Imagen>();
                    _imagenes.CollectionChanged += FixupImagenes;
                }
                return _imagenes;
            }
            set
            {
                if (!ReferenceEquals(_imagenes, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_imagenes != null)
                    {
                        _imagenes.CollectionChanged -= FixupImagenes;
                    }
                    _imagenes = value;
                    if (_imagenes != null)
                    {
                        _imagenes.CollectionChanged += FixupImagenes;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Imagenes");
                }
            }
        }
        private TrackableCollection<Imagen> _imagenes;

        /// <summary>
        /// Category values of this SKU; GetValorCategoria searches this collection before the
        /// product's values, and the naming members read their Valor strings.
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
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_valores != null)
                    {
                        _valores.CollectionChanged -= FixupValores;
                    }
                    _valores = value;
                    if (_valores != null)
                    {
                        _valores.CollectionChanged += FixupValores;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Valores");
                }
            }
        }
        private TrackableCollection<ValorCategoria> _valores;

        /// <summary>
        /// Reference to Temporada, handled like Talle: assignment runs FixupTemporada with the old
        /// reference.
        /// </summary>
        [DataMember]
        public Temporada Temporada
        {
            get { return _temporada; }
            set
            {
                if (!ReferenceEquals(_temporada, value))
                {
                    Temporada previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _temporada;
                    _temporada = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTemporada(previousValue);
                        OnNavigationPropertyChanged("Temporada");
                    }
                }
            }
        }
        private Temporada _temporada;

        #endregion

        #region ChangeTracking

        /// <summary>
        /// Called by every scalar setter. Added and Deleted states are kept, since an Added entity
        /// still needs an insert and a Deleted one a delete; any other state becomes Modified.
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
        /// Navigation changes only notify listeners; any state change from them comes through the
        /// foreign-key setters the fixups call.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Explicit interface implementation, so subscribers attach through INotifyPropertyChanged
        /// and reach the private event.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;

        /// <summary>
        /// Serialized with the entity, so tracking state and recorded values travel with it.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Created lazily and hooked to HandleObjectStateChanging, so every setter can use
                // ChangeTracker without a null check.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The handler is removed from the old tracker before replacing it, so a discarded
                // tracker cannot still clear this SKU's navigation properties.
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

        /// <summary>
        /// Clears the navigation properties when this SKU is about to become Deleted, so related
        /// entities drop their links to it.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// Internal hook for another entity's tracker: once that entity moves to Deleted, this SKU
        /// is marked as deleted too.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// True only between the OnDeserializing and OnDeserialized callbacks; every fixup and
        /// foreign-key check returns early while it is set.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        /// <summary>
        /// Runs after every member has been read, so turning tracking on here keeps the values
        /// written during deserialization from being recorded as changes.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Nulling the references runs the Fixup methods, which remove this SKU from each parent's
        /// SKUs; clearing the collections runs the collection fixups.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Producto = null;
            SKUsEmpresa.Clear();
            Talle = null;
            Imagenes.Clear();
            Valores.Clear();
            Temporada = null;
        }

        #endregion

        #region Association Fixup

        /// <summary>
        /// Keeps both ends of the Producto link and IDProducto consistent after the reference
        /// changes.
        /// </summary>
        private void FixupProducto(Producto previousValue)
        {
            // The serializer fills both ends itself, so fixing them up here would add links twice.
            if (IsDeserializing)
            {
                return;
            }

            // The Contains checks stop the link from being added or removed twice when the other
            // side has already changed its collection.
            if (previousValue != null && previousValue.SKUs.Contains(this))
            {
                previousValue.SKUs.Remove(this);
            }

            if (Producto != null)
            {
                if (!Producto.SKUs.Contains(this))
                {
                    Producto.SKUs.Add(this);
                }

                // Copies the parent's key into the foreign key; this runs the IDProducto setter,
                // which records the old value and can move the state to Modified.
                IDProducto = Producto.IDProducto;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Trace: set A to B and "Producto" is recorded with A; set back to A, the stored
                // entry equals the current value and is removed, so the reference no longer counts
                // as changed.
                if (ChangeTracker.OriginalValues.ContainsKey("Producto")
                    && (ChangeTracker.OriginalValues["Producto"] == Producto))
                {
                    ChangeTracker.OriginalValues.Remove("Producto");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Producto", previousValue);
                }
                // A parent reached through a tracked SKU starts tracking as well, so its own edits
                // are recorded too.
                if (Producto != null && !Producto.ChangeTracker.ChangeTrackingEnabled)
                {
                    Producto.StartTracking();
                }
            }
        }

        /// <summary>
        /// Same steps as FixupProducto, but because IDTalle is nullable, a null Talle also clears
        /// the key unless skipKeys is true.
        /// </summary>
        private void FixupTalle(Talle previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.SKUs.Contains(this))
            {
                previousValue.SKUs.Remove(this);
            }

            if (Talle != null)
            {
                if (!Talle.SKUs.Contains(this))
                {
                    Talle.SKUs.Add(this);
                }

                IDTalle = Talle.IDTalle;
            }
            else if (!skipKeys)
            {
                // Callers in this class pass no skipKeys, so dropping the Talle reference always
                // clears IDTalle as well.
                IDTalle = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Talle")
                    && (ChangeTracker.OriginalValues["Talle"] == Talle))
                {
                    ChangeTracker.OriginalValues.Remove("Talle");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Talle", previousValue);
                }
                if (Talle != null && !Talle.ChangeTracker.ChangeTrackingEnabled)
                {
                    Talle.StartTracking();
                }
            }
        }

        /// <summary>
        /// Mirrors FixupTalle for Temporada: links the collections, copies or clears IDTemporada,
        /// records the original reference and starts tracking a newly linked Temporada.
        /// </summary>
        private void FixupTemporada(Temporada previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.SKUs.Contains(this))
            {
                previousValue.SKUs.Remove(this);
            }

            if (Temporada != null)
            {
                if (!Temporada.SKUs.Contains(this))
                {
                    Temporada.SKUs.Add(this);
                }

                IDTemporada = Temporada.IDTemporada;
            }
            else if (!skipKeys)
            {
                IDTemporada = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Temporada")
                    && (ChangeTracker.OriginalValues["Temporada"] == Temporada))
                {
                    ChangeTracker.OriginalValues.Remove("Temporada");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Temporada", previousValue);
                }
                if (Temporada != null && !Temporada.ChangeTracker.ChangeTrackingEnabled)
                {
                    Temporada.StartTracking();
                }
            }
        }

        /// <summary>
        /// Runs on every change to SKUsEmpresa and points each added entry at this SKU or detaches
        /// each removed one.
        /// </summary>
        private void FixupSKUsEmpresa(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (SKUEmpresa item in e.NewItems)
                {
                    // Setting the child's SKU keeps its own reference, and whatever key it
                    // carries, in step with membership in this collection.
                    item.SKU = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("SKUsEmpresa", item);
                    }
                    // The cascade hook is attached even with tracking off, so deleting this SKU
                    // later still deletes entries added before tracking began.
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }

            if (e.OldItems != null)
            {
                foreach (SKUEmpresa item in e.OldItems)
                {
                    // An entry may already point at another SKU by the time it leaves this
                    // collection; only a reference to this SKU is cleared, so the new owner keeps
                    // it.
                    if (ReferenceEquals(item.SKU, this))
                    {
                        item.SKU = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SKUsEmpresa", item);
                    }
                    // Unhooked so a removed entry is not deleted along with its former SKU.
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }

        /// <summary>
        /// Many-to-many fixup: each added image gains this SKU in its SKUs, each removed image
        /// loses it, and with tracking on the addition or removal is recorded under "Imagenes".
        /// </summary>
        private void FixupImagenes(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (Imagen item in e.NewItems)
                {
                    // The Contains checks keep the link from being added twice when the image's
                    // own collection already holds this SKU.
                    if (!item.SKUs.Contains(this))
                    {
                        item.SKUs.Add(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Imagenes", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (Imagen item in e.OldItems)
                {
                    if (item.SKUs.Contains(this))
                    {
                        item.SKUs.Remove(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Imagenes", item);
                    }
                }
            }
        }

        /// <summary>
        /// Same many-to-many fixup as FixupImagenes, applied to ValorCategoria entries and recorded
        /// under "Valores".
        /// </summary>
        private void FixupValores(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (ValorCategoria item in e.NewItems)
                {
                    if (!item.SKUs.Contains(this))
                    {
                        item.SKUs.Add(this);
                    }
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
                    if (item.SKUs.Contains(this))
                    {
                        item.SKUs.Remove(this);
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
        /// Persisted SKUs hash by ID, truncated to int for IDs above int.MaxValue; unsaved ones
        /// all share one hash, since they compare by Talle and values, so the hash changes once an
        /// ID is assigned and a SKU kept in a hashed set across a save may no longer be found.
        /// </summary>
        public override int GetHashCode()
        {
            // Example: ID 7 hashes to 7 and ID 4294967297 to 1, since the unchecked cast keeps the
            // low 32 bits; an ID of 0 or below gives 0.
            if (ID > 0)
                return (int)ID;
            return 0;
        }


        /// <summary>
        /// Display name built from the SKU's own values and its Talle; see GetNombre for the
        /// format.
        /// </summary>
        public String Nombre
        {
            get
            {
                return GetNombre(Valores.Select(x => x.Valor), Talle != null ? Talle.ToString() : null);
            }
        }

        /// <summary>
        /// Joins only the SKU's own values with ", ", without Talle and with no "." filtering.
        /// Example: A and B give "A, B".
        /// </summary>
        public String CategoriasSKUString
        {
            get
            {
                IEnumerable<String> valoresSKU = Valores.Select(x => x.Valor);
                String nombre = "";

                if (valoresSKU != null)
                {

                    foreach (String valor in valoresSKU)
                        nombre += valor + ", ";
                }
                // Drops the trailing ", " after the last value; with no values the string stays
                // "".
                if (nombre.Length > 0)
                    nombre = nombre.Substring(0, nombre.Length - 2);

                return nombre;
            }
        }


        /// <summary>
        /// Requires Producto to be set: its category values are read without a null check. The
        /// product's values come first, then the SKU's, then the Talle.
        /// </summary>
        public String FullNombre
        {
            get
            {                
                return GetFullNombre(Valores.Select(x => x.Valor), this.Producto.ValoresCategoria.Select(x => x.Valor), Talle != null ? Talle.ToString() : null);
            }
        }

        /* Nombre de SKU segun el talle y los valores que se le pasan */
      
        public static String GetNombre(IEnumerable<String> valoresSKU, String talle)
        {
            // Values equal to "." are left out, and a non-blank talle goes last. Example: A, "."
            // and B with talle M give "A, B, M". If every value is "." and talle is blank, the
            // result is "".
            String nombre = "";
            if (valoresSKU != null)
            {
                foreach (String valor in valoresSKU)
                    nombre += !valor.Equals(".") ? valor + ", " : string.Empty;
            }
            else
                nombre = "[Valores]";


            if (!String.IsNullOrWhiteSpace(talle))
                nombre += talle + ", ";



            // Every part added above ends in ", ", so removing two characters drops only the last
            // separator.
            if (nombre.Length > 0)
                nombre = nombre.Substring(0, nombre.Length - 2);


            return nombre;

        }
        

        /* Nombre de SKU segun el talle y los valores que se le pasan */

        public static String GetFullNombre(IEnumerable<String> valoresSKU, IEnumerable<String> valoresProducto, String talle)
        {
            // Unlike GetNombre, no value is skipped. Example: product values X, SKU values A,
            // talle M give "X, A, M". A null sequence is replaced by its bracketed placeholder.
            String nombre = "";

            if (valoresProducto != null)
            {

                foreach (String valor in valoresProducto)
                    nombre += valor + ", ";
            }
            else
                nombre = "[Categorias Producto]";


            if (valoresSKU != null)
            {

                foreach (String valor in valoresSKU)
                    nombre += valor + ", ";
            }
            else
                nombre += "[Categorias SKU]";


            if (!String.IsNullOrWhiteSpace(talle))
                nombre += talle + ", ";



            if (nombre.Length > 0)
                nombre = nombre.Substring(0, nombre.Length - 2);


            return nombre;

        }

     

        /// <summary>
        /// The first category value in Valores, or null when the collection is empty.
        /// </summary>
        public ValorCategoria Variante
        {
            get { return Valores != null ? Valores.FirstOrDefault() : null; }
        }

        /// <summary>
        /// Equality has two modes, chosen by the other SKU's ID: a saved other uses IsEntityEqual,
        /// while an unsaved one is compared by Talle and category values.
        /// </summary>
        public override bool Equals(object o)
        {
            if (!(o is SKU)) return false;

            var other = (SKU)o;

            if (other.ID > 0)
                return this.IsEntityEqual(o);
            else
            {
                // Both Talles must be present and equal, or both absent; exactly one missing means
                // not equal.
                if (this.Talle != null && other.Talle != null && !this.Talle.Equals(other.Talle))
                    return false;
                else if ((this.Talle == null || other.Talle == null) && (this.Talle != null || other.Talle != null))
                    return false;
                

                // Only checks that every value of this SKU is in the other one. Example: this {A}
                // against other {A, B} is true, but the same pair compared the other way round is
                // false.
                foreach (ValorCategoria _var in this.Valores)
                {
                    if (!other.Valores.Contains(_var))
                        return false;
                }

                return true;
            }
        }
        public override String ToString()
        {
            return this.Nombre;
        }

        /// <summary>
        /// A SKU needs either a non-zero IDProducto or a loaded Producto, and either an IDTalle or
        /// a loaded Talle; the first missing one is reported.
        /// </summary>
        void ISTEntity.Validate()
        {
            if (IDProducto == 0 && this.Producto == null)
                throw new InvalidPropertyValueException(this, "Producto");
            if (!IDTalle.HasValue && this.Talle == null)
                throw new InvalidPropertyValueException(this, "Talle");            
        }
        

        /// <summary>
        /// Returns null rather than an empty list to report that no unique-key constraints apply.
        /// </summary>
        List<UniqueConstraint> ISTEntity.GetUniqueKeyProperties()
        {
            return null;
        }


        /// <summary>
        /// Same text as ToString, that is, Nombre.
        /// </summary>
        public String Descripcion
        {
            get
            {
                return this.ToString();
            }
        }


        /// <summary>
        /// Both single-argument overloads use this SKU's own Producto as the fallback for values
        /// the SKU does not define itself.
        /// </summary>
        public ValorCategoria GetValorCategoria(CategoriaProducto categoria)
        {
            return GetValorCategoria(categoria, this.Producto);
        }

        public ValorCategoria GetValorCategoria(EntityID<CategoriaProducto> categoria)
        {
            return GetValorCategoria(categoria, this.Producto);
        }

        /// <summary>
        /// A null category gives null; otherwise it is turned into an EntityID and looked up by ID.
        /// </summary>
        public ValorCategoria GetValorCategoria(CategoriaProducto categoria, Producto producto)
        {
            if (categoria == null) return null;
            return GetValorCategoria(IDsHelper.GetEntityID<CategoriaProducto>(categoria), producto);
        }

        public ValorCategoria GetValorCategoria(EntityID<CategoriaProducto> categoria, Producto producto)
        {
            // ReferenceEquals keeps the null test from going through any equality operator
            // EntityID may define.
            if (ReferenceEquals(categoria, null)) return null;
            // A value defined on the SKU wins over the product's value for the same category,
            // because the product is only searched when the SKU has no match.
            ValorCategoria valor = this.Valores.Where(vc => categoria.ID == vc.IDCategoria).FirstOrDefault();
            if (valor == null && producto != null)
            {
                // With no SKU match and a null producto the result is null.
                valor = producto.ValoresCategoria.Where(vc => categoria.ID == vc.IDCategoria).FirstOrDefault();
            }

            return valor;
        }

        /// <summary>
        /// Sets the SKU's value for the category of valorCategoria, replacing any value the SKU
        /// already holds for that category.
        /// </summary>
        public void SetValorCategoria(ValorCategoria valorCategoria)
        {
            if (valorCategoria == null) throw new ErrorDeProgramacionException(" llamado a SKU.SetValorCategoria con NULL");
            if (valorCategoria.Categoria == null) throw new ErrorDeProgramacionException(" llamado a SKU.SetValorCategoria con un valor sin categoría");

            // This lookup also falls back to Producto, so a value equal to the product's own
            // counts as already set and nothing is added to Valores.
            ValorCategoria valorActual = GetValorCategoria(valorCategoria.Categoria);
            if (valorActual != null)
            {
                if (valorActual.Equals(valorCategoria))
                    return;

                // Removing and then adding runs FixupValores twice, so the old value drops this
                // SKU from its SKUs and the new one gains it.
                this.Valores.Remove(valorActual);
            }
            this.Valores.Add(valorCategoria);
        }

        /// <summary>
        /// First per-company entry whose Empresa ID, as given by IDsHelper.ReferenceID, equals
        /// idEmpresa; null when there is none.
        /// </summary>
        public SKUEmpresa GetSKUEmpresa(long idEmpresa)
        {
            return SKUsEmpresa.Where(x => IDsHelper.ReferenceID<SKUEmpresa, Empresa>(x, y => y.Empresa) == idEmpresa).FirstOrDefault();
        }
    }	
}
