/*
 * Holds one product category that can be serialized as a data contract and keeps its own change
 * record. Most scalar setters skip unchanged values, pass the old value to the change tracker,
 * then mark the entity Modified through OnPropertyChanged. Categories form a tree through
 * CategoriaPadre and CategoriasHijas, and the Fixup methods keep both ends of that link, and of
 * the four other child collections, in step whenever either side changes. A lazily created
 * ObjectChangeTracker ties this together: moving to Deleted clears the navigation properties and,
 * through HandleCascadeDelete subscriptions, marks Valores and plan entries deleted as well. While
 * deserializing, every fixup is suspended, and tracking is switched on once the object is
 * complete.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference = true makes the serializer write each object once and refer back to it, which
    /// the parent/child cycle between CategoriaPadre and CategoriasHijas needs; the KnownType list
    /// names the related types the serialized graph may contain.
    /// </summary>
    [DataContract(IsReference = true)]
	[KnownType(typeof(ConfiguracionCodBarrasItem))]
	[KnownType(typeof(EstructuraUnidadGestion))]
	[KnownType(typeof(ValorCategoria))]
	[KnownType(typeof(PlanVentaDiariaConfig))]
	[KnownType(typeof(CategoriaProducto))]
    public class CategoriaProducto : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        private long _iDCategoriaProducto;
        private string _codigo;
        private string _nombre;
        private long? _iDCatProdpadre;
        private int _cantidadDigitos;
        private long _usrCreacion;
        private DateTime _fechaCreacion;
        private bool _esNumerico;
        private long? _usrModificacion;
        private DateTime? _fechaModificacion;
        private double? _dato1;
        private double? _dato2;
        private double? _dato3;
        private string _dato4;
        private string _dato5;
        private string _dato6;
        private byte[] _rowVersion;
        private bool _borrado;
        private bool _permiteRepetirCodigos;
        /// <summary>
        /// Each collection field stays null until its getter creates it or its setter assigns it;
        /// both paths attach the matching Fixup handler so later adds and removes update the other
        /// side.
        /// </summary>
        private TrackableCollection<CategoriaProducto> _categoriasHijas;
        private CategoriaProducto _categoriaPadre;
        private TrackableCollection<ConfiguracionCodBarrasItem> _configuracionesCodBarrasItems;
        private TrackableCollection<EstructuraUnidadGestion> _estructurasUnidadGestion;
        private TrackableCollection<ValorCategoria> _valores;
        private TrackableCollection<PlanVentaDiariaConfig> _pLAN_VENTA_DIARIA_CONFIG;
        /// <summary>
        /// Created on first read of ChangeTracker, which also subscribes HandleObjectStateChanging;
        /// all setters read ChangeTracker, so the first assignment of any property creates it.
        /// </summary>
        private ObjectChangeTracker _changeTracker;

        #region Primitive Properties
        /// <summary>
        /// Read-only view of the key with no tracking side effects; it is not serialized because
        /// IDCategoriaProducto already carries the value.
        /// </summary>
        [IgnoreDataMember]
        public long ID => this._iDCategoriaProducto;

        [DataMember]
        public static string StaticIDPropertyName => "IDCategoriaProducto";

        /// <summary>
        /// Instance forms of the static key metadata, so callers holding only an object can ask for
        /// the key property name and whether the key is a single property.
        /// </summary>
        [IgnoreDataMember]
        public string IDPropertyName => CategoriaProducto.StaticIDPropertyName;

        [DataMember]
        public static bool StaticHasOnePropertyID => true;

        [IgnoreDataMember]
        public bool HasOnePropertyID => CategoriaProducto.StaticHasOnePropertyID;

        [DataMember]
        public long IDCategoriaProducto
        {
            get
            {
                return this._iDCategoriaProducto;
            }
            set
            {
                // Assigning the value already held returns without any check, so re-setting the
                // same key is allowed even on a tracked entity.
                if (this._iDCategoriaProducto != value)
                {
                    bool changeTrackingEnabled = this.ChangeTracker.ChangeTrackingEnabled;
                    // A real key change is rejected only when tracking is on and the state is not
                    // Added; with tracking off, or for a newly added entity, the key can be set
                    // freely. Unlike the other setters, no original value is recorded for the key.
                    if (changeTrackingEnabled && this.ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDCategoriaProducto' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    this._iDCategoriaProducto = value;
                    this.OnPropertyChanged("IDCategoriaProducto");
                }
            }
        }

        [DataMember]
        public string Codigo
        {
            get
            {
                return this._codigo;
            }
            set
            {
                // Strings compare by value here, so assigning an equal string is a no-op. A change
                // first hands the old value to RecordOriginalValue, then stores the new one, then
                // calls OnPropertyChanged, which moves an Unchanged or Modified entity to
                // Modified.
                if (this._codigo == value)
                    return;
                this.ChangeTracker.RecordOriginalValue("Codigo", (object)this._codigo);
                this._codigo = value;
                this.OnPropertyChanged("Codigo");
            }
        }

        [DataMember]
        public string Nombre
        {
            get
            {
                return this._nombre;
            }
            set
            {
                if (this._nombre == value)
                    return;
                this.ChangeTracker.RecordOriginalValue("Nombre", (object)this._nombre);
                this._nombre = value;
                this.OnPropertyChanged("Nombre");
            }
        }

        [DataMember]
        public long? IDCatProdpadre
        {
            get
            {
                return this._iDCatProdpadre;
            }
            set
            {
                long? iDcatProdpadre = this._iDCatProdpadre;
                long? nullable = value;
                // Two nullables count as equal only when both have no value, or both have the same
                // value. For example, old null and new 0 both give 0 from GetValueOrDefault, but
                // their HasValue flags differ, so the change goes through.
                if (iDcatProdpadre.GetValueOrDefault() == nullable.GetValueOrDefault() & iDcatProdpadre.HasValue == nullable.HasValue)
                    return;
                this.ChangeTracker.RecordOriginalValue("IDCatProdpadre", (object)this._iDCatProdpadre);
                // A parent object whose key no longer matches is dropped so the reference and the
                // foreign key cannot disagree. Setting null while a parent is attached also drops
                // it, since the parent's long key never equals null. This is skipped during
                // deserialization, where members arrive one at a time.
                if (!this.IsDeserializing && this.CategoriaPadre != null && this.CategoriaPadre.IDCategoriaProducto != value)
                    this.CategoriaPadre = (CategoriaProducto)null;
                // The field is written after the parent is cleared, so the FixupCategoriaPadre run
                // by that clearing sets the key to null first, and then this line stores the
                // requested value.
                this._iDCatProdpadre = value;
                this.OnPropertyChanged("IDCatProdpadre");
            }
        }

        [DataMember]
        public int CantidadDigitos
        {
            get
            {
                return this._cantidadDigitos;
            }
            set
            {
                if (this._cantidadDigitos == value)
                    return;
                this.ChangeTracker.RecordOriginalValue("CantidadDigitos", (object)this._cantidadDigitos);
                this._cantidadDigitos = value;
                this.OnPropertyChanged("CantidadDigitos");
            }
        }

        [DataMember]
        public long UsrCreacion
        {
            get
            {
                return this._usrCreacion;
            }
            set
            {
                if (this._usrCreacion == value)
                    return;
                this.ChangeTracker.RecordOriginalValue("UsrCreacion", (object)this._usrCreacion);
                this._usrCreacion = value;
                this.OnPropertyChanged("UsrCreacion");
            }
        }

        [DataMember]
        public DateTime FechaCreacion
        {
            get
            {
                return this._fechaCreacion;
            }
            set
            {
                if (this._fechaCreacion == value)
                    return;
                this.ChangeTracker.RecordOriginalValue("FechaCreacion", (object)this._fechaCreacion);
                this._fechaCreacion = value;
                this.OnPropertyChanged("FechaCreacion");
            }
        }

        [DataMember]
        public bool EsNumerico
        {
            get
            {
                return this._esNumerico;
            }
            set
            {
                if (this._esNumerico == value)
                    return;
                this.ChangeTracker.RecordOriginalValue("EsNumerico", (object)this._esNumerico);
                this._esNumerico = value;
                this.OnPropertyChanged("EsNumerico");
            }
        }

        [DataMember]
        public long? UsrModificacion
        {
            get
            {
                return this._usrModificacion;
            }
            set
            {
                long? usrModificacion = this._usrModificacion;
                long? nullable = value;
                // Same null-aware comparison as IDCatProdpadre: null to null and 5 to 5 return
                // early, while null to 0 does not.
                if (usrModificacion.GetValueOrDefault() == nullable.GetValueOrDefault() & usrModificacion.HasValue == nullable.HasValue)
                    return;
                this.ChangeTracker.RecordOriginalValue("UsrModificacion", (object)this._usrModificacion);
                this._usrModificacion = value;
                this.OnPropertyChanged("UsrModificacion");
            }
        }

        [DataMember]
        public DateTime? FechaModificacion
        {
            get
            {
                return this._fechaModificacion;
            }
            set
            {
                DateTime? fechaModificacion = this._fechaModificacion;
                DateTime? nullable = value;
                // Equivalent test written differently: equal only when both are null, or both hold
                // the same DateTime.
                if (fechaModificacion.HasValue == nullable.HasValue && (!fechaModificacion.HasValue || fechaModificacion.GetValueOrDefault() == nullable.GetValueOrDefault()))
                    return;
                this.ChangeTracker.RecordOriginalValue("FechaModificacion", (object)this._fechaModificacion);
                this._fechaModificacion = value;
                this.OnPropertyChanged("FechaModificacion");
            }
        }

        [DataMember]
        public double? Dato1
        {
            get
            {
                return this._dato1;
            }
            set
            {
                double? dato1 = this._dato1;
                double? nullable = value;
                // Because NaN never equals NaN, assigning NaN over a stored NaN is treated as a
                // change and recorded again.
                if (dato1.GetValueOrDefault() == nullable.GetValueOrDefault() & dato1.HasValue == nullable.HasValue)
                    return;
                this.ChangeTracker.RecordOriginalValue("Dato1", (object)this._dato1);
                this._dato1 = value;
                this.OnPropertyChanged("Dato1");
            }
        }

        [DataMember]
        public double? Dato2
        {
            get
            {
                return this._dato2;
            }
            set
            {
                double? dato2 = this._dato2;
                double? nullable = value;
                if (dato2.GetValueOrDefault() == nullable.GetValueOrDefault() & dato2.HasValue == nullable.HasValue)
                    return;
                this.ChangeTracker.RecordOriginalValue("Dato2", (object)this._dato2);
                this._dato2 = value;
                this.OnPropertyChanged("Dato2");
            }
        }

        [DataMember]
        public double? Dato3
        {
            get
            {
                return this._dato3;
            }
            set
            {
                double? dato3 = this._dato3;
                double? nullable = value;
                if (dato3.GetValueOrDefault() == nullable.GetValueOrDefault() & dato3.HasValue == nullable.HasValue)
                    return;
                this.ChangeTracker.RecordOriginalValue("Dato3", (object)this._dato3);
                this._dato3 = value;
                this.OnPropertyChanged("Dato3");
            }
        }

        [DataMember]
        public string Dato4
        {
            get
            {
                return this._dato4;
            }
            set
            {
                if (this._dato4 == value)
                    return;
                this.ChangeTracker.RecordOriginalValue("Dato4", (object)this._dato4);
                this._dato4 = value;
                this.OnPropertyChanged("Dato4");
            }
        }

        [DataMember]
        public string Dato5
        {
            get
            {
                return this._dato5;
            }
            set
            {
                if (this._dato5 == value)
                    return;
                this.ChangeTracker.RecordOriginalValue("Dato5", (object)this._dato5);
                this._dato5 = value;
                this.OnPropertyChanged("Dato5");
            }
        }

        [DataMember]
        public string Dato6
        {
            get
            {
                return this._dato6;
            }
            set
            {
                if (this._dato6 == value)
                    return;
                this.ChangeTracker.RecordOriginalValue("Dato6", (object)this._dato6);
                this._dato6 = value;
                this.OnPropertyChanged("Dato6");
            }
        }

        [DataMember]
        public byte[] RowVersion
        {
            get
            {
                return this._rowVersion;
            }
            set
            {
                // Arrays compare by reference, so a new array with the same bytes still counts as
                // a change and is recorded.
                if (this._rowVersion == value)
                    return;
                this.ChangeTracker.RecordOriginalValue("RowVersion", (object)this._rowVersion);
                this._rowVersion = value;
                this.OnPropertyChanged("RowVersion");
            }
        }

        [DataMember]
        public bool Borrado
        {
            get
            {
                return this._borrado;
            }
            set
            {
                if (this._borrado == value)
                    return;
                this.ChangeTracker.RecordOriginalValue("Borrado", (object)this._borrado);
                this._borrado = value;
                this.OnPropertyChanged("Borrado");
            }
        }

        [DataMember]
        public bool PermiteRepetirCodigos
        {
            get
            {
                return this._permiteRepetirCodigos;
            }
            set
            {
                if (this._permiteRepetirCodigos == value)
                    return;
                this.ChangeTracker.RecordOriginalValue("PermiteRepetirCodigos", (object)this._permiteRepetirCodigos);
                this._permiteRepetirCodigos = value;
                this.OnPropertyChanged("PermiteRepetirCodigos");
            }
        }

        #endregion Primitive Properties
        #region Navigation Properties
        [DataMember]
        public TrackableCollection<CategoriaProducto> CategoriasHijas
        {
            get
            {
                // The collection is created on first read, so this getter never returns null. The
                // Fixup handler is attached at creation, so items added later are linked back to
                // this category.
                if (this._categoriasHijas == null)
                {
                    this._categoriasHijas = new TrackableCollection<CategoriaProducto>();
                    this._categoriasHijas.CollectionChanged += FixupCategoriasHijas;
                }
                return _categoriasHijas;
            }
            set
            {
                if (!ReferenceEquals(this._categoriasHijas, value))
                {
                    // Replacing the whole collection is refused while tracking is on, unless the
                    // tracker's ManualPropertySet flag is raised.
                    if (this.ChangeTracker.ChangeTrackingEnabled && !this.ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    // The handler is moved from the old collection to the new one, so the old
                    // collection no longer rewrites this category's children. Items already in the
                    // new collection are not run through the fixup.
                    if (this._categoriasHijas != null)
                        this._categoriasHijas.CollectionChanged -= FixupCategoriasHijas;
                    this._categoriasHijas = value;
                    if (this._categoriasHijas != null)
                        this._categoriasHijas.CollectionChanged += FixupCategoriasHijas;
                    // When ManualPropertySet is on, the swap happens silently with no
                    // PropertyChanged event.
                    if (!this.ChangeTracker.ManualPropertySet)
                        this.OnNavigationPropertyChanged("CategoriasHijas");
                }
            }
        }

        /// <summary>
        /// Not a DataMember, so it is recomputed after deserialization rather than sent.
        /// </summary>
        public bool TieneHijasActivas
        {
            get
            {
                if (CategoriasHijas == null)
                    return false;

                // Counts children whose Borrado flag is false. For example, three children with
                // two marked Borrado gives 1, so the result is true; reading it creates an empty
                // CategoriasHijas if none existed.
                return CategoriasHijas.Count(x => !x.Borrado) > 0;
            }
        }

        [DataMember]
        public CategoriaProducto CategoriaPadre
        {
            get
            {
                return this._categoriaPadre;
            }
            set
            {
                // Only a different object counts as a change; assigning the same instance does
                // nothing, even if its key has changed.
                if (ReferenceEquals(this._categoriaPadre, value))
                    return;
                // The previous parent is remembered only when fixup will run; with
                // ManualPropertySet on, the field is replaced and the method returns before any
                // fixup or event.
                CategoriaProducto categoriaPadre = (CategoriaProducto)null;
                if (!this.ChangeTracker.ManualPropertySet)
                    categoriaPadre = this._categoriaPadre;
                this._categoriaPadre = value;
                if (this.ChangeTracker.ManualPropertySet)
                    return;
                // Fixup runs after the field is written. That order matters: when the old parent's
                // collection removes this child, its FixupCategoriasHijas sees that the child
                // already points elsewhere and leaves the new parent in place.
                this.FixupCategoriaPadre(categoriaPadre);
                this.OnNavigationPropertyChanged("CategoriaPadre");
            }
        }

        [DataMember]
        public TrackableCollection<ConfiguracionCodBarrasItem> ConfiguracionesCodBarrasItems
        {
            get
            {
                if (this._configuracionesCodBarrasItems == null)
                {
                    this._configuracionesCodBarrasItems = new TrackableCollection<ConfiguracionCodBarrasItem>();
                    this._configuracionesCodBarrasItems.CollectionChanged += FixupConfiguracionesCodBarrasItems;
                }
                return _configuracionesCodBarrasItems;
            }
            set
            {
                if (!ReferenceEquals(this._configuracionesCodBarrasItems, value))
                {
                    if (this.ChangeTracker.ChangeTrackingEnabled && !this.ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (this._configuracionesCodBarrasItems != null)
                        this._configuracionesCodBarrasItems.CollectionChanged -= FixupConfiguracionesCodBarrasItems;
                    this._configuracionesCodBarrasItems = value;
                    if (this._configuracionesCodBarrasItems != null)
                        this._configuracionesCodBarrasItems.CollectionChanged += FixupConfiguracionesCodBarrasItems;
                    if (!this.ChangeTracker.ManualPropertySet)
                        this.OnNavigationPropertyChanged("ConfiguracionesCodBarrasItems");
                }
            }
        }

        [DataMember]
        public TrackableCollection<EstructuraUnidadGestion> EstructurasUnidadGestion
        {
            get
            {
                if (this._estructurasUnidadGestion == null)
                {
                    this._estructurasUnidadGestion = new TrackableCollection<EstructuraUnidadGestion>();
                    this._estructurasUnidadGestion.CollectionChanged += FixupEstructurasUnidadGestion;
                }
                return this._estructurasUnidadGestion;
            }
            set
            {
                if (!ReferenceEquals(this._estructurasUnidadGestion, value))
                {
                    if (this.ChangeTracker.ChangeTrackingEnabled && !this.ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (this._estructurasUnidadGestion != null)
                        this._estructurasUnidadGestion.CollectionChanged -= FixupEstructurasUnidadGestion;
                    this._estructurasUnidadGestion = value;
                    if (this._estructurasUnidadGestion != null)
                        this._estructurasUnidadGestion.CollectionChanged += FixupEstructurasUnidadGestion;
                    if (!this.ChangeTracker.ManualPropertySet)
                        this.OnNavigationPropertyChanged("EstructurasUnidadGestion");
                }
            }
        }

        [DataMember]
        public TrackableCollection<ValorCategoria> Valores
        {
            get
            {
                if (this._valores == null)
                {
                    this._valores = new TrackableCollection<ValorCategoria>();
                    this._valores.CollectionChanged += FixupValores;
                }
                return _valores;
            }
            set
            {
                if (!ReferenceEquals(this._valores, value))
                {
                    if (this.ChangeTracker.ChangeTrackingEnabled && !this.ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    // Besides moving the CollectionChanged handler, each current value's
                    // HandleCascadeDelete is unsubscribed from this entity's tracker. The new
                    // collection's items are then subscribed, so deleting the category also
                    // deletes exactly the values in the collection now attached.
                    if (this._valores != null)
                    {
                        this._valores.CollectionChanged -= FixupValores;
                        foreach (ValorCategoria currentValor in _valores)
                            this.ChangeTracker.ObjectStateChanging -= currentValor.HandleCascadeDelete;
                    }
                    this._valores = value;
                    if (this._valores != null)
                    {
                        this._valores.CollectionChanged += FixupValores;
                        foreach (ValorCategoria currentValor in _valores)
                            this.ChangeTracker.ObjectStateChanging += currentValor.HandleCascadeDelete;
                    }
                    if (!this.ChangeTracker.ManualPropertySet)
                        this.OnNavigationPropertyChanged("Valores");
                }
            }
        }

        [DataMember]
        public TrackableCollection<PlanVentaDiariaConfig> PLAN_VENTA_DIARIA_CONFIG
        {
            get
            {
                if (this._pLAN_VENTA_DIARIA_CONFIG == null)
                {
                    this._pLAN_VENTA_DIARIA_CONFIG = new TrackableCollection<PlanVentaDiariaConfig>();
                    this._pLAN_VENTA_DIARIA_CONFIG.CollectionChanged += FixupPLAN_VENTA_DIARIA_CONFIG;
                }
                return _pLAN_VENTA_DIARIA_CONFIG;
            }
            set
            {
                if (!ReferenceEquals(this._pLAN_VENTA_DIARIA_CONFIG, value))
                {
                    if (this.ChangeTracker.ChangeTrackingEnabled && !this.ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    // Same handler and cascade subscription transfer as Valores, applied to the
                    // plan entries.
                    if (this._pLAN_VENTA_DIARIA_CONFIG != null)
                    {
                        this._pLAN_VENTA_DIARIA_CONFIG.CollectionChanged -= FixupPLAN_VENTA_DIARIA_CONFIG;
                        foreach (PlanVentaDiariaConfig currentPLAN_VENTA_DIARIA_CONFIG in _pLAN_VENTA_DIARIA_CONFIG)
                            this.ChangeTracker.ObjectStateChanging -= currentPLAN_VENTA_DIARIA_CONFIG.HandleCascadeDelete;
                    }
                    this._pLAN_VENTA_DIARIA_CONFIG = value;
                    if (this._pLAN_VENTA_DIARIA_CONFIG != null)
                    {
                        this._pLAN_VENTA_DIARIA_CONFIG.CollectionChanged += FixupPLAN_VENTA_DIARIA_CONFIG;
                        foreach (PlanVentaDiariaConfig currentPLAN_VENTA_DIARIA_CONFIG in _pLAN_VENTA_DIARIA_CONFIG)
                            this.ChangeTracker.ObjectStateChanging += currentPLAN_VENTA_DIARIA_CONFIG.HandleCascadeDelete;
                    }
                    if (!this.ChangeTracker.ManualPropertySet)
                        this.OnNavigationPropertyChanged("PLAN_VENTA_DIARIA_CONFIG");
                }
            }
        }

        #endregion Navigation Properties
        #region ChangeTracking

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // A scalar change moves the entity to Modified unless it is Added or Deleted, so a new
            // entity stays Added and a deleted one stays Deleted.
            if (this.ChangeTracker.State != ObjectState.Added && this.ChangeTracker.State != ObjectState.Deleted)
                this.ChangeTracker.State = ObjectState.Modified;
            if (this._propertyChanged == null)
                return;
            this._propertyChanged((object)this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            // Navigation changes raise the event but never change the entity's state; link changes
            // are tracked through the recorded original values and collection additions or
            // removals.
            if (this._propertyChanged == null)
                return;
            this._propertyChanged((object)this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Explicit interface implementation forwarding to the private event, so listeners must
        /// subscribe through INotifyPropertyChanged.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add
            {
                this._propertyChanged += value;
            }
            remove
            {
                this._propertyChanged -= value;
            }
        }

        private event PropertyChangedEventHandler _propertyChanged;

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Lazily created; the first creation also subscribes HandleObjectStateChanging, so
                // deletion handling is in place before any caller can change the state.
                if (this._changeTracker == null)
                {
                    this._changeTracker = new ObjectChangeTracker();
                    this._changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return this._changeTracker;
            }
            set
            {
                // When a tracker is replaced, for example by deserialization, the deletion handler
                // is removed from the old one and attached to the new one, so only the current
                // tracker drives ClearNavigationProperties.
                if (this._changeTracker != null)
                    this._changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                this._changeTracker = value;
                if (this._changeTracker == null)
                    return;
                this._changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Reacts only to a move to Deleted. It then unlinks the entity from its parent and all
            // child collections through ClearNavigationProperties.
            if (e.NewState != ObjectState.Deleted)
                return;
            this.ClearNavigationProperties();
        }

        /// <summary>
        /// Subscribed on a parent entity's tracker by that parent's collection fixups. When the
        /// parent moves to Deleted, this entity is marked deleted too.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState != ObjectState.Deleted)
                return;
            this.MarkAsDeleted();
        }

        /// <summary>
        /// True between OnDeserializing and OnDeserialized. Every fixup and the parent-clearing in
        /// IDCatProdpadre check it, so the graph read from the stream is not rewired while its
        /// members are only partly set.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            this.IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            this.IsDeserializing = false;
            // Tracking starts only after the whole object has been read, so the property
            // assignments made by the serializer are not recorded as user changes.
            this.ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Collections are cleared and the parent set to null. Each of these passes through the
        /// fixup handlers, which detach the other side and drop cascade subscriptions.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            this.CategoriasHijas.Clear();
            this.CategoriaPadre = (CategoriaProducto)null;
            this.ConfiguracionesCodBarrasItems.Clear();
            this.EstructurasUnidadGestion.Clear();
            this.Valores.Clear();
            this.PLAN_VENTA_DIARIA_CONFIG.Clear();
        }

        private void FixupCategoriaPadre(CategoriaProducto previousValue, bool skipKeys = false)
        {
            // Nothing is fixed up while deserializing; the stream already holds both sides of each
            // link.
            if (this.IsDeserializing)
                return;
            // Example of moving child C from parent A (key 1) to parent B (key 2): C is removed
            // from A's children here. A's own fixup then sees that C no longer points to A and
            // leaves it alone.
            if (previousValue != null && previousValue.CategoriasHijas.Contains(this))
                previousValue.CategoriasHijas.Remove(this);
            if (CategoriaPadre != null)
            {
                // B gains C only if it is missing, which stops the add from looping back: B's
                // fixup sets C.CategoriaPadre to B, and the setter returns early because the
                // reference is unchanged. C's IDCatProdpadre then becomes 2.
                if (!this.CategoriaPadre.CategoriasHijas.Contains(this))
                    this.CategoriaPadre.CategoriasHijas.Add(this);
                this.IDCatProdpadre = new long?(this.CategoriaPadre.IDCategoriaProducto);
            }
            else if (!skipKeys)
                this.IDCatProdpadre = new long?();
            if (!this.ChangeTracker.ChangeTrackingEnabled)
                return;
            // If the parent is set back to the value recorded as original, that record is removed,
            // so A to B to A leaves no pending change. Otherwise the previous parent is recorded
            // as the original.
            if (this.ChangeTracker.OriginalValues.ContainsKey("CategoriaPadre") && this.ChangeTracker.OriginalValues["CategoriaPadre"] == this.CategoriaPadre)
                this.ChangeTracker.OriginalValues.Remove("CategoriaPadre");
            else
                this.ChangeTracker.RecordOriginalValue("CategoriaPadre", (object)previousValue);
            // A newly attached parent that is not yet tracking is started, so changes made through
            // it are captured too.
            if (this.CategoriaPadre == null || this.CategoriaPadre.ChangeTracker.ChangeTrackingEnabled)
                return;
            ((IObjectWithChangeTracker)this.CategoriaPadre).StartTracking();
        }

        private void FixupCategoriasHijas(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (this.IsDeserializing)
                return;
            if (e.NewItems != null)
            {
                // Each added child is pointed at this category, which runs its own fixup and sets
                // its foreign key. Tracking is started on the child, and the addition is recorded
                // only when this category is tracking.
                foreach (CategoriaProducto newItem in (IEnumerable)e.NewItems)
                {
                    newItem.CategoriaPadre = this;
                    if (this.ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!newItem.ChangeTracker.ChangeTrackingEnabled)
                            ((IObjectWithChangeTracker)newItem).StartTracking();
                        this.ChangeTracker.RecordAdditionToCollectionProperties("CategoriasHijas", (object)newItem);
                    }
                }
            }
            if (e.OldItems == null)
                return;
            foreach (CategoriaProducto oldItem in (IEnumerable)e.OldItems)
            {
                // A removed child's parent is cleared only if it still points here; a child
                // already moved to another parent keeps that parent.
                if (object.ReferenceEquals((object)oldItem.CategoriaPadre, (object)this))
                    oldItem.CategoriaPadre = (CategoriaProducto)null;
                if (this.ChangeTracker.ChangeTrackingEnabled)
                    this.ChangeTracker.RecordRemovalFromCollectionProperties("CategoriasHijas", (object)oldItem);
            }
        }

        private void FixupConfiguracionesCodBarrasItems(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (this.IsDeserializing)
                return;
            if (e.NewItems != null)
            {
                foreach (ConfiguracionCodBarrasItem newItem in (IEnumerable)e.NewItems)
                {
                    // Assigning Categoria links each added item back to this category. The
                    // tracking start and the recorded addition happen only while this category is
                    // tracking; removals clear the back reference only if it still points here.
                    newItem.Categoria = this;
                    if (this.ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!newItem.ChangeTracker.ChangeTrackingEnabled)
                            ((IObjectWithChangeTracker)newItem).StartTracking();
                        this.ChangeTracker.RecordAdditionToCollectionProperties("ConfiguracionesCodBarrasItems", (object)newItem);
                    }
                }
            }
            if (e.OldItems == null)
                return;
            foreach (ConfiguracionCodBarrasItem oldItem in (IEnumerable)e.OldItems)
            {
                if (object.ReferenceEquals((object)oldItem.Categoria, (object)this))
                    oldItem.Categoria = (CategoriaProducto)null;
                if (this.ChangeTracker.ChangeTrackingEnabled)
                    this.ChangeTracker.RecordRemovalFromCollectionProperties("ConfiguracionesCodBarrasItems", (object)oldItem);
            }
        }

        private void FixupEstructurasUnidadGestion(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (this.IsDeserializing)
                return;
            if (e.NewItems != null)
            {
                foreach (EstructuraUnidadGestion newItem in (IEnumerable)e.NewItems)
                {
                    newItem.Categoria = this;
                    if (this.ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!newItem.ChangeTracker.ChangeTrackingEnabled)
                            ((IObjectWithChangeTracker)newItem).StartTracking();
                        this.ChangeTracker.RecordAdditionToCollectionProperties("EstructurasUnidadGestion", (object)newItem);
                    }
                }
            }
            if (e.OldItems == null)
                return;
            foreach (EstructuraUnidadGestion oldItem in (IEnumerable)e.OldItems)
            {
                if (object.ReferenceEquals((object)oldItem.Categoria, (object)this))
                    oldItem.Categoria = (CategoriaProducto)null;
                if (this.ChangeTracker.ChangeTrackingEnabled)
                    this.ChangeTracker.RecordRemovalFromCollectionProperties("EstructurasUnidadGestion", (object)oldItem);
            }
        }

        private void FixupValores(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (this.IsDeserializing)
                return;
            if (e.NewItems != null)
            {
                foreach (ValorCategoria newItem in (IEnumerable)e.NewItems)
                {
                    newItem.Categoria = this;
                    if (this.ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!newItem.ChangeTracker.ChangeTrackingEnabled)
                            ((IObjectWithChangeTracker)newItem).StartTracking();
                        this.ChangeTracker.RecordAdditionToCollectionProperties("Valores", (object)newItem);
                    }
                    // The cascade subscription is added whether or not tracking is on, so deleting
                    // the category later marks this value deleted too; it is removed again when
                    // the value leaves the collection.
                    this.ChangeTracker.ObjectStateChanging += newItem.HandleCascadeDelete;
                }
            }
            if (e.OldItems == null)
                return;
            foreach (ValorCategoria oldItem in (IEnumerable)e.OldItems)
            {
                if (object.ReferenceEquals((object)oldItem.Categoria, (object)this))
                    oldItem.Categoria = (CategoriaProducto)null;
                if (this.ChangeTracker.ChangeTrackingEnabled)
                    this.ChangeTracker.RecordRemovalFromCollectionProperties("Valores", (object)oldItem);
                this.ChangeTracker.ObjectStateChanging -= oldItem.HandleCascadeDelete;
            }
        }

        private void FixupPLAN_VENTA_DIARIA_CONFIG(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (this.IsDeserializing)
                return;
            if (e.NewItems != null)
            {
                foreach (PlanVentaDiariaConfig newItem in (IEnumerable)e.NewItems)
                {
                    newItem.Categoria_Producto = this;
                    if (this.ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!newItem.ChangeTracker.ChangeTrackingEnabled)
                            ((IObjectWithChangeTracker)newItem).StartTracking();
                        this.ChangeTracker.RecordAdditionToCollectionProperties("PLAN_VENTA_DIARIA_CONFIG", (object)newItem);
                    }
                    // Same cascade rule as Valores: each plan entry in the collection follows the
                    // category into the Deleted state.
                    this.ChangeTracker.ObjectStateChanging += newItem.HandleCascadeDelete;
                }
            }
            if (e.OldItems == null)
                return;
            foreach (PlanVentaDiariaConfig oldItem in (IEnumerable)e.OldItems)
            {
                if (object.ReferenceEquals((object)oldItem.Categoria_Producto, (object)this))
                    oldItem.Categoria_Producto = (CategoriaProducto)null;
                if (this.ChangeTracker.ChangeTrackingEnabled)
                    this.ChangeTracker.RecordRemovalFromCollectionProperties("PLAN_VENTA_DIARIA_CONFIG", (object)oldItem);
                this.ChangeTracker.ObjectStateChanging -= oldItem.HandleCascadeDelete;
            }
        }

        #endregion
        #region IEquatable
        public override int GetHashCode()
        {
            // A positive key is used directly as the hash, so key 42 hashes to 42. A key of zero
            // or below falls back to the reference-based hash of the object.
            if (ID > 0)
                return (int) ID;
            return base.GetHashCode();
        }

        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // Two separate constraints are returned, one on Nombre and one on Codigo, so each is
            // checked on its own rather than as a combined pair.
            return new List<UniqueConstraint>
            {
                new UniqueConstraint<CategoriaProducto>(null, x => x.Nombre),
                new UniqueConstraint<CategoriaProducto>(null, x => x.Codigo)
            };
        }
        public void Validate()
        {
            // The values are written back through the setters, so a value that changes after
            // TrimOrEmpty is recorded as an original value and marks the entity Modified. Nombre
            // is checked first, so when both are empty the exception names Nombre.
            Nombre = Nombre.TrimOrEmpty();
            Codigo = Codigo.TrimOrEmpty();
            if (string.IsNullOrEmpty(Nombre))
                throw new InvalidPropertyValueException(this, nameof(Nombre));
            if (string.IsNullOrEmpty(Codigo))
                throw new InvalidPropertyValueException(this, nameof(Codigo));
        }

        public override bool Equals(object o)
        {
            // Equality is delegated to IsEntityEqual, while GetHashCode above uses the key when it
            // is positive.
            return this.IsEntityEqual(o);
        }
        #endregion

        public override string ToString()
        {
            // Returns Nombre as is, so an entity without a name yields null.
            return Nombre;
        }

        public CategoriaProducto()
        {
            // The default goes through the setter, so constructing an instance already creates the
            // change tracker and runs OnPropertyChanged.
            CantidadDigitos = 2;
        }

        /// <summary>
        /// Not a DataMember, so it is derived from Nombre on each read and is never serialized.
        /// </summary>
        public string NombreWithoutSpaces => Nombre.QuitSpaces_Dots_Dash();
    }
}
