/*
 * Holds one record with an original series and number, a comment, audit and spare data fields, and
 * links to four related entities, and keeps both in step with an ObjectChangeTracker. Scalar
 * setters act only on a real change: they record the old value, assign, then call
 * OnPropertyChanged, which also moves the tracker state to Modified. Foreign-key setters drop a
 * linked object whose key no longer matches. Navigation setters run a Fixup method that updates
 * the related entity's back-collection, copies its key and records the original reference. While a
 * serializer fills the object, IsDeserializing turns all of this off until OnDeserializedMethod
 * re-enables tracking.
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
    // AnulacionFormulario
    [DataContract(IsReference = true)]
    [KnownType(typeof(MotivoReimpresionDocumento))]
    [KnownType(typeof(POS))]
    [KnownType(typeof(ArqueoCaja))]
    [KnownType(typeof(FormularioNumerador))]
    public class AnulacionFormulario : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties

        /// <summary>
        /// Read-only view of the key. Together with IDPropertyName and HasOnePropertyID it lets
        /// generic code reach the key without knowing its property name. The static twins give the
        /// same constants at type level.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDAnulacionFormulario; }
        }

        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDAnulacionFormulario"; }
        }

        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDAnulacionFormulario"; }
        }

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
        public long IDAnulacionFormulario
        {
            get { return _iDAnulacionFormulario; }
            set
            {
                if (_iDAnulacionFormulario != value)
                {
                    // The key is locked once tracking is on, unless the entity is still Added. For
                    // example, a tracked Unchanged entity whose key goes from 5 to 6 throws, while
                    // a freshly added one may take any key. An entity that is not tracked can
                    // always be rekeyed.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDAnulacionFormulario' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDAnulacionFormulario = value;
                    OnPropertyChanged("IDAnulacionFormulario");
                }
            }
        }
        private long _iDAnulacionFormulario;

        [DataMember]
        public System.DateTime FechaHora
        {
            get { return _fechaHora; }
            set
            {
                if (_fechaHora != value)
                {
                    // The old value is recorded before the field is overwritten, so the tracker
                    // holds the value from before this edit. Assigning an equal value skips
                    // recording and notification, so the entity is not marked Modified.
                    ChangeTracker.RecordOriginalValue("FechaHora", _fechaHora);
                    _fechaHora = value;
                    OnPropertyChanged("FechaHora");
                }
            }
        }
        private System.DateTime _fechaHora;

        [DataMember]
        public string SeriePreImpOriginal
        {
            get { return _seriePreImpOriginal; }
            set
            {
                if (_seriePreImpOriginal != value)
                {
                    ChangeTracker.RecordOriginalValue("SeriePreImpOriginal", _seriePreImpOriginal);
                    _seriePreImpOriginal = value;
                    OnPropertyChanged("SeriePreImpOriginal");
                }
            }
        }
        private string _seriePreImpOriginal;

        [DataMember]
        public long NumeroPreImpOriginal
        {
            get { return _numeroPreImpOriginal; }
            set
            {
                if (_numeroPreImpOriginal != value)
                {
                    ChangeTracker.RecordOriginalValue("NumeroPreImpOriginal", _numeroPreImpOriginal);
                    _numeroPreImpOriginal = value;
                    OnPropertyChanged("NumeroPreImpOriginal");
                }
            }
        }
        private long _numeroPreImpOriginal;

        [DataMember]
        public long IDMotivoReimpresionDocumento
        {
            get { return _iDMotivoReimpresionDocumento; }
            set
            {
                if (_iDMotivoReimpresionDocumento != value)
                {
                    ChangeTracker.RecordOriginalValue("IDMotivoReimpresionDocumento", _iDMotivoReimpresionDocumento);
                    // While a serializer populates the object, scalars and references arrive in
                    // arbitrary order. Clearing the reference here would discard a navigation
                    // property that was already deserialized.
                    if (!IsDeserializing)
                    {
                        if (MotivoReimpresionDocumento != null && MotivoReimpresionDocumento.IDMotivoReimpDoc != value)
                        {
                            // Nulling the reference runs FixupMotivoReimpresionDocumento, which
                            // takes this entity out of the old object's AnulacionesFormularios.
                            // That fixup has no branch that clears the key, so the new value
                            // assigned below is kept.
                            MotivoReimpresionDocumento = null;
                        }
                    }
                    _iDMotivoReimpresionDocumento = value;
                    OnPropertyChanged("IDMotivoReimpresionDocumento");
                }
            }
        }
        private long _iDMotivoReimpresionDocumento;

        [DataMember]
        public string Comentario
        {
            get { return _comentario; }
            set
            {
                if (_comentario != value)
                {
                    ChangeTracker.RecordOriginalValue("Comentario", _comentario);
                    _comentario = value;
                    OnPropertyChanged("Comentario");
                }
            }
        }
        private string _comentario;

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
        private Nullable<System.DateTime> _fechaModificacion;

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
        private Nullable<double> _dato1;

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
        private Nullable<double> _dato2;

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
                // A byte array is compared by reference, so a new array with identical contents
                // still counts as a change and is recorded.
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
        public long IDPOS
        {
            get { return _iDPOS; }
            set
            {
                if (_iDPOS != value)
                {
                    ChangeTracker.RecordOriginalValue("IDPOS", _iDPOS);
                    if (!IsDeserializing)
                    {
                        // Same rule as for the reason key: a POS object with a different IDPOS is
                        // detached before the new key is stored.
                        if (POS != null && POS.IDPOS != value)
                        {
                            POS = null;
                        }
                    }
                    _iDPOS = value;
                    OnPropertyChanged("IDPOS");
                }
            }
        }
        private long _iDPOS;

        [DataMember]
        public long? IDArqueoApertura
        {
            get { return _iDArqueoApertura; }
            set
            {
                if (_iDArqueoApertura != value)
                {
                    ChangeTracker.RecordOriginalValue("IDArqueoApertura", _iDArqueoApertura);
                    if (!IsDeserializing)
                    {
                        // Nulling the reference re-enters this setter through FixupArqueoApertura,
                        // which sets the key to null. Trace with a linked object keyed 5 and a new
                        // value of 7: the reference is cleared, the fixup sets the key to null
                        // (recorded and notified), control returns here, and the assignment below
                        // stores 7. So the stored key ends as the requested value, and the entity
                        // is no longer linked.
                        if (ArqueoApertura != null && ArqueoApertura.IDArqueoCaja != value)
                        {
                            ArqueoApertura = null;
                        }
                    }
                    _iDArqueoApertura = value;
                    OnPropertyChanged("IDArqueoApertura");
                }
            }
        }
        private Nullable<long> _iDArqueoApertura;

        [DataMember]
        public long? IDFormulario
        {
            get { return _iDFormulario; }
            set
            {
                if (_iDFormulario != value)
                {
                    ChangeTracker.RecordOriginalValue("IDFormulario", _iDFormulario);
                    // Follows the same pattern as IDArqueoApertura. Clearing Formulario re-enters
                    // this setter as null through FixupFormulario, and the outer assignment below
                    // then stores the requested value.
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

        #endregion Primitive Properties

        #region Complex Properties

        #endregion Complex Properties

        #region Navigation Properties

        [DataMember]
        public MileLio.Entities.MotivoReimpresionDocumento MotivoReimpresionDocumento
        {
            get { return _motivoReimpresionDocumento; }
            set
            {
                // Identity, not Equals, decides whether anything happens. Two distinct instances
                // with the same key still count as a change and run the fixup.
                if (!ReferenceEquals(_motivoReimpresionDocumento, value))
                {
                    MileLio.Entities.MotivoReimpresionDocumento previousValue = null;
                    // When the tracker's ManualPropertySet flag is on, only the field is assigned:
                    // no fixup, no back-collection update, no key copy and no notification.
                    if (!ChangeTracker.ManualPropertySet) previousValue = _motivoReimpresionDocumento;
                    _motivoReimpresionDocumento = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // The field must already hold the new value, because the fixup reads the
                        // property to find the new side of the relationship.
                        FixupMotivoReimpresionDocumento(previousValue);
                        OnNavigationPropertyChanged("MotivoReimpresionDocumento");
                    }
                }
            }
        }
        private MileLio.Entities.MotivoReimpresionDocumento _motivoReimpresionDocumento;

        [DataMember]
        public MileLio.Entities.POS POS
        {
            get { return _pOS; }
            set
            {
                if (!ReferenceEquals(_pOS, value))
                {
                    MileLio.Entities.POS previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _pOS;
                    _pOS = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupPOS(previousValue);
                        OnNavigationPropertyChanged("POS");
                    }
                }
            }
        }
        private MileLio.Entities.POS _pOS;

        [DataMember]
        public MileLio.Entities.ArqueoCaja ArqueoApertura
        {
            get { return _arqueoApertura; }
            set
            {
                if (!ReferenceEquals(_arqueoApertura, value))
                {
                    MileLio.Entities.ArqueoCaja previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _arqueoApertura;
                    _arqueoApertura = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupArqueoApertura(previousValue);
                        OnNavigationPropertyChanged("ArqueoApertura");
                    }
                }
            }
        }
        private MileLio.Entities.ArqueoCaja _arqueoApertura;

        [DataMember]
        public MileLio.Entities.FormularioNumerador Formulario
        {
            get { return _formulario; }
            set
            {
                if (!ReferenceEquals(_formulario, value))
                {
                    MileLio.Entities.FormularioNumerador previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _formulario;
                    _formulario = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupFormulario(previousValue);
                        OnNavigationPropertyChanged("Formulario");
                    }
                }
            }
        }
        private MileLio.Entities.FormularioNumerador _formulario;

        #endregion Navigation Properties

        #region ChangeTracking

        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted states are kept as they are, so editing a new entity does not turn
            // it into Modified. This runs even when ChangeTrackingEnabled is false, so any scalar
            // change on an Unchanged entity marks it Modified.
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
        /// Navigation changes only notify and never touch the state. The entity becomes Modified
        /// only if the fixup actually changes a foreign-key scalar.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Implemented explicitly, so subscribers must go through the INotifyPropertyChanged
        /// interface. Both notify methods raise the same private event.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // The tracker is created on first access, and the state-change handler is attached
                // at the same time. Every path that reads ChangeTracker therefore gets a tracker
                // wired to this entity.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // When the tracker is replaced (for example by the serializer through this
                // DataMember), the handler moves from the old tracker to the new one. State
                // changes on a discarded tracker then no longer clear this entity's links.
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

        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // On a move to Deleted, every navigation property is cleared. Through the fixups, this
            // entity drops out of all four related back-collections.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Marks this entity deleted when the sender it is subscribed to moves to Deleted.
            // Nothing in this class subscribes it; any wiring must happen elsewhere.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// Raised between the serializer callbacks below. The foreign-key setters and every Fixup
        /// method check it to skip relationship work.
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
            // An object that comes out of deserialization is always tracked from then on, even if
            // tracking was off when it was serialized.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // Each assignment runs its fixup. ArqueoApertura and Formulario also have their
            // nullable keys set to null. The reason and POS keys are non-nullable and keep their
            // values.
            MotivoReimpresionDocumento = null;
            POS = null;
            ArqueoApertura = null;
            Formulario = null;
        }
        #endregion

        #region Association Fixup

        private void FixupMotivoReimpresionDocumento(MotivoReimpresionDocumento previousValue)
        {
            // During deserialization, the back-collections and keys come from the serialized graph
            // itself, which DataContract(IsReference = true) keeps as shared references.
            if (IsDeserializing)
            {
                return;
            }

            // Removes this entity from the previous reason's collection, so the old side no longer
            // lists it.
            if (previousValue != null && previousValue.AnulacionesFormularios.Contains(this))
            {
                previousValue.AnulacionesFormularios.Remove(this);
            }

            if (MotivoReimpresionDocumento != null)
            {
                // The Contains check keeps the collection free of duplicates when the fixup runs
                // more than once for the same pair.
                if (!MotivoReimpresionDocumento.AnulacionesFormularios.Contains(this))
                {
                    MotivoReimpresionDocumento.AnulacionesFormularios.Add(this);
                }
                // Copies the related object's key into the scalar, going through its setter so the
                // change is recorded and the state becomes Modified.
                if (IDMotivoReimpresionDocumento != MotivoReimpresionDocumento.IDMotivoReimpDoc)
                {
                    IDMotivoReimpresionDocumento = MotivoReimpresionDocumento.IDMotivoReimpDoc;
                }
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the stored original reference equals the current one, the edit was undone and
                // the entry is dropped. For example, changing A to B records A; changing back to A
                // finds A stored and removes it, leaving no pending change. Otherwise the previous
                // reference is recorded.
                if (ChangeTracker.OriginalValues.ContainsKey("MotivoReimpresionDocumento")
                    && (ChangeTracker.OriginalValues["MotivoReimpresionDocumento"] == MotivoReimpresionDocumento))
                {
                    ChangeTracker.OriginalValues.Remove("MotivoReimpresionDocumento");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("MotivoReimpresionDocumento", previousValue);
                }
                if (MotivoReimpresionDocumento != null && !MotivoReimpresionDocumento.ChangeTracker.ChangeTrackingEnabled)
                {
                    // A related object whose tracker is not enabled has StartTracking called on
                    // it, bringing it into tracking along with this entity.
                    MotivoReimpresionDocumento.StartTracking();
                }
            }
        }

        private void FixupPOS(POS previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            // Same steps as the reason fixup, applied to POS.AnulacionesFormularios and the IDPOS
            // key.
            if (previousValue != null && previousValue.AnulacionesFormularios.Contains(this))
            {
                previousValue.AnulacionesFormularios.Remove(this);
            }

            if (POS != null)
            {
                if (!POS.AnulacionesFormularios.Contains(this))
                {
                    POS.AnulacionesFormularios.Add(this);
                }
                if (IDPOS != POS.IDPOS)
                {
                    IDPOS = POS.IDPOS;
                }
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("POS")
                    && (ChangeTracker.OriginalValues["POS"] == POS))
                {
                    ChangeTracker.OriginalValues.Remove("POS");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("POS", previousValue);
                }
                if (POS != null && !POS.ChangeTracker.ChangeTrackingEnabled)
                {
                    POS.StartTracking();
                }
            }
        }

        /// <summary>
        /// The skipKeys default is false, and the only caller in this class passes none, so a null
        /// reference always nulls IDArqueoApertura here. The related object keeps this entity in
        /// its AnulacionesApertura collection.
        /// </summary>
        private void FixupArqueoApertura(ArqueoCaja previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.AnulacionesApertura.Contains(this))
            {
                previousValue.AnulacionesApertura.Remove(this);
            }

            if (ArqueoApertura != null)
            {
                if (!ArqueoApertura.AnulacionesApertura.Contains(this))
                {
                    ArqueoApertura.AnulacionesApertura.Add(this);
                }
                if (IDArqueoApertura != ArqueoApertura.IDArqueoCaja)
                {
                    IDArqueoApertura = ArqueoApertura.IDArqueoCaja;
                }
            }
            else if (!skipKeys)
            {
                // Runs when the reference becomes null. The IDArqueoApertura setter is re-entered
                // with the reference already null, so it only records and notifies.
                IDArqueoApertura = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("ArqueoApertura")
                    && (ChangeTracker.OriginalValues["ArqueoApertura"] == ArqueoApertura))
                {
                    ChangeTracker.OriginalValues.Remove("ArqueoApertura");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ArqueoApertura", previousValue);
                }
                if (ArqueoApertura != null && !ArqueoApertura.ChangeTracker.ChangeTrackingEnabled)
                {
                    ArqueoApertura.StartTracking();
                }
            }
        }

        /// <summary>
        /// Mirrors FixupArqueoApertura for the Formulario link and its Anulaciones collection. With
        /// the default skipKeys, a null reference nulls IDFormulario.
        /// </summary>
        private void FixupFormulario(FormularioNumerador previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Anulaciones.Contains(this))
            {
                previousValue.Anulaciones.Remove(this);
            }

            if (Formulario != null)
            {
                if (!Formulario.Anulaciones.Contains(this))
                {
                    Formulario.Anulaciones.Add(this);
                }
                if (IDFormulario != Formulario.IDImpresora)
                {
                    IDFormulario = Formulario.IDImpresora;
                }
            }
            else if (!skipKeys)
            {
                IDFormulario = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Formulario")
                    && (ChangeTracker.OriginalValues["Formulario"] == Formulario))
                {
                    ChangeTracker.OriginalValues.Remove("Formulario");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Formulario", previousValue);
                }
                if (Formulario != null && !Formulario.ChangeTracker.ChangeTrackingEnabled)
                {
                    Formulario.StartTracking();
                }
            }
        }

        #endregion

        public override int GetHashCode()
        {
            // A positive key is truncated to int in the default unchecked context. For example,
            // 4294967297 hashes to 1, and keys that differ by a multiple of 2^32 collide. Before a
            // key is assigned, the hash is the object's base hash, so it changes once the ID is
            // set.
            if (this.ID > 0)
            {
                return (int)this.ID;
            }
            return base.GetHashCode();
        }

        public void Validate()
        {
            // Comentario is replaced by the TrimOrEmpty result before the blank check, so Validate
            // also rewrites the stored comment. A non-blank comment is required.
            this.Comentario = this.Comentario.TrimOrEmpty();
            if (this.Comentario.IsNullOrWhiteSpace()) { throw new InvalidPropertyValueException(this, "Comentario"); }

            //Si no se mando el ID del motivo de reimpresion, tiene que ir una referencia para poder crear el anclaje
            if (this.IDMotivoReimpresionDocumento == 0 && this.MotivoReimpresionDocumento == null)
            {
                // Throws when the reason has neither a nonzero key nor an attached object. For
                // example, an IDMotivoReimpresionDocumento of 0 with a null
                // MotivoReimpresionDocumento fails, while a key of 3 with no object passes.
                throw new InvalidPropertyValueException(this, "Motivo");
            }
        }

        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            List<UniqueConstraint> uniqueFields = new List<UniqueConstraint>();

            // Declares one constraint covering the original series, the original number and the
            // Formulario reference together. The leading null argument is passed as is.
            uniqueFields.Add(new UniqueConstraint<AnulacionFormulario>(null
                , x => x.SeriePreImpOriginal
                , x => x.NumeroPreImpOriginal
                , x => x.Formulario));

            return uniqueFields;
        }

        public override string ToString()
        {
            // The text form comes from Documento.GetSerieYNumero, built from the original series
            // and number only.
            return Documento.GetSerieYNumero(this.SeriePreImpOriginal, this.NumeroPreImpOriginal);
        }
    }
}
