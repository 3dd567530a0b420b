/*
 * Holds one company record as a serializable data contract that keeps its own change log. Scalar
 * setters record the prior value in ChangeTracker and, through OnPropertyChanged, move the entity
 * to Modified. Foreign-key setters and single-reference setters keep each other in step, and the
 * private Fixup methods add or remove this company in the related object's back collection.
 * Collection properties are created on first read and wired to Fixup handlers that link, track and
 * log each added or removed item. OnDeserializing/OnDeserialized bracket a serializer read so the
 * fixups stay idle, and a move to Deleted clears every navigation property or cascades the delete
 * to dependants.
 */
namespace MileLio.Entities
{
    #region Namespaces
    using MileLio.Commons.Exceptions.Validation;
    using MileLio.Commons.Interfaces;
    using MileLio.Commons.Utils;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    #endregion
    
    // These KnownType entries let the data contract serializer accept these related types wherever
    // they appear in the object graph reached from a company. IsReference = true on the contract
    // keeps object identity, so the back references the Fixup methods create (an item's Empresa
    // pointing here while this company lists the item) serialize as references rather than endless
    // nesting. A new navigation type must be added to this list, or the serializer rejects graphs
    // that contain it.
    [KnownType(typeof(Cliente))]
    [KnownType(typeof(ConfiguracionCodBarras))]
    [KnownType(typeof(Direccion))]
    [KnownType(typeof(Documento))]
    [KnownType(typeof(GrupoComercial))]
    [KnownType(typeof(Imagen))]
    [KnownType(typeof(Impuesto))]
    [KnownType(typeof(ListaPrecio))]
    [KnownType(typeof(Moneda))]
    [KnownType(typeof(IndiceValor))]
    [KnownType(typeof(Liquidacion))]
    [KnownType(typeof(Mailing))]
    [KnownType(typeof(Notificacion))]
    [KnownType(typeof(PlanPagos))]
    [KnownType(typeof(ProductoEmpresa))]
    [KnownType(typeof(SKUEmpresa))]
    [KnownType(typeof(Sucursal))]
    [KnownType(typeof(TarjetaFidelizacion))]
    [KnownType(typeof(VariableNegocio))]
    [KnownType(typeof(ConfiguracionContableEmpresa))]
    [KnownType(typeof(ConfiguracionContableTarjetaCredito))]
    [KnownType(typeof(ConfiguracionContableUnidadGestion))]
    [KnownType(typeof(ImpuestoEmpresa))]
    [KnownType(typeof(TipoMovimientoCajaEmpresa))]
    [KnownType(typeof(TipoMedioPagoEmpresa))]
    [KnownType(typeof(Pais))]
    [KnownType(typeof(ConfiguracionContableVale))]
    [KnownType(typeof(TipoDocumentoIdentidad))]
    [KnownType(typeof(CuentaContable))]
    [KnownType(typeof(Promocion))]
    [KnownType(typeof(PromocionesGrupo))]
    [KnownType(typeof(TerminoPagoEmpresa))]
    [KnownType(typeof(TerminoPago))]
    [KnownType(typeof(SistemaExterno))]
    [KnownType(typeof(ConfContableEmpresaGen))]
    [KnownType(typeof(SaldosCalculado))]
    [KnownType(typeof(MovimientoFidelizacion))]
    [KnownType(typeof(Proveedor))]
    [DataContract(IsReference = true)]
    public class Empresa: IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity, IEmpresa
    {
        #region Primitive Properties	
    
        // Read-only alias of the key, excluded from serialization because IDEmpresa already
        // carries the same field. GetHashCode reads the key through this alias.
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDEmpresa; } 
        }

        // Static name of the key property, for callers that have the type but no instance. The
        // string must stay equal to the IDEmpresa property name for any lookup by name to find it.
        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDEmpresa"; }
        }

        // Instance form of StaticIDPropertyName, returning the same text, so code holding only an
        // instance can find the key by name.
        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDEmpresa"; }
        }

        // Reports that the key is a single property (IDEmpresa) rather than a composite; the
        // instance twin below returns the same constant.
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

        // Primary key. Unlike the other scalar setters it records no original value. Once tracking
        // is on, it may change only while the entity is in the Added state.
        [DataMember]
        public long IDEmpresa
        {
            get { return _iDEmpresa; }
            set
            {
                // An equal value returns at once, so re-assigning the current key never throws,
                // even on a tracked, unchanged entity.
                if (_iDEmpresa != value)
                {
                    // The guard applies only when tracking is enabled and the state is not Added.
                    // An untracked entity, or one being inserted, may still get its key, for
                    // example from an identity value after save.
                    if(ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDEmpresa' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDEmpresa = value;
                    // OnPropertyChanged also moves a non-Added, non-Deleted entity to Modified,
                    // even while tracking is off.
                    OnPropertyChanged("IDEmpresa");
                }
            }
        }
        private long _iDEmpresa;
    
        // Plain scalar pattern used by the properties that follow: skip equal values, log the old
        // value under the property name, store the new one, then notify. Validate trims this value
        // and rejects it when empty, and GetUniqueKeyProperties treats it as unique.
        [DataMember]
        public string Codigo
        {
            get { return _codigo; }
            set
            {
                if (_codigo != value)
                {
                    // The old value is captured before the field is overwritten; swapping these
                    // two lines would log the new value as the original.
                    ChangeTracker.RecordOriginalValue("Codigo", _codigo);
                    _codigo = value;
                    OnPropertyChanged("Codigo");
                }
            }
        }
        private string _codigo;
    
        // Scalar with the same record-and-notify setter; Validate trims it and requires it
        // non-empty, and it is a second, separate unique key next to Codigo.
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
    
        // Ordinary tracked text value with no validation or cross-property rule in this class.
        [DataMember]
        public string RazonSocial
        {
            get { return _razonSocial; }
            set
            {
                if (_razonSocial != value)
                {
                    ChangeTracker.RecordOriginalValue("RazonSocial", _razonSocial);
                    _razonSocial = value;
                    OnPropertyChanged("RazonSocial");
                }
            }
        }
        private string _razonSocial;
    
        // Tracked text that Validate trims, turning null into the trimmed-or-empty result, but
        // that is never required.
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
    
        // Tracked flag. The constructor assigns false, which equals the field default, so that
        // assignment makes no change.
        [DataMember]
        public bool EsFranquicia
        {
            get { return _esFranquicia; }
            set
            {
                if (_esFranquicia != value)
                {
                    ChangeTracker.RecordOriginalValue("EsFranquicia", _esFranquicia);
                    _esFranquicia = value;
                    OnPropertyChanged("EsFranquicia");
                }
            }
        }
        private bool _esFranquicia;
    
        // Tracked flag, also assigned false by the constructor with no effect on a fresh instance.
        [DataMember]
        public bool UsaPresupuestoLiquidacion
        {
            get { return _usaPresupuestoLiquidacion; }
            set
            {
                if (_usaPresupuestoLiquidacion != value)
                {
                    ChangeTracker.RecordOriginalValue("UsaPresupuestoLiquidacion", _usaPresupuestoLiquidacion);
                    _usaPresupuestoLiquidacion = value;
                    OnPropertyChanged("UsaPresupuestoLiquidacion");
                }
            }
        }
        private bool _usaPresupuestoLiquidacion;
    
        // Raw int storage behind the TipoCalculoCuotaVendedores enum property. The setter is
        // internal, so code outside this assembly writes it only through the enum wrapper.
        [DataMember]
        public int tTipoCalculoCuotaVendedores
        {
            get { return _tTipoCalculoCuotaVendedores; }
            internal set
            {
                if (_tTipoCalculoCuotaVendedores != value)
                {
                    ChangeTracker.RecordOriginalValue("tTipoCalculoCuotaVendedores", _tTipoCalculoCuotaVendedores);
                    _tTipoCalculoCuotaVendedores = value;
                    OnPropertyChanged("tTipoCalculoCuotaVendedores");
                }
            }
        }
        private int _tTipoCalculoCuotaVendedores;
    
        // Foreign key for Direccion. Changing it to a value that no longer matches the loaded
        // Direccion detaches that object, so the key and the reference cannot disagree.
        [DataMember]
        public long IDDireccion
        {
            get { return _iDDireccion; }
            set
            {
                if (_iDDireccion != value)
                {
                    ChangeTracker.RecordOriginalValue("IDDireccion", _iDDireccion);
                    // During deserialization the reference and the key arrive separately and in no
                    // set order, so the setter must not drop a reference that was read earlier.
                    if (!IsDeserializing)
                    {
                        // Example: Direccion loaded with IDDireccion 7, caller sets 9. The
                        // reference is set to null, which runs FixupDireccion to remove this
                        // company from the old address's Empresas, then the field becomes 9.
                        // Setting 7 again would keep Direccion.
                        if (Direccion != null && Direccion.IDDireccion != value)
                        {
                            Direccion = null;
                        }
                    }
                    _iDDireccion = value;
                    OnPropertyChanged("IDDireccion");
                }
            }
        }
        private long _iDDireccion;
    
        // Nullable foreign key for ListaPrecioValuacionSaldos; null means no list is assigned.
        [DataMember]
        public Nullable<long> IDListaPrecioValSaldos
        {
            get { return _iDListaPrecioValSaldos; }
            set
            {
                if (_iDListaPrecioValSaldos != value)
                {
                    ChangeTracker.RecordOriginalValue("IDListaPrecioValSaldos", _iDListaPrecioValSaldos);
                    if (!IsDeserializing)
                    {
                        // Trace: list loaded with id 4, caller sets 6. Nulling the reference runs
                        // FixupListaPrecioValuacionSaldos, which, finding no list and skipKeys
                        // false, re-enters this setter with null. That inner call logs 4, stores
                        // null and notifies, then this outer call stores 6. The final value is 6,
                        // but PropertyChanged fires twice.
                        if (ListaPrecioValuacionSaldos != null && ListaPrecioValuacionSaldos.IDListaPrecio != value)
                        {
                            ListaPrecioValuacionSaldos = null;
                        }
                    }
                    _iDListaPrecioValSaldos = value;
                    OnPropertyChanged("IDListaPrecioValSaldos");
                }
            }
        }
        private Nullable<long> _iDListaPrecioValSaldos;
    
        // Foreign key for GrupoComercial, a non-nullable long. FixupGrupoComercial never resets it
        // when the reference is cleared, so it keeps the last group id.
        [DataMember]
        public long IDGrupoComercial
        {
            get { return _iDGrupoComercial; }
            set
            {
                if (_iDGrupoComercial != value)
                {
                    ChangeTracker.RecordOriginalValue("IDGrupoComercial", _iDGrupoComercial);
                    if (!IsDeserializing)
                    {
                        if (GrupoComercial != null && GrupoComercial.IDGrupoComercial != value)
                        {
                            GrupoComercial = null;
                        }
                    }
                    _iDGrupoComercial = value;
                    OnPropertyChanged("IDGrupoComercial");
                }
            }
        }
        private long _iDGrupoComercial;
    
        // Nullable foreign key for Imagen. A mismatch clears the reference, and FixupImagen's null
        // step briefly sets the key to null before the caller's value is stored.
        [DataMember]
        public Nullable<long> IDImagen
        {
            get { return _iDImagen; }
            set
            {
                if (_iDImagen != value)
                {
                    ChangeTracker.RecordOriginalValue("IDImagen", _iDImagen);
                    if (!IsDeserializing)
                    {
                        if (Imagen != null && Imagen.IDImagen != value)
                        {
                            Imagen = null;
                        }
                    }
                    _iDImagen = value;
                    OnPropertyChanged("IDImagen");
                }
            }
        }
        private Nullable<long> _iDImagen;
    
        // Foreign key matched against Moneda.IDMoneda. The key name differs from the navigation
        // name, so any lookup by name must use IDMonedaLocal for the key and Moneda for the
        // object.
        [DataMember]
        public Nullable<long> IDMonedaLocal
        {
            get { return _iDMonedaLocal; }
            set
            {
                if (_iDMonedaLocal != value)
                {
                    ChangeTracker.RecordOriginalValue("IDMonedaLocal", _iDMonedaLocal);
                    if (!IsDeserializing)
                    {
                        if (Moneda != null && Moneda.IDMoneda != value)
                        {
                            Moneda = null;
                        }
                    }
                    _iDMonedaLocal = value;
                    OnPropertyChanged("IDMonedaLocal");
                }
            }
        }
        private Nullable<long> _iDMonedaLocal;
    
        // Non-nullable foreign key compared with ImpuestoIVA.IDImpuesto. Validate treats 0 with no
        // loaded tax as missing.
        [DataMember]
        public long IDImpuestoIVA
        {
            get { return _iDImpuestoIVA; }
            set
            {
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
        private long _iDImpuestoIVA;
    
        // Tracked nullable number with no linked navigation object, so no reference is cleared
        // when it changes.
        [DataMember]
        public Nullable<long> ImplGadgetCotizaciones
        {
            get { return _implGadgetCotizaciones; }
            set
            {
                if (_implGadgetCotizaciones != value)
                {
                    ChangeTracker.RecordOriginalValue("ImplGadgetCotizaciones", _implGadgetCotizaciones);
                    _implGadgetCotizaciones = value;
                    OnPropertyChanged("ImplGadgetCotizaciones");
                }
            }
        }
        private Nullable<long> _implGadgetCotizaciones;
    
        // Audit field holding the creating user's id. It is an ordinary tracked value, and this
        // class does not fill it in.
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
    
        // DateTime compares by value, so assigning the same instant again makes no change and logs
        // nothing.
        [DataMember]
        public System.DateTime FechaCreacion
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
    
        // Nullable audit user id; null compares unequal to any number, so going from null to a
        // value counts as a change.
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
    
        // Nullable audit timestamp with the same lifted comparison as UsrModificacion.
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
    
        // Dato1 to Dato3 are free nullable numbers with the standard tracked setter and no meaning
        // given in this class.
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
    
        // Dato4 to Dato6 are free text values; string != compares contents, so an equal string
        // from another source is not a change.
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
    
        // Byte array compared by reference. Assigning a new array with the same bytes still counts
        // as a change, logs the old array and marks the entity Modified.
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
    
        // Tracked flag stored like any other value. This class does not read it, so nothing here
        // filters or deletes on it.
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
    
        // Tracked text; TipoDocumentoRegImpositivoDefault stores the document kind as a separate
        // value.
        [DataMember]
        public string NroRegImpositivo
        {
            get { return _nroRegImpositivo; }
            set
            {
                if (_nroRegImpositivo != value)
                {
                    ChangeTracker.RecordOriginalValue("NroRegImpositivo", _nroRegImpositivo);
                    _nroRegImpositivo = value;
                    OnPropertyChanged("NroRegImpositivo");
                }
            }
        }
        private string _nroRegImpositivo;
    
        // Tracked text with no rule or check in this class.
        [DataMember]
        public string CodigoValidacionTC
        {
            get { return _codigoValidacionTC; }
            set
            {
                if (_codigoValidacionTC != value)
                {
                    ChangeTracker.RecordOriginalValue("CodigoValidacionTC", _codigoValidacionTC);
                    _codigoValidacionTC = value;
                    OnPropertyChanged("CodigoValidacionTC");
                }
            }
        }
        private string _codigoValidacionTC;
    
        // Non-nullable foreign key for Pais. Validate rejects 0 when no Pais object is loaded.
        [DataMember]
        public long IDPais
        {
            get { return _iDPais; }
            set
            {
                if (_iDPais != value)
                {
                    ChangeTracker.RecordOriginalValue("IDPais", _iDPais);
                    if (!IsDeserializing)
                    {
                        if (Pais != null && Pais.IDPais != value)
                        {
                            Pais = null;
                        }
                    }
                    _iDPais = value;
                    OnPropertyChanged("IDPais");
                }
            }
        }
        private long _iDPais;
    
        // Raw int behind the TipoDocumentoRegImpositivoDefault enum wrapper. Unlike
        // tTipoCalculoCuotaVendedores its setter is public, so it can be written directly.
        [DataMember]
        public int tTipoDocumentoRegImpositivoDefault
        {
            get { return _tTipoDocumentoRegImpositivoDefault; }
            set
            {
                if (_tTipoDocumentoRegImpositivoDefault != value)
                {
                    ChangeTracker.RecordOriginalValue("tTipoDocumentoRegImpositivoDefault", _tTipoDocumentoRegImpositivoDefault);
                    _tTipoDocumentoRegImpositivoDefault = value;
                    OnPropertyChanged("tTipoDocumentoRegImpositivoDefault");
                }
            }
        }
        private int _tTipoDocumentoRegImpositivoDefault;
    
        // Nullable foreign key for TipoDocumentoIdentidadDefault, matched against that object's
        // IDTipoDocumentoIdentidad; Validate checks it together with the reference.
        [DataMember]
        public Nullable<long> IDTipoDocumentoIdentidadDefault
        {
            get { return _iDTipoDocumentoIdentidadDefault; }
            set
            {
                if (_iDTipoDocumentoIdentidadDefault != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoDocumentoIdentidadDefault", _iDTipoDocumentoIdentidadDefault);
                    if (!IsDeserializing)
                    {
                        if (TipoDocumentoIdentidadDefault != null && TipoDocumentoIdentidadDefault.IDTipoDocumentoIdentidad != value)
                        {
                            TipoDocumentoIdentidadDefault = null;
                        }
                    }
                    _iDTipoDocumentoIdentidadDefault = value;
                    OnPropertyChanged("IDTipoDocumentoIdentidadDefault");
                }
            }
        }
        private Nullable<long> _iDTipoDocumentoIdentidadDefault;
    
        // Nullable foreign key for TerminoPagoDefault. The inverse list on the term is
        // EmpresasDefault, not Empresas.
        [DataMember]
        public Nullable<long> IDTerminoPagoDefault
        {
            get { return _iDTerminoPagoDefault; }
            set
            {
                if (_iDTerminoPagoDefault != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTerminoPagoDefault", _iDTerminoPagoDefault);
                    if (!IsDeserializing)
                    {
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
        private Nullable<long> _iDTerminoPagoDefault;
    
        // Tracked nullable number with no rule applied here.
        [DataMember]
        public Nullable<double> MarkupObjetivo
        {
            get { return _markupObjetivo; }
            set
            {
                if (_markupObjetivo != value)
                {
                    ChangeTracker.RecordOriginalValue("MarkupObjetivo", _markupObjetivo);
                    _markupObjetivo = value;
                    OnPropertyChanged("MarkupObjetivo");
                }
            }
        }
        private Nullable<double> _markupObjetivo;

        #endregion

        #region Navigation Properties
    
        // Child list of clients. The getter creates an empty list on first read and hooks
        // FixupClientes, so callers never get null and every later Add or Remove runs the fixup.
        [DataMember]
        public TrackableCollection<Cliente> Clientes
        {
            get
            {
                if (_clientes == null)
                {
                    _clientes = new TrackableCollection<Cliente>();
                    _clientes.CollectionChanged += FixupClientes;
                }
                return _clientes;
            }
            set
            {
                // Replacing the whole list is a no-op for the same instance. Otherwise the handler
                // moves from the old list to the new one, so the dropped list stops affecting this
                // company.
                if (!ReferenceEquals(_clientes, value))
                {
                    // With tracking on, a wholesale swap would bypass the per-item log, so it is
                    // refused unless ManualPropertySet signals an internal change.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_clientes != null)
                    {
                        _clientes.CollectionChanged -= FixupClientes;
                    }
                    _clientes = value;
                    if (_clientes != null)
                    {
                        _clientes.CollectionChanged += FixupClientes;
                    }
                    // Navigation notification leaves the entity's State untouched, unlike
                    // OnPropertyChanged.
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Clientes");
                }
            }
        }
        private TrackableCollection<Cliente> _clientes;
    
        // Child list with the same lazy-create and handler-swap rules as Clientes;
        // FixupConfiguracionesCodigosBarras keeps each item's Empresa pointing here.
        [DataMember]
        public TrackableCollection<ConfiguracionCodBarras> ConfiguracionesCodigosBarras
        {
            get
            {
                if (_configuracionesCodigosBarras == null)
                {
                    _configuracionesCodigosBarras = new TrackableCollection<ConfiguracionCodBarras>();
                    _configuracionesCodigosBarras.CollectionChanged += FixupConfiguracionesCodigosBarras;
                }
                return _configuracionesCodigosBarras;
            }
            set
            {
                if (!ReferenceEquals(_configuracionesCodigosBarras, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_configuracionesCodigosBarras != null)
                    {
                        _configuracionesCodigosBarras.CollectionChanged -= FixupConfiguracionesCodigosBarras;
                    }
                    _configuracionesCodigosBarras = value;
                    if (_configuracionesCodigosBarras != null)
                    {
                        _configuracionesCodigosBarras.CollectionChanged += FixupConfiguracionesCodigosBarras;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ConfiguracionesCodigosBarras");
                }
            }
        }
        private TrackableCollection<ConfiguracionCodBarras> _configuracionesCodigosBarras;
    
        // Single reference to the address. The previous object is kept so FixupDireccion can
        // detach this company from it before attaching to the new one.
        [DataMember]
        public Direccion Direccion
        {
            get { return _direccion; }
            set
            {
                // Comparing by reference means re-assigning the same object does nothing, while an
                // equal but distinct object still runs the fixup.
                if (!ReferenceEquals(_direccion, value))
                {
                    var previousValue = _direccion;
                    _direccion = value;
                    // With ManualPropertySet on, only the field changes: no back-collection
                    // update, no key sync and no notification.
                    if (!ChangeTracker.ManualPropertySet) 
                    {
                        FixupDireccion(previousValue);
                        OnNavigationPropertyChanged("Direccion");
                    }
                }
            }
        }
        private Direccion _direccion;
    
        // Child list of documents, fixed up by FixupDocumentos.
        [DataMember]
        public TrackableCollection<Documento> Documentos
        {
            get
            {
                if (_documentos == null)
                {
                    _documentos = new TrackableCollection<Documento>();
                    _documentos.CollectionChanged += FixupDocumentos;
                }
                return _documentos;
            }
            set
            {
                if (!ReferenceEquals(_documentos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_documentos != null)
                    {
                        _documentos.CollectionChanged -= FixupDocumentos;
                    }
                    _documentos = value;
                    if (_documentos != null)
                    {
                        _documentos.CollectionChanged += FixupDocumentos;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Documentos");
                }
            }
        }
        private TrackableCollection<Documento> _documentos;
    
        // Reference whose FixupGrupoComercial keeps GrupoComercial.Empresas and IDGrupoComercial
        // in step.
        [DataMember]
        public GrupoComercial GrupoComercial
        {
            get { return _grupoComercial; }
            set
            {
                if (!ReferenceEquals(_grupoComercial, value))
                {
                    var previousValue = _grupoComercial;
                    _grupoComercial = value;
                    if (!ChangeTracker.ManualPropertySet) 
                    {
                        FixupGrupoComercial(previousValue);
                        OnNavigationPropertyChanged("GrupoComercial");
                    }
                }
            }
        }
        private GrupoComercial _grupoComercial;
    
        // Reference to the image; FixupImagen also nulls IDImagen when it is cleared.
        [DataMember]
        public Imagen Imagen
        {
            get { return _imagen; }
            set
            {
                if (!ReferenceEquals(_imagen, value))
                {
                    var previousValue = _imagen;
                    _imagen = value;
                    if (!ChangeTracker.ManualPropertySet) 
                    {
                        FixupImagen(previousValue);
                        OnNavigationPropertyChanged("Imagen");
                    }
                }
            }
        }
        private Imagen _imagen;
    
        // Reference to the VAT tax; its key property is IDImpuestoIVA, matched against
        // Impuesto.IDImpuesto.
        [DataMember]
        public Impuesto ImpuestoIVA
        {
            get { return _impuestoIVA; }
            set
            {
                if (!ReferenceEquals(_impuestoIVA, value))
                {
                    var previousValue = _impuestoIVA;
                    _impuestoIVA = value;
                    if (!ChangeTracker.ManualPropertySet) 
                    {
                        FixupImpuestoIVA(previousValue);
                        OnNavigationPropertyChanged("ImpuestoIVA");
                    }
                }
            }
        }
        private Impuesto _impuestoIVA;
    
        // Reference to the price list used for balance valuation, backed by
        // IDListaPrecioValSaldos.
        [DataMember]
        public ListaPrecio ListaPrecioValuacionSaldos
        {
            get { return _listaPrecioValuacionSaldos; }
            set
            {
                if (!ReferenceEquals(_listaPrecioValuacionSaldos, value))
                {
                    var previousValue = _listaPrecioValuacionSaldos;
                    _listaPrecioValuacionSaldos = value;
                    if (!ChangeTracker.ManualPropertySet) 
                    {
                        FixupListaPrecioValuacionSaldos(previousValue);
                        OnNavigationPropertyChanged("ListaPrecioValuacionSaldos");
                    }
                }
            }
        }
        private ListaPrecio _listaPrecioValuacionSaldos;
    
        // Reference to the local currency; clearing it nulls IDMonedaLocal through FixupMoneda.
        [DataMember]
        public Moneda Moneda
        {
            get { return _moneda; }
            set
            {
                if (!ReferenceEquals(_moneda, value))
                {
                    var previousValue = _moneda;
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
    
        // Child list fixed up by FixupValoresIndice, which sets each item's Empresa.
        [DataMember]
        public TrackableCollection<IndiceValor> ValoresIndice
        {
            get
            {
                if (_valoresIndice == null)
                {
                    _valoresIndice = new TrackableCollection<IndiceValor>();
                    _valoresIndice.CollectionChanged += FixupValoresIndice;
                }
                return _valoresIndice;
            }
            set
            {
                if (!ReferenceEquals(_valoresIndice, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_valoresIndice != null)
                    {
                        _valoresIndice.CollectionChanged -= FixupValoresIndice;
                    }
                    _valoresIndice = value;
                    if (_valoresIndice != null)
                    {
                        _valoresIndice.CollectionChanged += FixupValoresIndice;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ValoresIndice");
                }
            }
        }
        private TrackableCollection<IndiceValor> _valoresIndice;
    
        // Child list fixed up by FixupLiquidaciones.
        [DataMember]
        public TrackableCollection<Liquidacion> Liquidaciones
        {
            get
            {
                if (_liquidaciones == null)
                {
                    _liquidaciones = new TrackableCollection<Liquidacion>();
                    _liquidaciones.CollectionChanged += FixupLiquidaciones;
                }
                return _liquidaciones;
            }
            set
            {
                if (!ReferenceEquals(_liquidaciones, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_liquidaciones != null)
                    {
                        _liquidaciones.CollectionChanged -= FixupLiquidaciones;
                    }
                    _liquidaciones = value;
                    if (_liquidaciones != null)
                    {
                        _liquidaciones.CollectionChanged += FixupLiquidaciones;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Liquidaciones");
                }
            }
        }
        private TrackableCollection<Liquidacion> _liquidaciones;
    
        // First of two ListaPrecio collections. Items here are linked through their single Empresa
        // reference, while Lista_Precio2 links through the list's Empresas1 collection.
        [DataMember]
        public TrackableCollection<ListaPrecio> Lista_Precio1
        {
            get
            {
                if (_lista_Precio1 == null)
                {
                    _lista_Precio1 = new TrackableCollection<ListaPrecio>();
                    _lista_Precio1.CollectionChanged += FixupLista_Precio1;
                }
                return _lista_Precio1;
            }
            set
            {
                if (!ReferenceEquals(_lista_Precio1, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_lista_Precio1 != null)
                    {
                        _lista_Precio1.CollectionChanged -= FixupLista_Precio1;
                    }
                    _lista_Precio1 = value;
                    if (_lista_Precio1 != null)
                    {
                        _lista_Precio1.CollectionChanged += FixupLista_Precio1;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Lista_Precio1");
                }
            }
        }
        private TrackableCollection<ListaPrecio> _lista_Precio1;
    
        // Child list fixed up by FixupMailings.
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
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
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
    
        // Child list fixed up by FixupNotificaciones.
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
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Notificaciones");
                }
            }
        }
        private TrackableCollection<Notificacion> _notificaciones;
    
        // Child list fixed up by FixupPlanesPagos.
        [DataMember]
        public TrackableCollection<PlanPagos> PlanesPagos
        {
            get
            {
                if (_planesPagos == null)
                {
                    _planesPagos = new TrackableCollection<PlanPagos>();
                    _planesPagos.CollectionChanged += FixupPlanesPagos;
                }
                return _planesPagos;
            }
            set
            {
                if (!ReferenceEquals(_planesPagos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_planesPagos != null)
                    {
                        _planesPagos.CollectionChanged -= FixupPlanesPagos;
                    }
                    _planesPagos = value;
                    if (_planesPagos != null)
                    {
                        _planesPagos.CollectionChanged += FixupPlanesPagos;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("PlanesPagos");
                }
            }
        }
        private TrackableCollection<PlanPagos> _planesPagos;
    
        // Child list fixed up by FixupProductosEmpresa.
        [DataMember]
        public TrackableCollection<ProductoEmpresa> ProductosEmpresa
        {
            get
            {
                if (_productosEmpresa == null)
                {
                    _productosEmpresa = new TrackableCollection<ProductoEmpresa>();
                    _productosEmpresa.CollectionChanged += FixupProductosEmpresa;
                }
                return _productosEmpresa;
            }
            set
            {
                if (!ReferenceEquals(_productosEmpresa, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_productosEmpresa != null)
                    {
                        _productosEmpresa.CollectionChanged -= FixupProductosEmpresa;
                    }
                    _productosEmpresa = value;
                    if (_productosEmpresa != null)
                    {
                        _productosEmpresa.CollectionChanged += FixupProductosEmpresa;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ProductosEmpresa");
                }
            }
        }
        private TrackableCollection<ProductoEmpresa> _productosEmpresa;
    
        // Child list fixed up by FixupSKUsEmpresa.
        [DataMember]
        public TrackableCollection<SKUEmpresa> SKUsEmpresa
        {
            get
            {
                if (_sKUsEmpresa == null)
                {
                    _sKUsEmpresa = new TrackableCollection<SKUEmpresa>();
                    _sKUsEmpresa.CollectionChanged += FixupSKUsEmpresa;
                }
                return _sKUsEmpresa;
            }
            set
            {
                if (!ReferenceEquals(_sKUsEmpresa, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_sKUsEmpresa != null)
                    {
                        _sKUsEmpresa.CollectionChanged -= FixupSKUsEmpresa;
                    }
                    _sKUsEmpresa = value;
                    if (_sKUsEmpresa != null)
                    {
                        _sKUsEmpresa.CollectionChanged += FixupSKUsEmpresa;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("SKUsEmpresa");
                }
            }
        }
        private TrackableCollection<SKUEmpresa> _sKUsEmpresa;
    
        // Branches of the company. HijosEstructura exposes a name-sorted copy of this list.
        [DataMember]
        public TrackableCollection<Sucursal> Sucursales
        {
            get
            {
                if (_sucursales == null)
                {
                    _sucursales = new TrackableCollection<Sucursal>();
                    _sucursales.CollectionChanged += FixupSucursales;
                }
                return _sucursales;
            }
            set
            {
                if (!ReferenceEquals(_sucursales, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_sucursales != null)
                    {
                        _sucursales.CollectionChanged -= FixupSucursales;
                    }
                    _sucursales = value;
                    if (_sucursales != null)
                    {
                        _sucursales.CollectionChanged += FixupSucursales;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Sucursales");
                }
            }
        }
        private TrackableCollection<Sucursal> _sucursales;
    
        // Child list fixed up by FixupTarjetasFidelizacion.
        [DataMember]
        public TrackableCollection<TarjetaFidelizacion> TarjetasFidelizacion
        {
            get
            {
                if (_tarjetasFidelizacion == null)
                {
                    _tarjetasFidelizacion = new TrackableCollection<TarjetaFidelizacion>();
                    _tarjetasFidelizacion.CollectionChanged += FixupTarjetasFidelizacion;
                }
                return _tarjetasFidelizacion;
            }
            set
            {
                if (!ReferenceEquals(_tarjetasFidelizacion, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_tarjetasFidelizacion != null)
                    {
                        _tarjetasFidelizacion.CollectionChanged -= FixupTarjetasFidelizacion;
                    }
                    _tarjetasFidelizacion = value;
                    if (_tarjetasFidelizacion != null)
                    {
                        _tarjetasFidelizacion.CollectionChanged += FixupTarjetasFidelizacion;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("TarjetasFidelizacion");
                }
            }
        }
        private TrackableCollection<TarjetaFidelizacion> _tarjetasFidelizacion;
    
        // Dependent list whose items are deleted with the company. Besides the collection handler,
        // each item's HandleCascadeDelete listens to this company's state changes.
        [DataMember]
        public TrackableCollection<VariableNegocio> VariablesNegocio
        {
            get
            {
                if (_variablesNegocio == null)
                {
                    _variablesNegocio = new TrackableCollection<VariableNegocio>();
                    _variablesNegocio.CollectionChanged += FixupVariablesNegocio;
                }
                return _variablesNegocio;
            }
            set
            {
                if (!ReferenceEquals(_variablesNegocio, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_variablesNegocio != null)
                    {
                        _variablesNegocio.CollectionChanged -= FixupVariablesNegocio;
                        // Items of the outgoing list stop listening, so deleting this company no
                        // longer deletes them.
                        foreach (VariableNegocio item in _variablesNegocio)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _variablesNegocio = value;
                    if (_variablesNegocio != null)
                    {
                        _variablesNegocio.CollectionChanged += FixupVariablesNegocio;
                        // Items already inside the incoming list are subscribed here, because
                        // adding them before the swap raised no fixup on this company.
                        foreach (VariableNegocio item in _variablesNegocio)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("VariablesNegocio");
                }
            }
        }
        private TrackableCollection<VariableNegocio> _variablesNegocio;
    
        // Many-to-many side of ListaPrecio: FixupLista_Precio2 adds or removes this company in
        // each list's Empresas1 instead of setting an Empresa reference.
        [DataMember]
        public TrackableCollection<ListaPrecio> Lista_Precio2
        {
            get
            {
                if (_lista_Precio2 == null)
                {
                    _lista_Precio2 = new TrackableCollection<ListaPrecio>();
                    _lista_Precio2.CollectionChanged += FixupLista_Precio2;
                }
                return _lista_Precio2;
            }
            set
            {
                if (!ReferenceEquals(_lista_Precio2, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_lista_Precio2 != null)
                    {
                        _lista_Precio2.CollectionChanged -= FixupLista_Precio2;
                    }
                    _lista_Precio2 = value;
                    if (_lista_Precio2 != null)
                    {
                        _lista_Precio2.CollectionChanged += FixupLista_Precio2;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Lista_Precio2");
                }
            }
        }
        private TrackableCollection<ListaPrecio> _lista_Precio2;
    
        // Single dependent accounting setup. FixupConfiguracionContable wires it for cascade
        // delete, sets its Empresa and deletes a replaced one.
        [DataMember]
        public ConfiguracionContableEmpresa ConfiguracionContable
        {
            get { return _configuracionContable; }
            set
            {
                if (!ReferenceEquals(_configuracionContable, value))
                {
                    var previousValue = _configuracionContable;
                    _configuracionContable = value;
                    if (!ChangeTracker.ManualPropertySet) 
                    {
                        FixupConfiguracionContable(previousValue);
                        OnNavigationPropertyChanged("ConfiguracionContable");
                    }
                }
            }
        }
        private ConfiguracionContableEmpresa _configuracionContable;
    
        // Child list fixed up by FixupConfiguracionesContablesTarjetaCredito.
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
    
        // Child list fixed up by FixupConfiguracionesContablesUnidadGestion.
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
    
        // Child list fixed up by FixupImpuestosEmpresa.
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
    
        // Child list fixed up by FixupTiposMovimientoCajaEmpresa.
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
    
        // Child list fixed up by FixupTiposMedioPagoEmpresa.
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
    
        // Reference to the country, synced with IDPais and Pais.Empresas by FixupPais.
        [DataMember]
        public Pais Pais
        {
            get { return _pais; }
            set
            {
                if (!ReferenceEquals(_pais, value))
                {
                    var previousValue = _pais;
                    _pais = value;
                    if (!ChangeTracker.ManualPropertySet) 
                    {
                        FixupPais(previousValue);
                        OnNavigationPropertyChanged("Pais");
                    }
                }
            }
        }
        private Pais _pais;
    
        // Child list fixed up by FixupConf_Contable_Vale.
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
    
        // Default identity-document type, synced with IDTipoDocumentoIdentidadDefault and the
        // type's Empresas.
        [DataMember]
        public TipoDocumentoIdentidad TipoDocumentoIdentidadDefault
        {
            get { return _tipoDocumentoIdentidadDefault; }
            set
            {
                if (!ReferenceEquals(_tipoDocumentoIdentidadDefault, value))
                {
                    var previousValue = _tipoDocumentoIdentidadDefault;
                    _tipoDocumentoIdentidadDefault = value;
                    if (!ChangeTracker.ManualPropertySet) 
                    {
                        FixupTipoDocumentoIdentidadDefault(previousValue);
                        OnNavigationPropertyChanged("TipoDocumentoIdentidadDefault");
                    }
                }
            }
        }
        private TipoDocumentoIdentidad _tipoDocumentoIdentidadDefault;
    
        // Child list fixed up by FixupCuenta_Contable.
        [DataMember]
        public TrackableCollection<CuentaContable> Cuenta_Contable
        {
            get
            {
                if (_cuenta_Contable == null)
                {
                    _cuenta_Contable = new TrackableCollection<CuentaContable>();
                    _cuenta_Contable.CollectionChanged += FixupCuenta_Contable;
                }
                return _cuenta_Contable;
            }
            set
            {
                if (!ReferenceEquals(_cuenta_Contable, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_cuenta_Contable != null)
                    {
                        _cuenta_Contable.CollectionChanged -= FixupCuenta_Contable;
                    }
                    _cuenta_Contable = value;
                    if (_cuenta_Contable != null)
                    {
                        _cuenta_Contable.CollectionChanged += FixupCuenta_Contable;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Cuenta_Contable");
                }
            }
        }
        private TrackableCollection<CuentaContable> _cuenta_Contable;
    
        // Child list fixed up by FixupPromociones.
        [DataMember]
        public TrackableCollection<Promocion> Promociones
        {
            get
            {
                if (_promociones == null)
                {
                    _promociones = new TrackableCollection<Promocion>();
                    _promociones.CollectionChanged += FixupPromociones;
                }
                return _promociones;
            }
            set
            {
                if (!ReferenceEquals(_promociones, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_promociones != null)
                    {
                        _promociones.CollectionChanged -= FixupPromociones;
                    }
                    _promociones = value;
                    if (_promociones != null)
                    {
                        _promociones.CollectionChanged += FixupPromociones;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Promociones");
                }
            }
        }
        private TrackableCollection<Promocion> _promociones;
    
        // Child list fixed up by FixupGruposPromociones.
        [DataMember]
        public TrackableCollection<PromocionesGrupo> GruposPromociones
        {
            get
            {
                if (_gruposPromociones == null)
                {
                    _gruposPromociones = new TrackableCollection<PromocionesGrupo>();
                    _gruposPromociones.CollectionChanged += FixupGruposPromociones;
                }
                return _gruposPromociones;
            }
            set
            {
                if (!ReferenceEquals(_gruposPromociones, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_gruposPromociones != null)
                    {
                        _gruposPromociones.CollectionChanged -= FixupGruposPromociones;
                    }
                    _gruposPromociones = value;
                    if (_gruposPromociones != null)
                    {
                        _gruposPromociones.CollectionChanged += FixupGruposPromociones;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("GruposPromociones");
                }
            }
        }
        private TrackableCollection<PromocionesGrupo> _gruposPromociones;
    
        // Payment terms linked to the company, separate from the single TerminoPagoDefault
        // reference.
        [DataMember]
        public TrackableCollection<TerminoPagoEmpresa> TerminosPagos
        {
            get
            {
                if (_terminosPagos == null)
                {
                    _terminosPagos = new TrackableCollection<TerminoPagoEmpresa>();
                    _terminosPagos.CollectionChanged += FixupTerminosPagos;
                }
                return _terminosPagos;
            }
            set
            {
                if (!ReferenceEquals(_terminosPagos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_terminosPagos != null)
                    {
                        _terminosPagos.CollectionChanged -= FixupTerminosPagos;
                    }
                    _terminosPagos = value;
                    if (_terminosPagos != null)
                    {
                        _terminosPagos.CollectionChanged += FixupTerminosPagos;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("TerminosPagos");
                }
            }
        }
        private TrackableCollection<TerminoPagoEmpresa> _terminosPagos;
    
        // Default payment term. Its back collection on TerminoPago is EmpresasDefault.
        [DataMember]
        public TerminoPago TerminoPagoDefault
        {
            get { return _terminoPagoDefault; }
            set
            {
                if (!ReferenceEquals(_terminoPagoDefault, value))
                {
                    var previousValue = _terminoPagoDefault;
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
    
        // Child list fixed up by FixupSistemasExternos.
        [DataMember]
        public TrackableCollection<SistemaExterno> SistemasExternos
        {
            get
            {
                if (_sistemasExternos == null)
                {
                    _sistemasExternos = new TrackableCollection<SistemaExterno>();
                    _sistemasExternos.CollectionChanged += FixupSistemasExternos;
                }
                return _sistemasExternos;
            }
            set
            {
                if (!ReferenceEquals(_sistemasExternos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_sistemasExternos != null)
                    {
                        _sistemasExternos.CollectionChanged -= FixupSistemasExternos;
                    }
                    _sistemasExternos = value;
                    if (_sistemasExternos != null)
                    {
                        _sistemasExternos.CollectionChanged += FixupSistemasExternos;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("SistemasExternos");
                }
            }
        }
        private TrackableCollection<SistemaExterno> _sistemasExternos;
    
        // Second dependent list with cascade delete; the setter moves HandleCascadeDelete
        // subscriptions the same way VariablesNegocio does.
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
                        foreach (ConfContableEmpresaGen item in _conf_Contable_Empresa_Gen)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _conf_Contable_Empresa_Gen = value;
                    if (_conf_Contable_Empresa_Gen != null)
                    {
                        _conf_Contable_Empresa_Gen.CollectionChanged += FixupConf_Contable_Empresa_Gen;
                        foreach (ConfContableEmpresaGen item in _conf_Contable_Empresa_Gen)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Conf_Contable_Empresa_Gen");
                }
            }
        }
        private TrackableCollection<ConfContableEmpresaGen> _conf_Contable_Empresa_Gen;
    
        // Child list fixed up by FixupSALDOS_CALCULADOS.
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
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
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
    
        // Child list fixed up by FixupMOVIMIENTO_FIDELIZACION.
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
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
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
    
        // Plural collection despite the singular name; FixupProveedor sets each supplier's
        // Empresa.
        [DataMember]
        public TrackableCollection<Proveedor> Proveedor
        {
            get
            {
                if (_proveedor == null)
                {
                    _proveedor = new TrackableCollection<Proveedor>();
                    _proveedor.CollectionChanged += FixupProveedor;
                }
                return _proveedor;
            }
            set
            {
                if (!ReferenceEquals(_proveedor, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_proveedor != null)
                    {
                        _proveedor.CollectionChanged -= FixupProveedor;
                    }
                    _proveedor = value;
                    if (_proveedor != null)
                    {
                        _proveedor.CollectionChanged += FixupProveedor;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Proveedor");
                }
            }
        }
        private TrackableCollection<Proveedor> _proveedor;

        #endregion

        #region ChangeTracking
    
        // Called by scalar setters. It promotes the state to Modified unless the entity is Added
        // (still an insert) or Deleted (already leaving), and it does so even when tracking is
        // off.
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if(ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        // Used by navigation setters so that relinking objects raises PropertyChanged without
        // marking this entity Modified.
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        // Implemented explicitly, so subscribers must go through the INotifyPropertyChanged
        // interface; the private event below holds the handlers.
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
    
        // Created on first read with HandleObjectStateChanging attached, so reading it from any
        // setter, even in the constructor, yields a live tracker.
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
            // Swapping trackers moves the state handler, so only the current tracker can trigger
            // ClearNavigationProperties. Cascade handlers added by dependants stay on the old
            // tracker.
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
    
        // When this entity is about to become Deleted, it detaches from every related object so
        // none still points at a removed company.
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        // Subscribed by a parent's tracker for dependants; when the parent moves to Deleted, this
        // company marks itself deleted too.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }	
        #endregion
    
        #region Deserialization
        // True only between the serializer's OnDeserializing and OnDeserialized callbacks. Key
        // setters and Fixup methods check it to leave incoming data as read.
        protected bool IsDeserializing { get; private set; }

        // Runs before members are filled, so fixups see the flag set while the stream is applied.
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        // Clears the flag first, then turns tracking on, so changes made after loading are logged
        // but the load itself is not.
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        #endregion
    
        #region NavigationPropertyMethods
    	
        // Empties each collection and nulls each reference. Each Clear and null assignment goes
        // through the normal Fixup path, so related objects drop their links to this company.
        protected virtual void ClearNavigationProperties()
        {
            Clientes.Clear();
            ConfiguracionesCodigosBarras.Clear();
            // Nulling a required reference such as Direccion leaves IDDireccion unchanged, because
            // FixupDireccion has no branch that resets a non-nullable key.
            Direccion = null;
            Documentos.Clear();
            GrupoComercial = null;
            Imagen = null;
            ImpuestoIVA = null;
            ListaPrecioValuacionSaldos = null;
            Moneda = null;
            ValoresIndice.Clear();
            Liquidaciones.Clear();
            Lista_Precio1.Clear();
            Mailings.Clear();
            Notificaciones.Clear();
            PlanesPagos.Clear();
            ProductosEmpresa.Clear();
            SKUsEmpresa.Clear();
            Sucursales.Clear();
            TarjetasFidelizacion.Clear();
            VariablesNegocio.Clear();
            Lista_Precio2.Clear();
            // Setting this to null runs FixupConfiguracionContable, which, with tracking on and
            // the old setup not Added, marks that setup deleted.
            ConfiguracionContable = null;
            ConfiguracionesContablesTarjetaCredito.Clear();
            ConfiguracionesContablesUnidadGestion.Clear();
            ImpuestosEmpresa.Clear();
            TiposMovimientoCajaEmpresa.Clear();
            TiposMedioPagoEmpresa.Clear();
            Pais = null;
            Conf_Contable_Vale.Clear();
            TipoDocumentoIdentidadDefault = null;
            Cuenta_Contable.Clear();
            Promociones.Clear();
            GruposPromociones.Clear();
            TerminosPagos.Clear();
            TerminoPagoDefault = null;
            SistemasExternos.Clear();
            Conf_Contable_Empresa_Gen.Clear();
            SALDOS_CALCULADOS.Clear();
            MOVIMIENTO_FIDELIZACION.Clear();
            Proveedor.Clear();
        }
        #endregion
    
        #region Association Fixup
    	
        // Keeps both ends of the address link and the key consistent after Direccion changes, then
        // updates the original-value log.
        private void FixupDireccion(Direccion previousValue)
        {
            // While deserializing, the back collections and keys come from the stream, so
            // rewriting them here would create duplicates or false changes.
            if (IsDeserializing)
            {
                return;
            }
    
            // Removal from the old address comes first, so moving between two addresses never
            // leaves this company listed in both.
            if (previousValue != null && previousValue.Empresas.Contains(this))
            {
                previousValue.Empresas.Remove(this);
            }
    
            if (Direccion != null)
            {
                // The Contains check avoids a second entry when the address side already holds
                // this company.
                if (!Direccion.Empresas.Contains(this))
                {
                    Direccion.Empresas.Add(this);
                }
                // Setting the key here re-enters the IDDireccion setter. Because the ids now
                // match, that setter keeps the reference instead of clearing it.
                if (IDDireccion != Direccion.IDDireccion)
                {
                    IDDireccion = Direccion.IDDireccion;
                }
            }
    
            // Log handling: if the reference returns to the value first recorded, the entry is
            // dropped; otherwise the previous object is logged as the original.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Example: original address A, set to B (A is logged), then back to A. The
                // recorded original equals the current value, so the entry is removed and the
                // association counts as unchanged.
                if (ChangeTracker.OriginalValues.ContainsKey("Direccion")
                    && ChangeTracker.OriginalValues["Direccion"] == Direccion)
                {
                    ChangeTracker.OriginalValues.Remove("Direccion");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Direccion", previousValue);
                }
                // A newly attached address that is not yet tracked starts tracking, so later edits
                // to it are logged as well.
                if (Direccion != null && !Direccion.ChangeTracker.ChangeTrackingEnabled)
                {
                    Direccion.StartTracking();
                }
            }
        }
    
        // Same sequence as FixupDireccion for the commercial group: detach from the old group's
        // Empresas, attach to the new one, copy its id and update the log.
        private void FixupGrupoComercial(GrupoComercial previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Empresas.Contains(this))
            {
                previousValue.Empresas.Remove(this);
            }
    
            if (GrupoComercial != null)
            {
                if (!GrupoComercial.Empresas.Contains(this))
                {
                    GrupoComercial.Empresas.Add(this);
                }
                // Copying the id makes IDGrupoComercial follow the object, so assigning
                // GrupoComercial is enough to change the key.
                if (IDGrupoComercial != GrupoComercial.IDGrupoComercial)
                {
                    IDGrupoComercial = GrupoComercial.IDGrupoComercial;
                }
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("GrupoComercial")
                    && ChangeTracker.OriginalValues["GrupoComercial"] == GrupoComercial)
                {
                    ChangeTracker.OriginalValues.Remove("GrupoComercial");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("GrupoComercial", previousValue);
                }
                if (GrupoComercial != null && !GrupoComercial.ChangeTracker.ChangeTrackingEnabled)
                {
                    GrupoComercial.StartTracking();
                }
            }
        }
    
        // Reference fixup for Imagen with the nullable-key branch. skipKeys defaults to false, so
        // the calls shown here null IDImagen when the image is removed.
        private void FixupImagen(Imagen previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Empresas.Contains(this))
            {
                previousValue.Empresas.Remove(this);
            }
    
            if (Imagen != null)
            {
                if (!Imagen.Empresas.Contains(this))
                {
                    Imagen.Empresas.Add(this);
                }
                if (IDImagen != Imagen.IDImagen)
                {
                    IDImagen = Imagen.IDImagen;
                }
            }
            else if(!skipKeys)
            {
                // Runs only when Imagen is null and keys are not skipped. It goes through the
                // IDImagen setter, so the change is logged and PropertyChanged is raised.
                IDImagen = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Imagen")
                    && ChangeTracker.OriginalValues["Imagen"] == Imagen)
                {
                    ChangeTracker.OriginalValues.Remove("Imagen");
                }
                else
                {
                    // The log keeps the prior Imagen object, not its id, so reverting compares
                    // object references.
                    ChangeTracker.RecordOriginalValue("Imagen", previousValue);
                }
                if (Imagen != null && !Imagen.ChangeTracker.ChangeTrackingEnabled)
                {
                    Imagen.StartTracking();
                }
            }
        }
    
        // Fixup for the VAT tax reference. The key is non-nullable, so no branch resets it when
        // the tax is cleared.
        private void FixupImpuestoIVA(Impuesto previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Empresas.Contains(this))
            {
                previousValue.Empresas.Remove(this);
            }
    
            if (ImpuestoIVA != null)
            {
                if (!ImpuestoIVA.Empresas.Contains(this))
                {
                    ImpuestoIVA.Empresas.Add(this);
                }
                if (IDImpuestoIVA != ImpuestoIVA.IDImpuesto)
                {
                    IDImpuestoIVA = ImpuestoIVA.IDImpuesto;
                }
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("ImpuestoIVA")
                    && ChangeTracker.OriginalValues["ImpuestoIVA"] == ImpuestoIVA)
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
    
        // Fixup for the valuation price list. It uses ListaPrecio.Empresas, while Lista_Precio2
        // uses Empresas1 on the same type.
        private void FixupListaPrecioValuacionSaldos(ListaPrecio previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Empresas.Contains(this))
            {
                previousValue.Empresas.Remove(this);
            }
    
            if (ListaPrecioValuacionSaldos != null)
            {
                if (!ListaPrecioValuacionSaldos.Empresas.Contains(this))
                {
                    ListaPrecioValuacionSaldos.Empresas.Add(this);
                }
                if (IDListaPrecioValSaldos != ListaPrecioValuacionSaldos.IDListaPrecio)
                {
                    IDListaPrecioValSaldos = ListaPrecioValuacionSaldos.IDListaPrecio;
                }
            }
            else if(!skipKeys)
            {
                // Clearing the list nulls IDListaPrecioValSaldos; called from that key's setter,
                // this is the inner assignment that the outer setter then overwrites.
                IDListaPrecioValSaldos = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("ListaPrecioValuacionSaldos")
                    && ChangeTracker.OriginalValues["ListaPrecioValuacionSaldos"] == ListaPrecioValuacionSaldos)
                {
                    ChangeTracker.OriginalValues.Remove("ListaPrecioValuacionSaldos");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ListaPrecioValuacionSaldos", previousValue);
                }
                if (ListaPrecioValuacionSaldos != null && !ListaPrecioValuacionSaldos.ChangeTracker.ChangeTrackingEnabled)
                {
                    ListaPrecioValuacionSaldos.StartTracking();
                }
            }
        }
    
        // Fixup for the local currency. A null Moneda clears IDMonedaLocal unless skipKeys is
        // passed as true.
        private void FixupMoneda(Moneda previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Empresas.Contains(this))
            {
                previousValue.Empresas.Remove(this);
            }
    
            if (Moneda != null)
            {
                if (!Moneda.Empresas.Contains(this))
                {
                    Moneda.Empresas.Add(this);
                }
                if (IDMonedaLocal != Moneda.IDMoneda)
                {
                    IDMonedaLocal = Moneda.IDMoneda;
                }
            }
            else if(!skipKeys)
            {
                IDMonedaLocal = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Moneda")
                    && ChangeTracker.OriginalValues["Moneda"] == Moneda)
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
    
        // Fixup for the dependent accounting setup. It also moves the cascade-delete subscription
        // and deletes a replaced setup.
        private void FixupConfiguracionContable(ConfiguracionContableEmpresa previousValue)
        {
            // The handler is moved before the IsDeserializing check, so a setup read from the
            // stream is still wired to be deleted with this company.
            if (previousValue != null)
            {
                ChangeTracker.ObjectStateChanging -= previousValue.HandleCascadeDelete;
            }
            if (ConfiguracionContable != null)
            {
                ChangeTracker.ObjectStateChanging += ConfiguracionContable.HandleCascadeDelete;
            }
            if (IsDeserializing)
            {
                return;
            }
    
            // The old setup's Empresa is cleared only if it still points here, so a setup already
            // moved to another company is left alone.
            if (previousValue != null && ReferenceEquals(previousValue.Empresa, this))
            {
                previousValue.Empresa = null;
            }
    
            if (ConfiguracionContable != null)
            {
                // The new setup is pointed here unconditionally, making this company the owner of
                // that one-to-one link.
                ConfiguracionContable.Empresa = this;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("ConfiguracionContable")
                    && ChangeTracker.OriginalValues["ConfiguracionContable"] == ConfiguracionContable)
                {
                    ChangeTracker.OriginalValues.Remove("ConfiguracionContable");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ConfiguracionContable", previousValue);
                    // A replaced setup that was already stored is marked deleted. One still in the
                    // Added state is only dropped from the log, since it was never saved.
                    if (previousValue != null && previousValue.ChangeTracker.State != ObjectState.Added)
                    {
                        previousValue.MarkAsDeleted();
                    }
                }
                if (ConfiguracionContable != null && !ConfiguracionContable.ChangeTracker.ChangeTrackingEnabled)
                {
                    ConfiguracionContable.StartTracking();
                }
            }
        }
    
        // Fixup for the country: detach from the old Pais.Empresas, attach to the new one, copy
        // IDPais and update the log.
        private void FixupPais(Pais previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Empresas.Contains(this))
            {
                previousValue.Empresas.Remove(this);
            }
    
            if (Pais != null)
            {
                if (!Pais.Empresas.Contains(this))
                {
                    Pais.Empresas.Add(this);
                }
                if (IDPais != Pais.IDPais)
                {
                    IDPais = Pais.IDPais;
                }
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Pais")
                    && ChangeTracker.OriginalValues["Pais"] == Pais)
                {
                    ChangeTracker.OriginalValues.Remove("Pais");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Pais", previousValue);
                }
                if (Pais != null && !Pais.ChangeTracker.ChangeTrackingEnabled)
                {
                    Pais.StartTracking();
                }
            }
        }
    
        // Fixup for the default identity-document type, including the nullable-key reset when it
        // is cleared.
        private void FixupTipoDocumentoIdentidadDefault(TipoDocumentoIdentidad previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Empresas.Contains(this))
            {
                previousValue.Empresas.Remove(this);
            }
    
            if (TipoDocumentoIdentidadDefault != null)
            {
                if (!TipoDocumentoIdentidadDefault.Empresas.Contains(this))
                {
                    TipoDocumentoIdentidadDefault.Empresas.Add(this);
                }
                if (IDTipoDocumentoIdentidadDefault != TipoDocumentoIdentidadDefault.IDTipoDocumentoIdentidad)
                {
                    IDTipoDocumentoIdentidadDefault = TipoDocumentoIdentidadDefault.IDTipoDocumentoIdentidad;
                }
            }
            else if(!skipKeys)
            {
                IDTipoDocumentoIdentidadDefault = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TipoDocumentoIdentidadDefault")
                    && ChangeTracker.OriginalValues["TipoDocumentoIdentidadDefault"] == TipoDocumentoIdentidadDefault)
                {
                    ChangeTracker.OriginalValues.Remove("TipoDocumentoIdentidadDefault");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TipoDocumentoIdentidadDefault", previousValue);
                }
                if (TipoDocumentoIdentidadDefault != null && !TipoDocumentoIdentidadDefault.ChangeTracker.ChangeTrackingEnabled)
                {
                    TipoDocumentoIdentidadDefault.StartTracking();
                }
            }
        }
    
        // Fixup for the default payment term. It updates EmpresasDefault on both the old and new
        // terms.
        private void FixupTerminoPagoDefault(TerminoPago previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.EmpresasDefault.Contains(this))
            {
                previousValue.EmpresasDefault.Remove(this);
            }
    
            if (TerminoPagoDefault != null)
            {
                if (!TerminoPagoDefault.EmpresasDefault.Contains(this))
                {
                    TerminoPagoDefault.EmpresasDefault.Add(this);
                }
                if (IDTerminoPagoDefault != TerminoPagoDefault.IDTerminoPago)
                {
                    IDTerminoPagoDefault = TerminoPagoDefault.IDTerminoPago;
                }
            }
            else if(!skipKeys)
            {
                // Clearing the default term nulls IDTerminoPagoDefault through its setter, which
                // logs the change.
                IDTerminoPagoDefault = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TerminoPagoDefault")
                    && ChangeTracker.OriginalValues["TerminoPagoDefault"] == TerminoPagoDefault)
                {
                    ChangeTracker.OriginalValues.Remove("TerminoPagoDefault");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TerminoPagoDefault", previousValue);
                }
                if (TerminoPagoDefault != null && !TerminoPagoDefault.ChangeTracker.ChangeTrackingEnabled)
                {
                    TerminoPagoDefault.StartTracking();
                }
            }
        }
    
        // Collection handler for Clientes. Added items point back here and are logged as
        // additions; removed items lose the back reference only if it still targets this company,
        // and are logged as removals.
        private void FixupClientes(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Cliente item in e.NewItems)
                {
                    // Pointing the item here runs the item's own reference setter, so a client
                    // moved from another company changes owner.
                    item.Empresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        // An untracked item starts tracking before the addition is logged, so
                        // edits made to it after it joins are recorded too.
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Clientes", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (Cliente item in e.OldItems)
                {
                    // Checking the reference first keeps a client that was already reassigned
                    // elsewhere from being unlinked by this removal.
                    if (ReferenceEquals(item.Empresa, this))
                    {
                        item.Empresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Clientes", item);
                    }
                }
            }
        }
    
        // Same add/remove handling as FixupClientes, for barcode setups.
        private void FixupConfiguracionesCodigosBarras(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ConfiguracionCodBarras item in e.NewItems)
                {
                    item.Empresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ConfiguracionesCodigosBarras", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (ConfiguracionCodBarras item in e.OldItems)
                {
                    if (ReferenceEquals(item.Empresa, this))
                    {
                        item.Empresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ConfiguracionesCodigosBarras", item);
                    }
                }
            }
        }
    
        // Same add/remove handling, for documents.
        private void FixupDocumentos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Documento item in e.NewItems)
                {
                    item.Empresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Documentos", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (Documento item in e.OldItems)
                {
                    if (ReferenceEquals(item.Empresa, this))
                    {
                        item.Empresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Documentos", item);
                    }
                }
            }
        }
    
        // Same add/remove handling, for index values.
        private void FixupValoresIndice(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (IndiceValor item in e.NewItems)
                {
                    item.Empresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ValoresIndice", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (IndiceValor item in e.OldItems)
                {
                    if (ReferenceEquals(item.Empresa, this))
                    {
                        item.Empresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ValoresIndice", item);
                    }
                }
            }
        }
    
        // Same add/remove handling, for liquidations.
        private void FixupLiquidaciones(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Liquidacion item in e.NewItems)
                {
                    item.Empresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Liquidaciones", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (Liquidacion item in e.OldItems)
                {
                    if (ReferenceEquals(item.Empresa, this))
                    {
                        item.Empresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Liquidaciones", item);
                    }
                }
            }
        }
    
        // One-to-many handler for Lista_Precio1: it sets each list's Empresa, unlike
        // FixupLista_Precio2.
        private void FixupLista_Precio1(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ListaPrecio item in e.NewItems)
                {
                    item.Empresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Lista_Precio1", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (ListaPrecio item in e.OldItems)
                {
                    if (ReferenceEquals(item.Empresa, this))
                    {
                        item.Empresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Lista_Precio1", item);
                    }
                }
            }
        }
    
        // Same add/remove handling, for mailings.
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
                    item.Empresa = this;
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
                    if (ReferenceEquals(item.Empresa, this))
                    {
                        item.Empresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Mailings", item);
                    }
                }
            }
        }
    
        // Same add/remove handling, for notifications.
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
                    item.Empresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Notificaciones", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (Notificacion item in e.OldItems)
                {
                    if (ReferenceEquals(item.Empresa, this))
                    {
                        item.Empresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Notificaciones", item);
                    }
                }
            }
        }
    
        // Same add/remove handling, for payment plans.
        private void FixupPlanesPagos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (PlanPagos item in e.NewItems)
                {
                    item.Empresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PlanesPagos", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (PlanPagos item in e.OldItems)
                {
                    if (ReferenceEquals(item.Empresa, this))
                    {
                        item.Empresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PlanesPagos", item);
                    }
                }
            }
        }
    
        // Same add/remove handling, for company products.
        private void FixupProductosEmpresa(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ProductoEmpresa item in e.NewItems)
                {
                    item.Empresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ProductosEmpresa", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (ProductoEmpresa item in e.OldItems)
                {
                    if (ReferenceEquals(item.Empresa, this))
                    {
                        item.Empresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ProductosEmpresa", item);
                    }
                }
            }
        }
    
        // Same add/remove handling, for company SKUs.
        private void FixupSKUsEmpresa(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (SKUEmpresa item in e.NewItems)
                {
                    item.Empresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("SKUsEmpresa", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (SKUEmpresa item in e.OldItems)
                {
                    if (ReferenceEquals(item.Empresa, this))
                    {
                        item.Empresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SKUsEmpresa", item);
                    }
                }
            }
        }
    
        // Same add/remove handling, for branches.
        private void FixupSucursales(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Sucursal item in e.NewItems)
                {
                    item.Empresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Sucursales", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (Sucursal item in e.OldItems)
                {
                    if (ReferenceEquals(item.Empresa, this))
                    {
                        item.Empresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Sucursales", item);
                    }
                }
            }
        }
    
        // Same add/remove handling, for loyalty cards.
        private void FixupTarjetasFidelizacion(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (TarjetaFidelizacion item in e.NewItems)
                {
                    item.Empresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("TarjetasFidelizacion", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (TarjetaFidelizacion item in e.OldItems)
                {
                    if (ReferenceEquals(item.Empresa, this))
                    {
                        item.Empresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("TarjetasFidelizacion", item);
                    }
                }
            }
        }
    
        // Same add/remove handling as FixupClientes, plus cascade wiring: each added business
        // variable listens for this company's deletion, and each removed one stops listening.
        private void FixupVariablesNegocio(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (VariableNegocio item in e.NewItems)
                {
                    item.Empresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("VariablesNegocio", item);
                    }
                    // This subscription sits outside the tracking check, so an item added while
                    // tracking is off is still deleted along with the company.
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
            if (e.OldItems != null)
            {
                foreach (VariableNegocio item in e.OldItems)
                {
                    if (ReferenceEquals(item.Empresa, this))
                    {
                        item.Empresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("VariablesNegocio", item);
                    }
                    // Unsubscribing on removal keeps a detached variable from being deleted if
                    // this company is deleted later.
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        // Many-to-many handler: no Empresa reference is set. This company is added to or removed
        // from each list's Empresas1, with Contains checks so neither side gets duplicates.
        private void FixupLista_Precio2(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ListaPrecio item in e.NewItems)
                {
                    if (!item.Empresas1.Contains(this))
                    {
                        item.Empresas1.Add(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Lista_Precio2", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (ListaPrecio item in e.OldItems)
                {
                    // The item's side is updated only when it still holds this company, so
                    // repeated removals cause no error or duplicate change.
                    if (item.Empresas1.Contains(this))
                    {
                        item.Empresas1.Remove(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Lista_Precio2", item);
                    }
                }
            }
        }
    
        // Same add/remove handling, for credit-card accounting setups.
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
                    item.Empresa = this;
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
                    if (ReferenceEquals(item.Empresa, this))
                    {
                        item.Empresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ConfiguracionesContablesTarjetaCredito", item);
                    }
                }
            }
        }
    
        // Same add/remove handling, for management-unit accounting setups.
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
                    item.Empresa = this;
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
                    if (ReferenceEquals(item.Empresa, this))
                    {
                        item.Empresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ConfiguracionesContablesUnidadGestion", item);
                    }
                }
            }
        }
    
        // Same add/remove handling, for company taxes.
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
                    item.Empresa = this;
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
                    if (ReferenceEquals(item.Empresa, this))
                    {
                        item.Empresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ImpuestosEmpresa", item);
                    }
                }
            }
        }
    
        // Same add/remove handling, for cash-movement types.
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
                    item.Empresa = this;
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
                    if (ReferenceEquals(item.Empresa, this))
                    {
                        item.Empresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("TiposMovimientoCajaEmpresa", item);
                    }
                }
            }
        }
    
        // Same add/remove handling, for payment-method types.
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
                    item.Empresa = this;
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
                    if (ReferenceEquals(item.Empresa, this))
                    {
                        item.Empresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("TiposMedioPagoEmpresa", item);
                    }
                }
            }
        }
    
        // Same add/remove handling, for voucher accounting setups.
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
                    item.Empresa = this;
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
                    if (ReferenceEquals(item.Empresa, this))
                    {
                        item.Empresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Conf_Contable_Vale", item);
                    }
                }
            }
        }
    
        // Same add/remove handling, for accounting accounts.
        private void FixupCuenta_Contable(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (CuentaContable item in e.NewItems)
                {
                    item.Empresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Cuenta_Contable", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (CuentaContable item in e.OldItems)
                {
                    if (ReferenceEquals(item.Empresa, this))
                    {
                        item.Empresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Cuenta_Contable", item);
                    }
                }
            }
        }
    
        // Same add/remove handling, for promotions.
        private void FixupPromociones(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Promocion item in e.NewItems)
                {
                    item.Empresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Promociones", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (Promocion item in e.OldItems)
                {
                    if (ReferenceEquals(item.Empresa, this))
                    {
                        item.Empresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Promociones", item);
                    }
                }
            }
        }
    
        // Same add/remove handling, for promotion groups.
        private void FixupGruposPromociones(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (PromocionesGrupo item in e.NewItems)
                {
                    item.Empresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("GruposPromociones", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (PromocionesGrupo item in e.OldItems)
                {
                    if (ReferenceEquals(item.Empresa, this))
                    {
                        item.Empresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("GruposPromociones", item);
                    }
                }
            }
        }
    
        // Same add/remove handling, for company payment terms.
        private void FixupTerminosPagos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (TerminoPagoEmpresa item in e.NewItems)
                {
                    item.Empresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("TerminosPagos", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (TerminoPagoEmpresa item in e.OldItems)
                {
                    if (ReferenceEquals(item.Empresa, this))
                    {
                        item.Empresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("TerminosPagos", item);
                    }
                }
            }
        }
    
        // Same add/remove handling, for external systems.
        private void FixupSistemasExternos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (SistemaExterno item in e.NewItems)
                {
                    item.Empresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("SistemasExternos", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (SistemaExterno item in e.OldItems)
                {
                    if (ReferenceEquals(item.Empresa, this))
                    {
                        item.Empresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SistemasExternos", item);
                    }
                }
            }
        }
    
        // Same handling as FixupVariablesNegocio: items also get or lose HandleCascadeDelete on
        // this company's tracker.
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
                    item.Empresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Conf_Contable_Empresa_Gen", item);
                    }
                    // Subscribed regardless of tracking, like the VariablesNegocio handler, so the
                    // cascade holds for any item in the list.
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
            if (e.OldItems != null)
            {
                foreach (ConfContableEmpresaGen item in e.OldItems)
                {
                    if (ReferenceEquals(item.Empresa, this))
                    {
                        item.Empresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Conf_Contable_Empresa_Gen", item);
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        // Same add/remove handling, for calculated balances.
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
                    item.Empresa = this;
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
                    if (ReferenceEquals(item.Empresa, this))
                    {
                        item.Empresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SALDOS_CALCULADOS", item);
                    }
                }
            }
        }
    
        // Same add/remove handling, for loyalty movements.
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
                    item.Empresa = this;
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
                    if (ReferenceEquals(item.Empresa, this))
                    {
                        item.Empresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("MOVIMIENTO_FIDELIZACION", item);
                    }
                }
            }
        }
    
        // Same add/remove handling, for suppliers.
        private void FixupProveedor(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Proveedor item in e.NewItems)
                {
                    item.Empresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Proveedor", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (Proveedor item in e.OldItems)
                {
                    if (ReferenceEquals(item.Empresa, this))
                    {
                        item.Empresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Proveedor", item);
                    }
                }
            }
        }
        #endregion

        // A stored company (key above 0) hashes to its key cast to int, so ID 42 gives 42; an
        // unsaved one with key 0 falls back to the object's identity hash.
        public override int GetHashCode()
        {
            if (ID > 0) return (int)ID; else return base.GetHashCode();
        }
        // Enum view over tTipoCalculoCuotaVendedores. Both directions are plain casts, so an int
        // read from storage that matches no member is returned as an unnamed enum value.
        public TipoCalculoCuotaVendedores TipoCalculoCuotaVendedores
        {
            get
            {
                return (TipoCalculoCuotaVendedores)tTipoCalculoCuotaVendedores;
            }
            set
            {
                // Writing through the int property keeps the tracked setter's logging and Modified
                // handling.
                tTipoCalculoCuotaVendedores = (int)value;
            }
        }
    
        // Enum view over tTipoDocumentoRegImpositivoDefault, converted by the same plain casts in
        // both directions.
        public TipoRegistroImpositivo TipoDocumentoRegImpositivoDefault
        {
            get
            {
                return (TipoRegistroImpositivo)tTipoDocumentoRegImpositivoDefault;
            }
            set
            {
                tTipoDocumentoRegImpositivoDefault = (int)value;
            }
        }


        #region Constructors
        // The two flag assignments equal the field defaults and make no change. The enum
        // assignment goes through the tracked int setter and logs a change only if Normal is not
        // stored as 0.
        public Empresa()
        {
            EsFranquicia = false;
            UsaPresupuestoLiquidacion = false;
            TipoCalculoCuotaVendedores = TipoCalculoCuotaVendedores.Normal;
        }
        #endregion

        #region ISTObjetoValidable
        // Normalizes text fields, then throws InvalidPropertyValueException naming the first
        // property that fails. Required text is checked first, then each required reference.
        public void Validate()
        {
            // Trimming goes through the tracked setters, so a value that loses surrounding spaces
            // is logged as a change and can mark the entity Modified.
            Nombre = StringUtils.TrimOrEmpty(Nombre);
            Codigo = StringUtils.TrimOrEmpty(Codigo);
            Descripcion = StringUtils.TrimOrEmpty(Descripcion);

            // Runs after trimming, so a name of only spaces fails here as empty.
            if (string.IsNullOrEmpty(Nombre))
                throw new InvalidPropertyValueException(this, "Nombre");
            if (string.IsNullOrEmpty(Codigo))
                throw new InvalidPropertyValueException(this, "Codigo");

            // A reference counts as present if either its key is non-zero or its object is loaded.
            // A new currency object with key 0 attached as Moneda passes because Moneda is not
            // null.
            if (IDMonedaLocal == 0 && Moneda == null)
                throw new InvalidPropertyValueException(this, "Moneda");
            if (IDPais == 0 && Pais == null)
                throw new InvalidPropertyValueException(this, "Pais");
            if (IDImpuestoIVA == 0 && ImpuestoIVA == null)
                throw new InvalidPropertyValueException(this, "ImpuestoIVA");
            if (IDTipoDocumentoIdentidadDefault == 0 && TipoDocumentoIdentidadDefault == null)
                throw new InvalidPropertyValueException(this, "TipoDocumentoIdentidadDefault");
        }
    
        /// <summary>
        /// Devuelve una lista con las restricciones de unicida de este objeto.
        /// Cada restriccion es una tupla (N,S) donde N es el Nombre de la restricion escalar entendible por se humano,
        /// y S es una lista de los nombres de las propiedades que forman la restriccion en si.
        /// NOTA: Es responsabilidad de la capa de persistencia implementara distinta forma del metodo.
        /// </summary>
        /// <returns></returns>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // Two single-property constraints, not one composite: Codigo must be unique by itself,
            // and Nombre must be unique by itself.
            List<UniqueConstraint> lUK = new List<UniqueConstraint>();
            lUK.Add(new UniqueConstraint<Empresa>(null, x => x.Codigo));
            lUK.Add(new UniqueConstraint<Empresa>(null, x => x.Nombre));
            return lUK;
        }

        #endregion

        // Joins code and name; C# string concatenation treats null as empty, so Codigo "A1" with a
        // null Nombre gives "A1 - ".
        public override string ToString()
        {
            return Codigo + " - " + Nombre;
        }

        // Equality is delegated to IsEntityEqual, and GetHashCode above is based on ID.
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }

        // Returns a new list of branches sorted by Nombre on each read, so changing the result
        // does not change Sucursales or run its fixup.
        public IList HijosEstructura
        {
            get
            {
                return Sucursales.OrderBy(x => x.Nombre).ToList();
            }
        }
    }
}
