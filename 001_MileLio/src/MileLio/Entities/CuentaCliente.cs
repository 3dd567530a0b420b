/*
 * Holds one CuentaCliente row that links a Cliente to a SistemaExterno, with an external
 * identifier and name, an optional image id, an int tMedioIngreso, a ConexionDatos string, audit
 * columns, a RowVersion and six generic Dato slots. Primitive setters skip equal values, pass the
 * old value to the ObjectChangeTracker and call OnPropertyChanged, which turns any state but Added
 * or Deleted into Modified. Each navigation setter copies the related entity's ID into its foreign
 * key and starts tracking on it when needed. A move to Deleted clears both references through
 * HandleObjectStateChanging, and tracking is switched on after deserialization.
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
    /// Entidad self-tracking de CuentaClienteSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class CuentaCliente : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Backing field for the primary key, read by ID and IDCuentaCliente and, through ID, by
        /// GetHashCode.
        /// </summary>
        long _iDCuentaCliente;
        /// <summary>
        /// Foreign key paired with _cliente; the Cliente setter overwrites it with the related
        /// entity's ID, but clearing the reference leaves it unchanged.
        /// </summary>
        long _iDCliente;
        /// <summary>
        /// Foreign key paired with _sistemaExterno and kept in step the same way by the
        /// SistemaExterno setter.
        /// </summary>
        long _iDSistemaExterno;
        string _identificadorExterno;
        /// <summary>
        /// Nullable: null against an id counts as a change, null against null does not.
        /// </summary>
        long? _iDImagen;
        string _nombreExterno;
        int _tMedioIngreso;
        string _conexionDatos;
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
        /// Compared by reference in its setter, so a new array with equal bytes counts as a change
        /// and in-place edits record nothing.
        /// </summary>
        byte[] _rowVersion;
        /// <summary>
        /// Navigation references; their setters compare them by reference, not by ID.
        /// </summary>
        Cliente _cliente;
        SistemaExterno _sistemaExterno;

        /// <summary>
        /// Generic key accessor for ISTEntity; it returns the same field as IDCuentaCliente.
        /// </summary>
        public long ID { get { return _iDCuentaCliente; } }
        /// <summary>
        /// These strings must equal the key property's name; the HasOnePropertyID pair reports a
        /// single-property key.
        /// </summary>
        public static string StaticIDPropertyName { get { return "IDCuentaCliente"; } }
        public string IDPropertyName { get { return "IDCuentaCliente"; } }
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDCuentaCliente
        {
            get { return _iDCuentaCliente; }
            set
            {
                // An equal value is a no-op. A different value throws when tracking is on and the
                // state is not Added, so the key changes only before tracking starts or on a new
                // entity, and no original value is recorded.
                if (_iDCuentaCliente != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDCuentaCliente' is part of the object's key and cannot be changed.");
                    _iDCuentaCliente = value;
                    OnPropertyChanged("IDCuentaCliente");
                }
            }
        }

        [DataMember]
        public long IDCliente
        {
            get { return _iDCliente; }
            set
            {
                // Shared setter pattern: an equal value returns without recording or notifying;
                // otherwise the old value is recorded before the field is overwritten. Example:
                // IDCliente 3 set to 7 records 3 and marks the entity Modified unless it is Added
                // or Deleted.
                if (_iDCliente != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCliente", _iDCliente);
                    _iDCliente = value;
                    OnPropertyChanged("IDCliente");
                }
            }
        }

        [DataMember]
        public long IDSistemaExterno
        {
            get { return _iDSistemaExterno; }
            set
            {
                if (_iDSistemaExterno != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSistemaExterno", _iDSistemaExterno);
                    _iDSistemaExterno = value;
                    OnPropertyChanged("IDSistemaExterno");
                }
            }
        }

        [DataMember]
        public string IdentificadorExterno
        {
            get { return _identificadorExterno; }
            set
            {
                // Strings compare by value, so reassigning equal text records nothing; null and an
                // empty string count as different.
                if (_identificadorExterno != value)
                {
                    ChangeTracker.RecordOriginalValue("IdentificadorExterno", _identificadorExterno);
                    _identificadorExterno = value;
                    OnPropertyChanged("IdentificadorExterno");
                }
            }
        }

        [DataMember]
        public long? IDImagen
        {
            get { return _iDImagen; }
            set
            {
                if (_iDImagen != value)
                {
                    ChangeTracker.RecordOriginalValue("IDImagen", _iDImagen);
                    _iDImagen = value;
                    OnPropertyChanged("IDImagen");
                }
            }
        }

        [DataMember]
        public string NombreExterno
        {
            get { return _nombreExterno; }
            set
            {
                if (_nombreExterno != value)
                {
                    ChangeTracker.RecordOriginalValue("NombreExterno", _nombreExterno);
                    _nombreExterno = value;
                    OnPropertyChanged("NombreExterno");
                }
            }
        }

        [DataMember]
        public int tMedioIngreso
        {
            get { return _tMedioIngreso; }
            set
            {
                // Plain int compare: any different number is recorded, with no range check here.
                if (_tMedioIngreso != value)
                {
                    ChangeTracker.RecordOriginalValue("tMedioIngreso", _tMedioIngreso);
                    _tMedioIngreso = value;
                    OnPropertyChanged("tMedioIngreso");
                }
            }
        }

        [DataMember]
        public string ConexionDatos
        {
            get { return _conexionDatos; }
            set
            {
                if (_conexionDatos != value)
                {
                    ChangeTracker.RecordOriginalValue("ConexionDatos", _conexionDatos);
                    _conexionDatos = value;
                    OnPropertyChanged("ConexionDatos");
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
                // DateTime != compares ticks only, so a value differing only in Kind is treated as
                // equal and not stored.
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
                    // NaN never equals itself, so assigning NaN again passes this test and is
                    // recorded each time.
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
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
        #endregion

        #region Navigation Properties
        [DataMember]
        public Cliente Cliente
        {
            get { return _cliente; }
            set
            {
                // Reference comparison: a different object carrying the same ID still counts as a
                // change.
                if (!ReferenceEquals(_cliente, value))
                {
                    // The old reference is recorded before the field or the key is touched.
                    ChangeTracker.RecordOriginalValue("Cliente", _cliente);
                    _cliente = value;
                    // Example: assigning a Cliente with ID 7 when IDCliente is 3 sets IDCliente to
                    // 7 through its setter, recording 3 and marking this entity Modified; a
                    // related entity whose ID is still 0 sets the key to 0. Null skips this and
                    // keeps 3.
                    if (value != null)
                        IDCliente = value.ID;
                    // If this entity is tracked and the related one is not, tracking is started on
                    // the related one so later edits to it are recorded.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    // Raised last, after the IDCliente notification from the key update; this call
                    // changes no state, so assigning null alone does not mark the entity Modified.
                    OnNavigationPropertyChanged("Cliente");
                }
            }
        }

        [DataMember]
        public SistemaExterno SistemaExterno
        {
            get { return _sistemaExterno; }
            set
            {
                // Same sequence as Cliente: reference check, record the old reference, assign,
                // copy value.ID into IDSistemaExterno, start tracking if needed, then notify.
                if (!ReferenceEquals(_sistemaExterno, value))
                {
                    ChangeTracker.RecordOriginalValue("SistemaExterno", _sistemaExterno);
                    _sistemaExterno = value;
                    // The key is updated after _sistemaExterno is assigned, so IDSistemaExterno
                    // handlers already see the new reference.
                    if (value != null)
                        IDSistemaExterno = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("SistemaExterno");
                }
            }
        }
        #endregion

        #region ChangeTracking
        /// <summary>
        /// Only Added and Deleted survive a property change; every other state becomes Modified, so
        /// inserts and deletes keep their meaning. The state is set before the event fires.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Notification only; state changes come from the foreign key setters.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Explicit implementation: handlers added through INotifyPropertyChanged are kept in
        /// _propertyChanged.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        event PropertyChangedEventHandler _propertyChanged;
        ObjectChangeTracker _changeTracker;

        /// <summary>
        /// The getter builds a tracker on first read so setters never see null. The setter moves
        /// the ObjectStateChanging subscription to the new tracker so a replaced tracker no longer
        /// triggers HandleObjectStateChanging; null makes the next read build a fresh one.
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
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        /// <summary>
        /// On a move to Deleted, clears both navigation references before the new state applies.
        /// </summary>
        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        /// <summary>
        /// True only between OnDeserializingMethod and OnDeserializedMethod.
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
            // Tracking is enabled only after every DataMember, including both references, has been
            // assigned.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Each assignment records the old reference and raises its notification; IDCliente and
        /// IDSistemaExterno keep their values because the setters copy keys only from non-null
        /// entities.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Cliente = null;
            SistemaExterno = null;
        }
        #endregion

        /// <summary>
        /// A positive ID gives (int)ID, keeping only the low 32 bits: ID 4294967297 hashes as 1. ID
        /// 0 or less falls back to the reference hash, so the hash changes once a positive key is
        /// assigned.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        /// <summary>
        /// Equality goes to the IsEntityEqual extension and must stay consistent with GetHashCode.
        /// </summary>
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }

        /// <summary>
        /// A new empty list on each call, so callers may change it; overrides declare unique
        /// constraints.
        /// </summary>
        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// Performs no checks by default; overrides add them.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
