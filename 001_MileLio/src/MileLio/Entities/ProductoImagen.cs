/*
 * Links a product to one of its images through the composite key IDProducto plus IDImagen. It also
 * carries an optional variant category value, audit fields and six generic data fields, and works
 * as a self-tracking entity. Each scalar setter records its prior value in ChangeTracker and calls
 * OnPropertyChanged, which marks the object Modified unless it is Added or Deleted. Each
 * navigation setter calls a Fixup method that keeps the inverse collection on the related entity
 * and the matching key field in step. During data contract deserialization, IsDeserializing
 * suppresses that fixup, and OnDeserialized then switches tracking on. Equality and the hash code
 * are built only from the two key parts.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace MileLio.Entities
{    
    /// <summary>
    /// The KnownType entries let the DataContractSerializer accept the related entity types inside
    /// the graph. IsReference = true writes each object once and refers back to it, so the cycles
    /// formed by the navigation properties and their inverse collections can serialize.
    /// </summary>
    [KnownType(typeof(Imagen))]
    [KnownType(typeof(Producto))]
    [KnownType(typeof(ValorCategoria))]    
    [DataContract(IsReference = true)]
    public class ProductoImagen : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {                
    	#region Primitive Properties
    
        /// <summary>
        /// ID always throws because the key has two parts. Generic code can read HasOnePropertyID
        /// or StaticHasOnePropertyID, both false here, before touching ID or IDPropertyName.
        /// </summary>
        public long ID 
        {
            get { throw new ErrorDeProgramacionException("La entidad 'ProductoImagen' tiene una clave compuesta, y por lo tanto no se puede llamar a la propiedad 'ID'"); }             
        }
        
        /// <summary>
        /// This is the static twin of HasOnePropertyID, so the single-key question can be answered
        /// without an instance.
        /// </summary>
        [DataMemberAttribute]
		public static bool StaticHasOnePropertyID 
		{ 
		    get { return false; } 
		}
		
        public bool HasOnePropertyID 
        { 
            get { return false; } 
        }
                
        /// <summary>
        /// IDPropertyName throws for the same reason as ID: no single property holds the key.
        /// </summary>
        public string IDPropertyName 
        { 
            get { throw new ErrorDeProgramacionException("La entidad 'ProductoImagen' tiene una clave compuesta, y por lo tanto no se puede llamar a 'IDPropertyName'"); } 
        }
    
        /// <summary>
        /// IDProducto is the first key part. Unlike the non-key properties, its setter records no
        /// original value.
        /// </summary>
        private long _iDProducto;
        [DataMemberAttribute]
        public long IDProducto
        {
            get
            {
                return _iDProducto;
            }
            set
            {
                if (_iDProducto != value)
                {
                    // Once the tracker is enabled, the key may change only while the entity is
                    // Added; in every other tracked state the setter throws before touching
                    // anything.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDProducto' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    if (!IsDeserializing)
                    {
                        // If the loaded Producto disagrees with the new key, the navigation is
                        // cleared through its setter, which runs FixupProducto and removes this
                        // link from the old product's Imagenes. With Producto null, FixupProducto
                        // leaves the key alone, so the assignment below wins. For example, with
                        // key 5 and Producto 5, setting 7 in the Added state drops Producto and
                        // leaves the key at 7. This step is skipped during deserialization, so key
                        // and reference can arrive in either order.
                        if (this.Producto != null && this.Producto.IDProducto != value)
                        {
                            this.Producto = null;
                        }
                    }
                    _iDProducto = value;
                    OnPropertyChanged("IDProducto");
                }
            }
        }
        /// <summary>
        /// IDImagen is the second key part, with the same rules as IDProducto: it is locked outside
        /// the Added state, and a mismatching Imagen is dropped.
        /// </summary>
        private long _iDImagen;
        [DataMemberAttribute]
        public long IDImagen
        {
            get
            {
                return _iDImagen;
            }
            set
            {
                if (_iDImagen != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDImagen' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    if (!IsDeserializing)
                    {
                        if (this.Imagen != null && this.Imagen.IDImagen != value)
                        {
                            this.Imagen = null;
                        }
                    }
                    _iDImagen = value;
                    OnPropertyChanged("IDImagen");
                }
            }
        }
        /// <summary>
        /// NroImagen is a nullable position number; both constructors start it at 0. The lifted !=
        /// treats a change between null and a value as a change.
        /// </summary>
        private Nullable<int> _nroImagen;
        [DataMemberAttribute]
        public Nullable<int> NroImagen
        {
            get
            {
                return _nroImagen;
            }
            set
            {
                if (_nroImagen != value)
                {
                    ChangeTracker.RecordOriginalValue("NroImagen", _nroImagen);
                    _nroImagen = value;
                    OnPropertyChanged("NroImagen");
                }
            }
        }
        /// <summary>
        /// IDCategoriaVariante is an optional foreign key to a ValorCategoria and is not part of
        /// the key, so it may change in any state. Its old value is recorded first.
        /// </summary>
        private Nullable<long> _iDCategoriaVariante;
        [DataMemberAttribute]
        public Nullable<long> IDCategoriaVariante
        {
            get
            {
                return _iDCategoriaVariante;
            }
            set
            {
                if (_iDCategoriaVariante != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCategoriaVariante", _iDCategoriaVariante);
            
                    if (!IsDeserializing)
                    {
                        // A null value also differs from any loaded IDValorCategoria, so it clears
                        // the navigation. Clearing runs FixupCategoriaVariante, which re-enters
                        // this setter with null before the outer assignment runs. Trace 3 to 8:
                        // record 3, clear the navigation, the inner call sets null, then the outer
                        // call stores 8.
                        if (CategoriaVariante != null && CategoriaVariante.IDValorCategoria != value)
                        {
                            CategoriaVariante = null;
                        }
                    }
                    _iDCategoriaVariante = value;
                    OnPropertyChanged("IDCategoriaVariante");
                }
            }
        }
        /// <summary>
        /// The audit fields below record their prior value and notify. Each change therefore marks
        /// a tracked, unchanged entity as Modified.
        /// </summary>
        private long _usrCreacion;
        [DataMemberAttribute]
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
        /// <summary>
        /// DateTime is compared by value, so assigning the same instant again raises nothing.
        /// </summary>
        private DateTime _fechaCreacion;
        [DataMemberAttribute]
        public global::System.DateTime FechaCreacion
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
        private Nullable<long> _usrModificacion;
        [DataMemberAttribute]
        public Nullable<long> UsrModificacion
        {
            get
            {
                return _usrModificacion;
            }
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
        /// <summary>
        /// The lifted comparison of Nullable&lt;DateTime&gt; counts a switch between null and a
        /// date as a change.
        /// </summary>
        private Nullable<System.DateTime> _fechaModificacion;
        [DataMemberAttribute]
        public Nullable<global::System.DateTime> FechaModificacion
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
        /// <summary>
        /// RowVersion is a byte array compared by reference. Assigning a new array with the same
        /// bytes still records an original value and marks the entity Modified.
        /// </summary>
        private byte[] _rowVersion;
        [DataMemberAttribute]
        public byte[] RowVersion
        {
            get
            {
                return _rowVersion;
            }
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
        /// Dato1 to Dato3 are nullable doubles that follow the common scalar pattern. A NaN value
        /// never compares equal, so reassigning NaN counts as a change each time.
        /// </summary>
        private Nullable<double> _dato1;
        [DataMemberAttribute()]
        public Nullable<double> Dato1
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
        private Nullable<double> _dato2;
        [DataMemberAttribute()]
        public Nullable<double> Dato2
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
        private Nullable<double> _dato3;
        [DataMemberAttribute()]
        public Nullable<double> Dato3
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
        /// <summary>
        /// Dato4 to Dato6 are strings, compared by value with !=, so reassigning equal text does
        /// nothing.
        /// </summary>
        private string _dato4;
        [DataMemberAttribute()]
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
        [DataMemberAttribute()]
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
        [DataMemberAttribute()]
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
        
        #endregion
    	#region Navigation Properties
    
        /// <summary>
        /// Imagen is the principal end of an identifying relationship; its key feeds IDImagen.
        /// </summary>
        private Imagen _imagen;
        [DataMemberAttribute()]
        public Imagen Imagen
        {
            get
            {
                return _imagen;
            }
            set
            {
                if (!ReferenceEquals(_imagen, value))
                {
                    // While tracked and not Added, the only new Imagen allowed is null or one
                    // whose IDImagen matches the stored key. For example, another instance of
                    // image 2 is accepted when IDImagen is 2.
                    if (!ChangeTracker.ManualPropertySet && ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added && value != null){
                        if (IDImagen != value.IDImagen){
                            throw new InvalidOperationException("The principal end of an identifying relationship can only be changed when the dependent end is in the Added state.");
                        }
                    }
                        
                    // With ManualPropertySet on, only the field is assigned. The previous value is
                    // ignored, no fixup runs and no notification is raised.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _imagen;
                    _imagen = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupImagen(previousValue);
                        OnNavigationPropertyChanged("Imagen");
                    }
                }
            }
        }
        /// <summary>
        /// Producto is the other principal of the identifying relationship, with the same key-match
        /// check against IDProducto and the same ManualPropertySet bypass.
        /// </summary>
        private Producto _producto;
        [DataMemberAttribute()]
        public Producto Producto
        {
            get
            {
                return _producto;
            }
            set
            {
                if (!ReferenceEquals(_producto, value))
                {
                    if (!ChangeTracker.ManualPropertySet && ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added && value != null){
                        if (IDProducto != value.IDProducto){
                            throw new InvalidOperationException("The principal end of an identifying relationship can only be changed when the dependent end is in the Added state.");
                        }
                    }
                        
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _producto;
                    _producto = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupProducto(previousValue);
                        OnNavigationPropertyChanged("Producto");
                    }
                }
            }
        }
        /// <summary>
        /// CategoriaVariante is not part of the key, so any ValorCategoria may be assigned in any
        /// state; only the fixup keeps IDCategoriaVariante aligned.
        /// </summary>
        private ValorCategoria _categoriaVariante;
        [DataMemberAttribute()]
        public ValorCategoria CategoriaVariante
        {
            get
            {
                return _categoriaVariante;
            }
            set
            {
                if (!ReferenceEquals(_categoriaVariante, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _categoriaVariante;
                    _categoriaVariante = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupCategoriaVariante(previousValue);
                        OnNavigationPropertyChanged("CategoriaVariante");
                    }
                }
            }
        }

        #endregion
    	#region ChangeTracking
        
        #region INotifyPropertyChanged Members
    
        /// <summary>
        /// Occurs when a change is made to the value of a property of the current object.
        /// </summary>
        private event PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// PropertyChanged is implemented explicitly, so handlers attach through an
        /// INotifyPropertyChanged reference. Both notify methods raise it through the private
        /// field.
        /// </summary>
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
        #endregion
    
        #region Change Tracking
    
        /// <summary>
        /// An Added entity stays Added and a Deleted one stays Deleted. Any other state becomes
        /// Modified before listeners are told.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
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
        /// A navigation change alone does not alter the state. The key setters that the fixups may
        /// call do alter it, through OnPropertyChanged.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// The tracker is serialized with the entity. The setter moves the state-changing
        /// subscription to the new tracker, so a replaced tracker no longer reaches this entity.
        /// </summary>
        [DataMemberAttribute]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // if this is the first time this property has been accessed, create the ObjectChangeTracker and hook up the ObjectStateChanging event
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // if this ProductoImagen has an existing ObjectChangeTracker, stop tracking it
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                // if we're setting the tracking property of this ProductoImagen to a new ObjectChangeTracker, start tracking it
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }
        private ObjectChangeTracker _changeTracker;
    
        // This method is called when the value of the ObjectStateManager on the ProductoImagen's ObjectChangeTracker changes
        // If the new state is "Deleted" then we want to clear all navigation properties so that the appropriate Fixup calls are made
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Clearing the navigations runs every fixup, which removes this link from the inverse
            // collections of its image, product and variant value. The variant fixup also nulls
            // IDCategoriaVariante, while the two key fields keep their values.
            if (e.NewState == ObjectState.Deleted){
                ClearNavigationProperties();
            }
        }
    
        // This method is used by DeleteObject to determine if the object
        // should be cascade deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Other code can subscribe this to a related entity's tracker; when that entity moves
            // to Deleted, this link is marked as deleted too.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        #endregion
    
        #region Serialization & Deserialization
        /// <summary>
        /// IsDeserializing is true from OnDeserializing until OnDeserialized. In that window the
        /// setters skip navigation clearing and the fixup methods return at once.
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
            // After the graph is rebuilt, deserialization ends and tracking is switched on.
            // Changes made after this point are recorded.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        #endregion
    
        #region Equality
    
        public override int GetHashCode()
        {
            // The hash code combines only the key parts, spreading IDImagen by 397 in unchecked
            // int arithmetic. For example, keys 5 and 2 give 5 ^ 794 = 799. Equal links under
            // Equals share both keys and therefore share the hash.
            return IDProducto.GetHashCode() ^ (IDImagen.GetHashCode() * 397);
        }
        #endregion
    
        #region Association Fixup
    
        /// <summary>
        /// FixupImagen moves this link from the previous image's ProductoImagenes to the new one's
        /// and copies the image key into IDImagen. It then updates the stored original reference.
        /// </summary>
        private void FixupImagen(Imagen previousValue)
        {
            if (IsDeserializing)
            {
                // Deserialization of dependent objects potentially puts them in the wrong order in their
                // containing collections.  Because of this, inverse navigation properties cannot be used
                // effectively to discover existing relationships.  Instead, we rely on the serialization of
                // foreign key properties to set both sides of the relationship before calling change
                // tracking methods.  After serialization of the object graph is complete, each object's
                // OnDeserialized method is called by WCF, which in turn calls this fixup method with
                // IsDeserializing == true. 
                return;
            }
        
            // The Contains checks before Remove and Add keep the link from being removed twice or
            // listed twice in an inverse collection.
            if (previousValue != null && previousValue.ProductoImagenes.Contains(this))
            {
                previousValue.ProductoImagenes.Remove(this);
            }
        
            if (Imagen != null)
            {
                if (!Imagen.ProductoImagenes.Contains(this))
                {
                    Imagen.ProductoImagenes.Add(this);
                }
                // The key is written only when it differs. In a tracked non-Added state the setter
                // above has already required equal keys, so the key setter's lock is not hit from
                // here.
                if (IDImagen != Imagen.IDImagen)
                {
                    IDImagen = Imagen.IDImagen;
                }
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Returning to the originally recorded image removes the stored original, so the
                // relationship no longer counts as changed. Any other change records the previous
                // image as the original.
                if (ChangeTracker.OriginalValues.ContainsKey("Imagen") && ChangeTracker.OriginalValues["Imagen"] == Imagen)
                {
                    // Restore previously saved foreign key since we're back to the original relationship
                    ChangeTracker.OriginalValues.Remove("Imagen");
                }
                else
                {
                    // Record the FK update and the new EntityKey for going back to the saved state
                    ChangeTracker.RecordOriginalValue("Imagen", previousValue);                
                }
            
                // A related image that is not yet tracked starts tracking, so the whole connected
                // graph records changes from this point.
                if (Imagen != null && !Imagen.ChangeTracker.ChangeTrackingEnabled)
                {
                    Imagen.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// FixupProducto mirrors FixupImagen, using the product's Imagenes collection and the
        /// IDProducto key.
        /// </summary>
        private void FixupProducto(Producto previousValue)
        {
            if (IsDeserializing)
            {
                // Deserialization of dependent objects potentially puts them in the wrong order in their
                // containing collections.  Because of this, inverse navigation properties cannot be used
                // effectively to discover existing relationships.  Instead, we rely on the serialization of
                // foreign key properties to set both sides of the relationship before calling change
                // tracking methods.  After serialization of the object graph is complete, each object's
                // OnDeserialized method is called by WCF, which in turn calls this fixup method with
                // IsDeserializing == true. 
                return;
            }
        
            if (previousValue != null && previousValue.Imagenes.Contains(this))
            {
                previousValue.Imagenes.Remove(this);
            }
        
            if (Producto != null)
            {
                if (!Producto.Imagenes.Contains(this))
                {
                    Producto.Imagenes.Add(this);
                }
                if (IDProducto != Producto.IDProducto)
                {
                    IDProducto = Producto.IDProducto;
                }
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Producto") && ChangeTracker.OriginalValues["Producto"] == Producto)
                {
                    // Restore previously saved foreign key since we're back to the original relationship
                    ChangeTracker.OriginalValues.Remove("Producto");
                }
                else
                {
                    // Record the FK update and the new EntityKey for going back to the saved state
                    ChangeTracker.RecordOriginalValue("Producto", previousValue);                
                }
            
                if (Producto != null && !Producto.ChangeTracker.ChangeTrackingEnabled)
                {
                    Producto.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// FixupCategoriaVariante mirrors the other fixups but works on an optional key. With no
        /// category and skipKeys false, IDCategoriaVariante is cleared; the setters here use the
        /// default false.
        /// </summary>
        private void FixupCategoriaVariante(ValorCategoria previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                // Deserialization of dependent objects potentially puts them in the wrong order in their
                // containing collections.  Because of this, inverse navigation properties cannot be used
                // effectively to discover existing relationships.  Instead, we rely on the serialization of
                // foreign key properties to set both sides of the relationship before calling change
                // tracking methods.  After serialization of the object graph is complete, each object's
                // OnDeserialized method is called by WCF, which in turn calls this fixup method with
                // IsDeserializing == true. 
                return;
            }
            
            if (previousValue != null && previousValue.Producto_Imagen.Contains(this))
            {
                previousValue.Producto_Imagen.Remove(this);
            }
        
            if (CategoriaVariante != null)
            {
                if (!CategoriaVariante.Producto_Imagen.Contains(this))
                {
                    CategoriaVariante.Producto_Imagen.Add(this);
                }
                // The key is assigned unconditionally. The setter ignores an equal value, so this
                // raises nothing when the key already matches.
                IDCategoriaVariante = CategoriaVariante.IDValorCategoria;
            }
            else if (!skipKeys)
            {
                IDCategoriaVariante = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("CategoriaVariante") && ChangeTracker.OriginalValues["CategoriaVariante"] == CategoriaVariante)
                {
                    // Restore previously saved foreign key since we're back to the original relationship
                    ChangeTracker.OriginalValues.Remove("CategoriaVariante");
                }
                else
                {
                    // Record the FK update and the new EntityKey for going back to the saved state
                    ChangeTracker.RecordOriginalValue("CategoriaVariante", previousValue);                
                }
            
                if (CategoriaVariante != null && !CategoriaVariante.ChangeTracker.ChangeTrackingEnabled)
                {
                    CategoriaVariante.StartTracking();
                }
            }
        }

        /// <summary>
        /// The three navigations are cleared in the order image, product, variant, each through its
        /// setter so its fixup runs.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            this.Imagen = null;
            this.Producto = null;
            this.CategoriaVariante = null;
        }
        #endregion

        #endregion
    
        #region Constructors
    
        /// <summary>
        /// DO NOT USE Constructor por defecto
        /// </summary>
        public ProductoImagen()
        {
            // NroImagen goes through its setter, so the tracker is created on first access and the
            // change from null to 0 is recorded.
            NroImagen = 0;
        }
    
        /// <summary>
        /// Constructor Largo
        /// </summary>
        public ProductoImagen(
            long idProducto,
            long idImagen)
        {
            // The keys go through their setters. Producto and Imagen are still null here, so no
            // navigation is dropped.
            NroImagen = 0;
            this.IDProducto = idProducto;
            this.IDImagen = idImagen;
        }
        #endregion

    	#region Extension Points

        /// <summary>
        /// GetUniqueKeyProperties returns a list with a single constraint, which names the Producto
        /// and Imagen navigations as a unique pair for this entity type.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {   
            var prop01 = new UniqueConstraint<ProductoImagen>(        
                null, 
                x => x.Producto,
                x => x.Imagen);
            
            List<UniqueConstraint> uniqueKeyProperties = new List<UniqueConstraint>() { prop01 };
                        
            return uniqueKeyProperties;
        }
        #endregion
        #region Validations

        public void Validate()
        {
            #region Datos Obligatorios
            
            
            // Each reference passes if either its key is nonzero or its navigation is set. The
            // image is checked first, so a link with neither reference set reports Imagen.
            if ( this.IDImagen == 0 && this.Imagen == null )
                throw new InvalidPropertyValueException(this, "Imagen");
            
            if ( this.IDProducto == 0 && this.Producto == null )
                throw new InvalidPropertyValueException(this, "Producto");
                                                
            #endregion   
        }
        #endregion

        #region Operator
       
        public override bool Equals(object o2)
        {
            if (o2 == null)
                return false;

            // Any object that is not a ProductoImagen is unequal, including a null value handled
            // just above.
            if (!(o2 is ProductoImagen))
            {
                return false;
            }
            else if (ReferenceEquals(this, o2))
            {
                return true;
            }
            else
            {                    
               
                // For example, keys 5 and 2 on both sides give 10000007 each, with equal
                // IDProducto, so the links are equal. Keys 4 and 3 against 5 and 2 have the same
                // sum but a different IDProducto, so they are not equal. Two links with both keys
                // 0 give exactly the offset and compare only by reference.
                var e1 = Convert.ToInt64(this.IDProducto) + 10000000 +  Convert.ToInt64(this.IDImagen);                                          

                ProductoImagen c2 = o2 as ProductoImagen;

                var e2 = Convert.ToInt64(c2.IDProducto) + 10000000 +  Convert.ToInt64(c2.IDImagen);                                          

                // When the key parts add up to zero or less (the combined value is at most the
                // offset), equality falls back to reference identity. Otherwise equal sums plus
                // equal IDProducto mean IDImagen is equal too, so the two links match on the full
                // composite key.
                if (e1 <= 10000000)
                    return (ReferenceEquals(this, o2));
                else
                    return (e1 == e2 && this.IDProducto == c2.IDProducto);
            }
        }

        public override string ToString()
        {
            // ToString shows both key parts, for example "Producto: 5 Imagen: 2.".
            return string.Format("Producto: {0} Imagen: {1}.", IDProducto, IDImagen);
        }
        #endregion
    }
}
