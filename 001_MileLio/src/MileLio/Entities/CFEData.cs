/*
 * Holds a record of electronic fiscal document data (security code, CAE numbers and dates, signing
 * time, verification URLs, generated XML, audit fields) that shares its key IDDocumento with one
 * Documento and tracks its own changes. Every scalar setter follows one path: compare with the
 * stored field, pass the old value to ChangeTracker.RecordOriginalValue, assign, then call
 * OnPropertyChanged, which moves the tracker to Modified unless it is Added or Deleted and raises
 * PropertyChanged. Setting Documento runs FixupDocumento, which keeps the back-reference
 * Documento.CFEData and the copied key in step. IsDeserializing, set by the serializer callbacks,
 * suspends that reconciliation while data is loaded. Moving to Deleted clears the Documento link.
 */
using System;
using System.Collections.Generic;
using MileLio.Commons.Utils;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Exceptions.Validation;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference=true makes the data contract serializer keep object identity, so the
    /// CFEData/Documento cycle is written once per object instead of recursing.
    /// </summary>
    [DataContract(IsReference=true)]
    [KnownType(typeof(Documento))]
    public class CFEData: IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Read-only alias of the IDDocumento key, excluded from serialization so the key is
        /// written only once.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDDocumento; }
        }
    
        /// <summary>
        /// Both this static property and the instance IDPropertyName return the same key property
        /// name, so code can find the key by name with or without an instance.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDDocumento"; } }
    
        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDDocumento"; } }
    
        /// <summary>
        /// True because the key consists of the single property IDDocumento; the instance
        /// HasOnePropertyID below returns the same.
        /// </summary>
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }
    
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }
    

        /// <summary>
        /// Primary key, and also the link to Documento, whose IDDocumento it must match whenever a
        /// Documento is attached.
        /// </summary>
        [DataMember]
        public long IDDocumento
        {
            get { return _iDDocumento; }
            set
            {
                if (_iDDocumento != value)
                {
                    // Once tracking is on, the key can only change while the entity is Added. For
                    // example, a tracked Unchanged entity with key 5 throws here if set to 7.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDDocumento' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // While deserializing, key and reference are left alone, because the
                    // serializer may assign them in either order.
                    if(!IsDeserializing)
                    {
                        // A Documento whose key differs is detached instead of being left
                        // inconsistent. For example, Documento.IDDocumento 5 and a new value 7 set
                        // Documento to null; that setter's fixup clears the old Documento.CFEData
                        // and the key then becomes 7.
                        if (this.Documento != null && this.Documento.IDDocumento != value)
                        {
                            this.Documento = null;
                        }
                    }
                    // Unlike the other scalar setters, the key setter passes no original value to
                    // the tracker before assigning.
                    _iDDocumento = value;
                    // Raising the change here also marks an Unchanged entity as Modified.
                    OnPropertyChanged("IDDocumento");
                }
            }
        }
        private long _iDDocumento;
    
        [DataMember]
        public string CodSeguridad
        {
            get { return _codSeguridad; }
            set
            {
                // Strings compare by value here, so assigning an equal string skips both the
                // tracker and the notification.
                if (_codSeguridad != value)
                {
                    ChangeTracker.RecordOriginalValue("CodSeguridad", _codSeguridad);
                    _codSeguridad = value;
                    OnPropertyChanged("CodSeguridad");
                }
            }
        }
        private string _codSeguridad;
    
        [DataMember]
        public Nullable<long> AutorizacionCAE
        {
            get { return _autorizacionCAE; }
            set
            {
                // Lifted comparison on Nullable: null against null counts as equal, and null
                // against 0 counts as different.
                if (_autorizacionCAE != value)
                {
                    ChangeTracker.RecordOriginalValue("AutorizacionCAE", _autorizacionCAE);
                    _autorizacionCAE = value;
                    OnPropertyChanged("AutorizacionCAE");
                }
            }
        }
        private Nullable<long> _autorizacionCAE;
    
        [DataMember]
        public Nullable<System.DateTime> VencimientoCAE
        {
            get { return _vencimientoCAE; }
            set
            {
                if (_vencimientoCAE != value)
                {
                    ChangeTracker.RecordOriginalValue("VencimientoCAE", _vencimientoCAE);
                    _vencimientoCAE = value;
                    OnPropertyChanged("VencimientoCAE");
                }
            }
        }
        private Nullable<System.DateTime> _vencimientoCAE;
    
        [DataMember]
        public Nullable<long> InicioCAE
        {
            get { return _inicioCAE; }
            set
            {
                if (_inicioCAE != value)
                {
                    ChangeTracker.RecordOriginalValue("InicioCAE", _inicioCAE);
                    _inicioCAE = value;
                    OnPropertyChanged("InicioCAE");
                }
            }
        }
        private Nullable<long> _inicioCAE;
    
        [DataMember]
        public Nullable<long> FinCAE
        {
            get { return _finCAE; }
            set
            {
                if (_finCAE != value)
                {
                    ChangeTracker.RecordOriginalValue("FinCAE", _finCAE);
                    _finCAE = value;
                    OnPropertyChanged("FinCAE");
                }
            }
        }
        private Nullable<long> _finCAE;
    
        [DataMember]
        public Nullable<System.DateTime> HoraFirmado
        {
            get { return _horaFirmado; }
            set
            {
                if (_horaFirmado != value)
                {
                    ChangeTracker.RecordOriginalValue("HoraFirmado", _horaFirmado);
                    _horaFirmado = value;
                    OnPropertyChanged("HoraFirmado");
                }
            }
        }
        private Nullable<System.DateTime> _horaFirmado;
    
        [DataMember]
        public string URLVerifTexto
        {
            get { return _uRLVerifTexto; }
            set
            {
                if (_uRLVerifTexto != value)
                {
                    ChangeTracker.RecordOriginalValue("URLVerifTexto", _uRLVerifTexto);
                    _uRLVerifTexto = value;
                    OnPropertyChanged("URLVerifTexto");
                }
            }
        }
        private string _uRLVerifTexto;
    
        [DataMember]
        public string URLQR
        {
            get { return _uRLQR; }
            set
            {
                if (_uRLQR != value)
                {
                    ChangeTracker.RecordOriginalValue("URLQR", _uRLQR);
                    _uRLQR = value;
                    OnPropertyChanged("URLQR");
                }
            }
        }
        private string _uRLQR;
    
        [DataMember]
        public string XMLGenerado
        {
            get { return _xMLGenerado; }
            set
            {
                if (_xMLGenerado != value)
                {
                    ChangeTracker.RecordOriginalValue("XMLGenerado", _xMLGenerado);
                    _xMLGenerado = value;
                    OnPropertyChanged("XMLGenerado");
                }
            }
        }
        private string _xMLGenerado;
    
        /// <summary>
        /// Audit pair for creation: a user number and a timestamp. Validate checks neither of them.
        /// </summary>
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
        private DateTime _fechaCreacion;
    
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
                // Arrays compare by reference, so a new array with identical bytes still counts as
                // a change, is passed to the tracker and marks the entity Modified.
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
        public string XmlAdenda
        {
            get { return _xmlAdenda; }
            set
            {
                if (_xmlAdenda != value)
                {
                    ChangeTracker.RecordOriginalValue("XmlAdenda", _xmlAdenda);
                    _xmlAdenda = value;
                    OnPropertyChanged("XmlAdenda");
                }
            }
        }
        private string _xmlAdenda;
    
        /// <summary>
        /// Numeric document type code. TipoCFEDescripcion turns it into text through
        /// ConvertTipoCFECodToDesc.
        /// </summary>
        [DataMember]
        public int TipoCFE
        {
            get { return _tipoCFE; }
            set
            {
                if (_tipoCFE != value)
                {
                    ChangeTracker.RecordOriginalValue("TipoCFE", _tipoCFE);
                    _tipoCFE = value;
                    OnPropertyChanged("TipoCFE");
                }
            }
        }
        private int _tipoCFE;
    
        /// <summary>
        /// Raw integer stored behind the Estado property, which casts it to and from EstadoCFE.
        /// </summary>
        [DataMember]
        public int tEstado
        {
            get { return _tEstado; }
            set
            {
                if (_tEstado != value)
                {
                    ChangeTracker.RecordOriginalValue("tEstado", _tEstado);
                    _tEstado = value;
                    OnPropertyChanged("tEstado");
                }
            }
        }
        private int _tEstado;
    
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
        /// <summary>
        /// The field already starts true, so the constructor's assignment of true finds no change
        /// and neither touches the tracker nor raises a notification.
        /// </summary>
        private bool _activeForReplication = true;
    
        /// <summary>
        /// Validate rejects both null and 0 here, and reports the name "Sucursal".
        /// </summary>
        [DataMember]
        public Nullable<long> IDSucursal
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
        private Nullable<long> _iDSucursal;

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// Navigation to the document that owns this record. The relationship is identifying,
        /// because this entity's key is the document's key.
        /// </summary>
        [DataMember]
        public  Documento Documento
        {
            get { return _documento; }
            set
            {
                if (!ReferenceEquals(_documento, value))
                {
                    // A tracked entity that is not Added may only be pointed at a Documento with
                    // the same key. Assigning null is always allowed, and so is any assignment
                    // while ManualPropertySet is on.
                    if (!ChangeTracker.ManualPropertySet && ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added && value != null)
                    {
                        if (IDDocumento != value.IDDocumento)
                        {
                            throw new InvalidOperationException("The principal end of an identifying relationship can only be changed when the dependent end is in the Added state.");
                        }
                    }
                    
                    // When ManualPropertySet is on, only the field is written: no previous value
                    // is kept, no fixup runs and no notification is raised.
                    var previousValue = !ChangeTracker.ManualPropertySet ? _documento : null;
                    _documento = value;
                    
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupDocumento(previousValue);
                        // Navigation changes notify without going through OnPropertyChanged, so
                        // they do not themselves mark the entity Modified.
                        OnNavigationPropertyChanged("Documento");
                    }
                }
            }
        }
        private Documento _documento;

        #endregion
        #region ChangeTracking
    
        #region INotifyPropertyChanged
    
        /// <summary>
        /// Unchanged moves to Modified, while Added and Deleted are kept, so an edit to a new or
        /// deleted entity does not change what will be persisted for it. Handlers run after the
        /// state change.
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
        /// Only notifies listeners; the tracker state is left as is.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// Explicit implementation: the event can be reached only through an INotifyPropertyChanged
        /// reference, and it forwards to the private event.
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
            // Created on first access, so setters and OnPropertyChanged never see a null tracker.
            // A new tracker is subscribed to HandleObjectStateChanging as soon as it is made.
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
                // Unsubscribing the old tracker before subscribing the new one means only the
                // current tracker's transitions reach HandleObjectStateChanging. This setter is
                // also what the serializer uses to restore the tracker.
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
        #region ComplexType State Management
        #endregion
    
        /// <summary>
        /// On the move to Deleted, the Documento link is dropped through ClearNavigationProperties,
        /// so the document no longer points back to this record.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        // This entity type is the dependent end in at least one association that performs cascade deletes.
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(Object sender, ObjectStateChangingEventArgs e)
        {
            // Only a Deleted transition of the principal is passed on; this entity is then marked
            // deleted too. Other transitions are ignored.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        /// <summary>
        /// True only between the serializer's OnDeserializing and OnDeserialized callbacks. It
        /// suppresses key reconciliation in IDDocumento and all of FixupDocumento.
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
            // Tracking is switched on after loading, so from here on the key-change and
            // relationship checks in the setters apply.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Goes through the Documento setter rather than the field, so fixup clears the
        /// back-reference and records the previous Documento.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            this.Documento = null;
        }

        #region Association Fixup
    
        private void FixupDocumento(Documento previousValue)
        {
            // During deserialization the back-references arrive from the stream, so nothing is
            // fixed up or recorded.
            if (IsDeserializing)
            {
                return;
            }
    
            // The old document is cleared only if it still points at this record, so a document
            // that has already been given another CFEData keeps that link.
            if (previousValue != null && ReferenceEquals(previousValue.CFEData, this))
            {
                previousValue.CFEData = null;
            }
    
            if (Documento != null)
            {
                // Sets the back-reference and copies the key. The setter checks have already
                // ensured the keys match unless the entity is Added, so this assignment does not
                // throw.
                Documento.CFEData = this;
                IDDocumento = this.Documento.IDDocumento;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Assigning back the stored original cancels the recorded change. For example, if
                // the stored original is A and Documento goes from B back to A, the "Documento"
                // entry is removed; otherwise the previous value is recorded.
                if (ChangeTracker.OriginalValues.ContainsKey("Documento")
                    && (ChangeTracker.OriginalValues["Documento"] == Documento))
                {
                    ChangeTracker.OriginalValues.Remove("Documento");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Documento", previousValue);
                }
                // A Documento that is not yet tracked starts tracking when it is attached to a
                // tracked record.
                if (Documento != null && !Documento.ChangeTracker.ChangeTrackingEnabled)
                {
                    Documento.StartTracking();
                }
            }
        }

        #endregion

        /// <summary>
        /// A positive ID gives the hash, cast to int. For example, ID 42 hashes to 42. Zero or
        /// negative IDs, as on unsaved entities, fall back to the reference-based hash.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0)
                return (int)ID;
            else
                return base.GetHashCode();
        }

        #endregion

        public CFEData()
        {
            // Runs the property setter, but because the field already holds true this changes
            // nothing and creates no tracker.
            this.ActiveForReplication = true;
        }

        public override bool Equals(object o)
        {
            // Equality is delegated to STEntityExtensions.IsEntityEqual instead of comparing
            // references.
            return STEntityExtensions.IsEntityEqual(this, o);
        }

        /// <summary>
        /// The checks run in order and the first failure throws. A zero key with no Documento
        /// reports "Documento"; a null, empty or whitespace CodSeguridad such as "  " reports
        /// "CodSeguridad"; an IDSucursal of null or 0 reports "Sucursal".
        /// </summary>
        void ISTEntity.Validate()
        {
            if (IDDocumento == 0 && this.Documento == null) throw new InvalidPropertyValueException(this, "Documento");
            if (MileLio.Commons.Utils.StringUtils.IsNullOrWhiteSpace(CodSeguridad)) throw new InvalidPropertyValueException(this, "CodSeguridad");
            if ((IDSucursal == null || IDSucursal == 0)) throw new InvalidPropertyValueException(this, "Sucursal");
        }

        /// <summary>
        /// Computed from TipoCFE and not a data member, so it is neither serialized nor tracked.
        /// </summary>
        public string TipoCFEDescripcion
        {
            get { return ConvertTipoCFECodToDesc(this.TipoCFE); }
        }

        /// <summary>
        /// Returns null rather than a list, so no unique-key constraints are supplied for this
        /// entity.
        /// </summary>
        System.Collections.Generic.List<MileLio.Commons.Utils.UniqueConstraint> ISTEntity.GetUniqueKeyProperties()
        {
            return null;
        }

        /// <summary>
        /// Fixed table from type code to display text. For example, 111 gives "e-Factura", 0 gives
        /// "-SIN DATOS-", and an unlisted code such as 999 falls through to its decimal string
        /// "999".
        /// </summary>
        public static string ConvertTipoCFECodToDesc(int tipoCfe)
        {
            switch(tipoCfe)
            {
                case 0: return "-SIN DATOS-";
                case 101: return "e-Ticket";
                case 102: return "N/C e-Ticket";
                case 103: return "Nota de Débito de e-Ticket";
                case 111: return "e-Factura";
                case 112: return "N/C e-Factura";
                case 113: return "Nota de Débito de e-Factura";
                case 181: return "e-Remito";
                case 182: return "e-Resguardo";
                case 121: return "e-Factura Exportación";
                case 122: return "N/C e-Factura Exportación";
                case 123: return "Nota de Débito de e-Factura Exportación";
                case 124: return "e-Remito de Exportación";
                case 131: return "e-Ticket Venta por Cuenta Ajena";
                case 132: return "N/C e-Ticket Venta por Cuenta Ajena";
                case 133: return "Nota de Débito de e-Ticket Venta por Cuenta Ajena";
                case 141: return "e-Factura Venta por Cuenta Ajena";
                case 142: return "N/C e-Factura Venta por Cuenta Ajena";
                case 143: return "Nota de Débito de e-Factura Venta por Cuenta Ajena";
                case 201: return "e-Ticket Contingencia";
                case 202: return "N/C e-Ticket Contingencia";
                case 203: return "Nota de Débito de e-Ticket Contingencia";
                case 211: return "e-Factura Contingencia";
                case 212: return "N/C e-Factura Contingencia";
                case 213: return "Nota de Débito de e-Factura Contingencia";
                case 281: return "e-Remito Contingencia";
                case 282: return "e-Resguardo Contingencia";
                case 221: return "e-Factura Exportación Contingencia";
                case 222: return "N/C e-Factura Exportación Contingencia";
                case 223: return "Nota de Débito de e-Factura Exportación Contingencia";
                case 224: return "e-Remito de Exportación Contingencia";
                case 231: return "e-Ticket Venta por Cuenta Ajena Contingencia";
                case 232: return "N/C e-Ticket Venta por Cuenta Ajena Contingencia";
                case 233: return "Nota de Débito de e-Ticket Venta por Cuenta Ajena Contingencia";
                case 241: return "e-Factura Venta por Cuenta Ajena Contingencia";
                case 242: return "N/C e-Factura Venta por Cuenta Ajena Contingencia";
                case 243: return "Nota de Débito de e-Factura Venta por Cuenta Ajena Contingencia";
                case 5001: return "FA CAE";
                case 5101: return "FA CAEA";
                case 5006: return "FB CAE";
                case 5106: return "FB CAEA";
                case 5003: return "NCA CAE";
                case 5103: return "NCA CAEA";
                case 5008: return "NCB CAE";
                case 5108: return "NCB CAEA";
            }
            return tipoCfe.ToString();
        }

        public override string ToString()
        {
            // For example, key 15 with code "ABC" gives "Documento 15. Cod Seguridad: ABC".
            return string.Format("Documento {0}. Cod Seguridad: {1}", IDDocumento, CodSeguridad);
        }

        /// <summary>
        /// Enum view of tEstado. Both casts are unchecked, and writes go through the tEstado
        /// setter, so they are tracked and notified under the name "tEstado".
        /// </summary>
        public EstadoCFE Estado
        {
            get { return (EstadoCFE) tEstado; }
            set { tEstado = (int) value; }
        }
    }
}
