/*
 * Holds one image record (name, description, required binary payload, thumbnail, format code,
 * audit fields, spare data fields and a URL) as a self-tracking entity that can travel through
 * data-contract serialization and be edited while detached. Every scalar setter first hands the
 * old value to ChangeTracker.RecordOriginalValue, then writes the field and calls
 * OnPropertyChanged, which moves the entity to Modified unless it is Added or Deleted. The twelve
 * navigation collections are created on first read, and each is wired to a Fixup handler. On add
 * or remove, that handler points the related entity's back-reference at this image (or mirrors the
 * change in a SKU's Imagenes), starts tracking new children and records the change.
 * Deserialization silences the fixups through IsDeserializing and then switches tracking on, and a
 * move to Deleted clears every navigation collection. Validate, Formato, Equals and GetHashCode
 * build on this state for callers that save or compare images.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Linq;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference=true makes the data-contract serializer keep object identity, so the cycles the
    /// fixups create (a child's back-reference pointing at this image, which lists that child)
    /// serialize once instead of recursing; the KnownType list matches the element types of the
    /// navigation collections below.
    /// </summary>
    [DataContract(IsReference=true)]
    [KnownType(typeof(Empresa))]
    [KnownType(typeof(GadgetWindowUsuario))]
    [KnownType(typeof(Producto))]
    [KnownType(typeof(Sucursal))]
    [KnownType(typeof(TarjetaCredito))]
    [KnownType(typeof(TipoDocumento))]
    [KnownType(typeof(Usuario))]
    [KnownType(typeof(SKU))]
    [KnownType(typeof(POS))]
    [KnownType(typeof(SistemaExterno))]
    [KnownType(typeof(ProductoImagen))]
    public class Imagen : global::System.ComponentModel.INotifyPropertyChanged, IObjectWithChangeTracker, ISTAuditableEntity, ISTEntity
    {
      //Primary Key Property Name
      [IgnoreDataMember] public long ID { get { return _iDImagen; } } [DataMember] public static string StaticIDPropertyName { get { return "IDImagen"; } } [IgnoreDataMember] public string IDPropertyName { get { return "IDImagen"; } } [DataMember] public static bool StaticHasOnePropertyID { get { return true; } } [IgnoreDataMember] public bool HasOnePropertyID { get { return true; } }
      #region Primitive Properties
      /// <summary>
      /// Key column of the entity; the read-only ID and the IDPropertyName constants above expose
      /// this same field under the name "IDImagen".
      /// </summary>
      [DataMember]
      public long IDImagen
      {
          get { return _iDImagen; }
          set
          {
              if (_iDImagen != value)
              {
                  // A key may change only while tracking is off or the entity is still Added. For
                  // example, a freshly created image (Added) can take any IDImagen, but a loaded,
                  // tracked image in Unchanged state throws here before the field is touched.
                  if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                  {
                      throw new InvalidOperationException("The property '" + "IDImagen" + "' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                  }
                  // Unlike the other scalars, the key does not record an original value, and
                  // OnPropertyChanged then leaves an Added entity in Added, so a new entity's key
                  // can be set freely.
                  _iDImagen = value;
                  OnPropertyChanged("IDImagen");
              }
          }
      }
      private long _iDImagen;
      
      /// <summary>
      /// String inequality compares contents, so assigning an equal string held in a different
      /// instance records nothing and raises no event; Validate later requires this to be
      /// non-empty.
      /// </summary>
      [DataMember]
      public string Nombre
      {
          get { return _nombre; }
          set
          {
              if (_nombre != value)
              {
                  // The old value must be recorded before the field is overwritten; if the two
                  // lines were swapped the tracker would capture the new value and the original
                  // would be lost.
                  ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                  _nombre = value;
                  OnPropertyChanged("Nombre");
              }
          }
      }
      private string _nombre;
      
      [DataMember]
      public string Descripcion
      {
          get { return _descripcion; }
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
      private string _descripcion;
      
      /// <summary>
      /// The != here compares array references, not contents: assigning a new array with identical
      /// bytes still records an original value and marks the entity Modified, while changing bytes
      /// inside the current array raises nothing at all.
      /// </summary>
      [DataMember]
      public byte[] Img
      {
          get { return _img; }
          set
          {
              if (_img != value)
              {
                  ChangeTracker.RecordOriginalValue("Img", _img);
                  _img = value;
                  OnPropertyChanged("Img");
              }
          }
      }
      private byte[] _img;
      
      /// <summary>
      /// The setter is internal, so code outside the assembly changes the format only through the
      /// Formato property near the end of the class, which casts the enum to this int and goes
      /// through the same tracking path.
      /// </summary>
      [DataMember]
      public int tFormato
      {
          get { return _tFormato; }
          internal set
          {
              if (_tFormato != value)
              {
                  ChangeTracker.RecordOriginalValue("tFormato", _tFormato);
                  _tFormato = value;
                  OnPropertyChanged("tFormato");
              }
          }
      }
      private int _tFormato;
      
      /// <summary>
      /// Tracked by reference like Img, but Validate does not require a thumbnail, so it may stay
      /// null or empty.
      /// </summary>
      [DataMember]
      public byte[] Thumbnail
      {
          get { return _thumbnail; }
          set
          {
              if (_thumbnail != value)
              {
                  ChangeTracker.RecordOriginalValue("Thumbnail", _thumbnail);
                  _thumbnail = value;
                  OnPropertyChanged("Thumbnail");
              }
          }
      }
      private byte[] _thumbnail;
      
      /// <summary>
      /// A plain long, so an unset creator is 0 rather than null, unlike UsrModificacion below.
      /// </summary>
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
      
      /// <summary>
      /// DateTime equality compares ticks only and ignores Kind, so reassigning the same instant
      /// with a different Kind records no change; an unset value is DateTime.MinValue.
      /// </summary>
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
      
      /// <summary>
      /// Lifted comparison on long?: null against null counts as equal and raises nothing, while
      /// null against any value, including 0, counts as a change.
      /// </summary>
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
      private long? _usrModificacion;
      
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
      private DateTime? _fechaModificacion;
      
      /// <summary>
      /// For double? the lifted != compares the values, so assigning NaN when the field already
      /// holds NaN is still seen as a change (NaN != NaN is true): each such assignment records an
      /// original value and raises PropertyChanged again.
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
      
      /// <summary>
      /// Free-form string slot with the same value-based comparison as Nombre; nothing in this
      /// class reads Dato4 through Dato6.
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
      
      /// <summary>
      /// Tracked like any other byte array, by reference: a different array instance counts as a
      /// change even if its bytes match.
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
      private byte[] _rowVersion;
      
      /// <summary>
      /// Field starts as true and Validate forces it back to true for new entities, so a new image
      /// is replication-active unless code switches it off after validation.
      /// </summary>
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
      private bool _activeForReplication = true;
      
      /// <summary>
      /// This URL is a data member and tracked, unlike the ImageURL auto-property further down,
      /// which is neither serialized nor change-tracked.
      /// </summary>
      [DataMember]
      public string Imagen_URL
      {
          get { return _imagen_URL; }
          set
          {
              if (_imagen_URL != value)
              {
                  ChangeTracker.RecordOriginalValue("Imagen_URL", _imagen_URL);
                  _imagen_URL = value;
                  OnPropertyChanged("Imagen_URL");
              }
          }
      }
      private string _imagen_URL;

      #endregion
      
      #region Navigation Properties
      /// <summary>
      /// Pattern shared by all twelve collections: the getter never returns null, and any
      /// collection in use has exactly one Fixup handler attached, either from lazy creation here
      /// or from the setter below.
      /// </summary>
      [DataMember]
      public TrackableCollection<Empresa> Empresas
      {
          get
          {
              if (_empresas == null)
              {
                  _empresas = new TrackableCollection<Empresa>();
                  // Subscribing at creation is what makes Add and Remove on this collection run
                  // FixupEmpresas; a collection created without the handler would not update the
                  // back-references or the tracker.
                  _empresas.CollectionChanged += FixupEmpresas;
              }
              return _empresas;
          }
          set
          {
              if (!ReferenceEquals(_empresas, value))
              {
                  // Swapping the whole collection is refused while tracking is on, unless the
                  // tracker's ManualPropertySet flag is raised; items inside a replacement
                  // collection do not pass through FixupEmpresas, because assignment raises no
                  // CollectionChanged.
                  if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                      throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                  if (_empresas != null)
                  {
                      // Detaching from the old collection stops later edits to it from still
                      // rewriting back-references to this image after it has been replaced.
                      _empresas.CollectionChanged -= FixupEmpresas;
                  }
                  _empresas = value;
                  if (_empresas != null)
                  {
                      _empresas.CollectionChanged += FixupEmpresas;
                  }
                  // Raises PropertyChanged without touching ChangeTracker.State, so replacing a
                  // collection never marks the image Modified by itself.
                  if(!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Empresas");
              }
          }
      }
      private TrackableCollection<Empresa> _empresas;

      /// <summary>
      /// Same lazy-create and swap rules as Empresas; its fixup points each item's ImagenMenu at
      /// this image.
      /// </summary>
      [DataMember]
      public TrackableCollection<GadgetWindowUsuario> GadgetWindowsUsuarios
      {
          get
          {
              if (_gadgetWindowsUsuarios == null)
              {
                  _gadgetWindowsUsuarios = new TrackableCollection<GadgetWindowUsuario>();
                  _gadgetWindowsUsuarios.CollectionChanged += FixupGadgetWindowsUsuarios;
              }
              return _gadgetWindowsUsuarios;
          }
          set
          {
              if (!ReferenceEquals(_gadgetWindowsUsuarios, value))
              {
                  if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                      throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                  if (_gadgetWindowsUsuarios != null)
                  {
                      _gadgetWindowsUsuarios.CollectionChanged -= FixupGadgetWindowsUsuarios;
                  }
                  _gadgetWindowsUsuarios = value;
                  if (_gadgetWindowsUsuarios != null)
                  {
                      _gadgetWindowsUsuarios.CollectionChanged += FixupGadgetWindowsUsuarios;
                  }
                  if(!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("GadgetWindowsUsuarios");
              }
          }
      }
      private TrackableCollection<GadgetWindowUsuario> _gadgetWindowsUsuarios;

      /// <summary>
      /// Same pattern; its fixup sets each Producto's ImagenPrincipal to this image.
      /// </summary>
      [DataMember]
      public TrackableCollection<Producto> ProductosImagenPrincipal
      {
          get
          {
              if (_productosImagenPrincipal == null)
              {
                  _productosImagenPrincipal = new TrackableCollection<Producto>();
                  _productosImagenPrincipal.CollectionChanged += FixupProductosImagenPrincipal;
              }
              return _productosImagenPrincipal;
          }
          set
          {
              if (!ReferenceEquals(_productosImagenPrincipal, value))
              {
                  if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                      throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                  if (_productosImagenPrincipal != null)
                  {
                      _productosImagenPrincipal.CollectionChanged -= FixupProductosImagenPrincipal;
                  }
                  _productosImagenPrincipal = value;
                  if (_productosImagenPrincipal != null)
                  {
                      _productosImagenPrincipal.CollectionChanged += FixupProductosImagenPrincipal;
                  }
                  if(!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ProductosImagenPrincipal");
              }
          }
      }
      private TrackableCollection<Producto> _productosImagenPrincipal;

      /// <summary>
      /// Same pattern; its fixup sets each Sucursal's Imagen, which is a separate link from the one
      /// Sucursal1 maintains.
      /// </summary>
      [DataMember]
      public TrackableCollection<Sucursal> Sucursales
      {
          get
          {
              if (_sucursales == null)
              {
                  _sucursales = new TrackableCollection<Sucursal>();
                  _sucursales.CollectionChanged += FixupSucursales;
              }
              return _sucursales;
          }
          set
          {
              if (!ReferenceEquals(_sucursales, value))
              {
                  if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                      throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                  if (_sucursales != null)
                  {
                      _sucursales.CollectionChanged -= FixupSucursales;
                  }
                  _sucursales = value;
                  if (_sucursales != null)
                  {
                      _sucursales.CollectionChanged += FixupSucursales;
                  }
                  if(!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Sucursales");
              }
          }
      }
      private TrackableCollection<Sucursal> _sucursales;

      /// <summary>
      /// Same pattern; its fixup sets each TarjetaCredito's Imagen.
      /// </summary>
      [DataMember]
      public TrackableCollection<TarjetaCredito> TarjetasCredito
      {
          get
          {
              if (_tarjetasCredito == null)
              {
                  _tarjetasCredito = new TrackableCollection<TarjetaCredito>();
                  _tarjetasCredito.CollectionChanged += FixupTarjetasCredito;
              }
              return _tarjetasCredito;
          }
          set
          {
              if (!ReferenceEquals(_tarjetasCredito, value))
              {
                  if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                      throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                  if (_tarjetasCredito != null)
                  {
                      _tarjetasCredito.CollectionChanged -= FixupTarjetasCredito;
                  }
                  _tarjetasCredito = value;
                  if (_tarjetasCredito != null)
                  {
                      _tarjetasCredito.CollectionChanged += FixupTarjetasCredito;
                  }
                  if(!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("TarjetasCredito");
              }
          }
      }
      private TrackableCollection<TarjetaCredito> _tarjetasCredito;

      /// <summary>
      /// Same pattern; its fixup sets each TipoDocumento's ImagenMenu.
      /// </summary>
      [DataMember]
      public TrackableCollection<TipoDocumento> TiposDocumento
      {
          get
          {
              if (_tiposDocumento == null)
              {
                  _tiposDocumento = new TrackableCollection<TipoDocumento>();
                  _tiposDocumento.CollectionChanged += FixupTiposDocumento;
              }
              return _tiposDocumento;
          }
          set
          {
              if (!ReferenceEquals(_tiposDocumento, value))
              {
                  if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                      throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                  if (_tiposDocumento != null)
                  {
                      _tiposDocumento.CollectionChanged -= FixupTiposDocumento;
                  }
                  _tiposDocumento = value;
                  if (_tiposDocumento != null)
                  {
                      _tiposDocumento.CollectionChanged += FixupTiposDocumento;
                  }
                  if(!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("TiposDocumento");
              }
          }
      }
      private TrackableCollection<TipoDocumento> _tiposDocumento;

      /// <summary>
      /// Same pattern; its fixup sets each Usuario's Foto to this image.
      /// </summary>
      [DataMember]
      public TrackableCollection<Usuario> Usuarios
      {
          get
          {
              if (_usuarios == null)
              {
                  _usuarios = new TrackableCollection<Usuario>();
                  _usuarios.CollectionChanged += FixupUsuarios;
              }
              return _usuarios;
          }
          set
          {
              if (!ReferenceEquals(_usuarios, value))
              {
                  if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                      throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                  if (_usuarios != null)
                  {
                      _usuarios.CollectionChanged -= FixupUsuarios;
                  }
                  _usuarios = value;
                  if (_usuarios != null)
                  {
                      _usuarios.CollectionChanged += FixupUsuarios;
                  }
                  if(!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Usuarios");
              }
          }
      }
      private TrackableCollection<Usuario> _usuarios;

      /// <summary>
      /// Many-to-many side: instead of setting a single back-reference, FixupSKUs adds or removes
      /// this image in each SKU's own Imagenes collection.
      /// </summary>
      [DataMember]
      public TrackableCollection<SKU> SKUs
      {
          get
          {
              if (_sKUs == null)
              {
                  _sKUs = new TrackableCollection<SKU>();
                  _sKUs.CollectionChanged += FixupSKUs;
              }
              return _sKUs;
          }
          set
          {
              if (!ReferenceEquals(_sKUs, value))
              {
                  if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                      throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                  if (_sKUs != null)
                  {
                      _sKUs.CollectionChanged -= FixupSKUs;
                  }
                  _sKUs = value;
                  if (_sKUs != null)
                  {
                      _sKUs.CollectionChanged += FixupSKUs;
                  }
                  if(!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("SKUs");
              }
          }
      }
      private TrackableCollection<SKU> _sKUs;

      /// <summary>
      /// Same pattern; its fixup sets each POS's ImagenFondo.
      /// </summary>
      [DataMember]
      public TrackableCollection<POS> POSsImgFondo
      {
          get
          {
              if (_pOSsImgFondo == null)
              {
                  _pOSsImgFondo = new TrackableCollection<POS>();
                  _pOSsImgFondo.CollectionChanged += FixupPOSsImgFondo;
              }
              return _pOSsImgFondo;
          }
          set
          {
              if (!ReferenceEquals(_pOSsImgFondo, value))
              {
                  if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                      throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                  if (_pOSsImgFondo != null)
                  {
                      _pOSsImgFondo.CollectionChanged -= FixupPOSsImgFondo;
                  }
                  _pOSsImgFondo = value;
                  if (_pOSsImgFondo != null)
                  {
                      _pOSsImgFondo.CollectionChanged += FixupPOSsImgFondo;
                  }
                  if(!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("POSsImgFondo");
              }
          }
      }
      private TrackableCollection<POS> _pOSsImgFondo;

      /// <summary>
      /// Same pattern; its fixup sets each SistemaExterno's Imagen.
      /// </summary>
      [DataMember]
      public TrackableCollection<SistemaExterno> SistemasExternos
      {
          get
          {
              if (_sistemasExternos == null)
              {
                  _sistemasExternos = new TrackableCollection<SistemaExterno>();
                  _sistemasExternos.CollectionChanged += FixupSistemasExternos;
              }
              return _sistemasExternos;
          }
          set
          {
              if (!ReferenceEquals(_sistemasExternos, value))
              {
                  if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                      throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                  if (_sistemasExternos != null)
                  {
                      _sistemasExternos.CollectionChanged -= FixupSistemasExternos;
                  }
                  _sistemasExternos = value;
                  if (_sistemasExternos != null)
                  {
                      _sistemasExternos.CollectionChanged += FixupSistemasExternos;
                  }
                  if(!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("SistemasExternos");
              }
          }
      }
      private TrackableCollection<SistemaExterno> _sistemasExternos;

      /// <summary>
      /// Second collection of Sucursal; it is kept through each Sucursal's ImagenReportes, so one
      /// Sucursal can sit in both this and Sucursales via different properties.
      /// </summary>
      [DataMember]
      public TrackableCollection<Sucursal> Sucursal1
      {
          get
          {
              if (_sucursal1 == null)
              {
                  _sucursal1 = new TrackableCollection<Sucursal>();
                  _sucursal1.CollectionChanged += FixupSucursal1;
              }
              return _sucursal1;
          }
          set
          {
              if (!ReferenceEquals(_sucursal1, value))
              {
                  if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                      throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                  if (_sucursal1 != null)
                  {
                      _sucursal1.CollectionChanged -= FixupSucursal1;
                  }
                  _sucursal1 = value;
                  if (_sucursal1 != null)
                  {
                      _sucursal1.CollectionChanged += FixupSucursal1;
                  }
                  if(!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Sucursal1");
              }
          }
      }
      private TrackableCollection<Sucursal> _sucursal1;

      /// <summary>
      /// The only collection whose items also listen to this entity's ObjectStateChanging event, so
      /// the setter must move those subscriptions along with the collection.
      /// </summary>
      [DataMember]
      public TrackableCollection<ProductoImagen> ProductoImagenes
      {
          get
          {
              if (_productoImagenes == null)
              {
                  _productoImagenes = new TrackableCollection<ProductoImagen>();
                  _productoImagenes.CollectionChanged += FixupProductoImagenes;
              }
              return _productoImagenes;
          }
          set
          {
              if (!ReferenceEquals(_productoImagenes, value))
              {
                  if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                      throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                  if (_productoImagenes != null)
                  {
                      _productoImagenes.CollectionChanged -= FixupProductoImagenes;
                      // Unsubscribing every item of the outgoing collection prevents children that
                      // are no longer attached from still reacting when this image changes state.
                      foreach (var productoImagen in _productoImagenes)
                      {
                          ChangeTracker.ObjectStateChanging -= productoImagen.HandleCascadeDelete;
                      }
                  }
                  _productoImagenes = value;
                  if (_productoImagenes != null)
                  {
                      _productoImagenes.CollectionChanged += FixupProductoImagenes;
                      // Items already inside the incoming collection get no add notification, so
                      // their cascade subscriptions are attached here instead of in
                      // FixupProductoImagenes.
                      foreach (var productoImagen in _productoImagenes)
                      {
                          ChangeTracker.ObjectStateChanging += productoImagen.HandleCascadeDelete;
                      }
                  }
                  if(!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ProductoImagenes");
              }
          }
      }
      private TrackableCollection<ProductoImagen> _productoImagenes;

        #endregion
        #region ChangeTracking
        
        #region Change Tracking
    
        /// <summary>
        /// Sets IsDeserializing so that every Fixup handler returns at once while the serializer
        /// fills the collections, keeping reconstruction from rewriting back-references or
        /// recording additions.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Tracking is switched on only after the whole object has been read; edits made after
            // deserialization are tracked from this point.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Unchanged or Modified moves to Modified, while Added and Deleted keep their state. The
        /// state is written whether or not ChangeTrackingEnabled is set.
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
        /// Navigation changes notify listeners but, unlike scalar changes, leave
        /// ChangeTracker.State alone.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Implemented explicitly, so subscribers must go through the INotifyPropertyChanged
        /// interface; both raising methods above fire the private _propertyChanged delegate.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
    
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// Serialized with the entity, so the tracker's state and recorded original values travel
        /// along with the data.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    // The entity's own deletion handler is attached whenever a tracker is created,
                    // so a tracker obtained from this getter always reacts to Deleted by clearing
                    // navigation properties.
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            // Assigning a tracker, including during deserialization, moves
            // HandleObjectStateChanging from the old tracker to the new one; assigning null
            // detaches it, and the next getter call creates a fresh tracker.
            set
            {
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
    
        /// <summary>
        /// Only the transition to Deleted does anything; every other state change passes through
        /// untouched.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        // This entity type is the dependent end in at least one association that performs cascade deletes.
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Reacts to the principal's tracker reporting Deleted; the image then marks itself
            // deleted, and that change in turn reaches HandleObjectStateChanging through its own
            // tracker.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
    
        protected bool IsDeserializing { get; private set; }
    
        /// <summary>
        /// Each getter creates its collection if needed, so this never hits null. Clearing goes
        /// through the collections, so any removal notifications they raise pass through the Fixup
        /// handlers, which null back-references and, for ProductoImagenes, mark children deleted.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Empresas.Clear();
            GadgetWindowsUsuarios.Clear();
            ProductosImagenPrincipal.Clear();
            Sucursales.Clear();
            TarjetasCredito.Clear();
            TiposDocumento.Clear();
            Usuarios.Clear();
            SKUs.Clear();
            POSsImgFondo.Clear();
            SistemasExternos.Clear();
            Sucursal1.Clear();
            ProductoImagenes.Clear();
        }

        #endregion
        #region Association Fixup
    
        /// <summary>
        /// One-to-many fixup for Empresas, run on every CollectionChanged: new items get their
        /// back-reference and tracking, and removed items lose the back-reference only if it still
        /// points here.
        /// </summary>
        private void FixupEmpresas(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Skips all fixup during deserialization, because the incoming data already carries
            // its references and tracker state.
            if (IsDeserializing)
            {
                return;
            }
            
            if (e.NewItems != null)
            {
                foreach (Empresa item in e.NewItems)
                {
                    // The back-reference is set even when tracking is off, so the two sides of the
                    // link stay consistent whether or not changes are being recorded.
                    item.Imagen = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        // A child added to a tracked image is made tracked as well, so edits to it
                        // are recorded from then on.
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Empresas", item);
                    }
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Empresa item in e.OldItems)
                {
                    // The reference check keeps a move between images intact. If an Empresa has
                    // already been added to image B, a later removal from image A sees Imagen == B
                    // and leaves it alone.
                    if (ReferenceEquals(item.Imagen, this))
                    {
                        item.Imagen = null;
                    }
                    // Removals are recorded only while tracking is on; when it is off, only the
                    // back-reference is cleared.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Empresas", item);
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as FixupEmpresas, using GadgetWindowUsuario.ImagenMenu as the back-reference.
        /// </summary>
        private void FixupGadgetWindowsUsuarios(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (e.NewItems != null)
            {
                foreach (GadgetWindowUsuario item in e.NewItems)
                {
                    item.ImagenMenu = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("GadgetWindowsUsuarios", item);
                    }
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (GadgetWindowUsuario item in e.OldItems)
                {
                    if (ReferenceEquals(item.ImagenMenu, this))
                    {
                        item.ImagenMenu = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("GadgetWindowsUsuarios", item);
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as FixupEmpresas, using Producto.ImagenPrincipal.
        /// </summary>
        private void FixupProductosImagenPrincipal(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (e.NewItems != null)
            {
                foreach (Producto item in e.NewItems)
                {
                    item.ImagenPrincipal = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ProductosImagenPrincipal", item);
                    }
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Producto item in e.OldItems)
                {
                    if (ReferenceEquals(item.ImagenPrincipal, this))
                    {
                        item.ImagenPrincipal = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ProductosImagenPrincipal", item);
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as FixupEmpresas, using Sucursal.Imagen.
        /// </summary>
        private void FixupSucursales(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (e.NewItems != null)
            {
                foreach (Sucursal item in e.NewItems)
                {
                    item.Imagen = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Sucursales", item);
                    }
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Sucursal item in e.OldItems)
                {
                    if (ReferenceEquals(item.Imagen, this))
                    {
                        item.Imagen = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Sucursales", item);
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as FixupEmpresas, using TarjetaCredito.Imagen.
        /// </summary>
        private void FixupTarjetasCredito(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (e.NewItems != null)
            {
                foreach (TarjetaCredito item in e.NewItems)
                {
                    item.Imagen = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("TarjetasCredito", item);
                    }
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (TarjetaCredito item in e.OldItems)
                {
                    if (ReferenceEquals(item.Imagen, this))
                    {
                        item.Imagen = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("TarjetasCredito", item);
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as FixupEmpresas, using TipoDocumento.ImagenMenu.
        /// </summary>
        private void FixupTiposDocumento(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (e.NewItems != null)
            {
                foreach (TipoDocumento item in e.NewItems)
                {
                    item.ImagenMenu = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("TiposDocumento", item);
                    }
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (TipoDocumento item in e.OldItems)
                {
                    if (ReferenceEquals(item.ImagenMenu, this))
                    {
                        item.ImagenMenu = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("TiposDocumento", item);
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as FixupEmpresas, using Usuario.Foto.
        /// </summary>
        private void FixupUsuarios(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (e.NewItems != null)
            {
                foreach (Usuario item in e.NewItems)
                {
                    item.Foto = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Usuarios", item);
                    }
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Usuario item in e.OldItems)
                {
                    if (ReferenceEquals(item.Foto, this))
                    {
                        item.Foto = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Usuarios", item);
                    }
                }
            }
        }

        /// <summary>
        /// Many-to-many fixup: instead of assigning a reference, each SKU's Imagenes collection is
        /// kept in step with this image's SKUs.
        /// </summary>
        private void FixupSKUs(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (e.NewItems != null)
            {
                foreach (SKU item in e.NewItems)
                {
                    // The Contains guard means a repeated add notification leaves item.Imagenes
                    // unchanged instead of listing this image twice.
                    if (!item.Imagenes.Contains(this))
                    {
                        item.Imagenes.Add(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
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
                    // Likewise, removal is skipped when the SKU no longer lists this image, so a
                    // removal already made on the SKU side is not repeated.
                    if (item.Imagenes.Contains(this))
                    {
                        item.Imagenes.Remove(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SKUs", item);
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as FixupEmpresas, using POS.ImagenFondo.
        /// </summary>
        private void FixupPOSsImgFondo(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (e.NewItems != null)
            {
                foreach (POS item in e.NewItems)
                {
                    item.ImagenFondo = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("POSsImgFondo", item);
                    }
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (POS item in e.OldItems)
                {
                    if (ReferenceEquals(item.ImagenFondo, this))
                    {
                        item.ImagenFondo = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("POSsImgFondo", item);
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as FixupEmpresas, using SistemaExterno.Imagen.
        /// </summary>
        private void FixupSistemasExternos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (e.NewItems != null)
            {
                foreach (SistemaExterno item in e.NewItems)
                {
                    item.Imagen = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("SistemasExternos", item);
                    }
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (SistemaExterno item in e.OldItems)
                {
                    if (ReferenceEquals(item.Imagen, this))
                    {
                        item.Imagen = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SistemasExternos", item);
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as FixupEmpresas, but for the Sucursal1 collection, using
        /// Sucursal.ImagenReportes as the back-reference.
        /// </summary>
        private void FixupSucursal1(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (e.NewItems != null)
            {
                foreach (Sucursal item in e.NewItems)
                {
                    item.ImagenReportes = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Sucursal1", item);
                    }
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Sucursal item in e.OldItems)
                {
                    if (ReferenceEquals(item.ImagenReportes, this))
                    {
                        item.ImagenReportes = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Sucursal1", item);
                    }
                }
            }
        }

        /// <summary>
        /// Like FixupEmpresas, but removal here deletes the ProductoImagen and every item also
        /// listens to this image's state changes.
        /// </summary>
        private void FixupProductoImagenes(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (e.NewItems != null)
            {
                foreach (ProductoImagen item in e.NewItems)
                {
                    item.Imagen = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ProductoImagenes", item);
                    }
                    // Subscribed whether or not tracking is on, so each attached ProductoImagen is
                    // notified through its HandleCascadeDelete when this image's tracker changes
                    // state, including to Deleted.
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (ProductoImagen item in e.OldItems)
                {
                    if (ReferenceEquals(item.Imagen, this))
                    {
                        item.Imagen = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ProductoImagenes", item);
                        // Removing a child that already exists in storage marks it deleted rather
                        // than just unlinking it; an Added child was never saved, so it is simply
                        // dropped.
                        if (item.ChangeTracker.State != ObjectState.Added)
                        {
                            item.MarkAsDeleted();
                        }
                    }
                    // Once removed, the child stops listening, so a later deletion of this image
                    // no longer reaches it.
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }

        #endregion

        #endregion
        #region GetHashCode
        /// <summary>
        /// A positive key is the hash itself, for example ID 42 gives 42; ID 0 or below falls back
        /// to the reference-based hash. The conversion to int keeps the low 32 bits when unchecked,
        /// so ID 4294967338 (2^32 + 42) also gives 42.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0)
                return (int)ID;
            else
                return base.GetHashCode();
        }
        #endregion

        

        #region MEMBERS
public Imagen()
        {
            // The field initializer has already set true, so this assignment finds no difference
            // and records nothing, leaving a new instance without any recorded original values.
            ActiveForReplication = true;
        }
/// <summary>
/// Throws InvalidPropertyValueException, naming the property, on the first failed rule, so a failed
/// call may already have rewritten Nombre before it throws.
/// </summary>
public void Validate()
        {
                                                                    // Goes through the Nombre setter: if
                                                                    // StringUtils.TrimOrEmpty returns a different
                                                                    // string, the old one is recorded and an Unchanged
                                                                    // entity becomes Modified; an equal result changes
                                                                    // nothing.
                                                                    Nombre = StringUtils.TrimOrEmpty(Nombre); 
    if (string.IsNullOrEmpty(Nombre)) throw new InvalidPropertyValueException(this, "Nombre");
      // Both a null array and a zero-length array are rejected, so a valid image always carries at
      // least one byte; Thumbnail has no such check.
      if(Img == null || Img.Length == 0) throw new InvalidPropertyValueException(this, "Img");
        // Only entities that IsNewEntity reports as new are forced back to replication-active;
        // existing ones keep whatever value they hold.
        if (this.IsNewEntity()) ActiveForReplication = true;    }

/// <summary>
/// Returns null rather than a list, so a caller gets no unique-key constraints for this entity and
/// must handle null.
/// </summary>
public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return null;        }

        /// <summary>
        /// Plain auto-property: it is not a data member, so it is neither serialized with the
        /// entity nor change-tracked.
        /// </summary>
        public string ImageURL { get; set; }

/// <summary>
/// Equality defers to IsEntityEqual, while the hash code is based on ID; the two should be kept in
/// step when either is changed.
/// </summary>
public override bool Equals(object o)            {                return this.IsEntityEqual(o);            }
        /// <summary>
        /// Returns Nombre as is, which can be null for an image that has never been validated.
        /// </summary>
        public override String ToString()
        {
            return Nombre;
        }

/// <summary>
/// Casting to the enum accepts any int, so a stored code with no matching FormatoImagen member
/// comes back as an unnamed enum value rather than throwing; setting it goes through tFormato's
/// tracked setter.
/// </summary>
public FormatoImagen Formato
        {
            get { return (FormatoImagen) tFormato; }
            set { tFormato = (int) value; }
        }
        #endregion
 
    }
}
