/*
 * A serializable, self-tracking entity with a long key, validity and use dates, an amount, a
 * discount value and audit fields, kept in step with the related Cliente, Moneda, Sucursal and
 * Usuario objects. Each scalar setter records the old value in the ObjectChangeTracker and calls
 * OnPropertyChanged, which moves the entity to Modified. Each navigation setter calls a Fixup
 * method, which copies the related object's key into the matching ID field and records the
 * previous reference. The serialization callbacks raise IsDeserializing so setters and fixups skip
 * these cross-updates while the graph is rebuilt, then switch tracking on. Static helpers turn the
 * numeric key into a letter code and back, and ToString returns that code.
 */
namespace MileLio.Entities {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Runtime.Serialization;
    using MileLio.Commons.Interfaces;
    
    /// <summary>
    /// IsReference=true makes the serializer keep object identity, so a Cliente whose CUPON_PROMO
    /// collection points back to this object is written once, not looped. The KnownType attributes
    /// let it accept the four related types in the graph.
    /// </summary>
    [DataContract(IsReference=true)]
    [KnownType(typeof(Cliente))]
    [KnownType(typeof(Moneda))]
    [KnownType(typeof(Sucursal))]
    [KnownType(typeof(Usuario))]
    public class CuponPromo : IObjectWithChangeTracker, INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTAuditableEntity, MileLio.Commons.Interfaces.ISTEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Read-only alias over the same backing field as IDCuponPromo. It is excluded from
        /// serialization, so the key travels only once.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDCuponPromo; }
        }
    
        /// <summary>
        /// The key's property name is exposed both statically and per instance, and the
        /// HasOnePropertyID pair reports a single-column key, all as fixed values.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDCuponPromo"; } }
        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDCuponPromo"; } }
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }
    
        [DataMember]
        public long IDCuponPromo
        {
            get { return _iDCuponPromo; }
            set
            {
                // The lifted comparison on values means assigning the current key again does
                // nothing: no exception, no event.
                if (_iDCuponPromo != value)
                {
                    // Key rule: once tracking is on, the key may change only while the entity is
                    // Added. Any other tracked state throws before the field is touched.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDCuponPromo' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDCuponPromo = value;
                    OnPropertyChanged("IDCuponPromo");
                }
            }
        }
        private long _iDCuponPromo;
    
        [DataMember]
        public string MailEnviado
        {
            get { return _mailEnviado; }
            set
            {
                if (_mailEnviado != value)
                {
                    // The old value is recorded before the field is overwritten, so the tracker
                    // receives the pre-change value.
                    ChangeTracker.RecordOriginalValue("MailEnviado", _mailEnviado);
                    _mailEnviado = value;
                    OnPropertyChanged("MailEnviado");
                }
            }
        }
        private string _mailEnviado;
    
        [DataMember]
        public Nullable<long> IDCliente
        {
            get { return _iDCliente; }
            set
            {
                if (_iDCliente != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCliente", _iDCliente);
                    // During deserialization the related object may not be attached yet, so the
                    // consistency check against Cliente is skipped.
                    if (!IsDeserializing)
                    {
                        // If an attached Cliente's key disagrees with the new ID, the object is
                        // detached. Trace for IDCliente 5 to 7 with Cliente 5 attached: Cliente =
                        // null runs FixupCliente, which re-enters this setter with null and sets
                        // the field to null. The assignment below then stores 7.
                        if (Cliente != null && Cliente.IDCliente != value)
                        {
                            Cliente = null;
                        }
                    }
                    // The field is assigned only after any detach, so the Fixup's null write is
                    // overwritten by the requested value.
                    _iDCliente = value;
                    OnPropertyChanged("IDCliente");
                }
            }
        }
        private Nullable<long> _iDCliente;
    
        [DataMember]
        public Nullable<global::System.DateTime> Vencimiento
        {
            get { return _vencimiento; }
            set
            {
                if (_vencimiento != value)
                {
                    ChangeTracker.RecordOriginalValue("Vencimiento", _vencimiento);
                    _vencimiento = value;
                    OnPropertyChanged("Vencimiento");
                }
            }
        }
        private Nullable<global::System.DateTime> _vencimiento;
    
        [DataMember]
        public Nullable<global::System.DateTime> FechaUso
        {
            get { return _fechaUso; }
            set
            {
                if (_fechaUso != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaUso", _fechaUso);
                    _fechaUso = value;
                    OnPropertyChanged("FechaUso");
                }
            }
        }
        private Nullable<global::System.DateTime> _fechaUso;
    
        [DataMember]
        public Nullable<decimal> ValorImporte
        {
            get { return _valorImporte; }
            set
            {
                // Nullable<decimal> uses lifted equality: null to null is no change, and null to 0
                // is a change.
                if (_valorImporte != value)
                {
                    ChangeTracker.RecordOriginalValue("ValorImporte", _valorImporte);
                    _valorImporte = value;
                    OnPropertyChanged("ValorImporte");
                }
            }
        }
        private Nullable<decimal> _valorImporte;
    
        [DataMember]
        public Nullable<long> IDMonedaImporte
        {
            get { return _iDMonedaImporte; }
            set
            {
                if (_iDMonedaImporte != value)
                {
                    ChangeTracker.RecordOriginalValue("IDMonedaImporte", _iDMonedaImporte);
                    if (!IsDeserializing)
                    {
                        // Same detach rule as IDCliente, applied to the Moneda reference for this
                        // currency key.
                        if (Moneda != null && Moneda.IDMoneda != value)
                        {
                            Moneda = null;
                        }
                    }
                    _iDMonedaImporte = value;
                    OnPropertyChanged("IDMonedaImporte");
                }
            }
        }
        private Nullable<long> _iDMonedaImporte;
    
        [DataMember]
        public Nullable<double> ValorDto
        {
            get { return _valorDto; }
            set
            {
                if (_valorDto != value)
                {
                    ChangeTracker.RecordOriginalValue("ValorDto", _valorDto);
                    _valorDto = value;
                    OnPropertyChanged("ValorDto");
                }
            }
        }
        private Nullable<double> _valorDto;
    
        [DataMember]
        public Nullable<long> IDSucursalEmision
        {
            get { return _iDSucursalEmision; }
            set
            {
                if (_iDSucursalEmision != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursalEmision", _iDSucursalEmision);
                    if (!IsDeserializing)
                    {
                        // Same detach rule, here comparing Sucursal.IDSucursal with the
                        // issuing-branch key.
                        if (Sucursal != null && Sucursal.IDSucursal != value)
                        {
                            Sucursal = null;
                        }
                    }
                    _iDSucursalEmision = value;
                    OnPropertyChanged("IDSucursalEmision");
                }
            }
        }
        private Nullable<long> _iDSucursalEmision;
    
        [DataMember]
        public bool ActiveForReplication
        {
            get { return _activeForReplication; }
            set
            {
                if (_activeForReplication != value)
                {
                    ChangeTracker.RecordOriginalValue("ActiveForReplication", _activeForReplication);
                    _activeForReplication = value;
                    OnPropertyChanged("ActiveForReplication");
                }
            }
        }
        /// <summary>
        /// The field starts as true, so new instances are active before the constructor runs.
        /// </summary>
        private bool _activeForReplication = true;
    
        [DataMember]
        public Nullable<long> IDReporteLayout
        {
            get { return _iDReporteLayout; }
            set
            {
                if (_iDReporteLayout != value)
                {
                    ChangeTracker.RecordOriginalValue("IDReporteLayout", _iDReporteLayout);
                    _iDReporteLayout = value;
                    OnPropertyChanged("IDReporteLayout");
                }
            }
        }
        private Nullable<long> _iDReporteLayout;
    
        [DataMember]
        public Nullable<long> IDDocumentoUso
        {
            get { return _iDDocumentoUso; }
            set
            {
                if (_iDDocumentoUso != value)
                {
                    ChangeTracker.RecordOriginalValue("IDDocumentoUso", _iDDocumentoUso);
                    _iDDocumentoUso = value;
                    OnPropertyChanged("IDDocumentoUso");
                }
            }
        }
        private Nullable<long> _iDDocumentoUso;
    
        [DataMember]
        public Nullable<long> IDUsuarioGeneracion
        {
            get { return _iDUsuarioGeneracion; }
            set
            {
                if (_iDUsuarioGeneracion != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUsuarioGeneracion", _iDUsuarioGeneracion);
                    if (!IsDeserializing)
                    {
                        // Same detach rule for the Usuario reference tied to IDUsuarioGeneracion.
                        if (Usuario != null && Usuario.IDUsuario != value)
                        {
                            Usuario = null;
                        }
                    }
                    _iDUsuarioGeneracion = value;
                    OnPropertyChanged("IDUsuarioGeneracion");
                }
            }
        }
        private Nullable<long> _iDUsuarioGeneracion;
    
        [DataMember]
        public string TextoCupon
        {
            get { return _textoCupon; }
            set
            {
                if (_textoCupon != value)
                {
                    ChangeTracker.RecordOriginalValue("TextoCupon", _textoCupon);
                    _textoCupon = value;
                    OnPropertyChanged("TextoCupon");
                }
            }
        }
        private string _textoCupon;
    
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
        public global::System.DateTime FechaCreacion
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
        private global::System.DateTime _fechaCreacion;
    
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
        public Nullable<global::System.DateTime> FechaModificacion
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
        private Nullable<global::System.DateTime> _fechaModificacion;

        [DataMember]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // Arrays compare by reference, so assigning a new array with identical bytes still
                // counts as a change, records the old array and marks the entity Modified.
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
    
        [DataMember]
        public Nullable<System.DateTime> FechaEnviado
        {
            get { return _fechaEnviado; }
            set
            {
                if (_fechaEnviado != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaEnviado", _fechaEnviado);
                    _fechaEnviado = value;
                    OnPropertyChanged("FechaEnviado");
                }
            }
        }
        private Nullable<global::System.DateTime> _fechaEnviado;
    
        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// This is a plain string with scalar behaviour: it records its original value and marks
        /// the entity Modified like the properties above.
        /// </summary>
        [DataMember]
        public string PropiedadPromo
        {
            get { return _propiedadPromo; }
            set
            {
                if (_propiedadPromo != value)
                {
                    ChangeTracker.RecordOriginalValue("PropiedadPromo", _propiedadPromo);
                    _propiedadPromo = value;
                    OnPropertyChanged("PropiedadPromo");
                }
            }
        }
        private string _propiedadPromo;
    
        [DataMember]
        public Cliente Cliente
        {
            get { return _cliente; }
            set
            {
                // Reference equality is used, so swapping in another instance representing the
                // same row still counts as a change and runs the fixup.
                if (!ReferenceEquals(_cliente, value))
                {
                    var previousValue = _cliente;
                    _cliente = value;
                    // When ManualPropertySet is on, only the field is assigned: no key sync, no
                    // inverse-collection update, no original-value record and no notification.
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // Passing the previous value lets the fixup detach this object from the
                        // old Cliente's collection and record it as the original reference.
                        FixupCliente(previousValue);
                        OnNavigationPropertyChanged("Cliente");
                    }
                }
            }
        }
        private Cliente _cliente;
    
        [DataMember]
        public Moneda Moneda
        {
            get { return _moneda; }
            set
            {
                if (!ReferenceEquals(_moneda, value))
                {
                    var previousValue = _moneda;
                    _moneda = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupMoneda(previousValue);
                        OnNavigationPropertyChanged("Moneda");
                    }
                }
            }
        }
        private Moneda _moneda;
    
        [DataMember]
        public Sucursal Sucursal
        {
            get { return _sucursal; }
            set
            {
                if (!ReferenceEquals(_sucursal, value))
                {
                    var previousValue = _sucursal;
                    _sucursal = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupSucursal(previousValue);
                        OnNavigationPropertyChanged("Sucursal");
                    }
                }
            }
        }
        private Sucursal _sucursal;
    
        [DataMember]
        public Usuario Usuario
        {
            get { return _usuario; }
            set
            {
                if (!ReferenceEquals(_usuario, value))
                {
                    var previousValue = _usuario;
                    _usuario = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUsuario(previousValue);
                        OnNavigationPropertyChanged("Usuario");
                    }
                }
            }
        }
        private Usuario _usuario;

        #endregion

        #region ChangeTracking

        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are left alone, so editing a new entity keeps it Added and editing
            // a deleted one cannot revive it. Unchanged becomes Modified.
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
        /// Navigation changes only notify listeners. The state change comes from the key property
        /// the fixup writes, which goes through OnPropertyChanged.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Explicit interface event, so subscribers must go through INotifyPropertyChanged. The
        /// private backing event is raised by both notify methods.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // The tracker is created lazily on first access, so any setter can use it without
                // a null check. The state-change handler is attached at creation.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Replacing the tracker moves the handler from the old instance to the new one, so
                // a discarded tracker no longer clears this object's navigations.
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
        /// Runs just before the tracker changes state.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                // Moving to Deleted clears all four references. Each clear runs its fixup, which
                // nulls the foreign key and, for Cliente, removes this object from the Cliente's
                // collection.
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// Intended as a handler on a principal's tracker: when that principal moves to Deleted,
        /// this entity is marked deleted as well.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        /// <summary>
        /// True only between the OnDeserializing and OnDeserialized callbacks. Setters and fixups
        /// read it to skip cross-updates on a half-built graph.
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
            // Tracking is switched on after every deserialization, so changes made on the
            // receiving side are recorded from that point.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Each assignment goes through the public setter, so fixups and notifications run unless
        /// ManualPropertySet is on.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Cliente = null;
            Moneda = null;
            Sucursal = null;
            Usuario = null;
        }
        #endregion
    
        #region Association Fixup
    
        private void FixupCliente(Cliente previousValue, bool skipKeys = false)
        {
            // Returns early during deserialization because keys and collections arrive from the
            // stream and must not be rewritten.
            if (IsDeserializing)
            {
                return;
            }
            // The old Cliente loses this object from its CUPON_PROMO collection, so the inverse
            // side matches the new reference.
            if (previousValue != null && previousValue.CUPON_PROMO.Contains(this))
            {
                previousValue.CUPON_PROMO.Remove(this);
            }
            if (Cliente != null)
            {
                // The Contains guard keeps the object from being added twice when the collection
                // side already added it.
                if (!Cliente.CUPON_PROMO.Contains(this))
                {
                    Cliente.CUPON_PROMO.Add(this);
                }
                // Copying the key goes through the IDCliente setter. The key now matches Cliente,
                // so that setter does not detach it again.
                IDCliente = Cliente.IDCliente;
            }
            else if (!skipKeys)
            {
                // With skipKeys false, which is the default used by the setter, removing the
                // reference also clears the foreign key.
                IDCliente = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the reference returns to the recorded original, the entry is dropped as an
                // undone change. For example, A to B records A, and B back to A removes the entry.
                // Otherwise the previous reference is recorded.
                if (ChangeTracker.OriginalValues.ContainsKey("Cliente")
                    && ChangeTracker.OriginalValues["Cliente"] == Cliente)
                {
                    ChangeTracker.OriginalValues.Remove("Cliente");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Cliente", previousValue);
                }
		    // A related object attached to a tracked entity is made to track as well, so its later
		    // edits are recorded.
		    if (Cliente != null && !Cliente.ChangeTracker.ChangeTrackingEnabled)
                {
                    Cliente.StartTracking();
                }
            }
        }
    
        private void FixupMoneda(Moneda previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            // Unlike Cliente, Moneda has no inverse collection here, so only the key and the
            // original value are maintained.
            if (Moneda != null)
            {
                IDMonedaImporte = Moneda.IDMoneda;
            }
            else if (!skipKeys)
            {
                IDMonedaImporte = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Moneda")
                    && ChangeTracker.OriginalValues["Moneda"] == Moneda)
                {
                    ChangeTracker.OriginalValues.Remove("Moneda");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Moneda", previousValue);
                }
		    if (Moneda != null && !Moneda.ChangeTracker.ChangeTrackingEnabled)
                {
                    Moneda.StartTracking();
                }
            }
        }
    
        private void FixupSucursal(Sucursal previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            // Keeps IDSucursalEmision in step with the attached Sucursal, with the same
            // original-value bookkeeping as the other fixups.
            if (Sucursal != null)
            {
                IDSucursalEmision = Sucursal.IDSucursal;
            }
            else if (!skipKeys)
            {
                IDSucursalEmision = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Sucursal")
                    && ChangeTracker.OriginalValues["Sucursal"] == Sucursal)
                {
                    ChangeTracker.OriginalValues.Remove("Sucursal");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Sucursal", previousValue);
                }
		    if (Sucursal != null && !Sucursal.ChangeTracker.ChangeTrackingEnabled)
                {
                    Sucursal.StartTracking();
                }
            }
        }
    
        private void FixupUsuario(Usuario previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            // Usuario is kept in step with IDUsuarioGeneracion, again without an inverse
            // collection.
            if (Usuario != null)
            {
                IDUsuarioGeneracion = Usuario.IDUsuario;
            }
            else if (!skipKeys)
            {
                IDUsuarioGeneracion = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Usuario")
                    && ChangeTracker.OriginalValues["Usuario"] == Usuario)
                {
                    ChangeTracker.OriginalValues.Remove("Usuario");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Usuario", previousValue);
                }
		    if (Usuario != null && !Usuario.ChangeTracker.ChangeTrackingEnabled)
                {
                    Usuario.StartTracking();
                }
            }
        }

        #endregion
    
        #region Equals
        /// <summary>
        /// Two instances with the same positive key hash alike. For example, ID 42 gives 42. ID 0
        /// or negative falls back to the reference-based hash. Keys above int range wrap under the
        /// unchecked cast.
        /// </summary>
        public override int GetHashCode()
        {
            if (this.ID > 0)
                return (int)this.ID;
            else
                return base.GetHashCode();
        }
        #endregion

        /// <summary>
        /// The setter is given the value the field already holds, so it finds no difference: no
        /// original value is recorded and the state is not touched.
        /// </summary>
        public CuponPromo()
        {
            ActiveForReplication = true;
        }

        /// <summary>
        /// No unique-key constraints are declared, and callers receive null, not an empty list.
        /// </summary>
        public List<MileLio.Commons.Utils.UniqueConstraint> GetUniqueKeyProperties()
        {
            return null;
        }

        #region Validation and Business rules
        public void Validate()
        {
            // A missing Vencimiento fails validation with an exception naming that property.
            if (!Vencimiento.HasValue) throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "Vencimiento");
            // Fires only when IDSucursalEmision equals 0 and no Sucursal object is attached. An
            // attached Sucursal satisfies the check even while the key is still 0.
            if (IDSucursalEmision == 0 && Sucursal == null) throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "Sucursal");

        }

        public override bool Equals(object o)
        {
            // Equality is delegated to the shared entity comparison, not to reference identity.
            return STEntityExtensions.IsEntityEqual(this, o);
        }

        public override String ToString()
        {
            // The text form is the letter code derived from the current ID, so it changes when the
            // key changes.
            return CodigoEncriptado;
        }
        #endregion

        // Metodos especiales
        private static Dictionary<string, string> GetListaConversion()
        {
            // Table used in both directions: GetCodigo maps each key to its value, and
            // GetIDFromCodigo maps each value back to its key.
            Dictionary<string, string> lista = new Dictionary<string, string>();

            lista.Add("0000", "XX");
            lista.Add("1", "F");
            lista.Add("2", "L");
            lista.Add("3", "R");
            lista.Add("4", "X");
            lista.Add("5", "D");
            lista.Add("6", "J");
            lista.Add("7", "P");
            lista.Add("8", "V");
            lista.Add("9", "B");

            return lista;
        }

        public static string GetCodigo(long numero)
        {
            // The number's decimal text, including any minus sign, is the input to the
            // substitutions.
            String numeroText = numero.ToString() ?? "";

            Dictionary<string, string> lista = GetListaConversion();

            // Each pair is applied to the whole string in turn. The produced letters are never
            // table keys, so they are not replaced again. Trace for 12: "12", then "1" gives "F2",
            // then "2" gives "FL".
            foreach (KeyValuePair<string, string> item in lista)
            {
                numeroText = numeroText.Replace(item.Key, item.Value);
            }

            // Codes shorter than three characters are padded with "A" before and "H" after. For
            // example, "FL" becomes "AFLH".
            if (numeroText.Length < 3) numeroText = "A" + numeroText + "H";

            // Returned in uppercase, the same form GetIDFromCodigo works on after its own ToUpper.
            return numeroText.ToUpper();
        }

        public static long GetIDFromCodigo(string codigoEncriptado)
        {
            Dictionary<string, string> lista = GetListaConversion();

            // Uppercasing first means lowercase input decodes the same way.
            codigoEncriptado = codigoEncriptado.ToUpper();
            // Every A and H is removed wherever it appears, which strips the padding added by
            // GetCodigo.
            codigoEncriptado = codigoEncriptado.Replace("A", "").Replace("H", "");

            foreach (KeyValuePair<string, string> item in lista)
            {
                // Reverse substitution turns letters back into digits. Trace for "AFLH": stripping
                // gives "FL", "F" gives "1L", and "L" gives "12".
                codigoEncriptado = codigoEncriptado.Replace(item.Value, item.Key);
            }

            long numero;
            // Text that does not parse, such as leftover letters outside the table, returns 0
            // rather than throwing.
            if (Int64.TryParse(codigoEncriptado, out numero))
                return numero;
            else
                return 0;
        }

        public string CodigoEncriptado
        {
            get
            {
                // Recomputed on each read from ID, with nothing cached.
                return GetCodigo(ID);
            }
        }

        public string MontoAsText
        {
            get
            {
                // Null when no amount is set. Otherwise the decimal is converted to text by the
                // shared string utility.
                return ValorImporte.HasValue ? MileLio.Commons.Utils.StringUtils.FromDecimalToText(ValorImporte.Value) : null;
            }
        }
    }
}
