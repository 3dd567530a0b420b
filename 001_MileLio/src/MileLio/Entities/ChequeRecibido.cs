/*
 * Self-tracking entity for a received cheque: each scalar setter records the old value in
 * ChangeTracker and then calls OnPropertyChanged, which moves an Unchanged entity to Modified.
 * Four reference properties (FacturaCompraUso, FacturaMedioPagoRecepcion, MovimientoCajaDeposito,
 * ReciboMedioPagoRecepcion) are kept in step with their foreign key ids in both directions.
 * Setting a reference runs a Fixup method that moves this cheque between the related entities'
 * Cheque_Recibido collections and copies the key; setting a key that disagrees with the loaded
 * reference drops the reference. While IsDeserializing is true, key-reference reconciliation and
 * fixup are skipped; OnDeserializedMethod clears that flag and turns tracking on. A move to
 * Deleted clears all four references.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using System.Runtime.Serialization;

namespace MileLio.Entities
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(FacturaCompra))]
    [KnownType(typeof(FacturaMedioPago))]
    [KnownType(typeof(MovimientoCaja))]
    [KnownType(typeof(ReciboMedioPago))]
    public partial class ChequeRecibido: IObjectWithChangeTracker, INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTAuditableEntity, MileLio.Commons.Interfaces.ISTEntity
    {
        /// <summary>
        /// Reads the backing field of IDChequeRecibido directly; GetHashCode in the partial
        /// companion relies on it.
        /// </summary>
        [IgnoreDataMember]
        public long ID { get { return _iDChequeRecibido; } }
        /// <summary>
        /// The static and instance forms give the same key name, so callers can get it with or
        /// without an instance.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDChequeRecibido"; } }
        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDChequeRecibido"; } }
        /// <summary>
        /// The key is a single column; both forms always return true.
        /// </summary>
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }

    	#region Primitive Properties
    
    	/// <summary>
    	/// Unlike the other scalars, the key records no original value, and while tracked it can
    	/// only change in the Added state.
    	/// </summary>
    	[DataMember]
    	public long IDChequeRecibido
    	{
    		get     	
    		{ 
    			return _iDChequeRecibido;
    		}
    		set
    		{
    			if (_iDChequeRecibido != value)
    			{
    				// Example: an entity loaded and tracked in Unchanged or Modified throws here
    				// on a new key; one in Added, or one whose tracking is off, accepts it.
    				if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
    				{
    					throw new InvalidOperationException("The property 'IDChequeRecibido' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
    				}
    				_iDChequeRecibido = value;
    				// In the Added state OnPropertyChanged leaves the state alone, so a new entity
    				// stays an insert after its key is assigned.
    				OnPropertyChanged("IDChequeRecibido");
    			}
    		}
    	}
    	private long _iDChequeRecibido;
    
    	/// <summary>
    	/// Every plain scalar follows this pattern: skip equal values, record the old value,
    	/// assign, then notify.
    	/// </summary>
    	[DataMember]
    	public string ChequeTitular
    	{
    		get     	
    		{ 
    			return _chequeTitular;
    		}
    		set 
    		{
    			if (_chequeTitular != value)
    			{
    				// The original value must be recorded before the field is overwritten, or the
    				// tracker would store the new value as the original.
    				ChangeTracker.RecordOriginalValue("ChequeTitular", _chequeTitular);
    				_chequeTitular = value;
    				OnPropertyChanged("ChequeTitular");
    			}
    		}
    	}
    	private string _chequeTitular;
    
    	[DataMember]
    	public string ChequeNumero
    	{
    		get     	
    		{ 
    			return _chequeNumero;
    		}
    		set 
    		{
    			if (_chequeNumero != value)
    			{
    				ChangeTracker.RecordOriginalValue("ChequeNumero", _chequeNumero);
    				_chequeNumero = value;
    				OnPropertyChanged("ChequeNumero");
    			}
    		}
    	}
    	private string _chequeNumero;
    
    	[DataMember]
    	public string ChequeSerie
    	{
    		get     	
    		{ 
    			return _chequeSerie;
    		}
    		set 
    		{
    			if (_chequeSerie != value)
    			{
    				ChangeTracker.RecordOriginalValue("ChequeSerie", _chequeSerie);
    				_chequeSerie = value;
    				OnPropertyChanged("ChequeSerie");
    			}
    		}
    	}
    	private string _chequeSerie;
    
    	/// <summary>
    	/// Nullable comparison is lifted, so null to 5 or 5 to null counts as a change and is
    	/// recorded, while null to null does not.
    	/// </summary>
    	[DataMember]
    	public Nullable<long> ChequeIDBanco
    	{
    		get     	
    		{ 
    			return _chequeIDBanco;
    		}
    		set 
    		{
    			if (_chequeIDBanco != value)
    			{
    				ChangeTracker.RecordOriginalValue("ChequeIDBanco", _chequeIDBanco);
    				_chequeIDBanco = value;
    				OnPropertyChanged("ChequeIDBanco");
    			}
    		}
    	}
    	private Nullable<long> _chequeIDBanco;
    
    	[DataMember]
    	public Nullable<System.DateTime> ChequeFecha
    	{
    		get     	
    		{ 
    			return _chequeFecha;
    		}
    		set 
    		{
    			if (_chequeFecha != value)
    			{
    				ChangeTracker.RecordOriginalValue("ChequeFecha", _chequeFecha);
    				_chequeFecha = value;
    				OnPropertyChanged("ChequeFecha");
    			}
    		}
    	}
    	private Nullable<System.DateTime> _chequeFecha;
    
    	[DataMember]
    	public string ChequeCodigoAutorizacion
    	{
    		get     	
    		{ 
    			return _chequeCodigoAutorizacion;
    		}
    		set 
    		{
    			if (_chequeCodigoAutorizacion != value)
    			{
    				ChangeTracker.RecordOriginalValue("ChequeCodigoAutorizacion", _chequeCodigoAutorizacion);
    				_chequeCodigoAutorizacion = value;
    				OnPropertyChanged("ChequeCodigoAutorizacion");
    			}
    		}
    	}
    	private string _chequeCodigoAutorizacion;
    
    	/// <summary>
    	/// Foreign key behind FacturaMedioPagoRecepcion, matched against that entity's
    	/// IDFacturaMediopago.
    	/// </summary>
    	[DataMember]
    	public Nullable<long> IDFacturaMedioPago
    	{
    		get     	
    		{ 
    			return _iDFacturaMedioPago;
    		}
    		set
    		{
    			if (_iDFacturaMedioPago != value)
    			{
    				ChangeTracker.RecordOriginalValue("IDFacturaMedioPago", _iDFacturaMedioPago);
    				// Skipped during deserialization because keys and references arrive in no
    				// fixed order, and dropping a reference there would lose data.
    				if (!IsDeserializing)
    				{
    					if (FacturaMedioPagoRecepcion != null && FacturaMedioPagoRecepcion.IDFacturaMediopago != value)
    					{
    						// Example: the key is 3 with a loaded reference keyed 3, and the key
    						// is set to 5. Clearing the reference runs its fixup, which sets this
    						// property to null through the setter. The assignment below then
    						// writes 5, so the requested value wins only because it comes after
    						// the clearing.
    						FacturaMedioPagoRecepcion = null;
    					}
    				}
    				_iDFacturaMedioPago = value;
    				OnPropertyChanged("IDFacturaMedioPago");
    			}
    		}
    	}
    	private Nullable<long> _iDFacturaMedioPago;
    
    	/// <summary>
    	/// Foreign key behind ReciboMedioPagoRecepcion. A differing id drops the loaded reference,
    	/// as in IDFacturaMedioPago.
    	/// </summary>
    	[DataMember]
    	public Nullable<long> IDReciboMedioPago
    	{
    		get     	
    		{ 
    			return _iDReciboMedioPago;
    		}
    		set
    		{
    			if (_iDReciboMedioPago != value)
    			{
    				ChangeTracker.RecordOriginalValue("IDReciboMedioPago", _iDReciboMedioPago);
    				if (!IsDeserializing)
    				{
    					if (ReciboMedioPagoRecepcion != null && ReciboMedioPagoRecepcion.IDReciboMedioPago != value)
    					{
    						ReciboMedioPagoRecepcion = null;
    					}
    				}
    				_iDReciboMedioPago = value;
    				OnPropertyChanged("IDReciboMedioPago");
    			}
    		}
    	}
    	private Nullable<long> _iDReciboMedioPago;
    
    	[DataMember]
    	public Nullable<System.DateTime> FechaDeposito
    	{
    		get     	
    		{ 
    			return _fechaDeposito;
    		}
    		set 
    		{
    			if (_fechaDeposito != value)
    			{
    				ChangeTracker.RecordOriginalValue("FechaDeposito", _fechaDeposito);
    				_fechaDeposito = value;
    				OnPropertyChanged("FechaDeposito");
    			}
    		}
    	}
    	private Nullable<System.DateTime> _fechaDeposito;
    
    	/// <summary>
    	/// Foreign key behind FacturaCompraUso, compared with that entity's IDDocumento rather than
    	/// a same-named id.
    	/// </summary>
    	[DataMember]
    	public Nullable<long> IDFacturaCompra
    	{
    		get     	
    		{ 
    			return _iDFacturaCompra;
    		}
    		set
    		{
    			if (_iDFacturaCompra != value)
    			{
    				ChangeTracker.RecordOriginalValue("IDFacturaCompra", _iDFacturaCompra);
    				if (!IsDeserializing)
    				{
    					if (FacturaCompraUso != null && FacturaCompraUso.IDDocumento != value)
    					{
    						FacturaCompraUso = null;
    					}
    				}
    				_iDFacturaCompra = value;
    				OnPropertyChanged("IDFacturaCompra");
    			}
    		}
    	}
    	private Nullable<long> _iDFacturaCompra;
    
    	/// <summary>
    	/// Foreign key behind MovimientoCajaDeposito. A new id that differs from the deposit's own
    	/// IDMovimientoCaja drops the loaded reference.
    	/// </summary>
    	[DataMember]
    	public Nullable<long> IDMovimientoCaja
    	{
    		get     	
    		{ 
    			return _iDMovimientoCaja;
    		}
    		set
    		{
    			if (_iDMovimientoCaja != value)
    			{
    				ChangeTracker.RecordOriginalValue("IDMovimientoCaja", _iDMovimientoCaja);
    				if (!IsDeserializing)
    				{
    					if (MovimientoCajaDeposito != null && MovimientoCajaDeposito.IDMovimientoCaja != value)
    					{
    						MovimientoCajaDeposito = null;
    					}
    				}
    				_iDMovimientoCaja = value;
    				OnPropertyChanged("IDMovimientoCaja");
    			}
    		}
    	}
    	private Nullable<long> _iDMovimientoCaja;
    
    	[DataMember]
    	public string Comentarios
    	{
    		get     	
    		{ 
    			return _comentarios;
    		}
    		set 
    		{
    			if (_comentarios != value)
    			{
    				ChangeTracker.RecordOriginalValue("Comentarios", _comentarios);
    				_comentarios = value;
    				OnPropertyChanged("Comentarios");
    			}
    		}
    	}
    	private string _comentarios;
    
    	/// <summary>
    	/// Audit fields. UsrCreacion and FechaCreacion are non-nullable, so a new instance holds 0
    	/// and DateTime.MinValue until they are set.
    	/// </summary>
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
    	private long _usrCreacion;
    
    	[DataMember]
    	public System.DateTime FechaCreacion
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
    	private System.DateTime _fechaCreacion;
    
    	[DataMember]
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
    	private Nullable<long> _usrModificacion;
    
    	[DataMember]
    	public Nullable<System.DateTime> FechaModificacion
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
    	private Nullable<System.DateTime> _fechaModificacion;
    
    	/// <summary>
    	/// The != test compares array references, so assigning a different array with identical
    	/// bytes still records an original value and marks the entity Modified.
    	/// </summary>
    	[DataMember]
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
    	private byte[] _rowVersion;
    
    	/// <summary>
    	/// Dato1 to Dato3 hold nullable doubles and Dato4 to Dato6 hold strings, all with the same
    	/// record-then-notify setter.
    	/// </summary>
    	[DataMember]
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
    	private Nullable<double> _dato1;
    
    	[DataMember]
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
    	private Nullable<double> _dato2;
    
    	[DataMember]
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
    	private Nullable<double> _dato3;
    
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
    	private string _dato4;
    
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
    	private string _dato5;
    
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
    	private string _dato6;
    
    	#endregion

    	#region Navigation Properties
    
    	/// <summary>
    	/// Every reference property follows this pattern. When ChangeTracker.ManualPropertySet is
    	/// true, only the field is assigned: no fixup, key copy, original value or notification.
    	/// </summary>
    	[DataMember]
    	public FacturaCompra FacturaCompraUso
    	{
    		get
    		{
    			return _facturaCompraUso;
    		}
    		set
    		{
    			// Reference equality, so assigning another instance of FacturaCompra still runs
    			// fixup, even if it represents the same row.
    			if (!ReferenceEquals(_facturaCompraUso, value))
    			{
    				FacturaCompra previousValue = null;
    				if (!ChangeTracker.ManualPropertySet) previousValue = _facturaCompraUso;
    				_facturaCompraUso = value;
    				if (!ChangeTracker.ManualPropertySet)
    				{
    					// Fixup runs before the notification, so listeners already see the updated
    					// key and collections.
    					FixupFacturaCompraUso(previousValue);
    					OnNavigationPropertyChanged("FacturaCompraUso");
    				}
    			}
    		}
    	}
    	private FacturaCompra _facturaCompraUso;
    
    	/// <summary>
    	/// Reference paired with IDFacturaMedioPago, fixed up through
    	/// FixupFacturaMedioPagoRecepcion.
    	/// </summary>
    	[DataMember]
    	public FacturaMedioPago FacturaMedioPagoRecepcion
    	{
    		get
    		{
    			return _facturaMedioPagoRecepcion;
    		}
    		set
    		{
    			if (!ReferenceEquals(_facturaMedioPagoRecepcion, value))
    			{
    				FacturaMedioPago previousValue = null;
    				if (!ChangeTracker.ManualPropertySet) previousValue = _facturaMedioPagoRecepcion;
    				_facturaMedioPagoRecepcion = value;
    				if (!ChangeTracker.ManualPropertySet)
    				{
    					FixupFacturaMedioPagoRecepcion(previousValue);
    					OnNavigationPropertyChanged("FacturaMedioPagoRecepcion");
    				}
    			}
    		}
    	}
    	private FacturaMedioPago _facturaMedioPagoRecepcion;
    
    	/// <summary>
    	/// Reference paired with IDMovimientoCaja, fixed up through FixupMovimientoCajaDeposito.
    	/// </summary>
    	[DataMember]
    	public MovimientoCaja MovimientoCajaDeposito
    	{
    		get
    		{
    			return _movimientoCajaDeposito;
    		}
    		set
    		{
    			if (!ReferenceEquals(_movimientoCajaDeposito, value))
    			{
    				MovimientoCaja previousValue = null;
    				if (!ChangeTracker.ManualPropertySet) previousValue = _movimientoCajaDeposito;
    				_movimientoCajaDeposito = value;
    				if (!ChangeTracker.ManualPropertySet)
    				{
    					FixupMovimientoCajaDeposito(previousValue);
    					OnNavigationPropertyChanged("MovimientoCajaDeposito");
    				}
    			}
    		}
    	}
    	private MovimientoCaja _movimientoCajaDeposito;
    
    	/// <summary>
    	/// Reference paired with IDReciboMedioPago, fixed up through FixupReciboMedioPagoRecepcion.
    	/// </summary>
    	[DataMember]
    	public ReciboMedioPago ReciboMedioPagoRecepcion
    	{
    		get
    		{
    			return _reciboMedioPagoRecepcion;
    		}
    		set
    		{
    			if (!ReferenceEquals(_reciboMedioPagoRecepcion, value))
    			{
    				ReciboMedioPago previousValue = null;
    				if (!ChangeTracker.ManualPropertySet) previousValue = _reciboMedioPagoRecepcion;
    				_reciboMedioPagoRecepcion = value;
    				if (!ChangeTracker.ManualPropertySet)
    				{
    					FixupReciboMedioPagoRecepcion(previousValue);
    					OnNavigationPropertyChanged("ReciboMedioPagoRecepcion");
    				}
    			}
    		}
    	}
    	private ReciboMedioPago _reciboMedioPagoRecepcion;

    	#endregion
    
    	#region ChangeTracking
    
    	/// <summary>
    	/// Only states other than Added and Deleted become Modified, so a pending insert or delete
    	/// keeps its meaning when a scalar changes afterwards.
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
    	/// Reference changes do not touch the state here; their original values are recorded by the
    	/// Fixup methods instead.
    	/// </summary>
    	protected virtual void OnNavigationPropertyChanged(String propertyName)
    	{
    		if (_propertyChanged != null)
    		{
    			_propertyChanged(this, new PropertyChangedEventArgs(propertyName));
    		}
    	}

    	/// <summary>
    	/// Explicit interface implementation, so subscribers must go through an
    	/// INotifyPropertyChanged reference.
    	/// </summary>
    	event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
    	{
    		add { _propertyChanged += value; }
    		remove { _propertyChanged -= value; }
    	}
    	private event PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Lazily created on first read, so every setter above can use it without a null check.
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
    			// The handler is detached from the old tracker before replacement so
    			// HandleObjectStateChanging stays attached only to the current one.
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
    	/// Clearing the references on Deletion runs each fixup, which removes this cheque from the
    	/// related Cheque_Recibido collections and nulls the foreign key ids.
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
            // Only the principal's move to Deleted cascades; other state changes of the principal
            // are ignored.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

    	/// <summary>
    	/// True only between the two serialization callbacks below.
    	/// </summary>
    	protected bool IsDeserializing { get; private set; }

    	[OnDeserializing]
    	public void OnDeserializingMethod(StreamingContext context)
    	{
    		IsDeserializing = true;
    	}
            
    	/// <summary>
    	/// Tracking is switched on after every deserialization, so edits made on the receiving side
    	/// are recorded.
    	/// </summary>
    	[OnDeserialized]
    	public void OnDeserializedMethod(StreamingContext context)
    	{
    		IsDeserializing = false;
    		ChangeTracker.ChangeTrackingEnabled = true;
    	}
    
    	/// <summary>
    	/// Virtual so a derived type can clear further references. Each assignment goes through its
    	/// property setter and so runs the matching fixup.
    	/// </summary>
    	protected virtual void ClearNavigationProperties()
    	{
    		FacturaCompraUso = null;
    		FacturaMedioPagoRecepcion = null;
    		MovimientoCajaDeposito = null;
    		ReciboMedioPagoRecepcion = null;
    	}

    	#endregion

    	#region Association Fixup
    
    	/// <summary>
    	/// Reconciles both sides of the invoice reference: detach from the previous invoice's
    	/// collection, attach to the current one, copy its key, then record the original reference.
    	/// skipKeys true keeps IDFacturaCompra when the reference becomes null.
    	/// </summary>
    	private void FixupFacturaCompraUso(FacturaCompra previousValue, bool skipKeys = false)
    	{
    		if (IsDeserializing)
    		{
    			return;
    		}
    
    		// The Contains checks here and below keep the collection free of duplicates and avoid
    		// a failed removal.
    		if (previousValue != null && previousValue.Cheque_Recibido.Contains(this))
    		{
    			previousValue.Cheque_Recibido.Remove(this);
    		}
    
    		if (FacturaCompraUso != null)
    		{
    			if (!FacturaCompraUso.Cheque_Recibido.Contains(this))
    			{
    				FacturaCompraUso.Cheque_Recibido.Add(this);
    			}
    			// Goes through the IDFacturaCompra setter; the value equals
    			// FacturaCompraUso.IDDocumento, so the setter keeps the reference it was just
    			// given.
    			IDFacturaCompra = FacturaCompraUso.IDDocumento;
    		}
    		else if (!skipKeys)
    		{
    			// Clearing the reference also clears the key unless skipKeys asks to keep it.
    			IDFacturaCompra = null;
    		}
    
    		if (ChangeTracker.ChangeTrackingEnabled)
    		{
    			// Example: a stored original of A, then a change back to A; the entry equals the
    			// current reference, so the change was reverted and the entry is removed.
    			// Otherwise previousValue is recorded.
    			if (ChangeTracker.OriginalValues.ContainsKey("FacturaCompraUso")
    				&& ChangeTracker.OriginalValues["FacturaCompraUso"] == FacturaCompraUso)
    			{
    				ChangeTracker.OriginalValues.Remove("FacturaCompraUso");
    			}
    			else
    			{
    				ChangeTracker.RecordOriginalValue("FacturaCompraUso", previousValue);
    			}
    			// A newly attached invoice that is not yet tracking starts tracking, so its later
    			// changes are recorded as well.
    			if (FacturaCompraUso != null && !FacturaCompraUso.ChangeTracker.ChangeTrackingEnabled)
    			{
    				FacturaCompraUso.StartTracking();
    			}
    		}
    	}
    
    	/// <summary>
    	/// Same steps as FixupFacturaCompraUso, for the payment-method reference and
    	/// IDFacturaMedioPago.
    	/// </summary>
    	private void FixupFacturaMedioPagoRecepcion(FacturaMedioPago previousValue, bool skipKeys = false)
    	{
    		if (IsDeserializing)
    		{
    			return;
    		}
    
    		if (previousValue != null && previousValue.Cheque_Recibido.Contains(this))
    		{
    			previousValue.Cheque_Recibido.Remove(this);
    		}
    
    		if (FacturaMedioPagoRecepcion != null)
    		{
    			if (!FacturaMedioPagoRecepcion.Cheque_Recibido.Contains(this))
    			{
    				FacturaMedioPagoRecepcion.Cheque_Recibido.Add(this);
    			}
    			// Copies IDFacturaMediopago through the setter; the values match, so the reference
    			// is kept.
    			IDFacturaMedioPago = FacturaMedioPagoRecepcion.IDFacturaMediopago;
    		}
    		else if (!skipKeys)
    		{
    			IDFacturaMedioPago = null;
    		}
    
    		if (ChangeTracker.ChangeTrackingEnabled)
    		{
    			if (ChangeTracker.OriginalValues.ContainsKey("FacturaMedioPagoRecepcion")
    				&& ChangeTracker.OriginalValues["FacturaMedioPagoRecepcion"] == FacturaMedioPagoRecepcion)
    			{
    				ChangeTracker.OriginalValues.Remove("FacturaMedioPagoRecepcion");
    			}
    			else
    			{
    				ChangeTracker.RecordOriginalValue("FacturaMedioPagoRecepcion", previousValue);
    			}
    			if (FacturaMedioPagoRecepcion != null && !FacturaMedioPagoRecepcion.ChangeTracker.ChangeTrackingEnabled)
    			{
    				FacturaMedioPagoRecepcion.StartTracking();
    			}
    		}
    	}
    
    	/// <summary>
    	/// Same steps as FixupFacturaCompraUso, for the cash-movement reference and
    	/// IDMovimientoCaja.
    	/// </summary>
    	private void FixupMovimientoCajaDeposito(MovimientoCaja previousValue, bool skipKeys = false)
    	{
    		if (IsDeserializing)
    		{
    			return;
    		}
    
    		if (previousValue != null && previousValue.Cheque_Recibido.Contains(this))
    		{
    			previousValue.Cheque_Recibido.Remove(this);
    		}
    
    		if (MovimientoCajaDeposito != null)
    		{
    			if (!MovimientoCajaDeposito.Cheque_Recibido.Contains(this))
    			{
    				MovimientoCajaDeposito.Cheque_Recibido.Add(this);
    			}
    			IDMovimientoCaja = MovimientoCajaDeposito.IDMovimientoCaja;
    		}
    		else if (!skipKeys)
    		{
    			IDMovimientoCaja = null;
    		}
    
    		if (ChangeTracker.ChangeTrackingEnabled)
    		{
    			// A return to the recorded original deposit removes the entry instead of recording
    			// a change.
    			if (ChangeTracker.OriginalValues.ContainsKey("MovimientoCajaDeposito")
    				&& ChangeTracker.OriginalValues["MovimientoCajaDeposito"] == MovimientoCajaDeposito)
    			{
    				ChangeTracker.OriginalValues.Remove("MovimientoCajaDeposito");
    			}
    			else
    			{
    				ChangeTracker.RecordOriginalValue("MovimientoCajaDeposito", previousValue);
    			}
    			if (MovimientoCajaDeposito != null && !MovimientoCajaDeposito.ChangeTracker.ChangeTrackingEnabled)
    			{
    				MovimientoCajaDeposito.StartTracking();
    			}
    		}
    	}
    
    	/// <summary>
    	/// Same steps as FixupFacturaCompraUso, for the receipt payment-method reference and
    	/// IDReciboMedioPago.
    	/// </summary>
    	private void FixupReciboMedioPagoRecepcion(ReciboMedioPago previousValue, bool skipKeys = false)
    	{
    		if (IsDeserializing)
    		{
    			return;
    		}
    
    		if (previousValue != null && previousValue.Cheque_Recibido.Contains(this))
    		{
    			previousValue.Cheque_Recibido.Remove(this);
    		}
    
    		if (ReciboMedioPagoRecepcion != null)
    		{
    			if (!ReciboMedioPagoRecepcion.Cheque_Recibido.Contains(this))
    			{
    				ReciboMedioPagoRecepcion.Cheque_Recibido.Add(this);
    			}
    			IDReciboMedioPago = ReciboMedioPagoRecepcion.IDReciboMedioPago;
    		}
    		else if (!skipKeys)
    		{
    			IDReciboMedioPago = null;
    		}
    
    		if (ChangeTracker.ChangeTrackingEnabled)
    		{
    			if (ChangeTracker.OriginalValues.ContainsKey("ReciboMedioPagoRecepcion")
    				&& ChangeTracker.OriginalValues["ReciboMedioPagoRecepcion"] == ReciboMedioPagoRecepcion)
    			{
    				ChangeTracker.OriginalValues.Remove("ReciboMedioPagoRecepcion");
    			}
    			else
    			{
    				ChangeTracker.RecordOriginalValue("ReciboMedioPagoRecepcion", previousValue);
    			}
    			// A receipt payment method attached while untracked begins tracking here.
    			if (ReciboMedioPagoRecepcion != null && !ReciboMedioPagoRecepcion.ChangeTracker.ChangeTrackingEnabled)
    			{
    				ReciboMedioPagoRecepcion.StartTracking();
    			}
    		}
    	}

    	#endregion
    }
}
