/*
 * Represents one data-contract entity row that tracks its own changes: a long key, numeric and
 * text columns, audit columns, six spare Dato slots and references to six related entities. Each
 * scalar setter ignores equal values, hands the previous value to the change tracker before
 * overwriting it, then raises PropertyChanged and moves the tracked state to Modified unless the
 * entity is Added or Deleted. Navigation setters copy the related object's key into the matching
 * foreign-key property and start tracking on a related object that is not yet tracked. The tracker
 * is created on first access, a move to Deleted clears some references, and finishing
 * deserialization switches tracking on.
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
    /// Entidad self-tracking de DocumentoFormularioOtrosSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class DocumentoFormularioOtros : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Backing field for the key; the ID property reads it and GetHashCode derives the hash
        /// from it.
        /// </summary>
        long _iDDocumentoFormularioOtros;
        long _iDTipoDocumento;
        double _cantidad;
        long? _iDCliente;
        string _detalle;
        long _iDSucursal;
        long _iDFormularioNumerador;
        string _formularioSerie;
        long _formularioNumero;
        string _documentoSerie;
        long _documentoNumero;
        bool _activeForReplication;
        long _usrCreacion;
        long? _iDArqueoApertura;
        DateTime _fechaCreacion;
        long? _usrModificacion;
        DateTime? _fechaModificacion;
        byte[] _rowVersion;
        double? _dato1;
        double? _dato2;
        double? _dato3;
        string _dato4;
        string _dato5;
        string _dato6;
        long? _iDPos;
        ArqueoCaja _arqueoApertura;
        Cliente _cliente;
        POS _pOS;
        TipoDocumento _tipoDocumento;
        FormularioNumerador _formularioNumerador;
        Sucursal _sucursal;

        /// <summary>
        /// Read-only shortcut to the key value, and the value that the navigation setters of
        /// related entities read when they copy this entity's key.
        /// </summary>
        public long ID { get { return _iDDocumentoFormularioOtros; } }
        /// <summary>
        /// Static and instance forms return the same key property name, so callers with only the
        /// type and callers with an instance get identical text.
        /// </summary>
        public static string StaticIDPropertyName { get { return "IDDocumentoFormularioOtros"; } }
        public string IDPropertyName { get { return "IDDocumentoFormularioOtros"; } }
        /// <summary>
        /// True for both forms because the key is the single IDDocumentoFormularioOtros column.
        /// </summary>
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDDocumentoFormularioOtros
        {
            get { return _iDDocumentoFormularioOtros; }
            set
            {
                if (_iDDocumentoFormularioOtros != value)
                {
                    // Changing the key is allowed only while tracking is off or the entity is
                    // still Added, since a saved row's key identifies it; setting the same value
                    // never reaches this check.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDDocumentoFormularioOtros' is part of the object's key and cannot be changed.");
                    _iDDocumentoFormularioOtros = value;
                    OnPropertyChanged("IDDocumentoFormularioOtros");
                }
            }
        }

        [DataMember]
        public long IDTipoDocumento
        {
            get { return _iDTipoDocumento; }
            set
            {
                if (_iDTipoDocumento != value)
                {
                    // The old value is recorded before the field is overwritten so the tracker
                    // sees the value being replaced; every scalar setter below keeps this order.
                    ChangeTracker.RecordOriginalValue("IDTipoDocumento", _iDTipoDocumento);
                    _iDTipoDocumento = value;
                    OnPropertyChanged("IDTipoDocumento");
                }
            }
        }

        [DataMember]
        public double Cantidad
        {
            get { return _cantidad; }
            set
            {
                // Doubles compare with !=, so assigning NaN over NaN still counts as a change and
                // is recorded each time.
                if (_cantidad != value)
                {
                    ChangeTracker.RecordOriginalValue("Cantidad", _cantidad);
                    _cantidad = value;
                    OnPropertyChanged("Cantidad");
                }
            }
        }

        [DataMember]
        public long? IDCliente
        {
            get { return _iDCliente; }
            set
            {
                // Lifted comparison on long?: null to null is no change, while null to 0 is a
                // change.
                if (_iDCliente != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCliente", _iDCliente);
                    _iDCliente = value;
                    OnPropertyChanged("IDCliente");
                }
            }
        }

        [DataMember]
        public string Detalle
        {
            get { return _detalle; }
            set
            {
                // String != compares contents, so assigning an equal but separate string is
                // ignored.
                if (_detalle != value)
                {
                    ChangeTracker.RecordOriginalValue("Detalle", _detalle);
                    _detalle = value;
                    OnPropertyChanged("Detalle");
                }
            }
        }

        [DataMember]
        public long IDSucursal
        {
            get { return _iDSucursal; }
            set
            {
                if (_iDSucursal != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursal", _iDSucursal);
                    _iDSucursal = value;
                    OnPropertyChanged("IDSucursal");
                }
            }
        }

        [DataMember]
        public long IDFormularioNumerador
        {
            get { return _iDFormularioNumerador; }
            set
            {
                if (_iDFormularioNumerador != value)
                {
                    ChangeTracker.RecordOriginalValue("IDFormularioNumerador", _iDFormularioNumerador);
                    _iDFormularioNumerador = value;
                    OnPropertyChanged("IDFormularioNumerador");
                }
            }
        }

        [DataMember]
        public string FormularioSerie
        {
            get { return _formularioSerie; }
            set
            {
                if (_formularioSerie != value)
                {
                    ChangeTracker.RecordOriginalValue("FormularioSerie", _formularioSerie);
                    _formularioSerie = value;
                    OnPropertyChanged("FormularioSerie");
                }
            }
        }

        [DataMember]
        public long FormularioNumero
        {
            get { return _formularioNumero; }
            set
            {
                if (_formularioNumero != value)
                {
                    ChangeTracker.RecordOriginalValue("FormularioNumero", _formularioNumero);
                    _formularioNumero = value;
                    OnPropertyChanged("FormularioNumero");
                }
            }
        }

        [DataMember]
        public string DocumentoSerie
        {
            get { return _documentoSerie; }
            set
            {
                if (_documentoSerie != value)
                {
                    ChangeTracker.RecordOriginalValue("DocumentoSerie", _documentoSerie);
                    _documentoSerie = value;
                    OnPropertyChanged("DocumentoSerie");
                }
            }
        }

        [DataMember]
        public long DocumentoNumero
        {
            get { return _documentoNumero; }
            set
            {
                if (_documentoNumero != value)
                {
                    ChangeTracker.RecordOriginalValue("DocumentoNumero", _documentoNumero);
                    _documentoNumero = value;
                    OnPropertyChanged("DocumentoNumero");
                }
            }
        }

        [DataMember]
        public bool ActiveForReplication
        {
            get { return _activeForReplication; }
            set
            {
                if (_activeForReplication != value)
                {
                    ChangeTracker.RecordOriginalValue("ActiveForReplication", _activeForReplication);
                    _activeForReplication = value;
                    OnPropertyChanged("ActiveForReplication");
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
        public long? IDArqueoApertura
        {
            get { return _iDArqueoApertura; }
            set
            {
                if (_iDArqueoApertura != value)
                {
                    ChangeTracker.RecordOriginalValue("IDArqueoApertura", _iDArqueoApertura);
                    _iDArqueoApertura = value;
                    OnPropertyChanged("IDArqueoApertura");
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
                // Arrays compare by reference here, so a new array with the same bytes still
                // counts as a change and is recorded, while editing the existing array in place
                // raises nothing.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }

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

        [DataMember]
        public long? IDPos
        {
            get { return _iDPos; }
            set
            {
                if (_iDPos != value)
                {
                    ChangeTracker.RecordOriginalValue("IDPos", _iDPos);
                    _iDPos = value;
                    OnPropertyChanged("IDPos");
                }
            }
        }
        #endregion

        #region Navigation Properties
        [DataMember]
        public ArqueoCaja ArqueoApertura
        {
            get { return _arqueoApertura; }
            set
            {
                // Reference comparison: replacing an object with a different instance that is
                // equal by key still runs the full setter.
                if (!ReferenceEquals(_arqueoApertura, value))
                {
                    ChangeTracker.RecordOriginalValue("ArqueoApertura", _arqueoApertura);
                    _arqueoApertura = value;
                    // Clearing this reference also clears IDArqueoApertura; the key is copied
                    // through the public setter, so it is recorded and can mark the entity
                    // Modified.
                    IDArqueoApertura = value == null ? (long?)null : value.ID;
                    // A related object attached while this entity is tracked gets tracking
                    // started, so later edits to it are recorded as well.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("ArqueoApertura");
                }
            }
        }

        [DataMember]
        public Cliente Cliente
        {
            get { return _cliente; }
            set
            {
                if (!ReferenceEquals(_cliente, value))
                {
                    ChangeTracker.RecordOriginalValue("Cliente", _cliente);
                    _cliente = value;
                    // Only a non-null Cliente writes IDCliente; setting the reference to null
                    // leaves the previous IDCliente in place.
                    if (value != null)
                        IDCliente = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("Cliente");
                }
            }
        }

        [DataMember]
        public POS POS
        {
            get { return _pOS; }
            set
            {
                // POS changes only the reference; IDPos is not written by this setter and must be
                // set on its own.
                if (!ReferenceEquals(_pOS, value))
                {
                    ChangeTracker.RecordOriginalValue("POS", _pOS);
                    _pOS = value;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("POS");
                }
            }
        }

        [DataMember]
        public TipoDocumento TipoDocumento
        {
            get { return _tipoDocumento; }
            set
            {
                if (!ReferenceEquals(_tipoDocumento, value))
                {
                    ChangeTracker.RecordOriginalValue("TipoDocumento", _tipoDocumento);
                    _tipoDocumento = value;
                    // As with Cliente, null leaves IDTipoDocumento unchanged.
                    if (value != null)
                        IDTipoDocumento = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("TipoDocumento");
                }
            }
        }

        [DataMember]
        public FormularioNumerador FormularioNumerador
        {
            get { return _formularioNumerador; }
            set
            {
                if (!ReferenceEquals(_formularioNumerador, value))
                {
                    ChangeTracker.RecordOriginalValue("FormularioNumerador", _formularioNumerador);
                    _formularioNumerador = value;
                    if (value != null)
                    {
                        IDFormularioNumerador = value.IDImpresora;
                    }
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("FormularioNumerador");
                }
            }
        }

        [DataMember]
        public Sucursal Sucursal
        {
            get { return _sucursal; }
            set
            {
                if (!ReferenceEquals(_sucursal, value))
                {
                    ChangeTracker.RecordOriginalValue("Sucursal", _sucursal);
                    _sucursal = value;
                    if (value != null)
                    {
                        // The key comes from the related object's IDSucursal property, not from
                        // ID; null leaves IDSucursal unchanged.
                        IDSucursal = value.IDSucursal;
                    }
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("Sucursal");
                }
            }
        }
        #endregion

        #region ChangeTracking
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted states are kept, so editing a new row does not turn it into an
            // update and a deleted row stays deleted; any other state becomes Modified.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises the notification without touching the state; a navigation setter affects the
        /// state only through the foreign-key setter it calls.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Explicit implementation: subscribers must go through the INotifyPropertyChanged
        /// interface, and both handlers above invoke the private delegate only when one is
        /// attached.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        event PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Created on first read of ChangeTracker, or supplied through its setter or by
        /// deserialization.
        /// </summary>
        ObjectChangeTracker _changeTracker;

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Lazy creation subscribes the deletion handler at once, so a fresh tracker still
                // clears references on delete.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The handler is moved from the old tracker to the new one, so only the current
                // tracker triggers ClearNavigationProperties.
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Reacts before the state change completes and only when the target is Deleted; other
            // transitions do nothing here.
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        /// <summary>
        /// Set only by the two serialization callbacks; true between the start and end of
        /// deserialization for code that needs to tell those assignments apart.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Runs before the serializer assigns the DataMember properties, so the flag is already
            // up while their setters run.
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Tracking is turned on only after all members are restored, so the values assigned
            // during deserialization pass through the setters before tracking starts.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Sets ArqueoApertura, Cliente, POS and TipoDocumento to null through their setters; of
        /// the matching keys only IDArqueoApertura becomes null, while IDCliente and
        /// IDTipoDocumento keep their values, and IDPos is untouched.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            ArqueoApertura = null;
            Cliente = null;
            POS = null;
            TipoDocumento = null;
        }
        #endregion

        public override int GetHashCode()
        {
            // A positive key becomes the hash, e.g. ID 42 gives 42; 0 or a negative key falls back
            // to the object's default hash, so the hash differs before and after a positive key is
            // assigned. The cast keeps only the low 32 bits when unchecked.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            // Equality is delegated entirely to IsEntityEqual.
            return this.IsEntityEqual(o);
        }

        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // Returns a new empty list on each call, meaning no unique constraints beyond the key
            // unless an override adds them.
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// Does nothing here; overrides supply checks.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
