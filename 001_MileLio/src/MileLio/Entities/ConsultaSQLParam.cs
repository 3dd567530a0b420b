/*
 * Represents one parameter of a ConsultaSQL as a self-tracking entity. Each scalar setter except
 * the key records the old value in ChangeTracker and then calls OnPropertyChanged, which marks the
 * entity Modified. The ConsultaSQL navigation property keeps both sides in step through
 * FixupConsultaSQL: it moves this object between parents' Parametros collections and copies the
 * parent key into IDConsultaSQL. Serializer callbacks turn fixup off while an object is being
 * deserialized and turn tracking on once it is done. Validate checks the name, the parent and the
 * Entidad rules, and ValorDefectoObj converts the stored default text to a typed value chosen by
 * Tipo, and back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference makes DataContractSerializer keep object identity, so the cycle between this
    /// parameter and its ConsultaSQL's Parametros can be serialized; KnownType lets the serializer
    /// accept ConsultaSQL instances in the graph.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(ConsultaSQL))]
    public  class ConsultaSQLParam: IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Read-only alias of the key; GetHashCode uses it.
        /// </summary>
        [IgnoreDataMember]
        public System.Int64 ID
        {
            get { return _iDConsultaSQLParam; }
        }
    
        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDConsultaSQLParam"; }
        }
    
        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDConsultaSQLParam"; }
        }
    
        /// <summary>
        /// True means the key is the single property named by IDPropertyName.
        /// </summary>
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
        public long IDConsultaSQLParam
        {
            get { return _iDConsultaSQLParam; }
            set
            {
                // Unlike the other setters, the key setter records no original value and may throw
                // instead.
                if (_iDConsultaSQLParam != value)
                {
                    // A key may change only while tracking is off or the entity is Added; a
                    // tracked Unchanged, Modified or Deleted entity throws here.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property '" + "IDConsultaSQLParam" + "' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
    
                    _iDConsultaSQLParam = value;
                    OnPropertyChanged("IDConsultaSQLParam");
                }
            }
        }
        private long _iDConsultaSQLParam;
    
        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set
            {
                if (_nombre != value)
                {
                    // RecordOriginalValue runs before the assignment, so the tracker sees the
                    // value being replaced.
                    ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                    _nombre = value;
                    OnPropertyChanged("Nombre");
                }
            }
        }
        private string _nombre;
    
        /// <summary>
        /// Raw integer stored for the Tipo enum; Tipo casts in both directions.
        /// </summary>
        [DataMember]
        public int tTipo
        {
            get { return _tTipo; }
            set
            {
                if (_tTipo != value)
                {
                    ChangeTracker.RecordOriginalValue("tTipo", _tTipo);
                    _tTipo = value;
                    OnPropertyChanged("tTipo");
                }
            }
        }
        private int _tTipo;
    
        [DataMember]
        public string ValorDefecto
        {
            get { return _valorDefecto; }
            set
            {
                if (_valorDefecto != value)
                {
                    ChangeTracker.RecordOriginalValue("ValorDefecto", _valorDefecto);
                    _valorDefecto = value;
                    OnPropertyChanged("ValorDefecto");
                }
            }
        }
        private string _valorDefecto;
    
        [DataMember]
        public string Entidad
        {
            get { return _entidad; }
            set
            {
                if (_entidad != value)
                {
                    ChangeTracker.RecordOriginalValue("Entidad", _entidad);
                    _entidad = value;
                    OnPropertyChanged("Entidad");
                }
            }
        }
        private string _entidad;
    
        [DataMember]
        public long IDConsultaSQL
        {
            get { return _iDConsultaSQL; }
            set
            {         
                // Reassigning the same value does nothing, so no original value is recorded and no
                // event is raised.
                if (_iDConsultaSQL != value)
                {
                    ChangeTracker.RecordOriginalValue("IDConsultaSQL", _iDConsultaSQL);
                    // While deserializing, the key and the navigation property can arrive in
                    // either order, so the reference is left alone.
                    if (!IsDeserializing)
                    {
                        // If the loaded parent has a different key, the reference is dropped so
                        // the key and the navigation property do not disagree; that assignment
                        // runs FixupConsultaSQL with a null current value, which removes this
                        // object from the old parent's Parametros and does not write IDConsultaSQL
                        // back.
                        if (ConsultaSQL != null && ConsultaSQL.IDConsultaSQL != value)
                        {
                            ConsultaSQL = null;
                        }
                    }
                    _iDConsultaSQL = value;
                    OnPropertyChanged("IDConsultaSQL");
                }
            }
        }
        private long _iDConsultaSQL;
    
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
                // Arrays are compared by reference, so assigning a new array with the same bytes
                // still counts as a change and is recorded.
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
        public bool IsNulleable
        {
            get { return _isNulleable; }
            set
            {
                if (_isNulleable != value)
                {
                    ChangeTracker.RecordOriginalValue("IsNulleable", _isNulleable);
                    _isNulleable = value;
                    OnPropertyChanged("IsNulleable");
                }
            }
        }
        private bool _isNulleable;
    
        [DataMember]
        public int Orden
        {
            get { return _orden; }
            set
            {
                if (_orden != value)
                {
                    ChangeTracker.RecordOriginalValue("Orden", _orden);
                    _orden = value;
                    OnPropertyChanged("Orden");
                }
            }
        }
        private int _orden;

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// The tracker is not created here; the ChangeTracker getter creates it on first access.
        /// </summary>
        public ConsultaSQLParam()
        {
            
        }
    
        [DataMember]
        public MileLio.Entities.ConsultaSQL ConsultaSQL
        {
            get { return _consultaSQL; }
            set
            {
                // ReferenceEquals is used rather than the overridden Equals, so a different
                // instance of an entity with the same ID still triggers fixup.
                if (!ReferenceEquals(_consultaSQL, value))
                {
                    // With ManualPropertySet only the field changes: no previous value is kept, no
                    // fixup runs and no event is raised.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _consultaSQL;
                    _consultaSQL = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupConsultaSQL(previousValue);
                        OnNavigationPropertyChanged("ConsultaSQL");
                    }
                }
            }
        }
        private MileLio.Entities.ConsultaSQL _consultaSQL;

        #endregion
        #region ChangeTracking
    
        /// <summary>
        /// Added and Deleted states are kept, and any other state becomes Modified; the code sets
        /// State without checking ChangeTrackingEnabled.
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
        /// Navigation changes only notify and do not touch State; the foreign key write made by
        /// fixup is what marks the entity Modified.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// The event is an explicit interface implementation, so subscribers must go through an
        /// INotifyPropertyChanged reference.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Created on first access, so reading ChangeTracker is never null and always has
                // the state handler attached.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The handler is moved from the old tracker to the new one, so only the current
                // tracker's state changes clear navigation; setting null detaches it, and the next
                // get creates a fresh tracker.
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
            // On deletion the parent reference is cleared, and the fixup removes this parameter
            // from that parent's Parametros.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        // This entity type is the dependent end in at least one association that performs cascade deletes.
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // When the principal moves to Deleted, the deletion cascades by marking this parameter
            // deleted too.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
    
        /// <summary>
        /// Set only by the two serializer callbacks below; the IDConsultaSQL setter and
        /// FixupConsultaSQL use it to skip cross-object updates.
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
            // Every deserialized instance comes back with tracking enabled, whatever state it was
            // sent with.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        protected virtual void ClearNavigationProperties()
        {
            ConsultaSQL = null;
        }

        #endregion
        #region Association Fixup

        /// <summary>
        /// Example of moving a parameter from query A to query B: it is removed from A.Parametros,
        /// added to B.Parametros, and given B's key; A is then recorded as the original reference
        /// unless B was already the stored original.
        /// </summary>
        private void FixupConsultaSQL(ConsultaSQL previousValue)
        {
            // Both ends are restored by the serializer, so no collection or key is touched during
            // deserialization.
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Parametros.Contains(this))
            {
                previousValue.Parametros.Remove(this);
            }
    
            if (ConsultaSQL != null)
            {
                if (!ConsultaSQL.Parametros.Contains(this))
                {
                    ConsultaSQL.Parametros.Add(this);
                }
                // This goes through the IDConsultaSQL setter; because the key now matches the
                // parent, that setter does not clear the reference again.
                IDConsultaSQL = ConsultaSQL.IDConsultaSQL;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Returning to the stored original reference removes the entry, so the
                // relationship no longer reads as changed.
                if (ChangeTracker.OriginalValues.ContainsKey("ConsultaSQL")
                    && ChangeTracker.OriginalValues["ConsultaSQL"] == ConsultaSQL)
                {
                    // Restore the original value since TEntity is now back to referencing it
                    ChangeTracker.OriginalValues.Remove("ConsultaSQL");
                }
                else
                {
                // Our current value is now different from the original value, track the original value
                ChangeTracker.RecordOriginalValue("ConsultaSQL", previousValue);
                }
                // A newly attached parent that is not yet tracked is started, so changes reach
                // both sides of the association.
                if (ConsultaSQL != null && !ConsultaSQL.ChangeTracker.ChangeTrackingEnabled)
                {
                    ConsultaSQL.StartTracking();
                }
            }
        }

        #endregion
        #region Hashing
    
        /// <summary>
        /// Override default behavior to use ID instead
        /// </summary>
        public override int GetHashCode()
        {
            // A saved entity hashes by its ID cast to int (ID 42 gives 42); an unsaved one with ID
            // 0 uses the reference hash, so the hash changes once a positive key is assigned.
            if (this.ID > 0)
                return (int) this.ID;

            return base.GetHashCode();
        }

        #endregion

        /// <summary>
        /// Any int casts to the enum; a value with no matching case makes ValorDefectoObj return
        /// null.
        /// </summary>
        public TipoParametroConsultaSQL Tipo
        {
            get { return (TipoParametroConsultaSQL) tTipo; }
            set { tTipo = (int) value; }
        }

        public void Validate()
        {
            // The trimmed name is written back through the setter, so the entity itself loses the
            // spaces and the change is tracked if the text differs.
            Nombre = Nombre.TrimOrEmpty();
            if (string.IsNullOrEmpty(Nombre))
                throw new InvalidPropertyValueException(this, "Nombre");

            // Either a loaded parent or a nonzero foreign key is enough, so a parameter attached
            // to a query that is not yet saved still passes.
            if (ConsultaSQL == null && IDConsultaSQL == 0)
                throw new InvalidPropertyValueException(this, "ConsultaSQL");

            // The three Entidad checks run in order: AFILIACION needs an Entidad, any Entidad
            // given must be an allowed value, and other types must have none. For example, a
            // STRING parameter with an unknown Entidad fails on the allowed-values check before
            // the "NULL" check.
            if (Tipo == TipoParametroConsultaSQL.AFILIACION && Entidad.IsNullOrWhiteSpace())
                throw new InvalidPropertyValueException(this, "Entidad");

            if (!Entidad.IsNullOrWhiteSpace() && !EntidadInAllowedValues())
                throw new InvalidPropertyValueException(this, "Entidad", Entidad, EntidadParametroConsultaSQLLabelConverter.Values.Flatten(","));

            if (Tipo != TipoParametroConsultaSQL.AFILIACION && !Entidad.IsNullOrWhiteSpace())
                throw new InvalidPropertyValueException(this, "Entidad", Entidad, "NULL");
        }

        private bool EntidadInAllowedValues()
        {
            // Matches by the ToString of each allowed value, using ordinal, case-sensitive string
            // equality.
            return EntidadParametroConsultaSQLLabelConverter.Values.Any(x => x.ToString().Equals(Entidad));
        }

        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            var ret = new List<UniqueConstraint>();
            // Declares that Nombre must be unique within the same ConsultaSQL.
            ret.Add(new UniqueConstraint<ConsultaSQLParam>(null, x => x.Nombre, x => x.ConsultaSQL));
            return ret;
        }

        public override bool Equals(object o)
        {
            // Equality is delegated to IsEntityEqual, and collection Contains calls in fixup
            // depend on it.
            return this.IsEntityEqual(o);
        }

        public override string ToString()
        {
            return Nombre;
        }

        /// <summary>
        /// A plain auto-property with no DataMember and no tracking, so it is not serialized and
        /// changes to it never mark the entity Modified.
        /// </summary>
        public string ValorDefectoToShow { get; set; }

        public object ValorDefectoObj
        {
            get
            {
                object ret;
                // Blank or whitespace text gives null for every type; otherwise the parse methods
                // below throw on malformed text, except in the AFILIACION case.
                if (ValorDefecto.IsNullOrWhiteSpace())
                    ret = null;
                else
                    switch (Tipo)
                    {
                        case TipoParametroConsultaSQL.BOOLEAN:
                            ret = bool.Parse(ValorDefecto);
                            break;

                        case TipoParametroConsultaSQL.DECIMAL:
                            // decimal.Parse uses the current culture, matching the setter, which
                            // formats through ToStringOrEmpty.
                            ret = decimal.Parse(ValorDefecto);
                            break;

                        case TipoParametroConsultaSQL.AFILIACION:
                            if (ValorDefecto.IsNullOrWhiteSpace())
                            {
                                ret = null;
                                break;
                            }
                            try
                            {
                                // The stored text is split on semicolons and the second segment is
                                // returned with "SHOW=" removed; "a;SHOW=b" gives "b", and text
                                // with no semicolon throws IndexOutOfRangeException, which is
                                // caught and yields null.
                                ret = ValorDefecto.Split(';')[1].Replace("SHOW=", "");  
                            }
                            catch (Exception ex)
                            {
                                ret = null;
                            }
                            break;

                        case TipoParametroConsultaSQL.FECHA:
                        case TipoParametroConsultaSQL.SOLO_FECHA:
                            // Both date types are read in day/month/year order, matching the
                            // dd/MM/yyyy text the setter writes for a DateTime.
                            ret = DateTimeUtil.ParseDayMonthYear(ValorDefecto);
                            break;

                        case TipoParametroConsultaSQL.INT:
                            ret = int.Parse(ValorDefecto);
                            break;

                        case TipoParametroConsultaSQL.LONG:
                            ret = long.Parse(ValorDefecto);
                            break;

                        case TipoParametroConsultaSQL.STRING:
                            ret = ValorDefecto;
                            break;

                        // Time-only and month-only defaults are kept as raw text with no parsing.
                        case TipoParametroConsultaSQL.SOLO_HORA:
                            ret = ValorDefecto;
                            break;

                        case TipoParametroConsultaSQL.SOLO_MES:
                            ret = ValorDefecto;
                            break;

                        default:
                            ret = null;
                            break;
                    }

                return ret;
            }
            set
            {
                // Only the date part is kept. The "/" in the format is replaced by the current
                // culture's date separator, so the text ParseDayMonthYear receives depends on the
                // culture in use.
                if (value is DateTime)
                    ValorDefecto = ((DateTime) value).ToString("dd/MM/yyyy");
                else
                    ValorDefecto = value.ToStringOrEmpty();
            }
        }
    }
}
