/*
 * Holds one link between a starting and an ending TipoEmpleado record, a day count, an optional
 * Sucursal link and audit and spare data fields, all serialized through DataContract. Each scalar
 * setter hands the old value to the ObjectChangeTracker and then raises OnPropertyChanged, which
 * moves the entity to Modified. The foreign key setters drop a loaded reference whose ID no longer
 * matches. The navigation setters run Fixup methods that keep the inverse collections on
 * TipoEmpleado and the foreign key IDs in step, and start tracking on related objects. While
 * deserializing, IsDeserializing suspends most of this, and tracking is switched on once the
 * object has been read. Validate enforces the required links and a non-zero day count.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using MileLio.Commons.Utils;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Exceptions.Validation;
using System.Runtime.Serialization;
using MileLio.Entities;
using System.ComponentModel;
using System.Data.Entity;
using System.Collections.Generic;

namespace MileLio.Entities
{
        #region Entity Class

    [DataContract(IsReference = true)]
    [KnownType(typeof(TipoEmpleado))]
    [KnownType(typeof(Sucursal))]
    public class CambioTipoEmpleado : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity 
    {
	/// <summary>
	/// Backing fields for the public properties. The key field is also returned by ID and used by
	/// GetHashCode.
	/// </summary>
	private long _iDCambioTipoEmpleado;
    private long _iDTipoEmpleadoDesde;
    private long _iDTipoEmpleadoHasta;
    	private int _diasCambio;
    private Nullable<long> _iDSucursal;
    	private bool _tipoSucursal;
    	private long _usrCreacion;
    	private System.DateTime _fechaCreacion;
    private Nullable<long> _usrModificacion;
    private Nullable<System.DateTime> _fechaModificacion;
    private byte[] _rowVersion;
    private Nullable<double> _dato1;
    private Nullable<double> _dato2;
    private Nullable<double> _dato3;
    private string _dato4;
    private string _dato5;
    private string _dato6;
    	private TipoEmpleado _tipoEmpleadoDesde;
    	private TipoEmpleado _tipoEmpleadoHasta;
    	private Sucursal _sucursal;

        /// <summary>
        /// Read-only alias of the key, so shared entity code can read the ID without knowing this
        /// type's key name.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDCambioTipoEmpleado; }
        }
        /// <summary>
        /// Static and instance forms return the same key property name. They must match the
        /// IDCambioTipoEmpleado property if it is renamed.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDCambioTipoEmpleado"; }
        }
        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDCambioTipoEmpleado"; }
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
        public long IDCambioTipoEmpleado
        {
            get { return _iDCambioTipoEmpleado; }
            set
            {
                if (_iDCambioTipoEmpleado != value)
                {
                    // A key change is refused only when tracking is on and the entity is past
                    // Added. A new entity can still get its key, and an untracked one can be
                    // changed freely.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDCambioTipoEmpleado' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDCambioTipoEmpleado = value;
                    OnPropertyChanged("IDCambioTipoEmpleado");
                }
            }
        }
        [DataMember]
        public long IDTipoEmpleadoDesde
        {
            get { return _iDTipoEmpleadoDesde; }
            set
            {
                if (_iDTipoEmpleadoDesde != value)
                {
                    // The pre-change value goes to the tracker before the field is overwritten, so
                    // it can later compare against what was loaded.
                    ChangeTracker.RecordOriginalValue("IDTipoEmpleadoDesde", _iDTipoEmpleadoDesde);
                    // While deserializing, the reference is left alone so incoming values are
                    // taken as they come.
                    if (!IsDeserializing)
                    {
                        // A loaded reference pointing at another ID is cleared so ID and reference
                        // cannot disagree. Clearing goes through the property, so
                        // FixupTipoEmpleadoDesde removes this entity from the old collection.
                        if (TipoEmpleadoDesde != null && TipoEmpleadoDesde.IDTipoEmpleado != value)
                        {
                            TipoEmpleadoDesde = null;
                        }
                    }
                    _iDTipoEmpleadoDesde = value;
                    OnPropertyChanged("IDTipoEmpleadoDesde");
                }
            }
        }
        [DataMember]
        public long IDTipoEmpleadoHasta
        {
            get { return _iDTipoEmpleadoHasta; }
            set
            {
                if (_iDTipoEmpleadoHasta != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoEmpleadoHasta", _iDTipoEmpleadoHasta);
                    if (!IsDeserializing)
                    {
                        if (TipoEmpleadoHasta != null && TipoEmpleadoHasta.IDTipoEmpleado != value)
                        {
                            TipoEmpleadoHasta = null;
                        }
                    }
                    _iDTipoEmpleadoHasta = value;
                    OnPropertyChanged("IDTipoEmpleadoHasta");
                }
            }
        }
        [DataMember]
        public int DiasCambio
        {
            get { return _diasCambio; }
            set
            {
                if (_diasCambio != value)
                {
                    // Plain scalar: record the old value, store, then notify, which may flip the
                    // state to Modified.
                    ChangeTracker.RecordOriginalValue("DiasCambio", _diasCambio);
                    _diasCambio = value;
                    OnPropertyChanged("DiasCambio");
                }
            }
        }
        [DataMember]
        public Nullable<long> IDSucursal
        {
            get { return _iDSucursal; }
            set
            {
                // Lifted nullable comparison, so a change from null to a value or back counts as a
                // change.
                if (_iDSucursal != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursal", _iDSucursal);
                    if (!IsDeserializing)
                    {
                        // Setting Sucursal to null runs FixupSucursal, which sets IDSucursal to
                        // null re-entrantly. For example, going from 3 to 5 passes briefly through
                        // null, but the assignment after this block still leaves 5.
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
        /// <summary>
        /// Stored and tracked like any scalar. Nothing in this class reads it.
        /// </summary>
        [DataMember]
        public bool TipoSucursal
        {
            get { return _tipoSucursal; }
            set
            {
                if (_tipoSucursal != value)
                {
                    ChangeTracker.RecordOriginalValue("TipoSucursal", _tipoSucursal);
                    _tipoSucursal = value;
                    OnPropertyChanged("TipoSucursal");
                }
            }
        }
        /// <summary>
        /// Audit fields are ordinary tracked properties here. Nothing in this class fills them
        /// automatically.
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
        [DataMember]
        public Nullable<DateTime> FechaModificacion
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
                // Arrays compare by reference, so assigning a new array with identical bytes still
                // records a change and marks the entity Modified.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
        /// <summary>
        /// Spare numeric and text fields with the same record-then-notify pattern. Nothing in this
        /// class reads them.
        /// </summary>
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
        public TipoEmpleado TipoEmpleadoDesde
        {
            get { return _tipoEmpleadoDesde; }
            set
            {
                // Compared by reference, not by the overridden Equals, so swapping in a different
                // instance of the same row still runs fixup.
                if (!ReferenceEquals(_tipoEmpleadoDesde, value))
                {
                    TipoEmpleado previousValue = null;
                    // With ManualPropertySet on, only the field changes: no previous value is
                    // kept, no fixup runs and no event is raised.
                    if (!ChangeTracker.ManualPropertySet) previousValue = _tipoEmpleadoDesde;
                    _tipoEmpleadoDesde = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // Fixup runs before the event, so handlers already see the updated
                        // collections and foreign key.
                        FixupTipoEmpleadoDesde(previousValue);
                        OnNavigationPropertyChanged("TipoEmpleadoDesde");
                    }
                }
            }
        }
        [DataMember]
        public TipoEmpleado TipoEmpleadoHasta
        {
            get { return _tipoEmpleadoHasta; }
            set
            {
                if (!ReferenceEquals(_tipoEmpleadoHasta, value))
                {
                    // Same sequence as TipoEmpleadoDesde, but it works on the
                    // CambiosTipoEmpleadoHasta collection and IDTipoEmpleadoHasta.
                    TipoEmpleado previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _tipoEmpleadoHasta;
                    _tipoEmpleadoHasta = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTipoEmpleadoHasta(previousValue);
                        OnNavigationPropertyChanged("TipoEmpleadoHasta");
                    }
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
                    // Same sequence as the other references, but its fixup also moves the
                    // cascade-delete subscription to the new Sucursal.
                    Sucursal previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _sucursal;
                    _sucursal = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupSucursal(previousValue);
                        OnNavigationPropertyChanged("Sucursal");
                    }
                }
            }
        }
    
        /// <summary>
        /// Added and Deleted entities keep their state, so editing a new row does not turn it into
        /// an update. Any other state becomes Modified.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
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
        /// Raises the event without touching the state. The state change comes from the foreign key
        /// setter that fixup calls.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// The event is exposed only through the interface and stored in a private delegate that
        /// both notifiers invoke.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        
        #region ChangeTracking
        
        #region Change Tracking Infrastructure
    
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // The tracker is created lazily on first access, and this entity subscribes to its
                // state changes at that moment.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Unhooks the old tracker so its Deleted transition no longer clears this entity's
                // references.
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
    
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // On moving to Deleted, all references are nulled. Each setter's fixup then removes
            // this entity from the related collections.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        // This entity implements inverse property fix-up.  This means that when you set the
        // navigation property on one end, the related object's opposite navigation property will
        // be set automatically as well.
    
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Subscribed to the Sucursal's tracker in FixupSucursal, so deleting that Sucursal
            // marks this entity deleted as well.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        
        #region Query Snapshots
    
        /// <summary>
        /// True only between the OnDeserializing and OnDeserialized callbacks. Setters and fixups
        /// check it to skip cross-object work.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Set before any member is read, so property setters called by the serializer skip
            // reference checks and fixup.
            IsDeserializing = true;
        }
    
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // Cleared first, then tracking is enabled on the tracker, which comes from the
            // serialized data or is created here on demand.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;


        }
        #endregion
        
        /// <summary>
        /// Each assignment goes through its setter, so fixup runs for all three references.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            TipoEmpleadoDesde = null;
            TipoEmpleadoHasta = null;
            Sucursal = null;
        }
        
        #endregion
        #region Association Fixup

        /// <summary>
        /// Takes the reference held before the change and the current TipoEmpleadoDesde, and brings
        /// the inverse collection, the foreign key and the tracker into line.
        /// </summary>
        private void FixupTipoEmpleadoDesde(TipoEmpleado previousValue)
        {
            if (IsDeserializing)
            {
            }
            else
            {
                // Detaches this entity from the previous parent's collection, if it is listed
                // there.
                if (previousValue != null && previousValue.CambiosTipoEmpleadoDesde.Contains(this))
                {
                    previousValue.CambiosTipoEmpleadoDesde.Remove(this);
                }

                if (TipoEmpleadoDesde != null)
                {
                    // The Contains check keeps the entity from appearing twice when it is already
                    // in the new parent's collection.
                    if (!TipoEmpleadoDesde.CambiosTipoEmpleadoDesde.Contains(this))
                    {
                        TipoEmpleadoDesde.CambiosTipoEmpleadoDesde.Add(this);
                    }
                    // The foreign key follows the reference. Its setter sees a matching reference
                    // and does not clear it.
                    IDTipoEmpleadoDesde = TipoEmpleadoDesde.IDTipoEmpleado;
                }

                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    // Assigning back the originally recorded reference deletes the record. For
                    // example, A to B records A, and B back to A removes the entry.
                    if (ChangeTracker.OriginalValues.ContainsKey("TipoEmpleadoDesde") && ReferenceEquals(ChangeTracker.OriginalValues["TipoEmpleadoDesde"], TipoEmpleadoDesde))
                    {
                        ChangeTracker.OriginalValues.Remove("TipoEmpleadoDesde");
                    }
                    else
                    {
                        ChangeTracker.RecordOriginalValue("TipoEmpleadoDesde", previousValue);
                    }
                    // A related object that is not yet tracked starts tracking once it is attached
                    // here.
                    if (TipoEmpleadoDesde != null && !TipoEmpleadoDesde.ChangeTracker.ChangeTrackingEnabled)
                    {
                        TipoEmpleadoDesde.StartTracking();
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of FixupTipoEmpleadoDesde for the Hasta side and the CambiosTipoEmpleadoHasta
        /// collection.
        /// </summary>
        private void FixupTipoEmpleadoHasta(TipoEmpleado previousValue)
        {
            if (IsDeserializing)
            {
            }
            else
            {
                if (previousValue != null && previousValue.CambiosTipoEmpleadoHasta.Contains(this))
                {
                    previousValue.CambiosTipoEmpleadoHasta.Remove(this);
                }

                if (TipoEmpleadoHasta != null)
                {
                    if (!TipoEmpleadoHasta.CambiosTipoEmpleadoHasta.Contains(this))
                    {
                        TipoEmpleadoHasta.CambiosTipoEmpleadoHasta.Add(this);
                    }
                    IDTipoEmpleadoHasta = TipoEmpleadoHasta.IDTipoEmpleado;
                }

                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    if (ChangeTracker.OriginalValues.ContainsKey("TipoEmpleadoHasta") && ReferenceEquals(ChangeTracker.OriginalValues["TipoEmpleadoHasta"], TipoEmpleadoHasta))
                    {
                        ChangeTracker.OriginalValues.Remove("TipoEmpleadoHasta");
                    }
                    else
                    {
                        ChangeTracker.RecordOriginalValue("TipoEmpleadoHasta", previousValue);
                    }
                    if (TipoEmpleadoHasta != null && !TipoEmpleadoHasta.ChangeTracker.ChangeTrackingEnabled)
                    {
                        TipoEmpleadoHasta.StartTracking();
                    }
                }
            }
        }

        /// <summary>
        /// skipKeys keeps IDSucursal when the reference becomes null. No call in this class passes
        /// true.
        /// </summary>
        private void FixupSucursal(Sucursal previousValue, bool skipKeys = false)
        {
            if (previousValue != null)
            {
                // The cascade-delete handler moves with the reference, so only the current
                // Sucursal's deletion affects this entity.
                previousValue.ChangeTracker.ObjectStateChanging -= HandleCascadeDelete;
            }

            if (Sucursal != null)
            {
                Sucursal.ChangeTracker.ObjectStateChanging += HandleCascadeDelete;
            }

            // During deserialization only the subscription above is done. Keys and original values
            // are left as read.
            if (IsDeserializing)
            {
            }
            else
            {
                if (Sucursal != null)
                {
                    // A non-null Sucursal overwrites IDSucursal with its own ID.
                    IDSucursal = Sucursal.IDSucursal;
                }
                else if (!skipKeys)
                {
                    // Unlike the TipoEmpleado fixups, clearing Sucursal also clears its foreign
                    // key, because IDSucursal is nullable.
                    IDSucursal = null;
                }

                // Original-value bookkeeping follows the same revert rule as the TipoEmpleado
                // references.
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    if (ChangeTracker.OriginalValues.ContainsKey("Sucursal") && ReferenceEquals(ChangeTracker.OriginalValues["Sucursal"], Sucursal))
                    {
                        ChangeTracker.OriginalValues.Remove("Sucursal");
                    }
                    else
                    {
                        ChangeTracker.RecordOriginalValue("Sucursal", previousValue);
                    }
                    if (Sucursal != null && !Sucursal.ChangeTracker.ChangeTrackingEnabled)
                    {
                        Sucursal.StartTracking();
                    }
                }
            }
        }

        #endregion

        #endregion
		
		#region EntityBase Members
		
		public override int GetHashCode()
		{
			// Uses the key once it is positive, truncated to int. For example, ID 4294967297
			// hashes to 1. Otherwise the object-based hash is used.
			if (ID > 0)
				return (int)ID;
			return base.GetHashCode();
		}
		#endregion
        #region IEntityWithChangeTracker Members

        /// <summary>
        /// Parameterless constructor. Fields keep their defaults and the tracker is created on
        /// first use.
        /// </summary>
        public CambioTipoEmpleado()
        {

        }

		#endregion
		
		#region ISTEntity Members
		/// <summary>
		/// Returns one composite constraint over both TipoEmpleado references and IDSucursal, with
		/// null as its first argument.
		/// </summary>
		public List<UniqueConstraint> GetUniqueKeyProperties()
		{
			List<UniqueConstraint> listaPropiedades = new List<UniqueConstraint>();
			
			listaPropiedades.Add(new UniqueConstraint<CambioTipoEmpleado>(null,  x => x.TipoEmpleadoDesde,  x => x.TipoEmpleadoHasta,  x => x.IDSucursal   ));
			return listaPropiedades;
		}
		
		/// <summary>
		/// Throws on the first failed rule, in the order written, so only one problem is reported
		/// per call.
		/// </summary>
		public void Validate()
		{
			
			// A reference counts as missing only when both the foreign key is zero and no object
			// is attached.
			if (IDTipoEmpleadoDesde == 0 && TipoEmpleadoDesde == null) throw new InvalidPropertyValueException(this,"TipoEmpleadoDesde"); 
			if (IDTipoEmpleadoHasta == 0 && TipoEmpleadoHasta == null) throw new InvalidPropertyValueException(this,"TipoEmpleadoHasta"); 
			// Only zero is rejected. Negative day counts pass.
			if (DiasCambio == 0) throw new InvalidPropertyValueException(this,"DiasCambio"); 
			// A null IDSucursal makes the lifted comparison with 0 false, so no Sucursal at all
			// passes. Only an explicit 0 without a reference fails.
			if (IDSucursal == 0 && Sucursal == null) throw new InvalidPropertyValueException(this,"Sucursal"); 
			 // Rejects a change whose start and end types resolve to the same referenced ID, and
			 // reports it against TipoEmpleadoHasta.
			 if (this.GetReferenceEntityID(x => x.TipoEmpleadoDesde) == this.GetReferenceEntityID(x => x.TipoEmpleadoHasta)) throw new InvalidPropertyValueException(this , "TipoEmpleadoHasta" , TipoEmpleadoDesde , "TipoEmpleadoDesde <> TipoEmpleadoHasta");
		}

		public override bool Equals(object o)
		{
			// Equality is delegated to IsEntityEqual, while GetHashCode is the key-based override
			// above.
			return this.IsEntityEqual(o);
		}

		#endregion

		public override string ToString()
        {
			// With both types present, 30 days and branch 7 this gives "A --> B (30)(SUC: 7)".
			// Missing references add nothing, and a null IDSucursal yields "(SUC: )".
			return TipoEmpleadoDesde?.ToString() + " --> " + TipoEmpleadoHasta?.ToString() + " (" + DiasCambio.ToString() + ")"+ "(SUC: "+ IDSucursal.ToString() + ")";
        }

	}

        #endregion

   
}
