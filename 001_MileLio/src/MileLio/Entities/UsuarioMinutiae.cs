/*
 * Self-tracking entity for a user's minutiae record: a Valor string and a NroDedo number owned by
 * one Usuario, with creation and modification audit fields and a RowVersion. Each scalar setter
 * ignores assignments of an equal value, records the old value in an ObjectChangeTracker and moves
 * the tracker to Modified unless the entity is Added or Deleted. The Usuario reference and
 * IDUsuario foreign key are kept consistent with each other and with the user's Minutiaes
 * collection by FixupUsuario, which is paused while the object is being deserialized. Validate and
 * GetUniqueKeyProperties state the rules a record must meet before it is saved.
 */
namespace MileLio.Entities
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data.Objects.DataClasses;
	using System.Runtime.Serialization;
	using System.Linq.Expressions;
	using MileLio.Commons.Interfaces;
	using MileLio.Commons.Exceptions.Validation;
	using MileLio.Commons.Utils;
	
	[DataContract(IsReference=true)]
	[KnownType(typeof(Usuario))]
	public class UsuarioMinutiae: IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
	{
			
		#region Primitive Properties
	
		/// <summary>
		/// Foreign key to the owning user; changing it to a value that differs from the loaded
		/// Usuario's ID drops that reference so key and navigation never disagree.
		/// </summary>
		[DataMember]
		public long IDUsuario
		{
			get { return _iDUsuario; }
			set
			{
				if (_iDUsuario != value)
				{
					ChangeTracker.RecordOriginalValue("IDUsuario", _iDUsuario);
					// Skipped while deserializing, since Usuario may arrive before or after this
					// key and must not be cleared mid-load.
					if (!IsDeserializing)
					{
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
		private string _valor;
	
		[DataMember]
		public int Version
		{
			get { return _version; }
			set
			{
				if (_version != value)
				{
					ChangeTracker.RecordOriginalValue("Version", _version);
					_version = value;
					OnPropertyChanged("Version");
				}
			}
		}
		private int _version;
	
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
		private Nullable<DateTime> _fechaModificacion;
	
		/// <summary>
		/// For this byte array the != test compares references, so assigning a new array with the
		/// same bytes still records an original value and raises the change.
		/// </summary>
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
		private byte[] _rowVersion;
	
		/// <summary>
		/// Accepted values are checked in Validate: 11 to 15 and 21 to 25.
		/// </summary>
		[DataMember]
		public int NroDedo
		{
			get { return _nroDedo; }
			set
			{
				if (_nroDedo != value)
				{
					ChangeTracker.RecordOriginalValue("NroDedo", _nroDedo);
					_nroDedo = value;
					OnPropertyChanged("NroDedo");
				}
			}
		}
		private int _nroDedo;

		#endregion

		#region IEntity Implementation

		/// <summary>
		/// Exposes the key as the ISTEntity ID; GetHashCode relies on it.
		/// </summary>
		[IgnoreDataMember]
		public long ID
		{
			get { return IDUsuarioMinutiae; }
		}
		[DataMember]
		public static string StaticIDPropertyName
		{
			get { return "IDUsuarioMinutiae"; }
		}
		/// <summary>
		/// GetById reads this name to build its Entity SQL key lookup.
		/// </summary>
		[IgnoreDataMember]
		public string IDPropertyName
		{
			get { return "IDUsuarioMinutiae"; }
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
		
		#endregion


		#region Navigation Properties

        [DataMember]
        public long IDUsuarioMinutiae
        {
            get { return _iDUsuarioMinutiae; }
            set
            {
                if (_iDUsuarioMinutiae != value)
                {
                    // Once tracking is on, the key can only change while the entity is Added;
                    // otherwise the setter throws.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDUsuarioMinutiae' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
              
                    _iDUsuarioMinutiae = value;
                    OnPropertyChanged("IDUsuarioMinutiae");
                }
            }
        }
        private long _iDUsuarioMinutiae;

	    [DataMember]
		public Usuario Usuario
		{
			get { return _usuario; }
			set
			{
				if (!ReferenceEquals(_usuario, value))
				{
					// In manual-set mode the field is assigned with no collection fixup and no
					// change notification.
					var previousValue = ChangeTracker.ManualPropertySet ? null : _usuario;
					_usuario = value;
					if (ChangeTracker.ManualPropertySet) return;
					FixupUsuario(previousValue);
					OnNavigationPropertyChanged("Usuario");
				}
			}
		}
		private Usuario _usuario;

		#endregion

        /// <summary>
        /// Scalar changes move an Unchanged entity to Modified; Added and Deleted states are left
        /// alone so a new or deleted entity keeps its pending operation.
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
        /// Navigation changes notify listeners but never change the object state; their bookkeeping
        /// happens in FixupUsuario.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Implemented explicitly, so subscribers reach it through an INotifyPropertyChanged
        /// reference.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value;  }
            remove { _propertyChanged -= value;  }
        }
        private event PropertyChangedEventHandler _propertyChanged;

		#region ChangeTracking
	    
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Created on first read, so ChangeTracker is never null when accessed and always
                // has the state-change handler attached.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Moving the handler from the old tracker to the new one stops a replaced tracker
                // from still clearing navigation properties on this entity.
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
            // On deletion the Usuario reference is cleared, which through FixupUsuario removes
            // this record from that user's Minutiaes.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// When attached to another object's ObjectStateChanging, that object turning Deleted marks
        /// this entity deleted too.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        protected bool IsDeserializing { get; private set; }

	    [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // Tracking is switched on only after the whole graph has been read, so values set
            // during deserialization are not recorded as changes.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
			Usuario = null;
        }
        #endregion
	
		#region Association Fixup
		
		private void FixupUsuario(Usuario previousValue)
		{
			    if (IsDeserializing)
			    {
			         // don't want to do any fixup work while deserializing
			         // data graph fix-up happens at the end of the deserializing call stack
			         return;
			    }

				// Detaches from the previous user's collection first, then attaches to the new
				// one, avoiding a duplicate when the same record is added again.
				if (previousValue != null && previousValue.Minutiaes.Contains(this))
				{
					previousValue.Minutiaes.Remove(this);
				}
			    if(Usuario != null)
			    {
                    if (!Usuario.Minutiaes.Contains(this))
                    {
                        Usuario.Minutiaes.Add(this);
                    }
                    // Copies the key from the new user; this goes through the IDUsuario setter,
                    // which keeps Usuario because the IDs now match.
                    IDUsuario = Usuario.IDUsuario;
                }

			    if (ChangeTracker.ChangeTrackingEnabled)
			    {
			        // Reassigning the originally recorded user removes the entry, so a change
			        // followed by its reversal leaves no pending original value; otherwise the
			        // previous user is recorded.
			        if (ChangeTracker.OriginalValues.ContainsKey("Usuario")
			            && (ChangeTracker.OriginalValues["Usuario"] == Usuario))
			        {
			            ChangeTracker.OriginalValues.Remove("Usuario");
			        }
			        else
			        {
			            ChangeTracker.RecordOriginalValue("Usuario", previousValue);
			        }
			        // A related user that is not yet tracking starts now, so its later changes are
			        // recorded as well.
			        if (Usuario != null && !Usuario.ChangeTracker.ChangeTrackingEnabled)
			        {
			            Usuario.StartTracking();
			        }
			    }
		}
		#endregion

        public override int GetHashCode()
        {
            // Saved entities hash by key, e.g. ID 42 gives 42; unsaved ones (ID 0) fall back to
            // the reference-based hash.
            if(this.ID > 0)
                return (int)this.ID;
            else
                return base.GetHashCode();
        }

        #region ISTEntity Implementation
        public void Validate()
        {
            // Either a loaded Usuario or a non-zero IDUsuario is enough; Valor must be non-null,
            // though an empty string passes.
            if (Usuario == null && IDUsuario == 0)
                throw new InvalidPropertyValueException(this, "Usuario");

            if (Valor == null)
                throw new InvalidPropertyValueException(this, "Valor");

            // Two bands are valid: 11 to 15 and 21 to 25; e.g. 10, 16 and 26 fail while 15 and 21
            // pass.
            if (NroDedo < 11 || (NroDedo > 15 && NroDedo < 21) || NroDedo > 25/* ultimo */)
            {
                throw new InvalidPropertyValueException(this, "NroDedo", NroDedo, "[11-15 || 21-25]");
            }
        }

        public override bool Equals(object o)
        {
            return STEntityExtensions.IsEntityEqual(this, o);
        }

        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            var uniqueList = new List<UniqueConstraint>();
            // A user may hold only one record per NroDedo; the pair Usuario plus NroDedo forms the
            // unique key.
            uniqueList.Add(new UniqueConstraint<UsuarioMinutiae>("Mismo registro de dedo para el Usuario", x => x.Usuario, x => x.NroDedo));

            return uniqueList;
        }


        #endregion
    }

}
