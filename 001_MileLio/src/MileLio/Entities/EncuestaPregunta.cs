/*
 * Holds one survey question: its text, its question type, the survey it belongs to and its
 * collection of result rows. Scalar setters record the old value with ChangeTracker and mark the
 * entity Modified. The TipoPregunta and Encuesta setters copy the related entity's key into the
 * matching foreign-key field and start tracking on that entity when needed. Changes to the results
 * collection point each result's Pregunta back at this question through FixupCollection. A move to
 * Deleted clears the type reference and the results, and deserialization skips recording until
 * tracking is switched on at the end.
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
    /// Entidad self-tracking de EncuestaPreguntaSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class EncuestaPregunta : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Key backing field; ID returns it and only IDEncPregunta writes it.
        /// </summary>
        long _iDEncPregunta;
        string _pregunta;
        /// <summary>
        /// Foreign key kept in step with TipoPregunta whenever a non-null type is assigned.
        /// </summary>
        long _iDTipoPregunta;
        /// <summary>
        /// Foreign key to the owning survey; the Encuesta setter copies value.IDEncuesta into it.
        /// </summary>
        long _iDEncuesta;
        long _usrCreacion;
        long? _usrModificacion;
        DateTime? _fechaModificacion;
        byte[] _rowVersion;
        DateTime _fechaCreacion;
        EncuestaTipoPregunta _tipoPregunta;
        TrackableCollection<EncuestaResultPreg> _resultados;
        /// <summary>
        /// Reference to the owning survey; assigning null leaves IDEncuesta unchanged.
        /// </summary>
        Encuesta _encuesta;

        public long ID { get { return _iDEncPregunta; } }
        public static string StaticIDPropertyName { get { return "IDEncPregunta"; } }
        public string IDPropertyName { get { return "IDEncPregunta"; } }
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDEncPregunta
        {
            get { return _iDEncPregunta; }
            set
            {
                if (_iDEncPregunta != value)
                {
                    // The key can change only while the entity is untracked or Added; a tracked
                    // Unchanged question throws when given a new key.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDEncPregunta' is part of the object's key and cannot be changed.");
                    _iDEncPregunta = value;
                    OnPropertyChanged("IDEncPregunta");
                }
            }
        }

        [DataMember]
        public string Pregunta
        {
            get { return _pregunta; }
            set
            {
                if (_pregunta != value)
                {
                    // Equal text is skipped by the string comparison above, so only real edits are
                    // recorded and mark the entity Modified.
                    ChangeTracker.RecordOriginalValue("Pregunta", _pregunta);
                    _pregunta = value;
                    OnPropertyChanged("Pregunta");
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
        public long IDEncuesta
        {
            get { return _iDEncuesta; }
            set
            {
                if (_iDEncuesta != value)
                {
                    // IDEncuesta is an ordinary foreign key here, not the key, so it records its
                    // original value and may change while tracked.
                    ChangeTracker.RecordOriginalValue("IDEncuesta", _iDEncuesta);
                    _iDEncuesta = value;
                    OnPropertyChanged("IDEncuesta");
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
                    // Compared by reference, so a new array with the same bytes is still recorded
                    // as a change.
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
                if (!ReferenceEquals(_tipoPregunta, value))
                {
                    // The old type object is recorded before the reference is replaced.
                    ChangeTracker.RecordOriginalValue("TipoPregunta", _tipoPregunta);
                    _tipoPregunta = value;
                    // Only a non-null type updates IDTipoPregunta; clearing the reference leaves
                    // the foreign key as it was.
                    if (value != null)
                        IDTipoPregunta = value.ID;
                    // A tracked question makes an untracked type start tracking when the type is
                    // assigned.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("TipoPregunta");
                }
            }
        }

        [DataMember]
        public TrackableCollection<EncuestaResultPreg> Resultados
        {
            get
            {
                if (_resultados == null)
                {
                    _resultados = new TrackableCollection<EncuestaResultPreg>();
                    // The inverse action sets each affected result's Pregunta to this question.
                    _resultados.CollectionChanged += (s, e) => FixupCollection("Resultados", e, x => ((EncuestaResultPreg)x).Pregunta = this);
                }
                return _resultados;
            }
            set
            {
                if (!ReferenceEquals(_resultados, value))
                {
                    // The results collection can be replaced while tracking only if
                    // ManualPropertySet is set.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _resultados = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("Resultados", e, x => ((EncuestaResultPreg)x).Pregunta = this);
                    OnNavigationPropertyChanged("Resultados");
                }
            }
        }

        [DataMember]
        public Encuesta Encuesta
        {
            get { return _encuesta; }
            set
            {
                // The same object reassigned is ignored; a different survey instance counts as a
                // change even with the same key.
                if (!ReferenceEquals(_encuesta, value))
                {
                    ChangeTracker.RecordOriginalValue("Encuesta", _encuesta);
                    _encuesta = value;
                    if (value != null)
                    {
                        // Copies the survey's key into the foreign key. For example, assigning a
                        // survey whose IDEncuesta is 12 sets IDEncuesta here to 12 through its own
                        // setter, which records the old value.
                        IDEncuesta = value.IDEncuesta;
                    }
                    // Starts tracking on the assigned survey when this question tracks and the
                    // survey does not.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("Encuesta");
                }
            }
        }
        #endregion

        #region ChangeTracking
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are kept; any other state turns Modified on a scalar edit.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            // Navigation changes raise PropertyChanged without touching the state.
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
                    // Every lazily built tracker is wired to the deletion handler at once.
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The handler moves from the old tracker to the new one, so only the tracker in
                // use can clear this question.
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Deletion is the only state change that clears navigations.
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // While this flag is set, collection changes are not recorded.
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Deserialized questions always come out with tracking enabled.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // Only the type reference and the results are cleared here; Encuesta and IDEncuesta
            // are not touched.
            TipoPregunta = null;
            Resultados.Clear();
        }

        void FixupCollection(string propertyName, System.Collections.Specialized.NotifyCollectionChangedEventArgs e, Action<object> setInverse = null)
        {
            // Skipping recording during deserialization keeps loaded results from being recorded
            // as edits.
            if (!IsDeserializing) this.RecordCollectionChanges(propertyName, e, setInverse);
        }
        #endregion

        public override int GetHashCode()
        {
            // A positive key is used as the hash, so ID 9 gives 9; unsaved questions use the
            // reference hash.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            // Equality is delegated to IsEntityEqual, and the hash above has to agree with it.
            return this.IsEntityEqual(o);
        }

        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // An empty list means no unique constraints are declared for questions.
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// An empty virtual hook that an override can fill with rules.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
