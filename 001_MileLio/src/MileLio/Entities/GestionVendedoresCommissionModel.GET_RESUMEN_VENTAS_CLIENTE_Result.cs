/*
 * Represents one row of nine values as a bindable complex object. Every setter compares the
 * incoming value with its private field and, only on a difference, raises the
 * complex-property-changing notice, writes the field and then raises PropertyChanged with the
 * property name. The two notices use private delegates that are reachable only through explicit
 * interface events. The static RecordComplexOriginalValues validates its arguments and then gives
 * the tracker a dotted key and the current value for each property, in the order they are
 * declared.
 */
using MileLio.Entities;
using System;

namespace MileLio.Entities
{
    /// <summary>
    /// A new instance has ID_Empresa at 0 and all other fields null, because no constructor sets
    /// them. Setting a property to its default is silent.
    /// </summary>
    public class GET_RESUMEN_VENTAS_CLIENTE_Result : INotifyComplexPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<long> id_cliente
        {
            get
            {
                return _id_cliente;
            }
            set
            {
                // A lifted comparison treats null and a number as different, and two nulls as
                // equal. Clearing id_cliente from 7 to null raises both events, and clearing it
                // again raises none.
                if (_id_cliente != value)
                {
                    OnComplexPropertyChanging();
                    _id_cliente = value;
                    OnPropertyChanged("id_cliente");
                }
            }
        }
        private Nullable<long> _id_cliente;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<long> ID_Moneda
        {
            get
            {
                return _iD_Moneda;
            }
            set
            {
                if (_iD_Moneda != value)
                {
                    // The changing notice runs before the field is written, so its handlers still
                    // see the old ID_Moneda. PropertyChanged, raised after the write, reports the
                    // new one.
                    OnComplexPropertyChanging();
                    _iD_Moneda = value;
                    OnPropertyChanged("ID_Moneda");
                }
            }
        }
        private Nullable<long> _iD_Moneda;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ID_Empresa
        {
            get
            {
                return _iD_Empresa;
            }
            set
            {
                // ID_Empresa is the only non-nullable property here, so it cannot be cleared. A
                // fresh instance reads 0, and assigning 0 is skipped.
                if (_iD_Empresa != value)
                {
                    OnComplexPropertyChanging();
                    _iD_Empresa = value;
                    OnPropertyChanged("ID_Empresa");
                }
            }
        }
        private long _iD_Empresa;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> Total_Contado
        {
            get
            {
                return _total_Contado;
            }
            set
            {
                // Decimal totals compare by numeric value: 10.5m over 10.50m is treated as no
                // change, so no events fire and the stored scale is kept.
                if (_total_Contado != value)
                {
                    OnComplexPropertyChanging();
                    _total_Contado = value;
                    OnPropertyChanged("Total_Contado");
                }
            }
        }
        private Nullable<decimal> _total_Contado;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> Total_Credito
        {
            get
            {
                return _total_Credito;
            }
            set
            {
                if (_total_Credito != value)
                {
                    OnComplexPropertyChanging();
                    _total_Credito = value;
                    OnPropertyChanged("Total_Credito");
                }
            }
        }
        private Nullable<decimal> _total_Credito;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<int> Cant_Facturas
        {
            get
            {
                return _cant_Facturas;
            }
            set
            {
                // Counts are nullable ints, so null (no value) and 0 are distinct. Switching
                // between them raises both events.
                if (_cant_Facturas != value)
                {
                    OnComplexPropertyChanging();
                    _cant_Facturas = value;
                    OnPropertyChanged("Cant_Facturas");
                }
            }
        }
        private Nullable<int> _cant_Facturas;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<int> Cant_NC
        {
            get
            {
                return _cant_NC;
            }
            set
            {
                if (_cant_NC != value)
                {
                    OnComplexPropertyChanging();
                    _cant_NC = value;
                    OnPropertyChanged("Cant_NC");
                }
            }
        }
        private Nullable<int> _cant_NC;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<double> Unidades_Venta
        {
            get
            {
                return _unidades_Venta;
            }
            set
            {
                // For doubles, NaN never equals NaN, so a NaN assigned over a stored NaN raises
                // both events on every assignment.
                if (_unidades_Venta != value)
                {
                    OnComplexPropertyChanging();
                    _unidades_Venta = value;
                    OnPropertyChanged("Unidades_Venta");
                }
            }
        }
        private Nullable<double> _unidades_Venta;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<System.DateTime> Ultimo_Documento
        {
            get
            {
                return _ultimo_Documento;
            }
            set
            {
                // Dates equal in ticks but different in DateTimeKind count as equal here, so such
                // an assignment is ignored.
                if (_ultimo_Documento != value)
                {
                    OnComplexPropertyChanging();
                    _ultimo_Documento = value;
                    OnPropertyChanged("Ultimo_Documento");
                }
            }
        }
        private Nullable<System.DateTime> _ultimo_Documento;

        #endregion

        #region Complex Type Instance Property on Parent

        /// <summary>
        /// Every setter runs this before changing its field. It sends this instance and a new
        /// EventArgs, and does nothing when no handler is attached.
        /// </summary>
        private void OnComplexPropertyChanging()
        {
            if (__complexPropertyChanging != null)
            {
                __complexPropertyChanging(this, new EventArgs());
            }
        }

        /// <summary>
        /// The event is reachable only through an INotifyComplexPropertyChanging reference. The
        /// accessors combine handlers into, and remove them from, the private delegate below.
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
        /// This delegate is null until the first subscription and null again after the last handler
        /// is removed.
        /// </summary>
        private event EventHandler __complexPropertyChanging;

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// The setters hand in literal names matching their properties. A renamed property needs
        /// its literal updated too, or name-based listeners will miss it.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (__propertyChanged != null)
            {
                __propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Subscribers must use an INotifyPropertyChanged reference because of the explicit
        /// implementation.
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

        private event System.ComponentModel.PropertyChangedEventHandler __propertyChanged;

        #endregion

        #region Association Fixup

        /// <summary>
        /// Runs independently of any instance's events. It reads each getter and records nine
        /// key/value pairs on the tracker, with keys formed as parentPropertyName, a dot and the
        /// property name.
        /// </summary>
        public static void RecordComplexOriginalValues(string parentPropertyName, GET_RESUMEN_VENTAS_CLIENTE_Result complexObject, ObjectChangeTracker changeTracker)
        {
            // Both argument checks come first, so a failing call records nothing. complexObject
            // may be null and is handled per line below.
            if (string.IsNullOrEmpty(parentPropertyName))
            {
                throw new ArgumentException("String parameter cannot be null or empty.", "parentPropertyName");
            }
            if (changeTracker == null)
            {
                throw new ArgumentNullException("changeTracker");
            }

            // For example, "Parent" gives the key "Parent.id_cliente". A missing id_cliente and a
            // null complexObject both record null, and the tracker cannot tell which occurred.
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "id_cliente"), (complexObject == null ? (object)null : (object)complexObject.id_cliente));
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "ID_Moneda"), (complexObject == null ? (object)null : (object)complexObject.ID_Moneda));
            // ID_Empresa boxes as a long, so a present object always supplies a number for this
            // key, 0 included. Only a null object records null.
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "ID_Empresa"), (complexObject == null ? (object)null : (object)complexObject.ID_Empresa));
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "Total_Contado"), (complexObject == null ? (object)null : (object)complexObject.Total_Contado));
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "Total_Credito"), (complexObject == null ? (object)null : (object)complexObject.Total_Credito));
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "Cant_Facturas"), (complexObject == null ? (object)null : (object)complexObject.Cant_Facturas));
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "Cant_NC"), (complexObject == null ? (object)null : (object)complexObject.Cant_NC));
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "Unidades_Venta"), (complexObject == null ? (object)null : (object)complexObject.Unidades_Venta));
            // This is the last of the nine keys, and the declaration order is kept throughout, so
            // entries reach the tracker in the same order as the properties above.
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "Ultimo_Documento"), (complexObject == null ? (object)null : (object)complexObject.Ultimo_Documento));
        }

        #endregion
    }
}
