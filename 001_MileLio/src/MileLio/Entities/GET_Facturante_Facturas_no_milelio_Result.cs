/*
 * Holds one row of seventeen values as a bindable complex object. Each property keeps its own
 * private field. Its setter stores a new value only when it differs from the stored one, and in
 * that case it raises the complex-property-changing notice first and PropertyChanged with the
 * property's name after the write. Both notices run through private delegates that are exposed
 * only as explicit interface events, so listeners must subscribe through
 * INotifyComplexPropertyChanging or INotifyPropertyChanged references. The static
 * RecordComplexOriginalValues needs no subscribers. It checks its arguments and then passes the
 * tracker one dotted key and one current value per property, in declaration order.
 */
using MileLio.Entities;
using System;

namespace MileLio.Entities
{
    /// <summary>
    /// No constructor is declared, so a new instance starts with ID_SUCURSAL and Numero at 0,
    /// Es_Devolucion false, and every string and Nullable field null. Assigning those same defaults
    /// raises no events, because each setter's inequality guard rejects them.
    /// </summary>
    public class GET_Facturante_Facturas_no_milelio_Result : INotifyComplexPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ID_SUCURSAL
        {
            get
            {
                return _iD_SUCURSAL;
            }
            set
            {
                // Assigning the value already stored does nothing, and neither event fires.
                // Listeners therefore only hear about real changes. For example, setting 3 over 3
                // is silent, while setting 4 over 3 runs all three steps below.
                if (_iD_SUCURSAL != value)
                {
                    // The changing notice goes out before the field is written, so a listener
                    // still reads the old value. Moving from 3 to 4, a changing handler sees 3,
                    // and a PropertyChanged handler, called after the write, sees 4. Swapping
                    // these steps would hide the old value from the first listener.
                    OnComplexPropertyChanging();
                    _iD_SUCURSAL = value;
                    OnPropertyChanged("ID_SUCURSAL");
                }
            }
        }
        private long _iD_SUCURSAL;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<System.DateTime> fecha
        {
            get
            {
                return _fecha;
            }
            set
            {
                // The lifted != on Nullable<DateTime> treats null against null as equal and null
                // against a value as different. Two values are compared by ticks only, so
                // assigning the same instant with a different DateTimeKind raises no events.
                if (_fecha != value)
                {
                    OnComplexPropertyChanging();
                    _fecha = value;
                    OnPropertyChanged("fecha");
                }
            }
        }
        private Nullable<System.DateTime> _fecha;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<long> referencia
        {
            get
            {
                return _referencia;
            }
            set
            {
                // Going from 10 to null, or from null to 10, passes this check, because one null
                // side makes the lifted comparison unequal. Going from null to null is skipped.
                if (_referencia != value)
                {
                    OnComplexPropertyChanging();
                    _referencia = value;
                    OnPropertyChanged("referencia");
                }
            }
        }
        private Nullable<long> _referencia;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Serie
        {
            get { return _serie; }
            set
            {
                // String != compares contents ordinally, not references, so an equal string built
                // elsewhere raises nothing. Null and the empty string count as different, so
                // switching between them fires both events.
                if (_serie != value)
                {
                    OnComplexPropertyChanging();
                    _serie = value;
                    OnPropertyChanged("Serie");
                }
            }
        }
        private string _serie;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Numero
        {
            get
            {
                return _numero;
            }
            set
            {
                // Numero is a plain long with no null state, so clearing it is not possible. The
                // nearest is assigning 0, which on a fresh instance is already stored and
                // therefore silent.
                if (_numero != value)
                {
                    OnComplexPropertyChanging();
                    _numero = value;
                    OnPropertyChanged("Numero");
                }
            }
        }
        private long _numero;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<long> ID_TIPO_DOCMENTO
        {
            get
            {
                return _iD_TIPO_DOCMENTO;
            }
            set
            {
                if (_iD_TIPO_DOCMENTO != value)
                {
                    OnComplexPropertyChanging();
                    _iD_TIPO_DOCMENTO = value;
                    OnPropertyChanged("ID_TIPO_DOCMENTO");
                }
            }
        }
        private Nullable<long> _iD_TIPO_DOCMENTO;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tipo_comprobante_desc
        {
            get { return _tipo_comprobante_desc; }
            set
            {
                if (_tipo_comprobante_desc != value)
                {
                    OnComplexPropertyChanging();
                    _tipo_comprobante_desc = value;
                    OnPropertyChanged("tipo_comprobante_desc");
                }
            }
        }
        private string _tipo_comprobante_desc;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tipo_fac
        {
            get { return _tipo_fac; }
            set
            {
                if (_tipo_fac != value)
                {
                    OnComplexPropertyChanging();
                    _tipo_fac = value;
                    OnPropertyChanged("tipo_fac");
                }
            }
        }
        private string _tipo_fac;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<double> gravado
        {
            get
            {
                return _gravado;
            }
            set
            {
                // The double comparison follows IEEE rules. NaN is unequal to itself, so assigning
                // NaN over a stored NaN passes the guard and raises both events every time. 0.0
                // and -0.0 compare equal, so swapping one for the other raises none and keeps the
                // old sign.
                if (_gravado != value)
                {
                    OnComplexPropertyChanging();
                    _gravado = value;
                    OnPropertyChanged("gravado");
                }
            }
        }
        private Nullable<double> _gravado;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<double> exento
        {
            get
            {
                return _exento;
            }
            set
            {
                if (_exento != value)
                {
                    OnComplexPropertyChanging();
                    _exento = value;
                    OnPropertyChanged("exento");
                }
            }
        }
        private Nullable<double> _exento;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<double> tasa_iva
        {
            get
            {
                return _tasa_iva;
            }
            set
            {
                if (_tasa_iva != value)
                {
                    OnComplexPropertyChanging();
                    _tasa_iva = value;
                    OnPropertyChanged("tasa_iva");
                }
            }
        }
        private Nullable<double> _tasa_iva;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<double> iva
        {
            get
            {
                return _iva;
            }
            set
            {
                if (_iva != value)
                {
                    OnComplexPropertyChanging();
                    _iva = value;
                    OnPropertyChanged("iva");
                }
            }
        }
        private Nullable<double> _iva;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<double> iva_no_inscripto
        {
            get
            {
                return _iva_no_inscripto;
            }
            set
            {
                if (_iva_no_inscripto != value)
                {
                    OnComplexPropertyChanging();
                    _iva_no_inscripto = value;
                    OnPropertyChanged("iva_no_inscripto");
                }
            }
        }
        private Nullable<double> _iva_no_inscripto;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<double> ingresos_brutos
        {
            get
            {
                return _ingresos_brutos;
            }
            set
            {
                if (_ingresos_brutos != value)
                {
                    OnComplexPropertyChanging();
                    _ingresos_brutos = value;
                    OnPropertyChanged("ingresos_brutos");
                }
            }
        }
        private Nullable<double> _ingresos_brutos;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<double> jurisdiccion_percepcion
        {
            get
            {
                return _jurisdiccion_percepcion;
            }
            set
            {
                if (_jurisdiccion_percepcion != value)
                {
                    OnComplexPropertyChanging();
                    _jurisdiccion_percepcion = value;
                    OnPropertyChanged("jurisdiccion_percepcion");
                }
            }
        }
        private Nullable<double> _jurisdiccion_percepcion;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<double> total
        {
            get
            {
                return _total;
            }
            set
            {
                if (_total != value)
                {
                    OnComplexPropertyChanging();
                    _total = value;
                    OnPropertyChanged("total");
                }
            }
        }
        private Nullable<double> _total;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Es_Devolucion
        {
            get
            {
                return _es_Devolucion;
            }
            set
            {
                // Es_Devolucion is a plain bool, so it only ever holds true or false. A fresh
                // instance reads false, and only setting true changes it.
                if (_es_Devolucion != value)
                {
                    OnComplexPropertyChanging();
                    _es_Devolucion = value;
                    OnPropertyChanged("Es_Devolucion");
                }
            }
        }
        private bool _es_Devolucion;

        #endregion

        #region Complex Type Instance Property on Parent

        /// <summary>
        /// Every setter calls this before writing its field. It raises the changing event with this
        /// instance as sender and a new EventArgs, and the null check makes it a no-op while nobody
        /// is subscribed.
        /// </summary>
        private void OnComplexPropertyChanging()
        {
            if (__complexPropertyChanging != null)
            {
                __complexPropertyChanging(this, new EventArgs());
            }
        }

        /// <summary>
        /// Because the interface is implemented explicitly, the event is not reachable through a
        /// variable of this class type; a caller has to cast to INotifyComplexPropertyChanging to
        /// add or remove a handler. The accessors just combine into or remove from the private
        /// delegate.
        /// </summary>
        event EventHandler INotifyComplexPropertyChanging.ComplexPropertyChanging
        {
            add
            {
                __complexPropertyChanging += value;
            }
            remove
            {
                __complexPropertyChanging -= value;
            }
        }

        /// <summary>
        /// This delegate is shared by the accessors above and OnComplexPropertyChanging. It is null
        /// until the first handler is added and becomes null again once the last handler is
        /// removed.
        /// </summary>
        private event EventHandler __complexPropertyChanging;

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// The setters pass literal strings that match their own property names. Name-based lookups
        /// on the receiving side depend on that match, so renaming a property means changing its
        /// literal here as well.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (__propertyChanged != null)
            {
                __propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// PropertyChanged is also implemented explicitly, so subscribing requires an
        /// INotifyPropertyChanged reference. Adding the same handler twice makes it run twice per
        /// change.
        /// </summary>
        event System.ComponentModel.PropertyChangedEventHandler System.ComponentModel.INotifyPropertyChanged.PropertyChanged
        {
            add
            {
                __propertyChanged += value;
            }
            remove
            {
                __propertyChanged -= value;
            }
        }

        /// <summary>
        /// This is the backing delegate for PropertyChanged. It is read only by OnPropertyChanged
        /// and stays null while there are no handlers.
        /// </summary>
        private event System.ComponentModel.PropertyChangedEventHandler __propertyChanged;

        #endregion

        #region Association Fixup

        /// <summary>
        /// This static method works on any instance, or on none. For each property it builds a key
        /// from parentPropertyName, a dot and the property name, then passes that key with the
        /// property's current value to changeTracker.RecordOriginalValue. It reads the getters
        /// only, so it raises no events.
        /// </summary>
        public static void RecordComplexOriginalValues(string parentPropertyName, GET_Facturante_Facturas_no_milelio_Result complexObject, ObjectChangeTracker changeTracker)
        {
            // Both checks run before anything is recorded, so a bad call throws without leaving a
            // partial set of keys on the tracker. An empty name is rejected just like null.
            // complexObject is not checked here; a null object is handled on each line below.
            if (string.IsNullOrEmpty(parentPropertyName))
            {
                throw new ArgumentException("String parameter cannot be null or empty.", "parentPropertyName");
            }
            if (changeTracker == null)
            {
                throw new ArgumentNullException("changeTracker");
            }

            // For example, parentPropertyName "Parent" produces the key "Parent.ID_SUCURSAL".
            // InvariantCulture keeps the key independent of the thread's culture. A null
            // complexObject still records this key, with a null value.
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "ID_SUCURSAL"), (complexObject == null ? (object)null : complexObject.ID_SUCURSAL));
            // Casting a Nullable to object boxes null when it holds no value. A missing fecha is
            // therefore recorded exactly like a null complexObject, and the tracker cannot tell
            // the two apart.
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "fecha"), (complexObject == null ? (object)null : (object)complexObject.fecha));
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "referencia"), (complexObject == null ? (object)null : (object)complexObject.referencia));
            // Strings already convert to object, so no cast is needed on this line and the
            // conditional still compiles.
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "Serie"), (complexObject == null ? (object)null : complexObject.Serie));
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "Numero"), (complexObject == null ? (object)null : (object)complexObject.Numero));
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "ID_TIPO_DOCMENTO"), (complexObject == null ? (object)null : (object)complexObject.ID_TIPO_DOCMENTO));
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "tipo_comprobante_desc"), (complexObject == null ? (object)null : complexObject.tipo_comprobante_desc));
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "tipo_fac"), (complexObject == null ? (object)null : complexObject.tipo_fac));
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "gravado"), (complexObject == null ? (object)null : (object)complexObject.gravado));
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "exento"), (complexObject == null ? (object)null : (object)complexObject.exento));
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "tasa_iva"), (complexObject == null ? (object)null : (object)complexObject.tasa_iva));
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "iva"), (complexObject == null ? (object)null : (object)complexObject.iva));
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "iva_no_inscripto"), (complexObject == null ? (object)null : (object)complexObject.iva_no_inscripto));
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "ingresos_brutos"), (complexObject == null ? (object)null : (object)complexObject.ingresos_brutos));
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "jurisdiccion_percepcion"), (complexObject == null ? (object)null : (object)complexObject.jurisdiccion_percepcion));
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "total"), (complexObject == null ? (object)null : (object)complexObject.total));
            // Es_Devolucion is recorded as a boxed bool, so a present object always supplies true
            // or false. Only a null complexObject yields null for this key.
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "Es_Devolucion"), (complexObject == null ? (object)null : (object)complexObject.Es_Devolucion));
        }

        #endregion
    }
}
