/*
 * Represents one invoice line as a self-tracking entity whose state travels between tiers with the
 * DataContract serializer. Each scalar setter records the old value in ChangeTracker, and
 * OnPropertyChanged moves the state to Modified. Each navigation setter runs a Fixup method that
 * keeps foreign keys and the other side's collections in step and records the previous reference.
 * Fixups are skipped while IsDeserializing is set, and tracking is switched on once
 * deserialization finishes. The second partial part adds validation, price and tax figures derived
 * from the stored percentages, property bags for promotion rules, and conversion between lot lists
 * and the TextoLote text.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Entities.PresentationModelDefinitions;
using Brilania.PromocionesCommons.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace MileLio.Entities
{
    [DataContract(IsReference=true)]
    [KnownType(typeof(Factura))]
	[KnownType(typeof(SKUEmpresa))]
	[KnownType(typeof(Unidad))]
	[KnownType(typeof(UnidadFisica))]
	[KnownType(typeof(Impuesto))]
	[KnownType(typeof(PromocionAplicada))]
	public partial class FacturaLinea : IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, ISTAuditableEntity, ISTEntity, IFacturaLinea, IInvoiceArticle, IRuleBusinessObject, IFacturaLineaUI
    {
		#region MixinEntity
		/// <summary>
		/// Mirrors the IDFacturaLinea backing field; GetHashCode relies on it being positive once
		/// the line is persisted.
		/// </summary>
		[IgnoreDataMember]
		public long ID { get { return _iDFacturaLinea; } }
		/// <summary>
		/// Static name of the single key property, so code can find the key without an instance;
		/// the instance IDPropertyName returns the same text.
		/// </summary>
		[DataMember]
		public static string StaticIDPropertyName { get { return "IDFacturaLinea"; } }
		[IgnoreDataMember]
		public string IDPropertyName { get { return "IDFacturaLinea"; } }
		[DataMember]
		public static bool StaticHasOnePropertyID{ get { return true; } }
		[IgnoreDataMember]
		public bool HasOnePropertyID { get { return true; } }
		#endregion MixinEntity

		#region Primitive Properties
	
		/// <summary>
		/// Primary key; changing it is allowed only while tracking is off or the line is still
		/// Added, otherwise the setter throws. Assigning the current value does nothing and raises
		/// no notification.
		/// </summary>
		[DataMember]
		public long IDFacturaLinea
		{
			get { return _iDFacturaLinea; }
			set
			{
				if (_iDFacturaLinea != value)
				{
					if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
					{
						throw new InvalidOperationException("The property 'IDFacturaLinea' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
					}
					_iDFacturaLinea = value;
					OnPropertyChanged("IDFacturaLinea");
				}
			}
		}
		private long _iDFacturaLinea;
	
		[DataMember]
		public long IDFacura
		{
			get { return _iDFacura; }
			set
			{
				// Records the old value before overwriting it so the tracker keeps the pre-change
				// key. If the loaded Factura has a different IDDocumento, the reference is dropped
				// so key and navigation never disagree; FixupFactura then removes this line from
				// the old invoice's Lineas.
				if (_iDFacura != value)
				{
					ChangeTracker.RecordOriginalValue("IDFacura", _iDFacura);
					if (!IsDeserializing)
					{
						if (Factura != null && Factura.IDDocumento != value)
						{
							Factura = null;
						}
					}
					_iDFacura = value;
					OnPropertyChanged("IDFacura");
				}
			}
		}
		private long _iDFacura;
	
		[DataMember]
		public long? IDFacturaOrigenVenta
		{
			get { return _iDFacturaOrigenVenta; }
			set
			{
				// Plain scalar pattern used by most properties below: record original, assign,
				// then OnPropertyChanged, which turns an Unchanged line into Modified but leaves
				// Added and Deleted alone.
				if (_iDFacturaOrigenVenta != value)
				{
					ChangeTracker.RecordOriginalValue("IDFacturaOrigenVenta", _iDFacturaOrigenVenta);
						_iDFacturaOrigenVenta = value;
					OnPropertyChanged("IDFacturaOrigenVenta");
				}
			}
		}
		private long? _iDFacturaOrigenVenta;
	
		[DataMember]
		public long IDSKUEmpresa
		{
			get { return _iDSKUEmpresa; }
			set
			{
				if (_iDSKUEmpresa != value)
				{
					ChangeTracker.RecordOriginalValue("IDSKUEmpresa", _iDSKUEmpresa);
					if (!IsDeserializing)
					{
						if (SKUEmpresa != null && SKUEmpresa.IDSKUEmpresa != value)
						{
							SKUEmpresa = null;
						}
					}
					_iDSKUEmpresa = value;
					OnPropertyChanged("IDSKUEmpresa");
				}
			}
		}
		private long _iDSKUEmpresa;
	
		/// <summary>
		/// Quantity as a double; Validate rejects zero, and a negative value marks a return line
		/// (IsReturnItem). It is converted to decimal in ImporteLinea and PrecioLineaImpuestoInc.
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
		private double _cantidad;
	
		/// <summary>
		/// Line discount as a percentage; Validate accepts only 0 to 100 inclusive.
		/// </summary>
		[DataMember]
		public decimal Descuento
		{
			get { return _descuento; }
			set
			{
				if (_descuento != value)
				{
					ChangeTracker.RecordOriginalValue("Descuento", _descuento);
						_descuento = value;
					OnPropertyChanged("Descuento");
				}
			}
		}
		private decimal _descuento;
	
		/// <summary>
		/// Unit price without tax; the tax-inclusive and discounted figures below are all derived
		/// from it.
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
		private decimal _precioUnitario;
	
		/// <summary>
		/// Tax rate as a percentage, not an amount: 22 means 22 % in every derived figure below.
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
		private decimal _impuesto;
	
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
		private string _comentario;
	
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
		private string _textoLinea;
	
		/// <summary>
		/// Treated as tax-inclusive by TotalImpuesto, which extracts the tax portion from it.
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
		private decimal _totalLinea;
	
		[DataMember]
		public long IDUnidadVenta
		{
			get { return _iDUnidadVenta; }
			set
			{
				// Same key and navigation sync as IDFacura: a loaded UnidadVenta whose IDUnidad no
				// longer matches is detached before the new key is stored.
				if (_iDUnidadVenta != value)
				{
					ChangeTracker.RecordOriginalValue("IDUnidadVenta", _iDUnidadVenta);
					if (!IsDeserializing)
					{
						if (UnidadVenta != null && UnidadVenta.IDUnidad != value)
						{
							UnidadVenta = null;
						}
					}
					_iDUnidadVenta = value;
					OnPropertyChanged("IDUnidadVenta");
				}
			}
		}
		private long _iDUnidadVenta;
	
		/// <summary>
		/// When true, SetPrecioUnitario leaves PrecioUnitario alone unless the caller forces the
		/// change.
		/// </summary>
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
		private bool _precioManual;
	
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
	
		[DataMember]
		public byte[] RowVersion
		{
			get { return _rowVersion; }
			set
			{
				// Arrays compare by reference here, so assigning a new array with identical bytes
				// still counts as a change and is recorded.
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
		public bool EsSaldo
		{
			get { return _esSaldo; }
			set
			{
				if (_esSaldo != value)
				{
					ChangeTracker.RecordOriginalValue("EsSaldo", _esSaldo);
						_esSaldo = value;
					OnPropertyChanged("EsSaldo");
				}
			}
		}
		private bool _esSaldo;
	
		[DataMember]
		public decimal? CostoSKU
		{
			get { return _costoSKU; }
			set
			{
				if (_costoSKU != value)
				{
					ChangeTracker.RecordOriginalValue("CostoSKU", _costoSKU);
						_costoSKU = value;
					OnPropertyChanged("CostoSKU");
				}
			}
		}
		private decimal? _costoSKU;
	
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
		private decimal _precioUnitarioLista;
	
		[DataMember]
		public long? IDImpuestoIVA
		{
			get { return _iDImpuestoIVA; }
			set
			{
				// Assigning a new key X while ImpuestoIVA is loaded with a different ID:
				// ImpuestoIVA is set to null, whose fixup sets IDImpuestoIVA to null through this
				// setter. This outer call then stores X, so the key ends at X with no navigation
				// loaded.
				if (_iDImpuestoIVA != value)
				{
					ChangeTracker.RecordOriginalValue("IDImpuestoIVA", _iDImpuestoIVA);
					if (!IsDeserializing)
					{
						if (ImpuestoIVA != null && ImpuestoIVA.IDImpuesto != value)
						{
							ImpuestoIVA = null;
						}
					}
					_iDImpuestoIVA = value;
					OnPropertyChanged("IDImpuestoIVA");
				}
			}
		}
		private long? _iDImpuestoIVA;
	
		/// <summary>
		/// Promotion-rule discount percentage; combined with Descuento by
		/// DescuentoUsuarioYPromoReglas, and any positive value makes IsPromocion true.
		/// </summary>
		[DataMember]
		public double DescuentoPromoReglas
		{
			get { return _descuentoPromoReglas; }
			set
			{
				if (_descuentoPromoReglas != value)
				{
					ChangeTracker.RecordOriginalValue("DescuentoPromoReglas", _descuentoPromoReglas);
						_descuentoPromoReglas = value;
					OnPropertyChanged("DescuentoPromoReglas");
				}
			}
		}
		private double _descuentoPromoReglas;
	
		/// <summary>
		/// Point multiplier from promotions; the constructor starts it at 1, and only values above
		/// 1 make IsPromocion true.
		/// </summary>
		[DataMember]
		public double FactorPuntosGeneradosPromociones
		{
			get { return _factorPuntosGeneradosPromociones; }
			set
			{
				if (_factorPuntosGeneradosPromociones != value)
				{
					ChangeTracker.RecordOriginalValue("FactorPuntosGeneradosPromociones", _factorPuntosGeneradosPromociones);
						_factorPuntosGeneradosPromociones = value;
					OnPropertyChanged("FactorPuntosGeneradosPromociones");
				}
			}
		}
		private double _factorPuntosGeneradosPromociones;
	
		[DataMember]
		public string ProductoPropiedades
		{
			get { return _productoPropiedades; }
			set
			{
				if (_productoPropiedades != value)
				{
					ChangeTracker.RecordOriginalValue("ProductoPropiedades", _productoPropiedades);
						_productoPropiedades = value;
					OnPropertyChanged("ProductoPropiedades");
				}
			}
		}
		private string _productoPropiedades;
	
		[DataMember]
		public double? StockActual
		{
			get { return _stockActual; }
			set
			{
				if (_stockActual != value)
				{
					ChangeTracker.RecordOriginalValue("StockActual", _stockActual);
						_stockActual = value;
					OnPropertyChanged("StockActual");
				}
			}
		}
		private double? _stockActual;
	
		/// <summary>
		/// Text form of the line's lots, written by SetTextoLoteFromList and read back with
		/// GetTextoLoteAsList.
		/// </summary>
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
		private string _textoLote;
	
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
		private string _codigoEscaneado;

		#endregion

		#region Navigation Properties
	
		[DataMember]
		public Factura Factura
		{
			get { return _factura; }
			set
			{
				// With ManualPropertySet the field is replaced silently: no fixup, no original
				// value and no notification. Otherwise the previous reference is passed to
				// FixupFactura so both sides and the foreign key follow the change.
				if (!ReferenceEquals(_factura, value))
				{
					var previousValue = ChangeTracker.ManualPropertySet ? null : _factura;
					_factura = value;
					if(!ChangeTracker.ManualPropertySet)
					{
						FixupFactura(previousValue);
						OnNavigationPropertyChanged("Factura");
					}
				}
			}
		}
		private Factura _factura;
	
		[DataMember]
		public SKUEmpresa SKUEmpresa
		{
			get { return _sKUEmpresa; }
			set
			{
				if (!ReferenceEquals(_sKUEmpresa, value))
				{
					var previousValue = ChangeTracker.ManualPropertySet ? null : _sKUEmpresa;
					_sKUEmpresa = value;
					if(!ChangeTracker.ManualPropertySet)
					{
						FixupSKUEmpresa(previousValue);
						OnNavigationPropertyChanged("SKUEmpresa");
					}
				}
			}
		}
		private SKUEmpresa _sKUEmpresa;
	
		[DataMember]
		public Unidad UnidadVenta
		{
			get { return _unidadVenta; }
			set
			{
				if (!ReferenceEquals(_unidadVenta, value))
				{
					var previousValue = ChangeTracker.ManualPropertySet ? null : _unidadVenta;
					_unidadVenta = value;
					if(!ChangeTracker.ManualPropertySet)
					{
						FixupUnidadVenta(previousValue);
						OnNavigationPropertyChanged("UnidadVenta");
					}
				}
			}
		}
		private Unidad _unidadVenta;
	
		[DataMember]
		public TrackableCollection<UnidadFisica> UnidadesFisicas
		{
			get
			{
				// Created on first read and wired to FixupUnidadesFisicas, so every later add or
				// remove keeps the inverse collections and the tracker in step.
				if (_unidadesFisicas == null)
				{
					_unidadesFisicas = new TrackableCollection<UnidadFisica>();
					_unidadesFisicas.CollectionChanged += FixupUnidadesFisicas;
				}
				return _unidadesFisicas;
			}
			set
			{
				if (!ReferenceEquals(_unidadesFisicas, value))
				{
					// Replacing the whole collection is only allowed while tracking is off or
					// ManualPropertySet is on. The fixup subscription moves from the old
					// collection to the new one; items already inside the new collection are not
					// fixed up, because no CollectionChanged is raised for them.
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
	
					if (_unidadesFisicas != null)
					{
						_unidadesFisicas.CollectionChanged -= FixupUnidadesFisicas;
					}
					_unidadesFisicas = value;
					if (_unidadesFisicas != null)
					{
						_unidadesFisicas.CollectionChanged += FixupUnidadesFisicas;
					}
					if(!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("UnidadesFisicas");
				}
			}
		}
		private TrackableCollection<UnidadFisica> _unidadesFisicas;
	
		[DataMember]
		public Impuesto ImpuestoIVA
		{
			get { return _impuestoIVA; }
			set
			{
				if (!ReferenceEquals(_impuestoIVA, value))
				{
					var previousValue = ChangeTracker.ManualPropertySet ? null : _impuestoIVA;
					_impuestoIVA = value;
					if(!ChangeTracker.ManualPropertySet)
					{
						FixupImpuestoIVA(previousValue);
						OnNavigationPropertyChanged("ImpuestoIVA");
					}
				}
			}
		}
		private Impuesto _impuestoIVA;
	
		[DataMember]
		public TrackableCollection<PromocionAplicada> PromocionesAplicadas
		{
			get
			{
				if (_promocionesAplicadas == null)
				{
					_promocionesAplicadas = new TrackableCollection<PromocionAplicada>();
					_promocionesAplicadas.CollectionChanged += FixupPromocionesAplicadas;
				}
				return _promocionesAplicadas;
			}
			set
			{
				if (!ReferenceEquals(_promocionesAplicadas, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
	
					// Besides moving the CollectionChanged handler, each promotion's
					// HandleCascadeDelete is unsubscribed from this line's tracker for the old
					// items and subscribed for the new ones. Deleting the line then cascades only
					// to the promotions currently held.
					if (_promocionesAplicadas != null)
					{
						_promocionesAplicadas.CollectionChanged -= FixupPromocionesAplicadas;
						foreach (var item in _promocionesAplicadas)
						{
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
						}
					}
					_promocionesAplicadas = value;
					if (_promocionesAplicadas != null)
					{
						_promocionesAplicadas.CollectionChanged += FixupPromocionesAplicadas;
						foreach (var item in _promocionesAplicadas)
						{
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
						}
					}
					if(!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("PromocionesAplicadas");
				}
			}
		}
		private TrackableCollection<PromocionAplicada> _promocionesAplicadas;

		#endregion

		#region ChangeTracking
	
		/// <summary>
		/// Scalar changes mark the line Modified unless it is Added or Deleted, which must keep
		/// their state so inserts and deletes are not turned into updates.
		/// </summary>
		protected virtual void OnPropertyChanged(String propertyName)
		{
			if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
			{
				ChangeTracker.State = ObjectState.Modified;
			}
			if (_propertyChanged != null)
			{
				_propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	
		/// <summary>
		/// Navigation changes only notify; their state is captured in OriginalValues by the Fixup
		/// methods rather than by changing ObjectState.
		/// </summary>
		protected virtual void OnNavigationPropertyChanged(String propertyName)
		{
			if (_propertyChanged != null)
			{
				_propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	
		/// <summary>
		/// Implemented explicitly, so listeners subscribe through an INotifyPropertyChanged
		/// reference.
		/// </summary>
		event System.ComponentModel.PropertyChangedEventHandler System.ComponentModel.INotifyPropertyChanged.PropertyChanged
		{
			add { _propertyChanged += value; }
			remove { _propertyChanged -= value; }
		}
		private event System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
	
		/// <summary>
		/// Created lazily; the setter moves the HandleObjectStateChanging subscription to the new
		/// tracker. HandleCascadeDelete subscriptions added for promotions stay on the tracker
		/// instance that was current when they were added.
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
	
        /// <summary>
        /// When this line becomes Deleted, every navigation is cleared, which through the setters
        /// and collection fixups detaches it from the invoice, the SKU, the tax and the related
        /// collections.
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
			if (e.NewState == ObjectState.Deleted)
			{
				this.MarkAsDeleted();
			}
		}
	
		#endregion
	
		#region Association Fixup
	
		/// <summary>
		/// Set by the serializer callbacks below; while true, the Fixup methods return at once and
		/// key setters keep their navigation references, because the graph is only partly restored.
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
			// Every deserialized line comes back with tracking on, so key changes and collection
			// replacements are then subject to the checks above.
			ChangeTracker.ChangeTrackingEnabled = true;
		}
	
		/// <summary>
		/// Goes through the public setters so each reference's Fixup runs; the two collections are
		/// emptied in place rather than replaced, since replacement throws while tracking is on.
		/// </summary>
		protected virtual void ClearNavigationProperties()
		{
			Factura = null;
			SKUEmpresa = null;
			UnidadVenta = null;
			UnidadesFisicas.Clear();
			ImpuestoIVA = null;
			PromocionesAplicadas.Clear();
		}
		
		/// <summary>
		/// Removes this line from the previous invoice's Lineas and adds it to the new one's,
		/// guarded by Contains against duplicates. IDFacura is copied from IDDocumento; when
		/// Factura becomes null the non-nullable key is left as it was.
		/// </summary>
		private void FixupFactura(Factura previousValue)
		{
			if (IsDeserializing)
			{
				return;
			}
	
			if (previousValue != null)
			{
				previousValue.Lineas.Remove(this);
			}
	
			if (Factura != null)
			{
				if (!Factura.Lineas.Contains(this))
				{
					Factura.Lineas.Add(this);
				}
				if (IDFacura != Factura.IDDocumento)
				{
					IDFacura = Factura.IDDocumento;
				}
			}
			// Reverting to the reference already stored as original deletes the entry, so the
			// change counts as undone; otherwise the previous reference is recorded. A related
			// entity that is not yet tracked starts tracking so tracking spreads across the graph.
			if (ChangeTracker.ChangeTrackingEnabled)
			{
				if (ChangeTracker.OriginalValues.ContainsKey("Factura")
					&& ReferenceEquals(ChangeTracker.OriginalValues["Factura"], Factura))
				{
					ChangeTracker.OriginalValues.Remove("Factura");
				}
				else
				{
					ChangeTracker.RecordOriginalValue("Factura", previousValue);
				}
				if (Factura != null && !Factura.ChangeTracker.ChangeTrackingEnabled)
				{
					Factura.StartTracking();
				}
			}
		}
		
	
		/// <summary>
		/// Same steps as FixupFactura for the SKU, using its FacturasLineas collection and
		/// IDSKUEmpresa key.
		/// </summary>
		private void FixupSKUEmpresa(SKUEmpresa previousValue)
		{
			if (IsDeserializing)
			{
				return;
			}
	
			if (previousValue != null)
			{
				previousValue.FacturasLineas.Remove(this);
			}
	
			if (SKUEmpresa != null)
			{
				if (!SKUEmpresa.FacturasLineas.Contains(this))
				{
					SKUEmpresa.FacturasLineas.Add(this);
				}
				if (IDSKUEmpresa != SKUEmpresa.IDSKUEmpresa)
				{
					IDSKUEmpresa = SKUEmpresa.IDSKUEmpresa;
				}
			}
			if (ChangeTracker.ChangeTrackingEnabled)
			{
				if (ChangeTracker.OriginalValues.ContainsKey("SKUEmpresa")
					&& ReferenceEquals(ChangeTracker.OriginalValues["SKUEmpresa"], SKUEmpresa))
				{
					ChangeTracker.OriginalValues.Remove("SKUEmpresa");
				}
				else
				{
					ChangeTracker.RecordOriginalValue("SKUEmpresa", previousValue);
				}
				if (SKUEmpresa != null && !SKUEmpresa.ChangeTracker.ChangeTrackingEnabled)
				{
					SKUEmpresa.StartTracking();
				}
			}
		}
		
	
		/// <summary>
		/// Unlike the other references, this one keeps no inverse collection on Unidad, and a null
		/// UnidadVenta leaves IDUnidadVenta untouched.
		/// </summary>
		private void FixupUnidadVenta(Unidad previousValue)
		{
			if (IsDeserializing)
			{
				return;
			}
	
			if (UnidadVenta != null)
			{
				if (IDUnidadVenta != UnidadVenta.IDUnidad)
				{
					IDUnidadVenta = UnidadVenta.IDUnidad;
				}
			}
			if (ChangeTracker.ChangeTrackingEnabled)
			{
				if (ChangeTracker.OriginalValues.ContainsKey("UnidadVenta")
					&& ReferenceEquals(ChangeTracker.OriginalValues["UnidadVenta"], UnidadVenta))
				{
					ChangeTracker.OriginalValues.Remove("UnidadVenta");
				}
				else
				{
					ChangeTracker.RecordOriginalValue("UnidadVenta", previousValue);
				}
				if (UnidadVenta != null && !UnidadVenta.ChangeTracker.ChangeTrackingEnabled)
				{
					UnidadVenta.StartTracking();
				}
			}
		}
		
	
		/// <summary>
		/// Same steps as FixupFactura, except that clearing the tax also nulls IDImpuestoIVA unless
		/// skipKeys is passed; the setter never passes it, so the default false applies.
		/// </summary>
		private void FixupImpuestoIVA(Impuesto previousValue, bool skipKeys = false)
		{
			if (IsDeserializing)
			{
				return;
			}
	
			if (previousValue != null)
			{
				previousValue.FacturasLineas.Remove(this);
			}
	
			if (ImpuestoIVA != null)
			{
				if (!ImpuestoIVA.FacturasLineas.Contains(this))
				{
					ImpuestoIVA.FacturasLineas.Add(this);
				}
				if (IDImpuestoIVA != ImpuestoIVA.IDImpuesto)
				{
					IDImpuestoIVA = ImpuestoIVA.IDImpuesto;
				}
			}
			else if (!skipKeys)
			{
				IDImpuestoIVA = null;
			}
			if (ChangeTracker.ChangeTrackingEnabled)
			{
				if (ChangeTracker.OriginalValues.ContainsKey("ImpuestoIVA")
					&& ReferenceEquals(ChangeTracker.OriginalValues["ImpuestoIVA"], ImpuestoIVA))
				{
					ChangeTracker.OriginalValues.Remove("ImpuestoIVA");
				}
				else
				{
					ChangeTracker.RecordOriginalValue("ImpuestoIVA", previousValue);
				}
				if (ImpuestoIVA != null && !ImpuestoIVA.ChangeTracker.ChangeTrackingEnabled)
				{
					ImpuestoIVA.StartTracking();
				}
			}
		}
		
	
		/// <summary>
		/// Many-to-many sync: each added physical unit gets this line in its FacturasLineas and
		/// each removed one loses it. The Contains checks prevent duplicates when the other side's
		/// fixup adds or removes in turn, and additions and removals are recorded for the tracker
		/// when tracking is on.
		/// </summary>
		private void FixupUnidadesFisicas(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (IsDeserializing)
			{
				return;
			}

			if (e.NewItems != null)
			{
				foreach (UnidadFisica item in e.NewItems)
				{
					if (!item.FacturasLineas.Contains(this))
					{
						item.FacturasLineas.Add(this);
					}
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						if (!item.ChangeTracker.ChangeTrackingEnabled)
						{
							item.StartTracking();
						}
						ChangeTracker.RecordAdditionToCollectionProperties("UnidadesFisicas", item);
					}
				}
			}
			if (e.OldItems != null)
			{
				foreach (UnidadFisica item in e.OldItems)
				{
					if (item.FacturasLineas.Contains(this))
					{
						item.FacturasLineas.Remove(this);
					}
					if (ChangeTracker.ChangeTrackingEnabled)
						ChangeTracker.RecordRemovalFromCollectionProperties("UnidadesFisicas", item);
				}
			}
		}
	
		/// <summary>
		/// Added promotions are pointed at this line and subscribed for cascade delete, whether
		/// tracking is on or not. Removed ones lose the back reference only if it still points
		/// here, so a promotion already moved to another line keeps its new owner.
		/// </summary>
		private void FixupPromocionesAplicadas(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (IsDeserializing)
			{
				return;
			}

			if (e.NewItems != null)
			{
				foreach (PromocionAplicada item in e.NewItems)
				{
					item.FacturaLinea = this;
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						if (!item.ChangeTracker.ChangeTrackingEnabled)
						{
							item.StartTracking();
						}
						ChangeTracker.RecordAdditionToCollectionProperties("PromocionesAplicadas", item);
					}
                    //  This entity type is the dependent end in at least one association that performs cascade deletes.
                    //  Make sure that navigation property is handling deletion via this relationship so that the graph is tracked properly.
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
			}
			if (e.OldItems != null)
			{
				foreach (PromocionAplicada item in e.OldItems)
				{
					if (ReferenceEquals(item.FacturaLinea, this))
					{
						item.FacturaLinea = null;
					}
					if (ChangeTracker.ChangeTrackingEnabled)
						ChangeTracker.RecordRemovalFromCollectionProperties("PromocionesAplicadas", item);
                    //This entity type is the dependent end in at least one association that performs cascade deletes.
                    //Make sure that navigation property is handling deletion via this relationship so that the graph is tracked properly.
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
			}
		}
	
		#endregion

	}
}

namespace MileLio.Entities
{
    using System;
    using Commons.Exceptions.Validation;
    using MileLio.Commons.Interfaces;
    using MileLio.Commons.Utils;

    public partial class FacturaLinea
	{	
		/// <summary>
		/// Persisted lines hash by ID truncated to int, unsaved ones by reference; the hash
		/// therefore changes when an ID is first assigned, and a line stored in a hash-based
		/// collection before saving has to be re-added afterwards.
		/// </summary>
		public override int GetHashCode()
		{
			if (ID > 0)
				return (int)ID;
			else
				return base.GetHashCode();
		}		
		
		/// <summary>
		/// Trims the texts first so a whitespace-only TextoLinea fails the last check; checks stop
		/// at the first failure and throw. Each reference passes if either its key is non-zero or
		/// the navigation is loaded; negative quantities pass, only zero fails.
		/// </summary>
		public void Validate()
		{
            Comentario = StringUtils.TrimOrEmpty(Comentario);
            TextoLinea = StringUtils.TrimOrEmpty(TextoLinea);
            if (IDFacura == 0 && Factura == null)
                throw new InvalidPropertyValueException(this, "Factura");

			if (IDSKUEmpresa == 0 && SKUEmpresa == null)
				throw new InvalidPropertyValueException(this, "SKUEmpresa");

			if (IDUnidadVenta == 0 && UnidadVenta == null)
				throw new InvalidPropertyValueException(this, "UnidadVenta");
            
            if (Cantidad == 0)
                throw new InvalidPropertyValueException(this, "Cantidad", Cantidad, "[!=0]");

			if (Descuento < 0 || Descuento > 100)
				throw new InvalidPropertyValueException(this, "Descuento", Descuento, "[0..100]");

			if(String.IsNullOrEmpty(TextoLinea))
				throw new InvalidPropertyValueException(this, "TextoLinea");
			
		}	
		
		/// <summary>
		/// No unique constraints are declared for this entity; callers receive null rather than an
		/// empty list.
		/// </summary>
		public List<UniqueConstraint> GetUniqueKeyProperties()
		{
            return null;
		}

        public override bool Equals(object obj)
        {
            return this.IsEntityEqual(obj);
        }

        /// <summary>
        /// Reads as quantity, " x ", line text, "@", the tax-inclusive unit price rounded to 4
        /// decimals, and the discount in parentheses only when positive; price 100 with Impuesto 22
        /// shows 122.
        /// </summary>
        public override string ToString()
        {
            return Cantidad.ToString() + " x " + TextoLinea + "@" + Math.Round(PrecioUnitarioImpuestoInc, 4).ToString() + (Descuento > 0 ? " (" + Descuento.ToString() + " % )" : "");
        }
        #region Campos calculados

        /// <summary>
        /// Net amount after the combined user and rule discount, tax excluded: an ImporteLinea of
        /// 200 with a combined discount of 10 gives 200 × 0.9 = 180.
        /// </summary>
        public decimal ImporteLineaDescIncludios
        {
            get { return this.ImporteLinea * (1 - (this.DescuentoUsuarioYPromoReglas / 100)); }
        }

        /// <summary>
        /// List price plus tax: 100 with Impuesto 22 gives 100 × 1.22 = 122.
        /// </summary>
        public decimal PrecioUnitarioListaImpuestoInc
        {
            get { return PrecioUnitarioLista * (1 + (this.Impuesto / 100)); }
        }

        /// <summary>
        /// The getter adds the unit tax (100 + 22 = 122). The setter divides it back out (122 /
        /// 1.22 = 100) with no rounding, so prices that do not divide evenly keep many decimal
        /// places.
        /// </summary>
        public decimal PrecioUnitarioImpuestoInc
        {
            get { return this.PrecioUnitario + this.MontoImpuestoUnitario; }
            set { this.PrecioUnitario = value / (1 + (this.Impuesto / 100)); }
        }


        public decimal PrecioUnitarioMasDescuentos
        {
            get
            {
                System.Decimal _Precio = System.Decimal.Multiply(this.PrecioUnitario, (1 - this.Descuento / 100));
                System.Decimal PrecioConDescuentoFactura = System.Decimal.Multiply(_Precio, (1 - (decimal)this.Factura.Descuento / 100));
                return PrecioConDescuentoFactura;
            }
        }

        /// <summary>
        /// Tax amount per unit: 100 × 22 / 100 = 22.
        /// </summary>
        private decimal MontoImpuestoUnitario
        {
            get { return this.PrecioUnitario * (this.Impuesto / 100); }
        }

        /// <summary>
        /// Tax-inclusive gross for the whole quantity, before discounts: (100 + 22) × 2 = 244; a
        /// negative quantity gives a negative amount. The double-to-decimal conversion throws
        /// OverflowException for NaN, infinity or out-of-range values.
        /// </summary>
        public decimal PrecioLineaImpuestoInc
        {
            get { return System.Decimal.Multiply(this.PrecioUnitario + this.MontoImpuestoUnitario, (System.Decimal)(this.Cantidad)); }
        }

        /// <summary>
        /// Net unit price times quantity, with no tax or discount: 100 × 2 = 200.
        /// </summary>
        public decimal ImporteLinea
        {
            get { return System.Decimal.Multiply(this.PrecioUnitario, (System.Decimal)(this.Cantidad)); }
        }

     


        /// <summary>
        /// Fixed answers: an invoice line is never treated as a voucher of any kind.
        /// </summary>
        public bool IsVale
        {
            get { return false; }
        }

        public bool IsValeMedioPago
        {
            get { return false; }
        }

        /// <summary>
        /// Not a DataMember, so under the class's DataContract it does not cross serialization; the
        /// same holds for the other added members below.
        /// </summary>
        public string CodigoGTIN { get; set; }

        public bool IsValeAutoGenerado
        {
            get { return false; }
        }

        /// <summary>
        /// False whenever the product chain is not loaded.
        /// </summary>
        public bool CambiarPrecio
        {
            get
            {
                if (this.Producto != null)
                    return this.Producto.CambiarPrecio;
                else
                    return false;
            }
        }
        
        public bool CambiarDescripcion
        {
            get
            {
                if (this.SKUEmpresa != null && this.SKUEmpresa.ProductoEmpresa != null && this.SKUEmpresa.ProductoEmpresa.Producto != null)
                    return this.SKUEmpresa.ProductoEmpresa.Producto.CambiarDescripcion;
                else
                    return false;
            }
        }

        /// <summary>
        /// Dereferences SKUEmpresa and its SKU without checks, so both must be loaded.
        /// </summary>
        public string Talle
        {
            get { return this.SKUEmpresa.SKU.Talle.ToStringOrEmpty(); }	
        }
        
        public string MonedaSimbolo
        {
            get 
            {
                if (this.Factura != null && this.Factura.Moneda != null)
                    return this.Factura.Moneda.Simbolo;
                else 
                    return "";
            }
        }

        /// <summary>
        /// Barcode of the SKU's internal code, or an empty string when the SKU or its internal code
        /// is not loaded.
        /// </summary>
        public string CodigoSKU
        {
            get 
            {
                if (this.SKUEmpresa == null || this.SKUEmpresa.CodigoInterno == null)
                    return "";
                else 
                    return this.SKUEmpresa.CodigoInterno.CodigoBarras;
            }
        }

        public string NombreProducto
        {
            get
            {
                if (this.SKUEmpresa != null && this.SKUEmpresa.ProductoEmpresa != null && this.SKUEmpresa.ProductoEmpresa.Producto != null)
                    return this.SKUEmpresa.ProductoEmpresa.Producto.Nombre;                    
                else 
                    return "";
            }
        }

        /// <summary>
        /// Treats TotalLinea as tax-inclusive and takes the tax out: 122 − 122 / 1.22 = 22.
        /// </summary>
        public decimal TotalImpuesto
        {
            get { return this.TotalLinea - (this.TotalLinea / (1 + (Impuesto / 100))); }
        }

        /// <summary>
        /// Delegates the combination of the user discount and the rule discount to
        /// MultipicarDescuentos; the rule discount is converted from double to decimal first.
        /// </summary>
        public decimal DescuentoUsuarioYPromoReglas
        {
            get { return Factura.MultipicarDescuentos(this.Descuento, (decimal)this.DescuentoPromoReglas); }
        }
        #endregion


        public string InvoiceArticleID { get; set; }

        /// <summary>
        /// Tax-inclusive unit price.
        /// </summary>
        public decimal ItemUnitPrice { get { return this.PrecioUnitarioImpuestoInc; } }

        public string ArticleCode { get { return this.CodigoSKU; } }

        /// <summary>
        /// numero cuenta desde 1; sin códigos adicionales devuelve el código interno del SKU.
        /// </summary>
        public string GetCodigoBarrasAdicionales(int numero)
        {
            // Only non-internal codes count, in the order CodigosBarras yields them. With extra
            // codes A and B, numero 2 returns B, while 0 or 3 falls back to CodigoSKU.
            var adicionales = SKUEmpresa == null ? new List<string>() : SKUEmpresa.CodigosBarras.Where(x => !x.EsInterno).Select(x => x.CodigoBarras).ToList();
            return numero >= 1 && numero <= adicionales.Count ? adicionales[numero - 1] : CodigoSKU;
        }

        public string CodigoProducto
        {
            get
            {
                if (this.SKUEmpresa != null && this.SKUEmpresa.ProductoEmpresa != null && this.SKUEmpresa.ProductoEmpresa.Producto != null)
                    return this.SKUEmpresa.ProductoEmpresa.Producto.CodigoInterno;
                else
                    return "";
            }
        }

        /// <summary>
        /// Requires the SKU and product chain to be loaded, because Producto returns null without
        /// them and is dereferenced here; a product with no shopping category gives an empty
        /// string.
        /// </summary>
        public string CodigoRubroShopping
        {
            get
            {
                 return this.Producto.RubroInterfazShopping.HasValue ? this.Producto.RubroInterfazShopping.ToString() : "";
            }
        }
        
        /// <summary>
        /// Name-to-value bag read by promotion rules; filled by the two methods below and created
        /// on demand.
        /// </summary>
        public Dictionary<string, object> Properties { get; set; }

        /// <summary>
        /// The dictionary is created even when cat is null. A SKU is required once a category is
        /// given. Both keys are overwritten: a category whose NombreWithoutSpaces is "Color" writes
        /// "Color_Codigo" and "Color_Valor", empty when the SKU has no value for it.
        /// </summary>
        public void SetValorCategoriaPropertiesForRules(CategoriaProducto cat)
        {
            if (Properties == null)
                Properties = new Dictionary<string, object>(10);

            if (cat == null)
                return;

            if (SKUEmpresa == null)
                throw new ErrorDeProgramacionException("SKUEmpresa = null");

            ValorCategoria valorCat = SKUEmpresa.GetValorCategoria(cat);
            Properties[cat.NombreWithoutSpaces + "_Codigo"] = valorCat != null ? valorCat.Codigo : "";
            Properties[cat.NombreWithoutSpaces + "_Valor"] = valorCat != null ? valorCat.Valor : "";
        }

        /// <summary>
        /// SKU-level properties are added first and product-level ones only for names not yet
        /// present, so a SKU value beats the product value, and keys already in the bag are never
        /// overwritten. ProductoEmpresa must be loaded whenever SKUEmpresa is.
        /// </summary>
        public void AddPropiedadesProductoPropertiesForRules()
        {
            if (this.SKUEmpresa == null)
                return;

            if(Properties == null)
                Properties = new Dictionary<string, object>(10);
            
            //Agrego los de SKU
            foreach (PropiedadProducto prop in this.SKUEmpresa.Propiedades)
            {
                if (!Properties.ContainsKey(prop.Nombre.QuitSpaces_Dots_Dash()))
                    Properties.Add(prop.Nombre.QuitSpaces_Dots_Dash(), prop.Valor);
            }
            
            //Agrego los de producto
            foreach (PropiedadProducto prop in this.SKUEmpresa.ProductoEmpresa.Propiedades)
            {
                if (!Properties.ContainsKey(prop.Nombre.QuitSpaces_Dots_Dash()))
                    Properties.Add(prop.Nombre.QuitSpaces_Dots_Dash(), prop.Valor);
            }            
        }

        public bool DescripcionModificada
        {
            // True when the current text differs from TextoLineaOriginal ignoring case and
            // surrounding spaces, so an unedited description reads false.
            get { return !this.TextoLinea.EqualsIgnoreCaseTrimmed(this.TextoLineaOriginal); }
        }

        /// <summary>
        /// Baseline text that DescripcionModificada compares TextoLinea against.
        /// </summary>
        public string TextoLineaOriginal { get; set; }


        /// <summary>
        /// Convierte una lista de LoteCantidad (LC) en un texto (en este formato: LC1 | LC2 | LC3 ...)
        /// </summary>
        public static String GetTextoLoteFromListAsString(List<LoteCantidad> LoteCantidad)
        {
            // For lots (2, "A1") and (3, " B2 ") the loop builds "2 L: A1 | 3 L: B2 | ". Dropping
            // the last two characters leaves "2 L: A1 | 3 L: B2 " with one trailing space. A null
            // or empty list gives "".
            String resultado = "";

            if (LoteCantidad != null && LoteCantidad.Count > 0)
            {
                foreach (LoteCantidad l in LoteCantidad)
                    resultado += String.Format("{0} L: {1} | ", l.Cantidad, l.Lote.Trim());

                if (!StringUtils.IsNullOrWhiteSpace(resultado))
                    resultado = resultado.Remove(resultado.Count() - 2);  //Elimino los dos últimos carateres de ultimo elemento de la lista
            }
            return resultado;
        }

        /// <summary>
        /// Primero vacia el TextoLote y luego completa TextoLote a partir de la lista de LoteCantidad 
        /// </summary>
        public void SetTextoLoteFromList(List<LoteCantidad> LoteCantidad)
        {
            // The setter already notifies when the text changes; the extra call notifies again and
            // marks the line Modified even when the text was unchanged.
            this.TextoLote = GetTextoLoteFromListAsString(LoteCantidad);
            OnPropertyChanged("TextoLote");
        }
        
        /// <summary>
        /// Always null.
        /// </summary>
        public string TextoLote_LoteCantidad => null;
        /// <summary>
        /// Null-safe only past SKUEmpresa; the SKU itself must be loaded.
        /// </summary>
        public string CodigoImpuesto => SKUEmpresa.ProductoEmpresa?.Impuesto?.Codigo;
        
        /// <summary>
        /// Convierte una String en una lista de LoteCantidad (LC)(en este formato: LC1 | LC2 | LC3 ...)
        /// </summary>
        public static List<LoteCantidad> GetTextoLoteAsList(String TextoLote)
        {
            // Blank input returns null, and any parse failure returns null for the whole text
            // rather than a partial list. Split always yields at least one part, so the list
            // exists by the loop. "2 L: A1 | 3 L: B2 " gives two lots, the second keeping its
            // trailing space, while a part without exactly one " L: " separator is skipped.
            try
            {
                List<LoteCantidad> resultado = null;
                if (StringUtils.IsNullOrWhiteSpace(TextoLote))
                    return resultado;

                String[] loteCantidades = TextoLote.Split(new string[] { " | " }, StringSplitOptions.None);

                if(loteCantidades != null && loteCantidades.Count() > 0)
                    resultado = new List<LoteCantidad>();

                for (int i = 0; i < loteCantidades.Count(); i++)
                {
                    LoteCantidad loteCantidad = new LoteCantidad();
                    String[] loteCantidadS = loteCantidades[i].Split(new string[] { " L: " }, StringSplitOptions.None);
                    if (loteCantidadS != null && loteCantidadS.Count() == 2)
                    {
                        loteCantidad.Cantidad = int.Parse(loteCantidadS[0]);
                        loteCantidad.Lote = loteCantidadS[1];
                        resultado.Add(loteCantidad);
                    }
                }
                return resultado;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Remueve todas las promociones aplicadas del tipo indicado
        /// </summary>
        public void RemoveAllPromociones(TipoPromocionComision tipoPromocionComision)
        {
            // Matches are copied to a separate list first, because removing from the collection
            // while enumerating it would break the enumeration. Each Remove runs
            // FixupPromocionesAplicadas, which clears the back reference and the cascade
            // subscription.
            List<PromocionAplicada> promosAplicadasRemoves = PromocionesAplicadas.Where(x => x.GetTipoPromocionComision() == tipoPromocionComision).ToList();
            foreach (PromocionAplicada p in promosAplicadasRemoves)
                PromocionesAplicadas.Remove(p);
            promosAplicadasRemoves = null;
        }

        #region Interface Presentacion
        public int Index { get; set; }
        public FacturaLinea Self { get { return this; } }

        public decimal PrecioOriginalTemp { get; set; }


        /// <summary>
        /// The list price always follows the new price; the selling price and PrecioOriginalTemp
        /// change only for non-manual prices or when forced. With PrecioManual set and a price of
        /// 90, SetPrecioUnitario(100) stores 100 as list price and keeps 90.
        /// </summary>
        public void SetPrecioUnitario(decimal precio, bool changeIfPrecioManual = false)
        {
            this.PrecioUnitarioLista = precio;
            if (changeIfPrecioManual || !PrecioManual)
            {
                this.PrecioUnitario = precio;
                PrecioOriginalTemp = precio;
            }
        }
        /// <summary>
        /// The DataContract serializer does not run constructors, so a deserialized line takes
        /// FactorPuntosGeneradosPromociones from the data and leaves AutorizacionesPendientes null.
        /// </summary>
        public FacturaLinea()
        {
            this.FactorPuntosGeneradosPromociones = 1;
            AutorizacionesPendientes = new List<Autorizacion>();
        }

        public List<Autorizacion> AutorizacionesPendientes { get; set; }
        public decimal DescuentoAutorizado { get; set; }



        /// <summary>
        /// True when either a rule discount applies or promotions raised the point factor above its
        /// default of 1.
        /// </summary>
        public bool IsPromocion { get { return this.DescuentoPromoReglas > 0 || this.FactorPuntosGeneradosPromociones > 1; } }
        public bool ManuallySplitted { get; set; }

        #region Interfaz UI

        /// <summary>
        /// Return lines are those with negative quantity.
        /// </summary>
        public bool IsReturnItem { get { return this.Cantidad < 0; } }

        /// <summary>
        /// Setting replaces the quantity with exactly −1 or 1, so a quantity of 5 set as a return
        /// becomes −1, not −5.
        /// </summary>
        public bool ReturnItemAux
        {
            get
            {
                return this.IsReturnItem;
            }
            set
            {
                if (value)
                    Cantidad = -1;
                else
                    Cantidad = 1;
            }
        }

        /// <summary>
        /// Each line counts as one internal line.
        /// </summary>
        public int CantLineasInternas { get => 1; }
        public String ImgURL { get; set; }

        public Imagen ImagenPrincipal { get; set; }

        /// <summary>
        /// Null when the SKU or its company product is not loaded; several members above depend on
        /// this.
        /// </summary>
        public Producto Producto 
        {
            get
            {
                if (this.SKUEmpresa == null || this.SKUEmpresa.ProductoEmpresa == null)
                    return null;
                else
                    return this.SKUEmpresa.ProductoEmpresa.Producto;
            }
        }

        #endregion
        #endregion
    }
}
