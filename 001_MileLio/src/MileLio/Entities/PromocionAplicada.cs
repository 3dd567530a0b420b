/*
 * Represents one applied promotion: a discount, a points factor, a third-party share, audit fields
 * and free-form Dato fields, linked by foreign key and by object reference to an invoice, an
 * invoice line, a promotion, a promotion group and an employee type. Scalar setters pass the old
 * value to the change tracker and raise PropertyChanged, which also moves the tracker state to
 * Modified. Navigation setters call a Fixup method that keeps the other side's
 * PromocionesAplicadas collection and the matching foreign key in step. Foreign-key setters drop a
 * loaded reference whose key no longer matches. While data-contract deserialization runs,
 * IsDeserializing suspends these fixups, and when it finishes tracking is switched on. A tracker
 * moving to Deleted clears all five references.
 */
namespace MileLio.Entities
{
    using MileLio.Commons.Exceptions.Validation;
    using MileLio.Commons.Interfaces;
    using MileLio.Commons.Utils;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// KnownType lets the data contract serializer resolve the related entity types reachable
    /// through the navigation properties. IsReference=true preserves object identity, so the cycle
    /// between this entity and a parent's PromocionesAplicadas collection is written once instead
    /// of recursing.
    /// </summary>
    [KnownType(typeof(Factura))]
    [KnownType(typeof(FacturaLinea))]
    [KnownType(typeof(Promocion))]
    [KnownType(typeof(PromocionesGrupo))]
    [KnownType(typeof(TipoEmpleado))]
    [DataContract(IsReference=true)]
    public class PromocionAplicada : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        // Primitive Properties
        [IgnoreDataMember]
        public long ID
        {
          // Read-only alias of the key. GetHashCode uses it, and IgnoreDataMember keeps it out of
          // the serialized form so the key is not written twice.
          get { return IDPromocionAplicada; }
        }
    
        [DataMember]
        public static string StaticIDPropertyName
        {
          // Must match the name of the key property below, so code can address the key by name
          // without an instance.
          get { return "IDPromocionAplicada"; }
        } 	
    
        [IgnoreDataMember]
        public string IDPropertyName
        {
          get { return "IDPromocionAplicada"; }
        }
    
        [DataMember]
        public static bool StaticHasOnePropertyID
        {
          // True because the key is the single column IDPromocionAplicada.
          get { return true; }
        }
    
        [IgnoreDataMember]
        public bool HasOnePropertyID
        {
          get { return true; }
        }
        
        [DataMember]
        public long IDPromocionAplicada
        {
            get { return _iDPromocionAplicada; }
            set
            {
                // The equality check makes a same-value assignment a no-op: no exception, no
                // tracker entry and no event.
                if (_iDPromocionAplicada != value)
                {
                    // The key may change only while tracking is off or the entity is in the Added
                    // state. For example, an entity loaded and tracked as Unchanged throws here on
                    // any new ID. Unlike the other setters, no original value is recorded for the
                    // key.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDPromocionAplicada' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDPromocionAplicada = value;
                    OnPropertyChanged("IDPromocionAplicada");
                }
            }
        }
        private long _iDPromocionAplicada;
    
        [DataMember]
        public double DescuentoAplicado
        {
            get { return _descuentoAplicado; }
            set
            {
                if (_descuentoAplicado != value)
                {
                    // Recorded before the field is overwritten, so the tracker receives the value
                    // the property had before this assignment.
                    ChangeTracker.RecordOriginalValue("DescuentoAplicado", _descuentoAplicado);
                    _descuentoAplicado = value;
                    OnPropertyChanged("DescuentoAplicado");
                }
            }
        }
        private double _descuentoAplicado;
    
        [DataMember]
        public long IDPromocionesGrupo
        {
            get { return _iDPromocionesGrupo; }
            set
            {
                if (_iDPromocionesGrupo != value)
                {
                    ChangeTracker.RecordOriginalValue("IDPromocionesGrupo", _iDPromocionesGrupo);
                    // During deserialization the reference and the key can arrive in either order,
                    // so the mismatch check is skipped then. Otherwise a loaded PromocionesGrupo
                    // whose key differs from the new value is dropped, and its fixup removes this
                    // entity from that group's collection. That fixup never rewrites the key, so
                    // the assignment below stores the new value.
                    if (!IsDeserializing)
                    {
                        if (this.PromocionesGrupo != null && this.PromocionesGrupo.IDPromocionesGrupo != value)
                        {
                            this.PromocionesGrupo = null;
                        }
                    }
                    _iDPromocionesGrupo = value;
                    OnPropertyChanged("IDPromocionesGrupo");
                }
            }
        }
        private long _iDPromocionesGrupo;
    
        [DataMember]
        public long IDPromocion
        {
            get { return _iDPromocion; }
            set
            {
                if (_iDPromocion != value)
                {
                    ChangeTracker.RecordOriginalValue("IDPromocion", _iDPromocion);
                    if (!IsDeserializing)
                    {
                        // Same rule as for the group: a loaded Promocion with a different key is
                        // detached before the new key is stored.
                        if (this.Promocion != null && this.Promocion.IDPromocion != value)
                        {
                            this.Promocion = null;
                        }
                    }
                    _iDPromocion = value;
                    OnPropertyChanged("IDPromocion");
                }
            }
        }
        private long _iDPromocion;
    
        [DataMember]
        public Nullable<long> IDFactura
        {
            get { return _iDFactura; }
            set
            {
                if (_iDFactura != value)
                {
                    ChangeTracker.RecordOriginalValue("IDFactura", _iDFactura);
                    if (!IsDeserializing)
                    {
                        // The invoice's key is IDDocumento. Clearing Factura runs FixupFactura,
                        // which sets IDFactura to null through this same setter. The assignment
                        // below runs afterwards, so the new value wins. Example: 3 changed to 5
                        // clears the reference, nulls the key, then stores 5.
                        if (this.Factura != null && this.Factura.IDDocumento != value)
                        {
                            this.Factura = null;
                        }
                    }
                    _iDFactura = value;
                    OnPropertyChanged("IDFactura");
                }
            }
        }
        private Nullable<long> _iDFactura;
    
        [DataMember]
        public Nullable<long> IDFacturaLinea
        {
            get { return _iDFacturaLinea; }
            set
            {
                if (_iDFacturaLinea != value)
                {
                    ChangeTracker.RecordOriginalValue("IDFacturaLinea", _iDFacturaLinea);
                    if (!IsDeserializing)
                    {
                        // Same pattern as IDFactura: clearing the line runs FixupFacturaLinea,
                        // which nulls IDFacturaLinea before the new value is stored.
                        if (this.FacturaLinea != null && this.FacturaLinea.IDFacturaLinea != value)
                        {
                            this.FacturaLinea = null;
                        }
                    }
                    _iDFacturaLinea = value;
                    OnPropertyChanged("IDFacturaLinea");
                }
            }
        }
        private Nullable<long> _iDFacturaLinea;
    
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
                // byte arrays compare by reference here, so assigning a different array with the
                // same bytes still counts as a change and is recorded.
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
        public double FactorPuntosGenerados
        {
            get { return _factorPuntosGenerados; }
            set
            {
                if (_factorPuntosGenerados != value)
                {
                    ChangeTracker.RecordOriginalValue("FactorPuntosGenerados", _factorPuntosGenerados);
                    _factorPuntosGenerados = value;
                    OnPropertyChanged("FactorPuntosGenerados");
                }
            }
        }
        private double _factorPuntosGenerados;
    
        [DataMember]
        public double PtajePagaTercero
        {
            get { return _ptajePagaTercero; }
            set
            {
                if (_ptajePagaTercero != value)
                {
                    ChangeTracker.RecordOriginalValue("PtajePagaTercero", _ptajePagaTercero);
                    _ptajePagaTercero = value;
                    OnPropertyChanged("PtajePagaTercero");
                }
            }
        }
        private double _ptajePagaTercero;
    
        [DataMember]
        public Nullable<long> IDTipoEmpleado
        {
            get { return _iDTipoEmpleado; }
            set
            {
                if (_iDTipoEmpleado != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoEmpleado", _iDTipoEmpleado);
                    if (!IsDeserializing)
                    {
                        // Same pattern as IDFactura: clearing TipoEmpleado runs FixupTipoEmpleado,
                        // which nulls the key before the new value is stored.
                        if (this.TipoEmpleado != null && this.TipoEmpleado.IDTipoEmpleado != value)
                        {
                            this.TipoEmpleado = null;
                        }
                    }
                    _iDTipoEmpleado = value;
                    OnPropertyChanged("IDTipoEmpleado");
                }
            }
        }
        private Nullable<long> _iDTipoEmpleado;

        [DataMember]
        public Factura Factura
        {
            get { return _factura; }
            set
            {
                // ReferenceEquals, so reassigning the same instance does nothing. When
                // ManualPropertySet is set, only the field changes: previousValue stays null and
                // neither fixup nor notification runs.
                if (!ReferenceEquals(_factura, value))
                {
                    Factura previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _factura;
                    }
                    _factura = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupFactura(previousValue);
                        // Navigation changes only notify and leave the tracker state alone. Any
                        // state change comes from the foreign-key setter that the fixup calls.
                        OnNavigationPropertyChanged("Factura");
                    }
                }
            }
        }
        private Factura _factura;
    
        [DataMember]
        public FacturaLinea FacturaLinea
        {
            get { return _facturaLinea; }
            set
            {
                if (!ReferenceEquals(_facturaLinea, value))
                {
                    FacturaLinea previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _facturaLinea;
                    }
                    _facturaLinea = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // Same flow as Factura: fixup first, then notification.
                        FixupFacturaLinea(previousValue);
                        OnNavigationPropertyChanged("FacturaLinea");
                    }
                }
            }
        }
        private FacturaLinea _facturaLinea;
    
        [DataMember]
        public Promocion Promocion
        {
            get { return _promocion; }
            set
            {
                if (!ReferenceEquals(_promocion, value))
                {
                    Promocion previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _promocion;
                    }
                    _promocion = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // Same flow as Factura. FixupPromocion copies the promotion's ID into
                        // IDPromocion.
                        FixupPromocion(previousValue);
                        OnNavigationPropertyChanged("Promocion");
                    }
                }
            }
        }
        private Promocion _promocion;
    
        [DataMember]
        public PromocionesGrupo PromocionesGrupo
        {
            get { return _promocionesGrupo; }
            set
            {
                if (!ReferenceEquals(_promocionesGrupo, value))
                {
                    PromocionesGrupo previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _promocionesGrupo;
                    }
                    _promocionesGrupo = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // Same flow as Factura. FixupPromocionesGrupo copies the group's ID into
                        // IDPromocionesGrupo.
                        FixupPromocionesGrupo(previousValue);
                        OnNavigationPropertyChanged("PromocionesGrupo");
                    }
                }
            }
        }
        private PromocionesGrupo _promocionesGrupo;
    
        [DataMember]
        public TipoEmpleado TipoEmpleado
        {
            get { return _tipoEmpleado; }
            set
            {
                if (!ReferenceEquals(_tipoEmpleado, value))
                {
                    TipoEmpleado previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _tipoEmpleado;
                    }
                    _tipoEmpleado = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // Same flow as Factura. FixupTipoEmpleado also nulls IDTipoEmpleado when
                        // the reference is cleared.
                        FixupTipoEmpleado(previousValue);
                        OnNavigationPropertyChanged("TipoEmpleado");
                    }
                }
            }
        }
        private TipoEmpleado _tipoEmpleado;

        #region ChangeTracking
    
        /// <summary>
        /// Unchanged or Modified entities become Modified. Added and Deleted keep their state, so a
        /// new entity is still inserted and a deleted one still removed. The state is updated
        /// before subscribers are notified.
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
    
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Explicit interface implementation: subscribers must go through INotifyPropertyChanged to
        /// attach a handler.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// Serialized with the entity, so its state and recorded original values travel with it.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Lazily created on first access and wired to HandleObjectStateChanging, so every
                // entity has a tracker even when none was deserialized.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The handler is moved from the old tracker to the new one, so a replaced tracker
                // no longer drives this entity.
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
        /// Clearing runs every fixup: this entity leaves each related PromocionesAplicadas
        /// collection, and the nullable keys IDFactura, IDFacturaLinea and IDTipoEmpleado become
        /// null. IDPromocion and IDPromocionesGrupo keep their values, because their fixups never
        /// reset the key.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// Internal handler meant to be attached to another object's ObjectStateChanging event.
        /// When that object moves to Deleted, this entity is marked deleted as well.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        /// <summary>
        /// True only between OnDeserializingMethod and OnDeserializedMethod. While it is set, every
        /// Fixup method returns at once and foreign-key setters leave references alone.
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
            // Tracking is enabled after deserialization, so later edits to a received entity are
            // recorded.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        #endregion
    
        #region Association Fixup
    
        /// <summary>
        /// Each assignment goes through its navigation setter, so the usual fixup and notification
        /// happen for every reference.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            this.Factura = null;
            this.FacturaLinea = null;
            this.Promocion = null;
            this.PromocionesGrupo = null;
            this.TipoEmpleado = null;
        }

        /// <summary>
        /// skipKeys lets a caller keep IDFactura when the reference becomes null. With the default
        /// false, clearing Factura also nulls the key.
        /// </summary>
        private void FixupFactura(Factura previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
            // The Contains check means the previous invoice is changed only if it still lists this
            // entity.
            if (previousValue != null && previousValue.PromocionesAplicadas.Contains(this))
            {
                previousValue.PromocionesAplicadas.Remove(this);
            }
        
            if (this.Factura != null)
            {
                // Guarded by Contains so that adding cannot duplicate this entity in the invoice's
                // collection.
                if (!this.Factura.PromocionesAplicadas.Contains(this))
                {
                    this.Factura.PromocionesAplicadas.Add(this);
                }
                IDFactura = this.Factura.IDDocumento;
            }
            else if (!skipKeys)
            {
                IDFactura = null;
            }
        
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the tracker's recorded original reference is the current one again, the
                // change has been undone and the entry is removed. Otherwise the previous
                // reference is recorded. Example: A to B records A; B back to A finds A and
                // removes the entry.
                if (ChangeTracker.OriginalValues.ContainsKey("Factura")
                    && ReferenceEquals(ChangeTracker.OriginalValues["Factura"], this.Factura))
                {
                    ChangeTracker.OriginalValues.Remove("Factura");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Factura", previousValue);
                }
                // A newly attached invoice that is not yet tracked starts tracking, so its own
                // changes are recorded too.
                if (this.Factura != null && !this.Factura.ChangeTracker.ChangeTrackingEnabled)
                {
                    this.Factura.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupFactura, applied to the invoice line and IDFacturaLinea.
        /// </summary>
        private void FixupFacturaLinea(FacturaLinea previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.PromocionesAplicadas.Contains(this))
            {
                previousValue.PromocionesAplicadas.Remove(this);
            }
        
            if (this.FacturaLinea != null)
            {
                if (!this.FacturaLinea.PromocionesAplicadas.Contains(this))
                {
                    this.FacturaLinea.PromocionesAplicadas.Add(this);
                }
                IDFacturaLinea = this.FacturaLinea.IDFacturaLinea;
            }
            else if (!skipKeys)
            {
                IDFacturaLinea = null;
            }
        
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("FacturaLinea")
                    && ReferenceEquals(ChangeTracker.OriginalValues["FacturaLinea"], this.FacturaLinea))
                {
                    ChangeTracker.OriginalValues.Remove("FacturaLinea");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("FacturaLinea", previousValue);
                }
                if (this.FacturaLinea != null && !this.FacturaLinea.ChangeTracker.ChangeTrackingEnabled)
                {
                    this.FacturaLinea.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Has no skipKeys and no else branch: IDPromocion is a non-nullable long, so clearing
        /// Promocion leaves the last key in place.
        /// </summary>
        private void FixupPromocion(Promocion previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.PromocionesAplicadas.Contains(this))
            {
                previousValue.PromocionesAplicadas.Remove(this);
            }
        
            if (this.Promocion != null)
            {
                if (!this.Promocion.PromocionesAplicadas.Contains(this))
                {
                    this.Promocion.PromocionesAplicadas.Add(this);
                }
                // Copies the promotion's key. When the promotion is new, this can be 0 until it
                // gets one.
                IDPromocion = this.Promocion.IDPromocion;
            }
        
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Promocion")
                    && ReferenceEquals(ChangeTracker.OriginalValues["Promocion"], this.Promocion))
                {
                    ChangeTracker.OriginalValues.Remove("Promocion");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Promocion", previousValue);
                }
                if (this.Promocion != null && !this.Promocion.ChangeTracker.ChangeTrackingEnabled)
                {
                    this.Promocion.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Like FixupPromocion: IDPromocionesGrupo is non-nullable, so clearing the reference keeps
        /// the old key.
        /// </summary>
        private void FixupPromocionesGrupo(PromocionesGrupo previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.PromocionesAplicadas.Contains(this))
            {
                previousValue.PromocionesAplicadas.Remove(this);
            }
        
            if (this.PromocionesGrupo != null)
            {
                if (!this.PromocionesGrupo.PromocionesAplicadas.Contains(this))
                {
                    this.PromocionesGrupo.PromocionesAplicadas.Add(this);
                }
                IDPromocionesGrupo = this.PromocionesGrupo.IDPromocionesGrupo;
            }
        
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("PromocionesGrupo")
                    && ReferenceEquals(ChangeTracker.OriginalValues["PromocionesGrupo"], this.PromocionesGrupo))
                {
                    ChangeTracker.OriginalValues.Remove("PromocionesGrupo");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("PromocionesGrupo", previousValue);
                }
                if (this.PromocionesGrupo != null && !this.PromocionesGrupo.ChangeTracker.ChangeTrackingEnabled)
                {
                    this.PromocionesGrupo.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupFactura, for the employee type and IDTipoEmpleado.
        /// </summary>
        private void FixupTipoEmpleado(TipoEmpleado previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.PromocionesAplicadas.Contains(this))
            {
                previousValue.PromocionesAplicadas.Remove(this);
            }
        
            if (this.TipoEmpleado != null)
            {
                if (!this.TipoEmpleado.PromocionesAplicadas.Contains(this))
                {
                    this.TipoEmpleado.PromocionesAplicadas.Add(this);
                }
                IDTipoEmpleado = this.TipoEmpleado.IDTipoEmpleado;
            }
            else if (!skipKeys)
            {
                IDTipoEmpleado = null;
            }
        
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TipoEmpleado")
                    && ReferenceEquals(ChangeTracker.OriginalValues["TipoEmpleado"], this.TipoEmpleado))
                {
                    ChangeTracker.OriginalValues.Remove("TipoEmpleado");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TipoEmpleado", previousValue);
                }
                if (this.TipoEmpleado != null && !this.TipoEmpleado.ChangeTracker.ChangeTrackingEnabled)
                {
                    this.TipoEmpleado.StartTracking();
                }
            }
        }

        #endregion
    

        /// <summary>
        /// A positive ID is cast to int, which keeps only the low 32 bits of larger values. Unsaved
        /// entities, with ID 0 or less, use the reference hash, so the hash differs before and
        /// after a positive ID is assigned.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0)
                return ((int)this.ID);
            else
                return base.GetHashCode();
        }

        /// <summary>
        /// No unique-key constraints are declared beyond the primary key. The method returns null,
        /// not an empty list.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return null;
        }

        /// <summary>
        /// Requires a group and a promotion, given either as a non-zero key or as a loaded
        /// reference. Example: IDPromocion 0 with a new Promocion attached passes, while
        /// IDPromocion 0 with no reference throws an exception naming "Promocion".
        /// </summary>
        public void Validate()
        {
            if (IDPromocionesGrupo == 0 && this.PromocionesGrupo == null)
                throw new InvalidPropertyValueException(this, "PromocionesGrupo");
            if (IDPromocion == 0 && this.Promocion == null)
                throw new InvalidPropertyValueException(this, "Promocion");
        }

        public override bool Equals(object o)
        {
            // Equality is delegated to STEntityExtensions.IsEntityEqual, so it follows that helper
            // rather than reference identity.
            return STEntityExtensions.IsEntityEqual(this, o);
        }

        /// <summary>
        /// Copies only the scalar data. IDPromocionAplicada, RowVersion, IDFactura and
        /// IDFacturaLinea are left at their defaults, so the copy is a new entity with no key and
        /// no invoice link.
        /// </summary>
        public PromocionAplicada Clone(bool cloneWithNavigations = false)
        {
            var c = new PromocionAplicada();
            c.Dato1 = this.Dato1;
            c.Dato2 = this.Dato2;
            c.Dato3 = this.Dato3;
            c.Dato4 = this.Dato4;
            c.Dato5 = this.Dato5;
            c.Dato6 = this.Dato6;
            c.DescuentoAplicado = this.DescuentoAplicado;
            c.FactorPuntosGenerados = this.FactorPuntosGenerados;
            c.FechaCreacion = this.FechaCreacion;
            c.FechaModificacion = this.FechaModificacion;
            c.IDPromocion = this.IDPromocion;
            c.IDPromocionesGrupo = this.IDPromocionesGrupo;
            c.IDTipoEmpleado = this.IDTipoEmpleado;
            c.PtajePagaTercero = this.PtajePagaTercero;
            c.UsrCreacion = this.UsrCreacion;
            c.UsrModificacion = this.UsrModificacion;
            // Only Promocion and PromocionesGrupo are shared, and only when requested. Their
            // assignment runs through the navigation setters, so fixup may add the copy to those
            // objects' PromocionesAplicadas collections.
            if (cloneWithNavigations)
                c.Promocion = this.Promocion;
            if (cloneWithNavigations)
                c.PromocionesGrupo = this.PromocionesGrupo;
            return c;
        }

        public override string ToString()
        {
            // A missing group or promotion contributes an empty string. Example: with neither
            // loaded and a discount of 10, the result is " - : 10". The discount is formatted with
            // the current culture.
            return PromocionesGrupo?.ToString() + " - " + Promocion?.ToString() + ": " + DescuentoAplicado.ToString();
        }

        /// <summary>
        /// Has no DataMember attribute, so the data contract serializer does not send it.
        /// </summary>
        public PromocionEnGrupo PromocionEnGrupoAux { get; set; }

        /// <summary>
        /// Checks the loaded Promocion reference, not IDPromocion, so an entity carrying only the
        /// key skips the first branch. Next, a non-null TipoEmpleado ID obtained through IDsHelper
        /// gives TC_Pago_Empleado. Anything else gives TC_CompraPuntos.
        /// </summary>
        public TipoPromocionComision GetTipoPromocionComision()
        {
            if (this.Promocion != null)
                return this.Promocion.TipoPromocionComision;
            else if (IDsHelper.ReferenceNulleableID(this, x => x.TipoEmpleado).HasValue)
                return TipoPromocionComision.TC_Pago_Empleado;
            else
                return TipoPromocionComision.TC_CompraPuntos;
        }
    }
}
