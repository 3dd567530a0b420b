/*
 * Holds one target record tied to a single Sucursal: an amount target, a unit target, a validity
 * window from VigenciaDesde to an optional VigenciaHasta, a code, a description, audit fields and
 * spare data slots. Each scalar setter records the old value in the ObjectChangeTracker and then
 * calls OnPropertyChanged, which moves an Unchanged or Modified entity to Modified and notifies
 * listeners. FixupSucursal keeps three things in step: the Sucursal navigation, the IDSucursal key
 * and that Sucursal's Objetivos collection. The deserialization callbacks switch this
 * reconciliation off until the object graph is rebuilt, and then turn tracking on. A move to the
 * Deleted state clears the navigation, while Validate, the unique-key list and the equality
 * overrides serve callers that save or compare these records.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference keeps object identity when serializing, so the cycle between this object and the
    /// Sucursal whose Objetivos list holds it is written as references. KnownType lets the
    /// serializer accept Sucursal instances in the Sucursal member.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Sucursal))]
    public class ObjetivoSucursal : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Read-only alias of IDObjetivoSucursal for the ISTEntity contract. It is ignored for
        /// serialization because the key already travels under its own member.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDObjetivoSucursal; }
        }

        /// <summary>
        /// Static and instance pairs report the single key column name, IDObjetivoSucursal, for
        /// callers that work with the key by name rather than through a typed property.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDObjetivoSucursal"; } }

        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDObjetivoSucursal"; } }
    
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }

        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }
    
        [DataMember]
        public long IDObjetivoSucursal
        {
            get { return _iDObjetivoSucursal; }
            set
            {
                // Once tracking is on, the key may change only while the entity is in the Added
                // state; otherwise the setter throws before touching the field. Unlike the other
                // setters, this one records no original value for the key.
                if (_iDObjetivoSucursal != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDObjetivoSucursal' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDObjetivoSucursal = value;
                    // When the state is Added, OnPropertyChanged leaves it as Added, so giving a
                    // new entity its key does not mark it Modified.
                    OnPropertyChanged("IDObjetivoSucursal");
                }
            }
        }
        private long _iDObjetivoSucursal;
    
        [DataMember]
        public string Descripcion
        {
            get { return _descripcion; }
            set
            {
                // Every scalar setter below follows this pattern: compare, record the prior value
                // under the property's name, assign, then notify. Assigning the same value does
                // nothing, so it records nothing and changes no state. For nullable members, null
                // compared with a value is unequal, so clearing a value counts as a change.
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
        public Nullable<decimal> ObjetivoMonto
        {
            get { return _objetivoMonto; }
            set
            {
                if (_objetivoMonto != value)
                {
                    ChangeTracker.RecordOriginalValue("ObjetivoMonto", _objetivoMonto);
                    _objetivoMonto = value;
                    OnPropertyChanged("ObjetivoMonto");
                }
            }
        }
        private Nullable<decimal> _objetivoMonto;
    
        [DataMember]
        public Nullable<decimal> ObjetivoUnidades
        {
            get { return _objetivoUnidades; }
            set
            {
                if (_objetivoUnidades != value)
                {
                    ChangeTracker.RecordOriginalValue("ObjetivoUnidades", _objetivoUnidades);
                    _objetivoUnidades = value;
                    OnPropertyChanged("ObjetivoUnidades");
                }
            }
        }
        private Nullable<decimal> _objetivoUnidades;
    
        /// <summary>
        /// Non-nullable start of the validity range, which Validate checks against VigenciaHasta.
        /// If it is never set, it stays at DateTime.MinValue.
        /// </summary>
        [DataMember]
        public System.DateTime VigenciaDesde
        {
            get { return _vigenciaDesde; }
            set
            {
                if (_vigenciaDesde != value)
                {
                    ChangeTracker.RecordOriginalValue("VigenciaDesde", _vigenciaDesde);
                    _vigenciaDesde = value;
                    OnPropertyChanged("VigenciaDesde");
                }
            }
        }
        private System.DateTime _vigenciaDesde;
    
        /// <summary>
        /// Null means the range has no end; Validate compares the two dates only when this has a
        /// value.
        /// </summary>
        [DataMember]
        public Nullable<System.DateTime> VigenciaHasta
        {
            get { return _vigenciaHasta; }
            set
            {
                if (_vigenciaHasta != value)
                {
                    ChangeTracker.RecordOriginalValue("VigenciaHasta", _vigenciaHasta);
                    _vigenciaHasta = value;
                    OnPropertyChanged("VigenciaHasta");
                }
            }
        }
        private Nullable<System.DateTime> _vigenciaHasta;
    
        [DataMember]
        public long IDSucursal
        {
            get { return _iDSucursal; }
            set
            {
                if (_iDSucursal != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursal", _iDSucursal);
                    // While deserializing, the key and the navigation arrive separately from the
                    // stream, so no reconciliation runs here.
                    if (!IsDeserializing)
                    {
                        // If a loaded Sucursal carries a different ID, the navigation is dropped
                        // through the Sucursal setter. That removes this object from the old
                        // Sucursal's Objetivos and records the old navigation as an original
                        // value. Example: Sucursal with IDSucursal 7 is loaded and IDSucursal is
                        // set to 9; Sucursal becomes null and the key becomes 9.
                        if (Sucursal != null && Sucursal.IDSucursal != value)
                        {
                            Sucursal = null;
                        }
                    }
                    _iDSucursal = value;
                    OnPropertyChanged("IDSucursal");
                }
            }
        }
        private long _iDSucursal;
    
        [DataMember]
        public string Codigo
        {
            get { return _codigo; }
            set
            {
                if (_codigo != value)
                {
                    ChangeTracker.RecordOriginalValue("Codigo", _codigo);
                    _codigo = value;
                    OnPropertyChanged("Codigo");
                }
            }
        }
        private string _codigo;
    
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
                // The array is compared by reference, so assigning a new array with identical
                // contents still counts as a change and is recorded.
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
        /// Raw integer behind the Tipo enum property; this member, not Tipo, is the one that
        /// serializes.
        /// </summary>
        [DataMember]
        public int tTipo
        {
            get { return _tTipo; }
            set
            {
                if (_tTipo != value)
                {
                    ChangeTracker.RecordOriginalValue("tTipo", _tTipo);
                    _tTipo = value;
                    OnPropertyChanged("tTipo");
                }
            }
        }
        private int _tTipo;
    
        [DataMember]
        public int CantidadDiasVenta
        {
            get { return _cantidadDiasVenta; }
            set
            {
                if (_cantidadDiasVenta != value)
                {
                    ChangeTracker.RecordOriginalValue("CantidadDiasVenta", _cantidadDiasVenta);
                    _cantidadDiasVenta = value;
                    OnPropertyChanged("CantidadDiasVenta");
                }
            }
        }
        private int _cantidadDiasVenta;
        #endregion
        #region Navigation Properties
    
        [DataMember]
        public Sucursal Sucursal
        {
            get { return _sucursal; }
            set
            {
                // The comparison is by reference, so a different instance carrying the same
                // IDSucursal still counts as a change and runs the fixup.
                if (!ReferenceEquals(_sucursal, value))
                {
                    Sucursal previousValue = null;
                    // With ManualPropertySet on, only the field is assigned. No collection fixup,
                    // key copy, original value or notification happens.
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _sucursal;
                    }
                    // The field is set before FixupSucursal runs, so the IDSucursal assignment
                    // inside the fixup sees a matching Sucursal and does not clear the navigation
                    // again.
                    _sucursal = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupSucursal(previousValue);
                        // Navigation changes notify without calling OnPropertyChanged, so they do
                        // not set the Modified state by themselves. The change is recorded through
                        // original values in FixupSucursal and through the key copy there.
                        OnNavigationPropertyChanged("Sucursal");
                    }
                }
            }
        }
        private Sucursal _sucursal;

        #endregion
        #region INotifyPropertyChanged Members
    
        /// <summary>
        /// Sent when a property value is being changed.
        /// </summary>
        private event PropertyChangedEventHandler _propertyChanged;
    
        /// <summary>
        /// Raised when a property on this object has a new value.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
    
        /// <summary>
        /// Raises this object's PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">The property that has a new value.</param>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted states are kept. Any other state, including Unchanged, becomes
            // Modified on every scalar change, whether or not anyone listens.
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
        /// Raises this object's PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">The property that has a new value.</param>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
        #region IObjectWithChangeTracker Members
    
        /// <summary>
        /// ChangeTracker which implements change tracking for complex types and POCOs
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // The tracker is created lazily on first access, so setters that use ChangeTracker
                // never see null. Subscribing here lets a move to Deleted clear the navigation.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The handler moves with the tracker: it is unhooked from the replaced tracker and
                // hooked onto the new one. A tracker assigned during deserialization therefore
                // also triggers the delete handling, and the old tracker stops reaching this
                // object.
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
        #endregion
        #region ChangeTrackingMembers
    
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Only a transition into Deleted matters here. Clearing Sucursal runs the fixup, which
            // removes this object from that Sucursal's Objetivos.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        /// <summary>
        /// When attached to another tracker's ObjectStateChanging, this handler reacts to that
        /// sender entering Deleted by marking this object deleted as well, so the delete cascades
        /// onto it.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// Returns whether or not the entity is currently being deserialized.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        #region System.Runtime.Serialization Support
    
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // This flag is set before any member is assigned, so IDSucursal and FixupSucursal skip
            // their reconciliation while the graph is only partly built.
            IsDeserializing = true;
        }
    
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // The flag is cleared once all members are in place. Tracking is then enabled, so
            // later edits record original values and change the state.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        #endregion
        #region Association Change Handlers

        /// <summary>
        /// The navigation properties will be cleared if this entity is Deleted. The entity is being cloned already by the ChangeTracking code which will
        /// contain the previouly known values, so this copy only needs to clear the navigation properties so there won't be any further operations performed
        /// against them.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Sucursal = null;
        }
        
        private void FixupSucursal(Sucursal previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
            // Removes this object from the previous Sucursal's list only when it is present there.
            // The Contains check before Add below keeps the new list free of duplicates when the
            // fixup runs more than once.
            if (previousValue != null && previousValue.Objetivos.Contains(this))
            {
                previousValue.Objetivos.Remove(this);
            }
            if (Sucursal != null)
            {
                if (!Sucursal.Objetivos.Contains(this))
                {
                    Sucursal.Objetivos.Add(this);
                }
                // The key is copied through the IDSucursal setter, which records the old key and
                // marks the entity Modified, so a navigation change also shows up as a scalar
                // change.
                IDSucursal = Sucursal.IDSucursal;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the new Sucursal matches the recorded original one, the entry is dropped, so
                // setting the navigation back undoes the recorded change. Otherwise the previous
                // value is passed to RecordOriginalValue.
                if (ChangeTracker.OriginalValues.ContainsKey("Sucursal")
                    && ChangeTracker.OriginalValues["Sucursal"] == Sucursal)
                {
                    ChangeTracker.OriginalValues.Remove("Sucursal");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Sucursal", previousValue);
                }
                // A newly linked Sucursal that is not yet tracking is started, so its own later
                // changes are recorded too.
                if (Sucursal != null && !Sucursal.ChangeTracker.ChangeTrackingEnabled)
                {
                    Sucursal.StartTracking();
                }
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// A positive ID is its own hash after the cast to int, which keeps only the low 32 bits;
        /// for example, ID 42 hashes to 42. Entities with ID 0 or less fall back to the default
        /// object hash, so the hash changes once a positive key is assigned.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0)
                return (int)ID;

            return base.GetHashCode();
        }

        /// <summary>
        /// Typed view over tTipo with no DataMember, so it is not serialized. The casts do no range
        /// check, so any stored integer passes through even if the enum defines no such value.
        /// Setting it goes through tTipo and is tracked.
        /// </summary>
        public TipoObjetivo Tipo
        {
            get
            {
                return (TipoObjetivo)tTipo;
            }
            set
            {
                tTipo = (int)value;
            }
        }



        /// <summary>
        /// The trimmed strings are assigned back through the setters. If TrimOrEmpty alters a
        /// value, it is recorded and the entity becomes Modified even when validation then throws.
        /// The checks run in order (Codigo, Sucursal, Vigencia), and the first failure throws
        /// InvalidPropertyValueException naming that property.
        /// </summary>
        public void Validate()
        {
            Codigo = Codigo.TrimOrEmpty();
            Descripcion = Descripcion.TrimOrEmpty();

            if (string.IsNullOrEmpty(Codigo))
                throw new InvalidPropertyValueException(this, "Codigo");

            // The navigation itself must be loaded; a nonzero IDSucursal alone does not pass this
            // check.
            if (Sucursal == null)
                throw new InvalidPropertyValueException(this, "Sucursal");

            var d1 = this.VigenciaDesde;
            // Only a start strictly later than the end fails, and the comparison uses the full
            // DateTime including time of day. Equal values pass, while a start at noon with an end
            // at nine the same morning throws with "Vigencia".
            if (VigenciaHasta != null && d1 > VigenciaHasta.Value) throw new InvalidPropertyValueException(this, "Vigencia");
        }

        public override string ToString()
        {
            // Null parts print as empty text. A missing Sucursal makes the string begin with " |
            // ", and null targets print nothing. Example: Codigo "A1", Descripcion "X",
            // ObjetivoMonto 100 and ObjetivoUnidades null end with "A1 - X (100 - )". Tipo prints
            // its enum name, or the number if the value is undefined.
            return Sucursal?.ToString() + " | " + Tipo.ToString() + " - " + Codigo + " - " + Descripcion + " (" +ObjetivoMonto.ToString()+" - "+ ObjetivoUnidades.ToString() + ")";
        }

        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            List<UniqueConstraint> res = new List<UniqueConstraint>();

            // Declares one constraint that combines tTipo, Codigo, Sucursal and VigenciaDesde, so
            // the same code differs in key whenever any of the other three members differs.
            res.Add(new UniqueConstraint<ObjetivoSucursal>(null, x => x.tTipo, x => x.Codigo, x => x.Sucursal, x => x.VigenciaDesde ));

            return res;
        }

        /// <summary>
        /// Equality is delegated to the IsEntityEqual extension, while GetHashCode above uses the
        /// ID; keep the two consistent when changing either.
        /// </summary>
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }
    }
}
