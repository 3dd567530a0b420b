/*
 * Holds the link between one Promocion and one PromocionesGrupo, with Orden, the Ptaje values, a
 * TipoEmpleado and the PlanPagos, PromocionFinanciera and PromocionEnGrupo entities it disables.
 * It is a self-tracking entity that DataContract can serialize. Each scalar setter does the same
 * four steps: it returns early when the value is equal, passes the old value to
 * ChangeTracker.RecordOriginalValue, stores the new one, and calls OnPropertyChanged. Reference
 * setters also copy the related entity's ID into the matching foreign-key field. Collections are
 * created on first read and send each change through FixupCollection. A move to the Deleted state
 * clears every navigation property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    /// <summary>
    /// Entidad self-tracking de PromocionEnGrupoSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class PromocionEnGrupo : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity, Brilania.PromocionesCommons.Interfaces.IComsRule
    {
        /// <summary>
        /// Backing field for the key. ID, IDPromocionEnGrupo and GetHashCode all read it.
        /// </summary>
        long _iDPromocionEnGrupo;
        int _orden;
        bool _deshabilitarPlanPagosCuotasMayor;
        bool _deshabilitarPlanPagosConDtoFactura;
        /// <summary>
        /// Foreign-key fields. The Promocion, PromocionesGrupo and TipoEmpleado setters overwrite
        /// them with the related entity's ID, but only when they are given a non-null entity.
        /// </summary>
        long _iDPromocion;
        long _iDPromocionesGrupo;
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
        /// The setter compares this array by reference. Assigning a new array that holds the same
        /// bytes therefore counts as a change and is recorded.
        /// </summary>
        byte[] _rowVersion;
        double _ptajeComision;
        double _ptajePagaTercero;
        long _iDTipoEmpleado;
        Promocion _promocion;
        TipoEmpleado _tipoEmpleado;
        PromocionesGrupo _promocionesGrupo;
        /// <summary>
        /// Each collection stays null until its getter is first read or its setter is called.
        /// </summary>
        TrackableCollection<PlanPagos> _planesPagosDeshabilita;
        TrackableCollection<PromocionFinanciera> _promocionesFinancieraDeshabilita;
        TrackableCollection<PromocionEnGrupo> _promocionesDeshabilita;

        /// <summary>
        /// Returns the same value as IDPromocionEnGrupo under a general name. The name strings
        /// below are plain literals that nothing checks, so they must be kept equal to that
        /// property's name by hand.
        /// </summary>
        public long ID { get { return _iDPromocionEnGrupo; } }
        public static string StaticIDPropertyName { get { return "IDPromocionEnGrupo"; } }
        public string IDPropertyName { get { return "IDPromocionEnGrupo"; } }
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDPromocionEnGrupo
        {
            get { return _iDPromocionEnGrupo; }
            set
            {
                // An equal value returns early, so no original value is recorded and the state is
                // left alone.
                if (_iDPromocionEnGrupo != value)
                {
                    // A key edit is accepted while tracking is off or while the entity is still
                    // Added. For example, a tracked entity in Modified state that is given a new
                    // ID throws here, while a tracked Added one takes the new ID.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDPromocionEnGrupo' is part of the object's key and cannot be changed.");
                    // Unlike the other scalars, the key's previous value is not passed to
                    // RecordOriginalValue before it is overwritten.
                    _iDPromocionEnGrupo = value;
                    OnPropertyChanged("IDPromocionEnGrupo");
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
                    // The old value must reach the tracker before the field is overwritten. If
                    // these two lines were swapped, the new value would be recorded as the
                    // original.
                    ChangeTracker.RecordOriginalValue("Orden", _orden);
                    _orden = value;
                    OnPropertyChanged("Orden");
                }
            }
        }

        [DataMember]
        public bool DeshabilitarPlanPagosCuotasMayor
        {
            get { return _deshabilitarPlanPagosCuotasMayor; }
            set
            {
                if (_deshabilitarPlanPagosCuotasMayor != value)
                {
                    ChangeTracker.RecordOriginalValue("DeshabilitarPlanPagosCuotasMayor", _deshabilitarPlanPagosCuotasMayor);
                    _deshabilitarPlanPagosCuotasMayor = value;
                    OnPropertyChanged("DeshabilitarPlanPagosCuotasMayor");
                }
            }
        }

        [DataMember]
        public bool DeshabilitarPlanPagosConDtoFactura
        {
            get { return _deshabilitarPlanPagosConDtoFactura; }
            set
            {
                if (_deshabilitarPlanPagosConDtoFactura != value)
                {
                    ChangeTracker.RecordOriginalValue("DeshabilitarPlanPagosConDtoFactura", _deshabilitarPlanPagosConDtoFactura);
                    _deshabilitarPlanPagosConDtoFactura = value;
                    OnPropertyChanged("DeshabilitarPlanPagosConDtoFactura");
                }
            }
        }

        [DataMember]
        public long IDPromocion
        {
            get { return _iDPromocion; }
            set
            {
                if (_iDPromocion != value)
                {
                    ChangeTracker.RecordOriginalValue("IDPromocion", _iDPromocion);
                    _iDPromocion = value;
                    OnPropertyChanged("IDPromocion");
                }
            }
        }

        [DataMember]
        public long IDPromocionesGrupo
        {
            get { return _iDPromocionesGrupo; }
            set
            {
                if (_iDPromocionesGrupo != value)
                {
                    ChangeTracker.RecordOriginalValue("IDPromocionesGrupo", _iDPromocionesGrupo);
                    _iDPromocionesGrupo = value;
                    OnPropertyChanged("IDPromocionesGrupo");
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

        /// <summary>
        /// Nullable comparison. Null to null is no change, while null to a number, or a number to
        /// null, is a change.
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

        /// <summary>
        /// String inequality compares content, so assigning an equal string from another instance
        /// is not a change.
        /// </summary>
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
        /// RowVersion uses the same tracked setter, so it can be overwritten like any scalar, and
        /// that marks the entity Modified.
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

        /// <summary>
        /// The Comision alias below also reads and writes this value through this setter.
        /// </summary>
        [DataMember]
        public double PtajeComision
        {
            get { return _ptajeComision; }
            set
            {
                if (_ptajeComision != value)
                {
                    ChangeTracker.RecordOriginalValue("PtajeComision", _ptajeComision);
                    _ptajeComision = value;
                    OnPropertyChanged("PtajeComision");
                }
            }
        }

        [DataMember]
        public double PtajePagaTercero
        {
            get { return _ptajePagaTercero; }
            set
            {
                if (_ptajePagaTercero != value)
                {
                    ChangeTracker.RecordOriginalValue("PtajePagaTercero", _ptajePagaTercero);
                    _ptajePagaTercero = value;
                    OnPropertyChanged("PtajePagaTercero");
                }
            }
        }

        [DataMember]
        public long IDTipoEmpleado
        {
            get { return _iDTipoEmpleado; }
            set
            {
                if (_iDTipoEmpleado != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoEmpleado", _iDTipoEmpleado);
                    _iDTipoEmpleado = value;
                    OnPropertyChanged("IDTipoEmpleado");
                }
            }
        }
        #endregion

        #region Navigation Properties
        [DataMember]
        public Promocion Promocion
        {
            get { return _promocion; }
            set
            {
                // The check compares references, so a different instance counts as a change even
                // when it has the same ID.
                if (!ReferenceEquals(_promocion, value))
                {
                    ChangeTracker.RecordOriginalValue("Promocion", _promocion);
                    _promocion = value;
                    // Only a non-null value updates IDPromocion, so assigning null keeps the old
                    // foreign-key value. A different ID runs IDPromocion's own setter, which is
                    // what moves this entity to Modified. The navigation change by itself does
                    // not.
                    if (value != null)
                        IDPromocion = value.ID;
                    // StartTracking is called on the related entity only when this entity is
                    // tracking and the related one is not.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    // Raises PropertyChanged without changing the object state.
                    OnNavigationPropertyChanged("Promocion");
                }
            }
        }

        [DataMember]
        public TipoEmpleado TipoEmpleado
        {
            get { return _tipoEmpleado; }
            set
            {
                if (!ReferenceEquals(_tipoEmpleado, value))
                {
                    ChangeTracker.RecordOriginalValue("TipoEmpleado", _tipoEmpleado);
                    _tipoEmpleado = value;
                    // Same rule as Promocion: assigning null leaves IDTipoEmpleado unchanged.
                    if (value != null)
                        IDTipoEmpleado = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("TipoEmpleado");
                }
            }
        }

        [DataMember]
        public PromocionesGrupo PromocionesGrupo
        {
            get { return _promocionesGrupo; }
            set
            {
                if (!ReferenceEquals(_promocionesGrupo, value))
                {
                    ChangeTracker.RecordOriginalValue("PromocionesGrupo", _promocionesGrupo);
                    _promocionesGrupo = value;
                    // Copies the group's current ID, which is 0 for a group whose key field still
                    // has its default. PromocionesGrupo's collection fixup calls this setter when
                    // an entity is added to it.
                    if (value != null)
                        IDPromocionesGrupo = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("PromocionesGrupo");
                }
            }
        }

        [DataMember]
        public TrackableCollection<PlanPagos> PlanesPagosDeshabilita
        {
            get
            {
                // The handler is attached only once, when the collection is first built.
                if (_planesPagosDeshabilita == null)
                {
                    _planesPagosDeshabilita = new TrackableCollection<PlanPagos>();
                    // Fixup for a many-to-many link. Each PlanPagos added here gets this entity
                    // added to its PromocionesDeshabilita. The Contains check skips that add when
                    // the list already holds this entity, so a link made from either side is not
                    // duplicated.
                    _planesPagosDeshabilita.CollectionChanged += (s, e) => FixupCollection("PlanesPagosDeshabilita", e, x => { if (!((PlanPagos)x).PromocionesDeshabilita.Contains(this)) ((PlanPagos)x).PromocionesDeshabilita.Add(this); });
                }
                return _planesPagosDeshabilita;
            }
            set
            {
                if (!ReferenceEquals(_planesPagosDeshabilita, value))
                {
                    // A whole collection can be replaced only while tracking is off or during a
                    // manual property set. The per-item recording is done in FixupCollection, and
                    // replacing the collection does not go through it.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _planesPagosDeshabilita = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("PlanesPagosDeshabilita", e, x => { if (!((PlanPagos)x).PromocionesDeshabilita.Contains(this)) ((PlanPagos)x).PromocionesDeshabilita.Add(this); });
                    OnNavigationPropertyChanged("PlanesPagosDeshabilita");
                }
            }
        }

        [DataMember]
        public TrackableCollection<PromocionFinanciera> PromocionesFinancieraDeshabilita
        {
            get
            {
                if (_promocionesFinancieraDeshabilita == null)
                {
                    _promocionesFinancieraDeshabilita = new TrackableCollection<PromocionFinanciera>();
                    // Same many-to-many fixup as PlanesPagosDeshabilita, this time against
                    // PromocionFinanciera.PromocionesDesahbilita.
                    _promocionesFinancieraDeshabilita.CollectionChanged += (s, e) => FixupCollection("PromocionesFinancieraDeshabilita", e, x => { if (!((PromocionFinanciera)x).PromocionesDesahbilita.Contains(this)) ((PromocionFinanciera)x).PromocionesDesahbilita.Add(this); });
                }
                return _promocionesFinancieraDeshabilita;
            }
            set
            {
                if (!ReferenceEquals(_promocionesFinancieraDeshabilita, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _promocionesFinancieraDeshabilita = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("PromocionesFinancieraDeshabilita", e, x => { if (!((PromocionFinanciera)x).PromocionesDesahbilita.Contains(this)) ((PromocionFinanciera)x).PromocionesDesahbilita.Add(this); });
                    OnNavigationPropertyChanged("PromocionesFinancieraDeshabilita");
                }
            }
        }

        [DataMember]
        public TrackableCollection<PromocionEnGrupo> PromocionesDeshabilita
        {
            get
            {
                if (_promocionesDeshabilita == null)
                {
                    _promocionesDeshabilita = new TrackableCollection<PromocionEnGrupo>();
                    // This collection points to other PromocionEnGrupo entities. No inverse action
                    // is passed, so additions are only recorded and nothing is added on the other
                    // entity.
                    _promocionesDeshabilita.CollectionChanged += (s, e) => FixupCollection("PromocionesDeshabilita", e);
                }
                return _promocionesDeshabilita;
            }
            set
            {
                if (!ReferenceEquals(_promocionesDeshabilita, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _promocionesDeshabilita = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("PromocionesDeshabilita", e);
                    OnNavigationPropertyChanged("PromocionesDeshabilita");
                }
            }
        }
        #endregion

        /// <summary>
        /// Alias for PtajeComision. A set goes through that setter, so it is tracked and raises
        /// PropertyChanged for "PtajeComision" rather than "Comision".
        /// </summary>
        public double Comision { get { return PtajeComision; } set { PtajeComision = value; } }

        /// <summary>The rule of a commission is the condition of its promotion.</summary>
        public string TextoRegla { get { return Promocion.TextoCondicion; } }

        #region ChangeTracking
        /// <summary>
        /// Called after every scalar change. Added and Deleted states are kept as they are, so a
        /// new entity stays Added no matter how many fields change. Any other state becomes
        /// Modified.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Navigation changes only notify. The state changes only through the foreign-key setters
        /// they call.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Explicit interface implementation, so subscribers must go through
        /// INotifyPropertyChanged. Their handlers are stored in _propertyChanged.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        event PropertyChangedEventHandler _propertyChanged;
        ObjectChangeTracker _changeTracker;

        /// <summary>
        /// Created on first access, so reading it never returns null. After null is assigned, the
        /// next read builds a new tracker and subscribes to it.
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
            // Moves the state-change subscription from the old tracker to the new one, so only the
            // current tracker can trigger ClearNavigationProperties.
            set
            {
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        /// <summary>
        /// When the incoming state is Deleted, the entity detaches from all of its related
        /// entities.
        /// </summary>
        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        /// <summary>
        /// True only between the OnDeserializing and OnDeserialized callbacks. FixupCollection
        /// reads it to skip recording while DataContract serialization fills the collections.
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
            // Tracking is switched on after deserialization, so changes made to the received
            // entity are tracked from that point on.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Setting the references to null keeps the foreign-key values, because those setters copy
        /// IDs only from non-null entities. Each collection is read through its getter, which
        /// creates it if it was null, and is then cleared.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Promocion = null;
            TipoEmpleado = null;
            PromocionesGrupo = null;
            PlanesPagosDeshabilita.Clear();
            PromocionesFinancieraDeshabilita.Clear();
            PromocionesDeshabilita.Clear();
        }

        /// <summary>
        /// setInverse is the inverse action supplied by the collection handlers, and it is null for
        /// PromocionesDeshabilita. During deserialization this method records nothing and does not
        /// pass the inverse action on.
        /// </summary>
        void FixupCollection(string propertyName, System.Collections.Specialized.NotifyCollectionChangedEventArgs e, Action<object> setInverse = null)
        {
            if (!IsDeserializing) this.RecordCollectionChanges(propertyName, e, setInverse);
        }
        #endregion

        /// <summary>
        /// A positive key gives the key cast to int; for example, ID 42 gives 42. Without a
        /// positive key the reference hash is used, so the hash changes once a key is assigned. An
        /// entity placed in a hashed set before saving can then no longer be found there.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            // Equality is decided by IsEntityEqual. GetHashCode above must stay consistent with it
            // for hashed collections to work.
            return this.IsEntityEqual(o);
        }

        /// <summary>
        /// Returns an empty list by default. It is virtual so that a derived type can declare its
        /// unique constraints.
        /// </summary>
        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// Does nothing here. It is virtual so that a derived type can add checks.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
