/*
 * Holds one row of values as eighteen properties, each backed by a private field, and reports
 * changes to listeners through two events. Every setter does nothing when the new value equals the
 * stored one. Otherwise it raises the complex-property-changing event, writes the field, then
 * raises PropertyChanged with the property's name, so listeners see the old value first and the
 * new value after. The static RecordComplexOriginalValues reads all eighteen properties into an
 * ObjectChangeTracker, under keys prefixed with the name the parent object uses for this instance.
 * Both events are implemented explicitly, so subscribers must reach them through the interface
 * types.
 */
namespace MileLio.Entities
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    /// <KeyProperties>
    /// ID_Fidelizacion_Cliente
    /// </KeyProperties>
    public class UNIFICAR_CLIENTES_Result: INotifyComplexPropertyChanging, INotifyPropertyChanged
    {
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        public long ID_Fidelizacion_Cliente
        {
            get
            {
                return _iD_Fidelizacion_Cliente;
            }
            set
            {
                // The guard compares long values, so assigning the number already stored raises
                // neither event, while assigning 7 over a stored 5 raises both, in order.
                if (_iD_Fidelizacion_Cliente != value)
                {
                    // Raised before the field is written, so a handler that reads this property
                    // still gets the old value. If a handler throws, the field keeps its old value
                    // and PropertyChanged is not raised.
                    OnComplexPropertyChanging();
                    _iD_Fidelizacion_Cliente = value;
                    // Listeners receive this name as plain text, so it must match the property
                    // name exactly; renaming the property without changing this literal leaves
                    // listeners with a name that no longer exists.
                    OnPropertyChanged("ID_Fidelizacion_Cliente");
                }
            }
        }
        /// <summary>
        /// Holds 0 until assigned, so an instance that was never filled reports 0 rather than a
        /// missing value.
        /// </summary>
        private long _iD_Fidelizacion_Cliente;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        public long Numero
        {
            get
            {
                return _numero;
            }
            set
            {
                // Same guard as the other long properties: only a different number gets through,
                // and then both events fire around the write.
                if (_numero != value)
                {
                    OnComplexPropertyChanging();
                    _numero = value;
                    OnPropertyChanged("Numero");
                }
            }
        }
        private long _numero;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        public decimal Puntos
        {
            get
            {
                return _puntos;
            }
            set
            {
                // Decimal equality ignores trailing zeros. With 1.0 stored, assigning 1.00
                // compares equal, so no events fire and the stored value keeps its original scale
                // of one decimal place.
                if (_puntos != value)
                {
                    OnComplexPropertyChanging();
                    _puntos = value;
                    OnPropertyChanged("Puntos");
                }
            }
        }
        /// <summary>
        /// Holds 0 until assigned.
        /// </summary>
        private decimal _puntos;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        public long ID_Cliente
        {
            get
            {
                return _iD_Cliente;
            }
            set
            {
                if (_iD_Cliente != value)
                {
                    OnComplexPropertyChanging();
                    _iD_Cliente = value;
                    OnPropertyChanged("ID_Cliente");
                }
            }
        }
        private long _iD_Cliente;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        public long ID_Tarjeta_Fidelizacion
        {
            get
            {
                return _iD_Tarjeta_Fidelizacion;
            }
            set
            {
                if (_iD_Tarjeta_Fidelizacion != value)
                {
                    OnComplexPropertyChanging();
                    _iD_Tarjeta_Fidelizacion = value;
                    OnPropertyChanged("ID_Tarjeta_Fidelizacion");
                }
            }
        }
        private long _iD_Tarjeta_Fidelizacion;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        public long Usr_Creacion
        {
            get
            {
                return _usr_Creacion;
            }
            set
            {
                if (_usr_Creacion != value)
                {
                    OnComplexPropertyChanging();
                    _usr_Creacion = value;
                    OnPropertyChanged("Usr_Creacion");
                }
            }
        }
        private long _usr_Creacion;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        public global::System.DateTime Fecha_Creacion
        {
            get
            {
                return _fecha_Creacion;
            }
            set
            {
                // DateTime equality compares ticks only. A value with the same ticks but a
                // different Kind, local versus UTC, counts as unchanged and is not stored.
                if (_fecha_Creacion != value)
                {
                    OnComplexPropertyChanging();
                    _fecha_Creacion = value;
                    OnPropertyChanged("Fecha_Creacion");
                }
            }
        }
        /// <summary>
        /// Holds DateTime.MinValue until assigned, since this property is not nullable.
        /// </summary>
        private global::System.DateTime _fecha_Creacion;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<long> Usr_Modificacion
        {
            get
            {
                return _usr_Modificacion;
            }
            set
            {
                // This is a lifted comparison on Nullable<long>. Null against null counts as
                // unchanged, while null to 3 or 3 to null counts as a change and raises both
                // events.
                if (_usr_Modificacion != value)
                {
                    OnComplexPropertyChanging();
                    _usr_Modificacion = value;
                    OnPropertyChanged("Usr_Modificacion");
                }
            }
        }
        private Nullable<long> _usr_Modificacion;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> Fecha_Modificacion
        {
            get
            {
                return _fecha_Modificacion;
            }
            set
            {
                if (_fecha_Modificacion != value)
                {
                    // As with the other nullable properties, clearing a stored date to null passes
                    // the guard and raises both events.
                    OnComplexPropertyChanging();
                    _fecha_Modificacion = value;
                    OnPropertyChanged("Fecha_Modificacion");
                }
            }
        }
        private Nullable<global::System.DateTime> _fecha_Modificacion;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        public byte[] Row_Version
        {
            get
            {
                return _row_Version;
            }
            set
            {
                // Arrays are compared by reference, not by content. Assigning a new array with
                // identical bytes still raises both events, while editing the stored array's bytes
                // in place raises none.
                if (_row_Version != value)
                {
                    OnComplexPropertyChanging();
                    _row_Version = value;
                    OnPropertyChanged("Row_Version");
                }
            }
        }
        private byte[] _row_Version;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<double> Dato1
        {
            get
            {
                return _dato1;
            }
            set
            {
                // For doubles, NaN never equals NaN. So assigning NaN when NaN is already stored
                // passes this guard and raises both events again; null and NaN are treated as
                // different values.
                if (_dato1 != value)
                {
                    OnComplexPropertyChanging();
                    _dato1 = value;
                    OnPropertyChanged("Dato1");
                }
            }
        }
        private Nullable<double> _dato1;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<double> Dato2
        {
            get
            {
                return _dato2;
            }
            set
            {
                if (_dato2 != value)
                {
                    OnComplexPropertyChanging();
                    _dato2 = value;
                    OnPropertyChanged("Dato2");
                }
            }
        }
        private Nullable<double> _dato2;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<double> Dato3
        {
            get
            {
                return _dato3;
            }
            set
            {
                if (_dato3 != value)
                {
                    OnComplexPropertyChanging();
                    _dato3 = value;
                    OnPropertyChanged("Dato3");
                }
            }
        }
        private Nullable<double> _dato3;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        public string Dato4
        {
            get
            {
                return _dato4;
            }
            set
            {
                // String inequality compares content, so assigning an equal string from another
                // instance raises nothing. Null and the empty string differ, so switching between
                // them raises both events.
                if (_dato4 != value)
                {
                    OnComplexPropertyChanging();
                    _dato4 = value;
                    OnPropertyChanged("Dato4");
                }
            }
        }
        private string _dato4;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        public string Dato5
        {
            get
            {
                return _dato5;
            }
            set
            {
                if (_dato5 != value)
                {
                    OnComplexPropertyChanging();
                    _dato5 = value;
                    OnPropertyChanged("Dato5");
                }
            }
        }
        private string _dato5;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        public string Dato6
        {
            get
            {
                return _dato6;
            }
            set
            {
                if (_dato6 != value)
                {
                    OnComplexPropertyChanging();
                    _dato6 = value;
                    OnPropertyChanged("Dato6");
                }
            }
        }
        private string _dato6;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        public bool Borrado
        {
            get
            {
                return _borrado;
            }
            set
            {
                // Only a flip between true and false gets past this guard.
                if (_borrado != value)
                {
                    OnComplexPropertyChanging();
                    _borrado = value;
                    OnPropertyChanged("Borrado");
                }
            }
        }
        private bool _borrado;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> Vencimiento
        {
            get
            {
                return _vencimiento;
            }
            set
            {
                if (_vencimiento != value)
                {
                    OnComplexPropertyChanging();
                    _vencimiento = value;
                    OnPropertyChanged("Vencimiento");
                }
            }
        }
        private Nullable<global::System.DateTime> _vencimiento;
    
        #endregion

        #region Complex Types

        #endregion

        #region INotifyComplexPropertyChanging Members

        /// <summary>
        /// This event is used internally to manage complex properties
        /// </summary>
        private event global::System.EventHandler _complexPropertyChanging;
        /// <summary>
        /// This is an explicit implementation, so handlers can attach only through a reference
        /// typed as INotifyComplexPropertyChanging. The add and remove accessors forward to the
        /// private delegate that OnComplexPropertyChanging reads.
        /// </summary>
        event global::System.EventHandler INotifyComplexPropertyChanging.ComplexPropertyChanging
        {
            add
            {
                _complexPropertyChanging += value;
            }
            remove
            {
                _complexPropertyChanging -= value;
            }
        }
    
        /// <summary>
        /// Raised whenever a property of a complex property is changing.
        /// </summary>
        private void OnComplexPropertyChanging()
        {
            // With no subscribers the delegate is null, and this check lets setters run on an
            // instance that nobody listens to.
            if (_complexPropertyChanging != null)
            {
                // Passes empty EventArgs, so handlers learn only that some property of this object
                // is about to change, not which one.
                _complexPropertyChanging(this, new global::System.EventArgs());
            }
        }

        #endregion

        #region INotifyPropertyChanged Members
        /// <summary>
        /// Raised whenever a property value has changed.
        /// </summary>
        private event global::System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Same forwarding pattern as above, so subscribers must attach through a reference typed
        /// as INotifyPropertyChanged.
        /// </summary>
        event global::System.ComponentModel.PropertyChangedEventHandler global::System.ComponentModel.INotifyPropertyChanged.PropertyChanged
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

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        private void OnPropertyChanged(string propertyName)
        {
            // Called only from the setters, each passing its own property name, and only after the
            // field already holds the new value.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    
        #region ChangeTracking Methods
        /// <summary>
        /// This method is called when a complex object being tracked by the parent is changed.
        /// </summary>
        /// <param name="parentPropertyName">The name of the complex property that is being changed in the parent object.</param>
        /// <param name="complexObject">The complex object that is being changed.</param>
        /// <param name="changeTracker">The complex object's change tracker.</param>
        public static void RecordComplexOriginalValues(string parentPropertyName, UNIFICAR_CLIENTES_Result complexObject, ObjectChangeTracker changeTracker)
        {
            // Checked before anything is recorded, so a missing name leaves the tracker untouched.
            // A name made only of spaces passes this check and becomes the key prefix as it is.
            if (String.IsNullOrEmpty(parentPropertyName))
            {
                throw new ArgumentException("String parameter cannot be null or empty.", "parentPropertyName");
            }
            
            // Also validated up front, whereas complexObject may be null and is handled value by
            // value below.
            if (changeTracker == null)
            {
                throw new ArgumentNullException("changeTracker");
            }
            
            // Each key is the parent name, a dot and the property name, formatted with the
            // invariant culture; for a parent name "Origen" this gives
            // "Origen.ID_Fidelizacion_Cliente". When complexObject is null the recorded value is a
            // typed null, and the cast gives both branches of the conditional one nullable type.
            changeTracker.RecordOriginalValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.ID_Fidelizacion_Cliente", parentPropertyName), (complexObject == null ? (Int64?)null : complexObject.ID_Fidelizacion_Cliente));
            changeTracker.RecordOriginalValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Numero", parentPropertyName), (complexObject == null ? (Int64?)null : complexObject.Numero));
            changeTracker.RecordOriginalValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Puntos", parentPropertyName), (complexObject == null ? (Decimal?)null : complexObject.Puntos));
            changeTracker.RecordOriginalValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.ID_Cliente", parentPropertyName), (complexObject == null ? (Int64?)null : complexObject.ID_Cliente));
            changeTracker.RecordOriginalValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.ID_Tarjeta_Fidelizacion", parentPropertyName), (complexObject == null ? (Int64?)null : complexObject.ID_Tarjeta_Fidelizacion));
            changeTracker.RecordOriginalValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Usr_Creacion", parentPropertyName), (complexObject == null ? (Int64?)null : complexObject.Usr_Creacion));
            // Non-nullable properties such as Fecha_Creacion are widened to nullable here. This
            // way a null complexObject is recorded as null rather than as a default such as
            // DateTime.MinValue.
            changeTracker.RecordOriginalValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Fecha_Creacion", parentPropertyName), (complexObject == null ? (DateTime?)null : complexObject.Fecha_Creacion));
            // Usr_Modificacion is already nullable, so a present object with no value and a null
            // object both record null and cannot be told apart by the tracker.
            changeTracker.RecordOriginalValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Usr_Modificacion", parentPropertyName), (complexObject == null ? (Int64?)null : complexObject.Usr_Modificacion));
            changeTracker.RecordOriginalValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Fecha_Modificacion", parentPropertyName), (complexObject == null ? (DateTime?)null : complexObject.Fecha_Modificacion));
            // Row_Version is already a reference type, so the null branch casts to Byte[] instead
            // of a nullable wrapper.
            changeTracker.RecordOriginalValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Row_Version", parentPropertyName), (complexObject == null ? (Byte[])null : complexObject.Row_Version));
            changeTracker.RecordOriginalValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Dato1", parentPropertyName), (complexObject == null ? (Double?)null : complexObject.Dato1));
            changeTracker.RecordOriginalValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Dato2", parentPropertyName), (complexObject == null ? (Double?)null : complexObject.Dato2));
            changeTracker.RecordOriginalValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Dato3", parentPropertyName), (complexObject == null ? (Double?)null : complexObject.Dato3));
            // Strings, like the array, need no nullable wrapper for the null branch.
            changeTracker.RecordOriginalValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Dato4", parentPropertyName), (complexObject == null ? (String)null : complexObject.Dato4));
            changeTracker.RecordOriginalValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Dato5", parentPropertyName), (complexObject == null ? (String)null : complexObject.Dato5));
            changeTracker.RecordOriginalValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Dato6", parentPropertyName), (complexObject == null ? (String)null : complexObject.Dato6));
            // Widening the bool keeps a null object distinct from a stored false in the recorded
            // values.
            changeTracker.RecordOriginalValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Borrado", parentPropertyName), (complexObject == null ? (Boolean?)null : complexObject.Borrado));
            // Last of the eighteen calls, which follow the declaration order of the properties. A
            // property added to the class is not recorded unless it also gets a matching line
            // here.
            changeTracker.RecordOriginalValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.Vencimiento", parentPropertyName), (complexObject == null ? (DateTime?)null : complexObject.Vencimiento));
        }
        #endregion

    }
}
