/*
 * Holds the settings of one retail customer category at one branch as a self-tracking entity:
 * maximum credit, discount, purchase limits by amount and by units, an optional price list, audit
 * columns, spare data columns, a deleted flag and a row version. Non-key scalar setters record the
 * old value with the ChangeTracker, then call OnPropertyChanged, which marks the entity Modified
 * unless it is Added or Deleted. The three navigation setters record the old reference, copy the
 * related entity's ID into the matching foreign key, start tracking on the related entity when
 * needed and raise PropertyChanged. Moving to Deleted runs ClearNavigationProperties, which sets
 * all three references to null.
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
    /// Entidad self-tracking de CategoriaClienteRetailSucursalSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class CategoriaClienteRetailSucursal : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Write these through their properties. A direct field assignment records no original
        /// value and leaves the tracker state untouched.
        /// </summary>
        long _iDCategoriaClienteRetailSucursal;
        long _iDCategoriaClienteRetail;
        long _iDSucursal;
        decimal? _creditoMaximo;
        double _descuento;
        decimal _limiteCompraMonto;
        int _limiteCompraUnidades;
        long? _iDListaPrecio;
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
        byte[] _rowVersion;
        bool _borrado;
        /// <summary>
        /// Each reference is kept in step with its foreign-key field by the navigation setter. The
        /// link only runs one way: setting IDCategoriaClienteRetail, IDSucursal or IDListaPrecio
        /// alone leaves the reference pointing at the old object.
        /// </summary>
        CategoriaClienteRetail _categoriaClienteRetail;
        Sucursal _sucursal;
        ListaPrecio _listaPrecio;

        /// <summary>
        /// ID reads the key field that GetHashCode uses.
        /// </summary>
        public long ID { get { return _iDCategoriaClienteRetailSucursal; } }
        /// <summary>
        /// Returned as text, so it must stay equal to the key property's name. A single-column key
        /// is reported below.
        /// </summary>
        public static string StaticIDPropertyName { get { return "IDCategoriaClienteRetailSucursal"; } }
        public string IDPropertyName { get { return "IDCategoriaClienteRetailSucursal"; } }
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDCategoriaClienteRetailSucursal
        {
            get { return _iDCategoriaClienteRetailSucursal; }
            set
            {
                if (_iDCategoriaClienteRetailSucursal != value)
                {
                    // Changing the key throws InvalidOperationException once tracking is on and
                    // the entity is not Added. No original value is recorded for the key.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDCategoriaClienteRetailSucursal' is part of the object's key and cannot be changed.");
                    _iDCategoriaClienteRetailSucursal = value;
                    OnPropertyChanged("IDCategoriaClienteRetailSucursal");
                }
            }
        }

        [DataMember]
        public long IDCategoriaClienteRetail
        {
            get { return _iDCategoriaClienteRetail; }
            set
            {
                if (_iDCategoriaClienteRetail != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCategoriaClienteRetail", _iDCategoriaClienteRetail);
                    _iDCategoriaClienteRetail = value;
                    OnPropertyChanged("IDCategoriaClienteRetail");
                }
            }
        }

        [DataMember]
        public long IDSucursal
        {
            get { return _iDSucursal; }
            set
            {
                if (_iDSucursal != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursal", _iDSucursal);
                    _iDSucursal = value;
                    OnPropertyChanged("IDSucursal");
                }
            }
        }

        [DataMember]
        public decimal? CreditoMaximo
        {
            get { return _creditoMaximo; }
            set
            {
                if (_creditoMaximo != value)
                {
                    ChangeTracker.RecordOriginalValue("CreditoMaximo", _creditoMaximo);
                    _creditoMaximo = value;
                    OnPropertyChanged("CreditoMaximo");
                }
            }
        }

        [DataMember]
        public double Descuento
        {
            get { return _descuento; }
            set
            {
                if (_descuento != value)
                {
                    ChangeTracker.RecordOriginalValue("Descuento", _descuento);
                    _descuento = value;
                    OnPropertyChanged("Descuento");
                }
            }
        }

        [DataMember]
        public decimal LimiteCompraMonto
        {
            get { return _limiteCompraMonto; }
            set
            {
                if (_limiteCompraMonto != value)
                {
                    ChangeTracker.RecordOriginalValue("LimiteCompraMonto", _limiteCompraMonto);
                    _limiteCompraMonto = value;
                    OnPropertyChanged("LimiteCompraMonto");
                }
            }
        }

        [DataMember]
        public int LimiteCompraUnidades
        {
            get { return _limiteCompraUnidades; }
            set
            {
                if (_limiteCompraUnidades != value)
                {
                    ChangeTracker.RecordOriginalValue("LimiteCompraUnidades", _limiteCompraUnidades);
                    _limiteCompraUnidades = value;
                    OnPropertyChanged("LimiteCompraUnidades");
                }
            }
        }

        [DataMember]
        public long? IDListaPrecio
        {
            get { return _iDListaPrecio; }
            set
            {
                if (_iDListaPrecio != value)
                {
                    ChangeTracker.RecordOriginalValue("IDListaPrecio", _iDListaPrecio);
                    _iDListaPrecio = value;
                    OnPropertyChanged("IDListaPrecio");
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
                // != compares the array references here. An equal copy still counts as a change,
                // and bytes changed inside the current array are not noticed.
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
        #endregion

        #region Navigation Properties
        [DataMember]
        public CategoriaClienteRetail CategoriaClienteRetail
        {
            get { return _categoriaClienteRetail; }
            set
            {
                // Compared by reference rather than through the overridden Equals. Swapping in
                // another instance with the same key still replaces the stored object.
                if (!ReferenceEquals(_categoriaClienteRetail, value))
                {
                    // The previous related object is handed to the tracker before the field is
                    // overwritten.
                    ChangeTracker.RecordOriginalValue("CategoriaClienteRetail", _categoriaClienteRetail);
                    _categoriaClienteRetail = value;
                    // A non-null category copies its ID into the required foreign key. It goes
                    // through that setter, so the entity turns Modified only if the ID actually
                    // differs. Assigning null leaves IDCategoriaClienteRetail at its last value. A
                    // newly created category whose ID is still 0 sets IDCategoriaClienteRetail to
                    // 0.
                    if (value != null)
                        IDCategoriaClienteRetail = value.ID;
                    // If this entity is tracking and the assigned one is not, StartTracking is
                    // called on the assigned entity. An entity that already tracks is left as it
                    // is.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("CategoriaClienteRetail");
                }
            }
        }

        [DataMember]
        public Sucursal Sucursal
        {
            get { return _sucursal; }
            set
            {
                if (!ReferenceEquals(_sucursal, value))
                {
                    ChangeTracker.RecordOriginalValue("Sucursal", _sucursal);
                    _sucursal = value;
                    // Same rule as for the category: a non-null branch copies its ID, while null
                    // leaves IDSucursal unchanged. Assigning branch 3 over a current IDSucursal of
                    // 3 does not mark the entity Modified.
                    if (value != null)
                        IDSucursal = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("Sucursal");
                }
            }
        }

        [DataMember]
        public ListaPrecio ListaPrecio
        {
            get { return _listaPrecio; }
            set
            {
                if (!ReferenceEquals(_listaPrecio, value))
                {
                    ChangeTracker.RecordOriginalValue("ListaPrecio", _listaPrecio);
                    _listaPrecio = value;
                    // The price list key is nullable, so clearing the reference also clears the
                    // key. With IDListaPrecio 7, setting ListaPrecio to null stores null through
                    // the IDListaPrecio setter. That setter records 7 as the original and marks
                    // the entity Modified.
                    IDListaPrecio = value == null ? (long?)null : value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("ListaPrecio");
                }
            }
        }
        #endregion

        #region ChangeTracking
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // During a navigation assignment this runs through the foreign-key setter. That is
            // where the state change happens, not in OnNavigationPropertyChanged.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            // Raises PropertyChanged for the reference name only, without changing the tracker
            // state.
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            // Explicit interface event: handlers attach only via an INotifyPropertyChanged
            // reference and land on _propertyChanged.
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        event PropertyChangedEventHandler _propertyChanged;
        ObjectChangeTracker _changeTracker;

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // The tracker and its deletion handler are created together on first read.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Detaching from the old tracker first keeps a replaced tracker from clearing this
                // entity's references later. Null is accepted, and the getter rebuilds a tracker
                // on the next read.
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Reacts only when the new state is Deleted.
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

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
            // After deserialization, tracking is on regardless of the incoming tracker's setting.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // Each line goes through its navigation setter, so the old references are recorded.
            // IDListaPrecio becomes null, but IDCategoriaClienteRetail and IDSucursal keep their
            // values, because those setters copy only non-null IDs. With IDSucursal 3 and
            // IDListaPrecio 7, the result is 3 and null.
            CategoriaClienteRetail = null;
            Sucursal = null;
            ListaPrecio = null;
        }
        #endregion

        public override int GetHashCode()
        {
            // A positive key is truncated to int and used as the hash: ID 42 gives 42. A key of 0
            // or less uses the reference hash, so the hash changes when the key is first assigned.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            // Equality goes through IsEntityEqual and must agree with GetHashCode.
            return this.IsEntityEqual(o);
        }

        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // Returns a new empty list on each call, so no unique-key constraints are declared.
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// No checks here. Being virtual, it is the place to add them.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
