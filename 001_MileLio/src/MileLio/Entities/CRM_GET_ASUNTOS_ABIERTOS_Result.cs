/*
 * Holds a flat record of 28 values as a bindable object that reports every change to them in two
 * steps. Each property setter compares the incoming value with its backing field, and only when
 * they differ it raises the complex-property-changing event, stores the value, and then raises
 * PropertyChanged with the property's name. Both events are reachable only through explicit
 * interface implementations, so subscribers must hold the object as INotifyComplexPropertyChanging
 * or INotifyPropertyChanged. The static RecordComplexOriginalValues passes each property's current
 * value to an ObjectChangeTracker under a dotted key built from a parent path, and records nulls
 * when the object itself is null.
 */
namespace MileLio.Entities
{
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public class CRM_GET_ASUNTOS_ABIERTOS_Result : INotifyComplexPropertyChanging, INotifyPropertyChanged
    {
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        public long ID_Cliente
        {
            // The getter only returns the backing field and raises no event, so reading any
            // property of this class never notifies anyone.
            get
            {
                return _iD_Cliente;
            }
            set
            {
                // The guard keeps repeated assignments silent. Setting ID_Cliente from 7 to 7
                // raises neither event, while 7 to 8 raises both. Every other setter below follows
                // this same pattern.
                if (_iD_Cliente != value)
                {
                    // The changing notification runs before the field is written, so a handler
                    // attached through INotifyComplexPropertyChanging can still read the old
                    // value, for example 7 rather than 8.
                    OnComplexPropertyChanging();
                    _iD_Cliente = value;
                    // The string passed here must match the property name exactly, because
                    // PropertyChanged listeners match on it. A rename of the property that leaves
                    // this literal unchanged would notify under a stale name.
                    OnPropertyChanged("ID_Cliente");
                }
            }
        }
        /// <summary>
        /// This is a plain long, unlike the other identifier fields, so it starts at 0 rather than
        /// null. It can never hold "no value".
        /// </summary>
        private long _iD_Cliente;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        public string numero_registro_impositivo
        {
            get
            {
                return _numero_registro_impositivo;
            }
            set
            {
                // String != compares contents ordinally, so assigning an equal string held in a
                // different instance raises no event. Going from null to an empty string, or the
                // reverse, does count as a change and raises both events.
                if (_numero_registro_impositivo != value)
                {
                    OnComplexPropertyChanging();
                    _numero_registro_impositivo = value;
                    OnPropertyChanged("numero_registro_impositivo");
                }
            }
        }
        /// <summary>
        /// Like every string field here, this starts as null until the setter stores a value.
        /// </summary>
        private string _numero_registro_impositivo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        public string Tipo_Cliente
        {
            get
            {
                return _tipo_Cliente;
            }
            set
            {
                if (_tipo_Cliente != value)
                {
                    OnComplexPropertyChanging();
                    _tipo_Cliente = value;
                    OnPropertyChanged("Tipo_Cliente");
                }
            }
        }
        private string _tipo_Cliente;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        public string Nombre
        {
            get
            {
                return _nombre;
            }
            set
            {
                if (_nombre != value)
                {
                    OnComplexPropertyChanging();
                    _nombre = value;
                    OnPropertyChanged("Nombre");
                }
            }
        }
        private string _nombre;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        public string Apellido
        {
            get
            {
                return _apellido;
            }
            set
            {
                if (_apellido != value)
                {
                    OnComplexPropertyChanging();
                    _apellido = value;
                    OnPropertyChanged("Apellido");
                }
            }
        }
        private string _apellido;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        public string Cliente_Empresa
        {
            get
            {
                return _cliente_Empresa;
            }
            set
            {
                if (_cliente_Empresa != value)
                {
                    OnComplexPropertyChanging();
                    _cliente_Empresa = value;
                    OnPropertyChanged("Cliente_Empresa");
                }
            }
        }
        private string _cliente_Empresa;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        public string Telefono1
        {
            get
            {
                return _telefono1;
            }
            set
            {
                if (_telefono1 != value)
                {
                    OnComplexPropertyChanging();
                    _telefono1 = value;
                    OnPropertyChanged("Telefono1");
                }
            }
        }
        private string _telefono1;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        public string Telefono2
        {
            get
            {
                return _telefono2;
            }
            set
            {
                if (_telefono2 != value)
                {
                    OnComplexPropertyChanging();
                    _telefono2 = value;
                    OnPropertyChanged("Telefono2");
                }
            }
        }
        private string _telefono2;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        public string Celular
        {
            get
            {
                return _celular;
            }
            set
            {
                if (_celular != value)
                {
                    OnComplexPropertyChanging();
                    _celular = value;
                    OnPropertyChanged("Celular");
                }
            }
        }
        private string _celular;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        public Nullable<int> LLamarCadaXDias
        {
            get
            {
                return _lLamarCadaXDias;
            }
            set
            {
                // For Nullable<int>, != is the lifted operator. Null to null raises nothing, null
                // to 30 raises both events, and 30 to null also raises both, because a null and a
                // value are always unequal.
                if (_lLamarCadaXDias != value)
                {
                    OnComplexPropertyChanging();
                    _lLamarCadaXDias = value;
                    OnPropertyChanged("LLamarCadaXDias");
                }
            }
        }
        /// <summary>
        /// Null means no value has been set. The setter treats that as different from 0.
        /// </summary>
        private Nullable<int> _lLamarCadaXDias;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        public string Email
        {
            get
            {
                return _email;
            }
            set
            {
                if (_email != value)
                {
                    OnComplexPropertyChanging();
                    _email = value;
                    OnPropertyChanged("Email");
                }
            }
        }
        private string _email;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        public string Condiciones_Facturacion
        {
            get
            {
                return _condiciones_Facturacion;
            }
            set
            {
                if (_condiciones_Facturacion != value)
                {
                    OnComplexPropertyChanging();
                    _condiciones_Facturacion = value;
                    OnPropertyChanged("Condiciones_Facturacion");
                }
            }
        }
        private string _condiciones_Facturacion;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        public string Notas
        {
            get
            {
                return _notas;
            }
            set
            {
                if (_notas != value)
                {
                    OnComplexPropertyChanging();
                    _notas = value;
                    OnPropertyChanged("Notas");
                }
            }
        }
        private string _notas;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        public Nullable<System.DateTime> Fecha_Evento
        {
            get
            {
                return _fecha_Evento;
            }
            set
            {
                // DateTime equality compares only ticks and ignores Kind. Assigning the same
                // instant with a different DateTimeKind therefore raises no event, and the field
                // keeps its earlier Kind.
                if (_fecha_Evento != value)
                {
                    OnComplexPropertyChanging();
                    _fecha_Evento = value;
                    OnPropertyChanged("Fecha_Evento");
                }
            }
        }
        /// <summary>
        /// Starts as null, so a freshly built object reports no event date until one is assigned.
        /// </summary>
        private Nullable<System.DateTime> _fecha_Evento;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        public string Tipo_Evento
        {
            get
            {
                return _tipo_Evento;
            }
            set
            {
                if (_tipo_Evento != value)
                {
                    OnComplexPropertyChanging();
                    _tipo_Evento = value;
                    OnPropertyChanged("Tipo_Evento");
                }
            }
        }
        private string _tipo_Evento;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        public Nullable<System.DateTime> Ultima_Factura_Fecha
        {
            get
            {
                return _ultima_Factura_Fecha;
            }
            set
            {
                // Uses the same lifted comparison as Fecha_Evento. A change of DateTimeKind alone
                // is not treated as a change here either.
                if (_ultima_Factura_Fecha != value)
                {
                    OnComplexPropertyChanging();
                    _ultima_Factura_Fecha = value;
                    OnPropertyChanged("Ultima_Factura_Fecha");
                }
            }
        }
        private Nullable<System.DateTime> _ultima_Factura_Fecha;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        public Nullable<decimal> Ultima_Factura_Total
        {
            get
            {
                return _ultima_Factura_Total;
            }
            set
            {
                // Decimal equality ignores scale, so replacing 10.5 with 10.50 raises no event and
                // the stored value keeps its old scale of one decimal place.
                if (_ultima_Factura_Total != value)
                {
                    OnComplexPropertyChanging();
                    _ultima_Factura_Total = value;
                    OnPropertyChanged("Ultima_Factura_Total");
                }
            }
        }
        private Nullable<decimal> _ultima_Factura_Total;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        public string Tipo_Asunto
        {
            get
            {
                return _tipo_Asunto;
            }
            set
            {
                // This is the same ordinal string check as the other text setters, so a change
                // that differs only in letter case, such as "a" to "A", does raise both events.
                if (_tipo_Asunto != value)
                {
                    OnComplexPropertyChanging();
                    _tipo_Asunto = value;
                    OnPropertyChanged("Tipo_Asunto");
                }
            }
        }
        private string _tipo_Asunto;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        public string Ultimo_Evento_Comentarios
        {
            get
            {
                return _ultimo_Evento_Comentarios;
            }
            set
            {
                if (_ultimo_Evento_Comentarios != value)
                {
                    OnComplexPropertyChanging();
                    _ultimo_Evento_Comentarios = value;
                    OnPropertyChanged("Ultimo_Evento_Comentarios");
                }
            }
        }
        private string _ultimo_Evento_Comentarios;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        public string Ultimo_Evento_Descripcion
        {
            get
            {
                return _ultimo_Evento_Descripcion;
            }
            set
            {
                if (_ultimo_Evento_Descripcion != value)
                {
                    OnComplexPropertyChanging();
                    _ultimo_Evento_Descripcion = value;
                    OnPropertyChanged("Ultimo_Evento_Descripcion");
                }
            }
        }
        private string _ultimo_Evento_Descripcion;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        public Nullable<System.DateTime> Ultimo_Evento_Vigencia
        {
            get
            {
                return _ultimo_Evento_Vigencia;
            }
            set
            {
                // For this nullable date, null to a date or a date to null raises both events,
                // while two equal instants raise none.
                if (_ultimo_Evento_Vigencia != value)
                {
                    OnComplexPropertyChanging();
                    _ultimo_Evento_Vigencia = value;
                    OnPropertyChanged("Ultimo_Evento_Vigencia");
                }
            }
        }
        private Nullable<System.DateTime> _ultimo_Evento_Vigencia;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        public Nullable<long> Ultimo_Evento_Documento
        {
            get
            {
                return _ultimo_Evento_Documento;
            }
            set
            {
                // Nullable<long> comparison follows the same lifted rules. For example, 0 and null
                // are unequal, so setting 0 over null notifies.
                if (_ultimo_Evento_Documento != value)
                {
                    OnComplexPropertyChanging();
                    _ultimo_Evento_Documento = value;
                    OnPropertyChanged("Ultimo_Evento_Documento");
                }
            }
        }
        private Nullable<long> _ultimo_Evento_Documento;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        public Nullable<long> Ultimo_Evento_ID_SKU_Empresa
        {
            get
            {
                return _ultimo_Evento_ID_SKU_Empresa;
            }
            set
            {
                // Same guard as the other nullable identifiers. Only a real change of value, or a
                // switch between null and a value, reaches the events.
                if (_ultimo_Evento_ID_SKU_Empresa != value)
                {
                    OnComplexPropertyChanging();
                    _ultimo_Evento_ID_SKU_Empresa = value;
                    OnPropertyChanged("Ultimo_Evento_ID_SKU_Empresa");
                }
            }
        }
        private Nullable<long> _ultimo_Evento_ID_SKU_Empresa;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        public Nullable<long> Ultimo_Evento_ID_Sucursal
        {
            get
            {
                return _ultimo_Evento_ID_Sucursal;
            }
            set
            {
                if (_ultimo_Evento_ID_Sucursal != value)
                {
                    OnComplexPropertyChanging();
                    _ultimo_Evento_ID_Sucursal = value;
                    OnPropertyChanged("Ultimo_Evento_ID_Sucursal");
                }
            }
        }
        private Nullable<long> _ultimo_Evento_ID_Sucursal;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        public Nullable<long> Ultimo_Evento_ID_Usuario
        {
            get
            {
                return _ultimo_Evento_ID_Usuario;
            }
            set
            {
                if (_ultimo_Evento_ID_Usuario != value)
                {
                    OnComplexPropertyChanging();
                    _ultimo_Evento_ID_Usuario = value;
                    OnPropertyChanged("Ultimo_Evento_ID_Usuario");
                }
            }
        }
        private Nullable<long> _ultimo_Evento_ID_Usuario;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        public Nullable<long> Ultimo_Evento_ID_Asunto_Cliente
        {
            get
            {
                return _ultimo_Evento_ID_Asunto_Cliente;
            }
            set
            {
                // Same two-event sequence. The changing event is raised before the write and
                // PropertyChanged after it.
                if (_ultimo_Evento_ID_Asunto_Cliente != value)
                {
                    OnComplexPropertyChanging();
                    _ultimo_Evento_ID_Asunto_Cliente = value;
                    OnPropertyChanged("Ultimo_Evento_ID_Asunto_Cliente");
                }
            }
        }
        private Nullable<long> _ultimo_Evento_ID_Asunto_Cliente;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        public Nullable<long> Ultima_Factura_ID_DOCUMENTO
        {
            get
            {
                return _ultima_Factura_ID_DOCUMENTO;
            }
            set
            {
                if (_ultima_Factura_ID_DOCUMENTO != value)
                {
                    OnComplexPropertyChanging();
                    _ultima_Factura_ID_DOCUMENTO = value;
                    OnPropertyChanged("Ultima_Factura_ID_DOCUMENTO");
                }
            }
        }
        private Nullable<long> _ultima_Factura_ID_DOCUMENTO;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        public Nullable<long> ID_Vendedor
        {
            get
            {
                return _iD_Vendedor;
            }
            set
            {
                // Unlike ID_Cliente, this identifier is nullable. A caller copying between the two
                // must handle null before assigning into a long.
                if (_iD_Vendedor != value)
                {
                    OnComplexPropertyChanging();
                    _iD_Vendedor = value;
                    OnPropertyChanged("ID_Vendedor");
                }
            }
        }
        /// <summary>
        /// This is the last backing field. Any new property added to the class also needs a
        /// matching line in RecordComplexOriginalValues, or its original value will not be
        /// recorded.
        /// </summary>
        private Nullable<long> _iD_Vendedor;

        #endregion

        #region ComplexType Instance Property Change Tracking
    
        /// <summary>
        /// Called by every setter before the write. It raises the event with this object as sender
        /// and empty arguments, so handlers learn that some property is about to change, but not
        /// which one.
        /// </summary>
        private void OnComplexPropertyChanging()
        {
            // With no subscriber the backing delegate is null. The check skips the call rather
            // than invoking a null delegate.
            if (_complexPropertyChanging != null)
            {
                _complexPropertyChanging(this, new EventArgs());
            }
        }

        /// <summary>
        /// Event triggered when any non-independent property value changes
        /// </summary>
        event EventHandler INotifyComplexPropertyChanging.ComplexPropertyChanging
        {
            // Because the event is implemented explicitly, code must cast the object to
            // INotifyComplexPropertyChanging before it can subscribe. Adding the same handler
            // twice makes it run twice per change.
            add { _complexPropertyChanging += value; }
            // Removing a handler that was never added leaves the delegate unchanged and throws
            // nothing.
            remove { _complexPropertyChanging -= value; }
        }
        /// <summary>
        /// This private delegate field is what OnComplexPropertyChanging invokes. It is separate
        /// from the field behind PropertyChanged, so each event keeps its own list of subscribers.
        /// </summary>
        private event EventHandler _complexPropertyChanging;

        #endregion
    
        #region INotifyPropertyChanged Members

        /// <summary>
        /// The field: target applies NonSerialized to the compiler-made delegate field behind the
        /// event. Formatters that honor the attribute therefore skip the PropertyChanged
        /// subscribers when serializing the object.
        /// </summary>
        [field: NonSerializedAttribute()]
        private event PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Called by every setter after the field has been written, so handlers read the new value
        /// through the property named in the arguments.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                // A fresh PropertyChangedEventArgs is built on each call. Handlers run
                // synchronously inside the setter, so an exception thrown by a handler leaves the
                // new value already stored.
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Event triggered when any property value changes
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            // This event is also explicit, so binding code reaches it through
            // INotifyPropertyChanged, as data binding normally does.
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        #endregion
        #region ComplexObject ChangeTracking
        /// <summary>
        /// Records the original values for all non-independent properties in the complex object graph.
        /// </summary>
        /// <param name="parentPropertyName">The full logical path to the top of this complex object.</param>
        /// <param name="complexObject">The complex object to record the original values for.</param>
        /// <param name="changeTracker">The change tracker that keeps track of the original values.</param>
        public static void RecordComplexOriginalValues(string parentPropertyName, CRM_GET_ASUNTOS_ABIERTOS_Result complexObject, ObjectChangeTracker changeTracker)
        {
            // Validation runs before any recording. A null or empty parentPropertyName throws
            // ArgumentException and leaves the tracker untouched.
            if (String.IsNullOrEmpty(parentPropertyName))
            {
                throw new ArgumentException("String parameter cannot be null or empty.", "parentPropertyName");
            }
            // A null tracker throws ArgumentNullException, again before any value is recorded. A
            // null complexObject, however, is allowed.
            if (changeTracker == null)
            {
                throw new ArgumentNullException("changeTracker");
            }
            // Each key is the parent path, a dot, and the property name. With parentPropertyName
            // "Row" this key is "Row.ID_Cliente". When complexObject is null, the cast to Int64?
            // lets the conditional yield a null, because the long property itself cannot be null.
            changeTracker.RecordOriginalValue(parentPropertyName + ".ID_Cliente", (complexObject == null ? (Int64?)null : complexObject.ID_Cliente));
            // String properties need no cast, because null already converts to string. A null
            // complexObject records null under "parent.numero_registro_impositivo".
            changeTracker.RecordOriginalValue(parentPropertyName + ".numero_registro_impositivo", (complexObject == null ? null : complexObject.numero_registro_impositivo));
            changeTracker.RecordOriginalValue(parentPropertyName + ".Tipo_Cliente", (complexObject == null ? null : complexObject.Tipo_Cliente));
            changeTracker.RecordOriginalValue(parentPropertyName + ".Nombre", (complexObject == null ? null : complexObject.Nombre));
            changeTracker.RecordOriginalValue(parentPropertyName + ".Apellido", (complexObject == null ? null : complexObject.Apellido));
            changeTracker.RecordOriginalValue(parentPropertyName + ".Cliente_Empresa", (complexObject == null ? null : complexObject.Cliente_Empresa));
            changeTracker.RecordOriginalValue(parentPropertyName + ".Telefono1", (complexObject == null ? null : complexObject.Telefono1));
            changeTracker.RecordOriginalValue(parentPropertyName + ".Telefono2", (complexObject == null ? null : complexObject.Telefono2));
            changeTracker.RecordOriginalValue(parentPropertyName + ".Celular", (complexObject == null ? null : complexObject.Celular));
            // The Int32? cast matches the nullable int property, so both branches of the
            // conditional share one type.
            changeTracker.RecordOriginalValue(parentPropertyName + ".LLamarCadaXDias", (complexObject == null ? (Int32?)null : complexObject.LLamarCadaXDias));
            changeTracker.RecordOriginalValue(parentPropertyName + ".Email", (complexObject == null ? null : complexObject.Email));
            changeTracker.RecordOriginalValue(parentPropertyName + ".Condiciones_Facturacion", (complexObject == null ? null : complexObject.Condiciones_Facturacion));
            changeTracker.RecordOriginalValue(parentPropertyName + ".Notas", (complexObject == null ? null : complexObject.Notas));
            // The DateTime? cast lets the null branch agree with the nullable date branch. It is
            // used the same way for every date line below.
            changeTracker.RecordOriginalValue(parentPropertyName + ".Fecha_Evento", (complexObject == null ? (DateTime?)null : complexObject.Fecha_Evento));
            changeTracker.RecordOriginalValue(parentPropertyName + ".Tipo_Evento", (complexObject == null ? null : complexObject.Tipo_Evento));
            changeTracker.RecordOriginalValue(parentPropertyName + ".Ultima_Factura_Fecha", (complexObject == null ? (DateTime?)null : complexObject.Ultima_Factura_Fecha));
            // The Decimal? cast serves the same purpose for the nullable decimal total.
            changeTracker.RecordOriginalValue(parentPropertyName + ".Ultima_Factura_Total", (complexObject == null ? (Decimal?)null : complexObject.Ultima_Factura_Total));
            changeTracker.RecordOriginalValue(parentPropertyName + ".Tipo_Asunto", (complexObject == null ? null : complexObject.Tipo_Asunto));
            changeTracker.RecordOriginalValue(parentPropertyName + ".Ultimo_Evento_Comentarios", (complexObject == null ? null : complexObject.Ultimo_Evento_Comentarios));
            changeTracker.RecordOriginalValue(parentPropertyName + ".Ultimo_Evento_Descripcion", (complexObject == null ? null : complexObject.Ultimo_Evento_Descripcion));
            changeTracker.RecordOriginalValue(parentPropertyName + ".Ultimo_Evento_Vigencia", (complexObject == null ? (DateTime?)null : complexObject.Ultimo_Evento_Vigencia));
            // The Int64? cast is reused for every nullable long identifier through the end of the
            // method.
            changeTracker.RecordOriginalValue(parentPropertyName + ".Ultimo_Evento_Documento", (complexObject == null ? (Int64?)null : complexObject.Ultimo_Evento_Documento));
            changeTracker.RecordOriginalValue(parentPropertyName + ".Ultimo_Evento_ID_SKU_Empresa", (complexObject == null ? (Int64?)null : complexObject.Ultimo_Evento_ID_SKU_Empresa));
            changeTracker.RecordOriginalValue(parentPropertyName + ".Ultimo_Evento_ID_Sucursal", (complexObject == null ? (Int64?)null : complexObject.Ultimo_Evento_ID_Sucursal));
            changeTracker.RecordOriginalValue(parentPropertyName + ".Ultimo_Evento_ID_Usuario", (complexObject == null ? (Int64?)null : complexObject.Ultimo_Evento_ID_Usuario));
            changeTracker.RecordOriginalValue(parentPropertyName + ".Ultimo_Evento_ID_Asunto_Cliente", (complexObject == null ? (Int64?)null : complexObject.Ultimo_Evento_ID_Asunto_Cliente));
            changeTracker.RecordOriginalValue(parentPropertyName + ".Ultima_Factura_ID_DOCUMENTO", (complexObject == null ? (Int64?)null : complexObject.Ultima_Factura_ID_DOCUMENTO));
            // This records the 28th and last key. The list follows the property order and covers
            // each property exactly once, so a tracker sees one entry per property for a given
            // parent path.
            changeTracker.RecordOriginalValue(parentPropertyName + ".ID_Vendedor", (complexObject == null ? (Int64?)null : complexObject.ID_Vendedor));
        }
        #endregion
    }

}
