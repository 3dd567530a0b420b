/*
 * Holds a login account's name, password, barcode, discount caps and audit fields as a
 * serializable entity that tracks its own changes. Each scalar setter hands the previous value to
 * an ObjectChangeTracker, then raises PropertyChanged, which also moves an untouched entity to
 * Modified. Each reference and collection navigation is wired to a Fixup handler that sets the
 * other end of the association and, while tracking is on, records the addition or removal. All
 * fixups stand down between OnDeserializing and OnDeserialized, and tracking is switched on once
 * deserialization ends. A move to the Deleted state clears every navigation, and two collections
 * pass the deletion on to their items.
 */
using System; 
using System.Collections.Generic; 
using System.Collections.Specialized;
using System.ComponentModel; 
using System.Linq; 
using System.Runtime.Serialization; 
using System.Linq.Expressions; 
using MileLio.Commons.Utils;
using MileLio.Commons.Interfaces;
using Brilania.PromocionesCommons.Interfaces;

namespace MileLio.Entities
{
	/// <summary>
	/// IsReference = true makes the data contract serializer write each object once and refer back
	/// to it afterwards, which the graph needs because every child listed below points back at this
	/// user through its own navigation property. The KnownType list names the types that may appear
	/// in that graph.
	/// </summary>
	[DataContract(IsReference = true)]
	[KnownType(typeof(AdelantoSueldo))]
	[KnownType(typeof(ArqueoCaja))]
	[KnownType(typeof(AsuntoCliente))]
	[KnownType(typeof(AsuntoClienteEvento))]
	[KnownType(typeof(Empleado))]
	[KnownType(typeof(EncuestaResultado))]
	[KnownType(typeof(EntradaSalida))]
	[KnownType(typeof(Factura))]
	[KnownType(typeof(GadgetUsuario))]
	[KnownType(typeof(GadgetWindowUsuario))]
	[KnownType(typeof(Imagen))]
	[KnownType(typeof(ListaPrecioUsrsAut))]
	[KnownType(typeof(Notificacion))]
	[KnownType(typeof(NotificacionAccion))]
	[KnownType(typeof(ObjetivoUsuario))]
	[KnownType(typeof(PermisoSeguridad))]
	[KnownType(typeof(Remito))]
	[KnownType(typeof(RemitoLinea))]
	[KnownType(typeof(ReporteLayout))]
	[KnownType(typeof(RestriccionAccesoUsuario))]
	[KnownType(typeof(SucursalDatos))]
	[KnownType(typeof(Surtido))]
	[KnownType(typeof(TipoMovimientoCaja))]
	[KnownType(typeof(UsuarioMinutiae))]
	[KnownType(typeof(Vale))]
	[KnownType(typeof(Encuesta))]
	[KnownType(typeof(Autorizacion))]
	[KnownType(typeof(CuponesConciliacion))]
	[KnownType(typeof(Pedido))]
	public class Usuario: IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity, IUsuario, IInvoiceSeller
	{
		#region Primitive Properties
	
		/// <summary>
		/// Read-only alias of the key that reads the backing field directly, so it never goes
		/// through the IDUsuario setter's guard. IgnoreDataMember keeps it off the wire; only
		/// IDUsuario is serialized.
		/// </summary>
		[IgnoreDataMember]
		public long ID
		{
			get { return _iDUsuario; }
		}
		
		/// <summary>
		/// Static and instance variants both return the literal name of the key property. Renaming
		/// IDUsuario without changing these strings would leave them naming a property that no
		/// longer exists.
		/// </summary>
		[DataMember]
		public static string StaticIDPropertyName { get { return "IDUsuario"; } }
	
		/// <summary>
		/// Instance counterpart of StaticIDPropertyName; the two strings must stay identical.
		/// </summary>
		[IgnoreDataMember]
		public string IDPropertyName { get { return "IDUsuario"; } }
		/// <summary>
		/// Both variants report a single-column key, which matches the lone IDUsuario key property
		/// declared below.
		/// </summary>
		[DataMember]
		public static bool StaticHasOnePropertyID { get { return true; } }
		[IgnoreDataMember]
		public bool HasOnePropertyID { get { return true; } }
		/// <summary>
		/// Primary key. Unlike the other scalar setters it records no original value; a change is
		/// allowed only while tracking is off or the entity is still in the Added state.
		/// </summary>
		[DataMember]
		public long IDUsuario
		{
			get
			{
				return _iDUsuario;
			}
			set
			{
				if (_iDUsuario != value)
				{
					// Example: an entity that has just been deserialized has tracking on
					// (OnDeserializedMethod turns it on) and is not Added, so any assignment of a
					// different IDUsuario throws here. Assigning the same value skips the whole
					// block and never throws.
					if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
					{
						throw new InvalidOperationException("The property 'IDUsuario' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
					}
					
					// The field is written before OnPropertyChanged so that handlers reading
					// IDUsuario or ID already see the new key.
					_iDUsuario = value;
					OnPropertyChanged("IDUsuario");
				}
			}
		}
		private long _iDUsuario;
	
		/// <summary>
		/// String comparison with != is by value, so assigning equal text is a no-op: nothing is
		/// recorded, no event is raised and the state does not move to Modified.
		/// </summary>
		[DataMember]
		public string NombreUsuario
		{
			get
			{
				return _nombreUsuario;
			}
			set
			{
				if (_nombreUsuario != value)
				{
					// The original value is captured before the field is overwritten; reversing
					// these two lines would hand the tracker the new value as the "original" one.
					ChangeTracker.RecordOriginalValue("NombreUsuario", _nombreUsuario);
					_nombreUsuario = value;
					OnPropertyChanged("NombreUsuario");
				}
			}
		}
		private string _nombreUsuario;
	
		/// <summary>
		/// Same record-then-assign-then-notify sequence as NombreUsuario. Validate later trims this
		/// value and rejects an empty result.
		/// </summary>
		[DataMember]
		public string Password
		{
			get
			{
				return _password;
			}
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
		private string _password;
	
		/// <summary>
		/// Nullable key of the related Imagen. Setting it to a value that disagrees with an already
		/// loaded Foto drops that Foto, so key and navigation cannot point at different images.
		/// </summary>
		[DataMember]
		public Nullable<long> IDFoto
		{
			get
			{
				return _iDFoto;
			}
			set
			{
				if (_iDFoto != value)
				{
					ChangeTracker.RecordOriginalValue("IDFoto", _iDFoto);
					// While deserializing, Foto and IDFoto may arrive in either order; skipping
					// the check here keeps an early Foto from being discarded because IDFoto has
					// not been filled yet.
					if (!IsDeserializing)
					{
					// Trace: Foto has IDImagen 3 and IDFoto is set to 5. Foto = null runs
					// FixupFoto, which sets IDFoto to null through this same setter; control then
					// returns here and the field ends at 5, with the original value 3 recorded
					// both times.
					if (Foto != null && Foto.IDImagen != value)
					{
						Foto = null;
					}
					}
					// Assigned after the Foto check so the nested IDFoto = null from FixupFoto is
					// overwritten by the requested value.
					_iDFoto = value;
					OnPropertyChanged("IDFoto");
				}
			}
		}
		private Nullable<long> _iDFoto;
	
		/// <summary>
		/// Cap stored as double; TopeDescuentoLineaFacturaDecimal near the end of the class exposes
		/// it as decimal. The constructor leaves it at 0.
		/// </summary>
		[DataMember]
		public double TopeDescuentoLineaFactura
		{
			get
			{
				return _topeDescuentoLineaFactura;
			}
			set
			{
				// Comparison of doubles with != means a NaN assignment always counts as a change,
				// because NaN never equals itself.
				if (_topeDescuentoLineaFactura != value)
				{
					ChangeTracker.RecordOriginalValue("TopeDescuentoLineaFactura", _topeDescuentoLineaFactura);
					_topeDescuentoLineaFactura = value;
					OnPropertyChanged("TopeDescuentoLineaFactura");
				}
			}
		}
		private double _topeDescuentoLineaFactura;
	
		/// <summary>
		/// Second discount cap, stored and exposed the same way as TopeDescuentoLineaFactura, with
		/// its own decimal wrapper.
		/// </summary>
		[DataMember]
		public double TopeDescuentoTotalFactura
		{
			get
			{
				return _topeDescuentoTotalFactura;
			}
			set
			{
				if (_topeDescuentoTotalFactura != value)
				{
					ChangeTracker.RecordOriginalValue("TopeDescuentoTotalFactura", _topeDescuentoTotalFactura);
					_topeDescuentoTotalFactura = value;
					OnPropertyChanged("TopeDescuentoTotalFactura");
				}
			}
		}
		private double _topeDescuentoTotalFactura;
	
		/// <summary>
		/// Audit fields: creation user and time are non-nullable, while the modification pair below
		/// is nullable. Nothing in this class fills them; they change only through these setters
		/// like any other scalar.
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
	
		/// <summary>
		/// DateTime equality compares ticks only, so two instants that differ only in Kind count as
		/// equal and the assignment is skipped.
		/// </summary>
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
	
		/// <summary>
		/// Nullable comparison treats null and null as equal, so clearing an already null value
		/// records nothing.
		/// </summary>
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
		/// Three nullable doubles followed by three strings (Dato1 to Dato6), each with the same
		/// record-assign-notify setter; this class gives them no further meaning.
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
	
		/// <summary>
		/// Concurrency column. Arrays are compared by reference here, so assigning a new array with
		/// identical bytes still counts as a change, is recorded and marks the entity Modified.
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
		/// Plain flag. Setting it to true goes through OnPropertyChanged like any scalar, so the
		/// state becomes Modified, not Deleted, and ClearNavigationProperties is not triggered.
		/// </summary>
		[DataMember]
		public bool Borrado
		{
			get
			{
				return _borrado;
			}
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
        /// Same setter pattern as the other strings. Validate trims this value but, unlike name and
        /// password, does not require it to be non-empty.
        /// </summary>
        [DataMember]
        public string CodigoBarras
		{
			get { return _codigoBarras; }
			set
			{
				if (_codigoBarras != value)
				{
					ChangeTracker.RecordOriginalValue("CodigoBarras", _codigoBarras);
					_codigoBarras = value;
					OnPropertyChanged("CodigoBarras");
				}
			}
		}
        private string _codigoBarras;
		#endregion
		#region Navigation Properties
		
		/// <summary>
		/// One-to-many collection; each item's Usuario is set to this user by FixupAdelantosSueldo.
		/// The getter creates the collection on first read and hooks the handler, so reading it
		/// never returns null and is enough to start fixups.
		/// </summary>
		[DataMember]
		public TrackableCollection<AdelantoSueldo> AdelantosSueldo
		{
			get 
			{
				if (_adelantosSueldo == null)
				{
					_adelantosSueldo = new TrackableCollection<AdelantoSueldo>();
					_adelantosSueldo.CollectionChanged += FixupAdelantosSueldo;
				}
				return _adelantosSueldo; 
			}
			set
			{
				if (!ReferenceEquals(_adelantosSueldo, value))
				{
					// Swapping in a whole collection is refused while tracking is on, unless the
					// tracker is in ManualPropertySet mode. Otherwise items would change sides
					// without passing through the per-item fixups that record additions.
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					// The old collection is unhooked before the new one is hooked, so later edits
					// to a discarded collection no longer reach this user. The items already in
					// the new collection are not run through the fixup handler.
					if (_adelantosSueldo != null)
					{
						_adelantosSueldo.CollectionChanged -= FixupAdelantosSueldo;
					}
					_adelantosSueldo = value;
					if (_adelantosSueldo != null)
					{
						_adelantosSueldo.CollectionChanged += FixupAdelantosSueldo;
					}
					// Raises PropertyChanged without touching the tracker state, so replacing a
					// collection does not mark the user Modified.
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("AdelantosSueldo");
				}
			}
		}
		private TrackableCollection<AdelantoSueldo> _adelantosSueldo;
		
		/// <summary>
		/// Items get this user in their Usuario property. ArqueoCaja items can also sit in
		/// Arqueo_Caja further down, which sets a different property (UsuarioAuditoria).
		/// </summary>
		[DataMember]
		public TrackableCollection<ArqueoCaja> ArqueosCaja
		{
			get 
			{
				if (_arqueosCaja == null)
				{
					_arqueosCaja = new TrackableCollection<ArqueoCaja>();
					_arqueosCaja.CollectionChanged += FixupArqueosCaja;
				}
				return _arqueosCaja; 
			}
			set
			{
				if (!ReferenceEquals(_arqueosCaja, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_arqueosCaja != null)
					{
						_arqueosCaja.CollectionChanged -= FixupArqueosCaja;
					}
					_arqueosCaja = value;
					if (_arqueosCaja != null)
					{
						_arqueosCaja.CollectionChanged += FixupArqueosCaja;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("ArqueosCaja");
				}
			}
		}
		private TrackableCollection<ArqueoCaja> _arqueosCaja;
		
		/// <summary>
		/// Items get this user in their UsuarioResponsable property; the collection name and the
		/// inverse property name differ, so look at FixupAsuntosCliente when tracing the link.
		/// </summary>
		[DataMember]
		public TrackableCollection<AsuntoCliente> AsuntosCliente
		{
			get 
			{
				if (_asuntosCliente == null)
				{
					_asuntosCliente = new TrackableCollection<AsuntoCliente>();
					_asuntosCliente.CollectionChanged += FixupAsuntosCliente;
				}
				return _asuntosCliente; 
			}
			set
			{
				if (!ReferenceEquals(_asuntosCliente, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_asuntosCliente != null)
					{
						_asuntosCliente.CollectionChanged -= FixupAsuntosCliente;
					}
					_asuntosCliente = value;
					if (_asuntosCliente != null)
					{
						_asuntosCliente.CollectionChanged += FixupAsuntosCliente;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("AsuntosCliente");
				}
			}
		}
		private TrackableCollection<AsuntoCliente> _asuntosCliente;
		
		/// <summary>
		/// Items get this user in their Usuario property, through FixupAsuntosClienteEventos.
		/// </summary>
		[DataMember]
		public TrackableCollection<AsuntoClienteEvento> AsuntosClienteEventos
		{
			get 
			{
				if (_asuntosClienteEventos == null)
				{
					_asuntosClienteEventos = new TrackableCollection<AsuntoClienteEvento>();
					_asuntosClienteEventos.CollectionChanged += FixupAsuntosClienteEventos;
				}
				return _asuntosClienteEventos; 
			}
			set
			{
				if (!ReferenceEquals(_asuntosClienteEventos, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_asuntosClienteEventos != null)
					{
						_asuntosClienteEventos.CollectionChanged -= FixupAsuntosClienteEventos;
					}
					_asuntosClienteEventos = value;
					if (_asuntosClienteEventos != null)
					{
						_asuntosClienteEventos.CollectionChanged += FixupAsuntosClienteEventos;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("AsuntosClienteEventos");
				}
			}
		}
		private TrackableCollection<AsuntoClienteEvento> _asuntosClienteEventos;
		
		/// <summary>
		/// Single reference. Empleado and this user point at each other: FixupEmpleado sets
		/// Empleado.User to this user and clears the User of the employee that was replaced.
		/// </summary>
		[DataMember]
		public Empleado Empleado
		{
			get 
			{
				return _empleado; 
			}
			set
			{
				if (!ReferenceEquals(_empleado, value))
				{		
					// In ManualPropertySet mode the previous value is discarded and no fixup or
					// notification runs; only the field is written.
					var previousValue = ChangeTracker.ManualPropertySet ? null : _empleado;
					_empleado = value;
					if (!ChangeTracker.ManualPropertySet)
					{
						FixupEmpleado(previousValue);
						OnNavigationPropertyChanged("Empleado");
					}
				}
			}
		}
		private Empleado _empleado;
		
		/// <summary>
		/// Items get this user in their Usuario property, through FixupResultadosEncuesta.
		/// </summary>
		[DataMember]
		public TrackableCollection<EncuestaResultado> ResultadosEncuesta
		{
			get 
			{
				if (_resultadosEncuesta == null)
				{
					_resultadosEncuesta = new TrackableCollection<EncuestaResultado>();
					_resultadosEncuesta.CollectionChanged += FixupResultadosEncuesta;
				}
				return _resultadosEncuesta; 
			}
			set
			{
				if (!ReferenceEquals(_resultadosEncuesta, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_resultadosEncuesta != null)
					{
						_resultadosEncuesta.CollectionChanged -= FixupResultadosEncuesta;
					}
					_resultadosEncuesta = value;
					if (_resultadosEncuesta != null)
					{
						_resultadosEncuesta.CollectionChanged += FixupResultadosEncuesta;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("ResultadosEncuesta");
				}
			}
		}
		private TrackableCollection<EncuestaResultado> _resultadosEncuesta;
		
		/// <summary>
		/// Items get this user in their Usuario property, through FixupEntradasSalidas.
		/// </summary>
		[DataMember]
		public TrackableCollection<EntradaSalida> EntradasSalidas
		{
			get 
			{
				if (_entradasSalidas == null)
				{
					_entradasSalidas = new TrackableCollection<EntradaSalida>();
					_entradasSalidas.CollectionChanged += FixupEntradasSalidas;
				}
				return _entradasSalidas; 
			}
			set
			{
				if (!ReferenceEquals(_entradasSalidas, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_entradasSalidas != null)
					{
						_entradasSalidas.CollectionChanged -= FixupEntradasSalidas;
					}
					_entradasSalidas = value;
					if (_entradasSalidas != null)
					{
						_entradasSalidas.CollectionChanged += FixupEntradasSalidas;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("EntradasSalidas");
				}
			}
		}
		private TrackableCollection<EntradaSalida> _entradasSalidas;
		
		/// <summary>
		/// Factura appears in three collections on this class, each bound to a different property
		/// of the invoice: FacturasCajero sets Cajero, FacturasVendedor sets Vendedor and
		/// FacturasDescuentosAuditados sets UsuarioDtoAuditado. One invoice may be in more than one
		/// of them at a time.
		/// </summary>
		[DataMember]
		public TrackableCollection<Factura> FacturasCajero
		{
			get 
			{
				if (_facturasCajero == null)
				{
					_facturasCajero = new TrackableCollection<Factura>();
					_facturasCajero.CollectionChanged += FixupFacturasCajero;
				}
				return _facturasCajero; 
			}
			set
			{
				if (!ReferenceEquals(_facturasCajero, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_facturasCajero != null)
					{
						_facturasCajero.CollectionChanged -= FixupFacturasCajero;
					}
					_facturasCajero = value;
					if (_facturasCajero != null)
					{
						_facturasCajero.CollectionChanged += FixupFacturasCajero;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("FacturasCajero");
				}
			}
		}
		private TrackableCollection<Factura> _facturasCajero;
		
		/// <summary>
		/// Items get this user in their Vendedor property, through FixupFacturasVendedor.
		/// </summary>
		[DataMember]
		public TrackableCollection<Factura> FacturasVendedor
		{
			get 
			{
				if (_facturasVendedor == null)
				{
					_facturasVendedor = new TrackableCollection<Factura>();
					_facturasVendedor.CollectionChanged += FixupFacturasVendedor;
				}
				return _facturasVendedor; 
			}
			set
			{
				if (!ReferenceEquals(_facturasVendedor, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_facturasVendedor != null)
					{
						_facturasVendedor.CollectionChanged -= FixupFacturasVendedor;
					}
					_facturasVendedor = value;
					if (_facturasVendedor != null)
					{
						_facturasVendedor.CollectionChanged += FixupFacturasVendedor;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("FacturasVendedor");
				}
			}
		}
		private TrackableCollection<Factura> _facturasVendedor;
		
		/// <summary>
		/// Items get this user in their Usuario property, through FixupGadgets.
		/// </summary>
		[DataMember]
		public TrackableCollection<GadgetUsuario> Gadgets
		{
			get 
			{
				if (_gadgets == null)
				{
					_gadgets = new TrackableCollection<GadgetUsuario>();
					_gadgets.CollectionChanged += FixupGadgets;
				}
				return _gadgets; 
			}
			set
			{
				if (!ReferenceEquals(_gadgets, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_gadgets != null)
					{
						_gadgets.CollectionChanged -= FixupGadgets;
					}
					_gadgets = value;
					if (_gadgets != null)
					{
						_gadgets.CollectionChanged += FixupGadgets;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("Gadgets");
				}
			}
		}
		private TrackableCollection<GadgetUsuario> _gadgets;
		
		/// <summary>
		/// Items get this user in their Usuario property, through FixupGadgetWindows.
		/// </summary>
		[DataMember]
		public TrackableCollection<GadgetWindowUsuario> GadgetWindows
		{
			get 
			{
				if (_gadgetWindows == null)
				{
					_gadgetWindows = new TrackableCollection<GadgetWindowUsuario>();
					_gadgetWindows.CollectionChanged += FixupGadgetWindows;
				}
				return _gadgetWindows; 
			}
			set
			{
				if (!ReferenceEquals(_gadgetWindows, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_gadgetWindows != null)
					{
						_gadgetWindows.CollectionChanged -= FixupGadgetWindows;
					}
					_gadgetWindows = value;
					if (_gadgetWindows != null)
					{
						_gadgetWindows.CollectionChanged += FixupGadgetWindows;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("GadgetWindows");
				}
			}
		}
		private TrackableCollection<GadgetWindowUsuario> _gadgetWindows;
		
		/// <summary>
		/// Reference to the user's image. Through FixupFoto it keeps IDFoto equal to Foto.IDImagen
		/// and keeps this user inside the image's Usuarios collection.
		/// </summary>
		[DataMember]
		public Imagen Foto
		{
			get 
			{
				return _foto; 
			}
			set
			{
				if (!ReferenceEquals(_foto, value))
				{		
					// As with Empleado, ManualPropertySet suppresses both the fixup and the
					// notification, so IDFoto is left unchanged in that mode.
					var previousValue = ChangeTracker.ManualPropertySet ? null : _foto;
					_foto = value;
					if (!ChangeTracker.ManualPropertySet)
					{
						FixupFoto(previousValue);
						OnNavigationPropertyChanged("Foto");
					}
				}
			}
		}
		private Imagen _foto;
		
		/// <summary>
		/// Collection whose items are tied to this user's tracker: every item's HandleCascadeDelete
		/// is subscribed to ChangeTracker.ObjectStateChanging, so a Deleted transition here reaches
		/// the items.
		/// </summary>
		[DataMember]
		public TrackableCollection<ListaPrecioUsrsAut> ListasPrecioAutoriza
		{
			get 
			{
				if (_listasPrecioAutoriza == null)
				{
					_listasPrecioAutoriza = new TrackableCollection<ListaPrecioUsrsAut>();
					_listasPrecioAutoriza.CollectionChanged += FixupListasPrecioAutoriza;
				}
				return _listasPrecioAutoriza; 
			}
			set
			{
				if (!ReferenceEquals(_listasPrecioAutoriza, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_listasPrecioAutoriza != null)
					{
						_listasPrecioAutoriza.CollectionChanged -= FixupListasPrecioAutoriza;
						// When a whole collection is swapped in, the cascade subscriptions move
						// with it: each old item is unsubscribed and each new item is subscribed.
						// The per-item fixup does not run for these items, so this loop is the
						// only thing that subscribes them.
						foreach (var item in _listasPrecioAutoriza)
						{
							ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
						}
					}
					_listasPrecioAutoriza = value;
					if (_listasPrecioAutoriza != null)
					{
						_listasPrecioAutoriza.CollectionChanged += FixupListasPrecioAutoriza;
						foreach (var item in _listasPrecioAutoriza)
						{
							ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
						}
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("ListasPrecioAutoriza");
				}
			}
		}
		private TrackableCollection<ListaPrecioUsrsAut> _listasPrecioAutoriza;
		
		/// <summary>
		/// Items get this user in their UsuarioAsignado property, through FixupNotificaciones.
		/// </summary>
		[DataMember]
		public TrackableCollection<Notificacion> Notificaciones
		{
			get 
			{
				if (_notificaciones == null)
				{
					_notificaciones = new TrackableCollection<Notificacion>();
					_notificaciones.CollectionChanged += FixupNotificaciones;
				}
				return _notificaciones; 
			}
			set
			{
				if (!ReferenceEquals(_notificaciones, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_notificaciones != null)
					{
						_notificaciones.CollectionChanged -= FixupNotificaciones;
					}
					_notificaciones = value;
					if (_notificaciones != null)
					{
						_notificaciones.CollectionChanged += FixupNotificaciones;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("Notificaciones");
				}
			}
		}
		private TrackableCollection<Notificacion> _notificaciones;
		
		/// <summary>
		/// Items get this user in their Usuario property, through FixupAccionesNotificaciones.
		/// </summary>
		[DataMember]
		public TrackableCollection<NotificacionAccion> AccionesNotificaciones
		{
			get 
			{
				if (_accionesNotificaciones == null)
				{
					_accionesNotificaciones = new TrackableCollection<NotificacionAccion>();
					_accionesNotificaciones.CollectionChanged += FixupAccionesNotificaciones;
				}
				return _accionesNotificaciones; 
			}
			set
			{
				if (!ReferenceEquals(_accionesNotificaciones, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_accionesNotificaciones != null)
					{
						_accionesNotificaciones.CollectionChanged -= FixupAccionesNotificaciones;
					}
					_accionesNotificaciones = value;
					if (_accionesNotificaciones != null)
					{
						_accionesNotificaciones.CollectionChanged += FixupAccionesNotificaciones;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("AccionesNotificaciones");
				}
			}
		}
		private TrackableCollection<NotificacionAccion> _accionesNotificaciones;
		
		/// <summary>
		/// Items get this user in their Usuario property, through FixupObjetivos.
		/// </summary>
		[DataMember]
		public TrackableCollection<ObjetivoUsuario> Objetivos
		{
			get 
			{
				if (_objetivos == null)
				{
					_objetivos = new TrackableCollection<ObjetivoUsuario>();
					_objetivos.CollectionChanged += FixupObjetivos;
				}
				return _objetivos; 
			}
			set
			{
				if (!ReferenceEquals(_objetivos, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_objetivos != null)
					{
						_objetivos.CollectionChanged -= FixupObjetivos;
					}
					_objetivos = value;
					if (_objetivos != null)
					{
						_objetivos.CollectionChanged += FixupObjetivos;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("Objetivos");
				}
			}
		}
		private TrackableCollection<ObjetivoUsuario> _objetivos;
		
		/// <summary>
		/// The second collection with cascade wiring: its setter moves HandleCascadeDelete
		/// subscriptions exactly as ListasPrecioAutoriza does, but its fixup does not mark removed
		/// items as deleted.
		/// </summary>
		[DataMember]
		public TrackableCollection<PermisoSeguridad> PermisosSeguridad
		{
			get 
			{
				if (_permisosSeguridad == null)
				{
					_permisosSeguridad = new TrackableCollection<PermisoSeguridad>();
					_permisosSeguridad.CollectionChanged += FixupPermisosSeguridad;
				}
				return _permisosSeguridad; 
			}
			set
			{
				if (!ReferenceEquals(_permisosSeguridad, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_permisosSeguridad != null)
					{
						_permisosSeguridad.CollectionChanged -= FixupPermisosSeguridad;
						foreach (var item in _permisosSeguridad)
						{
							ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
						}
					}
					_permisosSeguridad = value;
					if (_permisosSeguridad != null)
					{
						_permisosSeguridad.CollectionChanged += FixupPermisosSeguridad;
						foreach (var item in _permisosSeguridad)
						{
							ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
						}
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("PermisosSeguridad");
				}
			}
		}
		private TrackableCollection<PermisoSeguridad> _permisosSeguridad;
		
		/// <summary>
		/// Remito appears in three collections here: RemitosConfirmacion sets UsuarioConfirmacion,
		/// RemitosSalida sets UsuarioSalida and RemitosRecepcionados sets UsuarioRecepcion.
		/// </summary>
		[DataMember]
		public TrackableCollection<Remito> RemitosConfirmacion
		{
			get 
			{
				if (_remitosConfirmacion == null)
				{
					_remitosConfirmacion = new TrackableCollection<Remito>();
					_remitosConfirmacion.CollectionChanged += FixupRemitosConfirmacion;
				}
				return _remitosConfirmacion; 
			}
			set
			{
				if (!ReferenceEquals(_remitosConfirmacion, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_remitosConfirmacion != null)
					{
						_remitosConfirmacion.CollectionChanged -= FixupRemitosConfirmacion;
					}
					_remitosConfirmacion = value;
					if (_remitosConfirmacion != null)
					{
						_remitosConfirmacion.CollectionChanged += FixupRemitosConfirmacion;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("RemitosConfirmacion");
				}
			}
		}
		private TrackableCollection<Remito> _remitosConfirmacion;
		
		/// <summary>
		/// Items get this user in their UsuarioSalida property, through FixupRemitosSalida.
		/// </summary>
		[DataMember]
		public TrackableCollection<Remito> RemitosSalida
		{
			get 
			{
				if (_remitosSalida == null)
				{
					_remitosSalida = new TrackableCollection<Remito>();
					_remitosSalida.CollectionChanged += FixupRemitosSalida;
				}
				return _remitosSalida; 
			}
			set
			{
				if (!ReferenceEquals(_remitosSalida, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_remitosSalida != null)
					{
						_remitosSalida.CollectionChanged -= FixupRemitosSalida;
					}
					_remitosSalida = value;
					if (_remitosSalida != null)
					{
						_remitosSalida.CollectionChanged += FixupRemitosSalida;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("RemitosSalida");
				}
			}
		}
		private TrackableCollection<Remito> _remitosSalida;
		
		/// <summary>
		/// Holds RemitoLinea items, not Remito; each gets this user in its UsuarioConfirmacion
		/// property.
		/// </summary>
		[DataMember]
		public TrackableCollection<RemitoLinea> RemitosLineas
		{
			get 
			{
				if (_remitosLineas == null)
				{
					_remitosLineas = new TrackableCollection<RemitoLinea>();
					_remitosLineas.CollectionChanged += FixupRemitosLineas;
				}
				return _remitosLineas; 
			}
			set
			{
				if (!ReferenceEquals(_remitosLineas, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_remitosLineas != null)
					{
						_remitosLineas.CollectionChanged -= FixupRemitosLineas;
					}
					_remitosLineas = value;
					if (_remitosLineas != null)
					{
						_remitosLineas.CollectionChanged += FixupRemitosLineas;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("RemitosLineas");
				}
			}
		}
		private TrackableCollection<RemitoLinea> _remitosLineas;
		
		/// <summary>
		/// Items get this user in their Usuario property. The property and its tracker key are
		/// spelled ReporteesLayout, so any rename must change the string keys in the setter and in
		/// FixupReporteesLayout as well.
		/// </summary>
		[DataMember]
		public TrackableCollection<ReporteLayout> ReporteesLayout
		{
			get 
			{
				if (_reporteesLayout == null)
				{
					_reporteesLayout = new TrackableCollection<ReporteLayout>();
					_reporteesLayout.CollectionChanged += FixupReporteesLayout;
				}
				return _reporteesLayout; 
			}
			set
			{
				if (!ReferenceEquals(_reporteesLayout, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_reporteesLayout != null)
					{
						_reporteesLayout.CollectionChanged -= FixupReporteesLayout;
					}
					_reporteesLayout = value;
					if (_reporteesLayout != null)
					{
						_reporteesLayout.CollectionChanged += FixupReporteesLayout;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("ReporteesLayout");
				}
			}
		}
		private TrackableCollection<ReporteLayout> _reporteesLayout;
		
		/// <summary>
		/// Items get this user in their Usuario property, through FixupRestriccionesAcceso.
		/// </summary>
		[DataMember]
		public TrackableCollection<RestriccionAccesoUsuario> RestriccionesAcceso
		{
			get 
			{
				if (_restriccionesAcceso == null)
				{
					_restriccionesAcceso = new TrackableCollection<RestriccionAccesoUsuario>();
					_restriccionesAcceso.CollectionChanged += FixupRestriccionesAcceso;
				}
				return _restriccionesAcceso; 
			}
			set
			{
				if (!ReferenceEquals(_restriccionesAcceso, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_restriccionesAcceso != null)
					{
						_restriccionesAcceso.CollectionChanged -= FixupRestriccionesAcceso;
					}
					_restriccionesAcceso = value;
					if (_restriccionesAcceso != null)
					{
						_restriccionesAcceso.CollectionChanged += FixupRestriccionesAcceso;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("RestriccionesAcceso");
				}
			}
		}
		private TrackableCollection<RestriccionAccesoUsuario> _restriccionesAcceso;
		
		/// <summary>
		/// Items get this user in their UsuarioEncargado property, through FixupDatosSucursales.
		/// </summary>
		[DataMember]
		public TrackableCollection<SucursalDatos> DatosSucursales
		{
			get 
			{
				if (_datosSucursales == null)
				{
					_datosSucursales = new TrackableCollection<SucursalDatos>();
					_datosSucursales.CollectionChanged += FixupDatosSucursales;
				}
				return _datosSucursales; 
			}
			set
			{
				if (!ReferenceEquals(_datosSucursales, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_datosSucursales != null)
					{
						_datosSucursales.CollectionChanged -= FixupDatosSucursales;
					}
					_datosSucursales = value;
					if (_datosSucursales != null)
					{
						_datosSucursales.CollectionChanged += FixupDatosSucursales;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("DatosSucursales");
				}
			}
		}
		private TrackableCollection<SucursalDatos> _datosSucursales;
		
		/// <summary>
		/// Surtido appears in three collections: SurtidosAsignados sets UsuarioAsignado,
		/// SurtidosControlador1 sets UsuarioControlador1 and SurtidosControlador2 sets
		/// UsuarioControlador2, so one Surtido may be listed under up to three users.
		/// </summary>
		[DataMember]
		public TrackableCollection<Surtido> SurtidosAsignados
		{
			get 
			{
				if (_surtidosAsignados == null)
				{
					_surtidosAsignados = new TrackableCollection<Surtido>();
					_surtidosAsignados.CollectionChanged += FixupSurtidosAsignados;
				}
				return _surtidosAsignados; 
			}
			set
			{
				if (!ReferenceEquals(_surtidosAsignados, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_surtidosAsignados != null)
					{
						_surtidosAsignados.CollectionChanged -= FixupSurtidosAsignados;
					}
					_surtidosAsignados = value;
					if (_surtidosAsignados != null)
					{
						_surtidosAsignados.CollectionChanged += FixupSurtidosAsignados;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("SurtidosAsignados");
				}
			}
		}
		private TrackableCollection<Surtido> _surtidosAsignados;
		
		/// <summary>
		/// Items get this user in their UsuarioControlador1 property, through
		/// FixupSurtidosControlador1.
		/// </summary>
		[DataMember]
		public TrackableCollection<Surtido> SurtidosControlador1
		{
			get 
			{
				if (_surtidosControlador1 == null)
				{
					_surtidosControlador1 = new TrackableCollection<Surtido>();
					_surtidosControlador1.CollectionChanged += FixupSurtidosControlador1;
				}
				return _surtidosControlador1; 
			}
			set
			{
				if (!ReferenceEquals(_surtidosControlador1, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_surtidosControlador1 != null)
					{
						_surtidosControlador1.CollectionChanged -= FixupSurtidosControlador1;
					}
					_surtidosControlador1 = value;
					if (_surtidosControlador1 != null)
					{
						_surtidosControlador1.CollectionChanged += FixupSurtidosControlador1;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("SurtidosControlador1");
				}
			}
		}
		private TrackableCollection<Surtido> _surtidosControlador1;
		
		/// <summary>
		/// Items get this user in their UsuarioControlador2 property, through
		/// FixupSurtidosControlador2.
		/// </summary>
		[DataMember]
		public TrackableCollection<Surtido> SurtidosControlador2
		{
			get 
			{
				if (_surtidosControlador2 == null)
				{
					_surtidosControlador2 = new TrackableCollection<Surtido>();
					_surtidosControlador2.CollectionChanged += FixupSurtidosControlador2;
				}
				return _surtidosControlador2; 
			}
			set
			{
				if (!ReferenceEquals(_surtidosControlador2, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_surtidosControlador2 != null)
					{
						_surtidosControlador2.CollectionChanged -= FixupSurtidosControlador2;
					}
					_surtidosControlador2 = value;
					if (_surtidosControlador2 != null)
					{
						_surtidosControlador2.CollectionChanged += FixupSurtidosControlador2;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("SurtidosControlador2");
				}
			}
		}
		private TrackableCollection<Surtido> _surtidosControlador2;
		
		/// <summary>
		/// Items get this user in their UsuarioAutoriza property, through
		/// FixupTiposMovimientosCaja.
		/// </summary>
		[DataMember]
		public TrackableCollection<TipoMovimientoCaja> TiposMovimientosCaja
		{
			get 
			{
				if (_tiposMovimientosCaja == null)
				{
					_tiposMovimientosCaja = new TrackableCollection<TipoMovimientoCaja>();
					_tiposMovimientosCaja.CollectionChanged += FixupTiposMovimientosCaja;
				}
				return _tiposMovimientosCaja; 
			}
			set
			{
				if (!ReferenceEquals(_tiposMovimientosCaja, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_tiposMovimientosCaja != null)
					{
						_tiposMovimientosCaja.CollectionChanged -= FixupTiposMovimientosCaja;
					}
					_tiposMovimientosCaja = value;
					if (_tiposMovimientosCaja != null)
					{
						_tiposMovimientosCaja.CollectionChanged += FixupTiposMovimientosCaja;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("TiposMovimientosCaja");
				}
			}
		}
		private TrackableCollection<TipoMovimientoCaja> _tiposMovimientosCaja;
		
		/// <summary>
		/// Items get this user in their Usuario property, through FixupMinutiaes.
		/// </summary>
		[DataMember]
		public TrackableCollection<UsuarioMinutiae> Minutiaes
		{
			get 
			{
				if (_minutiaes == null)
				{
					_minutiaes = new TrackableCollection<UsuarioMinutiae>();
					_minutiaes.CollectionChanged += FixupMinutiaes;
				}
				return _minutiaes; 
			}
			set
			{
				if (!ReferenceEquals(_minutiaes, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_minutiaes != null)
					{
						_minutiaes.CollectionChanged -= FixupMinutiaes;
					}
					_minutiaes = value;
					if (_minutiaes != null)
					{
						_minutiaes.CollectionChanged += FixupMinutiaes;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("Minutiaes");
				}
			}
		}
		private TrackableCollection<UsuarioMinutiae> _minutiaes;
		
		/// <summary>
		/// Items get this user in their UsuarioCancelacion property, through FixupValesCancelacion.
		/// </summary>
		[DataMember]
		public TrackableCollection<Vale> ValesCancelacion
		{
			get 
			{
				if (_valesCancelacion == null)
				{
					_valesCancelacion = new TrackableCollection<Vale>();
					_valesCancelacion.CollectionChanged += FixupValesCancelacion;
				}
				return _valesCancelacion; 
			}
			set
			{
				if (!ReferenceEquals(_valesCancelacion, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_valesCancelacion != null)
					{
						_valesCancelacion.CollectionChanged -= FixupValesCancelacion;
					}
					_valesCancelacion = value;
					if (_valesCancelacion != null)
					{
						_valesCancelacion.CollectionChanged += FixupValesCancelacion;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("ValesCancelacion");
				}
			}
		}
		private TrackableCollection<Vale> _valesCancelacion;
		
		/// <summary>
		/// Many-to-many link: instead of setting a single back-reference, FixupEncuestas adds this
		/// user to each survey's Usuarios collection and removes it again when the survey leaves.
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
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_encuestas != null)
					{
						_encuestas.CollectionChanged -= FixupEncuestas;
					}
					_encuestas = value;
					if (_encuestas != null)
					{
						_encuestas.CollectionChanged += FixupEncuestas;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("Encuestas");
				}
			}
		}
		private TrackableCollection<Encuesta> _encuestas;
		
		/// <summary>
		/// Autorizacion appears twice: AutorizacionesAccion sets UsuarioAutorizaAccion and
		/// AutorizacionesAuditadas sets UsuarioAuditoria.
		/// </summary>
		[DataMember]
		public TrackableCollection<Autorizacion> AutorizacionesAccion
		{
			get 
			{
				if (_autorizacionesAccion == null)
				{
					_autorizacionesAccion = new TrackableCollection<Autorizacion>();
					_autorizacionesAccion.CollectionChanged += FixupAutorizacionesAccion;
				}
				return _autorizacionesAccion; 
			}
			set
			{
				if (!ReferenceEquals(_autorizacionesAccion, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_autorizacionesAccion != null)
					{
						_autorizacionesAccion.CollectionChanged -= FixupAutorizacionesAccion;
					}
					_autorizacionesAccion = value;
					if (_autorizacionesAccion != null)
					{
						_autorizacionesAccion.CollectionChanged += FixupAutorizacionesAccion;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("AutorizacionesAccion");
				}
			}
		}
		private TrackableCollection<Autorizacion> _autorizacionesAccion;
		
		/// <summary>
		/// A second ArqueoCaja collection, separate from ArqueosCaja: items here get this user in
		/// UsuarioAuditoria rather than Usuario.
		/// </summary>
		[DataMember]
		public TrackableCollection<ArqueoCaja> Arqueo_Caja
		{
			get 
			{
				if (_arqueo_Caja == null)
				{
					_arqueo_Caja = new TrackableCollection<ArqueoCaja>();
					_arqueo_Caja.CollectionChanged += FixupArqueo_Caja;
				}
				return _arqueo_Caja; 
			}
			set
			{
				if (!ReferenceEquals(_arqueo_Caja, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_arqueo_Caja != null)
					{
						_arqueo_Caja.CollectionChanged -= FixupArqueo_Caja;
					}
					_arqueo_Caja = value;
					if (_arqueo_Caja != null)
					{
						_arqueo_Caja.CollectionChanged += FixupArqueo_Caja;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("Arqueo_Caja");
				}
			}
		}
		private TrackableCollection<ArqueoCaja> _arqueo_Caja;
		
		/// <summary>
		/// Items get this user in their UsuarioDtoAuditado property, through
		/// FixupFacturasDescuentosAuditados.
		/// </summary>
		[DataMember]
		public TrackableCollection<Factura> FacturasDescuentosAuditados
		{
			get 
			{
				if (_facturasDescuentosAuditados == null)
				{
					_facturasDescuentosAuditados = new TrackableCollection<Factura>();
					_facturasDescuentosAuditados.CollectionChanged += FixupFacturasDescuentosAuditados;
				}
				return _facturasDescuentosAuditados; 
			}
			set
			{
				if (!ReferenceEquals(_facturasDescuentosAuditados, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_facturasDescuentosAuditados != null)
					{
						_facturasDescuentosAuditados.CollectionChanged -= FixupFacturasDescuentosAuditados;
					}
					_facturasDescuentosAuditados = value;
					if (_facturasDescuentosAuditados != null)
					{
						_facturasDescuentosAuditados.CollectionChanged += FixupFacturasDescuentosAuditados;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("FacturasDescuentosAuditados");
				}
			}
		}
		private TrackableCollection<Factura> _facturasDescuentosAuditados;
		
		/// <summary>
		/// The property and its element type share the name CuponesConciliacion; items get this
		/// user in their UsuarioConciliacion property.
		/// </summary>
		[DataMember]
		public TrackableCollection<CuponesConciliacion> CuponesConciliacion
		{
			get 
			{
				if (_cuponesConciliacion == null)
				{
					_cuponesConciliacion = new TrackableCollection<CuponesConciliacion>();
					_cuponesConciliacion.CollectionChanged += FixupCuponesConciliacion;
				}
				return _cuponesConciliacion; 
			}
			set
			{
				if (!ReferenceEquals(_cuponesConciliacion, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_cuponesConciliacion != null)
					{
						_cuponesConciliacion.CollectionChanged -= FixupCuponesConciliacion;
					}
					_cuponesConciliacion = value;
					if (_cuponesConciliacion != null)
					{
						_cuponesConciliacion.CollectionChanged += FixupCuponesConciliacion;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("CuponesConciliacion");
				}
			}
		}
		private TrackableCollection<CuponesConciliacion> _cuponesConciliacion;
		
		/// <summary>
		/// Items get this user in their UsuarioRecepcion property, through
		/// FixupRemitosRecepcionados.
		/// </summary>
		[DataMember]
		public TrackableCollection<Remito> RemitosRecepcionados
		{
			get 
			{
				if (_remitosRecepcionados == null)
				{
					_remitosRecepcionados = new TrackableCollection<Remito>();
					_remitosRecepcionados.CollectionChanged += FixupRemitosRecepcionados;
				}
				return _remitosRecepcionados; 
			}
			set
			{
				if (!ReferenceEquals(_remitosRecepcionados, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_remitosRecepcionados != null)
					{
						_remitosRecepcionados.CollectionChanged -= FixupRemitosRecepcionados;
					}
					_remitosRecepcionados = value;
					if (_remitosRecepcionados != null)
					{
						_remitosRecepcionados.CollectionChanged += FixupRemitosRecepcionados;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("RemitosRecepcionados");
				}
			}
		}
		private TrackableCollection<Remito> _remitosRecepcionados;
		
		/// <summary>
		/// Items get this user in their UsuarioAuditoria property; ArqueoCaja items in Arqueo_Caja
		/// use a property of the same name on their own type.
		/// </summary>
		[DataMember]
		public TrackableCollection<Autorizacion> AutorizacionesAuditadas
		{
			get 
			{
				if (_autorizacionesAuditadas == null)
				{
					_autorizacionesAuditadas = new TrackableCollection<Autorizacion>();
					_autorizacionesAuditadas.CollectionChanged += FixupAutorizacionesAuditadas;
				}
				return _autorizacionesAuditadas; 
			}
			set
			{
				if (!ReferenceEquals(_autorizacionesAuditadas, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_autorizacionesAuditadas != null)
					{
						_autorizacionesAuditadas.CollectionChanged -= FixupAutorizacionesAuditadas;
					}
					_autorizacionesAuditadas = value;
					if (_autorizacionesAuditadas != null)
					{
						_autorizacionesAuditadas.CollectionChanged += FixupAutorizacionesAuditadas;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("AutorizacionesAuditadas");
				}
			}
		}
		private TrackableCollection<Autorizacion> _autorizacionesAuditadas;
		
		/// <summary>
		/// Despite the singular name this is a collection; items get this user in their
		/// UsuarioPicking property, and "Pedido" is also the tracker key used by FixupPedido.
		/// </summary>
		[DataMember]
		public TrackableCollection<Pedido> Pedido
		{
			get 
			{
				if (_pedido == null)
				{
					_pedido = new TrackableCollection<Pedido>();
					_pedido.CollectionChanged += FixupPedido;
				}
				return _pedido; 
			}
			set
			{
				if (!ReferenceEquals(_pedido, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					if (_pedido != null)
					{
						_pedido.CollectionChanged -= FixupPedido;
					}
					_pedido = value;
					if (_pedido != null)
					{
						_pedido.CollectionChanged += FixupPedido;
					}
					if (!ChangeTracker.ManualPropertySet)
						OnNavigationPropertyChanged("Pedido");
				}
			}
		}
		private TrackableCollection<Pedido> _pedido;

        #endregion

        #region ChangeTracking
        /// <summary>
        /// Used by scalar setters only. Added and Deleted are kept so a new entity still inserts
        /// and a deleted one still deletes; any other state becomes Modified before listeners are
        /// told. Reading ChangeTracker here creates the tracker if none exists.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            // The event field is null when nobody has subscribed, so the check avoids invoking a
            // missing delegate.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Used by navigation setters: notifies listeners but leaves the tracker state alone,
        /// because a navigation change is recorded through original values and collection records
        /// instead.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Implemented explicitly, so callers subscribe through the INotifyPropertyChanged
        /// interface; the class itself raises it only through the two On... methods above.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Created lazily by the ChangeTracker getter. Whoever replaces it through the setter also
        /// moves the HandleObjectStateChanging subscription.
        /// </summary>
        private ObjectChangeTracker _changeTracker;

        /// <summary>
        /// Serialized with the entity, so a deserialized object arrives with its recorded state and
        /// original values. Both the getter's lazy creation and the setter guarantee that
        /// HandleObjectStateChanging listens to whichever tracker is current.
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
                // Unsubscribing from the old tracker first keeps a discarded tracker's state
                // changes from clearing this user's navigations.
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

        /// <summary>
        /// Runs before the tracker's state actually changes. On a move to Deleted it empties every
        /// navigation, so the deleted user no longer appears as the Usuario (or similar) of any
        /// item still loaded.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// Subscribed by other code to another entity's ObjectStateChanging, so a Deleted
        /// transition there marks this user deleted too. Nothing in this class subscribes it.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// True only between the two serialization callbacks below; every Fixup method and the
        /// IDFoto cross-check stand down while it is set, so the graph is rebuilt exactly as
        /// serialized.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        /// <summary>
        /// Called by the serializer before any member is read, so the setters and collection
        /// handlers see IsDeserializing as true from the first property onward.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        /// <summary>
        /// Called after all members are filled. Clearing the flag first and then enabling tracking
        /// means edits made from now on are recorded, while the values filled during
        /// deserialization are not.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Called on the way to Deleted. Each Clear goes through a collection whose change event is
        /// wired to its Fixup handler, so items lose their link to this user; for
        /// ListasPrecioAutoriza, tracked items not in the Added state are also marked deleted by
        /// that handler.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            AdelantosSueldo.Clear();
            ArqueosCaja.Clear();
            AsuntosCliente.Clear();
            AsuntosClienteEventos.Clear();
            // Setting Empleado to null runs FixupEmpleado, which clears the employee's User;
            // FixupEmpleadoKeys is then called again so any pending employee key in
            // ExtendedProperties is recorded and removed even if the fixup skipped it because
            // tracking was off.
            Empleado = null;
            FixupEmpleadoKeys();
    	    ResultadosEncuesta.Clear();
            EntradasSalidas.Clear();
            FacturasCajero.Clear();
            FacturasVendedor.Clear();
            Gadgets.Clear();
            GadgetWindows.Clear();
            // Clearing Foto runs FixupFoto, which removes this user from the image's Usuarios and
            // sets IDFoto to null.
            Foto = null;
            ListasPrecioAutoriza.Clear();
            Notificaciones.Clear();
            AccionesNotificaciones.Clear();
            Objetivos.Clear();
            PermisosSeguridad.Clear();
            RemitosConfirmacion.Clear();
            RemitosSalida.Clear();
            RemitosLineas.Clear();
            ReporteesLayout.Clear();
            RestriccionesAcceso.Clear();
            DatosSucursales.Clear();
            SurtidosAsignados.Clear();
            SurtidosControlador1.Clear();
            SurtidosControlador2.Clear();
            TiposMovimientosCaja.Clear();
            Minutiaes.Clear();
            ValesCancelacion.Clear();
            Encuestas.Clear();
            AutorizacionesAccion.Clear();
            Arqueo_Caja.Clear();
            FacturasDescuentosAuditados.Clear();
            CuponesConciliacion.Clear();
            RemitosRecepcionados.Clear();
            AutorizacionesAuditadas.Clear();
            Pedido.Clear();
        }

        #endregion

        #region Association Fixup
        
        /// <summary>
        /// Keeps the one-to-one link with Empleado consistent and records the change. Runs only
        /// when the Empleado setter is not in ManualPropertySet mode.
        /// </summary>
        private void FixupEmpleado(Empleado previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            // The previous employee is detached only if it still points at this user, so an
            // employee already moved to another user is not disturbed.
            if (previousValue != null && ReferenceEquals(previousValue.User, this))
            {
                previousValue.User = null;
            }
        
            if (Empleado != null)
            {
                Empleado.User = this;
            }
            // Original-value bookkeeping: if the recorded original equals the new value, the
            // change has been undone and the entry is dropped. Example: A then B records A; going
            // back to A finds A recorded and removes it, leaving no pending change.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Empleado")
                    && (ChangeTracker.OriginalValues["Empleado"] == Empleado))
                {
                    ChangeTracker.OriginalValues.Remove("Empleado");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Empleado", previousValue);
                }
                // A newly attached employee that is not tracked yet starts tracking, so its own
                // later edits are recorded too.
                if (Empleado != null && !Empleado.ChangeTracker.ChangeTrackingEnabled)
                {
                    Empleado.StartTracking();
                }
                FixupEmpleadoKeys();
            }
        }
        
        /// <summary>
        /// If the tracker holds a pending employee key under "Empleado.IDCliente", it is recorded
        /// as an original value when no employee is attached or the key no longer equals
        /// Empleado.IDCliente, and the pending entry is then always removed.
        /// </summary>
        private void FixupEmpleadoKeys()
        {
            if (ChangeTracker.ExtendedProperties.ContainsKey("Empleado.IDCliente"))
            {
                if (Empleado == null || !object.Equals(ChangeTracker.ExtendedProperties["Empleado.IDCliente"], Empleado.IDCliente))
                {             
                    ChangeTracker.RecordOriginalValue("Empleado.IDCliente", ChangeTracker.ExtendedProperties["Empleado.IDCliente"]);
                }
                ChangeTracker.ExtendedProperties.Remove("Empleado.IDCliente");
            }
        }
        
        /// <summary>
        /// Keeps Foto, IDFoto and the image's Usuarios collection in step. With skipKeys true a
        /// null Foto leaves IDFoto as it is; the call in the Foto setter uses the default false.
        /// </summary>
        private void FixupFoto(Imagen previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            // Contains is checked before Remove and before Add, so repeated fixups never remove a
            // user that is absent or list the same user twice.
            if (previousValue != null && previousValue.Usuarios.Contains(this))
            {
                previousValue.Usuarios.Remove(this);
            }
        
            if (Foto != null)
            {
                if (!Foto.Usuarios.Contains(this))
                {
                    Foto.Usuarios.Add(this);
                }
                // Copying IDImagen through the IDFoto setter passes its cross-check, because
                // Foto.IDImagen now equals the value being set, so Foto is kept.
                IDFoto = Foto.IDImagen;
            }
            else if (!skipKeys)
            {
                IDFoto = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Same revert rule as for Empleado: if the recorded original image is the current
                // one again, the pending change is dropped; otherwise the previous image is
                // recorded.
                if (ChangeTracker.OriginalValues.ContainsKey("Foto")
                    && (ChangeTracker.OriginalValues["Foto"] == Foto))
                {
                    ChangeTracker.OriginalValues.Remove("Foto");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Foto", previousValue);
                }
                if (Foto != null && !Foto.ChangeTracker.ChangeTrackingEnabled)
                {
                    Foto.StartTracking();
                }
            }
        }
        
        /// <summary>
        /// Template for every collection fixup below. Additions point each item at this user and,
        /// while tracking is on, start the item's tracking and record the addition under the
        /// property's name. Removals clear the item's back-reference only if it still names this
        /// user, then record the removal. An event carrying both lists (as a replace does) runs the
        /// addition pass first.
        /// </summary>
        private void FixupAdelantosSueldo(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (AdelantoSueldo item in e.NewItems)
                {    
                    // Set unconditionally, so an item taken from another user's collection is
                    // moved over to this user.
                    item.Usuario = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        // Tracking is started before the addition is recorded, so the item is
                        // tracked by the time this user's tracker lists it as added.
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("AdelantosSueldo", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (AdelantoSueldo item in e.OldItems)
                {
                    // Guard for items that were already reassigned elsewhere: clearing their
                    // Usuario would undo the newer assignment.
                    if (ReferenceEquals(item.Usuario, this))
                    {
                        item.Usuario = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("AdelantosSueldo", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same template as FixupAdelantosSueldo, with Usuario as the back-reference and
        /// "ArqueosCaja" as the tracker key.
        /// </summary>
        private void FixupArqueosCaja(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (ArqueoCaja item in e.NewItems)
                {    
                    item.Usuario = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("ArqueosCaja", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (ArqueoCaja item in e.OldItems)
                {
                    if (ReferenceEquals(item.Usuario, this))
                    {
                        item.Usuario = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ArqueosCaja", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same template; the back-reference is UsuarioResponsable and the key is "AsuntosCliente".
        /// </summary>
        private void FixupAsuntosCliente(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (AsuntoCliente item in e.NewItems)
                {    
                    item.UsuarioResponsable = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("AsuntosCliente", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (AsuntoCliente item in e.OldItems)
                {
                    if (ReferenceEquals(item.UsuarioResponsable, this))
                    {
                        item.UsuarioResponsable = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("AsuntosCliente", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same template; back-reference Usuario, key "AsuntosClienteEventos".
        /// </summary>
        private void FixupAsuntosClienteEventos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (AsuntoClienteEvento item in e.NewItems)
                {    
                    item.Usuario = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("AsuntosClienteEventos", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (AsuntoClienteEvento item in e.OldItems)
                {
                    if (ReferenceEquals(item.Usuario, this))
                    {
                        item.Usuario = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("AsuntosClienteEventos", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same template; back-reference Usuario, key "ResultadosEncuesta".
        /// </summary>
        private void FixupResultadosEncuesta(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (EncuestaResultado item in e.NewItems)
                {    
                    item.Usuario = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("ResultadosEncuesta", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (EncuestaResultado item in e.OldItems)
                {
                    if (ReferenceEquals(item.Usuario, this))
                    {
                        item.Usuario = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ResultadosEncuesta", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same template; back-reference Usuario, key "EntradasSalidas".
        /// </summary>
        private void FixupEntradasSalidas(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (EntradaSalida item in e.NewItems)
                {    
                    item.Usuario = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("EntradasSalidas", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (EntradaSalida item in e.OldItems)
                {
                    if (ReferenceEquals(item.Usuario, this))
                    {
                        item.Usuario = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("EntradasSalidas", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same template; back-reference Cajero, key "FacturasCajero". Removing an invoice here
        /// leaves its Vendedor and UsuarioDtoAuditado untouched.
        /// </summary>
        private void FixupFacturasCajero(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (Factura item in e.NewItems)
                {    
                    item.Cajero = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("FacturasCajero", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (Factura item in e.OldItems)
                {
                    if (ReferenceEquals(item.Cajero, this))
                    {
                        item.Cajero = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("FacturasCajero", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same template; back-reference Vendedor, key "FacturasVendedor".
        /// </summary>
        private void FixupFacturasVendedor(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (Factura item in e.NewItems)
                {    
                    item.Vendedor = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("FacturasVendedor", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (Factura item in e.OldItems)
                {
                    if (ReferenceEquals(item.Vendedor, this))
                    {
                        item.Vendedor = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("FacturasVendedor", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same template; back-reference Usuario, key "Gadgets".
        /// </summary>
        private void FixupGadgets(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (GadgetUsuario item in e.NewItems)
                {    
                    item.Usuario = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("Gadgets", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (GadgetUsuario item in e.OldItems)
                {
                    if (ReferenceEquals(item.Usuario, this))
                    {
                        item.Usuario = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Gadgets", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same template; back-reference Usuario, key "GadgetWindows".
        /// </summary>
        private void FixupGadgetWindows(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (GadgetWindowUsuario item in e.NewItems)
                {    
                    item.Usuario = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("GadgetWindows", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (GadgetWindowUsuario item in e.OldItems)
                {
                    if (ReferenceEquals(item.Usuario, this))
                    {
                        item.Usuario = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("GadgetWindows", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Template plus cascade wiring: each added item subscribes HandleCascadeDelete to this
        /// user's tracker whether or not tracking is on, and each removed item is unsubscribed the
        /// same way.
        /// </summary>
        private void FixupListasPrecioAutoriza(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (ListaPrecioUsrsAut item in e.NewItems)
                {    
                    item.Usuario = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("ListasPrecioAutoriza", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (ListaPrecioUsrsAut item in e.OldItems)
                {
                    if (ReferenceEquals(item.Usuario, this))
                    {
                        item.Usuario = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ListasPrecioAutoriza", item);
                        // While tracking is on, a removed item is marked deleted unless it is
                        // still Added, so taking a saved entry out of this collection deletes it
                        // rather than leaving it without a user; an Added entry is only unlinked.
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
        /// Same template; back-reference UsuarioAsignado, key "Notificaciones".
        /// </summary>
        private void FixupNotificaciones(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (Notificacion item in e.NewItems)
                {    
                    item.UsuarioAsignado = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("Notificaciones", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (Notificacion item in e.OldItems)
                {
                    if (ReferenceEquals(item.UsuarioAsignado, this))
                    {
                        item.UsuarioAsignado = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Notificaciones", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same template; back-reference Usuario, key "AccionesNotificaciones".
        /// </summary>
        private void FixupAccionesNotificaciones(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (NotificacionAccion item in e.NewItems)
                {    
                    item.Usuario = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("AccionesNotificaciones", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (NotificacionAccion item in e.OldItems)
                {
                    if (ReferenceEquals(item.Usuario, this))
                    {
                        item.Usuario = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("AccionesNotificaciones", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same template; back-reference Usuario, key "Objetivos".
        /// </summary>
        private void FixupObjetivos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (ObjetivoUsuario item in e.NewItems)
                {    
                    item.Usuario = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("Objetivos", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (ObjetivoUsuario item in e.OldItems)
                {
                    if (ReferenceEquals(item.Usuario, this))
                    {
                        item.Usuario = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Objetivos", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Cascade wiring as in ListasPrecioAutoriza, but a removed item is only unlinked and
        /// recorded; it is not marked deleted.
        /// </summary>
        private void FixupPermisosSeguridad(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (PermisoSeguridad item in e.NewItems)
                {    
                    item.Usuario = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("PermisosSeguridad", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (PermisoSeguridad item in e.OldItems)
                {
                    if (ReferenceEquals(item.Usuario, this))
                    {
                        item.Usuario = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PermisosSeguridad", item);
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
        
        /// <summary>
        /// Same template; back-reference UsuarioConfirmacion, key "RemitosConfirmacion".
        /// </summary>
        private void FixupRemitosConfirmacion(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (Remito item in e.NewItems)
                {    
                    item.UsuarioConfirmacion = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("RemitosConfirmacion", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (Remito item in e.OldItems)
                {
                    if (ReferenceEquals(item.UsuarioConfirmacion, this))
                    {
                        item.UsuarioConfirmacion = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("RemitosConfirmacion", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same template; back-reference UsuarioSalida, key "RemitosSalida".
        /// </summary>
        private void FixupRemitosSalida(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (Remito item in e.NewItems)
                {    
                    item.UsuarioSalida = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("RemitosSalida", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (Remito item in e.OldItems)
                {
                    if (ReferenceEquals(item.UsuarioSalida, this))
                    {
                        item.UsuarioSalida = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("RemitosSalida", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same template for RemitoLinea items; back-reference UsuarioConfirmacion, key
        /// "RemitosLineas".
        /// </summary>
        private void FixupRemitosLineas(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (RemitoLinea item in e.NewItems)
                {    
                    item.UsuarioConfirmacion = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("RemitosLineas", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (RemitoLinea item in e.OldItems)
                {
                    if (ReferenceEquals(item.UsuarioConfirmacion, this))
                    {
                        item.UsuarioConfirmacion = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("RemitosLineas", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same template; back-reference Usuario, key "ReporteesLayout".
        /// </summary>
        private void FixupReporteesLayout(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (ReporteLayout item in e.NewItems)
                {    
                    item.Usuario = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("ReporteesLayout", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (ReporteLayout item in e.OldItems)
                {
                    if (ReferenceEquals(item.Usuario, this))
                    {
                        item.Usuario = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ReporteesLayout", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same template; back-reference Usuario, key "RestriccionesAcceso".
        /// </summary>
        private void FixupRestriccionesAcceso(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (RestriccionAccesoUsuario item in e.NewItems)
                {    
                    item.Usuario = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("RestriccionesAcceso", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (RestriccionAccesoUsuario item in e.OldItems)
                {
                    if (ReferenceEquals(item.Usuario, this))
                    {
                        item.Usuario = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("RestriccionesAcceso", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same template; back-reference UsuarioEncargado, key "DatosSucursales".
        /// </summary>
        private void FixupDatosSucursales(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (SucursalDatos item in e.NewItems)
                {    
                    item.UsuarioEncargado = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("DatosSucursales", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (SucursalDatos item in e.OldItems)
                {
                    if (ReferenceEquals(item.UsuarioEncargado, this))
                    {
                        item.UsuarioEncargado = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("DatosSucursales", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same template; back-reference UsuarioAsignado, key "SurtidosAsignados".
        /// </summary>
        private void FixupSurtidosAsignados(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (Surtido item in e.NewItems)
                {    
                    item.UsuarioAsignado = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("SurtidosAsignados", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (Surtido item in e.OldItems)
                {
                    if (ReferenceEquals(item.UsuarioAsignado, this))
                    {
                        item.UsuarioAsignado = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SurtidosAsignados", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same template; back-reference UsuarioControlador1, key "SurtidosControlador1".
        /// </summary>
        private void FixupSurtidosControlador1(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (Surtido item in e.NewItems)
                {    
                    item.UsuarioControlador1 = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("SurtidosControlador1", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (Surtido item in e.OldItems)
                {
                    if (ReferenceEquals(item.UsuarioControlador1, this))
                    {
                        item.UsuarioControlador1 = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SurtidosControlador1", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same template; back-reference UsuarioControlador2, key "SurtidosControlador2".
        /// </summary>
        private void FixupSurtidosControlador2(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (Surtido item in e.NewItems)
                {    
                    item.UsuarioControlador2 = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("SurtidosControlador2", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (Surtido item in e.OldItems)
                {
                    if (ReferenceEquals(item.UsuarioControlador2, this))
                    {
                        item.UsuarioControlador2 = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SurtidosControlador2", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same template; back-reference UsuarioAutoriza, key "TiposMovimientosCaja".
        /// </summary>
        private void FixupTiposMovimientosCaja(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (TipoMovimientoCaja item in e.NewItems)
                {    
                    item.UsuarioAutoriza = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("TiposMovimientosCaja", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (TipoMovimientoCaja item in e.OldItems)
                {
                    if (ReferenceEquals(item.UsuarioAutoriza, this))
                    {
                        item.UsuarioAutoriza = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("TiposMovimientosCaja", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same template; back-reference Usuario, key "Minutiaes".
        /// </summary>
        private void FixupMinutiaes(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (UsuarioMinutiae item in e.NewItems)
                {    
                    item.Usuario = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("Minutiaes", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (UsuarioMinutiae item in e.OldItems)
                {
                    if (ReferenceEquals(item.Usuario, this))
                    {
                        item.Usuario = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Minutiaes", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same template; back-reference UsuarioCancelacion, key "ValesCancelacion".
        /// </summary>
        private void FixupValesCancelacion(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (Vale item in e.NewItems)
                {    
                    item.UsuarioCancelacion = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("ValesCancelacion", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (Vale item in e.OldItems)
                {
                    if (ReferenceEquals(item.UsuarioCancelacion, this))
                    {
                        item.UsuarioCancelacion = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ValesCancelacion", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Many-to-many variant: instead of a single back-reference, this user is added to or
        /// removed from the survey's Usuarios collection. The Contains checks keep the user from
        /// being listed twice and keep Remove from running on a user that is absent.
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
                    if (!item.Usuarios.Contains(this))
                    {
                        item.Usuarios.Add(this);
                    }
                
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("Encuestas", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (Encuesta item in e.OldItems)
                {
                    if (item.Usuarios.Contains(this))
                    {
                        item.Usuarios.Remove(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Encuestas", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same template; back-reference UsuarioAutorizaAccion, key "AutorizacionesAccion".
        /// </summary>
        private void FixupAutorizacionesAccion(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (Autorizacion item in e.NewItems)
                {    
                    item.UsuarioAutorizaAccion = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("AutorizacionesAccion", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (Autorizacion item in e.OldItems)
                {
                    if (ReferenceEquals(item.UsuarioAutorizaAccion, this))
                    {
                        item.UsuarioAutorizaAccion = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("AutorizacionesAccion", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same template; back-reference UsuarioAuditoria, key "Arqueo_Caja".
        /// </summary>
        private void FixupArqueo_Caja(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (ArqueoCaja item in e.NewItems)
                {    
                    item.UsuarioAuditoria = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("Arqueo_Caja", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (ArqueoCaja item in e.OldItems)
                {
                    if (ReferenceEquals(item.UsuarioAuditoria, this))
                    {
                        item.UsuarioAuditoria = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Arqueo_Caja", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same template; back-reference UsuarioDtoAuditado, key "FacturasDescuentosAuditados".
        /// </summary>
        private void FixupFacturasDescuentosAuditados(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (Factura item in e.NewItems)
                {    
                    item.UsuarioDtoAuditado = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("FacturasDescuentosAuditados", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (Factura item in e.OldItems)
                {
                    if (ReferenceEquals(item.UsuarioDtoAuditado, this))
                    {
                        item.UsuarioDtoAuditado = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("FacturasDescuentosAuditados", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same template; back-reference UsuarioConciliacion, key "CuponesConciliacion".
        /// </summary>
        private void FixupCuponesConciliacion(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (CuponesConciliacion item in e.NewItems)
                {    
                    item.UsuarioConciliacion = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("CuponesConciliacion", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (CuponesConciliacion item in e.OldItems)
                {
                    if (ReferenceEquals(item.UsuarioConciliacion, this))
                    {
                        item.UsuarioConciliacion = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("CuponesConciliacion", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same template; back-reference UsuarioRecepcion, key "RemitosRecepcionados".
        /// </summary>
        private void FixupRemitosRecepcionados(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (Remito item in e.NewItems)
                {    
                    item.UsuarioRecepcion = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("RemitosRecepcionados", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (Remito item in e.OldItems)
                {
                    if (ReferenceEquals(item.UsuarioRecepcion, this))
                    {
                        item.UsuarioRecepcion = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("RemitosRecepcionados", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same template; back-reference UsuarioAuditoria, key "AutorizacionesAuditadas".
        /// </summary>
        private void FixupAutorizacionesAuditadas(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (Autorizacion item in e.NewItems)
                {    
                    item.UsuarioAuditoria = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("AutorizacionesAuditadas", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (Autorizacion item in e.OldItems)
                {
                    if (ReferenceEquals(item.UsuarioAuditoria, this))
                    {
                        item.UsuarioAuditoria = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("AutorizacionesAuditadas", item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same template; back-reference UsuarioPicking, key "Pedido", the last collection cleared
        /// by ClearNavigationProperties.
        /// </summary>
        private void FixupPedido(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (Pedido item in e.NewItems)
                {    
                    item.UsuarioPicking = this;
            
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                            item.StartTracking();
                                        
                        ChangeTracker.RecordAdditionToCollectionProperties("Pedido", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (Pedido item in e.OldItems)
                {
                    if (ReferenceEquals(item.UsuarioPicking, this))
                    {
                        item.UsuarioPicking = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Pedido", item);
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// A saved user hashes by key: ID 42 gives 42. A user with ID 0 uses the base object hash,
        /// so its hash code changes once IDUsuario receives a positive value. IDs beyond
        /// int.MaxValue keep only their low 32 bits when the cast runs unchecked.
        /// </summary>
        public override int GetHashCode()
        {
            return ID > 0 ? (int) ID : base.GetHashCode();
        }

        /// <summary>
        /// Decimal view over the double field. Reading converts double to decimal, which throws
        /// OverflowException for NaN, infinities or magnitudes beyond decimal's range; writing goes
        /// through the tracked setter, so it records and notifies like a direct assignment.
        /// </summary>
        public decimal TopeDescuentoLineaFacturaDecimal
        {
            get 
            {
                return (decimal)this.TopeDescuentoLineaFactura;
            }
            set 
            { 
                this.TopeDescuentoLineaFactura = (double) value; 
            }
        }

        /// <summary>
        /// Same conversion in both directions as TopeDescuentoLineaFacturaDecimal, applied to the
        /// total-invoice cap.
        /// </summary>
        public decimal TopeDescuentoTotalFacturaDecimal
        {
            get 
            { 
                return (decimal)this.TopeDescuentoTotalFactura; 
            }
            set 
            { 
                this.TopeDescuentoTotalFactura = (double) value; 
            }
        }

        /// <summary>
        /// The fields already start at 0, so both assignments find no difference: no original value
        /// is recorded, no event fires and no tracker is created.
        /// </summary>
        public Usuario()
        {
            TopeDescuentoLineaFactura = 0;
            TopeDescuentoTotalFactura = 0;
        }

        /// <summary>
        /// Normalizes the three strings through TrimOrEmpty before checking them, so the checks run
        /// on the normalized text. Each assignment goes through the tracked setter, which can mark
        /// the user Modified when the text changes. Name is checked before password, so a user
        /// missing both reports NombreUsuario.
        /// </summary>
        public void Validate()
        {
            NombreUsuario = NombreUsuario.TrimOrEmpty();
            Password = Password.TrimOrEmpty();
			CodigoBarras = CodigoBarras.TrimOrEmpty();

            if (string.IsNullOrEmpty(NombreUsuario))
                throw new Commons.Exceptions.Validation.InvalidPropertyValueException(this, "NombreUsuario");
            if (string.IsNullOrEmpty(Password))
                throw new Commons.Exceptions.Validation.InvalidPropertyValueException(this, "Password");
        }

        /// <summary>
        /// Returns the raw name, which is null on a user whose name was never set.
        /// </summary>
        public override string ToString()
        {
            return NombreUsuario;
        }

        /// <summary>
        /// Declares one uniqueness rule over NombreUsuario; the first constructor argument is
        /// passed as null.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            List<UniqueConstraint> uniques = new List<UniqueConstraint>();
            uniques.Add(new UniqueConstraint<Usuario>(
                null, 
                x => x.NombreUsuario
                ));
            return uniques;
        }

        /// <summary>
        /// Equality is delegated to IsEntityEqual. GetHashCode above depends on ID, so the two
        /// should agree for saved users.
        /// </summary>
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }

        #region IEmployee

        /// <summary>
        /// Returns the string "0" when no employee is linked; otherwise the employee's ID turned
        /// into a string.
        /// </summary>
        public string EmployeeID
        {
            get { return Empleado == null ? "0" : Empleado.ID.ToString(); }
        }

        #endregion
    }
}
