/*
 * Holds one node of a parent/child hierarchy as a self-tracking entity that owns products,
 * inventories, structures, configuration rows and default references. Most scalar setters record
 * the old value through ChangeTracker and raise PropertyChanged. Foreign-key setters and the
 * reference setters keep each key in step with its object. The collection properties keep every
 * item's back-reference pointing at this node through their CollectionChanged handlers. Each Fixup
 * method is where both ends of a link and the tracker's records are updated, and IsDeserializing
 * turns all of them off while a DataContract stream fills the object, until OnDeserializedMethod
 * enables tracking. The extended section climbs the parent chain for inherited structures and
 * ancestry, runs visibility and enabled passes over the subtree for SKU filtering, and validates
 * names and lengths.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Utils;
using MileLio.Commons.Properties;
using MileLio.Entities.Utils;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference makes the serializer write each object once and refer back to it later. The
    /// graph needs this because a parent lists its children in SubUnidadesGestion while each child
    /// points back through UnidadGestionPadre, and the items in the other collections point back
    /// here through UnidadGestion. Each KnownType names a type that can appear in a navigation
    /// property, so the serializer can read those instances from the stream.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(ConfiguracionCodBarras))]
    [KnownType(typeof(EstructuraUnidadGestion))]
    [KnownType(typeof(Inventario))]
    [KnownType(typeof(PermisoSeguridad))]
    [KnownType(typeof(Producto))]
    [KnownType(typeof(TipoProducto))]
    [KnownType(typeof(Unidad))]
    [KnownType(typeof(UnidadGestion))]
    [KnownType(typeof(ConfiguracionContableUnidadGestion))]
    [KnownType(typeof(EmpleadoLimitesUG))]
    [KnownType(typeof(Impuesto))]
    public class UnidadGestion: IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties
    
        [IgnoreDataMember]
        public long ID
        {
            // Alias of IDUnidadGestion with no setter. DataContract serialization needs a setter
            // to read a member back in, so this is no data member; IDUnidadGestion carries the key.
            get { return _iDUnidadGestion; }
        }
        /// <summary>
        /// The static and instance members return the same answers. Code holding only the type and
        /// code holding an instance both learn that the key is the single property IDUnidadGestion,
        /// the one that is serialized, and not ID.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDUnidadGestion"; } }
        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDUnidadGestion"; } }
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }

        /// <summary>
        /// Key of the entity, and the value that ID returns. It is the only scalar here whose
        /// setter records no original value, and its change rule is stricter than that of the other
        /// scalars.
        /// </summary>
        [DataMember]
        public long IDUnidadGestion
        {
            get { return _iDUnidadGestion; }
            set
            {
                if (_iDUnidadGestion != value)
                {
                    // A key change is refused only while tracking is on and the state is anything
                    // but Added. Example: a tracked Unchanged entity with key 5 throws when set to
                    // 10. The same entity in Added state, or with tracking off, takes 10 and
                    // raises PropertyChanged. Setting 5 again returns at the equality check and
                    // never reaches this test.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDUnidadGestion' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDUnidadGestion = value;
                    // OnPropertyChanged also moves the state to Modified unless it is Added or
                    // Deleted. A key change accepted with tracking off therefore still leaves an
                    // entity in any other state as Modified.
                    OnPropertyChanged("IDUnidadGestion");
                }
            }
        }
        private long _iDUnidadGestion;
    
    
    
        [DataMember]
        public int Nivel
        {
            get { return _nivel; }
            // Every scalar setter below follows this shape. An equal value returns at once, so
            // reassigning the current value records nothing, raises no event and leaves the state
            // as it was.
            set
            {
                if (_nivel != value)
                {
                    // The original is captured before the field is overwritten. With these two
                    // lines swapped, the tracker would be handed the new value as the original.
                    ChangeTracker.RecordOriginalValue("Nivel", _nivel);
                    _nivel = value;
                    OnPropertyChanged("Nivel");
                }
            }
        }
        private int _nivel;
    
    
    
        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set
            {
                // String != compares by content, so assigning an equal string built elsewhere is
                // no change. Null and the empty string count as different values.
                if (_nombre != value)
                {
                    ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                    _nombre = value;
                    OnPropertyChanged("Nombre");
                }
            }
        }
        private string _nombre;
    
    
    
        /// <summary>
        /// Codigo and Nombre each appear as a separate constraint in GetUniqueKeyProperties.
        /// Validate requires both to be non-empty after TrimOrEmpty, with at most 100 characters
        /// for Codigo and 300 for Nombre.
        /// </summary>
        [DataMember]
        public string Codigo
        {
            get { return _codigo; }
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
        private string _descripcion;
    
    
    
        [DataMember]
        public bool UsaTalles
        {
            get { return _usaTalles; }
            set
            {
                if (_usaTalles != value)
                {
                    ChangeTracker.RecordOriginalValue("UsaTalles", _usaTalles);
                    _usaTalles = value;
                    OnPropertyChanged("UsaTalles");
                }
            }
        }
        private bool _usaTalles;
    
    
    
        [DataMember]
        public bool EsAbstracta
        {
            get { return _esAbstracta; }
            set
            {
                if (_esAbstracta != value)
                {
                    ChangeTracker.RecordOriginalValue("EsAbstracta", _esAbstracta);
                    _esAbstracta = value;
                    OnPropertyChanged("EsAbstracta");
                }
            }
        }
        private bool _esAbstracta;
    
    
    
        /// <summary>
        /// The constructor starts this at 2, as it does LargoMaxTalle and LargoMaxCalidad. Validate
        /// rejects any of the three at 0 or below, so valid values run from 1 upward.
        /// </summary>
        [DataMember]
        public int LargoMaxCodProd
        {
            get { return _largoMaxCodProd; }
            set
            {
                if (_largoMaxCodProd != value)
                {
                    ChangeTracker.RecordOriginalValue("LargoMaxCodProd", _largoMaxCodProd);
                    _largoMaxCodProd = value;
                    OnPropertyChanged("LargoMaxCodProd");
                }
            }
        }
        private int _largoMaxCodProd;
    
    
    
        [DataMember]
        public int LargoMaxTalle
        {
            get { return _largoMaxTalle; }
            set
            {
                if (_largoMaxTalle != value)
                {
                    ChangeTracker.RecordOriginalValue("LargoMaxTalle", _largoMaxTalle);
                    _largoMaxTalle = value;
                    OnPropertyChanged("LargoMaxTalle");
                }
            }
        }
        private int _largoMaxTalle;
    
    
    
        [DataMember]
        public int LargoMaxCalidad
        {
            get { return _largoMaxCalidad; }
            set
            {
                if (_largoMaxCalidad != value)
                {
                    ChangeTracker.RecordOriginalValue("LargoMaxCalidad", _largoMaxCalidad);
                    _largoMaxCalidad = value;
                    OnPropertyChanged("LargoMaxCalidad");
                }
            }
        }
        private int _largoMaxCalidad;
    
    
    
        [DataMember]
        public int LargoMaxCodTemporada
        {
            get { return _largoMaxCodTemporada; }
            set
            {
                if (_largoMaxCodTemporada != value)
                {
                    ChangeTracker.RecordOriginalValue("LargoMaxCodTemporada", _largoMaxCodTemporada);
                    _largoMaxCodTemporada = value;
                    OnPropertyChanged("LargoMaxCodTemporada");
                }
            }
        }
        private int _largoMaxCodTemporada;
    
    
    
        [DataMember]
        public Nullable<long> IDUnidadGestionPadre
        {
            get { return _iDUnidadGestionPadre; }
            set
            {
                if (_iDUnidadGestionPadre != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUnidadGestionPadre", _iDUnidadGestionPadre);
                    // While deserializing, the related object may not have its own key filled in
                    // yet, so the comparison below could clear a reference that belongs there; the
                    // check is skipped for the whole read.
                    if (!IsDeserializing)
                    {
                        // A loaded parent whose key differs from the new value is dropped, so
                        // reference and key don't disagree. Trace with parent key 5 and value 7:
                        // clearing UnidadGestionPadre runs FixupUnidadGestionPadre, which sets
                        // this property to null through a nested call. That call finds no parent
                        // left and stores null. Control then returns here, 7 is stored and
                        // PropertyChanged fires a second time. Setting 5 keeps the parent.
                        if (UnidadGestionPadre != null && UnidadGestionPadre.IDUnidadGestion != value)
                        {
                            UnidadGestionPadre = null;
                        }
                    }
                    _iDUnidadGestionPadre = value;
                    OnPropertyChanged("IDUnidadGestionPadre");
                }
            }
        }
        private Nullable<long> _iDUnidadGestionPadre;
    
    
    
        [DataMember]
        public long IDUnidadMedidaDefault
        {
            get { return _iDUnidadMedidaDefault; }
            set
            {
                if (_iDUnidadMedidaDefault != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUnidadMedidaDefault", _iDUnidadMedidaDefault);
                    if (!IsDeserializing)
                    {
                        // Same rule for the default unit: with UnidadMedidaDefault's IDUnidad at
                        // 3, setting 4 drops the reference and setting 3 keeps it. This key is not
                        // nullable, so clearing the reference does not reset it;
                        // FixupUnidadMedidaDefault writes it only when a unit is assigned.
                        if (UnidadMedidaDefault != null && UnidadMedidaDefault.IDUnidad != value)
                        {
                            UnidadMedidaDefault = null;
                        }
                    }
                    _iDUnidadMedidaDefault = value;
                    OnPropertyChanged("IDUnidadMedidaDefault");
                }
            }
        }
        private long _iDUnidadMedidaDefault;
    
    
    
        [DataMember]
        public long IDTipoProductoDefault
        {
            get { return _iDTipoProductoDefault; }
            set
            {
                if (_iDTipoProductoDefault != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoProductoDefault", _iDTipoProductoDefault);
                    if (!IsDeserializing)
                    {
                        // Same pattern as IDUnidadMedidaDefault. A TipoProductoDefault with
                        // another IDTipoProducto is dropped, and setting that reference to null
                        // later leaves this key at its last value.
                        if (TipoProductoDefault != null && TipoProductoDefault.IDTipoProducto != value)
                        {
                            TipoProductoDefault = null;
                        }
                    }
                    _iDTipoProductoDefault = value;
                    OnPropertyChanged("IDTipoProductoDefault");
                }
            }
        }
        private long _iDTipoProductoDefault;
    
    
    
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
    
    
    
        /// <summary>
        /// DateTime != compares ticks only. A value that differs only in Kind is not seen as a
        /// change, so it is neither recorded nor notified.
        /// </summary>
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
    
    
    
        /// <summary>
        /// Lifted comparison on Nullable: null to null is no change, null to any date is a change,
        /// and two dates compare by ticks.
        /// </summary>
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
        /// As a Nullable&lt;double&gt;, null and 0 are different values here, so going from null to
        /// 0 is recorded and marks the entity Modified.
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
        /// Arrays compare by reference with !=, so a new array holding the same bytes counts as a
        /// change and is recorded. Editing the bytes of the current array in place goes through no
        /// setter and is never seen.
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
        public bool CodigoProducoAutomatico
        {
            get { return _codigoProducoAutomatico; }
            set
            {
                if (_codigoProducoAutomatico != value)
                {
                    ChangeTracker.RecordOriginalValue("CodigoProducoAutomatico", _codigoProducoAutomatico);
                    _codigoProducoAutomatico = value;
                    OnPropertyChanged("CodigoProducoAutomatico");
                }
            }
        }
        private bool _codigoProducoAutomatico;
    
    
    
        [DataMember]
        public Nullable<long> IDImpuestoDefault
        {
            get { return _iDImpuestoDefault; }
            set
            {
                if (_iDImpuestoDefault != value)
                {
                    ChangeTracker.RecordOriginalValue("IDImpuestoDefault", _iDImpuestoDefault);
                    if (!IsDeserializing)
                    {
                        // Same as the parent key: a different IDImpuesto drops ImpuestoDefault.
                        // Unlike the two non-nullable defaults, FixupImpuestoDefault sets this key
                        // back to null whenever the reference is cleared, through a nested call
                        // like the one traced for IDUnidadGestionPadre.
                        if (ImpuestoDefault != null && ImpuestoDefault.IDImpuesto != value)
                        {
                            ImpuestoDefault = null;
                        }
                    }
                    _iDImpuestoDefault = value;
                    OnPropertyChanged("IDImpuestoDefault");
                }
            }
        }
        private Nullable<long> _iDImpuestoDefault;

        #endregion

        #region Navigation Properties
    
        [DataMember]
        public TrackableCollection<ConfiguracionCodBarras> ConfiguracionesCodigosBarras
        {
            get
            {
                // The collection is created on first read and wired to its fixup handler at once.
                // An entity that never had the collection assigned still keeps back-references
                // when items are added, and reading the property never returns null.
                if (_configuracionesCodigosBarras == null)
                {
                    _configuracionesCodigosBarras = new TrackableCollection<ConfiguracionCodBarras>();
                    _configuracionesCodigosBarras.CollectionChanged += FixupConfiguracionesCodigosBarras;
                }
                return _configuracionesCodigosBarras;
            }
            set
            {
                if (!ReferenceEquals(_configuracionesCodigosBarras, value))
                {
                    // The setter records no item-by-item additions or removals the way the fixup
                    // handler does, so replacing a collection under tracking is refused unless
                    // ManualPropertySet is on; callers add or remove items instead.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    // The handler moves from the old collection to the new one, so later edits to
                    // the detached old collection no longer touch this entity. The items already
                    // in value are not passed through the fixup here, so their back-references
                    // stay as they were.
                    if (_configuracionesCodigosBarras != null)
                    {
                        _configuracionesCodigosBarras.CollectionChanged -= FixupConfiguracionesCodigosBarras;
                    }
                    _configuracionesCodigosBarras = value;
                    if (_configuracionesCodigosBarras != null)
                    {
                        _configuracionesCodigosBarras.CollectionChanged += FixupConfiguracionesCodigosBarras;
                    }
                    // With ManualPropertySet on, the swap happens silently, with no
                    // PropertyChanged.
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ConfiguracionesCodigosBarras");
                }
            }
        }
        private TrackableCollection<ConfiguracionCodBarras> _configuracionesCodigosBarras;
    
        [DataMember]
        public TrackableCollection<EstructuraUnidadGestion> EstructurasUnidadesGestion
        {
            get
            {
                if (_estructurasUnidadesGestion == null)
                {
                    _estructurasUnidadesGestion = new TrackableCollection<EstructuraUnidadGestion>();
                    _estructurasUnidadesGestion.CollectionChanged += FixupEstructurasUnidadesGestion;
                }
                return _estructurasUnidadesGestion;
            }
            set
            {
                if (!ReferenceEquals(_estructurasUnidadesGestion, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_estructurasUnidadesGestion != null)
                    {
                        _estructurasUnidadesGestion.CollectionChanged -= FixupEstructurasUnidadesGestion;
                        // Each structure's HandleCascadeDelete is unhooked from this tracker's
                        // ObjectStateChanging before the swap, and the items of the new collection
                        // are hooked on after it. The subscribed structures therefore match the
                        // current collection, and FixupEstructurasUnidadesGestion keeps the same
                        // pairing for items added or removed later.
                        foreach (var item in _estructurasUnidadesGestion)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _estructurasUnidadesGestion = value;
                    if (_estructurasUnidadesGestion != null)
                    {
                        _estructurasUnidadesGestion.CollectionChanged += FixupEstructurasUnidadesGestion;
                        foreach (var item in _estructurasUnidadesGestion)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("EstructurasUnidadesGestion");
                }
            }
        }
        private TrackableCollection<EstructuraUnidadGestion> _estructurasUnidadesGestion;
    
        [DataMember]
        public TrackableCollection<Inventario> Inventarios
        {
            get
            {
                if (_inventarios == null)
                {
                    _inventarios = new TrackableCollection<Inventario>();
                    _inventarios.CollectionChanged += FixupInventarios;
                }
                return _inventarios;
            }
            set
            {
                if (!ReferenceEquals(_inventarios, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_inventarios != null)
                    {
                        _inventarios.CollectionChanged -= FixupInventarios;
                    }
                    _inventarios = value;
                    if (_inventarios != null)
                    {
                        _inventarios.CollectionChanged += FixupInventarios;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Inventarios");
                }
            }
        }
        private TrackableCollection<Inventario> _inventarios;
    
        [DataMember]
        public TrackableCollection<PermisoSeguridad> PermisosSeguridad
        {
            get
            {
                if (_permisosSeguridad == null)
                {
                    _permisosSeguridad = new TrackableCollection<PermisoSeguridad>();
                    _permisosSeguridad.CollectionChanged += FixupPermisosSeguridad;
                }
                return _permisosSeguridad;
            }
            set
            {
                if (!ReferenceEquals(_permisosSeguridad, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_permisosSeguridad != null)
                    {
                        _permisosSeguridad.CollectionChanged -= FixupPermisosSeguridad;
                    }
                    _permisosSeguridad = value;
                    if (_permisosSeguridad != null)
                    {
                        _permisosSeguridad.CollectionChanged += FixupPermisosSeguridad;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("PermisosSeguridad");
                }
            }
        }
        private TrackableCollection<PermisoSeguridad> _permisosSeguridad;
    
        /// <summary>
        /// FixupProductos sets each added Producto's UnidadGestion to this node, like the other
        /// child collections. Only EstructurasUnidadesGestion also hooks its items to this
        /// tracker's state changes.
        /// </summary>
        [DataMember]
        public TrackableCollection<Producto> Productos
        {
            get
            {
                if (_productos == null)
                {
                    _productos = new TrackableCollection<Producto>();
                    _productos.CollectionChanged += FixupProductos;
                }
                return _productos;
            }
            set
            {
                if (!ReferenceEquals(_productos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_productos != null)
                    {
                        _productos.CollectionChanged -= FixupProductos;
                    }
                    _productos = value;
                    if (_productos != null)
                    {
                        _productos.CollectionChanged += FixupProductos;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Productos");
                }
            }
        }
        private TrackableCollection<Producto> _productos;
    
        [DataMember]
        public TipoProducto TipoProductoDefault
        {
            get
            {
                return _tipoProductoDefault;
            }
            set
            {
                if (!ReferenceEquals(_tipoProductoDefault, value))
                {
                    TipoProducto previousValue = null;
                    // previousValue is captured only for a normal set. With ManualPropertySet on,
                    // the field is replaced and nothing else runs: neither side is fixed up and no
                    // PropertyChanged is raised.
                    if (!ChangeTracker.ManualPropertySet) previousValue = _tipoProductoDefault;
                    _tipoProductoDefault = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // Fixup runs before the notification, so PropertyChanged handlers already
                        // see the back collection and IDTipoProductoDefault updated.
                        FixupTipoProductoDefault(previousValue);
                        OnNavigationPropertyChanged("TipoProductoDefault");
                    }
                }
            }
        }
        private TipoProducto _tipoProductoDefault;
    
        [DataMember]
        public Unidad UnidadMedidaDefault
        {
            get
            {
                return _unidadMedidaDefault;
            }
            set
            {
                if (!ReferenceEquals(_unidadMedidaDefault, value))
                {
                    Unidad previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _unidadMedidaDefault;
                    _unidadMedidaDefault = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUnidadMedidaDefault(previousValue);
                        OnNavigationPropertyChanged("UnidadMedidaDefault");
                    }
                }
            }
        }
        private Unidad _unidadMedidaDefault;
    
        /// <summary>
        /// Children of this node. Its fixup sets each added child's UnidadGestionPadre, so this
        /// collection and the children's parent references describe the same tree.
        /// </summary>
        [DataMember]
        public TrackableCollection<UnidadGestion> SubUnidadesGestion
        {
            get
            {
                if (_subUnidadesGestion == null)
                {
                    _subUnidadesGestion = new TrackableCollection<UnidadGestion>();
                    _subUnidadesGestion.CollectionChanged += FixupSubUnidadesGestion;
                }
                return _subUnidadesGestion;
            }
            set
            {
                if (!ReferenceEquals(_subUnidadesGestion, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_subUnidadesGestion != null)
                    {
                        _subUnidadesGestion.CollectionChanged -= FixupSubUnidadesGestion;
                    }
                    _subUnidadesGestion = value;
                    if (_subUnidadesGestion != null)
                    {
                        _subUnidadesGestion.CollectionChanged += FixupSubUnidadesGestion;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("SubUnidadesGestion");
                }
            }
        }
        private TrackableCollection<UnidadGestion> _subUnidadesGestion;
    
        /// <summary>
        /// AddEstructurasUnidadGestionToList climbs this reference until it is null. EsHijaOIgual
        /// climbs it until it finds a match or reaches null.
        /// </summary>
        [DataMember]
        public UnidadGestion UnidadGestionPadre
        {
            get
            {
                return _unidadGestionPadre;
            }
            set
            {
                if (!ReferenceEquals(_unidadGestionPadre, value))
                {
                    UnidadGestion previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _unidadGestionPadre;
                    _unidadGestionPadre = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUnidadGestionPadre(previousValue);
                        OnNavigationPropertyChanged("UnidadGestionPadre");
                    }
                }
            }
        }
        private UnidadGestion _unidadGestionPadre;
    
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
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Conf_Contable_UG");
                }
            }
        }
        private TrackableCollection<ConfiguracionContableUnidadGestion> _conf_Contable_UG;
    
        [DataMember]
        public TrackableCollection<EmpleadoLimitesUG> EMPLEADO_LIMITES_UG
        {
            get
            {
                if (_eMPLEADO_LIMITES_UG == null)
                {
                    _eMPLEADO_LIMITES_UG = new TrackableCollection<EmpleadoLimitesUG>();
                    _eMPLEADO_LIMITES_UG.CollectionChanged += FixupEMPLEADO_LIMITES_UG;
                }
                return _eMPLEADO_LIMITES_UG;
            }
            set
            {
                if (!ReferenceEquals(_eMPLEADO_LIMITES_UG, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_eMPLEADO_LIMITES_UG != null)
                    {
                        _eMPLEADO_LIMITES_UG.CollectionChanged -= FixupEMPLEADO_LIMITES_UG;
                    }
                    _eMPLEADO_LIMITES_UG = value;
                    if (_eMPLEADO_LIMITES_UG != null)
                    {
                        _eMPLEADO_LIMITES_UG.CollectionChanged += FixupEMPLEADO_LIMITES_UG;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("EMPLEADO_LIMITES_UG");
                }
            }
        }
        private TrackableCollection<EmpleadoLimitesUG> _eMPLEADO_LIMITES_UG;
    
        [DataMember]
        public Impuesto ImpuestoDefault
        {
            get
            {
                return _impuestoDefault;
            }
            set
            {
                if (!ReferenceEquals(_impuestoDefault, value))
                {
                    Impuesto previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _impuestoDefault;
                    _impuestoDefault = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupImpuestoDefault(previousValue);
                        OnNavigationPropertyChanged("ImpuestoDefault");
                    }
                }
            }
        }
        private Impuesto _impuestoDefault;

        #endregion
    
        #region ChangeTracking
    
        /// <summary>
        /// Scalar setters call this. Besides raising PropertyChanged, it moves the tracker to
        /// Modified; an Added entity stays Added and a Deleted one stays Deleted.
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
        /// Navigation setters call this instead. It only raises PropertyChanged and never changes
        /// the state, so swapping a reference or a collection alone doesn't make the entity
        /// Modified. A key that the fixup rewrites does, through OnPropertyChanged.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// The event is implemented explicitly, so it is reachable only through an
        /// INotifyPropertyChanged reference; the private _propertyChanged field holds the
        /// subscribers.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
        
        /// <summary>
        /// The tracker is created lazily on first access, so every scalar setter, including those
        /// the constructor calls, can use it without a null check. The setter moves
        /// HandleObjectStateChanging from the old tracker to the new one, so only the current
        /// tracker's deletions clear navigation properties.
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

        /// <summary>
        /// When the tracker reports a change to Deleted, the node's relationships are cut. Each
        /// reference it holds goes through its setter and Fixup, which takes this node out of the
        /// other side's back collection.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// This method has the ObjectStateChanging signature, so it can be attached to another
        /// entity's tracker. When that tracker reports Deleted, this entity calls MarkAsDeleted on
        /// itself; any other state change is ignored.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// True only between OnDeserializingMethod and OnDeserializedMethod. Every Fixup method and
        /// foreign-key setter checks it and leaves both sides of each relationship as the stream
        /// delivered them.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        /// <summary>
        /// Runs before any member is read. Raising the flag here makes the setters and Fixup
        /// methods skip their cross-checks for the whole read.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Tracking is switched on only after every member has been read, so the values written
            // during deserialization are not recorded as changes.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Collections are emptied in place rather than replaced, because the collection setters
        /// throw while tracking is enabled. The references are set through their setters, so each
        /// one runs its Fixup and leaves the other side's back collection.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            ConfiguracionesCodigosBarras.Clear();
            EstructurasUnidadesGestion.Clear();
            Inventarios.Clear();
            PermisosSeguridad.Clear();
            Productos.Clear();
            TipoProductoDefault = null;
            UnidadMedidaDefault = null;
            SubUnidadesGestion.Clear();
            UnidadGestionPadre = null;
            Conf_Contable_UG.Clear();
            EMPLEADO_LIMITES_UG.Clear();
            ImpuestoDefault = null;
        }
    
    
        /// <summary>
        /// Keeps both ends of the default-type link consistent. This node leaves the previous
        /// type's UnidadesGestionTipoDefecto, joins the new type's, and takes its IDTipoProducto as
        /// key.
        /// </summary>
        private void FixupTipoProductoDefault(TipoProducto previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // The Contains checks make the step a no-op when this side already matches, so the add
            // and the remove each happen at most once per call.
            if (previousValue != null && previousValue.UnidadesGestionTipoDefecto.Contains(this))
            {
                previousValue.UnidadesGestionTipoDefecto.Remove(this);
            }
    
            if (TipoProductoDefault != null)
            {
                if (!TipoProductoDefault.UnidadesGestionTipoDefecto.Contains(this))
                {
                    TipoProductoDefault.UnidadesGestionTipoDefecto.Add(this);
                }
                IDTipoProductoDefault = TipoProductoDefault.IDTipoProducto;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Original-value bookkeeping. If the recorded original is the object now set, the
                // change was undone and the entry is removed; otherwise previousValue is recorded.
                // Example: type A is replaced by B, so A is recorded; setting A back finds A
                // recorded and removes the entry.
                if (ChangeTracker.OriginalValues.ContainsKey("TipoProductoDefault")
                    && ReferenceEquals(ChangeTracker.OriginalValues["TipoProductoDefault"], TipoProductoDefault))
                {
                    ChangeTracker.OriginalValues.Remove("TipoProductoDefault");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TipoProductoDefault", previousValue);
                }
                // A newly linked object that is not yet tracked starts tracking, so the changes
                // later made to it are recorded too.
                if (TipoProductoDefault != null && !TipoProductoDefault.ChangeTracker.ChangeTrackingEnabled)
                {
                    TipoProductoDefault.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Works like FixupTipoProductoDefault, using Unidad and UnidadesGestionDefecto, except
        /// that a null unit leaves IDUnidadMedidaDefault at its last value because that key can't
        /// hold null.
        /// </summary>
        private void FixupUnidadMedidaDefault(Unidad previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.UnidadesGestionDefecto.Contains(this))
            {
                previousValue.UnidadesGestionDefecto.Remove(this);
            }
    
            if (UnidadMedidaDefault != null)
            {
                if (!UnidadMedidaDefault.UnidadesGestionDefecto.Contains(this))
                {
                    UnidadMedidaDefault.UnidadesGestionDefecto.Add(this);
                }
                IDUnidadMedidaDefault = UnidadMedidaDefault.IDUnidad;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UnidadMedidaDefault")
                    && ReferenceEquals(ChangeTracker.OriginalValues["UnidadMedidaDefault"], UnidadMedidaDefault))
                {
                    ChangeTracker.OriginalValues.Remove("UnidadMedidaDefault");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UnidadMedidaDefault", previousValue);
                }
                if (UnidadMedidaDefault != null && !UnidadMedidaDefault.ChangeTracker.ChangeTrackingEnabled)
                {
                    UnidadMedidaDefault.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// With skipKeys false, the default the setter uses, a null parent clears
        /// IDUnidadGestionPadre; with true, the key stays as it was.
        /// </summary>
        private void FixupUnidadGestionPadre(UnidadGestion previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.SubUnidadesGestion.Contains(this))
            {
                previousValue.SubUnidadesGestion.Remove(this);
            }
    
            if (UnidadGestionPadre != null)
            {
                // Both sides are this class, so the exchange ends after one step. Adding this node
                // to the parent's SubUnidadesGestion runs the parent's FixupSubUnidadesGestion,
                // which sets this node's UnidadGestionPadre to the parent. That is already the
                // field's value, so the setter returns at ReferenceEquals without calling this
                // method again.
                if (!UnidadGestionPadre.SubUnidadesGestion.Contains(this))
                {
                    UnidadGestionPadre.SubUnidadesGestion.Add(this);
                }
                // Copies the parent's IDUnidadGestion as it is now; nothing here copies a later
                // change to the parent's key.
                IDUnidadGestionPadre = UnidadGestionPadre.IDUnidadGestion;
            }
            else if (!skipKeys)
            {
                IDUnidadGestionPadre = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UnidadGestionPadre")
                    && ReferenceEquals(ChangeTracker.OriginalValues["UnidadGestionPadre"], UnidadGestionPadre))
                {
                    ChangeTracker.OriginalValues.Remove("UnidadGestionPadre");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UnidadGestionPadre", previousValue);
                }
                if (UnidadGestionPadre != null && !UnidadGestionPadre.ChangeTracker.ChangeTrackingEnabled)
                {
                    UnidadGestionPadre.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupUnidadGestionPadre, using ImpuestoDefault and the tax's
        /// Unidad_Gestion collection. This includes clearing the nullable IDImpuestoDefault when
        /// the reference becomes null and skipKeys is false.
        /// </summary>
        private void FixupImpuestoDefault(Impuesto previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Unidad_Gestion.Contains(this))
            {
                previousValue.Unidad_Gestion.Remove(this);
            }
    
            if (ImpuestoDefault != null)
            {
                if (!ImpuestoDefault.Unidad_Gestion.Contains(this))
                {
                    ImpuestoDefault.Unidad_Gestion.Add(this);
                }
                IDImpuestoDefault = ImpuestoDefault.IDImpuesto;
            }
            else if (!skipKeys)
            {
                IDImpuestoDefault = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("ImpuestoDefault")
                    && ReferenceEquals(ChangeTracker.OriginalValues["ImpuestoDefault"], ImpuestoDefault))
                {
                    ChangeTracker.OriginalValues.Remove("ImpuestoDefault");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ImpuestoDefault", previousValue);
                }
                if (ImpuestoDefault != null && !ImpuestoDefault.ChangeTracker.ChangeTrackingEnabled)
                {
                    ImpuestoDefault.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Runs on the collection's CollectionChanged. Added items get this node as their
        /// UnidadGestion, start tracking when needed and are recorded as additions; removed items
        /// are recorded as removals. New items are handled before old ones, so for a replacement
        /// the new item's link is set first.
        /// </summary>
        private void FixupConfiguracionesCodigosBarras(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ConfiguracionCodBarras item in e.NewItems)
                {
                    item.UnidadGestion = this;
                    // Recording the addition and starting tracking on the item happen only while
                    // this node is tracked; the back-reference is set either way.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ConfiguracionesCodigosBarras", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ConfiguracionCodBarras item in e.OldItems)
                {
                    // Only a back-reference that still points here is cleared, so an item already
                    // moved to another node keeps its new owner. If an item is added to node B
                    // before it is removed from node A, A's handler finds UnidadGestion already
                    // set to B and leaves it alone.
                    if (ReferenceEquals(item.UnidadGestion, this))
                    {
                        item.UnidadGestion = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ConfiguracionesCodigosBarras", item);
                    }
                }
            }
        }
    
        private void FixupEstructurasUnidadesGestion(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (EstructuraUnidadGestion item in e.NewItems)
                {
                    item.UnidadGestion = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("EstructurasUnidadesGestion", item);
                    }
                    // Each added structure's HandleCascadeDelete is hooked to this tracker whether
                    // or not tracking is on, and it is unhooked on removal below, matching what
                    // the collection setter does.
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (EstructuraUnidadGestion item in e.OldItems)
                {
                    if (ReferenceEquals(item.UnidadGestion, this))
                    {
                        item.UnidadGestion = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("EstructurasUnidadesGestion", item);
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupConfiguracionesCodigosBarras, for Inventario items. No cascade hook
        /// is added here, unlike in FixupEstructurasUnidadesGestion.
        /// </summary>
        private void FixupInventarios(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Inventario item in e.NewItems)
                {
                    item.UnidadGestion = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Inventarios", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Inventario item in e.OldItems)
                {
                    if (ReferenceEquals(item.UnidadGestion, this))
                    {
                        item.UnidadGestion = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Inventarios", item);
                    }
                }
            }
        }
    
        private void FixupPermisosSeguridad(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (PermisoSeguridad item in e.NewItems)
                {
                    item.UnidadGestion = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PermisosSeguridad", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (PermisoSeguridad item in e.OldItems)
                {
                    if (ReferenceEquals(item.UnidadGestion, this))
                    {
                        item.UnidadGestion = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PermisosSeguridad", item);
                    }
                }
            }
        }
    
        private void FixupProductos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Producto item in e.NewItems)
                {
                    item.UnidadGestion = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Productos", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Producto item in e.OldItems)
                {
                    if (ReferenceEquals(item.UnidadGestion, this))
                    {
                        item.UnidadGestion = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Productos", item);
                    }
                }
            }
        }
    
        private void FixupSubUnidadesGestion(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (UnidadGestion item in e.NewItems)
                {
                    // For a child, the link is its UnidadGestionPadre, whose setter runs that
                    // child's FixupUnidadGestionPadre. The child leaves its previous parent's
                    // SubUnidadesGestion, finds itself already in this collection so it isn't
                    // added again, and copies this node's IDUnidadGestion into
                    // IDUnidadGestionPadre.
                    item.UnidadGestionPadre = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("SubUnidadesGestion", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (UnidadGestion item in e.OldItems)
                {
                    // A removed child whose parent is still this node is set to null. Its fixup
                    // then clears IDUnidadGestionPadre, since skipKeys is false.
                    if (ReferenceEquals(item.UnidadGestionPadre, this))
                    {
                        item.UnidadGestionPadre = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SubUnidadesGestion", item);
                    }
                }
            }
        }
    
        private void FixupConf_Contable_UG(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ConfiguracionContableUnidadGestion item in e.NewItems)
                {
                    item.UnidadGestion = this;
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
                    if (ReferenceEquals(item.UnidadGestion, this))
                    {
                        item.UnidadGestion = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Conf_Contable_UG", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupConfiguracionesCodigosBarras for EmpleadoLimitesUG items, recorded
        /// under the name EMPLEADO_LIMITES_UG.
        /// </summary>
        private void FixupEMPLEADO_LIMITES_UG(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (EmpleadoLimitesUG item in e.NewItems)
                {
                    item.UnidadGestion = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("EMPLEADO_LIMITES_UG", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (EmpleadoLimitesUG item in e.OldItems)
                {
                    if (ReferenceEquals(item.UnidadGestion, this))
                    {
                        item.UnidadGestion = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("EMPLEADO_LIMITES_UG", item);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// The filter flags are plain fields, not data members, so they are not serialized, not
        /// tracked and raise no PropertyChanged. Both start true for a constructed node.
        /// DataContractSerializer creates objects without running constructors or field
        /// initializers, so a deserialized node starts with both false.
        /// </summary>
        private bool _EnabledForSKUFilter = true;
        private bool _VisibleForSKUFilter = true;

        #region extended methods
        /// <summary>
        /// The constructor goes through the setters, so the tracker is created and each value
        /// passes through RecordOriginalValue and OnPropertyChanged. A deserialized instance skips
        /// this constructor and takes its lengths from the stream.
        /// </summary>
        public UnidadGestion()
        {
            LargoMaxCodProd = 2;
            LargoMaxCalidad = 2;
            LargoMaxTalle = 2;
        }

        /// <summary>
        /// Uses the key once it is positive, so instances with the same saved key hash alike; key
        /// 42 hashes to 42. With a key of 0 or below, it falls back to the hash of this instance.
        /// </summary>
        public override int GetHashCode()
        {
            return (ID > 0) ? (int)ID : base.GetHashCode();
        }

        /// <summary>
        /// Built anew on every read from the Categoria of each direct structure, in collection
        /// order. Parents are not included, and edits to the returned collection do not reach the
        /// entity.
        /// </summary>
        public ObservableCollection<CategoriaProducto> Categorias
        {
            get
            {
                var categorias = new ObservableCollection<CategoriaProducto>();
                EstructurasUnidadesGestion.ToList().ForEach(x => categorias.Add(x.Categoria));
                return categorias;
            }
        }

        /// <summary>
        /// True as soon as one direct structure reports HasValores. Only this node's own structures
        /// are checked, not its parents', and with no structures the result is false.
        /// </summary>
        public bool HasValores
        {
            get
            {
                foreach (var euge in EstructurasUnidadesGestion)
                    if (euge.HasValores)
                        return true;
                return false;
            }
        }

        /// <summary>
        /// One list is shared by both inherited-structure properties and refilled on each read.
        /// Every read therefore returns the same instance and replaces what an earlier read of
        /// either property returned.
        /// </summary>
        private List<EstructuraUnidadGestion> _estructurasUnidadesGestionHeredadas;

        /// <summary>
        /// Lists each category once, and the nearest node wins: this node's structures come first,
        /// then those of each parent in turn.
        /// </summary>
        public List<EstructuraUnidadGestion> EstructurasUnidadesGestionHeredadas
        {
            get
            {
                if (_estructurasUnidadesGestionHeredadas == null) _estructurasUnidadesGestionHeredadas = new List<EstructuraUnidadGestion>();
                else _estructurasUnidadesGestionHeredadas.Clear();

                AddEstructurasUnidadGestionToList(this, false);

                return _estructurasUnidadesGestionHeredadas;
            }
        }

        /// <summary>
        /// Same walk without the duplicate check, so a category defined at several levels appears
        /// once per level, nearest level first.
        /// </summary>
        public List<EstructuraUnidadGestion> EstructurasUnidadesGestionHeredadasRepetidas
        {
            get
            {
                if (_estructurasUnidadesGestionHeredadas == null) _estructurasUnidadesGestionHeredadas = new List<EstructuraUnidadGestion>();
                else _estructurasUnidadesGestionHeredadas.Clear();

                AddEstructurasUnidadGestionToList(this, true);

                return _estructurasUnidadesGestionHeredadas;
            }
        }

        private void AddEstructurasUnidadGestionToList(UnidadGestion unidadGestion, bool addRepeted)
        {
            // Structures are taken in OrdenDespliegue order within each node, and the node's whole
            // set is handled before the parent is visited.
            foreach (var estructura in unidadGestion.EstructurasUnidadesGestion.OrderBy(x => x.OrdenDespliegue))
            {
                var estructurasExistentes = from est in _estructurasUnidadesGestionHeredadas
                                            where est.Categoria.Equals(estructura.Categoria)
                                            select est;


                // && binds tighter than ||, so the test reads (not addRepeted and no match) or
                // addRepeted. Example: this node has Color, and its parent has Color then Talle in
                // OrdenDespliegue. Without repeats the list is Color from this node, then Talle
                // from the parent; with repeats it is Color, Color, Talle. Matches use
                // Categoria.Equals.
                if (!addRepeted && estructurasExistentes.Count() == 0 
                    || addRepeted)
                        _estructurasUnidadesGestionHeredadas.Add(estructura); 
            }

            // Climbs one level per call until it reaches a node without a parent.
            if (unidadGestion.UnidadGestionPadre != null)
                AddEstructurasUnidadGestionToList(unidadGestion.UnidadGestionPadre, addRepeted);
        }

        /// <summary>
        /// True when the argument is this node or any ancestor. The method climbs
        /// UnidadGestionPadre and compares with Equals, which goes through IsEntityEqual. Example:
        /// for C under B under A, C.EsHijaOIgual(A) is true and A.EsHijaOIgual(C) is false.
        /// </summary>
        public bool EsHijaOIgual(UnidadGestion unidadGestion)
        {
            if (Equals(unidadGestion)) return true;
            else if (UnidadGestionPadre == null) return false;
            else return UnidadGestionPadre.EsHijaOIgual(unidadGestion);
        }

        public bool EnabledForSKUFilter
        {
            get { return _EnabledForSKUFilter;}
            set { _EnabledForSKUFilter = value; }
        }

        public bool VisibleForSKUFilter
        {
            get { return _VisibleForSKUFilter; }
            set 
            { 
                _VisibleForSKUFilter = value;
                // Setting the flag pushes the same value down through every descendant, since each
                // child's setter does the same. SetEnabledForSKUFilter writes the field directly
                // where this cascade must not happen.
                foreach (var ug in SubUnidadesGestion)
                    ug.VisibleForSKUFilter = value;
            
            }
        }

        /// <summary>
        /// The recursion starts at this node and visits every node below it, so a listed node is
        /// shown even when its parent is missing from the list.
        /// </summary>
        public void SetVisibilityForSKUFilter(List<UnidadGestion> unidadesGestionHabilitadas)
        {
            // When IsEmpty holds for the list, nothing changes, so every flag keeps whatever an
            // earlier pass left.
            if (unidadesGestionHabilitadas.IsEmpty()) return;

            // Contains uses this class's Equals, so a different instance that is an equal entity
            // counts as listed.
            if (unidadesGestionHabilitadas.Contains(this))
            {
                // Shows this node and, through the setter, its whole subtree; the recursive calls
                // then hide the children that are not listed. Example: A listed, child B not
                // listed, grandchild C listed ends with A shown, B hidden and C shown.
                this.VisibleForSKUFilter = true;

                foreach (var ug in SubUnidadesGestion)
                    ug.SetVisibilityForSKUFilter(unidadesGestionHabilitadas);
            }
            else
            {
                // The setter hides this node together with its whole subtree, and the recursive
                // calls then show the descendants found in the list; SetEnabledForSKUFilter
                // handles a hidden parent that has a visible child.
                this.VisibleForSKUFilter = false;

                foreach (var ug in SubUnidadesGestion)
                    ug.SetVisibilityForSKUFilter(unidadesGestionHabilitadas);
            }
        }

        //Set enabled=false a nodos que tengan hijos visibles y el nodo no es visible
        public void SetEnabledForSKUFilter()
        {
            foreach (var ug in SubUnidadesGestion)
            {
                // Recurses into every child, visible or not, so hidden parents anywhere in the
                // tree are found as well. It runs first, so a child shown as disabled by its own
                // pass counts as visible here. Only a hidden node gets the flags below.
                ug.SetEnabledForSKUFilter();
                if (ug.VisibleForSKUFilter && !this.VisibleForSKUFilter)
                {
                    this.EnabledForSKUFilter = false;
                    // The field is written, not the property, so making this node visible does not
                    // cascade true onto its hidden children. In the example with A shown, B hidden
                    // and C shown, B ends visible but disabled, so no hidden node lies between A
                    // and C.
                    this._VisibleForSKUFilter = true;
                }
            }
        }

        /// <summary>
        /// Hides this node and every descendant through the setter. EnabledForSKUFilter flags are
        /// not touched, so a node disabled by an earlier pass stays disabled.
        /// </summary>
        public void ResetVisibilityForSKUFilter()
        {
            this.VisibleForSKUFilter = false;
        }
        #endregion

        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            List<UniqueConstraint> keys = new List<UniqueConstraint>();
            // Two separate constraints are returned, one on Codigo and one on Nombre, rather than
            // a single constraint over both.
            keys.Add(new UniqueConstraint<UnidadGestion>(null, x => x.Codigo));
            keys.Add(new UniqueConstraint<UnidadGestion>(null, x => x.Nombre));
            return keys;
        }

        public void Validate()
        {
            // The texts pass through the setters before the checks. Validate can therefore record
            // original values and mark the entity Modified itself, whenever TrimOrEmpty returns a
            // string different from the stored one.
            Nombre = Nombre.TrimOrEmpty();
            Codigo = Codigo.TrimOrEmpty();
            Descripcion = Descripcion.TrimOrEmpty();

            if (string.IsNullOrEmpty(Nombre))
                    throw new InvalidPropertyValueException(this, "Nombre");
            // Limits count the text left after TrimOrEmpty: a 301-character Nombre throws with 301
            // and 300, and one of exactly 300 passes.
            if (Nombre.Length > 300)
                throw new InvalidPropertyValueException(this, "Nombre", Nombre.Length, 300);

            if (string.IsNullOrEmpty(Codigo))
                throw new InvalidPropertyValueException(this, "Codigo");
            if (Codigo.Length > 100)
                throw new InvalidPropertyValueException(this, "Codigo", Codigo.Length, 100);

            // Each of the three lengths must be at least 1. The int default of 0 fails, with the
            // range text "[1..n]".
            if (LargoMaxCodProd <= 0)
                    throw new InvalidPropertyValueException(this, "LargoMaxCodProd", LargoMaxCodProd, "[1..n]");

            if (LargoMaxCalidad <= 0)
                throw new InvalidPropertyValueException(this, "LargoMaxCalidad", LargoMaxCalidad, "[1..n]");

            if (LargoMaxTalle <= 0)
                throw new InvalidPropertyValueException(this, "LargoMaxTalle", LargoMaxTalle, "[1..n]");
        }

        public override bool Equals(object o)
        {
            // Equality is delegated to IsEntityEqual; List.Contains in SetVisibilityForSKUFilter
            // and the check in EsHijaOIgual both go through it.
            return this.IsEntityEqual(o);
        }

        public override string ToString()
        {
            // Returns Nombre, which the constructor doesn't set, so a new instance's ToString
            // returns null until a name is assigned.
            return Nombre;
        }
    }
}
