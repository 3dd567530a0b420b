/*
 * Generated half of the purchase invoice entity: self-tracking scalar and navigation properties
 * plus the handlers that keep both ends of each relationship consistent. Scalar setters return
 * early on an unchanged value; otherwise they record the old value in ChangeTracker, assign it and
 * raise PropertyChanged. Foreign-key setters also drop the related object when its key disagrees,
 * and navigation setters call a Fixup method that copies the key, updates the inverse collection
 * and adjusts the tracker's original values. Collections are created on first read with a
 * CollectionChanged handler that sets or clears each child's back reference; IsDeserializing and
 * ChangeTracker.ManualPropertySet suppress this work.
 */
#pragma warning disable 1591

namespace MileLio.Entities {
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel.DataAnnotations;
    using System.Data.Objects.DataClasses;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Runtime.Serialization;
    using MileLio.Commons;
    using MileLio.Commons.Exceptions.Validation;
    using MileLio.Commons.Interfaces;
    using MileLio.Commons.Utils;
    using Brilania.PromocionesCommons.Interfaces;
    
    /// <summary>
    /// Define una factura de compra o devolución 
    /// </summary>
    public partial class FacturaCompra
    {
        /// <summary>
        /// Stored amount copied from the sale invoice by the factory; no derived property in this
        /// class reads it.
        /// </summary>
        private  decimal _monto;
        [DataMember]
        public decimal Monto
        {
        get
        {
			return _monto;
        }
        set
        {
            // Equal values return early, so assigning the same amount records no original value
            // and raises no event.
            if (_monto != value)
    	    {
    		    // The old value is recorded before the field is overwritten, so the tracker keeps
    		    // the value from before the change.
    		    ChangeTracker.RecordOriginalValue("Monto", _monto);
    		    _monto = value;
		 	    OnPropertyChanged("Monto");
            }
        }
        }
        /// <summary>
        /// Tax amount that MontoGravado subtracts from the final total.
        /// </summary>
        private  decimal _totalImpuestos;
        [DataMember]
        public decimal TotalImpuestos
        {
        get
        {
			return _totalImpuestos;
        }
        set
        {
            if (_totalImpuestos != value)
    	    {
    		    ChangeTracker.RecordOriginalValue("TotalImpuestos", _totalImpuestos);
    		    _totalImpuestos = value;
		 	    OnPropertyChanged("TotalImpuestos");
            }
        }
        }
        private  decimal _totalDescuentos;
        [DataMember]
        public decimal TotalDescuentos
        {
        get
        {
			return _totalDescuentos;
        }
        set
        {
            if (_totalDescuentos != value)
    	    {
    		    ChangeTracker.RecordOriginalValue("TotalDescuentos", _totalDescuentos);
    		    _totalDescuentos = value;
		 	    OnPropertyChanged("TotalDescuentos");
            }
        }
        }
        /// <summary>
        /// Final total including tax; Validate compares the payment and due date sums against it.
        /// </summary>
        private  decimal _totalFinalIvaIncl;
        [DataMember]
        public decimal TotalFinalIvaIncl
        {
        get
        {
			return _totalFinalIvaIncl;
        }
        set
        {
            if (_totalFinalIvaIncl != value)
    	    {
    		    ChangeTracker.RecordOriginalValue("TotalFinalIvaIncl", _totalFinalIvaIncl);
    		    _totalFinalIvaIncl = value;
		 	    OnPropertyChanged("TotalFinalIvaIncl");
            }
        }
        }
        /// <summary>
        /// Nullable, so an invoice can have no pending amount at all as distinct from a pending
        /// amount of zero.
        /// </summary>
        private Nullable<decimal> _importePendiente;
        [DataMember]
        public Nullable<decimal> ImportePendiente
        {
        get
        {
			return _importePendiente;
        }
        set
        {
            if (_importePendiente != value)
    	    {
    		    ChangeTracker.RecordOriginalValue("ImportePendiente", _importePendiente);
    		    _importePendiente = value;
		 	    OnPropertyChanged("ImportePendiente");
            }
        }
        }
        /// <summary>
        /// Rounding that TotalSinRedondear subtracts from the final total.
        /// </summary>
        private  decimal _redondeo;
        [DataMember]
        public decimal Redondeo
        {
        get
        {
			return _redondeo;
        }
        set
        {
            if (_redondeo != value)
    	    {
    		    ChangeTracker.RecordOriginalValue("Redondeo", _redondeo);
    		    _redondeo = value;
		 	    OnPropertyChanged("Redondeo");
            }
        }
        }
        private  decimal _recargo;
        [DataMember]
        public decimal Recargo
        {
        get
        {
			return _recargo;
        }
        set
        {
            if (_recargo != value)
    	    {
    		    ChangeTracker.RecordOriginalValue("Recargo", _recargo);
    		    _recargo = value;
		 	    OnPropertyChanged("Recargo");
            }
        }
        }
        /// <summary>
        /// First cascaded discount percentage; Validate rejects values outside 0..100.
        /// </summary>
        private  double _descuento1;
        [DataMember]
        public double Descuento1
        {
        get
        {
			return _descuento1;
        }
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
        private  double _descuento2;
        [DataMember]
        public double Descuento2
        {
        get
        {
			return _descuento2;
        }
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
        private  double _descuento3;
        [DataMember]
        public double Descuento3
        {
        get
        {
			return _descuento3;
        }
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
        /// Combined discount percentage that Validate overwrites from the three cascaded discounts
        /// on every run.
        /// </summary>
        private  double _ptajeTotalDto;
        [DataMember]
        public double PtajeTotalDto
        {
        get
        {
			return _ptajeTotalDto;
        }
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
        /// <summary>
        /// Non-nullable key, so zero stands for unset; Validate fills it from the document branch
        /// when it is zero.
        /// </summary>
        private  long _iDSucursalImputacion;
        [DataMember]
        public long IDSucursalImputacion
        {
        get
        {
			return _iDSucursalImputacion;
        }
        set
        {
            if (_iDSucursalImputacion != value)
    	    {
                ChangeTracker.RecordOriginalValue("IDSucursalImputacion", _iDSucursalImputacion);
                // Outside deserialization, a key that differs from the loaded SucursalImputacion's
                // ID clears that object so the key wins; during deserialization key and object are
                // restored independently.
                if (!IsDeserializing)
                {
                    if (SucursalImputacion != null && SucursalImputacion.IDSucursal != value)
                    {
                        SucursalImputacion = null;
                    }
                }
    		    _iDSucursalImputacion = value;
		 	    OnPropertyChanged("IDSucursalImputacion");
            }
        }
        }
        /// <summary>
        /// Nullable supplier key, part of the unique constraint together with SerieInterna and
        /// NumeroInterno.
        /// </summary>
        private Nullable<long> _iDProveedor;
        [DataMember]
        public Nullable<long> IDProveedor
        {
        get
        {
			return _iDProveedor;
        }
        set
        {
            if (_iDProveedor != value)
    	    {
                ChangeTracker.RecordOriginalValue("IDProveedor", _iDProveedor);
                if (!IsDeserializing)
                {
                    // A loaded Proveedor whose ID no longer matches is dropped, which is why the
                    // factory's Proveedor can be cleared when IDProveedor is set after it.
                    if (Proveedor != null && Proveedor.IDProveedor != value)
                    {
                        Proveedor = null;
                    }
                }
    		    _iDProveedor = value;
		 	    OnPropertyChanged("IDProveedor");
            }
        }
        }
        /// <summary>
        /// Nullable client key; FixupCliente sets it to null when Cliente is cleared.
        /// </summary>
        private Nullable<long> _iDCliente;
        [DataMember]
        public Nullable<long> IDCliente
        {
        get
        {
			return _iDCliente;
        }
        set
        {
            if (_iDCliente != value)
    	    {
                ChangeTracker.RecordOriginalValue("IDCliente", _iDCliente);
                if (!IsDeserializing)
                {
                    if (Cliente != null && Cliente.IDCliente != value)
                    {
                        Cliente = null;
                    }
                }
    		    _iDCliente = value;
		 	    OnPropertyChanged("IDCliente");
            }
        }
        }
        /// <summary>
        /// Plain flag with no dependent logic in this class.
        /// </summary>
        private  bool _aprobada;
        [DataMember]
        public bool Aprobada
        {
        get
        {
			return _aprobada;
        }
        set
        {
            if (_aprobada != value)
    	    {
    		    ChangeTracker.RecordOriginalValue("Aprobada", _aprobada);
    		    _aprobada = value;
		 	    OnPropertyChanged("Aprobada");
            }
        }
        }
        /// <summary>
        /// Issuer tax registration number; Validate requires EmisorEmpresa whenever this is filled.
        /// </summary>
        private  string _emisorNumRegImpositivo;
        [DataMember]
        public string EmisorNumRegImpositivo
        {
        get
        {
			return _emisorNumRegImpositivo;
        }
        set
        {
            if (_emisorNumRegImpositivo != value)
    	    {
    		    ChangeTracker.RecordOriginalValue("EmisorNumRegImpositivo", _emisorNumRegImpositivo);
    		    _emisorNumRegImpositivo = value;
		 	    OnPropertyChanged("EmisorNumRegImpositivo");
            }
        }
        }
        private  string _emisorEmpresa;
        [DataMember]
        public string EmisorEmpresa
        {
        get
        {
			return _emisorEmpresa;
        }
        set
        {
            if (_emisorEmpresa != value)
    	    {
    		    ChangeTracker.RecordOriginalValue("EmisorEmpresa", _emisorEmpresa);
    		    _emisorEmpresa = value;
		 	    OnPropertyChanged("EmisorEmpresa");
            }
        }
        }
        private  string _emisorDireccion;
        [DataMember]
        public string EmisorDireccion
        {
        get
        {
			return _emisorDireccion;
        }
        set
        {
            if (_emisorDireccion != value)
    	    {
    		    ChangeTracker.RecordOriginalValue("EmisorDireccion", _emisorDireccion);
    		    _emisorDireccion = value;
		 	    OnPropertyChanged("EmisorDireccion");
            }
        }
        }
        private  string _observaciones;
        [DataMember]
        public string Observaciones
        {
        get
        {
			return _observaciones;
        }
        set
        {
            if (_observaciones != value)
    	    {
    		    ChangeTracker.RecordOriginalValue("Observaciones", _observaciones);
    		    _observaciones = value;
		 	    OnPropertyChanged("Observaciones");
            }
        }
        }
        /// <summary>
        /// Due date of the invoice as a whole, copied from the sale invoice by the factory.
        /// </summary>
        private  DateTime _fechaVencimiento;
        [DataMember]
        public DateTime FechaVencimiento
        {
        get
        {
			return _fechaVencimiento;
        }
        set
        {
            if (_fechaVencimiento != value)
    	    {
    		    ChangeTracker.RecordOriginalValue("FechaVencimiento", _fechaVencimiento);
    		    _fechaVencimiento = value;
		 	    OnPropertyChanged("FechaVencimiento");
            }
        }
        }
        /// <summary>
        /// Cashier key; Validate fails when it is zero and no Cajero object is set.
        /// </summary>
        private  long _iDUsuarioCajero;
        [DataMember]
        public long IDUsuarioCajero
        {
        get
        {
			return _iDUsuarioCajero;
        }
        set
        {
            if (_iDUsuarioCajero != value)
    	    {
                ChangeTracker.RecordOriginalValue("IDUsuarioCajero", _iDUsuarioCajero);
                // Same key-versus-object rule as the other foreign keys: a mismatching Cajero
                // object is cleared.
                if (!IsDeserializing)
                {
                    if (Cajero != null && Cajero.IDUsuario != value)
                    {
                        Cajero = null;
                    }
                }
    		    _iDUsuarioCajero = value;
		 	    OnPropertyChanged("IDUsuarioCajero");
            }
        }
        }
        private Nullable<long> _iDUsuarioRecepcion;
        [DataMember]
        public Nullable<long> IDUsuarioRecepcion
        {
        get
        {
			return _iDUsuarioRecepcion;
        }
        set
        {
            if (_iDUsuarioRecepcion != value)
    	    {
                ChangeTracker.RecordOriginalValue("IDUsuarioRecepcion", _iDUsuarioRecepcion);
                if (!IsDeserializing)
                {
                    if (UsuarioRecepcion != null && UsuarioRecepcion.IDUsuario != value)
                    {
                        UsuarioRecepcion = null;
                    }
                }
    		    _iDUsuarioRecepcion = value;
		 	    OnPropertyChanged("IDUsuarioRecepcion");
            }
        }
        }
        /// <summary>
        /// Key of the related Orden; the property name differs from the navigation, and FixupOrden
        /// writes Orden.IDOrden into it.
        /// </summary>
        private Nullable<long> _iDOrdenCompra;
        [DataMember]
        public Nullable<long> IDOrdenCompra
        {
        get
        {
			return _iDOrdenCompra;
        }
        set
        {
            if (_iDOrdenCompra != value)
    	    {
                ChangeTracker.RecordOriginalValue("IDOrdenCompra", _iDOrdenCompra);
                if (!IsDeserializing)
                {
                    if (Orden != null && Orden.IDOrden != value)
                    {
                        Orden = null;
                    }
                }
    		    _iDOrdenCompra = value;
		 	    OnPropertyChanged("IDOrdenCompra");
            }
        }
        }
        /// <summary>
        /// Invoice exchange rate; Validate replaces 0 with 1 and multiplies the final total by it
        /// when comparing payments.
        /// </summary>
        private  decimal _valorCotizacion;
        [DataMember]
        public decimal ValorCotizacion
        {
        get
        {
			return _valorCotizacion;
        }
        set
        {
            if (_valorCotizacion != value)
    	    {
    		    ChangeTracker.RecordOriginalValue("ValorCotizacion", _valorCotizacion);
    		    _valorCotizacion = value;
		 	    OnPropertyChanged("ValorCotizacion");
            }
        }
        }
        /// <summary>
        /// Nullable rate copied from the sale invoice; no logic in this class reads it.
        /// </summary>
        private Nullable<decimal> _cotizacionUSD;
        [DataMember]
        public Nullable<decimal> CotizacionUSD
        {
        get
        {
			return _cotizacionUSD;
        }
        set
        {
            if (_cotizacionUSD != value)
    	    {
    		    ChangeTracker.RecordOriginalValue("CotizacionUSD", _cotizacionUSD);
    		    _cotizacionUSD = value;
		 	    OnPropertyChanged("CotizacionUSD");
            }
        }
        }
        /// <summary>
        /// Key of the opening cash count, filled by FixupAperturaCaja from
        /// AperturaCaja.IDArqueoCaja.
        /// </summary>
        private  long _iDArqueoApertura;
        [DataMember]
        public long IDArqueoApertura
        {
        get
        {
			return _iDArqueoApertura;
        }
        set
        {
            if (_iDArqueoApertura != value)
    	    {
                ChangeTracker.RecordOriginalValue("IDArqueoApertura", _iDArqueoApertura);
                if (!IsDeserializing)
                {
                    if (AperturaCaja != null && AperturaCaja.IDArqueoCaja != value)
                    {
                        AperturaCaja = null;
                    }
                }
    		    _iDArqueoApertura = value;
		 	    OnPropertyChanged("IDArqueoApertura");
            }
        }
        }
        /// <summary>
        /// Series and number of an annulment invoice are stored as separate fields; the number is
        /// nullable.
        /// </summary>
        private  string _facturaAnulacionSerie;
        [DataMember]
        public string FacturaAnulacionSerie
        {
        get
        {
			return _facturaAnulacionSerie;
        }
        set
        {
            if (_facturaAnulacionSerie != value)
    	    {
    		    ChangeTracker.RecordOriginalValue("FacturaAnulacionSerie", _facturaAnulacionSerie);
    		    _facturaAnulacionSerie = value;
		 	    OnPropertyChanged("FacturaAnulacionSerie");
            }
        }
        }
        private Nullable<long> _facturaAnulacionNumero;
        [DataMember]
        public Nullable<long> FacturaAnulacionNumero
        {
        get
        {
			return _facturaAnulacionNumero;
        }
        set
        {
            if (_facturaAnulacionNumero != value)
    	    {
    		    ChangeTracker.RecordOriginalValue("FacturaAnulacionNumero", _facturaAnulacionNumero);
    		    _facturaAnulacionNumero = value;
		 	    OnPropertyChanged("FacturaAnulacionNumero");
            }
        }
        }
        /// <summary>
        /// Payment term key; the factory fills it from the first term of the sale invoice when
        /// there is one.
        /// </summary>
        private Nullable<long> _iDTerminoPago;
        [DataMember]
        public Nullable<long> IDTerminoPago
        {
        get
        {
			return _iDTerminoPago;
        }
        set
        {
            if (_iDTerminoPago != value)
    	    {
                ChangeTracker.RecordOriginalValue("IDTerminoPago", _iDTerminoPago);
                if (!IsDeserializing)
                {
                    if (Termino_Pago != null && Termino_Pago.IDTerminoPago != value)
                    {
                        Termino_Pago = null;
                    }
                }
    		    _iDTerminoPago = value;
		 	    OnPropertyChanged("IDTerminoPago");
            }
        }
        }
        /// <summary>
        /// Copied from the sale invoice by the factory; no logic in this class reads it.
        /// </summary>
        private  bool _activeForReplication;
        [DataMember]
        public bool ActiveForReplication
        {
        get
        {
			return _activeForReplication;
        }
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
        /// <summary>
        /// Nullable decimal; the factory sets it only when the text from its parameters parses as a
        /// decimal.
        /// </summary>
        private Nullable<decimal> _ratioCostoPlaza;
        [DataMember]
        public Nullable<decimal> RatioCostoPlaza
        {
        get
        {
			return _ratioCostoPlaza;
        }
        set
        {
            if (_ratioCostoPlaza != value)
    	    {
    		    ChangeTracker.RecordOriginalValue("RatioCostoPlaza", _ratioCostoPlaza);
    		    _ratioCostoPlaza = value;
		 	    OnPropertyChanged("RatioCostoPlaza");
            }
        }
        }
        private ArqueoCaja _aperturaCaja;
        [DataMember]
        public ArqueoCaja AperturaCaja
        {
        get
        {
			return _aperturaCaja;
        }
        set
        {
            // Compares by reference, so assigning a different object with equal content still
            // counts as a change.
            if (!ReferenceEquals(_aperturaCaja, value))
			{
				// Under ManualPropertySet the field is set without fixup or notification, so no
				// previous value is kept for the tracker.
				var previousValue = ChangeTracker.ManualPropertySet ? null : _aperturaCaja;
				_aperturaCaja = value;
				if (!ChangeTracker.ManualPropertySet)
				{
					FixupAperturaCaja(previousValue);
					OnNavigationPropertyChanged("AperturaCaja");
				}
			}
        }
        }
        private Cliente _cliente;
        [DataMember]
        public Cliente Cliente
        {
        get
        {
			return _cliente;
        }
        set
        {
            // Same navigation pattern; FixupCliente then moves this invoice between the clients'
            // FacturasCompra collections.
            if (!ReferenceEquals(_cliente, value))
			{
				var previousValue = ChangeTracker.ManualPropertySet ? null : _cliente;
				_cliente = value;
				if (!ChangeTracker.ManualPropertySet)
				{
					FixupCliente(previousValue);
					OnNavigationPropertyChanged("Cliente");
				}
			}
        }
        }
        private Documento _documento;
        [DataMember]
        public Documento Documento
        {
        get
        {
			return _documento;
        }
        set
        {
            if (!ReferenceEquals(_documento, value))
			{
				// Once the invoice is tracked and not in the Added state, the document may only be
				// replaced by one with the same IDDocumento; any other value throws.
				if (!ChangeTracker.ManualPropertySet
					&& ChangeTracker.ChangeTrackingEnabled
					&& ChangeTracker.State != ObjectState.Added
					&& value != null)
				{
					// This the dependent and we should be tracking it.
					// I.e. Because it will not be notifying if it has been sucessfully changed due to it now being an FK.
					if (IDDocumento != value.IDDocumento)
					{
						throw new InvalidOperationException(
							"The principal end of an identifying relationship can only be changed when the dependent end is in the Added state.");
					}
				}

				var previousValue = ChangeTracker.ManualPropertySet ? null : _documento;
				_documento = value;
				if (!ChangeTracker.ManualPropertySet)
				{
					FixupDocumento(previousValue);
					OnNavigationPropertyChanged("Documento");
				}
			}
        }
        }
        private TrackableCollection<FacturaCompraLinea> _lineas;
        [DataMember]
        public TrackableCollection<FacturaCompraLinea> Lineas
        {
        get
        {
            // The first read creates an empty collection with FixupLineas attached, so reading
            // Lineas never returns null.
            if (_lineas == null)
            {
				_lineas = new TrackableCollection<FacturaCompraLinea>();
                _lineas.CollectionChanged += FixupLineas;            
            }
            return _lineas;
        }
        set
        {
            if (!ReferenceEquals(_lineas, value))
			{
				// Replacing the whole collection is refused while tracking is on unless
				// ManualPropertySet; callers must add or remove items instead.
				if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
				{
					// This the dependent end of an identifying relationship, so the principal end cannot be changed if it is already set,
					// otherwise it can only be set to an entity with a key that is the same value as the dependent's principal key
					throw new InvalidOperationException(
						"Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
				}

            	// The old collection's handler is detached so it stops updating this invoice once
            	// replaced.
            	if (_lineas != null)
            	{
					_lineas.CollectionChanged -= FixupLineas;
				}

				_lineas = value;

				if (_lineas != null)
				{
					_lineas.CollectionChanged += FixupLineas;
				}
				if (!ChangeTracker.ManualPropertySet)
                    OnNavigationPropertyChanged("Lineas");
			}
        }
        }
        private TrackableCollection<FacturaCompraMedioPago> _mediosPago;
        [DataMember]
        public TrackableCollection<FacturaCompraMedioPago> MediosPago
        {
        get
        {
            // Created on first read like Lineas; Validate sums these payments against the final
            // total.
            if (_mediosPago == null)
            {
				_mediosPago = new TrackableCollection<FacturaCompraMedioPago>();
                _mediosPago.CollectionChanged += FixupMediosPago;            
            }
            return _mediosPago;
        }
        set
        {
            if (!ReferenceEquals(_mediosPago, value))
			{
				// Same replacement rule as Lineas: refused while tracking is on unless
				// ManualPropertySet.
				if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
				{
					// This the dependent end of an identifying relationship, so the principal end cannot be changed if it is already set,
					// otherwise it can only be set to an entity with a key that is the same value as the dependent's principal key
					throw new InvalidOperationException(
						"Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
				}

            	if (_mediosPago != null)
            	{
					_mediosPago.CollectionChanged -= FixupMediosPago;
				}

				_mediosPago = value;

				if (_mediosPago != null)
				{
					_mediosPago.CollectionChanged += FixupMediosPago;
				}
				if (!ChangeTracker.ManualPropertySet)
                    OnNavigationPropertyChanged("MediosPago");
			}
        }
        }
        private TrackableCollection<FacturaCompraVencimiento> _vencimientos;
        [DataMember]
        public TrackableCollection<FacturaCompraVencimiento> Vencimientos
        {
        get
        {
            // Created on first read; Validate sums these due dates against the final total.
            if (_vencimientos == null)
            {
				_vencimientos = new TrackableCollection<FacturaCompraVencimiento>();
                _vencimientos.CollectionChanged += FixupVencimientos;            
            }
            return _vencimientos;
        }
        set
        {
            if (!ReferenceEquals(_vencimientos, value))
			{
				// Same replacement rule as the other child collections.
				if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
				{
					// This the dependent end of an identifying relationship, so the principal end cannot be changed if it is already set,
					// otherwise it can only be set to an entity with a key that is the same value as the dependent's principal key
					throw new InvalidOperationException(
						"Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
				}

            	if (_vencimientos != null)
            	{
					_vencimientos.CollectionChanged -= FixupVencimientos;
				}

				_vencimientos = value;

				if (_vencimientos != null)
				{
					_vencimientos.CollectionChanged += FixupVencimientos;
				}
				if (!ChangeTracker.ManualPropertySet)
                    OnNavigationPropertyChanged("Vencimientos");
			}
        }
        }
        private Orden _orden;
        [DataMember]
        public Orden Orden
        {
        get
        {
			return _orden;
        }
        set
        {
            // FixupOrden updates the key IDOrdenCompra and the Orden's FacturasCompra collection.
            if (!ReferenceEquals(_orden, value))
			{
				var previousValue = ChangeTracker.ManualPropertySet ? null : _orden;
				_orden = value;
				if (!ChangeTracker.ManualPropertySet)
				{
					FixupOrden(previousValue);
					OnNavigationPropertyChanged("Orden");
				}
			}
        }
        }
        private Proveedor _proveedor;
        [DataMember]
        public Proveedor Proveedor
        {
        get
        {
			return _proveedor;
        }
        set
        {
            // FixupProveedor keeps IDProveedor and the supplier's FacturasCompra collection in
            // step with this object.
            if (!ReferenceEquals(_proveedor, value))
			{
				var previousValue = ChangeTracker.ManualPropertySet ? null : _proveedor;
				_proveedor = value;
				if (!ChangeTracker.ManualPropertySet)
				{
					FixupProveedor(previousValue);
					OnNavigationPropertyChanged("Proveedor");
				}
			}
        }
        }
        private Sucursal _sucursalImputacion;
        [DataMember]
        public Sucursal SucursalImputacion
        {
        get
        {
			return _sucursalImputacion;
        }
        set
        {
            // Unlike Proveedor, this relationship updates only the key; no inverse collection is
            // maintained.
            if (!ReferenceEquals(_sucursalImputacion, value))
			{
				var previousValue = ChangeTracker.ManualPropertySet ? null : _sucursalImputacion;
				_sucursalImputacion = value;
				if (!ChangeTracker.ManualPropertySet)
				{
					FixupSucursalImputacion(previousValue);
					OnNavigationPropertyChanged("SucursalImputacion");
				}
			}
        }
        }
        private TerminoPago _termino_Pago;
        [DataMember]
        public TerminoPago Termino_Pago
        {
        get
        {
			return _termino_Pago;
        }
        set
        {
            // FixupTermino_Pago updates only IDTerminoPago; no inverse collection is maintained.
            if (!ReferenceEquals(_termino_Pago, value))
			{
				var previousValue = ChangeTracker.ManualPropertySet ? null : _termino_Pago;
				_termino_Pago = value;
				if (!ChangeTracker.ManualPropertySet)
				{
					FixupTermino_Pago(previousValue);
					OnNavigationPropertyChanged("Termino_Pago");
				}
			}
        }
        }
        private Usuario _cajero;
        [DataMember]
        public Usuario Cajero
        {
        get
        {
			return _cajero;
        }
        set
        {
            // Shares the Usuario type with UsuarioRecepcion, but each has its own key and fixup.
            if (!ReferenceEquals(_cajero, value))
			{
				var previousValue = ChangeTracker.ManualPropertySet ? null : _cajero;
				_cajero = value;
				if (!ChangeTracker.ManualPropertySet)
				{
					FixupCajero(previousValue);
					OnNavigationPropertyChanged("Cajero");
				}
			}
        }
        }
        private Usuario _usuarioRecepcion;
        [DataMember]
        public Usuario UsuarioRecepcion
        {
        get
        {
			return _usuarioRecepcion;
        }
        set
        {
            if (!ReferenceEquals(_usuarioRecepcion, value))
			{
				var previousValue = ChangeTracker.ManualPropertySet ? null : _usuarioRecepcion;
				_usuarioRecepcion = value;
				if (!ChangeTracker.ManualPropertySet)
				{
					FixupUsuarioRecepcion(previousValue);
					OnNavigationPropertyChanged("UsuarioRecepcion");
				}
			}
        }
        }
        private TrackableCollection<Costo> _costosUltimaCompra;
        [DataMember]
        public TrackableCollection<Costo> CostosUltimaCompra
        {
        get
        {
            // Created on first read; its handler sets each Costo's UltimaCompraDocumento back
            // reference.
            if (_costosUltimaCompra == null)
            {
				_costosUltimaCompra = new TrackableCollection<Costo>();
                _costosUltimaCompra.CollectionChanged += FixupCostosUltimaCompra;            
            }
            return _costosUltimaCompra;
        }
        set
        {
            if (!ReferenceEquals(_costosUltimaCompra, value))
			{
				// Same replacement rule as the other child collections.
				if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
				{
					// This the dependent end of an identifying relationship, so the principal end cannot be changed if it is already set,
					// otherwise it can only be set to an entity with a key that is the same value as the dependent's principal key
					throw new InvalidOperationException(
						"Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
				}

            	if (_costosUltimaCompra != null)
            	{
					_costosUltimaCompra.CollectionChanged -= FixupCostosUltimaCompra;
				}

				_costosUltimaCompra = value;

				if (_costosUltimaCompra != null)
				{
					_costosUltimaCompra.CollectionChanged += FixupCostosUltimaCompra;
				}
				if (!ChangeTracker.ManualPropertySet)
                    OnNavigationPropertyChanged("CostosUltimaCompra");
			}
        }
        }
        private TrackableCollection<ChequeRecibido> _cheque_Recibido;
        [DataMember]
        public TrackableCollection<ChequeRecibido> Cheque_Recibido
        {
        get
        {
            // Created on first read; its handler sets each cheque's FacturaCompraUso back
            // reference.
            if (_cheque_Recibido == null)
            {
				_cheque_Recibido = new TrackableCollection<ChequeRecibido>();
                _cheque_Recibido.CollectionChanged += FixupCheque_Recibido;            
            }
            return _cheque_Recibido;
        }
        set
        {
            if (!ReferenceEquals(_cheque_Recibido, value))
			{
				// Same replacement rule as the other child collections.
				if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
				{
					// This the dependent end of an identifying relationship, so the principal end cannot be changed if it is already set,
					// otherwise it can only be set to an entity with a key that is the same value as the dependent's principal key
					throw new InvalidOperationException(
						"Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
				}

            	if (_cheque_Recibido != null)
            	{
					_cheque_Recibido.CollectionChanged -= FixupCheque_Recibido;
				}

				_cheque_Recibido = value;

				if (_cheque_Recibido != null)
				{
					_cheque_Recibido.CollectionChanged += FixupCheque_Recibido;
				}
				if (!ChangeTracker.ManualPropertySet)
                    OnNavigationPropertyChanged("Cheque_Recibido");
			}
        }
        }
        private TrackableCollection<OrdenEntregaParcial> _orden_Entrega_Parcial;
        [DataMember]
        public TrackableCollection<OrdenEntregaParcial> Orden_Entrega_Parcial
        {
        get
        {
            // Created on first read; its handler sets each partial delivery's FacturaCompra back
            // reference.
            if (_orden_Entrega_Parcial == null)
            {
				_orden_Entrega_Parcial = new TrackableCollection<OrdenEntregaParcial>();
                _orden_Entrega_Parcial.CollectionChanged += FixupOrden_Entrega_Parcial;            
            }
            return _orden_Entrega_Parcial;
        }
        set
        {
            if (!ReferenceEquals(_orden_Entrega_Parcial, value))
			{
				// Same replacement rule as the other child collections.
				if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
				{
					// This the dependent end of an identifying relationship, so the principal end cannot be changed if it is already set,
					// otherwise it can only be set to an entity with a key that is the same value as the dependent's principal key
					throw new InvalidOperationException(
						"Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
				}

            	if (_orden_Entrega_Parcial != null)
            	{
					_orden_Entrega_Parcial.CollectionChanged -= FixupOrden_Entrega_Parcial;
				}

				_orden_Entrega_Parcial = value;

				if (_orden_Entrega_Parcial != null)
				{
					_orden_Entrega_Parcial.CollectionChanged += FixupOrden_Entrega_Parcial;
				}
				if (!ChangeTracker.ManualPropertySet)
                    OnNavigationPropertyChanged("Orden_Entrega_Parcial");
			}
        }
        }
    	/// <summary>
    	/// References are cleared through their setters so their fixups run; collections are
    	/// emptied with Clear instead of being replaced, because replacing them is refused while
    	/// tracking is on.
    	/// </summary>
    	protected override void ClearNavigationProperties()
    	{
    	    base.ClearNavigationProperties();
 
    	    AperturaCaja = null;
    	    Cliente = null;
    	    // Clearing Documento runs FixupDocumento, which detaches the cascade-delete handler
    	    // and can mark this invoice deleted when it is tracked and not Added.
    	    Documento = null;
    	    Lineas.Clear();
    	    MediosPago.Clear();
    	    Vencimientos.Clear();
    	    Orden = null;
    	    Proveedor = null;
    	    SucursalImputacion = null;
    	    Termino_Pago = null;
    	    Cajero = null;
    	    UsuarioRecepcion = null;
    	    CostosUltimaCompra.Clear();
    	    Cheque_Recibido.Clear();
    	    Orden_Entrega_Parcial.Clear();
      	}

		private void FixupAperturaCaja(ArqueoCaja previousValue)
		{
			// While deserializing, both ends are restored as serialized, so no fixup is done.
			if (IsDeserializing)
			{
				return;
			}
 			// Removes this invoice from the previous cash count's FacturasCompra before adding it
 			// to the new one, so it belongs to one of them at a time.
 			if (previousValue != null && previousValue.FacturasCompra.Contains(this))
			{
				previousValue.FacturasCompra.Remove(this);
			}

			if (AperturaCaja != null)
			{
				// Contains guards against adding the invoice twice to the same collection.
				if (!AperturaCaja.FacturasCompra.Contains(this))
				{
					AperturaCaja.FacturasCompra.Add(this);
				}
				// Clearing AperturaCaja leaves IDArqueoApertura unchanged, because the key is
				// non-nullable and has no else branch.
				IDArqueoApertura = AperturaCaja.IDArqueoCaja;
			}

			if (ChangeTracker.ChangeTrackingEnabled)
			{
				// If the new object equals the recorded original, the entry is dropped, so setting
				// the old value back undoes the tracked change; otherwise previousValue is
				// recorded.
				if (ChangeTracker.OriginalValues.ContainsKey("AperturaCaja")
					&& ChangeTracker.OriginalValues["AperturaCaja"] == AperturaCaja)
				{
					ChangeTracker.OriginalValues.Remove("AperturaCaja");
				}
				else
				{
					ChangeTracker.RecordOriginalValue("AperturaCaja", previousValue);
				}
				// A newly assigned related object that is not yet tracked starts tracking so its
				// own changes are recorded too.
				if (AperturaCaja != null && !AperturaCaja.ChangeTracker.ChangeTrackingEnabled)
				{
					AperturaCaja.StartTracking();
				}
			}
		}
		
		/// <summary>
		/// skipKeys lets a caller clear the object without nulling IDCliente; the Cliente setter
		/// calls this without it, so clearing Cliente also clears IDCliente.
		/// </summary>
		private void FixupCliente(Cliente previousValue, bool skipKeys = false)
		{
			if (IsDeserializing)
			{
				return;
			}
 			if (previousValue != null && previousValue.FacturasCompra.Contains(this))
			{
				previousValue.FacturasCompra.Remove(this);
			}

			if (Cliente != null)
			{
				if (!Cliente.FacturasCompra.Contains(this))
				{
					Cliente.FacturasCompra.Add(this);
				}
				// Goes through the IDCliente setter; since Cliente.IDCliente equals the new value,
				// that setter does not clear Cliente again.
				IDCliente = Cliente.IDCliente;
			}
			else if(!skipKeys)
			{
				IDCliente = null;
			}

			if (ChangeTracker.ChangeTrackingEnabled)
			{
				if (ChangeTracker.OriginalValues.ContainsKey("Cliente")
					&& ChangeTracker.OriginalValues["Cliente"] == Cliente)
				{
					ChangeTracker.OriginalValues.Remove("Cliente");
				}
				else
				{
					ChangeTracker.RecordOriginalValue("Cliente", previousValue);
				}
				if (Cliente != null && !Cliente.ChangeTracker.ChangeTrackingEnabled)
				{
					Cliente.StartTracking();
				}
			}
		}
		
		private void FixupDocumento(Documento previousValue)
		{
            // The cascade-delete handler moves from the old document to the new one before the
            // deserialization check, so it is wired even while deserializing.
            if (previousValue != null)
            {
                previousValue.ChangeTracker.ObjectStateChanging -= HandleCascadeDelete;
            }
 
            if (Documento != null)
            {
                Documento.ChangeTracker.ObjectStateChanging += HandleCascadeDelete;
			}

			if (IsDeserializing)
			{
				return;
			}

			if (Documento != null)
			{
				// Copies the key but does not clear it when Documento becomes null.
				IDDocumento = Documento.IDDocumento;
			}

			if (ChangeTracker.ChangeTrackingEnabled)
			{
				if (ChangeTracker.OriginalValues.ContainsKey("Documento")
					&& ChangeTracker.OriginalValues["Documento"] == Documento)
				{
					ChangeTracker.OriginalValues.Remove("Documento");
				}
				else
				{
					ChangeTracker.RecordOriginalValue("Documento", previousValue);
					// Replacing or clearing a previously set document on a tracked, non-Added
					// invoice marks this invoice for deletion, since it cannot exist with another
					// principal.
					if (previousValue != null && ChangeTracker.State != ObjectState.Added)
					{
						this.MarkAsDeleted();
					}
				}
				if (Documento != null && !Documento.ChangeTracker.ChangeTrackingEnabled)
				{
					Documento.StartTracking();
				}
			}
		}
		
		/// <summary>
		/// Same pattern as FixupCliente, with IDOrdenCompra as the key and Orden.FacturasCompra as
		/// the inverse collection.
		/// </summary>
		private void FixupOrden(Orden previousValue, bool skipKeys = false)
		{
			if (IsDeserializing)
			{
				return;
			}
 			if (previousValue != null && previousValue.FacturasCompra.Contains(this))
			{
				previousValue.FacturasCompra.Remove(this);
			}

			if (Orden != null)
			{
				if (!Orden.FacturasCompra.Contains(this))
				{
					Orden.FacturasCompra.Add(this);
				}
				// Orden.IDOrden goes into IDOrdenCompra; without skipKeys a null Orden sets
				// IDOrdenCompra to null.
				IDOrdenCompra = Orden.IDOrden;
			}
			else if(!skipKeys)
			{
				IDOrdenCompra = null;
			}

			if (ChangeTracker.ChangeTrackingEnabled)
			{
				if (ChangeTracker.OriginalValues.ContainsKey("Orden")
					&& ChangeTracker.OriginalValues["Orden"] == Orden)
				{
					ChangeTracker.OriginalValues.Remove("Orden");
				}
				else
				{
					ChangeTracker.RecordOriginalValue("Orden", previousValue);
				}
				if (Orden != null && !Orden.ChangeTracker.ChangeTrackingEnabled)
				{
					Orden.StartTracking();
				}
			}
		}
		
		/// <summary>
		/// Same pattern as FixupCliente for the supplier; clearing Proveedor without skipKeys also
		/// nulls IDProveedor.
		/// </summary>
		private void FixupProveedor(Proveedor previousValue, bool skipKeys = false)
		{
			if (IsDeserializing)
			{
				return;
			}
 			if (previousValue != null && previousValue.FacturasCompra.Contains(this))
			{
				previousValue.FacturasCompra.Remove(this);
			}

			if (Proveedor != null)
			{
				if (!Proveedor.FacturasCompra.Contains(this))
				{
					Proveedor.FacturasCompra.Add(this);
				}
				IDProveedor = Proveedor.IDProveedor;
			}
			else if(!skipKeys)
			{
				IDProveedor = null;
			}

			if (ChangeTracker.ChangeTrackingEnabled)
			{
				if (ChangeTracker.OriginalValues.ContainsKey("Proveedor")
					&& ChangeTracker.OriginalValues["Proveedor"] == Proveedor)
				{
					ChangeTracker.OriginalValues.Remove("Proveedor");
				}
				else
				{
					ChangeTracker.RecordOriginalValue("Proveedor", previousValue);
				}
				if (Proveedor != null && !Proveedor.ChangeTracker.ChangeTrackingEnabled)
				{
					Proveedor.StartTracking();
				}
			}
		}
		
		/// <summary>
		/// Only the key is updated; clearing the object leaves IDSucursalImputacion, though
		/// Validate resets that key to the document branch whenever the object is null.
		/// </summary>
		private void FixupSucursalImputacion(Sucursal previousValue)
		{
			if (IsDeserializing)
			{
				return;
			}

			if (SucursalImputacion != null)
			{
				IDSucursalImputacion = SucursalImputacion.IDSucursal;
			}

			if (ChangeTracker.ChangeTrackingEnabled)
			{
				if (ChangeTracker.OriginalValues.ContainsKey("SucursalImputacion")
					&& ChangeTracker.OriginalValues["SucursalImputacion"] == SucursalImputacion)
				{
					ChangeTracker.OriginalValues.Remove("SucursalImputacion");
				}
				else
				{
					ChangeTracker.RecordOriginalValue("SucursalImputacion", previousValue);
				}
				if (SucursalImputacion != null && !SucursalImputacion.ChangeTracker.ChangeTrackingEnabled)
				{
					SucursalImputacion.StartTracking();
				}
			}
		}
		
		/// <summary>
		/// Same as the other nullable-key fixups but with no inverse collection: a null term clears
		/// IDTerminoPago unless skipKeys is set.
		/// </summary>
		private void FixupTermino_Pago(TerminoPago previousValue, bool skipKeys = false)
		{
			if (IsDeserializing)
			{
				return;
			}

			if (Termino_Pago != null)
			{
				IDTerminoPago = Termino_Pago.IDTerminoPago;
			}
			else if(!skipKeys)
			{
				IDTerminoPago = null;
			}

			if (ChangeTracker.ChangeTrackingEnabled)
			{
				if (ChangeTracker.OriginalValues.ContainsKey("Termino_Pago")
					&& ChangeTracker.OriginalValues["Termino_Pago"] == Termino_Pago)
				{
					ChangeTracker.OriginalValues.Remove("Termino_Pago");
				}
				else
				{
					ChangeTracker.RecordOriginalValue("Termino_Pago", previousValue);
				}
				if (Termino_Pago != null && !Termino_Pago.ChangeTracker.ChangeTrackingEnabled)
				{
					Termino_Pago.StartTracking();
				}
			}
		}
		
		/// <summary>
		/// The cashier key is non-nullable, so clearing Cajero leaves IDUsuarioCajero as it was.
		/// </summary>
		private void FixupCajero(Usuario previousValue)
		{
			if (IsDeserializing)
			{
				return;
			}

			if (Cajero != null)
			{
				IDUsuarioCajero = Cajero.IDUsuario;
			}

			if (ChangeTracker.ChangeTrackingEnabled)
			{
				if (ChangeTracker.OriginalValues.ContainsKey("Cajero")
					&& ChangeTracker.OriginalValues["Cajero"] == Cajero)
				{
					ChangeTracker.OriginalValues.Remove("Cajero");
				}
				else
				{
					ChangeTracker.RecordOriginalValue("Cajero", previousValue);
				}
				if (Cajero != null && !Cajero.ChangeTracker.ChangeTrackingEnabled)
				{
					Cajero.StartTracking();
				}
			}
		}
		
		/// <summary>
		/// Nullable key, so clearing UsuarioRecepcion nulls IDUsuarioRecepcion unless skipKeys is
		/// set.
		/// </summary>
		private void FixupUsuarioRecepcion(Usuario previousValue, bool skipKeys = false)
		{
			if (IsDeserializing)
			{
				return;
			}

			if (UsuarioRecepcion != null)
			{
				IDUsuarioRecepcion = UsuarioRecepcion.IDUsuario;
			}
			else if(!skipKeys)
			{
				IDUsuarioRecepcion = null;
			}

			if (ChangeTracker.ChangeTrackingEnabled)
			{
				if (ChangeTracker.OriginalValues.ContainsKey("UsuarioRecepcion")
					&& ChangeTracker.OriginalValues["UsuarioRecepcion"] == UsuarioRecepcion)
				{
					ChangeTracker.OriginalValues.Remove("UsuarioRecepcion");
				}
				else
				{
					ChangeTracker.RecordOriginalValue("UsuarioRecepcion", previousValue);
				}
				if (UsuarioRecepcion != null && !UsuarioRecepcion.ChangeTracker.ChangeTrackingEnabled)
				{
					UsuarioRecepcion.StartTracking();
				}
			}

        }
		
		private void FixupLineas(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (IsDeserializing)
			{
				return;
			}

			// Added lines point back to this invoice and, while tracking, start tracking
			// themselves and are recorded as additions.
			if (e.NewItems != null)
			{
				foreach (FacturaCompraLinea item in e.NewItems)
				{
					item.FacturaCompra = this;

					if (ChangeTracker.ChangeTrackingEnabled)
					{
						if (!item.ChangeTracker.ChangeTrackingEnabled)
						{
							item.StartTracking();
						}
						ChangeTracker.RecordAdditionToCollectionProperties("Lineas", item);
					}
				}
			}
			if (e.OldItems != null)
			{
				foreach (FacturaCompraLinea item in e.OldItems)
				{
					// A removed line loses its back reference only if it still points here, so a
					// line already moved to another invoice is left alone.
					if (ReferenceEquals(item.FacturaCompra, this))
					{
						item.FacturaCompra = null;
					}

					// Removals are recorded only while tracking, so lines removed before tracking
					// starts leave no trace.
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						ChangeTracker.RecordRemovalFromCollectionProperties("Lineas", item);
					}
				}
			}
		}
		
		private void FixupMediosPago(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (IsDeserializing)
			{
				return;
			}

			if (e.NewItems != null)
			{
				// Same handling as FixupLineas for payments: back reference set, tracking started
				// and addition recorded.
				foreach (FacturaCompraMedioPago item in e.NewItems)
				{
					item.FacturaCompra = this;

					if (ChangeTracker.ChangeTrackingEnabled)
					{
						if (!item.ChangeTracker.ChangeTrackingEnabled)
						{
							item.StartTracking();
						}
						ChangeTracker.RecordAdditionToCollectionProperties("MediosPago", item);
					}
				}
			}
			if (e.OldItems != null)
			{
				foreach (FacturaCompraMedioPago item in e.OldItems)
				{
					// Only clears the back reference when it still points to this invoice.
					if (ReferenceEquals(item.FacturaCompra, this))
					{
						item.FacturaCompra = null;
					}

					if (ChangeTracker.ChangeTrackingEnabled)
					{
						ChangeTracker.RecordRemovalFromCollectionProperties("MediosPago", item);
					}
				}
			}
		}
		
		private void FixupVencimientos(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (IsDeserializing)
			{
				return;
			}

			if (e.NewItems != null)
			{
				// Same handling for due dates as for lines and payments.
				foreach (FacturaCompraVencimiento item in e.NewItems)
				{
					item.FacturaCompra = this;

					if (ChangeTracker.ChangeTrackingEnabled)
					{
						if (!item.ChangeTracker.ChangeTrackingEnabled)
						{
							item.StartTracking();
						}
						ChangeTracker.RecordAdditionToCollectionProperties("Vencimientos", item);
					}
				}
			}
			if (e.OldItems != null)
			{
				foreach (FacturaCompraVencimiento item in e.OldItems)
				{
					// Only clears the back reference when it still points to this invoice.
					if (ReferenceEquals(item.FacturaCompra, this))
					{
						item.FacturaCompra = null;
					}

					if (ChangeTracker.ChangeTrackingEnabled)
					{
						ChangeTracker.RecordRemovalFromCollectionProperties("Vencimientos", item);
					}
				}
			}
		}
		
		private void FixupCostosUltimaCompra(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (IsDeserializing)
			{
				return;
			}

			if (e.NewItems != null)
			{
				foreach (Costo item in e.NewItems)
				{
					// For costs the back reference is UltimaCompraDocumento rather than
					// FacturaCompra.
					item.UltimaCompraDocumento = this;

					if (ChangeTracker.ChangeTrackingEnabled)
					{
						if (!item.ChangeTracker.ChangeTrackingEnabled)
						{
							item.StartTracking();
						}
						ChangeTracker.RecordAdditionToCollectionProperties("CostosUltimaCompra", item);
					}
				}
			}
			if (e.OldItems != null)
			{
				foreach (Costo item in e.OldItems)
				{
					// Clears UltimaCompraDocumento only when it still refers to this invoice.
					if (ReferenceEquals(item.UltimaCompraDocumento, this))
					{
						item.UltimaCompraDocumento = null;
					}

					if (ChangeTracker.ChangeTrackingEnabled)
					{
						ChangeTracker.RecordRemovalFromCollectionProperties("CostosUltimaCompra", item);
					}
				}
			}
		}
		
		private void FixupCheque_Recibido(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (IsDeserializing)
			{
				return;
			}

			if (e.NewItems != null)
			{
				foreach (ChequeRecibido item in e.NewItems)
				{
					// For cheques the back reference is FacturaCompraUso.
					item.FacturaCompraUso = this;

					if (ChangeTracker.ChangeTrackingEnabled)
					{
						if (!item.ChangeTracker.ChangeTrackingEnabled)
						{
							item.StartTracking();
						}
						ChangeTracker.RecordAdditionToCollectionProperties("Cheque_Recibido", item);
					}
				}
			}
			if (e.OldItems != null)
			{
				foreach (ChequeRecibido item in e.OldItems)
				{
					// Clears FacturaCompraUso only when it still refers to this invoice.
					if (ReferenceEquals(item.FacturaCompraUso, this))
					{
						item.FacturaCompraUso = null;
					}

					if (ChangeTracker.ChangeTrackingEnabled)
					{
						ChangeTracker.RecordRemovalFromCollectionProperties("Cheque_Recibido", item);
					}
				}
			}
		}
		
		private void FixupOrden_Entrega_Parcial(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (IsDeserializing)
			{
				return;
			}

			if (e.NewItems != null)
			{
				foreach (OrdenEntregaParcial item in e.NewItems)
				{
					// Partial deliveries point back through their FacturaCompra property.
					item.FacturaCompra = this;

					if (ChangeTracker.ChangeTrackingEnabled)
					{
						if (!item.ChangeTracker.ChangeTrackingEnabled)
						{
							item.StartTracking();
						}
						ChangeTracker.RecordAdditionToCollectionProperties("Orden_Entrega_Parcial", item);
					}
				}
			}
			if (e.OldItems != null)
			{
				foreach (OrdenEntregaParcial item in e.OldItems)
				{
					// Clears the back reference only when it still points to this invoice.
					if (ReferenceEquals(item.FacturaCompra, this))
					{
						item.FacturaCompra = null;
					}

					if (ChangeTracker.ChangeTrackingEnabled)
					{
						ChangeTracker.RecordRemovalFromCollectionProperties("Orden_Entrega_Parcial", item);
					}
				}
			}
		}

		public override int GetHashCode()
		{
			// Invoices with a positive ID hash by that ID cast to int; unsaved ones use the base
			// hash, so the hash changes once an ID is assigned and should not be relied on across
			// a save.
			if (ID > 0)
			{
				return (int)ID;
			}
			return base.GetHashCode();
		}
    }
}
#pragma warning restore 1591
