/*
 * Holds one flat row of item data as a self-tracking entity that can be sent through data contract
 * serialization. The row covers company, product, size, quality, season, tax, barcode and unit
 * fields. Every property setter first compares the new value with the stored field and does
 * nothing when they are equal. After that, key members refuse the change while tracking is on and
 * the state isn't Added, and the other members pass their old value to
 * ChangeTracker.RecordOriginalValue before storing. Both paths end in OnPropertyChanged, which
 * moves the tracker to Modified and raises PropertyChanged; the tracker is created lazily, wired
 * to HandleObjectStateChanging, and switched on once deserialization finishes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Runtime.Serialization;

using MileLio.Entities;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference = true makes the data contract serializer write each instance once and refer
    /// back to it afterwards, so repeated or cyclic references to the same row come back as a
    /// single object after a round trip.
    /// </summary>
    [DataContract(IsReference = true)]
    public class ALL_SKU_INFO: IObjectWithChangeTracker, INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTAuditableEntity, MileLio.Commons.Interfaces.ISTEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// ID exists to satisfy the entity interface, but the key here is made of many members.
        /// Reading it always throws, so it is kept out of the serialized data members.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
			get
			{
				 throw new MileLio.Commons.Exceptions.ErrorDeProgramacionException("La entidad 'ALL_SKU_INFO' tiene una clave compuesta, y por lo tanto no se puede llamar a la propiedad 'ID'");
			}
			
        }
    
		/// <summary>
		/// Reports to callers that the key is not a single member. Being static, it can be asked
		/// before any instance exists, and it returns false in every case.
		/// </summary>
		[DataMember]
        public static bool StaticHasOnePropertyID
        {
            get { return false; }
        }
    
        /// <summary>
        /// Instance counterpart of StaticHasOnePropertyID. Callers that get false here have to read
        /// the individual key members, since both ID and IDPropertyName throw on this class.
        /// </summary>
        public bool HasOnePropertyID
        {
            get { return false; }
        }
    
        /// <summary>
        /// Throws the same programming-error exception as ID, because no single member name can
        /// describe a key made of many members.
        /// </summary>
        public string IDPropertyName
        {
            get { throw new MileLio.Commons.Exceptions.ErrorDeProgramacionException("La entidad 'ALL_SKU_INFO' tiene una clave compuesta, y por lo tanto no se puede llamar a 'IDPropertyName'"); }
        }
    
        /// <summary>
        /// DataMember sits on the property, not the field, so the serializer fills this value
        /// through the setter below and the key guard runs during deserialization too. The guard
        /// passes as long as tracking is not yet enabled at that point, and OnDeserializedMethod
        /// only turns it on afterwards.
        /// </summary>
        private long _iD_SKU_Empresa;
        [DataMember]
        public long ID_SKU_Empresa
        {
            get { return _iD_SKU_Empresa;  }
            // This is the key-member setter pattern that most members of this class share.
            // Example: on a tracked row in Unchanged state, assigning 7 over 7 returns quietly.
            // Assigning 8 over 7 throws InvalidOperationException and leaves the field at 7. With
            // tracking off, or with the row Added, 8 is stored and PropertyChanged fires with
            // "ID_SKU_Empresa".
            set
            {
                if (_iD_SKU_Empresa != value)
                {
                    // The guard runs before the assignment, so a refused change never touches the
                    // field or raises an event. Key members never call RecordOriginalValue, so the
                    // tracker is not given their previous value.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'ID_SKU_Empresa' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _iD_SKU_Empresa = value;
                    // OnPropertyChanged also sets the tracker state. A key change on an Added row
                    // leaves it Added, while a change made with tracking off on an Unchanged row
                    // marks it Modified.
                    OnPropertyChanged("ID_SKU_Empresa");
                }
            }
        }
    
        /// <summary>
        /// ToString returns ID_SKU, so changing this member also changes how the row prints.
        /// </summary>
        private long _iD_SKU;
        [DataMember]
        public long ID_SKU
        {
            get { return _iD_SKU;  }
            set
            {
                if (_iD_SKU != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'ID_SKU' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _iD_SKU = value;
                    OnPropertyChanged("ID_SKU");
                }
            }
        }
    
        /// <summary>
        /// Flags such as Es_Saldo are guarded as key members too: once the row is tracked and not
        /// Added, flipping it from true to false throws.
        /// </summary>
        private bool _es_Saldo;
        [DataMember]
        public bool Es_Saldo
        {
            get { return _es_Saldo;  }
            set
            {
                if (_es_Saldo != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'Es_Saldo' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _es_Saldo = value;
                    OnPropertyChanged("Es_Saldo");
                }
            }
        }
    
        /// <summary>
        /// Estado is an int key member whose field starts at 0 on a new instance. Setting it to 0
        /// on a fresh row is therefore a no-op and raises no event.
        /// </summary>
        private int _estado;
        [DataMember]
        public int Estado
        {
            get { return _estado;  }
            set
            {
                if (_estado != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'Estado' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _estado = value;
                    OnPropertyChanged("Estado");
                }
            }
        }
    
        private long _iD_Producto_Empresa;
        [DataMember]
        public long ID_Producto_Empresa
        {
            get { return _iD_Producto_Empresa;  }
            set
            {
                if (_iD_Producto_Empresa != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'ID_Producto_Empresa' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _iD_Producto_Empresa = value;
                    OnPropertyChanged("ID_Producto_Empresa");
                }
            }
        }
    
        /// <summary>
        /// ID_Empresa is a member separate from ID_SKU_Empresa. The audit interface's ID reads
        /// ID_SKU_Empresa, not this one.
        /// </summary>
        private long _iD_Empresa;
        [DataMember]
        public long ID_Empresa
        {
            get { return _iD_Empresa;  }
            set
            {
                if (_iD_Empresa != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'ID_Empresa' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _iD_Empresa = value;
                    OnPropertyChanged("ID_Empresa");
                }
            }
        }
    
        /// <summary>
        /// ID_Unidad_Stock, ID_Unidad_Venta and, further down, ID_Unidad_Gestion are three
        /// independent key members. Each is guarded on its own.
        /// </summary>
        private long _iD_Unidad_Stock;
        [DataMember]
        public long ID_Unidad_Stock
        {
            get { return _iD_Unidad_Stock;  }
            set
            {
                if (_iD_Unidad_Stock != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'ID_Unidad_Stock' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _iD_Unidad_Stock = value;
                    OnPropertyChanged("ID_Unidad_Stock");
                }
            }
        }
    
        private long _iD_Unidad_Venta;
        [DataMember]
        public long ID_Unidad_Venta
        {
            get { return _iD_Unidad_Venta;  }
            set
            {
                if (_iD_Unidad_Venta != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'ID_Unidad_Venta' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _iD_Unidad_Venta = value;
                    OnPropertyChanged("ID_Unidad_Venta");
                }
            }
        }
    
        private long _iD_Calidad;
        [DataMember]
        public long ID_Calidad
        {
            get { return _iD_Calidad;  }
            set
            {
                if (_iD_Calidad != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'ID_Calidad' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _iD_Calidad = value;
                    OnPropertyChanged("ID_Calidad");
                }
            }
        }
    
        /// <summary>
        /// ID_Lote is one of the non-key members. It can change on a tracked row in any state,
        /// including Unchanged, and the change moves the row to Modified.
        /// </summary>
        private Nullable<long> _iD_Lote;
        [DataMember]
        public Nullable<long> ID_Lote
        {
            get { return _iD_Lote;  }
            set
            {
                // Nullable<long> comparison is lifted. Null against null counts as equal and skips
                // the body, while null against 5, or 5 against null, counts as a change.
                if (_iD_Lote != value)
                {
                    // Called before the assignment so the tracker receives the old value. For
                    // example, changing 10 to 12 passes 10 here and then stores 12.
                    ChangeTracker.RecordOriginalValue("ID_Lote", _iD_Lote);
                    _iD_Lote = value;
                    OnPropertyChanged("ID_Lote");
                }
            }
        }
    
        /// <summary>
        /// Borrado_SKU_EMPRESA and the later Borrado_Producto are separate key flags, each with its
        /// own guard and its own event name.
        /// </summary>
        private bool _borrado_SKU_EMPRESA;
        [DataMember]
        public bool Borrado_SKU_EMPRESA
        {
            get { return _borrado_SKU_EMPRESA;  }
            set
            {
                if (_borrado_SKU_EMPRESA != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'Borrado_SKU_EMPRESA' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _borrado_SKU_EMPRESA = value;
                    OnPropertyChanged("Borrado_SKU_EMPRESA");
                }
            }
        }
    
        private long _iD_Producto;
        [DataMember]
        public long ID_Producto
        {
            get { return _iD_Producto;  }
            set
            {
                if (_iD_Producto != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'ID_Producto' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _iD_Producto = value;
                    OnPropertyChanged("ID_Producto");
                }
            }
        }
    
        /// <summary>
        /// String members compare with the string != operator, which checks content ordinally.
        /// Assigning an equal string built elsewhere is a no-op, while "abc" versus "ABC", or null
        /// versus "", counts as a change.
        /// </summary>
        private string _codigo_Interno;
        [DataMember]
        public string Codigo_Interno
        {
            get { return _codigo_Interno;  }
            set
            {
                if (_codigo_Interno != value)
                {
                    // Codigo_Interno is a key member, so on a tracked Unchanged row it cannot be
                    // edited even though it is plain text.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'Codigo_Interno' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _codigo_Interno = value;
                    OnPropertyChanged("Codigo_Interno");
                }
            }
        }
    
        /// <summary>
        /// Unlike Codigo_Interno, Codigo_Origen stays editable on tracked rows and records its old
        /// value.
        /// </summary>
        private string _codigo_Origen;
        [DataMember]
        public string Codigo_Origen
        {
            get { return _codigo_Origen;  }
            set
            {
                if (_codigo_Origen != value)
                {
                    ChangeTracker.RecordOriginalValue("Codigo_Origen", _codigo_Origen);
                    _codigo_Origen = value;
                    OnPropertyChanged("Codigo_Origen");
                }
            }
        }
    
        private string _descripcion;
        [DataMember]
        public string Descripcion
        {
            get { return _descripcion;  }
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
    
        private string _descripcion_Origen;
        [DataMember]
        public string Descripcion_Origen
        {
            get { return _descripcion_Origen;  }
            set
            {
                if (_descripcion_Origen != value)
                {
                    ChangeTracker.RecordOriginalValue("Descripcion_Origen", _descripcion_Origen);
                    _descripcion_Origen = value;
                    OnPropertyChanged("Descripcion_Origen");
                }
            }
        }
    
        private string _descripcion_Completa;
        [DataMember]
        public string Descripcion_Completa
        {
            get { return _descripcion_Completa;  }
            set
            {
                if (_descripcion_Completa != value)
                {
                    ChangeTracker.RecordOriginalValue("Descripcion_Completa", _descripcion_Completa);
                    _descripcion_Completa = value;
                    OnPropertyChanged("Descripcion_Completa");
                }
            }
        }
    
        /// <summary>
        /// Nombre_Producto is guarded as a key member while the description members above are not.
        /// Moving a member between the two groups means rewriting the setter body, not just an
        /// attribute.
        /// </summary>
        private string _nombre_Producto;
        [DataMember]
        public string Nombre_Producto
        {
            get { return _nombre_Producto;  }
            set
            {
                if (_nombre_Producto != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'Nombre_Producto' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _nombre_Producto = value;
                    OnPropertyChanged("Nombre_Producto");
                }
            }
        }
    
        private bool _requiere_Talle;
        [DataMember]
        public bool Requiere_Talle
        {
            get { return _requiere_Talle;  }
            set
            {
                if (_requiere_Talle != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'Requiere_Talle' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _requiere_Talle = value;
                    OnPropertyChanged("Requiere_Talle");
                }
            }
        }
    
        private Nullable<long> _iD_Talleria_Producto;
        [DataMember]
        public Nullable<long> ID_Talleria_Producto
        {
            get { return _iD_Talleria_Producto;  }
            set
            {
                if (_iD_Talleria_Producto != value)
                {
                    ChangeTracker.RecordOriginalValue("ID_Talleria_Producto", _iD_Talleria_Producto);
                    _iD_Talleria_Producto = value;
                    OnPropertyChanged("ID_Talleria_Producto");
                }
            }
        }
    
        /// <summary>
        /// ID_Temporada, TEMPORADA_COD and TEMPORADA_NOMBRE all record original values, so season
        /// data stays editable on a tracked row.
        /// </summary>
        private Nullable<long> _iD_Temporada;
        [DataMember]
        public Nullable<long> ID_Temporada
        {
            get { return _iD_Temporada;  }
            set
            {
                if (_iD_Temporada != value)
                {
                    ChangeTracker.RecordOriginalValue("ID_Temporada", _iD_Temporada);
                    _iD_Temporada = value;
                    OnPropertyChanged("ID_Temporada");
                }
            }
        }
    
        private long _iD_Tipo_Producto;
        [DataMember]
        public long ID_Tipo_Producto
        {
            get { return _iD_Tipo_Producto;  }
            set
            {
                if (_iD_Tipo_Producto != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'ID_Tipo_Producto' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _iD_Tipo_Producto = value;
                    OnPropertyChanged("ID_Tipo_Producto");
                }
            }
        }
    
        private long _iD_Unidad_Gestion;
        [DataMember]
        public long ID_Unidad_Gestion
        {
            get { return _iD_Unidad_Gestion;  }
            set
            {
                if (_iD_Unidad_Gestion != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'ID_Unidad_Gestion' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _iD_Unidad_Gestion = value;
                    OnPropertyChanged("ID_Unidad_Gestion");
                }
            }
        }
    
        /// <summary>
        /// ID_Imagen_Principal is nullable and editable. Clearing it to null from a number counts
        /// as a change and records the number.
        /// </summary>
        private Nullable<long> _iD_Imagen_Principal;
        [DataMember]
        public Nullable<long> ID_Imagen_Principal
        {
            get { return _iD_Imagen_Principal;  }
            set
            {
                if (_iD_Imagen_Principal != value)
                {
                    ChangeTracker.RecordOriginalValue("ID_Imagen_Principal", _iD_Imagen_Principal);
                    _iD_Imagen_Principal = value;
                    OnPropertyChanged("ID_Imagen_Principal");
                }
            }
        }
    
        private bool _borrado_Producto;
        [DataMember]
        public bool Borrado_Producto
        {
            get { return _borrado_Producto;  }
            set
            {
                if (_borrado_Producto != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'Borrado_Producto' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _borrado_Producto = value;
                    OnPropertyChanged("Borrado_Producto");
                }
            }
        }
    
        /// <summary>
        /// CALIDAD_COD and Calidad_Nombre are both key members, like ID_Calidad, so quality data is
        /// fixed once the row is tracked and not Added.
        /// </summary>
        private string _cALIDAD_COD;
        [DataMember]
        public string CALIDAD_COD
        {
            get { return _cALIDAD_COD;  }
            set
            {
                if (_cALIDAD_COD != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'CALIDAD_COD' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _cALIDAD_COD = value;
                    OnPropertyChanged("CALIDAD_COD");
                }
            }
        }
    
        private string _tALLE_COD;
        [DataMember]
        public string TALLE_COD
        {
            get { return _tALLE_COD;  }
            set
            {
                if (_tALLE_COD != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'TALLE_COD' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _tALLE_COD = value;
                    OnPropertyChanged("TALLE_COD");
                }
            }
        }
    
        /// <summary>
        /// TALLE_VAL1 is guarded as a key member while TALLE_VAL2 and TALLE_VAL3 record original
        /// values. The three size values therefore behave differently on a tracked row.
        /// </summary>
        private string _tALLE_VAL1;
        [DataMember]
        public string TALLE_VAL1
        {
            get { return _tALLE_VAL1;  }
            set
            {
                if (_tALLE_VAL1 != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'TALLE_VAL1' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _tALLE_VAL1 = value;
                    OnPropertyChanged("TALLE_VAL1");
                }
            }
        }
    
        private string _tALLE_VAL2;
        [DataMember]
        public string TALLE_VAL2
        {
            get { return _tALLE_VAL2;  }
            set
            {
                if (_tALLE_VAL2 != value)
                {
                    ChangeTracker.RecordOriginalValue("TALLE_VAL2", _tALLE_VAL2);
                    _tALLE_VAL2 = value;
                    OnPropertyChanged("TALLE_VAL2");
                }
            }
        }
    
        private string _tALLE_VAL3;
        [DataMember]
        public string TALLE_VAL3
        {
            get { return _tALLE_VAL3;  }
            set
            {
                if (_tALLE_VAL3 != value)
                {
                    ChangeTracker.RecordOriginalValue("TALLE_VAL3", _tALLE_VAL3);
                    _tALLE_VAL3 = value;
                    OnPropertyChanged("TALLE_VAL3");
                }
            }
        }
    
        /// <summary>
        /// ID_Talle is a key member, while TALLE_Orden further down is nullable and editable.
        /// </summary>
        private long _iD_Talle;
        [DataMember]
        public long ID_Talle
        {
            get { return _iD_Talle;  }
            set
            {
                if (_iD_Talle != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'ID_Talle' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _iD_Talle = value;
                    OnPropertyChanged("ID_Talle");
                }
            }
        }
    
        /// <summary>
        /// Codigo_Barras is a key member, while Codigo_GTIN_EFACTURA at the end of the list is
        /// editable.
        /// </summary>
        private string _codigo_Barras;
        [DataMember]
        public string Codigo_Barras
        {
            get { return _codigo_Barras;  }
            set
            {
                if (_codigo_Barras != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'Codigo_Barras' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _codigo_Barras = value;
                    OnPropertyChanged("Codigo_Barras");
                }
            }
        }
    
        private bool _cOD_BARRA_ES_INTERNO;
        [DataMember]
        public bool COD_BARRA_ES_INTERNO
        {
            get { return _cOD_BARRA_ES_INTERNO;  }
            set
            {
                if (_cOD_BARRA_ES_INTERNO != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'COD_BARRA_ES_INTERNO' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _cOD_BARRA_ES_INTERNO = value;
                    OnPropertyChanged("COD_BARRA_ES_INTERNO");
                }
            }
        }
    
        private string _tEMPORADA_COD;
        [DataMember]
        public string TEMPORADA_COD
        {
            get { return _tEMPORADA_COD;  }
            set
            {
                if (_tEMPORADA_COD != value)
                {
                    ChangeTracker.RecordOriginalValue("TEMPORADA_COD", _tEMPORADA_COD);
                    _tEMPORADA_COD = value;
                    OnPropertyChanged("TEMPORADA_COD");
                }
            }
        }
    
        private string _tEMPORADA_NOMBRE;
        [DataMember]
        public string TEMPORADA_NOMBRE
        {
            get { return _tEMPORADA_NOMBRE;  }
            set
            {
                if (_tEMPORADA_NOMBRE != value)
                {
                    ChangeTracker.RecordOriginalValue("TEMPORADA_NOMBRE", _tEMPORADA_NOMBRE);
                    _tEMPORADA_NOMBRE = value;
                    OnPropertyChanged("TEMPORADA_NOMBRE");
                }
            }
        }
    
        private string _calidad_Nombre;
        [DataMember]
        public string Calidad_Nombre
        {
            get { return _calidad_Nombre;  }
            set
            {
                if (_calidad_Nombre != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'Calidad_Nombre' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _calidad_Nombre = value;
                    OnPropertyChanged("Calidad_Nombre");
                }
            }
        }
    
        private long _iD_Impuesto;
        [DataMember]
        public long ID_Impuesto
        {
            get { return _iD_Impuesto;  }
            set
            {
                if (_iD_Impuesto != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'ID_Impuesto' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _iD_Impuesto = value;
                    OnPropertyChanged("ID_Impuesto");
                }
            }
        }
    
        /// <summary>
        /// Under double comparison NaN != NaN is true, so assigning NaN over NaN still passes the
        /// change check, goes through the key guard and raises an event each time. By contrast, 0.0
        /// and -0.0 compare equal and count as no change.
        /// </summary>
        private double _impuesto_Tasa;
        [DataMember]
        public double Impuesto_Tasa
        {
            get { return _impuesto_Tasa;  }
            set
            {
                if (_impuesto_Tasa != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'Impuesto_Tasa' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _impuesto_Tasa = value;
                    OnPropertyChanged("Impuesto_Tasa");
                }
            }
        }
    
        private string _impuesto_Nombre;
        [DataMember]
        public string Impuesto_Nombre
        {
            get { return _impuesto_Nombre;  }
            set
            {
                if (_impuesto_Nombre != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'Impuesto_Nombre' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _impuesto_Nombre = value;
                    OnPropertyChanged("Impuesto_Nombre");
                }
            }
        }
    
        /// <summary>
        /// Activo, like the other boolean flags here except none, is a key member; its default is
        /// false on a new instance.
        /// </summary>
        private bool _activo;
        [DataMember]
        public bool Activo
        {
            get { return _activo;  }
            set
            {
                if (_activo != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'Activo' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _activo = value;
                    OnPropertyChanged("Activo");
                }
            }
        }
    
        private long _iD_Codigo_Barra;
        [DataMember]
        public long ID_Codigo_Barra
        {
            get { return _iD_Codigo_Barra;  }
            set
            {
                if (_iD_Codigo_Barra != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'ID_Codigo_Barra' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _iD_Codigo_Barra = value;
                    OnPropertyChanged("ID_Codigo_Barra");
                }
            }
        }
    
        private bool _a_Liquidar;
        [DataMember]
        public bool A_Liquidar
        {
            get { return _a_Liquidar;  }
            set
            {
                if (_a_Liquidar != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'A_Liquidar' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _a_Liquidar = value;
                    OnPropertyChanged("A_Liquidar");
                }
            }
        }
    
        private bool _saldo_Nivel_Producto;
        [DataMember]
        public bool Saldo_Nivel_Producto
        {
            get { return _saldo_Nivel_Producto;  }
            set
            {
                if (_saldo_Nivel_Producto != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'Saldo_Nivel_Producto' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _saldo_Nivel_Producto = value;
                    OnPropertyChanged("Saldo_Nivel_Producto");
                }
            }
        }
    
        private string _unidad_Gestion_Codigo;
        [DataMember]
        public string Unidad_Gestion_Codigo
        {
            get { return _unidad_Gestion_Codigo;  }
            set
            {
                if (_unidad_Gestion_Codigo != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'Unidad_Gestion_Codigo' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _unidad_Gestion_Codigo = value;
                    OnPropertyChanged("Unidad_Gestion_Codigo");
                }
            }
        }
    
        private string _unidad_Gestion_Nombre;
        [DataMember]
        public string Unidad_Gestion_Nombre
        {
            get { return _unidad_Gestion_Nombre;  }
            set
            {
                if (_unidad_Gestion_Nombre != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'Unidad_Gestion_Nombre' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _unidad_Gestion_Nombre = value;
                    OnPropertyChanged("Unidad_Gestion_Nombre");
                }
            }
        }
    
        private string _descripcion_Abreviada;
        [DataMember]
        public string Descripcion_Abreviada
        {
            get { return _descripcion_Abreviada;  }
            set
            {
                if (_descripcion_Abreviada != value)
                {
                    ChangeTracker.RecordOriginalValue("Descripcion_Abreviada", _descripcion_Abreviada);
                    _descripcion_Abreviada = value;
                    OnPropertyChanged("Descripcion_Abreviada");
                }
            }
        }
    
        private bool _tAG_ON;
        [DataMember]
        public bool TAG_ON
        {
            get { return _tAG_ON;  }
            set
            {
                if (_tAG_ON != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'TAG_ON' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _tAG_ON = value;
                    OnPropertyChanged("TAG_ON");
                }
            }
        }
    
        private bool _importado;
        [DataMember]
        public bool Importado
        {
            get { return _importado;  }
            set
            {
                if (_importado != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'Importado' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _importado = value;
                    OnPropertyChanged("Importado");
                }
            }
        }
    
        /// <summary>
        /// TALLE_Orden is a Nullable&lt;int&gt;: null to 3 counts as a change, and it records null
        /// as the old value.
        /// </summary>
        private Nullable<int> _tALLE_Orden;
        [DataMember]
        public Nullable<int> TALLE_Orden
        {
            get { return _tALLE_Orden;  }
            set
            {
                if (_tALLE_Orden != value)
                {
                    ChangeTracker.RecordOriginalValue("TALLE_Orden", _tALLE_Orden);
                    _tALLE_Orden = value;
                    OnPropertyChanged("TALLE_Orden");
                }
            }
        }
    
        /// <summary>
        /// tTemporalidad is an int key member. The event name passed on is exactly "tTemporalidad",
        /// so listeners matching names must use that spelling.
        /// </summary>
        private int _tTemporalidad;
        [DataMember]
        public int tTemporalidad
        {
            get { return _tTemporalidad;  }
            set
            {
                if (_tTemporalidad != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'tTemporalidad' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _tTemporalidad = value;
                    OnPropertyChanged("tTemporalidad");
                }
            }
        }
    
        /// <summary>
        /// ID_PROVEEDOR and ID_COSTO_SKU are nullable, editable members that record their old value
        /// before each change.
        /// </summary>
        private Nullable<long> _iD_PROVEEDOR;
        [DataMember]
        public Nullable<long> ID_PROVEEDOR
        {
            get { return _iD_PROVEEDOR;  }
            set
            {
                if (_iD_PROVEEDOR != value)
                {
                    ChangeTracker.RecordOriginalValue("ID_PROVEEDOR", _iD_PROVEEDOR);
                    _iD_PROVEEDOR = value;
                    OnPropertyChanged("ID_PROVEEDOR");
                }
            }
        }
    
        private Nullable<long> _iD_COSTO_SKU;
        [DataMember]
        public Nullable<long> ID_COSTO_SKU
        {
            get { return _iD_COSTO_SKU;  }
            set
            {
                if (_iD_COSTO_SKU != value)
                {
                    ChangeTracker.RecordOriginalValue("ID_COSTO_SKU", _iD_COSTO_SKU);
                    _iD_COSTO_SKU = value;
                    OnPropertyChanged("ID_COSTO_SKU");
                }
            }
        }
    
        /// <summary>
        /// DateTime equality compares only ticks, not Kind. Assigning the same ticks with a
        /// different Kind is treated as no change and keeps the stored Kind.
        /// </summary>
        private Nullable<DateTime> _fecha_Inicio_Venta;
        [DataMember]
        public Nullable<DateTime> Fecha_Inicio_Venta
        {
            get { return _fecha_Inicio_Venta;  }
            set
            {
                if (_fecha_Inicio_Venta != value)
                {
                    ChangeTracker.RecordOriginalValue("Fecha_Inicio_Venta", _fecha_Inicio_Venta);
                    _fecha_Inicio_Venta = value;
                    OnPropertyChanged("Fecha_Inicio_Venta");
                }
            }
        }
    
        /// <summary>
        /// contabiliza_stock is a key member; the event carries its lowercase name as declared.
        /// </summary>
        private bool _contabiliza_stock;
        [DataMember]
        public bool contabiliza_stock
        {
            get { return _contabiliza_stock;  }
            set
            {
                if (_contabiliza_stock != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'contabiliza_stock' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _contabiliza_stock = value;
                    OnPropertyChanged("contabiliza_stock");
                }
            }
        }
    
        private bool _estadistica_Reportes;
        [DataMember]
        public bool Estadistica_Reportes
        {
            get { return _estadistica_Reportes;  }
            set
            {
                if (_estadistica_Reportes != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'Estadistica_Reportes' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _estadistica_Reportes = value;
                    OnPropertyChanged("Estadistica_Reportes");
                }
            }
        }
    
        /// <summary>
        /// This is the last serialized member, and it is editable with its old value recorded.
        /// Costo at the end of the class is outside this scheme.
        /// </summary>
        private string _codigo_GTIN_EFACTURA;
        [DataMember]
        public string Codigo_GTIN_EFACTURA
        {
            get { return _codigo_GTIN_EFACTURA;  }
            set
            {
                if (_codigo_GTIN_EFACTURA != value)
                {
                    ChangeTracker.RecordOriginalValue("Codigo_GTIN_EFACTURA", _codigo_GTIN_EFACTURA);
                    _codigo_GTIN_EFACTURA = value;
                    OnPropertyChanged("Codigo_GTIN_EFACTURA");
                }
            }
        }

        #endregion

        #region ChangeTracking
    
        #region Change Tracking
    
        /// <summary>
        /// Every primitive setter ends in this hook. It moves any state other than Added and
        /// Deleted to Modified, so an Added row stays an insert and a Deleted row stays a delete.
        /// It then raises PropertyChanged with the member name. It does not check
        /// ChangeTrackingEnabled, so the state moves even while tracking is off.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            // The private event is null when nobody has subscribed. Checking first avoids calling
            // a null delegate.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Raises PropertyChanged without touching tracker state, so a navigation change on its own
        /// does not mark the row Modified.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// An explicit interface event, so subscribers must go through an INotifyPropertyChanged
        /// reference. Add and remove forward to the private _propertyChanged field that both raise
        /// methods invoke.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
    
        #endregion
    
		/// <summary>
		/// DataMember means the tracker object is serialized along with the row. The receiving side
		/// gets the sender's tracker rather than a new one, unless the stream holds none.
		/// </summary>
		[DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Lazy creation: the first read of ChangeTracker, including the one inside any
                // setter, builds a tracker and subscribes the state handler. Callers therefore
                // never get null from this getter.
                if(_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Unsubscribing from the old tracker before replacing it stops a discarded tracker
                // from still calling this row's handler. Assigning null is allowed, and the next
                // read then creates a fresh tracker.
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
    
        /// <summary>
        /// Runs whenever the tracker is about to change state, but only a move to Deleted leads
        /// anywhere. It then calls ClearNavigationProperties, whose body is empty in this class, so
        /// the call has an effect only in a subclass that overrides it.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    	    
        #region Association Fixup
        #endregion
        #endregion

        #region Methods
		
		/// <summary>
		/// Has the signature of an ObjectStateChanging handler. When the object it is attached to
		/// moves to Deleted, this row is marked deleted through MarkAsDeleted, and other new states
		/// are ignored.
		/// </summary>
		internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        
		/// <summary>
		/// True only between the OnDeserializing and OnDeserialized callbacks. The setter is
		/// private, so only those two change it, while subclasses can read it.
		/// </summary>
		protected bool IsDeserializing 
        {
            get;
            private set; 
        }
        
        /// <summary>
        /// Serialization callback that runs before any member is read into this instance.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true; 
        }
        
        /// <summary>
        /// Runs after all members are filled. Setters called during deserialization ran under
        /// whatever tracking setting the tracker had, and from here on key members are locked
        /// unless the row is Added. Reading ChangeTracker here also creates a tracker if the stream
        /// carried none.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false; 
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        
        /// <summary>
        /// Empty hook that HandleObjectStateChanging calls on delete. A subclass overrides it to
        /// drop its references.
        /// </summary>
        protected virtual void ClearNavigationProperties() {
    	}
    
        /// <summary>
        /// Uses object's reference-based hash, so the hash depends on no member and does not change
        /// when a member is edited.
        /// </summary>
        public override int GetHashCode()
        {
			return base.GetHashCode();
		}
		
        //Implementación del método de validación ISTEntity
		public void Validate()
        {
        }

        /// <summary>
        /// Prints only ID_SKU, so a row whose ID_SKU is 1542 prints "1542" rather than its full
        /// key.
        /// </summary>
        public override string ToString()
        {
            return ID_SKU.ToString();
        }

		//Implementación del método ISTEntity
        public List<MileLio.Commons.Utils.UniqueConstraint> GetUniqueKeyProperties()
        {
            // Returns null rather than an empty list, so callers iterating the result must check
            // for null first.
            return null;
        }
		
        /// <summary>
        /// Equality is delegated to the IsEntityEqual helper, so the comparison rule lives there
        /// and not in this class.
        /// </summary>
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }

        #region Auditoría (ISTAuditableEntity)
		//Implementación de campos de auditoría
        long MileLio.Commons.Interfaces.ISTAuditableEntity.ID
        {
            // The audit ID reads ID_SKU_Empresa and works even though the public ID throws. Code
            // holding the row through the audit interface gets a long per row this way.
            get { return ID_SKU_Empresa; }
        }
        byte[] MileLio.Commons.Interfaces.ISTAuditableEntity.RowVersion
        {
			// NO AUDITABLE PORQUE TIENE CLAVE COMPUESTA
				get { return null; }
		}
        /// <summary>
        /// These four audit values are plain auto-properties reachable only through the interface.
        /// They carry no DataMember, so they are not serialized, and setting them raises no event
        /// and leaves tracker state alone.
        /// </summary>
        long MileLio.Commons.Interfaces.ISTAuditableEntity.UsrCreacion { get; set; }
        Nullable<long> MileLio.Commons.Interfaces.ISTAuditableEntity.UsrModificacion { get; set; }
        DateTime MileLio.Commons.Interfaces.ISTAuditableEntity.FechaCreacion { get; set; }
        Nullable<DateTime> MileLio.Commons.Interfaces.ISTAuditableEntity.FechaModificacion { get; set; }
        #endregion

        /// <summary>
        /// Costo is outside the tracking scheme: it has no DataMember, no equality check and no
        /// event, and it never marks the row Modified. It starts at 0 and is not carried by data
        /// contract serialization.
        /// </summary>
        public decimal Costo { get; set; }

        #endregion

    }
}
