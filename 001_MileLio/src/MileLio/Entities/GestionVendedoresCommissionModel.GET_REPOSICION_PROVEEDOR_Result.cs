/*
 * Carries one row of nine values as a bindable complex object. Each setter writes its field only
 * when the new value differs, raising the complex-property-changing notice before the write and
 * PropertyChanged with the property name after it. Both notices go through private delegates that
 * are exposed only as explicit interface events. The static RecordComplexOriginalValues checks its
 * arguments and then passes the tracker a "parent.property" key and current value for every
 * property in declaration order, recording nulls throughout when the object itself is null.
 */
using MileLio.Entities;
using System;

namespace MileLio.Entities
{
    /// <summary>
    /// With no constructor, a new instance has id_sku_empresa at 0 and every other field null.
    /// Assigning those defaults is filtered out by the setters' guards and raises nothing.
    /// </summary>
    public class GET_REPOSICION_PROVEEDOR_Result : INotifyComplexPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long id_sku_empresa
        {
            get
            {
                return _id_sku_empresa;
            }
            set
            {
                // The guard keeps repeated assignments silent. Writing 42 over 42 fires no event,
                // while writing 43 over 42 notifies before the write and again after it.
                if (_id_sku_empresa != value)
                {
                    // The changing notice precedes the write so that its handlers still observe
                    // the previous value. PropertyChanged handlers, called after the write, see
                    // the new one.
                    OnComplexPropertyChanging();
                    _id_sku_empresa = value;
                    OnPropertyChanged("id_sku_empresa");
                }
            }
        }
        private long _id_sku_empresa;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Nombre_Producto
        {
            get { return _nombre_Producto; }
            set
            {
                // The string comparison is by content, so an equal product name assigned from
                // another source raises nothing. null and "" are treated as different values.
                if (_nombre_Producto != value)
                {
                    OnComplexPropertyChanging();
                    _nombre_Producto = value;
                    OnPropertyChanged("Nombre_Producto");
                }
            }
        }
        private string _nombre_Producto;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Codigo_Barras
        {
            get { return _codigo_Barras; }
            set
            {
                if (_codigo_Barras != value)
                {
                    OnComplexPropertyChanging();
                    _codigo_Barras = value;
                    OnPropertyChanged("Codigo_Barras");
                }
            }
        }
        private string _codigo_Barras;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<System.DateTime> Fecha_Inicio_Venta
        {
            get
            {
                return _fecha_Inicio_Venta;
            }
            set
            {
                // Nullable dates compare by ticks when both are present, so a value differing only
                // in DateTimeKind is treated as unchanged. A null on one side counts as a change.
                if (_fecha_Inicio_Venta != value)
                {
                    OnComplexPropertyChanging();
                    _fecha_Inicio_Venta = value;
                    OnPropertyChanged("Fecha_Inicio_Venta");
                }
            }
        }
        private Nullable<System.DateTime> _fecha_Inicio_Venta;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<double> Stock_Actual
        {
            get
            {
                return _stock_Actual;
            }
            set
            {
                // Stock_Actual is a double, so a NaN stored here is never equal to a new NaN, and
                // each such assignment fires both events again.
                if (_stock_Actual != value)
                {
                    OnComplexPropertyChanging();
                    _stock_Actual = value;
                    OnPropertyChanged("Stock_Actual");
                }
            }
        }
        private Nullable<double> _stock_Actual;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<double> Ordenes_Pendientes
        {
            get
            {
                return _ordenes_Pendientes;
            }
            set
            {
                if (_ordenes_Pendientes != value)
                {
                    OnComplexPropertyChanging();
                    _ordenes_Pendientes = value;
                    OnPropertyChanged("Ordenes_Pendientes");
                }
            }
        }
        private Nullable<double> _ordenes_Pendientes;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> Stock_minimo
        {
            get
            {
                return _stock_minimo;
            }
            set
            {
                // Stock_minimo is decimal, unlike the double quantities around it. Decimal
                // equality is numeric, so 1.0m and 1.00m compare equal; assigning the second over
                // the first keeps the old scale and raises no events.
                if (_stock_minimo != value)
                {
                    OnComplexPropertyChanging();
                    _stock_minimo = value;
                    OnPropertyChanged("Stock_minimo");
                }
            }
        }
        private Nullable<decimal> _stock_minimo;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<double> Ventas
        {
            get
            {
                return _ventas;
            }
            set
            {
                if (_ventas != value)
                {
                    OnComplexPropertyChanging();
                    _ventas = value;
                    OnPropertyChanged("Ventas");
                }
            }
        }
        private Nullable<double> _ventas;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<double> Promedio_Venta_Diaria
        {
            get
            {
                return _promedio_Venta_Diaria;
            }
            set
            {
                if (_promedio_Venta_Diaria != value)
                {
                    OnComplexPropertyChanging();
                    _promedio_Venta_Diaria = value;
                    OnPropertyChanged("Promedio_Venta_Diaria");
                }
            }
        }
        private Nullable<double> _promedio_Venta_Diaria;

        #endregion

        #region Complex Type Instance Property on Parent

        /// <summary>
        /// Called at the start of every changed setter, this raises the changing event with this
        /// instance as sender. With no subscribers the null check skips it.
        /// </summary>
        private void OnComplexPropertyChanging()
        {
            if (__complexPropertyChanging != null)
            {
                __complexPropertyChanging(this, new EventArgs());
            }
        }

        /// <summary>
        /// Handlers can only be attached through an INotifyComplexPropertyChanging reference, since
        /// the event is an explicit interface member.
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
        /// This delegate is null until the first handler is added, and it is shared with
        /// OnComplexPropertyChanging.
        /// </summary>
        private event EventHandler __complexPropertyChanging;

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// The name passed in comes from a literal in each setter and must stay equal to the
        /// property name for name-based listeners to match it.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (__propertyChanged != null)
            {
                __propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// This is an explicit implementation, so binding code reaches the event through
        /// INotifyPropertyChanged, not through the class type.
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
        /// Reads each getter, without raising any event, and records nine entries on the tracker.
        /// Each key joins parentPropertyName and the property name with a dot under
        /// InvariantCulture.
        /// </summary>
        public static void RecordComplexOriginalValues(string parentPropertyName, GET_REPOSICION_PROVEEDOR_Result complexObject, ObjectChangeTracker changeTracker)
        {
            // Validation happens before the first RecordOriginalValue call, so an empty or null
            // name, or a null tracker, throws with nothing recorded.
            if (string.IsNullOrEmpty(parentPropertyName))
            {
                throw new ArgumentException("String parameter cannot be null or empty.", "parentPropertyName");
            }
            if (changeTracker == null)
            {
                throw new ArgumentNullException("changeTracker");
            }

            // With parentPropertyName "Parent", this records "Parent.id_sku_empresa". A null
            // complexObject records null for this key and every key after it.
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "id_sku_empresa"), (complexObject == null ? (object)null : (object)complexObject.id_sku_empresa));
            // String values need no cast; a null Nombre_Producto is recorded as null, the same as
            // a null complexObject.
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "Nombre_Producto"), (complexObject == null ? (object)null : complexObject.Nombre_Producto));
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "Codigo_Barras"), (complexObject == null ? (object)null : complexObject.Codigo_Barras));
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "Fecha_Inicio_Venta"), (complexObject == null ? (object)null : (object)complexObject.Fecha_Inicio_Venta));
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "Stock_Actual"), (complexObject == null ? (object)null : (object)complexObject.Stock_Actual));
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "Ordenes_Pendientes"), (complexObject == null ? (object)null : (object)complexObject.Ordenes_Pendientes));
            // The decimal is boxed as a decimal, not converted to double, so the recorded value
            // keeps its type and scale.
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "Stock_minimo"), (complexObject == null ? (object)null : (object)complexObject.Stock_minimo));
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "Ventas"), (complexObject == null ? (object)null : (object)complexObject.Ventas));
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", parentPropertyName, "Promedio_Venta_Diaria"), (complexObject == null ? (object)null : (object)complexObject.Promedio_Venta_Diaria));
        }

        #endregion
    }
}
