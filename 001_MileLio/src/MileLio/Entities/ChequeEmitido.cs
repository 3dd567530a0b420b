/*
 * Holds an issued cheque as a self-tracking entity: issue date, amount, days to maturity,
 * currency, a state code, series and number, an optional supplier and bank, payee text, deferred
 * payment and print dates, audit columns and spare data columns. Scalar setters other than the key
 * record the old value with the ChangeTracker and call OnPropertyChanged, which marks the entity
 * Modified unless it is Added or Deleted. Assigning Banco or Proveedor copies the related ID, or
 * null, into IDBanco or IDProveedor. The FacturaCompraMPUtilizado collection sends its changes
 * through FixupCollection to RecordCollectionChanges, with a callback that sets an item's
 * ChequeEmitido to this cheque. Estado exposes tEstado as an enum.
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
    /// Entidad self-tracking de ChequeEmitidoSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class ChequeEmitido : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// These must be changed through their properties. A direct field write records nothing and
        /// leaves the state as it was.
        /// </summary>
        long _iDChequeEmitido;
        bool _ingresoManual;
        DateTime _fechaEmision;
        decimal _importe;
        int _diasVencimiento;
        long _iDMoneda;
        /// <summary>
        /// Stores the EstadoChequeEmitido value as a plain int. Estado converts it in both
        /// directions.
        /// </summary>
        int _tEstado;
        string _serie;
        long _numero;
        long? _iDProveedor;
        string _pagueseA;
        DateTime _fechaPagoDiferido;
        DateTime? _fechaImpresion;
        long _usrCreacion;
        DateTime _fechaCreacion;
        long? _usrModificacion;
        DateTime? _fechaModificacion;
        byte[] _rowVersion;
        double? _dato1;
        double? _dato2;
        double? _dato3;
        string _dato4;
        string _dato5;
        string _dato6;
        long? _iDBanco;
        Banco _banco;
        Proveedor _proveedor;
        /// <summary>
        /// Stays null until the getter first builds it, unless the setter or deserialization
        /// supplied a collection.
        /// </summary>
        TrackableCollection<FacturaCompraMedioPago> _facturaCompraMPUtilizado;

        /// <summary>
        /// ID and the key name text below both refer to IDChequeEmitido. The text must follow any
        /// rename of that property.
        /// </summary>
        public long ID { get { return _iDChequeEmitido; } }
        public static string StaticIDPropertyName { get { return "IDChequeEmitido"; } }
        public string IDPropertyName { get { return "IDChequeEmitido"; } }
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDChequeEmitido
        {
            get { return _iDChequeEmitido; }
            set
            {
                if (_iDChequeEmitido != value)
                {
                    // The key cannot change after tracking starts unless the entity is Added: the
                    // setter throws InvalidOperationException. No original value is recorded for
                    // it.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDChequeEmitido' is part of the object's key and cannot be changed.");
                    _iDChequeEmitido = value;
                    OnPropertyChanged("IDChequeEmitido");
                }
            }
        }

        [DataMember]
        public bool IngresoManual
        {
            get { return _ingresoManual; }
            set
            {
                if (_ingresoManual != value)
                {
                    ChangeTracker.RecordOriginalValue("IngresoManual", _ingresoManual);
                    _ingresoManual = value;
                    OnPropertyChanged("IngresoManual");
                }
            }
        }

        [DataMember]
        public DateTime FechaEmision
        {
            get { return _fechaEmision; }
            set
            {
                if (_fechaEmision != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaEmision", _fechaEmision);
                    _fechaEmision = value;
                    OnPropertyChanged("FechaEmision");
                }
            }
        }

        [DataMember]
        public decimal Importe
        {
            get { return _importe; }
            set
            {
                if (_importe != value)
                {
                    ChangeTracker.RecordOriginalValue("Importe", _importe);
                    _importe = value;
                    OnPropertyChanged("Importe");
                }
            }
        }

        [DataMember]
        public int DiasVencimiento
        {
            get { return _diasVencimiento; }
            set
            {
                if (_diasVencimiento != value)
                {
                    ChangeTracker.RecordOriginalValue("DiasVencimiento", _diasVencimiento);
                    _diasVencimiento = value;
                    OnPropertyChanged("DiasVencimiento");
                }
            }
        }

        [DataMember]
        public long IDMoneda
        {
            get { return _iDMoneda; }
            set
            {
                if (_iDMoneda != value)
                {
                    ChangeTracker.RecordOriginalValue("IDMoneda", _iDMoneda);
                    _iDMoneda = value;
                    OnPropertyChanged("IDMoneda");
                }
            }
        }

        [DataMember]
        public int tEstado
        {
            get { return _tEstado; }
            set
            {
                if (_tEstado != value)
                {
                    ChangeTracker.RecordOriginalValue("tEstado", _tEstado);
                    _tEstado = value;
                    OnPropertyChanged("tEstado");
                }
            }
        }

        [DataMember]
        public string Serie
        {
            get { return _serie; }
            set
            {
                if (_serie != value)
                {
                    ChangeTracker.RecordOriginalValue("Serie", _serie);
                    _serie = value;
                    OnPropertyChanged("Serie");
                }
            }
        }

        [DataMember]
        public long Numero
        {
            get { return _numero; }
            set
            {
                if (_numero != value)
                {
                    ChangeTracker.RecordOriginalValue("Numero", _numero);
                    _numero = value;
                    OnPropertyChanged("Numero");
                }
            }
        }

        [DataMember]
        public long? IDProveedor
        {
            get { return _iDProveedor; }
            set
            {
                if (_iDProveedor != value)
                {
                    ChangeTracker.RecordOriginalValue("IDProveedor", _iDProveedor);
                    _iDProveedor = value;
                    OnPropertyChanged("IDProveedor");
                }
            }
        }

        [DataMember]
        public string PagueseA
        {
            get { return _pagueseA; }
            set
            {
                if (_pagueseA != value)
                {
                    ChangeTracker.RecordOriginalValue("PagueseA", _pagueseA);
                    _pagueseA = value;
                    OnPropertyChanged("PagueseA");
                }
            }
        }

        [DataMember]
        public DateTime FechaPagoDiferido
        {
            get { return _fechaPagoDiferido; }
            set
            {
                if (_fechaPagoDiferido != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaPagoDiferido", _fechaPagoDiferido);
                    _fechaPagoDiferido = value;
                    OnPropertyChanged("FechaPagoDiferido");
                }
            }
        }

        [DataMember]
        public DateTime? FechaImpresion
        {
            get { return _fechaImpresion; }
            set
            {
                if (_fechaImpresion != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaImpresion", _fechaImpresion);
                    _fechaImpresion = value;
                    OnPropertyChanged("FechaImpresion");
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
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // != compares array references. A new array with identical bytes is still treated
                // as a change, and edits inside the existing array are not seen.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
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
        public long? IDBanco
        {
            get { return _iDBanco; }
            set
            {
                if (_iDBanco != value)
                {
                    ChangeTracker.RecordOriginalValue("IDBanco", _iDBanco);
                    _iDBanco = value;
                    OnPropertyChanged("IDBanco");
                }
            }
        }
        #endregion

        #region Navigation Properties
        [DataMember]
        public Banco Banco
        {
            get { return _banco; }
            set
            {
                // Reference comparison: another instance with the same key still replaces the
                // stored bank.
                if (!ReferenceEquals(_banco, value))
                {
                    ChangeTracker.RecordOriginalValue("Banco", _banco);
                    _banco = value;
                    // IDBanco is nullable, so clearing Banco clears it too. With IDBanco 5,
                    // assigning null stores null through the IDBanco setter, which records 5 as
                    // the original and marks the entity Modified.
                    IDBanco = value == null ? (long?)null : value.ID;
                    // StartTracking is called on the bank only when this cheque is tracking and
                    // the bank is not.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("Banco");
                }
            }
        }

        [DataMember]
        public Proveedor Proveedor
        {
            get { return _proveedor; }
            set
            {
                if (!ReferenceEquals(_proveedor, value))
                {
                    ChangeTracker.RecordOriginalValue("Proveedor", _proveedor);
                    _proveedor = value;
                    // Same rule for the supplier: a null Proveedor clears IDProveedor. Setting
                    // IDProveedor directly, however, does not change which Proveedor object is
                    // held.
                    IDProveedor = value == null ? (long?)null : value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("Proveedor");
                }
            }
        }

        [DataMember]
        public TrackableCollection<FacturaCompraMedioPago> FacturaCompraMPUtilizado
        {
            get
            {
                if (_facturaCompraMPUtilizado == null)
                {
                    _facturaCompraMPUtilizado = new TrackableCollection<FacturaCompraMedioPago>();
                    // On first use the collection's CollectionChanged is wired to FixupCollection.
                    // The handler passes the property name and a callback that sets an item's
                    // ChequeEmitido to this cheque.
                    _facturaCompraMPUtilizado.CollectionChanged += (s, e) => FixupCollection("FacturaCompraMPUtilizado", e, x => ((FacturaCompraMedioPago)x).ChequeEmitido = this);
                }
                return _facturaCompraMPUtilizado;
            }
            set
            {
                if (!ReferenceEquals(_facturaCompraMPUtilizado, value))
                {
                    // Replacing the whole collection throws while tracking is on, unless
                    // ManualPropertySet is true on the tracker. With tracking off, the assignment
                    // goes through.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _facturaCompraMPUtilizado = value;
                    // A non-null replacement gets the same CollectionChanged hook as a lazily
                    // built collection. A null replacement leaves the field null, so the next
                    // getter read builds a fresh empty collection.
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("FacturaCompraMPUtilizado", e, x => ((FacturaCompraMedioPago)x).ChequeEmitido = this);
                    // Only PropertyChanged fires. Swapping the collection does not change the
                    // tracker state.
                    OnNavigationPropertyChanged("FacturaCompraMPUtilizado");
                }
            }
        }
        #endregion

        public EstadoChequeEmitido Estado
        {
            // Estado is a view over tEstado with no DataMember of its own, so only tEstado is
            // serialized. The cast does no range check: an int outside the defined members still
            // comes back as an EstadoChequeEmitido. Writing Estado goes through the tEstado
            // setter, which records the old int and marks the entity Modified.
            get { return (EstadoChequeEmitido)tEstado; }
            set { tEstado = (int)value; }
        }

        #region ChangeTracking
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Anything other than Added or Deleted becomes Modified before the event fires. This
            // call is also reached when a Banco or Proveedor assignment changes the foreign key.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            // Raises PropertyChanged only. Navigation and collection changes leave the state to
            // the foreign-key setters and the tracker.
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            // Explicit interface event: subscribers reach _propertyChanged only through an
            // INotifyPropertyChanged reference.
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
                // The tracker is built on first access, and the deletion handler is attached at
                // the same time.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The handler is removed from the outgoing tracker and added to the incoming one.
                // Null is allowed, and the getter creates a new tracker on the next read.
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // A change to Deleted clears the references and empties the collection.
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
            // Every deserialized cheque ends up tracking, whatever the serialized tracker held.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // Banco and Proveedor are cleared through their setters, which also set IDBanco and
            // IDProveedor to null. Clear reads through the getter, so a null collection is created
            // before being emptied. Any CollectionChanged event it raises reaches FixupCollection.
            Banco = null;
            Proveedor = null;
            FacturaCompraMPUtilizado.Clear();
        }

        void FixupCollection(string propertyName, System.Collections.Specialized.NotifyCollectionChangedEventArgs e, Action<object> setInverse = null)
        {
            // While IsDeserializing is true, nothing is recorded, so the serializer filling the
            // collection adds no tracked changes. Otherwise the property name, event data and
            // inverse callback go to RecordCollectionChanges.
            if (!IsDeserializing) this.RecordCollectionChanges(propertyName, e, setInverse);
        }
        #endregion

        public override int GetHashCode()
        {
            // A positive key is truncated to int as the hash: ID 42 gives 42, and so does
            // 4294967338. A key of 0 or less uses the reference hash, which is replaced once the
            // key is assigned.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            // Equality is delegated to IsEntityEqual and must stay consistent with GetHashCode.
            return this.IsEntityEqual(o);
        }

        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // Each call returns a new empty list, so no unique-key constraints are declared.
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// Performs no checks. Subclasses can override it to validate.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
