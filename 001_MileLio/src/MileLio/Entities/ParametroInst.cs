/*
 * Holds one value of a Parametro for a given entity type (tEntidad) and system entity
 * (IDEntidadSistema), as a self-tracking, serializable entity. The value is stored either as text
 * in ValorPrimitivo or, for LOV parameters, as a ParametroValor reference in Valor plus its key
 * IDValor. Scalar setters record original values in the ChangeTracker and mark the entity
 * Modified. Navigation setters run fixup methods that keep the related Instanciaciones collections
 * and the foreign keys in step. ValorGenerico, ValorObj and the typed Get methods read the stored
 * text according to Parametro.TipoParametro, so Parametro must be set before any of them is used.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Runtime.Serialization;
using MileLio.Commons.Utils;
using System.Collections.Generic;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;

namespace MileLio.Entities
{
	/// <summary>
	/// A class representing a row from the 'ParametroInst' table.
	/// </summary>
	[DataContract(IsReference = true)]
	[KnownType(typeof(Parametro))]
	[KnownType(typeof(ParametroValor))]
	public class ParametroInst : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
	{
		#region Primitive Properties

		/// <summary>
		/// Gets or sets the value for the ID property.
		/// </summary>
		[IgnoreDataMember]
		public long ID
		{
			// ID reads the same field as IDParametroInst, and GetHashCode relies on it.
			get { return _iDParametroInst; }
		}
		/// <summary>
		/// The static and instance members give the same key name and single-key flag, so callers
		/// can ask with or without an instance.
		/// </summary>
		[DataMember]
		public static string StaticIDPropertyName
		{
			get
			{
				return "IDParametroInst";
			}
		}
		[IgnoreDataMember]
		public string IDPropertyName
		{
			get
			{
				return "IDParametroInst";
			}
		}
		[DataMember]
		public static bool StaticHasOnePropertyID
		{
			get
			{
				return true;
			}
		}
		[IgnoreDataMember]
		public bool HasOnePropertyID
		{
			get
			{
				return true;
			}
		}

		private long _iDParametroInst;
		/// <summary>
		/// No documentation found in Wiki for ParametroInst.IDParametroInst
		/// </summary>
		[DataMember]
		public long IDParametroInst

		{
			get
			{
				return _iDParametroInst;
			}
			set
			{
				if (_iDParametroInst != value)
				{
					// A key change is allowed only while tracking is off or the entity is Added;
					// otherwise it throws. Assigning the current value never reaches this check.
					if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
					{
						throw new InvalidOperationException("The property 'IDParametroInst' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
					}

					_iDParametroInst = value;
					OnPropertyChanged("IDParametroInst");
				}
			}
		}
		private long _iDParametro;
		/// <summary>
		/// No documentation found in Wiki for ParametroInst.IDParametro
		/// </summary>
		[DataMember]
		public long IDParametro

		{
			get
			{
				return _iDParametro;
			}
			set
			{
				if (_iDParametro != value)
				{
					// The old value is recorded before it is overwritten. A loaded Parametro whose
					// ID differs from the new key is dropped so the key and the reference cannot
					// disagree. This is skipped during deserialization, because members may arrive
					// in any order.
					ChangeTracker.RecordOriginalValue("IDParametro", _iDParametro);
					if (!IsDeserializing)
					{
						if (Parametro != null && Parametro.IDParametro != value)
						{
							// Assigning null runs FixupParametro, which removes this instance from
							// the old Parametro's Instanciaciones.
							Parametro = null;
						}
					}
					_iDParametro = value;
					OnPropertyChanged("IDParametro");
				}
			}
		}
		private int _tEntidad;
		/// <summary>
		/// No documentation found in Wiki for ParametroInst.tEntidad
		/// </summary>
		[DataMember]
		public int tEntidad

		{
			get
			{
				return _tEntidad;
			}
			// The setter is internal; other code changes this value through the Entidad property,
			// which casts the enum.
			internal set
			{
				if (_tEntidad != value)
				{
					ChangeTracker.RecordOriginalValue("tEntidad", _tEntidad);
					_tEntidad = value;
					OnPropertyChanged("tEntidad");
				}
			}
		}
		private long _iDEntidadSistema;
		/// <summary>
		/// No documentation found in Wiki for ParametroInst.IDEntidadSistema
		/// </summary>
		[DataMember]
		public long IDEntidadSistema

		{
			get
			{
				return _iDEntidadSistema;
			}
			set
			{
				if (_iDEntidadSistema != value)
				{
					ChangeTracker.RecordOriginalValue("IDEntidadSistema", _iDEntidadSistema);
					_iDEntidadSistema = value;
					OnPropertyChanged("IDEntidadSistema");
				}
			}
		}
		private long? _iDValor;
		/// <summary>
		/// No documentation found in Wiki for ParametroInst.IDValor
		/// </summary>
		[DataMember]
		public long? IDValor

		{
			get
			{
				return _iDValor;
			}
			set
			{
				if (_iDValor != value)
				{
					ChangeTracker.RecordOriginalValue("IDValor", _iDValor);
					// Same rule as IDParametro: setting a key that differs from
					// Valor.IDParametroValor, including null, drops the loaded Valor.
					if (!IsDeserializing)
					{
						if (Valor != null && Valor.IDParametroValor != value)
						{
							Valor = null;
						}
					}
					_iDValor = value;
					OnPropertyChanged("IDValor");
				}
			}
		}
		private string _valorPrimitivo;
		/// <summary>
		/// No documentation found in Wiki for ParametroInst.ValorPrimitivo
		/// </summary>
		[DataMember]
		public string ValorPrimitivo

		{
			get
			{
				return _valorPrimitivo;
			}
			set
			{
				if (_valorPrimitivo != value)
				{
					ChangeTracker.RecordOriginalValue("ValorPrimitivo", _valorPrimitivo);
					_valorPrimitivo = value;
					OnPropertyChanged("ValorPrimitivo");
				}
			}
		}
		private long _usrCreacion;
		/// <summary>
		/// No documentation found in Wiki for ParametroInst.UsrCreacion
		/// </summary>
		[DataMember]
		public long UsrCreacion

		{
			get
			{
				return _usrCreacion;
			}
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
		/// <summary>
		/// No documentation found in Wiki for ParametroInst.FechaCreacion
		/// </summary>
		[DataMember]
		public DateTime FechaCreacion

		{
			get
			{
				return _fechaCreacion;
			}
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
		private long? _usrModificacion;
		/// <summary>
		/// No documentation found in Wiki for ParametroInst.UsrModificacion
		/// </summary>
		[DataMember]
		public long? UsrModificacion

		{
			get
			{
				return _usrModificacion;
			}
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
		private DateTime? _fechaModificacion;
		/// <summary>
		/// No documentation found in Wiki for ParametroInst.FechaModificacion
		/// </summary>
		[DataMember]
		public DateTime? FechaModificacion

		{
			get
			{
				return _fechaModificacion;
			}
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
		private byte[] _rowVersion;
		/// <summary>
		/// No documentation found in Wiki for ParametroInst.RowVersion
		/// </summary>
		[DataMember]
		public byte[] RowVersion

		{
			get
			{
				return _rowVersion;
			}
			set
			{
				// Arrays are compared by reference, so assigning a new array with identical bytes
				// still records an original value and marks the entity Modified.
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

		private Parametro _parametro;
		/// <summary>
		/// No documentation found in Wiki for Parametro
		/// </summary>
		[DataMember]
		public Parametro Parametro
		{
			get
			{
				return _parametro;
			}
			set
			{
				if (!ReferenceEquals(_parametro, value))
				{
					// With ManualPropertySet only the field is assigned: no fixup, no original
					// value and no notification.
					var previousValue = ChangeTracker.ManualPropertySet ? null : _parametro;
					_parametro = value;
					if (!ChangeTracker.ManualPropertySet)
					{
						// Fixup runs before the notification, so listeners already see the updated
						// collections and foreign key.
						FixupParametro(previousValue);
						OnNavigationPropertyChanged("Parametro");
					}
				}
			}
		}
		private ParametroValor _valor;
		/// <summary>
		/// No documentation found in Wiki for Valor
		/// </summary>
		[DataMember]
		public ParametroValor Valor
		{
			get
			{
				return _valor;
			}
			set
			{
				if (!ReferenceEquals(_valor, value))
				{
					var previousValue = ChangeTracker.ManualPropertySet ? null : _valor;
					_valor = value;
					if (!ChangeTracker.ManualPropertySet)
					{
						FixupValor(previousValue);
						OnNavigationPropertyChanged("Valor");
					}
				}
			}
		}

		#endregion
		#region Change Tracking
        /// <summary>
        /// Notifies listeners that a property value is changing.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
		protected virtual void OnPropertyChanged(String propertyName)
		{
			// Any scalar change moves an Unchanged entity to Modified, while Added and Deleted are
			// kept. Navigation changes use OnNavigationPropertyChanged and leave the state alone.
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
        /// Notifies listeners that a navigation property value is changing.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
		protected virtual void OnNavigationPropertyChanged(String propertyName)
		{
			if (_propertyChanged != null)
			{
				_propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}


		#region ChangeTracking

		/// <summary>
		/// The interface event forwards to a private event, so handlers can only be attached
		/// through INotifyPropertyChanged.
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

		[DataMember]
		public ObjectChangeTracker ChangeTracker
		{
			get
			{
				// The tracker is created lazily and hooked at once, so a later change to Deleted
				// always clears the navigation properties.
				if (_changeTracker == null)
				{
					_changeTracker = new ObjectChangeTracker();
					_changeTracker.ObjectStateChanging += HandleObjectStateChanging;
				}
				return _changeTracker;
			}
			set
			{
				// The old tracker is unhooked first, so state changes on a replaced tracker no
				// longer clear this entity.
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
			if (e.NewState == ObjectState.Deleted)
			{
				// Clearing removes this instance from both parents' Instanciaciones through the
				// fixups. IDParametro keeps its value, but FixupValor sets IDValor to null.
				ClearNavigationProperties();
			}
		}
		// This entity type is the dependent end in at least one association that performs cascade deletes.
		// This event handler will process notifications that occur when the principal end is deleted.
		internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
		{
			if (e.NewState == ObjectState.Deleted)
			{
				// When the principal it listens to changes to Deleted, this dependent instance is
				// marked deleted too.
				this.MarkAsDeleted();
			}
		}

		protected bool IsDeserializing { get; private set; }

		[System.Runtime.Serialization.OnDeserializing]
		public void OnDeserializingMethod(StreamingContext context)
		{
			// While this flag is set, the key/reference checks in the setters and both fixups are
			// skipped.
			IsDeserializing = true;
		}

		[System.Runtime.Serialization.OnDeserialized]
		public void OnDeserializedMethod(StreamingContext context)
		{
			// After deserialization, tracking is switched on, so later edits are recorded.
			IsDeserializing = false;
			ChangeTracker.ChangeTrackingEnabled = true;
		}


		#endregion

		#region Association Fixup

		protected virtual void ClearNavigationProperties()
		{
			Parametro = null;
			Valor = null;
		}

		private void FixupParametro(Parametro previousValue)
		{
			if (IsDeserializing)
			{
				return;
			}


			// Detaches this instance from the previous Parametro before attaching it to the new
			// one.
			if (previousValue != null && previousValue.Instanciaciones.Contains(this))
			{
				previousValue.Instanciaciones.Remove(this);
			}

			if (Parametro != null)
			{
				if (!Parametro.Instanciaciones.Contains(this))
				{
					Parametro.Instanciaciones.Add(this);
				}
				if (IDParametro != Parametro.IDParametro)
				{
					// Goes through the IDParametro setter. The IDs now match, so that setter keeps
					// the reference.
					IDParametro = Parametro.IDParametro;
				}
			}

			if (ChangeTracker.ChangeTrackingEnabled)
			{
				// Assigning the original reference back removes the recorded entry, so the
				// relationship no longer counts as changed; otherwise the previous reference is
				// recorded.
				if (ChangeTracker.OriginalValues.ContainsKey("Parametro")
					&& ChangeTracker.OriginalValues["Parametro"] == Parametro)
				{
					ChangeTracker.OriginalValues.Remove("Parametro");
				}
				else
				{
					ChangeTracker.RecordOriginalValue("Parametro", previousValue);
				}
				// A newly attached Parametro that is not yet tracking starts tracking, so the
				// graph is tracked together.
				if (Parametro != null && !Parametro.ChangeTracker.ChangeTrackingEnabled)
				{
					Parametro.StartTracking();
				}
			}
		}

		/// <summary>
		/// With skipKeys true, a null Valor leaves IDValor untouched; every call here uses the
		/// default false.
		/// </summary>
		private void FixupValor(ParametroValor previousValue,  bool skipKeys = false)
		{
			if (IsDeserializing)
			{
				return;
			}


			if (previousValue != null && previousValue.Instanciaciones.Contains(this))
			{
				previousValue.Instanciaciones.Remove(this);
			}

			if (Valor != null)
			{
				if (!Valor.Instanciaciones.Contains(this))
				{
					Valor.Instanciaciones.Add(this);
				}
				if (IDValor != Valor.IDParametroValor)
				{
					IDValor = Valor.IDParametroValor;
				}
			}
			else if (!skipKeys)
			{
				// Unlike Parametro, clearing Valor also clears its key.
				IDValor = null;
			}

			if (ChangeTracker.ChangeTrackingEnabled)
			{
				if (ChangeTracker.OriginalValues.ContainsKey("Valor")
					&& ChangeTracker.OriginalValues["Valor"] == Valor)
				{
					ChangeTracker.OriginalValues.Remove("Valor");
				}
				else
				{
					ChangeTracker.RecordOriginalValue("Valor", previousValue);
				}
				if (Valor != null && !Valor.ChangeTracker.ChangeTrackingEnabled)
				{
					Valor.StartTracking();
				}
			}
		}

		#endregion

		#endregion

		public override int GetHashCode()
		{
			// The hash is the ID cast to int when the ID is positive, e.g. ID 42 gives 42. Unsaved
			// entities with ID 0 use the reference hash, so the hash changes once a key is
			// assigned.
			if (ID > 0)
				return (int)ID;
			else
				return base.GetHashCode();
		}

        #region Constructores

        public ParametroInst()
        {
        }

		public ParametroInst(Entidad TipoEntidad, long IDEntidadSistema, Parametro Parametro)
        {
            // Parametro is assigned before the null check. With null the setter does nothing,
            // because the field is already null, and then the exception is thrown.
            this.Entidad = TipoEntidad;
			this.IDEntidadSistema = IDEntidadSistema;
            this.Parametro = Parametro;
            if (Parametro == null)
                throw new System.ArgumentNullException("Parametro");

			// Sets a default per type. Booleano is stored as false.ToString(), i.e. "False",
			// Decimal and Entero as "0", and Texto and Entidad as an empty string.
			switch (Parametro.TipoParametro)
			{
				case TipoParametro.LOV:
					// Lo establecemos de forma directa porque la propiedad ValoresPosibles 
					// puede cargarse posteriormente y no inicializamos el valor
					this.ValorGenerico = Parametro.ValoresPosibles.First();
					break;
				case TipoParametro.Entidad:
					this.ValorPrimitivo = "";
					break;
				case TipoParametro.Booleano:
					this.ValorPrimitivo = false.ToString();
					break;
				case TipoParametro.Decimal:
				case TipoParametro.Entero:
					this.ValorPrimitivo = "0";
					break;
				case TipoParametro.Texto:
					this.ValorPrimitivo = "";
					break;
				case TipoParametro.Fecha:
					// A null ValorGenerico clears both ValorPrimitivo and Valor.
					this.ValorGenerico = null;
					break;
				default:
					break;
			}

        }

		#endregion

		public Entidad Entidad
		{
			// The Entidad enum is kept as its int value in tEntidad.
			get { return (Entidad)this.tEntidad; }
			set { this.tEntidad = (int)value; }
		}

        public void Validate()
        {
        }

        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            List<UniqueConstraint> lst = new List<UniqueConstraint>();
            // One instance per Parametro, system entity and entity type.
            lst.Add(new UniqueConstraint<ParametroInst>(null,
                x => x.Parametro,
                x => x.IDEntidadSistema,
				x => x.tEntidad));
            return lst;
        }


        public override bool Equals(object o){ return this.IsEntityEqual(o);}

		public override string ToString()
		{
			// Returns null when there is no value; otherwise the text of ValorGenerico, e.g. the
			// ParametroValor's ToString for LOV.
			return this.ValorGenerico == null ? null : this.ValorGenerico.ToString();
		}

        public object ValorGenerico
        {
			get
			{
				// LOV returns the ParametroValor reference itself, not text.
				if (this.Parametro.TipoParametro == TipoParametro.LOV)
					return this.Valor;
				switch (this.Parametro.TipoParametro)
				{
					case TipoParametro.Booleano:
						{
							bool b;
							// bool.TryParse accepts "True"/"False" in any case, and "1" and "0"
							// are also accepted. Other text gives null, e.g. "1" becomes true and
							// is then turned into display text by BooleanoConverter.
							if (!bool.TryParse(ValorPrimitivo, out b))
							{
								if (ValorPrimitivo == "1")
									b = true;
								else if (ValorPrimitivo == "0")
									b = false;
								else
									return null;
							}
							return (new BooleanoConverter()).Convert(b, typeof(string), null, null) as string;
						}
					default:
						// Every other type returns the raw text, so Fecha yields the stored
						// day/month/year string rather than a DateTime.
						return this.ValorPrimitivo;
				}
			}
			set
			{
				// Null clears both storage forms, whatever the type.
				if (value == null)
				{
					this.ValorPrimitivo = null;
					this.Valor = null;
					return;
				}

				switch (this.Parametro.TipoParametro)
				{
					case TipoParametro.LOV:
						// A value that is not a ParametroValor becomes null through the as cast.
						this.Valor = value as ParametroValor;
						break;
					case TipoParametro.Fecha:
						// The cast throws unless value is a DateTime. In a custom format "/" is
						// the culture's date separator, and the year keeps only two digits.
						ValorPrimitivo = ((DateTime)value).ToString("dd/MM/yy");
						break;
					default:
						// Other types are stored with ToString, so numbers follow current culture
						// formatting, e.g. 3 becomes "3".
						ValorPrimitivo = (value == null ? null : value.ToString()) ?? "";
						break;
				}
			}
        }

        public object ValorObj
        {
            get
            {
                // Parses the stored text into a typed value. Text that fails to parse gives null
                // instead of an exception.
                switch (this.Parametro.TipoParametro)
                {
                    case TipoParametro.Booleano:
                        bool bBooleano;
                        if (!bool.TryParse(ValorPrimitivo, out bBooleano))
                        {
                            if (ValorPrimitivo == "1")
                                return true;
                            else if (ValorPrimitivo == "0")
                                return false;
                            else
                                return null;
                        }
                        return bBooleano;
                    case TipoParametro.Decimal:
                        decimal dDecimal;
						// decimal.TryParse uses the current culture, so the decimal separator must
						// match the one used when the value was stored.
						if (!decimal.TryParse(ValorPrimitivo, out dDecimal))
                            return null;
                        return dDecimal;
                    case TipoParametro.Entero:
                        int dInt;
						if (!int.TryParse(ValorPrimitivo, out dInt))
							return null;
                        return dInt;
                    case TipoParametro.Entidad:
                        long dLong;
						// The default empty text from the constructor fails to parse here and
						// yields null.
						if (!long.TryParse(ValorPrimitivo ,out dLong))
							return null;

                        return dLong;
                    case TipoParametro.LOV:
                        return this.Valor;
                    case TipoParametro.Texto:
                        return ValorPrimitivo;
					case TipoParametro.Fecha:
						return DateTimeUtil.ParseDayMonthYear(ValorPrimitivo);
                    default:
                        // A TipoParametro with no case throws, naming the parameter's Codigo.
                        throw new ErrorDeProgramacionException("Falta el case en el switch de TipoParametro " + this.Parametro.Codigo);
                }

            }

        }

        public bool GetBoolean()
        {
            if (this.Parametro.TipoParametro != TipoParametro.Booleano)
                throw new ErrorDeProgramacionException("El Parametro no es de tipo booleano " + this.Parametro.Codigo);
            // When ValorObj is null, for text that is neither a boolean nor "1"/"0", unboxing to
            // bool throws.
            return (bool)this.ValorObj;
        }

        public decimal GetDecimal()
        {
            if (this.Parametro.TipoParametro != TipoParametro.Decimal && this.Parametro.TipoParametro != TipoParametro.Entero)
                throw new ErrorDeProgramacionException("El Parametro no es de tipo decimal " + this.Parametro.Codigo);
            object obj = this.ValorObj;
            // Entero parameters give a boxed int, converted through its text, e.g. 7 becomes "7"
            // and then 7m. A null ValorObj falls through to the exception.
            if (obj is decimal)
                return (decimal)this.ValorObj;
            if( obj is int )
                return decimal.Parse(obj.ToString());
            throw new ErrorDeProgramacionException("Error en tipos en parámetro " + this.Parametro.Codigo);
        }

        public int GetInt()
        {
            if (this.Parametro.TipoParametro != TipoParametro.Entero)
                throw new ErrorDeProgramacionException("El Parametro no es de tipo entero " + this.Parametro.Codigo);
            // Unparseable text makes ValorObj null, and unboxing it to int throws.
            return (int)this.ValorObj;
        }

        public long? GetIDEntidad()
        {
            if (this.Parametro.TipoParametro != TipoParametro.Entidad)
                throw new ErrorDeProgramacionException("El Parametro no es de tipo entidad " + this.Parametro.Codigo);
            // Returns null for empty or unparseable text instead of throwing.
            if (this.ValorObj == null)
                return null;
            return (long)this.ValorObj;
        }

        public ParametroValor GetLOV()
        {
            if (this.Parametro.TipoParametro != TipoParametro.LOV)
                throw new ErrorDeProgramacionException("El Parametro no es de tipo LOV " + this.Parametro.Codigo);
            // Returns null when no ParametroValor is set.
            return (ParametroValor)this.ValorObj;
        }

        public string GetString()
        {
            if (this.Parametro.TipoParametro != TipoParametro.Texto)
                throw new ErrorDeProgramacionException("El Parametro no es de tipo texto " + this.Parametro.Codigo);
            // Texto returns ValorPrimitivo unchanged, which may be null after ValorGenerico is set
            // to null.
            return (string)this.ValorObj;
        }

		public DateTime? GetDate()
		{
			if (this.Parametro.TipoParametro != TipoParametro.Fecha)
				throw new ErrorDeProgramacionException("El Parametro no es de tipo Fecha " + this.Parametro.Codigo);
			// Checks the type first, then casts whatever DateTimeUtil.ParseDayMonthYear returned
			// for the stored text.
			return (DateTime?)this.ValorObj;
		}
	}
}
