/*
 * Zona is a serializable entity that tracks its own changes: a key (IDZona), a name and code,
 * creation and modification fields, Dato1 to Dato6, a row version and a Borrado flag, plus two
 * child collections, Sucursales and VendedoresMayoristas. Each scalar setter records the prior
 * value in an ObjectChangeTracker and then moves the object to Modified unless it is Added or
 * Deleted. Child collections are wired to fixup handlers that set each child's Zona back reference
 * and record additions and removals while tracking is on. Deserialization suppresses fixup until
 * it finishes and then turns tracking on. Moving to Deleted clears both collections.
 */
namespace MileLio.Entities
{
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Collections.Generic;
    using System.Collections.Specialized;

    using MileLio.Commons.Interfaces;
    using MileLio.Commons.Utils;
    using MileLio.Commons.Exceptions.Validation;

    using MileLio.Commons;

        /// <summary>
        /// IsReference keeps object identity in the serialized graph, which the two-way links
        /// between a Zona and its children depend on; the KnownType attributes let the serializer
        /// handle the two child types.
        /// </summary>
        [DataContract(IsReference = true)]
        [KnownType(typeof(MileLio.Entities.Sucursal))]
        [KnownType(typeof(MileLio.Entities.VendedorMayorista))]
        public class Zona : ISTEntity, IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity
        {
        	
            #region Primitive Properties
            /// <summary>
            /// The key is held only here and is exposed both as ID and as IDZona.
            /// </summary>
            private long _iDZona;			
            private string _nombre;            
            private string _codigo;            
            private long _usrCreacion;            
            private DateTime _fechaCreacion;            
            private Nullable<long> _usrModificacion;            
            private Nullable<DateTime> _fechaModificacion;            
            private Nullable<double> _dato1;            
            private Nullable<double> _dato2;            
            private Nullable<double> _dato3;            
            private string _dato4;            
            private string _dato5;            
            private string _dato6;            
            private byte[] _rowVersion;            
            private bool _borrado;            

            #region Validate Methods

    
           /// <summary>
           /// Nombre and Codigo go through TrimOrEmpty before the checks.
           /// InvalidPropertyValueException names the first empty property, and Nombre is checked
           /// before Codigo. The results are written back through the setters, so a value that
           /// TrimOrEmpty changes is recorded as an original value and marks a tracked, existing
           /// zona Modified.
           /// </summary>
           public void Validate()
            {
                    //...Validacion <obligatorio>...
                    Nombre = StringUtils.TrimOrEmpty(Nombre);
                    Codigo = StringUtils.TrimOrEmpty(Codigo);
                    if (string.IsNullOrEmpty(Nombre)) 
                	    throw new InvalidPropertyValueException(this,"Nombre");
                    if (string.IsNullOrEmpty(Codigo)) 
                	    throw new InvalidPropertyValueException(this,"Codigo");
            }

            public List<UniqueConstraint> GetUniqueKeyProperties() {
                // Two separate single-property constraints, one on Codigo and one on Nombre, mean
                // each must be unique on its own rather than only as a pair; each call builds a
                // new list.
                var ans = new List<UniqueConstraint>();
                ans.Add( new UniqueConstraint<Zona>(null
                    , x=>x.Codigo) );
                ans.Add( new UniqueConstraint<Zona>(null
                    , x=>x.Nombre) );
                return ans;
            }

            #endregion

        	
            /// <summary>
            /// Read-only alias of IDZona, excluded from serialization so the key is written only
            /// once, as IDZona.
            /// </summary>
            [IgnoreDataMember]
    		public long ID { get { return _iDZona; } }
        
        	
            /// <summary>
            /// Static and instance members both report the key property name, so callers
            /// can get it with or without an instance.
            /// </summary>
            [DataMember]
            public static string StaticIDPropertyName { get { return "IDZona"; } }
            [IgnoreDataMember]
    		public string IDPropertyName { get { return "IDZona"; } }                    
        	
        	/// <summary>
        	/// The key is always the single property IDZona, for both the static and the instance
        	/// form.
        	/// </summary>
        	[DataMember]
            public static bool StaticHasOnePropertyID { get { return true;  } }
    		[IgnoreDataMember]
            public bool HasOnePropertyID { get { return true; } }
            
         	[DataMember]
            public long IDZona
            {
                get { return _iDZona; }
                set
                {
                    // A key change is refused once the entity is tracked, unless it is in the
                    // Added state. For example, assigning IDZona = 5 to a tracked zona in any
                    // other state throws, while an untracked or newly added zona may change it.
                    // Unlike the other setters, this one records no original value.
                    if (_iDZona != value)
                    {
                       if(ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                       {
                             throw new InvalidOperationException(
                 "The property 'IDZona' is part of the object's key and cannot be changed. Changes to key "

                 + "properties can only be made when the object is not being tracked or is in the Added state.");
                       }
                        _iDZona = value;
                        OnPropertyChanged("IDZona");
                    }
                }
            }
            [DataMember]
            public string Nombre
            {
                get { return _nombre; }
                set
                {
                    // Only a real change records and notifies; assigning the same value again
                    // leaves the tracker state as it is. RecordOriginalValue runs before the field
                    // is overwritten so it captures the prior value, and every scalar setter below
                    // follows this order.
                    if (_nombre != value)
                    {
                        ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                        _nombre = value;
                        OnPropertyChanged("Nombre");
                    }
                }
            }
            [DataMember]
            public string Codigo
            {
                get { return _codigo; }
                set
                {
                    if (_codigo != value)
                    {
                        ChangeTracker.RecordOriginalValue("Codigo", _codigo);
                        _codigo = value;
                        OnPropertyChanged("Codigo");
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
            public Nullable<double> Dato1
            {
                get { return _dato1; }
                set
                {
                    // The comparison on nullable doubles treats null and 0.0 as different, so
                    // replacing 0 with null counts as a change and is recorded.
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
                get{ return _dato6; }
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
                    // Arrays compare by reference here, so assigning a new array with the same
                    // bytes still counts as a change and records the old array.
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
        	
        	
            #endregion
            #region Navigation Properties
            
            private TrackableCollection<Sucursal> _sucursales;
            [DataMember]
            public TrackableCollection<Sucursal> Sucursales
            {
                get
                {
                    // Created lazily with FixupSucursales already attached, so items added to a
                    // freshly created collection get their back reference set as well.
                    if (_sucursales == null)
                    {
                        _sucursales = new TrackableCollection<Sucursal>();
                        _sucursales.CollectionChanged += FixupSucursales;
                    }
                    return _sucursales;
                }
                set
                {
                    if (!ReferenceEquals(_sucursales, value))
                    {
                        // Replacing the whole collection is refused while tracking is on, unless
                        // the tracker's ManualPropertySet flag is set; otherwise changes must go
                        // through Add and Remove so the fixup handler records them.
                        if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        {
                            throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                        }
                        // The handler moves from the old collection to the new one, so edits to
                        // the detached collection no longer touch this zona.
                        if (_sucursales != null)
                        {
                            _sucursales.CollectionChanged -= FixupSucursales;
                        }
                        _sucursales = value;
                        if (_sucursales != null)
                        {
                            _sucursales.CollectionChanged += FixupSucursales;
                        }
                        // When ManualPropertySet is on, the swap happens silently, without a
                        // PropertyChanged event.
                        if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Sucursales");
                    }
                }
            }
            
            private TrackableCollection<VendedorMayorista> _vendedoresMayoristas;
            [DataMember]
            public TrackableCollection<VendedorMayorista> VendedoresMayoristas
            {
                get
                {
                    // Same lazy creation and replacement rules as Sucursales, with
                    // FixupVendedoresMayoristas as the handler.
                    if (_vendedoresMayoristas == null)
                    {
                        _vendedoresMayoristas = new TrackableCollection<VendedorMayorista>();
                        _vendedoresMayoristas.CollectionChanged += FixupVendedoresMayoristas;
                    }
                    return _vendedoresMayoristas;
                }
                set
                {
                    if (!ReferenceEquals(_vendedoresMayoristas, value))
                    {
                        if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        {
                            throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                        }
                        if (_vendedoresMayoristas != null)
                        {
                            _vendedoresMayoristas.CollectionChanged -= FixupVendedoresMayoristas;
                        }
                        _vendedoresMayoristas = value;
                        if (_vendedoresMayoristas != null)
                        {
                            _vendedoresMayoristas.CollectionChanged += FixupVendedoresMayoristas;
                        }
                        if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("VendedoresMayoristas");
                    }
                }
            }


            #endregion

            #region ChangeTracking
    	
            protected virtual void OnPropertyChanged(string propertyName)
            {
               // Any state other than Added or Deleted becomes Modified. Added stays Added so a
               // new row is not turned into an update, and Deleted stays Deleted so a deleted zona
               // is not revived. This step does not depend on ChangeTrackingEnabled.
               if(ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
               {
                   ChangeTracker.State = ObjectState.Modified;
               }
               if (_propertyChanged != null)
               {
                   _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
               }
            }

            /// <summary>
            /// Navigation changes only notify and leave the tracker state untouched; collection
            /// edits are recorded separately by the fixup handlers.
            /// </summary>
            protected virtual void OnNavigationPropertyChanged(String propertyName)
            {
                if (_propertyChanged != null)
                {
                    _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }		

            /// <summary>
            /// Implemented explicitly over a private event, so subscribers must attach through the
            /// INotifyPropertyChanged interface.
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
            private ObjectChangeTracker _changeTracker;

            /// <summary>
            /// Created lazily on first access, so setters that read ChangeTracker never see null;
            /// setting it to null makes the next read create a fresh tracker. Both paths keep
            /// HandleObjectStateChanging attached only to the current tracker.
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
                // Moving to Deleted empties both child collections so the deleted zona no longer
                // holds its children.
                if (e.NewState == ObjectState.Deleted)
                {
                    ClearNavigationProperties();
                }
            }
    		

            /// <summary>
            /// Handler for an ObjectStateChanging event: when the new state is Deleted, this zona
            /// is marked deleted too, so attaching it to another tracker's event carries that
            /// deletion over to this zona.
            /// </summary>
            internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
            {
                if (e.NewState == ObjectState.Deleted)
                {
                    this.MarkAsDeleted();
                }
            }
    	    
		    /// <summary>
		    /// True only between the serializer's OnDeserializing and OnDeserialized callbacks. The
		    /// fixup handlers return early while it is set, so collections filled by the serializer
		    /// neither rewrite back references nor record additions.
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
		        // Tracking starts as soon as deserialization ends, so later edits on the received
		        // copy are recorded.
		        IsDeserializing = false;
                this.ChangeTracker.ChangeTrackingEnabled = true;
		    }
    	    
            protected virtual void ClearNavigationProperties()
            {
                Sucursales.Clear();
                VendedoresMayoristas.Clear();
            }
            
            #endregion

            #region Association Fixup
            
            private void FixupSucursales(object sender, NotifyCollectionChangedEventArgs e)
            {
                // Skipped during deserialization; see IsDeserializing.
                if (IsDeserializing)
                {
                    return;
                }
    
                if (e.NewItems != null)
                {
                    foreach (Sucursal item in e.NewItems)
                    {
                        // The back reference is set first, so a Sucursal added here now points to
                        // this zona even if it pointed to another one before.
                        item.Zona = this;
                        if (ChangeTracker.ChangeTrackingEnabled)
                        {
                            // Children added to a tracked zona are tracked too, so their own later
                            // edits are recorded; StartTracking is not called again for a child
                            // that is already tracking.
                            if (!item.ChangeTracker.ChangeTrackingEnabled)
                            {
                                item.StartTracking();
                            }
                            ChangeTracker.RecordAdditionToCollectionProperties("Sucursales", item);
                        }                        
                    }
                }
            
                if (e.OldItems != null)
                {
                    foreach (Sucursal item in e.OldItems)
                    {
                        // The back reference is cleared only if it still points here, so a child
                        // already moved to another zona keeps that link.
                        if (ReferenceEquals(item.Zona, this))
                        {
                            item.Zona = null;
                        }

                        if (ChangeTracker.ChangeTrackingEnabled)
                        {
                            ChangeTracker.RecordRemovalFromCollectionProperties("Sucursales", item);
                        }
                    }
                }                
            }
            
            private void FixupVendedoresMayoristas(object sender, NotifyCollectionChangedEventArgs e)
            {
                // Mirrors FixupSucursales for VendedorMayorista children, recording changes under
                // the VendedoresMayoristas name.
                if (IsDeserializing)
                {
                    return;
                }
    
                if (e.NewItems != null)
                {
                    foreach (VendedorMayorista item in e.NewItems)
                    {
                        item.Zona = this;
                        if (ChangeTracker.ChangeTrackingEnabled)
                        {
                            if (!item.ChangeTracker.ChangeTrackingEnabled)
                            {
                                item.StartTracking();
                            }
                            ChangeTracker.RecordAdditionToCollectionProperties("VendedoresMayoristas", item);
                        }                        
                    }
                }
            
                if (e.OldItems != null)
                {
                    foreach (VendedorMayorista item in e.OldItems)
                    {
                        // Same rule as for Sucursales: only a back reference that still points
                        // here is cleared.
                        if (ReferenceEquals(item.Zona, this))
                        {
                            item.Zona = null;
                        }

                        if (ChangeTracker.ChangeTrackingEnabled)
                        {
                            ChangeTracker.RecordRemovalFromCollectionProperties("VendedoresMayoristas", item);
                        }
                    }
                }                
            }
            #endregion


            #region hashCode

                public override bool Equals(object o)
                {
                    return this.IsEntityEqual(o);
                }

                public override int GetHashCode()
                {
                    // A zona with a positive key hashes by that key, e.g. IDZona 42 hashes to 42.
                    // With a key of 0 or less, the identity hash of object is used, so the hash of
                    // a new zona changes once it gets a positive key.
                    if (ID > 0) return (int) ID;
                    return base.GetHashCode();
                }

                public override string ToString()
                {
                    // Codigo and Nombre are joined by " - ", e.g. Codigo N1 and Nombre Norte give
                    // "N1 - Norte".
                    return Codigo + " - " + Nombre;
                }
        	#endregion
	
        }
}
