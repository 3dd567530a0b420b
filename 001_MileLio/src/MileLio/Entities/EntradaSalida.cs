/*
 * Holds one attendance record that links a user, a branch and an optional employee type to an
 * entry time and an optional exit time, and supports data contract serialization and self-tracked
 * changes. Each scalar setter does nothing when the value is unchanged; otherwise it passes the
 * old value to the ObjectChangeTracker, stores the new one and calls OnPropertyChanged, which
 * moves an Unchanged or Modified record to Modified. Each navigation setter calls a Fixup method
 * that moves this record between the related entities' EntradasSalidas collections, copies the
 * related key into the matching foreign key property and records the previous reference.
 * Deserialization callbacks hold off these fixups until the whole object is read, then switch
 * tracking on. Validate, ToString and the computed hours build on these fields.
 */
using System;
using System.Linq.Expressions;
using MileLio.Entities;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;
using MileLio.Commons.Interfaces;
namespace MileLio.Entities
{
    /// <summary>
    /// IsReference keeps object identity in the serialized graph, so this record and the
    /// collections on Sucursal, Usuario and TipoEmpleado that point back to it are written once
    /// rather than looping; the KnownType entries let the serializer accept those related types.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Sucursal))]
    [KnownType(typeof(Usuario))]
    [KnownType(typeof(TipoEmpleado))]
    public class EntradaSalida : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties

        /// <summary>
        /// Read-only alias of the key. It is not serialized, so the key travels only once, under
        /// IDEntradaSalida; GetHashCode reads it.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDEntradaSalida; }
        }

        [DataMember]
        public static string StaticIDPropertyName { get { return "IDEntradaSalida"; } }

        /// <summary>
        /// The key property's name as a string, matching IDEntradaSalida, for code that finds the
        /// key by name instead of through ID.
        /// </summary>
        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDEntradaSalida"; } }
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }

        /// <summary>
        /// The key is a single column, so the property named by IDPropertyName is enough to
        /// identify a row.
        /// </summary>
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }

        [DataMember]
        public long IDEntradaSalida
        {
            get { return _iDEntradaSalida; }
            set
            {
                if (_iDEntradaSalida != value)
                {
                    // Once tracking is on, the key can change only while the record is Added. A
                    // loaded record in the Unchanged state throws here, while a new record can
                    // still get its key. No original value is recorded for the key.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDEntradaSalida' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDEntradaSalida = value;
                    OnPropertyChanged("IDEntradaSalida");
                }
            }
        }
        private long _iDEntradaSalida;
    
        [DataMember]
        public System.DateTime FechaHora
        {
            get { return _fechaHora; }
            set
            {
                if (_fechaHora != value)
                {
                    // The value from before the change goes to the tracker before the field is
                    // overwritten, so the tracker can report what the row held.
                    ChangeTracker.RecordOriginalValue("FechaHora", _fechaHora);
                    _fechaHora = value;
                    OnPropertyChanged("FechaHora");
                }
            }
        }
        private System.DateTime _fechaHora;
    
        [DataMember]
        public long IDSucursal
        {
            get { return _iDSucursal; }
            set
            {
                if (_iDSucursal != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursal", _iDSucursal);
                    // While deserializing, fields arrive in no guaranteed order, so a Sucursal
                    // that has already been read must not be dropped here. Otherwise a key that no
                    // longer matches the loaded branch detaches it. For example, with
                    // Sucursal.IDSucursal 3 and IDSucursal set to 5, Sucursal becomes null, and
                    // FixupSucursal removes this record from branch 3's collection.
                    if (!IsDeserializing)
                    {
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
        private long _iDSucursal;
    
        [DataMember]
        public long IDUsuario
        {
            get { return _iDUsuario; }
            set
            {
                if (_iDUsuario != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUsuario", _iDUsuario);
                    if (!IsDeserializing)
                    {
                        // Same rule as for the branch: a user whose key differs from the new
                        // IDUsuario is detached, so the key and the reference never disagree.
                        if (Usuario != null && Usuario.IDUsuario != value)
                        {
                            Usuario = null;
                        }
                    }
                    _iDUsuario = value;
                    OnPropertyChanged("IDUsuario");
                }
            }
        }
        private long _iDUsuario;
    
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
        private System.DateTime _fechaCreacion;
    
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
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // Arrays are compared by reference here, so assigning a new array with the same
                // bytes still counts as a change and is recorded.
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
        /// The initializer makes new records start with replication on. The constructor's
        /// assignment then finds the value unchanged.
        /// </summary>
        private bool _activeForReplication = true;

        [DataMember]
        public Nullable<long> IDTipoEmpleado
        {
            get { return _iDTipoEmpleado; }
            set
            {
                if (_iDTipoEmpleado != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoEmpleado", _iDTipoEmpleado);
                    if (!IsDeserializing)
                    {
                        // Setting the key to null also detaches a loaded employee type, because
                        // its key, a non-null long, never equals null.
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
        private Nullable<long> _iDTipoEmpleado;
    
        [DataMember]
        public string ComentariosRegistro
        {
            get { return _comentariosRegistro; }
            set
            {
                if (_comentariosRegistro != value)
                {
                    ChangeTracker.RecordOriginalValue("ComentariosRegistro", _comentariosRegistro);
                    _comentariosRegistro = value;
                    OnPropertyChanged("ComentariosRegistro");
                }
            }
        }
        private string _comentariosRegistro;
    
        [DataMember]
        public string ComentariosAuditoria
        {
            get { return _comentariosAuditoria; }
            set
            {
                if (_comentariosAuditoria != value)
                {
                    ChangeTracker.RecordOriginalValue("ComentariosAuditoria", _comentariosAuditoria);
                    _comentariosAuditoria = value;
                    OnPropertyChanged("ComentariosAuditoria");
                }
            }
        }
        private string _comentariosAuditoria;

        [DataMember]
        public DateTime Entrada
        {
            get { return _entrada; }
            set
            {
                if (_entrada != value)
                {
                    // Entrada is the start of the shift. Validate copies it into FechaHora, and
                    // Salida must not be earlier than it.
                    ChangeTracker.RecordOriginalValue("Entrada", _entrada);
                    _entrada = value;
                    OnPropertyChanged("Entrada");
                }
            }
        }
        private DateTime _entrada;

        [DataMember]
        public Nullable<DateTime> Salida
        {
            get { return _salida; }
            set
            {
                if (_salida != value)
                {
                    ChangeTracker.RecordOriginalValue("Salida", _salida);
                    _salida = value;
                    OnPropertyChanged("Salida");
                }
            }
        }
        private Nullable<DateTime> _salida;

        [DataMember]
        public Sucursal Sucursal
        {
            get { return _sucursal; }
            set
            {
                // Uses reference identity, not the Equals override that compares by key, so
                // swapping in another instance with the same key still runs the fixup.
                if (!ReferenceEquals(_sucursal, value))
                {
                    // When the tracker's ManualPropertySet flag is on, only the field is assigned.
                    // There is no collection fixup, no foreign key copy, no recorded original and
                    // no notification, so previousValue is not needed.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _sucursal;
                    _sucursal = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupSucursal(previousValue);
                        OnNavigationPropertyChanged("Sucursal");
                    }
                }
            }
        }
        private Sucursal _sucursal;
    
        [DataMember]
        public Usuario Usuario
        {
            get { return _usuario; }
            set
            {
                if (!ReferenceEquals(_usuario, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _usuario;
                    _usuario = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUsuario(previousValue);
                        OnNavigationPropertyChanged("Usuario");
                    }
                }
            }
        }
        private Usuario _usuario;
    
        [DataMember]
        public TipoEmpleado TipoEmpleado
        {
            get { return _tipoEmpleado; }
            set
            {
                if (!ReferenceEquals(_tipoEmpleado, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _tipoEmpleado;
                    _tipoEmpleado = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTipoEmpleado(previousValue);
                        OnNavigationPropertyChanged("TipoEmpleado");
                    }
                }
            }
        }
        private TipoEmpleado _tipoEmpleado;

        #endregion
        #region ChangeTracking
    
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted records keep their state, because a new or removed row stays one
            // after an edit. Any other state becomes Modified.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            // Unlike OnPropertyChanged, this does not touch the object state. A reference change
            // marks the record Modified only through the foreign key setter that the fixup calls.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #region INotifyPropertyChanged Members
    
        /// <summary>
        /// Implemented explicitly, so subscribers must go through an INotifyPropertyChanged
        /// reference to attach handlers.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
    
        #endregion

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Created on first use so that setters and fixups can always reach a tracker. This
                // includes objects built by the data contract serializer, which does not run
                // constructors.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The old tracker is unhooked before the new one is hooked, so only the current
                // tracker's state changes reach HandleObjectStateChanging.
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
    
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // When this record moves to Deleted, its three references are cleared. The fixups then
            // remove it from each parent's EntradasSalidas collection.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
     
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Meant to handle another object's state change: when that object moves to Deleted,
            // this record is marked deleted too.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        #endregion
        #region Complex Properties
        #endregion

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Raised by the serializer before any member is read. While the flag is set, the
            // foreign key setters keep their references and the Fixup methods return at once.
            IsDeserializing = true;
        }

        protected bool IsDeserializing { get; private set; }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // Tracking is switched on only after every member is read, so the values loaded from
            // the wire are not recorded as edits, but later changes are.
            this.IsDeserializing = false;
            this.ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // Each assignment runs its fixup. Clearing TipoEmpleado also sets IDTipoEmpleado to
            // null, while clearing Sucursal and Usuario leaves IDSucursal and IDUsuario as they
            // were.
            this.Sucursal = null;
            this.Usuario = null;
            this.TipoEmpleado = null;
        }

        #region Foreign Keys
        private void FixupSucursal(Sucursal previousValue)
        {
            // Both sides of a relationship may still be half-read, so collection and key fixup
            // waits until deserialization is over.
            if (IsDeserializing)
            {
                return;
            }
    
            // Moves this record out of the old branch's collection so that it belongs to one
            // branch at a time.
            if (previousValue != null && previousValue.EntradasSalidas.Contains(this))
            {
                previousValue.EntradasSalidas.Remove(this);
            }
    
            if (Sucursal != null)
            {
                // The Contains check prevents a duplicate entry when the collection side has
                // already added this record.
                if (!Sucursal.EntradasSalidas.Contains(this))
                {
                    Sucursal.EntradasSalidas.Add(this);
                }
                // The key now equals Sucursal.IDSucursal, so the IDSucursal setter's mismatch
                // check does not clear the reference it was just given.
                IDSucursal = Sucursal.IDSucursal;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Going back to the originally recorded reference cancels the pending change. For
                // example, if the reference moves A to B, the original A is recorded; moving B
                // back to A finds the entry equal to A and removes it, so no change remains.
                if (ChangeTracker.OriginalValues.ContainsKey("Sucursal")
                    && (ChangeTracker.OriginalValues["Sucursal"] == Sucursal))
                {
                    ChangeTracker.OriginalValues.Remove("Sucursal");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Sucursal", previousValue);
                }
                // A newly attached branch that is not yet tracked starts tracking, so edits made
                // to it through this record are also captured.
                if (Sucursal != null && !Sucursal.ChangeTracker.ChangeTrackingEnabled)
                {
                    Sucursal.StartTracking();
                }
            }
        }
 
        private void FixupUsuario(Usuario previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // Same steps as FixupSucursal, applied to the user and its EntradasSalidas collection.
            if (previousValue != null && previousValue.EntradasSalidas.Contains(this))
            {
                previousValue.EntradasSalidas.Remove(this);
            }
    
            if (Usuario != null)
            {
                if (!Usuario.EntradasSalidas.Contains(this))
                {
                    Usuario.EntradasSalidas.Add(this);
                }
                // Copies the user's key. Because it matches, the IDUsuario setter keeps the
                // reference.
                IDUsuario = Usuario.IDUsuario;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Usuario")
                    && (ChangeTracker.OriginalValues["Usuario"] == Usuario))
                {
                    ChangeTracker.OriginalValues.Remove("Usuario");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Usuario", previousValue);
                }
                if (Usuario != null && !Usuario.ChangeTracker.ChangeTrackingEnabled)
                {
                    Usuario.StartTracking();
                }
            }
        }

        /// <summary>
        /// skipKeys defaults to false, and the TipoEmpleado setter passes no value. Clearing the
        /// employee type therefore also clears IDTipoEmpleado, which is nullable, unlike the branch
        /// and user keys.
        /// </summary>
        private void FixupTipoEmpleado(TipoEmpleado previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.EntradasSalidas.Contains(this))
            {
                previousValue.EntradasSalidas.Remove(this);
            }
    
            if (TipoEmpleado != null)
            {
                if (!TipoEmpleado.EntradasSalidas.Contains(this))
                {
                    TipoEmpleado.EntradasSalidas.Add(this);
                }
                IDTipoEmpleado = TipoEmpleado.IDTipoEmpleado;
            }
            else if (!skipKeys)
            {
                // Leaves the record with neither a reference nor a key for the employee type, and
                // EsRegistroFalta reads that state.
                IDTipoEmpleado = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TipoEmpleado")
                    && (ChangeTracker.OriginalValues["TipoEmpleado"] == TipoEmpleado))
                {
                    ChangeTracker.OriginalValues.Remove("TipoEmpleado");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TipoEmpleado", previousValue);
                }
                if (TipoEmpleado != null && !TipoEmpleado.ChangeTracker.ChangeTrackingEnabled)
                {
                    TipoEmpleado.StartTracking();
                }
            }
        }

        #endregion

        public override int GetHashCode()
        {
            // Saved records hash by key, for example ID 42 gives 42; the long is cast unchecked,
            // so larger keys wrap into the int range. Records with no key yet, ID 0, fall back to
            // the reference-based hash.
            if (ID > 0)
                return (int)ID;
            else
                return base.GetHashCode();
        }

        #region Ex Partial Class
        public EntradaSalida()
        {
            ActiveForReplication = true;
        }

        /// <summary>
        /// Throws InvalidPropertyValueException on the first broken rule and otherwise normalizes
        /// FechaHora. A user is required either by key or by reference, so an unsaved Usuario with
        /// key 0 still passes.
        /// </summary>
        public void Validate()
        {
            if (this.IDUsuario == 0 && Usuario == null)
                throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "Usuario");
            // An open record, where Salida is null, passes. An exit equal to the entry is allowed;
            // only an earlier exit is rejected.
            if (this.Salida.HasValue && this.Salida < this.Entrada)
                throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "Salida", this.Salida, ">=" + this.Entrada);
            // Blank or whitespace comments are skipped; longer text is rejected once it exceeds
            // 500 characters.
            if (!MileLio.Commons.Utils.StringUtils.IsNullOrWhiteSpace(this.ComentariosRegistro) && this.ComentariosRegistro.Length > 500)
                throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "ComentariosRegistro", this.ComentariosRegistro.Length, 100);
            // FechaHora always ends equal to Entrada. This goes through the setter, so a differing
            // value is recorded and can mark the record Modified.
            if (!(this.FechaHora == this.Entrada))
                this.FechaHora = this.Entrada;
        }

        public override string ToString()
        {
            // A missing user or branch yields null, which concatenation treats as empty. A record
            // with no user or branch gives " @  " followed by the entry time, and an open record
            // ends with "- ".
            return this.Usuario?.ToString() + " @ " + this.Sucursal?.ToString() + " " + this.Entrada + " - " + this.Salida ;
        }

        public List<MileLio.Commons.Utils.UniqueConstraint> GetUniqueKeyProperties()
        {
            return null;
        }

        //Codigo que hace que al comparar dos mismas instancias de las entidades de la tabla con el miso id (cuando uno de los 2 no esta en la bd), me de true.
        public override bool Equals(Object o)
        {
            return this.IsEntityEqual(o);
        }
        #endregion


        /// <summary>
        /// True when ReferenceNulleableID returns null for the TipoEmpleado reference.
        /// HorasTrabajadas and TiempoTrabajado give null for such records.
        /// </summary>
        public bool EsRegistroFalta { get { return this.ReferenceNulleableID(x => x.TipoEmpleado) == null; } }

        /// <summary>
        /// A record is closed once an exit time is set. Until then no worked time is computed.
        /// </summary>
        public bool Cerrada { get { return this.Salida != null; } }

        public double? HorasTrabajadas
        {
            get
            {
                if (!Cerrada) return null;
                if (EsRegistroFalta) return null;
                // Decimal hours rounded to two places. For example, Entrada 08:00 and Salida 16:20
                // give 8.3333, which becomes 8.33.
                return Math.Round((Salida.Value - this.Entrada).TotalHours, 2);
            }
        }

        public TimeSpan? TiempoTrabajado
        {
            get
            {
                if (!Cerrada) return null;
                if (EsRegistroFalta) return null;
                var diffCalculo = Salida.Value - this.Entrada;
                // Only the Hours and Minutes components of the difference are kept and seconds are
                // dropped. For example, 8:20:45 becomes 8:20:00.
                return new TimeSpan(diffCalculo.Hours, diffCalculo.Minutes, 0);
            }
        }
    }
}
