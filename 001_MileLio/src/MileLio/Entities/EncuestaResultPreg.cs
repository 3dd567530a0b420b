/*
 * Models one recorded answer to one survey question: it links a result, a question, the chosen
 * answer and an optional product, and carries free-text comments plus creation, modification and
 * row-version audit data. Each foreign-key property and its navigation reference are kept in step.
 * Assigning a reference runs a Fixup method that moves this entity between the related objects'
 * collections and copies their key, while assigning a key that no longer matches drops the loaded
 * reference. Scalar setters record the prior value in the ChangeTracker, and OnPropertyChanged
 * promotes the state to Modified. Fixups are suspended during deserialization, and moving the
 * tracker to Deleted empties every navigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using MileLio.Commons.Interfaces;

namespace MileLio.Entities
{
    /// <summary>
    /// Serialized by reference (IsReference) so the cycles between this entity and the collections
    /// on the related side survive a round trip; the KnownType list covers the related types
    /// reachable through its navigations.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(EncuestaPregRespuesta))]
    [KnownType(typeof(EncuestaPregunta))]
    [KnownType(typeof(EncuestaResultado))]
    [KnownType(typeof(Producto))]
    public class EncuestaResultPreg : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity
    {
        #region Primitive Properties

        /// <summary>
        /// Key exposed under a fixed name for code that works through the shared interfaces; not
        /// serialized, since IDEncResultPreg already carries the value.
        /// </summary>
        [IgnoreDataMember]
        public long ID { get { return _iDEncResultPreg; } }

        /// <summary>
        /// Key-property name in static form, for use without an instance, and in instance form, for
        /// interface callers; both must stay equal to the property declared below.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDEncResultPreg"; } }

        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDEncResultPreg"; } }

        /// <summary>
        /// Reports a single-column key; both the static and the instance form return true.
        /// </summary>
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }

        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }

        [DataMember]
        public long IDEncResultPreg
        {
            get { return _iDEncResultPreg; }
            set
            {
                if (_iDEncResultPreg != value)
                {
                    // A key may change only while tracking is off or the entity is still Added; on
                    // a tracked Unchanged, Modified or Deleted entity this throws. Unlike the
                    // other scalars, no original value is recorded for the key.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDEncResultPreg' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDEncResultPreg = value;
                    // Key changes also go through OnPropertyChanged, so an untracked Unchanged
                    // entity becomes Modified here.
                    OnPropertyChanged("IDEncResultPreg");
                }
            }
        }
        private long _iDEncResultPreg;

        [DataMember]
        public long IDResultado
        {
            get { return _iDResultado; }
            set
            {
                if (_iDResultado != value)
                {
                    // The old key is stored before it is overwritten so the tracker can report
                    // what the column held before this change.
                    ChangeTracker.RecordOriginalValue("IDResultado", _iDResultado);
                    // A loaded Resultado with a different key is dropped so key and reference
                    // never disagree. For example, if Resultado.IDEncResultado is 7 and 9 is
                    // assigned, Resultado becomes null, FixupResultado removes this entity from
                    // result 7's ResultadosPreguntas, and then the field takes 9. The check is
                    // skipped while deserializing because keys and references arrive in no fixed
                    // order.
                    if (!IsDeserializing)
                    {
                        if (Resultado != null && Resultado.IDEncResultado != value)
                        {
                            Resultado = null;
                        }
                    }
                    _iDResultado = value;
                    OnPropertyChanged("IDResultado");
                }
            }
        }
        private long _iDResultado;

        [DataMember]
        public long IDPregunta
        {
            get { return _iDPregunta; }
            set
            {
                if (_iDPregunta != value)
                {
                    ChangeTracker.RecordOriginalValue("IDPregunta", _iDPregunta);
                    // Same rule as IDResultado, matched against Pregunta.IDEncPregunta.
                    if (!IsDeserializing)
                    {
                        if (Pregunta != null && Pregunta.IDEncPregunta != value)
                        {
                            Pregunta = null;
                        }
                    }
                    _iDPregunta = value;
                    OnPropertyChanged("IDPregunta");
                }
            }
        }
        private long _iDPregunta;

        [DataMember]
        public long IDRespuesta
        {
            get { return _iDRespuesta; }
            set
            {
                if (_iDRespuesta != value)
                {
                    ChangeTracker.RecordOriginalValue("IDRespuesta", _iDRespuesta);
                    // Same rule, matched against Respuesta.IDEncPregRespuesta.
                    if (!IsDeserializing)
                    {
                        if (Respuesta != null && Respuesta.IDEncPregRespuesta != value)
                        {
                            Respuesta = null;
                        }
                    }
                    _iDRespuesta = value;
                    OnPropertyChanged("IDRespuesta");
                }
            }
        }
        private long _iDRespuesta;

        [DataMember]
        public Nullable<long> IDProducto
        {
            get { return _iDProducto; }
            set
            {
                if (_iDProducto != value)
                {
                    ChangeTracker.RecordOriginalValue("IDProducto", _iDProducto);
                    if (!IsDeserializing)
                    {
                        // Uses the nullable comparison: assigning null while a Producto with key 5
                        // is loaded counts as a mismatch and clears the reference, whereas
                        // assigning null with no Producto only stores null.
                        if (Producto != null && Producto.IDProducto != value)
                        {
                            Producto = null;
                        }
                    }
                    _iDProducto = value;
                    OnPropertyChanged("IDProducto");
                }
            }
        }
        private Nullable<long> _iDProducto;

        [DataMember]
        public string Comentarios
        {
            get { return _comentarios; }
            set
            {
                if (_comentarios != value)
                {
                    ChangeTracker.RecordOriginalValue("Comentarios", _comentarios);
                    _comentarios = value;
                    OnPropertyChanged("Comentarios");
                }
            }
        }
        private string _comentarios;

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
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // Arrays compare by reference, so assigning a new array with identical bytes still
                // records an original value and marks the entity Modified.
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

        #endregion

        #region Navigation Properties

        [DataMember]
        public EncuestaPregRespuesta Respuesta
        {
            get { return _respuesta; }
            set
            {
                if (!ReferenceEquals(_respuesta, value))
                {
                    // With ManualPropertySet on, only the field is swapped: previousValue stays
                    // null and neither fixup nor notification runs, so the related collection,
                    // IDRespuesta and the original values are left untouched.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _respuesta;
                    _respuesta = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupRespuesta(previousValue);
                        OnNavigationPropertyChanged("Respuesta");
                    }
                }
            }
        }
        private EncuestaPregRespuesta _respuesta;

        [DataMember]
        public EncuestaPregunta Pregunta
        {
            get { return _pregunta; }
            set
            {
                if (!ReferenceEquals(_pregunta, value))
                {
                    // Same pattern as Respuesta: fixup and notification run only when
                    // ManualPropertySet is off.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _pregunta;
                    _pregunta = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupPregunta(previousValue);
                        OnNavigationPropertyChanged("Pregunta");
                    }
                }
            }
        }
        private EncuestaPregunta _pregunta;

        [DataMember]
        public EncuestaResultado Resultado
        {
            get { return _resultado; }
            set
            {
                if (!ReferenceEquals(_resultado, value))
                {
                    // Same pattern; the fixup keeps IDResultado and the result's
                    // ResultadosPreguntas in line with the new reference.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _resultado;
                    _resultado = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupResultado(previousValue);
                        OnNavigationPropertyChanged("Resultado");
                    }
                }
            }
        }
        private EncuestaResultado _resultado;

        [DataMember]
        public Producto Producto
        {
            get { return _producto; }
            set
            {
                if (!ReferenceEquals(_producto, value))
                {
                    // Same pattern; FixupProducto additionally nulls IDProducto when the reference
                    // is cleared.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _producto;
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

        #endregion

        #region ChangeTracking

        protected virtual void OnPropertyChanged(string propertyName)
        {
            
            // Added and Deleted are kept so a pending insert or delete is not turned into an
            // update; any other state, including Unchanged, becomes Modified.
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
        /// Raises the event without touching State; a reference change alters State only when its
        /// fixup writes a different key through a scalar setter.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
			if (_propertyChanged != null)
			{
				_propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

        /// <summary>
        /// Explicit implementation: handlers can be attached only through an INotifyPropertyChanged
        /// reference, and they are stored on the private _propertyChanged event.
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

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Created on first read, so every setter above always finds a tracker; the Deleted
                // handler is hooked when the tracker is created.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set 
            { 
                // Unhooks from the old tracker before hooking the new one, so a replaced tracker
                // can no longer clear this entity's navigations. After a null assignment, the next
                // read creates a fresh tracker.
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

        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Going to Deleted detaches every reference; each null assignment runs its fixup,
            // which removes this entity from the related collections.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// Handler meant for another entity's ObjectStateChanging event: when that entity moves to
        /// Deleted, this one is marked deleted as well.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
		
        /// <summary>
        /// True between OnDeserializing and OnDeserialized; the key setters and the fixups check it
        /// so they do not rewire a partly built graph.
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
            // Tracking is switched on at the end of every deserialization, so an entity coming
            // from the serializer starts out tracked.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Each assignment goes through its navigation setter, so the fixups and notifications run
        /// unless ManualPropertySet is on.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Respuesta = null;
            Pregunta = null;
            Resultado = null;
            Producto = null;
        }

        #endregion

        #region Association Fixup
    
        private void FixupRespuesta(EncuestaPregRespuesta previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            // previousValue is null when no answer was set before, in which case nothing is
            // removed.
            if (previousValue != null && previousValue.ResultadosPreguntas.Contains(this))
            {
                previousValue.ResultadosPreguntas.Remove(this);
            }

            if (Respuesta != null)
            {
                // The Contains checks keep the collections free of duplicates when the related
                // side has already added this entity.
                if (!Respuesta.ResultadosPreguntas.Contains(this))
                {
                    Respuesta.ResultadosPreguntas.Add(this);
                }
                // Copies the key through IDRespuesta; because it now matches Respuesta, that
                // setter keeps the reference and only records the old key.
                if (IDRespuesta != Respuesta.IDEncPregRespuesta)
                {
                    IDRespuesta = Respuesta.IDEncPregRespuesta;
                }
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Setting the reference back to its recorded original drops the entry, so a change
                // from A to B and back to A ends with no pending change; otherwise the reference
                // being replaced is recorded.
                if (ChangeTracker.OriginalValues.ContainsKey("Respuesta")
                    && ReferenceEquals(ChangeTracker.OriginalValues["Respuesta"], Respuesta))
                {
                    ChangeTracker.OriginalValues.Remove("Respuesta");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Respuesta", previousValue);
                }
                // A newly attached answer that is not yet tracked is started, so its own changes
                // are recorded alongside this entity's.
                if (Respuesta != null && !Respuesta.ChangeTracker.ChangeTrackingEnabled)
                {
                    Respuesta.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupRespuesta, applied to Pregunta.Resultados and IDPregunta.
        /// </summary>
        private void FixupPregunta(EncuestaPregunta previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (previousValue != null && previousValue.Resultados.Contains(this))
            {
                previousValue.Resultados.Remove(this);
            }

            if (Pregunta != null)
            {
                if (!Pregunta.Resultados.Contains(this))
                {
                    Pregunta.Resultados.Add(this);
                }
                if (IDPregunta != Pregunta.IDEncPregunta)
                {
                    IDPregunta = Pregunta.IDEncPregunta;
                }
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Pregunta")
                    && ReferenceEquals(ChangeTracker.OriginalValues["Pregunta"], Pregunta))
                {
                    ChangeTracker.OriginalValues.Remove("Pregunta");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Pregunta", previousValue);
                }
                if (Pregunta != null && !Pregunta.ChangeTracker.ChangeTrackingEnabled)
                {
                    Pregunta.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupRespuesta, applied to Resultado.ResultadosPreguntas and IDResultado.
        /// </summary>
        private void FixupResultado(EncuestaResultado previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (previousValue != null && previousValue.ResultadosPreguntas.Contains(this))
            {
                previousValue.ResultadosPreguntas.Remove(this);
            }

            if (Resultado != null)
            {
                if (!Resultado.ResultadosPreguntas.Contains(this))
                {
                    Resultado.ResultadosPreguntas.Add(this);
                }
                if (IDResultado != Resultado.IDEncResultado)
                {
                    IDResultado = Resultado.IDEncResultado;
                }
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Resultado")
                    && ReferenceEquals(ChangeTracker.OriginalValues["Resultado"], Resultado))
                {
                    ChangeTracker.OriginalValues.Remove("Resultado");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Resultado", previousValue);
                }
                if (Resultado != null && !Resultado.ChangeTracker.ChangeTrackingEnabled)
                {
                    Resultado.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// skipKeys defaults to false and every call here omits it, so clearing Producto also sets
        /// IDProducto to null. The other fixups leave their non-nullable keys unchanged when the
        /// reference is cleared.
        /// </summary>
        private void FixupProducto(Producto previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (previousValue != null && previousValue.ResultadosPreguntasEncuesta.Contains(this))
            {
                previousValue.ResultadosPreguntasEncuesta.Remove(this);
            }

            if (Producto != null)
            {
                if (!Producto.ResultadosPreguntasEncuesta.Contains(this))
                {
                    Producto.ResultadosPreguntasEncuesta.Add(this);
                }
                // Assigned unconditionally; the IDProducto setter ignores a value equal to the
                // current one.
                IDProducto = Producto.IDProducto;
            }
            else if (!skipKeys)
            {
                IDProducto = null; 
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Producto")
                    && ReferenceEquals(ChangeTracker.OriginalValues["Producto"], Producto))
                {
                    ChangeTracker.OriginalValues.Remove("Producto");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Producto", previousValue);
                }
                if (Producto != null && !Producto.ChangeTracker.ChangeTrackingEnabled)
                {
                    Producto.StartTracking();
                }
            }
        }
        /// <summary>
        /// Positive IDs hash to the ID itself, so ID 42 gives 42 and two instances with the same
        /// saved key hash alike. With an ID of 0 or below, before a key is assigned, the object's
        /// default hash is used.
        /// </summary>
        public override int GetHashCode()
        {
            if (this.ID > 0)
                return (int)this.ID;

            return base.GetHashCode();
        }
        #endregion

    }
}
