/*
 * Defines a serializable self-tracking entity with a long key, a name, a description, audit
 * fields, six generic data slots and a row version. Each scalar setter records the value it
 * replaces with the ObjectChangeTracker and raises a property-changed notification, which also
 * moves the tracker state to Modified unless the entity is Added or Deleted. Two lazily created
 * collections, Productos and Talles, are watched by fixup handlers that keep the other side of
 * each link in step and log additions and removals while tracking is on. Deserialization suspends
 * the fixups and then switches tracking on, and a move to the Deleted state empties both
 * collections.
 */
using System;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions.Validation;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq.Expressions;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace MileLio.Entities {
/// <summary>
/// Serialized by data contract with IsReference set, so an instance the graph reaches twice, as the
/// two-way Productos and Talles links allow, is written once and then referenced; the KnownType
/// entries let Producto and Talle instances appear in that graph.
/// </summary>
[DataContract(IsReference=true)]

[KnownType(typeof(Producto))]
[KnownType(typeof(Talle))]
public class TalleriaProducto : IObjectWithChangeTracker, INotifyPropertyChanged , ISTAuditableEntity, ISTEntity
{

    #region Primitive Properties
    /// <summary>
    /// Single backing field read by both ID and IDTalleria, so the two always return the same key.
    /// </summary>
    private long _iDTalleria;
    /// <summary>
    /// Read-only alias of IDTalleria, left out of serialization because IDTalleria already carries
    /// the value.
    /// </summary>
    [IgnoreDataMember]
    public long ID
    {
        get { return _iDTalleria; }
    }

    //No estático, ya que las colecciones de asociaciones vacías
    //pueden no tener conocimiento del tipo cuando se consulta el nombre de la propiedad

    [DataMember]
    public static string StaticIDPropertyName { get { return "IDTalleria"; } }
    [IgnoreDataMember]
    public string IDPropertyName { get { return "IDTalleria"; } }
        
    /// <summary>
    /// The static and instance forms return the same constants, so callers can ask for the key name
    /// and shape with or without an instance.
    /// </summary>
    [DataMember]
    public static bool StaticHasOnePropertyID { get { return true; } }
    [IgnoreDataMember]
    public bool HasOnePropertyID { get { return true; } }

    [DataMember]
    public long IDTalleria
    {
        get
        {
            return _iDTalleria;
        }
        set
        {
            // Unlike the other scalars, the key records no original value; it may change only
            // while tracking is off or the state is Added, e.g. setting 7 on a tracked Unchanged
            // entity throws, while on an Added one it is stored and the state stays Added.
            if (_iDTalleria != value)
            {
                if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                {
                    throw new InvalidOperationException("The property 'IDTalleria' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                }
                _iDTalleria = value;
                OnPropertyChanged("IDTalleria");
            }
        }
    }
    private string _nombre;
    [DataMember]
    public string Nombre
    {
        get
        {
            return _nombre;
        }
        set
        {
            if (_nombre != value)
            {
                // The replaced value goes to the tracker before the field is overwritten, and
                // OnPropertyChanged then flags the entity as Modified; an assignment of the same
                // value does nothing.
                ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                _nombre = value;
                OnPropertyChanged("Nombre");
            }
        }
    }
    private string _descripcion;
    [DataMember]
    public string Descripcion
    {
        get
        {
            return _descripcion;
        }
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
    private long _usrCreacion;
    [DataMember]
    public long UsrCreacion
    {
        get
        {
            return _usrCreacion;
        }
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
    private DateTime _fechaCreacion;
    [DataMember]
    public DateTime FechaCreacion
    {
        get
        {
            return _fechaCreacion;
        }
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
    private long? _usrModificacion;
    [DataMember]
    public long? UsrModificacion
    {
        get
        {
            return _usrModificacion;
        }
        set
        {
            if (_usrModificacion != value)
            {
                // For nullable members the != test treats null and a value as different, so
                // setting 5 over null records null as the original.
                ChangeTracker.RecordOriginalValue("UsrModificacion", _usrModificacion);
                _usrModificacion = value;
                OnPropertyChanged("UsrModificacion");
            }
        }
    }
    private DateTime? _fechaModificacion;
    [DataMember]
    public DateTime? FechaModificacion
    {
        get
        {
            return _fechaModificacion;
        }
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
    private double? _dato1;
    [DataMember]
    public double? Dato1
    {
        get
        {
            return _dato1;
        }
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
    private double? _dato2;
    [DataMember]
    public double? Dato2
    {
        get
        {
            return _dato2;
        }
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
    private double? _dato3;
    [DataMember]
    public double? Dato3
    {
        get
        {
            return _dato3;
        }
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
    private string _dato4;
    [DataMember]
    public string Dato4
    {
        get
        {
            return _dato4;
        }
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
    private string _dato5;
    [DataMember]
    public string Dato5
    {
        get
        {
            return _dato5;
        }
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
    private string _dato6;
    [DataMember]
    public string Dato6
    {
        get
        {
            return _dato6;
        }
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
    private byte[] _rowVersion;
    [DataMember]
    public byte[] RowVersion
    {
        get
        {
            return _rowVersion;
        }
        set
        {
            // Arrays compare by reference here, so assigning a new array with identical bytes
            // still counts as a change and is recorded.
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
    
    private TrackableCollection<Producto> _productos;
    [DataMember]
    public TrackableCollection<Producto> Productos
    {
        get
        {
            // Created on first read, so the getter never returns null, and FixupProductos is
            // attached at once so every add or remove on the default collection reaches the
            // related Producto.
            if (_productos == null)
            {
                _productos = new TrackableCollection<Producto>();
                _productos.CollectionChanged += FixupProductos;
            }
            return _productos;
        }
        set
        {
            if (!ReferenceEquals(_productos, value))
            {
                // Replacing the whole collection is refused while tracking is on unless the
                // tracker's ManualPropertySet flag is raised, since a swap would skip the per-item
                // fixups that record additions and removals.
                if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                if (_productos != null)
                {
                    // The handler leaves the old collection so later edits to it no longer touch
                    // this entity.
                    _productos.CollectionChanged -= FixupProductos;
                }
                _productos = value;
                if (_productos != null)
                {
                     _productos.CollectionChanged += FixupProductos;
                }
                // Navigation changes only notify listeners; OnNavigationPropertyChanged leaves the
                // tracker state alone.
                if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Productos");
            }
        }
    }
    private TrackableCollection<Talle> _talles;
    [DataMember]
    public TrackableCollection<Talle> Talles
    {
        get
        {
            if (_talles == null)
            {
                _talles = new TrackableCollection<Talle>();
                _talles.CollectionChanged += FixupTalles;
            }
            return _talles;
        }
        set
        {
            if (!ReferenceEquals(_talles, value))
            {
                // Same rule as Productos: the collection swap needs tracking off or
                // ManualPropertySet, and FixupTalles moves with the collection.
                if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                if (_talles != null)
                {
                    _talles.CollectionChanged -= FixupTalles;
                }
                _talles = value;
                if (_talles != null)
                {
                     _talles.CollectionChanged += FixupTalles;
                }
                if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Talles");
            }
        }
    }

    #endregion

    #region INotifyPropertyChanged

    protected virtual void OnPropertyChanged(String propertyName)
    {
    // Any scalar change on an Unchanged or Modified entity marks it Modified; Added and Deleted
    // are kept, so an unsaved new entity stays Added and a deleted one stays Deleted.
    if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
        {
            ChangeTracker.State = ObjectState.Modified;
        }
        if (_propertyChanged != null)
        {
            _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    protected virtual void OnNavigationPropertyChanged(String propertyName)
    {
        if (_propertyChanged != null)
        {
            _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Explicit interface implementation over a private event, so handlers subscribe only through
    /// INotifyPropertyChanged.
    /// </summary>
    event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
    {
        add { _propertyChanged += value; }
        remove { _propertyChanged -= value; }
    }
    private event PropertyChangedEventHandler _propertyChanged;

    #endregion
    #region ChangeTracking

    private ObjectChangeTracker _changeTracker;
    [DataMember]
    public ObjectChangeTracker ChangeTracker
    {
        get
        {
            // Created on demand and hooked to HandleObjectStateChanging, so a deletion always
            // clears the navigation collections.
            if (_changeTracker == null)
            {
                _changeTracker = new ObjectChangeTracker();
                _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
            return _changeTracker;
        }
        set
        {
            // Swapping trackers moves the state-change subscription, so only the current tracker
            // drives HandleObjectStateChanging.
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

    private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
    {
        // Entering Deleted empties both navigation collections; whatever the collections report as
        // removed passes through the fixup handlers, which drop the link back to this entity.
        if (e.NewState == ObjectState.Deleted)
        {
            ClearNavigationProperties();
        }
    }

    /// <summary>
    /// Meant for another object's state-change event: when that object turns Deleted, this entity
    /// is marked deleted as well.
    /// </summary>
    internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
    {
        if (e.NewState == ObjectState.Deleted)
        {
            this.MarkAsDeleted();
        }
    }

    /// <summary>
    /// True only between the OnDeserializing and OnDeserialized callbacks; both fixup handlers
    /// return early while it is set.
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
        // Tracking is switched on after the graph is read, so members filled by the serializer are
        // not logged as user changes.
        ChangeTracker.ChangeTrackingEnabled = true;
    }
    
    protected virtual void ClearNavigationProperties()
    {
        // Both collections are read through their getters, so a never-used collection is created
        // here and cleared while still empty.
        Productos.Clear();
        Talles.Clear();
    }

    #endregion

    #region Association Fixup
    
    private void FixupProductos(object sender, NotifyCollectionChangedEventArgs e)
    {
        // During deserialization the serializer fills both sides of each link itself, so no fixup
        // runs.
        if (IsDeserializing)
        {
            return;
        }
    
        if (e.NewItems != null)
        {
            foreach (Producto item in e.NewItems)
            {
                // Each added Producto points its Talleria back at this entity; a tracked owner
                // starts tracking an untracked item before logging the addition, so the item's
                // later edits are recorded too.
                item.Talleria = this;
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    if (!item.ChangeTracker.ChangeTrackingEnabled)
                    {
                        item.StartTracking();
                    }
                    ChangeTracker.RecordAdditionToCollectionProperties("Productos", item);
                }
            }
        }

        if (e.OldItems != null)
        {
            foreach (Producto item in e.OldItems)
            {
                // The back reference is cleared only if it still points here, so an item already
                // moved to another TalleriaProducto keeps its new owner.
                if (ReferenceEquals(item.Talleria, this))
                {
                    item.Talleria = null;
                }
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    ChangeTracker.RecordRemovalFromCollectionProperties("Productos", item);
                }
            }
        }
    }

    private void FixupTalles(object sender, NotifyCollectionChangedEventArgs e)
    {
        if (IsDeserializing)
        {
            return;
        }
    
        if (e.NewItems != null)
        {
            foreach (Talle item in e.NewItems)
            {
                // Talles is many-to-many: each added Talle gets this entity in its
                // TalleriasProducto, and the Contains check stops a second add when that side is
                // already in step.
                if (!item.TalleriasProducto.Contains(this))
                {
                    item.TalleriasProducto.Add(this);
                }
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    if (!item.ChangeTracker.ChangeTrackingEnabled)
                    {
                        item.StartTracking();
                    }
                    ChangeTracker.RecordAdditionToCollectionProperties("Talles", item);
                }
            }
        }

        if (e.OldItems != null)
        {
            foreach (Talle item in e.OldItems)
            {
                // Removal mirrors the addition, dropping this entity from the Talle's
                // TalleriasProducto only when present.
                if (item.TalleriasProducto.Contains(this))
                {
                    item.TalleriasProducto.Remove(this);
                }
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    ChangeTracker.RecordRemovalFromCollectionProperties("Talles", item);
                }
            }
        }
    }

    #endregion

public override int GetHashCode()
{
    // Saved entities hash by key, e.g. ID 42 gives 42; unsaved ones with ID 0 fall back to the
    // default object hash.
    if (ID > 0) return (int)ID;
    else
        return base.GetHashCode();
}

    /// <summary>
    /// Implementa la validación de datos de la instancia.
    /// Pre: La instancia no cumple con alguna restricción de datos.
    /// Post: Se arroja una excepción de tipo ValidationEntityException indicando
    ///       que datos están errados.
    /// </summary>
    public void Validate()
    {
        // Nombre is passed through TrimOrEmpty and written back through its setter, so validation
        // itself can record a change and mark the entity Modified; a name still null or empty
        // afterwards raises InvalidPropertyValueException naming Nombre.
        Nombre = Nombre.TrimOrEmpty();
                if (string.IsNullOrEmpty(Nombre))
                    throw new InvalidPropertyValueException(this, "Nombre");
            }

    /// <summary>
    /// Representación en cadena (legible para humanos) de la instancia actual.
    /// </summary>
    /// <returns>Una representación en cadena de la instancia actual.</returns>
    public override string ToString()
    {
        // Returns Nombre as stored, which may be null before Validate runs.
        return Nombre;
    }


    /// <summary>
    /// Obtiene las propiedades que son definidas únicas en la base de datos
    /// cuando estas propiedades son simples (Uso interno del sistema).
    /// </summary>
    /// <returns>Propiedades que definen un campo unico en la entidad.</returns>
    public List<UniqueConstraint> GetUniqueKeyProperties()
    {

        // A single unique constraint is declared, on Nombre alone.
        var uniqueFields = new List<UniqueConstraint>();
        uniqueFields.Add(new UniqueConstraint<TalleriaProducto>(null, x => x.Nombre));return uniqueFields;
    }


    /// <summary>
    /// Determina si un objeto es igual a la instancia actual de la entidad.
    /// </summary>
    /// <param name="o">
    /// El objeto que será comparado con la instancia actual.
    /// </param>
    /// <returns>
    /// true si el objeto especificado es igual a la instancia actual; de lo contrario, false.
    /// </returns>
    public override bool Equals(object o)
    {
        // Equality is handed to IsEntityEqual, while GetHashCode above hashes by ID once it is
        // positive.
        return this.IsEntityEqual(o);
    }


}
}
