/*
 * Employee entity on top of ClienteRetail, built in the self-tracking style: each scalar setter
 * hands the old value to ChangeTracker before writing and then raises a property-changed
 * notification. Reference setters call a Fixup method, and each collection carries a
 * CollectionChanged handler; both keep the other end of the relationship in step, record original
 * values or collection changes, and start tracking on related objects. The fixup bodies do nothing
 * while IsDeserializing is true, except the cascade-delete subscriptions that FixupVendedor makes
 * first. Validate trims and normalizes fields before checking required values and date order.
 * GetUniqueKeyProperties adds the employee number and the identity document to the unique keys of
 * the base class.
 */
using MileLio.Commons;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Entities;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Data.Objects;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Linq.Expressions;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference = true makes the data contract serializer keep object identity, so the cycles
    /// built by the fixups (this employee inside TipoEmpleado.Empleados, this employee as
    /// User.Empleado) serialize as references instead of looping. The KnownType list names the
    /// related types that appear in the serialized graph.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(TipoEmpleado))]
    [KnownType(typeof(SucursalEmpleadosFijos))]
    [KnownType(typeof(Usuario))]
    [KnownType(typeof(VendedorMayorista))]
    [KnownType(typeof(Area))]
    [KnownType(typeof(ClienteMayorista))]
    [KnownType(typeof(SucursalEmpleadosVar))]
    [KnownType(typeof(EmpleadoLimitesUG))]
    public class Empleado : ClienteRetail, IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

        [DataMember]
        public long NumeroEmpleado
        {
            get { return _numeroEmpleado; }
            set
            {
                // An equal value returns at once, so assigning the current value records nothing
                // and raises no PropertyChanged. Otherwise the old value goes to ChangeTracker
                // before the field is overwritten, and listeners are notified only after the new
                // value is stored. The other scalar setters follow the same order.
                if (_numeroEmpleado != value)
                {
                    ChangeTracker.RecordOriginalValue("NumeroEmpleado", _numeroEmpleado);
                    _numeroEmpleado = value;
                    OnPropertyChanged("NumeroEmpleado");
                }
            }
        }
        private long _numeroEmpleado;

        [DataMember]
        public bool EmpleadoHabilitado
        {
            get { return _empleadoHabilitado; }
            set
            {
                if (_empleadoHabilitado != value)
                {
                    ChangeTracker.RecordOriginalValue("EmpleadoHabilitado", _empleadoHabilitado);
                    _empleadoHabilitado = value;
                    OnPropertyChanged("EmpleadoHabilitado");
                }
            }
        }
        private bool _empleadoHabilitado;

        [DataMember]
        public decimal LimiteMesMonto
        {
            get { return _limiteMesMonto; }
            set
            {
                if (_limiteMesMonto != value)
                {
                    ChangeTracker.RecordOriginalValue("LimiteMesMonto", _limiteMesMonto);
                    _limiteMesMonto = value;
                    OnPropertyChanged("LimiteMesMonto");
                }
            }
        }
        private decimal _limiteMesMonto;

        [DataMember]
        public int LimiteMesUnidades
        {
            get { return _limiteMesUnidades; }
            set
            {
                if (_limiteMesUnidades != value)
                {
                    ChangeTracker.RecordOriginalValue("LimiteMesUnidades", _limiteMesUnidades);
                    _limiteMesUnidades = value;
                    OnPropertyChanged("LimiteMesUnidades");
                }
            }
        }
        private int _limiteMesUnidades;

        [DataMember]
        public decimal MontoRestanteMes
        {
            get { return _montoRestanteMes; }
            set
            {
                if (_montoRestanteMes != value)
                {
                    ChangeTracker.RecordOriginalValue("MontoRestanteMes", _montoRestanteMes);
                    _montoRestanteMes = value;
                    OnPropertyChanged("MontoRestanteMes");
                }
            }
        }
        private decimal _montoRestanteMes;

        /// <summary>
        /// The remaining units are held as a double, while the monthly limit LimiteMesUnidades is
        /// an int, so code comparing the two mixes integer and floating-point values.
        /// </summary>
        [DataMember]
        public double UnidadesRestantesMes
        {
            get { return _unidadesRestantesMes; }
            set
            {
                if (_unidadesRestantesMes != value)
                {
                    ChangeTracker.RecordOriginalValue("UnidadesRestantesMes", _unidadesRestantesMes);
                    _unidadesRestantesMes = value;
                    OnPropertyChanged("UnidadesRestantesMes");
                }
            }
        }
        private double _unidadesRestantesMes;

        [DataMember]
        public long IDTipoEmpleado
        {
            get { return _iDTipoEmpleado; }
            set
            {
                if (_iDTipoEmpleado != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoEmpleado", _iDTipoEmpleado);
                    // While deserializing, the key and the navigation reference are both being
                    // restored from the same data, so the reference is left alone.
                    if (!IsDeserializing)
                    {
                        // This keeps the foreign key and the navigation in agreement. With
                        // TipoEmpleado holding ID 5, setting IDTipoEmpleado to 7 nulls the
                        // reference, and that setter's fixup removes this employee from the old
                        // type's Empleados. Setting 5 keeps the reference because it already
                        // matches.
                        if (TipoEmpleado != null && TipoEmpleado.IDTipoEmpleado != value)
                        {
                            TipoEmpleado = null;
                        }
                    }
                    _iDTipoEmpleado = value;
                    OnPropertyChanged("IDTipoEmpleado");
                }
            }
        }
        private long _iDTipoEmpleado;

        [DataMember]
        public Nullable<System.DateTime> FechaInicioTrabajo
        {
            get { return _fechaInicioTrabajo; }
            set
            {
                // Nullable comparison treats null and a value as different and compares the dates
                // when both are set, so moving from null to a date, or back, is recorded as a
                // change.
                if (_fechaInicioTrabajo != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaInicioTrabajo", _fechaInicioTrabajo);
                    _fechaInicioTrabajo = value;
                    OnPropertyChanged("FechaInicioTrabajo");
                }
            }
        }
        private Nullable<System.DateTime> _fechaInicioTrabajo;

        [DataMember]
        public Nullable<System.DateTime> FechaUltimoCambioPuesto
        {
            get { return _fechaUltimoCambioPuesto; }
            set
            {
                if (_fechaUltimoCambioPuesto != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaUltimoCambioPuesto", _fechaUltimoCambioPuesto);
                    _fechaUltimoCambioPuesto = value;
                    OnPropertyChanged("FechaUltimoCambioPuesto");
                }
            }
        }
        private Nullable<System.DateTime> _fechaUltimoCambioPuesto;

        #endregion
        #region Navigation Properties

        [DataMember]
        public TipoEmpleado TipoEmpleado
        {
            get { return _tipoEmpleado; }
            set
            {
                // Only a different object counts as a change. When ChangeTracker.ManualPropertySet
                // is true, just the field is written: previousValue stays null, and no fixup or
                // notification runs. The User and Vendedor setters follow the same pattern.
                if (!ReferenceEquals(_tipoEmpleado, value))
                {
                    TipoEmpleado previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _tipoEmpleado;
                    _tipoEmpleado = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // The fixup runs after the field is written, because it reads TipoEmpleado
                        // to attach this employee to the new type and copy its key.
                        FixupTipoEmpleado(previousValue);
                        OnNavigationPropertyChanged("TipoEmpleado");
                    }
                }
            }
        }
        private TipoEmpleado _tipoEmpleado;
    
        [DataMember]
        public TrackableCollection<SucursalEmpleadosFijos> EmpleadosFijos
        {
            get
            {
                // The collection is created on first read and gets its fixup handler at once, so
                // items added through the getter are always wired back to this employee.
                if (_empleadosFijos == null)
                {
                    _empleadosFijos = new TrackableCollection<SucursalEmpleadosFijos>();
                    _empleadosFijos.CollectionChanged += FixupEmpleadosFijos;
                }
                return _empleadosFijos;
            }
            set
            {
                if (!ReferenceEquals(_empleadosFijos, value))
                {
                    // The whole collection cannot be swapped while tracking is on, unless the
                    // tracker is applying values manually. Code that needs to empty it must use
                    // Clear, as ClearNavigationProperties does.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");

                    if (_empleadosFijos != null)
                    {
                        _empleadosFijos.CollectionChanged -= FixupEmpleadosFijos;
    
                        // The old items lose their cascade-delete subscription before the field
                        // changes, so they stop reacting to this employee's state changes.
                        foreach (var item in _empleadosFijos)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _empleadosFijos = value;
                    if (_empleadosFijos != null)
                    {
                        _empleadosFijos.CollectionChanged += FixupEmpleadosFijos;
    
                        // Items already present in an assigned collection never pass through
                        // FixupEmpleadosFijos, so they are subscribed to cascade delete here.
                        foreach (var item in _empleadosFijos)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    // A manual set by the tracker skips the navigation notification, as the
                    // reference setters do.
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("EmpleadosFijos");
                }
            }
        }
        private TrackableCollection<SucursalEmpleadosFijos> _empleadosFijos;
    
        [DataMember]
        public Usuario User
        {
            get { return _user; }
            set 
            {
                if (!ReferenceEquals(_user, value))
                {
                    Usuario previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _user;
                    _user = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUser(previousValue);
                        OnNavigationPropertyChanged("User");
                    }
                }
            }
        }
        private Usuario _user;
    
        [DataMember]
        public VendedorMayorista Vendedor
        {
            get { return _vendedor; }
            set
            {
                if (!ReferenceEquals(_vendedor, value))
                {
                    VendedorMayorista previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _vendedor;
                    _vendedor = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupVendedor(previousValue);
                        OnNavigationPropertyChanged("Vendedor");
                    }
                }
            }
        }
        private VendedorMayorista _vendedor;
    
        [DataMember]
        public TrackableCollection<Area> Areas
        {
            get
            {
                if (_areas == null)
                {
                    _areas = new TrackableCollection<Area>();
                    _areas.CollectionChanged += FixupAreas;
                }
                return _areas;
            }
            set
            {
                // Unlike EmpleadosFijos, the Areas, ClientesMayoristas, EmpleadosVar and
                // EMPLEADO_LIMITES_UG setters only move the CollectionChanged handler and make no
                // cascade-delete subscriptions.
                if (!ReferenceEquals(_areas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");

                    if (_areas != null)
                    {
                        _areas.CollectionChanged -= FixupAreas;
                    }
                    _areas = value;
                    if (_areas != null)
                    {
                        _areas.CollectionChanged += FixupAreas;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Areas");
                }
            }
        }
        private TrackableCollection<Area> _areas;
    
        [DataMember]
        public TrackableCollection<ClienteMayorista> ClientesMayoristas
        {
            get
            {
                if (_clientesMayoristas == null)
                {
                    _clientesMayoristas = new TrackableCollection<ClienteMayorista>();
                    _clientesMayoristas.CollectionChanged += FixupClientesMayoristas;
                }
                return _clientesMayoristas;
            }
            set
            {
                if (!ReferenceEquals(_clientesMayoristas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");

                    if (_clientesMayoristas != null)
                    {
                        _clientesMayoristas.CollectionChanged -= FixupClientesMayoristas;
                    }
                    _clientesMayoristas = value;
                    if (_clientesMayoristas != null)
                    {
                        _clientesMayoristas.CollectionChanged += FixupClientesMayoristas;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("ClientesMayoristas");
                }
            }
        }
        private TrackableCollection<ClienteMayorista> _clientesMayoristas;
    
        [DataMember]
        public TrackableCollection<SucursalEmpleadosVar> EmpleadosVar
        {
            get
            {
                if (_empleadosVar == null)
                {
                    _empleadosVar = new TrackableCollection<SucursalEmpleadosVar>();
                    _empleadosVar.CollectionChanged += FixupEmpleadosVar;
                }
                return _empleadosVar;
            }
            set
            {
                if (!ReferenceEquals(_empleadosVar, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");

                    if (_empleadosVar != null)
                    {
                        _empleadosVar.CollectionChanged -= FixupEmpleadosVar;
                    }
                    _empleadosVar = value;
                    if (_empleadosVar != null)
                    {
                        _empleadosVar.CollectionChanged += FixupEmpleadosVar;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("EmpleadosVar");
                }
            }
        }
        private TrackableCollection<SucursalEmpleadosVar> _empleadosVar;
    
        [DataMember]
        public TrackableCollection<EmpleadoLimitesUG> EMPLEADO_LIMITES_UG
        {
            get
            {
                if (_eMPLEADO_LIMITES_UG == null)
                {
                    _eMPLEADO_LIMITES_UG = new TrackableCollection<EmpleadoLimitesUG>();
                    _eMPLEADO_LIMITES_UG.CollectionChanged += FixupEMPLEADO_LIMITES_UG;
                }
                return _eMPLEADO_LIMITES_UG;
            }
            set
            {
                if (!ReferenceEquals(_eMPLEADO_LIMITES_UG, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");

                    if (_eMPLEADO_LIMITES_UG != null)
                    {
                        _eMPLEADO_LIMITES_UG.CollectionChanged -= FixupEMPLEADO_LIMITES_UG;
                    }
                    _eMPLEADO_LIMITES_UG = value;
                    if (_eMPLEADO_LIMITES_UG != null)
                    {
                        _eMPLEADO_LIMITES_UG.CollectionChanged += FixupEMPLEADO_LIMITES_UG;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("EMPLEADO_LIMITES_UG");
                }
            }
        }
        private TrackableCollection<EmpleadoLimitesUG> _eMPLEADO_LIMITES_UG;

        #endregion
        #region ChangeTracking
    
        /// <summary>
        /// The base class clears its own navigations first. References here are set to null through
        /// their setters, so their fixups can detach this employee from the previous objects.
        /// Collections are emptied with Clear rather than replaced, because their setters throw
        /// while tracking is enabled.
        /// </summary>
        protected override void ClearNavigationProperties()
        {
            base.ClearNavigationProperties();

            this.TipoEmpleado = null;
            this.EmpleadosFijos.Clear();
            this.User = null;
            this.Vendedor = null;
            this.Areas.Clear();
            this.ClientesMayoristas.Clear();
            this.EmpleadosVar.Clear();
            this.EMPLEADO_LIMITES_UG.Clear();
        }

        #endregion
        #region Association Fixup
    
        /// <summary>
        /// Moves this employee between type collections and copies the key of the new type.
        /// Reference equality decides whether the change cancels out a recorded original value.
        /// </summary>
        private void FixupTipoEmpleado(TipoEmpleado previousValue)
        {
            if (IsDeserializing)
            {
            }
            else
            {
                // The Contains check makes removal conditional, so a previous type that already
                // dropped this employee is left untouched.
                if (previousValue != null && previousValue.Empleados.Contains(this))
                {
                    previousValue.Empleados.Remove(this);
                }
    
                if (TipoEmpleado != null)
                {
                    // The Contains check stops this employee from being added twice to the new
                    // type's Empleados.
                    if (!TipoEmpleado.Empleados.Contains(this))
                    {
                        TipoEmpleado.Empleados.Add(this);
                    }
                    // Copying the key goes through the IDTipoEmpleado setter. Its guard sees that
                    // TipoEmpleado already has this ID, so it does not null the reference just
                    // assigned.
                    IDTipoEmpleado = TipoEmpleado.IDTipoEmpleado;
                }
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    // The == here compares object references. If the stored original is type A,
                    // then switching from A to B and back to A removes the entry, leaving no
                    // pending change. Any other switch stores previousValue as the original.
                    if (ChangeTracker.OriginalValues.ContainsKey("TipoEmpleado")
                        && ChangeTracker.OriginalValues["TipoEmpleado"] == TipoEmpleado)
                    {
                        ChangeTracker.OriginalValues.Remove("TipoEmpleado");
                    }
                    else
                    {
                        ChangeTracker.RecordOriginalValue("TipoEmpleado", previousValue);
                    }
                    // A newly attached type starts tracking so that its own later changes are
                    // recorded, but only while this employee is tracking too.
                    if (TipoEmpleado != null && !TipoEmpleado.ChangeTracker.ChangeTrackingEnabled)
                    {
                        TipoEmpleado.StartTracking();
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the one-to-one link with Usuario in step: the old user is released and the new one
        /// points back here. Original values are recorded by the same rule as in FixupTipoEmpleado.
        /// </summary>
        private void FixupUser(Usuario previousValue)
        {
            if (IsDeserializing)
            {
            }
            else
            {
                // The old user is cleared only while it still points at this employee, so a user
                // already reassigned to someone else keeps its new link.
                if (previousValue != null && ReferenceEquals(previousValue.Empleado, this))
                {
                    previousValue.Empleado = null;
                }
    
                if (User != null)
                {
                    User.Empleado = this;
                }
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    if (ChangeTracker.OriginalValues.ContainsKey("User")
                        && ChangeTracker.OriginalValues["User"] == User)
                    {
                        ChangeTracker.OriginalValues.Remove("User");
                    }
                    else
                    {
                        ChangeTracker.RecordOriginalValue("User", previousValue);
                    }
                    if (User != null && !User.ChangeTracker.ChangeTrackingEnabled)
                    {
                        User.StartTracking();
                    }
                }
            }
        }
    
        /// <summary>
        /// The cascade-delete handler moves from the old Vendedor to the new one before the
        /// IsDeserializing check. It is the only subscription in this class made during
        /// deserialization, so a deserialized Vendedor still reacts to this employee's state
        /// changes.
        /// </summary>
        private void FixupVendedor(VendedorMayorista previousValue)
        {
            if (previousValue != null)
            {
                ChangeTracker.ObjectStateChanging -= previousValue.HandleCascadeDelete;
            }

            if (Vendedor != null)
            {
                ChangeTracker.ObjectStateChanging += Vendedor.HandleCascadeDelete;
            }
            if (IsDeserializing)
            {
            }
            else
            {
                // Same one-to-one pattern as FixupUser: release the old Vendedor only if it still
                // points here, then point the new one at this employee.
                if (previousValue != null && ReferenceEquals(previousValue.Empleado, this))
                {
                    previousValue.Empleado = null;
                }
    
                if (Vendedor != null)
                {
                    Vendedor.Empleado = this;
                }
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    if (ChangeTracker.OriginalValues.ContainsKey("Vendedor")
                        && ChangeTracker.OriginalValues["Vendedor"] == Vendedor)
                    {
                        ChangeTracker.OriginalValues.Remove("Vendedor");
                    }
                    else
                    {
                        ChangeTracker.RecordOriginalValue("Vendedor", previousValue);
                    }
                    if (Vendedor != null && !Vendedor.ChangeTracker.ChangeTrackingEnabled)
                    {
                        Vendedor.StartTracking();
                    }
                }
            }
        }
    
        /// <summary>
        /// Handler for EmpleadosFijos changes. Added items are pointed at this employee, start
        /// tracking and are logged as additions. Removed items are released only if they still
        /// reference this employee and are logged as removals. Items are also subscribed to, or
        /// unsubscribed from, cascade delete.
        /// </summary>
        private void FixupEmpleadosFijos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
            }
            else
            {
                if (e.NewItems != null)
                {
                    foreach (SucursalEmpleadosFijos item in e.NewItems)
                    {
                        // Setting the item's Empleado reference from this side keeps the item's
                        // own key and navigation in line with the collection it was added to.
                        item.Empleado = this;
                        if (ChangeTracker.ChangeTrackingEnabled)
                        {
                            if (!item.ChangeTracker.ChangeTrackingEnabled)
                            {
                                item.StartTracking();
                            }
                            ChangeTracker.RecordAdditionToCollectionProperties("EmpleadosFijos", item);
                        }
                        // Subscribing happens even when tracking is off, so cascade delete keeps
                        // working for items added before StartTracking.
                        ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                    }
                }
                if (e.OldItems != null)
                {
                    foreach (SucursalEmpleadosFijos item in e.OldItems)
                    {
                        // The reference check leaves an item that has already moved to another
                        // employee attached to that employee.
                        if (ReferenceEquals(item.Empleado, this))
                        {
                            item.Empleado = null;
                        }
                        if (ChangeTracker.ChangeTrackingEnabled)
                        {
                            ChangeTracker.RecordRemovalFromCollectionProperties("EmpleadosFijos", item);
                        }
                        ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                    }
                }
            }
        }
    
        /// <summary>
        /// Many-to-many fixup: instead of setting a single back-reference, this employee is added
        /// to or removed from each Area's Empleados. The Contains checks keep both lists free of
        /// duplicates.
        /// </summary>
        private void FixupAreas(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
            }
            else
            {
                if (e.NewItems != null)
                {
                    foreach (Area item in e.NewItems)
                    {
                        if (!item.Empleados.Contains(this))
                        {
                            item.Empleados.Add(this);
                        }
                        if (ChangeTracker.ChangeTrackingEnabled)
                        {
                            if (!item.ChangeTracker.ChangeTrackingEnabled)
                            {
                                item.StartTracking();
                            }
                            ChangeTracker.RecordAdditionToCollectionProperties("Areas", item);
                        }
                    }
                }
                if (e.OldItems != null)
                {
                    foreach (Area item in e.OldItems)
                    {
                        if (item.Empleados.Contains(this))
                        {
                            item.Empleados.Remove(this);
                        }
                        if (ChangeTracker.ChangeTrackingEnabled)
                        {
                            ChangeTracker.RecordRemovalFromCollectionProperties("Areas", item);
                        }
                    }
                }
            }
        }
    
        /// <summary>
        /// The back-reference on ClienteMayorista is its Vendedor property, so clients added here
        /// get this employee as their seller. Removed clients are released only while they still
        /// point here.
        /// </summary>
        private void FixupClientesMayoristas(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
            }
            else
            {
                if (e.NewItems != null)
                {
                    foreach (ClienteMayorista item in e.NewItems)
                    {
                        item.Vendedor = this;
                        if (ChangeTracker.ChangeTrackingEnabled)
                        {
                            if (!item.ChangeTracker.ChangeTrackingEnabled)
                            {
                                item.StartTracking();
                            }
                            ChangeTracker.RecordAdditionToCollectionProperties("ClientesMayoristas", item);
                        }
                    }
                }
                if (e.OldItems != null)
                {
                    foreach (ClienteMayorista item in e.OldItems)
                    {
                        if (ReferenceEquals(item.Vendedor, this))
                        {
                            item.Vendedor = null;
                        }
                        if (ChangeTracker.ChangeTrackingEnabled)
                        {
                            ChangeTracker.RecordRemovalFromCollectionProperties("ClientesMayoristas", item);
                        }
                    }
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupEmpleadosFijos, without the cascade-delete subscriptions.
        /// </summary>
        private void FixupEmpleadosVar(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
            }
            else
            {
                if (e.NewItems != null)
                {
                    foreach (SucursalEmpleadosVar item in e.NewItems)
                    {
                        item.Empleado = this;
                        if (ChangeTracker.ChangeTrackingEnabled)
                        {
                            if (!item.ChangeTracker.ChangeTrackingEnabled)
                            {
                                item.StartTracking();
                            }
                            ChangeTracker.RecordAdditionToCollectionProperties("EmpleadosVar", item);
                        }
                    }
                }
                if (e.OldItems != null)
                {
                    foreach (SucursalEmpleadosVar item in e.OldItems)
                    {
                        if (ReferenceEquals(item.Empleado, this))
                        {
                            item.Empleado = null;
                        }
                        if (ChangeTracker.ChangeTrackingEnabled)
                        {
                            ChangeTracker.RecordRemovalFromCollectionProperties("EmpleadosVar", item);
                        }
                    }
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupEmpleadosVar, pointing each EmpleadoLimitesUG item's Empleado at this
        /// employee.
        /// </summary>
        private void FixupEMPLEADO_LIMITES_UG(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
            }
            else
            {
                if (e.NewItems != null)
                {
                    foreach (EmpleadoLimitesUG item in e.NewItems)
                    {
                        item.Empleado = this;
                        if (ChangeTracker.ChangeTrackingEnabled)
                        {
                            if (!item.ChangeTracker.ChangeTrackingEnabled)
                            {
                                item.StartTracking();
                            }
                            ChangeTracker.RecordAdditionToCollectionProperties("EMPLEADO_LIMITES_UG", item);
                        }
                    }
                }
                if (e.OldItems != null)
                {
                    foreach (EmpleadoLimitesUG item in e.OldItems)
                    {
                        if (ReferenceEquals(item.Empleado, this))
                        {
                            item.Empleado = null;
                        }
                        if (ChangeTracker.ChangeTrackingEnabled)
                        {
                            ChangeTracker.RecordRemovalFromCollectionProperties("EMPLEADO_LIMITES_UG", item);
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// A saved employee hashes to its ID cut to int: ID 42 gives 42. An unsaved one, with ID 0
        /// or less, uses the base hash. Because the hash moves once an ID is assigned, an instance
        /// should not sit in a hashed collection across that change.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0)
                return (int)ID;
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns an empty string when no User is linked, so callers get a non-null value.
        /// </summary>
        public string UserId
        {
            get
            {
                return User==null?"":User.NombreUsuario;
            }
        }

        /// <summary>
        /// An employee counts as a wholesale seller exactly when a VendedorMayorista object is
        /// linked.
        /// </summary>
        public bool EsVendedorMayorista
        {
            get
            {
                return Vendedor != null;
            }
        }

        /// <summary>
        /// Assignment goes through the User setter, so FixupUser runs and the user gets this
        /// employee as its Empleado.
        /// </summary>
        public void SetUsuario(Usuario user)
        {
            User = user;
        }

        /// <summary>
        /// EmpleadoHabilitado goes from its default false to true through its setter, so the
        /// default passes through the same tracking path as any other assignment.
        /// </summary>
        public Empleado() : base()
        {
            EmpleadoHabilitado = true;
            Sexo = Sexo.Masculino;
        }

        /// <summary>
        /// The base class validates first, then the names, the document and the dates are
        /// normalized, and only then are the checks below made. The base checks therefore see the
        /// values before trimming.
        /// </summary>
        public override void Validate()
        {
            base.Validate();
            // StringUtils.TrimOrEmpty is applied before the emptiness checks, so the results of
            // these calls are what gets tested.
            Nombre = StringUtils.TrimOrEmpty(Nombre);
            Apellido = StringUtils.TrimOrEmpty(Apellido);
            DocumentoIdentidad = StringUtils.TrimOrEmpty(DocumentoIdentidad);
            // Both dates pass through DateTimeUtil.GetDateFloorOrNull before they are compared, so
            // the order check below works on the normalized values.
            FechaInicioTrabajo = DateTimeUtil.GetDateFloorOrNull(FechaInicioTrabajo);
            FechaUltimoCambioPuesto = DateTimeUtil.GetDateFloorOrNull(FechaUltimoCambioPuesto);

            // A start date with no position-change date copies the start date across. Such an
            // employee always passes the date-order check, since the two values are then equal.
            if(FechaInicioTrabajo.HasValue && !FechaUltimoCambioPuesto.HasValue)
                FechaUltimoCambioPuesto = FechaInicioTrabajo;
            

            if (String.IsNullOrEmpty(Nombre))
                throw new InvalidPropertyValueException(this, "Nombre");
            if (String.IsNullOrEmpty(Apellido))
                throw new InvalidPropertyValueException(this, "Apellido");
            if (String.IsNullOrEmpty(DocumentoIdentidad))
                throw new InvalidPropertyValueException(this, "DocumentoIdentidad");
            // Either a key or a navigation object is enough, so a document type that is attached
            // but not yet saved, and so has ID 0, is accepted.
            if (IDTipoDocIdentidad == 0 && TipoDocIdentidad == null)
                throw new InvalidPropertyValueException(this, "TipoDocIdentidad");
            // IDsHelper.ReferenceNulleableID is given the Empresa navigation through an
            // expression; a null result rejects the employee.
            if (IDsHelper.ReferenceNulleableID(this, x => x.Empresa) == null)
                throw new InvalidPropertyValueException(this, "Empresa");
            // Only a start date later than the last position change fails. Equal dates pass, and
            // the check is skipped when either date is missing.
            if(FechaUltimoCambioPuesto.HasValue && FechaInicioTrabajo.HasValue && FechaInicioTrabajo> FechaUltimoCambioPuesto)
                throw new InvalidPropertyValueException(this, "FechaUltimoCambioPuesto",FechaUltimoCambioPuesto,"> Fecha Inicio Trabajo");
        }

        /// <summary>
        /// Extends the base class's list with two employee keys and returns the same list.
        /// </summary>
        public override List<UniqueConstraint> GetUniqueKeyProperties()
        {
            var resp = base.GetUniqueKeyProperties();


            // The employee number is unique on its own; no message text is supplied for this
            // constraint.
            resp.Add(new UniqueConstraint<Empleado>(
                    null,
                    x => x.NumeroEmpleado
                    ));

            // The document number is unique together with the document type's key, so the same
            // number under two different types is allowed. The message is filled in with the
            // current DocumentoIdentidad.
            resp.Add(new UniqueConstraint<Empleado>(
                     StringUtils.FormatString(UniqueConstraints.Empeado_DocIdentidad, DocumentoIdentidad),
                    x => x.DocumentoIdentidad, x => x.TipoDocIdentidad.IDTipoDocumentoIdentidad));

            return resp;
        }

        /// <summary>
        /// Text display uses NombreApellido from the base class.
        /// </summary>
        public override string ToString()
        {
            return NombreApellido;
        }
    }
}
