/*
 * Holds one tracked set of branch figures: average counts of managers and sellers, a surface, an
 * optional validity end date, the owning Sucursal and the Usuario in charge, plus audit columns,
 * spare Dato slots and a RowVersion. Scalar setters act only on a real change, recording the old
 * value in ChangeTracker before storing the new one and then marking the object Modified unless it
 * is Added or Deleted. The Sucursal and UsuarioEncargado setters copy the related ID into the
 * matching foreign key. CostosFijos is a TrackableCollection whose CollectionChanged events go
 * through FixupCollection, which passes RecordCollectionChanges a callback that points each
 * SucursalCostoFijo back at this object, except while deserializing.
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
    /// Entidad self-tracking de SucursalDatosSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class SucursalDatos : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Key field; ID and IDSucursalDatos both read it, and SucursalCostoFijo copies it into its
        /// own foreign key when this object is assigned as its owner.
        /// </summary>
        long _iDSucursalDatos;
        double _promedioCantEncargados;
        double _promedioCantVendedores;
        DateTime? _vigenciaHasta;
        double _superficie;
        long _iDSucursal;
        long _iDUsuarioEncargado;
        long _usrCreacion;
        DateTime _fechaCreacion;
        long? _usrModificacion;
        DateTime? _fechaModificacion;
        double? _dato1;
        double? _dato2;
        double? _dato3;
        string _dato4;
        string _dato5;
        string _dato6;
        byte[] _rowVersion;
        /// <summary>
        /// Single-valued references whose keys are mirrored in _iDSucursal and _iDUsuarioEncargado
        /// by the navigation setters.
        /// </summary>
        Sucursal _sucursal;
        Usuario _usuarioEncargado;
        /// <summary>
        /// Child fixed costs; created on first read of CostosFijos, so it stays null until then.
        /// </summary>
        TrackableCollection<SucursalCostoFijo> _costosFijos;

        /// <summary>
        /// Common key accessor; the name string below has to match the key property IDSucursalDatos
        /// exactly.
        /// </summary>
        public long ID { get { return _iDSucursalDatos; } }
        public static string StaticIDPropertyName { get { return "IDSucursalDatos"; } }
        public string IDPropertyName { get { return "IDSucursalDatos"; } }
        /// <summary>
        /// True means the key is the single property IDSucursalDatos.
        /// </summary>
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDSucursalDatos
        {
            get { return _iDSucursalDatos; }
            set
            {
                if (_iDSucursalDatos != value)
                {
                    // Once tracking is enabled the key can change only while Added; otherwise this
                    // throws and the field keeps its value.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDSucursalDatos' is part of the object's key and cannot be changed.");
                    // No original value is recorded for the key, unlike the other scalar setters.
                    _iDSucursalDatos = value;
                    OnPropertyChanged("IDSucursalDatos");
                }
            }
        }

        [DataMember]
        public double PromedioCantEncargados
        {
            get { return _promedioCantEncargados; }
            set
            {
                // Doubles compare by value, but NaN never equals NaN, so assigning NaN over NaN
                // still records a change.
                if (_promedioCantEncargados != value)
                {
                    ChangeTracker.RecordOriginalValue("PromedioCantEncargados", _promedioCantEncargados);
                    _promedioCantEncargados = value;
                    OnPropertyChanged("PromedioCantEncargados");
                }
            }
        }

        [DataMember]
        public double PromedioCantVendedores
        {
            get { return _promedioCantVendedores; }
            set
            {
                if (_promedioCantVendedores != value)
                {
                    ChangeTracker.RecordOriginalValue("PromedioCantVendedores", _promedioCantVendedores);
                    _promedioCantVendedores = value;
                    OnPropertyChanged("PromedioCantVendedores");
                }
            }
        }

        [DataMember]
        public DateTime? VigenciaHasta
        {
            get { return _vigenciaHasta; }
            set
            {
                // Lifted comparison on DateTime?: clearing an existing date to null is a change,
                // null to null is not, and two dates compare by ticks alone.
                if (_vigenciaHasta != value)
                {
                    ChangeTracker.RecordOriginalValue("VigenciaHasta", _vigenciaHasta);
                    _vigenciaHasta = value;
                    OnPropertyChanged("VigenciaHasta");
                }
            }
        }

        [DataMember]
        public double Superficie
        {
            get { return _superficie; }
            set
            {
                if (_superficie != value)
                {
                    ChangeTracker.RecordOriginalValue("Superficie", _superficie);
                    _superficie = value;
                    OnPropertyChanged("Superficie");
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
                    // The old key is recorded before assignment; the Sucursal setter reaches this
                    // line as well, so swapping the reference records both the object and its key.
                    ChangeTracker.RecordOriginalValue("IDSucursal", _iDSucursal);
                    _iDSucursal = value;
                    OnPropertyChanged("IDSucursal");
                }
            }
        }

        [DataMember]
        public long IDUsuarioEncargado
        {
            get { return _iDUsuarioEncargado; }
            set
            {
                if (_iDUsuarioEncargado != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUsuarioEncargado", _iDUsuarioEncargado);
                    _iDUsuarioEncargado = value;
                    OnPropertyChanged("IDUsuarioEncargado");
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
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // The array is compared by reference, so a new array with the same bytes still
                // counts as a change.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
        #endregion

        #region Navigation Properties
        [DataMember]
        public Sucursal Sucursal
        {
            get { return _sucursal; }
            set
            {
                // Reference comparison rather than the overridden Equals, so another instance with
                // the same ID still replaces the current one.
                if (!ReferenceEquals(_sucursal, value))
                {
                    ChangeTracker.RecordOriginalValue("Sucursal", _sucursal);
                    _sucursal = value;
                    // A Sucursal with ID 3 sets IDSucursal to 3 through its setter, marking this
                    // object Modified unless it is Added or Deleted; assigning null leaves
                    // IDSucursal as it was.
                    if (value != null)
                        IDSucursal = value.ID;
                    // The related object starts tracking only when this one tracks and it does not
                    // yet.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("Sucursal");
                }
            }
        }

        [DataMember]
        public Usuario UsuarioEncargado
        {
            get { return _usuarioEncargado; }
            set
            {
                if (!ReferenceEquals(_usuarioEncargado, value))
                {
                    ChangeTracker.RecordOriginalValue("UsuarioEncargado", _usuarioEncargado);
                    _usuarioEncargado = value;
                    // Same foreign-key sync for the manager: a Usuario with ID 9 sets
                    // IDUsuarioEncargado to 9, and null leaves the foreign key untouched.
                    if (value != null)
                        IDUsuarioEncargado = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    // Only raises PropertyChanged; any state change came from the foreign-key
                    // setter above.
                    OnNavigationPropertyChanged("UsuarioEncargado");
                }
            }
        }

        [DataMember]
        public TrackableCollection<SucursalCostoFijo> CostosFijos
        {
            get
            {
                // Built on first read, so the getter never returns null and
                // ClearNavigationProperties can call Clear on it safely.
                if (_costosFijos == null)
                {
                    _costosFijos = new TrackableCollection<SucursalCostoFijo>();
                    // Each change to the collection is handed to FixupCollection together with a
                    // callback that, when invoked, sets the item's SucursalDatos to this object,
                    // which in turn copies this key into the item's IDSucursalDatos.
                    _costosFijos.CollectionChanged += (s, e) => FixupCollection("CostosFijos", e, x => ((SucursalCostoFijo)x).SucursalDatos = this);
                }
                return _costosFijos;
            }
            set
            {
                if (!ReferenceEquals(_costosFijos, value))
                {
                    // Replacing the whole collection is refused while tracking is enabled, unless
                    // ChangeTracker.ManualPropertySet is set.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _costosFijos = value;
                    // The new collection gets the same fixup handler as one created by the getter;
                    // setting null leaves no collection until the next read creates an empty one.
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("CostosFijos", e, x => ((SucursalCostoFijo)x).SucursalDatos = this);
                    // Replacing the collection raises PropertyChanged but does not change the
                    // tracking state.
                    OnNavigationPropertyChanged("CostosFijos");
                }
            }
        }
        #endregion

        #region ChangeTracking
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are preserved so inserts and deletes stay as they are; Unchanged
            // and Modified become Modified, whether or not tracking is enabled.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            // Explicit interface event: callers subscribe through INotifyPropertyChanged, and both
            // raise methods invoke this backing field.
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
                // Created on first use together with the Deleted handler, so setters never see a
                // null tracker.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The old tracker is detached first so it can no longer clear this object's
                // references after being replaced.
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Only a move to Deleted triggers clearing; other states are ignored.
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // While this flag is true, FixupCollection does not pass collection changes to
            // RecordCollectionChanges.
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Tracking starts only after every member is set, so from here on the CostosFijos
            // setter refuses a new collection unless ManualPropertySet is on, and the key setter
            // throws unless the object is Added.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // The references are cleared through their setters, so originals are recorded and
            // events fire, while IDSucursal and IDUsuarioEncargado keep their values.
            Sucursal = null;
            UsuarioEncargado = null;
            // Clear reaches the collection through the getter, so it works even if the collection
            // was never read, and the change goes through the same fixup handler.
            CostosFijos.Clear();
        }

        void FixupCollection(string propertyName, System.Collections.Specialized.NotifyCollectionChangedEventArgs e, Action<object> setInverse = null)
        {
            // Collection changes that arrive during deserialization are ignored; after that each
            // one is passed to RecordCollectionChanges with its property name and the callback.
            if (!IsDeserializing) this.RecordCollectionChanges(propertyName, e, setInverse);
        }
        #endregion

        public override int GetHashCode()
        {
            // ID 4 hashes to 4; the cast keeps only the low 32 bits in the default unchecked
            // context. An unsaved row with ID 0 or less uses the reference hash, so the hash
            // changes once the key is set.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            // Delegates to IsEntityEqual; GetHashCode above must agree with whatever it treats as
            // equal.
            return this.IsEntityEqual(o);
        }

        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // Returns a new empty list on every call, so no unique constraint beyond the key is
            // declared.
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// Virtual and empty; nothing is checked unless an override adds rules.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
