/*
 * Models one CuentaContable as a serializable entity that tracks its own changes. Scalar setters
 * skip equal values, hand the old value to ChangeTracker.RecordOriginalValue, assign, and call
 * OnPropertyChanged, which marks the entity Modified unless it is Added or Deleted. Each
 * navigation collection is created on first read with a private Fixup handler that sets or clears
 * the item's back-reference and, while tracking is on, starts tracking the item and records the
 * addition or removal. FixupEmpresa and the IDEmpresa setter keep the Empresa reference, its
 * Cuenta_Contable list and IDEmpresa in step. Deserialization suspends all fixup, then turns
 * tracking on.
 */
using System;
using System.Data;
using UniqueConstraint = MileLio.Commons.Utils.UniqueConstraint;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Data.Objects;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions.Validation;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference = true makes DataContractSerializer write each object once and refer back to it
    /// afterwards. This lets the two-way links kept by the fixup handlers serialize without endless
    /// recursion: this account sits in Empresa.Cuenta_Contable while Empresa points back here, and
    /// items point back through their own properties. The KnownType list names the element type of
    /// each navigation property below.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(ProductoEmpresa))]
    [KnownType(typeof(ConfiguracionContableTarjetaCredito))]
    [KnownType(typeof(ConfiguracionContableUnidadGestion))]
    [KnownType(typeof(ImpuestoEmpresa))]
    [KnownType(typeof(TipoMovimientoCajaEmpresa))]
    [KnownType(typeof(TipoMedioPagoEmpresa))]
    [KnownType(typeof(ConfiguracionContableVale))]
    [KnownType(typeof(Empresa))]
    [KnownType(typeof(ConfContableEmpresaGen))]
    public class CuentaContable : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties
    	
        /// <summary>
        /// Read-only alias for the key. It returns the same field as IDCuentaContable, so the two
        /// can never differ, and IgnoreDataMember keeps the key from being written twice.
        /// </summary>
        [IgnoreDataMember]
        public Int64 ID
        {
        	get {
        		return _iDCuentaContable;
        	}
        }
    	
    	/// <summary>
    	/// Returns the key property's name as text, so it must stay equal to the IDCuentaContable
    	/// property name. IDPropertyName below returns the same text for callers that hold an
    	/// instance rather than the type.
    	/// </summary>
    	[DataMember]
    	public static string StaticIDPropertyName
    	{
    		get { return "IDCuentaContable"; }
    	}
    	
    	[IgnoreDataMember]
    	public string IDPropertyName
    	{
    		get { return "IDCuentaContable"; }
    	}
    	
    	/// <summary>
    	/// True because the key is the single IDCuentaContable property; HasOnePropertyID repeats
    	/// the answer for instance callers.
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
    
    
        /// <summary>
        /// Primary key. Unlike the other scalars, it never passes an old value to
        /// RecordOriginalValue. Instead, it refuses any change once the entity is tracked, unless
        /// the entity is still Added.
        /// </summary>
        [DataMember]
        public long IDCuentaContable
        {
            get
            {
                return _iDCuentaContable;
            }
            set
            {
                if (_iDCuentaContable != value)
                {
                    // Example: an account loaded with key 7 and tracked as Unchanged or Modified
                    // throws when set to 8. A tracked entity in state Added, or any entity with
                    // tracking disabled, accepts 8.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'IDCuentaContable' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }

                    _iDCuentaContable = value;
                    // Because the key setter also calls OnPropertyChanged, changing the key of an
                    // untracked Unchanged entity moves it to Modified, while an Added entity stays
                    // Added.
                    OnPropertyChanged("IDCuentaContable");
                }
            }
        }
        private long _iDCuentaContable;
    
        /// <summary>
        /// Account code, required by Validate and part of the first UniqueConstraint in
        /// GetUniqueKeyProperties. Its setter shows the steps every scalar setter below repeats:
        /// compare with the stored value, hand the old value to the tracker, assign, then notify.
        /// </summary>
        [DataMember]
        public string Codigo
        {
            get { return _codigo; }
            set
            {
                // Assigning the value already stored ends here, with no tracker entry and no state
                // change. String != compares contents ordinally, so a change of letter case alone
                // counts as a change.
                if (_codigo != value)
                {
            		// The old value is passed before the field is overwritten, because after the
            		// assignment it would be lost.
            		ChangeTracker.RecordOriginalValue("Codigo", _codigo);
                    _codigo = value;
            		// Besides raising PropertyChanged, this moves an Unchanged or Modified entity
            		// to Modified, so every real change to a scalar marks the entity dirty.
            		OnPropertyChanged("Codigo");
                }
            }
        }
        private string _codigo;
    
        /// <summary>
        /// Account name. Validate requires it, it forms the second UniqueConstraint together with
        /// Empresa, and ToString prints it after Codigo.
        /// </summary>
        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set
            {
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
        /// Free text that Validate does not check; a null value is kept as it is.
        /// </summary>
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
        /// Creating user id as a non-nullable long, so a fresh entity holds 0 until it is set.
        /// UsrModificacion and FechaModificacion below are nullable and can stay unset.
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
        /// DateTime != compares ticks only. A value that differs from the stored one only in its
        /// Kind is therefore treated as equal, so it is neither recorded nor stored.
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
        /// This uses the lifted comparison on Nullable&lt;long&gt;. Null to null is no change,
        /// while null to 0, or 0 to null, is a change that gets recorded.
        /// </summary>
        [DataMember]
        public Nullable<long> UsrModificacion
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
        private Nullable<long> _usrModificacion;
    
        [DataMember]
        public Nullable<System.DateTime> FechaModificacion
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
        private Nullable<System.DateTime> _fechaModificacion;
    
        /// <summary>
        /// Dato1 to Dato3 are nullable doubles and Dato4 to Dato6 are strings. Nothing else in this
        /// class reads them, and each one uses the same compare, record, assign and notify setter.
        /// </summary>
        [DataMember]
        public Nullable<double> Dato1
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
        private Nullable<double> _dato1;
    
        [DataMember]
        public Nullable<double> Dato2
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
        private Nullable<double> _dato2;
    
        [DataMember]
        public Nullable<double> Dato3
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
        private Nullable<double> _dato3;
    
        /// <summary>
        /// Dato4 to Dato6 compare as strings by content, so an empty string and null are different
        /// values and switching between them is recorded.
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
        /// The byte[] is compared by reference. Assigning a different array with identical bytes
        /// still counts as a change: the old array is recorded and the entity becomes Modified.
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
        /// A stored flag with no rule of its own in this class; setting it goes through the same
        /// tracking path as any other scalar.
        /// </summary>
        [DataMember]
        public bool Borrado
        {
            get { return _borrado; }
            set
            {
                if (_borrado != value)
                {
            		ChangeTracker.RecordOriginalValue("Borrado", _borrado);
                    _borrado = value;
            		OnPropertyChanged("Borrado");
                }
            }
        }
        private bool _borrado;
    
        /// <summary>
        /// Listed with Codigo, NumeroCentroCostos and Empresa in the first UniqueConstraint
        /// returned by GetUniqueKeyProperties.
        /// </summary>
        [DataMember]
        public string NumeroAuxiliar
        {
            get { return _numeroAuxiliar; }
            set
            {
                if (_numeroAuxiliar != value)
                {
            		ChangeTracker.RecordOriginalValue("NumeroAuxiliar", _numeroAuxiliar);
                    _numeroAuxiliar = value;
            		OnPropertyChanged("NumeroAuxiliar");
                }
            }
        }
        private string _numeroAuxiliar;
    
        /// <summary>
        /// Also part of that first UniqueConstraint; NombreAuxiliar below is in neither constraint.
        /// </summary>
        [DataMember]
        public string NumeroCentroCostos
        {
            get { return _numeroCentroCostos; }
            set
            {
                if (_numeroCentroCostos != value)
                {
            		ChangeTracker.RecordOriginalValue("NumeroCentroCostos", _numeroCentroCostos);
                    _numeroCentroCostos = value;
            		OnPropertyChanged("NumeroCentroCostos");
                }
            }
        }
        private string _numeroCentroCostos;
    
        [DataMember]
        public string NombreAuxiliar
        {
            get { return _nombreAuxiliar; }
            set
            {
                if (_nombreAuxiliar != value)
                {
            		ChangeTracker.RecordOriginalValue("NombreAuxiliar", _nombreAuxiliar);
                    _nombreAuxiliar = value;
            		OnPropertyChanged("NombreAuxiliar");
                }
            }
        }
        private string _nombreAuxiliar;
    
        /// <summary>
        /// MuevePorAuxSucursal and MuevePorCCSucursal are plain flags that nothing in this class
        /// reads; they are tracked like the other scalars.
        /// </summary>
        [DataMember]
        public bool MuevePorAuxSucursal
        {
            get { return _muevePorAuxSucursal; }
            set
            {
                if (_muevePorAuxSucursal != value)
                {
            		ChangeTracker.RecordOriginalValue("MuevePorAuxSucursal", _muevePorAuxSucursal);
                    _muevePorAuxSucursal = value;
            		OnPropertyChanged("MuevePorAuxSucursal");
                }
            }
        }
        private bool _muevePorAuxSucursal;
    
        [DataMember]
        public bool MuevePorCCSucursal
        {
            get { return _muevePorCCSucursal; }
            set
            {
                if (_muevePorCCSucursal != value)
                {
            		ChangeTracker.RecordOriginalValue("MuevePorCCSucursal", _muevePorCCSucursal);
                    _muevePorCCSucursal = value;
            		OnPropertyChanged("MuevePorCCSucursal");
                }
            }
        }
        private bool _muevePorCCSucursal;

        /// <summary>
        /// Foreign key of Empresa. When it changes to a value that disagrees with the attached
        /// Empresa, the setter drops the reference, so the key and the reference never name two
        /// different companies.
        /// </summary>
        [DataMember]
        public long IDEmpresa
        {
            get { return _iDEmpresa; }
            set
            {
                if (_iDEmpresa != value)
                {
            		// The old key is recorded first, so it is already in the tracker before the
            		// Empresa reset below records its own original value.
            		ChangeTracker.RecordOriginalValue("IDEmpresa", _iDEmpresa);
                    // Skipped while deserializing. At that point IDEmpresa and Empresa arrive as
                    // separate members in stream order, and a passing mismatch must not discard a
                    // reference that was just read.
                    if (!IsDeserializing)
                    {
                        // Example: Empresa has IDEmpresa 3 and this is set to 5. Empresa then
                        // becomes null, which runs FixupEmpresa and removes this account from the
                        // old company's Cuenta_Contable. When FixupEmpresa itself copies
                        // Empresa.IDEmpresa into this property, the ids match and the reference is
                        // kept, so the two setters do not call each other in a loop.
                        if (this.Empresa != null && this.Empresa.IDEmpresa != value)
                        {
                            this.Empresa = null;
                        }
                    }
                    _iDEmpresa = value;
            		OnPropertyChanged("IDEmpresa");
                }
            }
        }
        private long _iDEmpresa;
    
        /// <summary>
        /// Another plain flag, recorded and notified like the other scalars.
        /// </summary>
        [DataMember]
        public bool NetearCuenta
        {
            get { return _netearCuenta; }
            set
            {
                if (_netearCuenta != value)
                {
            		ChangeTracker.RecordOriginalValue("NetearCuenta", _netearCuenta);
                    _netearCuenta = value;
            		OnPropertyChanged("NetearCuenta");
                }
            }
        }
        private bool _netearCuenta;

    	
        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// ProductoEmpresa items linked back to this account through their CuentaContableVentas
        /// property, kept in step by FixupProductosEmpresaCuentaVenta. ProductosEmpresaCuentaStock
        /// and ProductosEmpresaCuentaDtoVenta hold the same type through different back-references,
        /// so one product can sit in several of these collections at once.
        /// </summary>
        [DataMember]
        public TrackableCollection<ProductoEmpresa> ProductosEmpresaCuentaVenta
        {
            get
            {
                // The getter never returns null. The handler is attached when the collection is
                // created, so even the first Add made through this getter is mirrored onto the
                // item.
                if (_productosEmpresaCuentaVenta == null)
                {
                    _productosEmpresaCuentaVenta = new TrackableCollection<ProductoEmpresa>();
                    _productosEmpresaCuentaVenta.CollectionChanged += FixupProductosEmpresaCuentaVenta;
                }
                return _productosEmpresaCuentaVenta;
            }
            set
            {
                // Assigning the instance already held does nothing; any other instance, including
                // null, goes through the swap below.
                if (!ReferenceEquals(_productosEmpresaCuentaVenta, value))
                {
                    // Replacing the whole collection is allowed only when tracking is off or the
                    // tracker is in ManualPropertySet mode. While tracking, changes must be made
                    // with Add and Remove on the existing collection, so that each one passes
                    // through the fixup handler.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    // The handler moves from the old instance to the new one. Items already inside
                    // the new collection raise no event, so this swap does not set their
                    // back-references.
                    if (_productosEmpresaCuentaVenta != null)
                    {
                        _productosEmpresaCuentaVenta.CollectionChanged -= FixupProductosEmpresaCuentaVenta;
                    }
                    _productosEmpresaCuentaVenta = value;
                    // After null is assigned, the field stays null until the next read, when the
                    // getter creates a fresh empty collection.
                    if (_productosEmpresaCuentaVenta != null)
                    {
                        _productosEmpresaCuentaVenta.CollectionChanged += FixupProductosEmpresaCuentaVenta;
                    }
                    // No notification is raised under ManualPropertySet. When one is raised,
                    // OnNavigationPropertyChanged leaves the entity state unchanged.
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ProductosEmpresaCuentaVenta");
                }
            }
        }
        private TrackableCollection<ProductoEmpresa> _productosEmpresaCuentaVenta;
    
        /// <summary>
        /// Same wiring as ProductosEmpresaCuentaVenta, but its handler sets and clears
        /// ProductoEmpresa.CuentaContableStock.
        /// </summary>
        [DataMember]
        public TrackableCollection<ProductoEmpresa> ProductosEmpresaCuentaStock
        {
            get
            {
                if (_productosEmpresaCuentaStock == null)
                {
                    _productosEmpresaCuentaStock = new TrackableCollection<ProductoEmpresa>();
                    _productosEmpresaCuentaStock.CollectionChanged += FixupProductosEmpresaCuentaStock;
                }
                return _productosEmpresaCuentaStock;
            }
            set
            {
                if (!ReferenceEquals(_productosEmpresaCuentaStock, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_productosEmpresaCuentaStock != null)
                    {
                        _productosEmpresaCuentaStock.CollectionChanged -= FixupProductosEmpresaCuentaStock;
                    }
                    _productosEmpresaCuentaStock = value;
                    if (_productosEmpresaCuentaStock != null)
                    {
                        _productosEmpresaCuentaStock.CollectionChanged += FixupProductosEmpresaCuentaStock;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ProductosEmpresaCuentaStock");
                }
            }
        }
        private TrackableCollection<ProductoEmpresa> _productosEmpresaCuentaStock;
    
        /// <summary>
        /// ConfiguracionContableTarjetaCredito items linked back through their CuentaContable
        /// property by FixupConfiguracionesContablesTarjetaCredito.
        /// </summary>
        [DataMember]
        public TrackableCollection<ConfiguracionContableTarjetaCredito> ConfiguracionesContablesTarjetaCredito
        {
            get
            {
                if (_configuracionesContablesTarjetaCredito == null)
                {
                    _configuracionesContablesTarjetaCredito = new TrackableCollection<ConfiguracionContableTarjetaCredito>();
                    _configuracionesContablesTarjetaCredito.CollectionChanged += FixupConfiguracionesContablesTarjetaCredito;
                }
                return _configuracionesContablesTarjetaCredito;
            }
            set
            {
                if (!ReferenceEquals(_configuracionesContablesTarjetaCredito, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_configuracionesContablesTarjetaCredito != null)
                    {
                        _configuracionesContablesTarjetaCredito.CollectionChanged -= FixupConfiguracionesContablesTarjetaCredito;
                    }
                    _configuracionesContablesTarjetaCredito = value;
                    if (_configuracionesContablesTarjetaCredito != null)
                    {
                        _configuracionesContablesTarjetaCredito.CollectionChanged += FixupConfiguracionesContablesTarjetaCredito;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ConfiguracionesContablesTarjetaCredito");
                }
            }
        }
        private TrackableCollection<ConfiguracionContableTarjetaCredito> _configuracionesContablesTarjetaCredito;
    
        /// <summary>
        /// The first of four ConfiguracionContableUnidadGestion collections, and the one that maps
        /// to the item's CuentaContable. Conf_Contable_UG1, Conf_Contable_UG and Conf_Contable_UG11
        /// map to CuentaDescuentos, CuentaDescuentosCompras and CuentaContableCompras respectively,
        /// so each pair must stay matched when either side changes.
        /// </summary>
        [DataMember]
        public TrackableCollection<ConfiguracionContableUnidadGestion> ConfiguracionesContablesUnidadGestion
        {
            get
            {
                if (_configuracionesContablesUnidadGestion == null)
                {
                    _configuracionesContablesUnidadGestion = new TrackableCollection<ConfiguracionContableUnidadGestion>();
                    _configuracionesContablesUnidadGestion.CollectionChanged += FixupConfiguracionesContablesUnidadGestion;
                }
                return _configuracionesContablesUnidadGestion;
            }
            set
            {
                if (!ReferenceEquals(_configuracionesContablesUnidadGestion, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_configuracionesContablesUnidadGestion != null)
                    {
                        _configuracionesContablesUnidadGestion.CollectionChanged -= FixupConfiguracionesContablesUnidadGestion;
                    }
                    _configuracionesContablesUnidadGestion = value;
                    if (_configuracionesContablesUnidadGestion != null)
                    {
                        _configuracionesContablesUnidadGestion.CollectionChanged += FixupConfiguracionesContablesUnidadGestion;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ConfiguracionesContablesUnidadGestion");
                }
            }
        }
        private TrackableCollection<ConfiguracionContableUnidadGestion> _configuracionesContablesUnidadGestion;
    
        /// <summary>
        /// ImpuestoEmpresa items linked through their CuentaContable. Impuesto_Empresa further down
        /// holds the same type but links through CuentaContableCompras instead.
        /// </summary>
        [DataMember]
        public TrackableCollection<ImpuestoEmpresa> ImpuestosEmpresa
        {
            get
            {
                if (_impuestosEmpresa == null)
                {
                    _impuestosEmpresa = new TrackableCollection<ImpuestoEmpresa>();
                    _impuestosEmpresa.CollectionChanged += FixupImpuestosEmpresa;
                }
                return _impuestosEmpresa;
            }
            set
            {
                if (!ReferenceEquals(_impuestosEmpresa, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_impuestosEmpresa != null)
                    {
                        _impuestosEmpresa.CollectionChanged -= FixupImpuestosEmpresa;
                    }
                    _impuestosEmpresa = value;
                    if (_impuestosEmpresa != null)
                    {
                        _impuestosEmpresa.CollectionChanged += FixupImpuestosEmpresa;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ImpuestosEmpresa");
                }
            }
        }
        private TrackableCollection<ImpuestoEmpresa> _impuestosEmpresa;
    
        /// <summary>
        /// TipoMovimientoCajaEmpresa items whose CuentaContable back-reference is kept in step by
        /// FixupTiposMovimientoCajaEmpresa.
        /// </summary>
        [DataMember]
        public TrackableCollection<TipoMovimientoCajaEmpresa> TiposMovimientoCajaEmpresa
        {
            get
            {
                if (_tiposMovimientoCajaEmpresa == null)
                {
                    _tiposMovimientoCajaEmpresa = new TrackableCollection<TipoMovimientoCajaEmpresa>();
                    _tiposMovimientoCajaEmpresa.CollectionChanged += FixupTiposMovimientoCajaEmpresa;
                }
                return _tiposMovimientoCajaEmpresa;
            }
            set
            {
                if (!ReferenceEquals(_tiposMovimientoCajaEmpresa, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_tiposMovimientoCajaEmpresa != null)
                    {
                        _tiposMovimientoCajaEmpresa.CollectionChanged -= FixupTiposMovimientoCajaEmpresa;
                    }
                    _tiposMovimientoCajaEmpresa = value;
                    if (_tiposMovimientoCajaEmpresa != null)
                    {
                        _tiposMovimientoCajaEmpresa.CollectionChanged += FixupTiposMovimientoCajaEmpresa;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("TiposMovimientoCajaEmpresa");
                }
            }
        }
        private TrackableCollection<TipoMovimientoCajaEmpresa> _tiposMovimientoCajaEmpresa;
    
        /// <summary>
        /// TipoMedioPagoEmpresa items whose CuentaContable back-reference is kept in step by
        /// FixupTiposMedioPagoEmpresa.
        /// </summary>
        [DataMember]
        public TrackableCollection<TipoMedioPagoEmpresa> TiposMedioPagoEmpresa
        {
            get
            {
                if (_tiposMedioPagoEmpresa == null)
                {
                    _tiposMedioPagoEmpresa = new TrackableCollection<TipoMedioPagoEmpresa>();
                    _tiposMedioPagoEmpresa.CollectionChanged += FixupTiposMedioPagoEmpresa;
                }
                return _tiposMedioPagoEmpresa;
            }
            set
            {
                if (!ReferenceEquals(_tiposMedioPagoEmpresa, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_tiposMedioPagoEmpresa != null)
                    {
                        _tiposMedioPagoEmpresa.CollectionChanged -= FixupTiposMedioPagoEmpresa;
                    }
                    _tiposMedioPagoEmpresa = value;
                    if (_tiposMedioPagoEmpresa != null)
                    {
                        _tiposMedioPagoEmpresa.CollectionChanged += FixupTiposMedioPagoEmpresa;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("TiposMedioPagoEmpresa");
                }
            }
        }
        private TrackableCollection<TipoMedioPagoEmpresa> _tiposMedioPagoEmpresa;
    
        /// <summary>
        /// ConfiguracionContableVale items whose CuentaCobro is set to this account.
        /// Conf_Contable_Vale1 and Conf_Contable_Vale11 hold the same type through CuentaEmision
        /// and CuentaDescuentos, and the numbered names alone do not tell which is which.
        /// </summary>
        [DataMember]
        public TrackableCollection<ConfiguracionContableVale> Conf_Contable_Vale
        {
            get
            {
                if (_conf_Contable_Vale == null)
                {
                    _conf_Contable_Vale = new TrackableCollection<ConfiguracionContableVale>();
                    _conf_Contable_Vale.CollectionChanged += FixupConf_Contable_Vale;
                }
                return _conf_Contable_Vale;
            }
            set
            {
                if (!ReferenceEquals(_conf_Contable_Vale, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_conf_Contable_Vale != null)
                    {
                        _conf_Contable_Vale.CollectionChanged -= FixupConf_Contable_Vale;
                    }
                    _conf_Contable_Vale = value;
                    if (_conf_Contable_Vale != null)
                    {
                        _conf_Contable_Vale.CollectionChanged += FixupConf_Contable_Vale;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Conf_Contable_Vale");
                }
            }
        }
        private TrackableCollection<ConfiguracionContableVale> _conf_Contable_Vale;
    
        /// <summary>
        /// Vale items linked through CuentaEmision by FixupConf_Contable_Vale1.
        /// </summary>
        [DataMember]
        public TrackableCollection<ConfiguracionContableVale> Conf_Contable_Vale1
        {
            get
            {
                if (_conf_Contable_Vale1 == null)
                {
                    _conf_Contable_Vale1 = new TrackableCollection<ConfiguracionContableVale>();
                    _conf_Contable_Vale1.CollectionChanged += FixupConf_Contable_Vale1;
                }
                return _conf_Contable_Vale1;
            }
            set
            {
                if (!ReferenceEquals(_conf_Contable_Vale1, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_conf_Contable_Vale1 != null)
                    {
                        _conf_Contable_Vale1.CollectionChanged -= FixupConf_Contable_Vale1;
                    }
                    _conf_Contable_Vale1 = value;
                    if (_conf_Contable_Vale1 != null)
                    {
                        _conf_Contable_Vale1.CollectionChanged += FixupConf_Contable_Vale1;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Conf_Contable_Vale1");
                }
            }
        }
        private TrackableCollection<ConfiguracionContableVale> _conf_Contable_Vale1;
    
        /// <summary>
        /// Single reference to the owning company. Unlike the collections, it may be assigned while
        /// tracking is on, and its setter keeps Empresa.Cuenta_Contable and IDEmpresa in step
        /// through FixupEmpresa.
        /// </summary>
        [DataMember]
        public Empresa Empresa
        {
            get { return _empresa; }
            set
            {
                if (!ReferenceEquals(_empresa, value))
                {
                    // The old reference is kept because FixupEmpresa needs it, both to remove this
                    // account from the previous company's list and to record it as the original
                    // value.
                    var previousValue = _empresa;
                    // The field is written before the fixup runs, because FixupEmpresa reads the
                    // new company through the Empresa property.
                    _empresa = value;
                    // Under ManualPropertySet only the field changes. List membership, IDEmpresa,
                    // the recorded original value and the notification are all left untouched.
                    if (!ChangeTracker.ManualPropertySet) FixupEmpresa(previousValue);
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Empresa");
                }
            }
        }
        private Empresa _empresa;
    
        /// <summary>
        /// ConfiguracionContableUnidadGestion items linked through their CuentaDescuentos property.
        /// </summary>
        [DataMember]
        public TrackableCollection<ConfiguracionContableUnidadGestion> Conf_Contable_UG1
        {
            get
            {
                if (_conf_Contable_UG1 == null)
                {
                    _conf_Contable_UG1 = new TrackableCollection<ConfiguracionContableUnidadGestion>();
                    _conf_Contable_UG1.CollectionChanged += FixupConf_Contable_UG1;
                }
                return _conf_Contable_UG1;
            }
            set
            {
                if (!ReferenceEquals(_conf_Contable_UG1, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_conf_Contable_UG1 != null)
                    {
                        _conf_Contable_UG1.CollectionChanged -= FixupConf_Contable_UG1;
                    }
                    _conf_Contable_UG1 = value;
                    if (_conf_Contable_UG1 != null)
                    {
                        _conf_Contable_UG1.CollectionChanged += FixupConf_Contable_UG1;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Conf_Contable_UG1");
                }
            }
        }
        private TrackableCollection<ConfiguracionContableUnidadGestion> _conf_Contable_UG1;
    
        /// <summary>
        /// ConfContableEmpresaGen items linked back through their CuentaContable property.
        /// </summary>
        [DataMember]
        public TrackableCollection<ConfContableEmpresaGen> Conf_Contable_Empresa_Gen
        {
            get
            {
                if (_conf_Contable_Empresa_Gen == null)
                {
                    _conf_Contable_Empresa_Gen = new TrackableCollection<ConfContableEmpresaGen>();
                    _conf_Contable_Empresa_Gen.CollectionChanged += FixupConf_Contable_Empresa_Gen;
                }
                return _conf_Contable_Empresa_Gen;
            }
            set
            {
                if (!ReferenceEquals(_conf_Contable_Empresa_Gen, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_conf_Contable_Empresa_Gen != null)
                    {
                        _conf_Contable_Empresa_Gen.CollectionChanged -= FixupConf_Contable_Empresa_Gen;
                    }
                    _conf_Contable_Empresa_Gen = value;
                    if (_conf_Contable_Empresa_Gen != null)
                    {
                        _conf_Contable_Empresa_Gen.CollectionChanged += FixupConf_Contable_Empresa_Gen;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Conf_Contable_Empresa_Gen");
                }
            }
        }
        private TrackableCollection<ConfContableEmpresaGen> _conf_Contable_Empresa_Gen;
    
        /// <summary>
        /// Vale items linked through their CuentaDescuentos, the same property name that
        /// Conf_Contable_UG1 uses on the UnidadGestion type.
        /// </summary>
        [DataMember]
        public TrackableCollection<ConfiguracionContableVale> Conf_Contable_Vale11
        {
            get
            {
                if (_conf_Contable_Vale11 == null)
                {
                    _conf_Contable_Vale11 = new TrackableCollection<ConfiguracionContableVale>();
                    _conf_Contable_Vale11.CollectionChanged += FixupConf_Contable_Vale11;
                }
                return _conf_Contable_Vale11;
            }
            set
            {
                if (!ReferenceEquals(_conf_Contable_Vale11, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_conf_Contable_Vale11 != null)
                    {
                        _conf_Contable_Vale11.CollectionChanged -= FixupConf_Contable_Vale11;
                    }
                    _conf_Contable_Vale11 = value;
                    if (_conf_Contable_Vale11 != null)
                    {
                        _conf_Contable_Vale11.CollectionChanged += FixupConf_Contable_Vale11;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Conf_Contable_Vale11");
                }
            }
        }
        private TrackableCollection<ConfiguracionContableVale> _conf_Contable_Vale11;
    
        /// <summary>
        /// UnidadGestion items linked through CuentaDescuentosCompras.
        /// </summary>
        [DataMember]
        public TrackableCollection<ConfiguracionContableUnidadGestion> Conf_Contable_UG
        {
            get
            {
                if (_conf_Contable_UG == null)
                {
                    _conf_Contable_UG = new TrackableCollection<ConfiguracionContableUnidadGestion>();
                    _conf_Contable_UG.CollectionChanged += FixupConf_Contable_UG;
                }
                return _conf_Contable_UG;
            }
            set
            {
                if (!ReferenceEquals(_conf_Contable_UG, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_conf_Contable_UG != null)
                    {
                        _conf_Contable_UG.CollectionChanged -= FixupConf_Contable_UG;
                    }
                    _conf_Contable_UG = value;
                    if (_conf_Contable_UG != null)
                    {
                        _conf_Contable_UG.CollectionChanged += FixupConf_Contable_UG;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Conf_Contable_UG");
                }
            }
        }
        private TrackableCollection<ConfiguracionContableUnidadGestion> _conf_Contable_UG;
    
        /// <summary>
        /// UnidadGestion items linked through CuentaContableCompras.
        /// </summary>
        [DataMember]
        public TrackableCollection<ConfiguracionContableUnidadGestion> Conf_Contable_UG11
        {
            get
            {
                if (_conf_Contable_UG11 == null)
                {
                    _conf_Contable_UG11 = new TrackableCollection<ConfiguracionContableUnidadGestion>();
                    _conf_Contable_UG11.CollectionChanged += FixupConf_Contable_UG11;
                }
                return _conf_Contable_UG11;
            }
            set
            {
                if (!ReferenceEquals(_conf_Contable_UG11, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_conf_Contable_UG11 != null)
                    {
                        _conf_Contable_UG11.CollectionChanged -= FixupConf_Contable_UG11;
                    }
                    _conf_Contable_UG11 = value;
                    if (_conf_Contable_UG11 != null)
                    {
                        _conf_Contable_UG11.CollectionChanged += FixupConf_Contable_UG11;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Conf_Contable_UG11");
                }
            }
        }
        private TrackableCollection<ConfiguracionContableUnidadGestion> _conf_Contable_UG11;
    
        /// <summary>
        /// ImpuestoEmpresa items linked through CuentaContableCompras.
        /// </summary>
        [DataMember]
        public TrackableCollection<ImpuestoEmpresa> Impuesto_Empresa
        {
            get
            {
                if (_impuesto_Empresa == null)
                {
                    _impuesto_Empresa = new TrackableCollection<ImpuestoEmpresa>();
                    _impuesto_Empresa.CollectionChanged += FixupImpuesto_Empresa;
                }
                return _impuesto_Empresa;
            }
            set
            {
                if (!ReferenceEquals(_impuesto_Empresa, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_impuesto_Empresa != null)
                    {
                        _impuesto_Empresa.CollectionChanged -= FixupImpuesto_Empresa;
                    }
                    _impuesto_Empresa = value;
                    if (_impuesto_Empresa != null)
                    {
                        _impuesto_Empresa.CollectionChanged += FixupImpuesto_Empresa;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Impuesto_Empresa");
                }
            }
        }
        private TrackableCollection<ImpuestoEmpresa> _impuesto_Empresa;
    
        /// <summary>
        /// ProductoEmpresa items linked through CuentaContableDtoVentas, the third product
        /// collection on this account.
        /// </summary>
        [DataMember]
        public TrackableCollection<ProductoEmpresa> ProductosEmpresaCuentaDtoVenta
        {
            get
            {
                if (_productosEmpresaCuentaDtoVenta == null)
                {
                    _productosEmpresaCuentaDtoVenta = new TrackableCollection<ProductoEmpresa>();
                    _productosEmpresaCuentaDtoVenta.CollectionChanged += FixupProductosEmpresaCuentaDtoVenta;
                }
                return _productosEmpresaCuentaDtoVenta;
            }
            set
            {
                if (!ReferenceEquals(_productosEmpresaCuentaDtoVenta, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_productosEmpresaCuentaDtoVenta != null)
                    {
                        _productosEmpresaCuentaDtoVenta.CollectionChanged -= FixupProductosEmpresaCuentaDtoVenta;
                    }
                    _productosEmpresaCuentaDtoVenta = value;
                    if (_productosEmpresaCuentaDtoVenta != null)
                    {
                        _productosEmpresaCuentaDtoVenta.CollectionChanged += FixupProductosEmpresaCuentaDtoVenta;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ProductosEmpresaCuentaDtoVenta");
                }
            }
        }
        private TrackableCollection<ProductoEmpresa> _productosEmpresaCuentaDtoVenta;
        #endregion
        #region ChangeTracking
        #region INotifyPropertyChanged Members
    
        /// <summary>
        /// Called by every scalar setter after the field has changed. It updates the state whether
        /// or not tracking is enabled, then raises PropertyChanged with the given name.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are left as they are, so editing a new or deleted entity does not
            // turn it into Modified; any other state becomes Modified.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Used by the navigation setters. Unlike OnPropertyChanged it never touches the state, so
        /// changing only a reference or a collection does not mark the entity Modified.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Explicit implementation, so code must cast to INotifyPropertyChanged to subscribe.
        /// Handlers land in the private _propertyChanged event that both raise methods use.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;

        #endregion 
        #region IObjectWithChangeTracker Members

        /// <summary>
        /// Serialized with the entity, so its state and recorded values travel with it. Reading it
        /// never returns null, and HandleObjectStateChanging stays attached to whichever tracker is
        /// current.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Because of this lazy creation, the first setter that touches ChangeTracker
                // creates the tracker and wires the deleted-state handler to it.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Swapping trackers detaches the handler from the old one, so that tracker's state
                // changes no longer clear this entity's navigation properties. Null is accepted,
                // and the getter then creates a new tracker on the next read.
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

        #endregion
        #region ChangeTracking Methods

        /// <summary>
        /// Acts only when the new state is Deleted: it empties every navigation property, so the
        /// account being deleted drops its links to other entities.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        // This entity type is the dependent end in relationships that are configured with cascade delete.
        // This event is raised when a new value is set on a navigation property or 
        // when an item is added to or removed from a navigation property in order to perform 
        // cascade delete fixup. That is, if the principal end of the relationship is deleted 
        // and is being tracked by the context, then this dependent end should also be marked 
        // for deletion.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Any other target state is ignored, and MarkAsDeleted is applied to this entity, not
            // to the sender.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        #endregion
        #region Serialization

        /// <summary>
        /// This property is true during deserialization
        /// </summary>
    	protected bool IsDeserializing { get; private set; }
    	
    	/// <summary>
		/// On deserializing event handler. Sets the IsDeserializing flag to true so when relationship 
		/// fixup methods are called we don't set property values again.
    	/// </summary>
		[OnDeserializing]
		public void OnDeserializingMethod(StreamingContext context)
		{
		    IsDeserializing = true;	
		}
		
		/// <summary>
        /// On deserialized event handler. Sets the IsDeserializing flag to false so relationship fixup
        /// methods will set property values.
        /// </summary>
		[OnDeserialized]
		public void OnDeserializedMethod(StreamingContext context)
		{
            // Tracking is switched on for every deserialized entity. From then on, key changes are
            // refused unless the entity is Added, collections cannot be replaced wholesale, and
            // the fixup handlers record additions and removals.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
		}

		#endregion
		
        /// <summary>
        /// Empties all sixteen collections and sets Empresa to null. Reading each property first
        /// creates any collection that was never used. The attached Fixup handler sees whatever
        /// CollectionChanged event Clear raises, and Empresa goes through its setter and
        /// FixupEmpresa. A new navigation property has to be added here as well.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            this.ProductosEmpresaCuentaVenta.Clear();
            this.ProductosEmpresaCuentaStock.Clear();
            this.ConfiguracionesContablesTarjetaCredito.Clear();
            this.ConfiguracionesContablesUnidadGestion.Clear();
            this.ImpuestosEmpresa.Clear();
            this.TiposMovimientoCajaEmpresa.Clear();
            this.TiposMedioPagoEmpresa.Clear();
            this.Conf_Contable_Vale.Clear();
            this.Conf_Contable_Vale1.Clear();
            // Goes through the Empresa setter. Unless ManualPropertySet is on, FixupEmpresa then
            // removes this account from the company's Cuenta_Contable and records the old company,
            // while IDEmpresa keeps its value.
            this.Empresa = null;
            this.Conf_Contable_UG1.Clear();
            this.Conf_Contable_Empresa_Gen.Clear();
            this.Conf_Contable_Vale11.Clear();
            this.Conf_Contable_UG.Clear();
            this.Conf_Contable_UG11.Clear();
            this.Impuesto_Empresa.Clear();
            this.ProductosEmpresaCuentaDtoVenta.Clear();
        }
        #endregion
    
        #region Association Fixup
    
        /// <summary>
        /// Keeps both ends of the Empresa link consistent after the reference changes. It removes
        /// this account from the old company's list, adds it to the new one's, copies the company
        /// key into IDEmpresa, and records the old reference while tracking is on.
        /// </summary>
        private void FixupEmpresa(Empresa previousValue)
        {
            // During deserialization both ends are filled from the stream, so no list, key or
            // original value is touched.
            if (IsDeserializing)
            {
                return;
            }
    
            // Contains is checked before Remove here and before Add below, which keeps duplicates
            // out of the list and leaves a list that already agrees unchanged.
            if (previousValue != null && previousValue.Cuenta_Contable.Contains(this))
            {
                previousValue.Cuenta_Contable.Remove(this);
            }
    
            if (Empresa != null)
            {
                if (!Empresa.Cuenta_Contable.Contains(this))
                {
                    Empresa.Cuenta_Contable.Add(this);
                }
                // Assigned only on a mismatch, and the IDEmpresa setter then sees matching ids and
                // keeps this Empresa. When Empresa is null, IDEmpresa keeps its last value.
                if (IDEmpresa != Empresa.IDEmpresa)
                {
                    IDEmpresa = Empresa.IDEmpresa;
                }
            }
    		if (ChangeTracker.ChangeTrackingEnabled)
    		{
    			// If the object stored under "Empresa" is the very one now assigned, the change
    			// has been undone and the entry is removed; otherwise previousValue is passed to
    			// RecordOriginalValue. For instance, switching from A to B and back to A drops the
    			// entry when the tracker holds A under that key.
    			if (ChangeTracker.OriginalValues.ContainsKey("Empresa")
    				&& (ChangeTracker.OriginalValues["Empresa"] == Empresa))
    			{
    				ChangeTracker.OriginalValues.Remove("Empresa");
    			}
    			else
    			{
    				ChangeTracker.RecordOriginalValue("Empresa", previousValue);
    			}
    			// A newly attached company that is not yet tracking gets StartTracking, so a
    			// tracked account never points to an untracked company.
    			if (Empresa != null && !Empresa.ChangeTracker.ChangeTrackingEnabled)
    			{
        			Empresa.StartTracking();
    			}
    		}
        }
    
        /// <summary>
        /// Mirrors changes in ProductosEmpresaCuentaVenta onto
        /// ProductoEmpresa.CuentaContableVentas. New items are handled before old ones, so in a
        /// Replace the incoming item is linked before the outgoing one is unlinked. An event with
        /// neither list, such as a Reset, changes nothing.
        /// </summary>
        private void FixupProductosEmpresaCuentaVenta(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Collections filled by the serializer already carry both ends, so nothing is mirrored
            // or recorded.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ProductoEmpresa item in e.NewItems)
                {
                    // Set even when tracking is off, so the object graph stays consistent for
                    // untracked entities as well.
                    item.CuentaContableVentas = this;
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					// An item added to a tracked account is put under tracking, so its own
    					// later edits are recorded too.
    					if (!item.ChangeTracker.ChangeTrackingEnabled)
    					{
        					item.StartTracking();
    					}
    					// The item is recorded under the collection's name, and that string must
    					// match the property name exactly.
    					ChangeTracker.RecordAdditionToCollectionProperties("ProductosEmpresaCuentaVenta", item);
    				}
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ProductoEmpresa item in e.OldItems)
                {
                    // The back-reference is cleared only if the item still points here. If the
                    // item has already been assigned to another account, that link is left intact.
                    if (ReferenceEquals(item.CuentaContableVentas, this))
                    {
                        item.CuentaContableVentas = null;
                    }
    				// The removal is recorded whether or not the back-reference was cleared.
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					ChangeTracker.RecordRemovalFromCollectionProperties("ProductosEmpresaCuentaVenta", item);
    				}
    			}
            }
        }
    
        /// <summary>
        /// Same steps as FixupProductosEmpresaCuentaVenta, using
        /// ProductoEmpresa.CuentaContableStock and the key "ProductosEmpresaCuentaStock".
        /// </summary>
        private void FixupProductosEmpresaCuentaStock(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ProductoEmpresa item in e.NewItems)
                {
                    item.CuentaContableStock = this;
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					if (!item.ChangeTracker.ChangeTrackingEnabled)
    					{
        					item.StartTracking();
    					}
    					ChangeTracker.RecordAdditionToCollectionProperties("ProductosEmpresaCuentaStock", item);
    				}
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ProductoEmpresa item in e.OldItems)
                {
                    // A product already moved to another stock account keeps that link; only a
                    // reference that still points here is cleared.
                    if (ReferenceEquals(item.CuentaContableStock, this))
                    {
                        item.CuentaContableStock = null;
                    }
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					ChangeTracker.RecordRemovalFromCollectionProperties("ProductosEmpresaCuentaStock", item);
    				}
    			}
            }
        }
    
        /// <summary>
        /// Same steps for ConfiguracionContableTarjetaCredito items, using their CuentaContable and
        /// the key "ConfiguracionesContablesTarjetaCredito".
        /// </summary>
        private void FixupConfiguracionesContablesTarjetaCredito(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ConfiguracionContableTarjetaCredito item in e.NewItems)
                {
                    item.CuentaContable = this;
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					if (!item.ChangeTracker.ChangeTrackingEnabled)
    					{
        					item.StartTracking();
    					}
    					ChangeTracker.RecordAdditionToCollectionProperties("ConfiguracionesContablesTarjetaCredito", item);
    				}
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ConfiguracionContableTarjetaCredito item in e.OldItems)
                {
                    if (ReferenceEquals(item.CuentaContable, this))
                    {
                        item.CuentaContable = null;
                    }
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					ChangeTracker.RecordRemovalFromCollectionProperties("ConfiguracionesContablesTarjetaCredito", item);
    				}
    			}
            }
        }
    
        /// <summary>
        /// Same steps for the first UnidadGestion collection, using the item's CuentaContable; the
        /// other three UnidadGestion handlers differ only in the back-reference and the key.
        /// </summary>
        private void FixupConfiguracionesContablesUnidadGestion(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ConfiguracionContableUnidadGestion item in e.NewItems)
                {
                    item.CuentaContable = this;
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					if (!item.ChangeTracker.ChangeTrackingEnabled)
    					{
        					item.StartTracking();
    					}
    					ChangeTracker.RecordAdditionToCollectionProperties("ConfiguracionesContablesUnidadGestion", item);
    				}
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ConfiguracionContableUnidadGestion item in e.OldItems)
                {
                    if (ReferenceEquals(item.CuentaContable, this))
                    {
                        item.CuentaContable = null;
                    }
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					ChangeTracker.RecordRemovalFromCollectionProperties("ConfiguracionesContablesUnidadGestion", item);
    				}
    			}
            }
        }
    
        /// <summary>
        /// Same steps for ImpuestoEmpresa items through CuentaContable. FixupImpuesto_Empresa uses
        /// CuentaContableCompras on the same type, so a tax can point to two accounts through
        /// different properties.
        /// </summary>
        private void FixupImpuestosEmpresa(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ImpuestoEmpresa item in e.NewItems)
                {
                    item.CuentaContable = this;
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					if (!item.ChangeTracker.ChangeTrackingEnabled)
    					{
        					item.StartTracking();
    					}
    					ChangeTracker.RecordAdditionToCollectionProperties("ImpuestosEmpresa", item);
    				}
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ImpuestoEmpresa item in e.OldItems)
                {
                    if (ReferenceEquals(item.CuentaContable, this))
                    {
                        item.CuentaContable = null;
                    }
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					ChangeTracker.RecordRemovalFromCollectionProperties("ImpuestosEmpresa", item);
    				}
    			}
            }
        }
    
        /// <summary>
        /// Same steps for TipoMovimientoCajaEmpresa items, using CuentaContable and the key
        /// "TiposMovimientoCajaEmpresa".
        /// </summary>
        private void FixupTiposMovimientoCajaEmpresa(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (TipoMovimientoCajaEmpresa item in e.NewItems)
                {
                    item.CuentaContable = this;
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					if (!item.ChangeTracker.ChangeTrackingEnabled)
    					{
        					item.StartTracking();
    					}
    					ChangeTracker.RecordAdditionToCollectionProperties("TiposMovimientoCajaEmpresa", item);
    				}
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (TipoMovimientoCajaEmpresa item in e.OldItems)
                {
                    if (ReferenceEquals(item.CuentaContable, this))
                    {
                        item.CuentaContable = null;
                    }
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					ChangeTracker.RecordRemovalFromCollectionProperties("TiposMovimientoCajaEmpresa", item);
    				}
    			}
            }
        }
    
        /// <summary>
        /// Same steps for TipoMedioPagoEmpresa items, using CuentaContable and the key
        /// "TiposMedioPagoEmpresa".
        /// </summary>
        private void FixupTiposMedioPagoEmpresa(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (TipoMedioPagoEmpresa item in e.NewItems)
                {
                    item.CuentaContable = this;
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					if (!item.ChangeTracker.ChangeTrackingEnabled)
    					{
        					item.StartTracking();
    					}
    					ChangeTracker.RecordAdditionToCollectionProperties("TiposMedioPagoEmpresa", item);
    				}
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (TipoMedioPagoEmpresa item in e.OldItems)
                {
                    if (ReferenceEquals(item.CuentaContable, this))
                    {
                        item.CuentaContable = null;
                    }
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					ChangeTracker.RecordRemovalFromCollectionProperties("TiposMedioPagoEmpresa", item);
    				}
    			}
            }
        }
    
        /// <summary>
        /// Same steps for Vale items through CuentaCobro, recorded under "Conf_Contable_Vale".
        /// </summary>
        private void FixupConf_Contable_Vale(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ConfiguracionContableVale item in e.NewItems)
                {
                    item.CuentaCobro = this;
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					if (!item.ChangeTracker.ChangeTrackingEnabled)
    					{
        					item.StartTracking();
    					}
    					ChangeTracker.RecordAdditionToCollectionProperties("Conf_Contable_Vale", item);
    				}
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ConfiguracionContableVale item in e.OldItems)
                {
                    if (ReferenceEquals(item.CuentaCobro, this))
                    {
                        item.CuentaCobro = null;
                    }
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					ChangeTracker.RecordRemovalFromCollectionProperties("Conf_Contable_Vale", item);
    				}
    			}
            }
        }
    
        /// <summary>
        /// Same steps for Vale items through CuentaEmision, recorded under "Conf_Contable_Vale1".
        /// </summary>
        private void FixupConf_Contable_Vale1(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ConfiguracionContableVale item in e.NewItems)
                {
                    item.CuentaEmision = this;
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					if (!item.ChangeTracker.ChangeTrackingEnabled)
    					{
        					item.StartTracking();
    					}
    					ChangeTracker.RecordAdditionToCollectionProperties("Conf_Contable_Vale1", item);
    				}
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ConfiguracionContableVale item in e.OldItems)
                {
                    if (ReferenceEquals(item.CuentaEmision, this))
                    {
                        item.CuentaEmision = null;
                    }
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					ChangeTracker.RecordRemovalFromCollectionProperties("Conf_Contable_Vale1", item);
    				}
    			}
            }
        }
    
        /// <summary>
        /// Same steps for UnidadGestion items through CuentaDescuentos, recorded under
        /// "Conf_Contable_UG1".
        /// </summary>
        private void FixupConf_Contable_UG1(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ConfiguracionContableUnidadGestion item in e.NewItems)
                {
                    item.CuentaDescuentos = this;
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					if (!item.ChangeTracker.ChangeTrackingEnabled)
    					{
        					item.StartTracking();
    					}
    					ChangeTracker.RecordAdditionToCollectionProperties("Conf_Contable_UG1", item);
    				}
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ConfiguracionContableUnidadGestion item in e.OldItems)
                {
                    if (ReferenceEquals(item.CuentaDescuentos, this))
                    {
                        item.CuentaDescuentos = null;
                    }
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					ChangeTracker.RecordRemovalFromCollectionProperties("Conf_Contable_UG1", item);
    				}
    			}
            }
        }
    
        /// <summary>
        /// Same steps for ConfContableEmpresaGen items through CuentaContable, recorded under
        /// "Conf_Contable_Empresa_Gen".
        /// </summary>
        private void FixupConf_Contable_Empresa_Gen(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ConfContableEmpresaGen item in e.NewItems)
                {
                    item.CuentaContable = this;
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					if (!item.ChangeTracker.ChangeTrackingEnabled)
    					{
        					item.StartTracking();
    					}
    					ChangeTracker.RecordAdditionToCollectionProperties("Conf_Contable_Empresa_Gen", item);
    				}
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ConfContableEmpresaGen item in e.OldItems)
                {
                    if (ReferenceEquals(item.CuentaContable, this))
                    {
                        item.CuentaContable = null;
                    }
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					ChangeTracker.RecordRemovalFromCollectionProperties("Conf_Contable_Empresa_Gen", item);
    				}
    			}
            }
        }
    
        /// <summary>
        /// Same steps for Vale items through CuentaDescuentos, recorded under
        /// "Conf_Contable_Vale11".
        /// </summary>
        private void FixupConf_Contable_Vale11(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ConfiguracionContableVale item in e.NewItems)
                {
                    item.CuentaDescuentos = this;
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					if (!item.ChangeTracker.ChangeTrackingEnabled)
    					{
        					item.StartTracking();
    					}
    					ChangeTracker.RecordAdditionToCollectionProperties("Conf_Contable_Vale11", item);
    				}
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ConfiguracionContableVale item in e.OldItems)
                {
                    if (ReferenceEquals(item.CuentaDescuentos, this))
                    {
                        item.CuentaDescuentos = null;
                    }
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					ChangeTracker.RecordRemovalFromCollectionProperties("Conf_Contable_Vale11", item);
    				}
    			}
            }
        }
    
        /// <summary>
        /// Same steps for UnidadGestion items through CuentaDescuentosCompras, recorded under
        /// "Conf_Contable_UG".
        /// </summary>
        private void FixupConf_Contable_UG(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ConfiguracionContableUnidadGestion item in e.NewItems)
                {
                    item.CuentaDescuentosCompras = this;
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					if (!item.ChangeTracker.ChangeTrackingEnabled)
    					{
        					item.StartTracking();
    					}
    					ChangeTracker.RecordAdditionToCollectionProperties("Conf_Contable_UG", item);
    				}
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ConfiguracionContableUnidadGestion item in e.OldItems)
                {
                    if (ReferenceEquals(item.CuentaDescuentosCompras, this))
                    {
                        item.CuentaDescuentosCompras = null;
                    }
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					ChangeTracker.RecordRemovalFromCollectionProperties("Conf_Contable_UG", item);
    				}
    			}
            }
        }
    
        /// <summary>
        /// Same steps for UnidadGestion items through CuentaContableCompras, recorded under
        /// "Conf_Contable_UG11".
        /// </summary>
        private void FixupConf_Contable_UG11(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ConfiguracionContableUnidadGestion item in e.NewItems)
                {
                    item.CuentaContableCompras = this;
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					if (!item.ChangeTracker.ChangeTrackingEnabled)
    					{
        					item.StartTracking();
    					}
    					ChangeTracker.RecordAdditionToCollectionProperties("Conf_Contable_UG11", item);
    				}
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ConfiguracionContableUnidadGestion item in e.OldItems)
                {
                    if (ReferenceEquals(item.CuentaContableCompras, this))
                    {
                        item.CuentaContableCompras = null;
                    }
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					ChangeTracker.RecordRemovalFromCollectionProperties("Conf_Contable_UG11", item);
    				}
    			}
            }
        }
    
        /// <summary>
        /// Same steps for ImpuestoEmpresa items through CuentaContableCompras, recorded under
        /// "Impuesto_Empresa".
        /// </summary>
        private void FixupImpuesto_Empresa(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ImpuestoEmpresa item in e.NewItems)
                {
                    item.CuentaContableCompras = this;
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					if (!item.ChangeTracker.ChangeTrackingEnabled)
    					{
        					item.StartTracking();
    					}
    					ChangeTracker.RecordAdditionToCollectionProperties("Impuesto_Empresa", item);
    				}
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ImpuestoEmpresa item in e.OldItems)
                {
                    if (ReferenceEquals(item.CuentaContableCompras, this))
                    {
                        item.CuentaContableCompras = null;
                    }
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					ChangeTracker.RecordRemovalFromCollectionProperties("Impuesto_Empresa", item);
    				}
    			}
            }
        }
    
        /// <summary>
        /// Same steps for ProductoEmpresa items through CuentaContableDtoVentas, recorded under
        /// "ProductosEmpresaCuentaDtoVenta".
        /// </summary>
        private void FixupProductosEmpresaCuentaDtoVenta(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ProductoEmpresa item in e.NewItems)
                {
                    item.CuentaContableDtoVentas = this;
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					if (!item.ChangeTracker.ChangeTrackingEnabled)
    					{
        					item.StartTracking();
    					}
    					ChangeTracker.RecordAdditionToCollectionProperties("ProductosEmpresaCuentaDtoVenta", item);
    				}
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ProductoEmpresa item in e.OldItems)
                {
                    if (ReferenceEquals(item.CuentaContableDtoVentas, this))
                    {
                        item.CuentaContableDtoVentas = null;
                    }
    				if (ChangeTracker.ChangeTrackingEnabled)
    				{
    					ChangeTracker.RecordRemovalFromCollectionProperties("ProductosEmpresaCuentaDtoVenta", item);
    				}
    			}
            }
        }


    	/// <summary>
    	/// Uses the key when it is positive, so two instances loaded with the same ID get the same
    	/// hash. For example, ID 42 hashes to 42, while a new entity with ID 0 falls back to
    	/// object.GetHashCode, which differs per instance.
    	/// </summary>
    	public override int GetHashCode()
    	{
    		if (ID > 0)
    			return (int)ID;
    		else
    			return base.GetHashCode();
    	}

        #endregion


		/// <summary>
		/// Normalizes and checks the fields needed before saving. Nombre and Codigo pass through
		/// StringUtils.TrimOrEmpty and are written back through their setters; each required value
		/// is then tested in turn, and the first failure throws InvalidPropertyValueException
		/// naming that property.
		/// </summary>
		public void Validate()
		{
			// Writing back goes through the setters. If TrimOrEmpty returns a different string,
			// the old text is recorded and the entity is marked Modified, unless it is Added or
			// Deleted.
			Nombre = StringUtils.TrimOrEmpty(Nombre);
			Codigo = StringUtils.TrimOrEmpty(Codigo);

			// The order decides the message: with both Nombre and Codigo empty, the exception
			// names Nombre.
			if(string.IsNullOrEmpty(Nombre)) throw new InvalidPropertyValueException(this, "Nombre");
			if(string.IsNullOrEmpty(Codigo))  throw new InvalidPropertyValueException(this, "Codigo");
            // Either a nonzero IDEmpresa or an attached Empresa satisfies this rule. For example,
            // attaching a new company whose own IDEmpresa is still 0 leaves IDEmpresa at 0 here,
            // and the reference alone lets the check pass.
            if(IDEmpresa == 0 && Empresa == null) throw new InvalidPropertyValueException(this, "Empresa");
        }

      
        /// <summary>
        /// Builds a new list on every call, holding two UniqueConstraint&lt;CuentaContable&gt;
        /// entries. Each entry gets null as its first argument, followed by property selectors.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            var uniqueKeyProps = new List<UniqueConstraint>();
            // First combination: Codigo, NumeroAuxiliar, NumeroCentroCostos and the Empresa
            // reference, not IDEmpresa.
            uniqueKeyProps.Add(new UniqueConstraint<CuentaContable>(null, c => c.Codigo,c => c.NumeroAuxiliar,c => c.NumeroCentroCostos,c => c.Empresa));
            // Second combination: Nombre with the Empresa reference.
            uniqueKeyProps.Add(new UniqueConstraint<CuentaContable>(null, c => c.Nombre,c => c.Empresa));
            return uniqueKeyProps;            
        }

        /// <summary>
        /// Equality is delegated to IsEntityEqual; GetHashCode above is its ID-based counterpart.
        /// </summary>
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }

        /// <summary>
        /// Example: Codigo "110" and Nombre "Caja" give "110 - Caja". A null part concatenates as
        /// an empty string, so a null Codigo gives " - Caja".
        /// </summary>
        public override string ToString()
        {
            return Codigo + " - " + Nombre;
        }
    }
}
