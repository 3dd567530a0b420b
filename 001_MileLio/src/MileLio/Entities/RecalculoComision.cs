/*
 * Holds one commission-recalculation record as a change-tracked, serializable entity: foreign keys
 * to Sucursal, Usuario and TipoEmpleado, a date range, audit fields, six generic values and a
 * collection of Factura items. Every scalar setter records the old value in the shared
 * ObjectChangeTracker and raises PropertyChanged, which marks the entity Modified. Navigation
 * setters call Fixup methods that copy the related key into the matching ID property, record the
 * previous reference and start tracking the related entity. Foreign-key setters go the other way
 * and drop a navigation reference whose key no longer matches. While IsDeserializing is true, most
 * of this synchronisation is skipped so incoming data is stored as received.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using UniqueConstraint = MileLio.Commons.Utils.UniqueConstraint;
using System.Data.Objects;
using System.Linq;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System.Runtime.Serialization;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference = true makes the serializer keep object identity, so an entity reached twice,
    /// such as through Facturas and back through each Factura, is written once rather than looping.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Factura))]
    [KnownType(typeof(Sucursal))]
    [KnownType(typeof(TipoEmpleado))]
    [KnownType(typeof(Usuario))]
    public class RecalculoComision: ISTEntity, IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity
    {
        #region Entity Members

        /// <summary>
        /// Returns a new, empty list on each call, so no unique constraint besides the key is
        /// declared for this entity.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return new List<UniqueConstraint>();
        }

        public void Validate()
        {
        }

        public override bool Equals(object o)
        {
            return STEntityExtensions.IsEntityEqual(this, o);
        }

        public override string ToString()
        {
            // A null IDSucursal formats as an empty string, so the result then ends with a
            // trailing space.
            return FechaDesde.ToString() + " " + IDSucursal.ToString();
        }

        public override int GetHashCode()
        {
            // A saved entity with ID 42 hashes to 42; an unsaved one with ID 0 falls back to the
            // reference-based hash of object.
            if (ID > 0L)
                return (int)ID;
            else
                return base.GetHashCode();
        }

        #endregion

        #region Primitive Properties
    
        [IgnoreDataMember]
        public long ID
        {
            // Read-only view of the same field behind IDRecalculoComision, so reading it never
            // goes through the key-change check.
            get { return _iDRecalculoComision; }
        }
    
        [DataMember]
        public static string StaticIDPropertyName
        {
            // Gives the key property's name as a string so code handling entities in general can
            // address the key without knowing this type.
            get { return "IDRecalculoComision"; }
        }
    
        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDRecalculoComision"; }
        }
    
        [DataMember]
        public static bool StaticHasOnePropertyID
        {
            // True because the key is the single property IDRecalculoComision.
            get { return true; }
        }
    
        [IgnoreDataMember]
        public bool HasOnePropertyID
        {
            get { return true; }
        }
    
        [DataMember]
        public long IDRecalculoComision
        {
            get { return _iDRecalculoComision; }
            set
            {
                if (_iDRecalculoComision != value)
                {
                    // The key may be changed only while tracking is off or the entity is still
                    // Added; once the row exists, changing it would point the tracked entity at a
                    // different record.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property '" + "IDRecalculoComision" + "' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDRecalculoComision = value;
                    OnPropertyChanged("IDRecalculoComision");
                }
            }
        }
        private long _iDRecalculoComision;
    
        [DataMember]
        public Nullable<long> IDSucursal
        {
            get { return _iDSucursal; }
            set
            {
                if (_iDSucursal != value)
                {
                    // Records the old key before any change so the tracker can report the original
                    // foreign key.
                    ChangeTracker.RecordOriginalValue("IDSucursal", _iDSucursal);
                    if (!IsDeserializing)
                    {
                        // Drops a loaded Sucursal whose key differs from the new value. Clearing
                        // it runs FixupSucursal, which writes null into IDSucursal; the assignment
                        // below runs afterwards and overwrites that null. Example: with IDSucursal
                        // 5 and Sucursal 5, setting 7 clears Sucursal, briefly stores null, then
                        // stores 7.
                        if (Sucursal != null && Sucursal.IDSucursal != value)
                        {
                            Sucursal = null;
                        }
                    }
                    // Must come after the navigation check above, otherwise the null written by
                    // the fixup would be the final value.
                    _iDSucursal = value;
                    OnPropertyChanged("IDSucursal");
                }
            }
        }
        private Nullable<long> _iDSucursal;
    
        [DataMember]
        public Nullable<long> IDUsuarioVendedor
        {
            get { return _iDUsuarioVendedor; }
            set
            {
                if (_iDUsuarioVendedor != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUsuarioVendedor", _iDUsuarioVendedor);
                    if (!IsDeserializing)
                    {
                        // Same rule as IDSucursal: Usuario is keyed by IDUsuario, and this value
                        // is stored under the name IDUsuarioVendedor.
                        if (Usuario != null && Usuario.IDUsuario != value)
                        {
                            Usuario = null;
                        }
                    }
                    _iDUsuarioVendedor = value;
                    OnPropertyChanged("IDUsuarioVendedor");
                }
            }
        }
        private Nullable<long> _iDUsuarioVendedor;
    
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
                        // Clearing TipoEmpleado also removes this record from that TipoEmpleado's
                        // Recalculo_Comision collection through FixupTipoEmpleado.
                        if (TipoEmpleado != null && TipoEmpleado.IDTipoEmpleado != value)
                        {
                            TipoEmpleado = null;
                        }
                    }
                    _iDTipoEmpleado = value;
                    OnPropertyChanged("IDTipoEmpleado");
                }
            }
        }
        private Nullable<long> _iDTipoEmpleado;
    
        [DataMember]
        public System.DateTime FechaDesde
        {
            get { return _fechaDesde; }
            set
            {
                if (_fechaDesde != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaDesde", _fechaDesde);
                    _fechaDesde = value;
                    OnPropertyChanged("FechaDesde");
                }
            }
        }
        private System.DateTime _fechaDesde;
    
        [DataMember]
        public System.DateTime FechaHasta
        {
            get { return _fechaHasta; }
            set
            {
                if (_fechaHasta != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaHasta", _fechaHasta);
                    _fechaHasta = value;
                    OnPropertyChanged("FechaHasta");
                }
            }
        }
        private System.DateTime _fechaHasta;
    
        [DataMember]
        public Int64 UsrCreacion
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
        private Int64 _usrCreacion;
    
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
        public Nullable<Int64> UsrModificacion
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
        private Nullable<Int64> _usrModificacion;
    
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
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // Arrays are compared by reference here, so assigning a new array with the same
                // bytes still counts as a change and is recorded.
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

        #endregion

        #region List data members
        /// <summary>
        /// Created on first read and wired to FixupFacturas so later adds and removals keep both
        /// ends in step. Replacing the whole collection is refused while tracking is on unless
        /// ManualPropertySet is true; the old collection's handlers and each item's cascade-delete
        /// subscription are removed before the new collection's are attached.
        /// </summary>
        [DataMember] public TrackableCollection<Factura> Facturas { get { if (_facturas == null) { _facturas = new TrackableCollection<Factura>(); _facturas.CollectionChanged += FixupFacturas; } return _facturas; } set { if (!ReferenceEquals(_facturas, value)) { if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet) { throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled"); } if (_facturas != null) { _facturas.CollectionChanged -= FixupFacturas; foreach (Factura item in _facturas) { ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete; } } _facturas = value; if (_facturas != null) { _facturas.CollectionChanged += FixupFacturas; foreach (Factura item in _facturas) { ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete; } } if (!ChangeTracker.ManualPropertySet) { OnNavigationPropertyChanged("Facturas"); } } } }
        private TrackableCollection<Factura> _facturas;
        #endregion
    
        #region Navigation Properties
    
        [DataMember]
        public Sucursal Sucursal
        {
            get { return _sucursal; }
            set
            {
                if (!ReferenceEquals(_sucursal, value))
                {
                    Sucursal previousValue = null;
                    // With ManualPropertySet true only the field is assigned: no fixup, no
                    // original-value recording and no notification.
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _sucursal;
                    _sucursal = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // Fixup runs before the notification so listeners already see IDSucursal
                        // matching the new Sucursal.
                        FixupSucursal(previousValue);
                        OnNavigationPropertyChanged("Sucursal");
                    }
                }
            }
        }
        private Sucursal _sucursal;
    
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
                        previousValue = _tipoEmpleado;
                    _tipoEmpleado = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // FixupTipoEmpleado also moves this record between the old and new
                        // TipoEmpleado's Recalculo_Comision collections.
                        FixupTipoEmpleado(previousValue);
                        OnNavigationPropertyChanged("TipoEmpleado");
                    }
                }
            }
        }
        private TipoEmpleado _tipoEmpleado;
    
        [DataMember]
        public Usuario Usuario
        {
            get { return _usuario; }
            set
            {
                if (!ReferenceEquals(_usuario, value))
                {
                    Usuario previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _usuario;
                    _usuario = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // FixupUsuario copies Usuario.IDUsuario into IDUsuarioVendedor and moves
                        // the cascade-delete subscription to the new Usuario.
                        FixupUsuario(previousValue);
                        OnNavigationPropertyChanged("Usuario");
                    }
                }
            }
        }
        private Usuario _usuario;

        #endregion

        #region ChangeTracking
    
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Only an Unchanged or already Modified entity becomes Modified; Added and Deleted
            // entities keep their state so they are still inserted or deleted.
            if(ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
    		{
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Raises the event without touching the state; a navigation change marks the entity
        /// Modified only through the foreign-key setter that its fixup calls.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Implemented explicitly over a private event so listeners are stored in _propertyChanged,
        /// which the two raise methods invoke.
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
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Created on first access so every instance has a tracker, and subscribed so a
                // change to Deleted clears the navigation properties.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Moves the state-change subscription from the old tracker to the new one so an
                // old tracker no longer drives this entity.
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
    
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // On deletion the entity drops its Facturas, Sucursal, TipoEmpleado and Usuario links
            // so the deleted record is no longer reachable from related entities.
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
        /// <summary>
        /// True only between the OnDeserializing and OnDeserialized callbacks; setters and fixups
        /// read it to leave incoming keys and references unchanged.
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
            // Tracking is switched on only after all members are read, so values set during
            // deserialization are not recorded as edits.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // Clears the collection first, then sets each reference to null; each assignment runs
            // its fixup, which also writes null into the matching foreign key.
            Facturas.Clear();
            Sucursal = null;
            TipoEmpleado = null;
            Usuario = null;
        }

        #region Association Fixup
    
        /// <summary>
        /// skipKeys true leaves the foreign key unchanged when Sucursal becomes null; no caller
        /// shown here passes true.
        /// </summary>
        private void FixupSucursal(Sucursal previousValue, bool skipKeys = false)
        {
            if (previousValue != null)
            {
                // The cascade subscription follows the current Sucursal: removed from the previous
                // one and added to the new one, so deleting that Sucursal deletes this record
                // through HandleCascadeDelete.
                previousValue.ChangeTracker.ObjectStateChanging -= HandleCascadeDelete;
            }
    
            if (Sucursal != null)
            {
                Sucursal.ChangeTracker.ObjectStateChanging += HandleCascadeDelete;
            }
            // Returns after rewiring the cascade handler but before keys and original values are
            // touched, so deserialized entities still get cascade deletes.
            if (IsDeserializing)
            {
                return;
            }
            if (Sucursal != null)
            {
                IDSucursal = Sucursal.IDSucursal;
            }
            else if (!skipKeys)
            {
                IDSucursal = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If Sucursal is set back to the reference already recorded as original, the entry
                // is removed because the change is undone; otherwise the previous reference is
                // recorded.
                if (ChangeTracker.OriginalValues.ContainsKey("Sucursal")
                    && ChangeTracker.OriginalValues["Sucursal"] == Sucursal)
                {
                    ChangeTracker.OriginalValues.Remove("Sucursal");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Sucursal", previousValue);
                }
                // A Sucursal attached to a tracked entity starts tracking too, so its later
                // changes are recorded as well.
                if (Sucursal != null && !Sucursal.ChangeTracker.ChangeTrackingEnabled)
                {
                    Sucursal.StartTracking();
                }
            }
        }
    
        private void FixupTipoEmpleado(TipoEmpleado previousValue, bool skipKeys = false)
        {
            // Unlike Sucursal and Usuario, TipoEmpleado registers no cascade-delete handler here,
            // so deleting a TipoEmpleado does not mark this record deleted.
            if (IsDeserializing)
            {
                return;
            }
    
            // The Contains checks keep the inverse collection free of duplicates and stop the two
            // ends from re-adding each other.
            if (previousValue != null && previousValue.Recalculo_Comision.Contains(this))
            {
                previousValue.Recalculo_Comision.Remove(this);
            }
    
            if (TipoEmpleado != null)
            {
                if (!TipoEmpleado.Recalculo_Comision.Contains(this))
                {
                    TipoEmpleado.Recalculo_Comision.Add(this);
                }
                // Writing the foreign key here goes through the IDTipoEmpleado setter, which
                // leaves the reference alone because the keys already match.
                IDTipoEmpleado = TipoEmpleado.IDTipoEmpleado;
            }
            else if (!skipKeys)
            {
                IDTipoEmpleado = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TipoEmpleado")
                    && ChangeTracker.OriginalValues["TipoEmpleado"] == TipoEmpleado)
                {
                    ChangeTracker.OriginalValues.Remove("TipoEmpleado");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TipoEmpleado", previousValue);
                }
                if (TipoEmpleado != null && !TipoEmpleado.ChangeTracker.ChangeTrackingEnabled)
                {
                    TipoEmpleado.StartTracking();
                }
            }
        }
    
        private void FixupUsuario(Usuario previousValue, bool skipKeys = false)
        {
            // Mirrors FixupSucursal, with IDUsuarioVendedor as the key copied from
            // Usuario.IDUsuario.
            if (previousValue != null)
            {
                previousValue.ChangeTracker.ObjectStateChanging -= HandleCascadeDelete;
            }
    
            if (Usuario != null)
            {
                Usuario.ChangeTracker.ObjectStateChanging += HandleCascadeDelete;
            }
            if (IsDeserializing)
            {
                return;
            }
            if (Usuario != null)
            {
                IDUsuarioVendedor = Usuario.IDUsuario;
            }
            else if (!skipKeys)
            {
                IDUsuarioVendedor = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Same undo rule as Sucursal: returning to the recorded original reference removes
                // the entry rather than recording again.
                if (ChangeTracker.OriginalValues.ContainsKey("Usuario")
                    && ChangeTracker.OriginalValues["Usuario"] == Usuario)
                {
                    ChangeTracker.OriginalValues.Remove("Usuario");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Usuario", previousValue);
                }
                if (Usuario != null && !Usuario.ChangeTracker.ChangeTrackingEnabled)
                {
                    Usuario.StartTracking();
                }
            }
        }

        private void FixupFacturas(object sender, NotifyCollectionChangedEventArgs e)
        {
            // During deserialization items arrive with their references already set, so no fixup
            // or tracking is done.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Factura item in e.NewItems)
                {
                    // Sets the back-reference on each added Factura so both ends agree whichever
                    // side was changed.
                    item.RecalculoComision = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        // The addition is recorded only while this entity tracks changes; the
                        // cascade subscription below is made either way.
                        ChangeTracker.RecordAdditionToCollectionProperties("Facturas", item);
                    }
                    // Subscribes the Factura to this entity's state changes so deleting this
                    // record also marks the Factura deleted.
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Factura item in e.OldItems)
                {
                    // The back-reference is cleared only if it still points here; a Factura
                    // already moved to another record keeps its new parent.
                    if (ReferenceEquals(item.RecalculoComision, this))
                    {
                        item.RecalculoComision = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Facturas", item);
                    }
                    // Unsubscribes so a removed Factura is no longer deleted together with this
                    // record.
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }

        #endregion

        #endregion
    }

}
