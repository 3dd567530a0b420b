/*
 * Holds one answer option of a survey question: its text value, its order, a link to a question
 * type and a collection of result rows. Scalar setters record the old value with ChangeTracker and
 * mark the entity Modified. Setting the type reference copies the type's ID into IDTipoPregunta
 * and can start tracking on that type. Changes to the results collection go through
 * FixupCollection, which points each result's Respuesta back here. A move to Deleted clears both
 * navigations, and HandleCascadeDelete lets another entity's deletion mark this one Deleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    /// <summary>
    /// Entidad self-tracking de EncuestaPregRespuestaSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class EncuestaPregRespuesta : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Key backing field, returned by ID and changed only through IDEncPregRespuesta.
        /// </summary>
        long _iDEncPregRespuesta;
        string _valor;
        int _orden;
        /// <summary>
        /// Foreign key for the question type. The TipoPregunta setter also writes it by copying
        /// value.ID, so the two normally agree.
        /// </summary>
        long _iDTipoPregunta;
        long _usrCreacion;
        long? _usrModificacion;
        DateTime? _fechaModificacion;
        byte[] _rowVersion;
        DateTime _fechaCreacion;
        EncuestaTipoPregunta _tipoPregunta;
        TrackableCollection<EncuestaResultPreg> _resultadosPreguntas;

        public long ID { get { return _iDEncPregRespuesta; } }
        public static string StaticIDPropertyName { get { return "IDEncPregRespuesta"; } }
        public string IDPropertyName { get { return "IDEncPregRespuesta"; } }
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDEncPregRespuesta
        {
            get { return _iDEncPregRespuesta; }
            set
            {
                if (_iDEncPregRespuesta != value)
                {
                    // The key is fixed once the entity is tracked and not Added; changing it then
                    // throws instead of recording an original value.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDEncPregRespuesta' is part of the object's key and cannot be changed.");
                    _iDEncPregRespuesta = value;
                    OnPropertyChanged("IDEncPregRespuesta");
                }
            }
        }

        [DataMember]
        public string Valor
        {
            get { return _valor; }
            set
            {
                if (_valor != value)
                {
                    // The previous text is recorded before being replaced, and string != compares
                    // contents, so assigning equal text does nothing.
                    ChangeTracker.RecordOriginalValue("Valor", _valor);
                    _valor = value;
                    OnPropertyChanged("Valor");
                }
            }
        }

        [DataMember]
        public int Orden
        {
            get { return _orden; }
            set
            {
                if (_orden != value)
                {
                    // Order is compared by value, so assigning the same number neither records nor
                    // raises a change.
                    ChangeTracker.RecordOriginalValue("Orden", _orden);
                    _orden = value;
                    OnPropertyChanged("Orden");
                }
            }
        }

        [DataMember]
        public long IDTipoPregunta
        {
            get { return _iDTipoPregunta; }
            set
            {
                if (_iDTipoPregunta != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoPregunta", _iDTipoPregunta);
                    _iDTipoPregunta = value;
                    OnPropertyChanged("IDTipoPregunta");
                }
            }
        }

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

        [DataMember]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                if (_rowVersion != value)
                {
                    // Recorded by reference; a new array with the same bytes still counts as a
                    // change because != on arrays compares references.
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }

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
        #endregion

        #region Navigation Properties
        [DataMember]
        public EncuestaTipoPregunta TipoPregunta
        {
            get { return _tipoPregunta; }
            set
            {
                // Reference comparison: reassigning the same object does nothing, but a different
                // instance with the same key counts as a change.
                if (!ReferenceEquals(_tipoPregunta, value))
                {
                    // The previous object itself is recorded, not its ID.
                    ChangeTracker.RecordOriginalValue("TipoPregunta", _tipoPregunta);
                    _tipoPregunta = value;
                    // A null value clears only the reference and leaves IDTipoPregunta as it was.
                    // For example, after type 3 then null, TipoPregunta is null and IDTipoPregunta
                    // is still 3.
                    if (value != null)
                        IDTipoPregunta = value.ID;
                    // If this answer is tracking and the assigned type is not, StartTracking is
                    // called on the type, so both objects end up tracked.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("TipoPregunta");
                }
            }
        }

        [DataMember]
        public TrackableCollection<EncuestaResultPreg> ResultadosPreguntas
        {
            get
            {
                if (_resultadosPreguntas == null)
                {
                    _resultadosPreguntas = new TrackableCollection<EncuestaResultPreg>();
                    // Each result row added to or removed from this list has its Respuesta set to
                    // this answer through the inverse action.
                    _resultadosPreguntas.CollectionChanged += (s, e) => FixupCollection("ResultadosPreguntas", e, x => ((EncuestaResultPreg)x).Respuesta = this);
                }
                return _resultadosPreguntas;
            }
            set
            {
                if (!ReferenceEquals(_resultadosPreguntas, value))
                {
                    // While tracking is on, the list can be swapped only if ManualPropertySet is
                    // set; otherwise the setter throws.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _resultadosPreguntas = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("ResultadosPreguntas", e, x => ((EncuestaResultPreg)x).Respuesta = this);
                    OnNavigationPropertyChanged("ResultadosPreguntas");
                }
            }
        }
        #endregion

        #region ChangeTracking
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Unchanged becomes Modified on any scalar edit, while Added and Deleted keep their
            // state.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            // Navigation changes notify listeners without changing the tracker state.
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        event PropertyChangedEventHandler _propertyChanged;
        ObjectChangeTracker _changeTracker;

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    // The deletion handler is attached as soon as the tracker is created lazily.
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Moving the subscription from the old tracker to the new one means only the
                // current tracker's Deleted state clears this entity.
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Only the move to Deleted clears navigations.
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Attached to another entity's ObjectStateChanging, this makes that entity's move to
            // Deleted mark this answer Deleted as well; the sender is not inspected.
            if (e.NewState == ObjectState.Deleted) this.MarkAsDeleted();
        }

        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // The flag makes FixupCollection skip recording while members are being read.
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Tracking is always on after deserialization.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // The reference is cleared through its setter, so the old type is recorded while
            // IDTipoPregunta keeps its value.
            TipoPregunta = null;
            // Clear fires the collection's change event, so the removals still run through
            // FixupCollection.
            ResultadosPreguntas.Clear();
        }

        void FixupCollection(string propertyName, System.Collections.Specialized.NotifyCollectionChangedEventArgs e, Action<object> setInverse = null)
        {
            // Changes made while deserializing are not recorded.
            if (!IsDeserializing) this.RecordCollectionChanges(propertyName, e, setInverse);
        }
        #endregion

        public override int GetHashCode()
        {
            // A positive key is its own hash, so ID 15 gives 15; key 0 falls back to the reference
            // hash.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            // Equality comes from the IsEntityEqual extension, and GetHashCode must stay
            // consistent with it.
            return this.IsEntityEqual(o);
        }

        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // No unique constraints are declared here; a new list is returned on each call.
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// No validation rules are defined here.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
