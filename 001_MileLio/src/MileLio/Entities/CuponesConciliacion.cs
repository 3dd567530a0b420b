/*
 * Holds one coupon reconciliation record as a self-tracking entity. Each scalar setter records the
 * old value in the ObjectChangeTracker and raises a change notification. That notification moves
 * the state to Modified unless the entity is Added or Deleted. Foreign key setters drop a loaded
 * related object whose key no longer matches. Navigation setters run Fixup methods that keep the
 * related entity's CuponesConciliacion collection and the foreign key in step. Deserialization
 * hooks pause that wiring while fields are filled, then enable tracking, and a move to Deleted
 * clears every navigation reference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Linq;
using System.Runtime.Serialization;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
	/// <summary>
	/// IsReference = true makes the data contract serializer preserve object identity. The graph is
	/// cyclic, since each related entity holds this coupon in its CuponesConciliacion collection.
	/// The KnownType list names the types behind the navigation properties.
	/// </summary>
	[DataContract(IsReference = true)]
	[KnownType(typeof(TarjetaCredito))]
	[KnownType(typeof(FacturaMedioPago))]
	[KnownType(typeof(Moneda))]
	[KnownType(typeof(Usuario))]
	[KnownType(typeof(ReciboMedioPago))]
	public class CuponesConciliacion: IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity, ICuponConciliacion
	{
	#region Primitive Properties
		/// <summary>
		/// Read-only alias of the key, excluded from serialization; GetHashCode relies on it.
		/// </summary>
		[IgnoreDataMember]
		public long ID
		{
			get { return IDCuponesConciliacion; }
		}

		/// <summary>
		/// The key column name as a string, so generic code can address the key without reflection
		/// on this type; it must stay equal to the IDCuponesConciliacion property name.
		/// </summary>
		[DataMember]
		public static String StaticIDPropertyName
		{
			get { return "IDCuponesConciliacion"; }
		}

		[IgnoreDataMember]
		public String IDPropertyName
		{
			get { return "IDCuponesConciliacion"; }
		}

		/// <summary>
		/// True because the key is the single column IDCuponesConciliacion.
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

		[DataMember]
		public long IDCuponesConciliacion
		{
			get { return _iDCuponesConciliacion; }
			set
			{
				// The key is guarded: changing it throws only while tracking is enabled and the
				// state is not Added. Unlike the other setters, it records no original value.
				if (_iDCuponesConciliacion != value)
				{
					if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
					{
						throw new InvalidOperationException("The property 'IDCuponesConciliacion' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
					}
					_iDCuponesConciliacion = value;
					OnPropertyChanged("IDCuponesConciliacion");
				}
			}
		}
		private long _iDCuponesConciliacion;
	
		/// <summary>
		/// Every scalar setter follows this order: skip when equal, record the old value, assign,
		/// then call OnPropertyChanged so the tracker state becomes Modified.
		/// </summary>
		[DataMember]
		public DateTime? Fecha
		{
			get { return _fecha; }
			set
			{
				if (_fecha != value)
				{
					ChangeTracker.RecordOriginalValue("Fecha", _fecha);
					_fecha = value;
					OnPropertyChanged("Fecha");
				}
			}
		}
		private DateTime? _fecha;

		[DataMember]
		public long? IDTarjetaCredito
		{
			get { return _iDTarjetaCredito; }
			set
			{
				if (_iDTarjetaCredito != value)
				{
					ChangeTracker.RecordOriginalValue("IDTarjetaCredito", _iDTarjetaCredito);
					if (!IsDeserializing)
					{
						if (TarjetaCredito != null && TarjetaCredito.IDTarjetaCredito != value)
						{
							TarjetaCredito = null;
						}
					}
					_iDTarjetaCredito = value;
					OnPropertyChanged("IDTarjetaCredito");
				}
			}
		}
		private long? _iDTarjetaCredito;

		[DataMember]
		public int? Cuotas
		{
			get { return _cuotas; }
			set
			{
				if (_cuotas != value)
				{
					ChangeTracker.RecordOriginalValue("Cuotas", _cuotas);
					_cuotas = value;
					OnPropertyChanged("Cuotas");
				}
			}
		}
		private int? _cuotas;

		[DataMember]
		public string NroCupon
		{
			get { return _nroCupon; }
			set
			{
				if (_nroCupon != value)
				{
					ChangeTracker.RecordOriginalValue("NroCupon", _nroCupon);
					_nroCupon = value;
					OnPropertyChanged("NroCupon");
				}
			}
		}
		private string _nroCupon;

		[DataMember]
		public string Autorizacion
		{
			get { return _autorizacion; }
			set
			{
				if (_autorizacion != value)
				{
					ChangeTracker.RecordOriginalValue("Autorizacion", _autorizacion);
					_autorizacion = value;
					OnPropertyChanged("Autorizacion");
				}
			}
		}
		private string _autorizacion;

		[DataMember]
		public string NroTarjeta
		{
			get { return _nroTarjeta; }
			set
			{
				if (_nroTarjeta != value)
				{
					ChangeTracker.RecordOriginalValue("NroTarjeta", _nroTarjeta);
					_nroTarjeta = value;
					OnPropertyChanged("NroTarjeta");
				}
			}
		}
		private string _nroTarjeta;

		[DataMember]
		public decimal? Monto
		{
			get { return _monto; }
			set
			{
				if (_monto != value)
				{
					ChangeTracker.RecordOriginalValue("Monto", _monto);
					_monto = value;
					OnPropertyChanged("Monto");
				}
			}
		}
		private decimal? _monto;

		[DataMember]
		public long? IDMoneda
		{
			get { return _iDMoneda; }
			set
			{
				if (_iDMoneda != value)
				{
					ChangeTracker.RecordOriginalValue("IDMoneda", _iDMoneda);
					// Same rule as IDTarjetaCredito: a loaded Moneda with another key is detached
					// before the new key is stored.
					if (!IsDeserializing)
					{
						if (Moneda != null && Moneda.IDMoneda != value)
						{
							Moneda = null;
						}
					}
					_iDMoneda = value;
					OnPropertyChanged("IDMoneda");
				}
			}
		}
		private long? _iDMoneda;

		[DataMember]
		public long? IDFacturaMedioPago
		{
			get { return _iDFacturaMedioPago; }
			set
			{
				if (_iDFacturaMedioPago != value)
				{
					ChangeTracker.RecordOriginalValue("IDFacturaMedioPago", _iDFacturaMedioPago);
					// Same rule for the invoice payment link: a mismatching FacturaMedioPago is
					// detached, and its fixup runs before the new key is written.
					if (!IsDeserializing)
					{
						if (FacturaMedioPago != null && FacturaMedioPago.IDFacturaMediopago != value)
						{
							FacturaMedioPago = null;
						}
					}
					_iDFacturaMedioPago = value;
					OnPropertyChanged("IDFacturaMedioPago");
				}
			}
		}
		private long? _iDFacturaMedioPago;

		/// <summary>
		/// Raw int storage for the TipoConciliacion enum exposed further down; the enum property
		/// writes through this setter, so tracking still applies.
		/// </summary>
		[DataMember]
		public int tTipoConciliacion
		{
			get { return _tTipoConciliacion; }
			set
			{
				if (_tTipoConciliacion != value)
				{
					ChangeTracker.RecordOriginalValue("tTipoConciliacion", _tTipoConciliacion);
					_tTipoConciliacion = value;
					OnPropertyChanged("tTipoConciliacion");
				}
			}
		}
		private int _tTipoConciliacion;

		/// <summary>
		/// Non-nullable, so a new entity starts at 0 until set; the modification pair below is
		/// nullable.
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
		/// Arrays compare by reference here, so assigning a new array with the same bytes still
		/// counts as a change and is recorded.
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

		[DataMember]
		public string Comentarios
		{
			get { return _comentarios; }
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

		[DataMember]
		public long? IDUsuarioConciliacion
		{
			get { return _iDUsuarioConciliacion; }
			set
			{
				if (_iDUsuarioConciliacion != value)
				{
					ChangeTracker.RecordOriginalValue("IDUsuarioConciliacion", _iDUsuarioConciliacion);
					// Same rule for the reconciling user: a loaded Usuario whose IDUsuario differs
					// is cleared first.
					if (!IsDeserializing)
					{
						if (UsuarioConciliacion != null && UsuarioConciliacion.IDUsuario != value)
						{
							UsuarioConciliacion = null;
						}
					}
					_iDUsuarioConciliacion = value;
					OnPropertyChanged("IDUsuarioConciliacion");
				}
			}
		}
		private long? _iDUsuarioConciliacion;

		/// <summary>
		/// Raw int storage for the TipoCuponCredito enum exposed as TipoCupon.
		/// </summary>
		[DataMember]
		public int tTipoCupon
		{
			get { return _tTipoCupon; }
			set
			{
				if (_tTipoCupon != value)
				{
					ChangeTracker.RecordOriginalValue("tTipoCupon", _tTipoCupon);
					_tTipoCupon = value;
					OnPropertyChanged("tTipoCupon");
				}
			}
		}
		private int _tTipoCupon;

		[DataMember]
		public string ArchivoImportacion
		{
			get { return _archivoImportacion; }
			set
			{
				if (_archivoImportacion != value)
				{
					ChangeTracker.RecordOriginalValue("ArchivoImportacion", _archivoImportacion);
					_archivoImportacion = value;
					OnPropertyChanged("ArchivoImportacion");
				}
			}
		}
		private string _archivoImportacion;

		[DataMember]
		public string TarjetaCreditoBIN
		{
			get { return _tarjetaCreditoBIN; }
			set
			{
				if (_tarjetaCreditoBIN != value)
				{
					ChangeTracker.RecordOriginalValue("TarjetaCreditoBIN", _tarjetaCreditoBIN);
					_tarjetaCreditoBIN = value;
					OnPropertyChanged("TarjetaCreditoBIN");
				}
			}
		}
		private string _tarjetaCreditoBIN;

		[DataMember]
		public DateTime? FechaPago
		{
			get { return _fechaPago; }
			set
			{
				if (_fechaPago != value)
				{
					ChangeTracker.RecordOriginalValue("FechaPago", _fechaPago);
					_fechaPago = value;
					OnPropertyChanged("FechaPago");
				}
			}
		}
		private DateTime? _fechaPago;

		[DataMember]
		public long? IDReciboMedioPago
		{
			get { return _iDReciboMedioPago; }
			set
			{
				if (_iDReciboMedioPago != value)
				{
					ChangeTracker.RecordOriginalValue("IDReciboMedioPago", _iDReciboMedioPago);
					// Same rule for the receipt payment link: a mismatching ReciboMedioPago is
					// detached before the key is stored.
					if (!IsDeserializing)
					{
						if (ReciboMedioPago != null && ReciboMedioPago.IDReciboMedioPago != value)
						{
							ReciboMedioPago = null;
						}
					}
					_iDReciboMedioPago = value;
					OnPropertyChanged("IDReciboMedioPago");
				}
			}
		}
		private long? _iDReciboMedioPago;

	#endregion
	#region Navigation Properties
	
		/// <summary>
		/// Navigation setters compare by reference. When ManualPropertySet is on, only the field
		/// changes, with no fixup and no notification. Otherwise the fixup rewires collections and
		/// the foreign key, and that key assignment is what marks the entity Modified.
		/// </summary>
		[DataMember]
		public TarjetaCredito TarjetaCredito
		{
			get { return _tarjetaCredito; }
			set
			{
				if (!ReferenceEquals(_tarjetaCredito, value))
				{
					TarjetaCredito previousValue = null;
					if (!ChangeTracker.ManualPropertySet) previousValue = _tarjetaCredito;
					_tarjetaCredito = value;
					if (!ChangeTracker.ManualPropertySet)
					{
						FixupTarjetaCredito(previousValue);
						OnNavigationPropertyChanged("TarjetaCredito");
					}
				}
			}
		}
		private TarjetaCredito _tarjetaCredito;

		[DataMember]
		public FacturaMedioPago FacturaMedioPago
		{
			get { return _facturaMedioPago; }
			set
			{
				if (!ReferenceEquals(_facturaMedioPago, value))
				{
					FacturaMedioPago previousValue = null;
					if (!ChangeTracker.ManualPropertySet) previousValue = _facturaMedioPago;
					_facturaMedioPago = value;
					if (!ChangeTracker.ManualPropertySet)
					{
						FixupFacturaMedioPago(previousValue);
						OnNavigationPropertyChanged("FacturaMedioPago");
					}
				}
			}
		}
		private FacturaMedioPago _facturaMedioPago;

		[DataMember]
		public Moneda Moneda
		{
			get { return _moneda; }
			set
			{
				if (!ReferenceEquals(_moneda, value))
				{
					Moneda previousValue = null;
					if (!ChangeTracker.ManualPropertySet) previousValue = _moneda;
					_moneda = value;
					if (!ChangeTracker.ManualPropertySet)
					{
						FixupMoneda(previousValue);
						OnNavigationPropertyChanged("Moneda");
					}
				}
			}
		}
		private Moneda _moneda;

		[DataMember]
		public Usuario UsuarioConciliacion
		{
			get { return _usuarioConciliacion; }
			set
			{
				if (!ReferenceEquals(_usuarioConciliacion, value))
				{
					Usuario previousValue = null;
					if (!ChangeTracker.ManualPropertySet) previousValue = _usuarioConciliacion;
					_usuarioConciliacion = value;
					if (!ChangeTracker.ManualPropertySet)
					{
						FixupUsuarioConciliacion(previousValue);
						OnNavigationPropertyChanged("UsuarioConciliacion");
					}
				}
			}
		}
		private Usuario _usuarioConciliacion;
    
		[DataMember]
		public ReciboMedioPago ReciboMedioPago
		{
			get { return _reciboMedioPago; }
			set
			{
				if (!ReferenceEquals(_reciboMedioPago, value))
				{
					ReciboMedioPago previousValue = null;
					if (!ChangeTracker.ManualPropertySet) previousValue = _reciboMedioPago;
					_reciboMedioPago = value;
					if (!ChangeTracker.ManualPropertySet)
					{
						FixupReciboMedioPago(previousValue);
						OnNavigationPropertyChanged("ReciboMedioPago");
					}
				}
			}
		}
		private ReciboMedioPago _reciboMedioPago;

	#endregion
	#region ChangeTracking
		
		/// <summary>
		/// State rule: Unchanged or Modified becomes Modified, while Added and Deleted are kept, so
		/// an edit never revives a deleted entity or demotes a new one. The event is raised after
		/// the state changes.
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
		/// Raises the notification without touching state; the foreign key change made by the fixup
		/// handles that.
		/// </summary>
		protected virtual void OnNavigationPropertyChanged(String propertyName)
		{
		    if (_propertyChanged != null)
		    {
		        _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
		    }
		}

		#region INotifyPropertyChanged
		/// <summary>
		/// Explicit interface event, so handlers can be attached only through an
		/// INotifyPropertyChanged reference; they are stored in the private delegate below.
		/// </summary>
		event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
		{
			add { _propertyChanged += value; }
			remove { _propertyChanged -= value; }
		}
		event PropertyChangedEventHandler _propertyChanged;
		#endregion
	
		/// <summary>
		/// Created lazily on first access and serialized with the entity. The setter moves the
		/// ObjectStateChanging subscription, so a replaced tracker no longer clears this entity's
		/// navigation on delete.
		/// </summary>
		[DataMember]
		public ObjectChangeTracker ChangeTracker
		{
		    get 
		    {
		        if(_changeTracker == null)
		        {
		            _changeTracker = new ObjectChangeTracker();
		            _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
		        }
		        return _changeTracker; 
		    }
		    set
		    {
		        if(_changeTracker!= null)
		        {
		            _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
		        }
		        _changeTracker = value;
		        if(_changeTracker!= null)
		        {
		            _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
		        }
		    }
		}
		private ObjectChangeTracker _changeTracker;
        
		/// <summary>
		/// Entering Deleted clears every navigation reference. This removes the coupon from the
		/// related collections and nulls its foreign keys through the fixups.
		/// </summary>
		private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
		{
		    if (e.NewState == ObjectState.Deleted)
		    {
		        ClearNavigationProperties();
		    }
		}
		/// <summary>
		/// When the sender's state is changing to Deleted, this entity is marked deleted as well.
		/// </summary>
		internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
		{
		    if (e.NewState == ObjectState.Deleted)
		    {
		        this.MarkAsDeleted();
		    }
		}
		#endregion

		#region Deserialization Methods

		/// <summary>
		/// Runs before members are filled; the flag makes foreign key setters skip navigation
		/// checks and every Fixup return at once.
		/// </summary>
		[OnDeserializing]
		public void OnDeserializingMethod(StreamingContext context)
		{
		    IsDeserializing = true;
		}

		/// <summary>
		/// Turns the flag off and enables tracking, so only edits after deserialization are
		/// recorded.
		/// </summary>
		[OnDeserialized]
		public void OnDeserializedMethod(StreamingContext context)
		{
		    IsDeserializing = false;
		    ChangeTracker.ChangeTrackingEnabled = true;
		}

		/// <summary>
		/// Set only by the two deserialization callbacks.
		/// </summary>
		protected bool IsDeserializing { get; private set; }


		#endregion
		
	#region Methods
		/// <summary>
		/// Each assignment goes through its setter, so each fixup runs with skipKeys false and the
		/// matching foreign key becomes null.
		/// </summary>
		protected virtual void ClearNavigationProperties()
		{
			TarjetaCredito = null;
			FacturaMedioPago = null;
			Moneda = null;
			UsuarioConciliacion = null;
			ReciboMedioPago = null;
		}

		/// <summary>
		/// Order matters: detach from the old card's collection, attach to the new one, then copy
		/// its key. With no card, the key is nulled unless skipKeys is true.
		/// </summary>
		private void FixupTarjetaCredito(TarjetaCredito previousValue, bool skipKeys = false)
		{
			if (IsDeserializing)
			{
				return;
			}
		
			if (previousValue != null && previousValue.CuponesConciliacion.Contains(this))
			{
				previousValue.CuponesConciliacion.Remove(this);
			}
		
			if (TarjetaCredito != null)
			{
				if (!TarjetaCredito.CuponesConciliacion.Contains(this))
				{
					TarjetaCredito.CuponesConciliacion.Add(this);
				}
				IDTarjetaCredito = TarjetaCredito.IDTarjetaCredito;
			}
			else if (!skipKeys)
			{
				IDTarjetaCredito = null;
			}
			// Original value bookkeeping: when the recorded original equals the current reference,
			// the change was undone and the entry is removed; otherwise the previous reference is
			// recorded. A newly attached card that is not tracking is started.
			if (ChangeTracker.ChangeTrackingEnabled)
			{
				if (ChangeTracker.OriginalValues.ContainsKey("TarjetaCredito") && ChangeTracker.OriginalValues["TarjetaCredito"] == TarjetaCredito)
				{
					ChangeTracker.OriginalValues.Remove("TarjetaCredito");
				}
				else
				{
					ChangeTracker.RecordOriginalValue("TarjetaCredito", previousValue);
				}
			    if (TarjetaCredito != null && !TarjetaCredito.ChangeTracker.ChangeTrackingEnabled)
				{
					TarjetaCredito.StartTracking();
				}
			}
		}

		/// <summary>
		/// Same steps as FixupTarjetaCredito, for the invoice payment link; the key is read from
		/// IDFacturaMediopago on the related entity.
		/// </summary>
		private void FixupFacturaMedioPago(FacturaMedioPago previousValue, bool skipKeys = false)
		{
			if (IsDeserializing)
			{
				return;
			}
		
			if (previousValue != null && previousValue.CuponesConciliacion.Contains(this))
			{
				previousValue.CuponesConciliacion.Remove(this);
			}
		
			if (FacturaMedioPago != null)
			{
				if (!FacturaMedioPago.CuponesConciliacion.Contains(this))
				{
					FacturaMedioPago.CuponesConciliacion.Add(this);
				}
				IDFacturaMedioPago = FacturaMedioPago.IDFacturaMediopago;
			}
			else if (!skipKeys)
			{
				IDFacturaMedioPago = null;
			}
			if (ChangeTracker.ChangeTrackingEnabled)
			{
				if (ChangeTracker.OriginalValues.ContainsKey("FacturaMedioPago") && ChangeTracker.OriginalValues["FacturaMedioPago"] == FacturaMedioPago)
				{
					ChangeTracker.OriginalValues.Remove("FacturaMedioPago");
				}
				else
				{
					ChangeTracker.RecordOriginalValue("FacturaMedioPago", previousValue);
				}
			    if (FacturaMedioPago != null && !FacturaMedioPago.ChangeTracker.ChangeTrackingEnabled)
				{
					FacturaMedioPago.StartTracking();
				}
			}
		}

		/// <summary>
		/// Same steps for the currency: the coupon moves between Moneda collections and IDMoneda
		/// follows the reference.
		/// </summary>
		private void FixupMoneda(Moneda previousValue, bool skipKeys = false)
		{
			if (IsDeserializing)
			{
				return;
			}
		
			if (previousValue != null && previousValue.CuponesConciliacion.Contains(this))
			{
				previousValue.CuponesConciliacion.Remove(this);
			}
		
			if (Moneda != null)
			{
				if (!Moneda.CuponesConciliacion.Contains(this))
				{
					Moneda.CuponesConciliacion.Add(this);
				}
				IDMoneda = Moneda.IDMoneda;
			}
			else if (!skipKeys)
			{
				IDMoneda = null;
			}
			if (ChangeTracker.ChangeTrackingEnabled)
			{
				if (ChangeTracker.OriginalValues.ContainsKey("Moneda") && ChangeTracker.OriginalValues["Moneda"] == Moneda)
				{
					ChangeTracker.OriginalValues.Remove("Moneda");
				}
				else
				{
					ChangeTracker.RecordOriginalValue("Moneda", previousValue);
				}
			    if (Moneda != null && !Moneda.ChangeTracker.ChangeTrackingEnabled)
				{
					Moneda.StartTracking();
				}
			}
		}

		/// <summary>
		/// Same steps for the reconciling user; the key comes from Usuario.IDUsuario.
		/// </summary>
		private void FixupUsuarioConciliacion(Usuario previousValue, bool skipKeys = false)
		{
			if (IsDeserializing)
			{
				return;
			}
		
			if (previousValue != null && previousValue.CuponesConciliacion.Contains(this))
			{
				previousValue.CuponesConciliacion.Remove(this);
			}
		
			if (UsuarioConciliacion != null)
			{
				if (!UsuarioConciliacion.CuponesConciliacion.Contains(this))
				{
					UsuarioConciliacion.CuponesConciliacion.Add(this);
				}
				IDUsuarioConciliacion = UsuarioConciliacion.IDUsuario;
			}
			else if (!skipKeys)
			{
				IDUsuarioConciliacion = null;
			}
			if (ChangeTracker.ChangeTrackingEnabled)
			{
				if (ChangeTracker.OriginalValues.ContainsKey("UsuarioConciliacion") && ChangeTracker.OriginalValues["UsuarioConciliacion"] == UsuarioConciliacion)
				{
					ChangeTracker.OriginalValues.Remove("UsuarioConciliacion");
				}
				else
				{
					ChangeTracker.RecordOriginalValue("UsuarioConciliacion", previousValue);
				}
			    if (UsuarioConciliacion != null && !UsuarioConciliacion.ChangeTracker.ChangeTrackingEnabled)
				{
					UsuarioConciliacion.StartTracking();
				}
			}
		}

		/// <summary>
		/// Same steps for the receipt payment link, keeping IDReciboMedioPago in step with
		/// ReciboMedioPago.
		/// </summary>
		private void FixupReciboMedioPago(ReciboMedioPago previousValue, bool skipKeys = false)
		{
			if (IsDeserializing)
			{
				return;
			}
		
			if (previousValue != null && previousValue.CuponesConciliacion.Contains(this))
			{
				previousValue.CuponesConciliacion.Remove(this);
			}
		
			if (ReciboMedioPago != null)
			{
				if (!ReciboMedioPago.CuponesConciliacion.Contains(this))
				{
					ReciboMedioPago.CuponesConciliacion.Add(this);
				}
				IDReciboMedioPago = ReciboMedioPago.IDReciboMedioPago;
			}
			else if (!skipKeys)
			{
				IDReciboMedioPago = null;
			}
			if (ChangeTracker.ChangeTrackingEnabled)
			{
				if (ChangeTracker.OriginalValues.ContainsKey("ReciboMedioPago") && ChangeTracker.OriginalValues["ReciboMedioPago"] == ReciboMedioPago)
				{
					ChangeTracker.OriginalValues.Remove("ReciboMedioPago");
				}
				else
				{
					ChangeTracker.RecordOriginalValue("ReciboMedioPago", previousValue);
				}
			    if (ReciboMedioPago != null && !ReciboMedioPago.ChangeTracker.ChangeTrackingEnabled)
				{
					ReciboMedioPago.StartTracking();
				}
			}
		}

        #endregion
   		
		/// <summary>
		/// A saved entity hashes by its key; for example, ID 42 gives 42. An unsaved one (ID 0)
		/// uses the reference hash, so the hash changes once a key is assigned. Keys above
		/// int.MaxValue are truncated by the cast.
		/// </summary>
		public override int GetHashCode()
		{
			if (ID>0) return (int)ID;
			return base.GetHashCode();
		}

		/// <summary>
		/// Plain properties like this one carry no DataMember, so they are not serialized and are
		/// not tracked.
		/// </summary>
		public string TarjetaBin { get; set; }

		/// <summary>
		/// Casts with no range check, so an int with no matching enum member passes through
		/// unchanged.
		/// </summary>
		public TipoConciliacion TipoConciliacion
		{
			get { return (TipoConciliacion)tTipoConciliacion; }
			set { tTipoConciliacion = (int) value; }
		}

		public TipoCuponCredito TipoCupon
		{
			get { return (TipoCuponCredito)tTipoCupon; }
			set { tTipoCupon = (int) value; }
		}

		/// <summary>
		/// No validation rules are defined for this entity.
		/// </summary>
		void ISTEntity.Validate()
		{
		}

		List<UniqueConstraint> ISTEntity.GetUniqueKeyProperties()
		{
			// Callers get null, not an empty list, meaning no unique constraints.
			return null;
		}

		/// <returns>
		/// This default equality implementation is in place to ensure that there is no risk that the lack of an Equals override will cause an abitrary and unpredictable result.  For example, without this equals override, certain operations, such as Remove(item), on an collection would clear the entire collection. This could result in data loss for the unwitting developer. 
		/// <para/>
		/// It is generally expected that each class overrides this method in some manner that is appropriate for the associated type.
		/// </returns>
		public override bool Equals(object o)
		{
			return this.IsEntityEqual(o);
		}

		public override string ToString()
		{
			// Example: Fecha shows as dd/MM/yyyy. The card shows its Codigo if loaded, else its ID
			// text. The format 0,0.00 groups thousands and forces two integer digits, so Monto 5
			// prints as 05.00.
			return "{0:dd/MM/yyyy} - {1} - {2} - {3} - {4} - {5} - {6:0,0.00}".FormatString(Fecha, TarjetaCredito!=null? TarjetaCredito.Codigo : IDTarjetaCredito.ToStringOrEmpty(), Cuotas, NroCupon, Autorizacion, NroTarjeta, Monto);
		}

		/// <summary>
		/// Exposes the non-nullable enum through a nullable interface member, so it never returns
		/// null here.
		/// </summary>
		TipoCuponCredito? ICuponConciliacion.TipoCupon => TipoCupon;

	    public string TarjetaCodigo { get; set; }

		public string MonedaCodigo { get; set; }

		public string Sucursal { get; set; }

		/// <summary>
		/// Prefers the invoice link: with both 3 and 9 set it returns 3; with only the receipt set
		/// to 9 it returns 9; with neither it is null.
		/// </summary>
		public long? IDFacturaOReciboMP
		{
			get { return IDFacturaMedioPago??IDReciboMedioPago; }
		}

		public bool Highlight { get; set; }

		/// <summary>
		/// Plain flag, independent of ChangeTracker.State.
		/// </summary>
		public bool Modified { get; set; }

		public long NumTarjetaAsLong
		{
			get
			{
				// Non-numeric, null or out-of-range text gives 0; "4509" gives 4509 and "4509-12"
				// gives 0.
				var result = 0L;
				long.TryParse(NroTarjeta, out result);
				return result;
			}
		}

		/// <summary>
		/// Copies through the setters, so the destination tracks each change. Copying the key
		/// throws if the destination is tracked and not Added, and copying foreign keys detaches
		/// mismatching loaded navigation objects on the destination. UsrCreacion, UsrModificacion,
		/// RowVersion, ArchivoImportacion, TarjetaCreditoBIN, navigation references and the
		/// unserialized properties are not copied.
		/// </summary>
		public void CopyTo(CuponesConciliacion destino)
		{
			destino.Autorizacion = Autorizacion;
			destino.Comentarios = Comentarios;
			destino.Cuotas = Cuotas;
			destino.Dato1 = Dato1;
			destino.Dato2 = Dato2;
			destino.Dato3 = Dato3;
			destino.Dato4 = Dato4;
			destino.Dato5 = Dato5;
			destino.Dato6 = Dato6;
			destino.Fecha = Fecha;
			destino.FechaCreacion = FechaCreacion;
			destino.FechaModificacion = FechaModificacion;
			destino.IDCuponesConciliacion = IDCuponesConciliacion;
			destino.IDFacturaMedioPago = IDFacturaMedioPago;
			destino.IDReciboMedioPago = IDReciboMedioPago;
			destino.IDMoneda = IDMoneda;
			destino.IDTarjetaCredito = IDTarjetaCredito;
			destino.IDUsuarioConciliacion = IDUsuarioConciliacion;
			destino.TipoCupon = TipoCupon;
			destino.Monto = Monto;
			destino.NroCupon = NroCupon;
			destino.NroTarjeta = NroTarjeta;
			destino.TipoConciliacion = TipoConciliacion;
			destino.FechaPago = FechaPago;
		}
	}
}
