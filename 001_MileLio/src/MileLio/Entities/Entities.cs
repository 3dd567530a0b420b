/*
 * Defines a self-tracking entity for a named business variable that belongs to an Empresa, plus a
 * small pair type that binds a query parameter to a value. Each scalar setter ignores assignments
 * of an equal value, records the old value with the ObjectChangeTracker, stores the new value and
 * calls OnPropertyChanged, which marks the entity Modified and raises PropertyChanged. The Empresa
 * reference and the IDEmpresa foreign key keep each other in step through FixupEmpresa, which also
 * keeps the company's VariablesNegocio collection current. While the entity is being deserialized
 * these fixups are skipped, and change tracking is switched on once deserialization ends. Value
 * exposes whichever of the date, number or string slots is filled, in that order of precedence.
 */
using System;
using System.Collections.Generic;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    /// <remarks>
    /// Represents an entity of type 'VariableNegocio'.
    /// </remarks>
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(global::MileLio.Entities.Empresa))]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public class VariableNegocio : global::Brilania.PromocionesCommons.Interfaces.IBusinessVariable, global::MileLio.Commons.Interfaces.ISTEntity, global::System.ComponentModel.INotifyPropertyChanged, IObjectWithChangeTracker, global::MileLio.Commons.Interfaces.ISTAuditableEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Reads the backing field directly, so it always matches IDVariableNegocio and never
        /// touches the change tracker.
        /// </summary>
        [global::System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public long ID
        {
            get { return _iDVariableNegocio; }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public static string StaticIDPropertyName
        {
            get { return "IDVariableNegocio"; }
        }

        /// <summary>
        /// Returns the same name as the static variant, so code holding either the type or an
        /// instance finds the same key column.
        /// </summary>
        [global::System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public string IDPropertyName
        {
            get { return "IDVariableNegocio"; }
        }
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public static bool StaticHasOnePropertyID
        {
            get { return true; }
        }

        /// <summary>
        /// The key is a single column, which matches the one ID property above.
        /// </summary>
        [global::System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public bool HasOnePropertyID
        {
            get { return true; }
        }
    
        /// <summary>
        /// Key property: unlike the other setters, it records no original value and refuses changes
        /// once tracking is on, unless the entity is still Added.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long IDVariableNegocio
        {
            get
            {
                return _iDVariableNegocio;
            }
            set
            {
                // Assigning the value already held is a no-op, so it never throws. For example, if
                // a tracked Unchanged entity with ID 5 is set to 5, nothing happens, but setting
                // it to 6 throws.
                if (_iDVariableNegocio != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new global::System.InvalidOperationException("The property 'IDVariableNegocio' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _iDVariableNegocio = value;
                    OnPropertyChanged("IDVariableNegocio");
                }
            }
        }
        private long _iDVariableNegocio;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
                    // The old value is recorded before the field is overwritten, so the tracker
                    // can still see what the entity held before the edit.
                    ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                    _nombre = value;
                    OnPropertyChanged("Nombre");
                }
            }
        }
        private string _nombre;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ValorStr
        {
            get
            {
                return _valorStr;
            }
            set
            {
                if (_valorStr != value)
                {
                    ChangeTracker.RecordOriginalValue("ValorStr", _valorStr);
                    _valorStr = value;
                    OnPropertyChanged("ValorStr");
                }
            }
        }
        private string _valorStr;
    
        /// <summary>
        /// One of three value slots read by Value. It is returned only when ValorFecha is null.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal? ValorNum
        {
            get
            {
                return _valorNum;
            }
            set
            {
                if (_valorNum != value)
                {
                    ChangeTracker.RecordOriginalValue("ValorNum", _valorNum);
                    _valorNum = value;
                    OnPropertyChanged("ValorNum");
                }
            }
        }
        private decimal? _valorNum;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime ValidoDesde
        {
            get
            {
                return _validoDesde;
            }
            set
            {
                if (_validoDesde != value)
                {
                    ChangeTracker.RecordOriginalValue("ValidoDesde", _validoDesde);
                    _validoDesde = value;
                    OnPropertyChanged("ValidoDesde");
                }
            }
        }
        private global::System.DateTime _validoDesde;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime? ValidoHasta
        {
            get
            {
                return _validoHasta;
            }
            set
            {
                if (_validoHasta != value)
                {
                    ChangeTracker.RecordOriginalValue("ValidoHasta", _validoHasta);
                    _validoHasta = value;
                    OnPropertyChanged("ValidoHasta");
                }
            }
        }
        private global::System.DateTime? _validoHasta;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime? UltimoUso
        {
            get
            {
                return _ultimoUso;
            }
            set
            {
                if (_ultimoUso != value)
                {
                    ChangeTracker.RecordOriginalValue("UltimoUso", _ultimoUso);
                    _ultimoUso = value;
                    OnPropertyChanged("UltimoUso");
                }
            }
        }
        private global::System.DateTime? _ultimoUso;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long IDEmpresa
        {
            get
            {
                return _iDEmpresa;
            }
            set
            {
                // Setting the same foreign key again does nothing, so the reference check below
                // runs only on a real change.
                if (_iDEmpresa != value)
                {
                    ChangeTracker.RecordOriginalValue("IDEmpresa", _iDEmpresa);
                    // Skipped while IsDeserializing, so restoring serialized members cannot clear
                    // a reference that was just restored.
                    if (!IsDeserializing)
                    {
                        // Drops a reference that no longer agrees with the key. For example, if
                        // Empresa.IDEmpresa is 3 and IDEmpresa is set to 7, Empresa becomes null,
                        // FixupEmpresa removes this entity from company 3's collection, and then 7
                        // is stored.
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
        public long? UsrModificacion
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
        private long? _usrModificacion;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime? FechaModificacion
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
        private global::System.DateTime? _fechaModificacion;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double? Dato1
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
        private double? _dato1;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double? Dato2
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
        private double? _dato2;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double? Dato3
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
        private double? _dato3;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
    
        /// <summary>
        /// Arrays are compared by reference here, so assigning a new array with identical bytes
        /// still counts as a change and is recorded.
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
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
    
        /// <summary>
        /// Takes precedence over ValorNum and ValorStr when Value is read.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime? ValorFecha
        {
            get
            {
                return _valorFecha;
            }
            set
            {
                if (_valorFecha != value)
                {
                    ChangeTracker.RecordOriginalValue("ValorFecha", _valorFecha);
                    _valorFecha = value;
                    OnPropertyChanged("ValorFecha");
                }
            }
        }
        private global::System.DateTime? _valorFecha;

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// Navigation property for the owning company. Only this and the fixup keep the reference,
        /// the foreign key and the inverse collection in step.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::MileLio.Entities.Empresa Empresa
        {
            get
            {
                return _empresa;
            }
            set
            {
                // Compares by reference, so an equal but distinct Empresa instance still counts as
                // a change and triggers the fixup.
                if (!ReferenceEquals(_empresa, value))
                {
                    // With ManualPropertySet only the field is assigned. There is no fixup, no
                    // original value and no event, and previousValue is left null because nothing
                    // uses it on that path.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _empresa;
                    _empresa = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupEmpresa(previousValue);
                        // Raised through the navigation variant, so changing the reference alone
                        // does not mark the entity Modified. The IDEmpresa assignment inside the
                        // fixup does that when the key changes.
                        OnNavigationPropertyChanged("Empresa");
                    }
                }
            }
        }
        private global::MileLio.Entities.Empresa _empresa;

        #endregion
        #region INotifyPropertyChanged

        /// <summary>
        /// Marks this instance as modified (unless it is added or deleted) and raises PropertyChanged.
        /// </summary>
        /// <param name="propertyName">The name of the changed property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // An Added entity stays Added and a Deleted one stays Deleted. Only Unchanged or
            // already Modified entities become Modified, so a pending insert is not turned into an
            // update.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises PropertyChanged for a navigation property without changing the object state.
        /// </summary>
        /// <param name="propertyName">The name of the changed navigation property.</param>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Explicit interface implementation, so listeners must subscribe through
        /// INotifyPropertyChanged. Both event helpers raise the private field.
        /// </summary>
        event global::System.ComponentModel.PropertyChangedEventHandler global::System.ComponentModel.INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event global::System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

        #endregion
        #region ChangeTracking

        /// <summary>
        /// Serialized with the entity, so its state and recorded original values travel with it.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Created lazily on first access, so every setter can use ChangeTracker without a
                // null check. The state-change handler is attached at creation.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Moves the subscription from the old tracker to the new one, so a replaced
                // tracker no longer triggers this entity's deletion handling.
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
        /// Handles the event when the ObjectState on the ChangeTracker changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // On deletion the Empresa reference is cleared. Through the setter and FixupEmpresa
            // this also removes the entity from the company's VariablesNegocio collection.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
        
        /// <summary>
        /// Marks this instance as deleted when the related entity is deleted.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Meant to be subscribed to another object's state-change event. A deletion there
            // propagates here as a deletion of this entity.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is being deserialized.  Used to bypass validations while deserializing related objects.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        /// <summary>
        /// Called on deserializing.  Sets IsDeserializing to true.
        /// </summary>
        /// <param name="context">The streaming context.</param>
        [global::System.Runtime.Serialization.OnDeserializingAttribute]
        public void OnDeserializingMethod(global::System.Runtime.Serialization.StreamingContext context)
        {
            // Raised before any member is restored. From here until OnDeserializedMethod, the
            // IDEmpresa check and FixupEmpresa do nothing.
            IsDeserializing = true;
        }

        /// <summary>
        /// Called on deserialized.  Sets ChangeTrackingEnabled to true and sets IsDeserializing to false.
        /// </summary>
        /// <param name="context">The streaming context.</param>
        [global::System.Runtime.Serialization.OnDeserializedAttribute]
        public void OnDeserializedMethod(global::System.Runtime.Serialization.StreamingContext context)
        {
            // Tracking is enabled only after all members are in place, so restoring the key or
            // other values does not trip the key guard or record original values.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        #endregion
        #region Navigation Fixup
    
        /// <summary>
        /// Clears the Reference and Collection properties that hold related entities.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Empresa = null;
        }
    
        /// <summary>
        /// Updates the inverse collection when the dependent property of a one-to-many has changed.
        /// </summary>
        /// <param name="previousValue">The previous value of the dependent property.</param>
        private void FixupEmpresa(Empresa previousValue)
        {
            // During deserialization the reference, key and collection are restored as serialized,
            // so no fixup is applied.
            if (IsDeserializing)
            {
                return;
            }
    
            // Detaches this entity from the company it was previously linked to.
            if (previousValue != null && previousValue.VariablesNegocio.Contains(this))
            {
                previousValue.VariablesNegocio.Remove(this);
            }
    
            if (Empresa != null)
            {
                // The Contains guard prevents a duplicate entry when the collection side has
                // already added this entity.
                if (!Empresa.VariablesNegocio.Contains(this))
                {
                    Empresa.VariablesNegocio.Add(this);
                }
                // Keeps the foreign key in step with the reference. The IDEmpresa setter then
                // finds Empresa.IDEmpresa equal to the new value and does not clear the reference
                // again.
                IDEmpresa = Empresa.IDEmpresa;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the reference returns to the originally recorded company, the pending change
                // is discarded. For example, going A to B records A, and going back from B to A
                // finds A stored and removes the entry.
                if (ChangeTracker.OriginalValues.ContainsKey("Empresa")
                    && (ChangeTracker.OriginalValues["Empresa"] == Empresa))
                {
                    ChangeTracker.OriginalValues.Remove("Empresa");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Empresa", previousValue);
                }
                // Starts tracking on a newly linked company that is not yet tracked, so the
                // related entities are tracked together.
                if (Empresa != null && !Empresa.ChangeTracker.ChangeTrackingEnabled)
                {
                    Empresa.StartTracking();
                }
            }
        }

        #endregion
    
        /// <summary>
        /// The name of the business variable.
        /// </summary>
        public string Name
        {
            get { return Nombre; }
        }

        /// <summary>
        /// Returns the first filled slot, checking date, then number, then string. For example,
        /// with ValorFecha null, ValorNum 2.5 and ValorStr "x", it returns the decimal 2.5. With
        /// all three null, it returns null.
        /// </summary>
        public object Value
        {
            get
            {
                if (ValorFecha != null) return ValorFecha;
                if (ValorNum != null) return ValorNum;
                return ValorStr;
            }
        }

        /// <summary>
        /// Validate the property values of this instance.
        /// </summary>
        public void Validate()
        {
            // The name is normalized through its setter before the check, so a trim that changes
            // the value is recorded and can mark the entity Modified.
            Nombre = Nombre.TrimOrEmpty();

            // A name that is still blank after normalization is rejected with an exception that
            // names the Nombre property.
            if (Nombre.IsNullOrWhiteSpace())
            {
                throw new global::MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "Nombre");
            }
        }

        /// <summary>
        /// Gets the unique constraints for entities of this type (keys other than the primary key).
        /// </summary>
        /// <returns></returns>
        public List<global::MileLio.Commons.Utils.UniqueConstraint> GetUniqueKeyProperties()
        {
            // A new list is built on every call, so callers can modify it freely.
            List<global::MileLio.Commons.Utils.UniqueConstraint> constraints = new List<global::MileLio.Commons.Utils.UniqueConstraint>();

            // One composite constraint: the pair Nombre and ValidoDesde must be unique. This
            // allows the same name with different start dates.
            constraints.Add(new global::MileLio.Commons.Utils.UniqueConstraint<VariableNegocio>(null,
                                                                                               expr1 => expr1.Nombre,
                                                                                               expr2 => expr2.ValidoDesde));

            return constraints;
        }

        /// <summary>
        /// Override of the standard Equals implementation. Uses STEntityExtensions.IsEntityEqual to determine if this instance is equal to another object.
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public override bool Equals(object o)
        {
            // Equality is delegated to IsEntityEqual. GetHashCode below is overridden alongside
            // it.
            return this.IsEntityEqual(o);
        }

        /// <summary>
        /// Formats the state of this instance in a human-readable format.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Shows the name, the current Value and the validity range with both dates formatted
            // as day/month/year.
            return @"{0} - {1} ({2:dd/MM/yyyy} - {3:dd/MM/yyyy})".FormatString(Nombre, Value, ValidoDesde, ValidoHasta);
        }

        /// <summary>
        /// Uses the ID as hash code once it is assigned.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Once an ID is assigned, it is used as the hash. The cast keeps only the low 32 bits
            // in the default unchecked context. Unsaved entities with ID 0 fall back to the
            // object's identity hash.
            if (ID > 0)
                return (Int32)ID;
            else
                return base.GetHashCode();
        }
    }
}

namespace MileLio.Entities
{
    /// <summary>
    /// Pairs a query parameter (ConsultaSQLParam) with the value to use for it.
    /// </summary>
    public class ConsultaSQLParamInstance
    {
        public ConsultaSQLParam Parameter {get; set;}
        /// <summary>
        /// Typed as object, so any value can be paired with the parameter. Nothing here checks it
        /// against the parameter's definition.
        /// </summary>
        public object Value { get; set; }
    }
}
