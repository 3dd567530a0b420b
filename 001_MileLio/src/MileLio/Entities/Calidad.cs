/*
 * Holds one quality record as a serializable entity that tracks its own changes: each scalar
 * setter records the old value, marks the object Modified and raises PropertyChanged, while the
 * key can only change before tracking starts or while the object is Added. Two child collections,
 * SKUsEmpresa and Conf_Contable_UG, are watched through CollectionChanged so that adding or
 * removing an item also sets or clears that item's Calidad back-reference and logs the change with
 * the shared ChangeTracker. Deserialization switches that fixup off until the graph is rebuilt,
 * then turns tracking on. Validate trims and range-checks the editable fields,
 * GetUniqueKeyProperties lists which single properties must be unique, and equality and hashing
 * are keyed on the ID once it is positive.
 */
#region

using System.Collections.Generic;
using MileLio.Commons;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.Serialization;

#endregion

namespace MileLio.Entities
{
    /// <summary>
    /// KnownType lists the element types of the two child collections so the data contract
    /// serializer accepts them, and IsReference keeps object identity so the cycle between this
    /// object and its children's Calidad back-reference is written once rather than recursing.
    /// </summary>
    [KnownType(typeof(SKUEmpresa))]
    [KnownType(typeof(ConfiguracionContableUnidadGestion))]
    [DataContract(IsReference = true)]
    public class Calidad : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Backing field for the key; it is read both by IDCalidad and by the generic ID property
        /// used for hashing.
        /// </summary>
        long _iDCalidad;
        string _codigo;
        string _nombre;
        int _orden;
        double _descuento;
        string _descripcion;
        bool _esVendible;
        long _usrCreacion;
        DateTime _fechaCreacion;
        long? _usrModificacion;
        DateTime? _fechaModificacion;
        double? _dato1;
        double? _dato2;
        double? _dato3;
        string _dato4;
        string _dato5;
        string _dato6;
        /// <summary>
        /// Stored and recorded like any other field; the setter compares array references, so
        /// assigning a different array with equal bytes still counts as a change.
        /// </summary>
        byte[] _rowVersion;
        bool _borrado;
        bool _solicitarPrecioAlFacturar;
        /// <summary>
        /// Both collections start null and are created on first read, each with its fixup handler
        /// attached.
        /// </summary>
        TrackableCollection<SKUEmpresa> _sKUsEmpresa;
        TrackableCollection<ConfiguracionContableUnidadGestion> _conf_Contable_UG;

        /// <summary>
        /// Same value as IDCalidad, exposed under a common name; it is excluded from serialization
        /// so the key is sent only once.
        /// </summary>
        [IgnoreDataMember]
        public long ID { get { return _iDCalidad; } }

        /// <summary>
        /// Both the static and the instance form return the same string, the name of the key
        /// property, for callers that have a type and for callers that have an instance.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDCalidad"; } }

        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDCalidad"; } }

        /// <summary>
        /// The key is the single property IDCalidad, not a composite.
        /// </summary>
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }

        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDCalidad
        {
            get { return _iDCalidad; }
            set
            {
                // Assigning the current value again does nothing, so it neither throws nor raises
                // PropertyChanged.
                if (_iDCalidad != value)
                {
                    // A key change is allowed when tracking is off or the object is still Added;
                    // for example a tracked Unchanged or Modified object throws here, and no
                    // original value is recorded for the key.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDCalidad' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDCalidad = value;
                    OnPropertyChanged("IDCalidad");
                }
            }
        }

        [DataMember]
        public string Codigo
        {
            get { return _codigo; }
            set
            {
                // The same pattern repeats in every scalar setter: compare, record the value being
                // replaced, store, then notify, which also marks the object Modified.
                if (_codigo != value)
                {
                    // The old value is captured before the field is overwritten; reversing these
                    // two lines would record the new value as the original.
                    ChangeTracker.RecordOriginalValue("Codigo", _codigo);
                    _codigo = value;
                    OnPropertyChanged("Codigo");
                }
            }
        }

        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set
            {
                if (_nombre != value)
                {
                    ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                    _nombre = value;
                    OnPropertyChanged("Nombre");
                }
            }
        }

        [DataMember]
        public int Orden
        {
            get { return _orden; }
            set
            {
                if (_orden != value)
                {
                    ChangeTracker.RecordOriginalValue("Orden", _orden);
                    _orden = value;
                    OnPropertyChanged("Orden");
                }
            }
        }

        [DataMember]
        public double Descuento
        {
            get { return _descuento; }
            set
            {
                // Plain double comparison; Validate later limits this value to 0 through 100.
                if (_descuento != value)
                {
                    ChangeTracker.RecordOriginalValue("Descuento", _descuento);
                    _descuento = value;
                    OnPropertyChanged("Descuento");
                }
            }
        }

        [DataMember]
        public string Descripcion
        {
            get { return _descripcion; }
            set
            {
                if (_descripcion != value)
                {
                    ChangeTracker.RecordOriginalValue("Descripcion", _descripcion);
                    _descripcion = value;
                    OnPropertyChanged("Descripcion");
                }
            }
        }

        [DataMember]
        public bool EsVendible
        {
            get { return _esVendible; }
            set
            {
                if (_esVendible != value)
                {
                    ChangeTracker.RecordOriginalValue("EsVendible", _esVendible);
                    _esVendible = value;
                    OnPropertyChanged("EsVendible");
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

        [DataMember]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // Reference comparison for arrays, so only replacing the array with a different
                // instance is seen as a change.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }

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

        [DataMember]
        public bool SolicitarPrecioAlFacturar
        {
            get { return _solicitarPrecioAlFacturar; }
            set
            {
                if (_solicitarPrecioAlFacturar != value)
                {
                    ChangeTracker.RecordOriginalValue("SolicitarPrecioAlFacturar", _solicitarPrecioAlFacturar);
                    _solicitarPrecioAlFacturar = value;
                    OnPropertyChanged("SolicitarPrecioAlFacturar");
                }
            }
        }

        #endregion

        #region Navigation Properties

        [DataMember]
        public TrackableCollection<SKUEmpresa> SKUsEmpresa
        {
            get
            {
                // Lazy creation means reading the property never returns null, but it does
                // allocate an empty collection and subscribe the fixup handler.
                if (_sKUsEmpresa == null)
                {
                    _sKUsEmpresa = new TrackableCollection<SKUEmpresa>();
                    _sKUsEmpresa.CollectionChanged += FixupSKUsEmpresa;
                }
                return _sKUsEmpresa;
            }
            set
            {
                // Assigning the same instance is ignored, so the handler is never attached twice.
                if (!ReferenceEquals(_sKUsEmpresa, value))
                {
                    // Swapping the whole collection is refused while tracking is on, unless the
                    // tracker's ManualPropertySet flag is set.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    // The handler is moved from the old collection to the new one, so edits to a
                    // detached collection no longer touch this object.
                    if (_sKUsEmpresa != null)
                    {
                        _sKUsEmpresa.CollectionChanged -= FixupSKUsEmpresa;
                    }
                    _sKUsEmpresa = value;
                    if (_sKUsEmpresa != null)
                    {
                        _sKUsEmpresa.CollectionChanged += FixupSKUsEmpresa;
                    }
                    // No notification is raised when the swap was a manual set; unlike scalar
                    // setters this path never marks the object Modified.
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("SKUsEmpresa");
                }
            }
        }

        [DataMember]
        public TrackableCollection<ConfiguracionContableUnidadGestion> Conf_Contable_UG
        {
            get
            {
                if (_conf_Contable_UG == null)
                {
                    _conf_Contable_UG = new TrackableCollection<ConfiguracionContableUnidadGestion>();
                    _conf_Contable_UG.CollectionChanged += FixupConf_Contable_UG;
                }
                return _conf_Contable_UG;
            }
            set
            {
                // Same rules as the SKUsEmpresa setter: ignore the same instance, refuse while
                // tracked unless ManualPropertySet, move the handler, and notify only outside a
                // manual set.
                if (!ReferenceEquals(_conf_Contable_UG, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_conf_Contable_UG != null)
                    {
                        _conf_Contable_UG.CollectionChanged -= FixupConf_Contable_UG;
                    }
                    _conf_Contable_UG = value;
                    if (_conf_Contable_UG != null)
                    {
                        _conf_Contable_UG.CollectionChanged += FixupConf_Contable_UG;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Conf_Contable_UG");
                }
            }
        }

        #endregion

        #region ChangeTracking

        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted states are kept as they are; any other state becomes Modified, so
            // one changed field turns an Unchanged object Modified.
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
        /// Navigation changes only notify listeners and leave the tracker state untouched.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Explicit interface implementation: subscribers go through INotifyPropertyChanged, and
        /// the private event below is what the two notify methods invoke.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        event PropertyChangedEventHandler _propertyChanged;

        ObjectChangeTracker _changeTracker;

        /// <summary>
        /// Created lazily on first read and subscribed to state changes; this getter is used by
        /// every setter, so the first scalar assignment creates it.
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
                // Unsubscribing from the old tracker first keeps a replaced tracker from still
                // triggering HandleObjectStateChanging; assigning null leaves none, and the next
                // read creates a fresh one.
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

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // When the object moves to Deleted its children are released, so they no longer point
            // back at a deleted parent.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        // This entity type is the dependent end in at least one association that performs cascade deletes.
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Only the transition to Deleted is acted on; any other new state of the principal is
            // ignored.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// Set only by the two serialization callbacks; while true, both fixup handlers return at
        /// once.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Raised before members are filled, so items the serializer puts into the collections
            // do not rewrite back-references or log additions.
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Tracking is switched on only once the whole object has been read, so values set
            // during deserialization are not recorded as edits.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // Both calls go through the getters, so a collection that was still null is created
            // empty and then cleared.
            SKUsEmpresa.Clear();
            Conf_Contable_UG.Clear();
        }

        #endregion

        #region Association Fixup

        void FixupSKUsEmpresa(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Returning early during deserialization keeps the incoming graph exactly as
            // serialized.
            if (IsDeserializing)
            {
                return;
            }
            if (e.NewItems != null)
            {
                // Each added item is pointed at this object; the back-reference is set even when
                // tracking is off.
                foreach (SKUEmpresa item in e.NewItems)
                {
                    item.Calidad = this;
                    // When this object is tracked, an untracked child starts tracking too, and the
                    // addition is logged under the property name SKUsEmpresa.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("SKUsEmpresa", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (SKUEmpresa item in e.OldItems)
                {
                    // The back-reference is cleared only if it still points here; an item already
                    // moved to another parent keeps its new parent.
                    if (ReferenceEquals(item.Calidad, this))
                    {
                        item.Calidad = null;
                    }
                    // Removals are logged only while tracking is on; with tracking off only the
                    // back-reference changes.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SKUsEmpresa", item);
                    }
                }
            }
        }

        void FixupConf_Contable_UG(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Mirrors FixupSKUsEmpresa for the accounting configuration children, logging under
            // the name Conf_Contable_UG.
            if (IsDeserializing)
            {
                return;
            }
            if (e.NewItems != null)
            {
                foreach (ConfiguracionContableUnidadGestion item in e.NewItems)
                {
                    item.Calidad = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Conf_Contable_UG", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (ConfiguracionContableUnidadGestion item in e.OldItems)
                {
                    // Same guard as for SKUsEmpresa: an item reassigned elsewhere is not detached
                    // from its new parent.
                    if (ReferenceEquals(item.Calidad, this))
                    {
                        item.Calidad = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Conf_Contable_UG", item);
                    }
                }
            }
        }

        #endregion
        
        public override int GetHashCode()
        {
            // A positive key is used as the hash, for example ID 42 gives 42; a value above
            // int.MaxValue is cast with truncation, and an unsaved object with ID 0 or below falls
            // back to the reference-based hash.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public Calidad()
        {
            // Goes through the setter, so construction already creates the ChangeTracker and runs
            // the same recording and notification as any later edit.
            EsVendible = true;
        }

        /// <summary>
        /// Returns three separate constraints, so Codigo, Nombre and Orden must each be unique on
        /// their own, not as a combination.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            List<UniqueConstraint> res = new List<UniqueConstraint>();

            res.Add(new UniqueConstraint<Calidad>(null, x => x.Codigo));
            res.Add(new UniqueConstraint<Calidad>(null, x => x.Nombre));
            res.Add(new UniqueConstraint<Calidad>(null, x => x.Orden));

            return res;
        }

        public void Validate()
        {
            // Values are normalised through the setters before checking, so trimming that changes
            // a value is recorded as a change like any edit.
            Codigo = Codigo.TrimOrEmpty();
            Nombre = Nombre.TrimOrEmpty();
            Descripcion = Descripcion.TrimOrEmpty();

            // Emptiness is tested after trimming, so a code of only spaces is rejected.
            if (string.IsNullOrEmpty(Codigo)) throw new InvalidPropertyValueException(this, "Codigo");
            if (string.IsNullOrEmpty(Nombre)) throw new InvalidPropertyValueException(this, "Nombre");
            // The length limit is checked on the trimmed name; for example 301 characters fail
            // while 300 pass.
            if (Nombre.Length > 300) throw new InvalidPropertyValueException(this, "Nombre", Nombre.Length, 300);
            // Both ends are inclusive: 0 and 100 pass, while -0.5 or 100.5 fail; Descripcion is
            // trimmed but never checked.
            if (Descuento < 0 || Descuento > 100) throw new InvalidPropertyValueException(this, "Descuento", Descuento, "[0..100]");
            // Orden must be at least 1, so 0, which is also the default for a new object, fails
            // validation.
            if (this.Orden <= 0) throw new InvalidPropertyValueException(this, "Orden", this.Orden, "[1..]");
        }

        public override bool Equals(object o)
        {
            // Equality is delegated to the shared IsEntityEqual helper, while GetHashCode above
            // uses ID, so the two should stay consistent when either is changed.
            return this.IsEntityEqual(o);
        }

        public override string ToString()
        {
            // Code and name joined by a dash, for example code A1 and name Premium give A1 -
            // Premium; a null part is concatenated as empty text.
            return Codigo + " - " + Nombre;
        }
    }
}
