/*
 * Holds one row of a form-control listing: branch, point of sale, document type, internal and
 * pre-printed series and number, lane, dates, reason and related IDs, with no single-column key.
 * Most setters guard key columns: once change tracking is enabled and the state is anything but
 * Added, changing them throws, while the other columns hand their previous value to
 * ChangeTracker.RecordOriginalValue. Every setter that changes a value calls OnPropertyChanged,
 * which moves the tracker to Modified and raises PropertyChanged. Display strings and the Modified
 * flag are computed on read and are not data members. The deserialization callbacks turn tracking
 * on only after members are restored.
 */
using System;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    // VWControlFormularios
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
    public class VWControlFormularios : IObjectWithChangeTracker, global::System.ComponentModel.INotifyPropertyChanged, ISTAuditableEntity
    {
        #region Primitive Properties

        /// <summary>
        /// Enum view over the integer column tTipoRegistro. Writes go through the tTipoRegistro
        /// setter, so its key guard and change notification apply here too. An integer with no
        /// matching enum member is cast without error and comes back as an undefined enum value.
        /// </summary>
        public TipoRegistroControl TipoRegistro
        {
            get
            {
                return (TipoRegistroControl)tTipoRegistro;
            }
            set
            {
                tTipoRegistro = (int)value;
            }
        }


        /// <summary>
        /// Has no setter and returns null, so this entity carries no row-version bytes.
        /// </summary>
        public byte[] RowVersion
        {
            get
            {
                return null;
            }
        }

        /// <summary> Usuario que creo el movimiento.</summary>
        public long UsrCreacion { get; set; }

        /// <summary> Usuario que realizo la ultima modificacion.</summary>
        public long? UsrModificacion { get; set; }

        /// <summary> Fecha de creacion del movimiento.</summary>
        public DateTime FechaCreacion { get; set; }


        /// <summary> Fecha de la ultima modificacion.</summary>
        public DateTime? FechaModificacion { get; set; }
        #endregion

        #region propiedades que no se persisten
        /// <summary>
        /// Empty string when SerieInterna is null or whitespace; otherwise the series and
        /// NumeroInterno go to Documento.GetSerieYNumero. Example: SerieInterna "  " with
        /// NumeroInterno 15 gives "", because the number is ignored without a series.
        /// </summary>
        public string SerieYNumeroInterno
        {
            get { return (!StringUtils.IsNullOrWhiteSpace(SerieInterna) ? Documento.GetSerieYNumero(SerieInterna, NumeroInterno) : ""); }
        }

        /// <summary>
        /// Same rule as SerieYNumeroInterno, applied to SeriePreImpresa and NumeroPreImpreso.
        /// </summary>
        public string SerieYNumeroPreImpreso
        {
            get { return (!StringUtils.IsNullOrWhiteSpace(SeriePreImpresa) ? Documento.GetSerieYNumero(SeriePreImpresa, NumeroPreImpreso) : ""); }
        }

        /// <summary>
        /// POSNumero 3 with POSDescripcion "Caja" gives "3 - Caja". A null description gives "3 -
        /// ", because string concatenation treats null as empty.
        /// </summary>
        public string POSNombre { get { return POSNumero.ToString() + " - " + POSDescripcion; } }

        /// <summary>
        /// Zero means no lane and shows as an empty string. Lane 2 shows as "2".
        /// </summary>
        public string NumeroViaStr { get { return NumeroVia == 0 ? "" : NumeroVia.ToString(); } }

        /// <summary>
        /// Single-line summary built only from the derived strings and names. Calling it neither
        /// reads nor changes the tracker state.
        /// </summary>
        public override string ToString()
        {
            return "PreImpreso: " + this.SerieYNumeroPreImpreso + ", Interno: " + this.SerieYNumeroInterno + ", TipoDoc:" + this.TipoDocumentoNombre + ", Sucursal: " + this.SucursalNombre + ", POS: " + this.POSNombre;
        }
        /// <summary>
        /// Plain auto-property without DataMember, so DataContract serialization skips it. Setting
        /// it raises no PropertyChanged and leaves the tracker state alone.
        /// </summary>
        public Boolean Selected { get; set; }

        /// <summary>
        /// Snapshot values that Modified compares against. Nothing in this class assigns them, so
        /// they hold whatever a caller copied in, or null and 0 by default.
        /// </summary>
        public string SeriePreImpresaOriginal { get; set; }
        public long NumeroPreImpresoOriginal { get; set; }
        public DateTime? FechaImpresionOriginal { get; set; }

        /// <summary>
        /// Compares the three pre-printed fields with their snapshots and ignores
        /// ChangeTracker.State.
        /// </summary>
        public Boolean Modified
        {
            get
            {
                // String != compares text by value. For DateTime?, null equals null and null
                // differs from any date. Example: NumeroPreImpreso 120 against an original of 119
                // gives true even if the series and dates match.
                return this.SeriePreImpresa != SeriePreImpresaOriginal || this.NumeroPreImpreso != NumeroPreImpresoOriginal || this.FechaImpresion != FechaImpresionOriginal;
            }
        }


        #endregion

        #region Primary Key
        // Como esta en EF, o sea escrita a mano
        [global::System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public long ID
        {
            // The key is spread over several columns, so any read of ID throws
            // ErrorDeProgramacionException. The attribute keeps serializers from reading it.
            get
            {
                throw new Commons.Exceptions.ErrorDeProgramacionException("La entidad 'VWControlFormularios' tiene una clave compuesta, y por lo tanto no se puede llamar a la propiedad 'ID'");
            }
        }
        // Como esta en EF, o sea escrita a mano
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public static bool StaticHasOnePropertyID
        {
            // Always false, telling generic callers to use the composite key columns instead of
            // ID.
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Instance counterpart of StaticHasOnePropertyID, also always false.
        /// </summary>
        public bool HasOnePropertyID
        {
            get
            {
                return false;
            }
        }
        // Como esta en EF, o sea escrita a mano
        public string IDPropertyName
        {
            // Throws for the same reason as ID, because no single property name identifies the
            // row.
            get
            {
                throw new Commons.Exceptions.ErrorDeProgramacionException("La entidad 'VWControlFormularios' tiene una clave compuesta, y por lo tanto no se puede llamar a 'IDPropertyName'");
            }
        }
        #endregion

        #region Primitive Properties
        /// <summary>
        /// Backing field for IDSucursal, one of the composite-key columns.
        /// </summary>
        private long _iDSucursal;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long IDSucursal
        {
            get
            {
                return _iDSucursal;
            }
            set
            {
                // Assigning the value already held does nothing: no guard check, no event and no
                // state change.
                if (_iDSucursal != value)
                {
                    // Reading ChangeTracker creates a tracker if none exists. With tracking off
                    // (for example, before OnDeserializedMethod enables it), or in the Added
                    // state, key columns may change. Otherwise the change is refused.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDSucursal' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDSucursal = value;
                    // Marks the tracker Modified unless it is Added or Deleted, and notifies
                    // subscribers.
                    this.OnPropertyChanged("IDSucursal");
                }
            }
        }


        /// <summary>
        /// A name column, but its setter uses the same key guard as the ID columns. String !=
        /// compares by value, so assigning equal text from another instance is not a change.
        /// </summary>
        private string _sucursalNombre;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SucursalNombre
        {
            get
            {
                return _sucursalNombre;
            }
            set
            {
                if (_sucursalNombre != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'SucursalNombre' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _sucursalNombre = value;
                    this.OnPropertyChanged("SucursalNombre");
                }
            }
        }


        /// <summary>
        /// Key-guarded like IDSucursal.
        /// </summary>
        private long _iDPOS;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long IDPOS
        {
            get
            {
                return _iDPOS;
            }
            set
            {
                if (_iDPOS != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDPOS' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDPOS = value;
                    this.OnPropertyChanged("IDPOS");
                }
            }
        }


        /// <summary>
        /// Key-guarded. POSNombre is derived from this value.
        /// </summary>
        private int _pOSNumero;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int POSNumero
        {
            get
            {
                return _pOSNumero;
            }
            set
            {
                if (_pOSNumero != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'POSNumero' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _pOSNumero = value;
                    OnPropertyChanged("POSNumero");
                }
            }
        }


        /// <summary>
        /// Not part of the key, so it can change in any tracker state.
        /// </summary>
        private string _pOSDescripcion;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string POSDescripcion
        {
            get
            {
                return _pOSDescripcion;
            }
            set
            {
                if (_pOSDescripcion != value)
                {
                    // Runs before the assignment, so the tracker receives the old value, not the
                    // new one.
                    this.ChangeTracker.RecordOriginalValue("POSDescripcion", _pOSDescripcion);

                    _pOSDescripcion = value;
                    OnPropertyChanged("POSDescripcion");
                }
            }
        }


        /// <summary>
        /// Key-guarded document-type id.
        /// </summary>
        private long _iDTipoDocumento;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long IDTipoDocumento
        {
            get
            {
                return _iDTipoDocumento;
            }
            set
            {
                if (_iDTipoDocumento != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDTipoDocumento' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDTipoDocumento = value;
                    OnPropertyChanged("IDTipoDocumento");
                }
            }
        }


        /// <summary>
        /// Non-key column. The previous name goes to RecordOriginalValue before it is replaced.
        /// </summary>
        private string _tipoDocumentoNombre;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TipoDocumentoNombre
        {
            get
            {
                return _tipoDocumentoNombre;
            }
            set
            {
                if (_tipoDocumentoNombre != value)
                {
                    this.ChangeTracker.RecordOriginalValue("TipoDocumentoNombre", _tipoDocumentoNombre);

                    _tipoDocumentoNombre = value;
                    OnPropertyChanged("TipoDocumentoNombre");
                }
            }
        }


        /// <summary>
        /// Key-guarded. A null or whitespace value makes SerieYNumeroInterno empty.
        /// </summary>
        private string _serieInterna;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SerieInterna
        {
            get
            {
                return _serieInterna;
            }
            set
            {
                if (_serieInterna != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'SerieInterna' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _serieInterna = value;
                    OnPropertyChanged("SerieInterna");
                }
            }
        }


        /// <summary>
        /// Key-guarded internal number.
        /// </summary>
        private long _numeroInterno;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long NumeroInterno
        {
            get
            {
                return _numeroInterno;
            }
            set
            {
                if (_numeroInterno != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'NumeroInterno' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _numeroInterno = value;
                    OnPropertyChanged("NumeroInterno");
                }
            }
        }


        /// <summary>
        /// Key-guarded, although Modified compares it. On a tracked entity that is not Added,
        /// changing it throws instead of setting Modified.
        /// </summary>
        private string _seriePreImpresa;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SeriePreImpresa
        {
            get
            {
                return _seriePreImpresa;
            }
            set
            {
                if (_seriePreImpresa != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'SeriePreImpresa' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _seriePreImpresa = value;
                    OnPropertyChanged("SeriePreImpresa");
                }
            }
        }


        /// <summary>
        /// Key-guarded like SeriePreImpresa, with the same effect on Modified.
        /// </summary>
        private long _numeroPreImpreso;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long NumeroPreImpreso
        {
            get
            {
                return _numeroPreImpreso;
            }
            set
            {
                if (_numeroPreImpreso != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'NumeroPreImpreso' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _numeroPreImpreso = value;
                    OnPropertyChanged("NumeroPreImpreso");
                }
            }
        }


        /// <summary>
        /// Key-guarded lane number. Zero displays as empty through NumeroViaStr.
        /// </summary>
        private int _numeroVia;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NumeroVia
        {
            get
            {
                return _numeroVia;
            }
            set
            {
                if (_numeroVia != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'NumeroVia' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _numeroVia = value;
                    OnPropertyChanged("NumeroVia");
                }
            }
        }


        /// <summary>
        /// Non-key, so of the three fields Modified checks, only this one can change while the
        /// entity is tracked and not Added.
        /// </summary>
        private Nullable<DateTime> _fechaImpresion;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<DateTime> FechaImpresion
        {
            get
            {
                return _fechaImpresion;
            }
            set
            {
                // Nullable comparison: null to null is no change, and null to a date is a change.
                if (_fechaImpresion != value)
                {
                    this.ChangeTracker.RecordOriginalValue("FechaImpresion", this._fechaImpresion);

                    _fechaImpresion = value;
                    OnPropertyChanged("FechaImpresion");
                }
            }
        }


        /// <summary>
        /// Non-key date. The old value is recorded before being overwritten.
        /// </summary>
        private Nullable<DateTime> _fechaDocumento;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<DateTime> FechaDocumento
        {
            get
            {
                return _fechaDocumento;
            }
            set
            {
                if (_fechaDocumento != value)
                {
                    this.ChangeTracker.RecordOriginalValue("FechaDocumento", this._fechaDocumento);

                    _fechaDocumento = value;
                    OnPropertyChanged("FechaDocumento");
                }
            }
        }


        /// <summary>
        /// Non-key optional id. The previous value, which may be null, is recorded first.
        /// </summary>
        private Nullable<long> _iDMotivoReimpDoc;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<long> IDMotivoReimpDoc
        {
            get
            {
                return _iDMotivoReimpDoc;
            }
            set
            {
                if (_iDMotivoReimpDoc != value)
                {
                    this.ChangeTracker.RecordOriginalValue("IDMotivoReimpDoc", this._iDMotivoReimpDoc);

                    _iDMotivoReimpDoc = value;
                    OnPropertyChanged("IDMotivoReimpDoc");
                }
            }
        }


        /// <summary>
        /// Non-key text column, recorded before replacement.
        /// </summary>
        private string _motivo;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Motivo
        {
            get
            {
                return _motivo;
            }
            set
            {
                if (_motivo != value)
                {
                    this.ChangeTracker.RecordOriginalValue("Motivo", _motivo);

                    _motivo = value;
                    OnPropertyChanged("Motivo");
                }
            }
        }


        /// <summary>
        /// Non-key text column, recorded before replacement.
        /// </summary>
        private string _comentario;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Comentario
        {
            get
            {
                return _comentario;
            }
            set
            {
                if (_comentario != value)
                {
                    this.ChangeTracker.RecordOriginalValue("Comentario", _comentario);

                    _comentario = value;
                    OnPropertyChanged("Comentario");
                }
            }
        }


        /// <summary>
        /// Key-guarded integer behind TipoRegistro. The enum property writes through this setter.
        /// </summary>
        private int _tTipoRegistro;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int tTipoRegistro
        {
            get
            {
                return _tTipoRegistro;
            }
            set
            {
                if (_tTipoRegistro != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'tTipoRegistro' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _tTipoRegistro = value;
                    OnPropertyChanged("tTipoRegistro");
                }
            }
        }


        /// <summary>
        /// Non-key optional document id, recorded before replacement.
        /// </summary>
        private Nullable<long> _iDDocumento;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<long> IDDocumento
        {
            get
            {
                return _iDDocumento;
            }
            set
            {
                if (_iDDocumento != value)
                {
                    this.ChangeTracker.RecordOriginalValue("IDDocumento", this._iDDocumento);

                    _iDDocumento = value;
                    OnPropertyChanged("IDDocumento");
                }
            }
        }


        /// <summary>
        /// Non-key optional id, recorded before replacement.
        /// </summary>
        private Nullable<long> _iD_Apertura_Caja;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<long> ID_Apertura_Caja
        {
            get
            {
                return _iD_Apertura_Caja;
            }
            set
            {
                if (_iD_Apertura_Caja != value)
                {
                    this.ChangeTracker.RecordOriginalValue("ID_Apertura_Caja", this._iD_Apertura_Caja);

                    _iD_Apertura_Caja = value;
                    OnPropertyChanged("ID_Apertura_Caja");
                }
            }
        }


        /// <summary>
        /// Non-key optional id, recorded before replacement.
        /// </summary>
        private Nullable<long> _iDFormulario;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<long> IDFormulario
        {
            get
            {
                return _iDFormulario;
            }
            set
            {
                if (_iDFormulario != value)
                {
                    this.ChangeTracker.RecordOriginalValue("IDFormulario", this._iDFormulario);

                    _iDFormulario = value;
                    OnPropertyChanged("IDFormulario");
                }
            }
        }


        /// <summary>
        /// Non-key text column, recorded before replacement.
        /// </summary>
        private string _formularioNombre;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FormularioNombre
        {
            get
            {
                return _formularioNombre;
            }
            set
            {
                if (_formularioNombre != value)
                {
                    this.ChangeTracker.RecordOriginalValue("FormularioNombre", _formularioNombre);

                    _formularioNombre = value;
                    OnPropertyChanged("FormularioNombre");
                }
            }
        }


        /// <summary>
        /// Non-key optional id, recorded before replacement.
        /// </summary>
        private Nullable<long> _iDDocFormularioOAnulacion;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<long> IDDocFormularioOAnulacion
        {
            get
            {
                return _iDDocFormularioOAnulacion;
            }
            set
            {
                if (_iDDocFormularioOAnulacion != value)
                {
                    this.ChangeTracker.RecordOriginalValue("IDDocFormularioOAnulacion", this._iDDocFormularioOAnulacion);

                    _iDDocFormularioOAnulacion = value;
                    OnPropertyChanged("IDDocFormularioOAnulacion");
                }
            }
        }
        #endregion

        #region ChangeTracking

        #region INotifyPropertyChanged

        /// <summary>
        /// Keeps the subscribed handlers out of binary serialization, so a restored instance starts
        /// with no listeners.
        /// </summary>
        [field: NonSerialized]
        private event global::System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Explicit interface implementation, so handlers can be attached only through an
        /// INotifyPropertyChanged reference.
        /// </summary>
        event global::System.ComponentModel.PropertyChangedEventHandler global::System.ComponentModel.INotifyPropertyChanged.PropertyChanged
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

        /// <summary>
        /// Shared by every changing setter. Unchanged or Modified becomes Modified, while Added and
        /// Deleted are left as they are.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Keeping Added matters because the key guards allow key edits only in that state.
            // Keeping Deleted means an edit does not undo a delete.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            // With no subscribers, the state is still updated but no event is raised.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises PropertyChanged like OnPropertyChanged but never touches the tracker state.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region ChangeTracking

        /// <summary>
        /// Serialized with the entity. The getter creates a tracker on first use and subscribes
        /// HandleObjectStateChanging to it.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // On a fresh instance, the first setter call creates the tracker here through the
                // guard or OnPropertyChanged.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            // Accepts null. The next read then creates a new tracker.
            set
            {
                // Unsubscribes from the outgoing tracker first, so its state changes no longer
                // reach this entity.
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

        #endregion

        #region ComplexTypeChangeTracking

        /// <summary>
        /// When this entity's own tracker moves to Deleted, calls the ClearNavigationProperties
        /// hook.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// When attached to another object's ObjectStateChanging event, follows that object into
        /// Deleted by calling MarkAsDeleted on this entity.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        #endregion

        #region Deserialization Methods

        /// <summary>
        /// This method is called after the object is deserialized.
        /// </summary>
        [global::System.Runtime.Serialization.OnDeserializedAttribute()]
        public void OnDeserializedMethod(global::System.Runtime.Serialization.StreamingContext context)
        {
            // Cleared first, so IsDeserializing is already false when tracking turns on.
            IsDeserializing = false;
            // From here on, key columns throw on change unless the state is Added.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// This method is called before the object is deserialized.
        /// </summary>
        [global::System.Runtime.Serialization.OnDeserializingAttribute()]
        public void OnDeserializingMethod(global::System.Runtime.Serialization.StreamingContext context)
        {
            // Set before any member is restored, so the members are populated while this flag is
            // true.
            IsDeserializing = true;
        }

        /// <summary>
        /// Readable by subclasses. Only the two deserialization callbacks set it.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        #endregion

        #endregion

        /// <summary>
        /// Defers to object.GetHashCode, so two instances with identical column values normally
        /// hash differently.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Empty here. Called when the own tracker moves to Deleted; overrides can clear references
        /// there.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {

        }

    }
}
