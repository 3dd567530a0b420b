/*
 * Holds one named value (Nombre, Valor) with audit fields, three numeric and three text data slots
 * and a row version, linked many-to-many with ProductoEmpresa and SKUEmpresa items, and tracks its
 * own changes through an ObjectChangeTracker. Each scalar setter passes the old value to the
 * tracker and then raises PropertyChanged, which also moves an unchanged object to Modified.
 * Adding to or removing from either collection runs a fixup handler that updates the item's
 * Propiedades and records the change while tracking is on. Fixup is skipped during
 * deserialization, and tracking is switched on when it ends. Moving to the Deleted state empties
 * both collections, and Validate trims and requires Nombre and Valor.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference keeps object identity when serialized, so the two-way links between this object
    /// and the items in its collections are written as references instead of being repeated; the
    /// KnownType entries let the serializer accept those item types.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(ProductoEmpresa))]
    [KnownType(typeof(SKUEmpresa))]
    public class PropiedadProducto : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Exposes the key under a common name for the shared entity interfaces; it is not
        /// serialized because IDPropiedadProducto already carries the same value.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        { 
            get { return IDPropiedadProducto; }
        }
        /// <summary>
        /// These name strings must match the key property's real name, so renaming
        /// IDPropiedadProducto means updating both of them.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDPropiedadProducto"; }
        }
        
        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDPropiedadProducto"; }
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
    
        private long _iDPropiedadProducto;
        [DataMember]
        public long IDPropiedadProducto
        {
            get { return _iDPropiedadProducto; }
            set
            {
                // Assigning the same value does nothing, so no event is raised and the state does
                // not change.
                if (_iDPropiedadProducto != value)
                {
                    // The key can change only while tracking is off or the object is Added; for
                    // example, setting it on an Unchanged tracked object throws. Unlike the other
                    // setters, this one records no original value.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDPropiedadProducto' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDPropiedadProducto = value;
                    OnPropertyChanged("IDPropiedadProducto");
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
                // String != compares text, so assigning an equal string records nothing and does
                // not mark the object Modified.
                if (_nombre != value)
                {
                    // The old value goes to the tracker before the field is overwritten, because
                    // afterwards it would be lost.
                    ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                    _nombre = value;
                    OnPropertyChanged("Nombre");
                }
            }
        }
    
        private string _valor;
        [DataMember]
        public string Valor
        {
            get { return _valor; }
            set
            {
                if (_valor != value)
                {
                    ChangeTracker.RecordOriginalValue("Valor", _valor);
                    _valor = value;
                    OnPropertyChanged("Valor");
                }
            }
        }
    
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
    
        private DateTime _fechaCreacion;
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
    
        private Nullable<long> _usrModificacion;
        [DataMember]
        public Nullable<long> UsrModificacion
        {
            get { return _usrModificacion; }
            set
            {
                // Nullable comparison treats null and null as equal and null and a number as
                // different, so clearing a set value counts as a change.
                if (_usrModificacion != value)
                {
                    ChangeTracker.RecordOriginalValue("UsrModificacion", _usrModificacion);
                    _usrModificacion = value;
                    OnPropertyChanged("UsrModificacion");
                }
            }
        }
    
        private Nullable<System.DateTime> _fechaModificacion;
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
    
        private Nullable<double> _dato1;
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
    
        private Nullable<double> _dato2;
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
    
        private Nullable<double> _dato3;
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
    
        private byte[] _rowVersion;
        [DataMember]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // Arrays are compared by reference, so assigning a new array with the same bytes
                // still counts as a change, records the old array and marks the object Modified.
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
    
        private TrackableCollection<ProductoEmpresa> _productosEmpresa;
        [DataMember]
        public TrackableCollection<ProductoEmpresa> ProductosEmpresa
        {
            get
            {
                // The collection is created on first read, with its fixup handler attached, so
                // reading it never returns null.
                if (_productosEmpresa == null)
                {
                    _productosEmpresa = new TrackableCollection<ProductoEmpresa>();
                    _productosEmpresa.CollectionChanged += FixupProductosEmpresa;
                }
                return _productosEmpresa;
            }
            set
            {
                if (!ReferenceEquals(_productosEmpresa, value))
                {
                    // While tracking is on, the whole collection can be replaced only when
                    // ManualPropertySet is set; otherwise change its contents with Add and Remove
                    // so that fixup runs.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    // The handler moves from the old collection to the new one, so later edits to
                    // the old collection no longer trigger fixup on this object.
                    if (_productosEmpresa != null)
                    {
                        _productosEmpresa.CollectionChanged -= FixupProductosEmpresa;
                    }
                    _productosEmpresa = value;
                    if (_productosEmpresa != null)
                    {
                        _productosEmpresa.CollectionChanged += FixupProductosEmpresa;
                    }
                    // Replacing a collection only raises the notification and does not mark the
                    // object Modified.
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ProductosEmpresa");
                }
            }
        }
    
        private TrackableCollection<SKUEmpresa> _sKUsEmpresa;
        [DataMember]
        public TrackableCollection<SKUEmpresa> SKUsEmpresa
        {
            get
            {
                // Same lazy creation and handler wiring as ProductosEmpresa, but for the
                // SKUEmpresa side.
                if (_sKUsEmpresa == null)
                {
                    _sKUsEmpresa = new TrackableCollection<SKUEmpresa>();
                    _sKUsEmpresa.CollectionChanged += FixupSKUsEmpresa;
                }
                return _sKUsEmpresa;
            }
            set
            {
                if (!ReferenceEquals(_sKUsEmpresa, value))
                {
                    // Same replacement rule as ProductosEmpresa: it is blocked while tracking is
                    // on unless ManualPropertySet is set.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_sKUsEmpresa != null)
                    {
                        _sKUsEmpresa.CollectionChanged -= FixupSKUsEmpresa;
                    }
                    _sKUsEmpresa = value;
                    if (_sKUsEmpresa != null)
                    {
                        _sKUsEmpresa.CollectionChanged += FixupSKUsEmpresa;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("SKUsEmpresa");
                }
            }
        }

        #endregion
        #region ChangeTracking
    
        /// <summary>
        /// Unchanged becomes Modified, while Added and Deleted stay as they are, so editing a new
        /// or deleted object does not lose that state. The state changes before listeners are
        /// notified.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    
        /// <summary>
        /// A navigation change only notifies listeners and leaves the tracker state alone.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// The event is implemented explicitly, so subscribers must go through the
        /// INotifyPropertyChanged interface.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// The tracker is created on first access; the setter moves the ObjectStateChanging
        /// subscription to a replacement tracker so that deletion handling keeps working.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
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
        /// When this object moves to Deleted, both collections are emptied so that it no longer
        /// links to any items.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
        /// <summary>
        /// This is not wired up in this class; once subscribed to another object's state changes,
        /// it calls MarkAsDeleted on this object when that object moves to Deleted.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        /// <summary>
        /// This stays true between the two serializer callbacks, and both fixup handlers return
        /// early during that time, so collections filled by the serializer do not add
        /// back-references or record additions.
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
            // Tracking starts only after the whole object has been read, so values set during
            // deserialization are not recorded as edits.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        protected virtual void ClearNavigationProperties()
        {
            ProductosEmpresa.Clear();
            SKUsEmpresa.Clear();
        }

        #endregion
        #region Association Fixup
    
        private void FixupProductosEmpresa(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                // For each new item, this object is added to the item's Propiedades only if it is
                // missing. The Contains check keeps the link from being added twice when the item
                // already lists this object.
                foreach (ProductoEmpresa item in e.NewItems)
                {
                    if (!item.Propiedades.Contains(this))
                    {
                        item.Propiedades.Add(this);
                    }
                    // The addition is recorded only while this object is tracking, and an item
                    // that is not yet tracking is started first so that its own edits are also
                    // recorded.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ProductosEmpresa", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                // A removed item loses this object from its Propiedades, and the removal is
                // recorded while tracking is on; the item's own tracking is left running.
                foreach (ProductoEmpresa item in e.OldItems)
                {
                    if (item.Propiedades.Contains(this))
                    {
                        item.Propiedades.Remove(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ProductosEmpresa", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same fixup as FixupProductosEmpresa, but for SKUEmpresa items and recorded under the
        /// "SKUsEmpresa" name.
        /// </summary>
        private void FixupSKUsEmpresa(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (SKUEmpresa item in e.NewItems)
                {
                    if (!item.Propiedades.Contains(this))
                    {
                        item.Propiedades.Add(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("SKUsEmpresa", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (SKUEmpresa item in e.OldItems)
                {
                    if (item.Propiedades.Contains(this))
                    {
                        item.Propiedades.Remove(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SKUsEmpresa", item);
                    }
                }
            }
        }

        #endregion

        //Funciones de ayuda para control de datos, sobreescritura de igualdad, etc.
        public override int GetHashCode()
        {
            // A positive ID is cast to int, and values above int.MaxValue wrap in the default
            // unchecked context, so 4294967297 hashes to 1. An object without a positive ID uses
            // the reference hash, so its hash changes once it receives a positive ID.
            if (this.ID > 0) return (int)this.ID;
            else return base.GetHashCode();
        }

        /// <summary>
        /// No unique keys are declared here, and the method returns null rather than an empty list.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return null;
        }
        /// <summary>
        /// Both fields are trimmed through their setters before either is checked, so trimming a
        /// tracked object's text marks it Modified. Nombre is checked first, so when both are empty
        /// only the Nombre error is thrown.
        /// </summary>
        public void Validate()
        {
            Nombre = StringUtils.TrimOrEmpty(Nombre);
            Valor = StringUtils.TrimOrEmpty(Valor);

            // A value that is empty after trimming fails; for example, "  Color " is stored as
            // "Color", while a value made only of spaces fails.
            if (string.IsNullOrEmpty(Nombre))
                throw new InvalidPropertyValueException(this, "Nombre");
            if (string.IsNullOrEmpty(Valor))
                throw new InvalidPropertyValueException(this, "Valor");
        }
        public override bool Equals(object o)
        {
            // Equality is decided by the IsEntityEqual helper, and GetHashCode above is overridden
            // alongside it for hashed collections.
            return this.IsEntityEqual(o);
        }

        public override string ToString()
        {
            // With a debugger attached, the text includes the ID and the ProductoEmpresa ID, which
            // is 0 when there are no items. More than one item triggers Debugger.Break, so
            // inspecting such an object pauses execution.
            if (Debugger.IsAttached)
            {
                long idProdEmp = 0;
                if(this.ProductosEmpresa.Count == 1) idProdEmp = this.ProductosEmpresa[0].ID;
                if(this.ProductosEmpresa.Count > 1) Debugger.Break();
                return StringUtils.FormatString("ID Prop:{0}. Prod_Empresa:{1}. {2} - {3}", ID, idProdEmp, Nombre, Valor);
            }
            else return string.Format("{0} - {1}", Nombre, Valor);
        }
        public string Info
        {
            get
            {
                // In a custom .NET format, "/" is replaced by the current culture's date
                // separator, so the date may not appear with slashes.
                return "Fecha: " + this.FechaCreacion.ToString("dd/MM/yyyy") +
                  " / Valor: " + this.Valor;
            }
        }
    }
}
