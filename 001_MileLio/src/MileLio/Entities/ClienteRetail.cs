/*
 * Retail customer entity built on Cliente that tracks its own changes so it can be serialized,
 * edited apart from any database context, and later applied back. Scalar setters hand the old
 * value to the change tracker before overwriting and then raise a change notification. Reference
 * and collection navigation setters run Fixup methods that keep both sides of each relationship
 * consistent and record additions and removals. IsDeserializing suppresses these fixups while the
 * serializer rebuilds a graph that already holds both sides. The birthday members all share
 * CumpleaniosEnAnio to move the birth date into a target year.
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
    using MileLio.Commons.Exceptions.Validation;
    using MileLio.Commons.Interfaces;
    using MileLio.Commons.Utils;
    
    /// <summary>
    /// IsReference keeps object identity when serializing, so cycles such as a CreditoGenerado
    /// pointing back to this client become references rather than endless nesting. The KnownType
    /// list lets the serializer accept the related entity types in the graph.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Empleado))]
    [KnownType(typeof(ClienteFinalRetail))]
    [KnownType(typeof(TipoDocumentoIdentidad))]
    [KnownType(typeof(CreditoGenerado))]
    [KnownType(typeof(FidelizacionCliente))]
    [KnownType(typeof(Direccion))]
    public class ClienteRetail: Cliente, IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, ISTAuditableEntity
    {
        /// <summary>
        /// Backing fields are written only through their property setters, so every change reaches
        /// the tracker and listeners.
        /// </summary>
        private string _apellido;
        private string _celular;
        private Nullable<decimal> _credito;
        private long _iDTipoDocIdentidad;
        private string _documentoIdentidad;
        private int _tEstadoCivil;
        private Nullable<System.DateTime> _fechaNacimiento;
        private int _tSexo;
        /// <summary>
        /// Reference whose key is mirrored in _iDTipoDocIdentidad; FixupTipoDocIdentidad keeps the
        /// two in step.
        /// </summary>
        private TipoDocumentoIdentidad _tipoDocIdentidad;
        /// <summary>
        /// The three collections stay null until their getters first create them and attach the
        /// matching Fixup handler.
        /// </summary>
        private TrackableCollection<CreditoGenerado> _creditosGenerados;
        private TrackableCollection<FidelizacionCliente> _fidelizaciones;
        private TrackableCollection<Direccion> _direcciones;

        [DataMember]
        public string Apellido
        {
            get { return _apellido; }
            set
            {
                // Assigning an equal value does nothing, so no original value is recorded and no
                // notification is raised. The old value goes to the tracker before the field is
                // overwritten, so the tracker sees what was there before the edit.
                if (_apellido != value)
                {
                    ChangeTracker.RecordOriginalValue("Apellido", _apellido);
                    _apellido = value;
                    OnPropertyChanged("Apellido");
                }
            }
        }
    
        [DataMember]
        public string Celular
        {
            get { return _celular; }
            set
            {
                if (_celular != value)
                {
                    ChangeTracker.RecordOriginalValue("Celular", _celular);
                    _celular = value;
                    OnPropertyChanged("Celular");
                }
            }
        }
    
        [DataMember]
        public Nullable<decimal> Credito
        {
            get { return _credito; }
            set
            {
                // Nullable.Equals treats two nulls as equal and otherwise compares the decimal
                // values.
                if (!Nullable.Equals(_credito, value))
                {
                    ChangeTracker.RecordOriginalValue("Credito", _credito);
                    _credito = value;
                    OnPropertyChanged("Credito");
                }
            }
        }
    
        [DataMember]
        public long IDTipoDocIdentidad
        {
            get { return _iDTipoDocIdentidad; }
            set
            {
                if (_iDTipoDocIdentidad != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoDocIdentidad", _iDTipoDocIdentidad);
                    // While deserializing, the key and the reference may arrive in any order, so
                    // the reference is left alone.
                    if (!IsDeserializing)
                    {
                        // A loaded reference that points to another key is dropped so the key and
                        // the reference cannot disagree. For example, a reference with ID 3 and a
                        // new value of 5 leaves TipoDocIdentidad null and the key at 5. When
                        // FixupTipoDocIdentidad copies the key from the reference itself, the two
                        // IDs match and nothing is cleared.
                        if (TipoDocIdentidad != null && TipoDocIdentidad.IDTipoDocumentoIdentidad != value)
                        {
                            TipoDocIdentidad = null;
                        }
                    }
                    _iDTipoDocIdentidad = value;
                    OnPropertyChanged("IDTipoDocIdentidad");
                }
            }
        }
    
        [DataMember]
        public string DocumentoIdentidad
        {
            get { return _documentoIdentidad; }
            set
            {
                if (_documentoIdentidad != value)
                {
                    ChangeTracker.RecordOriginalValue("DocumentoIdentidad", _documentoIdentidad);
                    _documentoIdentidad = value;
                    OnPropertyChanged("DocumentoIdentidad");
                }
            }
        }
    
        [DataMember]
        public int tEstadoCivil
        {
            get { return _tEstadoCivil; }
            // The setter is internal; other code changes this value through the EstadoCivil enum
            // property.
            internal set
            {
                if (_tEstadoCivil != value)
                {
                    ChangeTracker.RecordOriginalValue("tEstadoCivil", _tEstadoCivil);
                    _tEstadoCivil = value;
                    OnPropertyChanged("tEstadoCivil");
                }
            }
        }
    
        [DataMember]
        public Nullable<System.DateTime> FechaNacimiento
        {
            get { return _fechaNacimiento; }
            set
            {
                if (_fechaNacimiento != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaNacimiento", _fechaNacimiento);
                    _fechaNacimiento = value;
                    OnPropertyChanged("FechaNacimiento");
                }
            }
        }
    
        [DataMember]
        public int tSexo
        {
            get { return _tSexo; }
            // The setter is internal; other code changes this value through the Sexo enum
            // property.
            internal set
            {
                if (_tSexo != value)
                {
                    ChangeTracker.RecordOriginalValue("tSexo", _tSexo);
                    _tSexo = value;
                    OnPropertyChanged("tSexo");
                }
            }
        }
    
        [DataMember]
        public TipoDocumentoIdentidad TipoDocIdentidad
        {
            get { return _tipoDocIdentidad; }
            set
            {
                if (!ReferenceEquals(_tipoDocIdentidad, value))
                {
                    TipoDocumentoIdentidad previousValue = null;
                    // With ManualPropertySet on, the assignment is a raw store: the previous value
                    // is not captured and no fixup or notification runs.
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _tipoDocIdentidad;
                    _tipoDocIdentidad = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // Fixup runs before the notification, so listeners already see both sides
                        // of the relationship and the copied key.
                        FixupTipoDocIdentidad(previousValue);
                        OnNavigationPropertyChanged("TipoDocIdentidad");
                    }
                }
            }
        }

        [DataMember]
        public TrackableCollection<CreditoGenerado> CreditosGenerados
        {
            get
            {
                // Lazy creation hooks FixupCreditosGenerados, so every add or remove on the
                // collection updates the item's back reference and the tracker.
                if (_creditosGenerados == null)
                {
                    _creditosGenerados = new TrackableCollection<CreditoGenerado>();
                    _creditosGenerados.CollectionChanged += FixupCreditosGenerados;
                }
                return _creditosGenerados;
            }
            set
            {
                if (!ReferenceEquals(_creditosGenerados, value))
                {
                    // Replacing the whole collection is allowed only when tracking is off or
                    // ManualPropertySet is on. Otherwise callers must change its contents so that
                    // each addition and removal is recorded.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    // The old collection is unhooked so later edits to it no longer run fixups
                    // against this client.
                    if (_creditosGenerados != null)
                    {
                        _creditosGenerados.CollectionChanged -= FixupCreditosGenerados;
                    }
                    _creditosGenerados = value;
                    if (_creditosGenerados != null)
                    {
                        _creditosGenerados.CollectionChanged += FixupCreditosGenerados;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("CreditosGenerados");
                }
            }
        }

        [DataMember]
        public TrackableCollection<FidelizacionCliente> Fidelizaciones
        {
            get
            {
                if (_fidelizaciones == null)
                {
                    _fidelizaciones = new TrackableCollection<FidelizacionCliente>();
                    _fidelizaciones.CollectionChanged += FixupFidelizaciones;
                }
                return _fidelizaciones;
            }
            set
            {
                if (!ReferenceEquals(_fidelizaciones, value))
                {
                    // Same replacement rule as CreditosGenerados.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_fidelizaciones != null)
                    {
                        _fidelizaciones.CollectionChanged -= FixupFidelizaciones;
                    }
                    _fidelizaciones = value;
                    if (_fidelizaciones != null)
                    {
                        _fidelizaciones.CollectionChanged += FixupFidelizaciones;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Fidelizaciones");
                }
            }
        }

        [DataMember]
        public TrackableCollection<Direccion> Direcciones
        {
            get
            {
                if (_direcciones == null)
                {
                    _direcciones = new TrackableCollection<Direccion>();
                    _direcciones.CollectionChanged += FixupDirecciones;
                }
                return _direcciones;
            }
            set
            {
                if (!ReferenceEquals(_direcciones, value))
                {
                    // Same replacement rule as CreditosGenerados.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_direcciones != null)
                    {
                        _direcciones.CollectionChanged -= FixupDirecciones;
                    }
                    _direcciones = value;
                    if (_direcciones != null)
                    {
                        _direcciones.CollectionChanged += FixupDirecciones;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Direcciones");
                }
            }
        }

        /// <summary>
        /// The base class clears its own navigations first. Setting TipoDocIdentidad to null runs
        /// FixupTipoDocIdentidad, which removes this client from the old type's ClientesRetail.
        /// Clearing each collection goes through its Fixup handler.
        /// </summary>
        protected override void ClearNavigationProperties()
        {
            base.ClearNavigationProperties();
            TipoDocIdentidad = null;
            CreditosGenerados.Clear();
            Fidelizaciones.Clear();
            Direcciones.Clear();
        }


        private void FixupTipoDocIdentidad(TipoDocumentoIdentidad previousValue)
        {
            // A deserialized graph already carries both sides of the link, so no fixup is done.
            if (IsDeserializing)
            {
                return;
            }

            // The Contains checks make the fixup idempotent, so running it again never removes a
            // missing entry or adds a duplicate.
            if (previousValue != null && previousValue.ClientesRetail.Contains(this))
            {
                previousValue.ClientesRetail.Remove(this);
            }

            if (TipoDocIdentidad != null)
            {
                if (!TipoDocIdentidad.ClientesRetail.Contains(this))
                {
                    TipoDocIdentidad.ClientesRetail.Add(this);
                }
                // The key is copied through the tracked setter, so the key change is also
                // recorded. Because the IDs match, that setter keeps the reference.
                IDTipoDocIdentidad = TipoDocIdentidad.IDTipoDocumentoIdentidad;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // When the stored original is the reference just assigned, the edit has been
                // undone, so the entry is removed and no net change remains. Any other case
                // records the previous reference.
                if (ChangeTracker.OriginalValues.ContainsKey("TipoDocIdentidad")
                    && ReferenceEquals(ChangeTracker.OriginalValues["TipoDocIdentidad"], TipoDocIdentidad))
                {
                    ChangeTracker.OriginalValues.Remove("TipoDocIdentidad");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TipoDocIdentidad", previousValue);
                }
                // A newly linked entity starts tracking, so later edits to it are recorded as
                // well.
                if (TipoDocIdentidad != null && !TipoDocIdentidad.ChangeTracker.ChangeTrackingEnabled)
                {
                    TipoDocIdentidad.StartTracking();
                }
            }
        }

        private void FixupCreditosGenerados(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (CreditoGenerado item in e.NewItems)
                {
                    // Each added credit is pointed back to this client, whatever client it
                    // referenced before.
                    item.ClienteRetail = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("CreditosGenerados", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (CreditoGenerado item in e.OldItems)
                {
                    // The back reference is cleared only if it still points here; an item already
                    // moved to another client keeps its new owner.
                    if (ReferenceEquals(item.ClienteRetail, this))
                    {
                        item.ClienteRetail = null;
                    }

                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("CreditosGenerados", item);
                    }
                }
            }
        }
    
        private void FixupFidelizaciones(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (FidelizacionCliente item in e.NewItems)
                {
                    // Same pattern as FixupCreditosGenerados, applied to loyalty entries.
                    item.ClienteRetail = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Fidelizaciones", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (FidelizacionCliente item in e.OldItems)
                {
                    // Clears the back reference only while it still points at this client.
                    if (ReferenceEquals(item.ClienteRetail, this))
                    {
                        item.ClienteRetail = null;
                    }

                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Fidelizaciones", item);
                    }
                }
            }
        }

        private void FixupDirecciones(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (Direccion item in e.NewItems)
                {
                    // This is a many-to-many link, so the other side is a collection; the Contains
                    // guard prevents adding this client twice.
                    if (!item.ClientesRetail.Contains(this))
                    {
                        item.ClientesRetail.Add(this);
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Direcciones", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (Direccion item in e.OldItems)
                {
                    // Removes this client from the address's side only when it is actually there.
                    if (item.ClientesRetail.Contains(this))
                    {
                        item.ClientesRetail.Remove(this);
                    }

                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Direcciones", item);
                    }
                }
            }
        }

        /// <summary>
        /// Saved entities (ID above zero) hash by their key narrowed to int. Unsaved ones fall back
        /// to the base hash.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0)
                return (int)ID;
            return base.GetHashCode();
        }

        /// <summary>
        /// Enum view over the stored int; the cast does not check that the number is a defined
        /// member. Setting it goes through the tracked tSexo setter.
        /// </summary>
        public Sexo Sexo
        {
            get
            {
                return (Sexo)tSexo;
            }
            set
            {
                tSexo = (int)value;
            }
        }

        public EstadoCivil EstadoCivil
        {
            get
            {
                return (EstadoCivil)tEstadoCivil;
            }
            set
            {
                tEstadoCivil = (int)value;
            }
        }


        /// <summary>
        /// Defaults are assigned through the enum properties, so they pass through the same tracked
        /// setters as any other edit.
        /// </summary>
        public ClienteRetail()
            : base()
        {
            EstadoCivil = EstadoCivil.Soltero;
            Sexo = Sexo.Masculino;
        }


        /// <summary>
        /// Returns the first address in collection order, or null when there are none. Reading it
        /// creates the collection if needed.
        /// </summary>
        public Direccion Direccion
        {
            get
            {
                return Direcciones.FirstOrDefault();
            }
        }

        /// <summary>
        /// A null Apellido concatenates as empty, giving the name followed by a trailing space.
        /// </summary>
        public string NombreApellido
        {
            get
            {
                return Nombre + " " + Apellido;
            }
        }

        /// <summary>
        /// Base rules run first. A missing birth date passes; any date earlier than the start of
        /// 1900 throws InvalidPropertyValueException with the property name and value.
        /// </summary>
        public override void Validate()
        {
            base.Validate();

            if (FechaNacimiento.HasValue && FechaNacimiento < new DateTime(1900, 1, 1))
                throw new InvalidPropertyValueException(this, "FechaNacimiento", FechaNacimiento, "> 1/1/1900");
        }

        /// <summary>
        /// Adds no constraints of its own; the base list is returned unchanged.
        /// </summary>
        public override List<Commons.Utils.UniqueConstraint> GetUniqueKeyProperties()
        {
            List<UniqueConstraint> uniqueConstraints = base.GetUniqueKeyProperties();

            return uniqueConstraints;
        }

        /// <summary>
        /// Retorna la fecha de cumpleaños en el año indicado (29/2 pasa a 28/2 en años no bisiestos)
        /// </summary>
        private DateTime CumpleaniosEnAnio(int anio)
        {
            // Reading Value throws when there is no birth date, so every caller checks HasValue
            // first.
            int mes = this.FechaNacimiento.Value.Month;
            // The day is clamped to the month's length. Someone born on February 29 gets
            // DaysInMonth 28 in a non-leap year, so the birthday falls on February 28.
            int dia = Math.Min(this.FechaNacimiento.Value.Day, DateTime.DaysInMonth(anio, mes));
            return new DateTime(anio, mes, dia);
        }

        /// <summary>
        /// Retorna la cantidad de días para el próximo cumpleaños
        /// </summary>
        public int? DiasParaCumpleanos
        {
            get
            {
                //Si no tiene cargada la fecha de nacimiento, retorna null
                if (!this.FechaNacimiento.HasValue)
                    return null;

                //Pone el año actual a la fecha de nacimiento
                DateTime hoy = DateTime.Today;
                // DateTime.Today has no time part and neither does the built date, so the
                // difference is a whole number of days.
                DateTime cumpleanios = CumpleaniosEnAnio(hoy.Year);

                //Calculo los días que quedan hasta hoy
                TimeSpan diasQueQuedan = cumpleanios - hoy;
                
                //Si los días están negativos, significa que es un día anterior a hoy, 
                //por lo tanto su cumpleaños es el año que viene. 
                //Voy con fecha de hoy al año que viene y calculo los días que faltan
                if (diasQueQuedan.Days < 0)
                {
                    // For example, a birthday five days ago gives -5. The next year's birthday is
                    // then used, which is 360 or 361 days away depending on the year lengths
                    // involved.
                    var proximoCumpleanios = CumpleaniosEnAnio(hoy.Year + 1);
                    diasQueQuedan = proximoCumpleanios - hoy;
                }

                // A birthday today yields 0, so the result ranges from 0 up to 365.
                return diasQueQuedan.Days;
            }
        }

        /// <summary>
        /// Retorna true si la fecha de nacimiento del cliente esta incluida en la semana que va de domingo a sabado
        /// </summary>
        /// <returns></returns>
        public bool EsSemanaDelCumpleanosDomingoASabado()
        {
            //Si no tiene cargada la fecha de nacimiento, retorna false
            if (!this.FechaNacimiento.HasValue)
                return false;

            //Define el inicio y fin de la semana
            DateTime hoy = DateTime.Today;
            // DayOfWeek counts Sunday as 0. On a Wednesday (3), three days are subtracted to reach
            // Sunday, and the week ends six days later on Saturday.
            DateTime inicioSemana = hoy.AddDays(-(int)hoy.DayOfWeek);
            DateTime finSemana = inicioSemana.AddDays(6);

            //Le agrega el año del inicio de la semana (o del fin, si la semana cruza de año) a la fecha de nacimiento
            DateTime cumpleanios = CumpleaniosEnAnio(inicioSemana.Year);
            // A week that crosses the year, running from late December into January, first places
            // a January birthday at the start of the earlier year, before the week begins.
            // Retrying with the end year moves it into range.
            if (cumpleanios < inicioSemana)
                cumpleanios = CumpleaniosEnAnio(finSemana.Year);

            //Retorna si el cumpleaños está dentro del rango
            return cumpleanios >= inicioSemana && cumpleanios <= finSemana;
        }

        /// <summary>
        /// Retorna true si la fecha de nacimiento del cliente esta incluida en la semana que va de lunes a domingo
        /// </summary>
        /// <returns></returns>
        public bool EsSemanaDelCumpleanosLunesADomingo()
        {
            //Define el inicio y fin de la semana
            DateTime hoy = DateTime.Today;
            // Shifts the numbering so Monday is 0. On a Wednesday (3+6)%7 is 2, so the start is
            // two days back. On a Sunday (0+6)%7 is 6, so it goes back to the previous Monday.
            DateTime inicioSemana = hoy.AddDays(-(((int)hoy.DayOfWeek + 6) % 7));
            DateTime finSemana = inicioSemana.AddDays(6);

            // The week is computed before the null check; without a birth date the result is still
            // false.
            if (!this.FechaNacimiento.HasValue)
                return false;

            //Le agrega el año del inicio de la semana (o del fin, si la semana cruza de año) a la fecha de nacimiento
            DateTime cumpleanios = CumpleaniosEnAnio(inicioSemana.Year);
            // Same year-crossing retry as in the Sunday-based version.
            if (cumpleanios < inicioSemana)
                cumpleanios = CumpleaniosEnAnio(finSemana.Year);

            //Retorna si el cumpleaños está dentro del rango
            return cumpleanios >= inicioSemana && cumpleanios <= finSemana;
        }
    }
}
