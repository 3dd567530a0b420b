/*
 * Stores one form entry of a document: sheet and copy numbers, a total amount, a pre-printed
 * series and number, audit fields and generic Dato values, as a serializable entity that records
 * its own changes. Primitive setters record the old value in the ChangeTracker before assigning
 * and then call OnPropertyChanged, which marks the entity Modified unless it is Added or Deleted.
 * Two references are kept in step by fixup methods: Documento with its Formularios collection and
 * the IDDocumento value, and Formulario with its DocumentosFormularios collection and the
 * IDFormulario value. Both fixups do nothing during deserialization, and a change to Deleted
 * clears both references. Validate checks the document link, NroHoja and SeriePreImp before the
 * entity is used.
 */
namespace MileLio.Entities
{
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Collections.Generic;
    using System.Linq;
    using MileLio.Commons.Exceptions.Validation;
    using MileLio.Commons.Utils;

    /// <summary>
    /// IsReference = true keeps object identity in serialization, so an entry reached from both
    /// Documento.Formularios and Formulario.DocumentosFormularios is written once.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Documento))]
    [KnownType(typeof(FormularioNumerador))]
    public class DocumentoFormulario : IObjectWithChangeTracker, INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTAuditableEntity, MileLio.Commons.Interfaces.ISTEntity
    {
        #region Primitive Properties

        /// <summary>
        /// Read-only alias of IDDocumentoFormulario, excluded from serialization; GetHashCode
        /// relies on it.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDDocumentoFormulario; }
        }
    
        [DataMember]
        public static string StaticIDPropertyName{ get { return "IDDocumentoFormulario"; } }
        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDDocumentoFormulario"; } }

        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }

        [DataMember]
        public long IDDocumentoFormulario
        {
            get { return _iDDocumentoFormulario; }
            set
            {
                if (_iDDocumentoFormulario != value)
                {
                    // The key can be changed only while tracking is off or the entity is Added; in
                    // any other state the setter throws and nothing is stored.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDDocumentoFormulario' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDDocumentoFormulario = value;
                    OnPropertyChanged("IDDocumentoFormulario");
                }
            }
        }
        private long _iDDocumentoFormulario;
    
        /// <summary>
        /// IDDocumento is an ordinary value here, not part of the key: it may change in any state
        /// and its old value is recorded like any other field.
        /// </summary>
        [DataMember]
        public long IDDocumento
        {
            get { return _iDDocumento; }
            set
            {
                if (_iDDocumento != value)
                {
                    ChangeTracker.RecordOriginalValue("IDDocumento", _iDDocumento);
                    // Outside deserialization a loaded Documento whose IDDocumento differs from
                    // the new value is dropped; clearing Documento does not reset this value, so
                    // the new value is stored afterwards as given.
                    if (!IsDeserializing)
                    {
                        if (Documento != null && Documento.IDDocumento != value)
                        {
                            Documento = null;
                        }
                    }
                    _iDDocumento = value;
                    OnPropertyChanged("IDDocumento");
                }
            }
        }
        private long _iDDocumento;
    
        [DataMember]
        public int NroVia
        {
            get { return _nroVia; }
            set
            {
                if (_nroVia != value)
                {
                    // Like every primitive setter here, the old value is recorded, then the field
                    // is assigned, then OnPropertyChanged marks the entity Modified.
                    ChangeTracker.RecordOriginalValue("NroVia", _nroVia);
                    _nroVia = value;
                    OnPropertyChanged("NroVia");
                }
            }
        }
        private int _nroVia;
    
        [DataMember]
        public int NroHoja
        {
            get { return _nroHoja; }
            set
            {
                if (_nroHoja != value)
                {
                    ChangeTracker.RecordOriginalValue("NroHoja", _nroHoja);
                    _nroHoja = value;
                    OnPropertyChanged("NroHoja");
                }
            }
        }
        private int _nroHoja;
    
        /// <summary>
        /// A null TotalMonto and a zero total are different values, so moving between them counts
        /// as a change.
        /// </summary>
        [DataMember]
        public Nullable<decimal> TotalMonto
        {
            get { return _totalMonto; }
            set
            {
                if (_totalMonto != value)
                {
                    ChangeTracker.RecordOriginalValue("TotalMonto", _totalMonto);
                    _totalMonto = value;
                    OnPropertyChanged("TotalMonto");
                }
            }
        }
        private Nullable<decimal> _totalMonto;
    
        [DataMember]
        public string SeriePreImp
        {
            get { return _seriePreImp; }
            set
            {
                if (_seriePreImp != value)
                {
                    ChangeTracker.RecordOriginalValue("SeriePreImp", _seriePreImp);
                    _seriePreImp = value;
                    OnPropertyChanged("SeriePreImp");
                }
            }
        }
        private string _seriePreImp;
    
        [DataMember]
        public long NumeroPreImp
        {
            get { return _numeroPreImp; }
            set
            {
                if (_numeroPreImp != value)
                {
                    ChangeTracker.RecordOriginalValue("NumeroPreImp", _numeroPreImp);
                    _numeroPreImp = value;
                    OnPropertyChanged("NumeroPreImp");
                }
            }
        }
        private long _numeroPreImp;
    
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
                // The arrays are compared by reference, so a new array with the same bytes is
                // still recorded as a change.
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
        public Nullable<long> IDFormulario
        {
            get { return _iDFormulario; }
            set
            {
                if (_iDFormulario != value)
                {
                    ChangeTracker.RecordOriginalValue("IDFormulario", _iDFormulario);
                    // A loaded Formulario is dropped when its IDImpresora differs from the new
                    // value. Example: with IDImpresora 7, setting 9 clears Formulario;
                    // FixupFormulario then sets IDFormulario to null through a nested call, and
                    // this outer call finally stores 9, which is the value that remains.
                    if (!IsDeserializing)
                    {
                        if (Formulario != null && Formulario.IDImpresora != value)
                        {
                            Formulario = null;
                        }
                    }
                    _iDFormulario = value;
                    OnPropertyChanged("IDFormulario");
                }
            }
        }
        private Nullable<long> _iDFormulario;
    
        [DataMember]
        public bool Renumerando
        {
            get { return _renumerando; }
            set
            {
                if (_renumerando != value)
                {
                    ChangeTracker.RecordOriginalValue("Renumerando", _renumerando);
                    _renumerando = value;
                    OnPropertyChanged("Renumerando");
                }
            }
        }
        private bool _renumerando;

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// Unlike the one-to-one secondary data, this setter does not check that the new Documento
        /// has the same IDDocumento; the fixup copies the new key instead.
        /// </summary>
        [DataMember]
        public Documento Documento
        {
            get { return _documento; }
            set
            {
                if (!ReferenceEquals(_documento, value))
                {
                    Documento previousValue = null;
                    // While ChangeTracker.ManualPropertySet is true only the field is assigned;
                    // fixup, original value and notification are all skipped, leaving both
                    // collections and the key to the caller.
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _documento;
                    _documento = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // The fixup runs before the notification, so listeners see the collection
                        // membership and IDDocumento already updated.
                        FixupDocumento(previousValue);
                        OnNavigationPropertyChanged("Documento");
                    }
                }
            }
        }
        private Documento _documento;
    
        [DataMember]
        public FormularioNumerador Formulario
        {
            get { return _formulario; }
            set
            {
                if (!ReferenceEquals(_formulario, value))
                {
                    FormularioNumerador previousValue = null;
                    // Same pattern as Documento: without ManualPropertySet the previous reference
                    // is kept for FixupFormulario, which moves this entry between
                    // DocumentosFormularios collections.
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _formulario;
                    _formulario = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupFormulario(previousValue);
                        OnNavigationPropertyChanged("Formulario");
                    }
                }
            }
        }
        private FormularioNumerador _formulario;

        #endregion
        #region ChangeTracking
    
        /// <summary>
        /// Serialized with the entity, so its state and original values are carried across together
        /// with the data.
        /// </summary>
        [DataMember]
        private ObjectChangeTracker _changeTracker;

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Example: an Unchanged entity becomes Modified on its first primitive change; Added and
        /// Deleted entities keep their state.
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
        /// Navigation changes raise PropertyChanged only; the state is not touched and the fixup
        /// records the previous reference instead.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Explicit implementation: handlers can be added only through the INotifyPropertyChanged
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
    
        #endregion
        #region IObjectWithChangeTracker

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            // Created lazily and subscribed to HandleObjectStateChanging in the same step, so no
            // state change can occur without the deletion handler attached.
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            // The handler is removed from the tracker being replaced and added to the new one, so
            // a discarded tracker can no longer clear this entity's references.
            set
            {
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

        /// <summary>
        /// On a change to Deleted both navigation references are cleared, removing this entry from
        /// the Documento and Formulario collections.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// When the tracker raising the event moves to Deleted, this entry is marked deleted as
        /// well.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
    
        #endregion
        #region Association Fixup
    
        /// <summary>
        /// Moves this entry from the previous Documento's Formularios to the new one's and copies
        /// the key; it returns at once while deserializing, because the serialized collections
        /// already contain the entry.
        /// </summary>
        private void FixupDocumento(Documento previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Formularios.Contains(this))
            {
                previousValue.Formularios.Remove(this);
            }
    
            if (Documento != null)
            {
                // The Contains check keeps the entry from appearing twice in Documento.Formularios
                // when the collection already holds it.
                if (!Documento.Formularios.Contains(this))
                {
                    Documento.Formularios.Add(this);
                }
                // The copied key equals the new Documento's own IDDocumento, so the IDDocumento
                // setter keeps the reference instead of dropping it.
                IDDocumento = Documento.IDDocumento;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // A reference set back to its recorded original removes the entry, so undoing a
                // change leaves no original value behind; any other change records the previous
                // reference.
                if (ChangeTracker.OriginalValues.ContainsKey("Documento")
                    && (ChangeTracker.OriginalValues["Documento"] == Documento))
                {
                    ChangeTracker.OriginalValues.Remove("Documento");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Documento", previousValue);
                }
                // A newly linked Documento that is not yet tracking starts tracking, so edits on
                // both ends are recorded.
                if (Documento != null && !Documento.ChangeTracker.ChangeTrackingEnabled)
                {
                    Documento.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Works like FixupDocumento for the Formulario link, but the key copied into IDFormulario
        /// is the formulario's IDImpresora. With skipKeys false, as in the Formulario setter,
        /// clearing the link also sets IDFormulario to null; with true the key is left as it is.
        /// </summary>
        private void FixupFormulario(FormularioNumerador previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // The entry is removed only if the previous formulario still lists it, so a collection
            // already changed elsewhere is not touched.
            if (previousValue != null && previousValue.DocumentosFormularios.Contains(this))
            {
                previousValue.DocumentosFormularios.Remove(this);
            }
    
            if (Formulario != null)
            {
                if (!Formulario.DocumentosFormularios.Contains(this))
                {
                    Formulario.DocumentosFormularios.Add(this);
                }
                IDFormulario = Formulario.IDImpresora;
            }
            else if (!skipKeys)
            {
                IDFormulario = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Same undo detection as for Documento: returning to the original reference drops
                // the recorded entry, any other change records the previous formulario.
                if (ChangeTracker.OriginalValues.ContainsKey("Formulario")
                    && (ChangeTracker.OriginalValues["Formulario"] == Formulario))
                {
                    ChangeTracker.OriginalValues.Remove("Formulario");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Formulario", previousValue);
                }
                // A linked formulario that is not yet tracking is started, so changes made through
                // it are recorded.
                if (Formulario != null && !Formulario.ChangeTracker.ChangeTrackingEnabled)
                {
                    Formulario.StartTracking();
                }
            }
        }

        #endregion
    
        #region DeserializationMethods

        /// <summary>
        /// True only between the two serialization callbacks below; setters and fixups read it to
        /// leave a half-filled graph alone.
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
            // Tracking is enabled only after every member is filled, so the values set by the
            // serializer are not recorded as changes.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        #endregion

        #region NavigationPropertyClearers

        /// <summary>
        /// Both references are cleared through their setters, so both fixups run: the entry leaves
        /// both collections and IDFormulario becomes null, while IDDocumento keeps its value.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Documento = null;
            Formulario = null;
        }
    
        #endregion

        #endregion

        #region Methods

        #region STEntity
        /// <summary>
        /// Example: ID 42 hashes to 42; an entry with ID 0 or less uses the default object hash.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0)
                return (int)ID;
            else
                return base.GetHashCode();
        }

        /// <summary>
        /// The checks run in order and the first failure throws. Example: IDDocumento 0 with no
        /// Documento throws for Documento even if NroHoja is also 0; a SeriePreImp of "" passes,
        /// only null is rejected.
        /// </summary>
        public virtual void Validate()
        {
            if(IDDocumento == 0 && Documento == null)
                throw new InvalidPropertyValueException(this, "Documento");

            if(NroHoja == 0)
                throw new InvalidPropertyValueException(this, "NroHoja");

            if (SeriePreImp == null)
                throw new InvalidPropertyValueException(this, "SeriePreImp");

        }
        /// <summary>
        /// No unique constraints are reported; callers get null, not an empty list.
        /// </summary>
        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return null;
        }

        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }

        /// <summary>
        /// Example: SeriePreImp "A" with NumeroPreImp 15 gives "A-15"; a null or empty series gives
        /// "" whatever the number.
        /// </summary>
        public string SerieYNroPreimpreso
        {
            get
            {

                return string.IsNullOrEmpty(SeriePreImp) ? "" : $"{SeriePreImp}-{NumeroPreImp}";
            }
        }

        /// <summary>
        /// Example: "A-15 (2)" for NroVia 2; with no series the result is " (2)".
        /// </summary>
        public override string ToString()
        {
            return SerieYNroPreimpreso + " (" + NroVia.ToString() + ")";
        }


        #endregion
        #endregion
    }
}
