/*
 * Models one size entry of a size curve. It is a row keyed by the pair IDCurvaTalles and IDTalle
 * that carries a quantity and links to its CurvaTalles and its Talle. Because the key has two
 * parts, the single-ID members throw and equality compares both parts. Key setters and navigation
 * setters keep each other consistent. Setting a navigation object moves the item between the
 * parents' collections and copies the parent's ID into the key, while setting a key that disagrees
 * with a loaded navigation object drops that object. Change tracking follows the same
 * self-tracking pattern as CurvaTalles, with deserialization callbacks suspending fixup and
 * enabling tracking afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference lets the item and its curve refer to each other in serialized data as references
    /// rather than endlessly nested copies.
    /// </summary>
    [KnownType(typeof(CurvaTalles))]
    [KnownType(typeof(Talle))]
    [DataContract(IsReference = true)]
    public class CurvaTallesItem : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity
    {
    
        #region Primitive Properties
        
        /// <summary>
        /// Metodo que produce una exception ya que esta entidad tiene una clave compuesta y
        /// por esto no se le puede solicitar la propiedad ID
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { throw new ErrorDeProgramacionException("La entidad 'CurvaTallesItem' tiene una clave compuesta, y por lo tanto no se puede llamar a la propiedad 'ID'"); }
        }
        /// <summary>
        /// False, matching the two-part key; ID and IDPropertyName throw instead of returning a
        /// value.
        /// </summary>
        [DataMember]
        public static bool StaticHasOnePropertyID
        {
            get { return false; }
        }
        public bool HasOnePropertyID
        {
            get { return false; }
        }
        public string IDPropertyName
        {
            get { throw new ErrorDeProgramacionException("La entidad 'CurvaTallesItem' tiene una clave compuesta, y por lo tanto no se puede llamar a 'IDPropertyName'"); }
        }
    
        [DataMember]
        public long IDCurvaTalles
        {
            get { return _iDCurvaTalles; }
            set
            {
                if (_iDCurvaTalles != value)
                {
                    // A tracked row that is not Added cannot change either key part; an untracked
                    // or Added row can, so a new item may be moved from curve 3 to curve 4.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDCurvaTalles' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // Outside deserialization, a loaded CurvaTalles whose ID differs from the new
                    // key is detached, and its fixup then takes this item out of that curve's
                    // Items. The check is skipped while deserializing so the order in which
                    // members are set does not matter.
                    if (!IsDeserializing)
                    {
                        if (this.CurvaTalles != null && this.CurvaTalles.IDCurvaTalles != value)
                        {
                            this.CurvaTalles = null;
                        }
                    }
                    // No original value is recorded for key parts, though OnPropertyChanged still
                    // marks a row that is not Added or Deleted as Modified.
                    _iDCurvaTalles = value;
                    OnPropertyChanged("IDCurvaTalles");
                }
            }
        }
        private long _iDCurvaTalles;
    
        [DataMember]
        public long IDTalle
        {
            get { return _iDTalle; }
            set
            {
                if (_iDTalle != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDTalle' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // Same detach rule as IDCurvaTalles, applied to a loaded Talle whose IDTalle
                    // differs.
                    if (!IsDeserializing)
                    {
                        if (this.Talle != null && this.Talle.IDTalle != value)
                        {
                            this.Talle = null;
                        }
                    }
                    _iDTalle = value;
                    OnPropertyChanged("IDTalle");
                }
            }
        }
        private long _iDTalle;
    
        [DataMember]
        public double Cantidad
        {
            get { return _cantidad; }
            set
            {
                if (_cantidad != value)
                {
                    // Like every non-key scalar, the replaced value goes to the tracker before
                    // assignment.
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
                // Compared by array reference, so a new array with equal bytes still counts as a
                // change.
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
        public CurvaTalles CurvaTalles
        {
            get { return _curvaTalles; }
            set
            {
                if (!ReferenceEquals(_curvaTalles, value))
                {
                    // Once the row is tracked and not Added, the parent may only be swapped for an
                    // instance with the same key. With IDCurvaTalles 5, assigning a curve whose ID
                    // is 7 throws, while another instance with ID 5 is accepted. A null value
                    // skips this check.
                    if (!ChangeTracker.ManualPropertySet && ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added && value != null)
                    {
                        if (IDCurvaTalles != value.IDCurvaTalles)
                        {
                            throw new InvalidOperationException("The principal end of an identifying relationship can only be changed when the dependent end is in the Added state.");
                        }
                    }
                    // The old parent is kept so fixup can take this item out of its collection.
                    var previousValue = this._curvaTalles;
                    _curvaTalles = value;
                    // During a manual property set only the reference is stored: no collection
                    // updates, original-value record or notification.
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupCurvaTalles(previousValue);
                        OnNavigationPropertyChanged("CurvaTalles");
                    }
                }
            }
        }
        private CurvaTalles _curvaTalles;
    
        [DataMember]
        public Talle Talle
        {
            get { return _talle; }
            set
            {
                if (!ReferenceEquals(_talle, value))
                {
                    // Same identifying rule as CurvaTalles, checked against IDTalle.
                    if (!ChangeTracker.ManualPropertySet && ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added && value != null)
                    {
                        if (IDTalle != value.IDTalle)
                        {
                            throw new InvalidOperationException("The principal end of an identifying relationship can only be changed when the dependent end is in the Added state.");
                        }
                    }
                    var previousValue = this._talle;
                    _talle = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTalle(previousValue);
                        OnNavigationPropertyChanged("Talle");
                    }
                }
            }
        }
        private Talle _talle;

        #endregion

        #region ChangeTracking
    
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted rows keep their state; any other state becomes Modified.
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
        /// Navigation changes notify listeners without changing state; FixupCurvaTalles and
        /// FixupTalle record them as original values instead.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// Created on first access and subscribed to HandleObjectStateChanging; the setter moves
        /// that subscription to any tracker assigned later.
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
        /// On a transition to Deleted both references are set to null, and their fixups remove this
        /// item from the curve's Items and the size's CurvaTallesItems unless a manual set is in
        /// progress.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        /// <summary>
        /// CurvaTalles attaches this handler to its own tracker for each item in Items, so deleting
        /// the curve calls MarkAsDeleted on this item.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
    
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Makes FixupCurvaTalles and FixupTalle return at once while the serializer assigns
            // references.
            IsDeserializing = true;
        }
    
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // Enabling tracking here makes the key and identifying-relationship guards apply to
            // later edits.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        protected bool IsDeserializing { get; private set; }

        #endregion

        #region Association Fixup
    
        /// <summary>
        /// Adding to the new curve's Items runs that curve's FixupItems, which sets CurvaTalles
        /// back to this same instance. The setter sees an identical reference and returns, so the
        /// mutual calls stop there.
        /// </summary>
        private void FixupCurvaTalles(CurvaTalles previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.Items.Contains(this))
            {
                previousValue.Items.Remove(this);
            }
            if (CurvaTalles != null)
            {
                if (!CurvaTalles.Items.Contains(this))
                {
                    CurvaTalles.Items.Add(this);
                }
                // The navigation object now matches, so the key setter's detach check does not
                // fire. For a tracked row that is not Added, the navigation guard already made the
                // IDs equal, so this assignment changes nothing.
                IDCurvaTalles = CurvaTalles.IDCurvaTalles;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Both sides of == are object, so this is a reference test. Assigning the original
                // parent back cancels the record; otherwise the previous parent is recorded. For
                // example, replacing A by B records A, and then replacing B by A finds A stored
                // and removes the entry.
                if (ChangeTracker.OriginalValues.ContainsKey("CurvaTalles")
                    && ChangeTracker.OriginalValues["CurvaTalles"] == CurvaTalles)
                {
                    ChangeTracker.OriginalValues.Remove("CurvaTalles");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("CurvaTalles", previousValue);
                }
                // A tracked item pulls its new parent into tracking.
                if (CurvaTalles != null && !CurvaTalles.ChangeTracker.ChangeTrackingEnabled)
                {
                    CurvaTalles.StartTracking();
                }
            }
        }
        /// <summary>
        /// Same steps as FixupCurvaTalles, using Talle.CurvaTallesItems and IDTalle.
        /// </summary>
        private void FixupTalle(Talle previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.CurvaTallesItems.Contains(this))
            {
                previousValue.CurvaTallesItems.Remove(this);
            }
            if (Talle != null)
            {
                if (!Talle.CurvaTallesItems.Contains(this))
                {
                    Talle.CurvaTallesItems.Add(this);
                }
                IDTalle = Talle.IDTalle;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Talle")
                    && ChangeTracker.OriginalValues["Talle"] == Talle)
                {
                    ChangeTracker.OriginalValues.Remove("Talle");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Talle", previousValue);
                }
                if (Talle != null && !Talle.ChangeTracker.ChangeTrackingEnabled)
                {
                    Talle.StartTracking();
                }
            }
        }

        #endregion
    
        #region Methods
        public override int GetHashCode()
        {
            // Por ser definida con clave compuesta, se usa el GetHashCode de la base,
            // que devuelve un HashCode propio de cada instancia de la entidad
            return base.GetHashCode();
        }
    
        public void Validate()
        {
        }
    
        /// <summary>
        /// Each null assignment runs its fixup, so the item leaves both parents' collections.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            CurvaTalles = null;
            Talle = null;
        }
        #endregion
        
        #region Key de Unicidad
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // Returns null rather than a list, so callers must handle null.
            return null;
        }
        #endregion
        
        #region ToString
        /// <summary>
        /// Desaconsejado, pues es muy costoso -
        /// Acceso a base de datos mediante lazy loading
        /// </summary>
        public override string ToString()
        {
            // Without a loaded Talle the quantity is shown instead, so Cantidad 3 gives "SIN TALLE
            // (3)".
            return (Talle != null ? Talle.ToString() : "SIN TALLE (" + Cantidad.ToString() + ")"); 
        }
        #endregion
        #region Comparison for absolutly equals
        public override bool Equals(object obj)
        {
            // Any object that is not a CurvaTallesItem, including null, is unequal.
            if (!(obj is CurvaTallesItem) || obj == null)
                return false;
            else
            {
                // When both key parts are 0 or less only the same instance is equal. If either
                // part is positive, both parts are compared, so (3, 0) equals another item with
                // (3, 0) and differs from one with (3, 1).
                if (this.IDCurvaTalles <= 0 && this.IDTalle <= 0)
                    return (object)this == obj;

                CurvaTallesItem e = (CurvaTallesItem)obj;
                return this.IDCurvaTalles == e.IDCurvaTalles && this.IDTalle == e.IDTalle;
            }
        }
        #endregion
    }
}
