/*
 * Holds one result row: ids, names and codes for id_Empresa, id_sucursal and ID_Moneda, a nullable
 * Documentos count, nullable Unidades, and nullable amounts in Total_Sin_IVA, Total_IVA_INC and
 * Total_COSTO groups, each also kept in _ML and _USD forms. Every setter compares the new value
 * with its backing field. Only when the two differ does it raise ComplexPropertyChanging, store
 * the value and raise PropertyChanged with the property's name. RecordComplexOriginalValues passes
 * the current values, each under a parent-path key, to an ObjectChangeTracker.
 */
namespace MileLio.Entities {
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    // <summary>
    // No Metadata Documentation available.
    // </summary>
    public class VW_RESUMEN_TOTALES_VENTAS_Result : INotifyComplexPropertyChanging, INotifyPropertyChanged
    {
        #region Constructors
    
        /// <summary>
        /// Initializes a new VW_RESUMEN_TOTALES_VENTAS_Result object.
        /// </summary>
        public VW_RESUMEN_TOTALES_VENTAS_Result()
        {
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// Every property below uses the same setter pattern. Assigning the value a property
        /// already holds raises no event.
        /// </summary>
        [DataMember()]
        public long id_Empresa
        {
            get
            {
                return _id_Empresa;
            }
            set
            {
                // For value types like long this is a plain numeric comparison. Setting 5 when the
                // field already holds 5 does nothing.
                if (_id_Empresa != value)
                {
                    // The changing event fires before the backing field is written, so handlers
                    // still see the old value. PropertyChanged fires after, once the new value can
                    // be read.
                    OnComplexPropertyChanging();
                    _id_Empresa = value;
                    OnPropertyChanged("id_Empresa");
                }
            }
        }
        /// <summary>
        /// The backing fields are read and written only through the properties, so the event rules
        /// always hold while values change through the public setters.
        /// </summary>
        private long _id_Empresa;
    
        [DataMember()]
        public string Empresa
        {
            get
            {
                return _empresa;
            }
            set
            {
                // Strings are compared by content, not by reference. A new string equal to "Norte"
                // does not raise events, but null to "" does.
                if (_empresa != value)
                {
                    OnComplexPropertyChanging();
                    _empresa = value;
                    OnPropertyChanged("Empresa");
                }
            }
        }
        private string _empresa;
    
        [DataMember()]
        public long id_sucursal
        {
            get
            {
                return _id_sucursal;
            }
            set
            {
                // Same guard as id_Empresa, on a long.
                if (_id_sucursal != value)
                {
                    OnComplexPropertyChanging();
                    _id_sucursal = value;
                    OnPropertyChanged("id_sucursal");
                }
            }
        }
        private long _id_sucursal;
    
        [DataMember()]
        public string Sucursal
        {
            get
            {
                return _sucursal;
            }
            set
            {
                // Same string-content guard as Empresa.
                if (_sucursal != value)
                {
                    OnComplexPropertyChanging();
                    _sucursal = value;
                    OnPropertyChanged("Sucursal");
                }
            }
        }
        private string _sucursal;
    
        [DataMember()]
        public long ID_Moneda
        {
            get
            {
                return _iD_Moneda;
            }
            set
            {
                // Same long guard as the other id properties.
                if (_iD_Moneda != value)
                {
                    OnComplexPropertyChanging();
                    _iD_Moneda = value;
                    OnPropertyChanged("ID_Moneda");
                }
            }
        }
        private long _iD_Moneda;
    
        [DataMember()]
        public string Sucursal_Codigo
        {
            get
            {
                return _sucursal_Codigo;
            }
            set
            {
                // Same string-content guard as Empresa.
                if (_sucursal_Codigo != value)
                {
                    OnComplexPropertyChanging();
                    _sucursal_Codigo = value;
                    OnPropertyChanged("Sucursal_Codigo");
                }
            }
        }
        private string _sucursal_Codigo;
    
        [DataMember()]
        public string Moneda
        {
            get
            {
                return _moneda;
            }
            set
            {
                // Same string-content guard as Empresa.
                if (_moneda != value)
                {
                    OnComplexPropertyChanging();
                    _moneda = value;
                    OnPropertyChanged("Moneda");
                }
            }
        }
        private string _moneda;
    
        [DataMember()]
        public string Moneda_Nombre
        {
            get
            {
                return _moneda_Nombre;
            }
            set
            {
                // Same string-content guard as Empresa.
                if (_moneda_Nombre != value)
                {
                    OnComplexPropertyChanging();
                    _moneda_Nombre = value;
                    OnPropertyChanged("Moneda_Nombre");
                }
            }
        }
        private string _moneda_Nombre;
    
        /// <summary>
        /// Documentos is nullable, so a row can have no count at all, which is different from zero.
        /// </summary>
        [DataMember()]
        public Nullable<int> Documentos
        {
            get
            {
                return _documentos;
            }
            set
            {
                // The nullable comparison is lifted. null against 0 counts as different and raises
                // events, null against null counts as equal, and 3 against 3 counts as equal.
                if (_documentos != value)
                {
                    OnComplexPropertyChanging();
                    _documentos = value;
                    OnPropertyChanged("Documentos");
                }
            }
        }
        private Nullable<int> _documentos;
    
        /// <summary>
        /// Unidades is a double, while all the totals below are decimals, so it follows
        /// floating-point comparison rules.
        /// </summary>
        [DataMember()]
        public Nullable<double> Unidades
        {
            get
            {
                return _unidades;
            }
            set
            {
                // NaN never equals itself, so setting NaN when the field already holds NaN still
                // raises both events every time.
                if (_unidades != value)
                {
                    OnComplexPropertyChanging();
                    _unidades = value;
                    OnPropertyChanged("Unidades");
                }
            }
        }
        private Nullable<double> _unidades;
    
        /// <summary>
        /// The totals are nullable decimals, so a missing amount stays null and is not turned into
        /// 0.
        /// </summary>
        [DataMember()]
        public Nullable<decimal> Total_Sin_IVA
        {
            get
            {
                return _total_Sin_IVA;
            }
            set
            {
                // Decimal comparison is numeric and ignores scale. Setting 1.00 when the field
                // holds 1.0 counts as no change, so the field keeps 1.0 and no event fires.
                if (_total_Sin_IVA != value)
                {
                    OnComplexPropertyChanging();
                    _total_Sin_IVA = value;
                    OnPropertyChanged("Total_Sin_IVA");
                }
            }
        }
        private Nullable<decimal> _total_Sin_IVA;
    
        [DataMember()]
        public Nullable<decimal> Total_IVA_INC
        {
            get
            {
                return _total_IVA_INC;
            }
            set
            {
                if (_total_IVA_INC != value)
                {
                    // Same nullable-decimal guard as Total_Sin_IVA.
                    OnComplexPropertyChanging();
                    _total_IVA_INC = value;
                    OnPropertyChanged("Total_IVA_INC");
                }
            }
        }
        private Nullable<decimal> _total_IVA_INC;
    
        [DataMember()]
        public Nullable<decimal> Total_COSTO
        {
            get
            {
                return _total_COSTO;
            }
            set
            {
                if (_total_COSTO != value)
                {
                    // Same nullable-decimal guard as Total_Sin_IVA.
                    OnComplexPropertyChanging();
                    _total_COSTO = value;
                    OnPropertyChanged("Total_COSTO");
                }
            }
        }
        private Nullable<decimal> _total_COSTO;
    
        /// <summary>
        /// The _ML group repeats the three total columns with the same nullable-decimal setter
        /// behavior.
        /// </summary>
        [DataMember()]
        public Nullable<decimal> Total_SIN_IVA_ML
        {
            get
            {
                return _total_SIN_IVA_ML;
            }
            set
            {
                if (_total_SIN_IVA_ML != value)
                {
                    // Same nullable-decimal guard. A change here raises events only for this
                    // property, not for the group without a suffix.
                    OnComplexPropertyChanging();
                    _total_SIN_IVA_ML = value;
                    OnPropertyChanged("Total_SIN_IVA_ML");
                }
            }
        }
        private Nullable<decimal> _total_SIN_IVA_ML;
    
        [DataMember()]
        public Nullable<decimal> Total_IVA_INC_ML
        {
            get
            {
                return _total_IVA_INC_ML;
            }
            set
            {
                if (_total_IVA_INC_ML != value)
                {
                    // Same nullable-decimal guard as Total_Sin_IVA.
                    OnComplexPropertyChanging();
                    _total_IVA_INC_ML = value;
                    OnPropertyChanged("Total_IVA_INC_ML");
                }
            }
        }
        private Nullable<decimal> _total_IVA_INC_ML;
    
        [DataMember()]
        public Nullable<decimal> Total_COSTO_ML
        {
            get
            {
                return _total_COSTO_ML;
            }
            set
            {
                if (_total_COSTO_ML != value)
                {
                    // Same nullable-decimal guard as Total_Sin_IVA.
                    OnComplexPropertyChanging();
                    _total_COSTO_ML = value;
                    OnPropertyChanged("Total_COSTO_ML");
                }
            }
        }
        private Nullable<decimal> _total_COSTO_ML;
    
        /// <summary>
        /// The _USD group repeats the same three totals again, each stored and notified separately.
        /// </summary>
        [DataMember()]
        public Nullable<decimal> Total_SIN_IVA_USD
        {
            get
            {
                return _total_SIN_IVA_USD;
            }
            set
            {
                if (_total_SIN_IVA_USD != value)
                {
                    // Same nullable-decimal guard as Total_Sin_IVA.
                    OnComplexPropertyChanging();
                    _total_SIN_IVA_USD = value;
                    OnPropertyChanged("Total_SIN_IVA_USD");
                }
            }
        }
        private Nullable<decimal> _total_SIN_IVA_USD;
    
        [DataMember()]
        public Nullable<decimal> Total_IVA_INC_USD
        {
            get
            {
                return _total_IVA_INC_USD;
            }
            set
            {
                if (_total_IVA_INC_USD != value)
                {
                    // Same nullable-decimal guard as Total_Sin_IVA.
                    OnComplexPropertyChanging();
                    _total_IVA_INC_USD = value;
                    OnPropertyChanged("Total_IVA_INC_USD");
                }
            }
        }
        private Nullable<decimal> _total_IVA_INC_USD;
    
        [DataMember()]
        public Nullable<decimal> Total_COSTO_USD
        {
            get
            {
                return _total_COSTO_USD;
            }
            set
            {
                if (_total_COSTO_USD != value)
                {
                    // Same nullable-decimal guard as Total_Sin_IVA.
                    OnComplexPropertyChanging();
                    _total_COSTO_USD = value;
                    OnPropertyChanged("Total_COSTO_USD");
                }
            }
        }
        private Nullable<decimal> _total_COSTO_USD;

        #endregion

        #region Changed and Changing Methods
    
        /// <summary>
        /// With no subscribers this does nothing. Its EventArgs does not name which property is
        /// about to change.
        /// </summary>
        private void OnComplexPropertyChanging()
        {
            if (_complexPropertyChanging != null)
            {
                _complexPropertyChanging(this, new EventArgs());
            }
        }
        /// <summary>
        /// The event is implemented explicitly, so code must go through the
        /// INotifyComplexPropertyChanging interface to subscribe.
        /// </summary>
        event EventHandler INotifyComplexPropertyChanging.ComplexPropertyChanging
        {
            add { _complexPropertyChanging += value; }
            remove { _complexPropertyChanging -= value; }
        }
        private event EventHandler _complexPropertyChanging;

        /// <summary>
        /// Receives the exact property name, so subscribers can filter by strings like
        /// "Total_COSTO".
        /// </summary>
        private void OnPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Also implemented explicitly, so subscribing needs a reference typed as
        /// INotifyPropertyChanged.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        #endregion

        #region Association Fixup

        /// <summary>
        /// Sends one original value per property, each keyed by the parent property name, a dot and
        /// the property name. With parentPropertyName "Resumen", the first key is
        /// "Resumen.id_Empresa".
        /// </summary>
        public static void RecordComplexOriginalValues(string parentPropertyName, VW_RESUMEN_TOTALES_VENTAS_Result complexObject, ObjectChangeTracker changeTracker)
        {
            // Checks both arguments before recording anything, so a bad call leaves the tracker
            // untouched.
            if (string.IsNullOrEmpty(parentPropertyName)) throw new System.ArgumentException("String parameter cannot be null or empty.", "parentPropertyName");
            if (changeTracker == null) throw new System.ArgumentNullException("changeTracker");
            // When complexObject is null, every key is still recorded, but with a null value. For
            // example, default(long?) is null, not 0.
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.id_Empresa", parentPropertyName), complexObject == null ? default(long?) : complexObject.id_Empresa);
            // InvariantCulture keeps the key text the same whatever the current culture is.
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Empresa", parentPropertyName), complexObject == null ? default(string) : complexObject.Empresa);
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.id_sucursal", parentPropertyName), complexObject == null ? default(long?) : complexObject.id_sucursal);
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Sucursal", parentPropertyName), complexObject == null ? default(string) : complexObject.Sucursal);
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.ID_Moneda", parentPropertyName), complexObject == null ? default(long?) : complexObject.ID_Moneda);
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Sucursal_Codigo", parentPropertyName), complexObject == null ? default(string) : complexObject.Sucursal_Codigo);
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Moneda", parentPropertyName), complexObject == null ? default(string) : complexObject.Moneda);
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Moneda_Nombre", parentPropertyName), complexObject == null ? default(string) : complexObject.Moneda_Nombre);
            // Documentos passes its nullable value through unchanged, so an existing null and a
            // missing complexObject record the same thing.
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Documentos", parentPropertyName), complexObject == null ? default(int?) : complexObject.Documentos);
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Unidades", parentPropertyName), complexObject == null ? default(double?) : complexObject.Unidades);
            // The amount keys follow the order of the property declarations, plain first, then
            // _ML, then _USD.
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Total_Sin_IVA", parentPropertyName), complexObject == null ? default(decimal?) : complexObject.Total_Sin_IVA);
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Total_IVA_INC", parentPropertyName), complexObject == null ? default(decimal?) : complexObject.Total_IVA_INC);
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Total_COSTO", parentPropertyName), complexObject == null ? default(decimal?) : complexObject.Total_COSTO);
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Total_SIN_IVA_ML", parentPropertyName), complexObject == null ? default(decimal?) : complexObject.Total_SIN_IVA_ML);
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Total_IVA_INC_ML", parentPropertyName), complexObject == null ? default(decimal?) : complexObject.Total_IVA_INC_ML);
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Total_COSTO_ML", parentPropertyName), complexObject == null ? default(decimal?) : complexObject.Total_COSTO_ML);
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Total_SIN_IVA_USD", parentPropertyName), complexObject == null ? default(decimal?) : complexObject.Total_SIN_IVA_USD);
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Total_IVA_INC_USD", parentPropertyName), complexObject == null ? default(decimal?) : complexObject.Total_IVA_INC_USD);
            // This is the last of the nineteen keys, one for each property of the class.
            changeTracker.RecordOriginalValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Total_COSTO_USD", parentPropertyName), complexObject == null ? default(decimal?) : complexObject.Total_COSTO_USD);
        }
        #endregion

    }
}
