/*
 * Holds the stored columns of one purchase invoice line as a self-tracking, serializable entity.
 * Each primitive setter ignores an equal value, records the previous one in the ChangeTracker,
 * stores the new one and calls OnPropertyChanged, which moves an unchanged entity to Modified and
 * notifies listeners. The two navigation setters also rewrite the matching foreign key and switch
 * on tracking in the related entity. A move to Deleted clears both navigations, deserialization
 * ends with tracking switched on, and hashing uses the key ID when it is positive.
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
    /// Entidad self-tracking de FacturaCompraLineaSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class FacturaCompraLinea : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Backing fields for the DataMember properties below; each setter writes its field only
        /// after the tracker has recorded the old value.
        /// </summary>
        long _iDFacturaCompraLinea;
        long? _iDFacturaCompra;
        long _iDSKUEmpresa;
        double _cantidad;
        double _descuento1;
        double _descuento2;
        double _descuento3;
        double _ptajeTotalDto;
        decimal _precioUnitarioLista;
        decimal _precioUnitario;
        decimal _impuesto;
        string _comentario;
        string _textoLinea;
        string _codigoEscaneado;
        decimal _totalLinea;
        long _iDUnidadVenta;
        bool _precioManual;
        string _textoLote;
        int _nroOrdenCompra;
        bool _alertaPrecioEnviada;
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
        FacturaCompra _facturaCompra;
        SKUEmpresa _sKUEmpresa;

        /// <summary>
        /// Read-only alias of the key, 0 until a key has been assigned.
        /// </summary>
        public long ID { get { return _iDFacturaCompraLinea; } }
        /// <summary>
        /// Must match the key property's name, so a rename of IDFacturaCompraLinea has to update
        /// both strings.
        /// </summary>
        public static string StaticIDPropertyName { get { return "IDFacturaCompraLinea"; } }
        public string IDPropertyName { get { return "IDFacturaCompraLinea"; } }
        /// <summary>
        /// The key is the single property IDFacturaCompraLinea.
        /// </summary>
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        /// <summary>
        /// Key property: it may change only while tracking is off or while the line is still Added.
        /// </summary>
        [DataMember]
        public long IDFacturaCompraLinea
        {
            get { return _iDFacturaCompraLinea; }
            set
            {
                // Assigning the current value skips the check below, so it never throws and raises
                // no event.
                if (_iDFacturaCompraLinea != value)
                {
                    // Example: a line being tracked in a state such as Modified throws here, while
                    // a freshly added line may still receive its key.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDFacturaCompraLinea' is part of the object's key and cannot be changed.");
                    // Unlike the other columns, the key's old value is not recorded in the
                    // tracker.
                    _iDFacturaCompraLinea = value;
                    OnPropertyChanged("IDFacturaCompraLinea");
                }
            }
        }

        /// <summary>
        /// Foreign key to the owning invoice, null when the line is detached; the FacturaCompra
        /// setter also writes it, so the two stay in step when a line is attached through the
        /// navigation.
        /// </summary>
        [DataMember]
        public long? IDFacturaCompra
        {
            get { return _iDFacturaCompra; }
            set
            {
                if (_iDFacturaCompra != value)
                {
                    // The value is recorded before the field is overwritten so that the tracker
                    // sees the old value; every setter below repeats this order.
                    ChangeTracker.RecordOriginalValue("IDFacturaCompra", _iDFacturaCompra);
                    _iDFacturaCompra = value;
                    OnPropertyChanged("IDFacturaCompra");
                }
            }
        }

        /// <summary>
        /// Non-nullable foreign key to the SKU; setting SKUEmpresa to null leaves this holding the
        /// last ID.
        /// </summary>
        [DataMember]
        public long IDSKUEmpresa
        {
            get { return _iDSKUEmpresa; }
            set
            {
                if (_iDSKUEmpresa != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSKUEmpresa", _iDSKUEmpresa);
                    _iDSKUEmpresa = value;
                    OnPropertyChanged("IDSKUEmpresa");
                }
            }
        }

        /// <summary>
        /// Negative quantities mark returns through IsReturnItem; ImporteLinea converts the value
        /// to decimal before multiplying.
        /// </summary>
        [DataMember]
        public double Cantidad
        {
            get { return _cantidad; }
            set
            {
                if (_cantidad != value)
                {
                    ChangeTracker.RecordOriginalValue("Cantidad", _cantidad);
                    _cantidad = value;
                    OnPropertyChanged("Cantidad");
                }
            }
        }

        /// <summary>
        /// User discount percentage, read as a decimal through Descuento.
        /// </summary>
        [DataMember]
        public double Descuento1
        {
            get { return _descuento1; }
            set
            {
                if (_descuento1 != value)
                {
                    ChangeTracker.RecordOriginalValue("Descuento1", _descuento1);
                    _descuento1 = value;
                    OnPropertyChanged("Descuento1");
                }
            }
        }

        /// <summary>
        /// Rule-based discount percentage, exposed as DescuentoPromoReglas.
        /// </summary>
        [DataMember]
        public double Descuento2
        {
            get { return _descuento2; }
            set
            {
                if (_descuento2 != value)
                {
                    ChangeTracker.RecordOriginalValue("Descuento2", _descuento2);
                    _descuento2 = value;
                    OnPropertyChanged("Descuento2");
                }
            }
        }

        [DataMember]
        public double Descuento3
        {
            get { return _descuento3; }
            set
            {
                if (_descuento3 != value)
                {
                    ChangeTracker.RecordOriginalValue("Descuento3", _descuento3);
                    _descuento3 = value;
                    OnPropertyChanged("Descuento3");
                }
            }
        }

        /// <summary>
        /// Line-level total discount percentage, separate from the invoice's own PtajeTotalDto that
        /// the invoice tax totals apply.
        /// </summary>
        [DataMember]
        public double PtajeTotalDto
        {
            get { return _ptajeTotalDto; }
            set
            {
                if (_ptajeTotalDto != value)
                {
                    ChangeTracker.RecordOriginalValue("PtajeTotalDto", _ptajeTotalDto);
                    _ptajeTotalDto = value;
                    OnPropertyChanged("PtajeTotalDto");
                }
            }
        }

        [DataMember]
        public decimal PrecioUnitarioLista
        {
            get { return _precioUnitarioLista; }
            set
            {
                if (_precioUnitarioLista != value)
                {
                    ChangeTracker.RecordOriginalValue("PrecioUnitarioLista", _precioUnitarioLista);
                    _precioUnitarioLista = value;
                    OnPropertyChanged("PrecioUnitarioLista");
                }
            }
        }

        /// <summary>
        /// Unit price before tax; PrecioUnitarioImpuestoInc and ImporteLinea derive from it.
        /// </summary>
        [DataMember]
        public decimal PrecioUnitario
        {
            get { return _precioUnitario; }
            set
            {
                if (_precioUnitario != value)
                {
                    ChangeTracker.RecordOriginalValue("PrecioUnitario", _precioUnitario);
                    _precioUnitario = value;
                    OnPropertyChanged("PrecioUnitario");
                }
            }
        }

        /// <summary>
        /// Tax rate as a percentage, for example 21 for 21%; the invoice tax totals group lines by
        /// exact equality of this value.
        /// </summary>
        [DataMember]
        public decimal Impuesto
        {
            get { return _impuesto; }
            set
            {
                if (_impuesto != value)
                {
                    ChangeTracker.RecordOriginalValue("Impuesto", _impuesto);
                    _impuesto = value;
                    OnPropertyChanged("Impuesto");
                }
            }
        }

        [DataMember]
        public string Comentario
        {
            get { return _comentario; }
            set
            {
                if (_comentario != value)
                {
                    ChangeTracker.RecordOriginalValue("Comentario", _comentario);
                    _comentario = value;
                    OnPropertyChanged("Comentario");
                }
            }
        }

        [DataMember]
        public string TextoLinea
        {
            get { return _textoLinea; }
            set
            {
                if (_textoLinea != value)
                {
                    ChangeTracker.RecordOriginalValue("TextoLinea", _textoLinea);
                    _textoLinea = value;
                    OnPropertyChanged("TextoLinea");
                }
            }
        }

        [DataMember]
        public string CodigoEscaneado
        {
            get { return _codigoEscaneado; }
            set
            {
                if (_codigoEscaneado != value)
                {
                    ChangeTracker.RecordOriginalValue("CodigoEscaneado", _codigoEscaneado);
                    _codigoEscaneado = value;
                    OnPropertyChanged("CodigoEscaneado");
                }
            }
        }

        /// <summary>
        /// Treated as tax-included by TotalImpuesto and by the invoice's GetTotalIVA and
        /// GetTotalMontoGravado; this class stores it and does not recompute it from price and
        /// quantity.
        /// </summary>
        [DataMember]
        public decimal TotalLinea
        {
            get { return _totalLinea; }
            set
            {
                if (_totalLinea != value)
                {
                    ChangeTracker.RecordOriginalValue("TotalLinea", _totalLinea);
                    _totalLinea = value;
                    OnPropertyChanged("TotalLinea");
                }
            }
        }

        [DataMember]
        public long IDUnidadVenta
        {
            get { return _iDUnidadVenta; }
            set
            {
                if (_iDUnidadVenta != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUnidadVenta", _iDUnidadVenta);
                    _iDUnidadVenta = value;
                    OnPropertyChanged("IDUnidadVenta");
                }
            }
        }

        [DataMember]
        public bool PrecioManual
        {
            get { return _precioManual; }
            set
            {
                if (_precioManual != value)
                {
                    ChangeTracker.RecordOriginalValue("PrecioManual", _precioManual);
                    _precioManual = value;
                    OnPropertyChanged("PrecioManual");
                }
            }
        }

        [DataMember]
        public string TextoLote
        {
            get { return _textoLote; }
            set
            {
                if (_textoLote != value)
                {
                    ChangeTracker.RecordOriginalValue("TextoLote", _textoLote);
                    _textoLote = value;
                    OnPropertyChanged("TextoLote");
                }
            }
        }

        [DataMember]
        public int NroOrdenCompra
        {
            get { return _nroOrdenCompra; }
            set
            {
                if (_nroOrdenCompra != value)
                {
                    ChangeTracker.RecordOriginalValue("NroOrdenCompra", _nroOrdenCompra);
                    _nroOrdenCompra = value;
                    OnPropertyChanged("NroOrdenCompra");
                }
            }
        }

        [DataMember]
        public bool AlertaPrecioEnviada
        {
            get { return _alertaPrecioEnviada; }
            set
            {
                if (_alertaPrecioEnviada != value)
                {
                    ChangeTracker.RecordOriginalValue("AlertaPrecioEnviada", _alertaPrecioEnviada);
                    _alertaPrecioEnviada = value;
                    OnPropertyChanged("AlertaPrecioEnviada");
                }
            }
        }

        /// <summary>
        /// The audit columns go through the same tracking as the business columns, so setting them
        /// on a loaded line marks it Modified.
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

        /// <summary>
        /// The != operator compares array references here, so a new array with equal bytes still
        /// counts as a change and gets recorded.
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
        #endregion

        #region Navigation Properties
        /// <summary>
        /// Navigation to the owning invoice, compared by reference, so a different instance of the
        /// same invoice still counts as a change.
        /// </summary>
        [DataMember]
        public FacturaCompra FacturaCompra
        {
            get { return _facturaCompra; }
            set
            {
                if (!ReferenceEquals(_facturaCompra, value))
                {
                    ChangeTracker.RecordOriginalValue("FacturaCompra", _facturaCompra);
                    _facturaCompra = value;
                    // Keeps the foreign key in step: null detaches the line; otherwise the key
                    // takes the invoice's ID at the moment of assignment, and a later change to
                    // that ID is not copied here.
                    IDFacturaCompra = value == null ? (long?)null : value.ID;
                    // Starts tracking on an untracked invoice so that the related entity records
                    // its own changes while this line is tracked.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    // Raises the event without touching the state; the line moves to Modified
                    // through the IDFacturaCompra setter when the key actually changes.
                    OnNavigationPropertyChanged("FacturaCompra");
                }
            }
        }

        [DataMember]
        public SKUEmpresa SKUEmpresa
        {
            get { return _sKUEmpresa; }
            set
            {
                if (!ReferenceEquals(_sKUEmpresa, value))
                {
                    ChangeTracker.RecordOriginalValue("SKUEmpresa", _sKUEmpresa);
                    _sKUEmpresa = value;
                    // Only a non-null SKU rewrites the key, so clearing the navigation keeps
                    // IDSKUEmpresa.
                    if (value != null)
                        IDSKUEmpresa = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("SKUEmpresa");
                }
            }
        }
        #endregion

        // Producto de empresa del SKU, solo en memoria mientras se arma la compra.
        public long IDSKUProductoTMP { get; set; }

        #region ChangeTracking
        /// <summary>
        /// Keeps the Added and Deleted states so that a pending insert or delete is not turned into
        /// an update; any other state becomes Modified.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Only notifies; state changes come from the foreign key setters.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Explicit interface event, so subscribers must go through INotifyPropertyChanged; both
        /// raise paths invoke the backing delegate below.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        event PropertyChangedEventHandler _propertyChanged;
        ObjectChangeTracker _changeTracker;

        /// <summary>
        /// Marked as a DataMember, so the tracker's recorded state travels with the entity when it
        /// is serialized.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Created lazily on first access and subscribed at once, so every tracker returned
                // here has the Deleted handler attached.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Unhooks the old tracker before replacing it, so a discarded tracker can no
                // longer clear this line's navigations; assigning null lets the next read create a
                // fresh tracker.
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Only a transition to Deleted clears the navigations; other state changes are
            // ignored.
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
            // Whatever the restored tracker held, every deserialized line ends with tracking
            // enabled, once all members have been restored.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // Setting FacturaCompra to null also sets IDFacturaCompra to null, while setting
            // SKUEmpresa to null leaves IDSKUEmpresa as it was; both go through the normal
            // setters, so their original values are recorded.
            FacturaCompra = null;
            SKUEmpresa = null;
        }
        #endregion

        public override int GetHashCode()
        {
            // A positive ID hashes to itself cast to int, so 7 gives 7; an ID beyond the int range
            // wraps, so 4294967303 gives 7. Lines without a positive ID use the default object
            // hash.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            // Equality is delegated to IsEntityEqual, and GetHashCode above has to stay consistent
            // with it.
            return this.IsEntityEqual(o);
        }

        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // Declares no unique constraints and builds a new empty list on each call.
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// Declares no validation rules, so calling it has no effect.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
