/*
 * Holds one value of a product category as a self-tracking, serializable entity. Each persisted
 * property setter compares the new value, records the old one with the change tracker and raises a
 * notification; that notification moves the entity to Modified unless it is Added or Deleted.
 * Navigation references and lazily created collections keep both ends of each association in step
 * through the Fixup methods. Those methods call into each other until the Contains and
 * ReferenceEquals guards end the round trip. Serialization callbacks switch fixup off while a
 * graph is read and turn tracking on once it is complete. Values form a tree through ValorPadre
 * and ValoresHijos, and the class also supplies validation, uniqueness rules, equality, ordering
 * by Valor and a WPF Color view of the stored RGB text.
 */
namespace MileLio.Entities
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Linq;
    using System.Runtime.Serialization;
    using MileLio.Commons.Interfaces;

    /// <summary>
    /// IsReference makes the serializer write each shared object once and refer back to it
    /// afterwards. The graph needs this because parents, children and related entities point at
    /// each other. The KnownType list lets the serializer accept the related entity types that
    /// appear in the navigation members.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof (CategoriaProducto))]
    [KnownType(typeof (EstructuraUnidadGestion))]
    [KnownType(typeof (ValorCategoria))]
    [KnownType(typeof (Producto))]
    [KnownType(typeof (SKU))]
    [KnownType(typeof (ProductoImagen))]
    public class ValorCategoria : INotifyPropertyChanged, IComparable<ValorCategoria>, ISTEntity, IComparable, IObjectWithChangeTracker, ISTAuditableEntity
    {
        #region Primitive Properties
        /// <summary>
        /// This is the entity key. Unlike the other scalar setters, it records no original value.
        /// </summary>
        [DataMember]
        public long IDValorCategoria
        {
            get { return _iDValorCategoria; }
            set
            {
                if(_iDValorCategoria != value)
                {
                    // A different key is accepted only while tracking is off or the entity is
                    // still Added; in any other tracked state the assignment throws and the field
                    // keeps its old value.
                    if(ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDValorCategoria' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDValorCategoria = value;
                    OnPropertyChanged("IDValorCategoria");
                }
            }
        }
        private long _iDValorCategoria;

        /// <summary>
        /// Level is not a data member and is not change-tracked, so it is neither serialized nor
        /// able to mark the entity Modified.
        /// </summary>
        public int Level { get; set; }

        public string PadreValor
        {
            // Reads the parent's Valor, or returns an empty string when the value has no parent.
            get { return ValorPadre == null ? "" : ValorPadre.Valor; }
            set { }
        }

        /// <summary>
        /// Like every tracked scalar below, the old value is recorded before the field is
        /// overwritten, and OnPropertyChanged runs only when the value differs. Assigning the same
        /// text again therefore neither records anything nor changes the state.
        /// </summary>
        [DataMember]
        public string Codigo
        {
            get { return _codigo; }
            set
            {
                if(_codigo != value)
                {
                    ChangeTracker.RecordOriginalValue("Codigo", _codigo);
                    _codigo = value;
                    OnPropertyChanged("Codigo");
                }
            }
        }
        private string _codigo;

        /// <summary>
        /// Stores the color as decimal text in the form R,G,B, which the Color property both parses
        /// and writes. For example, 255,128,0 is a valid stored value.
        /// </summary>
        [DataMember]
        public string ColorRGB
        {
            get { return _colorRGB; }
            set
            {
                if(_colorRGB != value)
                {
                    ChangeTracker.RecordOriginalValue("ColorRGB", _colorRGB);
                    _colorRGB = value;                    
                    OnPropertyChanged("ColorRGB");
                }
            }
        }
        private string _colorRGB;

        public string HexColor
        {
            // Formats the parsed color as two uppercase hex digits per channel, so the stored text
            // 255,128,0 gives #FF8000. It throws in every case where the Color getter throws.
            get { return string.Format("#{0:X2}{1:X2}{2:X2}", Color.R, Color.G, Color.B); }
        }

        public string ValorYCodigo
        {
            // For Valor Rojo and Codigo R1 this yields Rojo (R1); a null part becomes empty text
            // in the concatenation.
            get { return Valor + " (" + Codigo + ")"; }
        }

        /// <summary>
        /// This is a derived view over ColorRGB with no field of its own. It is not a data member,
        /// so only ColorRGB travels in serialization.
        /// </summary>
        public System.Windows.Media.Color Color
        {
            get
            {
                // Null, empty or blank text reads as opaque black instead of reaching the parse.
                if(string.IsNullOrWhiteSpace(ColorRGB))
                    return System.Windows.Media.Color.FromRgb(0, 0, 0);

                // Empty entries are dropped, so 10,,20,30 still gives three parts. Fewer than
                // three parts makes the indexing throw, and a part that is not a number or lies
                // outside 0 to 255 makes Convert.ToByte throw.
                string[] c = ColorRGB.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                return System.Windows.Media.Color.FromRgb(Convert.ToByte(c[0]), Convert.ToByte(c[1]), Convert.ToByte(c[2]));
            }
            set
            {
                // The new color is compared with the parsed current color, so an unchanged color
                // raises no notifications. The alpha channel of the value is not stored, and
                // reading the property back always gives an opaque color.
                if(!Color.Equals(value))
                {
                    // Writing ColorRGB records the original text and raises its own change, and
                    // Color is raised after it. Setting R=255, G=128, B=0 stores 255,128,0.
                    ColorRGB = value.R.ToString() + "," +
                                    value.G.ToString() + "," +
                                    value.B.ToString();
                    OnPropertyChanged("Color");
                }
            }
        }

        /// <summary>
        /// Selected is an untracked, unserialized flag, and nothing in this class reads it.
        /// </summary>
        public bool Selected { get; set; }

        [DataMember]
        public string Valor
        {
            get { return _valor; }
            set
            {
                if(_valor != value)
                {
                    ChangeTracker.RecordOriginalValue("Valor", _valor);
                    _valor = value;
                    OnPropertyChanged("Valor");
                }
            }
        }
        private string _valor;

        [DataMember]
        public long IDCategoria
        {
            get { return _iDCategoria; }
            set
            {
                if(_iDCategoria != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCategoria", _iDCategoria);
                    // This step is skipped while deserializing, so the Categoria read from the
                    // stream is kept whatever order the members are filled in.
                    if(!IsDeserializing)
                    {
                        // When the new id no longer matches the referenced category, the reference
                        // is dropped so that id and reference cannot disagree. Dropping it runs
                        // FixupCategoria, which removes this value from the old category's
                        // Valores. When FixupCategoria itself copies the id from a new reference,
                        // the ids match and nothing is cleared.
                        if(Categoria != null && Categoria.IDCategoriaProducto != value)
                        {
                            Categoria = null;
                        }
                    }
                    _iDCategoria = value;
                    OnPropertyChanged("IDCategoria");
                }
            }
        }

        private long _iDCategoria;

        [DataMember]
        public Nullable<long> IDValorPadre
        {
            get { return _iDValorPadre; }
            set
            {
                // The lifted nullable comparison treats null and a number as different, so
                // clearing the id from 5 to null counts as a change and is recorded.
                if(_iDValorPadre != value)
                {
                    ChangeTracker.RecordOriginalValue("IDValorPadre", _iDValorPadre);
                    if(!IsDeserializing)
                    {
                        // The comparison is also true when value is null, so setting the id to
                        // null drops any present parent reference.
                        if(ValorPadre != null && ValorPadre.IDValorCategoria != value)
                        {
                            ValorPadre = null;
                        }
                    }
                    _iDValorPadre = value;
                    OnPropertyChanged("IDValorPadre");
                }
            }
        }
        private Nullable<long> _iDValorPadre;

        /// <summary>
        /// UsrCreacion, FechaCreacion, UsrModificacion and FechaModificacion are plain tracked
        /// fields; nothing in this class fills them in.
        /// </summary>
        [DataMember]
        public long UsrCreacion
        {
            get { return _usrCreacion; }
            set
            {
                if(_usrCreacion != value)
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
                if(_fechaCreacion != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaCreacion", _fechaCreacion);
                    _fechaCreacion = value;
                    OnPropertyChanged("FechaCreacion");
                }
            }
        }
        private DateTime _fechaCreacion;

        [DataMember]
        public Nullable<long> UsrModificacion
        {
            get { return _usrModificacion; }
            set
            {
                if(_usrModificacion != value)
                {
                    ChangeTracker.RecordOriginalValue("UsrModificacion", _usrModificacion);
                    _usrModificacion = value;
                    OnPropertyChanged("UsrModificacion");
                }
            }
        }
        private Nullable<long> _usrModificacion;

        [DataMember]
        public Nullable<DateTime> FechaModificacion
        {
            get { return _fechaModificacion; }
            set
            {
                if(_fechaModificacion != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaModificacion", _fechaModificacion);
                    _fechaModificacion = value;
                    OnPropertyChanged("FechaModificacion");
                }
            }
        }
        private Nullable<DateTime> _fechaModificacion;

        /// <summary>
        /// Dato1 to Dato6 are generic tracked slots, three numeric and three text, with no meaning
        /// assigned in this class.
        /// </summary>
        [DataMember]
        public Nullable<double> Dato1
        {
            get { return _dato1; }
            set
            {
                if(_dato1 != value)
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
                if(_dato2 != value)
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
                if(_dato3 != value)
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
                if(_dato4 != value)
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
                if(_dato5 != value)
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
                if(_dato6 != value)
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
                // Arrays compare by reference here, so assigning a new array with identical bytes
                // still records the old array and marks the entity Modified.
                if(_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
        private byte[] _rowVersion;

        /// <summary>
        /// Borrado is an ordinary tracked flag. Setting it changes only the stored value and the
        /// state; it does not empty navigation properties the way a move to the Deleted state does.
        /// </summary>
        [DataMember]
        public bool Borrado
        {
            get { return _borrado; }
            set
            {
                if(_borrado != value)
                {
                    ChangeTracker.RecordOriginalValue("Borrado", _borrado);
                    _borrado = value;
                    OnPropertyChanged("Borrado");
                }
            }
        }
        private bool _borrado;

        #endregion

        #region Navigation Properties
        [DataMember]
        public CategoriaProducto Categoria
        {
            get { return _categoria; }
            set
            {
                if(!ReferenceEquals(_categoria, value))
                {
                    CategoriaProducto previousValue = null;
                    // With ManualPropertySet on, only the field changes: no fixup runs, no inverse
                    // update is made and no notification is raised. Code that sets the property
                    // this way must keep the other end consistent itself.
                    if(!ChangeTracker.ManualPropertySet) previousValue = _categoria;
                    _categoria = value;
                    if(!ChangeTracker.ManualPropertySet)
                    {
                        // Fixup runs after the field is assigned because it reads Categoria to
                        // attach this value to the new category and copy its key.
                        FixupCategoria(previousValue);
                        OnNavigationPropertyChanged("Categoria");
                    }
                }
            }
        }
        private CategoriaProducto _categoria;

        [DataMember]
        public TrackableCollection<EstructuraUnidadGestion> EstructurasUnidadesGestionDefecto
        {
            // The collection is created on first read with its fixup handler attached. Reading the
            // property therefore never returns null, and every later Add or Remove runs the fixup.
            get
            {
                if(_estructurasUnidadesGestionDefecto == null)
                {
                    _estructurasUnidadesGestionDefecto = new TrackableCollection<EstructuraUnidadGestion>();
                    _estructurasUnidadesGestionDefecto.CollectionChanged += FixupEstructurasUnidadesGestionDefecto;
                }
                return _estructurasUnidadesGestionDefecto;
            }
            set
            {
                if(!ReferenceEquals(_estructurasUnidadesGestionDefecto, value))
                {
                    // Replacing the whole collection is refused while tracking is on, unless
                    // ManualPropertySet is set, because the swap raises no collection change and
                    // so records no additions or removals.
                    if(ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    // The handler moves from the old collection to the new one. Changes to the
                    // detached collection then no longer touch this entity, and items already in
                    // the new collection get no fixup.
                    if(_estructurasUnidadesGestionDefecto != null)
                    {
                        _estructurasUnidadesGestionDefecto.CollectionChanged -= FixupEstructurasUnidadesGestionDefecto;
                    }
                    _estructurasUnidadesGestionDefecto = value;
                    if(_estructurasUnidadesGestionDefecto != null)
                    {
                        _estructurasUnidadesGestionDefecto.CollectionChanged += FixupEstructurasUnidadesGestionDefecto;
                    }
                    if(!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("EstructurasUnidadesGestionDefecto");
                }
            }
        }
        private TrackableCollection<EstructuraUnidadGestion> _estructurasUnidadesGestionDefecto;

        /// <summary>
        /// ValoresHijos follows the same lazy pattern as above; its items are child values whose
        /// ValorPadre points back here.
        /// </summary>
        [DataMember]
        public TrackableCollection<ValorCategoria> ValoresHijos
        {
            get
            {
                if(_valoresHijos == null)
                {
                    _valoresHijos = new TrackableCollection<ValorCategoria>();
                    _valoresHijos.CollectionChanged += FixupValoresHijos;
                }
                return _valoresHijos;
            }
            set
            {
                if(!ReferenceEquals(_valoresHijos, value))
                {
                    if(ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if(_valoresHijos != null)
                    {
                        _valoresHijos.CollectionChanged -= FixupValoresHijos;
                    }
                    _valoresHijos = value;
                    if(_valoresHijos != null)
                    {
                        _valoresHijos.CollectionChanged += FixupValoresHijos;
                    }
                    if(!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ValoresHijos");
                }
            }
        }
        private TrackableCollection<ValorCategoria> _valoresHijos;

        public ValorCategoria()
        {
            // A new object has no ColorRGB yet, so it is set to 0,0,0 through the tracked setter,
            // which also creates the change tracker on first access.
            if (ColorRGB == null) ColorRGB = "0,0,0";
            var c = ColorRGB.Split(',');
            // Parsing 0,0,0 gives opaque black, which equals what the Color getter already
            // returns, so this assignment changes nothing further.
            Color = System.Windows.Media.Color.FromRgb(byte.Parse(c[0]), byte.Parse(c[1]), byte.Parse(c[2]));

            // Hijos is an untracked, unserialized list separate from ValoresHijos, and no code
            // here keeps the two in step.
            Hijos = new System.Collections.ObjectModel.ObservableCollection<ValorCategoria>();
        }

        public ObservableCollection<ValorCategoria> Hijos { get; set; }

        public string CodigoValor
        {
            // The code comes first: Codigo R1 and Valor Rojo give R1 - Rojo.
            get { return Codigo + " - " + Valor; }
        }

        [DataMember]
        public ValorCategoria ValorPadre
        {
            get { return _valorPadre; }
            set
            {
                if(!ReferenceEquals(_valorPadre, value))
                {
                    ValorCategoria previousValue = null;
                    if(!ChangeTracker.ManualPropertySet) previousValue = _valorPadre;
                    _valorPadre = value;
                    if(!ChangeTracker.ManualPropertySet)
                    {
                        // The setter passes skipKeys as false, so removing the parent also sets
                        // IDValorPadre to null.
                        FixupValorPadre(previousValue, false);
                        OnNavigationPropertyChanged("ValorPadre");
                    }
                }
            }
        }
        private ValorCategoria _valorPadre;


        /// <summary>
        /// This is a many-to-many side. Its fixup adds this value to each item's Valores list
        /// rather than setting a single back reference.
        /// </summary>
        [DataMember]
        public TrackableCollection<EstructuraUnidadGestion> EstructuraesUnidadesGestion
        {
            get
            {
                if(_estructuraesUnidadesGestion == null)
                {
                    _estructuraesUnidadesGestion = new TrackableCollection<EstructuraUnidadGestion>();
                    _estructuraesUnidadesGestion.CollectionChanged += FixupEstructuraesUnidadesGestion;
                }
                return _estructuraesUnidadesGestion;
            }
            set
            {
                if(!ReferenceEquals(_estructuraesUnidadesGestion, value))
                {
                    if(ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if(_estructuraesUnidadesGestion != null)
                    {
                        _estructuraesUnidadesGestion.CollectionChanged -= FixupEstructuraesUnidadesGestion;
                    }
                    _estructuraesUnidadesGestion = value;
                    if(_estructuraesUnidadesGestion != null)
                    {
                        _estructuraesUnidadesGestion.CollectionChanged += FixupEstructuraesUnidadesGestion;
                    }
                    if(!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("EstructuraesUnidadesGestion");
                }
            }
        }
        private TrackableCollection<EstructuraUnidadGestion> _estructuraesUnidadesGestion;

        /// <summary>
        /// Products hold the inverse list ValoresCategoria, which the fixup keeps in step with this
        /// collection.
        /// </summary>
        [DataMember]
        public TrackableCollection<Producto> Productos
        {
            get
            {
                if(_productos == null)
                {
                    _productos = new TrackableCollection<Producto>();
                    _productos.CollectionChanged += FixupProductos;
                }
                return _productos;
            }
            set
            {
                if(!ReferenceEquals(_productos, value))
                {
                    if(ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if(_productos != null)
                    {
                        _productos.CollectionChanged -= FixupProductos;
                    }
                    _productos = value;
                    if(_productos != null)
                    {
                        _productos.CollectionChanged += FixupProductos;
                    }
                    if(!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Productos");
                }
            }
        }
        private TrackableCollection<Producto> _productos;

        /// <summary>
        /// SKUs hold the inverse list Valores, which the fixup keeps in step with this collection.
        /// </summary>
        [DataMember]
        public TrackableCollection<SKU> SKUs
        {
            get
            {
                if(_sKUs == null)
                {
                    _sKUs = new TrackableCollection<SKU>();
                    _sKUs.CollectionChanged += FixupSKUs;
                }
                return _sKUs;
            }
            set
            {
                if(!ReferenceEquals(_sKUs, value))
                {
                    if(ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if(_sKUs != null)
                    {
                        _sKUs.CollectionChanged -= FixupSKUs;
                    }
                    _sKUs = value;
                    if(_sKUs != null)
                    {
                        _sKUs.CollectionChanged += FixupSKUs;
                    }
                    if(!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("SKUs");
                }
            }
        }
        private TrackableCollection<SKU> _sKUs;

        /// <summary>
        /// Images point back through their single CategoriaVariante reference rather than through a
        /// list.
        /// </summary>
        [DataMember]
        public TrackableCollection<ProductoImagen> Producto_Imagen
        {
            get
            {
                if(_producto_Imagen == null)
                {
                    _producto_Imagen = new TrackableCollection<ProductoImagen>();
                    _producto_Imagen.CollectionChanged += FixupProducto_Imagen;
                }
                return _producto_Imagen;
            }
            set
            {
                if(!ReferenceEquals(_producto_Imagen, value))
                {
                    if(ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if(_producto_Imagen != null)
                    {
                        _producto_Imagen.CollectionChanged -= FixupProducto_Imagen;
                    }
                    _producto_Imagen = value;
                    if(_producto_Imagen != null)
                    {
                        _producto_Imagen.CollectionChanged += FixupProducto_Imagen;
                    }
                    if(!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Producto_Imagen");
                }
            }
        }
        private TrackableCollection<ProductoImagen> _producto_Imagen;

        #endregion

        #region ChangeTracking
    
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // A scalar change moves the entity to Modified from any state other than Added or
            // Deleted. A pending insert or delete is therefore never turned into an update.
            if(ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if(_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            // Navigation changes only notify listeners and leave the state alone; the fixups
            // record them as original values or as collection additions and removals instead.
            if(_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// The event is implemented explicitly, so subscribers must go through
        /// INotifyPropertyChanged. The private event behind it is raised by both notification
        /// methods.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // The tracker is created lazily with the state handler attached.
                if(_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The setter moves that handler to the replacement tracker, so only the current
                // tracker can trigger the clear on delete. Setting null leaves the field null, and
                // the next read creates a fresh tracker.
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
    
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // When the entity is about to become Deleted, all references and collections are
            // emptied, and their fixups remove this value from the other side of each association.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        // This entity type is the dependent end in at least one association that performs cascade deletes.
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
             if (e.NewState == ObjectState.Deleted)
             {
                this.MarkAsDeleted();
             }
        }

        /// <summary>
        /// IsDeserializing is true only between the two serialization callbacks. The key setters
        /// and every fixup check it so that the incoming graph is left as it was read.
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
            // Tracking is switched on for each deserialized instance once its members are filled
            // in, whatever flag the deserialized tracker carried.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // Each reference is nulled and each collection cleared, and each of those steps runs
            // its own fixup. ValorPadre = null also sets IDValorPadre to null, while Categoria =
            // null leaves IDCategoria as it was.
            Categoria = null;
            EstructurasUnidadesGestionDefecto.Clear();
            ValoresHijos.Clear();
            ValorPadre = null;
            EstructuraesUnidadesGestion.Clear();
            Productos.Clear();
            SKUs.Clear();
            Producto_Imagen.Clear();
        }

        #endregion

        #region Association Fixup
    
        private void FixupCategoria(CategoriaProducto previousValue)
        {
            if (IsDeserializing)
            {
                // no need to fix up if we're in the middle of deserializing -- everything should already be
                // consistent in the graph being deserialized, and trying to apply fixup would actually trigger
                // lazy loading and / or change tracking longboat
                return;
            }

            // The value detaches from the old category first, so a move from category A to
            // category B leaves it only in B's Valores.
            if (previousValue != null && previousValue.Valores.Contains(this))
            {
                previousValue.Valores.Remove(this);
            }            

            if(Categoria != null)
            {
                // The Contains check keeps this value from appearing twice when the category
                // already lists it.
                if (!Categoria.Valores.Contains(this))
                {
                    Categoria.Valores.Add(this);
                }
                // The key is copied so that the foreign key matches the reference; the IDCategoria
                // setter then finds the ids equal and keeps the reference.
                IDCategoria = Categoria.IDCategoriaProducto;
            }

            if(ChangeTracker.ChangeTrackingEnabled)
            {
                // Setting the reference back to its recorded original drops the entry, so a change
                // from A to B and back to A leaves nothing recorded. Any other change records the
                // value held before this assignment.
                if (ChangeTracker.OriginalValues.ContainsKey("Categoria")
                    && ChangeTracker.OriginalValues["Categoria"] == Categoria)
                {
                    ChangeTracker.OriginalValues.Remove("Categoria");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Categoria", previousValue);
                }
                // StartTracking is called on a newly referenced category whose tracking is off.
                if (Categoria != null  && !Categoria.ChangeTracker.ChangeTrackingEnabled)
                {
                    Categoria.StartTracking();
                }
            }
        }
    
        private void FixupValorPadre(ValorCategoria previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                // no need to fix up if we're in the middle of deserializing -- everything should already be
                // consistent in the graph being deserialized, and trying to apply fixup would actually trigger
                // lazy loading and / or change tracking longboat
                return;
            }

            // The value detaches from the old parent's children before attaching to the new one,
            // so a move leaves it under exactly one parent.
            if (previousValue != null && previousValue.ValoresHijos.Contains(this))
            {
                previousValue.ValoresHijos.Remove(this);
            }

            if(ValorPadre != null)
            {
                if (!ValorPadre.ValoresHijos.Contains(this))
                {
                    ValorPadre.ValoresHijos.Add(this);
                }
                // The parent's key is copied. A parent that is itself new and still has key 0
                // makes IDValorPadre 0, not null.
                IDValorPadre = ValorPadre.IDValorCategoria;
            }
            else if(!skipKeys)
            {
                // With skipKeys false, which is how the ValorPadre setter calls this method,
                // clearing the parent clears the key too.
                IDValorPadre = null;
            }

            if(ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("ValorPadre")
                    && ChangeTracker.OriginalValues["ValorPadre"] == ValorPadre)
                {
                    ChangeTracker.OriginalValues.Remove("ValorPadre");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ValorPadre", previousValue);
                }
                if (ValorPadre != null  && !ValorPadre.ChangeTracker.ChangeTrackingEnabled)
                {
                    ValorPadre.StartTracking();
                }
            }
        }
    
        private void FixupEstructurasUnidadesGestionDefecto(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                // no need to fix up if we're in the middle of deserializing -- everything should already be
                // consistent in the graph being deserialized, and trying to apply fixup would actually trigger
                // lazy loading and / or change tracking longboat
                return;
            }

            if (e.NewItems != null)
            {
                foreach (EstructuraUnidadGestion item in e.NewItems)
                {
                    // Setting ValorDefecto on each added item points it back at this value.
                    item.ValorDefecto = this;
                    if(ChangeTracker.ChangeTrackingEnabled)
                    {
                        // Recording happens only while this entity is tracked. An added item whose
                        // tracking is off has StartTracking called first, then the addition is
                        // recorded under the collection's name.
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("EstructurasUnidadesGestionDefecto", item);
                    }
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (EstructuraUnidadGestion item in e.OldItems)
                {
                    // Only an item whose ValorDefecto still points here is reset, so an item
                    // already moved to another value keeps its new reference.
                    if (ReferenceEquals(item.ValorDefecto, this))
                    {
                        item.ValorDefecto = null;
                    }
                    if(ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("EstructurasUnidadesGestionDefecto", item);
                    }
                }
            }
        }
    
        private void FixupValoresHijos(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                // no need to fix up if we're in the middle of deserializing -- everything should already be
                // consistent in the graph being deserialized, and trying to apply fixup would actually trigger
                // lazy loading and / or change tracking longboat
                return;
            }

            if (e.NewItems != null)
            {
                foreach (ValorCategoria item in e.NewItems)
                {
                    // Adding child C here sets C.ValorPadre to this. FixupValorPadre on C finds C
                    // already in this collection, skips a second Add and copies this key into
                    // C.IDValorPadre, which ends the round trip.
                    item.ValorPadre = this;
                    if(ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ValoresHijos", item);
                    }
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (ValorCategoria item in e.OldItems)
                {
                    // A removed child is orphaned only if it still points here. Its ValorPadre
                    // setter then also sets its IDValorPadre to null.
                    if (ReferenceEquals(item.ValorPadre, this))
                    {
                        item.ValorPadre = null;
                    }
                    if(ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ValoresHijos", item);
                    }
                }
            }
        }
    
        private void FixupEstructuraesUnidadesGestion(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                // no need to fix up if we're in the middle of deserializing -- everything should already be
                // consistent in the graph being deserialized, and trying to apply fixup would actually trigger
                // lazy loading and / or change tracking longboat
                return;
            }

            if (e.NewItems != null)
            {
                foreach (EstructuraUnidadGestion item in e.NewItems)
                {                    
                    // The Contains check keeps item.Valores free of a second copy of this value.
                    if (!item.Valores.Contains(this))
                    {
                        item.Valores.Add(this);
                    }
                    if(ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("EstructuraesUnidadesGestion", item);
                    }
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (EstructuraUnidadGestion item in e.OldItems)
                {                    
                    // The value is removed from the item's list only when present, so removing an
                    // item that never listed it does nothing on that side.
                    if (item.Valores.Contains(this))
                    {
                        item.Valores.Remove(this);
                    }
                    if(ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("EstructuraesUnidadesGestion", item);
                    }
                }
            }
        }
    
        private void FixupProductos(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                // no need to fix up if we're in the middle of deserializing -- everything should already be
                // consistent in the graph being deserialized, and trying to apply fixup would actually trigger
                // lazy loading and / or change tracking longboat
                return;
            }

            if (e.NewItems != null)
            {
                foreach (Producto item in e.NewItems)
                {                    
                    // The Contains check keeps the product's ValoresCategoria free of a second
                    // copy of this value.
                    if (!item.ValoresCategoria.Contains(this))
                    {
                        item.ValoresCategoria.Add(this);
                    }
                    if(ChangeTracker.ChangeTrackingEnabled)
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
                    if (item.ValoresCategoria.Contains(this))
                    {
                        item.ValoresCategoria.Remove(this);
                    }
                    if(ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Productos", item);
                    }
                }
            }
        }
    
        private void FixupSKUs(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                // no need to fix up if we're in the middle of deserializing -- everything should already be
                // consistent in the graph being deserialized, and trying to apply fixup would actually trigger
                // lazy loading and / or change tracking longboat
                return;
            }

            if (e.NewItems != null)
            {
                foreach (SKU item in e.NewItems)
                {                    
                    // The Contains check keeps the SKU's Valores free of a second copy of this
                    // value.
                    if (!item.Valores.Contains(this))
                    {
                        item.Valores.Add(this);
                    }
                    if(ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("SKUs", item);
                    }
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (SKU item in e.OldItems)
                {                    
                    if (item.Valores.Contains(this))
                    {
                        item.Valores.Remove(this);
                    }
                    if(ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SKUs", item);
                    }
                }
            }
        }
    
        private void FixupProducto_Imagen(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                // no need to fix up if we're in the middle of deserializing -- everything should already be
                // consistent in the graph being deserialized, and trying to apply fixup would actually trigger
                // lazy loading and / or change tracking longboat
                return;
            }

            if (e.NewItems != null)
            {
                foreach (ProductoImagen item in e.NewItems)
                {
                    // Sets the single CategoriaVariante reference on each added image.
                    item.CategoriaVariante = this;
                    if(ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Producto_Imagen", item);
                    }
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (ProductoImagen item in e.OldItems)
                {
                    // Only an image whose CategoriaVariante still points here is reset to null.
                    if (ReferenceEquals(item.CategoriaVariante, this))
                    {
                        item.CategoriaVariante = null;
                    }
                    if(ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Producto_Imagen", item);
                    }
                }
            }
        }

        #endregion
    

        /// <summary>
        /// IDPropertyName and StaticIDPropertyName both name IDValorCategoria as the key, and the
        /// HasOnePropertyID pair states that the key has a single part.
        /// </summary>
        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDValorCategoria"; } }
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDValorCategoria"; } }
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }

        /// <summary>
        /// ID mirrors the key and is not serialized; GetHashCode relies on it.
        /// </summary>
        [IgnoreDataMember]
        public long ID { get { return IDValorCategoria; } }

        public void Validate()
        {
            // Validation needs a category, either by reference or by a nonzero IDCategoria, plus a
            // non-empty Valor and Codigo. The checks run in that order, so the first failure names
            // its property, and text made only of spaces passes.
            if(Categoria == null && IDCategoria == 0)
                throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "Categoria");
            if(string.IsNullOrEmpty(Valor))
                throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "Valor");
            if(string.IsNullOrEmpty(Codigo))
                throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "Codigo");
        }

        public List<MileLio.Commons.Utils.UniqueConstraint> GetUniqueKeyProperties()
        {
            // Exactly one constraint is returned. When the category forbids repeated codes, the
            // pair of category and Codigo must be unique and the message names the code. When the
            // category allows repeats or Categoria is null, only the triple of category, Codigo
            // and Valor must be unique, with no message. So with repeats allowed, code R1 may
            // appear as both Rojo and Rosa in one category.
            List<MileLio.Commons.Utils.UniqueConstraint> pUniques = new List<MileLio.Commons.Utils.UniqueConstraint>(1);
            // Si no se permite repetir La combinacion IDCategoria, Codigo
            if(this.Categoria != null && !this.Categoria.PermiteRepetirCodigos)
                pUniques.Add(new MileLio.Commons.Utils.UniqueConstraint<ValorCategoria>(MileLio.Commons.Utils.StringUtils.FormatString("Ya existe el código {0}", this.Codigo)
                    , x => x.Categoria.IDCategoriaProducto, x => x.Codigo));
            else
                pUniques.Add(new MileLio.Commons.Utils.UniqueConstraint<ValorCategoria>(null
                    , x => x.Categoria.IDCategoriaProducto, x => x.Codigo, x => x.Valor));

            return pUniques;
        }

        public override bool Equals(object o)
        {
            var result = this.IsEntityEqual(o);
            return result;
        }

        public override string ToString()
        {
            return Valor;
        }

        public int CompareTo(ValorCategoria other)
        {
            // Ordering uses culture-aware string comparison of Valor. A null Valor on this
            // instance or a null other throws, while a null other.Valor sorts first.
            return Valor.CompareTo(other.Valor);
        }

        /// <summary>
        /// Compara ValorCategoria solo por igualdad
        /// </summary>
        /// <param name="obj"> Un objeto con el que se comparará esta instancia. </param>
        /// <returns>
        /// Un entero de 32 bits con signo que indica el orden relativo de esta instancia y el objeto.
        /// </returns>
        public int CompareTo(object obj)
        {
            if (this.Equals(obj))
                return 0;
            else
                return 1;
        }

        /// <summary>
        /// Obtiene un valor de 32 bits que representa el valor de esta instancia.
        /// </summary>
        /// <returns>
        /// Un entero de 32 bits con signo. 
        /// </returns>
        public override int GetHashCode()
        {
            // Saved entities hash by their key, so ID 42 gives 42. An unsaved entity with ID 0
            // falls back to the base reference hash, so its hash changes once a key is assigned.
            if (ID > 0)
                return (int)ID;
            else
                return base.GetHashCode();
        }

    }
}
