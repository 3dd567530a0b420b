/*
 * Represents one link between a Recibo and a Documento used as payment (DocumentoPago), holding
 * MontoPago, ImporteDescuento, ValorCotizacion, audit fields and six spare Dato slots. Scalar
 * setters record the previous value in the shared ObjectChangeTracker and then raise
 * PropertyChanged, which also marks an unchanged entity as Modified. The two navigation setters
 * call fixup methods that keep both parents' collections and the matching foreign-key fields in
 * step. Foreign-key setters drop a navigation object whose IDDocumento no longer matches. During
 * data-contract deserialization these cross-updates are suspended, and tracking is switched on
 * once the graph is rebuilt.
 */
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference = true makes the data-contract serializer preserve object identity, so the
    /// two-way links between this entity and its parents' collections serialize without duplicating
    /// objects or looping; the KnownType entries let it resolve the Documento and Recibo navigation
    /// values.
    /// </summary>
    [KnownType(typeof(Documento)),
    KnownType(typeof(Recibo)),
    DataContract(IsReference = true)]
    public class ReciboDocumentoPago: ISTEntity, IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity
    {
        /// <summary>
        /// Throws InvalidPropertyValueException naming the first failing property and stops there.
        /// A parent counts as present when either its key is non-zero or its object is set, so a
        /// new parent that has not been saved yet still passes. MontoPago rejects only exactly
        /// zero, so negative amounts pass, while ValorCotizacion must be strictly positive;
        /// ImporteDescuento is not checked.
        /// </summary>
        public void Validate()
        {
            if (IDDocumentoPago == 0 && DocumentoPago == null)
            {
                throw new InvalidPropertyValueException(this, "DocumentoPago");
            }
            if (IDRecibo == 0 && Recibo == null)
            {
                throw new InvalidPropertyValueException(this, "Recibo");
            }
            if (MontoPago == 0)
            {
                throw new InvalidPropertyValueException(this, "MontoPago");
            }
            if(ValorCotizacion <= 0)
            {
                throw new InvalidPropertyValueException(this, "ValorCotizacion");
            }
        }

        /// <summary>
        /// Returns a single composite uniqueness rule in which Recibo and DocumentoPago together
        /// form one key; the first constructor argument is passed as null.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            List<UniqueConstraint> ret = new List<UniqueConstraint>
            {
                new UniqueConstraint<ReciboDocumentoPago>(null, new Expression<Func<ReciboDocumentoPago, object>>[] { x => x.Recibo , x => x.DocumentoPago })
            };
            return ret;
        }

        /// <summary>
        /// Formats the amount as currency with two decimals in the current culture, then the
        /// payment document's own ToString, falling back to its key when the object is not loaded;
        /// for example, MontoPago 1500.5 with no loaded document and IDDocumentoPago 42 gives
        /// "$1,500.50 Doc: 42" under an en-US culture.
        /// </summary>
        public override string ToString()
        {
            return $"{MontoPago:C2} Doc: {(DocumentoPago == null ? IDDocumentoPago.ToString() : DocumentoPago.ToString())}";
        }

        #region Primitive Properties

        /// <summary>
        /// Reads the same backing field as IDReciboDocumentoPago but is excluded from
        /// serialization, so only the named key property travels on the wire.
        /// </summary>
        [IgnoreDataMember]
        public long ID { get { return _iDReciboDocumentoPago; } }

        /// <summary>
        /// The static counterparts let callers read the key name and the single-key flag without an
        /// instance.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDReciboDocumentoPago"; } }

        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDReciboDocumentoPago"; } }

        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }

        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }

        /// <summary>
        /// Primary key setter: once tracking is on, the key may change only while the entity is in
        /// the Added state, otherwise it throws. Unlike the other setters, it records no original
        /// value.
        /// </summary>
        [DataMember]
        public long IDReciboDocumentoPago
        {
            get { return _iDReciboDocumentoPago; }
            set
            {
                if (_iDReciboDocumentoPago != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDReciboDocumentoPago' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDReciboDocumentoPago = value;
                    OnPropertyChanged("IDReciboDocumentoPago");
                }
            }
        }
        private long _iDReciboDocumentoPago;

        [DataMember]
        public long IDRecibo
        {
            get { return _iDRecibo; }
            set
            {
                if (_iDRecibo != value)
                {
                    // The old key is recorded before the change so the tracker can report what was
                    // replaced.
                    ChangeTracker.RecordOriginalValue("IDRecibo", _iDRecibo);
                    // Outside deserialization, a loaded Recibo whose IDDocumento differs from the
                    // new key is detached. Assigning null runs FixupRecibo, which removes this
                    // entity from that receipt's DocumentosPagos and leaves IDRecibo untouched, so
                    // there is no recursion. While deserializing, key and object may arrive in
                    // either order, so the check is skipped.
                    if (!IsDeserializing)
                    {
                        if (Recibo != null && Recibo.IDDocumento != value)
                        {
                            Recibo = null;
                        }
                    }
                    _iDRecibo = value;
                    OnPropertyChanged("IDRecibo");
                }
            }
        }
        private long _iDRecibo;

        [DataMember]
        public long IDDocumentoPago
        {
            get { return _iDDocumentoPago; }
            set
            {
                if (_iDDocumentoPago != value)
                {
                    ChangeTracker.RecordOriginalValue("IDDocumentoPago", _iDDocumentoPago);
                    // Same rule as for IDRecibo: with DocumentoPago.IDDocumento 42, setting 43
                    // clears DocumentoPago and removes this entity from its PagoEnRecibos, while
                    // setting 42 again does nothing because the value is unchanged.
                    if (!IsDeserializing)
                    {
                        if (DocumentoPago != null && DocumentoPago.IDDocumento != value)
                        {
                            DocumentoPago = null;
                        }
                    }
                    _iDDocumentoPago = value;
                    OnPropertyChanged("IDDocumentoPago");
                }
            }
        }
        private long _iDDocumentoPago;

        [DataMember]
        public decimal MontoPago
        {
            get { return _montoPago; }
            set
            {
                if (_montoPago != value)
                {
                    // Each scalar setter skips equal values, records the previous value, stores
                    // the new one, then calls OnPropertyChanged, which also updates the tracking
                    // state.
                    ChangeTracker.RecordOriginalValue("MontoPago", _montoPago);
                    _montoPago = value;
                    OnPropertyChanged("MontoPago");
                }
            }
        }
        private decimal _montoPago;

        [DataMember]
        public decimal ImporteDescuento
        {
            get { return _importeDescuento; }
            set
            {
                if (_importeDescuento != value)
                {
                    ChangeTracker.RecordOriginalValue("ImporteDescuento", _importeDescuento);
                    _importeDescuento = value;
                    OnPropertyChanged("ImporteDescuento");
                }
            }
        }
        private decimal _importeDescuento;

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
        private DateTime _fechaCreacion;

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
        private long? _usrModificacion;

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
        private DateTime? _fechaModificacion;

        [DataMember]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // For byte arrays != compares references, so assigning a new array with identical
                // bytes still counts as a change and records the old array.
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
        private double? _dato1;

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
        private double? _dato2;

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
        private double? _dato3;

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

        #region Navigation Properties

        [DataMember]
        public Documento DocumentoPago
        {
            get
            {
                return _documentoPago;
            }
            set
            {
                // When the tracker is applying values itself (ManualPropertySet), only the field
                // is replaced, with no collection or key fixup and no notification. Otherwise the
                // previous object is kept so the fixup can detach this entity from it.
                if (!ReferenceEquals(_documentoPago, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _documentoPago;
                    _documentoPago = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // The fixup runs after the field is assigned, because it reads
                        // DocumentoPago to add this entity to the new parent and copy its key.
                        FixupDocumentoPago(previousValue);
                        OnNavigationPropertyChanged("DocumentoPago");
                    }
                }
            }
        }
        private Documento _documentoPago;

        [DataMember]
        public Recibo Recibo
        {
            get
            {
                return _recibo;
            }
            set
            {
                if (!ReferenceEquals(_recibo, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _recibo;
                    _recibo = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupRecibo(previousValue);
                        OnNavigationPropertyChanged("Recibo");
                    }
                }
            }
        }
        private Recibo _recibo;

        #endregion

        #region ChangeTracking
    
        /// <summary>
        /// Added and Deleted states are kept, so editing a new or deleted entity does not turn it
        /// into an update; any other state becomes Modified. Listeners are notified after the state
        /// change.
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
        /// Navigation changes only notify. Any state change comes through the foreign-key setter
        /// that the fixup calls when the new parent's key differs.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Implemented explicitly, so subscribers must attach through the INotifyPropertyChanged
        /// interface.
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
    
        /// <summary>
        /// The tracker is created lazily on first read, so every path that touches ChangeTracker
        /// gets one wired to HandleObjectStateChanging. The setter moves that subscription from the
        /// old tracker to the new one; setting null leaves the entity without a tracker until the
        /// next read creates a fresh one.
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
        /// Clearing both navigation properties when the entity turns Deleted runs the fixups, which
        /// remove it from the receipt's and the document's collections.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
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
        /// True between the OnDeserializing and OnDeserialized callbacks; the foreign-key setters
        /// and both fixups check it so a partly built graph is not rewired.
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
            // Tracking is switched on after the object is restored, whatever the deserialized
            // tracker held.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        /// <summary>
        /// Goes through the public setters rather than the fields so the fixup logic detaches this
        /// entity from both parents.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            DocumentoPago = null;
            Recibo = null;
        }

        #endregion

        #region Association Fixup

        /// <summary>
        /// Keeps both ends of the DocumentoPago association consistent. It removes this entity from
        /// the old document's PagoEnRecibos, adds it once to the new one's, and copies the new
        /// document's IDDocumento into IDDocumentoPago. Clearing to null leaves IDDocumentoPago at
        /// its old value.
        /// </summary>
        private void FixupDocumentoPago(Documento previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.PagoEnRecibos.Contains(this))
            {
                previousValue.PagoEnRecibos.Remove(this);
            }
    
            if (DocumentoPago != null)
            {
                if (!DocumentoPago.PagoEnRecibos.Contains(this))
                {
                    DocumentoPago.PagoEnRecibos.Add(this);
                }
                IDDocumentoPago = DocumentoPago.IDDocumento;
            }
    
            // If the reference is being set back to the recorded original, the stale original
            // entry is removed; otherwise the previous document is recorded. A newly attached
            // document that is not yet tracked is told to start tracking, so its own changes are
            // recorded too.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("DocumentoPago")
                    && ReferenceEquals(ChangeTracker.OriginalValues["DocumentoPago"], DocumentoPago))
                {
                    ChangeTracker.OriginalValues.Remove("DocumentoPago");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("DocumentoPago", previousValue);
                }
                if (DocumentoPago != null && !DocumentoPago.ChangeTracker.ChangeTrackingEnabled)
                {
                    DocumentoPago.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Mirrors FixupDocumentoPago for the Recibo side, using Recibo.DocumentosPagos and
        /// IDRecibo. For example, moving from receipt A to receipt B with IDDocumento 7 removes
        /// this entity from A's list, adds it to B's, and sets IDRecibo to 7.
        /// </summary>
        private void FixupRecibo(Recibo previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.DocumentosPagos.Contains(this))
            {
                previousValue.DocumentosPagos.Remove(this);
            }
    
            if (Recibo != null)
            {
                if (!Recibo.DocumentosPagos.Contains(this))
                {
                    Recibo.DocumentosPagos.Add(this);
                }
                IDRecibo = Recibo.IDDocumento;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Recibo")
                    && ReferenceEquals(ChangeTracker.OriginalValues["Recibo"], Recibo))
                {
                    ChangeTracker.OriginalValues.Remove("Recibo");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Recibo", previousValue);
                }
                if (Recibo != null && !Recibo.ChangeTracker.ChangeTrackingEnabled)
                {
                    Recibo.StartTracking();
                }
            }
        }

        #endregion

        /// <summary>
        /// Leaves every field at its default; the change tracker is created lazily by the
        /// ChangeTracker getter.
        /// </summary>
        public ReciboDocumentoPago()
        {
        }

        #region Equals and HashCode

        /// <summary>
        /// A saved entity hashes by its key truncated to int, so ID 5 gives 5. An entity with ID 0
        /// or less uses the object hash, so its hash code changes once a positive ID is assigned.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0)
                return (int)ID;
            else
                return base.GetHashCode();
        }

        #endregion
    }
}
