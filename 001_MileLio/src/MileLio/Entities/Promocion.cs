/*
 * Holds one promotion or commission rule as an entity whose changes are tracked and which can be
 * sent over data contract serialization, linked to one Empresa and to collections of
 * PromocionEnGrupo and PromocionAplicada items. Every primitive setter records the old value in
 * the ObjectChangeTracker and raises OnPropertyChanged, which moves the tracker to Modified.
 * Navigation setters and collection events run the Fixup methods, which keep both ends of each
 * relation and the IDEmpresa foreign key in step. While IsDeserializing is set, those fixups are
 * skipped, and tracking is switched on only after deserialization ends. Validate trims and checks
 * the texts and the vigencia dates, and the IPromoRule members expose the rule texts and whether
 * the rule is active now.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Media;
using System.Xml.Serialization;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using Brilania.PromocionesCommons.Interfaces;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference keeps object identity in the serialized graph, so the cycle through
    /// Empresa.Promociones and the child collections, which point back here, is written as
    /// references instead of being repeated without end.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(PromocionEnGrupo))]
    [KnownType(typeof(PromocionAplicada))]
    [KnownType(typeof(Empresa))]
    public class Promocion : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity, IPromoRule
    {
        /// <summary>
        /// Backing field for both IDPromocion and the read-only ID, so the two always return the
        /// same key.
        /// </summary>
        private long _iDPromocion;
        private string _nombre;
        private string _descripcion;
        private bool _habilitada;
        private string _mensajePantalla;
        private string _textoAccion;
        private string _textoCADA;
        private string _textoCondicion;
        private int _tTipo;
        private long _usrCreacion;
        private DateTime _fechaCreacion;
        private long? _usrModificacion;
        private DateTime? _fechaModificacion;
        private double? _dato1;
        private double? _dato2;
        private double? _dato3;
        private string _dato4;
        private string _dato5;
        private string _dato6;
        /// <summary>
        /// Concurrency token passed through as an opaque byte array; the setter compares it by
        /// reference, so only assigning a different array instance counts as a change.
        /// </summary>
        private byte[] _rowVersion;
        private long _iDEmpresa;
        private string _color;
        private int _tTipoPromocionComision;
        private DateTime _vigenciaDesde;
        private DateTime? _vigenciaHasta;
        /// <summary>
        /// Child collections are created on first read by their getters, which also attach the
        /// fixup handler, so the fields may stay null until then.
        /// </summary>
        private TrackableCollection<PromocionEnGrupo> _promocionesEnGrupo;
        private TrackableCollection<PromocionAplicada> _promocionesAplicadas;
        private Empresa _empresa;
        /// <summary>
        /// Created on first read of ChangeTracker; every setter touches it, so reading or writing
        /// any property makes sure it exists.
        /// </summary>
        private ObjectChangeTracker _changeTracker;

        #region Primitive Properties
        /// <summary>
        /// Same value as IDPromocion but kept out of the data contract, so the key travels only
        /// once when serialized.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDPromocion; }
        }
        /// <summary>
        /// Names the key property for generic code; the static and instance forms return the same
        /// "IDPromocion" text, and HasOnePropertyID says the key is that single column.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDPromocion"; }
        }
        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDPromocion"; }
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
        [DataMember]
        public long IDPromocion
        {
            get { return _iDPromocion; }
            set
            {
                // Equal values are ignored, so setting the current key again neither throws nor
                // marks the entity as Modified.
                if (_iDPromocion != value)
                {
                    // Once tracking is on, the key may change only while the entity is still
                    // Added; for an Unchanged, Modified or Deleted entity the write throws and the
                    // field keeps its old value.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDPromocion' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDPromocion = value;
                    OnPropertyChanged("IDPromocion");
                }
            }
        }
        /// <summary>
        /// Every scalar setter below follows the same steps: skip if equal, record the old value
        /// under the property name, store, then call OnPropertyChanged.
        /// </summary>
        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set
            {
                if (_nombre != value)
                {
                    // The original value is recorded before it is overwritten, so the tracker
                    // holds the value from before the change.
                    ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                    _nombre = value;
                    OnPropertyChanged("Nombre");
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
        public bool Habilitada
        {
            get { return _habilitada; }
            set
            {
                if (_habilitada != value)
                {
                    ChangeTracker.RecordOriginalValue("Habilitada", _habilitada);
                    _habilitada = value;
                    OnPropertyChanged("Habilitada");
                }
            }
        }
        [DataMember]
        public string MensajePantalla
        {
            get { return _mensajePantalla; }
            set
            {
                if (_mensajePantalla != value)
                {
                    ChangeTracker.RecordOriginalValue("MensajePantalla", _mensajePantalla);
                    _mensajePantalla = value;
                    OnPropertyChanged("MensajePantalla");
                }
            }
        }
        [DataMember]
        public string TextoAccion
        {
            get { return _textoAccion; }
            set
            {
                if (_textoAccion != value)
                {
                    ChangeTracker.RecordOriginalValue("TextoAccion", _textoAccion);
                    _textoAccion = value;
                    OnPropertyChanged("TextoAccion");
                }
            }
        }
        [DataMember]
        public string TextoCADA
        {
            get { return _textoCADA; }
            set
            {
                if (_textoCADA != value)
                {
                    ChangeTracker.RecordOriginalValue("TextoCADA", _textoCADA);
                    _textoCADA = value;
                    OnPropertyChanged("TextoCADA");
                }
            }
        }
        [DataMember]
        public string TextoCondicion
        {
            get { return _textoCondicion; }
            set
            {
                if (_textoCondicion != value)
                {
                    ChangeTracker.RecordOriginalValue("TextoCondicion", _textoCondicion);
                    _textoCondicion = value;
                    OnPropertyChanged("TextoCondicion");
                }
            }
        }
        /// <summary>
        /// Raw stored code that TipoPromocion and TipoComision both read and write as two different
        /// enum views of the same number.
        /// </summary>
        [DataMember]
        public int tTipo
        {
            get { return _tTipo; }
            set
            {
                if (_tTipo != value)
                {
                    ChangeTracker.RecordOriginalValue("tTipo", _tTipo);
                    _tTipo = value;
                    OnPropertyChanged("tTipo");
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
                // The != here compares array references, not their bytes.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
        /// <summary>
        /// Foreign key to Empresa; the setter clears a loaded Empresa whose own IDEmpresa differs,
        /// so the key and the reference never name two different companies.
        /// </summary>
        [DataMember]
        public long IDEmpresa
        {
            get { return _iDEmpresa; }
            set
            {
                if (_iDEmpresa != value)
                {
                    ChangeTracker.RecordOriginalValue("IDEmpresa", _iDEmpresa);
                    // During deserialization Empresa may not be restored yet or may be restored in
                    // any order, so the reference is left alone and only the raw key is stored.
                    if (!IsDeserializing)
                    {
                        if (Empresa != null && Empresa.IDEmpresa != value)
                        {
                            Empresa = null;
                        }
                    }
                    _iDEmpresa = value;
                    OnPropertyChanged("IDEmpresa");
                }
            }
        }
        [DataMember]
        public string Color
        {
            get { return _color; }
            set
            {
                if (_color != value)
                {
                    ChangeTracker.RecordOriginalValue("Color", _color);
                    _color = value;
                    OnPropertyChanged("Color");
                }
            }
        }
        [DataMember]
        public int tTipoPromocionComision
        {
            get { return _tTipoPromocionComision; }
            set
            {
                if (_tTipoPromocionComision != value)
                {
                    ChangeTracker.RecordOriginalValue("tTipoPromocionComision", _tTipoPromocionComision);
                    _tTipoPromocionComision = value;
                    OnPropertyChanged("tTipoPromocionComision");
                }
            }
        }
        [DataMember]
        public DateTime VigenciaDesde
        {
            get { return _vigenciaDesde; }
            set
            {
                if (_vigenciaDesde != value)
                {
                    ChangeTracker.RecordOriginalValue("VigenciaDesde", _vigenciaDesde);
                    _vigenciaDesde = value;
                    OnPropertyChanged("VigenciaDesde");
                }
            }
        }
        [DataMember]
        public DateTime? VigenciaHasta
        {
            get { return _vigenciaHasta; }
            set
            {
                if (_vigenciaHasta != value)
                {
                    ChangeTracker.RecordOriginalValue("VigenciaHasta", _vigenciaHasta);
                    _vigenciaHasta = value;
                    OnPropertyChanged("VigenciaHasta");
                }
            }
        }
        #endregion

        #region Navigation Properties
        /// <summary>
        /// The setter also runs when this collection is deserialized; the getter only creates an
        /// empty collection if none was set.
        /// </summary>
        [DataMember]
        public TrackableCollection<PromocionEnGrupo> PromocionesEnGrupo
        {
            get
            {
                // Lazy creation means reading this property never returns null, and the new
                // collection is already wired to FixupPromocionesEnGrupo.
                if (_promocionesEnGrupo == null)
                {
                    _promocionesEnGrupo = new TrackableCollection<PromocionEnGrupo>();
                    _promocionesEnGrupo.CollectionChanged += FixupPromocionesEnGrupo;
                }
                return _promocionesEnGrupo;
            }
            set
            {
                // Assigning the same instance is a no-op, so handlers are not attached twice.
                if (!ReferenceEquals(_promocionesEnGrupo, value))
                {
                    // With tracking on, replacing the whole collection would bypass the add and
                    // remove records, so it is allowed only while ManualPropertySet is set.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_promocionesEnGrupo != null)
                    {
                        _promocionesEnGrupo.CollectionChanged -= FixupPromocionesEnGrupo;
                    }
                    _promocionesEnGrupo = value;
                    if (_promocionesEnGrupo != null)
                    {
                        _promocionesEnGrupo.CollectionChanged += FixupPromocionesEnGrupo;
                    }
                    // Under ManualPropertySet the change is silent; otherwise listeners are told,
                    // but OnNavigationPropertyChanged does not change the tracker state.
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("PromocionesEnGrupo");
                }
            }
        }
        /// <summary>
        /// Same lazy creation and guarded replacement as PromocionesEnGrupo, wired to
        /// FixupPromocionesAplicadas.
        /// </summary>
        [DataMember]
        public TrackableCollection<PromocionAplicada> PromocionesAplicadas
        {
            get
            {
                if (_promocionesAplicadas == null)
                {
                    _promocionesAplicadas = new TrackableCollection<PromocionAplicada>();
                    _promocionesAplicadas.CollectionChanged += FixupPromocionesAplicadas;
                }
                return _promocionesAplicadas;
            }
            set
            {
                if (!ReferenceEquals(_promocionesAplicadas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_promocionesAplicadas != null)
                    {
                        _promocionesAplicadas.CollectionChanged -= FixupPromocionesAplicadas;
                    }
                    _promocionesAplicadas = value;
                    if (_promocionesAplicadas != null)
                    {
                        _promocionesAplicadas.CollectionChanged += FixupPromocionesAplicadas;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("PromocionesAplicadas");
                }
            }
        }
        /// <summary>
        /// Reference to the owning company; the setter keeps Empresa.Promociones and IDEmpresa
        /// consistent through FixupEmpresa.
        /// </summary>
        [DataMember]
        public Empresa Empresa
        {
            get { return _empresa; }
            set
            {
                if (!ReferenceEquals(_empresa, value))
                {
                    Empresa previousValue = null;
                    // previousValue stays null under ManualPropertySet, and no fixup runs in that
                    // case, so the old company's collection is left as it is.
                    if (!ChangeTracker.ManualPropertySet) previousValue = _empresa;
                    _empresa = value;
                    // Fixup runs after the field is stored because FixupEmpresa reads the new
                    // Empresa to add this entity and copy its IDEmpresa.
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupEmpresa(previousValue);
                        OnNavigationPropertyChanged("Empresa");
                    }
                }
            }
        }
        #endregion

        #region ChangeTracking
        /// <summary>
        /// Every scalar setter ends here, so any real value change marks the tracked entity as
        /// changed.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Added and Deleted win over Modified: an Added entity edited before saving stays
            // Added, and a Deleted entity is not brought back by an edit.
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
        /// Navigation changes only notify; their effect on tracking is recorded by the fixup
        /// methods instead of through the entity state.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Explicit interface event backed by the private _propertyChanged delegate, so subscribers
        /// must go through INotifyPropertyChanged.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Part of the data contract, so tracking state and original values travel with the entity;
        /// a missing tracker is created on first read with the delete handler attached.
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
            // Assigning a tracker, for example during deserialization, moves the state-changing
            // handler from the old tracker to the new one so it is attached only once.
            set
            {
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
        /// When the entity becomes Deleted, its links to the company and all child items are cut,
        /// which runs the fixups that remove it from both sides.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
        /// <summary>
        /// Handler meant to be attached to another object's ObjectStateChanging event; when that
        /// object moves to Deleted, this entity is marked Deleted as well.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        /// <summary>
        /// True only between the OnDeserializing and OnDeserialized callbacks; the fixup methods
        /// and the IDEmpresa setter check it to avoid working on a half-built graph.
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
            // Tracking is switched on only after the whole object is read, so the values set by
            // the serializer are not recorded as changes.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        /// <summary>
        /// Clearing the collections raises their CollectionChanged events, so each child's
        /// Promocion is set to null and the removal is recorded; setting Empresa to null removes
        /// this entity from the company's list.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            PromocionesEnGrupo.Clear();
            PromocionesAplicadas.Clear();
            Empresa = null;
        }
        #endregion

        #region Association Fixup
        /// <summary>
        /// Called by the Empresa setter with the reference it had before; moves this entity between
        /// the two companies' Promociones lists, syncs the key and records the original reference.
        /// </summary>
        private void FixupEmpresa(Empresa previousValue)
        {
            // During deserialization both sides of the relation are restored by the serializer, so
            // no link is changed here.
            if (IsDeserializing) return;
            // The Contains check keeps Remove from running when the old company's list no longer
            // holds this entity.
            if (previousValue != null && previousValue.Promociones.Contains(this))
            {
                previousValue.Promociones.Remove(this);
            }
            if (Empresa != null)
            {
                if (!Empresa.Promociones.Contains(this))
                {
                    Empresa.Promociones.Add(this);
                }
                // Copying the key here goes through the IDEmpresa setter; since Empresa already
                // has that ID, the setter does not clear the reference again.
                IDEmpresa = Empresa.IDEmpresa;
            }
            // Going back to the first recorded company cancels the change: if Empresa is switched
            // from company A to B and back to A, the entry holding A equals the current value and
            // is removed, leaving no pending change for Empresa.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Empresa") && ChangeTracker.OriginalValues["Empresa"] == (object)Empresa)
                {
                    ChangeTracker.OriginalValues.Remove("Empresa");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Empresa", previousValue);
                }
                // A company linked to a tracked entity is made tracked too, so later edits on it
                // are recorded.
                if (Empresa != null && !Empresa.ChangeTracker.ChangeTrackingEnabled)
                {
                    Empresa.StartTracking();
                }
            }
        }
        /// <summary>
        /// Handler for CollectionChanged on PromocionesEnGrupo: each added item gets its Promocion
        /// set to this, and each removed item that still points here is unlinked.
        /// </summary>
        private void FixupPromocionesEnGrupo(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing) return;
            if (e.NewItems != null)
            {
                // The added items are recorded in the tracker only when tracking is on; an item
                // that is not yet tracked starts tracking first, so its later changes are
                // captured.
                foreach (PromocionEnGrupo item in e.NewItems)
                {
                    item.Promocion = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PromocionesEnGrupo", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (PromocionEnGrupo item in e.OldItems)
                {
                    // The ReferenceEquals check leaves alone a removed item that already points to
                    // a different Promocion, for example after it was moved.
                    if (ReferenceEquals(item.Promocion, this))
                    {
                        item.Promocion = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PromocionesEnGrupo", item);
                    }
                }
            }
        }
        /// <summary>
        /// Same pairing and recording as FixupPromocionesEnGrupo, for PromocionesAplicadas.
        /// </summary>
        private void FixupPromocionesAplicadas(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing) return;
            if (e.NewItems != null)
            {
                foreach (PromocionAplicada item in e.NewItems)
                {
                    item.Promocion = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PromocionesAplicadas", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (PromocionAplicada item in e.OldItems)
                {
                    if (ReferenceEquals(item.Promocion, this))
                    {
                        item.Promocion = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PromocionesAplicadas", item);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Saved entities hash by their key; unsaved ones (ID 0 or less) fall back to the object's
        /// own hash, so the hash code differs before and after a positive key is assigned.
        /// </summary>
        public override int GetHashCode()
        {
            // ID 42 hashes to 42; the cast keeps only the low 32 bits in the default unchecked
            // context, so keys above int.MaxValue can share hash codes with smaller ones.
            return ID > 0 ? (int)ID : base.GetHashCode();
        }

        /// <summary>
        /// TipoPromocion and TipoComision both cast the same tTipo value, so setting one changes
        /// what the other reads.
        /// </summary>
        public TipoReglaPromocion TipoPromocion
        {
            get { return (TipoReglaPromocion)tTipo; }
            set { tTipo = (int)value; }
        }
        public TipoReglaComision TipoComision
        {
            get { return (TipoReglaComision)tTipo; }
            set { tTipo = (int)value; }
        }
        /// <summary>
        /// Typed view of tTipoPromocionComision, which Validate checks against PromoComision and
        /// which GetUniqueKeyProperties pairs with Nombre.
        /// </summary>
        public TipoPromocionComision TipoPromocionComision
        {
            get { return (TipoPromocionComision)tTipoPromocionComision; }
            set { tTipoPromocionComision = (int)value; }
        }
        /// <summary>
        /// Converts the Color text, numbers split by ";", to and from a media color; a null or
        /// blank value, or any count other than three or four parts, gives black.
        /// </summary>
        public Color RealColor
        {
            get
            {
                if (!Color.IsNullOrWhiteSpace())
                {
                    var components = Color.Split(new []{";"}, StringSplitOptions.RemoveEmptyEntries);
                    // Three parts are read as R;G;B with full opacity, so "10;20;30" gives an
                    // opaque color; RemoveEmptyEntries means "10;;20;30" also counts as three
                    // parts.
                    if (components.Length == 3) return System.Windows.Media.Color.FromRgb(byte.Parse(components[0]), byte.Parse(components[1]), byte.Parse(components[2]));
                    // Four parts are read as A;R;G;B, the order the setter writes; a part that is
                    // not a number from 0 to 255 makes byte.Parse throw.
                    if (components.Length == 4) return System.Windows.Media.Color.FromArgb(byte.Parse(components[0]), byte.Parse(components[1]), byte.Parse(components[2]), byte.Parse(components[3]));
                }
                return Colors.Black;
            }
            set
            {
                // Always writes four parts, alpha first, so an opaque color with R 10, G 20 and B
                // 30 is stored as "255;10;20;30" and read back through the four-part branch.
                Color = value.A.ToString() + ";" + value.R.ToString() + ";" + value.G.ToString() + ";" + value.B.ToString();
            }
        }
        /// <summary>
        /// Sorted names of the groups this promotion belongs to, joined with " | " by Flatten; each
        /// PromocionEnGrupo must have its PromocionesGrupo loaded.
        /// </summary>
        public string PromocionesGrupoNames
        {
            get { return PromocionesEnGrupo.Select(x => x.PromocionesGrupo.Nombre).OrderBy(x => x).Flatten(" | "); }
        }
        /// <summary>
        /// Declares one uniqueness rule: the pair of Nombre and tTipoPromocionComision, so the same
        /// name may exist once for each promotion or commission kind.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            var uniqueKeys = new List<UniqueConstraint>();
            uniqueKeys.Add(new UniqueConstraint<Promocion>(null, x => x.Nombre, x => x.tTipoPromocionComision));
            return uniqueKeys;
        }
        /// <summary>
        /// Setting Habilitada through its setter makes new promotions enabled by default and
        /// creates the change tracker as a side effect.
        /// </summary>
        public Promocion()
        {            
            Habilitada = true;
        }
        /// <summary>
        /// Trims the text fields in place, then throws InvalidPropertyValueException naming the
        /// first field that fails; the trimming goes through the setters, so it can itself record
        /// changes.
        /// </summary>
        public void Validate()
        {
            Nombre = Nombre.TrimOrEmpty();
            Descripcion = Descripcion.TrimOrEmpty();
            MensajePantalla = MensajePantalla.TrimOrEmpty();
            TextoAccion = TextoAccion.TrimOrEmpty();
            TextoCADA = TextoCADA.TrimOrEmpty();
            TextoCondicion = TextoCondicion.TrimOrEmpty();
            if (string.IsNullOrEmpty(Nombre)) throw new InvalidPropertyValueException(this, "Nombre");
            if (string.IsNullOrEmpty(Descripcion)) throw new InvalidPropertyValueException(this, "Descripcion");
            if (MensajePantalla == null) MensajePantalla = "";
            // TextoAccion is required only when TipoPromocionComision is PromoComision; for other
            // kinds an empty action text passes.
            if (string.IsNullOrEmpty(TextoAccion) && TipoPromocionComision == TipoPromocionComision.PromoComision) throw new InvalidPropertyValueException(this, "TextoAccion");
            if (string.IsNullOrEmpty(TextoCondicion)) throw new InvalidPropertyValueException(this, "TextoCondicion");
            if (TextoCADA == null) TextoCADA = "";
            // With VigenciaHasta null the lifted comparison is false, so an open-ended vigencia
            // never fails this check; an end before the start throws with the name "Vigencia".
            if (VigenciaDesde > VigenciaHasta) throw new InvalidPropertyValueException(this, "Vigencia");
            // Only new entities must start no more than half a day in the past: at 13:00 a start
            // of 00:00 today gives 12:00, which is earlier than now and throws, while a start of
            // 06:00 gives 18:00 and passes.
            if (this.IsNewEntity() && VigenciaDesde.AddDays(0.5) < DateTime.Now)
                throw new InvalidPropertyValueException(this, "VigenciaDesde", VigenciaDesde,
                    "> " + DateTime.Now.ToString());
        }
        /// <summary>
        /// Equality is delegated to IsEntityEqual, and GetHashCode above is keyed on ID.
        /// </summary>
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }
        public override string ToString()
        {
            return Nombre;
        }

        #region IPromoRule Members
        /// <summary>
        /// ConditionText, ForEachText and ActionText expose TextoCondicion, TextoCADA and
        /// TextoAccion unchanged to IPromoRule consumers.
        /// </summary>
        public string ConditionText
        {
            get
            {
                return TextoCondicion;
            }
        }
        public string ForEachText
        {
            get
            {
                return TextoCADA;
            }
        }
        public string ActionText
        {
            get
            {
                return TextoAccion;
            }
        }
        /// <summary>
        /// Both ends are inclusive and compared against the local clock at each read, so the result
        /// can change between two reads.
        /// </summary>
        public bool IsVigente
        {
            get
            {
                var inicio = VigenciaDesde <= DateTime.Now;
                // A null VigenciaHasta means no end date: a rule starting yesterday with no end is
                // active, and one ending an hour ago is not.
                var fin = VigenciaHasta.HasValue ? VigenciaHasta.Value >= DateTime.Now : true;
                return inicio && fin;
            }
        }
        #endregion
    }
}
