/*
 * Defines a serializable employee-type entity that keeps its own change state and keeps both ends
 * of its relationships consistent. Every scalar setter records the old value and raises a change
 * notice that also marks the entity Modified. Each child collection is created on first read and
 * watched by a fixup handler that sets the child's back-reference and records the addition or
 * removal with the shared ObjectChangeTracker. When that tracker moves to Deleted, the navigation
 * collections are cleared, and the tracker also notifies registered child handlers for cascade
 * delete. Deserialization suppresses fixups until it finishes and then switches tracking on.
 */
namespace MileLio.Entities
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization;
    using MileLio.Entities;
    using MileLio.Commons.Utils;
    using MileLio.Commons.Exceptions.Validation;
    using MileLio.Commons.Interfaces;
    using System;
    using System.Collections.Generic;
    using MileLio.Commons.Utils;
    using MileLio.Commons.Exceptions.Validation;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using MileLio.Commons.Exceptions.Validation;
    using static MileLio.Commons.Utils.StringUtils;
    using System.ComponentModel.DataAnnotations.Schema;
    /// <summary>
    /// IsReference = true makes the data contract serializer keep object identity, so a child that
    /// points back to this TipoEmpleado is written once and the cycle does not recurse. The
    /// KnownType list names each element type held by the navigation collections so the serializer
    /// can resolve them.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Empleado))]
    [KnownType(typeof(SucursalEmpleadosFijos))]
    [KnownType(typeof(SucursalEmpleadosVar))]
    [KnownType(typeof(PromocionEnGrupo))]
    [KnownType(typeof(PromocionAplicada))]
    [KnownType(typeof(EntradaSalida))]
    [KnownType(typeof(Factura))]
    [KnownType(typeof(RecalculoComision))]
    [KnownType(typeof(CambioTipoEmpleado))]
    public class TipoEmpleado: IObjectWithChangeTracker, INotifyPropertyChanged , ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Key value, exposed both as IDTipoEmpleado and as the read-only ID. GetHashCode also
        /// reads it.
        /// </summary>
        private long _iDTipoEmpleado;
        private string _nombre;
        private string _descripcion;
        /// <summary>
        /// Audit fields for creation and modification. The modification pair is nullable, so a row
        /// that was never modified can leave them null.
        /// </summary>
        private long _usrCreacion;
        private System.DateTime _fechaCreacion;
        private Nullable<long> _usrModificacion;
        private Nullable<System.DateTime> _fechaModificacion;
        /// <summary>
        /// Three nullable doubles and three strings with generic names. The code here gives them no
        /// rule; they are stored and tracked like any other scalar.
        /// </summary>
        private Nullable<double> _dato1;
        private Nullable<double> _dato2;
        private Nullable<double> _dato3;
        private string _dato4;
        private string _dato5;
        private string _dato6;
        /// <summary>
        /// Opaque version bytes. The setter compares array references, not contents, so assigning a
        /// new array with identical bytes still records an original value and marks the entity
        /// Modified.
        /// </summary>
        private byte[] _rowVersion;
        /// <summary>
        /// Flag stored and tracked like the other scalars. Nothing in this class filters on it.
        /// </summary>
        private bool _borrado;
        private bool _habilitadoControlHorario;
        private bool _puedeSerVendedorFactura;
        /// <summary>
        /// Backing fields for the navigation collections. Each stays null until its getter first
        /// runs; the getter then creates it and subscribes the matching fixup handler.
        /// </summary>
        private TrackableCollection<Empleado> _empleados;
        private TrackableCollection<SucursalEmpleadosFijos> _empleadosFijos;
        private TrackableCollection<SucursalEmpleadosVar> _empleadosVar;
        private TrackableCollection<PromocionEnGrupo> _promocionesEnGrupo;
        private TrackableCollection<PromocionAplicada> _promocionesAplicadas;
        private TrackableCollection<EntradaSalida> _entradasSalidas;
        private TrackableCollection<Factura> _factura;
        private TrackableCollection<RecalculoComision> _recalculo_Comision;
        /// <summary>
        /// CambioTipoEmpleado appears in two collections because that type has two separate
        /// references to TipoEmpleado, TipoEmpleadoDesde and TipoEmpleadoHasta. Each collection's
        /// fixup sets only its own reference.
        /// </summary>
        private TrackableCollection<CambioTipoEmpleado> _cambiosTipoEmpleadoDesde;
        private TrackableCollection<CambioTipoEmpleado> _cambiosTipoEmpleadoHasta;
        /// <summary>
        /// Read-only alias of IDTipoEmpleado for code that handles entities generically. It is
        /// excluded from serialization so the key is not written twice.
        /// </summary>
        [IgnoreDataMember]
        public long ID { get { return _iDTipoEmpleado; } }
        /// <summary>
        /// Static and instance pairs give the key's property name and report a single-column key.
        /// Callers can then read key metadata with or without an instance.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDTipoEmpleado"; } }
        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDTipoEmpleado"; } }
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }
        /// <summary>
        /// Key property. Once tracking is on and the entity has left the Added state, the key is
        /// fixed.
        /// </summary>
        [DataMember]
        public long IDTipoEmpleado
        {
            get
            {
                return _iDTipoEmpleado;
            }
            set
            {
                if (_iDTipoEmpleado != value)
                {
                    // For example, an entity loaded and tracked in state Unchanged throws here,
                    // while a freshly created Added entity, or one with tracking off, may take a
                    // new key.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
    {
        throw new InvalidOperationException("The property 'IDTipoEmpleado' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
    }
// The key setter records no original value, unlike the other scalars. OnPropertyChanged still runs
// and marks the entity Modified unless its state is Added or Deleted.
_iDTipoEmpleado = value;
                    OnPropertyChanged("IDTipoEmpleado");
                }
            }
        }

        [DataMember]
        public string Nombre
        {
            get
            {
                return _nombre;
            }
            set
            {
                if (_nombre != value)
                {
                    // The original value is recorded before the field is overwritten, so the
                    // tracker receives the old name. Swapping these two lines would record the new
                    // value as the original.
                    ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                    _nombre = value;
                    OnPropertyChanged("Nombre");
                }
            }
        }

        [DataMember]
        public string Descripcion
        {
            get
            {
                return _descripcion;
            }
            set
            {
                if (_descripcion != value)
                {
                    // Same rule as Nombre: record the old value, assign, then notify. Assigning an
                    // equal string does nothing and leaves the state unchanged.
                    ChangeTracker.RecordOriginalValue("Descripcion", _descripcion);
                    _descripcion = value;
                    OnPropertyChanged("Descripcion");
                }
            }
        }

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
                    // Audit values are tracked like any other scalar. Setting them on an Unchanged
                    // entity therefore marks it Modified.
                    ChangeTracker.RecordOriginalValue("UsrCreacion", _usrCreacion);
                    _usrCreacion = value;
                    OnPropertyChanged("UsrCreacion");
                }
            }
        }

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
                    // Nullable comparison: changing null to a value, or a value to null, counts as
                    // a change. Null to null does not.
                    ChangeTracker.RecordOriginalValue("UsrModificacion", _usrModificacion);
                    _usrModificacion = value;
                    OnPropertyChanged("UsrModificacion");
                }
            }
        }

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
                    // The nullable double comparison uses lifted equality, so a null and a 0 are
                    // different. Setting 0 over null records null as the original value.
                    ChangeTracker.RecordOriginalValue("Dato1", _dato1);
                    _dato1 = value;
                    OnPropertyChanged("Dato1");
                }
            }
        }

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

        [DataMember]
        public byte[] RowVersion
        {
            get
            {
                return _rowVersion;
            }
            set
            {
                // Reference inequality on the array; see the note on the field.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }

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
                    // A bool setter only acts when the value really flips. Setting true twice
                    // records one original value and raises one notice.
                    ChangeTracker.RecordOriginalValue("Borrado", _borrado);
                    _borrado = value;
                    OnPropertyChanged("Borrado");
                }
            }
        }

        [DataMember]
        public bool HabilitadoControlHorario
        {
            get
            {
                return _habilitadoControlHorario;
            }
            set
            {
                if (_habilitadoControlHorario != value)
                {
                    ChangeTracker.RecordOriginalValue("HabilitadoControlHorario", _habilitadoControlHorario);
                    _habilitadoControlHorario = value;
                    OnPropertyChanged("HabilitadoControlHorario");
                }
            }
        }

        [DataMember]
        public bool PuedeSerVendedorFactura
        {
            get
            {
                return _puedeSerVendedorFactura;
            }
            set
            {
                if (_puedeSerVendedorFactura != value)
                {
                    ChangeTracker.RecordOriginalValue("PuedeSerVendedorFactura", _puedeSerVendedorFactura);
                    _puedeSerVendedorFactura = value;
                    OnPropertyChanged("PuedeSerVendedorFactura");
                }
            }
        }

        /// <summary>
        /// Lazy getter: the first read creates an empty collection and attaches FixupEmpleados.
        /// Reading it is never null, but the read allocates.
        /// </summary>
        [DataMember]
        public TrackableCollection<Empleado> Empleados
        {
            get
            {
                if (_empleados == null)
                {
                    _empleados = new TrackableCollection<Empleado>();
                    _empleados.CollectionChanged += FixupEmpleados;
                }
                return _empleados;
            }
            set
            {
                // Replacing the whole collection is allowed only when tracking is off or
                // ManualPropertySet is on. Otherwise the tracker would miss the items that come
                // and go, so the setter throws.
                if (!ReferenceEquals(_empleados, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    // The fixup handler is moved from the old collection to the new one, so edits
                    // to a discarded collection no longer reach this entity. Items already in the
                    // new collection are not fixed up, because no CollectionChanged event fires
                    // for them.
                    if (_empleados != null)
                    {
                        _empleados.CollectionChanged -= FixupEmpleados;
                    }
                    _empleados = value;
                    if (_empleados != null)
                    {
                        _empleados.CollectionChanged += FixupEmpleados;
                    }
                    // A navigation change raises only PropertyChanged and does not set the entity
                    // Modified. It is skipped when ManualPropertySet is on.
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Empleados");
                }
            }
        }

        /// <summary>
        /// Same lazy-create and replace rules as Empleados, with FixupEmpleadosFijos as the
        /// handler.
        /// </summary>
        [DataMember]
        public TrackableCollection<SucursalEmpleadosFijos> EmpleadosFijos
        {
            get
            {
                if (_empleadosFijos == null)
                {
                    _empleadosFijos = new TrackableCollection<SucursalEmpleadosFijos>();
                    _empleadosFijos.CollectionChanged += FixupEmpleadosFijos;
                }
                return _empleadosFijos;
            }
            set
            {
                if (!ReferenceEquals(_empleadosFijos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_empleadosFijos != null)
                    {
                        _empleadosFijos.CollectionChanged -= FixupEmpleadosFijos;
                    }
                    _empleadosFijos = value;
                    if (_empleadosFijos != null)
                    {
                        _empleadosFijos.CollectionChanged += FixupEmpleadosFijos;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("EmpleadosFijos");
                }
            }
        }

        /// <summary>
        /// Same pattern, with FixupEmpleadosVar.
        /// </summary>
        [DataMember]
        public TrackableCollection<SucursalEmpleadosVar> EmpleadosVar
        {
            get
            {
                if (_empleadosVar == null)
                {
                    _empleadosVar = new TrackableCollection<SucursalEmpleadosVar>();
                    _empleadosVar.CollectionChanged += FixupEmpleadosVar;
                }
                return _empleadosVar;
            }
            set
            {
                if (!ReferenceEquals(_empleadosVar, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_empleadosVar != null)
                    {
                        _empleadosVar.CollectionChanged -= FixupEmpleadosVar;
                    }
                    _empleadosVar = value;
                    if (_empleadosVar != null)
                    {
                        _empleadosVar.CollectionChanged += FixupEmpleadosVar;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("EmpleadosVar");
                }
            }
        }

        /// <summary>
        /// Same pattern, with FixupPromocionesEnGrupo.
        /// </summary>
        [DataMember]
        public TrackableCollection<PromocionEnGrupo> PromocionesEnGrupo
        {
            get
            {
                if (_promocionesEnGrupo == null)
                {
                    _promocionesEnGrupo = new TrackableCollection<PromocionEnGrupo>();
                    _promocionesEnGrupo.CollectionChanged += FixupPromocionesEnGrupo;
                }
                return _promocionesEnGrupo;
            }
            set
            {
                if (!ReferenceEquals(_promocionesEnGrupo, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_promocionesEnGrupo != null)
                    {
                        _promocionesEnGrupo.CollectionChanged -= FixupPromocionesEnGrupo;
                    }
                    _promocionesEnGrupo = value;
                    if (_promocionesEnGrupo != null)
                    {
                        _promocionesEnGrupo.CollectionChanged += FixupPromocionesEnGrupo;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("PromocionesEnGrupo");
                }
            }
        }

        /// <summary>
        /// Same pattern, with FixupPromocionesAplicadas.
        /// </summary>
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
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_promocionesAplicadas != null)
                    {
                        _promocionesAplicadas.CollectionChanged -= FixupPromocionesAplicadas;
                    }
                    _promocionesAplicadas = value;
                    if (_promocionesAplicadas != null)
                    {
                        _promocionesAplicadas.CollectionChanged += FixupPromocionesAplicadas;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("PromocionesAplicadas");
                }
            }
        }

        /// <summary>
        /// Same pattern, with FixupEntradasSalidas.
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
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_entradasSalidas != null)
                    {
                        _entradasSalidas.CollectionChanged -= FixupEntradasSalidas;
                    }
                    _entradasSalidas = value;
                    if (_entradasSalidas != null)
                    {
                        _entradasSalidas.CollectionChanged += FixupEntradasSalidas;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("EntradasSalidas");
                }
            }
        }

        /// <summary>
        /// Same pattern. Its fixup sets TipoEmpleadoVendedor on each Factura rather than
        /// TipoEmpleado.
        /// </summary>
        [DataMember]
        public TrackableCollection<Factura> Factura
        {
            get
            {
                if (_factura == null)
                {
                    _factura = new TrackableCollection<Factura>();
                    _factura.CollectionChanged += FixupFactura;
                }
                return _factura;
            }
            set
            {
                if (!ReferenceEquals(_factura, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_factura != null)
                    {
                        _factura.CollectionChanged -= FixupFactura;
                    }
                    _factura = value;
                    if (_factura != null)
                    {
                        _factura.CollectionChanged += FixupFactura;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Factura");
                }
            }
        }

        /// <summary>
        /// Unlike the plain collections, each item here also subscribes its HandleCascadeDelete to
        /// this entity's tracker. Deleting this TipoEmpleado therefore calls the handler on every
        /// item.
        /// </summary>
        [DataMember]
        public TrackableCollection<RecalculoComision> Recalculo_Comision
        {
            get
            {
                if (_recalculo_Comision == null)
                {
                    _recalculo_Comision = new TrackableCollection<RecalculoComision>();
                    _recalculo_Comision.CollectionChanged += FixupRecalculo_Comision;
                }
                return _recalculo_Comision;
            }
            set
            {
                if (!ReferenceEquals(_recalculo_Comision, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_recalculo_Comision != null)
                    {
                        _recalculo_Comision.CollectionChanged -= FixupRecalculo_Comision;
                        // Before the old collection is dropped, its items' cascade handlers are
                        // removed from the tracker, so they no longer react to this entity's
                        // deletion.
                        foreach (var item in _recalculo_Comision)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _recalculo_Comision = value;
                    if (_recalculo_Comision != null)
                    {
                        _recalculo_Comision.CollectionChanged += FixupRecalculo_Comision;
                        // Items already in the new collection get their cascade handlers attached
                        // here, because no CollectionChanged event will fire for them.
                        foreach (var item in _recalculo_Comision)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Recalculo_Comision");
                }
            }
        }

        /// <summary>
        /// Same cascade wiring as Recalculo_Comision. Its fixup sets TipoEmpleadoDesde on each
        /// item.
        /// </summary>
        [DataMember]
        public TrackableCollection<CambioTipoEmpleado> CambiosTipoEmpleadoDesde
        {
            get
            {
                if (_cambiosTipoEmpleadoDesde == null)
                {
                    _cambiosTipoEmpleadoDesde = new TrackableCollection<CambioTipoEmpleado>();
                    _cambiosTipoEmpleadoDesde.CollectionChanged += FixupCambiosTipoEmpleadoDesde;
                }
                return _cambiosTipoEmpleadoDesde;
            }
            set
            {
                if (!ReferenceEquals(_cambiosTipoEmpleadoDesde, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_cambiosTipoEmpleadoDesde != null)
                    {
                        _cambiosTipoEmpleadoDesde.CollectionChanged -= FixupCambiosTipoEmpleadoDesde;
                        foreach (var item in _cambiosTipoEmpleadoDesde)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _cambiosTipoEmpleadoDesde = value;
                    if (_cambiosTipoEmpleadoDesde != null)
                    {
                        _cambiosTipoEmpleadoDesde.CollectionChanged += FixupCambiosTipoEmpleadoDesde;
                        foreach (var item in _cambiosTipoEmpleadoDesde)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("CambiosTipoEmpleadoDesde");
                }
            }
        }

        /// <summary>
        /// Like CambiosTipoEmpleadoDesde, but its setter and fixup attach no cascade handlers. They
        /// only keep TipoEmpleadoHasta and the tracker's collection records in step.
        /// </summary>
        [DataMember]
        public TrackableCollection<CambioTipoEmpleado> CambiosTipoEmpleadoHasta
        {
            get
            {
                if (_cambiosTipoEmpleadoHasta == null)
                {
                    _cambiosTipoEmpleadoHasta = new TrackableCollection<CambioTipoEmpleado>();
                    _cambiosTipoEmpleadoHasta.CollectionChanged += FixupCambiosTipoEmpleadoHasta;
                }
                return _cambiosTipoEmpleadoHasta;
            }
            set
            {
                if (!ReferenceEquals(_cambiosTipoEmpleadoHasta, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_cambiosTipoEmpleadoHasta != null)
                    {
                        _cambiosTipoEmpleadoHasta.CollectionChanged -= FixupCambiosTipoEmpleadoHasta;
                    }
                    _cambiosTipoEmpleadoHasta = value;
                    if (_cambiosTipoEmpleadoHasta != null)
                    {
                        _cambiosTipoEmpleadoHasta.CollectionChanged += FixupCambiosTipoEmpleadoHasta;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("CambiosTipoEmpleadoHasta");
                }
            }
        }

        /// <summary>
        /// Moves an Unchanged or Modified entity to Modified. Added and Deleted are kept, so a new
        /// entity stays an insert and a deleted one stays a delete. It then raises PropertyChanged.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // The state is set even when ChangeTrackingEnabled is false. Only the key setter and
            // the collection setters check that flag.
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
        /// Raises the notice only; the entity's state is left alone, so changing a collection
        /// reference does not count as a scalar modification.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The event is implemented explicitly and forwards to a private event. Listeners subscribe
        /// through INotifyPropertyChanged, and the class raises it directly through
        /// _propertyChanged.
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
        /// Private event behind the explicit interface event. It is null until the first
        /// subscriber, hence the null checks before raising.
        /// </summary>
        private event PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Backing field for ChangeTracker. It is null until first read or assignment.
        /// </summary>
        private ObjectChangeTracker _changeTracker;

        /// <summary>
        /// Shared tracker used by every setter and fixup. The getter builds one on demand, so calls
        /// such as ChangeTracker.State never see null.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
    {
        // A new tracker is wired to HandleObjectStateChanging at once, so a later move to Deleted
        // clears the navigation collections.
        if (_changeTracker == null)
        {
            _changeTracker = new ObjectChangeTracker();
            _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
        }
        return _changeTracker;
    }
    // Replacing the tracker moves only HandleObjectStateChanging. Cascade handlers added by the
    // collections stay on the tracker that was current when they were added.
    set
    {
        // Unsubscribing from the old tracker keeps a replaced tracker from clearing this entity's
        // collections when it later changes state.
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
    /// Reacts to this entity's own tracker. Only a transition to Deleted matters; other new states
    /// are ignored.
    /// </summary>
    private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
    {
        if (e.NewState == ObjectState.Deleted)
        {
            // Clearing runs from the ObjectStateChanging handler, so the collections are cleared
            // while the tracker is moving to Deleted.
            ClearNavigationProperties();
        }
    }
    /// <summary>
    /// Intended to be subscribed to another entity's tracker, in the same way this class subscribes
    /// its children's handlers. When that tracker moves to Deleted, this entity is marked deleted
    /// too.
    /// </summary>
    internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
    {
        if (e.NewState == ObjectState.Deleted)
        {
            this.MarkAsDeleted();
        }
    }
    /// <summary>
    /// True only between the OnDeserializing and OnDeserialized callbacks. Every fixup returns
    /// early while it is set.
    /// </summary>
    protected bool IsDeserializing { get; private set; }
        /// <summary>
        /// The serializer calls this before filling members. Collections filled during
        /// deserialization then skip back-reference fixup and addition records, which would
        /// otherwise log every loaded child as newly added.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    /// <summary>
    /// Runs after all members are filled. It clears the flag so later collection edits are fixed up
    /// again.
    /// </summary>
    [OnDeserialized]
    public void OnDeserializedMethod(StreamingContext context)
    {
        IsDeserializing = false;
        // Tracking starts only after the object graph is complete, so assigning deserialized
        // values is not recorded as edits.
        ChangeTracker.ChangeTrackingEnabled = true;
    }
    /// <summary>
    /// Empties every navigation collection so that fixup detaches each child from this entity. Each
    /// getter also creates any collection that was still null.
    /// </summary>
    protected virtual void ClearNavigationProperties()
    {
            // Clear goes through the collection's own change notification. The matching fixup
            // handler processes whatever items that notification reports as removed.
            Empleados.Clear();
            EmpleadosFijos.Clear();
            EmpleadosVar.Clear();
            PromocionesEnGrupo.Clear();
            PromocionesAplicadas.Clear();
            EntradasSalidas.Clear();
            Factura.Clear();
            Recalculo_Comision.Clear();
            CambiosTipoEmpleadoDesde.Clear();
            CambiosTipoEmpleadoHasta.Clear();
        }
        /// <summary>
        /// Keeps each Empleado's TipoEmpleado reference in step with membership in Empleados and
        /// logs the change in this entity's tracker. The other fixups follow the same steps.
        /// </summary>
        private void FixupEmpleados(object sender, NotifyCollectionChangedEventArgs e)
    {

        // During deserialization the back-references arrive from the stream, so nothing is
        // rewritten or recorded.
        if (IsDeserializing)
        {
            return;
        }

        // NewItems is null for removals and resets, so adds and removes are handled in separate
        // guarded blocks. A Replace event can carry both.
        if (e.NewItems != null)
        {
            foreach (Empleado item in e.NewItems)
            {
                // The back-reference is set before any tracking check, so it is set even when
                // tracking is off.
                item.TipoEmpleado = this;
                // Addition records are kept only while this entity tracks. An item added to an
                // untracked entity leaves no record.
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    // A child joining a tracked parent starts tracking too, so the child's own
                    // later edits are recorded. A child already tracking is left as it is.
                    if (!item.ChangeTracker.ChangeTrackingEnabled)
                    {
                        item.StartTracking();
                    }
                    // The collection is recorded by name, so the tracker can tell which collection
                    // the item joined.
                    ChangeTracker.RecordAdditionToCollectionProperties("Empleados", item);
                }
            }
        }
        // For removed items, the back-reference is cleared only if it still points here. An item
        // already moved to another TipoEmpleado keeps its new owner.
        if (e.OldItems != null)
        {
            foreach (Empleado item in e.OldItems)
            {
                if (ReferenceEquals(item.TipoEmpleado, this))
                {
                    item.TipoEmpleado = null;
                }
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    // Removal is recorded only while tracking. The item's own tracker is not
                    // switched off.
                    ChangeTracker.RecordRemovalFromCollectionProperties("Empleados", item);
                }
            }
        }
    }
    /// <summary>
    /// Same steps as FixupEmpleados, for SucursalEmpleadosFijos items under the name
    /// "EmpleadosFijos".
    /// </summary>
    private void FixupEmpleadosFijos(object sender, NotifyCollectionChangedEventArgs e)
    {

        if (IsDeserializing)
        {
            return;
        }

        if (e.NewItems != null)
        {
            foreach (SucursalEmpleadosFijos item in e.NewItems)
            {
                item.TipoEmpleado = this;
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    if (!item.ChangeTracker.ChangeTrackingEnabled)
                    {
                        item.StartTracking();
                    }
                    ChangeTracker.RecordAdditionToCollectionProperties("EmpleadosFijos", item);
                }
            }
        }
        if (e.OldItems != null)
        {
            foreach (SucursalEmpleadosFijos item in e.OldItems)
            {
                if (ReferenceEquals(item.TipoEmpleado, this))
                {
                    item.TipoEmpleado = null;
                }
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    ChangeTracker.RecordRemovalFromCollectionProperties("EmpleadosFijos", item);
                }
            }
        }
    }
    /// <summary>
    /// Same steps as FixupEmpleados, for SucursalEmpleadosVar items under the name "EmpleadosVar".
    /// </summary>
    private void FixupEmpleadosVar(object sender, NotifyCollectionChangedEventArgs e)
    {

        if (IsDeserializing)
        {
            return;
        }

        if (e.NewItems != null)
        {
            foreach (SucursalEmpleadosVar item in e.NewItems)
            {
                item.TipoEmpleado = this;
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    if (!item.ChangeTracker.ChangeTrackingEnabled)
                    {
                        item.StartTracking();
                    }
                    ChangeTracker.RecordAdditionToCollectionProperties("EmpleadosVar", item);
                }
            }
        }
        if (e.OldItems != null)
        {
            foreach (SucursalEmpleadosVar item in e.OldItems)
            {
                if (ReferenceEquals(item.TipoEmpleado, this))
                {
                    item.TipoEmpleado = null;
                }
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    ChangeTracker.RecordRemovalFromCollectionProperties("EmpleadosVar", item);
                }
            }
        }
    }
    /// <summary>
    /// Same steps as FixupEmpleados, for PromocionEnGrupo items.
    /// </summary>
    private void FixupPromocionesEnGrupo(object sender, NotifyCollectionChangedEventArgs e)
    {

        if (IsDeserializing)
        {
            return;
        }

        if (e.NewItems != null)
        {
            foreach (PromocionEnGrupo item in e.NewItems)
            {
                item.TipoEmpleado = this;
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    if (!item.ChangeTracker.ChangeTrackingEnabled)
                    {
                        item.StartTracking();
                    }
                    ChangeTracker.RecordAdditionToCollectionProperties("PromocionesEnGrupo", item);
                }
            }
        }
        if (e.OldItems != null)
        {
            foreach (PromocionEnGrupo item in e.OldItems)
            {
                if (ReferenceEquals(item.TipoEmpleado, this))
                {
                    item.TipoEmpleado = null;
                }
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    ChangeTracker.RecordRemovalFromCollectionProperties("PromocionesEnGrupo", item);
                }
            }
        }
    }
    /// <summary>
    /// Same steps as FixupEmpleados, for PromocionAplicada items.
    /// </summary>
    private void FixupPromocionesAplicadas(object sender, NotifyCollectionChangedEventArgs e)
    {

        if (IsDeserializing)
        {
            return;
        }

        if (e.NewItems != null)
        {
            foreach (PromocionAplicada item in e.NewItems)
            {
                item.TipoEmpleado = this;
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    if (!item.ChangeTracker.ChangeTrackingEnabled)
                    {
                        item.StartTracking();
                    }
                    ChangeTracker.RecordAdditionToCollectionProperties("PromocionesAplicadas", item);
                }
            }
        }
        if (e.OldItems != null)
        {
            foreach (PromocionAplicada item in e.OldItems)
            {
                if (ReferenceEquals(item.TipoEmpleado, this))
                {
                    item.TipoEmpleado = null;
                }
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    ChangeTracker.RecordRemovalFromCollectionProperties("PromocionesAplicadas", item);
                }
            }
        }
    }
    /// <summary>
    /// Same steps as FixupEmpleados, for EntradaSalida items.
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
                item.TipoEmpleado = this;
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    if (!item.ChangeTracker.ChangeTrackingEnabled)
                    {
                        item.StartTracking();
                    }
                    ChangeTracker.RecordAdditionToCollectionProperties("EntradasSalidas", item);
                }
            }
        }
        if (e.OldItems != null)
        {
            foreach (EntradaSalida item in e.OldItems)
            {
                if (ReferenceEquals(item.TipoEmpleado, this))
                {
                    item.TipoEmpleado = null;
                }
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    ChangeTracker.RecordRemovalFromCollectionProperties("EntradasSalidas", item);
                }
            }
        }
    }
    /// <summary>
    /// Same steps as FixupEmpleados, but the back-reference on Factura is TipoEmpleadoVendedor.
    /// </summary>
    private void FixupFactura(object sender, NotifyCollectionChangedEventArgs e)
    {

        if (IsDeserializing)
        {
            return;
        }

        if (e.NewItems != null)
        {
            foreach (Factura item in e.NewItems)
            {
                // Adding a Factura here reassigns its TipoEmpleadoVendedor even if it pointed to
                // another TipoEmpleado.
                item.TipoEmpleadoVendedor = this;
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    if (!item.ChangeTracker.ChangeTrackingEnabled)
                    {
                        item.StartTracking();
                    }
                    ChangeTracker.RecordAdditionToCollectionProperties("Factura", item);
                }
            }
        }
        if (e.OldItems != null)
        {
            foreach (Factura item in e.OldItems)
            {
                if (ReferenceEquals(item.TipoEmpleadoVendedor, this))
                {
                    item.TipoEmpleadoVendedor = null;
                }
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    ChangeTracker.RecordRemovalFromCollectionProperties("Factura", item);
                }
            }
        }
    }
    /// <summary>
    /// Same steps as FixupEmpleados, plus cascade wiring: each added item subscribes to this
    /// entity's state changes, and each removed item unsubscribes.
    /// </summary>
    private void FixupRecalculo_Comision(object sender, NotifyCollectionChangedEventArgs e)
    {

        if (IsDeserializing)
        {
            return;
        }

        if (e.NewItems != null)
        {
            foreach (RecalculoComision item in e.NewItems)
            {
                item.TipoEmpleado = this;
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    if (!item.ChangeTracker.ChangeTrackingEnabled)
                    {
                        item.StartTracking();
                    }
                    ChangeTracker.RecordAdditionToCollectionProperties("Recalculo_Comision", item);
                }
                // Subscribed whether or not tracking is on, so cascade delete works for items
                // added while tracking was off. An item added twice subscribes twice.
                ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
            }
        }
        if (e.OldItems != null)
        {
            foreach (RecalculoComision item in e.OldItems)
            {
                if (ReferenceEquals(item.TipoEmpleado, this))
                {
                    item.TipoEmpleado = null;
                }
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    ChangeTracker.RecordRemovalFromCollectionProperties("Recalculo_Comision", item);
                }
                // Unsubscribing on removal stops a deletion of this entity from cascading to an
                // item that has left the collection.
                ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
            }
        }
    }
    /// <summary>
    /// Same as FixupRecalculo_Comision, but for the TipoEmpleadoDesde end of CambioTipoEmpleado.
    /// </summary>
    private void FixupCambiosTipoEmpleadoDesde(object sender, NotifyCollectionChangedEventArgs e)
    {

        if (IsDeserializing)
        {
            return;
        }

        if (e.NewItems != null)
        {
            foreach (CambioTipoEmpleado item in e.NewItems)
            {
                // Only TipoEmpleadoDesde is set; the item's TipoEmpleadoHasta is left alone, so
                // one CambioTipoEmpleado can name two different types.
                item.TipoEmpleadoDesde = this;
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    if (!item.ChangeTracker.ChangeTrackingEnabled)
                    {
                        item.StartTracking();
                    }
                    ChangeTracker.RecordAdditionToCollectionProperties("CambiosTipoEmpleadoDesde", item);
                }
                ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
            }
        }
        if (e.OldItems != null)
        {
            foreach (CambioTipoEmpleado item in e.OldItems)
            {
                if (ReferenceEquals(item.TipoEmpleadoDesde, this))
                {
                    item.TipoEmpleadoDesde = null;
                }
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    ChangeTracker.RecordRemovalFromCollectionProperties("CambiosTipoEmpleadoDesde", item);
                }
                ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
            }
        }
    }
    /// <summary>
    /// Fixes up the TipoEmpleadoHasta end of CambioTipoEmpleado. Unlike the Desde handler, it wires
    /// no cascade handler.
    /// </summary>
    private void FixupCambiosTipoEmpleadoHasta(object sender, NotifyCollectionChangedEventArgs e)
    {

        if (IsDeserializing)
        {
            return;
        }

        if (e.NewItems != null)
        {
            foreach (CambioTipoEmpleado item in e.NewItems)
            {
                item.TipoEmpleadoHasta = this;
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    if (!item.ChangeTracker.ChangeTrackingEnabled)
                    {
                        item.StartTracking();
                    }
                    ChangeTracker.RecordAdditionToCollectionProperties("CambiosTipoEmpleadoHasta", item);
                }
            }
        }
        if (e.OldItems != null)
        {
            foreach (CambioTipoEmpleado item in e.OldItems)
            {
                if (ReferenceEquals(item.TipoEmpleadoHasta, this))
                {
                    item.TipoEmpleadoHasta = null;
                }
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    ChangeTracker.RecordRemovalFromCollectionProperties("CambiosTipoEmpleadoHasta", item);
                }
            }
        }
    }
    /// <summary>
    /// Positive keys hash to the key itself, cast to int. For example, ID 42 gives 42. A key of 0
    /// or below, as on a new entity, falls back to the reference-based base hash.
    /// </summary>
    public override int GetHashCode()
        {
            // Because the hash depends on ID, an entity stored in a hash set before its key is
            // assigned hashes differently once ID becomes positive.
            if (ID > 0)
                return (int)ID;
            else
                return base.GetHashCode();
        }
        /// <summary>
        /// Empty constructor: collections and the tracker are created lazily on first access, so
        /// nothing needs to be set up here.
        /// </summary>
        public TipoEmpleado()
        {
            
        }
        /// <summary>
        /// Writes the normalised name back through the setter and throws
        /// InvalidPropertyValueException naming "Nombre" when the result is null or empty. On a
        /// tracked entity, trimming alone can therefore record an original value and mark it
        /// Modified.
        /// </summary>
        public void Validate()
        {
            // The write goes through the Nombre setter, so a name that TrimOrEmpty changes is
            // treated as an edit.
            Nombre = Nombre.TrimOrEmpty();
            if (string.IsNullOrEmpty(Nombre))
                throw new InvalidPropertyValueException(this, "Nombre");

        }
        /// <summary>
        /// Reports the unique keys for this entity type: one constraint, over Nombre alone.
        /// </summary>
        List<UniqueConstraint> ISTEntity.GetUniqueKeyProperties()
        {
             List<UniqueConstraint> ret = new List<UniqueConstraint>();
             // The expression names the Nombre property as the column of the constraint.
             ret.Add(new UniqueConstraint<TipoEmpleado>(null,
                              x => x.Nombre));
                return ret;
        }
        /// <summary>
        /// Returns the name as is, so an entity with no name yet gives null.
        /// </summary>
        public override string ToString()
        {
            return Nombre;
        }
        /// <summary>
        /// Equality is delegated to IsEntityEqual. GetHashCode above relies on the key, so the two
        /// should stay consistent when either is changed.
        /// </summary>
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }
    }
}
