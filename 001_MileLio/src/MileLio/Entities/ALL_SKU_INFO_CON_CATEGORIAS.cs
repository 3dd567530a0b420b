/*
 * Holds one flat record of SKU, product, category-value, size, quality, season, tax and unit
 * fields as a self-tracking entity that can travel through DataContract serialization. Every
 * mapped property runs its setter through one of two patterns. Both first skip the assignment when
 * the value is unchanged. Most properties are then treated as parts of a composite key and refused
 * unless tracking is off or the object is Added. The rest hand their old value to
 * ChangeTracker.RecordOriginalValue instead. Both patterns then call OnPropertyChanged, which
 * moves the tracker state to Modified and raises PropertyChanged. The lazily created
 * ObjectChangeTracker is the shared state every setter reads; its ObjectStateChanging event clears
 * navigation data on deletion, and the deserialization callbacks turn tracking on once all members
 * are populated.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference=true makes DataContractSerializer write each instance once and refer back to it
    /// by id, so shared or cyclic references survive a round trip. Only members marked [DataMember]
    /// are written; Costo and the audit backing fields carry no such attribute and are left out of
    /// the serialized form.
    /// </summary>
    [DataContract(IsReference=true)]
    public class ALL_SKU_INFO_CON_CATEGORIAS: IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {

        /// <summary>
        /// The key spans many columns, so the ID member required by the implemented interfaces
        /// throws ErrorDeProgramacionException instead of returning a value. Generic callers must
        /// test HasOnePropertyID first and take a composite-key path when it is false.
        /// </summary>
        [IgnoreDataMember]
        public long ID{ get{throw new ErrorDeProgramacionException("La entidad 'ALL_SKU_INFO_CON_CATEGORIAS' tiene una clave compuesta, y por lo tanto no se puede llamar a la propiedad 'ID'");} }
    	/// <summary>
    	/// Static counterpart of HasOnePropertyID, usable without an instance; it is constant
    	/// false, matching the throwing ID and IDPropertyName members.
    	/// </summary>
    	[DataMember]
    	public static bool StaticHasOnePropertyID
    	{
    		get { return false; }
    	}
    	
    	/// <summary>
    	/// Instance flag that generic code can test before calling ID or IDPropertyName; here it is
    	/// always false, so any branch on it must handle the many-column key.
    	/// </summary>
    	public bool HasOnePropertyID
    	{
    		get { return false; }
    	}
    	
    	/// <summary>
    	/// Throws for the same reason as ID: there is no single property name to report when the
    	/// key is spread over many members.
    	/// </summary>
    	public string IDPropertyName
    	{
    		get{ throw new ErrorDeProgramacionException("La entidad 'ALL_SKU_INFO_CON_CATEGORIAS' tiene una clave compuesta, y por lo tanto no se puede llamar a 'IDPropertyName'");}
    	}
    	
        /// <summary>
        /// In the shown code each backing field is written only by its property setter, and the
        /// serializer fills [DataMember] properties through those setters too, so the change check
        /// and key guard run before a value lands here.
        /// </summary>
        private long _iD_SKU_Empresa;
        [DataMember]
        public long ID_SKU_Empresa
        {
            get
            {
                return _iD_SKU_Empresa;
            }
            // Setter pattern shared by the key-part properties: compare, guard, assign, notify.
            // Assigning the current value does nothing at all, so it neither throws nor marks the
            // object Modified, even when the object is tracked and Unchanged.
            set
            {
                if (_iD_SKU_Empresa != value)
                {
                    // The guard applies only while tracking is enabled; with tracking off, any key
                    // part may be changed regardless of the object's state.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        // Worked case: tracking on, state Unchanged, ID_SKU_Empresa holds 10 and
                        // 11 is assigned. 10 differs from 11 and the state is not Added, so
                        // InvalidOperationException is thrown and the field keeps 10. In the Added
                        // state the same assignment succeeds.
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'ID_SKU_Empresa' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _iD_SKU_Empresa = value;
                    // Notification comes after the assignment so handlers reading the property see
                    // the new value; OnPropertyChanged also promotes an Unchanged object to
                    // Modified.
                    OnPropertyChanged("ID_SKU_Empresa");
                }
            }
        }

        /// <summary>
        /// ID_SKU is the value ToString prints, so changing it also changes the entity's text form;
        /// like the other key parts, it is locked once the object is tracked and not Added.
        /// </summary>
        private long _iD_SKU;
        [DataMember]
        public long ID_SKU
        {
            get
            {
                return _iD_SKU;
            }
            set
            {
                if (_iD_SKU != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'ID_SKU' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _iD_SKU = value;
                    OnPropertyChanged("ID_SKU");
                }
            }
        }

        /// <summary>
        /// Boolean key part: the guard fires on any true/false flip of a tracked, non-Added object,
        /// while assigning the flag it already holds passes silently.
        /// </summary>
        private bool _es_Saldo;
        [DataMember]
        public bool Es_Saldo
        {
            get
            {
                return _es_Saldo;
            }
            set
            {
                if (_es_Saldo != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'Es_Saldo' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _es_Saldo = value;
                    OnPropertyChanged("Es_Saldo");
                }
            }
        }

        /// <summary>
        /// Integer key part; the setter performs no range check, only the change check and the
        /// key-state check, so any int value is accepted when the guard allows it.
        /// </summary>
        private int _estado;
        [DataMember]
        public int Estado
        {
            get
            {
                return _estado;
            }
            set
            {
                if (_estado != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'Estado' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _estado = value;
                    OnPropertyChanged("Estado");
                }
            }
        }

        /// <summary>
        /// The guard runs before the assignment and before OnPropertyChanged, so a rejected change
        /// leaves the field, the tracker state and any PropertyChanged subscribers untouched.
        /// </summary>
        private long _iD_Producto_Empresa;
        [DataMember]
        public long ID_Producto_Empresa
        {
            get
            {
                return _iD_Producto_Empresa;
            }
            set
            {
                if (_iD_Producto_Empresa != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'ID_Producto_Empresa' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _iD_Producto_Empresa = value;
                    OnPropertyChanged("ID_Producto_Empresa");
                }
            }
        }

        /// <summary>
        /// When tracking is disabled the guard is skipped, yet OnPropertyChanged still runs: an
        /// Unchanged object whose ID_Empresa goes from 1 to 2 ends up in the Modified state.
        /// </summary>
        private long _iD_Empresa;
        [DataMember]
        public long ID_Empresa
        {
            get
            {
                return _iD_Empresa;
            }
            set
            {
                if (_iD_Empresa != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'ID_Empresa' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _iD_Empresa = value;
                    OnPropertyChanged("ID_Empresa");
                }
            }
        }

        /// <summary>
        /// long comparison is exact, so 0 over 0 does nothing while any other difference goes
        /// through the guard.
        /// </summary>
        private long _iD_Unidad_Stock;
        [DataMember]
        public long ID_Unidad_Stock
        {
            get
            {
                return _iD_Unidad_Stock;
            }
            set
            {
                if (_iD_Unidad_Stock != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'ID_Unidad_Stock' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _iD_Unidad_Stock = value;
                    OnPropertyChanged("ID_Unidad_Stock");
                }
            }
        }

        /// <summary>
        /// Key part on the guarded pattern; the exception message names this property, so a caller
        /// catching InvalidOperationException can tell which member was refused.
        /// </summary>
        private long _iD_Unidad_Venta;
        [DataMember]
        public long ID_Unidad_Venta
        {
            get
            {
                return _iD_Unidad_Venta;
            }
            set
            {
                if (_iD_Unidad_Venta != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'ID_Unidad_Venta' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _iD_Unidad_Venta = value;
                    OnPropertyChanged("ID_Unidad_Venta");
                }
            }
        }

        /// <summary>
        /// Key part; CALIDAD_COD and Calidad_Nombre are guarded the same way, so on a tracked
        /// object that is not Added none of the three can be changed.
        /// </summary>
        private long _iD_Calidad;
        [DataMember]
        public long ID_Calidad
        {
            get
            {
                return _iD_Calidad;
            }
            set
            {
                if (_iD_Calidad != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'ID_Calidad' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _iD_Calidad = value;
                    OnPropertyChanged("ID_Calidad");
                }
            }
        }

        /// <summary>
        /// Non-key pattern: instead of throwing, the setter passes the previous value to
        /// RecordOriginalValue before overwriting it. With lifted nullable comparison, null to 5
        /// and 5 to null count as changes, while null to null does not.
        /// </summary>
        private Nullable<long> _iD_Lote;
        [DataMember]
        public Nullable<long> ID_Lote
        {
            get
            {
                return _iD_Lote;
            }
            set
            {
                if (_iD_Lote != value)
                {
                    // This call must precede the assignment; with the two lines swapped, the
                    // tracker would receive the new value as the original.
                    ChangeTracker.RecordOriginalValue("ID_Lote", _iD_Lote);
                    _iD_Lote = value;
                    OnPropertyChanged("ID_Lote");
                }
            }
        }

        /// <summary>
        /// Boolean key part, so the only possible change is a flip, which is refused on a tracked
        /// non-Added object.
        /// </summary>
        private bool _borrado_SKU_EMPRESA;
        [DataMember]
        public bool Borrado_SKU_EMPRESA
        {
            get
            {
                return _borrado_SKU_EMPRESA;
            }
            set
            {
                if (_borrado_SKU_EMPRESA != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'Borrado_SKU_EMPRESA' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _borrado_SKU_EMPRESA = value;
                    OnPropertyChanged("Borrado_SKU_EMPRESA");
                }
            }
        }

        /// <summary>
        /// Guarded key part; the setter does not check the assigned value against
        /// ID_Producto_Empresa or any other member.
        /// </summary>
        private long _iD_Producto;
        [DataMember]
        public long ID_Producto
        {
            get
            {
                return _iD_Producto;
            }
            set
            {
                if (_iD_Producto != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'ID_Producto' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _iD_Producto = value;
                    OnPropertyChanged("ID_Producto");
                }
            }
        }

        /// <summary>
        /// String key part. C# string != compares contents ordinally, so assigning an equal string
        /// built elsewhere is a no-op, while null and any non-null string differ and go through the
        /// guard.
        /// </summary>
        private string _codigo_Interno;
        [DataMember]
        public string Codigo_Interno
        {
            get
            {
                return _codigo_Interno;
            }
            set
            {
                if (_codigo_Interno != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'Codigo_Interno' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _codigo_Interno = value;
                    OnPropertyChanged("Codigo_Interno");
                }
            }
        }

        /// <summary>
        /// Not part of the key, so it stays editable in every state, with the old string recorded.
        /// Comparison is case-sensitive, so "abc" to "ABC" counts as a change and is recorded.
        /// </summary>
        private string _codigo_Origen;
        [DataMember]
        public string Codigo_Origen
        {
            get
            {
                return _codigo_Origen;
            }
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

        /// <summary>
        /// Free-text field tracked through RecordOriginalValue; each real change also promotes an
        /// Unchanged object to Modified via OnPropertyChanged.
        /// </summary>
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

        /// <summary>
        /// Recorded, not guarded. The tracker is called on every real change, so two edits in a row
        /// make two RecordOriginalValue calls, each with the value held just before that edit.
        /// </summary>
        private string _descripcion_Origen;
        [DataMember]
        public string Descripcion_Origen
        {
            get
            {
                return _descripcion_Origen;
            }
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

        /// <summary>
        /// Recorded like Descripcion; the setter neither derives this value from the other
        /// description fields nor pushes it to them.
        /// </summary>
        private string _descripcion_Completa;
        [DataMember]
        public string Descripcion_Completa
        {
            get
            {
                return _descripcion_Completa;
            }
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
        /// Unlike the description fields, the product name is a guarded key part, so renaming needs
        /// the object to be untracked or in the Added state.
        /// </summary>
        private string _nombre_Producto;
        [DataMember]
        public string Nombre_Producto
        {
            get
            {
                return _nombre_Producto;
            }
            set
            {
                if (_nombre_Producto != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'Nombre_Producto' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _nombre_Producto = value;
                    OnPropertyChanged("Nombre_Producto");
                }
            }
        }

        /// <summary>
        /// Boolean key part; ID_Talleria_Producto just below is not guarded, so on a tracked object
        /// that reference can change while this flag cannot.
        /// </summary>
        private bool _requiere_Talle;
        [DataMember]
        public bool Requiere_Talle
        {
            get
            {
                return _requiere_Talle;
            }
            set
            {
                if (_requiere_Talle != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'Requiere_Talle' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _requiere_Talle = value;
                    OnPropertyChanged("Requiere_Talle");
                }
            }
        }

        /// <summary>
        /// Nullable and recorded before each change; clearing it to null is allowed and is recorded
        /// like any other edit.
        /// </summary>
        private Nullable<long> _iD_Talleria_Producto;
        [DataMember]
        public Nullable<long> ID_Talleria_Producto
        {
            get
            {
                return _iD_Talleria_Producto;
            }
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
        /// Recorded nullable; TEMPORADA_COD and TEMPORADA_NOMBRE use the same unguarded pattern, so
        /// all three stay editable after tracking starts.
        /// </summary>
        private Nullable<long> _iD_Temporada;
        [DataMember]
        public Nullable<long> ID_Temporada
        {
            get
            {
                return _iD_Temporada;
            }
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

        /// <summary>
        /// Key part. Because the value check comes first, assigning the current value never reads
        /// ChangeTracker at all, so it does not even trigger the lazy creation of a tracker.
        /// </summary>
        private long _iD_Tipo_Producto;
        [DataMember]
        public long ID_Tipo_Producto
        {
            get
            {
                return _iD_Tipo_Producto;
            }
            set
            {
                if (_iD_Tipo_Producto != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'ID_Tipo_Producto' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _iD_Tipo_Producto = value;
                    OnPropertyChanged("ID_Tipo_Producto");
                }
            }
        }

        /// <summary>
        /// Key part; Unidad_Gesion_Codigo and Unidad_Gestion_Nombre are guarded as well, so none of
        /// these unit members can change on a tracked non-Added object.
        /// </summary>
        private long _iD_Unidad_Gestion;
        [DataMember]
        public long ID_Unidad_Gestion
        {
            get
            {
                return _iD_Unidad_Gestion;
            }
            set
            {
                if (_iD_Unidad_Gestion != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'ID_Unidad_Gestion' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _iD_Unidad_Gestion = value;
                    OnPropertyChanged("ID_Unidad_Gestion");
                }
            }
        }

        /// <summary>
        /// Recorded nullable; assigning null over an existing id counts as a change, records the
        /// old id and raises PropertyChanged.
        /// </summary>
        private Nullable<long> _iD_Imagen_Principal;
        [DataMember]
        public Nullable<long> ID_Imagen_Principal
        {
            get
            {
                return _iD_Imagen_Principal;
            }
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

        /// <summary>
        /// Boolean key part on the guarded pattern; a flip on a tracked, non-Added object throws
        /// before anything is stored.
        /// </summary>
        private bool _borrado_Producto;
        [DataMember]
        public bool Borrado_Producto
        {
            get
            {
                return _borrado_Producto;
            }
            set
            {
                if (_borrado_Producto != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'Borrado_Producto' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _borrado_Producto = value;
                    OnPropertyChanged("Borrado_Producto");
                }
            }
        }

        /// <summary>
        /// Among the Val_Cat_PRD_ members, COD and the two ids are guarded key parts while COL_RGB
        /// and VALOR are recorded; every Val_Cat_SKU_ member below uses the recorded pattern.
        /// </summary>
        private string _val_Cat_PRD_COD;
        [DataMember]
        public string Val_Cat_PRD_COD
        {
            get
            {
                return _val_Cat_PRD_COD;
            }
            set
            {
                if (_val_Cat_PRD_COD != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'Val_Cat_PRD_COD' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _val_Cat_PRD_COD = value;
                    OnPropertyChanged("Val_Cat_PRD_COD");
                }
            }
        }

        /// <summary>
        /// Recorded string; the setter stores whatever text it receives, with no format check on
        /// the value.
        /// </summary>
        private string _val_Cat_PRD_COL_RGB;
        [DataMember]
        public string Val_Cat_PRD_COL_RGB
        {
            get
            {
                return _val_Cat_PRD_COL_RGB;
            }
            set
            {
                if (_val_Cat_PRD_COL_RGB != value)
                {
                    ChangeTracker.RecordOriginalValue("Val_Cat_PRD_COL_RGB", _val_Cat_PRD_COL_RGB);
                    _val_Cat_PRD_COL_RGB = value;
                    OnPropertyChanged("Val_Cat_PRD_COL_RGB");
                }
            }
        }

        /// <summary>
        /// Non-nullable key part, unlike the nullable, recorded Val_Cat_SKU_ID_CAT_PROD; this one
        /// cannot hold null, and its default is 0.
        /// </summary>
        private long _val_Cat_PRD_ID_CAT_PROD;
        [DataMember]
        public long Val_Cat_PRD_ID_CAT_PROD
        {
            get
            {
                return _val_Cat_PRD_ID_CAT_PROD;
            }
            set
            {
                if (_val_Cat_PRD_ID_CAT_PROD != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'Val_Cat_PRD_ID_CAT_PROD' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _val_Cat_PRD_ID_CAT_PROD = value;
                    OnPropertyChanged("Val_Cat_PRD_ID_CAT_PROD");
                }
            }
        }

        /// <summary>
        /// Key part. On an Added object the change is allowed, and the object stays Added, because
        /// OnPropertyChanged leaves that state alone.
        /// </summary>
        private long _val_Cat_PRD_ID_VAL_CAT;
        [DataMember]
        public long Val_Cat_PRD_ID_VAL_CAT
        {
            get
            {
                return _val_Cat_PRD_ID_VAL_CAT;
            }
            set
            {
                if (_val_Cat_PRD_ID_VAL_CAT != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'Val_Cat_PRD_ID_VAL_CAT' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _val_Cat_PRD_ID_VAL_CAT = value;
                    OnPropertyChanged("Val_Cat_PRD_ID_VAL_CAT");
                }
            }
        }

        /// <summary>
        /// Recorded text value; editable in any tracker state, with the previous text handed to
        /// RecordOriginalValue first.
        /// </summary>
        private string _val_Cat_PRD_VALOR;
        [DataMember]
        public string Val_Cat_PRD_VALOR
        {
            get
            {
                return _val_Cat_PRD_VALOR;
            }
            set
            {
                if (_val_Cat_PRD_VALOR != value)
                {
                    ChangeTracker.RecordOriginalValue("Val_Cat_PRD_VALOR", _val_Cat_PRD_VALOR);
                    _val_Cat_PRD_VALOR = value;
                    OnPropertyChanged("Val_Cat_PRD_VALOR");
                }
            }
        }

        /// <summary>
        /// Recorded string; unlike Val_Cat_PRD_COD, this code may change after tracking starts
        /// without any exception.
        /// </summary>
        private string _val_Cat_SKU_COD;
        [DataMember]
        public string Val_Cat_SKU_COD
        {
            get
            {
                return _val_Cat_SKU_COD;
            }
            set
            {
                if (_val_Cat_SKU_COD != value)
                {
                    ChangeTracker.RecordOriginalValue("Val_Cat_SKU_COD", _val_Cat_SKU_COD);
                    _val_Cat_SKU_COD = value;
                    OnPropertyChanged("Val_Cat_SKU_COD");
                }
            }
        }

        /// <summary>
        /// Recorded string; a change from null to any text is a real change and is recorded with
        /// null as the original.
        /// </summary>
        private string _val_Cat_SKU_COL_RGB;
        [DataMember]
        public string Val_Cat_SKU_COL_RGB
        {
            get
            {
                return _val_Cat_SKU_COL_RGB;
            }
            set
            {
                if (_val_Cat_SKU_COL_RGB != value)
                {
                    ChangeTracker.RecordOriginalValue("Val_Cat_SKU_COL_RGB", _val_Cat_SKU_COL_RGB);
                    _val_Cat_SKU_COL_RGB = value;
                    OnPropertyChanged("Val_Cat_SKU_COL_RGB");
                }
            }
        }

        /// <summary>
        /// Recorded nullable long; lifted != treats null to 3 as a change and 3 to 3 as none, so
        /// only the first reaches RecordOriginalValue.
        /// </summary>
        private Nullable<long> _val_Cat_SKU_ID_CAT_PROD;
        [DataMember]
        public Nullable<long> Val_Cat_SKU_ID_CAT_PROD
        {
            get
            {
                return _val_Cat_SKU_ID_CAT_PROD;
            }
            set
            {
                if (_val_Cat_SKU_ID_CAT_PROD != value)
                {
                    ChangeTracker.RecordOriginalValue("Val_Cat_SKU_ID_CAT_PROD", _val_Cat_SKU_ID_CAT_PROD);
                    _val_Cat_SKU_ID_CAT_PROD = value;
                    OnPropertyChanged("Val_Cat_SKU_ID_CAT_PROD");
                }
            }
        }

        /// <summary>
        /// Recorded nullable long, the unguarded counterpart of Val_Cat_PRD_ID_VAL_CAT.
        /// </summary>
        private Nullable<long> _val_Cat_SKU_ID_VAL_CAT;
        [DataMember]
        public Nullable<long> Val_Cat_SKU_ID_VAL_CAT
        {
            get
            {
                return _val_Cat_SKU_ID_VAL_CAT;
            }
            set
            {
                if (_val_Cat_SKU_ID_VAL_CAT != value)
                {
                    ChangeTracker.RecordOriginalValue("Val_Cat_SKU_ID_VAL_CAT", _val_Cat_SKU_ID_VAL_CAT);
                    _val_Cat_SKU_ID_VAL_CAT = value;
                    OnPropertyChanged("Val_Cat_SKU_ID_VAL_CAT");
                }
            }
        }

        /// <summary>
        /// Recorded text; editable in every tracker state.
        /// </summary>
        private string _val_Cat_SKU_VALOR;
        [DataMember]
        public string Val_Cat_SKU_VALOR
        {
            get
            {
                return _val_Cat_SKU_VALOR;
            }
            set
            {
                if (_val_Cat_SKU_VALOR != value)
                {
                    ChangeTracker.RecordOriginalValue("Val_Cat_SKU_VALOR", _val_Cat_SKU_VALOR);
                    _val_Cat_SKU_VALOR = value;
                    OnPropertyChanged("Val_Cat_SKU_VALOR");
                }
            }
        }

        /// <summary>
        /// String key part; the ordinal comparison means a change of letter case alone is still a
        /// change and is refused on a tracked, non-Added object.
        /// </summary>
        private string _cALIDAD_COD;
        [DataMember]
        public string CALIDAD_COD
        {
            get
            {
                return _cALIDAD_COD;
            }
            set
            {
                if (_cALIDAD_COD != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'CALIDAD_COD' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _cALIDAD_COD = value;
                    OnPropertyChanged("CALIDAD_COD");
                }
            }
        }

        /// <summary>
        /// TALLE_COD and TALLE_VAL1 are guarded key parts while TALLE_VAL2, TALLE_VAL3 and
        /// TALLE_Orden are recorded, so only some size members remain editable once tracking is on.
        /// </summary>
        private string _tALLE_COD;
        [DataMember]
        public string TALLE_COD
        {
            get
            {
                return _tALLE_COD;
            }
            set
            {
                if (_tALLE_COD != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'TALLE_COD' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _tALLE_COD = value;
                    OnPropertyChanged("TALLE_COD");
                }
            }
        }

        /// <summary>
        /// Key part string on the guarded pattern; an identical string is a no-op and never
        /// consults the tracker.
        /// </summary>
        private string _tALLE_VAL1;
        [DataMember]
        public string TALLE_VAL1
        {
            get
            {
                return _tALLE_VAL1;
            }
            set
            {
                if (_tALLE_VAL1 != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'TALLE_VAL1' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _tALLE_VAL1 = value;
                    OnPropertyChanged("TALLE_VAL1");
                }
            }
        }

        /// <summary>
        /// Recorded, so it can be edited on a tracked object even though TALLE_COD and TALLE_VAL1
        /// cannot.
        /// </summary>
        private string _tALLE_VAL2;
        [DataMember]
        public string TALLE_VAL2
        {
            get
            {
                return _tALLE_VAL2;
            }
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

        /// <summary>
        /// Recorded string, same as TALLE_VAL2.
        /// </summary>
        private string _tALLE_VAL3;
        [DataMember]
        public string TALLE_VAL3
        {
            get
            {
                return _tALLE_VAL3;
            }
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
        /// Key part long; any changed value hits the guard when tracking is on and the state is not
        /// Added.
        /// </summary>
        private long _iD_Talle;
        [DataMember]
        public long ID_Talle
        {
            get
            {
                return _iD_Talle;
            }
            set
            {
                if (_iD_Talle != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'ID_Talle' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _iD_Talle = value;
                    OnPropertyChanged("ID_Talle");
                }
            }
        }

        /// <summary>
        /// String key part; Codigo_Barras, ID_Codigo_Barra and COD_BARRA_ES_INTERNO are all
        /// guarded, so on a tracked non-Added object none of the three can be changed.
        /// </summary>
        private string _codigo_Barras;
        [DataMember]
        public string Codigo_Barras
        {
            get
            {
                return _codigo_Barras;
            }
            set
            {
                if (_codigo_Barras != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'Codigo_Barras' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _codigo_Barras = value;
                    OnPropertyChanged("Codigo_Barras");
                }
            }
        }

        /// <summary>
        /// Boolean key part; a flip is refused under tracking unless the object is Added.
        /// </summary>
        private bool _cOD_BARRA_ES_INTERNO;
        [DataMember]
        public bool COD_BARRA_ES_INTERNO
        {
            get
            {
                return _cOD_BARRA_ES_INTERNO;
            }
            set
            {
                if (_cOD_BARRA_ES_INTERNO != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'COD_BARRA_ES_INTERNO' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _cOD_BARRA_ES_INTERNO = value;
                    OnPropertyChanged("COD_BARRA_ES_INTERNO");
                }
            }
        }

        /// <summary>
        /// Recorded string; stays editable after tracking is enabled.
        /// </summary>
        private string _tEMPORADA_COD;
        [DataMember]
        public string TEMPORADA_COD
        {
            get
            {
                return _tEMPORADA_COD;
            }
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

        /// <summary>
        /// Recorded string, handled like TEMPORADA_COD.
        /// </summary>
        private string _tEMPORADA_NOMBRE;
        [DataMember]
        public string TEMPORADA_NOMBRE
        {
            get
            {
                return _tEMPORADA_NOMBRE;
            }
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

        /// <summary>
        /// String key part, guarded together with CALIDAD_COD and ID_Calidad.
        /// </summary>
        private string _calidad_Nombre;
        [DataMember]
        public string Calidad_Nombre
        {
            get
            {
                return _calidad_Nombre;
            }
            set
            {
                if (_calidad_Nombre != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'Calidad_Nombre' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _calidad_Nombre = value;
                    OnPropertyChanged("Calidad_Nombre");
                }
            }
        }

        /// <summary>
        /// Key part long; ID_Impuesto, Impuesto_Tasa and Impuesto_Nombre are all guarded.
        /// </summary>
        private long _iD_Impuesto;
        [DataMember]
        public long ID_Impuesto
        {
            get
            {
                return _iD_Impuesto;
            }
            set
            {
                if (_iD_Impuesto != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'ID_Impuesto' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _iD_Impuesto = value;
                    OnPropertyChanged("ID_Impuesto");
                }
            }
        }

        /// <summary>
        /// double key part compared with !=: assigning 0.21 over 0.21 does nothing, but NaN != NaN
        /// is true, so assigning NaN over NaN still reaches the guard and, if allowed, raises a
        /// notification.
        /// </summary>
        private double _impuesto_Tasa;
        [DataMember]
        public double Impuesto_Tasa
        {
            get
            {
                return _impuesto_Tasa;
            }
            set
            {
                if (_impuesto_Tasa != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'Impuesto_Tasa' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _impuesto_Tasa = value;
                    OnPropertyChanged("Impuesto_Tasa");
                }
            }
        }

        /// <summary>
        /// String key part on the guarded pattern.
        /// </summary>
        private string _impuesto_Nombre;
        [DataMember]
        public string Impuesto_Nombre
        {
            get
            {
                return _impuesto_Nombre;
            }
            set
            {
                if (_impuesto_Nombre != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'Impuesto_Nombre' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _impuesto_Nombre = value;
                    OnPropertyChanged("Impuesto_Nombre");
                }
            }
        }

        /// <summary>
        /// Boolean key part, so switching this flag on a tracked object requires the Added state or
        /// tracking turned off.
        /// </summary>
        private bool _activo;
        [DataMember]
        public bool Activo
        {
            get
            {
                return _activo;
            }
            set
            {
                if (_activo != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'Activo' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _activo = value;
                    OnPropertyChanged("Activo");
                }
            }
        }

        /// <summary>
        /// Key part long on the guarded pattern.
        /// </summary>
        private long _iD_Codigo_Barra;
        [DataMember]
        public long ID_Codigo_Barra
        {
            get
            {
                return _iD_Codigo_Barra;
            }
            set
            {
                if (_iD_Codigo_Barra != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'ID_Codigo_Barra' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _iD_Codigo_Barra = value;
                    OnPropertyChanged("ID_Codigo_Barra");
                }
            }
        }

        /// <summary>
        /// Boolean key part; refused on a tracked, non-Added object when the value actually flips.
        /// </summary>
        private bool _a_Liquidar;
        [DataMember]
        public bool A_Liquidar
        {
            get
            {
                return _a_Liquidar;
            }
            set
            {
                if (_a_Liquidar != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'A_Liquidar' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _a_Liquidar = value;
                    OnPropertyChanged("A_Liquidar");
                }
            }
        }

        /// <summary>
        /// Boolean key part on the guarded pattern.
        /// </summary>
        private bool _saldo_Nivel_Producto;
        [DataMember]
        public bool Saldo_Nivel_Producto
        {
            get
            {
                return _saldo_Nivel_Producto;
            }
            set
            {
                if (_saldo_Nivel_Producto != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'Saldo_Nivel_Producto' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _saldo_Nivel_Producto = value;
                    OnPropertyChanged("Saldo_Nivel_Producto");
                }
            }
        }

        /// <summary>
        /// String key part; note the spelling of the member name, which the exception message and
        /// PropertyChanged both use verbatim.
        /// </summary>
        private string _unidad_Gesion_Codigo;
        [DataMember]
        public string Unidad_Gesion_Codigo
        {
            get
            {
                return _unidad_Gesion_Codigo;
            }
            set
            {
                if (_unidad_Gesion_Codigo != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'Unidad_Gesion_Codigo' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _unidad_Gesion_Codigo = value;
                    OnPropertyChanged("Unidad_Gesion_Codigo");
                }
            }
        }

        /// <summary>
        /// Recorded string; editable in every state, unlike Descripcion_Abreviada's neighbours
        /// Unidad_Gesion_Codigo and TAG_ON.
        /// </summary>
        private string _descripcion_Abreviada;
        [DataMember]
        public string Descripcion_Abreviada
        {
            get
            {
                return _descripcion_Abreviada;
            }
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

        /// <summary>
        /// Boolean key part on the guarded pattern.
        /// </summary>
        private bool _tAG_ON;
        [DataMember]
        public bool TAG_ON
        {
            get
            {
                return _tAG_ON;
            }
            set
            {
                if (_tAG_ON != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'TAG_ON' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _tAG_ON = value;
                    OnPropertyChanged("TAG_ON");
                }
            }
        }

        /// <summary>
        /// Boolean key part; a flip on a tracked, non-Added object throws.
        /// </summary>
        private bool _importado;
        [DataMember]
        public bool Importado
        {
            get
            {
                return _importado;
            }
            set
            {
                if (_importado != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'Importado' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _importado = value;
                    OnPropertyChanged("Importado");
                }
            }
        }

        /// <summary>
        /// Recorded nullable int; null and 0 are different values under lifted comparison, so
        /// switching between them is a change and is recorded.
        /// </summary>
        private Nullable<int> _tALLE_Orden;
        [DataMember]
        public Nullable<int> TALLE_Orden
        {
            get
            {
                return _tALLE_Orden;
            }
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
        /// int key part; the member name starts in lower case, and the exception text and
        /// PropertyChanged name use it as written.
        /// </summary>
        private int _tTemporalidad;
        [DataMember]
        public int tTemporalidad
        {
            get
            {
                return _tTemporalidad;
            }
            set
            {
                if (_tTemporalidad != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'tTemporalidad' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _tTemporalidad = value;
                    OnPropertyChanged("tTemporalidad");
                }
            }
        }

        /// <summary>
        /// Recorded nullable long; editable after tracking starts.
        /// </summary>
        private Nullable<long> _iD_PROVEEDOR;
        [DataMember]
        public Nullable<long> ID_PROVEEDOR
        {
            get
            {
                return _iD_PROVEEDOR;
            }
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

        /// <summary>
        /// Nullable DateTime compared with lifted !=, which compares ticks only; two values with
        /// the same ticks but a different DateTimeKind compare equal, so such an assignment does
        /// nothing.
        /// </summary>
        private Nullable<DateTime> _fecha_Inicio_Venta;
        [DataMember]
        public Nullable<DateTime> Fecha_Inicio_Venta
        {
            get
            {
                return _fecha_Inicio_Venta;
            }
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
        /// Recorded nullable long; null to an id and back are each recorded as separate changes.
        /// </summary>
        private Nullable<long> _iD_COSTO_SKU;
        [DataMember]
        public Nullable<long> ID_COSTO_SKU
        {
            get
            {
                return _iD_COSTO_SKU;
            }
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
        /// Boolean key part; the lower-case member name is used as written in the exception and the
        /// notification.
        /// </summary>
        private bool _contabiliza_stock;
        [DataMember]
        public bool contabiliza_stock
        {
            get
            {
                return _contabiliza_stock;
            }
            set
            {
                if (_contabiliza_stock != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'contabiliza_stock' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _contabiliza_stock = value;
                    OnPropertyChanged("contabiliza_stock");
                }
            }
        }

        /// <summary>
        /// String key part on the guarded pattern.
        /// </summary>
        private string _unidad_Gestion_Nombre;
        [DataMember]
        public string Unidad_Gestion_Nombre
        {
            get
            {
                return _unidad_Gestion_Nombre;
            }
            set
            {
                if (_unidad_Gestion_Nombre != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'Unidad_Gestion_Nombre' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _unidad_Gestion_Nombre = value;
                    OnPropertyChanged("Unidad_Gestion_Nombre");
                }
            }
        }

        /// <summary>
        /// Boolean key part on the guarded pattern.
        /// </summary>
        private bool _estadistica_Reportes;
        [DataMember]
        public bool Estadistica_Reportes
        {
            get
            {
                return _estadistica_Reportes;
            }
            set
            {
                if (_estadistica_Reportes != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'Estadistica_Reportes' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _estadistica_Reportes = value;
                    OnPropertyChanged("Estadistica_Reportes");
                }
            }
        }

        /// <summary>
        /// Recorded string, the last tracked member; editable in every tracker state.
        /// </summary>
        private string _codigo_GTIN_EFACTURA;
        [DataMember]
        public string Codigo_GTIN_EFACTURA
        {
            get
            {
                return _codigo_GTIN_EFACTURA;
            }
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

        /// <summary>
        /// Called by every tracked setter after a real change. Added and Deleted are left as they
        /// are, so a new object stays an insert and a deleted one stays a delete; any other state
        /// becomes Modified. Example: an Unchanged object with an edited Descripcion becomes
        /// Modified, while an Added object with the same edit stays Added.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            // With no subscribers the backing event is null and nothing is raised; otherwise
            // handlers run synchronously inside the setter call, after the state has been updated.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises PropertyChanged without touching the tracker state, so a change reported this way
        /// does not by itself make the object Modified.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Private backing event. Because PropertyChanged is implemented explicitly, subscribers
        /// must go through an INotifyPropertyChanged reference.
        /// </summary>
        private event PropertyChangedEventHandler _propertyChanged;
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

        /// <summary>
        /// Serialized with the entity so its tracking state travels with it. The getter creates a
        /// tracker on first access and subscribes to it, so reading ChangeTracker never yields
        /// null.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    // Subscribing here ensures a lazily created tracker also triggers
                    // ClearNavigationProperties when it moves to Deleted.
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            // Moves the state-changing subscription from the old tracker to the new one, so a
            // replaced tracker no longer calls back into this object. Assigning null only
            // detaches; the next read of ChangeTracker builds a fresh tracker.
            set
            {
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
    	private ObjectChangeTracker _changeTracker;

        /// <summary>
        /// Only a transition to Deleted matters; ClearNavigationProperties is empty in this class,
        /// but derived types can override it.
        /// </summary>
        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Any other new state is ignored; on Deleted the work is delegated to MarkAsDeleted on
            // this entity.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// Set by the two serialization callbacks; true only between OnDeserializing and
        /// OnDeserialized.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        /// <summary>
        /// DataContractSerializer calls this before filling members, and it does not run a
        /// constructor for the instance, so this callback is where per-instance setup can happen.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        /// <summary>
        /// Runs after all [DataMember] members have been set. Turning tracking on here means the
        /// key guards in the setters apply to the received object from this point on; if the stream
        /// held no tracker, reading ChangeTracker here creates one.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        /// <summary>
        /// Empty hook, called from HandleObjectStateChanging when the tracker moves to Deleted.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
        }
        
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        
        public void Validate() { }

        /// <summary>
        /// Returns only ID_SKU as text, so 42 gives "42"; two objects that differ only in other key
        /// parts print the same string.
        /// </summary>
        public override string ToString()
        {
            return (this.ID_SKU).ToString();
        }
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return null;
        }
        /// <summary>
        /// Equality is delegated to IsEntityEqual; this class adds no member-wise comparison of its
        /// own.
        /// </summary>
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }

        #region ISTAuditableEntity Members
        /// <summary>
        /// The audit members are explicit interface implementations, reachable only through
        /// ISTAuditableEntity. Their setters bypass OnPropertyChanged, so setting them neither
        /// changes the tracker state nor raises PropertyChanged.
        /// </summary>
        private Byte[] _rowVersion;
        byte[] MileLio.Commons.Interfaces.ISTAuditableEntity.RowVersion
        {
            get { return this._rowVersion; }
        }

        /// <summary>
        /// Non-nullable, so an unset creator is 0, while UsrModificacion uses null for unset.
        /// </summary>
        private long _usrCreacion;
        long MileLio.Commons.Interfaces.ISTAuditableEntity.UsrCreacion
        {
            get
        { return this._usrCreacion; }
            set { this._usrCreacion = value; }
        }

        /// <summary>
        /// Nullable modifier id; null until a value is assigned through the interface.
        /// </summary>
        private Nullable<long> _usrModificacion;
        Nullable<long> MileLio.Commons.Interfaces.ISTAuditableEntity.UsrModificacion
        {
            get
        { return this._usrModificacion; }
            set { this._usrModificacion = value; }
        }

        /// <summary>
        /// Non-nullable, so an unset creation date is DateTime.MinValue, while FechaModificacion
        /// uses null for unset.
        /// </summary>
        private DateTime _fechaCreacion;
        DateTime MileLio.Commons.Interfaces.ISTAuditableEntity.FechaCreacion
        {
            get
            {
                return this._fechaCreacion;
            }
            set { this._fechaCreacion = value; }
        }

        private Nullable<DateTime> _fechaModificacion;
        /// <summary>
        /// Nullable modification date; null until a value is assigned through the interface.
        /// </summary>
        Nullable<DateTime> MileLio.Commons.Interfaces.ISTAuditableEntity.FechaModificacion
        {
            get { return this._fechaModificacion; }
            set { this._fechaModificacion = value; }
        }
        #endregion


		/// <summary>
		/// Plain auto-property outside the tracking scheme: setting it raises no notification and
		/// leaves the tracker state as it is, and without [DataMember] the DataContractSerializer
		/// does not write or read it.
		/// </summary>
		public decimal Costo {get;set;}
    }
}
