/*
 * Links a composite product (Compuesto) to one of its component products (Componente) with a
 * quantity, audit fields, spare data slots and a row version, and carries its own change tracker.
 * Scalar setters pass the old value to ChangeTracker and then call OnPropertyChanged, which marks
 * the object Modified unless it is Added or Deleted. Navigation setters run fixup methods that
 * keep the Componentes and Compuestos collections of both SKUEmpresa ends and the two foreign-key
 * IDs in step. A deserialization flag stops fixup while the graph is rebuilt, and tracking is
 * switched on once it is done. Equality compares the pair of linked products, while the hash comes
 * from the key.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Entities;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference = true keeps object identity in the serialized graph, so a link reached from
    /// both products' collections is written once and the cycle between link and products does not
    /// recurse.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(SKUEmpresa))]
    public class SKUComponente : IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Gives the key under a common name; it is not serialized because IDSKUEmpresaComponente
        /// already carries the same value.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDSKUEmpresaComponente; }
        }
    
        /// <summary>
        /// Must match the key property's real name, since it is handed out as a plain string.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDSKUEmpresaComponente"; }
        }
    
        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDSKUEmpresaComponente"; }
        }
    
        /// <summary>
        /// True because the key is the single IDSKUEmpresaComponente column.
        /// </summary>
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
        
        [DataMember]
        public long IDSKUEmpresaComponente
        {
            get { return _iDSKUEmpresaComponente; }
            set
            {
                // Assigning the current value is a no-op, so it neither changes state nor raises
                // an event.
                if (_iDSKUEmpresaComponente != value)
                {
                    // The key may change only while tracking is off or the object is Added. For
                    // example, a new Added link can take its database-assigned ID, but a tracked
                    // Unchanged one throws.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDSKUEmpresaComponente' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDSKUEmpresaComponente = value;
                    OnPropertyChanged("IDSKUEmpresaComponente");
                }
            }
        }
        private long _iDSKUEmpresaComponente;
    
        [DataMember]
        public long IDCompuesto
        {
            get { return _iDCompuesto; }
            set
            {
                if (_iDCompuesto != value)
                {
                    // The old value reaches the tracker before the field is overwritten, so the
                    // tracker can report what changed.
                    ChangeTracker.RecordOriginalValue("IDCompuesto", _iDCompuesto);
                    // The check is skipped during deserialization because the navigation may
                    // arrive later in the same stream and must not be cleared.
                    if (!IsDeserializing)
                    {
                        // Keeps object and key from disagreeing. With Compuesto.IDSKUEmpresa 5,
                        // setting IDCompuesto to 7 sets Compuesto to null, and its fixup removes
                        // this link from the old composite's Componentes.
                        if (Compuesto != null && Compuesto.IDSKUEmpresa != value)
                        {
                            Compuesto = null;
                        }
                    }
                    _iDCompuesto = value;
                    OnPropertyChanged("IDCompuesto");
                }
            }
        }
        private long _iDCompuesto;
    
        [DataMember]
        public long IDComponente
        {
            get { return _iDComponente; }
            set
            {
                if (_iDComponente != value)
                {
                    // Same pattern as IDCompuesto, applied to the component side.
                    ChangeTracker.RecordOriginalValue("IDComponente", _iDComponente);
                    if (!IsDeserializing)
                    {
                        if (Componente != null && Componente.IDSKUEmpresa != value)
                        {
                            Componente = null;
                        }
                    }
                    _iDComponente = value;
                    OnPropertyChanged("IDComponente");
                }
            }
        }
        private long _iDComponente;
    
        [DataMember]
        public double Cantidad
        {
            get { return _cantidad; }
            set
            {
                if (_cantidad != value)
                {
                    ChangeTracker.RecordOriginalValue("Cantidad", _cantidad);
                    _cantidad = value;
                    OnPropertyChanged("Cantidad");
                }
            }
        }
        private double _cantidad;
    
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
                    // DateTime equality compares ticks, so an identical timestamp causes no
                    // change.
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
                // Lifted comparison on Nullable treats null against null as equal, so clearing an
                // already-null value records nothing.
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
                // String != compares contents, so assigning an equal but distinct string is a
                // no-op.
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
                // Byte arrays are compared by reference, so assigning a new array with identical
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

        #region Navigation Properties
    
        [DataMember]
        public SKUEmpresa Compuesto
        {
            get { return _compuesto; }
            set
            {
                // Reference comparison is used, not Equals, so an instance that is equal by Equals
                // but distinct is still swapped in.
                if (!ReferenceEquals(_compuesto, value))
                {
                    SKUEmpresa previousValue = null;
                    // When ManualPropertySet is on, only the field is assigned. No fixup runs, no
                    // event is raised and previousValue stays null.
                    if (!ChangeTracker.ManualPropertySet) previousValue = _compuesto;
                    _compuesto = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupCompuesto(previousValue);
                        OnNavigationPropertyChanged("Compuesto");
                    }
                }
            }
        }
        private SKUEmpresa _compuesto;
    
        [DataMember]
        public SKUEmpresa Componente
        {
            get { return _componente; }
            set
            {
                if (!ReferenceEquals(_componente, value))
                {
                    SKUEmpresa previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _componente;
                    _componente = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupComponente(previousValue);
                        OnNavigationPropertyChanged("Componente");
                    }
                }
            }
        }
        private SKUEmpresa _componente;

        #endregion

        #region ChangeTracking
    
        /// <summary>
        /// Added and Deleted objects keep their state so they are still inserted or removed. Any
        /// other state becomes Modified on the first scalar change.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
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
        /// Raises the event without touching state; any state change comes from the foreign-key
        /// setter that fixup calls.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        event System.ComponentModel.PropertyChangedEventHandler System.ComponentModel.INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// The tracker is created lazily and subscribed to this object. The setter moves the
        /// subscription, so a replaced tracker no longer clears this object's navigations.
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
        /// Moving to Deleted clears both navigations, and through fixup that removes the link from
        /// both products' collections.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// Meant to be subscribed to another object's state change. When that object becomes
        /// Deleted, this link is marked deleted too.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// While this flag is set, fixup and the ID-driven clearing of navigations are skipped,
        /// because related objects are only partly restored.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        /// <summary>
        /// Tracking is switched on only after the whole object has been read, so values set by the
        /// serializer are not recorded as edits.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected bool IsDeserializing { get; private set; }

        #endregion

        #region Association Fixup
    
        /// <summary>
        /// Detaches this link from the previous composite's Componentes and attaches it to the new
        /// one, checking Contains first to avoid duplicates. It then copies the new key into
        /// IDCompuesto, which goes through that setter's tracking. Clearing Compuesto leaves
        /// IDCompuesto unchanged.
        /// </summary>
        private void FixupCompuesto(SKUEmpresa previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.Componentes.Contains(this))
            {
                previousValue.Componentes.Remove(this);
            }
            if (Compuesto != null)
            {
                if (!Compuesto.Componentes.Contains(this))
                {
                    Compuesto.Componentes.Add(this);
                }
                IDCompuesto = Compuesto.IDSKUEmpresa;
            }
            // Net changes are tracked. After A→B has recorded A, a later B→A finds the stored
            // original equal to the current value and drops the entry, so no change remains.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Compuesto")
                    && (ChangeTracker.OriginalValues["Compuesto"] == Compuesto))
                {
                    ChangeTracker.OriginalValues.Remove("Compuesto");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Compuesto", previousValue);
                }
                // The new composite starts tracking too, so edits made to it through this link are
                // recorded.
                if (Compuesto != null && !Compuesto.ChangeTracker.ChangeTrackingEnabled)
                {
                    Compuesto.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Mirror of FixupCompuesto for the component side, using the product's Compuestos
        /// collection and IDComponente.
        /// </summary>
        private void FixupComponente(SKUEmpresa previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.Compuestos.Contains(this))
            {
                previousValue.Compuestos.Remove(this);
            }
            if (Componente != null)
            {
                if (!Componente.Compuestos.Contains(this))
                {
                    Componente.Compuestos.Add(this);
                }
                IDComponente = Componente.IDSKUEmpresa;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Componente")
                    && (ChangeTracker.OriginalValues["Componente"] == Componente))
                {
                    ChangeTracker.OriginalValues.Remove("Componente");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Componente", previousValue);
                }
                if (Componente != null && !Componente.ChangeTracker.ChangeTrackingEnabled)
                {
                    Componente.StartTracking();
                }
            }
        }

        #endregion

        /// <summary>
        /// Saved links hash by their positive ID. Unsaved ones (ID 0) fall back to the default hash
        /// based on object identity.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0)
                return (int) ID;
            return base.GetHashCode();
        }

        /// <summary>
        /// Quantity is set through its setter, so the tracker is created here and OnPropertyChanged
        /// runs.
        /// </summary>
        public SKUComponente()
        {
            this.Cantidad = 1.0d;
        }
    
        /// <summary>
        /// Each null assignment runs fixup, which unhooks this link from the matching product's
        /// collection.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Compuesto = null;
            Componente = null;
        }
    
        #region Interface Impl

        /// <summary>
        /// Declares that only one link may exist per component and composite pair, with no
        /// constraint name. The expressions read through both navigations, so both products must be
        /// loaded.
        /// </summary>
        public System.Collections.Generic.List<UniqueConstraint> GetUniqueKeyProperties()
        {
            var result = new System.Collections.Generic.List<UniqueConstraint>();
            result.Add(new UniqueConstraint<SKUComponente>((string) null, x => x.Componente.IDSKUEmpresa,
                x => x.Compuesto.IDSKUEmpresa));
            return result;
        }

        public void Validate()
        {
            // The range text "[>0]" goes to the exception. For example, a quantity of 0 or -2
            // throws, while 0.5 passes.
            if (Cantidad <= 0) throw new InvalidPropertyValueException(this, "Cantidad", Cantidad, "[>0]");
        }

        public override bool Equals(object o)
        {
            // The type test also rejects null, because is returns false for a null reference.
            if(!(o is SKUComponente)) return false;
            if (o == null)
                return false;
            if (ReferenceEquals(this, o))
                return true;
            var sk = (SKUComponente) o;
	    // Two distinct links are equal only when both sides have both products set, so an instance
	    // with either product unset is equal only to itself.
	    if (Componente == null || Compuesto == null  || sk.Componente == null || sk.Compuesto == null)
		    return false;
            // Comparison is delegated to SKUEmpresa.Equals for each side, so two distinct link
            // objects for the same pair count as equal.
            return (Componente.Equals(sk.Componente) && Compuesto.Equals(sk.Compuesto));
        }

        public override string ToString()
        {
            // Yields the component text and the quantity, such as "X (2.5)". A null component
            // leaves just " (2.5)", and the decimal separator follows the current culture.
            return $"{Componente?.ToString()} ({Cantidad.ToString()})";
        }

        #endregion
    }
}
