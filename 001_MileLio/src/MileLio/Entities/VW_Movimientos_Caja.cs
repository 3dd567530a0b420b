#pragma warning disable 1591
namespace MileLio.Entities
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using MileLio.Commons.Interfaces;
    using MileLio.Commons.Utils;
    using MileLio.Commons.Exceptions;


    /// <summary>
    /// IsReference = true makes the DataContractSerializer write an instance once and refer back to
    /// it wherever it appears again in the same graph. Only members marked [DataMember] take part
    /// in serialization, so the plain auto-properties and computed members below are not sent.
    /// </summary>
    [DataContract(IsReference = true)]
    public class VW_Movimientos_Caja: IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, ISTAuditableEntity
    {
        /// <summary>
        /// Backing fields are changed only through their property setters, with one exception:
        /// Signo writes _tipo_Mov_Caja_Signo directly.
        /// </summary>
        private long _iD_Caja;
        private long _iD_Tipo_Movimiento_Caja;
        private System.String _descripcion;
        private System.DateTime _fecha_Hora;
        private Decimal _monto;
        private long _iD_Tipo_Medio_Pago;
        private long _iD_Moneda;
        /// <summary>
        /// Nullable fields such as this one compare with lifted operators in their setters, so null
        /// to null counts as no change and raises nothing.
        /// </summary>
        private Nullable<long> _iD_Documento;
        private System.String _tipo_Mov_Caja_Codigo;
        private System.String _tipo_Mov_Caja_Nombre;
        private Int32 _tipo_Mov_Caja_Signo;
        private System.String _documento_Serie;
        private Nullable<long> _documento_Numero;
        private System.Boolean _manual;
        private Int32 _tipo_Medio_Pago_Medio_Pago;
        private System.String _tipo_Medio_Pago_Nombre;
        private System.String _moneda;
        private System.String _moneda_Simbolo;
        private System.String _tipo_Documento_Nombre;
        private System.String _tipo_Documento_Prefijo;
        private long _iD_Movimiento_Caja;
        private Decimal _cotizacion;
        private System.Boolean _extornado;
        private System.String _serie_Pre_Imp;
        private Nullable<long> _numero_Pre_Imp;
        private Nullable<System.Boolean> _tipo_Documento_Manual;
        private Nullable<long> _iD_Arqueo_Apertura;
        private Nullable<long> _iD_Plan_Pagos;
        private Nullable<long> _iD_Tipo_Documento_Vale;
        private System.String _plan_Pagos_Nombre;
        private System.String _batch_ID;
        private System.String _nro_Comprobante;
        private Nullable<long> _iD_Factura_Medio_Pago;
        private System.String _tarjeta_Credito;
        private System.String _usuarioCreacion;
        /// <summary>
        /// Has no backing field and always returns null, so this entity exposes no row-version
        /// value.
        /// </summary>
        public byte[] RowVersion { get{return null;} }
        /// <summary>
        /// Codigo de usuario de la persona que creo el registro.
        /// </summary>
        /// <remarks>
        /// DATO DE AUDITORÍA: nunca debe modificarse por código.
        /// </remarks>
        public long UsrCreacion { get; set; }
        /// <summary>
        /// Codigo de usuario de la persona que modifico el registro por última vez.
        /// </summary>
        /// <remarks>
        /// DATO DE AUDITORÍA: nunca debe modificarse por código.
        /// </remarks>
        public Nullable<long> UsrModificacion { get; set; }
        /// <summary>
        /// Fecha en la que se creo el registro.
        /// </summary>
        /// <remarks>
        /// DATO DE AUDITORÍA: nunca debe modificarse por código.
        /// </remarks>
        public System.DateTime FechaCreacion { get; set; }
        /// <summary>
        /// Fecha en la que el registro fue modificado por última vez. (Nothing si nunca fue modificado).
        /// </summary>
        /// <remarks>
        /// DATO DE AUDITORÍA: nunca debe modificarse por código.
        /// </remarks>
        public Nullable<System.DateTime> FechaModificacion { get; set; }
        /// <summary>
        /// Casts the stored integer to and from the Signo enum. The setter assigns the field
        /// directly, so unlike Tipo_Mov_Caja_Signo it skips the key guard, records nothing in the
        /// tracker, leaves the state alone and raises no PropertyChanged.
        /// </summary>
        public Signo Signo
        {
            get { return (Signo)_tipo_Mov_Caja_Signo; }
            set { _tipo_Mov_Caja_Signo = (int) value;}
        }
        /// <summary>
        /// Negates Monto only when Signo is EGRESO; any other sign value keeps it positive.
        /// Example: Monto 100 with EGRESO gives -100, and with any other sign gives 100.
        /// </summary>
        public Decimal MontoConSigno { get { return Signo == Signo.EGRESO ? -Monto : Monto; } }
        /// <summary>
        /// Converts the signed amount with Cotizacion by plain multiplication. Example:
        /// MontoConSigno -100 and Cotizacion 3.5 give -350. A Cotizacion of 0 yields 0 whatever the
        /// amount.
        /// </summary>
        public Decimal MontoConSignoMonedaLocal { get { return MontoConSigno * Cotizacion; } }
        /// <summary>
        /// Returns an empty string when Documento_Serie is null or empty, even if Documento_Numero
        /// has a value. Otherwise it passes series and number to StringUtils.FormatString with the
        /// pattern "{0}-{1}".
        /// </summary>
        public System.String Documento { get { return String.IsNullOrEmpty(Documento_Serie) ? ("") : StringUtils.FormatString("{0}-{1}", Documento_Serie, Documento_Numero); } }
        /// <summary>
        /// This and the other auto-properties that follow are not [DataMember] and do not call
        /// OnPropertyChanged. Setting them neither changes the tracker state nor survives
        /// serialization.
        /// </summary>
        public System.String ReportGroup { get; set; }
        /// <summary>
        /// Rebuilds Fecha_Hora from year to second, which drops milliseconds and sub-tick parts.
        /// The result's Kind is Unspecified. Example: 10:15:30.750 becomes 10:15:30.000.
        /// </summary>
        public System.DateTime HoraToShow { get { return new System.DateTime(Fecha_Hora.Year, Fecha_Hora.Month, Fecha_Hora.Day, Fecha_Hora.Hour, Fecha_Hora.Minute, Fecha_Hora.Second); } }
        public override System.String ToString()
        {
            // String concatenation turns null members into empty text. A missing
            // ID_Arqueo_Apertura therefore ends the text with "Apertura Caja: " and nothing after
            // it. MontoConSigno appears with its sign, so egress rows show a leading minus.
            return Tipo_Mov_Caja_Nombre + " " + Moneda_Simbolo + " " + MontoConSigno + " " + Documento + " " + Fecha_Hora + " Apertura Caja: " + ID_Arqueo_Apertura;
        }
        /// <summary>
        /// These values are filled and read outside the tracked property set. Their changes do not
        /// mark the entity Modified and are lost on serialization.
        /// </summary>
        public System.Boolean BatchIDBackgroundEven { get; set; }
        public TipoArqueo? TipoArqueo { get; set; }
        public long? TarjetaCreditoNumero { get; set; }
        public System.String TarjetaCreditoNroTicket { get; set; }
        /// <summary>
        /// ToString on a null long? gives an empty string, which pads to "0000". Example: 42 gives
        /// "0042". PadLeft never truncates, so 12345 stays "12345".
        /// </summary>
        public System.String TarjetaCreditoNumeroFormato4Numeros { get { return TarjetaCreditoNumero.ToString().PadLeft(4, '0'); } }
        public System.Boolean? TarjetaCreditoAutorizacionManual { get; set; }
        public System.Boolean? TarjetaCreditoAutorizacionExterna { get; set; }
        /// <summary>
        /// Plain settable value with no tracking or serialization, like the other auto-properties
        /// above.
        /// </summary>
        public long IDSucursalVenta { get; set; }
        // ID
        [IgnoreDataMember]
        public long ID { get{ throw new ErrorDeProgramacionException("La entidad 'VW_Movimientos_Caja' tiene una clave compuesta, y por lo tanto no se puede llamar a la propiedad 'ID'"); } }
        /// <summary>
        /// The entity declares no single identifier: HasOnePropertyID and its static twin return
        /// false, and both ID and IDPropertyName throw ErrorDeProgramacionException. Callers must
        /// test HasOnePropertyID before reading either of them.
        /// </summary>
        [DataMember]
        public static bool StaticHasOnePropertyID { get{ return false; } }
        public bool HasOnePropertyID { get{ return false; } }
        public String IDPropertyName { get{ throw new ErrorDeProgramacionException("La entidad 'VW_Movimientos_Caja' tiene una clave compuesta, y por lo tanto no se puede llamar a 'IDPropertyName'"); } }
        [DataMember]
        public long ID_Caja
        {
            get { return _iD_Caja; }
            set
            {
                // The equality test comes first, so assigning the current value is always a silent
                // no-op, even on a tracked Unchanged object that would otherwise throw.
                if (_iD_Caja != value)
                {
                    // Reading ChangeTracker here creates the tracker on first use. Key setters
                    // record no original value, because a key may only change before the object is
                    // saved.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'ID_Caja' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }

                    // The field is written before OnPropertyChanged so that handlers reading the
                    // property see the new value.
                    _iD_Caja = value;
                    OnPropertyChanged("ID_Caja");
                }
            }
        }
        [DataMember]
        public long ID_Tipo_Movimiento_Caja
        {
            get { return _iD_Tipo_Movimiento_Caja; }
            set
            {
                if (_iD_Tipo_Movimiento_Caja != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'ID_Tipo_Movimiento_Caja' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }

                    _iD_Tipo_Movimiento_Caja = value;
                    OnPropertyChanged("ID_Tipo_Movimiento_Caja");
                }
            }
        }
        [DataMember]
        public System.String Descripcion
        {
            get { return _descripcion; }
            set
            {
                if (_descripcion != value)
                {
                    // The old value must be recorded before the field is overwritten. Swapping
                    // these lines would store the new value as the original. The call runs whether
                    // or not tracking is enabled, and what it stores in each case depends on
                    // ObjectChangeTracker.
                    ChangeTracker.RecordOriginalValue("Descripcion", _descripcion);
                    _descripcion = value;
                    OnPropertyChanged("Descripcion");
                }
            }
        }
        [DataMember]
        public System.DateTime Fecha_Hora
        {
            get { return _fecha_Hora; }
            set
            {
                if (_fecha_Hora != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Fecha_Hora' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }

                    _fecha_Hora = value;
                    OnPropertyChanged("Fecha_Hora");
                }
            }
        }
        [DataMember]
        public Decimal Monto
        {
            get { return _monto; }
            set
            {
                if (_monto != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Monto' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }

                    _monto = value;
                    OnPropertyChanged("Monto");
                }
            }
        }
        [DataMember]
        public long ID_Tipo_Medio_Pago
        {
            get { return _iD_Tipo_Medio_Pago; }
            set
            {
                if (_iD_Tipo_Medio_Pago != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'ID_Tipo_Medio_Pago' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }

                    _iD_Tipo_Medio_Pago = value;
                    OnPropertyChanged("ID_Tipo_Medio_Pago");
                }
            }
        }
        [DataMember]
        public long ID_Moneda
        {
            get { return _iD_Moneda; }
            set
            {
                if (_iD_Moneda != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'ID_Moneda' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }

                    _iD_Moneda = value;
                    OnPropertyChanged("ID_Moneda");
                }
            }
        }
        [DataMember]
        public Nullable<long> ID_Documento
        {
            get { return _iD_Documento; }
            set
            {
                if (_iD_Documento != value)
                {
                    ChangeTracker.RecordOriginalValue("ID_Documento", _iD_Documento);
                    _iD_Documento = value;
                    OnPropertyChanged("ID_Documento");
                }
            }
        }
        [DataMember]
        public System.String Tipo_Mov_Caja_Codigo
        {
            get { return _tipo_Mov_Caja_Codigo; }
            set
            {
                if (_tipo_Mov_Caja_Codigo != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Tipo_Mov_Caja_Codigo' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }

                    _tipo_Mov_Caja_Codigo = value;
                    OnPropertyChanged("Tipo_Mov_Caja_Codigo");
                }
            }
        }
        [DataMember]
        public System.String Tipo_Mov_Caja_Nombre
        {
            get { return _tipo_Mov_Caja_Nombre; }
            set
            {
                if (_tipo_Mov_Caja_Nombre != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Tipo_Mov_Caja_Nombre' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }

                    _tipo_Mov_Caja_Nombre = value;
                    OnPropertyChanged("Tipo_Mov_Caja_Nombre");
                }
            }
        }
        [DataMember]
        public Int32 Tipo_Mov_Caja_Signo
        {
            get { return _tipo_Mov_Caja_Signo; }
            set
            {
                if (_tipo_Mov_Caja_Signo != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Tipo_Mov_Caja_Signo' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }

                    _tipo_Mov_Caja_Signo = value;
                    OnPropertyChanged("Tipo_Mov_Caja_Signo");
                }
            }
        }
        [DataMember]
        public System.String Documento_Serie
        {
            get { return _documento_Serie; }
            set
            {
                if (_documento_Serie != value)
                {
                    ChangeTracker.RecordOriginalValue("Documento_Serie", _documento_Serie);
                    _documento_Serie = value;
                    OnPropertyChanged("Documento_Serie");
                }
            }
        }
        [DataMember]
        public Nullable<long> Documento_Numero
        {
            get { return _documento_Numero; }
            set
            {
                if (_documento_Numero != value)
                {
                    ChangeTracker.RecordOriginalValue("Documento_Numero", _documento_Numero);
                    _documento_Numero = value;
                    OnPropertyChanged("Documento_Numero");
                }
            }
        }
        [DataMember]
        public System.Boolean Manual
        {
            get { return _manual; }
            set
            {
                if (_manual != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Manual' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }

                    _manual = value;
                    OnPropertyChanged("Manual");
                }
            }
        }
        [DataMember]
        public Int32 Tipo_Medio_Pago_Medio_Pago
        {
            get { return _tipo_Medio_Pago_Medio_Pago; }
            set
            {
                if (_tipo_Medio_Pago_Medio_Pago != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Tipo_Medio_Pago_Medio_Pago' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }

                    _tipo_Medio_Pago_Medio_Pago = value;
                    OnPropertyChanged("Tipo_Medio_Pago_Medio_Pago");
                }
            }
        }
        [DataMember]
        public System.String Tipo_Medio_Pago_Nombre
        {
            get { return _tipo_Medio_Pago_Nombre; }
            set
            {
                if (_tipo_Medio_Pago_Nombre != value)
                {
                    ChangeTracker.RecordOriginalValue("Tipo_Medio_Pago_Nombre", _tipo_Medio_Pago_Nombre);
                    _tipo_Medio_Pago_Nombre = value;
                    OnPropertyChanged("Tipo_Medio_Pago_Nombre");
                }
            }
        }
        [DataMember]
        public System.String Moneda
        {
            get { return _moneda; }
            set
            {
                if (_moneda != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Moneda' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }

                    _moneda = value;
                    OnPropertyChanged("Moneda");
                }
            }
        }
        [DataMember]
        public System.String Moneda_Simbolo
        {
            get { return _moneda_Simbolo; }
            set
            {
                if (_moneda_Simbolo != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Moneda_Simbolo' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }

                    _moneda_Simbolo = value;
                    OnPropertyChanged("Moneda_Simbolo");
                }
            }
        }
        [DataMember]
        public System.String Tipo_Documento_Nombre
        {
            get { return _tipo_Documento_Nombre; }
            set
            {
                if (_tipo_Documento_Nombre != value)
                {
                    ChangeTracker.RecordOriginalValue("Tipo_Documento_Nombre", _tipo_Documento_Nombre);
                    _tipo_Documento_Nombre = value;
                    OnPropertyChanged("Tipo_Documento_Nombre");
                }
            }
        }
        [DataMember]
        public System.String Tipo_Documento_Prefijo
        {
            get { return _tipo_Documento_Prefijo; }
            set
            {
                if (_tipo_Documento_Prefijo != value)
                {
                    ChangeTracker.RecordOriginalValue("Tipo_Documento_Prefijo", _tipo_Documento_Prefijo);
                    _tipo_Documento_Prefijo = value;
                    OnPropertyChanged("Tipo_Documento_Prefijo");
                }
            }
        }
        [DataMember]
        public long ID_Movimiento_Caja
        {
            get { return _iD_Movimiento_Caja; }
            set
            {
                if (_iD_Movimiento_Caja != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'ID_Movimiento_Caja' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }

                    _iD_Movimiento_Caja = value;
                    OnPropertyChanged("ID_Movimiento_Caja");
                }
            }
        }
        [DataMember]
        public Decimal Cotizacion
        {
            get { return _cotizacion; }
            set
            {
                if (_cotizacion != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Cotizacion' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }

                    _cotizacion = value;
                    OnPropertyChanged("Cotizacion");
                }
            }
        }
        [DataMember]
        public System.Boolean Extornado
        {
            get { return _extornado; }
            set
            {
                if (_extornado != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Extornado' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }

                    _extornado = value;
                    OnPropertyChanged("Extornado");
                }
            }
        }
        [DataMember]
        public System.String Serie_Pre_Imp
        {
            get { return _serie_Pre_Imp; }
            set
            {
                if (_serie_Pre_Imp != value)
                {
                    ChangeTracker.RecordOriginalValue("Serie_Pre_Imp", _serie_Pre_Imp);
                    _serie_Pre_Imp = value;
                    OnPropertyChanged("Serie_Pre_Imp");
                }
            }
        }
        [DataMember]
        public Nullable<long> Numero_Pre_Imp
        {
            get { return _numero_Pre_Imp; }
            set
            {
                if (_numero_Pre_Imp != value)
                {
                    ChangeTracker.RecordOriginalValue("Numero_Pre_Imp", _numero_Pre_Imp);
                    _numero_Pre_Imp = value;
                    OnPropertyChanged("Numero_Pre_Imp");
                }
            }
        }
        [DataMember]
        public Nullable<System.Boolean> Tipo_Documento_Manual
        {
            get { return _tipo_Documento_Manual; }
            set
            {
                if (_tipo_Documento_Manual != value)
                {
                    ChangeTracker.RecordOriginalValue("Tipo_Documento_Manual", _tipo_Documento_Manual);
                    _tipo_Documento_Manual = value;
                    OnPropertyChanged("Tipo_Documento_Manual");
                }
            }
        }
        [DataMember]
        public Nullable<long> ID_Arqueo_Apertura
        {
            get { return _iD_Arqueo_Apertura; }
            set
            {
                if (_iD_Arqueo_Apertura != value)
                {
                    ChangeTracker.RecordOriginalValue("ID_Arqueo_Apertura", _iD_Arqueo_Apertura);
                    _iD_Arqueo_Apertura = value;
                    OnPropertyChanged("ID_Arqueo_Apertura");
                }
            }
        }
        [DataMember]
        public Nullable<long> ID_Plan_Pagos
        {
            get { return _iD_Plan_Pagos; }
            set
            {
                if (_iD_Plan_Pagos != value)
                {
                    ChangeTracker.RecordOriginalValue("ID_Plan_Pagos", _iD_Plan_Pagos);
                    _iD_Plan_Pagos = value;
                    OnPropertyChanged("ID_Plan_Pagos");
                }
            }
        }
        [DataMember]
        public Nullable<long> ID_Tipo_Documento_Vale
        {
            get { return _iD_Tipo_Documento_Vale; }
            set
            {
                if (_iD_Tipo_Documento_Vale != value)
                {
                    ChangeTracker.RecordOriginalValue("ID_Tipo_Documento_Vale", _iD_Tipo_Documento_Vale);
                    _iD_Tipo_Documento_Vale = value;
                    OnPropertyChanged("ID_Tipo_Documento_Vale");
                }
            }
        }
        [DataMember]
        public System.String Plan_Pagos_Nombre
        {
            get { return _plan_Pagos_Nombre; }
            set
            {
                if (_plan_Pagos_Nombre != value)
                {
                    ChangeTracker.RecordOriginalValue("Plan_Pagos_Nombre", _plan_Pagos_Nombre);
                    _plan_Pagos_Nombre = value;
                    OnPropertyChanged("Plan_Pagos_Nombre");
                }
            }
        }
        [DataMember]
        public System.String Batch_ID
        {
            get { return _batch_ID; }
            set
            {
                if (_batch_ID != value)
                {
                    ChangeTracker.RecordOriginalValue("Batch_ID", _batch_ID);
                    _batch_ID = value;
                    OnPropertyChanged("Batch_ID");
                }
            }
        }
        [DataMember]
        public System.String Nro_Comprobante
        {
            get { return _nro_Comprobante; }
            set
            {
                if (_nro_Comprobante != value)
                {
                    ChangeTracker.RecordOriginalValue("Nro_Comprobante", _nro_Comprobante);
                    _nro_Comprobante = value;
                    OnPropertyChanged("Nro_Comprobante");
                }
            }
        }
        [DataMember]
        public Nullable<long> ID_Factura_Medio_Pago
        {
            get { return _iD_Factura_Medio_Pago; }
            set
            {
                if (_iD_Factura_Medio_Pago != value)
                {
                    ChangeTracker.RecordOriginalValue("ID_Factura_Medio_Pago", _iD_Factura_Medio_Pago);
                    _iD_Factura_Medio_Pago = value;
                    OnPropertyChanged("ID_Factura_Medio_Pago");
                }
            }
        }
        [DataMember]
        public System.String Tarjeta_Credito
        {
            get { return _tarjeta_Credito; }
            set
            {
                if (_tarjeta_Credito != value)
                {
                    ChangeTracker.RecordOriginalValue("Tarjeta_Credito", _tarjeta_Credito);
                    _tarjeta_Credito = value;
                    OnPropertyChanged("Tarjeta_Credito");
                }
            }
        }

        [DataMember]
        public System.String UsuarioCreacion
        {
            get { return _usuarioCreacion; }
            set
            {
                if (_usuarioCreacion != value)
                {
                    ChangeTracker.RecordOriginalValue("UsuarioCreacion", _usuarioCreacion);
                    _usuarioCreacion = value;
                    OnPropertyChanged("UsuarioCreacion");
                }
            }
        }
    
        #region INotifyPropertyChanged implementation
    
        /// <summary>
        /// Explicit implementation, so handlers can be attached only through an
        /// INotifyPropertyChanged reference. The add and remove accessors forward to the private
        /// _propertyChanged event.
        /// </summary>
        event System.ComponentModel.PropertyChangedEventHandler System.ComponentModel.INotifyPropertyChanged.PropertyChanged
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
        /// Private delegate store; OnPropertyChanged and OnNavigationPropertyChanged invoke it.
        /// </summary>
        private event System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
    
        /// <summary>
        /// Marks the object Modified, then raises PropertyChanged. Called by every setter after a
        /// real change.
        /// </summary>
        protected virtual void OnPropertyChanged(System.String propertyName)
        {
            // Added and Deleted are left as they are, so an object still being inserted or already
            // removed is not turned into Modified. From Unchanged or Modified the state becomes
            // Modified.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
    
            // Checked for null because raising an event with no subscribers would throw
            // NullReferenceException.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); 
            }
        }
    
        /// <summary>
        /// Notifies without touching the tracker state, so navigation changes reported here never
        /// mark the object Modified.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(System.String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
        #region ChangeTracking

        /// <summary>
        /// The ObjectChangeTracker has a value equal to null if ChangeTrackingEnabled=false. The reason for this is that deserializers
        /// use the collection fix-up methods to set object values. Change tracking is disabled for the default constructor and re-enabled at
        /// the end of the OnDeserializedMethod.
        /// </summary>
        private ObjectChangeTracker _changeTracker;

        /// <summary>
        /// Serialized with the entity, so the tracker's state travels with it.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker 
        {
            get 
            {
                // Lazy creation guarantees a non-null tracker on every read and hooks up the
                // state-change handler. Code that reads ChangeTracker therefore always creates
                // one.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                
                return _changeTracker;
            }
            set
            {
                // The old tracker is unsubscribed so it no longer calls back into this object.
                // Assigning null is allowed, and the next read then creates a fresh tracker.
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

        /// <summary>
        /// Clears navigation properties when the tracker reports a change to Deleted.
        /// ClearNavigationProperties is empty in this class, so nothing happens unless a subclass
        /// overrides it.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// Handler meant to be attached to another object's state-change event; when that object
        /// goes to Deleted, this one is marked deleted through MarkAsDeleted.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        #endregion 

        #region NavigationProperties

        /// <summary>
        /// Deserialization doesn't call constructors which means that EntityCollections would not get initialized.  
        /// The deserialization code will set this to true before it deserializes so that we know to initialize the 
        /// collection.
        /// </summary>
        protected bool IsDeserializing { get; private set; }


        /// <summary>
        /// Setting to true when object is deserialized.
        /// </summary>
        /// <param name="context"></param>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Raised before the serializer fills members; setters can check IsDeserializing to
            // tell loading from editing.
            IsDeserializing = true;
        }

        /// <summary>
        /// ChangeTracker is turned off during deserialization so turn in back on here.
        /// </summary>
        /// <param name="context"></param>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // The flag is cleared first, then tracking is enabled. From here on, key setters throw
            // unless the state is Added.
            IsDeserializing = false;
            // Reading ChangeTracker creates a tracker when none was deserialized, so tracking is
            // always enabled on some tracker after loading.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Hook for subclasses; this class has no navigation properties, so the body is empty.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
        }

        #endregion



        /// <summary>
        /// Delegates to object's hash, which is based on reference identity. Equals is not
        /// overridden, so two instances with equal keys hash and compare as different objects.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
#pragma warning restore 1591
