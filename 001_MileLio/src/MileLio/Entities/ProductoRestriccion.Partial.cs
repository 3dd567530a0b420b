/*
 * Holds a record with a single auto-style key, tied to a Producto and optionally to a Sucursal and
 * a ClienteMayorista. Each relation is held both as an ID property and as a navigation reference,
 * alongside audit fields and RowVersion. Scalar setters hand old values to
 * ChangeTracker.RecordOriginalValue and call OnPropertyChanged, which marks the entity Modified
 * unless it is Added or Deleted; changing a foreign-key ID also drops a navigation that no longer
 * matches. Navigation setters call a Fixup method that moves this record between the related
 * entity's collection, copies the related ID into the foreign key, and clears the nullable keys
 * when a reference is cleared. Deserialization hooks suspend the fixups, and GetHashCode uses the
 * key once it is positive.
 */
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System.Collections.Generic;

namespace MileLio.Entities
{
    /// <summary>
    /// References are preserved in data-contract serialization. The three related types are
    /// declared known types because they are the navigation property types.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
    [global::System.Runtime.Serialization.KnownType(typeof(ClienteMayorista))]
    [global::System.Runtime.Serialization.KnownType(typeof(Producto))]
    [global::System.Runtime.Serialization.KnownType(typeof(Sucursal))]
    public class ProductoRestriccion : IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTAuditableEntity
    {
        /// <summary>
        /// Single-column key: ID exposes IDProdRestriccion and is not serialized separately.
        /// </summary>
        [global::System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public long ID
        {
            get
            {
                return _iDProdRestriccion;
            }
        }

        /// <summary>
        /// Same text as IDPropertyName, available without an instance.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public static string StaticIDPropertyName
        {
            get
            {
                return "IDProdRestriccion";
            }
        }

        [global::System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public string IDPropertyName
        {
            get
            {
                return "IDProdRestriccion";
            }
        }

        /// <summary>
        /// True here, so ID and IDPropertyName return usable values instead of throwing.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public static bool StaticHasOnePropertyID
        {
            get
            {
                return true;
            }
        }

        [global::System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public bool HasOnePropertyID
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The key property. Once tracking is on, a change is only allowed while the entity is
        /// Added; for example, a tracked Unchanged record with key 10 throws when set to 11. The
        /// old key is not passed to RecordOriginalValue.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long IDProdRestriccion
        {
            get
            {
                return _iDProdRestriccion;
            }
            set
            {
                if (_iDProdRestriccion != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new global::System.InvalidOperationException("The property 'IDProdRestriccion' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDProdRestriccion = value;
                    OnPropertyChanged("IDProdRestriccion");
                }
            }
        }
        private long _iDProdRestriccion;

        /// <summary>
        /// Foreign key to Producto. Unlike the key, its old value is recorded on change.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long IDProducto
        {
            get
            {
                return _iDProducto;
            }
            set
            {
                if (_iDProducto != value)
                {
                    ChangeTracker.RecordOriginalValue("IDProducto", _iDProducto);
                    // Outside deserialization, a loaded Producto with a different IDProducto is
                    // dropped. Dropping it runs FixupProducto, which removes this record from that
                    // product's Restricciones and leaves IDProducto for the assignment below.
                    if (!IsDeserializing)
                    {
                        if (this.Producto != null && this.Producto.IDProducto != value)
                        {
                            this.Producto = null;
                        }
                    }
                    _iDProducto = value;
                    OnPropertyChanged("IDProducto");
                }
            }
        }
        private long _iDProducto;

        /// <summary>
        /// Nullable foreign key; null means no Sucursal is referenced.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<long> IDSucursal
        {
            get
            {
                return _iDSucursal;
            }
            set
            {
                if (_iDSucursal != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursal", _iDSucursal);
                    if (!IsDeserializing)
                    {
                        // Lifted comparison: a loaded Sucursal is dropped whenever its ID differs,
                        // including when the new value is null. Dropping it runs FixupSucursal,
                        // which sets IDSucursal to null through this same setter before the outer
                        // assignment finishes. For example, with Sucursal 3 loaded, setting 5
                        // records 3, the nested call records 3 again and stores null, then the
                        // outer call stores 5; the event fires twice.
                        if (this.Sucursal != null && this.Sucursal.IDSucursal != value)
                        {
                            this.Sucursal = null;
                        }
                    }
                    _iDSucursal = value;
                    OnPropertyChanged("IDSucursal");
                }
            }
        }
        private global::System.Nullable<long> _iDSucursal;

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<long> IDCliente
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
                        // Same rule, and the same nested clearing of IDCliente through
                        // FixupClienteMayorista, as for IDSucursal.
                        if (this.ClienteMayorista != null && this.ClienteMayorista.IDCliente != value)
                        {
                            this.ClienteMayorista = null;
                        }
                    }
                    _iDCliente = value;
                    OnPropertyChanged("IDCliente");
                }
            }
        }
        private global::System.Nullable<long> _iDCliente;

        /// <summary>
        /// The audit and RowVersion setters share one pattern. They skip equal values, record the
        /// old value, store the new one and notify.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime FechaCreacion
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
        private global::System.DateTime _fechaCreacion;

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<long> UsrModificacion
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
        private global::System.Nullable<long> _usrModificacion;

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> FechaModificacion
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
        private global::System.Nullable<global::System.DateTime> _fechaModificacion;

        /// <summary>
        /// Compared by array reference, so a new array with the same bytes still counts as a
        /// change.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        /// No key check here, unlike an identifying relationship. Any ClienteMayorista may be
        /// assigned to a tracked entity, and the fixup rewrites IDCliente to match.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ClienteMayorista ClienteMayorista
        {
            get
            {
                return _clienteMayorista;
            }
            set
            {
                if (!ReferenceEquals(_clienteMayorista, value))
                {
                    // With ManualPropertySet on, only the field changes; collections, IDCliente
                    // and the event are left alone.
                    ClienteMayorista previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _clienteMayorista;
                    }
                    _clienteMayorista = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupClienteMayorista(previousValue);
                        OnNavigationPropertyChanged("ClienteMayorista");
                    }
                }
            }
        }
        private ClienteMayorista _clienteMayorista;

        /// <summary>
        /// Same pattern. Clearing Producto does not reset IDProducto; see FixupProducto.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Producto Producto
        {
            get
            {
                return _producto;
            }
            set
            {
                if (!ReferenceEquals(_producto, value))
                {
                    Producto previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _producto;
                    }
                    _producto = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupProducto(previousValue);
                        OnNavigationPropertyChanged("Producto");
                    }
                }
            }
        }
        private Producto _producto;

        /// <summary>
        /// Same pattern. Clearing Sucursal also clears IDSucursal through FixupSucursal.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Sucursal Sucursal
        {
            get
            {
                return _sucursal;
            }
            set
            {
                if (!ReferenceEquals(_sucursal, value))
                {
                    Sucursal previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _sucursal;
                    }
                    _sucursal = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupSucursal(previousValue);
                        OnNavigationPropertyChanged("Sucursal");
                    }
                }
            }
        }
        private Sucursal _sucursal;
        /// <summary>
        /// This event is raised when a property is changed and it will result in the entity being marked as Modified.
        /// </summary>
        event global::System.ComponentModel.PropertyChangedEventHandler global::System.ComponentModel.INotifyPropertyChanged.PropertyChanged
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
        /// Backing delegate for the explicitly implemented PropertyChanged event, invoked by both
        /// raise methods.
        /// </summary>
        private event global::System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        ///     This method is called when a change has been made that will result in the entity
        ///     being marked as Modified.
        /// </summary>
        /// <remarks>
        ///     This method may be called multiple times in a single property change so custom logic
        ///     should take this into account.
        /// </remarks>
        /// <param name="propertyName">The name of the property that was changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // For example, Unchanged becomes Modified, while Added stays Added however many edits
            // follow, and Deleted stays Deleted.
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
        ///     This method is called when a model property changed that will not result in the entity being marked as Modified.
        /// </summary>
        /// <param name="propertyName">The name of the property that was changed.</param>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            // No state change here; only listeners are told.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Created lazily and wired to HandleObjectStateChanging, so the getter never
                // returns null.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Moves the state-change subscription to the new tracker, so only the current
                // tracker can trigger ClearNavigationProperties.
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }

        private ObjectChangeTracker _changeTracker;

        /// <summary>
        ///     This method is called when the state of the ChangeTracker is changing.
        /// </summary>
        /// <param name="sender">The object that raised this event.</param>
        /// <param name="e">The event arguments.</param>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // On a move to Deleted all three navigations are cleared. The fixups also set
            // IDSucursal and IDCliente to null, while IDProducto keeps its value.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        ///     Marks this entity as deleted when the object it depends on is deleted.
        /// </summary>
        /// <param name="sender">The object that raised this event.</param>
        /// <param name="e">The event arguments.</param>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Only the transition to Deleted cascades; other new states are ignored.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        #region NavigationProperties setup

        [global::System.Runtime.Serialization.OnDeserializing]
        public void OnDeserializingMethod(global::System.Runtime.Serialization.StreamingContext context)
        {
            // While this flag is set, the foreign-key setters keep incoming references and the
            // fixups return early.
            IsDeserializing = true;
        }

        [global::System.Runtime.Serialization.OnDeserialized]
        public void OnDeserializedMethod(global::System.Runtime.Serialization.StreamingContext context)
        {
            IsDeserializing = false;
            // Clears the flag and turns tracking on, so changes made after arrival are tracked.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// A protected property for determining if the entity is being deserialized.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        /// <summary>
        ///     Clears all of the model's reference navigation properties.
        /// </summary>
        /// <remarks>
        ///     When overriding this method, set all navigation properties to their default values.
        ///     Do not manually clear collection navigation properties.
        /// </remarks>
        protected virtual void ClearNavigationProperties()
        {
            // Cleared in the order ClienteMayorista, Producto, Sucursal, each through its setter
            // and fixup unless ManualPropertySet is on.
            this.ClienteMayorista = null;
            this.Producto = null;
            this.Sucursal = null;
        }

        /// <summary>
        /// This method is used by the navigation properties setters to set up the opposite sides of the relationship.
        /// </summary>
        /// <param name="previousValue">Previous value of the navigation property.</param>
        private void FixupClienteMayorista(ClienteMayorista previousValue, bool skipKeys = false)
        {
            // Nothing is adjusted while deserializing. skipKeys defaults to false, so clearing
            // ClienteMayorista normally also sets IDCliente to null; passing true keeps the key.
            if (IsDeserializing)
            {
                return;
            }

            // Detaches from the previous client's ProductosRestricciones. The Contains guard makes
            // a repeat removal a no-op.
            if (previousValue != null && previousValue.ProductosRestricciones.Contains(this))
            {
                previousValue.ProductosRestricciones.Remove(this);
            }

            if (ClienteMayorista != null)
            {
                // The guard prevents a second entry when the collection already holds this record.
                if (!ClienteMayorista.ProductosRestricciones.Contains(this))
                {
                    ClienteMayorista.ProductosRestricciones.Add(this);
                }

                // The IDCliente setter finds a ClienteMayorista with a matching ID here, so the
                // reference is kept.
                IDCliente = ClienteMayorista.IDCliente;
            }
            else if (!skipKeys)
            {
                // The nullable key follows the reference: clearing ClienteMayorista clears
                // IDCliente unless skipKeys is true.
                IDCliente = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the stored original is the client now set, the reference has returned to its
                // starting value and the entry is removed; otherwise the previous client is
                // recorded. For example, after moving A to B, moving back to A removes the entry
                // if A was stored.
                if (ChangeTracker.OriginalValues.ContainsKey("ClienteMayorista") &&
                    ChangeTracker.OriginalValues["ClienteMayorista"] == ClienteMayorista)
                {
                    ChangeTracker.OriginalValues.Remove("ClienteMayorista");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ClienteMayorista", previousValue);
                }
                // A newly attached client that is not yet tracked has tracking started.
                if (ClienteMayorista != null && !ClienteMayorista.ChangeTracker.ChangeTrackingEnabled)
                {
                    ClienteMayorista.StartTracking();
                }
            }
        }

        /// <summary>
        /// This method is used by the navigation properties setters to set up the opposite sides of the relationship.
        /// </summary>
        /// <param name="previousValue">Previous value of the navigation property.</param>
        private void FixupProducto(Producto previousValue)
        {
            // Like FixupClienteMayorista but without skipKeys. IDProducto is not nullable, so
            // clearing Producto leaves the old ID; for example, 42 stays 42 after Producto is set
            // to null.
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Restricciones.Contains(this))
            {
                previousValue.Restricciones.Remove(this);
            }

            if (Producto != null)
            {
                if (!Producto.Restricciones.Contains(this))
                {
                    Producto.Restricciones.Add(this);
                }

                // Copies the product's ID; the IDProducto setter sees the matching Producto and
                // keeps it.
                IDProducto = Producto.IDProducto;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Same revert-or-record rule as for ClienteMayorista.
                if (ChangeTracker.OriginalValues.ContainsKey("Producto") &&
                    ChangeTracker.OriginalValues["Producto"] == Producto)
                {
                    ChangeTracker.OriginalValues.Remove("Producto");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Producto", previousValue);
                }
                if (Producto != null && !Producto.ChangeTracker.ChangeTrackingEnabled)
                {
                    // Starts tracking on a newly attached product that is not yet tracked.
                    Producto.StartTracking();
                }
            }
        }

        /// <summary>
        /// This method is used by the navigation properties setters to set up the opposite sides of the relationship.
        /// </summary>
        /// <param name="previousValue">Previous value of the navigation property.</param>
        private void FixupSucursal(Sucursal previousValue, bool skipKeys = false)
        {
            // Mirror of FixupClienteMayorista, using Sucursal.RestriccionesProductos and
            // IDSucursal.
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.RestriccionesProductos.Contains(this))
            {
                previousValue.RestriccionesProductos.Remove(this);
            }

            if (Sucursal != null)
            {
                if (!Sucursal.RestriccionesProductos.Contains(this))
                {
                    Sucursal.RestriccionesProductos.Add(this);
                }

                IDSucursal = Sucursal.IDSucursal;
            }
            else if (!skipKeys)
            {
                // Clearing Sucursal clears IDSucursal unless skipKeys is true.
                IDSucursal = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Sucursal") &&
                    ChangeTracker.OriginalValues["Sucursal"] == Sucursal)
                {
                    ChangeTracker.OriginalValues.Remove("Sucursal");
                }
                else
                {
                    // Records the previous Sucursal unless the current one equals the stored
                    // original.
                    ChangeTracker.RecordOriginalValue("Sucursal", previousValue);
                }
                if (Sucursal != null && !Sucursal.ChangeTracker.ChangeTrackingEnabled)
                {
                    Sucursal.StartTracking();
                }
            }
        }


        #endregion

        /// <summary>
        /// Como la clave es autogenerada, PK = 0 significa que no fue persistido, y por lo tanto no tenemos como rastrearlos.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // While ID is 0 the default object hash is used; once it is positive, the ID itself is
            // the hash, so ID 42 hashes to 42. The hash therefore changes when a record receives
            // its key. Two instances with the same positive ID share a hash, while Equals, not
            // overridden here, still compares references.
            if (ID > 0)
                return (int)this.ID;
            else
                return base.GetHashCode();
        }
    }
}
