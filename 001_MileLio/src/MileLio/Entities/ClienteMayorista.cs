/*
 * Defines the tracked state of a wholesale client: scalar fields, foreign-key IDs, reference
 * properties and two child collections, all serializable through DataContract with object
 * references preserved. Each scalar setter passes the value it replaces to the ChangeTracker
 * before raising a change notification. Each key setter drops a loaded reference whose key no
 * longer matches. Each reference setter runs a Fixup method that keeps the related entity's
 * inverse collection, this entity's key, the recorded original value and the related entity's
 * tracking in step. Collections are created lazily and their CollectionChanged handlers wire
 * back-references and record additions and removals. Every Fixup step is skipped while
 * IsDeserializing is set.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System.Linq;
using System.Runtime.Serialization;
using System.Linq.Expressions;


namespace MileLio.Entities
{
	[DataContract(IsReference=true)]
	[KnownType(typeof(DatosEmpresa))]
	[KnownType(typeof(ProductoRestriccion))]
	[KnownType(typeof(Empleado))]
	[KnownType(typeof(TerminoPago))]
	[KnownType(typeof(TarjetaCredito))]
	[KnownType(typeof(Moneda))]
	[KnownType(typeof(TipoDocumento))]
	[KnownType(typeof(ListaPrecio))]
	public partial class ClienteMayorista: Cliente, IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTAuditableEntity, MileLio.Commons.Interfaces.ISTEntity

	{
		#region Primitive Properties
	
		/// <summary>
		/// Scalar setters share one pattern. Equal values are ignored; otherwise the old value is
		/// handed to RecordOriginalValue before the field is overwritten, and only then is
		/// OnPropertyChanged raised.
		/// </summary>
		[DataMember]
		public System.String NroClienteContabilidad
		{
			get { return _nroClienteContabilidad; }
			set 
			{
				if (_nroClienteContabilidad != value)
				{
					ChangeTracker.RecordOriginalValue("NroClienteContabilidad", _nroClienteContabilidad);
					_nroClienteContabilidad = value;
					OnPropertyChanged("NroClienteContabilidad");
				}
			}
		}
		#region NroClienteContabilidad
		private System.String _nroClienteContabilidad;
		#endregion
		[DataMember]
		public System.String Codigo
		{
			get { return _codigo; }
			set 
			{
				if (_codigo != value)
				{
					ChangeTracker.RecordOriginalValue("Codigo", _codigo);
					_codigo = value;
					OnPropertyChanged("Codigo");
				}
			}
		}
		#region Codigo
		private System.String _codigo;
		#endregion
		/// <summary>
		/// Lifted nullable comparison: null to null counts as no change, while null to 0 counts as
		/// a change and is recorded.
		/// </summary>
		[DataMember]
		public System.Nullable<System.Double> CantMaxMostrarStock
		{
			get { return _cantMaxMostrarStock; }
			set 
			{
				if (_cantMaxMostrarStock != value)
				{
					ChangeTracker.RecordOriginalValue("CantMaxMostrarStock", _cantMaxMostrarStock);
					_cantMaxMostrarStock = value;
					OnPropertyChanged("CantMaxMostrarStock");
				}
			}
		}
		#region CantMaxMostrarStock
		private System.Nullable<System.Double> _cantMaxMostrarStock;
		#endregion
		[DataMember]
		public System.String NombreUsuario
		{
			get { return _nombreUsuario; }
			set 
			{
				if (_nombreUsuario != value)
				{
					ChangeTracker.RecordOriginalValue("NombreUsuario", _nombreUsuario);
					_nombreUsuario = value;
					OnPropertyChanged("NombreUsuario");
				}
			}
		}
		#region NombreUsuario
		private System.String _nombreUsuario;
		#endregion
		/// <summary>
		/// The value is stored exactly as assigned; trimming happens only when Validate runs.
		/// </summary>
		[DataMember]
		public System.String Password
		{
			get { return _password; }
			set 
			{
				if (_password != value)
				{
					ChangeTracker.RecordOriginalValue("Password", _password);
					_password = value;
					OnPropertyChanged("Password");
				}
			}
		}
		#region Password
		private System.String _password;
		#endregion
		#endregion

		#region Navigation Properties
	
		/// <summary>
		/// The key is non-nullable, so 0 is the only value available when no company data is
		/// linked.
		/// </summary>
		[DataMember]
		public System.Int64 IDDatosEmpresa
		{
			get { return _iDDatosEmpresa; }
			set
			{
				if (_iDDatosEmpresa != value)
				{
					ChangeTracker.RecordOriginalValue("IDDatosEmpresa", _iDDatosEmpresa);
					// During deserialization the key and the reference arrive in any order, so the
					// reference is left alone until the object graph is complete.
					if (!IsDeserializing)
					{
						// This comparison runs before the field changes. If DatosEmpresa with key
						// 5 is loaded and the key is set to 7, the reference is cleared (its Fixup
						// removes this client from the old company's list) and then 7 is stored.
						if (DatosEmpresa != null && DatosEmpresa.IDDatosEmpresa != value)
						{
							DatosEmpresa = null;
						}
					}
					_iDDatosEmpresa = value;
                    OnPropertyChanged("IDDatosEmpresa");
				}
			}
		}
		private System.Int64 _iDDatosEmpresa;
		#region IDDatosEmpresa
		#endregion
		[DataMember]
		public DatosEmpresa DatosEmpresa
		{
			get { return _datosEmpresa; }
			set
			{
				if (!ReferenceEquals(_datosEmpresa, value))
				{
					// When ManualPropertySet is on, the raw reference is stored with no Fixup and
					// no notification, so no previous value is needed.
					var previousValue = ChangeTracker.ManualPropertySet ? null : _datosEmpresa;
                    _datosEmpresa = value;
					if (!ChangeTracker.ManualPropertySet)
					{
						FixupDatosEmpresa(previousValue);
						OnNavigationPropertyChanged("DatosEmpresa");
					}
				}
			}
		}
		private DatosEmpresa _datosEmpresa;
		/// <summary>
		/// This is a plain tracked integer even though it sits among the navigation members; the
		/// constructor gives it 100.
		/// </summary>
		[DataMember]
		public System.Int32 PrioridadEntrega
		{
			get { return _prioridadEntrega; }
			set
			{
				if (_prioridadEntrega != value)
				{
					ChangeTracker.RecordOriginalValue("PrioridadEntrega", _prioridadEntrega);
					_prioridadEntrega = value;
                    OnPropertyChanged("PrioridadEntrega");
				}
			}
		}
		private System.Int32 _prioridadEntrega;
		#region PrioridadEntrega
		#endregion
		[DataMember]
		public System.Nullable<System.Int64> IDVendedor
		{
			get { return _iDVendedor; }
			set
			{
				if (_iDVendedor != value)
				{
					ChangeTracker.RecordOriginalValue("IDVendedor", _iDVendedor);
					if (!IsDeserializing)
					{
						// The loaded employee's key is read from IDCliente, so the foreign key
						// refers to that property of Empleado.
						if (Vendedor != null && Vendedor.IDCliente != value)
						{
							Vendedor = null;
						}
					}
					_iDVendedor = value;
                    OnPropertyChanged("IDVendedor");
				}
			}
		}
		private System.Nullable<System.Int64> _iDVendedor;
		#region IDVendedor
		#endregion
		[DataMember]
		public Empleado Vendedor
		{
			get { return _vendedor; }
			set
			{
				if (!ReferenceEquals(_vendedor, value))
				{
					var previousValue = ChangeTracker.ManualPropertySet ? null : _vendedor;
                    _vendedor = value;
					if (!ChangeTracker.ManualPropertySet)
					{
						FixupVendedor(previousValue);
						OnNavigationPropertyChanged("Vendedor");
					}
				}
			}
		}
		private Empleado _vendedor;
		[DataMember]
		public System.Nullable<System.Int64> IDTerminoPagoDefault
		{
			get { return _iDTerminoPagoDefault; }
			set
			{
				if (_iDTerminoPagoDefault != value)
				{
					ChangeTracker.RecordOriginalValue("IDTerminoPagoDefault", _iDTerminoPagoDefault);
					if (!IsDeserializing)
					{
						// Same rule as the other keys: a loaded payment term whose IDTerminoPago
						// differs from the new key is cleared before the key is stored.
						if (TerminoPagoDefault != null && TerminoPagoDefault.IDTerminoPago != value)
						{
							TerminoPagoDefault = null;
						}
					}
					_iDTerminoPagoDefault = value;
                    OnPropertyChanged("IDTerminoPagoDefault");
				}
			}
		}
		private System.Nullable<System.Int64> _iDTerminoPagoDefault;
		#region IDTerminoPagoDefault
		#endregion
		[DataMember]
		public TerminoPago TerminoPagoDefault
		{
			get { return _terminoPagoDefault; }
			set
			{
				if (!ReferenceEquals(_terminoPagoDefault, value))
				{
					var previousValue = ChangeTracker.ManualPropertySet ? null : _terminoPagoDefault;
                    _terminoPagoDefault = value;
					if (!ChangeTracker.ManualPropertySet)
					{
						FixupTerminoPagoDefault(previousValue);
						OnNavigationPropertyChanged("TerminoPagoDefault");
					}
				}
			}
		}
		private TerminoPago _terminoPagoDefault;
		[DataMember]
		public System.Nullable<System.Int64> CreditoIDMoneda
		{
			get { return _creditoIDMoneda; }
			set
			{
				if (_creditoIDMoneda != value)
				{
					ChangeTracker.RecordOriginalValue("CreditoIDMoneda", _creditoIDMoneda);
					if (!IsDeserializing)
					{
						// The credit currency reference is dropped when its IDMoneda no longer
						// matches the new key, for example after the key is set to null.
						if (CreditoMoneda != null && CreditoMoneda.IDMoneda != value)
						{
							CreditoMoneda = null;
						}
					}
					_creditoIDMoneda = value;
                    OnPropertyChanged("CreditoIDMoneda");
				}
			}
		}
		private System.Nullable<System.Int64> _creditoIDMoneda;
		#region CreditoIDMoneda
		#endregion
		[DataMember]
		public System.Nullable<System.Decimal> CreditoValor
		{
			get { return _creditoValor; }
			set
			{
				if (_creditoValor != value)
				{
					ChangeTracker.RecordOriginalValue("CreditoValor", _creditoValor);
					_creditoValor = value;
                    OnPropertyChanged("CreditoValor");
				}
			}
		}
		private System.Nullable<System.Decimal> _creditoValor;
		#region CreditoValor
		#endregion
		[DataMember]
		public TrackableCollection<ProductoRestriccion> ProductosRestricciones
		{
			get
			{
				// Lazy creation means the getter never returns null, and the CollectionChanged
				// handler is attached exactly once per created collection.
				if (_productosRestricciones == null)
				{
					_productosRestricciones = new TrackableCollection<ProductoRestriccion>();
					_productosRestricciones.CollectionChanged += FixupProductosRestricciones;
				}
				return _productosRestricciones;
			}
			set
			{
				if (!ReferenceEquals(_productosRestricciones, value))
				{
					// Replacing the whole collection while tracking is active would bypass the
					// per-item addition and removal records, so it is refused unless
					// ManualPropertySet is on.
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_productosRestricciones != null)
					{
						_productosRestricciones.CollectionChanged -= FixupProductosRestricciones;
						// Handlers are detached from the old collection and its items before the
						// swap, so items that are no longer children stop reacting to this
						// entity's state changes.
						foreach (var item in _productosRestricciones)
						{
							ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
						}
					}
					_productosRestricciones = value;
					if (_productosRestricciones != null)
					{
						_productosRestricciones.CollectionChanged += FixupProductosRestricciones;
						foreach (var item in _productosRestricciones)
						{
							// Each item already in the incoming collection is subscribed here;
							// later additions are subscribed by FixupProductosRestricciones.
							ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
						}
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("ProductosRestricciones");
				}
			}
		}
		private TrackableCollection<ProductoRestriccion> _productosRestricciones;
		[DataMember]
		public TrackableCollection<TarjetaCredito> TarjetasCreditoDevIVA
		{
			get
			{
				if (_tarjetasCreditoDevIVA == null)
				{
					_tarjetasCreditoDevIVA = new TrackableCollection<TarjetaCredito>();
					_tarjetasCreditoDevIVA.CollectionChanged += FixupTarjetasCreditoDevIVA;
				}
				return _tarjetasCreditoDevIVA;
			}
			set
			{
				if (!ReferenceEquals(_tarjetasCreditoDevIVA, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					// Unlike ProductosRestricciones, credit cards are never subscribed to
					// ObjectStateChanging, so only the collection handler moves.
					if (_tarjetasCreditoDevIVA != null)
					{
						_tarjetasCreditoDevIVA.CollectionChanged -= FixupTarjetasCreditoDevIVA;
					}
					_tarjetasCreditoDevIVA = value;
					if (_tarjetasCreditoDevIVA != null)
					{
						_tarjetasCreditoDevIVA.CollectionChanged += FixupTarjetasCreditoDevIVA;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("TarjetasCreditoDevIVA");
				}
			}
		}
		private TrackableCollection<TarjetaCredito> _tarjetasCreditoDevIVA;
		[DataMember]
		public Moneda CreditoMoneda
		{
			get { return _creditoMoneda; }
			set
			{
				if (!ReferenceEquals(_creditoMoneda, value))
				{
					var previousValue = ChangeTracker.ManualPropertySet ? null : _creditoMoneda;
                    _creditoMoneda = value;
					if (!ChangeTracker.ManualPropertySet)
					{
						FixupCreditoMoneda(previousValue);
						OnNavigationPropertyChanged("CreditoMoneda");
					}
				}
			}
		}
		private Moneda _creditoMoneda;
		[DataMember]
		public System.Nullable<System.Int64> IDTipoDocDefault
		{
			get { return _iDTipoDocDefault; }
			set
			{
				if (_iDTipoDocDefault != value)
				{
					ChangeTracker.RecordOriginalValue("IDTipoDocDefault", _iDTipoDocDefault);
					if (!IsDeserializing)
					{
						if (TipoDocumentoDefault != null && TipoDocumentoDefault.IDTipoDocumento != value)
						{
							TipoDocumentoDefault = null;
						}
					}
					_iDTipoDocDefault = value;
                    OnPropertyChanged("IDTipoDocDefault");
				}
			}
		}
		private System.Nullable<System.Int64> _iDTipoDocDefault;
		#region IDTipoDocDefault
		#endregion
		[DataMember]
		public TipoDocumento TipoDocumentoDefault
		{
			get { return _tipoDocumentoDefault; }
			set
			{
				if (!ReferenceEquals(_tipoDocumentoDefault, value))
				{
					var previousValue = ChangeTracker.ManualPropertySet ? null : _tipoDocumentoDefault;
                    _tipoDocumentoDefault = value;
					if (!ChangeTracker.ManualPropertySet)
					{
						FixupTipoDocumentoDefault(previousValue);
						OnNavigationPropertyChanged("TipoDocumentoDefault");
					}
				}
			}
		}
		private TipoDocumento _tipoDocumentoDefault;
		[DataMember]
		public System.Nullable<System.Int64> IDMonedaFacturacionDefault
		{
			get { return _iDMonedaFacturacionDefault; }
			set
			{
				if (_iDMonedaFacturacionDefault != value)
				{
					ChangeTracker.RecordOriginalValue("IDMonedaFacturacionDefault", _iDMonedaFacturacionDefault);
					if (!IsDeserializing)
					{
						// The loaded billing currency is cleared when its IDMoneda no longer
						// matches the new key.
						if (MonedaFacturacionDefault != null && MonedaFacturacionDefault.IDMoneda != value)
						{
							MonedaFacturacionDefault = null;
						}
					}
					_iDMonedaFacturacionDefault = value;
                    OnPropertyChanged("IDMonedaFacturacionDefault");
				}
			}
		}
		private System.Nullable<System.Int64> _iDMonedaFacturacionDefault;
		#region IDMonedaFacturacionDefault
		#endregion
		[DataMember]
		public Moneda MonedaFacturacionDefault
		{
			get { return _monedaFacturacionDefault; }
			set
			{
				if (!ReferenceEquals(_monedaFacturacionDefault, value))
				{
					var previousValue = ChangeTracker.ManualPropertySet ? null : _monedaFacturacionDefault;
                    _monedaFacturacionDefault = value;
					if (!ChangeTracker.ManualPropertySet)
					{
						FixupMonedaFacturacionDefault(previousValue);
						OnNavigationPropertyChanged("MonedaFacturacionDefault");
					}
				}
			}
		}
		private Moneda _monedaFacturacionDefault;
		[DataMember]
		public System.Nullable<System.Int64> IDListaPrecio
		{
			get { return _iDListaPrecio; }
			set
			{
				if (_iDListaPrecio != value)
				{
					ChangeTracker.RecordOriginalValue("IDListaPrecio", _iDListaPrecio);
					if (!IsDeserializing)
					{
						// The loaded price list is compared by IDListaPrecio and cleared on
						// mismatch before the key changes.
						if (ListaPrecios != null && ListaPrecios.IDListaPrecio != value)
						{
							ListaPrecios = null;
						}
					}
					_iDListaPrecio = value;
                    OnPropertyChanged("IDListaPrecio");
				}
			}
		}
		private System.Nullable<System.Int64> _iDListaPrecio;
		#region IDListaPrecio
		#endregion
		[DataMember]
		public ListaPrecio ListaPrecios
		{
			get { return _listaPrecios; }
			set
			{
				if (!ReferenceEquals(_listaPrecios, value))
				{
					var previousValue = ChangeTracker.ManualPropertySet ? null : _listaPrecios;
                    _listaPrecios = value;
					if (!ChangeTracker.ManualPropertySet)
					{
						FixupListaPrecios(previousValue);
						OnNavigationPropertyChanged("ListaPrecios");
					}
				}
			}
		}
		private ListaPrecio _listaPrecios;
		[DataMember]
		public System.Nullable<System.Int64> IDTipoDoc_RemitoDefault
		{
			get { return _iDTipoDoc_RemitoDefault; }
			set
			{
				if (_iDTipoDoc_RemitoDefault != value)
				{
					ChangeTracker.RecordOriginalValue("IDTipoDoc_RemitoDefault", _iDTipoDoc_RemitoDefault);
					if (!IsDeserializing)
					{
						// The loaded remito document type is compared by IDTipoDocumento and
						// cleared on mismatch before the key changes.
						if (TipoDocRemitoDefault != null && TipoDocRemitoDefault.IDTipoDocumento != value)
						{
							TipoDocRemitoDefault = null;
						}
					}
					_iDTipoDoc_RemitoDefault = value;
                    OnPropertyChanged("IDTipoDoc_RemitoDefault");
				}
			}
		}
		private System.Nullable<System.Int64> _iDTipoDoc_RemitoDefault;
		#region IDTipoDoc_RemitoDefault
		#endregion
		[DataMember]
		public TipoDocumento TipoDocRemitoDefault
		{
			get { return _tipoDocRemitoDefault; }
			set
			{
				if (!ReferenceEquals(_tipoDocRemitoDefault, value))
				{
					var previousValue = ChangeTracker.ManualPropertySet ? null : _tipoDocRemitoDefault;
                    _tipoDocRemitoDefault = value;
					if (!ChangeTracker.ManualPropertySet)
					{
						FixupTipoDocRemitoDefault(previousValue);
						OnNavigationPropertyChanged("TipoDocRemitoDefault");
					}
				}
			}
		}
		private TipoDocumento _tipoDocRemitoDefault;
		/// <summary>
		/// Base references are cleared first. Assigning null to each reference goes through its
		/// setter and runs its Fixup, which detaches this client from inverse collections.
		/// Collections are cleared in place rather than replaced, because their setters throw while
		/// tracking is enabled.
		/// </summary>
		protected override void ClearNavigationProperties()
		{
			base.ClearNavigationProperties();
			DatosEmpresa = null;
			ProductosRestricciones.Clear();
			Vendedor = null;
			TerminoPagoDefault = null;
			TarjetasCreditoDevIVA.Clear();
			CreditoMoneda = null;
			TipoDocumentoDefault = null;
			MonedaFacturacionDefault = null;
			ListaPrecios = null;
			TipoDocRemitoDefault = null;
		}
		#endregion

		#region ChangeTracking
	
		/// <summary>
		/// Runs after the field already holds the new reference, so DatosEmpresa here is the new
		/// value and previousValue the replaced one. There is no skipKeys branch: setting the
		/// reference to null leaves IDDatosEmpresa at its last value.
		/// </summary>
		private void FixupDatosEmpresa(DatosEmpresa previousValue)
		{
			if (IsDeserializing)
			{
				return;
			}

            // The Contains checks keep the inverse list free of duplicates. If adding there makes
            // the other side assign this reference back, the setter's ReferenceEquals check turns
            // that into a no-op.
            if (previousValue != null && previousValue.ClientesMayoristas.Contains(this))
			{
				previousValue.ClientesMayoristas.Remove(this);
			}
	
			if (DatosEmpresa != null)
			{
				if (!DatosEmpresa.ClientesMayoristas.Contains(this))
				{
					DatosEmpresa.ClientesMayoristas.Add(this);
				}
				// The key is copied through its setter so the key change is recorded too. Because
				// the reference's own key is written, the setter's mismatch check does not clear
				// the reference.
				IDDatosEmpresa = DatosEmpresa.IDDatosEmpresa;
			}
	
			if (ChangeTracker.ChangeTrackingEnabled)
			{
				// Assigning back the reference first recorded as original removes that entry,
				// treating it as a reverted change. For example, A to B records A; B back to A
				// removes the record. The == here compares object references.
				if (ChangeTracker.OriginalValues.ContainsKey("DatosEmpresa") && ChangeTracker.OriginalValues["DatosEmpresa"] == DatosEmpresa)
				{
					ChangeTracker.OriginalValues.Remove("DatosEmpresa");
				}
				else
				{
					ChangeTracker.RecordOriginalValue("DatosEmpresa", previousValue);
				}
				// The newly referenced entity is put under tracking so its later edits are
				// recorded along with this one.
				if (DatosEmpresa != null && !DatosEmpresa.ChangeTracker.ChangeTrackingEnabled)
				{
                    ObjectWithChangeTrackerExtensions.StartTracking(DatosEmpresa);
				}
			}
		}

		/// <summary>
		/// When skipKeys is true, a null reference leaves IDVendedor untouched; the setter calls it
		/// with the default false, so clearing the employee also nulls the key.
		/// </summary>
		private void FixupVendedor(Empleado previousValue, bool skipKeys = false)
		{
			if (IsDeserializing)
			{
				return;
			}

            if (previousValue != null && previousValue.ClientesMayoristas.Contains(this))
			{
				previousValue.ClientesMayoristas.Remove(this);
			}
	
			if (Vendedor != null)
			{
				if (!Vendedor.ClientesMayoristas.Contains(this))
				{
					Vendedor.ClientesMayoristas.Add(this);
				}
				// The employee's IDCliente becomes this client's IDVendedor.
				IDVendedor = Vendedor.IDCliente;
			}
			else if (!skipKeys)
			{
				IDVendedor = null;
			}
	
			if (ChangeTracker.ChangeTrackingEnabled)
			{
				if (ChangeTracker.OriginalValues.ContainsKey("Vendedor") && ChangeTracker.OriginalValues["Vendedor"] == Vendedor)
				{
					ChangeTracker.OriginalValues.Remove("Vendedor");
				}
				else
				{
					ChangeTracker.RecordOriginalValue("Vendedor", previousValue);
				}
				if (Vendedor != null && !Vendedor.ChangeTracker.ChangeTrackingEnabled)
				{
                    ObjectWithChangeTrackerExtensions.StartTracking(Vendedor);
				}
			}
		}

		private void FixupTerminoPagoDefault(TerminoPago previousValue, bool skipKeys = false)
		{
			if (IsDeserializing)
			{
				return;
			}

            // The inverse list on the payment term is ClientesMayoristasDefault, not
            // ClientesMayoristas.
            if (previousValue != null && previousValue.ClientesMayoristasDefault.Contains(this))
			{
				previousValue.ClientesMayoristasDefault.Remove(this);
			}
	
			if (TerminoPagoDefault != null)
			{
				if (!TerminoPagoDefault.ClientesMayoristasDefault.Contains(this))
				{
					TerminoPagoDefault.ClientesMayoristasDefault.Add(this);
				}
				IDTerminoPagoDefault = TerminoPagoDefault.IDTerminoPago;
			}
			else if (!skipKeys)
			{
				IDTerminoPagoDefault = null;
			}
	
			if (ChangeTracker.ChangeTrackingEnabled)
			{
				if (ChangeTracker.OriginalValues.ContainsKey("TerminoPagoDefault") && ChangeTracker.OriginalValues["TerminoPagoDefault"] == TerminoPagoDefault)
				{
					ChangeTracker.OriginalValues.Remove("TerminoPagoDefault");
				}
				else
				{
					ChangeTracker.RecordOriginalValue("TerminoPagoDefault", previousValue);
				}
				if (TerminoPagoDefault != null && !TerminoPagoDefault.ChangeTracker.ChangeTrackingEnabled)
				{
                    ObjectWithChangeTrackerExtensions.StartTracking(TerminoPagoDefault);
				}
			}
		}

		/// <summary>
		/// No inverse collection is maintained for the credit currency; only the key and the
		/// tracking records are updated.
		/// </summary>
		private void FixupCreditoMoneda(Moneda previousValue, bool skipKeys = false)
		{
			if (IsDeserializing)
			{
				return;
			}
	
			if (CreditoMoneda != null)
			{
				// Copying IDMoneda through the key setter records the key change, and the matching
				// keys leave the reference in place.
				CreditoIDMoneda = CreditoMoneda.IDMoneda;
			}
			else if (!skipKeys)
			{
				CreditoIDMoneda = null;
			}
	
			if (ChangeTracker.ChangeTrackingEnabled)
			{
				if (ChangeTracker.OriginalValues.ContainsKey("CreditoMoneda") && ChangeTracker.OriginalValues["CreditoMoneda"] == CreditoMoneda)
				{
					ChangeTracker.OriginalValues.Remove("CreditoMoneda");
				}
				else
				{
					ChangeTracker.RecordOriginalValue("CreditoMoneda", previousValue);
				}
				if (CreditoMoneda != null && !CreditoMoneda.ChangeTracker.ChangeTrackingEnabled)
				{
                    ObjectWithChangeTrackerExtensions.StartTracking(CreditoMoneda);
				}
			}
		}

		private void FixupTipoDocumentoDefault(TipoDocumento previousValue, bool skipKeys = false)
		{
			if (IsDeserializing)
			{
				return;
			}

            // The inverse list on the document type is ClientesMayoristasTipoDocDefault, separate
            // from the list used for the remito default.
            if (previousValue != null && previousValue.ClientesMayoristasTipoDocDefault.Contains(this))
			{
				previousValue.ClientesMayoristasTipoDocDefault.Remove(this);
			}
	
			if (TipoDocumentoDefault != null)
			{
				if (!TipoDocumentoDefault.ClientesMayoristasTipoDocDefault.Contains(this))
				{
					TipoDocumentoDefault.ClientesMayoristasTipoDocDefault.Add(this);
				}
				IDTipoDocDefault = TipoDocumentoDefault.IDTipoDocumento;
			}
			else if (!skipKeys)
			{
				IDTipoDocDefault = null;
			}
	
			if (ChangeTracker.ChangeTrackingEnabled)
			{
				if (ChangeTracker.OriginalValues.ContainsKey("TipoDocumentoDefault") && ChangeTracker.OriginalValues["TipoDocumentoDefault"] == TipoDocumentoDefault)
				{
					ChangeTracker.OriginalValues.Remove("TipoDocumentoDefault");
				}
				else
				{
					ChangeTracker.RecordOriginalValue("TipoDocumentoDefault", previousValue);
				}
				if (TipoDocumentoDefault != null && !TipoDocumentoDefault.ChangeTracker.ChangeTrackingEnabled)
				{
                    ObjectWithChangeTrackerExtensions.StartTracking(TipoDocumentoDefault);
				}
			}
		}

		/// <summary>
		/// Like the credit currency, the billing currency keeps no inverse list; a null reference
		/// also nulls the key unless skipKeys is set.
		/// </summary>
		private void FixupMonedaFacturacionDefault(Moneda previousValue, bool skipKeys = false)
		{
			if (IsDeserializing)
			{
				return;
			}
	
			if (MonedaFacturacionDefault != null)
			{
				IDMonedaFacturacionDefault = MonedaFacturacionDefault.IDMoneda;
			}
			else if (!skipKeys)
			{
				IDMonedaFacturacionDefault = null;
			}
	
			if (ChangeTracker.ChangeTrackingEnabled)
			{
				if (ChangeTracker.OriginalValues.ContainsKey("MonedaFacturacionDefault") && ChangeTracker.OriginalValues["MonedaFacturacionDefault"] == MonedaFacturacionDefault)
				{
					ChangeTracker.OriginalValues.Remove("MonedaFacturacionDefault");
				}
				else
				{
					ChangeTracker.RecordOriginalValue("MonedaFacturacionDefault", previousValue);
				}
				if (MonedaFacturacionDefault != null && !MonedaFacturacionDefault.ChangeTracker.ChangeTrackingEnabled)
				{
                    ObjectWithChangeTrackerExtensions.StartTracking(MonedaFacturacionDefault);
				}
			}
		}

		private void FixupListaPrecios(ListaPrecio previousValue, bool skipKeys = false)
		{
			if (IsDeserializing)
			{
				return;
			}

            // The price list keeps its own ClientesMayoristas list, and this client is moved from
            // the old list to the new one.
            if (previousValue != null && previousValue.ClientesMayoristas.Contains(this))
			{
				previousValue.ClientesMayoristas.Remove(this);
			}
	
			if (ListaPrecios != null)
			{
				if (!ListaPrecios.ClientesMayoristas.Contains(this))
				{
					ListaPrecios.ClientesMayoristas.Add(this);
				}
				IDListaPrecio = ListaPrecios.IDListaPrecio;
			}
			else if (!skipKeys)
			{
				IDListaPrecio = null;
			}
	
			if (ChangeTracker.ChangeTrackingEnabled)
			{
				if (ChangeTracker.OriginalValues.ContainsKey("ListaPrecios") && ChangeTracker.OriginalValues["ListaPrecios"] == ListaPrecios)
				{
					ChangeTracker.OriginalValues.Remove("ListaPrecios");
				}
				else
				{
					ChangeTracker.RecordOriginalValue("ListaPrecios", previousValue);
				}
				if (ListaPrecios != null && !ListaPrecios.ChangeTracker.ChangeTrackingEnabled)
				{
                    ObjectWithChangeTrackerExtensions.StartTracking(ListaPrecios);
				}
			}
		}

		private void FixupTipoDocRemitoDefault(TipoDocumento previousValue, bool skipKeys = false)
		{
			if (IsDeserializing)
			{
				return;
			}

            // The remito default uses the Cliente_Mayorista list on TipoDocumento. The same
            // document type can therefore hold this client in both its lists when it is also the
            // default document type.
            if (previousValue != null && previousValue.Cliente_Mayorista.Contains(this))
			{
				previousValue.Cliente_Mayorista.Remove(this);
			}
	
			if (TipoDocRemitoDefault != null)
			{
				if (!TipoDocRemitoDefault.Cliente_Mayorista.Contains(this))
				{
					TipoDocRemitoDefault.Cliente_Mayorista.Add(this);
				}
				IDTipoDoc_RemitoDefault = TipoDocRemitoDefault.IDTipoDocumento;
			}
			else if (!skipKeys)
			{
				IDTipoDoc_RemitoDefault = null;
			}
	
			if (ChangeTracker.ChangeTrackingEnabled)
			{
				if (ChangeTracker.OriginalValues.ContainsKey("TipoDocRemitoDefault") && ChangeTracker.OriginalValues["TipoDocRemitoDefault"] == TipoDocRemitoDefault)
				{
					ChangeTracker.OriginalValues.Remove("TipoDocRemitoDefault");
				}
				else
				{
					ChangeTracker.RecordOriginalValue("TipoDocRemitoDefault", previousValue);
				}
				if (TipoDocRemitoDefault != null && !TipoDocRemitoDefault.ChangeTracker.ChangeTrackingEnabled)
				{
                    ObjectWithChangeTrackerExtensions.StartTracking(TipoDocRemitoDefault);
				}
			}
		}

		/// <summary>
		/// Runs for every change to the restriction collection, after the change has been made.
		/// Added items are processed before removed ones, so a replace event both links the new
		/// item and unlinks the old one.
		/// </summary>
		private void FixupProductosRestricciones(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (IsDeserializing)
			{
				return;
			}
	
			if (e.NewItems != null)
			{
				foreach (ProductoRestriccion item in e.NewItems)
				{
					// Setting the back-reference on the child goes through the child's own setter
					// and its own Fixup steps.
					item.ClienteMayorista = this;
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						if (!item.ChangeTracker.ChangeTrackingEnabled)
						{
							// Children added while this entity is tracked start tracking too, so
							// their edits are recorded.
							ObjectWithChangeTrackerExtensions.StartTracking(item);
						}
						ChangeTracker.RecordAdditionToCollectionProperties("ProductosRestricciones", item);
					}
	
					// Each added child is subscribed to this entity's ObjectStateChanging even
					// when tracking is off, matching the unsubscription below.
					ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
				}
			}
	
			if (e.OldItems != null)
			{
				foreach (ProductoRestriccion oldItem in e.OldItems)
				{
					// The back-reference is cleared only if it still points here, so an item
					// already moved to another client keeps its new owner.
					if (ReferenceEquals(oldItem.ClienteMayorista, this))
					{
						oldItem.ClienteMayorista = null;
					}
					if (ChangeTracker.ChangeTrackingEnabled)
						ChangeTracker.RecordRemovalFromCollectionProperties("ProductosRestricciones", oldItem);
					// Unsubscribing keeps removed children from reacting to later state changes of
					// this client.
					ChangeTracker.ObjectStateChanging -= oldItem.HandleCascadeDelete;
				}
			}
		}

		private void FixupTarjetasCreditoDevIVA(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (IsDeserializing)
			{
				return;
			}
	
			if (e.NewItems != null)
			{
				foreach (TarjetaCredito item in e.NewItems)
				{
					// Added cards get this client as their owner; unlike restrictions, no
					// state-change handler is attached.
					item.ClienteMayorista = this;
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						if (!item.ChangeTracker.ChangeTrackingEnabled)
						{
							ObjectWithChangeTrackerExtensions.StartTracking(item);
						}
						ChangeTracker.RecordAdditionToCollectionProperties("TarjetasCreditoDevIVA", item);
					}
				}
			}
	
			if (e.OldItems != null)
			{
				foreach (TarjetaCredito oldItem in e.OldItems)
				{
					// As with restrictions, a removed card loses its owner only if the owner is
					// still this client.
					if (ReferenceEquals(oldItem.ClienteMayorista, this))
					{
						oldItem.ClienteMayorista = null;
					}
					if (ChangeTracker.ChangeTrackingEnabled)
						ChangeTracker.RecordRemovalFromCollectionProperties("TarjetasCreditoDevIVA", oldItem);
				}
			}
		}

		#endregion

		#region Association Fixup


		#endregion

	}
}
