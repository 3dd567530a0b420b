namespace MileLio.Entities
{
    // INICIO_ZONA_PROTEGIDA(USINGS)
    using MileLio.Commons.Exceptions.Validation;
    using MileLio.Commons.Interfaces;
    using MileLio.Commons.Properties;
    using MileLio.Commons.Utils;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Xml.Linq;
    using System.Xml.Serialization;
// FIN_ZONA_PROTEGIDA

    // INICIO_ZONA_PROTEGIDA(CLASSDEF)
    [DataContract(IsReference=true)]
    [KnownType(typeof(ClienteMayorista))]
    [KnownType(typeof(ClienteRetail))]
    [KnownType(typeof(Empleado))]
    [KnownType(typeof(ClienteFinalRetail))]
    [KnownType(typeof(AsuntoCliente))]
    [KnownType(typeof(ClienteSuspenciones))]
    [KnownType(typeof(Empresa))]
    [KnownType(typeof(Factura))]
    [KnownType(typeof(Pedido))]
    [KnownType(typeof(PrestamoMercaderia))]
    [KnownType(typeof(Remito))]
    [KnownType(typeof(ReservaMercaderia))]
    [KnownType(typeof(Vale))]
    [KnownType(typeof(Mailing))]
    [KnownType(typeof(CategoriaClienteRetail))]
    [KnownType(typeof(CuentaCliente))]
    [KnownType(typeof(Sucursal))]
    [KnownType(typeof(DocumentoFormularioOtros))]
    [KnownType(typeof(Recibo))]
    [KnownType(typeof(Orden))]
    [KnownType(typeof(CuponPromo))]
    [KnownType(typeof(FacturaCompra))]
    [KnownType(typeof(SaldosCalculado))]
    [KnownType(typeof(MovimientoFidelizacion))]
// FIN_ZONA_PROTEGIDA
    public class Cliente : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties
        /// <summary>
        /// Read-only alias of the key field _iDCliente. IgnoreDataMember keeps it out of the
        /// serialized form, so the key is carried only once, through IDCliente. GetHashCode reads
        /// this value.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get {
                return _iDCliente;
            }
        }
        /// <summary>
        /// The static and instance forms both return the literal "IDCliente", the name of the key
        /// property, so code holding only the type and code holding an instance get the same
        /// answer. The string is not derived from the property, so it has to be edited by hand if
        /// IDCliente is renamed.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName
        {
            get {
                return "IDCliente";
            }
        }
        [IgnoreDataMember]
        public string IDPropertyName
        {
            get {
                return "IDCliente";
            }
        }
        /// <summary>
        /// The static and instance forms both report true: the key is the single property IDCliente
        /// named by IDPropertyName.
        /// </summary>
        [DataMember]
        public static bool StaticHasOnePropertyID
        {
            get {
                return true;
            }
        }
        [IgnoreDataMember]
        public bool HasOnePropertyID
        {
            get {
                return true;
            }
        }
        /// <summary>
        /// Key property. A change is refused with InvalidOperationException when tracking is on and
        /// the state is anything but Added. For example, a tracked Unchanged client going from 5 to
        /// 6 throws, while an Added client, or one with tracking off, may take any value. Unlike
        /// the other scalars it records no original value, so the tracker keeps no prior key.
        /// Assigning the current value returns at once without raising PropertyChanged.
        /// </summary>
        [DataMember]
        public long IDCliente
        {
            get { return _iDCliente; }
            set
            {
                if (_iDCliente != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled &&  !(ChangeTracker.State == ObjectState.Added))
                    {
                        throw new InvalidOperationException("The property 'IDCliente' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDCliente = value;
                    // This line is reached only when tracking is off or the state is Added.
                    // OnPropertyChanged leaves Added alone, but with tracking off it still moves
                    // any state other than Added or Deleted to Modified.
                    OnPropertyChanged("IDCliente");
                }
            }
        }
        /// <summary>
        /// Backing field shared by ID and IDCliente. It is zero until a key is assigned, and
        /// GetHashCode treats zero or less as no key.
        /// </summary>
        private long _iDCliente;
    
        /// <summary>
        /// Template for the tracked scalar setters that follow. An unchanged value returns early,
        /// so no original value or Modified state is produced. Otherwise RecordOriginalValue runs
        /// before the field is overwritten, so it receives the old value, and OnPropertyChanged
        /// then updates the state and raises the event. Validate rejects an empty name after
        /// normalizing it, and ToString returns it.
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
        /// Tracked like Nombre, but Validate does not normalize it, so surrounding spaces and empty
        /// strings are stored as given.
        /// </summary>
        [DataMember]
        public string Email
        {
            get { return _email; }
            set
            {
                if (_email != value)
                {
                    ChangeTracker.RecordOriginalValue("Email", _email);
                    _email = value;
                    OnPropertyChanged("Email");
                }
            }
        }
        private string _email;
    
        /// <summary>
        /// Validate passes this through TrimOrEmpty and FixTildesInvertidos. It can therefore be
        /// rewritten, and the client marked Modified, simply by validating.
        /// </summary>
        [DataMember]
        public string Notas
        {
            get { return _notas; }
            set
            {
                if (_notas != value)
                {
                    ChangeTracker.RecordOriginalValue("Notas", _notas);
                    _notas = value;
                    OnPropertyChanged("Notas");
                }
            }
        }
        private string _notas;

        /// <summary>
        /// Identificador returns this for ClienteMayorista instances. Validate trims it and
        /// replaces a blank result with null, without the FixTildesInvertidos step that the other
        /// text fields get.
        /// </summary>
        [DataMember]
        public string NumeroRegistroImpositivo
        {
            get { return _numeroRegistroImpositivo; }
            set
            {
                if (_numeroRegistroImpositivo != value)
                {
                    ChangeTracker.RecordOriginalValue("NumeroRegistroImpositivo", _numeroRegistroImpositivo);
                    _numeroRegistroImpositivo = value;
                    OnPropertyChanged("NumeroRegistroImpositivo");
                }
            }
        }
        private string _numeroRegistroImpositivo;

        /// <summary>
        /// Free text, separate from the Empresa navigation and the IDEmpresa key; nothing in this
        /// class links them. FullNombre shows it for ClienteMayorista instances. Validate trims it,
        /// runs FixTildesInvertidos and turns a blank result into null.
        /// </summary>
        [DataMember]
        public string EmpresaCliente
        {
            get { return _empresaCliente; }
            set
            {
                if (_empresaCliente != value)
                {
                    ChangeTracker.RecordOriginalValue("EmpresaCliente", _empresaCliente);
                    _empresaCliente = value;
                    OnPropertyChanged("EmpresaCliente");
                }
            }
        }
        private string _empresaCliente;
    
        /// <summary>
        /// Read by SuspendidoString. Setting it changes only this flag and its tracking state;
        /// ClientesSuspenciones is not touched.
        /// </summary>
        [DataMember]
        public bool Suspendido
        {
            get { return _suspendido; }
            set
            {
                if (_suspendido != value)
                {
                    ChangeTracker.RecordOriginalValue("Suspendido", _suspendido);
                    _suspendido = value;
                    OnPropertyChanged("Suspendido");
                }
            }
        }
        private bool _suspendido;
    
        /// <summary>
        /// Telefonos joins Telefono1 and Telefono2 with a slash, and shows Telefono2 only when it
        /// is not blank.
        /// </summary>
        [DataMember]
        public string Telefono1
        {
            get { return _telefono1; }
            set
            {
                if (_telefono1 != value)
                {
                    ChangeTracker.RecordOriginalValue("Telefono1", _telefono1);
                    _telefono1 = value;
                    OnPropertyChanged("Telefono1");
                }
            }
        }
        private string _telefono1;
    
        [DataMember]
        public string Telefono2
        {
            get { return _telefono2; }
            set
            {
                if (_telefono2 != value)
                {
                    ChangeTracker.RecordOriginalValue("Telefono2", _telefono2);
                    _telefono2 = value;
                    OnPropertyChanged("Telefono2");
                }
            }
        }
        private string _telefono2;
    

        [DataMember]
        public string Fax
        {
            get { return _fax; }
            set
            {
                if (_fax != value)
                {
                    ChangeTracker.RecordOriginalValue("Fax", _fax);
                    _fax = value;
                    OnPropertyChanged("Fax");
                }
            }
        }
        private string _fax;
    
        /// <summary>
        /// Foreign key for Empresa. When the new value differs from the key of the Empresa already
        /// attached, that Empresa is dropped first, so the graph never shows a navigation whose key
        /// disagrees with this field. Trace, with ManualPropertySet off: Empresa has IDEmpresa 3
        /// and the field is 3. Setting 5 clears Empresa, whose fixup writes IDEmpresa = null back
        /// through this setter. The outer call then overwrites the field with 5, so the final key
        /// is 5 and Empresa is null.
        /// </summary>
        [DataMember]
        public long? IDEmpresa
        {
            get { return _iDEmpresa; }
            set
            {
                if (_iDEmpresa != value)
                {
                    ChangeTracker.RecordOriginalValue("IDEmpresa", _iDEmpresa);
                    // Skipped while deserializing, so that restoring the key never discards an
                    // Empresa reference restored from the same message.
                    if (!IsDeserializing)
                    {
						if (Empresa != null && Empresa.IDEmpresa != value)
                        {
							Empresa = null;
						}
					}
                    _iDEmpresa = value;
                    OnPropertyChanged("IDEmpresa");
                }
            }
        }
        private Nullable<long> _iDEmpresa;
    
        /// <summary>
        /// UsrCreacion and FechaCreacion, together with UsrModificacion and FechaModificacion
        /// below, are audit values. This class never fills them; it only tracks changes to whatever
        /// the caller writes.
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
        /// Non-nullable, so a client that was never given a date holds DateTime.MinValue here
        /// rather than null.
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
        private System.DateTime _fechaCreacion;
    
        /// <summary>
        /// Nullable, unlike the creation fields, so null is a valid stored value here and in
        /// FechaModificacion.
        /// </summary>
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
        private Nullable<long> _usrModificacion;
    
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
        private Nullable<System.DateTime> _fechaModificacion;
    
        /// <summary>
        /// Dato1 to Dato3 are nullable doubles and Dato4 to Dato6 are strings. No code in this
        /// class reads them; they are tracked like any other scalar.
        /// </summary>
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
        private Nullable<double> _dato1;
    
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
        private Nullable<double> _dato2;
    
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
        private Nullable<double> _dato3;
    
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
        /// Comparing byte[] with != compares references. Assigning a new array with the same bytes
        /// therefore still counts as a change, records the old array as the original and can mark
        /// the client Modified.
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
        /// A tracked flag only. Setting it moves the state to Modified like any scalar, but it does
        /// not set ChangeTracker.State to Deleted and does not trigger ClearNavigationProperties.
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
        /// Foreign key for CategoriaCliente, kept in line the same way as IDEmpresa, but compared
        /// with the category's IDCategoriaClienteRetail.
        /// </summary>
        [DataMember]
        public long? IDCategoriaCliente
        {
            get { return _iDCategoriaCliente; }
            set
            {
                if (_iDCategoriaCliente != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCategoriaCliente", _iDCategoriaCliente);
                    if (!IsDeserializing)
                    {
						if (CategoriaCliente != null && CategoriaCliente.IDCategoriaClienteRetail != value)
                        {
							CategoriaCliente = null;
						}
					}
                    _iDCategoriaCliente = value;
                    OnPropertyChanged("IDCategoriaCliente");
                }
            }
        }
        private Nullable<long> _iDCategoriaCliente;
    
        /// <summary>
        /// Stored form of CondicionIVA. Both the enum wrapper and direct writes go through this
        /// tracked setter, so either one records the original value.
        /// </summary>
        [DataMember]
        public int tCondicionIVA
        {
            get { return _tCondicionIVA; }
            set
            {
                if (_tCondicionIVA != value)
                {
                    ChangeTracker.RecordOriginalValue("tCondicionIVA", _tCondicionIVA);
                    _tCondicionIVA = value;
                    OnPropertyChanged("tCondicionIVA");
                }
            }
        }
        private int _tCondicionIVA;

        /// <summary>
        /// Sucursal donde se creó el cliente
        /// </summary>
        [DataMember]
        public long? IDSucursalCreacion
        {
            get { return _iDSucursalCreacion; }
            set
            {
                if (_iDSucursalCreacion != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursalCreacion", _iDSucursalCreacion);
                    // Same guard as IDEmpresa: outside deserialization, a new key that differs
                    // from SucursalCreacion.IDSucursal detaches SucursalCreacion before the field
                    // changes. That detachment clears this key through the fixup, and the
                    // assignment below then restores the new value.
                    if (!IsDeserializing)
                    {
                        if (SucursalCreacion != null && SucursalCreacion.IDSucursal != value)
                        {
                            SucursalCreacion = null;
                        }
                    }
                    _iDSucursalCreacion = value;
                    OnPropertyChanged("IDSucursalCreacion");
                }
            }
        }
        private Nullable<long> _iDSucursalCreacion;

        /// <summary>
        /// DatosEnvio and CondicionesFacturacion are plain tracked text that Validate leaves as
        /// they are.
        /// </summary>
        [DataMember]
        public string DatosEnvio
        {
            get { return _datosEnvio; }
            set
            {
                if (_datosEnvio != value)
                {
                    ChangeTracker.RecordOriginalValue("DatosEnvio", _datosEnvio);
                    _datosEnvio = value;
                    OnPropertyChanged("DatosEnvio");
                }
            }
        }
        private string _datosEnvio;

        [DataMember]
        public string CondicionesFacturacion
        {
            get { return _condicionesFacturacion; }
            set
            {
                if (_condicionesFacturacion != value)
                {
                    ChangeTracker.RecordOriginalValue("CondicionesFacturacion", _condicionesFacturacion);
                    _condicionesFacturacion = value;
                    OnPropertyChanged("CondicionesFacturacion");
                }
            }
        }
        private string _condicionesFacturacion;

        /// <summary>
        /// Stored form of EstadoAvisos as a short, written through the same tracked pattern.
        /// </summary>
        [DataMember]
        public short tEstadoAvisos
        {
            get { return _tEstadoAvisos; }
            set
            {
                if (_tEstadoAvisos != value)
                {
                    ChangeTracker.RecordOriginalValue("tEstadoAvisos", _tEstadoAvisos);
                    _tEstadoAvisos = value;
                    OnPropertyChanged("tEstadoAvisos");
                }
            }
        }
        private short _tEstadoAvisos;
    
        /// <summary>
        /// There is no range check here, so null, zero or negative day counts are stored as given.
        /// </summary>
        [DataMember]
        public int? LLamarCadaXDias
        {
            get { return _lLamarCadaXDias; }
            set
            {
                if (_lLamarCadaXDias != value)
                {
                    ChangeTracker.RecordOriginalValue("LLamarCadaXDias", _lLamarCadaXDias);
                    _lLamarCadaXDias = value;
                    OnPropertyChanged("LLamarCadaXDias");
                }
            }
        }
        private Nullable<int> _lLamarCadaXDias;

    #endregion

    #region Navigation Properties
    
        /// <summary>
        /// First of the collection navigations, which all share this shape. The getter creates an
        /// empty TrackableCollection on first read and attaches the fixup handler, so reading the
        /// property never yields null, even after null was assigned. Adding or removing items fires
        /// the handler, which keeps each item's back-reference and the tracker's collection records
        /// in step.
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
                    // Replacing the whole collection is refused while tracking is on, unless
                    // ManualPropertySet is raised. The swap fires no CollectionChanged, so it
                    // would record no additions or removals. With tracking off, any collection may
                    // be assigned.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    // The handler moves from the old collection to the new one, so the old
                    // instance no longer affects this client. Items already in the new collection
                    // are not fixed up, because no CollectionChanged fires for them.
                    if (_asuntosCliente != null)
                    {
                        _asuntosCliente.CollectionChanged -= FixupAsuntosCliente;
                    }
                    _asuntosCliente = value;
                    if (_asuntosCliente != null)
                    {
                        _asuntosCliente.CollectionChanged += FixupAsuntosCliente;
                    }
					// Only a notification is raised. The state stays as it is, since
					// OnNavigationPropertyChanged does not touch ChangeTracker.State.
					if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("AsuntosCliente");
                }
            }
        }
        private TrackableCollection<AsuntoCliente> _asuntosCliente;
    
        /// <summary>
        /// Like AsuntosCliente, with one addition: each item is subscribed to this client's
        /// ObjectStateChanging through its HandleCascadeDelete, so state changes of this client
        /// reach every suspension.
        /// </summary>
        [DataMember]
        public TrackableCollection<ClienteSuspenciones> ClientesSuspenciones
        {
            get
            {
                if (_clientesSuspenciones == null)
                {
                    _clientesSuspenciones = new TrackableCollection<ClienteSuspenciones>();
                    _clientesSuspenciones.CollectionChanged += FixupClientesSuspenciones;
                }
                return _clientesSuspenciones;
            }
            set
            {
                if (!ReferenceEquals(_clientesSuspenciones, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_clientesSuspenciones != null)
                    {
                        _clientesSuspenciones.CollectionChanged -= FixupClientesSuspenciones;
                        // Before the swap, each item of the old collection is unsubscribed; after
                        // it, each item of the new one is subscribed. Only current members follow
                        // this client's state changes.
                        foreach (var item in _clientesSuspenciones)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _clientesSuspenciones = value;
                    if (_clientesSuspenciones != null)
                    {
                        _clientesSuspenciones.CollectionChanged += FixupClientesSuspenciones;
                        foreach (var item in _clientesSuspenciones)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
					if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ClientesSuspenciones");
                }
            }
        }
        private TrackableCollection<ClienteSuspenciones> _clientesSuspenciones;

        /// <summary>
        /// Reference navigation. With ManualPropertySet off, the setter stores the new object, then
        /// FixupEmpresa moves this client between the two companies' Clientes lists, syncs
        /// IDEmpresa and records the original. With it on, only the field changes, and Clientes,
        /// IDEmpresa and the tracker are left untouched. Assigning the same object again is a no-op
        /// because of the ReferenceEquals check.
        /// </summary>
        [DataMember]
        public Empresa Empresa
        {
            get { return _empresa; }
            set
            {
                if (!ReferenceEquals(_empresa, value))
                {
                    // previousValue has to be taken before the field is overwritten, since
                    // FixupEmpresa needs it to take this client out of the old company's Clientes.
                    var previousValue = _empresa;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _empresa;
                    _empresa = value;
                    if (!ChangeTracker.ManualPropertySet) 
                    {
                        FixupEmpresa(previousValue);
						OnNavigationPropertyChanged("Empresa");
					}
                }
            }
        }
        private Empresa _empresa;
    
        [DataMember]
        public TrackableCollection<Factura> Facturas
        {
            get
            {
                if (_facturas == null)
                {
                    _facturas = new TrackableCollection<Factura>();
                    _facturas.CollectionChanged += FixupFacturas;
                }
                return _facturas;
            }
            set
            {
                if (!ReferenceEquals(_facturas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_facturas != null)
                    {
                        _facturas.CollectionChanged -= FixupFacturas;
                    }
                    _facturas = value;
                    if (_facturas != null)
                    {
                        _facturas.CollectionChanged += FixupFacturas;
                    }
					if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Facturas");
                }
            }
        }
        private TrackableCollection<Factura> _facturas;
    
        [DataMember]
        public TrackableCollection<Pedido> Pedidos
        {
            get
            {
                if (_pedidos == null)
                {
                    _pedidos = new TrackableCollection<Pedido>();
                    _pedidos.CollectionChanged += FixupPedidos;
                }
                return _pedidos;
            }
            set
            {
                if (!ReferenceEquals(_pedidos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_pedidos != null)
                    {
                        _pedidos.CollectionChanged -= FixupPedidos;
                    }
                    _pedidos = value;
                    if (_pedidos != null)
                    {
                        _pedidos.CollectionChanged += FixupPedidos;
                    }
					if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Pedidos");
                }
            }
        }
        private TrackableCollection<Pedido> _pedidos;
    
        [DataMember]
        public TrackableCollection<PrestamoMercaderia> PrestamosMercaderia
        {
            get
            {
                if (_prestamosMercaderia == null)
                {
                    _prestamosMercaderia = new TrackableCollection<PrestamoMercaderia>();
                    _prestamosMercaderia.CollectionChanged += FixupPrestamosMercaderia;
                }
                return _prestamosMercaderia;
            }
            set
            {
                if (!ReferenceEquals(_prestamosMercaderia, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_prestamosMercaderia != null)
                    {
                        _prestamosMercaderia.CollectionChanged -= FixupPrestamosMercaderia;
                    }
                    _prestamosMercaderia = value;
                    if (_prestamosMercaderia != null)
                    {
                        _prestamosMercaderia.CollectionChanged += FixupPrestamosMercaderia;
                    }
					if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("PrestamosMercaderia");
                }
            }
        }
        private TrackableCollection<PrestamoMercaderia> _prestamosMercaderia;
    
        [DataMember]
        public TrackableCollection<Remito> Remitos
        {
            get
            {
                if (_remitos == null)
                {
                    _remitos = new TrackableCollection<Remito>();
                    _remitos.CollectionChanged += FixupRemitos;
                }
                return _remitos;
            }
            set
            {
                if (!ReferenceEquals(_remitos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_remitos != null)
                    {
                        _remitos.CollectionChanged -= FixupRemitos;
                    }
                    _remitos = value;
                    if (_remitos != null)
                    {
                        _remitos.CollectionChanged += FixupRemitos;
                    }
					if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Remitos");
                }
            }
        }
        private TrackableCollection<Remito> _remitos;
    
        [DataMember]
        public TrackableCollection<ReservaMercaderia> ReservasMercaderia
        {
            get
            {
                if (_reservasMercaderia == null)
                {
                    _reservasMercaderia = new TrackableCollection<ReservaMercaderia>();
                    _reservasMercaderia.CollectionChanged += FixupReservasMercaderia;
                }
                return _reservasMercaderia;
            }
            set
            {
                if (!ReferenceEquals(_reservasMercaderia, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_reservasMercaderia != null)
                    {
                        _reservasMercaderia.CollectionChanged -= FixupReservasMercaderia;
                    }
                    _reservasMercaderia = value;
                    if (_reservasMercaderia != null)
                    {
                        _reservasMercaderia.CollectionChanged += FixupReservasMercaderia;
                    }
					if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ReservasMercaderia");
                }
            }
        }
        private TrackableCollection<ReservaMercaderia> _reservasMercaderia;
    
        [DataMember]
        public TrackableCollection<Vale> Vales
        {
            get
            {
                if (_vales == null)
                {
                    _vales = new TrackableCollection<Vale>();
                    _vales.CollectionChanged += FixupVales;
                }
                return _vales;
            }
            set
            {
                if (!ReferenceEquals(_vales, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_vales != null)
                    {
                        _vales.CollectionChanged -= FixupVales;
                    }
                    _vales = value;
                    if (_vales != null)
                    {
                        _vales.CollectionChanged += FixupVales;
                    }
					if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Vales");
                }
            }
        }
        private TrackableCollection<Vale> _vales;
    
        [DataMember]
        public TrackableCollection<Mailing> Mailings
        {
            get
            {
                if (_mailings == null)
                {
                    _mailings = new TrackableCollection<Mailing>();
                    _mailings.CollectionChanged += FixupMailings;
                }
                return _mailings;
            }
            set
            {
                if (!ReferenceEquals(_mailings, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_mailings != null)
                    {
                        _mailings.CollectionChanged -= FixupMailings;
                    }
                    _mailings = value;
                    if (_mailings != null)
                    {
                        _mailings.CollectionChanged += FixupMailings;
                    }
					if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Mailings");
                }
            }
        }
        private TrackableCollection<Mailing> _mailings;
    
        /// <summary>
        /// Same shape as Empresa, with FixupCategoriaCliente keeping IDCategoriaCliente and the
        /// category's Clientes list in step. CategoriaClienteReal filters this value by Habilitado.
        /// </summary>
        [DataMember]
        public CategoriaClienteRetail CategoriaCliente
        {
            get { return _categoriaCliente; }
            set
            {
                if (!ReferenceEquals(_categoriaCliente, value))
                {
                    var previousValue = _categoriaCliente;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _categoriaCliente;
                    _categoriaCliente = value;
                    if (!ChangeTracker.ManualPropertySet) 
                    {
                        FixupCategoriaCliente(previousValue);
						OnNavigationPropertyChanged("CategoriaCliente");
					}
                }
            }
        }
        private CategoriaClienteRetail _categoriaCliente;
    
        /// <summary>
        /// External accounts of this client, which ConectadoSistema scans by implementation name.
        /// </summary>
        [DataMember]
        public TrackableCollection<CuentaCliente> CuentasSistExterno
        {
            get
            {
                if (_cuentasSistExterno == null)
                {
                    _cuentasSistExterno = new TrackableCollection<CuentaCliente>();
                    _cuentasSistExterno.CollectionChanged += FixupCuentasSistExterno;
                }
                return _cuentasSistExterno;
            }
            set
            {
                if (!ReferenceEquals(_cuentasSistExterno, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_cuentasSistExterno != null)
                    {
                        _cuentasSistExterno.CollectionChanged -= FixupCuentasSistExterno;
                    }
                    _cuentasSistExterno = value;
                    if (_cuentasSistExterno != null)
                    {
                        _cuentasSistExterno.CollectionChanged += FixupCuentasSistExterno;
                    }
					if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("CuentasSistExterno");
                }
            }
        }
        private TrackableCollection<CuentaCliente> _cuentasSistExterno;

        /// <summary>
        /// Same shape as Empresa; FixupSucursalCreacion keeps IDSucursalCreacion and the branch's
        /// Clientes list in step.
        /// </summary>
        [DataMember]
        public Sucursal SucursalCreacion
        {
            get { return _sucursalCreacion; }
            set
            {
                if (!ReferenceEquals(_sucursalCreacion, value))
                {
                    var previousValue = _sucursalCreacion;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _sucursalCreacion;
                    _sucursalCreacion = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupSucursalCreacion(previousValue);
                        OnNavigationPropertyChanged("SucursalCreacion");
                    }
                }
            }
        }
        private Sucursal _sucursalCreacion;
    
        /// <summary>
        /// The property has the same name as its element type, so inside this class
        /// DocumentoFormularioOtros refers to the collection when used as a member.
        /// </summary>
        [DataMember]
        public TrackableCollection<DocumentoFormularioOtros> DocumentoFormularioOtros
        {
            get
            {
                if (_documentoFormularioOtros == null)
                {
                    _documentoFormularioOtros = new TrackableCollection<DocumentoFormularioOtros>();
                    _documentoFormularioOtros.CollectionChanged += FixupDocumentoFormularioOtros;
                }
                return _documentoFormularioOtros;
            }
            set
            {
                if (!ReferenceEquals(_documentoFormularioOtros, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_documentoFormularioOtros != null)
                    {
                        _documentoFormularioOtros.CollectionChanged -= FixupDocumentoFormularioOtros;
                    }
                    _documentoFormularioOtros = value;
                    if (_documentoFormularioOtros != null)
                    {
                        _documentoFormularioOtros.CollectionChanged += FixupDocumentoFormularioOtros;
                    }
					if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("DocumentoFormularioOtros");
                }
            }
        }
        private TrackableCollection<DocumentoFormularioOtros> _documentoFormularioOtros;
    
        /// <summary>
        /// Like ClientesSuspenciones: each receipt is subscribed to this client's
        /// ObjectStateChanging through HandleCascadeDelete, and the subscriptions move along when
        /// the collection is replaced.
        /// </summary>
        [DataMember]
        public TrackableCollection<Recibo> Recibos
        {
            get
            {
                if (_recibos == null)
                {
                    _recibos = new TrackableCollection<Recibo>();
                    _recibos.CollectionChanged += FixupRecibos;
                }
                return _recibos;
            }
            set
            {
                if (!ReferenceEquals(_recibos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_recibos != null)
                    {
                        _recibos.CollectionChanged -= FixupRecibos;
                        foreach (var item in _recibos)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _recibos = value;
                    if (_recibos != null)
                    {
                        _recibos.CollectionChanged += FixupRecibos;
                        foreach (var item in _recibos)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
					if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Recibos");
                }
            }
        }
        private TrackableCollection<Recibo> _recibos;
    
        /// <summary>
        /// Despite the singular name, this is a collection of Orden items, fixed up like the
        /// others.
        /// </summary>
        [DataMember]
        public TrackableCollection<Orden> Orden
        {
            get
            {
                if (_orden == null)
                {
                    _orden = new TrackableCollection<Orden>();
                    _orden.CollectionChanged += FixupOrden;
                }
                return _orden;
            }
            set
            {
                if (!ReferenceEquals(_orden, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_orden != null)
                    {
                        _orden.CollectionChanged -= FixupOrden;
                    }
                    _orden = value;
                    if (_orden != null)
                    {
                        _orden.CollectionChanged += FixupOrden;
                    }
					if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Orden");
                }
            }
        }
        private TrackableCollection<Orden> _orden;
    
        /// <summary>
        /// CUPON_PROMO, FacturasCompra, SALDOS_CALCULADOS and MOVIMIENTO_FIDELIZACION follow the
        /// AsuntosCliente shape, with no cascade subscription.
        /// </summary>
        [DataMember]
        public TrackableCollection<CuponPromo> CUPON_PROMO
        {
            get
            {
                if (_cUPON_PROMO == null)
                {
                    _cUPON_PROMO = new TrackableCollection<CuponPromo>();
                    _cUPON_PROMO.CollectionChanged += FixupCUPON_PROMO;
                }
                return _cUPON_PROMO;
            }
            set
            {
                if (!ReferenceEquals(_cUPON_PROMO, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_cUPON_PROMO != null)
                    {
                        _cUPON_PROMO.CollectionChanged -= FixupCUPON_PROMO;
                    }
                    _cUPON_PROMO = value;
                    if (_cUPON_PROMO != null)
                    {
                        _cUPON_PROMO.CollectionChanged += FixupCUPON_PROMO;
                    }
					if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("CUPON_PROMO");
                }
            }
        }
        private TrackableCollection<CuponPromo> _cUPON_PROMO;

        [DataMember]
        public TrackableCollection<FacturaCompra> FacturasCompra
        {
            get
            {
                if (_facturasCompra == null)
                {
                    _facturasCompra = new TrackableCollection<FacturaCompra>();
                    _facturasCompra.CollectionChanged += FixupFacturasCompra;
                }
                return _facturasCompra;
            }
            set
            {
                if (!ReferenceEquals(_facturasCompra, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_facturasCompra != null)
                    {
                        _facturasCompra.CollectionChanged -= FixupFacturasCompra;
                    }
                    _facturasCompra = value;
                    if (_facturasCompra != null)
                    {
                        _facturasCompra.CollectionChanged += FixupFacturasCompra;
                    }
					if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("FacturasCompra");
                }
            }
        }
        private TrackableCollection<FacturaCompra> _facturasCompra;

        [DataMember]
        public TrackableCollection<SaldosCalculado> SALDOS_CALCULADOS
        {
            get
            {
                if (_sALDOS_CALCULADOS == null)
                {
                    _sALDOS_CALCULADOS = new TrackableCollection<SaldosCalculado>();
                    _sALDOS_CALCULADOS.CollectionChanged += FixupSALDOS_CALCULADOS;
                }
                return _sALDOS_CALCULADOS;
            }
            set
            {
                if (!ReferenceEquals(_sALDOS_CALCULADOS, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_sALDOS_CALCULADOS != null)
                    {
                        _sALDOS_CALCULADOS.CollectionChanged -= FixupSALDOS_CALCULADOS;
                    }
                    _sALDOS_CALCULADOS = value;
                    if (_sALDOS_CALCULADOS != null)
                    {
                        _sALDOS_CALCULADOS.CollectionChanged += FixupSALDOS_CALCULADOS;
                    }
					if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("SALDOS_CALCULADOS");
                }
            }
        }
        private TrackableCollection<SaldosCalculado> _sALDOS_CALCULADOS;

        [DataMember]
        public TrackableCollection<MovimientoFidelizacion> MOVIMIENTO_FIDELIZACION
        {
            get
            {
                if (_mOVIMIENTO_FIDELIZACION == null)
                {
                    _mOVIMIENTO_FIDELIZACION = new TrackableCollection<MovimientoFidelizacion>();
                    _mOVIMIENTO_FIDELIZACION.CollectionChanged += FixupMOVIMIENTO_FIDELIZACION;
                }
                return _mOVIMIENTO_FIDELIZACION;
            }
            set
            {
                if (!ReferenceEquals(_mOVIMIENTO_FIDELIZACION, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_mOVIMIENTO_FIDELIZACION != null)
                    {
                        _mOVIMIENTO_FIDELIZACION.CollectionChanged -= FixupMOVIMIENTO_FIDELIZACION;
                    }
                    _mOVIMIENTO_FIDELIZACION = value;
                    if (_mOVIMIENTO_FIDELIZACION != null)
                    {
                        _mOVIMIENTO_FIDELIZACION.CollectionChanged += FixupMOVIMIENTO_FIDELIZACION;
                    }
					if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("MOVIMIENTO_FIDELIZACION");
                }
            }
        }
        private TrackableCollection<MovimientoFidelizacion> _mOVIMIENTO_FIDELIZACION;

    #endregion

    #region Change Tracking

        /// <summary>
        /// Called by every scalar setter after the field changes. Added and Deleted are kept, so a
        /// new client stays an insert and a deleted one stays a delete; any other state, such as
        /// Unchanged, becomes Modified. This runs whether or not tracking is enabled. The event
        /// reaches only handlers attached through INotifyPropertyChanged.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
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
        /// Navigation changes raise PropertyChanged but leave the state alone. The fixup methods
        /// record them through OriginalValues and the collection records instead.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Explicit implementation: handlers can be attached only through an INotifyPropertyChanged
        /// reference. They are stored in _propertyChanged, which both notification methods invoke.
        /// </summary>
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
    
        /// <summary>
        /// This has no DataMember, so subscribers are not serialized and a deserialized client
        /// starts with none.
        /// </summary>
        private event PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Created lazily by the ChangeTracker getter; that property's DataMember carries it over
        /// serialization.
        /// </summary>
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// Creating the tracker on first read and hooking HandleObjectStateChanging gives every
        /// client a tracker whose move to Deleted clears its navigations, even if none was ever
        /// assigned. Most setters read this property, so merely setting a value creates the
        /// tracker.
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
            // Replacing the tracker moves the HandleObjectStateChanging subscription from the old
            // tracker to the new one. Null is accepted, and the next read of ChangeTracker then
            // builds a fresh tracker.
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
    
        /// <summary>
        /// Reacts to this client's own state changes. On a move to Deleted it clears every
        /// navigation; the reference navigations set to null also clear IDEmpresa,
        /// IDCategoriaCliente and IDSucursalCreacion through their fixups. Any other new state is
        /// ignored.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// When attached to another object's ObjectStateChanging, as this class does with its
        /// suspensions and receipts, it marks this client deleted once that object moves to
        /// Deleted. Other states are ignored.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
    
        /// <summary>
        /// True only between OnDeserializingMethod and OnDeserializedMethod. While it is set, the
        /// fixup methods return at once and the key setters skip detaching navigations, so the
        /// graph is rebuilt as received.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        /// <summary>
        /// Ends the deserializing window and then enables tracking. Every client that finishes
        /// deserialization is therefore tracked, whatever the serialized tracker held for
        /// ChangeTrackingEnabled.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Detaches this client from every related object. Clear is called on each collection,
        /// which raises its CollectionChanged so the handler runs. Reference navigations are set to
        /// null through their setters, which run the reference fixups and clear the matching keys.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            AsuntosCliente.Clear();
            ClientesSuspenciones.Clear();
            Empresa = null;
            Facturas.Clear();
            Pedidos.Clear();
            PrestamosMercaderia.Clear();
            Remitos.Clear();
            ReservasMercaderia.Clear();
            Vales.Clear();
            Mailings.Clear();
            CategoriaCliente = null;
            CuentasSistExterno.Clear();
            SucursalCreacion = null;
            DocumentoFormularioOtros.Clear();
            Recibos.Clear();
            Orden.Clear();
            CUPON_PROMO.Clear();
            FacturasCompra.Clear();
            SALDOS_CALCULADOS.Clear();
            MOVIMIENTO_FIDELIZACION.Clear();
        }

    #endregion

    #region Association Fixup
    
        /// <summary>
        /// Keeps both sides of the Empresa link consistent after the setter has stored the new
        /// value. It works in three steps: leave the old company's Clientes, join the new company's
        /// Clientes and copy its key, then reconcile the tracker's original value. skipKeys lets a
        /// caller keep IDEmpresa when Empresa becomes null. Every call in this class uses the
        /// default false, so clearing the navigation also clears the key.
        /// </summary>
        private void FixupEmpresa(Empresa previousValue, bool skipKeys = false)
        {
            // During deserialization the graph is taken as received and nothing is adjusted.
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Clientes.Contains(this))
            {
                previousValue.Clientes.Remove(this);
            }

            if (Empresa != null)
            {
                // The client is added only when absent, so repeated fixups never list it twice in
                // Empresa.Clientes.
                if (!Empresa.Clientes.Contains(this))
                {
                    Empresa.Clientes.Add(this);
                }
                // Writing the key through the IDEmpresa setter keeps the navigation, because that
                // setter clears Empresa only when the keys differ. Trace: assigning a company
                // whose IDEmpresa is 7 makes this call set IDEmpresa to 7; the check there sees 7
                // equal to 7, and Empresa stays.
                IDEmpresa = Empresa.IDEmpresa;
            }
            else if (!skipKeys)
            {
                IDEmpresa = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // OriginalValues holds objects, so == compares references. If the object now
                // assigned is the one already recorded as original, the change has been undone and
                // the entry is removed; otherwise the previous company is passed to
                // RecordOriginalValue. Trace: a client tracked with company A is set to B, and A
                // is recorded. Setting A again finds A recorded and removes the entry, leaving no
                // pending Empresa change.
                if (ChangeTracker.OriginalValues.ContainsKey("Empresa")
                    && (ChangeTracker.OriginalValues["Empresa"] == Empresa))
                {
                    ChangeTracker.OriginalValues.Remove("Empresa");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Empresa", previousValue);
                }
                // A related object reached through a tracked client is made tracked too, so later
                // edits to it are also recorded.
                if (Empresa != null && !Empresa.ChangeTracker.ChangeTrackingEnabled)
                {
                    Empresa.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Mirror of FixupEmpresa for the category. Membership moves between the categories'
        /// Clientes lists, the key comes from IDCategoriaClienteRetail, and the same original-value
        /// reconciliation applies under "CategoriaCliente".
        /// </summary>
        private void FixupCategoriaCliente(CategoriaClienteRetail previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Clientes.Contains(this))
            {
                previousValue.Clientes.Remove(this);
            }

            if (CategoriaCliente != null)
            {
                if (!CategoriaCliente.Clientes.Contains(this))
                {
                    CategoriaCliente.Clientes.Add(this);
                }
                IDCategoriaCliente = CategoriaCliente.IDCategoriaClienteRetail;
            }
            else if (!skipKeys)
            {
                IDCategoriaCliente = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("CategoriaCliente")
                    && (ChangeTracker.OriginalValues["CategoriaCliente"] == CategoriaCliente))
                {
                    ChangeTracker.OriginalValues.Remove("CategoriaCliente");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("CategoriaCliente", previousValue);
                }
                if (CategoriaCliente != null && !CategoriaCliente.ChangeTracker.ChangeTrackingEnabled)
                {
                    CategoriaCliente.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Mirror of FixupEmpresa for the creating branch: membership in Sucursal.Clientes,
        /// IDSucursalCreacion taken from IDSucursal, and the original value kept under
        /// "SucursalCreacion".
        /// </summary>
        private void FixupSucursalCreacion(Sucursal previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Clientes.Contains(this))
            {
                previousValue.Clientes.Remove(this);
            }

            if (SucursalCreacion != null)
            {
                if (!SucursalCreacion.Clientes.Contains(this))
                {
                    SucursalCreacion.Clientes.Add(this);
                }
                IDSucursalCreacion = SucursalCreacion.IDSucursal;
            }
            else if (!skipKeys)
            {
                IDSucursalCreacion = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("SucursalCreacion")
                    && (ChangeTracker.OriginalValues["SucursalCreacion"] == SucursalCreacion))
                {
                    ChangeTracker.OriginalValues.Remove("SucursalCreacion");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("SucursalCreacion", previousValue);
                }
                if (SucursalCreacion != null && !SucursalCreacion.ChangeTracker.ChangeTrackingEnabled)
                {
                    SucursalCreacion.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Handler for AsuntosCliente and the pattern for the one-to-many handlers below. Added
        /// items get their Cliente set to this client; when tracking is on, they are also made
        /// tracked and recorded as additions under the property name. Removed items are recorded as
        /// removals, and their Cliente is cleared only if it still points here.
        /// </summary>
        private void FixupAsuntosCliente(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            // NewItems is null for a pure removal and OldItems is null for a pure addition, so
            // each block runs only when its side has items. A replace runs both.
            if (e.NewItems != null)
            {
                foreach (AsuntoCliente item in e.NewItems)
                {
                    // Set unconditionally, so an item taken from another client's collection now
                    // points to this one.
                    item.Cliente = this;
                    // Tracking of the added item and the addition record happen only when this
                    // client is tracked; the back-reference above is set either way.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("AsuntosCliente", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (AsuntoCliente item in e.OldItems)
                {
                    // If the item already points to a different client, that link is left as it
                    // is; only a back-reference to this client is cleared.
                    if (ReferenceEquals(item.Cliente, this))
                    {
                        item.Cliente = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("AsuntosCliente", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same as FixupAsuntosCliente, plus the cascade subscription. Each added suspension's
        /// HandleCascadeDelete is attached to this client's ObjectStateChanging and detached when
        /// it leaves. The subscription sits outside the tracking check, so it is made even with
        /// tracking off.
        /// </summary>
        private void FixupClientesSuspenciones(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (ClienteSuspenciones item in e.NewItems)
                {
                    item.Cliente = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ClientesSuspenciones", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ClienteSuspenciones item in e.OldItems)
                {
                    if (ReferenceEquals(item.Cliente, this))
                    {
                        item.Cliente = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ClientesSuspenciones", item);
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupAsuntosCliente for Factura items, recorded under "Facturas", with no
        /// cascade subscription.
        /// </summary>
        private void FixupFacturas(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (Factura item in e.NewItems)
                {
                    item.Cliente = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Facturas", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Factura item in e.OldItems)
                {
                    if (ReferenceEquals(item.Cliente, this))
                    {
                        item.Cliente = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Facturas", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same steps for Pedido items under "Pedidos"; removed orders keep any link they already
        /// have to another client.
        /// </summary>
        private void FixupPedidos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (Pedido item in e.NewItems)
                {
                    item.Cliente = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Pedidos", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Pedido item in e.OldItems)
                {
                    if (ReferenceEquals(item.Cliente, this))
                    {
                        item.Cliente = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Pedidos", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same steps for PrestamoMercaderia items under "PrestamosMercaderia".
        /// </summary>
        private void FixupPrestamosMercaderia(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (PrestamoMercaderia item in e.NewItems)
                {
                    item.Cliente = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PrestamosMercaderia", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (PrestamoMercaderia item in e.OldItems)
                {
                    if (ReferenceEquals(item.Cliente, this))
                    {
                        item.Cliente = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PrestamosMercaderia", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same steps for Remito items under "Remitos".
        /// </summary>
        private void FixupRemitos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (Remito item in e.NewItems)
                {
                    item.Cliente = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Remitos", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Remito item in e.OldItems)
                {
                    if (ReferenceEquals(item.Cliente, this))
                    {
                        item.Cliente = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Remitos", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same steps for ReservaMercaderia items under "ReservasMercaderia".
        /// </summary>
        private void FixupReservasMercaderia(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (ReservaMercaderia item in e.NewItems)
                {
                    item.Cliente = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ReservasMercaderia", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ReservaMercaderia item in e.OldItems)
                {
                    if (ReferenceEquals(item.Cliente, this))
                    {
                        item.Cliente = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ReservasMercaderia", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same steps for Vale items under "Vales".
        /// </summary>
        private void FixupVales(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (Vale item in e.NewItems)
                {
                    item.Cliente = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Vales", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Vale item in e.OldItems)
                {
                    if (ReferenceEquals(item.Cliente, this))
                    {
                        item.Cliente = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Vales", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Many-to-many counterpart: a mailing holds its own Clientes list instead of a single
        /// Cliente. Adding a mailing here adds this client to that list when absent, and removing
        /// it takes this client out. The Contains checks prevent a duplicate entry when the
        /// mailing's side has already added this client.
        /// </summary>
        private void FixupMailings(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (Mailing item in e.NewItems)
                {
                    if (!item.Clientes.Contains(this))
                    {
                        item.Clientes.Add(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Mailings", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Mailing item in e.OldItems)
                {
                    if (item.Clientes.Contains(this))
                    {
                        item.Clientes.Remove(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Mailings", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupAsuntosCliente for CuentaCliente items under "CuentasSistExterno",
        /// the list ConectadoSistema reads.
        /// </summary>
        private void FixupCuentasSistExterno(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (CuentaCliente item in e.NewItems)
                {
                    item.Cliente = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("CuentasSistExterno", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (CuentaCliente item in e.OldItems)
                {
                    if (ReferenceEquals(item.Cliente, this))
                    {
                        item.Cliente = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("CuentasSistExterno", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same steps for DocumentoFormularioOtros items under "DocumentoFormularioOtros".
        /// </summary>
        private void FixupDocumentoFormularioOtros(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (DocumentoFormularioOtros item in e.NewItems)
                {
                    item.Cliente = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("DocumentoFormularioOtros", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (DocumentoFormularioOtros item in e.OldItems)
                {
                    if (ReferenceEquals(item.Cliente, this))
                    {
                        item.Cliente = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("DocumentoFormularioOtros", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Like FixupClientesSuspenciones: receipts are linked, recorded under "Recibos", and
        /// attached to or detached from this client's ObjectStateChanging through
        /// HandleCascadeDelete, whether or not tracking is on.
        /// </summary>
        private void FixupRecibos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (Recibo item in e.NewItems)
                {
                    item.Cliente = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Recibos", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Recibo item in e.OldItems)
                {
                    if (ReferenceEquals(item.Cliente, this))
                    {
                        item.Cliente = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Recibos", item);
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        /// <summary>
        /// Same steps for Orden items under "Orden".
        /// </summary>
        private void FixupOrden(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (Orden item in e.NewItems)
                {
                    item.Cliente = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Orden", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Orden item in e.OldItems)
                {
                    if (ReferenceEquals(item.Cliente, this))
                    {
                        item.Cliente = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Orden", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same steps for CuponPromo items under "CUPON_PROMO".
        /// </summary>
        private void FixupCUPON_PROMO(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (CuponPromo item in e.NewItems)
                {
                    item.Cliente = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("CUPON_PROMO", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (CuponPromo item in e.OldItems)
                {
                    if (ReferenceEquals(item.Cliente, this))
                    {
                        item.Cliente = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("CUPON_PROMO", item);
                    }
                }
            }
        }

        /// <summary>
        /// Same steps for FacturaCompra items under "FacturasCompra".
        /// </summary>
        private void FixupFacturasCompra(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (FacturaCompra item in e.NewItems)
                {
                    item.Cliente = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("FacturasCompra", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (FacturaCompra item in e.OldItems)
                {
                    if (ReferenceEquals(item.Cliente, this))
                    {
                        item.Cliente = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("FacturasCompra", item);
                    }
                }
            }
        }

        /// <summary>
        /// Same steps for SaldosCalculado items under "SALDOS_CALCULADOS".
        /// </summary>
        private void FixupSALDOS_CALCULADOS(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (SaldosCalculado item in e.NewItems)
                {
                    item.Cliente = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("SALDOS_CALCULADOS", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (SaldosCalculado item in e.OldItems)
                {
                    if (ReferenceEquals(item.Cliente, this))
                    {
                        item.Cliente = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SALDOS_CALCULADOS", item);
                    }
                }
            }
        }

        /// <summary>
        /// Same steps for MovimientoFidelizacion items under "MOVIMIENTO_FIDELIZACION"; this is the
        /// last handler, matching the last collection cleared in ClearNavigationProperties.
        /// </summary>
        private void FixupMOVIMIENTO_FIDELIZACION(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (MovimientoFidelizacion item in e.NewItems)
                {
                    item.Cliente = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("MOVIMIENTO_FIDELIZACION", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (MovimientoFidelizacion item in e.OldItems)
                {
                    if (ReferenceEquals(item.Cliente, this))
                    {
                        item.Cliente = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("MOVIMIENTO_FIDELIZACION", item);
                    }
                }
            }
        }

    #endregion

    // INICIO_ZONA_PROTEGIDA(MEMBERSMETHODS)
        public override int GetHashCode()
        {
            // A positive key, cast to int, is the hash, so two instances with the same key hash
            // alike. A key of zero or less falls back to the reference-based hash of object. The
            // hash therefore changes when an unsaved client first gets a positive IDCliente.
            if (ID > 0)
                return (int)ID;
            return base.GetHashCode();
        }

        /// <summary>
        /// Enum view over tCondicionIVA. The cast accepts any int, so a stored value with no
        /// matching CondicionIVA member still comes back as that number. Setting goes through the
        /// tracked tCondicionIVA setter.
        /// </summary>
        public CondicionIVA CondicionIVA
        {
            get
            {
                return (CondicionIVA)tCondicionIVA;
            }
            set
            {
                tCondicionIVA=(int)value;
            }
        }
        

        /// <summary>
        /// Enum view over tEstadoAvisos. The short is cast both ways, and writes are tracked
        /// through tEstadoAvisos.
        /// </summary>
        public ClienteEstadoAvisos EstadoAvisos
        {
            get
            {
                return (ClienteEstadoAvisos)tEstadoAvisos;
            }
            set
            {
                tEstadoAvisos = (short)value;
            }
        }
        
        /// <summary>
        /// Normalizes text fields and then checks the name. Each assignment goes through the
        /// tracked setter, so a value changed by normalization records its original and can mark
        /// the client Modified; values that stay the same cause nothing. Being virtual, subclasses
        /// can override it.
        /// </summary>
        public virtual void Validate()
        {
            Nombre = StringUtils.FixTildesInvertidos(StringUtils.TrimOrEmpty(Nombre));
            Notas = StringUtils.FixTildesInvertidos(StringUtils.TrimOrEmpty(Notas));
            NumeroRegistroImpositivo = StringUtils.TrimOrEmpty(NumeroRegistroImpositivo);
            EmpresaCliente = StringUtils.FixTildesInvertidos(StringUtils.TrimOrEmpty(EmpresaCliente));

            // After the trimming above, blank company text and a blank tax number end up null
            // instead of empty.
            if (StringUtils.IsNullOrWhiteSpace(EmpresaCliente)) EmpresaCliente = null;
            if (StringUtils.IsNullOrWhiteSpace(NumeroRegistroImpositivo)) NumeroRegistroImpositivo = null;

            // Checked last, on the normalized Nombre. An empty name fails with
            // InvalidPropertyValueException naming "Nombre", after the other fields have already
            // been rewritten.
            if (string.IsNullOrEmpty(Nombre)) throw new InvalidPropertyValueException(this, "Nombre");
        }

        /// <summary>
        /// The base client declares no unique keys and returns a new empty list on each call;
        /// overrides may supply constraints.
        /// </summary>
        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return new List<UniqueConstraint> { };
        }
        
        /// <summary>
        /// Equality is delegated to STEntityExtensions.IsEntityEqual and is paired with the
        /// key-based GetHashCode above.
        /// </summary>
        public override bool Equals(object o)
        {
            return STEntityExtensions.IsEntityEqual(this, o);
        }

        /// <summary>
        /// Returns Nombre as stored, which is null for a client that has none yet.
        /// </summary>
        public override string ToString()
        {
            return Nombre;
        }

        /// <summary>
        /// Display name chosen by runtime type: NombreApellido for ClienteRetail, EmpresaCliente
        /// for ClienteMayorista, and Nombre otherwise. ClienteRetail is tested first, so it decides
        /// for any object that passes both tests.
        /// </summary>
        public string FullNombre
        {
            get
            {
                if(this is ClienteRetail) return (this as ClienteRetail).NombreApellido;
                else if(this is ClienteMayorista) return EmpresaCliente;
                else return Nombre;
            }
        }

        /// <summary>
        /// Identifier chosen by the same type tests: DocumentoIdentidad for retail,
        /// NumeroRegistroImpositivo for wholesale (which Validate may have set to null), and Nombre
        /// for any other type.
        /// </summary>
        public string Identificador
        {
            get
            {
                if (this is ClienteRetail) return (this as ClienteRetail).DocumentoIdentidad;
                else if (this is ClienteMayorista) return NumeroRegistroImpositivo;
                else return Nombre;
            }
        }

        /// <summary>
        /// The assigned category, or null when none is set or its Habilitado is false, so callers
        /// never receive a disabled category from this property.
        /// </summary>
        public CategoriaClienteRetail CategoriaClienteReal
        {
            get
            {
                if (CategoriaCliente == null) return null;
                if (CategoriaCliente.Habilitado == false) return null;
                return CategoriaCliente; 
            }
        }

        /// <summary>
        /// Joins the two phones with a slash when Telefono2 is not blank. Trace: "111" and "222"
        /// give "111/222"; "111" and null give "111"; null and "222" give "/222", because string
        /// concatenation treats the null first phone as empty.
        /// </summary>
        public string Telefonos
        {
            get
            {
                var tel = Telefono1;
                if (!StringUtils.IsNullOrWhiteSpace(Telefono2)) tel += "/" + Telefono2;
                return tel;
            }
        }

        /// <summary>
        /// Permite agregar propiedades en forma dinámica.
        /// Se usa para agregar propiedades para la interacción con sistemas externos.
        /// </summary>
        private Dictionary<string, object> Properties { get; set; }

        /// <returns>Retorna si el cliente está conectado con el sistema especifico</returns>
        public bool ConectadoSistema(string nombreSistema)
        {
            // A null name becomes empty, and every string starts with the empty string, so a null
            // or empty name returns true whenever the client has at least one external account.
            // Otherwise the test is a case-insensitive prefix match on the account's
            // SistemaExterno.Implementacion; for example, "abc" matches an implementation
            // "ABCDEF".
            nombreSistema = nombreSistema ?? "";
            nombreSistema = nombreSistema.ToUpper();

            foreach (var cuenta in CuentasSistExterno)
            {
                // Stops at the first account whose implementation name starts with the requested
                // prefix. An empty CuentasSistExterno gives false.
                if (cuenta.SistemaExterno.Implementacion.ToUpper().StartsWith(nombreSistema)) return true;
            }
            return false;
        }

        /// <summary>
        /// Stores the property in the per-instance Properties dictionary under its upper-cased Key,
        /// creating the dictionary on first use. Keys that differ only in case collide, and a
        /// repeat throws BusinessException with the key in the message. The dictionary has no
        /// DataMember, so these values are not serialized with the client.
        /// </summary>
        public void AddPropiedadExterna(PropiedadExternaFactura prop)
        {
            if (Properties == null)
                Properties = new Dictionary<string, object>(10);
            // Upper-casing here, in ContainsPropiedadExterna and in ValorPropiedadExterna is what
            // makes all three lookups agree regardless of the caller's casing.
            string key = prop.Key.ToUpper();
            if (!Properties.ContainsKey(key))
                Properties.Add(key, prop);
            else
                throw new Commons.Exceptions.BusinessException("Propiedad " + key + " ya agregada");
        }

        /// <summary>
        /// Looks up the upper-cased Key only. Returns false when nothing has been added or after
        /// ClearPropiedadesExternas.
        /// </summary>
        public bool ContainsPropiedadExterna(PropiedadExternaFactura prop)
        {
            if (Properties == null)
                return false;
            string key = prop.Key.ToUpper();
            return Properties.ContainsKey(key);
        }

        /// <summary>
        /// Drops the whole dictionary; the next AddPropiedadExterna creates a new one.
        /// </summary>
        public void ClearPropiedadesExternas()
        {
            this.Properties = null;
        }

        /// <summary>
        /// Looks up an entry by system name and property name joined with a dot and upper-cased. It
        /// matches an entry only if that entry's Key, upper-cased, equals the joined string.
        /// </summary>
        public PropiedadExternaFactura ValorPropiedadExterna(string nombreSistema, string nombrePropiedad)
        {
            if (Properties == null)
                return null;
            // Trace: ("abc", "x") searches "ABC.X"; a null system name gives ".X", since
            // concatenation treats null as empty.
            string key = (nombreSistema + "." + nombrePropiedad).ToUpper();
            // Returns null when nothing has been added, when the key is absent, or when the stored
            // object is not a PropiedadExternaFactura.
            if (Properties.ContainsKey(key))
                return Properties[key] as PropiedadExternaFactura;


            return null;
        }

        /// <summary>
        /// Localized text from EntitiesFields.Property_Suspendido when suspended; otherwise an
        /// empty string rather than null.
        /// </summary>
        public string SuspendidoString
        {
            get
            {
                if (Suspendido) return EntitiesFields.Property_Suspendido;
                else return "";
            }
        }

        /// <summary>
        /// Address chosen by runtime type: Direccion for ClienteRetail, FirstDireccionFacturacion
        /// for ClienteMayorista, and null for any other type.
        /// </summary>
        public Direccion GetDireccion()
        {
            var cr = this as ClienteRetail;
            if (cr != null) return cr.Direccion;

            var cm = this as ClienteMayorista;
            if (cm != null) return cm.FirstDireccionFacturacion;
            return null;
        }


        /// <summary>
        /// Plain auto-property with no DataMember and no change tracking. It is lost on
        /// serialization, and setting it never marks the client Modified; nothing in this class
        /// fills it.
        /// </summary>
        public double CategoriaClienteRetailDescuento
        {
            get;
            set;
        }

        /// <summary>
        /// Like CategoriaClienteRetailDescuento, an untracked, unserialized value that callers must
        /// set themselves.
        /// </summary>
        public ListaPrecio CategoriaClienteRetailListaPrecios
        {
            get;
            set;
        }
// FIN_ZONA_PROTEGIDA
    }
}
// INICIO_ZONA_PROTEGIDA(CODIGOADIC)
// FIN_ZONA_PROTEGIDA
