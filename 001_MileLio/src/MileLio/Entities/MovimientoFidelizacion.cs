/*
 * Defines a change-tracked entity for one loyalty points movement (client, date, points, optional
 * branch, currency conversion and invoice) that keeps its foreign-key scalars, its navigation
 * references and the related entities' inverse collections consistent with each other. Scalar
 * setters other than the key record the old value in the ObjectChangeTracker and then call
 * OnPropertyChanged, which moves an Unchanged entity to Modified. Navigation setters call a Fixup
 * method that moves this instance between related collections, copies the related key into the
 * scalar and records the previous reference. While IsDeserializing is set, these cross-updates are
 * skipped, and OnDeserializedMethod turns tracking on at the end. When the tracker reports a move
 * to Deleted, every navigation reference is cleared.
 */
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
namespace MileLio.Entities
{
    /// <summary>
    /// IsReference = true makes the data contract serializer keep object identity, so this movement
    /// and the related entities that hold it in their collections serialize as one graph without
    /// looping. The KnownType entries list the related types that can appear in that graph.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Cliente))]
    [KnownType(typeof(Empresa))]
    [KnownType(typeof(FidelizacionCliente))]
    [KnownType(typeof(Moneda))]
    [KnownType(typeof(Sucursal))]
    [KnownType(typeof(MileLio.Entities.Factura))]
    public class MovimientoFidelizacion : ISTEntity, IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity
    {
        /// <summary>
        /// In this class each backing field is written only by its own property setter, so change
        /// recording and notification always run when a value changes.
        /// </summary>
        private long _iDMovimientoFidelizacion;
        private long _iDCliente;
        private long _iDFidelizacionCliente;
        private DateTime _fecha;
        private decimal _puntos;
        private long _iDEmpresa;
        /// <summary>
        /// The Nullable fields are optional links. FixupSucursal, FixupMoneda and FixupFactura set
        /// them back to null when their reference is cleared.
        /// </summary>
        private Nullable<long> _iDSucursal;
        private Nullable<decimal> _importeConversion;
        private Nullable<long> _iDMonedaConversion;
        private string _observaciones;
        private long _usrCreacion;
        private DateTime _fechaCreacion;
        private Nullable<long> _usrModificacion;
        private Nullable<DateTime> _fechaModificacion;
        private byte[] _rowVersion;
        /// <summary>
        /// Dato1 to Dato6 are generic numeric and text slots whose meaning is not defined in this
        /// class. They are tracked like any other column.
        /// </summary>
        private Nullable<double> _dato1;
        private Nullable<double> _dato2;
        private Nullable<double> _dato3;
        private string _dato4;
        private string _dato5;
        private string _dato6;
        private Nullable<long> _iDDocumento;
        private int _tTipoMovimiento;
        /// <summary>
        /// Throws on the first rule that fails. A relation counts as present when either the
        /// foreign key is nonzero or the navigation object is assigned, so a movement linked to a
        /// new, unsaved Cliente whose ID is still 0 passes. A Fecha more than 100 years before
        /// today is rejected, and that includes default(DateTime), so a date that was never set
        /// fails here.
        /// </summary>
        public virtual void Validate()
        {
            if (this.IDCliente == 0 && this.Cliente == null) { throw new InvalidPropertyValueException(this, "Cliente"); }
            if (this.IDFidelizacionCliente == 0 && this.FidelizacionCliente == null) { throw new InvalidPropertyValueException(this, "FidelizacionCliente"); }
            if (this.Fecha < DateTime.Today.AddYears(-100)) { throw new InvalidPropertyValueException(this, "Fecha"); }
        }
        /// <summary>
        /// No unique constraints besides the key are declared for this entity. A new empty list is
        /// returned on each call, so callers may add to it freely.
        /// </summary>
        public virtual List<UniqueConstraint > GetUniqueKeyProperties()
        {
            var result = new List<UniqueConstraint >();
            return result;
        }
        /// <summary>
        /// Equality is delegated to IsEntityEqual. GetHashCode at the end of the class must give
        /// equal hashes for any two instances this treats as equal.
        /// </summary>
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }
        /// <summary>
        /// When Cliente is not loaded, only the raw key is shown, for example "Cliente15". The
        /// format items ask for the date as dd/MM/yy and the points with digit grouping and at most
        /// two decimals, so 1234.5 prints as 1,234.5 under comma grouping and 1000 prints as 1,000.
        /// </summary>
        public override string ToString()
        {
            return StringUtils.FormatString("{0} {1:dd/MM/yy} {2:#,#0.##} Puntos", new object[] { this.Cliente != null ? this.Cliente.FullNombre : "Cliente" + IDCliente.ToString(), Fecha, Puntos });
        }
        /// <summary>
        /// Exposes the key through ISTEntity. It is excluded from serialization because
        /// IDMovimientoFidelizacion already carries the value.
        /// </summary>
        [IgnoreDataMember()]
        public long ID
        {
            get { return IDMovimientoFidelizacion; }
        }
        /// <summary>
        /// Gives the key property's name without an instance. The string must match the property
        /// name exactly, and IDPropertyName below returns the same text.
        /// </summary>
        [DataMember()]
        public static string StaticIDPropertyName
        {
            get { return "IDMovimientoFidelizacion"; }
        }
        [IgnoreDataMember()]
        public string IDPropertyName
        {
            get { return "IDMovimientoFidelizacion"; }
        }
        /// <summary>
        /// The key is a single column, both statically and per instance.
        /// </summary>
        [DataMember()]
        public static bool StaticHasOnePropertyID
        {
            get { return true; }
        }
        [IgnoreDataMember()]
        public bool HasOnePropertyID
        {
            get { return true; }
        }
        /// <summary>
        /// Unlike the other scalars, the key setter records no original value. Once tracking is
        /// enabled, a change is allowed only while the entity is Added, so a deserialized or
        /// tracked existing entity cannot be re-keyed. With tracking off, as during deserialization
        /// before OnDeserializedMethod runs, any value is accepted.
        /// </summary>
        [DataMember()]
        public long IDMovimientoFidelizacion
        {
            get { return _iDMovimientoFidelizacion; }
            set
            {
                if (_iDMovimientoFidelizacion != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property '" + "IDMovimientoFidelizacion" + "' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDMovimientoFidelizacion = value;
                    this.OnPropertyChanged("IDMovimientoFidelizacion");
                }
            }
        }
        /// <summary>
        /// The old value is recorded before it is overwritten. If a loaded Cliente carries a
        /// different key, the reference is dropped so the key and the object cannot disagree. For
        /// example, with Cliente.IDCliente = 7, setting 9 clears Cliente, while setting 7 again
        /// does nothing. This check is skipped while deserializing so that a reference already
        /// restored from the stream is not discarded.
        /// </summary>
        [DataMember()]
        public long IDCliente
        {
            get { return _iDCliente; }
            set
            {
                if (_iDCliente != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCliente", _iDCliente);
                    if (!IsDeserializing)
                    {
                        if (Cliente != null && Cliente.IDCliente != value)
                        {
                            Cliente = null;
                        }
                    }
                    _iDCliente = value;
                    this.OnPropertyChanged("IDCliente");
                }
            }
        }
        /// <summary>
        /// Same pattern as IDCliente. A loaded FidelizacionCliente with another key is detached,
        /// and FixupFidelizacionCliente then removes this movement from its collection.
        /// </summary>
        [DataMember()]
        public long IDFidelizacionCliente
        {
            get { return _iDFidelizacionCliente; }
            set
            {
                if (_iDFidelizacionCliente != value)
                {
                    ChangeTracker.RecordOriginalValue("IDFidelizacionCliente", _iDFidelizacionCliente);
                    if (!IsDeserializing)
                    {
                        if (FidelizacionCliente != null && FidelizacionCliente.IDFidelizacionCliente != value)
                        {
                            FidelizacionCliente = null;
                        }
                    }
                    _iDFidelizacionCliente = value;
                    this.OnPropertyChanged("IDFidelizacionCliente");
                }
            }
        }
        /// <summary>
        /// Plain tracked scalar. Only Validate places a limit on its range.
        /// </summary>
        [DataMember()]
        public DateTime Fecha
        {
            get { return _fecha; }
            set
            {
                if (_fecha != value)
                {
                    ChangeTracker.RecordOriginalValue("Fecha", _fecha);
                    _fecha = value;
                    this.OnPropertyChanged("Fecha");
                }
            }
        }
        /// <summary>
        /// The points value is stored as given. Nothing in this class checks its sign or size.
        /// </summary>
        [DataMember()]
        public decimal Puntos
        {
            get { return _puntos; }
            set
            {
                if (_puntos != value)
                {
                    ChangeTracker.RecordOriginalValue("Puntos", _puntos);
                    _puntos = value;
                    this.OnPropertyChanged("Puntos");
                }
            }
        }
        /// <summary>
        /// Clearing Empresa here leaves IDEmpresa untouched inside FixupEmpresa, because that
        /// method has no branch that clears the key.
        /// </summary>
        [DataMember()]
        public long IDEmpresa
        {
            get { return _iDEmpresa; }
            set
            {
                if (_iDEmpresa != value)
                {
                    ChangeTracker.RecordOriginalValue("IDEmpresa", _iDEmpresa);
                    if (!IsDeserializing)
                    {
                        if (Empresa != null && Empresa.IDEmpresa != value)
                        {
                            Empresa = null;
                        }
                    }
                    _iDEmpresa = value;
                    this.OnPropertyChanged("IDEmpresa");
                }
            }
        }
        /// <summary>
        /// The order matters here. Clearing Sucursal runs FixupSucursal, which sets IDSucursal to
        /// null through this same setter, while _iDSucursal still holds the old value. Only then
        /// does the assignment below store the requested value. Trace: IDSucursal is 3, Sucursal is
        /// loaded with key 3, and the caller sets 5. Sucursal becomes null, IDSucursal briefly
        /// becomes null, then it ends as 5.
        /// </summary>
        [DataMember()]
        public Nullable<long> IDSucursal
        {
            get { return _iDSucursal; }
            set
            {
                if (_iDSucursal != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursal", _iDSucursal);
                    if (!IsDeserializing)
                    {
                        if (Sucursal != null && Sucursal.IDSucursal != value)
                        {
                            Sucursal = null;
                        }
                    }
                    _iDSucursal = value;
                    this.OnPropertyChanged("IDSucursal");
                }
            }
        }
        /// <summary>
        /// Tracked like the other scalars. It is not tied to any navigation property.
        /// </summary>
        [DataMember()]
        public Nullable<decimal> ImporteConversion
        {
            get { return _importeConversion; }
            set
            {
                if (_importeConversion != value)
                {
                    ChangeTracker.RecordOriginalValue("ImporteConversion", _importeConversion);
                    _importeConversion = value;
                    this.OnPropertyChanged("ImporteConversion");
                }
            }
        }
        /// <summary>
        /// This key is paired with the Moneda reference and compared against Moneda.IDMoneda, even
        /// though the names differ.
        /// </summary>
        [DataMember()]
        public Nullable<long> IDMonedaConversion
        {
            get { return _iDMonedaConversion; }
            set
            {
                if (_iDMonedaConversion != value)
                {
                    ChangeTracker.RecordOriginalValue("IDMonedaConversion", _iDMonedaConversion);
                    if (!IsDeserializing)
                    {
                        if (Moneda != null && Moneda.IDMoneda != value)
                        {
                            Moneda = null;
                        }
                    }
                    _iDMonedaConversion = value;
                    this.OnPropertyChanged("IDMonedaConversion");
                }
            }
        }
        [DataMember()]
        public string Observaciones
        {
            get { return _observaciones; }
            set
            {
                if (_observaciones != value)
                {
                    ChangeTracker.RecordOriginalValue("Observaciones", _observaciones);
                    _observaciones = value;
                    this.OnPropertyChanged("Observaciones");
                }
            }
        }
        /// <summary>
        /// The audit columns are tracked like data. Setting any of them on an Unchanged entity
        /// marks it Modified.
        /// </summary>
        [DataMember()]
        public long UsrCreacion
        {
            get { return _usrCreacion; }
            set
            {
                if (_usrCreacion != value)
                {
                    ChangeTracker.RecordOriginalValue("UsrCreacion", _usrCreacion);
                    _usrCreacion = value;
                    this.OnPropertyChanged("UsrCreacion");
                }
            }
        }
        [DataMember()]
        public DateTime FechaCreacion
        {
            get { return _fechaCreacion; }
            set
            {
                if (_fechaCreacion != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaCreacion", _fechaCreacion);
                    _fechaCreacion = value;
                    this.OnPropertyChanged("FechaCreacion");
                }
            }
        }
        [DataMember()]
        public Nullable<long> UsrModificacion
        {
            get { return _usrModificacion; }
            set
            {
                if (_usrModificacion != value)
                {
                    ChangeTracker.RecordOriginalValue("UsrModificacion", _usrModificacion);
                    _usrModificacion = value;
                    this.OnPropertyChanged("UsrModificacion");
                }
            }
        }
        [DataMember()]
        public Nullable<DateTime> FechaModificacion
        {
            get { return _fechaModificacion; }
            set
            {
                if (_fechaModificacion != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaModificacion", _fechaModificacion);
                    _fechaModificacion = value;
                    this.OnPropertyChanged("FechaModificacion");
                }
            }
        }
        /// <summary>
        /// For arrays, != compares references. Assigning a new array with the same bytes still
        /// counts as a change and marks the entity Modified.
        /// </summary>
        [DataMember()]
        public byte [] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    this.OnPropertyChanged("RowVersion");
                }
            }
        }
        [DataMember()]
        public Nullable<double> Dato1
        {
            get { return _dato1; }
            set
            {
                if (_dato1 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato1", _dato1);
                    _dato1 = value;
                    this.OnPropertyChanged("Dato1");
                }
            }
        }
        [DataMember()]
        public Nullable<double> Dato2
        {
            get { return _dato2; }
            set
            {
                if (_dato2 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato2", _dato2);
                    _dato2 = value;
                    this.OnPropertyChanged("Dato2");
                }
            }
        }
        [DataMember()]
        public Nullable<double> Dato3
        {
            get { return _dato3; }
            set
            {
                if (_dato3 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato3", _dato3);
                    _dato3 = value;
                    this.OnPropertyChanged("Dato3");
                }
            }
        }
        [DataMember()]
        public string Dato4
        {
            get { return _dato4; }
            set
            {
                if (_dato4 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato4", _dato4);
                    _dato4 = value;
                    this.OnPropertyChanged("Dato4");
                }
            }
        }
        [DataMember()]
        public string Dato5
        {
            get { return _dato5; }
            set
            {
                if (_dato5 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato5", _dato5);
                    _dato5 = value;
                    this.OnPropertyChanged("Dato5");
                }
            }
        }
        [DataMember()]
        public string Dato6
        {
            get { return _dato6; }
            set
            {
                if (_dato6 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato6", _dato6);
                    _dato6 = value;
                    this.OnPropertyChanged("Dato6");
                }
            }
        }
        /// <summary>
        /// This key is paired with the Factura reference. Clearing Factura nulls it through
        /// FixupFactura, and the final assignment below then restores the requested value.
        /// </summary>
        [DataMember()]
        public Nullable<long> IDDocumento
        {
            get { return _iDDocumento; }
            set
            {
                if (_iDDocumento != value)
                {
                    ChangeTracker.RecordOriginalValue("IDDocumento", _iDDocumento);
                    if (!IsDeserializing)
                    {
                        if (Factura != null && Factura.IDDocumento != value)
                        {
                            Factura = null;
                        }
                    }
                    _iDDocumento = value;
                    this.OnPropertyChanged("IDDocumento");
                }
            }
        }
        /// <summary>
        /// An integer movement type, stored and tracked without any range check in this class.
        /// </summary>
        [DataMember()]
        public int tTipoMovimiento
        {
            get { return _tTipoMovimiento; }
            set
            {
                if (_tTipoMovimiento != value)
                {
                    ChangeTracker.RecordOriginalValue("tTipoMovimiento", _tTipoMovimiento);
                    _tTipoMovimiento = value;
                    this.OnPropertyChanged("tTipoMovimiento");
                }
            }
        }
        /// <summary>
        /// The comparison is by reference, so a different instance with the same key still counts
        /// as a change. When ManualPropertySet is on, only the field is assigned: there is no
        /// fixup, no original-value record and no notification. Otherwise FixupCliente receives the
        /// previous object and runs before the change is announced.
        /// </summary>
        private Cliente _cliente;
        [DataMember()]
        public Cliente Cliente
        {
            get { return _cliente; }
            set
            {
                if (!ReferenceEquals(_cliente, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _cliente;
                    _cliente = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupCliente(previousValue);
                        OnNavigationPropertyChanged("Cliente");
                    }
                }
            }
        }
        /// <summary>
        /// Same pattern as Cliente. FixupEmpresa keeps Empresa's collection and IDEmpresa in step.
        /// </summary>
        private Empresa _empresa;
        [DataMember()]
        public Empresa Empresa
        {
            get { return _empresa; }
            set
            {
                if (!ReferenceEquals(_empresa, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _empresa;
                    _empresa = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupEmpresa(previousValue);
                        OnNavigationPropertyChanged("Empresa");
                    }
                }
            }
        }
        /// <summary>
        /// Same pattern. FixupFidelizacionCliente moves this movement between collections and
        /// copies the key.
        /// </summary>
        private FidelizacionCliente _fidelizacionCliente;
        [DataMember()]
        public FidelizacionCliente FidelizacionCliente
        {
            get { return _fidelizacionCliente; }
            set
            {
                if (!ReferenceEquals(_fidelizacionCliente, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _fidelizacionCliente;
                    _fidelizacionCliente = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupFidelizacionCliente(previousValue);
                        OnNavigationPropertyChanged("FidelizacionCliente");
                    }
                }
            }
        }
        /// <summary>
        /// Same pattern. Because FixupMoneda also nulls IDMonedaConversion, clearing this reference
        /// removes the currency link entirely.
        /// </summary>
        private Moneda _moneda;
        [DataMember()]
        public Moneda Moneda
        {
            get { return _moneda; }
            set
            {
                if (!ReferenceEquals(_moneda, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _moneda;
                    _moneda = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupMoneda(previousValue);
                        OnNavigationPropertyChanged("Moneda");
                    }
                }
            }
        }
        /// <summary>
        /// Same pattern. Clearing it also nulls IDSucursal through FixupSucursal.
        /// </summary>
        private Sucursal _sucursal;
        [DataMember()]
        public Sucursal Sucursal
        {
            get { return _sucursal; }
            set
            {
                if (!ReferenceEquals(_sucursal, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _sucursal;
                    _sucursal = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupSucursal(previousValue);
                        OnNavigationPropertyChanged("Sucursal");
                    }
                }
            }
        }
        /// <summary>
        /// Same pattern. Factura's inverse collection is MOVIMIENTO_FIDELIZACION1, which
        /// FixupFactura maintains.
        /// </summary>
        private Factura _factura;
        [DataMember()]
        public Factura Factura
        {
            get { return _factura; }
            set
            {
                if (!ReferenceEquals(_factura, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _factura;
                    _factura = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupFactura(previousValue);
                        OnNavigationPropertyChanged("Factura");
                    }
                }
            }
        }
        /// <summary>
        /// An Unchanged or Modified entity becomes Modified. Added stays Added so it is still
        /// inserted, and Deleted stays Deleted so it is not revived. The state is assigned whether
        /// or not ChangeTrackingEnabled is set.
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
        /// Navigation changes only notify and never touch State. Their tracking is done through the
        /// OriginalValues entries written by the Fixup methods.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #region ChangeTracking
        /// <summary>
        /// The backing event is private, and the interface event is implemented explicitly, so
        /// listeners can subscribe only through an INotifyPropertyChanged reference.
        /// </summary>
        private event PropertyChangedEventHandler _propertyChanged;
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
        /// <summary>
        /// The tracker is created lazily on first read and is wired to HandleObjectStateChanging.
        /// The setter moves that subscription from the old tracker to the new one, so only the
        /// current tracker's state changes can clear this entity's references.
        /// </summary>
        private ObjectChangeTracker _changeTracker;
        [DataMember()]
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
        /// Fires before the state change. Clearing the references on the way to Deleted runs each
        /// Fixup, which takes this movement out of every related collection.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
        /// <summary>
        /// Its signature matches ObjectStateChanging, so it can be attached to another entity's
        /// tracker. When that tracker moves to Deleted, this entity is marked deleted as well.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        /// <summary>
        /// This flag is true only between the two serialization callbacks below. Key setters and
        /// Fixup methods read it to skip cross-updates while the graph is still being rebuilt.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
        [OnDeserializing()]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
        /// <summary>
        /// Clears the flag and turns tracking on once all members are restored. From then on, edits
        /// are recorded and the key becomes fixed unless the entity is Added.
        /// </summary>
        [OnDeserialized()]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        /// <summary>
        /// Each assignment goes through its setter and Fixup. For Moneda, Sucursal and Factura this
        /// also nulls the matching key, while IDCliente, IDEmpresa and IDFidelizacionCliente keep
        /// their values because their Fixup methods have no clearing branch.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Cliente = null;
            Empresa = null;
            FidelizacionCliente = null;
            Moneda = null;
            Sucursal = null;
            Factura = null;
        }
        /// <summary>
        /// Keeps both sides of the relation in step. The movement leaves the previous client's
        /// collection, joins the new one without duplicates and takes over its key. Nothing runs
        /// while deserializing, because the serializer restores collections and keys itself.
        /// </summary>
        private void FixupCliente(Cliente previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.MOVIMIENTO_FIDELIZACION.Contains(this))
            {
                previousValue.MOVIMIENTO_FIDELIZACION.Remove(this);
            }
            if (Cliente != null)
            {
                if (!Cliente.MOVIMIENTO_FIDELIZACION.Contains(this))
                {
                    Cliente.MOVIMIENTO_FIDELIZACION.Add(this);
                }
                // The IDCliente setter then sees Cliente.IDCliente equal to the new value, so it
                // does not clear the reference that was just assigned.
                if (IDCliente != Cliente.IDCliente)
                {
                    IDCliente = Cliente.IDCliente;
                }
            }
            // Going back to the recorded original reference removes the entry, leaving no net
            // change. Any other change records the previous object. Trace: the original is A and
            // is set to B, so A is recorded. When it is set back to A, the stored A equals the
            // current value and the entry is removed.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Cliente")
                    && (ChangeTracker.OriginalValues["Cliente"] == Cliente))
                {
                    ChangeTracker.OriginalValues.Remove("Cliente");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Cliente", previousValue);
                }
                // A newly attached Cliente whose tracking is off is started, so the related graph
                // is tracked together.
                if (Cliente != null && !Cliente.ChangeTracker.ChangeTrackingEnabled)
                {
                    Cliente.StartTracking();
                }
            }
        }
        /// <summary>
        /// Same steps as FixupCliente, applied to Empresa, its MOVIMIENTO_FIDELIZACION collection
        /// and IDEmpresa.
        /// </summary>
        private void FixupEmpresa(Empresa previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.MOVIMIENTO_FIDELIZACION.Contains(this))
            {
                previousValue.MOVIMIENTO_FIDELIZACION.Remove(this);
            }
            if (Empresa != null)
            {
                if (!Empresa.MOVIMIENTO_FIDELIZACION.Contains(this))
                {
                    Empresa.MOVIMIENTO_FIDELIZACION.Add(this);
                }
                if (IDEmpresa != Empresa.IDEmpresa)
                {
                    IDEmpresa = Empresa.IDEmpresa;
                }
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Empresa")
                    && (ChangeTracker.OriginalValues["Empresa"] == Empresa))
                {
                    ChangeTracker.OriginalValues.Remove("Empresa");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Empresa", previousValue);
                }
                if (Empresa != null && !Empresa.ChangeTracker.ChangeTrackingEnabled)
                {
                    Empresa.StartTracking();
                }
            }
        }
        /// <summary>
        /// Same steps, applied to FidelizacionCliente and IDFidelizacionCliente. The key is kept
        /// when the reference becomes null.
        /// </summary>
        private void FixupFidelizacionCliente(FidelizacionCliente previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.MOVIMIENTO_FIDELIZACION.Contains(this))
            {
                previousValue.MOVIMIENTO_FIDELIZACION.Remove(this);
            }
            if (FidelizacionCliente != null)
            {
                if (!FidelizacionCliente.MOVIMIENTO_FIDELIZACION.Contains(this))
                {
                    FidelizacionCliente.MOVIMIENTO_FIDELIZACION.Add(this);
                }
                if (IDFidelizacionCliente != FidelizacionCliente.IDFidelizacionCliente)
                {
                    IDFidelizacionCliente = FidelizacionCliente.IDFidelizacionCliente;
                }
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("FidelizacionCliente")
                    && (ChangeTracker.OriginalValues["FidelizacionCliente"] == FidelizacionCliente))
                {
                    ChangeTracker.OriginalValues.Remove("FidelizacionCliente");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("FidelizacionCliente", previousValue);
                }
                if (FidelizacionCliente != null && !FidelizacionCliente.ChangeTracker.ChangeTrackingEnabled)
                {
                    FidelizacionCliente.StartTracking();
                }
            }
        }
        /// <summary>
        /// Differs from the required relations because clearing Moneda also clears
        /// IDMonedaConversion unless skipKeys is true. Every call in this class uses the default
        /// false.
        /// </summary>
        private void FixupMoneda(Moneda previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.MOVIMIENTO_FIDELIZACION.Contains(this))
            {
                previousValue.MOVIMIENTO_FIDELIZACION.Remove(this);
            }
            if (Moneda != null)
            {
                if (!Moneda.MOVIMIENTO_FIDELIZACION.Contains(this))
                {
                    Moneda.MOVIMIENTO_FIDELIZACION.Add(this);
                }
                if (IDMonedaConversion != Moneda.IDMoneda)
                {
                    IDMonedaConversion = Moneda.IDMoneda;
                }
            }
            else if (!skipKeys)
            {
                IDMonedaConversion = null;
            }
            // Records or cancels the Moneda original value with the same rule as FixupCliente,
            // then starts tracking on a newly attached, untracked Moneda.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Moneda")
                    && (ChangeTracker.OriginalValues["Moneda"] == Moneda))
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
        /// <summary>
        /// Same as FixupMoneda for the optional branch link. A null Sucursal sets IDSucursal to
        /// null through its setter.
        /// </summary>
        private void FixupSucursal(Sucursal previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.MOVIMIENTO_FIDELIZACION.Contains(this))
            {
                previousValue.MOVIMIENTO_FIDELIZACION.Remove(this);
            }
            if (Sucursal != null)
            {
                if (!Sucursal.MOVIMIENTO_FIDELIZACION.Contains(this))
                {
                    Sucursal.MOVIMIENTO_FIDELIZACION.Add(this);
                }
                if (IDSucursal != Sucursal.IDSucursal)
                {
                    IDSucursal = Sucursal.IDSucursal;
                }
            }
            else if (!skipKeys)
            {
                IDSucursal = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Sucursal")
                    && (ChangeTracker.OriginalValues["Sucursal"] == Sucursal))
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
        /// <summary>
        /// Same as FixupMoneda, but the inverse collection on Factura is MOVIMIENTO_FIDELIZACION1,
        /// and the key copied is Factura.IDDocumento.
        /// </summary>
        private void FixupFactura(Factura previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.MOVIMIENTO_FIDELIZACION1.Contains(this))
            {
                previousValue.MOVIMIENTO_FIDELIZACION1.Remove(this);
            }
            if (Factura != null)
            {
                if (!Factura.MOVIMIENTO_FIDELIZACION1.Contains(this))
                {
                    Factura.MOVIMIENTO_FIDELIZACION1.Add(this);
                }
                if (IDDocumento != Factura.IDDocumento)
                {
                    IDDocumento = Factura.IDDocumento;
                }
            }
            else if (!skipKeys)
            {
                IDDocumento = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Factura")
                    && (ChangeTracker.OriginalValues["Factura"] == Factura))
                {
                    ChangeTracker.OriginalValues.Remove("Factura");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Factura", previousValue);
                }
                if (Factura != null && !Factura.ChangeTracker.ChangeTrackingEnabled)
                {
                    Factura.StartTracking();
                }
            }
        }
        #endregion
        /// <summary>
        /// A positive ID is cast to Int32, so ID 42 gives 42, and an explicit long-to-int cast
        /// keeps only the low 32 bits of larger values. A new entity with ID 0 uses the object hash
        /// instead, so the hash changes once a positive ID is assigned.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0) return (Int32)ID;
            else return base.GetHashCode();
        }
    }
}
