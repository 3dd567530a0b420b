/*
 * Holds the stored fields and relationships of a SKUEmpresa and keeps its in-memory object graph
 * consistent while it is edited, serialized and tracked. Scalar setters skip equal values, hand
 * the old value to ChangeTracker.RecordOriginalValue and end in OnPropertyChanged, which moves the
 * state to Modified. Reference setters call a Fixup method that moves this entity between the
 * related objects' SKUsEmpresa collections and copies their key. Lazily created collections send
 * every add and remove through a CollectionChanged handler that sets the child's back-reference.
 * IsDeserializing suspends all of this while the serializer fills the object.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Runtime.Serialization;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System.Linq.Expressions;
using System.Collections;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Properties;

namespace MileLio.Entities
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(AsuntoCliente))]
    [KnownType(typeof(Calidad))]
    [KnownType(typeof(CartonSKU))]
    [KnownType(typeof(CodigoBarra))]
    [KnownType(typeof(Costo))]
    [KnownType(typeof(CuotaVendedorMayorista))]
    [KnownType(typeof(Empresa))]
    [KnownType(typeof(FacturaLinea))]
    [KnownType(typeof(InventarioSKU))]
    [KnownType(typeof(LiquidacionSKU))]
    [KnownType(typeof(Lote))]
    [KnownType(typeof(ModificacionPrecioSKU))]
    [KnownType(typeof(MovimientoStock))]
    [KnownType(typeof(OrdenEntregaParcialSKU))]
    [KnownType(typeof(OrdenInsumo))]
    [KnownType(typeof(OrdenSKU))]
    [KnownType(typeof(PedidoSKU))]
    [KnownType(typeof(PrecioCompetencia))]
    [KnownType(typeof(PrecioProveedor))]
    [KnownType(typeof(PrecioSKU))]
    [KnownType(typeof(RemitoLinea))]
    [KnownType(typeof(ReservaMercaderiaSKU))]
    [KnownType(typeof(ResumenStockActual))]
    [KnownType(typeof(SKU))]
    [KnownType(typeof(SKUComponente))]
    [KnownType(typeof(SurtidoLinea))]
    [KnownType(typeof(SKUSucursal))]
    [KnownType(typeof(StockCierreSKU))]
    [KnownType(typeof(SKUEmpresaFalla))]
    [KnownType(typeof(SKUEmpresaUbicacion))]
    [KnownType(typeof(Unidad))]
    [KnownType(typeof(UnidadFisica))]
    [KnownType(typeof(PropiedadProducto))]
    [KnownType(typeof(ProductoEmpresa))]
    [KnownType(typeof(PrestamoMercaderia))]
    [KnownType(typeof(OrdenWebLinea))]
    public partial class SKUEmpresa : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        // Generic key accessor that reads the same field as IDSKUEmpresa. It is 0 until a key is
        // assigned, and Equals and GetHashCode treat only a positive value as a usable identity.
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDSKUEmpresa; }
        }

        // Both the static and the instance name are plain string literals. They do not follow a
        // rename of IDSKUEmpresa, so they must be edited together with that property.
        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDSKUEmpresa"; }
        }
    
        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDSKUEmpresa"; }
        }
        
        // Reports a single-column key, which matches ID reading only IDSKUEmpresa.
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

        #region Primitive Properties
    
        // Primary key. With tracking enabled it may change only while the state is Added; in any
        // other state a new value throws InvalidOperationException before the field is written.
        // Re-assigning the current value returns without error. Unlike the other scalar setters it
        // never calls RecordOriginalValue.
        [DataMember]
        public long IDSKUEmpresa
        {
            get
            {
                return _iDSKUEmpresa;
            }
            set
            {
                if (_iDSKUEmpresa != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDSKUEmpresa' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // OnPropertyChanged still runs. It leaves an Added entity as Added, but it
                    // turns an untracked entity in any other state into Modified.
                    _iDSKUEmpresa = value;
                    OnPropertyChanged("IDSKUEmpresa");
                }
            }
        }
        private long _iDSKUEmpresa;
    
        // Foreign key to SKU. The old value goes to RecordOriginalValue first. Then, outside
        // deserialization, a loaded SKU whose IDSKU differs from the new value is dropped, and
        // only after that is the field written. As a result the key and a loaded SKU never point
        // at different rows once the setter returns.
        [DataMember]
        public long IDSKU
        {
            get
            {
                return _iDSKU;
            }
            set
            {
                if (_iDSKU != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSKU", _iDSKU);
                    // While the serializer is filling members, the reference and the key arrive
                    // separately and in its own order. Clearing SKU here could discard an object
                    // that was just read, so the check is skipped.
                    if (!IsDeserializing)
                    {
                        // Only a loaded SKU with a different ID is dropped; a matching one stays,
                        // so FixupSKU writing the same ID back never loses the reference. Example:
                        // SKU loaded with IDSKU 7, IDSKU set to 9. SKU = null runs FixupSKU, which
                        // removes this entity from that SKU's SKUsEmpresa, then the field becomes
                        // 9.
                        if (SKU != null && SKU.IDSKU != value)
                        {
                            SKU = null;
                        }
                    }
                    _iDSKU = value;
                    OnPropertyChanged("IDSKU");
                }
            }
        }
        private long _iDSKU;
    
        // Tracked flag with no key logic. When true, Nombre, NombreSinCalidad and FullNombre all
        // end in " (S)", through GetNombre and GetFullNombre.
        [DataMember]
        public bool EsSaldo
        {
            get
            {
                return _esSaldo;
            }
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
    
        // Raw integer behind EstadoSKU, which casts it to the enum. The setter is internal, so
        // code outside the assembly changes it only through EstadoSKU's public setter. That path
        // still records the original value and marks the entity Modified.
        [DataMember]
        public int tEstado
        {
            get
            {
                return _tEstado;
            }
            internal set
            {
                if (_tEstado != value)
                {
                    ChangeTracker.RecordOriginalValue("tEstado", _tEstado);
                    _tEstado = value;
                    OnPropertyChanged("tEstado");
                }
            }
        }
        private int _tEstado;
    
        // Same key-then-reference rule as IDSKU, checked against Empresa.IDEmpresa. Validate
        // accepts 0 here only when Empresa is set. Equals compares this value when it is positive,
        // and the Empresa object otherwise.
        [DataMember]
        public long IDEmpresa
        {
            get
            {
                return _iDEmpresa;
            }
            set
            {
                if (_iDEmpresa != value)
                {
                    ChangeTracker.RecordOriginalValue("IDEmpresa", _iDEmpresa);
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
        private long _iDEmpresa;
    
        // Checked against UnidadStock.IDUnidad. Both unit references point at the Unidad type, so
        // IDUnidadStock and IDUnidadVentas may hold the same ID. Dropping a mismatched UnidadStock
        // runs FixupUnidadStock, which has no back-collection to update.
        [DataMember]
        public long IDUnidadStock
        {
            get
            {
                return _iDUnidadStock;
            }
            set
            {
                if (_iDUnidadStock != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUnidadStock", _iDUnidadStock);
                    if (!IsDeserializing)
                    {
                        if (UnidadStock != null && UnidadStock.IDUnidad != value)
                        {
                            UnidadStock = null;
                        }
                    }
                    _iDUnidadStock = value;
                    OnPropertyChanged("IDUnidadStock");
                }
            }
        }
        private long _iDUnidadStock;
    
        // Mirror of IDUnidadStock for the sales unit. Changing one key never touches the other
        // reference, even when both referred to the same Unidad.
        [DataMember]
        public long IDUnidadVentas
        {
            get
            {
                return _iDUnidadVentas;
            }
            set
            {
                if (_iDUnidadVentas != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUnidadVentas", _iDUnidadVentas);
                    if (!IsDeserializing)
                    {
                        if (UnidadVentas != null && UnidadVentas.IDUnidad != value)
                        {
                            UnidadVentas = null;
                        }
                    }
                    _iDUnidadVentas = value;
                    OnPropertyChanged("IDUnidadVentas");
                }
            }
        }
        private long _iDUnidadVentas;
    
        // Nullable key, where null means no Costo. Dropping a mismatched Costo calls FixupCosto,
        // whose null branch writes IDCosto = null back into this setter before the outer
        // assignment finishes. Trace with _iDCosto 3, Costo loaded with 3, set to 5:
        // RecordOriginalValue(3); Costo = null; the nested set records 3 again and raises
        // PropertyChanged("IDCosto") with the field null; then _iDCosto = 5 and a second
        // notification fires.
        [DataMember]
        public Nullable<long> IDCosto
        {
            get
            {
                return _iDCosto;
            }
            set
            {
                // Lifted comparison: null against null counts as no change, but null against 0 is
                // a change and gets recorded.
                if (_iDCosto != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCosto", _iDCosto);
                    if (!IsDeserializing)
                    {
                        if (Costo != null && Costo.IDCosto != value)
                        {
                            Costo = null;
                        }
                    }
                    _iDCosto = value;
                    OnPropertyChanged("IDCosto");
                }
            }
        }
        private Nullable<long> _iDCosto;
    
        // Non-nullable key for an optional-looking reference. FixupCalidad copies the ID when
        // Calidad is set but never resets it when Calidad becomes null, so after Calidad = null
        // the old ID stays here. It is part of the SKU, Empresa and Calidad uniqueness rule.
        [DataMember]
        public long IDCalidad
        {
            get
            {
                return _iDCalidad;
            }
            set
            {
                if (_iDCalidad != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCalidad", _iDCalidad);
                    if (!IsDeserializing)
                    {
                        if (Calidad != null && Calidad.IDCalidad != value)
                        {
                            Calidad = null;
                        }
                    }
                    _iDCalidad = value;
                    OnPropertyChanged("IDCalidad");
                }
            }
        }
        private long _iDCalidad;
    
        // Nullable like IDCosto. Dropping a loaded Lote with another ID goes through the same
        // nested null-then-value sequence via FixupLote.
        [DataMember]
        public Nullable<long> IDLote
        {
            get
            {
                return _iDLote;
            }
            set
            {
                if (_iDLote != value)
                {
                    ChangeTracker.RecordOriginalValue("IDLote", _iDLote);
                    if (!IsDeserializing)
                    {
                        if (Lote != null && Lote.IDLote != value)
                        {
                            Lote = null;
                        }
                    }
                    _iDLote = value;
                    OnPropertyChanged("IDLote");
                }
            }
        }
        private Nullable<long> _iDLote;
    
        // Creation audit field, tracked like any scalar. No code in this class assigns it, so
        // setting it on an Unchanged entity marks the entity Modified.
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
    
        // DateTime equality compares ticks only, so two values with equal ticks but a different
        // Kind count as equal and nothing is recorded.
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
    
        // Nullable audit user; null to a value and back both count as changes.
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
    
        // Nullable DateTime using the lifted, tick-based comparison. Clearing it to null is
        // recorded like any other change.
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
    
        // Dato1 to Dato3 are nullable doubles. Two nulls compare equal, but NaN never equals NaN,
        // so assigning NaN over NaN still records the old value and marks the entity Modified.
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
    
        // Dato4 to Dato6 compare strings by value, so an equal string built elsewhere is a no-op.
        // Null and an empty string count as different.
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
    
        // Arrays compare by reference here. A new array with identical bytes counts as a change,
        // records the old array and marks the entity Modified. Changing bytes inside the current
        // array triggers nothing.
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
    
        // Tracked flag only. Nothing in this class reads it, including ClearNavigationProperties
        // and the delete handlers.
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
    
        // Same key-then-reference rule as IDSKU, checked against
        // ProductoEmpresa.IDProductoEmpresa; mismatches are cleared through FixupProductoEmpresa.
        [DataMember]
        public long IDProductoEmpresa
        {
            get
            {
                return _iDProductoEmpresa;
            }
            set
            {
                if (_iDProductoEmpresa != value)
                {
                    ChangeTracker.RecordOriginalValue("IDProductoEmpresa", _iDProductoEmpresa);
                    if (!IsDeserializing)
                    {
                        if (ProductoEmpresa != null && ProductoEmpresa.IDProductoEmpresa != value)
                        {
                            ProductoEmpresa = null;
                        }
                    }
                    _iDProductoEmpresa = value;
                    OnPropertyChanged("IDProductoEmpresa");
                }
            }
        }
        private long _iDProductoEmpresa;
    
        // Its backing field starts as true and the constructor assigns true again. Because the
        // setter returns on equal values, neither assignment touches the change tracker; only a
        // real switch to false is recorded.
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
    
        // Tracked date with no coupling. Changing EsSaldo does not update it.
        [DataMember]
        public Nullable<System.DateTime> UltimaFechaPasajeASaldo
        {
            get
            {
                return _ultimaFechaPasajeASaldo;
            }
            set
            {
                if (_ultimaFechaPasajeASaldo != value)
                {
                    ChangeTracker.RecordOriginalValue("UltimaFechaPasajeASaldo", _ultimaFechaPasajeASaldo);
                    _ultimaFechaPasajeASaldo = value;
                    OnPropertyChanged("UltimaFechaPasajeASaldo");
                }
            }
        }
        private Nullable<System.DateTime> _ultimaFechaPasajeASaldo;
    
        // Free text kept beside tEstado. The EstadoSKU setter does not fill it, so callers set the
        // two separately.
        [DataMember]
        public string MotivoCambioEstado
        {
            get
            {
                return _motivoCambioEstado;
            }
            set
            {
                if (_motivoCambioEstado != value)
                {
                    ChangeTracker.RecordOriginalValue("MotivoCambioEstado", _motivoCambioEstado);
                    _motivoCambioEstado = value;
                    OnPropertyChanged("MotivoCambioEstado");
                }
            }
        }
        private string _motivoCambioEstado;
    
        // Nullable pack count. PackMayoristaOUnoSiEsNUll reads null as 1. Validate rejects values
        // below 1, while null passes its check.
        [DataMember]
        public Nullable<int> PacksMayorista
        {
            get
            {
                return _packsMayorista;
            }
            set
            {
                if (_packsMayorista != value)
                {
                    ChangeTracker.RecordOriginalValue("PacksMayorista", _packsMayorista);
                    _packsMayorista = value;
                    OnPropertyChanged("PacksMayorista");
                }
            }
        }
        private Nullable<int> _packsMayorista;

        #endregion
    
        #region Navigation Properties
    
        // Created on first read, so the getter never returns null and FixupAsuntosCliente is
        // attached from the start. The setter replaces the whole instance: it moves the handler
        // from the old collection to the new one but runs no fixup for items already in either.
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
                    // With tracking on, a wholesale replace would skip the per-item recording done
                    // in FixupAsuntosCliente, so it is allowed only while ManualPropertySet is
                    // true.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_asuntosCliente != null)
                    {
                        _asuntosCliente.CollectionChanged -= FixupAsuntosCliente;
                    }
                    _asuntosCliente = value;
                    if (_asuntosCliente != null)
                    {
                        _asuntosCliente.CollectionChanged += FixupAsuntosCliente;
                    }
                    // Notifies only on the normal path. Under ManualPropertySet the swap stays
                    // silent, like the reference setters.
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("AsuntosCliente");
                }
            }
        }
        private TrackableCollection<AsuntoCliente> _asuntosCliente;
    
        // Reference setter. On the normal path it keeps the previous object, writes the field,
        // then lets FixupCalidad update both sides before notifying. Under ManualPropertySet only
        // the field changes, leaving the key, the inverse collection and the original values
        // untouched. A different instance with the same IDCalidad still runs the fixup, because
        // the check is by reference.
        [DataMember]
        public Calidad Calidad
        {
            get
            {
                return _calidad;
            }
            set
            {
                if (!ReferenceEquals(_calidad, value))
                {
                    // previousValue is forced to null under ManualPropertySet. It is only used by
                    // FixupCalidad, which is skipped in that case.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _calidad;
                    _calidad = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupCalidad(previousValue);
                        OnNavigationPropertyChanged("Calidad");
                    }
                }
            }
        }
        private Calidad _calidad;
    
        // One of five cascading collections, with CodigosBarras, ResumenesStockActual, Componentes
        // and Fallas. Besides the CollectionChanged handler, each item's HandleCascadeDelete
        // listens to this entity's ObjectStateChanging, so a change to Deleted here reaches every
        // item.
        [DataMember]
        public TrackableCollection<CartonSKU> CartonsSKUs
        {
            get
            {
                if (_cartonsSKUs == null)
                {
                    _cartonsSKUs = new TrackableCollection<CartonSKU>();
                    _cartonsSKUs.CollectionChanged += FixupCartonsSKUs;
                }
                return _cartonsSKUs;
            }
            set
            {
                if (!ReferenceEquals(_cartonsSKUs, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_cartonsSKUs != null)
                    {
                        _cartonsSKUs.CollectionChanged -= FixupCartonsSKUs;
                        // On replacement, items in the old instance are unsubscribed and items in
                        // the new one subscribed. The cascade list follows the collection as a
                        // whole, and FixupCartonsSKUs handles single adds and removes later.
                        foreach (var item in _cartonsSKUs)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _cartonsSKUs = value;
                    if (_cartonsSKUs != null)
                    {
                        _cartonsSKUs.CollectionChanged += FixupCartonsSKUs;
                        foreach (var item in _cartonsSKUs)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("CartonsSKUs");
                }
            }
        }
        private TrackableCollection<CartonSKU> _cartonsSKUs;
    
        // Cascading like CartonsSKUs. CodigoInterno, FirstCodigoBarrasAdicional and Validate's
        // one-internal-code rule all read this collection.
        [DataMember]
        public TrackableCollection<CodigoBarra> CodigosBarras
        {
            get
            {
                if (_codigosBarras == null)
                {
                    _codigosBarras = new TrackableCollection<CodigoBarra>();
                    _codigosBarras.CollectionChanged += FixupCodigosBarras;
                }
                return _codigosBarras;
            }
            set
            {
                if (!ReferenceEquals(_codigosBarras, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_codigosBarras != null)
                    {
                        _codigosBarras.CollectionChanged -= FixupCodigosBarras;
                        foreach (var item in _codigosBarras)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _codigosBarras = value;
                    if (_codigosBarras != null)
                    {
                        _codigosBarras.CollectionChanged += FixupCodigosBarras;
                        foreach (var item in _codigosBarras)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("CodigosBarras");
                }
            }
        }
        private TrackableCollection<CodigoBarra> _codigosBarras;
    
        // Optional reference. Because IDCosto is nullable, FixupCosto also clears the key when
        // Costo becomes null, which Calidad and Empresa do not do.
        [DataMember]
        public Costo Costo
        {
            get
            {
                return _costo;
            }
            set
            {
                if (!ReferenceEquals(_costo, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _costo;
                    _costo = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupCosto(previousValue);
                        OnNavigationPropertyChanged("Costo");
                    }
                }
            }
        }
        private Costo _costo;
    
        // Non-cascading collection. Deleting this entity does not reach these items, and removing
        // one only detaches it and never marks it deleted.
        [DataMember]
        public TrackableCollection<CuotaVendedorMayorista> CuotasVendedoresMayoristas
        {
            get
            {
                if (_cuotasVendedoresMayoristas == null)
                {
                    _cuotasVendedoresMayoristas = new TrackableCollection<CuotaVendedorMayorista>();
                    _cuotasVendedoresMayoristas.CollectionChanged += FixupCuotasVendedoresMayoristas;
                }
                return _cuotasVendedoresMayoristas;
            }
            set
            {
                if (!ReferenceEquals(_cuotasVendedoresMayoristas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_cuotasVendedoresMayoristas != null)
                    {
                        _cuotasVendedoresMayoristas.CollectionChanged -= FixupCuotasVendedoresMayoristas;
                    }
                    _cuotasVendedoresMayoristas = value;
                    if (_cuotasVendedoresMayoristas != null)
                    {
                        _cuotasVendedoresMayoristas.CollectionChanged += FixupCuotasVendedoresMayoristas;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("CuotasVendedoresMayoristas");
                }
            }
        }
        private TrackableCollection<CuotaVendedorMayorista> _cuotasVendedoresMayoristas;
    
        // Part of the identity Equals uses and of the uniqueness rule with SKU and Calidad.
        // FixupEmpresa keeps IDEmpresa and Empresa.SKUsEmpresa in step with this reference.
        [DataMember]
        public Empresa Empresa
        {
            get
            {
                return _empresa;
            }
            set
            {
                if (!ReferenceEquals(_empresa, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _empresa;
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

        // Same lazy-create and guarded-replace rules as AsuntosCliente. Lines removed here are
        // detached through FixupFacturasLineas, not deleted.
        [DataMember]
        public TrackableCollection<FacturaLinea> FacturasLineas
        {
            get
            {
                if (_facturasLineas == null)
                {
                    _facturasLineas = new TrackableCollection<FacturaLinea>();
                    _facturasLineas.CollectionChanged += FixupFacturasLineas;
                }
                return _facturasLineas;
            }
            set
            {
                if (!ReferenceEquals(_facturasLineas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_facturasLineas != null)
                    {
                        _facturasLineas.CollectionChanged -= FixupFacturasLineas;
                    }
                    _facturasLineas = value;
                    if (_facturasLineas != null)
                    {
                        _facturasLineas.CollectionChanged += FixupFacturasLineas;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("FacturasLineas");
                }
            }
        }
        private TrackableCollection<FacturaLinea> _facturasLineas;
    
        // The literal "Inventarios" names this property for the tracker and for
        // OnNavigationPropertyChanged. A rename must update it here and in FixupInventarios.
        [DataMember]
        public TrackableCollection<InventarioSKU> Inventarios
        {
            get
            {
                if (_inventarios == null)
                {
                    _inventarios = new TrackableCollection<InventarioSKU>();
                    _inventarios.CollectionChanged += FixupInventarios;
                }
                return _inventarios;
            }
            set
            {
                if (!ReferenceEquals(_inventarios, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_inventarios != null)
                    {
                        _inventarios.CollectionChanged -= FixupInventarios;
                    }
                    _inventarios = value;
                    if (_inventarios != null)
                    {
                        _inventarios.CollectionChanged += FixupInventarios;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Inventarios");
                }
            }
        }
        private TrackableCollection<InventarioSKU> _inventarios;
    
        // Items present in the old or new instance at replacement time get no back-reference
        // update. Only later adds and removes reach FixupLiquidaciones.
        [DataMember]
        public TrackableCollection<LiquidacionSKU> Liquidaciones
        {
            get
            {
                if (_liquidaciones == null)
                {
                    _liquidaciones = new TrackableCollection<LiquidacionSKU>();
                    _liquidaciones.CollectionChanged += FixupLiquidaciones;
                }
                return _liquidaciones;
            }
            set
            {
                if (!ReferenceEquals(_liquidaciones, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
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
        private TrackableCollection<LiquidacionSKU> _liquidaciones;
    
        // Optional reference with a nullable key. Like Costo, clearing it also clears IDLote
        // through FixupLote's null branch.
        [DataMember]
        public Lote Lote
        {
            get
            {
                return _lote;
            }
            set
            {
                if (!ReferenceEquals(_lote, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _lote;
                    _lote = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupLote(previousValue);
                        OnNavigationPropertyChanged("Lote");
                    }
                }
            }
        }
        private Lote _lote;
    
        // Plain detaching collection. Removal sets the item's SKUEmpresa to null only when it
        // still points here.
        [DataMember]
        public TrackableCollection<ModificacionPrecioSKU> ModificacionesPrecios
        {
            get
            {
                if (_modificacionesPrecios == null)
                {
                    _modificacionesPrecios = new TrackableCollection<ModificacionPrecioSKU>();
                    _modificacionesPrecios.CollectionChanged += FixupModificacionesPrecios;
                }
                return _modificacionesPrecios;
            }
            set
            {
                if (!ReferenceEquals(_modificacionesPrecios, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_modificacionesPrecios != null)
                    {
                        _modificacionesPrecios.CollectionChanged -= FixupModificacionesPrecios;
                    }
                    _modificacionesPrecios = value;
                    if (_modificacionesPrecios != null)
                    {
                        _modificacionesPrecios.CollectionChanged += FixupModificacionesPrecios;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ModificacionesPrecios");
                }
            }
        }
        private TrackableCollection<ModificacionPrecioSKU> _modificacionesPrecios;
    
        // Non-cascading. Deleting this entity leaves these items' state alone;
        // ClearNavigationProperties only empties the collection.
        [DataMember]
        public TrackableCollection<MovimientoStock> MovimientosStock
        {
            get
            {
                if (_movimientosStock == null)
                {
                    _movimientosStock = new TrackableCollection<MovimientoStock>();
                    _movimientosStock.CollectionChanged += FixupMovimientosStock;
                }
                return _movimientosStock;
            }
            set
            {
                if (!ReferenceEquals(_movimientosStock, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_movimientosStock != null)
                    {
                        _movimientosStock.CollectionChanged -= FixupMovimientosStock;
                    }
                    _movimientosStock = value;
                    if (_movimientosStock != null)
                    {
                        _movimientosStock.CollectionChanged += FixupMovimientosStock;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("MovimientosStock");
                }
            }
        }
        private TrackableCollection<MovimientoStock> _movimientosStock;
    
        // The property name differs from the item type OrdenEntregaParcialSKU. The tracker key is
        // the property name "EntregasParciales", not the type.
        [DataMember]
        public TrackableCollection<OrdenEntregaParcialSKU> EntregasParciales
        {
            get
            {
                if (_entregasParciales == null)
                {
                    _entregasParciales = new TrackableCollection<OrdenEntregaParcialSKU>();
                    _entregasParciales.CollectionChanged += FixupEntregasParciales;
                }
                return _entregasParciales;
            }
            set
            {
                if (!ReferenceEquals(_entregasParciales, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_entregasParciales != null)
                    {
                        _entregasParciales.CollectionChanged -= FixupEntregasParciales;
                    }
                    _entregasParciales = value;
                    if (_entregasParciales != null)
                    {
                        _entregasParciales.CollectionChanged += FixupEntregasParciales;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("EntregasParciales");
                }
            }
        }
        private TrackableCollection<OrdenEntregaParcialSKU> _entregasParciales;
    
        // Holds OrdenInsumo items under the tracker key "InsumosOrden". Same replace guard and
        // lazy creation as the other collections.
        [DataMember]
        public TrackableCollection<OrdenInsumo> InsumosOrden
        {
            get
            {
                if (_insumosOrden == null)
                {
                    _insumosOrden = new TrackableCollection<OrdenInsumo>();
                    _insumosOrden.CollectionChanged += FixupInsumosOrden;
                }
                return _insumosOrden;
            }
            set
            {
                if (!ReferenceEquals(_insumosOrden, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_insumosOrden != null)
                    {
                        _insumosOrden.CollectionChanged -= FixupInsumosOrden;
                    }
                    _insumosOrden = value;
                    if (_insumosOrden != null)
                    {
                        _insumosOrden.CollectionChanged += FixupInsumosOrden;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("InsumosOrden");
                }
            }
        }
        private TrackableCollection<OrdenInsumo> _insumosOrden;
    
        // Holds OrdenSKU items. The handler sets each item's SKUEmpresa back to this entity.
        [DataMember]
        public TrackableCollection<OrdenSKU> SKUsOrden
        {
            get
            {
                if (_sKUsOrden == null)
                {
                    _sKUsOrden = new TrackableCollection<OrdenSKU>();
                    _sKUsOrden.CollectionChanged += FixupSKUsOrden;
                }
                return _sKUsOrden;
            }
            set
            {
                if (!ReferenceEquals(_sKUsOrden, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_sKUsOrden != null)
                    {
                        _sKUsOrden.CollectionChanged -= FixupSKUsOrden;
                    }
                    _sKUsOrden = value;
                    if (_sKUsOrden != null)
                    {
                        _sKUsOrden.CollectionChanged += FixupSKUsOrden;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("SKUsOrden");
                }
            }
        }
        private TrackableCollection<OrdenSKU> _sKUsOrden;
    
        // Holds PedidoSKU items, non-cascading. Removal detaches but keeps the item's own state.
        [DataMember]
        public TrackableCollection<PedidoSKU> Pedidos
        {
            get
            {
                if (_pedidos == null)
                {
                    _pedidos = new TrackableCollection<PedidoSKU>();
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
        private TrackableCollection<PedidoSKU> _pedidos;
    
        // Competitor prices, handled by FixupPreciosCompetencia with the usual add, start-tracking
        // and record sequence.
        [DataMember]
        public TrackableCollection<PrecioCompetencia> PreciosCompetencia
        {
            get
            {
                if (_preciosCompetencia == null)
                {
                    _preciosCompetencia = new TrackableCollection<PrecioCompetencia>();
                    _preciosCompetencia.CollectionChanged += FixupPreciosCompetencia;
                }
                return _preciosCompetencia;
            }
            set
            {
                if (!ReferenceEquals(_preciosCompetencia, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_preciosCompetencia != null)
                    {
                        _preciosCompetencia.CollectionChanged -= FixupPreciosCompetencia;
                    }
                    _preciosCompetencia = value;
                    if (_preciosCompetencia != null)
                    {
                        _preciosCompetencia.CollectionChanged += FixupPreciosCompetencia;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("PreciosCompetencia");
                }
            }
        }
        private TrackableCollection<PrecioCompetencia> _preciosCompetencia;
    
        // Supplier prices, non-cascading like the other price collections.
        [DataMember]
        public TrackableCollection<PrecioProveedor> PreciosProveedores
        {
            get
            {
                if (_preciosProveedores == null)
                {
                    _preciosProveedores = new TrackableCollection<PrecioProveedor>();
                    _preciosProveedores.CollectionChanged += FixupPreciosProveedores;
                }
                return _preciosProveedores;
            }
            set
            {
                if (!ReferenceEquals(_preciosProveedores, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_preciosProveedores != null)
                    {
                        _preciosProveedores.CollectionChanged -= FixupPreciosProveedores;
                    }
                    _preciosProveedores = value;
                    if (_preciosProveedores != null)
                    {
                        _preciosProveedores.CollectionChanged += FixupPreciosProveedores;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("PreciosProveedores");
                }
            }
        }
        private TrackableCollection<PrecioProveedor> _preciosProveedores;
    
        // PrecioSKU items. The handler assigns item.SKUEmpresa, so adding a price that belongs to
        // another SKUEmpresa moves it here.
        [DataMember]
        public TrackableCollection<PrecioSKU> Precios
        {
            get
            {
                if (_precios == null)
                {
                    _precios = new TrackableCollection<PrecioSKU>();
                    _precios.CollectionChanged += FixupPrecios;
                }
                return _precios;
            }
            set
            {
                if (!ReferenceEquals(_precios, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_precios != null)
                    {
                        _precios.CollectionChanged -= FixupPrecios;
                    }
                    _precios = value;
                    if (_precios != null)
                    {
                        _precios.CollectionChanged += FixupPrecios;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Precios");
                }
            }
        }
        private TrackableCollection<PrecioSKU> _precios;
    
        // Delivery-note lines, detached on removal only while their SKUEmpresa still points here.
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
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_remitosLineas != null)
                    {
                        _remitosLineas.CollectionChanged -= FixupRemitosLineas;
                    }
                    _remitosLineas = value;
                    if (_remitosLineas != null)
                    {
                        _remitosLineas.CollectionChanged += FixupRemitosLineas;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("RemitosLineas");
                }
            }
        }
        private TrackableCollection<RemitoLinea> _remitosLineas;
    
        // Reservations, non-cascading; ClearNavigationProperties empties the collection without
        // deleting the items.
        [DataMember]
        public TrackableCollection<ReservaMercaderiaSKU> ReservasMercaderia
        {
            get
            {
                if (_reservasMercaderia == null)
                {
                    _reservasMercaderia = new TrackableCollection<ReservaMercaderiaSKU>();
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
        private TrackableCollection<ReservaMercaderiaSKU> _reservasMercaderia;
    
        // Cascading, and the stronger kind: FixupResumenesStockActual marks a removed item deleted
        // under tracking, unless it is still Added. Each item also follows this entity into the
        // Deleted state.
        [DataMember]
        public TrackableCollection<ResumenStockActual> ResumenesStockActual
        {
            get
            {
                if (_resumenesStockActual == null)
                {
                    _resumenesStockActual = new TrackableCollection<ResumenStockActual>();
                    _resumenesStockActual.CollectionChanged += FixupResumenesStockActual;
                }
                return _resumenesStockActual;
            }
            set
            {
                if (!ReferenceEquals(_resumenesStockActual, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_resumenesStockActual != null)
                    {
                        _resumenesStockActual.CollectionChanged -= FixupResumenesStockActual;
                        foreach (var item in _resumenesStockActual)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _resumenesStockActual = value;
                    if (_resumenesStockActual != null)
                    {
                        _resumenesStockActual.CollectionChanged += FixupResumenesStockActual;
                        foreach (var item in _resumenesStockActual)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ResumenesStockActual");
                }
            }
        }
        private TrackableCollection<ResumenStockActual> _resumenesStockActual;
    
        // Needed by Nombre, NombreSinCalidad, FullNombre, CategoriasSKUString and
        // GetValorCategoria. FixupSKU keeps IDSKU and SKU.SKUsEmpresa consistent with it.
        [DataMember]
        public SKU SKU
        {
            get
            {
                return _sKU;
            }
            set
            {
                if (!ReferenceEquals(_sKU, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _sKU;
                    _sKU = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupSKU(previousValue);
                        OnNavigationPropertyChanged("SKU");
                    }
                }
            }
        }
        private SKU _sKU;
    
        // SKUComponente rows in which this entity is the Compuesto, that is, its parts. The
        // collection cascades, but removing a row only detaches it. Validate rejects a row whose
        // Componente equals this entity.
        [DataMember]
        public TrackableCollection<SKUComponente> Componentes
        {
            get
            {
                if (_componentes == null)
                {
                    _componentes = new TrackableCollection<SKUComponente>();
                    _componentes.CollectionChanged += FixupComponentes;
                }
                return _componentes;
            }
            set
            {
                if (!ReferenceEquals(_componentes, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_componentes != null)
                    {
                        _componentes.CollectionChanged -= FixupComponentes;
                        foreach (var item in _componentes)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _componentes = value;
                    if (_componentes != null)
                    {
                        _componentes.CollectionChanged += FixupComponentes;
                        foreach (var item in _componentes)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Componentes");
                }
            }
        }
        private TrackableCollection<SKUComponente> _componentes;
    
        // The same SKUComponente type seen from the other side: rows in which this entity is the
        // Componente. Not cascading.
        [DataMember]
        public TrackableCollection<SKUComponente> Compuestos
        {
            get
            {
                if (_compuestos == null)
                {
                    _compuestos = new TrackableCollection<SKUComponente>();
                    _compuestos.CollectionChanged += FixupCompuestos;
                }
                return _compuestos;
            }
            set
            {
                if (!ReferenceEquals(_compuestos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_compuestos != null)
                    {
                        _compuestos.CollectionChanged -= FixupCompuestos;
                    }
                    _compuestos = value;
                    if (_compuestos != null)
                    {
                        _compuestos.CollectionChanged += FixupCompuestos;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Compuestos");
                }
            }
        }
        private TrackableCollection<SKUComponente> _compuestos;
    
        // Assortment lines; same guarded replacement and per-item fixup as the other non-cascading
        // collections.
        [DataMember]
        public TrackableCollection<SurtidoLinea> SurtidosLineas
        {
            get
            {
                if (_surtidosLineas == null)
                {
                    _surtidosLineas = new TrackableCollection<SurtidoLinea>();
                    _surtidosLineas.CollectionChanged += FixupSurtidosLineas;
                }
                return _surtidosLineas;
            }
            set
            {
                if (!ReferenceEquals(_surtidosLineas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_surtidosLineas != null)
                    {
                        _surtidosLineas.CollectionChanged -= FixupSurtidosLineas;
                    }
                    _surtidosLineas = value;
                    if (_surtidosLineas != null)
                    {
                        _surtidosLineas.CollectionChanged += FixupSurtidosLineas;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("SurtidosLineas");
                }
            }
        }
        private TrackableCollection<SurtidoLinea> _surtidosLineas;
    
        // SKUSucursal rows, detached individually on removal and never marked deleted from here.
        [DataMember]
        public TrackableCollection<SKUSucursal> Sucursales
        {
            get
            {
                if (_sucursales == null)
                {
                    _sucursales = new TrackableCollection<SKUSucursal>();
                    _sucursales.CollectionChanged += FixupSucursales;
                }
                return _sucursales;
            }
            set
            {
                if (!ReferenceEquals(_sucursales, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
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
        private TrackableCollection<SKUSucursal> _sucursales;
    
        // Closing stock rows; non-cascading, recorded under "StockCierres" when tracked.
        [DataMember]
        public TrackableCollection<StockCierreSKU> StockCierres
        {
            get
            {
                if (_stockCierres == null)
                {
                    _stockCierres = new TrackableCollection<StockCierreSKU>();
                    _stockCierres.CollectionChanged += FixupStockCierres;
                }
                return _stockCierres;
            }
            set
            {
                if (!ReferenceEquals(_stockCierres, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_stockCierres != null)
                    {
                        _stockCierres.CollectionChanged -= FixupStockCierres;
                    }
                    _stockCierres = value;
                    if (_stockCierres != null)
                    {
                        _stockCierres.CollectionChanged += FixupStockCierres;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("StockCierres");
                }
            }
        }
        private TrackableCollection<StockCierreSKU> _stockCierres;

        // Cascading collection whose removals are also marked deleted, like CartonsSKUs and
        // ResumenesStockActual.
        [DataMember]
        public TrackableCollection<SKUEmpresaFalla> Fallas
        {
            get
            {
                if (_fallas == null)
                {
                    _fallas = new TrackableCollection<SKUEmpresaFalla>();
                    _fallas.CollectionChanged += FixupFallas;
                }
                return _fallas;
            }
            set
            {
                if (!ReferenceEquals(_fallas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_fallas != null)
                    {
                        _fallas.CollectionChanged -= FixupFallas;
                        foreach (var item in _fallas)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _fallas = value;
                    if (_fallas != null)
                    {
                        _fallas.CollectionChanged += FixupFallas;
                        foreach (var item in _fallas)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Fallas");
                }
            }
        }
        private TrackableCollection<SKUEmpresaFalla> _fallas;
    
        // Location rows, non-cascading, handled by FixupUbicaciones.
        [DataMember]
        public TrackableCollection<SKUEmpresaUbicacion> Ubicaciones
        {
            get
            {
                if (_ubicaciones == null)
                {
                    _ubicaciones = new TrackableCollection<SKUEmpresaUbicacion>();
                    _ubicaciones.CollectionChanged += FixupUbicaciones;
                }
                return _ubicaciones;
            }
            set
            {
                if (!ReferenceEquals(_ubicaciones, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_ubicaciones != null)
                    {
                        _ubicaciones.CollectionChanged -= FixupUbicaciones;
                    }
                    _ubicaciones = value;
                    if (_ubicaciones != null)
                    {
                        _ubicaciones.CollectionChanged += FixupUbicaciones;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Ubicaciones");
                }
            }
        }
        private TrackableCollection<SKUEmpresaUbicacion> _ubicaciones;
    
        // Reference to a Unidad with no inverse collection. FixupUnidadStock only copies IDUnidad
        // into IDUnidadStock and records the original value.
        [DataMember]
        public Unidad UnidadStock
        {
            get
            {
                return _unidadStock;
            }
            set
            {
                if (!ReferenceEquals(_unidadStock, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _unidadStock;
                    _unidadStock = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUnidadStock(previousValue);
                        OnNavigationPropertyChanged("UnidadStock");
                    }
                }
            }
        }
        private Unidad _unidadStock;
    
        // Sales unit, with the same one-sided fixup as UnidadStock. Validate needs either this
        // object or IDUnidadVentas.
        [DataMember]
        public Unidad UnidadVentas
        {
            get
            {
                return _unidadVentas;
            }
            set
            {
                if (!ReferenceEquals(_unidadVentas, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _unidadVentas;
                    _unidadVentas = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUnidadVentas(previousValue);
                        OnNavigationPropertyChanged("UnidadVentas");
                    }
                }
            }
        }
        private Unidad _unidadVentas;

        // Physical units, non-cascading, detached on removal.
        [DataMember]
        public TrackableCollection<UnidadFisica> UnidadesFisicas
        {
            get
            {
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
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_unidadesFisicas != null)
                    {
                        _unidadesFisicas.CollectionChanged -= FixupUnidadesFisicas;
                    }
                    _unidadesFisicas = value;
                    if (_unidadesFisicas != null)
                    {
                        _unidadesFisicas.CollectionChanged += FixupUnidadesFisicas;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("UnidadesFisicas");
                }
            }
        }
        private TrackableCollection<UnidadFisica> _unidadesFisicas;
    
        // Many-to-many. Instead of a single back-reference, FixupPropiedades adds this entity to
        // each item's SKUsEmpresa and removes it from there.
        [DataMember]
        public TrackableCollection<PropiedadProducto> Propiedades
        {
            get
            {
                if (_propiedades == null)
                {
                    _propiedades = new TrackableCollection<PropiedadProducto>();
                    _propiedades.CollectionChanged += FixupPropiedades;
                }
                return _propiedades;
            }
            set
            {
                if (!ReferenceEquals(_propiedades, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_propiedades != null)
                    {
                        _propiedades.CollectionChanged -= FixupPropiedades;
                    }
                    _propiedades = value;
                    if (_propiedades != null)
                    {
                        _propiedades.CollectionChanged += FixupPropiedades;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Propiedades");
                }
            }
        }
        private TrackableCollection<PropiedadProducto> _propiedades;
    
        // Required reference with a non-nullable key, so FixupProductoEmpresa never clears
        // IDProductoEmpresa when this becomes null.
        [DataMember]
        public ProductoEmpresa ProductoEmpresa
        {
            get
            {
                return _productoEmpresa;
            }
            set
            {
                if (!ReferenceEquals(_productoEmpresa, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _productoEmpresa;
                    _productoEmpresa = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupProductoEmpresa(previousValue);
                        OnNavigationPropertyChanged("ProductoEmpresa");
                    }
                }
            }
        }
        private ProductoEmpresa _productoEmpresa;
    
        // Loans, non-cascading, handled by FixupPrestamosMercaderia.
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
    
        // Web order lines, kept under the literal name "Orden_Web_Linea" for both the tracker and
        // notifications.
        [DataMember]
        public TrackableCollection<OrdenWebLinea> Orden_Web_Linea
        {
            get
            {
                if (_orden_Web_Linea == null)
                {
                    _orden_Web_Linea = new TrackableCollection<OrdenWebLinea>();
                    _orden_Web_Linea.CollectionChanged += FixupOrden_Web_Linea;
                }
                return _orden_Web_Linea;
            }
            set
            {
                if (!ReferenceEquals(_orden_Web_Linea, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_orden_Web_Linea != null)
                    {
                        _orden_Web_Linea.CollectionChanged -= FixupOrden_Web_Linea;
                    }
                    _orden_Web_Linea = value;
                    if (_orden_Web_Linea != null)
                    {
                        _orden_Web_Linea.CollectionChanged += FixupOrden_Web_Linea;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Orden_Web_Linea");
                }
            }
        }
        private TrackableCollection<OrdenWebLinea> _orden_Web_Linea;

        #endregion
    
        // Every scalar setter ends here. An Unchanged entity becomes Modified on its first real
        // change, while Added and Deleted keep their state; listeners then receive the property
        // name. Reading ChangeTracker here creates a tracker if none exists yet.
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
    
        // Notifies only. Reference and collection changes leave the object state alone and rely on
        // the tracker's recorded original values and collection entries.
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        // Implemented explicitly, so subscribers must go through INotifyPropertyChanged; the add
        // and remove accessors forward to the private event.
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        // Created on first read and serialized with the entity. Its setter moves the
        // HandleObjectStateChanging subscription from the old tracker to the new one. Assigning
        // null unhooks it, and the next read creates a fresh tracker.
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
            // Items in cascading collections stay subscribed to whichever tracker instance was
            // current when they were added or when their collection was assigned.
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
    
        // Runs on this entity's own ObjectStateChanging. A move to Deleted detaches every
        // relationship through ClearNavigationProperties, and any other new state does nothing.
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        // Handler meant for another entity's ObjectStateChanging event. When that entity moves to
        // Deleted, this one calls MarkAsDeleted on itself; other states are ignored.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        // True only between the two serializer callbacks below. Key setters and every Fixup method
        // check it so that partially read state is not rewired.
        protected bool IsDeserializing { get; private set; }

        // Raised by the data-contract serializer before any member is assigned, so every setter
        // that follows sees IsDeserializing as true.
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        // Raised after all members are set. It lowers the flag and enables tracking, so later
        // edits are recorded.
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
        
            // Inverse collections are not rebuilt here, because the fixups skipped them during
            // reading.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        // Removes every relationship in one pass. Null assignments go through the reference
        // setters, so outside ManualPropertySet each fixup removes this entity from the former
        // parent's SKUsEmpresa and records the old reference. Collections are emptied with Clear,
        // and their handlers act on whatever items the change notification lists in OldItems.
        protected virtual void ClearNavigationProperties()

        {
            AsuntosCliente.Clear();
            // Clearing Calidad leaves IDCalidad unchanged, because FixupCalidad has no branch for
            // a null reference.
            Calidad = null;
            CartonsSKUs.Clear();
            CodigosBarras.Clear();
            Costo = null;
            CuotasVendedoresMayoristas.Clear();
            Empresa = null;
            FacturasLineas.Clear();
            Inventarios.Clear();
            Liquidaciones.Clear();
            Lote = null;
            ModificacionesPrecios.Clear();
            MovimientosStock.Clear();
            EntregasParciales.Clear();
            InsumosOrden.Clear();
            SKUsOrden.Clear();
            Pedidos.Clear();
            PreciosCompetencia.Clear();
            PreciosProveedores.Clear();
            Precios.Clear();
            RemitosLineas.Clear();
            ReservasMercaderia.Clear();
            ResumenesStockActual.Clear();
            // Clearing SKU runs FixupSKU, which removes this entity from the old SKU's SKUsEmpresa
            // but leaves IDSKU as it was.
            SKU = null;
            Componentes.Clear();
            Compuestos.Clear();
            SurtidosLineas.Clear();
            Sucursales.Clear();
            StockCierres.Clear();
            Fallas.Clear();
            Ubicaciones.Clear();
            UnidadStock = null;
            UnidadVentas = null;
            UnidadesFisicas.Clear();
            Propiedades.Clear();
            ProductoEmpresa = null;
            PrestamosMercaderia.Clear();
            Orden_Web_Linea.Clear();
        }

        #region Association Fixup
    
        // Keeps both sides of the Calidad link in step: it moves this entity out of the old
        // Calidad's SKUsEmpresa and into the new one's, copies the key and updates original
        // values. It returns at once during deserialization. previousValue is the reference held
        // before the setter's assignment.
        private void FixupCalidad(Calidad previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            // The Contains checks keep the fixup repeatable: running it again for the same pair
            // neither removes twice nor adds a duplicate.
            if (previousValue != null && previousValue.SKUsEmpresa.Contains(this))
            {
                previousValue.SKUsEmpresa.Remove(this);
            }
        
            if (Calidad != null)
            {
                if (!Calidad.SKUsEmpresa.Contains(this))
                {
                    Calidad.SKUsEmpresa.Add(this);
                }
                // The ID goes through the IDCalidad setter, which records and notifies. Because
                // Calidad now matches the new key, that setter keeps the reference.
                if (IDCalidad != Calidad.IDCalidad)
                {
                    IDCalidad = Calidad.IDCalidad;
                }
            }
        
            // Original-value bookkeeping. If the tracker already holds an original for "Calidad"
            // and it is the current object, the change was undone and the entry is dropped;
            // otherwise the previous reference is recorded. Example: A to B records A; B back to A
            // finds A equal to current A and removes the entry.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Calidad")
                    && ChangeTracker.OriginalValues["Calidad"] == Calidad)
                {
                    ChangeTracker.OriginalValues.Remove("Calidad");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Calidad", previousValue);
                }
                // A newly attached Calidad whose own tracker is off gets StartTracking, so edits
                // on it are recorded too.
                if (Calidad != null && !Calidad.ChangeTracker.ChangeTrackingEnabled)
                {
                    Calidad.StartTracking();
                }
            }
        }
    
        // Same steps as FixupCalidad, plus a null branch: when Costo is cleared and skipKeys is
        // false (the setter's default), IDCosto is set to null. That nested setter call is where
        // the IDCosto trace above begins.
        private void FixupCosto(Costo previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (previousValue != null && previousValue.SKUsEmpresa.Contains(this))
            {
                previousValue.SKUsEmpresa.Remove(this);
            }
        
            if (Costo != null)
            {
                if (!Costo.SKUsEmpresa.Contains(this))
                {
                    Costo.SKUsEmpresa.Add(this);
                }
                if (IDCosto != Costo.IDCosto)
                {
                    IDCosto = Costo.IDCosto;
                }
            }
            else if (!skipKeys)
            {
                // Writes null through the IDCosto setter. Costo is already null, so that setter
                // does not re-enter this method.
                IDCosto = null;
            }
        
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Costo")
                    && ChangeTracker.OriginalValues["Costo"] == Costo)
                {
                    ChangeTracker.OriginalValues.Remove("Costo");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Costo", previousValue);
                }
                if (Costo != null && !Costo.ChangeTracker.ChangeTrackingEnabled)
                {
                    Costo.StartTracking();
                }
            }
        }
    
        // Same steps as FixupCalidad for Empresa. IDEmpresa is not cleared when Empresa becomes
        // null, so Equals can still match on the remaining positive ID.
        private void FixupEmpresa(Empresa previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (previousValue != null && previousValue.SKUsEmpresa.Contains(this))
            {
                previousValue.SKUsEmpresa.Remove(this);
            }
        
            if (Empresa != null)
            {
                if (!Empresa.SKUsEmpresa.Contains(this))
                {
                    Empresa.SKUsEmpresa.Add(this);
                }
                if (IDEmpresa != Empresa.IDEmpresa)
                {
                    IDEmpresa = Empresa.IDEmpresa;
                }
            }
        
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Empresa")
                    && ChangeTracker.OriginalValues["Empresa"] == Empresa)
                {
                    ChangeTracker.OriginalValues.Remove("Empresa");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Empresa", previousValue);
                }
                if (Empresa != null && !Empresa.ChangeTracker.ChangeTrackingEnabled)
                {
                    Empresa.StartTracking();
                }
            }
        }
    
        // Mirror of FixupCosto for Lote. A null Lote with skipKeys false clears IDLote through its
        // setter.
        private void FixupLote(Lote previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (previousValue != null && previousValue.SKUsEmpresa.Contains(this))
            {
                previousValue.SKUsEmpresa.Remove(this);
            }
        
            if (Lote != null)
            {
                if (!Lote.SKUsEmpresa.Contains(this))
                {
                    Lote.SKUsEmpresa.Add(this);
                }
                if (IDLote != Lote.IDLote)
                {
                    IDLote = Lote.IDLote;
                }
            }
            else if (!skipKeys)
            {
                IDLote = null;
            }
        
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Lote")
                    && ChangeTracker.OriginalValues["Lote"] == Lote)
                {
                    ChangeTracker.OriginalValues.Remove("Lote");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Lote", previousValue);
                }
                if (Lote != null && !Lote.ChangeTracker.ChangeTrackingEnabled)
                {
                    Lote.StartTracking();
                }
            }
        }
    
        // Same steps for SKU. IDSKU keeps its last value when SKU is cleared, which still
        // satisfies Validate's "ID or object" rule.
        private void FixupSKU(SKU previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (previousValue != null && previousValue.SKUsEmpresa.Contains(this))
            {
                previousValue.SKUsEmpresa.Remove(this);
            }
        
            if (SKU != null)
            {
                if (!SKU.SKUsEmpresa.Contains(this))
                {
                    SKU.SKUsEmpresa.Add(this);
                }
                // Copying the key cannot drop SKU again, because the IDSKU setter compares against
                // this same SKU's ID.
                if (IDSKU != SKU.IDSKU)
                {
                    IDSKU = SKU.IDSKU;
                }
            }
        
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("SKU")
                    && ChangeTracker.OriginalValues["SKU"] == SKU)
                {
                    ChangeTracker.OriginalValues.Remove("SKU");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("SKU", previousValue);
                }
                if (SKU != null && !SKU.ChangeTracker.ChangeTrackingEnabled)
                {
                    SKU.StartTracking();
                }
            }
        }
    
        // One-sided fixup: Unidad has no SKUsEmpresa collection here, so only the key copy and
        // original-value steps run. previousValue is used only for the original-value record.
        private void FixupUnidadStock(Unidad previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (UnidadStock != null)
            {
                if (IDUnidadStock != UnidadStock.IDUnidad)
                {
                    IDUnidadStock = UnidadStock.IDUnidad;
                }
            }
        
            // Same undo detection as the other fixups, keyed by "UnidadStock".
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UnidadStock")
                    && ChangeTracker.OriginalValues["UnidadStock"] == UnidadStock)
                {
                    ChangeTracker.OriginalValues.Remove("UnidadStock");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UnidadStock", previousValue);
                }
                if (UnidadStock != null && !UnidadStock.ChangeTracker.ChangeTrackingEnabled)
                {
                    UnidadStock.StartTracking();
                }
            }
        }
    
        // Same one-sided steps as FixupUnidadStock for the sales unit and IDUnidadVentas.
        private void FixupUnidadVentas(Unidad previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (UnidadVentas != null)
            {
                if (IDUnidadVentas != UnidadVentas.IDUnidad)
                {
                    IDUnidadVentas = UnidadVentas.IDUnidad;
                }
            }
        
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UnidadVentas")
                    && ChangeTracker.OriginalValues["UnidadVentas"] == UnidadVentas)
                {
                    ChangeTracker.OriginalValues.Remove("UnidadVentas");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UnidadVentas", previousValue);
                }
                if (UnidadVentas != null && !UnidadVentas.ChangeTracker.ChangeTrackingEnabled)
                {
                    UnidadVentas.StartTracking();
                }
            }
        }
    
        // Same two-sided steps for ProductoEmpresa. Its non-nullable key stays as it is when the
        // reference is cleared.
        private void FixupProductoEmpresa(ProductoEmpresa previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (previousValue != null && previousValue.SKUsEmpresa.Contains(this))
            {
                previousValue.SKUsEmpresa.Remove(this);
            }
        
            if (ProductoEmpresa != null)
            {
                if (!ProductoEmpresa.SKUsEmpresa.Contains(this))
                {
                    ProductoEmpresa.SKUsEmpresa.Add(this);
                }
                if (IDProductoEmpresa != ProductoEmpresa.IDProductoEmpresa)
                {
                    IDProductoEmpresa = ProductoEmpresa.IDProductoEmpresa;
                }
            }
        
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("ProductoEmpresa")
                    && ChangeTracker.OriginalValues["ProductoEmpresa"] == ProductoEmpresa)
                {
                    ChangeTracker.OriginalValues.Remove("ProductoEmpresa");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ProductoEmpresa", previousValue);
                }
                if (ProductoEmpresa != null && !ProductoEmpresa.ChangeTracker.ChangeTrackingEnabled)
                {
                    ProductoEmpresa.StartTracking();
                }
            }
        }
    
        // Handles every change to AsuntosCliente. Added items get their SKUEmpresa set here; when
        // this entity is tracked, an untracked item is started and the addition recorded under
        // "AsuntosCliente". Removed items are recorded as removals when tracked. The foreach casts
        // each entry to AsuntoCliente, so any other type in the event throws InvalidCastException.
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
                    // Assigned before the tracking block, so the back-reference is set even while
                    // tracking is off.
                    item.SKUEmpresa = this;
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
                    // Clears the back-reference only if it still points here. An item already
                    // moved to another SKUEmpresa keeps its new owner.
                    if (ReferenceEquals(item.SKUEmpresa, this))
                    {
                        item.SKUEmpresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("AsuntosCliente", item);
                    }
                }
            }
        }
    
        // Cascading handler. Besides the usual back-reference and recording steps, each added
        // carton subscribes its HandleCascadeDelete to this entity's tracker, and each removed one
        // unsubscribes.
        private void FixupCartonsSKUs(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (CartonSKU item in e.NewItems)
                {
                    item.SKUEmpresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("CartonsSKUs", item);
                    }
                    // Subscribed outside the tracking check, so deleting this entity reaches
                    // cartons added while tracking was off too.
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (CartonSKU item in e.OldItems)
                {
                    if (ReferenceEquals(item.SKUEmpresa, this))
                    {
                        item.SKUEmpresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("CartonsSKUs", item);
                        // Under tracking, a removed carton is marked deleted unless it is still in
                        // the Added state, which is left as it is.
                        if (item.ChangeTracker.State != ObjectState.Added)
                        {
                            item.MarkAsDeleted();
                        }
                    }
                    // Unsubscribed after the state change, so the carton no longer follows this
                    // entity's later deletion.
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        // Cascading like FixupCartonsSKUs on add. Removal detaches and unsubscribes the code but
        // does not mark it deleted.
        private void FixupCodigosBarras(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (CodigoBarra item in e.NewItems)
                {
                    item.SKUEmpresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("CodigosBarras", item);
                    }
                    // Keeps barcodes following this entity into Deleted through
                    // HandleCascadeDelete.
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (CodigoBarra item in e.OldItems)
                {
                    if (ReferenceEquals(item.SKUEmpresa, this))
                    {
                        item.SKUEmpresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("CodigosBarras", item);
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        // Non-cascading handler: it sets or clears the back-reference and records the change; it
        // never subscribes to state changes or deletes.
        private void FixupCuotasVendedoresMayoristas(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (CuotaVendedorMayorista item in e.NewItems)
                {
                    item.SKUEmpresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("CuotasVendedoresMayoristas", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (CuotaVendedorMayorista item in e.OldItems)
                {
                    if (ReferenceEquals(item.SKUEmpresa, this))
                    {
                        item.SKUEmpresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("CuotasVendedoresMayoristas", item);
                    }
                }
            }
        }
    
        // Same non-cascading steps for invoice lines, under the tracker key "FacturasLineas".
        private void FixupFacturasLineas(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (FacturaLinea item in e.NewItems)
                {
                    item.SKUEmpresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("FacturasLineas", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (FacturaLinea item in e.OldItems)
                {
                    if (ReferenceEquals(item.SKUEmpresa, this))
                    {
                        item.SKUEmpresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("FacturasLineas", item);
                    }
                }
            }
        }
    
        // Same non-cascading steps for inventory rows, under "Inventarios".
        private void FixupInventarios(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (InventarioSKU item in e.NewItems)
                {
                    item.SKUEmpresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Inventarios", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (InventarioSKU item in e.OldItems)
                {
                    if (ReferenceEquals(item.SKUEmpresa, this))
                    {
                        item.SKUEmpresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Inventarios", item);
                    }
                }
            }
        }
    
        // Same steps for LiquidacionSKU items. A removed item keeps its own state.
        private void FixupLiquidaciones(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (LiquidacionSKU item in e.NewItems)
                {
                    item.SKUEmpresa = this;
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
                foreach (LiquidacionSKU item in e.OldItems)
                {
                    if (ReferenceEquals(item.SKUEmpresa, this))
                    {
                        item.SKUEmpresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Liquidaciones", item);
                    }
                }
            }
        }
    
        // Same steps for price changes, recorded under "ModificacionesPrecios".
        private void FixupModificacionesPrecios(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (ModificacionPrecioSKU item in e.NewItems)
                {
                    item.SKUEmpresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ModificacionesPrecios", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (ModificacionPrecioSKU item in e.OldItems)
                {
                    if (ReferenceEquals(item.SKUEmpresa, this))
                    {
                        item.SKUEmpresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ModificacionesPrecios", item);
                    }
                }
            }
        }
    
        // Same steps for stock movements. Removal only detaches a movement whose SKUEmpresa is
        // still this entity.
        private void FixupMovimientosStock(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (MovimientoStock item in e.NewItems)
                {
                    item.SKUEmpresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("MovimientosStock", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (MovimientoStock item in e.OldItems)
                {
                    if (ReferenceEquals(item.SKUEmpresa, this))
                    {
                        item.SKUEmpresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("MovimientosStock", item);
                    }
                }
            }
        }
    
        // Same steps for OrdenEntregaParcialSKU items, recorded under "EntregasParciales".
        private void FixupEntregasParciales(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (OrdenEntregaParcialSKU item in e.NewItems)
                {
                    item.SKUEmpresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("EntregasParciales", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (OrdenEntregaParcialSKU item in e.OldItems)
                {
                    if (ReferenceEquals(item.SKUEmpresa, this))
                    {
                        item.SKUEmpresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("EntregasParciales", item);
                    }
                }
            }
        }
    
        // Same steps for OrdenInsumo items, recorded under "InsumosOrden".
        private void FixupInsumosOrden(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (OrdenInsumo item in e.NewItems)
                {
                    item.SKUEmpresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("InsumosOrden", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (OrdenInsumo item in e.OldItems)
                {
                    if (ReferenceEquals(item.SKUEmpresa, this))
                    {
                        item.SKUEmpresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("InsumosOrden", item);
                    }
                }
            }
        }
    
        // Same steps for OrdenSKU items, recorded under "SKUsOrden".
        private void FixupSKUsOrden(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (OrdenSKU item in e.NewItems)
                {
                    item.SKUEmpresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("SKUsOrden", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (OrdenSKU item in e.OldItems)
                {
                    if (ReferenceEquals(item.SKUEmpresa, this))
                    {
                        item.SKUEmpresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SKUsOrden", item);
                    }
                }
            }
        }
    
        // Same steps for PedidoSKU items, recorded under "Pedidos".
        private void FixupPedidos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (PedidoSKU item in e.NewItems)
                {
                    item.SKUEmpresa = this;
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
                foreach (PedidoSKU item in e.OldItems)
                {
                    if (ReferenceEquals(item.SKUEmpresa, this))
                    {
                        item.SKUEmpresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Pedidos", item);
                    }
                }
            }
        }
    
        // Same steps for PrecioCompetencia items; untracked additions are started when this entity
        // is tracked.
        private void FixupPreciosCompetencia(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (PrecioCompetencia item in e.NewItems)
                {
                    item.SKUEmpresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PreciosCompetencia", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (PrecioCompetencia item in e.OldItems)
                {
                    if (ReferenceEquals(item.SKUEmpresa, this))
                    {
                        item.SKUEmpresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PreciosCompetencia", item);
                    }
                }
            }
        }
    
        // Same steps for PrecioProveedor items, recorded under "PreciosProveedores".
        private void FixupPreciosProveedores(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (PrecioProveedor item in e.NewItems)
                {
                    item.SKUEmpresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PreciosProveedores", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (PrecioProveedor item in e.OldItems)
                {
                    if (ReferenceEquals(item.SKUEmpresa, this))
                    {
                        item.SKUEmpresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PreciosProveedores", item);
                    }
                }
            }
        }
    
        // Same steps for PrecioSKU items, recorded under "Precios".
        private void FixupPrecios(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (PrecioSKU item in e.NewItems)
                {
                    item.SKUEmpresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Precios", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (PrecioSKU item in e.OldItems)
                {
                    if (ReferenceEquals(item.SKUEmpresa, this))
                    {
                        item.SKUEmpresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Precios", item);
                    }
                }
            }
        }
    
        // Same steps for RemitoLinea items, recorded under "RemitosLineas".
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
                    item.SKUEmpresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("RemitosLineas", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (RemitoLinea item in e.OldItems)
                {
                    if (ReferenceEquals(item.SKUEmpresa, this))
                    {
                        item.SKUEmpresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("RemitosLineas", item);
                    }
                }
            }
        }
    
        // Same steps for ReservaMercaderiaSKU items, recorded under "ReservasMercaderia".
        private void FixupReservasMercaderia(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (ReservaMercaderiaSKU item in e.NewItems)
                {
                    item.SKUEmpresa = this;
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
                foreach (ReservaMercaderiaSKU item in e.OldItems)
                {
                    if (ReferenceEquals(item.SKUEmpresa, this))
                    {
                        item.SKUEmpresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ReservasMercaderia", item);
                    }
                }
            }
        }
    
        // Cascading handler with the same rules as FixupCartonsSKUs: add subscribes, and a tracked
        // removal marks the item deleted unless it is Added, then unsubscribes.
        private void FixupResumenesStockActual(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (ResumenStockActual item in e.NewItems)
                {
                    item.SKUEmpresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ResumenesStockActual", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (ResumenStockActual item in e.OldItems)
                {
                    if (ReferenceEquals(item.SKUEmpresa, this))
                    {
                        item.SKUEmpresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ResumenesStockActual", item);
                        // An Added summary that is removed is only detached and unsubscribed.
                        if (item.ChangeTracker.State != ObjectState.Added)
                        {
                            item.MarkAsDeleted();
                        }
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        // Cascading handler for the parts side. An added row gets this entity as Compuesto and
        // subscribes to cascade delete. A removed row loses Compuesto only if it still points
        // here, and it is unsubscribed but not marked deleted.
        private void FixupComponentes(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (SKUComponente item in e.NewItems)
                {
                    // Componentes fills Compuesto, while Compuestos fills Componente; swapping
                    // these would reverse the relation.
                    item.Compuesto = this;
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Componentes", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (SKUComponente item in e.OldItems)
                {
                    // Reference check before clearing, so a row moved to another composite keeps
                    // its new Compuesto.
                    if (ReferenceEquals(item.Compuesto, this))
                    {
                        item.Compuesto = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Componentes", item);
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        // Non-cascading handler for rows in which this entity is the Componente. It sets or clears
        // item.Componente and records the change.
        private void FixupCompuestos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (SKUComponente item in e.NewItems)
                {
                    // Sets the component role, which Validate inspects when it looks for a row
                    // whose Componente is the composite itself.
                    item.Componente = this;
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Compuestos", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (SKUComponente item in e.OldItems)
                {
                    if (ReferenceEquals(item.Componente, this))
                    {
                        item.Componente = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Compuestos", item);
                    }
                }
            }
        }
    
        // Non-cascading steps for assortment lines, recorded under "SurtidosLineas".
        private void FixupSurtidosLineas(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (SurtidoLinea item in e.NewItems)
                {
                    item.SKUEmpresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("SurtidosLineas", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (SurtidoLinea item in e.OldItems)
                {
                    if (ReferenceEquals(item.SKUEmpresa, this))
                    {
                        item.SKUEmpresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SurtidosLineas", item);
                    }
                }
            }
        }
    
        // Non-cascading steps for SKUSucursal rows, recorded under "Sucursales".
        private void FixupSucursales(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (SKUSucursal item in e.NewItems)
                {
                    item.SKUEmpresa = this;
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
                foreach (SKUSucursal item in e.OldItems)
                {
                    if (ReferenceEquals(item.SKUEmpresa, this))
                    {
                        item.SKUEmpresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Sucursales", item);
                    }
                }
            }
        }
    
        // Non-cascading steps for closing stock rows, recorded under "StockCierres".
        private void FixupStockCierres(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (StockCierreSKU item in e.NewItems)
                {
                    item.SKUEmpresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("StockCierres", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (StockCierreSKU item in e.OldItems)
                {
                    if (ReferenceEquals(item.SKUEmpresa, this))
                    {
                        item.SKUEmpresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("StockCierres", item);
                    }
                }
            }
        }
    
        // Cascading handler for faults, with the same add, subscribe, mark-deleted and unsubscribe
        // sequence as FixupCartonsSKUs.
        private void FixupFallas(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (SKUEmpresaFalla item in e.NewItems)
                {
                    item.SKUEmpresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Fallas", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (SKUEmpresaFalla item in e.OldItems)
                {
                    if (ReferenceEquals(item.SKUEmpresa, this))
                    {
                        item.SKUEmpresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Fallas", item);
                        // Added faults are only detached and unsubscribed; others are marked
                        // deleted while tracked.
                        if (item.ChangeTracker.State != ObjectState.Added)
                        {
                            item.MarkAsDeleted();
                        }
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        // Non-cascading steps for locations, recorded under "Ubicaciones".
        private void FixupUbicaciones(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (SKUEmpresaUbicacion item in e.NewItems)
                {
                    item.SKUEmpresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Ubicaciones", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (SKUEmpresaUbicacion item in e.OldItems)
                {
                    if (ReferenceEquals(item.SKUEmpresa, this))
                    {
                        item.SKUEmpresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Ubicaciones", item);
                    }
                }
            }
        }
    
        // Non-cascading steps for physical units, recorded under "UnidadesFisicas".
        private void FixupUnidadesFisicas(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (UnidadFisica item in e.NewItems)
                {
                    item.SKUEmpresa = this;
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
                    if (ReferenceEquals(item.SKUEmpresa, this))
                    {
                        item.SKUEmpresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("UnidadesFisicas", item);
                    }
                }
            }
        }
    
        // Many-to-many handler. Instead of assigning a single reference, it adds this entity to
        // each new item's SKUsEmpresa and removes it from each old item's, with the usual
        // start-tracking and recording steps.
        private void FixupPropiedades(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (PropiedadProducto item in e.NewItems)
                {
                    // The Contains guard keeps the handler from adding this entity twice when the
                    // other side's collection already holds it.
                    if (!item.SKUsEmpresa.Contains(this))
                    {
                        item.SKUsEmpresa.Add(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Propiedades", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (PropiedadProducto item in e.OldItems)
                {
                    // Removal is unconditional apart from the Contains check, since a many-to-many
                    // item has no owner to compare with this entity.
                    if (item.SKUsEmpresa.Contains(this))
                    {
                        item.SKUsEmpresa.Remove(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Propiedades", item);
                    }
                }
            }
        }
    
        // Non-cascading steps for loans, recorded under "PrestamosMercaderia".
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
                    item.SKUEmpresa = this;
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
                    if (ReferenceEquals(item.SKUEmpresa, this))
                    {
                        item.SKUEmpresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PrestamosMercaderia", item);
                    }
                }
            }
        }
    
        // Non-cascading steps for web order lines, recorded under "Orden_Web_Linea".
        private void FixupOrden_Web_Linea(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            if (e.NewItems != null)
            {
                foreach (OrdenWebLinea item in e.NewItems)
                {
                    item.SKUEmpresa = this;
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Orden_Web_Linea", item);
                    }
                }
            }
        
            if (e.OldItems != null)
            {
                foreach (OrdenWebLinea item in e.OldItems)
                {
                    if (ReferenceEquals(item.SKUEmpresa, this))
                    {
                        item.SKUEmpresa = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Orden_Web_Linea", item);
                    }
                }
            }
        }

        #endregion

        // A keyed entity hashes to its ID cast to int, which in an unchecked context keeps the low
        // 32 bits (ID 4294967297 gives 1). An unkeyed one uses the reference-based base hash, so
        // the hash changes when a key is first assigned; an entity stored in a hash-based
        // collection before then will not be found afterwards.
        public override int GetHashCode()
        {
            if(this.ID > 0)
                return (int)this.ID;
            else
                return base.GetHashCode();
        }

        // Display name: null when SKU is not loaded. Otherwise it is the Calidad code,
        // SKU.Valores' values, the Talle text and the EsSaldo marker, joined by GetNombre.
        public string Nombre
        {
            get
            {
                if(SKU == null)
                    return null;

                // Calidad and Talle are optional here; a missing one is passed as null, and
                // GetNombre then omits the quality prefix.
                return GetNombre(Calidad != null ? Calidad.Codigo : null, SKU.Valores.Select(x => x.Valor), SKU.Talle != null ? SKU.Talle.ToString() : null, this.EsSaldo);
            }
        }

        // Same as Nombre but always without the quality prefix, because calidad is passed as null.
        public string NombreSinCalidad
        {
            get
            {
                if(SKU == null)
                    return null;

                return GetNombre(null, SKU.Valores.Select(x => x.Valor), SKU.Talle != null ? SKU.Talle.ToString() : null, this.EsSaldo);
            }
        }

        // Adds the product's category values through GetFullNombre. A missing SKU.Producto passes
        // null for those values, while SKU itself must be loaded or the result is null.
        public string FullNombre
        {
            get
            {
                if (SKU == null)
                    return null;

                return GetFullNombre(Calidad != null ? Calidad.Codigo : null, SKU.Valores.Select(x => x.Valor), SKU.Producto == null ? null : SKU.Producto.ValoresCategoria.Select(x => x.Valor), SKU.Talle != null ? SKU.Talle.ToString() : null, this.EsSaldo);
            }
        }

        // Reads SKU directly, so it needs SKU loaded; a null SKU raises NullReferenceException
        // rather than returning null.
        public string CategoriasSKUString
        {
            get { return SKU.CategoriasSKUString; }
        }

        // Builds the short name. A non-null quality becomes a prefix followed by " - ", and a
        // saldo adds " (S)". Example: calidad "A", esSaldo true, with N the text SKU.GetNombre
        // returns, gives "A - N (S)"; calidad null and esSaldo false give just N.
        public static string GetNombre(string calidad, IEnumerable<string> valoresSKU, string talle, bool esSaldo)
        {
            // An empty string is still non-null, so calidad "" yields the prefix " - ".
            if(calidad == null)
                calidad = "";
            else
                calidad += " - ";

            return calidad + SKU.GetNombre(valoresSKU, talle) + (esSaldo ? " (S)" : "");
        }

        // Same prefix and suffix rules as GetNombre around SKU.GetFullNombre, which also receives
        // the product's category values.
        public static string GetFullNombre(string calidad, IEnumerable<string> valoresSKU, IEnumerable<string> valoresProducto, string talle, bool esSaldo)
        {
            if(calidad == null)
                calidad = "";
            else
                calidad += " - ";

            return calidad + SKU.GetFullNombre(valoresSKU, valoresProducto, talle) + (esSaldo ? " (S)" : "");
        }

        // True only for the Bloqueado state; every other EstadoSKU allows sale as far as this
        // property is concerned.
        public bool BloqueadoVenta
        {
            get { return this.EstadoSKU == Commons.Utils.EstadoSKU.Bloqueado; }
        }

        // Enum view over tEstado. The cast never fails, so an integer with no named member gives
        // an unnamed enum value. Setting it goes through tEstado's setter, which records the old
        // integer and marks the entity Modified.
        public Commons.Utils.EstadoSKU EstadoSKU
        {
            get { return (Commons.Utils.EstadoSKU)tEstado; }
            set { tEstado = (int)value; }
        }

        // Prefers the barcode flagged EsInterno. If none is flagged, it falls back to the first
        // barcode of any kind, and it returns null only when the collection is empty. Validate
        // guarantees at most one flagged code.
        public CodigoBarra CodigoInterno
        {
            get
            {
                var codigoInterno = this.CodigosBarras.FirstOrDefault(x => x.EsInterno == true);
                if(codigoInterno == null)
                    codigoInterno = this.CodigosBarras.FirstOrDefault();
                return codigoInterno;
            }
        }

        // First barcode text not flagged internal, or null when every code is internal or there
        // are none.
        public string FirstCodigoBarrasAdicional
        {
            get
            {
                if(CodigosBarras == null)
                {
                    return null;
                }

                // Select runs before FirstOrDefault, so a first non-internal code whose
                // CodigoBarras is null also yields null here.
                var codigoAdicional = CodigosBarras.Where(x => !x.EsInterno).Select(x => x.CodigoBarras).FirstOrDefault();

                if(codigoAdicional != null)
                {
                    return codigoAdicional;
                }

                return null;
            }
        }

        // Uses the first additional barcode text and falls back to CodigoInterno's text. If there
        // are no barcodes at all, the null-conditional operator returns null instead of throwing.
        public string FirstCodigoBarrasAdicionalORCodigoInterno
        {
            get
            {
                var codigo = this.FirstCodigoBarrasAdicional;
                if(codigo == null)
                {
                    codigo = this.CodigoInterno?.CodigoBarras;
                }

                return codigo;
            }
        }
    }
}
