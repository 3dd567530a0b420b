/*
 * Represents a tax record as a self-tracking entity: each scalar setter saves the previous value
 * and marks the entity Modified on a real change, while nine navigation collections keep the
 * inverse reference on related entities in step as items are added or removed. All tracking state
 * lives in one ObjectChangeTracker, reached through the ChangeTracker getter, which creates it on
 * first use; its ChangeTrackingEnabled and ManualPropertySet flags decide whether key changes and
 * collection replacement are allowed. Collection fixups are suspended during data-contract
 * deserialization, and tracking is switched on once it ends. When the tracker reports a move to
 * Deleted, every navigation collection is cleared. Validate normalises and checks the text fields
 * and rate, and GetUniqueKeyProperties, Equals, GetHashCode and ToString supply the identity and
 * uniqueness rules.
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
    /// IsReference = true makes the data-contract serializer keep object identity, so the cycles
    /// formed by the inverse references (this tax in a collection, the item pointing back)
    /// serialize once instead of recursing; the KnownType list matches the element types of the
    /// nine collections.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Documento))]
    [KnownType(typeof(Empresa))]
    [KnownType(typeof(PlanPagos))]
    [KnownType(typeof(ProductoEmpresa))]
    [KnownType(typeof(ImpuestoEmpresa))]
    [KnownType(typeof(FacturaLinea))]
    [KnownType(typeof(ConfiguracionContableUnidadGestion))]
    [KnownType(typeof(UnidadGestion))]
    public class Impuesto: IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTAuditableEntity, MileLio.Commons.Interfaces.ISTEntity
    {

        /// <summary>
        /// Key backing field, shared by ID and IDImpuesto; only the IDImpuesto setter writes it,
        /// and that setter is guarded by the tracker state.
        /// </summary>
        private long _iDImpuesto;
        private string _codigo;
        private string _nombre;
        /// <summary>
        /// Percentage rate; Validate accepts only values from 0 to 100 inclusive.
        /// </summary>
        private double _tasa;
        private string _tipo;
        /// <summary>
        /// Plain scalar foreign key value; no navigation property in this class is kept in step
        /// with it.
        /// </summary>
        private long _iDImpuestoImplementacion;
        private long _usrCreacion;
        private System.DateTime _fechaCreacion;
        /// <summary>
        /// Nullable audit fields stay null until a modification is recorded; the creation fields
        /// are non-nullable and default to 0 and DateTime.MinValue on a new instance.
        /// </summary>
        private Nullable<long> _usrModificacion;
        private Nullable<System.DateTime> _fechaModificacion;
        /// <summary>
        /// Dato1 to Dato6 are free-form slots (three nullable doubles, three strings) that follow
        /// the same tracked-setter pattern as the named fields and carry no checks in Validate.
        /// </summary>
        private Nullable<double> _dato1;
        private Nullable<double> _dato2;
        private Nullable<double> _dato3;
        private string _dato4;
        private string _dato5;
        private string _dato6;
        /// <summary>
        /// Byte array held as is; its setter compares the array reference, not the bytes.
        /// </summary>
        private byte[] _rowVersion;
        /// <summary>
        /// Soft-delete flag; tracked like any scalar, so setting it marks the entity Modified
        /// rather than Deleted.
        /// </summary>
        private bool _borrado;
    
        /// <summary>
        /// Excluded from serialization because it only mirrors IDImpuesto; GetHashCode reads it.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDImpuesto; }
        }

        /// <summary>
        /// Static counterpart of IDPropertyName so callers can get the key property name without an
        /// instance; both return the same text, which must match the IDImpuesto property name.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDImpuesto"; }
        }

        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDImpuesto"; }
        }

        /// <summary>
        /// True here because the key is the single IDImpuesto property; the static and instance
        /// forms must agree.
        /// </summary>
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }

        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }

        /// <summary>
        /// Entity key; unlike the other scalar setters it records no original value, since a key
        /// change is only allowed before the entity is tracked as existing.
        /// </summary>
        [DataMember]
        public long IDImpuesto
        {
            get { return _iDImpuesto; }
            set
            {
                // Assigning the current value is a no-op, so it neither throws nor raises a change
                // even when tracking is enabled.
                if (_iDImpuesto != value)
                {
                    // Once tracking is on, only an entity in the Added state may change its key;
                    // for example, an entity in the Unchanged state with ID 7 throws when set to
                    // 8, whereas a new entity in the Added state may be renumbered freely.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDImpuesto' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // The field is written before OnPropertyChanged so listeners read the new key.
                    _iDImpuesto = value;
                    OnPropertyChanged("IDImpuesto");
                }
            }
        }

        /// <summary>
        /// Each tracked scalar setter follows the same order: skip if equal, record the old value,
        /// write the field, then notify; reversing the first two steps would record the new value
        /// as the original.
        /// </summary>
        [DataMember]
        public string Codigo
        {
            get { return _codigo; }
            set
            {
                // String != compares contents, so assigning an equal string built elsewhere does
                // not count as a change, while null and "" are treated as different values.
                if (_codigo != value)
                {
                    // The previous value is handed to the tracker before it is overwritten so that
                    // a later rollback or update can still see what was stored.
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

        /// <summary>
        /// Validate checks this value only when called; the setter accepts any double, including
        /// values outside 0 to 100.
        /// </summary>
        [DataMember]
        public double Tasa
        {
            get { return _tasa; }
            set
            {
                // Doubles compare exactly here, so 16 and 16.0000001 are different and the second
                // assignment is recorded as a change.
                if (_tasa != value)
                {
                    ChangeTracker.RecordOriginalValue("Tasa", _tasa);
                    _tasa = value;
                    OnPropertyChanged("Tasa");
                }
            }
        }

        [DataMember]
        public string Tipo
        {
            get { return _tipo; }
            set
            {
                if (_tipo != value)
                {
                    ChangeTracker.RecordOriginalValue("Tipo", _tipo);
                    _tipo = value;
                    OnPropertyChanged("Tipo");
                }
            }
        }

        [DataMember]
        public long IDImpuestoImplementacion
        {
            get { return _iDImpuestoImplementacion; }
            set
            {
                if (_iDImpuestoImplementacion != value)
                {
                    ChangeTracker.RecordOriginalValue("IDImpuestoImplementacion", _iDImpuestoImplementacion);
                    _iDImpuestoImplementacion = value;
                    OnPropertyChanged("IDImpuestoImplementacion");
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

        /// <summary>
        /// Lifted comparison on Nullable&lt;long&gt;: null to null is no change, while null to 0 is
        /// a change and records null as the original value.
        /// </summary>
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

        /// <summary>
        /// Used as a value the store can compare on update; the setter is generated like the others
        /// but compares array references.
        /// </summary>
        [DataMember]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // A new array with the same bytes is a different reference, so it still records
                // the old array and raises a change.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }

        /// <summary>
        /// Flipping this flag goes through OnPropertyChanged, so it moves the tracker to Modified
        /// and does not touch the navigation collections.
        /// </summary>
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

        /// <summary>
        /// Backing store for the Documentos navigation collection; created lazily and always paired
        /// with the FixupDocumentos handler while it is held.
        /// </summary>
        private TrackableCollection<Documento> _documentos;

        /// <summary>
        /// Each navigation collection follows the same pattern: a lazy getter that never returns
        /// null, and a setter that only swaps the whole collection while tracking is off or a
        /// manual set is in progress.
        /// </summary>
        [DataMember]
        public TrackableCollection<Documento> Documentos
        {
            get
            {
                // First read creates an empty collection and attaches the fixup, so code that adds
                // items through this getter always gets the inverse reference set on each item.
                if (_documentos == null)
                {
                    _documentos = new TrackableCollection<Documento>();
                    _documentos.CollectionChanged += FixupDocumentos;
                }
                return _documentos;
            }
            set
            {
                // Reference comparison: assigning the same instance again does nothing, while a
                // different instance with identical contents is still swapped in.
                if (!ReferenceEquals(_documentos, value))
                {
                    // Replacing a tracked collection would bypass the per-item addition and
                    // removal records, so it is refused unless ManualPropertySet is set on the
                    // tracker.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.ManualPropertySet == false)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    // The handler is detached from the old collection so later edits to it no
                    // longer rewrite ImpuestoIVA on its items or record changes here.
                    if (_documentos != null)
                    {
                        _documentos.CollectionChanged -= FixupDocumentos;
                    }
                    // Items already inside the new collection get no fixup at this point; the
                    // handler only reacts to changes made after it is attached.
                    _documentos = value;
                    if (_documentos != null)
                    {
                        _documentos.CollectionChanged += FixupDocumentos;
                    }
                    // Navigation changes raise PropertyChanged without going through
                    // OnPropertyChanged, so replacing a collection never moves the entity to
                    // Modified; the event is also skipped during a manual set.
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Documentos");
                }
            }
        }

        /// <summary>
        /// Its fixup sets ImpuestoIVA on each added Empresa.
        /// </summary>
        private TrackableCollection<Empresa> _empresas;

        [DataMember]
        public TrackableCollection<Empresa> Empresas
        {
            get
            {
                if (_empresas == null)
                {
                    _empresas = new TrackableCollection<Empresa>();
                    _empresas.CollectionChanged += FixupEmpresas;
                }
                return _empresas;
            }
            set
            {
                if (!ReferenceEquals(_empresas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.ManualPropertySet == false)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_empresas != null)
                    {
                        _empresas.CollectionChanged -= FixupEmpresas;
                    }
                    _empresas = value;
                    if (_empresas != null)
                    {
                        _empresas.CollectionChanged += FixupEmpresas;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Empresas");
                }
            }
        }

        /// <summary>
        /// Its fixup points each PlanPagos at this tax through ImpuestoIvaInteres rather than
        /// ImpuestoIVA.
        /// </summary>
        private TrackableCollection<PlanPagos> _planesPagos;

        [DataMember]
        public TrackableCollection<PlanPagos> PlanesPagos
        {
            get
            {
                if (_planesPagos == null)
                {
                    _planesPagos = new TrackableCollection<PlanPagos>();
                    _planesPagos.CollectionChanged += FixupPlanesPagos;
                }
                return _planesPagos;
            }
            set
            {
                if (!ReferenceEquals(_planesPagos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.ManualPropertySet == false)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_planesPagos != null)
                    {
                        _planesPagos.CollectionChanged -= FixupPlanesPagos;
                    }
                    _planesPagos = value;
                    if (_planesPagos != null)
                    {
                        _planesPagos.CollectionChanged += FixupPlanesPagos;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("PlanesPagos");
                }
            }
        }

        /// <summary>
        /// Its fixup sets the Impuesto reference on each ProductoEmpresa; the same element type is
        /// also held by ProductosEmpresaImpuestoInterno, which uses a different back reference.
        /// </summary>
        private TrackableCollection<ProductoEmpresa> _productosEmpresa;

        [DataMember]
        public TrackableCollection<ProductoEmpresa> ProductosEmpresa
        {
            get
            {
                if (_productosEmpresa == null)
                {
                    _productosEmpresa = new TrackableCollection<ProductoEmpresa>();
                    _productosEmpresa.CollectionChanged += FixupProductosEmpresa;
                }
                return _productosEmpresa;
            }
            set
            {
                if (!ReferenceEquals(_productosEmpresa, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.ManualPropertySet == false)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_productosEmpresa != null)
                    {
                        _productosEmpresa.CollectionChanged -= FixupProductosEmpresa;
                    }
                    _productosEmpresa = value;
                    if (_productosEmpresa != null)
                    {
                        _productosEmpresa.CollectionChanged += FixupProductosEmpresa;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ProductosEmpresa");
                }
            }
        }

        /// <summary>
        /// Its fixup sets the Impuesto reference on each ImpuestoEmpresa.
        /// </summary>
        private TrackableCollection<ImpuestoEmpresa> _impuestosEmpresa;

        [DataMember]
        public TrackableCollection<ImpuestoEmpresa> ImpuestosEmpresa
        {
            get
            {
                if (_impuestosEmpresa == null)
                {
                    _impuestosEmpresa = new TrackableCollection<ImpuestoEmpresa>();
                    _impuestosEmpresa.CollectionChanged += FixupImpuestosEmpresa;
                }
                return _impuestosEmpresa;
            }
            set
            {
                if (!ReferenceEquals(_impuestosEmpresa, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.ManualPropertySet == false)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_impuestosEmpresa != null)
                    {
                        _impuestosEmpresa.CollectionChanged -= FixupImpuestosEmpresa;
                    }
                    _impuestosEmpresa = value;
                    if (_impuestosEmpresa != null)
                    {
                        _impuestosEmpresa.CollectionChanged += FixupImpuestosEmpresa;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ImpuestosEmpresa");
                }
            }
        }

        /// <summary>
        /// Its fixup sets ImpuestoIVA on each FacturaLinea.
        /// </summary>
        private TrackableCollection<FacturaLinea> _facturasLineas;

        [DataMember]
        public TrackableCollection<FacturaLinea> FacturasLineas
        {
            get
            {
                if (_facturasLineas == null)
                {
                    _facturasLineas = new TrackableCollection<FacturaLinea>();
                    _facturasLineas.CollectionChanged += FixupFacturasLineas;
                }
                return _facturasLineas;
            }
            set
            {
                if (!ReferenceEquals(_facturasLineas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.ManualPropertySet == false)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_facturasLineas != null)
                    {
                        _facturasLineas.CollectionChanged -= FixupFacturasLineas;
                    }
                    _facturasLineas = value;
                    if (_facturasLineas != null)
                    {
                        _facturasLineas.CollectionChanged += FixupFacturasLineas;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("FacturasLineas");
                }
            }
        }

        /// <summary>
        /// Its fixup sets ImpuestoIVA on each ConfiguracionContableUnidadGestion.
        /// </summary>
        private TrackableCollection<ConfiguracionContableUnidadGestion> _conf_Contable_UG;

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
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.ManualPropertySet == false)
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

        /// <summary>
        /// Its fixup sets ImpuestoDefault on each UnidadGestion.
        /// </summary>
        private TrackableCollection<UnidadGestion> _unidad_Gestion;

        [DataMember]
        public TrackableCollection<UnidadGestion> Unidad_Gestion
        {
            get
            {
                if (_unidad_Gestion == null)
                {
                    _unidad_Gestion = new TrackableCollection<UnidadGestion>();
                    _unidad_Gestion.CollectionChanged += FixupUnidad_Gestion;
                }
                return _unidad_Gestion;
            }
            set
            {
                if (!ReferenceEquals(_unidad_Gestion, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.ManualPropertySet == false)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_unidad_Gestion != null)
                    {
                        _unidad_Gestion.CollectionChanged -= FixupUnidad_Gestion;
                    }
                    _unidad_Gestion = value;
                    if (_unidad_Gestion != null)
                    {
                        _unidad_Gestion.CollectionChanged += FixupUnidad_Gestion;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Unidad_Gestion");
                }
            }
        }

        /// <summary>
        /// Second collection of ProductoEmpresa, linked through ImpuestoInterno; a product can
        /// appear here and in ProductosEmpresa independently because the two fixups write different
        /// properties.
        /// </summary>
        private TrackableCollection<ProductoEmpresa> _productosEmpresaImpuestoInterno;

        [DataMember]
        public TrackableCollection<ProductoEmpresa> ProductosEmpresaImpuestoInterno
        {
            get
            {
                if (_productosEmpresaImpuestoInterno == null)
                {
                    _productosEmpresaImpuestoInterno = new TrackableCollection<ProductoEmpresa>();
                    _productosEmpresaImpuestoInterno.CollectionChanged += FixupProductosEmpresaImpuestoInterno;
                }
                return _productosEmpresaImpuestoInterno;
            }
            set
            {
                if (!ReferenceEquals(_productosEmpresaImpuestoInterno, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.ManualPropertySet == false)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_productosEmpresaImpuestoInterno != null)
                    {
                        _productosEmpresaImpuestoInterno.CollectionChanged -= FixupProductosEmpresaImpuestoInterno;
                    }
                    _productosEmpresaImpuestoInterno = value;
                    if (_productosEmpresaImpuestoInterno != null)
                    {
                        _productosEmpresaImpuestoInterno.CollectionChanged += FixupProductosEmpresaImpuestoInterno;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ProductosEmpresaImpuestoInterno");
                }
            }
        }
    
        /// <summary>
        /// Called by every scalar setter after the field is written; it updates the tracker state
        /// before notifying listeners so handlers already see the entity as Modified.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted take priority over Modified: a new entity stays Added when edited,
            // and an entity marked for deletion stays Deleted, so it is not turned back into an
            // update.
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
        /// Notification only; unlike OnPropertyChanged it leaves the tracker state alone, because
        /// collection membership is recorded separately by the fixup handlers.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Explicit interface implementation, so subscribers must go through an
        /// INotifyPropertyChanged reference; both notify methods raise the private event behind it.
        /// </summary>
        event System.ComponentModel.PropertyChangedEventHandler System.ComponentModel.INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        /// <summary>
        /// Private event backing the interface event; it is null until someone subscribes, which is
        /// why both notify methods check it before invoking.
        /// </summary>
        private event System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// Serialized with the entity so its state and recorded values travel with it; after
        /// deserialization OnDeserializedMethod turns tracking on for whichever tracker was
        /// restored.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Lazy creation guarantees the many setters that read ChangeTracker never see
                // null, and hooks HandleObjectStateChanging to the new tracker.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Moving the handler from the old tracker to the new one keeps exactly one
                // subscription, so a replaced tracker can no longer clear this entity's
                // collections.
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
        /// Reacts only to a change toward Deleted; every other state change passes through without
        /// effect.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Clearing the navigation collections removes this tax from the related entities' back
            // references through the fixups, so a deleted tax does not stay linked to live rows.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        // This entity type is the dependent end in at least one association that performs cascade deletes.
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Nothing in this class subscribes this handler; whoever owns the principal end
            // attaches it, and only a transition to Deleted propagates to this entity.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// Guards the fixup handlers while the serializer fills the collections; the protected
        /// getter lets derived types check it too.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    
        /// <summary>
        /// Runs before any member is read, so collection items added by the serializer skip the
        /// fixups and do not overwrite back references or produce addition records.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        /// <summary>
        /// Runs after all members are restored; the flag is cleared first so later collection edits
        /// go through the fixups again.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Tracking is switched on after deserialization, so changes made from this point on
            // are recorded against the restored state.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Clears all nine collections in a fixed order; each getter creates an empty collection if
        /// none exists, so this never meets null.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Documentos.Clear();
            Empresas.Clear();
            PlanesPagos.Clear();
            ProductosEmpresa.Clear();
            ImpuestosEmpresa.Clear();
            FacturasLineas.Clear();
            Conf_Contable_UG.Clear();
            Unidad_Gestion.Clear();
            ProductosEmpresaImpuestoInterno.Clear();
        }


        /// <summary>
        /// All nine fixup handlers share this shape and differ only in the back-reference property
        /// and the name passed to the tracker, which must match the collection property's name.
        /// </summary>
        private void FixupDocumentos(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Returns before touching items so deserialized graphs keep their references exactly
            // as received.
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (Documento item in e.NewItems)
                {
                    // Setting the back reference keeps both ends of the association consistent,
                    // for example a Documento added here reports this tax as its ImpuestoIVA.
                    item.ImpuestoIVA = this;
                    // Additions are recorded only while this entity is tracked; with tracking off
                    // the back reference is still set but nothing is recorded.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        // An untracked item added to a tracked parent is started so that its own
                        // changes are recorded from now on as well.
                        if (item.ChangeTracker.ChangeTrackingEnabled == false)
                        {
                            item.StartTracking();
                        }
                        // The collection name given here is the key under which the tracker stores
                        // the addition.
                        ChangeTracker.RecordAdditionToCollectionProperties("Documentos", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (Documento item in e.OldItems)
                {
                    // The back reference is cleared only if it still points here; an item that was
                    // already moved to another tax keeps its new owner.
                    if (ReferenceEquals(item.ImpuestoIVA, this))
                    {
                        item.ImpuestoIVA = null;
                    }
                    // A removal is recorded even when the back reference pointed elsewhere,
                    // because the item did leave this collection.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Documentos", item);
                    }
                }
            }
        }

        /// <summary>
        /// Same fixup pattern as FixupDocumentos, writing ImpuestoIVA on each Empresa and recording
        /// under "Empresas".
        /// </summary>
        private void FixupEmpresas(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (Empresa item in e.NewItems)
                {
                    item.ImpuestoIVA = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (item.ChangeTracker.ChangeTrackingEnabled == false)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Empresas", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (Empresa item in e.OldItems)
                {
                    if (ReferenceEquals(item.ImpuestoIVA, this))
                    {
                        item.ImpuestoIVA = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Empresas", item);
                    }
                }
            }
        }

        /// <summary>
        /// Same fixup pattern, using ImpuestoIvaInteres as the back reference and "PlanesPagos" as
        /// the recorded name.
        /// </summary>
        private void FixupPlanesPagos(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (PlanPagos item in e.NewItems)
                {
                    // PlanPagos links to this tax through ImpuestoIvaInteres, so adding here sets
                    // that property, not a general tax reference.
                    item.ImpuestoIvaInteres = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (item.ChangeTracker.ChangeTrackingEnabled == false)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PlanesPagos", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (PlanPagos item in e.OldItems)
                {
                    if (ReferenceEquals(item.ImpuestoIvaInteres, this))
                    {
                        item.ImpuestoIvaInteres = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PlanesPagos", item);
                    }
                }
            }
        }

        /// <summary>
        /// Same fixup pattern, writing the Impuesto property of each ProductoEmpresa and recording
        /// under "ProductosEmpresa".
        /// </summary>
        private void FixupProductosEmpresa(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (ProductoEmpresa item in e.NewItems)
                {
                    item.Impuesto = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (item.ChangeTracker.ChangeTrackingEnabled == false)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ProductosEmpresa", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (ProductoEmpresa item in e.OldItems)
                {
                    if (ReferenceEquals(item.Impuesto, this))
                    {
                        item.Impuesto = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ProductosEmpresa", item);
                    }
                }
            }
        }

        /// <summary>
        /// Same fixup pattern, writing the Impuesto property of each ImpuestoEmpresa and recording
        /// under "ImpuestosEmpresa".
        /// </summary>
        private void FixupImpuestosEmpresa(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (ImpuestoEmpresa item in e.NewItems)
                {
                    item.Impuesto = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (item.ChangeTracker.ChangeTrackingEnabled == false)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ImpuestosEmpresa", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (ImpuestoEmpresa item in e.OldItems)
                {
                    if (ReferenceEquals(item.Impuesto, this))
                    {
                        item.Impuesto = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ImpuestosEmpresa", item);
                    }
                }
            }
        }

        /// <summary>
        /// Same fixup pattern, writing ImpuestoIVA on each FacturaLinea and recording under
        /// "FacturasLineas".
        /// </summary>
        private void FixupFacturasLineas(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (FacturaLinea item in e.NewItems)
                {
                    item.ImpuestoIVA = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (item.ChangeTracker.ChangeTrackingEnabled == false)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("FacturasLineas", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (FacturaLinea item in e.OldItems)
                {
                    if (ReferenceEquals(item.ImpuestoIVA, this))
                    {
                        item.ImpuestoIVA = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("FacturasLineas", item);
                    }
                }
            }
        }

        /// <summary>
        /// Same fixup pattern, writing ImpuestoIVA on each configuration item and recording under
        /// "Conf_Contable_UG".
        /// </summary>
        private void FixupConf_Contable_UG(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (ConfiguracionContableUnidadGestion item in e.NewItems)
                {
                    item.ImpuestoIVA = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (item.ChangeTracker.ChangeTrackingEnabled == false)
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
                    if (ReferenceEquals(item.ImpuestoIVA, this))
                    {
                        item.ImpuestoIVA = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Conf_Contable_UG", item);
                    }
                }
            }
        }

        /// <summary>
        /// Same fixup pattern, using ImpuestoDefault as the back reference and "Unidad_Gestion" as
        /// the recorded name.
        /// </summary>
        private void FixupUnidad_Gestion(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (UnidadGestion item in e.NewItems)
                {
                    // UnidadGestion holds this tax as its default, so adding a unit here reassigns
                    // that default to this instance.
                    item.ImpuestoDefault = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (item.ChangeTracker.ChangeTrackingEnabled == false)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Unidad_Gestion", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (UnidadGestion item in e.OldItems)
                {
                    if (ReferenceEquals(item.ImpuestoDefault, this))
                    {
                        item.ImpuestoDefault = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Unidad_Gestion", item);
                    }
                }
            }
        }

        /// <summary>
        /// Same fixup pattern for the second ProductoEmpresa collection, writing ImpuestoInterno so
        /// it does not disturb the Impuesto reference set by FixupProductosEmpresa.
        /// </summary>
        private void FixupProductosEmpresaImpuestoInterno(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (ProductoEmpresa item in e.NewItems)
                {
                    // Only ImpuestoInterno is touched, so one product can name one tax as Impuesto
                    // and another as ImpuestoInterno.
                    item.ImpuestoInterno = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (item.ChangeTracker.ChangeTrackingEnabled == false)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ProductosEmpresaImpuestoInterno", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (ProductoEmpresa item in e.OldItems)
                {
                    if (ReferenceEquals(item.ImpuestoInterno, this))
                    {
                        item.ImpuestoInterno = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ProductosEmpresaImpuestoInterno", item);
                    }
                }
            }
        }
        #region Extension Methods
        /// <summary>
        /// Uses the ID as hash code when it is greater than 0
        /// </summary>
        public override int GetHashCode()
        {
            // A positive key is narrowed to int by an explicit cast, which in an unchecked context
            // keeps the low 32 bits: ID 42 gives 42, and ID 4294967338 also gives 42. A new entity
            // with ID 0 falls back to the reference-based base hash.
            return ID > 0 ? (int)ID : base.GetHashCode();
        }

        /// <summary>
        /// Normalises the three text fields, then checks them and the rate in a fixed order,
        /// throwing on the first failure; since the trims go through the setters, a value that
        /// actually changes is recorded and moves a tracked entity to Modified.
        /// </summary>
        public void Validate()
        {
            // Trimming before the emptiness checks means a name of only spaces fails as empty
            // rather than being stored as spaces.
            Nombre = StringUtils.TrimOrEmpty(Nombre);
            Codigo = StringUtils.TrimOrEmpty(Codigo);
            Tipo = StringUtils.TrimOrEmpty(Tipo);

            // Checks run in the order Nombre, Codigo, Tipo, Tasa, so with both Nombre and Codigo
            // blank the exception names Nombre.
            if (string.IsNullOrEmpty(Nombre)) throw new InvalidPropertyValueException(this, "Nombre");
            if (string.IsNullOrEmpty(Codigo)) throw new InvalidPropertyValueException(this, "Codigo");
            if (string.IsNullOrEmpty(Tipo)) throw new InvalidPropertyValueException(this, "Tipo");
            // Both bounds are inclusive: 0 and 100 pass, while -0.5 or 100.5 throw with the
            // offending value and the allowed range in the exception.
            if (Tasa < 0 || Tasa > 100) throw new InvalidPropertyValueException(this, "Tasa", Tasa, "[0..100]");
        }

        /// <summary>
        /// Returns a new list on each call with two separate constraints, so Codigo must be unique
        /// on its own and Nombre must be unique on its own, not only as a pair.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            List<UniqueConstraint> uniques = new List<UniqueConstraint>();
            // The lambda selects the property the constraint covers; the Nombre constraint below
            // follows the same form.
            uniques.Add(new UniqueConstraint<Impuesto>(null, x => x.Codigo));
            uniques.Add(new UniqueConstraint<Impuesto>(null, x => x.Nombre));

            return uniques;
        }

        /// <summary>
        /// Concatenation turns a null part into empty text: Codigo "A1" and Nombre "Base" give "A1
        /// - Base", and with Nombre null the result is "A1 - ".
        /// </summary>
        public override string ToString()
        {
            return Codigo + " - " + Nombre;
        }

        /// <summary>
        /// Equality is delegated to IsEntityEqual, while GetHashCode depends only on ID for saved
        /// entities; both must be changed together to keep hashed collections working.
        /// </summary>
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }
        #endregion
    }
}
