/*
 * Defines a mailing entity that records its own changes and keeps related objects in step as it is
 * edited or serialized. Each scalar setter ignores an unchanged value, passes the old value to
 * ChangeTracker.RecordOriginalValue, stores the new one and calls OnPropertyChanged, which moves
 * the tracker state to Modified. The reference setters for the campaign and the company call fixup
 * methods. These keep the related object's Mailings collection and the matching foreign key in
 * step. The Clientes and Productos collections route every add or remove through CollectionChanged
 * handlers that update the other side. IsDeserializing switches fixups off while DataContract
 * deserialization fills the object, and tracking is switched on once it finishes.
 */
using MileLio.Entities;
using MileLio.Commons.Interfaces;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
namespace MileLio.Entities
{
    /// <summary>
    /// IsReference = true makes DataContractSerializer write each object once and use references
    /// after that. Without it, the two-way links (this mailing, its Empresa, that company's
    /// Mailings, this mailing again) would loop while serializing. The KnownType entries name the
    /// related types reachable through the navigation properties.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(CampanaPublicitaria))]
    [KnownType(typeof(Empresa))]
    [KnownType(typeof(Cliente))]
    [KnownType(typeof(Producto))]
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "Not needed for Data Classes.")]
    public class Mailing : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity
    {
        #region IDbModel controlled properties
    
        /// <summary>
        /// ID reads IDMailing and stores nothing of its own, so it is left out of serialization.
        /// </summary>
        [IgnoreDataMember]
        public long ID { get { return IDMailing; } }
        /// <summary>
        /// Gives the key property's name as a string, so generic code can find the key by name
        /// without an instance. It matches IDPropertyName.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDMailing"; } }
        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDMailing"; } }
        /// <summary>
        /// The key is the single column IDMailing, as reported by this property and
        /// HasOnePropertyID.
        /// </summary>
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }
    
        #endregion

        #region Primitive Properties
    
        private long _iDMailing;
        [DataMember]
        public long IDMailing
        {
            get { return _iDMailing; }
            set
            {
                if (_iDMailing != value)
                {
                    // The key can change only while tracking is off or the entity is Added. For
                    // example, a tracked Unchanged mailing with IDMailing 5 set to 6 throws, while
                    // setting it to 5 again returns early at the inequality check. Unlike the
                    // other setters, this one records no original value.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDMailing' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDMailing = value;
                    OnPropertyChanged("IDMailing");
                }
            }
        }
    
        private string _nombre;
        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set
            {
                if (_nombre != value)
                {
                    // The old value is handed to the tracker before the field is overwritten, and
                    // OnPropertyChanged runs after it, so listeners read the new value. Every
                    // scalar setter below follows this same order.
                    ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                    _nombre = value;
                    OnPropertyChanged("Nombre");
                }
            }
        }
    
        private string _descripcion;
        [DataMember]
        public string Descripcion
        {
            get { return _descripcion; }
            set
            {
                if (_descripcion != value)
                {
                    ChangeTracker.RecordOriginalValue("Descripcion", _descripcion);
                    _descripcion = value;
                    OnPropertyChanged("Descripcion");
                }
            }
        }
    
        private string _destinatariosAdicionales;
        [DataMember]
        public string DestinatariosAdicionales
        {
            get { return _destinatariosAdicionales; }
            set
            {
                if (_destinatariosAdicionales != value)
                {
                    ChangeTracker.RecordOriginalValue("DestinatariosAdicionales", _destinatariosAdicionales);
                    _destinatariosAdicionales = value;
                    OnPropertyChanged("DestinatariosAdicionales");
                }
            }
        }
    
        /// <summary>
        /// DateTime compares by value, so assigning an equal date is ignored and leaves the state
        /// as it was.
        /// </summary>
        private System.DateTime _fecha;
        [DataMember]
        public System.DateTime Fecha
        {
            get { return _fecha; }
            set
            {
                if (_fecha != value)
                {
                    ChangeTracker.RecordOriginalValue("Fecha", _fecha);
                    _fecha = value;
                    OnPropertyChanged("Fecha");
                }
            }
        }
    
        private string _mailBody;
        [DataMember]
        public string MailBody
        {
            get { return _mailBody; }
            set
            {
                if (_mailBody != value)
                {
                    ChangeTracker.RecordOriginalValue("MailBody", _mailBody);
                    _mailBody = value;
                    OnPropertyChanged("MailBody");
                }
            }
        }
    
        private System.Nullable<long> _iDCampanaPublicitaria;
        [DataMember]
        public System.Nullable<long> IDCampanaPublicitaria
        {
            get { return _iDCampanaPublicitaria; }
            set
            {
                if (_iDCampanaPublicitaria != value)
                {
                    // The original value is recorded before any navigation clearing below, which
                    // can set this property again through the fixup.
                    ChangeTracker.RecordOriginalValue("IDCampanaPublicitaria", _iDCampanaPublicitaria);
                    // A mismatched CampanaPublicitaria is dropped so the reference and the key
                    // don't disagree. Example: the entity is attached to campaign 7 and is set to
                    // 9. Nulling the reference runs FixupCampanaPublicitaria, which removes this
                    // mailing from campaign 7's Mailings. It then sets this property to null
                    // through a nested call, because the field still holds 7. The outer setter
                    // then stores 9. While deserializing, this check is skipped so a reference
                    // read from the stream isn't discarded.
                    if (!IsDeserializing)
                    {
                        if (CampanaPublicitaria != null && CampanaPublicitaria.IDCampanaPublicitaria != value)
                        {
                            CampanaPublicitaria = null;
                        }
                    }
                    _iDCampanaPublicitaria = value;
                    OnPropertyChanged("IDCampanaPublicitaria");
                }
            }
        }
    
        private long _iDEmpresa;
        [DataMember]
        public long IDEmpresa
        {
            get { return _iDEmpresa; }
            set
            {
                if (_iDEmpresa != value)
                {
                    ChangeTracker.RecordOriginalValue("IDEmpresa", _iDEmpresa);
                    // Same reference-versus-key check as for the campaign. FixupEmpresa, however,
                    // leaves IDEmpresa untouched when Empresa becomes null, so the new key is
                    // simply stored after the reference is cleared.
                    if (!IsDeserializing)
                    {
                        if (Empresa != null && Empresa.IDEmpresa != value)
                        {
                            Empresa = null;
                        }
                    }
                    _iDEmpresa = value;
                    OnPropertyChanged("IDEmpresa");
                }
            }
        }
    
        /// <summary>
        /// UsrCreacion, FechaCreacion, UsrModificacion and FechaModificacion hold creation and
        /// modification audit data as plain tracked values. Nothing in this class fills them in.
        /// </summary>
        private long _usrCreacion;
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
    
        private System.DateTime _fechaCreacion;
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
    
        private System.Nullable<long> _usrModificacion;
        [DataMember]
        public System.Nullable<long> UsrModificacion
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
    
        private System.Nullable<System.DateTime> _fechaModificacion;
        [DataMember]
        public System.Nullable<System.DateTime> FechaModificacion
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
    
        /// <summary>
        /// Dato1 to Dato6 are plain tracked values with no fixup. The nullable ones treat null as a
        /// distinct value, so changing 3.5 to null counts as a change.
        /// </summary>
        private System.Nullable<double> _dato1;
        [DataMember]
        public System.Nullable<double> Dato1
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
    
        private System.Nullable<double> _dato2;
        [DataMember]
        public System.Nullable<double> Dato2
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
    
        private System.Nullable<double> _dato3;
        [DataMember]
        public System.Nullable<double> Dato3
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
    
        private string _dato4;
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
    
        private string _dato5;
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
    
        private string _dato6;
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
    
        /// <summary>
        /// The array is compared by reference. A new array with the same bytes still counts as a
        /// change and is recorded.
        /// </summary>
        private byte[] _rowVersion;
        [DataMember]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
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
    
        private CampanaPublicitaria _campanaPublicitaria;
        [DataMember]
        public CampanaPublicitaria CampanaPublicitaria
        {
            get { return _campanaPublicitaria; }
            set
            {
                // ReferenceEquals is used so that a different but equal-looking object still
                // counts as a new association.
                if (!ReferenceEquals(_campanaPublicitaria, value))
                {
                    // With ManualPropertySet on, the field is assigned raw. No fixup, inverse
                    // update or notification happens, and previousValue stays null.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _campanaPublicitaria;
                    _campanaPublicitaria = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // The fixup runs after the field is assigned, because it reads
                        // CampanaPublicitaria to find the new side. The previous value is passed
                        // in so the mailing can be removed from the old campaign's Mailings.
                        FixupCampanaPublicitaria(previousValue);
                        OnNavigationPropertyChanged("CampanaPublicitaria");
                    }
                }
            }
        }
    
        private Empresa _empresa;
        [DataMember]
        public Empresa Empresa
        {
            get { return _empresa; }
            set
            {
                if (!ReferenceEquals(_empresa, value))
                {
                    // Same raw-versus-fixup split as CampanaPublicitaria, using FixupEmpresa.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _empresa;
                    _empresa = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupEmpresa(previousValue);
                        OnNavigationPropertyChanged("Empresa");
                    }
                }
            }
        }
    
        private TrackableCollection<Cliente> _clientes;
        [DataMember]
        public TrackableCollection<Cliente> Clientes
        {
            get
            {
                // The collection is created on first read and wired to FixupClientes immediately.
                // Because of this, any add or remove on it, even one made right after
                // construction, updates the inverse Mailings.
                if (_clientes == null)
                {
                    _clientes = new TrackableCollection<Cliente>();
                    _clientes.CollectionChanged += FixupClientes;
                }
                return _clientes;
            }
            set
            {
                if (!ReferenceEquals(_clientes, value))
                {
                    // Swapping the whole collection while tracking is on would skip the per-item
                    // records that FixupClientes makes. It is therefore allowed only with tracking
                    // off or ManualPropertySet on.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_clientes != null)
                    {
                        // The handler moves from the old collection to the new one, so edits to a
                        // detached collection no longer touch this entity. If null is assigned,
                        // the next read of the getter creates a fresh empty collection.
                        _clientes.CollectionChanged -= FixupClientes;
                    }
                    _clientes = value;
                    if (_clientes != null)
                    {
                        _clientes.CollectionChanged += FixupClientes;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Clientes");
                }
            }
        }
    
        private TrackableCollection<Producto> _productos;
        [DataMember]
        public TrackableCollection<Producto> Productos
        {
            get
            {
                // Same lazy creation and handler wiring as Clientes, using FixupProductos.
                if (_productos == null)
                {
                    _productos = new TrackableCollection<Producto>();
                    _productos.CollectionChanged += FixupProductos;
                }
                return _productos;
            }
            set
            {
                if (!ReferenceEquals(_productos, value))
                {
                    // Same rule as Clientes: replacing the collection is refused while tracking is
                    // enabled, unless ManualPropertySet is on.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_productos != null)
                    {
                        _productos.CollectionChanged -= FixupProductos;
                    }
                    _productos = value;
                    if (_productos != null)
                    {
                        _productos.CollectionChanged += FixupProductos;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Productos");
                }
            }
        }

        #endregion
        #region ChangeTracking

        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are kept as they are, so an Added mailing edited before saving
            // stays an insert. Unchanged or Modified becomes Modified.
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
        /// Unlike OnPropertyChanged, this does not touch the state. For references, the state
        /// changes through the foreign-key setter the fixup calls.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// PropertyChanged is exposed only through INotifyPropertyChanged and is backed by the
        /// private _propertyChanged event.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// The tracker is serialized with the entity, so its state and recorded original values
        /// travel across the wire.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Created on first use and subscribed to state changes, so marking the entity
                // Deleted triggers HandleObjectStateChanging.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // When the tracker is replaced, the subscription moves from the old tracker to the
                // new one, so a discarded tracker can't clear this entity's navigation.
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
    
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // On deletion the navigation is cleared, which removes this mailing from related
            // entities' collections through the fixups. Other state changes are ignored.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        // This entity type is the dependent end in at least one association that performs cascade deletes.
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Only a transition to Deleted on the principal is passed on; other states of the
            // principal leave this entity alone.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        /// <summary>
        /// Set only by the two serialization callbacks below. The fixups and the key setters read
        /// it to stand aside while the serializer assigns members.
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
            // Tracking is switched on only after deserialization finishes. Changes made from then
            // on are recorded, while assignments made during deserialization ran with fixups
            // suppressed.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        protected virtual void ClearNavigationProperties()
        {
            // Clearing goes through the normal setters and collections, so each related entity
            // drops this mailing through the same fixups used for ordinary edits.
            CampanaPublicitaria = null;
            Empresa = null;
            Clientes.Clear();
            Productos.Clear();
        }

        #endregion
        #region Association Fixup
    
        /// <summary>
        /// skipKeys leaves IDCampanaPublicitaria as it is when the reference becomes null. In this
        /// class the method is called only from the property setter, with the default false.
        /// </summary>
        private void FixupCampanaPublicitaria(CampanaPublicitaria previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Mailings.Contains(this))
            {
                previousValue.Mailings.Remove(this);
            }
    
            if (CampanaPublicitaria != null)
            {
                if (!CampanaPublicitaria.Mailings.Contains(this))
                {
                    CampanaPublicitaria.Mailings.Add(this);
                }
                // Copying the campaign's key keeps the foreign key in step with the reference.
                // Because it goes through the setter, it also records the change and marks the
                // entity Modified.
                IDCampanaPublicitaria = CampanaPublicitaria.IDCampanaPublicitaria;
            }
            else if (!skipKeys)
            {
                IDCampanaPublicitaria = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Original values are compared by reference. Example: the original is campaign A
                // and the user sets B, so A is recorded. Setting A back finds the stored A equal
                // to the current value and removes the entry, so the change counts as undone.
                if (ChangeTracker.OriginalValues.ContainsKey("CampanaPublicitaria")
                    && ChangeTracker.OriginalValues["CampanaPublicitaria"] == this.CampanaPublicitaria)
                {
                    ChangeTracker.OriginalValues.Remove("CampanaPublicitaria");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("CampanaPublicitaria", previousValue);
                }
                // A campaign newly attached to a tracked mailing gets StartTracking called on it
                // if its tracker isn't enabled yet.
                if (CampanaPublicitaria != null && !CampanaPublicitaria.ChangeTracker.ChangeTrackingEnabled)
                {
                    CampanaPublicitaria.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Works like FixupCampanaPublicitaria without the skipKeys option. There is no branch for
        /// a null Empresa, so IDEmpresa keeps its last value.
        /// </summary>
        private void FixupEmpresa(Empresa previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Mailings.Contains(this))
            {
                previousValue.Mailings.Remove(this);
            }
    
            if (Empresa != null)
            {
                if (!Empresa.Mailings.Contains(this))
                {
                    Empresa.Mailings.Add(this);
                }
                IDEmpresa = Empresa.IDEmpresa;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Same reference comparison as for the campaign: returning to the original company
                // removes the recorded entry instead of recording a new one.
                if (ChangeTracker.OriginalValues.ContainsKey("Empresa")
                    && ChangeTracker.OriginalValues["Empresa"] == this.Empresa)
                {
                    ChangeTracker.OriginalValues.Remove("Empresa");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Empresa", previousValue);
                }
                if (Empresa != null && !Empresa.ChangeTracker.ChangeTrackingEnabled)
                {
                    Empresa.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Keeps the many-to-many link with Cliente two-sided. Each added client lists this
        /// mailing, and each removed client drops it.
        /// </summary>
        private void FixupClientes(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Cliente item in e.NewItems)
                {
                    // The Contains check skips the add when the client already lists this mailing,
                    // so no duplicate entry appears on that side.
                    if (!item.Mailings.Contains(this))
                    {
                        item.Mailings.Add(this);
                    }
                    // With tracking enabled, an untracked added client has StartTracking called on
                    // it, and the addition is recorded under "Clientes" so it can be applied
                    // later.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Clientes", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Cliente item in e.OldItems)
                {
                    if (item.Mailings.Contains(this))
                    {
                        item.Mailings.Remove(this);
                    }
                    // Removals are recorded only while tracking is on. Before that, only the
                    // inverse collection is updated.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Clientes", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same two-sided handling as FixupClientes, applied to Producto items and recorded under
        /// "Productos".
        /// </summary>
        private void FixupProductos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Producto item in e.NewItems)
                {
                    if (!item.Mailings.Contains(this))
                    {
                        item.Mailings.Add(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Productos", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Producto item in e.OldItems)
                {
                    if (item.Mailings.Contains(this))
                    {
                        item.Mailings.Remove(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Productos", item);
                    }
                }
            }
        }

        #endregion
        #region Equality tests
        /// <summary>
        /// A positive key gives a hash taken from the key, so ID 42 hashes to 42. An unsaved entity
        /// with ID 0 uses the reference-based hash. The result therefore changes once IDMailing
        /// goes from 0 to a positive value.
        /// </summary>
        public override int GetHashCode()
        {
            return (ID > 0)?((int)ID):base.GetHashCode();
        }
        #endregion
    }
}
