/*
 * Suspension record for a Cliente that carries its own change tracking: an ObjectChangeTracker, a
 * PropertyChanged event and deserialization hooks all live in this class. Scalar setters hand old
 * values to the tracker and call OnPropertyChanged, which also promotes an unchanged entity to
 * Modified. The Cliente reference and the IDCliente key are kept consistent by FixupCliente, which
 * updates the client's ClientesSuspenciones collection. Moving to the Deleted state clears the
 * navigation, detaching the record from its client. HandleCascadeDelete lets a deleted principal
 * mark this record as deleted too.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace MileLio.Entities
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using MileLio.Commons.Interfaces;
    using MileLio.Commons.Utils;
    
    /// <summary>
    /// IsReference keeps the link to Cliente, and that client's collection back to this record, as
    /// shared references when serialized.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Cliente))]
    public class ClienteSuspenciones: IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, ISTAuditableEntity
    {
        /// <summary>
        /// Primary key field, also exposed read-only through ID.
        /// </summary>
        private long _iDClienteSuspenciones;
        private bool _suspendido;
        private string _motivo;
        private string _responsable;
        private long _iDCliente;
        private Nullable<System.DateTime> _vigenciaHasta;
        private long _usrCreacion;
        private System.DateTime _fechaCreacion;
        private Nullable<long> _usrModificacion;
        private Nullable<System.DateTime> _fechaModificacion;
        private Nullable<double> _dato1;
        private Nullable<double> _dato2;
        private Nullable<double> _dato3;
        private string _dato4;
        private string _dato5;
        private string _dato6;
        private byte[] _rowVersion;
        private bool _borrado;
        private Cliente _cliente;

        /// <summary>
        /// Read-only alias of the key for code that works with any entity through a common ID
        /// member.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDClienteSuspenciones; }
        }

        /// <summary>
        /// The static and instance members return the same key name and the same single-key flag,
        /// so they answer alike with or without an instance.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDClienteSuspenciones"; } }

        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDClienteSuspenciones"; } }

        [DataMember]
        public static bool StaticHasOnePropertyID{ get { return true; } }

        [IgnoreDataMember]
        public bool HasOnePropertyID{ get { return true; } }

        [DataMember]
        public long IDClienteSuspenciones
        {
            get { return _iDClienteSuspenciones; }
            set
            {
                if (_iDClienteSuspenciones != value)
                {
                    // Once the entity is tracked and persisted, its key is fixed. Only untracked
                    // or Added entities may change it, and no original value is recorded for it.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDClienteSuspenciones' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDClienteSuspenciones = value;
                    OnPropertyChanged("IDClienteSuspenciones");
                }
            }
        }
    
        [DataMember]
        public bool Suspendido
        {
            get { return _suspendido; }
            set
            {
                if (_suspendido != value)
                {
                    // The old value goes to the tracker before the field is overwritten.
                    ChangeTracker.RecordOriginalValue("Suspendido", _suspendido);
                    _suspendido = value;
                    OnPropertyChanged("Suspendido");
                }
            }
        }
    
        [DataMember]
        public string Motivo
        {
            get { return _motivo; }
            set
            {
                if (_motivo != value)
                {
                    ChangeTracker.RecordOriginalValue("Motivo", _motivo);
                    _motivo = value;
                    OnPropertyChanged("Motivo");
                }
            }
        }
    
        [DataMember]
        public string Responsable
        {
            get { return _responsable; }
            set
            {
                if (_responsable != value)
                {
                    ChangeTracker.RecordOriginalValue("Responsable", _responsable);
                    _responsable = value;
                    OnPropertyChanged("Responsable");
                }
            }
        }
    
        [DataMember]
        public long IDCliente
        {
            get { return _iDCliente; }
            set
            {
                if (_iDCliente != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCliente", _iDCliente);
                    // During deserialization the reference may not be set yet, so it is not
                    // compared.
                    if (!IsDeserializing)
                    {
                        // A loaded Cliente with a different key is dropped. For example, a
                        // reference with ID 7 and a new value of 9 leaves Cliente null and the key
                        // at 9.
                        if (Cliente != null && Cliente.IDCliente != value)
                        {
                            Cliente = null;
                        }
                    }
                    _iDCliente = value;
                    OnPropertyChanged("IDCliente");
                }
            }
        }
    
        [DataMember]
        public Nullable<System.DateTime> VigenciaHasta
        {
            get { return _vigenciaHasta; }
            set
            {
                if (_vigenciaHasta != value)
                {
                    ChangeTracker.RecordOriginalValue("VigenciaHasta", _vigenciaHasta);
                    _vigenciaHasta = value;
                    OnPropertyChanged("VigenciaHasta");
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
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // Byte arrays compare by reference here, so assigning a new array with equal bytes
                // still counts as a change and is recorded.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
    
        [DataMember]
        public bool Borrado
        {
            get { return _borrado; }
            set
            {
                if (_borrado != value)
                {
                    ChangeTracker.RecordOriginalValue("Borrado", _borrado);
                    _borrado = value;
                    OnPropertyChanged("Borrado");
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
                    Cliente previousValue = null;
                    // With ManualPropertySet on, the reference is stored without capturing the old
                    // value, without fixup and without notification.
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _cliente;
                    _cliente = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // Fixup runs before the notification, so listeners already see the
                        // client's collection and the key updated.
                        FixupCliente(previousValue);
                        OnNavigationPropertyChanged("Cliente");
                    }
                }
            }
        }

        protected virtual void OnPropertyChanged(String propertyName)
        {
            // An Unchanged or Modified entity becomes Modified. Added stays Added so it is still
            // inserted, and Deleted stays Deleted.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Only raises the event; any state change comes from the key setter called during fixup.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The interface event is implemented explicitly and forwards to the private
        /// _propertyChanged delegate that both notify methods invoke.
        /// </summary>
        event System.ComponentModel.PropertyChangedEventHandler System.ComponentModel.INotifyPropertyChanged.PropertyChanged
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
        private event System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Lazy creation hooks HandleObjectStateChanging, so deletion always clears the
                // navigation.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Swapping trackers moves the handler, so the old tracker no longer reaches this
                // entity.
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
            // On deletion the Cliente is set to null, and FixupCliente removes this record from
            // the client's ClientesSuspenciones.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// Meant to be subscribed to another tracker's state changes; when that object turns
        /// Deleted, this record is marked deleted too.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }


        /// <summary>
        /// True only between the two serialization callbacks below; fixups and the key-reference
        /// check are skipped while it is set.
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
            // The flag is reset before tracking is enabled, so a deserialized record tracks
            // changes from then on.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Virtual so derived types can clear extra navigations; the null assignment goes through
        /// the Cliente setter and its fixup.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Cliente = null;
        }


        private void FixupCliente(Cliente previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            // Contains checks keep repeated fixups from removing a missing entry or adding a
            // duplicate.
            if (previousValue != null && previousValue.ClientesSuspenciones.Contains(this))
            {
                previousValue.ClientesSuspenciones.Remove(this);
            }

            if (Cliente != null)
            {
                if (!Cliente.ClientesSuspenciones.Contains(this))
                {
                    Cliente.ClientesSuspenciones.Add(this);
                }
                // The key is copied through the tracked setter; its IDs match, so the reference is
                // kept.
                IDCliente = Cliente.IDCliente;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the stored original is the reference just assigned, the change was undone and
                // its entry is removed; otherwise the previous client is recorded.
                if (ChangeTracker.OriginalValues.ContainsKey("Cliente")
                    && ReferenceEquals(ChangeTracker.OriginalValues["Cliente"], Cliente))
                {
                    ChangeTracker.OriginalValues.Remove("Cliente");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Cliente", previousValue);
                }
                // A newly linked client starts tracking so later edits to it are recorded.
                if (Cliente != null && !Cliente.ChangeTracker.ChangeTrackingEnabled)
                {
                    Cliente.StartTracking();
                }
            }
        }

        public override int GetHashCode()
        {
            // Saved records (ID above zero) hash by their key narrowed to int; unsaved ones use
            // the object hash.
            if (ID > 0)
                return (int)ID;
            return base.GetHashCode();
        }
    }
}
