/*
 * Holds four nullable values (three Int64 identifiers and one Decimal) and reports each real
 * change twice: a ComplexPropertyChanging event just before the field is written, and a
 * PropertyChanged event carrying the property name just after it. Both events are exposed only
 * through explicit interface implementations backed by private delegates, so subscribers must go
 * through INotifyComplexPropertyChanging or INotifyPropertyChanged. The static
 * RecordComplexOriginalValues reads the same four properties and stores their current values in an
 * ObjectChangeTracker under dotted names prefixed by the owning property's name.
 */
namespace MileLio.Entities
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;

    public class GET_SALDOS_CLIENTE_Result : INotifyComplexPropertyChanging, INotifyPropertyChanged
    {
        #region Primitive Properties
    
        [DataMember()]
        public global::System.Int64? id_Cliente
        {
            get
            {
                return _id_Cliente;
            }
            set
            {
                // Lifted nullable comparison checks HasValue and the value together, so null over
                // null or 7 over 7 raises nothing, while 7 over null fires both events.
                if (_id_Cliente != value)
                {
                    // The changing notice goes out before the write, so a listener reading this
                    // object during the callback still sees the old value.
                    OnComplexPropertyChanging();
                    _id_Cliente = value;
                    OnPropertyChanged("id_Cliente");
                }
            }
        }
        private global::System.Int64? _id_Cliente;
    
        [DataMember()]
        public global::System.Int64? id_Moneda
        {
            get
            {
                return _id_Moneda;
            }
            set
            {
                if (_id_Moneda != value)
                {
                    OnComplexPropertyChanging();
                    _id_Moneda = value;
                    OnPropertyChanged("id_Moneda");
                }
            }
        }
        private global::System.Int64? _id_Moneda;
    
        [DataMember()]
        public global::System.Int64? id_Empresa
        {
            get
            {
                return _id_Empresa;
            }
            set
            {
                if (_id_Empresa != value)
                {
                    OnComplexPropertyChanging();
                    _id_Empresa = value;
                    OnPropertyChanged("id_Empresa");
                }
            }
        }
        private global::System.Int64? _id_Empresa;
    
        [DataMember()]
        public global::System.Decimal? SALDO
        {
            get
            {
                return _sALDO;
            }
            set
            {
                // Decimal equality is numeric, so assigning 1.0m over 1.00m counts as no change
                // and raises neither event even though the scale differs.
                if (_sALDO != value)
                {
                    OnComplexPropertyChanging();
                    _sALDO = value;
                    OnPropertyChanged("SALDO");
                }
            }
        }
        private global::System.Decimal? _sALDO;

        #endregion

        #region Complex Change Tracking
        /// <summary>
        /// Sends a plain EventArgs with this object as sender; the null check skips the call when
        /// nobody has subscribed.
        /// </summary>
        private void OnComplexPropertyChanging()
        {
            if (_complexPropertyChanging != null)
            {
                _complexPropertyChanging(this, new global::System.EventArgs());
            }
        }

        /// <summary>
        /// Add and remove forward to the private delegate that OnComplexPropertyChanging invokes,
        /// so this is the only way in for subscribers.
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
        private event global::System.EventHandler _complexPropertyChanging;

        /// <summary>
        /// Same pattern as OnComplexPropertyChanging, but the argument carries the property name
        /// given by the setter.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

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
        private event global::System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Record the original values of all properties in this object.
        /// This enables this complex object to also be able to keep track of its original values.
        /// </summary>
        /// <param name="parentPropertyName">Parent property name.</param>
        /// <param name="complexObject">Complex object that property belongs to</param>
        /// <param name="changeTracker">Change tracker that records original values</param>
        /// <exception cref="System.ArgumentException">The 'parentPropertyName' is null or empty.</exception>
        public static void RecordComplexOriginalValues(string parentPropertyName, GET_SALDOS_CLIENTE_Result complexObject, ObjectChangeTracker changeTracker)
        {
            // Both arguments are checked before any recording, so a bad call leaves the tracker
            // untouched.
            if (String.IsNullOrEmpty(parentPropertyName))
                throw new ArgumentException("String parameter cannot be null or empty.", "parentPropertyName");
            if (changeTracker == null)
                throw new ArgumentNullException("changeTracker");
    
            // A null complexObject still produces four entries, each recorded as null; names are
            // built with invariant culture, so a parent named X gives X.id_Cliente.
            changeTracker.RecordOriginalValue(
                String.Format(global::System.Globalization.CultureInfo.InvariantCulture, "{0}.id_Cliente", parentPropertyName),
                (complexObject == null ? (System.Int64?)null : complexObject.id_Cliente));
            changeTracker.RecordOriginalValue(
                String.Format(global::System.Globalization.CultureInfo.InvariantCulture, "{0}.id_Moneda", parentPropertyName),
                (complexObject == null ? (System.Int64?)null : complexObject.id_Moneda));
            changeTracker.RecordOriginalValue(
                String.Format(global::System.Globalization.CultureInfo.InvariantCulture, "{0}.id_Empresa", parentPropertyName),
                (complexObject == null ? (System.Int64?)null : complexObject.id_Empresa));
            changeTracker.RecordOriginalValue(
                String.Format(global::System.Globalization.CultureInfo.InvariantCulture, "{0}.SALDO", parentPropertyName),
                (complexObject == null ? (System.Decimal?)null : complexObject.SALDO));
        }
        #endregion
    }
}
