/*
 * Holds one data import format as a self-tracking entity: a name, an integer type code, a field
 * list and a separator, plus audit fields, spare value slots and a row version. Every setter
 * except the key's ignores unchanged values, records the old value on the ObjectChangeTracker and
 * then calls OnPropertyChanged. OnPropertyChanged moves an Unchanged entity to Modified and
 * notifies PropertyChanged subscribers. The tracker is created on first access and wired so that a
 * move to Deleted clears navigation properties. Validate trims and checks the text fields, and
 * GetImportData turns the Type code into a parser object that receives the product category list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.SqlTypes;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Entities.Utils.DataImportFormatTypes;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference = true makes DataContractSerializer keep object identity, so an instance reached
    /// twice in a graph is written once and referenced after that.
    /// </summary>
    [DataContract(IsReference = true)]
    public class DataImportFormat : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Read-only alias of the key field; it is excluded from serialization because
        /// IDDataImportFormat already carries the same value.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDDataImportFormat; }
        }
    
        /// <summary>
        /// Gives the key property name without an instance; IDPropertyName returns the same text,
        /// so both must change together if the key is renamed.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDDataImportFormat"; }
        }
    
        [IgnoreDataMember]        
        public string IDPropertyName
        {
            get { return "IDDataImportFormat"; }
        }
    
        /// <summary>
        /// Both the static and instance flags return true because the key is the single
        /// IDDataImportFormat property.
        /// </summary>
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
        public long IDDataImportFormat
        {
            get { return _iDDataImportFormat; }
            set
            {
                // Assigning the current value is a no-op: no check, no event and no state change.
                if (_iDDataImportFormat != value)
                {
                    // The key may change only while tracking is off or the entity is Added; after
                    // deserialization tracking is on, so setting a different key on an Unchanged
                    // or Modified entity throws here.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDDataImportFormat' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // Unlike the other setters, the key records no original value before it is
                    // overwritten.
                    _iDDataImportFormat = value;
                    OnPropertyChanged("IDDataImportFormat");
                }
            }
        }
        private long _iDDataImportFormat;
    
        [DataMember]
        public int tType
        {
            get { return _tType; }
            set
            {
                if (_tType != value)
                {
                    // The old value is recorded before the field is overwritten; reversing these
                    // steps would store the new value as the original.
                    ChangeTracker.RecordOriginalValue("tType", _tType);
                    _tType = value;
                    OnPropertyChanged("tType");
                }
            }
        }
        private int _tType;
    
        [DataMember]
        public string Name
        {
            get { return _name; }
            set
            {
                // String != compares content, so assigning an equal but separate string does not
                // record a value or mark the entity Modified.
                if (_name != value)
                {
                    ChangeTracker.RecordOriginalValue("Name", _name);
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }
        private string _name;
    
        [DataMember]
        public string Fields
        {
            get { return _fields; }
            set
            {
                if (_fields != value)
                {
                    ChangeTracker.RecordOriginalValue("Fields", _fields);
                    _fields = value;
                    OnPropertyChanged("Fields");
                }
            }
        }
        private string _fields;
    
        [DataMember]
        public string FieldSeparator
        {
            get { return _fieldSeparator; }
            set
            {
                if (_fieldSeparator != value)
                {
                    ChangeTracker.RecordOriginalValue("FieldSeparator", _fieldSeparator);
                    _fieldSeparator = value;
                    OnPropertyChanged("FieldSeparator");
                }
            }
        }
        private string _fieldSeparator;
    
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
        private DateTime _fechaCreacion;
    
        [DataMember]
        public long? UsrModificacion
        {
            get { return _usrModificacion; }
            set
            {
                // Lifted comparison on nullable values: null against a value counts as a change,
                // and two nulls count as equal.
                if (_usrModificacion != value)
                {
                    ChangeTracker.RecordOriginalValue("UsrModificacion", _usrModificacion);
                    _usrModificacion = value;
                    OnPropertyChanged("UsrModificacion");
                }
            }
        }
        private long? _usrModificacion;
    
        [DataMember]
        public DateTime? FechaModificacion
        {
            get { return _fechaModificacion;}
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
        private DateTime? _fechaModificacion;
    
        [DataMember]
        public double? Dato1
        {
            get { return _dato1; }
            set
            {
                // With double?, NaN != NaN is true, so assigning NaN over NaN still records an
                // original value and raises the change.
                if (_dato1 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato1", _dato1);
                    _dato1 = value;
                    OnPropertyChanged("Dato1");
                }
            }
        }
        private double? _dato1;
    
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
        private double? _dato2;
    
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
        private double? _dato3;
    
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
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // Arrays are compared by reference, so a new array with identical bytes still
                // counts as a change and marks the entity Modified.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
        private byte[] _rowVersion;

        #endregion

        #region ChangeTracking
    
        /// <summary>
        /// State rules: Unchanged becomes Modified, Modified stays Modified, and Added and Deleted
        /// keep their state, so a new or deleted entity is not turned into an update.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Reading ChangeTracker creates the tracker if it is still null, so this call never
            // dereferences a null tracker.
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
        /// Only notifies subscribers and leaves the tracker state alone, so changing a navigation
        /// property does not by itself mark the entity Modified.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Explicit interface implementation: handlers can only be added through an
        /// INotifyPropertyChanged reference.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Null until ChangeTracker is first read or assigned.
        /// </summary>
        private ObjectChangeTracker _changeTracker;
    
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                if (_changeTracker == null)
                {
                    // A tracker created here is subscribed at once, so a later move to Deleted
                    // still reaches HandleObjectStateChanging.
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                if(_changeTracker != null)
                {
                    // Unsubscribing from the replaced tracker stops its state changes from
                    // affecting this entity and keeps the handler from being attached twice.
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
        /// On a move to Deleted, navigation properties are cleared; ClearNavigationProperties is
        /// empty here, so this has no effect unless a derived class overrides it.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// Its signature matches ObjectStateChanging, so it can be subscribed to another object's
        /// tracker; when that object moves to Deleted, this entity is marked deleted too.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        /// <summary>
        /// True only between the OnDeserializing and OnDeserialized callbacks.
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
            // Turns tracking on after deserialization; from then on the key setter's Added-only
            // rule applies.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Empty because this entity declares no navigation properties.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        ///     This is implemented to make sure unchanged collections aren't sent to the backend which sometimes causes an error
        /// </summary>
        public override int GetHashCode()
        {
            // A saved entity hashes to its key truncated to 32 bits in an unchecked context; for
            // example, ID 5 gives 5, and ID 4294967301 (2^32 + 5) also gives 5.
            if (ID > 0)
                return (int) ID;

            // An entity with ID 0 or below uses the reference-based hash, so two unsaved instances
            // usually hash differently.
            return base.GetHashCode();
        }

        /// <summary>
        ///     Establece valores por entidad y produce InvalidPropertyValueException de no encontrarse consistente.
        /// </summary>
        public void Validate()
        {
            // Trimming comes first, so a whitespace-only value becomes empty and fails the checks
            // below; each trimmed result goes back through the setter, so a trim that changes the
            // text records the old value and marks the entity Modified.
            Name = StringUtils.TrimOrEmpty(Name);
            FieldSeparator = StringUtils.TrimOrEmpty(FieldSeparator);
            Fields = StringUtils.TrimOrEmpty(Fields);
            // Name, FieldSeparator and Fields are checked in that order, and the first failure
            // throws; all three have been trimmed by then even if a later check never runs.
            if (string.IsNullOrEmpty(Name))
                throw new InvalidPropertyValueException(this, "Name");
            if (string.IsNullOrEmpty(FieldSeparator))
                throw new InvalidPropertyValueException(this, "FieldSeparator");
            if (string.IsNullOrEmpty(Fields))
                throw new InvalidPropertyValueException(this, "Fields");

        }

        /// <summary>
        /// Devuelve las cadenas de las propiedades que son únicas.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // Name is the only unique constraint this entity declares.
            var uniquesConstraints = new List<UniqueConstraint>();
            uniquesConstraints.Add(new UniqueConstraint<DataImportFormat>(null, x => x.Name));
            return uniquesConstraints;
        }
        #endregion Methods

        #region Derived Properties

        /// <summary>
        /// Casting an int to the enum never fails, so a code with no matching member yields an
        /// unnamed Type value that GetImportData sends to its default branch.
        /// </summary>
        public DataImportType Type
        {
            get { return (DataImportType) tType; }
            set { tType = (int) value; }
        }

        #endregion Derived Properties
        
        public override bool Equals(object o)
        {
            // Equality is delegated to IsEntityEqual, while GetHashCode above is based on ID.
            return this.IsEntityEqual(o);
        }

        public override string ToString()
        {
            // Returns Name as stored, which can be null or untrimmed until Validate has run.
            return Name;
        }

        /// <summary>
        /// Each call builds a new parser object for the current Type and passes the same category
        /// list to it; a new DataImportType member needs a case here or calls with it will throw.
        /// </summary>
        public DataImportFormatType GetImportData(List<CategoriaProducto> allCategoriasProducto)
        {
            switch (Type)
            {
                case DataImportType.Inventario:
                    return new InventarioDataImportFormatType(allCategoriasProducto);
                case DataImportType.RemitoLineas:
                    return new RemitoLineasDataImportFormatType(allCategoriasProducto);
                case DataImportType.OrdenPedido:
                    return new PedidosDataImportFormatType(allCategoriasProducto);
                case DataImportType.RemitoCompleto:
                    return new RemitoCompletoDataImportFormatType(allCategoriasProducto);
                case DataImportType.OrdenCompleta:
                    return new OrdenCompletaDataImportFormatType(allCategoriasProducto);
                case DataImportType.FormatoCSVProducto:
                    return new ProductoDataImportFormatType(allCategoriasProducto);
                case DataImportType.ListaPrecios:
                    return new PreciosProductosDataImportFormatType(allCategoriasProducto);
                case DataImportType.PlanDiario:
                    return new PlanDiarioDataImportFormat(allCategoriasProducto);
                case DataImportType.ImportChequesTxt:
                    return new ChequesImportFormatType(allCategoriasProducto);
                case DataImportType.FacturaLineas:
                    return new FacturaLineasDataImportFormatType(allCategoriasProducto);
                case DataImportType.ValesClientes:
                    return new ValesClientesDataImportFormatType(allCategoriasProducto);
                case DataImportType.Empleados:
                    return new EmpleadoDataImportFormat(allCategoriasProducto);
                case DataImportType.PropiedadesProductos:
                    return new PropiedadesProductoDataImportFormat(allCategoriasProducto);
                case DataImportType.FormatoCSVPreciosSKU:
                    return new PreciosSKUsDataImportFormatType(allCategoriasProducto);
                case DataImportType.ProductosCategoriasWeb:
                    return new CategoriasWebProductoImportFormatType(allCategoriasProducto);
                case DataImportType.SKUCategoriasWeb:
                    return new CategoriasWebSKUDataImportFormatType(allCategoriasProducto);
                case DataImportType.LimitesCreditoEmpleados:
                    return new LimitesEmpleadosDataImportFormatType(allCategoriasProducto);
                default:
                    // Reached for any Type without a case, including integer codes outside the
                    // enum.
                    throw new ErrorDeProgramacionException("Falta el case en ParseDataFile");
            }
        }
    }
}
