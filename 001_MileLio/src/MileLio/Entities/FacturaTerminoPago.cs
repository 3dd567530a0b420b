/*
 * Holds one amount-in-a-currency entry that ties an invoice to a payment term, and keeps its state
 * as a self-tracking entity. Each scalar setter records the old value in ChangeTracker and calls
 * OnPropertyChanged, which moves the object to Modified. Each navigation setter runs a Fixup
 * method that moves this object between the related objects' collections, copies the related key
 * into the matching foreign-key field and records the old reference. The foreign-key setters drop
 * a loaded reference whose key no longer matches. While deserialization runs, the IsDeserializing
 * flag turns off the reference dropping and the fixups; afterwards tracking is switched on. A
 * change to the Deleted state clears all three references.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

namespace MileLio.Entities
{
    #region Entidad FacturaTerminoPago

    [DataContractAttribute(IsReference=true)]
    [KnownType(typeof(Factura))]
    [KnownType(typeof(Moneda))]
    [KnownType(typeof(TerminoPago))]
    public partial class FacturaTerminoPago : IObjectWithChangeTracker, INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTAuditableEntity, MileLio.Commons.Interfaces.ISTEntity, MileLio.Commons.Interfaces.IFacturaTerminoPago
    {
        #region Propiedades primitivas
    
        /// <summary>
        /// Read-only mirror of IDFacturaTerminoPago, used as the key for GetHashCode and the shared
        /// entity interfaces.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return IDFacturaTerminoPago; }
        }

        /// <summary>
        /// Must stay equal to the key property's name; the instance IDPropertyName returns this
        /// same string.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDFacturaTerminoPago"; } }

        [IgnoreDataMember]
        public string IDPropertyName { get { return StaticIDPropertyName; } }

        /// <summary>
        /// The key is the single IDFacturaTerminoPago column, which is why ID can return it
        /// directly.
        /// </summary>
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }

        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return StaticHasOnePropertyID; } }

        [DataMember]
        public long IDFacturaTerminoPago
        {
            get { return _iDFacturaTerminoPago; }
            set
            {
                if (_iDFacturaTerminoPago != value)
                {
                    // The key may change only while tracking is off or the object is Added; for
                    // example, a tracked object in the Unchanged state throws here. Unlike other
                    // properties, no original value is recorded for the key.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new System.InvalidOperationException("The property 'IDFacturaTerminoPago' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDFacturaTerminoPago = value;
                    OnPropertyChanged("IDFacturaTerminoPago");
                }
            }
        }
        private long _iDFacturaTerminoPago;
    
        [DataMember]
        public long IDFactura
        {
            get { return _iDFactura; }
            set
            {
                if (_iDFactura != value)
                {
                    // The old value is recorded before the field is overwritten, so the tracker
                    // keeps the value from before this change.
                    ChangeTracker.RecordOriginalValue("IDFactura", _iDFactura);
                    // During deserialization the Factura reference may be restored before or after
                    // this key, so the mismatch check is skipped to keep the restored reference.
                    if (!IsDeserializing)
                    {
                        if (Factura != null && Factura.IDDocumento != value)
                        {
                            // A loaded Factura whose IDDocumento differs from the new key is
                            // dropped, so the reference and the key never point at different
                            // invoices; the null assignment also runs FixupFactura, which removes
                            // this object from that invoice's collection.
                            Factura = null;
                        }
                    }
                    _iDFactura = value;
                    OnPropertyChanged("IDFactura");
                }
            }
        }
        private long _iDFactura;
    
        [DataMember]
        public long IDTerminoPago
        {
            get { return _iDTerminoPago; }
            set
            {
                if (_iDTerminoPago != value)
                {
                    // Same pattern as IDFactura: a loaded TerminoPago with a different
                    // IDTerminoPago is dropped, except during deserialization.
                    ChangeTracker.RecordOriginalValue("IDTerminoPago", _iDTerminoPago);
                    if (!IsDeserializing)
                    {
                        if (TerminoPago != null && TerminoPago.IDTerminoPago != value)
                        {
                            TerminoPago = null;
                        }
                    }
                    _iDTerminoPago = value;
                    OnPropertyChanged("IDTerminoPago");
                }
            }
        }
        private long _iDTerminoPago;
    
        /// <summary>
        /// Plain scalar with no link to other objects; only the original value and the Modified
        /// state are affected.
        /// </summary>
        [DataMember]
        public decimal Monto
        {
            get { return _monto; }
            set
            {
                if (_monto != value)
                {
                    ChangeTracker.RecordOriginalValue("Monto", _monto);
                    _monto = value;
                    OnPropertyChanged("Monto");
                }
            }
        }
        private decimal _monto;
    
        [DataMember]
        public long IDMoneda
        {
            get { return _iDMoneda; }
            set
            {
                if (_iDMoneda != value)
                {
                    // Same pattern as IDFactura: a loaded Moneda whose IDMoneda differs from the
                    // new value is set to null, except during deserialization.
                    ChangeTracker.RecordOriginalValue("IDMoneda", _iDMoneda);
                    if (!IsDeserializing)
                    {
                        if (Moneda != null && Moneda.IDMoneda != value)
                        {
                            Moneda = null;
                        }
                    }
                    _iDMoneda = value;
                    OnPropertyChanged("IDMoneda");
                }
            }
        }
        private long _iDMoneda;
    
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
    
        [DataMember]
        public decimal ValorCotizacion
        {
            get { return _valorCotizacion; }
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
        private decimal _valorCotizacion;
    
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
                // The comparison of two nullable values is lifted, so assigning null over null is
                // not a change and records nothing.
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
                // The arrays are compared by reference, so assigning a new array with the same
                // bytes still counts as a change and marks the object Modified.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
        private byte[] _rowVersion;

        #endregion
        #region Propiedades de Navegacion
    
        [DataMember]
        public Factura Factura
        {
            get { return _factura; }
            set
            {
                // Comparison by reference: assigning the same Factura instance again does nothing,
                // even if another instance with equal data exists.
                if (!ReferenceEquals(_factura, value))
                {
                    Factura previousValue = null;
                    // When ManualPropertySet is on, only the field is assigned, and no fixup,
                    // original value or notification follows.
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _factura;
                    }
                    _factura = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // The fixup runs after the field is assigned because it reads the new
                        // value through the Factura property.
                        FixupFactura(previousValue);
                        OnNavigationPropertyChanged("Factura");
                    }
                }
            }
        }
        private Factura _factura;
    
        [DataMember]
        public Moneda Moneda
        {
            get { return _moneda; }
            set
            {
                // Same flow as Factura: capture the previous reference unless ManualPropertySet is
                // on, assign, then run FixupMoneda and notify.
                if (!ReferenceEquals(_moneda, value))
                {
                    Moneda previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _moneda;
                    }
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
    
        [DataMember]
        public TerminoPago TerminoPago
        {
            get { return _terminoPago; }
            set
            {
                // Same flow as Factura, using FixupTerminoPago.
                if (!ReferenceEquals(_terminoPago, value))
                {
                    TerminoPago previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _terminoPago;
                    }
                    _terminoPago = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTerminoPago(previousValue);
                        OnNavigationPropertyChanged("TerminoPago");
                    }
                }
            }
        }
        private TerminoPago _terminoPago;

        #endregion

        #region Notificaciones de Cambio
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are kept as they are, so an Added object is not turned into
            // Modified by editing it; Unchanged or Modified becomes Modified.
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
        /// Unlike OnPropertyChanged, this does not touch the state; the state changes through the
        /// foreign-key assignment that the fixup makes.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Explicit interface implementation: handlers are reachable only through
        /// INotifyPropertyChanged and are stored in the private event.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        #endregion

        #region ChangeTracking
    
        /// <summary>
        /// La propiedad ChangeTracker almacena los valores originales
        /// de las propiedades en este objeto cuando son modificadas
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Created lazily on first access, so every getter and setter above can use
                // ChangeTracker without a null check.
                if (_changeTracker == null)
                {
                	_changeTracker = new ObjectChangeTracker();
                	_changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
              // The handler is detached from the old tracker, so a tracker that has been replaced
              // can no longer clear this object's references.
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
        /// Cuando el estado del objeto cambia a Deleted,
        /// se limpian las propiedades de navegacion
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                // Clearing goes through the property setters, so each fixup removes this object
                // from the related objects' collections.
                ClearNavigationProperties();
            }
        }
    
        /// <summary> 
        /// Cuando el nuevo estado es Deleted, se marca
        /// este objeto como eliminado
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Once the object it is subscribed to moves to Deleted, this entry is marked deleted
            // as well.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
    
        // Indica si el objeto se esta deserializando
        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Set before any member is read, so setters called by the serializer skip reference
            // dropping and fixups.
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Objects received through serialization start tracking changes made after they
            // arrive.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        protected virtual void ClearNavigationProperties()
        {
            // Assigning null through the properties instead of the fields runs the fixups and
            // records the old references as original values.
            Factura = null;
            Moneda = null;
            TerminoPago = null;
        }
    
        // Metodos de arreglo de asociacion
    
        /// <summary> 
        /// Metodo que arregla la asociacion con Factura. 
        /// Esto es llamado cuando se cambia la propiedad Factura.
        /// </summary>
        /// <param name="previousValue">El valor anterior de la propiedad Factura.</param>
        private void FixupFactura(Factura previousValue)
        {
            if (IsDeserializing)
            {
                // No se ejecuta este metodo cuando se deserializa.
                return;
            }
    
            // The Contains check means a previous invoice that no longer lists this object is left
            // untouched.
            if (previousValue != null && previousValue.TerminosPago.Contains(this))
            {
               previousValue.TerminosPago.Remove(this);
            }
    
            if (Factura != null)
            {
                // The Contains check keeps this object from being added twice to the invoice's
                // collection.
                if (!Factura.TerminosPago.Contains(this))
                {
                   Factura.TerminosPago.Add(this);
                }
                // Goes through the IDFactura setter, which records the old key; the new Factura
                // already has this IDDocumento, so the setter keeps the reference. Example:
                // IDFactura 3 with a Factura whose IDDocumento is 7 records 3 and stores 7. When
                // Factura is null, IDFactura keeps its value.
                IDFactura = Factura.IDDocumento;
            }
            
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the stored original is the reference now assigned, the entry is removed, so
                // switching to another invoice and back to the first does not count as a change.
                if (ChangeTracker.OriginalValues.ContainsKey("Factura")
                    && (ChangeTracker.OriginalValues["Factura"] == Factura))
                {
                    ChangeTracker.OriginalValues.Remove("Factura");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Factura", previousValue);
                }
                // A related invoice that is not yet tracking starts tracking, so changes made
                // through it are recorded as well.
                if (Factura != null && !Factura.ChangeTracker.ChangeTrackingEnabled)
                {
                    Factura.StartTracking();
                }
            }
        }
    
        /// <summary> 
        /// Metodo que arregla la asociacion con Moneda. 
        /// Esto es llamado cuando se cambia la propiedad Moneda.
        /// </summary>
        /// <param name="previousValue">El valor anterior de la propiedad Moneda.</param>
        private void FixupMoneda(Moneda previousValue)
        {
            if (IsDeserializing)
            {
                // No se ejecuta este metodo cuando se deserializa.
                return;
            }
    
            // Same steps as FixupFactura, using the currency's TerminosPago collection and copying
            // its IDMoneda into IDMoneda.
            if (previousValue != null && previousValue.TerminosPago.Contains(this))
            {
               previousValue.TerminosPago.Remove(this);
            }
    
            if (Moneda != null)
            {
                if (!Moneda.TerminosPago.Contains(this))
                {
                   Moneda.TerminosPago.Add(this);
                }
                IDMoneda = Moneda.IDMoneda;
            }
            
            // Records or cancels the original Moneda reference in the same way as for Factura.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Moneda")
                    && (ChangeTracker.OriginalValues["Moneda"] == Moneda))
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
    
        /// <summary> 
        /// Metodo que arregla la asociacion con TerminoPago. 
        /// Esto es llamado cuando se cambia la propiedad TerminoPago.
        /// </summary>
        /// <param name="previousValue">El valor anterior de la propiedad TerminoPago.</param>
        private void FixupTerminoPago(TerminoPago previousValue)
        {
            if (IsDeserializing)
            {
                // No se ejecuta este metodo cuando se deserializa.
                return;
            }
    
            // Same steps as FixupFactura, but the payment term's collection is
            // FacturaTerminosPagos.
            if (previousValue != null && previousValue.FacturaTerminosPagos.Contains(this))
            {
               previousValue.FacturaTerminosPagos.Remove(this);
            }
    
            if (TerminoPago != null)
            {
                if (!TerminoPago.FacturaTerminosPagos.Contains(this))
                {
                   TerminoPago.FacturaTerminosPagos.Add(this);
                }
                // Goes through the IDTerminoPago setter; the key already matches, so the reference
                // is kept.
                IDTerminoPago = TerminoPago.IDTerminoPago;
            }
            
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TerminoPago")
                    && (ChangeTracker.OriginalValues["TerminoPago"] == TerminoPago))
                {
                    ChangeTracker.OriginalValues.Remove("TerminoPago");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TerminoPago", previousValue);
                }
                if (TerminoPago != null && !TerminoPago.ChangeTracker.ChangeTrackingEnabled)
                {
                    TerminoPago.StartTracking();
                }
            }
        }

        #endregion

        #region Generado Manualmente

        public override int GetHashCode()
        {
            // A positive key is used as the hash, for example ID 42 gives 42; while the key is 0
            // the base hash is used, so the hash changes when a key is assigned.
            if (this.ID > 0)
                return (int)this.ID;
            
            return base.GetHashCode();
        }

        #region ISTEntity
        void MileLio.Commons.Interfaces.ISTEntity.Validate()
        {
            // Each association must have either a loaded object or a nonzero foreign key. The
            // checks run in this order: Factura, TerminoPago, then Moneda, and only the first
            // failure is thrown. For example, IDFactura 0 with Factura null throws for "Factura".
            if (this.Factura == null && this.IDFactura == 0)
                throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "Factura");

            if (this.TerminoPago == null && this.IDTerminoPago == 0)
                throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "TerminoPago");

            if (this.Moneda == null && this.IDMoneda == 0)
                throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "Moneda");
        }

        List<MileLio.Commons.Utils.UniqueConstraint> MileLio.Commons.Interfaces.ISTEntity.GetUniqueKeyProperties()
        {
            // No unique constraints beyond the key are declared for this entity.
            return null;
        }
        #endregion

        public override bool Equals(Object o)
        {
            // Equality is delegated to IsEntityEqual, while GetHashCode above is computed from ID.
            return STEntityExtensions.IsEntityEqual(this, o);
        }
        #endregion
    }
    #endregion
}
