/*
 * Producto is a self-tracking entity that can be serialized with DataContractSerializer. Most
 * scalar setters hand the old value to the ObjectChangeTracker and raise PropertyChanged, which
 * also moves the tracker to Modified unless it is Added or Deleted. Each foreign-key setter and
 * its navigation property keep each other in step. The Fixup methods copy keys, update the other
 * side of the relation where one exists, and start tracking on related objects. Collections are
 * created on first read and send their CollectionChanged events to Fixup handlers; for several of
 * them, deleting this entity cascades to the items. While IsDeserializing is set, that
 * cross-updating is skipped until OnDeserializedMethod turns tracking on, and Validate trims and
 * checks fields before saving.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{    
    /// <summary>
    /// IsReference = true makes DataContractSerializer write object identities, so the
    /// back-references between this entity and its related objects are written as shared references
    /// rather than breaking on cycles. This covers children pointing back here and
    /// ProductoSustituto pointing to another Producto. The KnownType list names the related entity
    /// types the serializer can meet in the navigation members.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(CurvaTalles))]
    [KnownType(typeof(EncuestaResultPreg))]
    [KnownType(typeof(Imagen))]
    [KnownType(typeof(LiquidacionProducto))]
    [KnownType(typeof(ProductoEmpresa))]
    [KnownType(typeof(Producto))]
    [KnownType(typeof(ProductoRelacionado))]
    [KnownType(typeof(ProductoRestriccion))]
    [KnownType(typeof(TalleriaProducto))]
    [KnownType(typeof(Temporada))]
    [KnownType(typeof(TipoProducto))]
    [KnownType(typeof(Unidad))]
    [KnownType(typeof(UnidadGestion))]
    [KnownType(typeof(SKU))]
    [KnownType(typeof(Encuesta))]
    [KnownType(typeof(Mailing))]
    [KnownType(typeof(ValorCategoria))]
    [KnownType(typeof(ProductoImagen))]    
    public class Producto: IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity, IComparable
    {
        #region Primitive Properties

        /// <summary>
        /// Read-only alias of the key, for code that works through the shared entity interfaces. It
        /// is not serialized, because IDProducto already carries the same value.
        /// </summary>
        [IgnoreDataMember]
        public long ID { get { return _iDProducto; } }

        /// <summary>
        /// The key name is hard-coded twice, here and in IDPropertyName. Both must keep matching
        /// the IDProducto property if that key member is renamed.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDProducto"; } }

        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDProducto"; }}

        /// <summary>
        /// This flag and HasOnePropertyID both return true, which matches the single key member
        /// named by the two properties above.
        /// </summary>
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }

        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }

        /// <summary>
        /// Primary key. Unlike the other scalar setters, it records no original value. Once
        /// tracking is on, it may only change while the object is in the Added state.
        /// </summary>
        [DataMember]
        public long IDProducto
        {
            get { return _iDProducto; }
            set
            {
                //COMPAT: SetterIDFromFKandConcurrencyToString               
                if (_iDProducto != value)
                {
                    // Example: a tracked entity in state Unchanged that is given IDProducto 10 in
                    // place of 4 throws here. A new entity in Added state, or one that is not yet
                    // tracked, takes the value. Assigning the value it already has never reaches
                    // this check.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDProducto' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDProducto = value;
                    // OnPropertyChanged reads ChangeTracker, which creates a tracker if none
                    // exists yet. It then marks the state Modified unless the state is Added or
                    // Deleted.
                    OnPropertyChanged("IDProducto");
                }
            }
        }
        private long _iDProducto;
    
        /// <summary>
        /// This is the pattern shared by the plain scalar properties below. When the value really
        /// differs, the old value goes to the tracker, then the field is written, then
        /// OnPropertyChanged raises PropertyChanged and updates the state. Assigning an equal value
        /// does nothing at all, so it records no original and leaves the state alone.
        /// </summary>
        [DataMember]
        public string CodigoOrigen
        {
            get { return _codigoOrigen; }
            set
            {
                //ToStringPartialNotNullable
                if (_codigoOrigen != value)
                {
                    // The original has to be recorded before the field is overwritten; otherwise
                    // the tracker would receive the new value as the original.
                    ChangeTracker.RecordOriginalValue("CodigoOrigen", _codigoOrigen);
                    _codigoOrigen = value;
                    OnPropertyChanged("CodigoOrigen");
                }
            }
        }
        private string _codigoOrigen;
    
        /// <summary>
        /// Validate requires this to be non-empty after trimming. It also limits the length to
        /// UnidadGestion.LargoMaxCodProd when that navigation object is loaded. It is the one
        /// member listed by GetUniqueKeyProperties. Strings compare by content with !=, so an equal
        /// string from another instance is not a change, while a difference in case is.
        /// </summary>
        [DataMember]
        public string CodigoInterno
        {
            get { return _codigoInterno; }
            set
            {
                //ToStringPartialNotNullable
                if (_codigoInterno != value)
                {
                    ChangeTracker.RecordOriginalValue("CodigoInterno", _codigoInterno);
                    _codigoInterno = value;
                    OnPropertyChanged("CodigoInterno");
                }
            }
        }
        private string _codigoInterno;
    
        [DataMember]
        public string DatosTecnicos
        {
            get { return _datosTecnicos; }
            set
            {
                //ToStringPartialNotNullable
                if (_datosTecnicos != value)
                {
                    ChangeTracker.RecordOriginalValue("DatosTecnicos", _datosTecnicos);
                    _datosTecnicos = value;
                    OnPropertyChanged("DatosTecnicos");
                }
            }
        }
        private string _datosTecnicos;
    
        /// <summary>
        /// Descripcion, DescripcionOrigen, DescripcionCompleta and DescripcionAbreviada are trimmed
        /// by Validate, along with Nombre and the two codes. DatosTecnicos, the Dato strings,
        /// CodigoGTINEFactura and URLVideo are left untouched.
        /// </summary>
        [DataMember]
        public string Descripcion
        {
            get { return _descripcion; }
            set
            {
                //ToStringPartialNotNullable
                if (_descripcion != value)
                {
                    ChangeTracker.RecordOriginalValue("Descripcion", _descripcion);
                    _descripcion = value;
                    OnPropertyChanged("Descripcion");
                }
            }
        }
        private string _descripcion;
    
        [DataMember]
        public string DescripcionOrigen
        {
            get { return _descripcionOrigen; }
            set
            {
                //ToStringPartialNotNullable
                if (_descripcionOrigen != value)
                {
                    ChangeTracker.RecordOriginalValue("DescripcionOrigen", _descripcionOrigen);
                    _descripcionOrigen = value;
                    OnPropertyChanged("DescripcionOrigen");
                }
            }
        }
        private string _descripcionOrigen;
    
        [DataMember]
        public string DescripcionCompleta
        {
            get { return _descripcionCompleta; }
            set
            {
                //ToStringPartialNotNullable
                if (_descripcionCompleta != value)
                {
                    ChangeTracker.RecordOriginalValue("DescripcionCompleta", _descripcionCompleta);
                    _descripcionCompleta = value;
                    OnPropertyChanged("DescripcionCompleta");
                }
            }
        }
        private string _descripcionCompleta;
    
        /// <summary>
        /// Validate requires this to be non-empty after trimming and at most 300 characters long.
        /// ToString returns it.
        /// </summary>
        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set
            {
                //ToStringPartialNotNullable
                if (_nombre != value)
                {
                    ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                    _nombre = value;
                    OnPropertyChanged("Nombre");
                }
            }
        }
        private string _nombre;
    
        /// <summary>
        /// The nullable comparison is lifted. Null to null is no change, while null to 0 is a
        /// change, so clearing a value is tracked like any other edit.
        /// </summary>
        [DataMember]
        public Nullable<double> Peso
        {
            get { return _peso; }
            set
            {
                //SetterToStringPartial                
                if (_peso != value)
                {
                    ChangeTracker.RecordOriginalValue("Peso", _peso);
                    _peso = value;
                    OnPropertyChanged("Peso");
                }
            }
        }
        private Nullable<double> _peso;
    
        /// <summary>
        /// When this is false, Validate drops the Talleria reference. FixupTalleria then also sets
        /// IDTalleria to null.
        /// </summary>
        [DataMember]
        public bool RequiereTalle
        {
            get { return _requiereTalle; }
            set
            {
                //SetterToStringPartialBool
                if (_requiereTalle != value)
                {
                    ChangeTracker.RecordOriginalValue("RequiereTalle", _requiereTalle);
                    _requiereTalle = value;
                    OnPropertyChanged("RequiereTalle");
                }
            }
        }
        private bool _requiereTalle;
    
        [DataMember]
        public bool UsaLote
        {
            get { return _usaLote; }
            set
            {
                //SetterToStringPartialBool
                if (_usaLote != value)
                {
                    ChangeTracker.RecordOriginalValue("UsaLote", _usaLote);
                    _usaLote = value;
                    OnPropertyChanged("UsaLote");
                }
            }
        }
        private bool _usaLote;
    
        [DataMember]
        public bool StockANivelProducto
        {
            get { return _stockANivelProducto; }
            set
            {
                //SetterToStringPartialBool
                if (_stockANivelProducto != value)
                {
                    ChangeTracker.RecordOriginalValue("StockANivelProducto", _stockANivelProducto);
                    _stockANivelProducto = value;
                    OnPropertyChanged("StockANivelProducto");
                }
            }
        }
        private bool _stockANivelProducto;
    
        /// <summary>
        /// Foreign-key setter for the nullable references. When the new key disagrees with a loaded
        /// navigation object, that object is dropped first, so key and reference never point at
        /// different rows. This step is skipped during deserialization, so the values read from the
        /// stream are stored as they come.
        /// </summary>
        [DataMember]
        public Nullable<long> IDProductoSustituto
        {
            get { return _iDProductoSustituto; }
            set
            {
                //CompatSetterIDFromFKAndoNewStateNullable
                if (_iDProductoSustituto != value)
                {
                    ChangeTracker.RecordOriginalValue("IDProductoSustituto", _iDProductoSustituto);
                    if (!IsDeserializing)
                    {
                        // Trace: ProductoSustituto has IDProducto 5 and this setter receives 8.
                        // The setter first records 5, then sets ProductoSustituto to null.
                        // FixupProductoSustituto then removes this entity from the old product's
                        // ProductosQueSustituye and, the reference now being null, re-enters this
                        // setter with null. Control returns here, the field becomes 8, and no
                        // reference stays loaded.
                        if (ProductoSustituto != null && ProductoSustituto.IDProducto != value)
                        {
                            ProductoSustituto = null;
                        }
                    }
                    _iDProductoSustituto = value;
                    OnPropertyChanged("IDProductoSustituto");
                }
            }
        }
        private Nullable<long> _iDProductoSustituto;
    
        /// <summary>
        /// Same key-versus-reference rule as IDProductoSustituto, checked against
        /// Talleria.IDTalleria.
        /// </summary>
        [DataMember]
        public Nullable<long> IDTalleria
        {
            get { return _iDTalleria; }
            set
            {
                //CompatSetterIDFromFKAndoNewStateNullable
                if (_iDTalleria != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTalleria", _iDTalleria);
                    if (!IsDeserializing)
                    {
                        if (Talleria != null && Talleria.IDTalleria != value)
                        {
                            Talleria = null;
                        }
                    }
                    _iDTalleria = value;
                    OnPropertyChanged("IDTalleria");
                }
            }
        }
        private Nullable<long> _iDTalleria;
    
        /// <summary>
        /// Same rule, checked against Temporada.IDTemporada. TemporadaString uses the loaded
        /// Temporada, not this key.
        /// </summary>
        [DataMember]
        public Nullable<long> IDTemporada
        {
            get { return _iDTemporada; }
            set
            {
                //CompatSetterIDFromFKAndoNewStateNullable
                if (_iDTemporada != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTemporada", _iDTemporada);
                    if (!IsDeserializing)
                    {
                        if (Temporada != null && Temporada.IDTemporada != value)
                        {
                            Temporada = null;
                        }
                    }
                    _iDTemporada = value;
                    OnPropertyChanged("IDTemporada");
                }
            }
        }
        private Nullable<long> _iDTemporada;
    
        /// <summary>
        /// Non-nullable key with the same rule. Dropping a mismatched TipoProducto does not reset
        /// the key, because FixupTipoProducto never clears it; the field then simply takes the new
        /// value. Validate requires this to be non-zero unless TipoProducto is loaded.
        /// </summary>
        [DataMember]
        public long IDTipoProducto
        {
            get { return _iDTipoProducto; }
            set
            {
                //CompatSetterIDFromFKandConcurrency
                if (_iDTipoProducto != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoProducto", _iDTipoProducto);
                    if (!IsDeserializing)
                    {
                        // Trace: TipoProducto has IDTipoProducto 2 and the setter receives 3.
                        // Setting TipoProducto to null removes this entity from the old object's
                        // Productos and leaves the key at 2. The field then becomes 3.
                        if (TipoProducto != null && TipoProducto.IDTipoProducto != value)
                        {
                            TipoProducto = null;
                        }
                    }
                    _iDTipoProducto = value;
                    OnPropertyChanged("IDTipoProducto");
                }
            }
        }
        private long _iDTipoProducto;
    
        /// <summary>
        /// Same rule, checked against UnidadGestion.IDUnidadGestion. Validate requires either this
        /// key to be non-zero or UnidadGestion to be loaded.
        /// </summary>
        [DataMember]
        public long IDUnidadGestion
        {
            get { return _iDUnidadGestion; }
            set
            {
                //CompatSetterIDFromFKandConcurrency
                if (_iDUnidadGestion != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUnidadGestion", _iDUnidadGestion);
                    if (!IsDeserializing)
                    {
                        if (UnidadGestion != null && UnidadGestion.IDUnidadGestion != value)
                        {
                            UnidadGestion = null;
                        }
                    }
                    _iDUnidadGestion = value;
                    OnPropertyChanged("IDUnidadGestion");
                }
            }
        }
        private long _iDUnidadGestion;
    
        /// <summary>
        /// Checked against UnidadMedida.IDUnidad. IDUnidadVtaDefecto and IDUnidadStockDefecto below
        /// follow the same rule against their own Unidad references, but only this one is required
        /// by Validate.
        /// </summary>
        [DataMember]
        public long IDUnidadMedida
        {
            get { return _iDUnidadMedida; }
            set
            {
                //CompatSetterIDFromFKandConcurrency
                if (_iDUnidadMedida != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUnidadMedida", _iDUnidadMedida);
                    if (!IsDeserializing)
                    {
                        if (UnidadMedida != null && UnidadMedida.IDUnidad != value)
                        {
                            UnidadMedida = null;
                        }
                    }
                    _iDUnidadMedida = value;
                    OnPropertyChanged("IDUnidadMedida");
                }
            }
        }
        private long _iDUnidadMedida;
    
        [DataMember]
        public long IDUnidadVtaDefecto
        {
            get { return _iDUnidadVtaDefecto; }
            set
            {
                //CompatSetterIDFromFKandConcurrency
                if (_iDUnidadVtaDefecto != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUnidadVtaDefecto", _iDUnidadVtaDefecto);
                    if (!IsDeserializing)
                    {
                        if (UnidadVtaDefecto != null && UnidadVtaDefecto.IDUnidad != value)
                        {
                            UnidadVtaDefecto = null;
                        }
                    }
                    _iDUnidadVtaDefecto = value;
                    OnPropertyChanged("IDUnidadVtaDefecto");
                }
            }
        }
        private long _iDUnidadVtaDefecto;
    
        [DataMember]
        public long IDUnidadStockDefecto
        {
            get { return _iDUnidadStockDefecto; }
            set
            {
                //CompatSetterIDFromFKandConcurrency
                if (_iDUnidadStockDefecto != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUnidadStockDefecto", _iDUnidadStockDefecto);
                    if (!IsDeserializing)
                    {
                        if (UnidadStockDefecto != null && UnidadStockDefecto.IDUnidad != value)
                        {
                            UnidadStockDefecto = null;
                        }
                    }
                    _iDUnidadStockDefecto = value;
                    OnPropertyChanged("IDUnidadStockDefecto");
                }
            }
        }
        private long _iDUnidadStockDefecto;
    
        /// <summary>
        /// Checked against ImagenPrincipal.IDImagen. This single reference is separate from the
        /// Imagenes collection.
        /// </summary>
        [DataMember]
        public Nullable<long> IDImagenPrincipal
        {
            get { return _iDImagenPrincipal; }
            set
            {
                //CompatSetterIDFromFKAndoNewStateNullable
                if (_iDImagenPrincipal != value)
                {
                    ChangeTracker.RecordOriginalValue("IDImagenPrincipal", _iDImagenPrincipal);
                    if (!IsDeserializing)
                    {
                        if (ImagenPrincipal != null && ImagenPrincipal.IDImagen != value)
                        {
                            ImagenPrincipal = null;
                        }
                    }
                    _iDImagenPrincipal = value;
                    OnPropertyChanged("IDImagenPrincipal");
                }
            }
        }
        private Nullable<long> _iDImagenPrincipal;
    
        /// <summary>
        /// Same rule, checked against CurvaTalles.IDCurvaTalles.
        /// </summary>
        [DataMember]
        public Nullable<long> IDCurvaTalles
        {
            get { return _iDCurvaTalles; }
            set
            {
                //CompatSetterIDFromFKAndoNewStateNullable
                if (_iDCurvaTalles != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCurvaTalles", _iDCurvaTalles);
                    if (!IsDeserializing)
                    {
                        if (CurvaTalles != null && CurvaTalles.IDCurvaTalles != value)
                        {
                            CurvaTalles = null;
                        }
                    }
                    _iDCurvaTalles = value;
                    OnPropertyChanged("IDCurvaTalles");
                }
            }
        }
        private Nullable<long> _iDCurvaTalles;
    
        /// <summary>
        /// The audit fields are plain tracked values. Nothing in this class fills them, so their
        /// values come from callers or from the stream.
        /// </summary>
        [DataMember]
        public long UsrCreacion
        {
            get { return _usrCreacion; }
            set
            {
                //SetterConcurrency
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
        /// DateTime equality compares ticks and ignores Kind. Assigning the same instant with a
        /// different Kind is therefore not recorded as a change.
        /// </summary>
        [DataMember]
        public System.DateTime FechaCreacion
        {
            get { return _fechaCreacion; }
            set
            {
                //SetterToStringPartialDate
                if (_fechaCreacion != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaCreacion", _fechaCreacion);
                    _fechaCreacion = value;
                    OnPropertyChanged("FechaCreacion");
                }
            }
        }
        private System.DateTime _fechaCreacion;
    
        [DataMember]
        public Nullable<long> UsrModificacion
        {
            get { return _usrModificacion; }
            set
            {
                //SetterConcurrencyNullable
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
        public Nullable<System.DateTime> FechaModificacion
        {
            get { return _fechaModificacion; }
            set
            {
                //SetterToStringPartialDateNullable
                if (_fechaModificacion != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaModificacion", _fechaModificacion);
                    _fechaModificacion = value;
                    OnPropertyChanged("FechaModificacion");
                }
            }
        }
        private Nullable<System.DateTime> _fechaModificacion;
    
        /// <summary>
        /// Dato1 to Dato3 are nullable numbers and Dato4 to Dato6 are strings. All are tracked like
        /// the other scalars, and nothing in this class reads them.
        /// </summary>
        [DataMember]
        public Nullable<double> Dato1
        {
            get { return _dato1; }
            set
            {
                //SetterToStringPartial                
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
                //SetterToStringPartial                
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
                //SetterToStringPartial                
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
                //ToStringPartialNotNullable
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
                //ToStringPartialNotNullable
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
                //ToStringPartialNotNullable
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
        /// Arrays compare by reference with !=. A new array holding the same bytes still counts as
        /// a change and is recorded; only assigning the same array instance is skipped.
        /// </summary>
        [DataMember]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                //SetterConcurrency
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
        /// A plain flag. Setting it goes through the usual Modified transition only; it does not
        /// move the tracker to Deleted, and neither Validate nor the fixups read it.
        /// </summary>
        [DataMember]
        public bool Borrado
        {
            get { return _borrado; }
            set
            {
                //SetterToStringPartialBool
                if (_borrado != value)
                {
                    ChangeTracker.RecordOriginalValue("Borrado", _borrado);
                    _borrado = value;
                    OnPropertyChanged("Borrado");
                }
            }
        }
        private bool _borrado;
    
        [DataMember]
        public bool CambiarDescripcion
        {
            get { return _cambiarDescripcion; }
            set
            {
                //SetterToStringPartialBool
                if (_cambiarDescripcion != value)
                {
                    ChangeTracker.RecordOriginalValue("CambiarDescripcion", _cambiarDescripcion);
                    _cambiarDescripcion = value;
                    OnPropertyChanged("CambiarDescripcion");
                }
            }
        }
        private bool _cambiarDescripcion;
    
        [DataMember]
        public bool CambiarPrecio
        {
            get { return _cambiarPrecio; }
            set
            {
                //SetterToStringPartialBool
                if (_cambiarPrecio != value)
                {
                    ChangeTracker.RecordOriginalValue("CambiarPrecio", _cambiarPrecio);
                    _cambiarPrecio = value;
                    OnPropertyChanged("CambiarPrecio");
                }
            }
        }
        private bool _cambiarPrecio;
    
        /// <summary>
        /// Integer backing value that is serialized. Temporalidad casts to and from it, and the
        /// constructor sets it through Temporalidad.
        /// </summary>
        [DataMember]
        public int tTemporalidad
        {
            get { return _tTemporalidad; }
            set
            {
                //SetterToStringPartial
                if (_tTemporalidad != value)
                {
                    ChangeTracker.RecordOriginalValue("tTemporalidad", _tTemporalidad);
                    _tTemporalidad = value;
                    OnPropertyChanged("tTemporalidad");
                }
            }
        }
        private int _tTemporalidad;
    
        /// <summary>
        /// The constructor sets this to true, as it does ContabilizaStockDefecto,
        /// HabilitadoCanalesWeb and EstadisticaReportes. The other booleans start false.
        /// </summary>
        [DataMember]
        public bool TemporadaANivelProducto
        {
            get { return _temporadaANivelProducto; }
            set
            {
                //SetterToStringPartialBool
                if (_temporadaANivelProducto != value)
                {
                    ChangeTracker.RecordOriginalValue("TemporadaANivelProducto", _temporadaANivelProducto);
                    _temporadaANivelProducto = value;
                    OnPropertyChanged("TemporadaANivelProducto");
                }
            }
        }
        private bool _temporadaANivelProducto;
    
        [DataMember]
        public string DescripcionAbreviada
        {
            get { return _descripcionAbreviada; }
            set
            {
                //ToStringPartialNotNullable
                if (_descripcionAbreviada != value)
                {
                    ChangeTracker.RecordOriginalValue("DescripcionAbreviada", _descripcionAbreviada);
                    _descripcionAbreviada = value;
                    OnPropertyChanged("DescripcionAbreviada");
                }
            }
        }
        private string _descripcionAbreviada;
    
        [DataMember]
        public bool ContabilizaStockDefecto
        {
            get { return _contabilizaStockDefecto; }
            set
            {
                //SetterToStringPartialBool
                if (_contabilizaStockDefecto != value)
                {
                    ChangeTracker.RecordOriginalValue("ContabilizaStockDefecto", _contabilizaStockDefecto);
                    _contabilizaStockDefecto = value;
                    OnPropertyChanged("ContabilizaStockDefecto");
                }
            }
        }
        private bool _contabilizaStockDefecto;
    
        [DataMember]
        public string CodigoGTINEFactura
        {
            get { return _codigoGTINEFactura; }
            set
            {
                //ToStringPartialNotNullable
                if (_codigoGTINEFactura != value)
                {
                    ChangeTracker.RecordOriginalValue("CodigoGTINEFactura", _codigoGTINEFactura);
                    _codigoGTINEFactura = value;
                    OnPropertyChanged("CodigoGTINEFactura");
                }
            }
        }
        private string _codigoGTINEFactura;
    
        [DataMember]
        public bool HabilitadoCanalesWeb
        {
            get { return _habilitadoCanalesWeb; }
            set
            {
                //SetterToStringPartialBool
                if (_habilitadoCanalesWeb != value)
                {
                    ChangeTracker.RecordOriginalValue("HabilitadoCanalesWeb", _habilitadoCanalesWeb);
                    _habilitadoCanalesWeb = value;
                    OnPropertyChanged("HabilitadoCanalesWeb");
                }
            }
        }
        private bool _habilitadoCanalesWeb;
    
        [DataMember]
        public string URLVideo
        {
            get { return _uRLVideo; }
            set
            {
                //ToStringPartialNotNullable
                if (_uRLVideo != value)
                {
                    ChangeTracker.RecordOriginalValue("URLVideo", _uRLVideo);
                    _uRLVideo = value;
                    OnPropertyChanged("URLVideo");
                }
            }
        }
        private string _uRLVideo;
    
        [DataMember]
        public Nullable<int> RubroInterfazShopping
        {
            get { return _rubroInterfazShopping; }
            set
            {
                //SetterToStringPartialNullable                
                if (_rubroInterfazShopping != value)
                {
                    ChangeTracker.RecordOriginalValue("RubroInterfazShopping", _rubroInterfazShopping);
                    _rubroInterfazShopping = value;
                    OnPropertyChanged("RubroInterfazShopping");
                }
            }
        }
        private Nullable<int> _rubroInterfazShopping;
    
        [DataMember]
        public bool EstadisticaReportes
        {
            get { return _estadisticaReportes; }
            set
            {
                //SetterToStringPartialBool
                if (_estadisticaReportes != value)
                {
                    ChangeTracker.RecordOriginalValue("EstadisticaReportes", _estadisticaReportes);
                    _estadisticaReportes = value;
                    OnPropertyChanged("EstadisticaReportes");
                }
            }
        }
        private bool _estadisticaReportes;

        #endregion

        #region Navigation Properties

        /// <summary>
        /// This is the pattern shared by the single-valued navigation properties. The new instance
        /// is stored, then the matching Fixup method updates the other side, copies the key and
        /// updates the original-value record. A PropertyChanged follows without changing the state.
        /// With ManualPropertySet on, only the field is written: no fixup, no key copy, no
        /// notification, and previousValue stays null.
        /// </summary>
        [DataMember]
        public CurvaTalles CurvaTalles
        {
            get { return _curvaTalles; }
            set
            {
                // ReferenceEquals decides, not Equals. A different instance that IsEntityEqual
                // would call equal still goes through the fixup.
                if (!ReferenceEquals(_curvaTalles, value))
                {
                    CurvaTalles previousValue = null;
                    // The previous value is captured only when the fixup will run, because only
                    // the fixup uses it.
                    if (!ChangeTracker.ManualPropertySet) previousValue = _curvaTalles;
                    _curvaTalles = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupCurvaTalles(previousValue);
                        OnNavigationPropertyChanged("CurvaTalles");
                    }
                }
            }
        }
        private CurvaTalles _curvaTalles; 

        /// <summary>
        /// This is the pattern shared by all navigation collections. The getter creates an empty
        /// TrackableCollection on first read and subscribes the Fixup handler, so reading never
        /// returns null. Items added or removed later then reach the handler through
        /// CollectionChanged.
        /// </summary>
        [DataMember]
        public TrackableCollection<EncuestaResultPreg> ResultadosPreguntasEncuesta
        {
            get
            {
                if (_resultadosPreguntasEncuesta == null)
                {
                    _resultadosPreguntasEncuesta = new TrackableCollection<EncuestaResultPreg>();
                    _resultadosPreguntasEncuesta.CollectionChanged += FixupResultadosPreguntasEncuesta;
                }
                return _resultadosPreguntasEncuesta;
            }
            set
            {
                if (!ReferenceEquals(_resultadosPreguntasEncuesta, value))
                {
                    // Replacing a whole collection is refused while tracking is on, unless
                    // ManualPropertySet is set. Items already in the new collection raise no
                    // CollectionChanged, so they would not be linked back or recorded as
                    // additions.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_resultadosPreguntasEncuesta != null)
                    {
                        // The handler moves from the old collection to the new one, so later edits
                        // to the detached old collection no longer touch this entity.
                        _resultadosPreguntasEncuesta.CollectionChanged -= FixupResultadosPreguntasEncuesta;
                    }
                    _resultadosPreguntasEncuesta = value;
                    if (_resultadosPreguntasEncuesta != null)
                    {
                        _resultadosPreguntasEncuesta.CollectionChanged += FixupResultadosPreguntasEncuesta;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ResultadosPreguntasEncuesta");
                }
            }
        }
        private TrackableCollection<EncuestaResultPreg> _resultadosPreguntasEncuesta;

        /// <summary>
        /// Kept in step with the Imagen's ProductosImagenPrincipal collection by
        /// FixupImagenPrincipal.
        /// </summary>
        [DataMember]
        public Imagen ImagenPrincipal
        {
            get { return _imagenPrincipal; }
            set
            {
                if (!ReferenceEquals(_imagenPrincipal, value))
                {
                    Imagen previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _imagenPrincipal;
                    _imagenPrincipal = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupImagenPrincipal(previousValue);
                        OnNavigationPropertyChanged("ImagenPrincipal");
                    }
                }
            }
        }
        private Imagen _imagenPrincipal; 

        /// <summary>
        /// Plain child collection. Items get this entity as their Producto, and there is no cascade
        /// wiring, so deleting this entity only unlinks them.
        /// </summary>
        [DataMember]
        public TrackableCollection<LiquidacionProducto> LiquidacionesProducto
        {
            get
            {
                if (_liquidacionesProducto == null)
                {
                    _liquidacionesProducto = new TrackableCollection<LiquidacionProducto>();
                    _liquidacionesProducto.CollectionChanged += FixupLiquidacionesProducto;
                }
                return _liquidacionesProducto;
            }
            set
            {
                if (!ReferenceEquals(_liquidacionesProducto, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_liquidacionesProducto != null)
                    {
                        _liquidacionesProducto.CollectionChanged -= FixupLiquidacionesProducto;
                    }
                    _liquidacionesProducto = value;
                    if (_liquidacionesProducto != null)
                    {
                        _liquidacionesProducto.CollectionChanged += FixupLiquidacionesProducto;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("LiquidacionesProducto");
                }
            }
        }
        private TrackableCollection<LiquidacionProducto> _liquidacionesProducto;

        /// <summary>
        /// Cascade collection. Besides the fixup handler, each item's HandleCascadeDelete listens
        /// to this entity's ObjectStateChanging, so every item is notified when this entity moves
        /// to Deleted. The setter moves those subscriptions together with the collection handler.
        /// </summary>
        [DataMember]
        public TrackableCollection<ProductoEmpresa> ProductosEmpresa
        {
            get
            {
                if (_productosEmpresa == null)
                {
                    _productosEmpresa = new TrackableCollection<ProductoEmpresa>();
                    _productosEmpresa.CollectionChanged += FixupProductosEmpresa;
                }
                return _productosEmpresa;
            }
            set
            {
                if (!ReferenceEquals(_productosEmpresa, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_productosEmpresa != null)
                    {
                        _productosEmpresa.CollectionChanged -= FixupProductosEmpresa;
                        foreach (var item in _productosEmpresa)
                        {
                            // Unsubscribing the old items keeps the entities of a detached
                            // collection from being deleted along with this one.
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _productosEmpresa = value;
                    if (_productosEmpresa != null)
                    {
                        _productosEmpresa.CollectionChanged += FixupProductosEmpresa;
                        foreach (var item in _productosEmpresa)
                        {
                            // Items that arrive in the new collection are wired here, because
                            // FixupProductosEmpresa wires only items added later.
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ProductosEmpresa");
                }
            }
        }
        private TrackableCollection<ProductoEmpresa> _productosEmpresa;

        /// <summary>
        /// Inverse side of ProductoSustituto on this same type. It holds the products whose
        /// ProductoSustituto is this one, and FixupProductosQueSustituye and FixupProductoSustituto
        /// keep the two sides in step.
        /// </summary>
        [DataMember]
        public TrackableCollection<Producto> ProductosQueSustituye
        {
            get
            {
                if (_productosQueSustituye == null)
                {
                    _productosQueSustituye = new TrackableCollection<Producto>();
                    _productosQueSustituye.CollectionChanged += FixupProductosQueSustituye;
                }
                return _productosQueSustituye;
            }
            set
            {
                if (!ReferenceEquals(_productosQueSustituye, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_productosQueSustituye != null)
                    {
                        _productosQueSustituye.CollectionChanged -= FixupProductosQueSustituye;
                    }
                    _productosQueSustituye = value;
                    if (_productosQueSustituye != null)
                    {
                        _productosQueSustituye.CollectionChanged += FixupProductosQueSustituye;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ProductosQueSustituye");
                }
            }
        }
        private TrackableCollection<Producto> _productosQueSustituye;

        /// <summary>
        /// Self-reference to another Producto. Validate refuses a substitute that equals this
        /// entity.
        /// </summary>
        [DataMember]
        public Producto ProductoSustituto
        {
            get { return _productoSustituto; }
            set
            {
                // Re-assigning the same instance does nothing. This is what ends the round trip
                // when FixupProductosQueSustituye on the other product sets this property back to
                // the same object.
                if (!ReferenceEquals(_productoSustituto, value))
                {
                    Producto previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _productoSustituto;
                    _productoSustituto = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupProductoSustituto(previousValue);
                        OnNavigationPropertyChanged("ProductoSustituto");
                    }
                }
            }
        }
        private Producto _productoSustituto; 

        /// <summary>
        /// Links in which this entity is ProductoOrigen; ProductosRelacionadosDestino holds the
        /// links in which it is ProductoDestino. Both are cascade collections. Removing a link from
        /// either one also marks it deleted unless it is in Added state.
        /// </summary>
        [DataMember]
        public TrackableCollection<ProductoRelacionado> ProductosRelacionadosOrigen
        {
            get
            {
                if (_productosRelacionadosOrigen == null)
                {
                    _productosRelacionadosOrigen = new TrackableCollection<ProductoRelacionado>();
                    _productosRelacionadosOrigen.CollectionChanged += FixupProductosRelacionadosOrigen;
                }
                return _productosRelacionadosOrigen;
            }
            set
            {
                if (!ReferenceEquals(_productosRelacionadosOrigen, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_productosRelacionadosOrigen != null)
                    {
                        _productosRelacionadosOrigen.CollectionChanged -= FixupProductosRelacionadosOrigen;
                        foreach (var item in _productosRelacionadosOrigen)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _productosRelacionadosOrigen = value;
                    if (_productosRelacionadosOrigen != null)
                    {
                        _productosRelacionadosOrigen.CollectionChanged += FixupProductosRelacionadosOrigen;
                        foreach (var item in _productosRelacionadosOrigen)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ProductosRelacionadosOrigen");
                }
            }
        }
        private TrackableCollection<ProductoRelacionado> _productosRelacionadosOrigen;

        [DataMember]
        public TrackableCollection<ProductoRelacionado> ProductosRelacionadosDestino
        {
            get
            {
                if (_productosRelacionadosDestino == null)
                {
                    _productosRelacionadosDestino = new TrackableCollection<ProductoRelacionado>();
                    _productosRelacionadosDestino.CollectionChanged += FixupProductosRelacionadosDestino;
                }
                return _productosRelacionadosDestino;
            }
            set
            {
                if (!ReferenceEquals(_productosRelacionadosDestino, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_productosRelacionadosDestino != null)
                    {
                        _productosRelacionadosDestino.CollectionChanged -= FixupProductosRelacionadosDestino;
                        foreach (var item in _productosRelacionadosDestino)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _productosRelacionadosDestino = value;
                    if (_productosRelacionadosDestino != null)
                    {
                        _productosRelacionadosDestino.CollectionChanged += FixupProductosRelacionadosDestino;
                        foreach (var item in _productosRelacionadosDestino)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ProductosRelacionadosDestino");
                }
            }
        }
        private TrackableCollection<ProductoRelacionado> _productosRelacionadosDestino;

        /// <summary>
        /// Cascade collection. A removed item is only detached, not marked deleted.
        /// </summary>
        [DataMember]
        public TrackableCollection<ProductoRestriccion> Restricciones
        {
            get
            {
                if (_restricciones == null)
                {
                    _restricciones = new TrackableCollection<ProductoRestriccion>();
                    _restricciones.CollectionChanged += FixupRestricciones;
                }
                return _restricciones;
            }
            set
            {
                if (!ReferenceEquals(_restricciones, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_restricciones != null)
                    {
                        _restricciones.CollectionChanged -= FixupRestricciones;
                        foreach (var item in _restricciones)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _restricciones = value;
                    if (_restricciones != null)
                    {
                        _restricciones.CollectionChanged += FixupRestricciones;
                        foreach (var item in _restricciones)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Restricciones");
                }
            }
        }
        private TrackableCollection<ProductoRestriccion> _restricciones;

        /// <summary>
        /// Validate drops this when RequiereTalle is false.
        /// </summary>
        [DataMember]
        public TalleriaProducto Talleria
        {
            get { return _talleria; }
            set
            {
                if (!ReferenceEquals(_talleria, value))
                {
                    TalleriaProducto previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _talleria;
                    _talleria = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTalleria(previousValue);
                        OnNavigationPropertyChanged("Talleria");
                    }
                }
            }
        }
        private TalleriaProducto _talleria; 

        /// <summary>
        /// TemporadaString shows this object's Nombre when it is loaded.
        /// </summary>
        [DataMember]
        public Temporada Temporada
        {
            get { return _temporada; }
            set
            {
                if (!ReferenceEquals(_temporada, value))
                {
                    Temporada previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _temporada;
                    _temporada = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTemporada(previousValue);
                        OnNavigationPropertyChanged("Temporada");
                    }
                }
            }
        }
        private Temporada _temporada;

        /// <summary>
        /// Validate requires either this reference or a non-zero IDTipoProducto.
        /// </summary>
        [DataMember]
        public TipoProducto TipoProducto
        {
            get { return _tipoProducto; }
            set
            {
                if (!ReferenceEquals(_tipoProducto, value))
                {
                    TipoProducto previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _tipoProducto;
                    _tipoProducto = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTipoProducto(previousValue);
                        OnNavigationPropertyChanged("TipoProducto");
                    }
                }
            }
        }
        private TipoProducto _tipoProducto;

        /// <summary>
        /// UnidadMedida, UnidadVtaDefecto and UnidadStockDefecto all reference Unidad. Their fixups
        /// only copy IDUnidad into the matching key and touch no collection on the Unidad side.
        /// Clearing any of them leaves its key unchanged.
        /// </summary>
        [DataMember]
        public Unidad UnidadMedida
        {
            get { return _unidadMedida; }
            set
            {
                if (!ReferenceEquals(_unidadMedida, value))
                {
                    Unidad previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _unidadMedida;
                    _unidadMedida = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUnidadMedida(previousValue);
                        OnNavigationPropertyChanged("UnidadMedida");
                    }
                }
            }
        }
        private Unidad _unidadMedida; 

        [DataMember]
        public Unidad UnidadVtaDefecto
        {
            get { return _unidadVtaDefecto; }
            set
            {
                if (!ReferenceEquals(_unidadVtaDefecto, value))
                {
                    Unidad previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _unidadVtaDefecto;
                    _unidadVtaDefecto = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUnidadVtaDefecto(previousValue);
                        OnNavigationPropertyChanged("UnidadVtaDefecto");
                    }
                }
            }
        }
        private Unidad _unidadVtaDefecto; 

        [DataMember]
        public Unidad UnidadStockDefecto
        {
            get { return _unidadStockDefecto; }
            set
            {
                if (!ReferenceEquals(_unidadStockDefecto, value))
                {
                    Unidad previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _unidadStockDefecto;
                    _unidadStockDefecto = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUnidadStockDefecto(previousValue);
                        OnNavigationPropertyChanged("UnidadStockDefecto");
                    }
                }
            }
        }
        private Unidad _unidadStockDefecto; 

        /// <summary>
        /// Supplies LargoMaxCodProd for Validate's length check on CodigoInterno.
        /// </summary>
        [DataMember]
        public UnidadGestion UnidadGestion
        {
            get { return _unidadGestion; }
            set
            {
                if (!ReferenceEquals(_unidadGestion, value))
                {
                    UnidadGestion previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _unidadGestion;
                    _unidadGestion = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUnidadGestion(previousValue);
                        OnNavigationPropertyChanged("UnidadGestion");
                    }
                }
            }
        }
        private UnidadGestion _unidadGestion;

        /// <summary>
        /// Cascade collection. TieneSKUs reads it.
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
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_sKUs != null)
                    {
                        _sKUs.CollectionChanged -= FixupSKUs;
                        foreach (var item in _sKUs)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _sKUs = value;
                    if (_sKUs != null)
                    {
                        _sKUs.CollectionChanged += FixupSKUs;
                        foreach (var item in _sKUs)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("SKUs");
                }
            }
        }
        private TrackableCollection<SKU> _sKUs;

        /// <summary>
        /// Many-to-many. The fixup keeps item.Productos in step instead of setting a single
        /// back-reference, and there is no cascade wiring.
        /// </summary>
        [DataMember]
        public TrackableCollection<Encuesta> Encuestas
        {
            get
            {
                if (_encuestas == null)
                {
                    _encuestas = new TrackableCollection<Encuesta>();
                    _encuestas.CollectionChanged += FixupEncuestas;
                }
                return _encuestas;
            }
            set
            {
                if (!ReferenceEquals(_encuestas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_encuestas != null)
                    {
                        _encuestas.CollectionChanged -= FixupEncuestas;
                    }
                    _encuestas = value;
                    if (_encuestas != null)
                    {
                        _encuestas.CollectionChanged += FixupEncuestas;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Encuestas");
                }
            }
        }
        private TrackableCollection<Encuesta> _encuestas;

        [DataMember]
        public TrackableCollection<Mailing> Mailings
        {
            get
            {
                if (_mailings == null)
                {
                    _mailings = new TrackableCollection<Mailing>();
                    _mailings.CollectionChanged += FixupMailings;
                }
                return _mailings;
            }
            set
            {
                if (!ReferenceEquals(_mailings, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_mailings != null)
                    {
                        _mailings.CollectionChanged -= FixupMailings;
                    }
                    _mailings = value;
                    if (_mailings != null)
                    {
                        _mailings.CollectionChanged += FixupMailings;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Mailings");
                }
            }
        }
        private TrackableCollection<Mailing> _mailings;

        /// <summary>
        /// Many-to-many like Encuestas. GetValorCategoria searches this collection by IDCategoria.
        /// </summary>
        [DataMember]
        public TrackableCollection<ValorCategoria> ValoresCategoria
        {
            get
            {
                if (_valoresCategoria == null)
                {
                    _valoresCategoria = new TrackableCollection<ValorCategoria>();
                    _valoresCategoria.CollectionChanged += FixupValoresCategoria;
                }
                return _valoresCategoria;
            }
            set
            {
                if (!ReferenceEquals(_valoresCategoria, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_valoresCategoria != null)
                    {
                        _valoresCategoria.CollectionChanged -= FixupValoresCategoria;
                    }
                    _valoresCategoria = value;
                    if (_valoresCategoria != null)
                    {
                        _valoresCategoria.CollectionChanged += FixupValoresCategoria;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ValoresCategoria");
                }
            }
        }
        private TrackableCollection<ValorCategoria> _valoresCategoria;

        /// <summary>
        /// Cascade collection. Removing an item that is not in Added state also marks it deleted.
        /// </summary>
        [DataMember]
        public TrackableCollection<ProductoImagen> Imagenes
        {
            get
            {
                if (_imagenes == null)
                {
                    _imagenes = new TrackableCollection<ProductoImagen>();
                    _imagenes.CollectionChanged += FixupImagenes;
                }
                return _imagenes;
            }
            set
            {
                if (!ReferenceEquals(_imagenes, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_imagenes != null)
                    {
                        _imagenes.CollectionChanged -= FixupImagenes;
                        foreach (var item in _imagenes)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _imagenes = value;
                    if (_imagenes != null)
                    {
                        _imagenes.CollectionChanged += FixupImagenes;
                        foreach (var item in _imagenes)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Imagenes");
                }
            }
        }
        private TrackableCollection<ProductoImagen> _imagenes;

        #endregion

        #region ChangeTracking

        /// <summary>
        /// Called by the scalar setters. Any real change moves the tracker to Modified, except that
        /// Added stays Added and Deleted stays Deleted. Example: in state Unchanged, changing
        /// Nombre gives Modified; in state Added, the state remains Added.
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
        /// Navigation changes only notify listeners and leave the state alone. The fixups record
        /// them instead, through OriginalValues and the collection addition and removal records.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Explicit interface implementation over a private event, so subscribing requires an
        /// INotifyPropertyChanged reference to the entity.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Created on first read, so any setter or fixup that reads it brings a tracker into being.
        /// The getter and the setter both keep HandleObjectStateChanging subscribed to whichever
        /// tracker is current, moving that one subscription when a tracker is assigned.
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

        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // On a move to Deleted, all navigation links are cut, so related objects stop listing
            // or pointing to the deleted entity. Other state changes are ignored.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        // This entity type is the dependent end in at least one association that performs cascade deletes.
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Only a move to Deleted is acted on; other state changes of the principal leave this
            // entity as it is.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// True only between OnDeserializingMethod and OnDeserializedMethod. The foreign-key
        /// setters and every Fixup method check it, so values read from the stream are stored
        /// without cross-updates.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // DataContractSerializer calls this before it fills any member, so every setter that
            // runs afterwards sees IsDeserializing as true.
            IsDeserializing = true;
        }
    
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Tracking is switched on only after every member is in place. The entity then records
            // changes from whatever State the serialized ChangeTracker carried.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Each reference is set to null through its setter, so its fixup removes this entity from
        /// the old object's inverse collection and records the original; each collection is emptied
        /// with Clear. Nullable keys end up null. IDTipoProducto, IDUnidadGestion and the three
        /// Unidad keys keep their values, because those fixups never reset them.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            this.CurvaTalles = null;
            ResultadosPreguntasEncuesta.Clear();
            ImagenPrincipal = null;
            LiquidacionesProducto.Clear();
            ProductosEmpresa.Clear();
            ProductosQueSustituye.Clear();
            ProductoSustituto = null;
            ProductosRelacionadosOrigen.Clear();
            ProductosRelacionadosDestino.Clear();
            Restricciones.Clear();
            Talleria = null;
            this.Temporada = null;
            this.TipoProducto = null;
            UnidadMedida = null;
            UnidadVtaDefecto = null;
            UnidadStockDefecto = null;
            this.UnidadGestion = null;
            SKUs.Clear();
            Encuestas.Clear();
            Mailings.Clear();
            ValoresCategoria.Clear();
            Imagenes.Clear();
        }

        #endregion

        #region Association Fixup

        /// <summary>
        /// Runs after the CurvaTalles field changes. It moves this entity from the previous
        /// object's Productos to the new one's, copies the key, then reconciles the recorded
        /// original. With skipKeys true, clearing leaves IDCurvaTalles untouched; the setter uses
        /// the default of false.
        /// </summary>
        private void FixupCurvaTalles(CurvaTalles previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                // Values from the stream are kept as they arrive, with no cross-updates.
                return;
            }
    
            // The Contains checks keep the inverse collection free of duplicates and avoid
            // removing an entry that is not there.
            if (previousValue != null && previousValue.Productos.Contains(this))
            {
                previousValue.Productos.Remove(this);
            }
    
            if (CurvaTalles != null)
            {
                if (!CurvaTalles.Productos.Contains(this))
                {
                    CurvaTalles.Productos.Add(this);
                }
                // The key is copied through the IDCurvaTalles setter. That setter records the old
                // key, and it keeps CurvaTalles because the reference's key now matches.
                IDCurvaTalles = CurvaTalles.IDCurvaTalles;
            }
            else if (!skipKeys)
            {
                IDCurvaTalles = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Original-value record: if the stored original for this reference is the object
                // now assigned, the edit has been undone and the entry is removed; otherwise
                // previousValue is handed to RecordOriginalValue. Example: A is replaced by B (A
                // offered as original), then A is assigned again; if A was stored, the entry is
                // found and removed.
                if (ChangeTracker.OriginalValues.ContainsKey("CurvaTalles")
                    && (ChangeTracker.OriginalValues["CurvaTalles"] == CurvaTalles))
                {
                    ChangeTracker.OriginalValues.Remove("CurvaTalles");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("CurvaTalles", previousValue);
                }
                // A newly referenced object that is not yet tracked is told to start tracking, so
                // tracking spreads from this entity to what it references.
                if (CurvaTalles != null && !CurvaTalles.ChangeTracker.ChangeTrackingEnabled)
                {
                    CurvaTalles.StartTracking();
                }
            }
        }
    
        private void FixupImagenPrincipal(Imagen previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.ProductosImagenPrincipal.Contains(this))
            {
                previousValue.ProductosImagenPrincipal.Remove(this);
            }
    
            if (ImagenPrincipal != null)
            {
                if (!ImagenPrincipal.ProductosImagenPrincipal.Contains(this))
                {
                    ImagenPrincipal.ProductosImagenPrincipal.Add(this);
                }
                IDImagenPrincipal = ImagenPrincipal.IDImagen;
            }
            else if (!skipKeys)
            {
                IDImagenPrincipal = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("ImagenPrincipal")
                    && (ChangeTracker.OriginalValues["ImagenPrincipal"] == ImagenPrincipal))
                {
                    ChangeTracker.OriginalValues.Remove("ImagenPrincipal");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ImagenPrincipal", previousValue);
                }
                if (ImagenPrincipal != null && !ImagenPrincipal.ChangeTracker.ChangeTrackingEnabled)
                {
                    ImagenPrincipal.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupCurvaTalles, against ProductosQueSustituye of the old and new
        /// substitute.
        /// </summary>
        private void FixupProductoSustituto(Producto previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // Trace: setting A.ProductoSustituto to B removes A from the old substitute's
            // ProductosQueSustituye and adds it to B.ProductosQueSustituye. B's handler sets
            // A.ProductoSustituto to B again, which the setter ignores as the same instance.
            // A.IDProductoSustituto then becomes B.IDProducto.
            if (previousValue != null && previousValue.ProductosQueSustituye.Contains(this))
            {
                previousValue.ProductosQueSustituye.Remove(this);
            }
    
            if (ProductoSustituto != null)
            {
                if (!ProductoSustituto.ProductosQueSustituye.Contains(this))
                {
                    ProductoSustituto.ProductosQueSustituye.Add(this);
                }
                IDProductoSustituto = ProductoSustituto.IDProducto;
            }
            else if (!skipKeys)
            {
                IDProductoSustituto = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("ProductoSustituto")
                    && (ChangeTracker.OriginalValues["ProductoSustituto"] == ProductoSustituto))
                {
                    ChangeTracker.OriginalValues.Remove("ProductoSustituto");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ProductoSustituto", previousValue);
                }
                if (ProductoSustituto != null && !ProductoSustituto.ChangeTracker.ChangeTrackingEnabled)
                {
                    ProductoSustituto.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupCurvaTalles, against Talleria.Productos and IDTalleria.
        /// </summary>
        private void FixupTalleria(TalleriaProducto previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Productos.Contains(this))
            {
                previousValue.Productos.Remove(this);
            }
    
            if (Talleria != null)
            {
                if (!Talleria.Productos.Contains(this))
                {
                    Talleria.Productos.Add(this);
                }
                IDTalleria = Talleria.IDTalleria;
            }
            else if (!skipKeys)
            {
                IDTalleria = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Talleria")
                    && (ChangeTracker.OriginalValues["Talleria"] == Talleria))
                {
                    ChangeTracker.OriginalValues.Remove("Talleria");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Talleria", previousValue);
                }
                if (Talleria != null && !Talleria.ChangeTracker.ChangeTrackingEnabled)
                {
                    Talleria.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupCurvaTalles, against Temporada.Productos and IDTemporada.
        /// </summary>
        private void FixupTemporada(Temporada previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Productos.Contains(this))
            {
                previousValue.Productos.Remove(this);
            }
    
            if (Temporada != null)
            {
                if (!Temporada.Productos.Contains(this))
                {
                    Temporada.Productos.Add(this);
                }
                IDTemporada = Temporada.IDTemporada;
            }
            else if (!skipKeys)
            {
                IDTemporada = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Temporada")
                    && (ChangeTracker.OriginalValues["Temporada"] == Temporada))
                {
                    ChangeTracker.OriginalValues.Remove("Temporada");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Temporada", previousValue);
                }
                if (Temporada != null && !Temporada.ChangeTracker.ChangeTrackingEnabled)
                {
                    Temporada.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// No skipKeys parameter and no branch for a null reference. IDTipoProducto is a
        /// non-nullable long, so removing the reference leaves the last key in place.
        /// </summary>
        private void FixupTipoProducto(TipoProducto previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Productos.Contains(this))
            {
                previousValue.Productos.Remove(this);
            }
    
            if (TipoProducto != null)
            {
                if (!TipoProducto.Productos.Contains(this))
                {
                    TipoProducto.Productos.Add(this);
                }
                IDTipoProducto = TipoProducto.IDTipoProducto;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TipoProducto")
                    && (ChangeTracker.OriginalValues["TipoProducto"] == TipoProducto))
                {
                    ChangeTracker.OriginalValues.Remove("TipoProducto");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TipoProducto", previousValue);
                }
                if (TipoProducto != null && !TipoProducto.ChangeTracker.ChangeTrackingEnabled)
                {
                    TipoProducto.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// previousValue is used only for the original-value record. The key is copied only when a
        /// Unidad is assigned.
        /// </summary>
        private void FixupUnidadMedida(Unidad previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (UnidadMedida != null)
            {
                IDUnidadMedida = UnidadMedida.IDUnidad;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UnidadMedida")
                    && (ChangeTracker.OriginalValues["UnidadMedida"] == UnidadMedida))
                {
                    ChangeTracker.OriginalValues.Remove("UnidadMedida");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UnidadMedida", previousValue);
                }
                if (UnidadMedida != null && !UnidadMedida.ChangeTracker.ChangeTrackingEnabled)
                {
                    UnidadMedida.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same as FixupUnidadMedida, for UnidadVtaDefecto and IDUnidadVtaDefecto.
        /// </summary>
        private void FixupUnidadVtaDefecto(Unidad previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (UnidadVtaDefecto != null)
            {
                IDUnidadVtaDefecto = UnidadVtaDefecto.IDUnidad;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UnidadVtaDefecto")
                    && (ChangeTracker.OriginalValues["UnidadVtaDefecto"] == UnidadVtaDefecto))
                {
                    ChangeTracker.OriginalValues.Remove("UnidadVtaDefecto");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UnidadVtaDefecto", previousValue);
                }
                if (UnidadVtaDefecto != null && !UnidadVtaDefecto.ChangeTracker.ChangeTrackingEnabled)
                {
                    UnidadVtaDefecto.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same as FixupUnidadMedida, for UnidadStockDefecto and IDUnidadStockDefecto.
        /// </summary>
        private void FixupUnidadStockDefecto(Unidad previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (UnidadStockDefecto != null)
            {
                IDUnidadStockDefecto = UnidadStockDefecto.IDUnidad;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UnidadStockDefecto")
                    && (ChangeTracker.OriginalValues["UnidadStockDefecto"] == UnidadStockDefecto))
                {
                    ChangeTracker.OriginalValues.Remove("UnidadStockDefecto");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UnidadStockDefecto", previousValue);
                }
                if (UnidadStockDefecto != null && !UnidadStockDefecto.ChangeTracker.ChangeTrackingEnabled)
                {
                    UnidadStockDefecto.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Like FixupTipoProducto: the inverse Productos collection is updated, and removing the
        /// reference keeps IDUnidadGestion.
        /// </summary>
        private void FixupUnidadGestion(UnidadGestion previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Productos.Contains(this))
            {
                previousValue.Productos.Remove(this);
            }
    
            if (UnidadGestion != null)
            {
                if (!UnidadGestion.Productos.Contains(this))
                {
                    UnidadGestion.Productos.Add(this);
                }
                IDUnidadGestion = UnidadGestion.IDUnidadGestion;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UnidadGestion")
                    && (ChangeTracker.OriginalValues["UnidadGestion"] == UnidadGestion))
                {
                    ChangeTracker.OriginalValues.Remove("UnidadGestion");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UnidadGestion", previousValue);
                }
                if (UnidadGestion != null && !UnidadGestion.ChangeTracker.ChangeTrackingEnabled)
                {
                    UnidadGestion.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// This is the pattern for one-to-many children. Each added item gets this entity as its
        /// Producto; if this entity is tracked, the item starts tracking too and is recorded as an
        /// addition. Each removed item is detached and recorded as a removal. Additions are handled
        /// before removals, and a Replace event carries both lists.
        /// </summary>
        private void FixupResultadosPreguntasEncuesta(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (EncuestaResultPreg item in e.NewItems)
                {
                    // The back-reference is assigned even when tracking is off, so the object
                    // graph stays consistent for untracked entities as well.
                    item.Producto = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ResultadosPreguntasEncuesta", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (EncuestaResultPreg item in e.OldItems)
                {
                    // The ReferenceEquals check leaves alone an item whose Producto already points
                    // to a different entity.
                    if (ReferenceEquals(item.Producto, this))
                    {
                        item.Producto = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ResultadosPreguntasEncuesta", item);
                    }
                }
            }
        }
    
        private void FixupLiquidacionesProducto(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (LiquidacionProducto item in e.NewItems)
                {
                    item.Producto = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("LiquidacionesProducto", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (LiquidacionProducto item in e.OldItems)
                {
                    if (ReferenceEquals(item.Producto, this))
                    {
                        item.Producto = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("LiquidacionesProducto", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Plain child handling plus cascade wiring. Every added item subscribes its
        /// HandleCascadeDelete to this entity's state changes, and every removed item is
        /// unsubscribed.
        /// </summary>
        private void FixupProductosEmpresa(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ProductoEmpresa item in e.NewItems)
                {
                    item.Producto = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ProductosEmpresa", item);
                    }
                    // This line sits outside the tracking check, so an item added before tracking
                    // starts still cascades once this entity is deleted.
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ProductoEmpresa item in e.OldItems)
                {
                    if (ReferenceEquals(item.Producto, this))
                    {
                        item.Producto = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ProductosEmpresa", item);
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        /// <summary>
        /// Inverse side of FixupProductoSustituto. Adding P here sets P.ProductoSustituto to this
        /// entity, and P's fixup removes P from its previous substitute's collection. It finds P
        /// already in this collection, so it skips the Add and copies this IDProducto into
        /// P.IDProductoSustituto.
        /// </summary>
        private void FixupProductosQueSustituye(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Producto item in e.NewItems)
                {
                    item.ProductoSustituto = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ProductosQueSustituye", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Producto item in e.OldItems)
                {
                    if (ReferenceEquals(item.ProductoSustituto, this))
                    {
                        item.ProductoSustituto = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ProductosQueSustituye", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Removal here does more than in the plain child collections. When tracking is on, a
        /// removed link that is not in Added state is marked deleted rather than only detached.
        /// </summary>
        private void FixupProductosRelacionadosOrigen(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ProductoRelacionado item in e.NewItems)
                {
                    item.ProductoOrigen = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ProductosRelacionadosOrigen", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ProductoRelacionado item in e.OldItems)
                {
                    if (ReferenceEquals(item.ProductoOrigen, this))
                    {
                        item.ProductoOrigen = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ProductosRelacionadosOrigen", item);
                        // Example: a link in state Unchanged that is removed here ends Deleted. A
                        // link in Added state only loses its ProductoOrigen.
                        if (item.ChangeTracker.State != ObjectState.Added)
                        {
                            item.MarkAsDeleted();
                        }
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        /// <summary>
        /// Mirror of FixupProductosRelacionadosOrigen for the ProductoDestino end, with the same
        /// delete-on-removal rule.
        /// </summary>
        private void FixupProductosRelacionadosDestino(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ProductoRelacionado item in e.NewItems)
                {
                    item.ProductoDestino = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ProductosRelacionadosDestino", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ProductoRelacionado item in e.OldItems)
                {
                    if (ReferenceEquals(item.ProductoDestino, this))
                    {
                        item.ProductoDestino = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ProductosRelacionadosDestino", item);
                        if (item.ChangeTracker.State != ObjectState.Added)
                        {
                            item.MarkAsDeleted();
                        }
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        /// <summary>
        /// Plain child handling with cascade wiring but without delete-on-removal: a removed item
        /// is only detached and unsubscribed.
        /// </summary>
        private void FixupRestricciones(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ProductoRestriccion item in e.NewItems)
                {
                    item.Producto = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Restricciones", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ProductoRestriccion item in e.OldItems)
                {
                    if (ReferenceEquals(item.Producto, this))
                    {
                        item.Producto = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Restricciones", item);
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        /// <summary>
        /// Same handling as FixupRestricciones, for SKU items.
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
                    item.Producto = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("SKUs", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (SKU item in e.OldItems)
                {
                    if (ReferenceEquals(item.Producto, this))
                    {
                        item.Producto = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SKUs", item);
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        /// <summary>
        /// Many-to-many handling. Instead of setting a back-reference, this entity is added to or
        /// removed from item.Productos, and the Contains checks keep it there at most once. There
        /// is no cascade wiring, so deleting this entity only unlinks the Encuesta items.
        /// </summary>
        private void FixupEncuestas(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (Encuesta item in e.NewItems)
                {
                    if (!item.Productos.Contains(this))
                    {
                        item.Productos.Add(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Encuestas", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (Encuesta item in e.OldItems)
                {
                    if (item.Productos.Contains(this))
                    {
                        item.Productos.Remove(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Encuestas", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same many-to-many handling as FixupEncuestas, against Mailing.Productos.
        /// </summary>
        private void FixupMailings(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Mailing item in e.NewItems)
                {
                    if (!item.Productos.Contains(this))
                    {
                        item.Productos.Add(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Mailings", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Mailing item in e.OldItems)
                {
                    if (item.Productos.Contains(this))
                    {
                        item.Productos.Remove(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Mailings", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same many-to-many handling as FixupEncuestas, against ValorCategoria.Productos.
        /// </summary>
        private void FixupValoresCategoria(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (ValorCategoria item in e.NewItems)
                {
                    if (!item.Productos.Contains(this))
                    {
                        item.Productos.Add(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ValoresCategoria", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (ValorCategoria item in e.OldItems)
                {
                    if (item.Productos.Contains(this))
                    {
                        item.Productos.Remove(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ValoresCategoria", item);
                    }
                }
            }
        }

        /// <summary>
        /// Cascade child handling with delete-on-removal, like the ProductoRelacionado collections.
        /// </summary>
        private void FixupImagenes(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (ProductoImagen item in e.NewItems)
                {
                    item.Producto = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Imagenes", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }

            if (e.OldItems != null)
            {
                foreach (ProductoImagen item in e.OldItems)
                {
                    if (ReferenceEquals(item.Producto, this))
                    {
                        item.Producto = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Imagenes", item);
                        if (item.ChangeTracker.State != ObjectState.Added)
                        {
                            item.MarkAsDeleted();
                        }
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }

        /// <summary>
        /// A positive key is the hash. The long is narrowed in an unchecked context, which keeps
        /// its low 32 bits, so ID 4294967301 hashes to 5 just like ID 5. A key of 0 or less falls
        /// back to the default object hash, so the hash changes when the key is first assigned.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0) return (int)ID;
            return base.GetHashCode();
        }
        
        #endregion

        /// <summary>
        /// Sets defaults for new instances: Temporalidad COLECCION and four flags true. Each
        /// assignment runs its tracked setter, so the tracker is created here and OnPropertyChanged
        /// runs for every assignment that changes its field. DataContractSerializer does not run
        /// constructors, so deserialized objects get these values only from the stream.
        /// </summary>
        public Producto(){
            this.Temporalidad = TemporalidadProducto.COLECCION;
            TemporadaANivelProducto = true;
            ContabilizaStockDefecto = true;
            HabilitadoCanalesWeb = true;
            EstadisticaReportes = true;
        }

        /// <summary>
        /// Typed view over tTemporalidad. It carries no DataMember attribute, so only tTemporalidad
        /// is serialized. The casts accept any int, so a stored number with no matching enum member
        /// comes back as that raw number.
        /// </summary>
        public TemporalidadProducto Temporalidad {
            get
            {
                return (TemporalidadProducto) tTemporalidad;
            }
            set
            {
                this.tTemporalidad = (int)value;
            }
        }

        /// <summary>
        /// Returns a new list with one constraint, on CodigoInterno. Nombre and the other codes
        /// carry no uniqueness rule here.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            List<UniqueConstraint> uniqueProperties = new List<UniqueConstraint>();
            uniqueProperties.Add(new UniqueConstraint<Producto>(null, p => p.CodigoInterno));
            return uniqueProperties;
        }

        /// <summary>
        /// Trims first, then runs the checks in order and throws at the first failure. The trims go
        /// through the tracked setters, so a value that changes by trimming is recorded and can
        /// mark the entity Modified.
        /// </summary>
        public void Validate()
        {
            Nombre = StringUtils.TrimOrEmpty(this.Nombre);
            DescripcionOrigen = StringUtils.TrimOrEmpty(this.DescripcionOrigen);
            DescripcionCompleta = StringUtils.TrimOrEmpty(this.DescripcionCompleta);
            DescripcionAbreviada = StringUtils.TrimOrEmpty(this.DescripcionAbreviada);
            Descripcion = StringUtils.TrimOrEmpty(this.Descripcion);
            CodigoOrigen = StringUtils.TrimOrEmpty(this.CodigoOrigen);
            CodigoInterno = StringUtils.TrimOrEmpty(this.CodigoInterno);
            // Without RequiereTalle any loaded Talleria is dropped, and FixupTalleria then clears
            // IDTalleria as well. A key set with no Talleria loaded is left as it is.
            if (!RequiereTalle) Talleria = null;

            if (string.IsNullOrEmpty(this.Nombre))
                throw new InvalidPropertyValueException(this, "Nombre");

            // Example: a 301-character Nombre throws with 301 and the limit of 300; exactly 300
            // characters passes.
            if (this.Nombre.Length > 300) throw new InvalidPropertyValueException(this, "Nombre", this.Nombre.Length, 300);

            if (string.IsNullOrEmpty(this.CodigoInterno)) 
                throw new InvalidPropertyValueException(this, "CodigoInterno");

            // Checked only when UnidadGestion is loaded; with only IDUnidadGestion set, the length
            // limit is skipped. Example: LargoMaxCodProd 8 and a 9-character CodigoInterno throws
            // with 9 and 8.
            if (this.UnidadGestion != null && this.CodigoInterno.Length > this.UnidadGestion.LargoMaxCodProd) 
                throw new InvalidPropertyValueException(this, "CodigoInterno", this.CodigoInterno.Length, this.UnidadGestion.LargoMaxCodProd);

            // Each required relation is satisfied by a non-zero key or a loaded navigation object;
            // the check fails only when both are missing. Zero is the default value of these long
            // keys.
            if (this.IDUnidadMedida == 0 && this.UnidadMedida == null) throw new InvalidPropertyValueException(this, "UnidadMedida");
            if (this.IDUnidadGestion == 0 && this.UnidadGestion == null) throw new InvalidPropertyValueException(this, "UnidadGestion");
            if (this.IDTipoProducto == 0 && this.TipoProducto == null) throw new InvalidPropertyValueException(this, "TipoProducto");

            // Uses the overridden Equals. A substitute that IsEntityEqual treats as this same
            // entity is refused even when it is a different instance.
            if (this.Equals(this.ProductoSustituto))
                throw new BusinessException(
                    String.Format(ExceptionsMsgs.PropertyACanNotBeTheSameAsB, ResourceHelper.GetPropertyDisplayName(GetType().Name, "ProductoSustituto"),
                                            ResourceHelper.GetEntytyDisplayName(GetType().Name)), ExceptionType.Validation);
        }

        /// <summary>
        /// Equality is delegated to IsEntityEqual, while GetHashCode above is based on the key.
        /// </summary>
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }     
        
        /// <summary>
        /// Returns Nombre as it is, so the text is null for an instance whose Nombre was never set.
        /// </summary>
        public override string ToString()
        {
            return this.Nombre;
        }

        /// <summary>
        /// A null id gives null. Otherwise it returns the first ValoresCategoria entry whose
        /// IDCategoria equals idCategoria.ID, or null when none matches. Example: with entries for
        /// IDCategoria 3 and 7 and an id of 7, the second entry is returned. Reading
        /// ValoresCategoria creates the collection if it was never touched.
        /// </summary>
        public ValorCategoria GetValorCategoria(EntityID<CategoriaProducto> idCategoria)
        {
            if (idCategoria == null) return null;

            return ValoresCategoria.Where(vc => idCategoria.ID == vc.IDCategoria).FirstOrDefault();
        }

        public string TemporadaString
        {
            get {
                // Uses the loaded Temporada's Nombre if there is one. Otherwise it shows the label
                // that TemporalidadProductoLabelConverter gives for Temporalidad, passing null for
                // the other three arguments. With only IDTemporada set and no Temporada loaded,
                // the label is used.
                return (this.Temporada != null) ? Temporada.Nombre : new TemporalidadProductoLabelConverter().Convert(Temporalidad, null, null, null).ToString();
            } 
        }

        public bool TieneSKUs
        {
            get
            {
                // Reading SKUs creates an empty collection when none exists, so a fresh instance
                // returns false here rather than failing.
                return SKUs.Any();
            } 
        }

        public int CompareTo(object obj)
        {
            // Orders by IDProducto ascending. Anything that is not a Producto, null included,
            // returns -1. Example: IDs 3 and 7 give -1, 7 and 3 give 1, and equal IDs give 0.
            Producto val = obj as Producto;
            if (val != null) return this.IDProducto.CompareTo(val.IDProducto);
            return -1;
        }
    }
}
