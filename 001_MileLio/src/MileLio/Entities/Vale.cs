/*
 * Defines the Vale document entity, which extends Documento and also serves as a single invoice
 * line through IFacturaLinea. Its status flags (used, cancelled, expired) are derived from
 * nullable dates. Each persisted scalar setter runs only when the value actually changes: it
 * records the old value in ChangeTracker, assigns the field and raises OnPropertyChanged.
 * Foreign-key setters also drop a navigation reference whose key no longer matches. Navigation
 * setters call Fixup methods that keep the other side of each relation in step, while lazily
 * created TrackableCollections set or clear the back-reference on items added or removed. Every
 * fixup does nothing while IsDeserializing is set.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ComponentModel;
using MileLio.Entities;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Properties;
using System.Linq.Expressions;

namespace MileLio.Entities
{
    /// <summary>
    /// KnownType lets the data contract serializer accept these related types in the navigation
    /// members, and IsReference = true preserves object identity, so the cycles formed by
    /// back-references are written once instead of recursing.
    /// </summary>
    [KnownType(typeof(Cliente))]
    [KnownType(typeof(Factura))]
    [KnownType(typeof(Usuario))]
    [KnownType(typeof(FacturaMedioPago))]
    [KnownType(typeof(ReciboMedioPago))]
    [DataContract(IsReference = true)]
    public class Vale : Documento, MileLio.Commons.Interfaces.ISTEntity, MileLio.Commons.Interfaces.IFacturaLinea, MileLio.Commons.Interfaces.IVale, IObjectWithChangeTracker, INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTAuditableEntity
    {
        /// <summary>
        /// Backing field for LogoSucursal; it has no DataMember and no change tracking, so it
        /// exists only in memory and Clone does not copy it.
        /// </summary>
        private byte[] _logoSucursal;

        /// <summary>
        /// True as soon as FechaUso holds any value; setting FechaUso back to null marks the vale
        /// as unused again.
        /// </summary>
        public bool Utilizado
        {
            get
            {
                return FechaUso.HasValue;
            }
        }

        /// <summary>
        /// Derived only from FechaCancelacion, in the same way that Utilizado is derived from
        /// FechaUso.
        /// </summary>
        public bool Cancelado
        {
            get
            {
                return FechaCancelacion.HasValue;
            }
        }

        /// <summary>
        /// Both dates go through DateTimeUtil.GetDateFloor before a strict less-than comparison, so
        /// a vale whose floored Vencimiento equals today's is not yet expired; with no Vencimiento
        /// it never expires.
        /// </summary>
        public bool Vencido
        {
            get
            {
                if (!Vencimiento.HasValue)
                    return false;

                return DateTimeUtil.GetDateFloor(Vencimiento.Value) < DateTimeUtil.GetDateFloor(DateTime.Today);
            }
        }

        /// <summary>
        /// Returns 0 unless Vencido holds, so Vencimiento.Value is read only when it has a value.
        /// If Vencimiento floors to three days before today, the result is 3.
        /// </summary>
        public int DiasVencidos
        {
            get
            {
                if (!Vencido)
                    return 0;

                DateTime hoy = DateTimeUtil.GetDateFloor(DateTime.Today);
                return hoy.Subtract(DateTimeUtil.GetDateFloor(Vencimiento.Value)).Days;
            }
        }

        /// <summary>
        /// A vale always counts as exactly one line.
        /// </summary>
        public override int CantLineas
        {
            get { return 1; }
        }

        /// <summary>
        /// Tax part of the amount, e.g. MontoIVAInc 122 and MontoSinIVA 100 give 22.
        /// </summary>
        public decimal MontoImpuestos
        {
            get { return MontoIVAInc - MontoSinIVA; }
        }

        /// <summary>
        /// These three plain properties have no DataMember and no change tracking, but Clone copies
        /// each of them.
        /// </summary>
        public long? UsoValeVencidoAutorizadoPor { get; set; }

        public string SeriePreImpresaTemp { get; set; }

        public long NumeroPreImpresoTemp { get; set; }

        /// <summary>
        /// A POS and a Cliente are each required, either as a nonzero key or as a loaded
        /// navigation. POS is checked first, so when both are missing only POS is reported. The
        /// base validation runs only after both checks pass.
        /// </summary>
        public override void Validate()
        {
            if (IDPOS == 0 && POS == null)
                throw new InvalidPropertyValueException(this, "POS");

            if (IDCliente == 0 && Cliente == null)
                throw new InvalidPropertyValueException(this, "Cliente");

            base.Validate();
        }

        #region "Implementacion IFacturaLinea"

        #region "Propiedades que Vale NO SOPORTA"

        //No soportada para Vale
        public decimal PrecioUnitarioImpuestoInc
        {
            // The IFacturaLinea price views map onto the vale's stored amounts. Every setter in
            // this region throws ErrorDeProgramacionException, so code that edits lines cannot
            // change a vale's amount through them.
            get
            {
                return MontoIVAInc;
            }
            set
            {
                throw new ErrorDeProgramacionException(string.Format("No se puede llamar al Set {0} de Vale.", "PrecioUnitarioImpuestoInc"));
            }
        }

        //No soportada para Vale
        public decimal PrecioUnitario
        {
            // Reads MontoSinIVA. ImporteLinea and ImporteLineaDescIncludios chain to this value,
            // so they also give the amount without tax.
            get
            {
                return MontoSinIVA;
            }
            set
            {
                throw new ErrorDeProgramacionException(string.Format("No se puede llamar al Set {0} de Vale.", "PrecioUnitario"));
            }
        }

        //No soportada para Vale
        public decimal ImporteLinea
        {
            // Equal to PrecioUnitario because the quantity is fixed at 1 and the discount at 0, so
            // nothing else enters the line total.
            get
            {
                return PrecioUnitario;
            }
        }

        //No soportada para Vale
        public decimal ImporteLineaDescIncludios
        {
            get
            {
                return ImporteLinea;
            }
        }

        //No soportada para Vale
        public decimal PrecioLineaImpuestoInc
        {
            // Tax-inclusive line price; it is the same MontoIVAInc returned by
            // PrecioUnitarioImpuestoInc.
            get
            {
                return MontoIVAInc;
            }
        }

        //No soportada para Vale
        public double Cantidad
        {
            // Fixed at 1 for a vale.
            get
            {
                return 1;
            }
            set
            {
                throw new ErrorDeProgramacionException(string.Format("No se puede llamar al Set {0} de Vale.", "Cantidad"));
            }
        }

        //No soportada para Vale
        public decimal Descuento
        {
            // Fixed at 0, which also makes DescuentoUsuarioYPromoReglas combine two zero
            // discounts.
            get
            {
                return 0;
            }
            set
            {
                throw new ErrorDeProgramacionException(string.Format("No se puede llamar al Set {0} de Vale.", "Descuento"));
            }
        }

        #endregion

        #region TotalLinea

        /// <summary>
        /// Plain property, not derived from MontoIVAInc and not change-tracked. TotalImpuestos and
        /// TotalImpuesto both compute from it, and Clone copies it.
        /// </summary>
        public decimal TotalLinea { get; set; }

        #endregion

        #region Impuesto

        /// <summary>
        /// Used as a percentage by TotalImpuestos. It returns ImpuestoIVA.Tasa only when
        /// TipoDocumento.CalculaImpuestos is true, otherwise 0. TipoDocumento must be loaded in
        /// every case, and ImpuestoIVA must be loaded whenever taxes apply.
        /// </summary>
        public decimal Impuesto
        {
            get { return this.TipoDocumento.CalculaImpuestos ? (decimal)ImpuestoIVA.Tasa : 0; }
        }

        public string CodigoImpuesto
        {
            // Null when no ImpuestoIVA is loaded, unlike Impuesto, which reads Tasa without a null
            // check.
            get
            {
                return ImpuestoIVA?.Codigo;
            }
        }

        #endregion

        #region IDFacturaOrigenVenta

        /// <summary>
        /// A vale never has an originating sale invoice: reading gives null and writing throws.
        /// </summary>
        public long? IDFacturaOrigenVenta
        {
            get { return null; }
            set
            {
                throw new ErrorDeProgramacionException(string.Format("No se puede llamar al Set {0} de Vale.", "IDFacturaOrigenVenta"));
            }
        }

        #endregion

        #region IsVale

        /// <summary>
        /// Always true for this type, while IsValeMedioPago below is always false.
        /// </summary>
        public bool IsVale
        {
            get { return true; }
        }

        #endregion

        #region "Comunes a Vale"

        public bool IsValeMedioPago
        {
            get { return false; }
        }

        /// <summary>
        /// The three origin flags are independent and not serialized. TipoVale and TextoLinea read
        /// them, with IsValeAutoGenerado taking precedence. Clone copies only IsValeAutoGenerado.
        /// </summary>
        public bool IsValeAutoGenerado { get; set; }

        public bool IsValeVendido { get; set; }

        public bool IsValeManual { get; set; }

        #endregion

        #region TextoLinea

        public string TextoLinea
        {
            get 
            {
                if (IsValeAutoGenerado)
                    return TipoDocumento.Nombre + ". Ref: " + IDDocumento.ToString() + " (" + EntitiesFields.Vale_AutoGenerado_Nombre + ")";

                return TipoDocumento.Nombre + ". Ref: " + IDDocumento.ToString();
            }
            set 
            { 
                throw new ErrorDeProgramacionException("No se puede setear el TextoLinea de un vale.");
            }
        }

        #endregion

        #region TextoLote

        /// <summary>
        /// A vale has no lot text: reading gives null and setting throws.
        /// </summary>
        public string TextoLote
        {
            get
            {
                return null;
            }
            set
            {
                throw new ErrorDeProgramacionException("No se puede setear el TextoLote de un vale.");
            }
        }

        #endregion

        #region CambiarPrecio y CambiarDescripcion

        /// <summary>
        /// Both flags report to line-editing code that neither the price nor the description of
        /// this line may be changed.
        /// </summary>
        public bool CambiarPrecio
        {
            get
            {
                return false;
            }
        }

        public bool CambiarDescripcion
        {
            get
            {
                return false;
            }
        }

        #endregion

        #region Talle

        /// <summary>
        /// The product-related members return empty strings rather than null, so callers can
        /// concatenate them without checks.
        /// </summary>
        public string Talle
        {
            get { return ""; }
        }

        #endregion

        public string CodigoSKU
        {
            get { return ""; }
        }

        public string NombreProducto
        {
            get { return ""; }
        }

        public string CodigoProducto
        {
            get { return ""; }
        }

        /// <summary>
        /// The barcode number is ignored; the result is always empty.
        /// </summary>
        public string GetCodigoBarrasAdicionales(int numero) { return ""; }

        /// <summary>
        /// Empty when no Moneda is loaded, so it can be concatenated without checks.
        /// </summary>
        public string MonedaSimbolo
        {
            get 
            {
                if (Moneda != null)
                    return Moneda.Simbolo;
                return "";
            }
        }

        public string CodigoRubroShopping
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Neutral factor 1, so promotions never scale the points this line generates.
        /// </summary>
        public double FactorPuntosGeneradosPromociones
        {
            get { return 1; }
        }

        #endregion

        #region IVale Members

        /// <summary>
        /// These IVale members dereference TipoDocumento, Cliente, Sucursal and Empresa without
        /// null checks, so those navigations must be loaded before they are read.
        /// </summary>
        public string TipoDocumentoNombre
        {
            get { return TipoDocumento.Nombre; }
        }

        /// <summary>
        /// Returns the entity ID, whereas TextoLinea shows IDDocumento.
        /// </summary>
        public long Referencia
        {
            get { return ID; }
        }

        public string ClienteString
        {
            get { return Cliente.FullNombre; }
        }

        public string SucursalNombre
        {
            get { return Sucursal.Nombre; }
        }

        public string EmpresaNombre
        {
            get { return Empresa.Nombre; }
        }

        public string SerieYNroPreimpreso
        {
            get
            {
                // Takes the first entry of the Formularios collection inherited from the base
                // class, or null when that collection is empty.
                if (Formularios.Any())
                    return Formularios.First().SerieYNroPreimpreso;
                return null;
            }
        }

        #endregion

        public decimal TotalImpuestos
        {
            get
            {
                // Extracts the tax contained in the tax-inclusive TotalLinea, e.g. 122 at a rate
                // of 22 gives 122 - 100 = 22. It returns 0 when Impuesto is 0.
                return TotalLinea - (TotalLinea / (1 + Impuesto / 100));
            }
        }

        public override string ToString()
        {
            // The currency symbol, or a space when there is no Moneda, goes before MontoIVAInc.
            // Math.Round on a decimal defaults to banker's rounding, so 10.125 prints as 10.12.
            return base.ToString() + " " +(Moneda != null ? Moneda.Simbolo:" ") + Math.Round(MontoIVAInc, 2);
        }

        /// <summary>
        /// Builds a new Vale through its ordinary setters. Keys come from IDsHelper using a
        /// selector for each navigation, and the navigations themselves are shared only when
        /// cloneWithNavigations is true. ID, IDDocumento, IDFacturaMedioPagoUso, CodigoGiftCard,
        /// IsValeVendido, IsValeManual, CodigoGTIN, LogoSucursal and all collections are not copied
        /// and keep their defaults.
        /// </summary>
        public Vale Clone(bool cloneWithNavigations = false)
        {
            Vale source = this;
            Vale newvale = new Vale();

            // Each key is set before its navigation, so the fixup that follows finds the key
            // already equal. With cloneWithNavigations, assigning Cliente or UsuarioCancelacion
            // also adds the clone to that object's Vales or ValesCancelacion collection, alongside
            // the source.
            newvale.IDCliente = IDsHelper.ReferenceID<Vale, Cliente>(source, x => x.Cliente);
            if (cloneWithNavigations) newvale.Cliente = source.Cliente;
            newvale.ComentariosCancelacion = source.ComentariosCancelacion;
            newvale.Comentarios = source.Comentarios;
            newvale.Dato1 = source.Dato1;
            newvale.Dato2 = source.Dato2;
            newvale.Dato3 = source.Dato3;
            newvale.Dato4 = source.Dato4;
            newvale.Dato5 = source.Dato5;
            newvale.Dato6 = source.Dato6;
            newvale.IDEmpresa = IDsHelper.ReferenceID<Vale, Empresa>(source, x => x.Empresa);
            if (cloneWithNavigations) newvale.Empresa = source.Empresa;
            newvale.FechaCancelacion = source.FechaCancelacion;
            newvale.FechaDocumento = source.FechaDocumento;
            newvale.FechaImpresion = source.FechaImpresion;
            newvale.FechaUso = source.FechaUso;
            newvale.IDImpuestoIVA = IDsHelper.ReferenceNulleableID<Vale, Impuesto>(source, x => x.ImpuestoIVA);
            if (cloneWithNavigations) newvale.ImpuestoIVA = source.ImpuestoIVA;
            newvale.Index = source.Index;
            newvale.IsValeAutoGenerado = source.IsValeAutoGenerado;
            newvale.IDMoneda = IDsHelper.ReferenceNulleableID<Vale, Moneda>(source, x => x.Moneda);
            if (cloneWithNavigations) newvale.Moneda = source.Moneda;
            newvale.MontoIVAInc = source.MontoIVAInc;
            newvale.MontoSinIVA = source.MontoSinIVA;
            newvale.NumeroInterno = source.NumeroInterno;
            newvale.NumeroPreImpresoTemp = source.NumeroPreImpresoTemp;
            newvale.IDPOS = IDsHelper.ReferenceNulleableID<Vale, POS>(source, x => x.POS);
            if (cloneWithNavigations) newvale.POS = source.POS;
            newvale.SerieInterna = source.SerieInterna;
            newvale.SeriePreImpresaTemp = source.SeriePreImpresaTemp;
            newvale.IDSucursal = IDsHelper.ReferenceID<Vale, Sucursal>(source, x => x.Sucursal);
            if (cloneWithNavigations) newvale.Sucursal = source.Sucursal;
            newvale.IDTipoDocumento = IDsHelper.ReferenceID<Vale, TipoDocumento>(source, x => x.TipoDocumento);
            if (cloneWithNavigations) newvale.TipoDocumento = source.TipoDocumento;
            newvale.TotalLinea = source.TotalLinea;
            newvale.UsoValeVencidoAutorizadoPor = source.UsoValeVencidoAutorizadoPor;
            newvale.IDUsuarioCancelacion = IDsHelper.ReferenceNulleableID<Vale, Usuario>(source, x => x.UsuarioCancelacion);
            if (cloneWithNavigations) newvale.UsuarioCancelacion = source.UsuarioCancelacion;
            newvale.Vencimiento = source.Vencimiento;

            return newvale;
        }

        /// <summary>
        /// Alias for Comentarios, so writes go through the tracked setter.
        /// </summary>
        public string Comentario
        {
            get { return Comentarios; }
            set { Comentarios = value; }
        }

        public string DocumentoEmision
        {
            get
            {
                // Prefers the first invoice in FacturasVendido, then FacturasAutoGenerado, and
                // returns null when both are empty. Reading either getter creates its empty
                // collection if none exists yet.
                if (FacturasVendido.Any())
                    return FacturasVendido.First().SerieYNroInterno;
                else if (FacturasAutoGenerado.Any())
                    return FacturasAutoGenerado.First().SerieYNroInterno;

                return null;
            }
        }

        public decimal TotalImpuesto
        {
            get
            {
                // Same tax extraction as TotalImpuestos, e.g. TotalLinea 110 at a rate of 10 gives
                // 110 - 100 = 10.
                return TotalLinea - TotalLinea / (1 + (Impuesto / 100));
            }
        }

        /// <summary>
        /// Always 0 for a vale; setting it throws.
        /// </summary>
        public double DescuentoPromoReglas
        {
            get
            {
                return 0;
            }
            set
            {
                throw new ErrorDeProgramacionException(string.Format("No se puede llamar al Set {0} de Vale.", "DescuentoPromoReglas"));
            }
        }

        public decimal DescuentoUsuarioYPromoReglas
        {
            get
            {
                // Combines the user discount and the promotion-rule discount through
                // Factura.MultipicarDescuentos; both inputs are always 0 here.
                return Factura.MultipicarDescuentos(Descuento, (decimal)DescuentoPromoReglas);
            }
        }

        public string TipoVale
        {
            get
            {
                if (IsValeAutoGenerado)
                    return "Autogenerado";
                else if (IsValeVendido)
                    return "Venta Valor";
                else if (IsValeManual)
                    return "Generado Manual";

                return null;
            }
        }

        public byte[] LogoSucursal
        {
            get { return _logoSucursal; }
            set { _logoSucursal = value; }
        }

        public string MontoAsText
        {
            get
            {
                // Converts the tax-inclusive amount to text through StringUtils.FromDecimalToText.
                return StringUtils.FromDecimalToText(MontoIVAInc);
            }
        }

        /// <summary>
        /// Plain properties without change tracking; Clone copies Index but not CodigoGTIN.
        /// </summary>
        public string CodigoGTIN { get; set; }

        public int Index { get; set; }

        #region Primitive Properties
    
        /// <summary>
        /// Every tracked scalar setter below follows the same order: compare, record the old value
        /// under the property name, assign, then notify. Assigning an equal value does nothing, so
        /// no change is recorded.
        /// </summary>
        [DataMember]
        public decimal MontoIVAInc
        {
            get { return _montoIVAInc; }
            set
            {
                if (_montoIVAInc != value)
                {
                    ChangeTracker.RecordOriginalValue("MontoIVAInc", _montoIVAInc);
                    _montoIVAInc = value;
                    OnPropertyChanged("MontoIVAInc");
                }
            }
        }
        private decimal _montoIVAInc;
    
        /// <summary>
        /// Lifted nullable comparison: null to null is no change, while null to a date, or the
        /// reverse, counts as one. This value drives Vencido and DiasVencidos.
        /// </summary>
        [DataMember]
        public Nullable<System.DateTime> Vencimiento
        {
            get { return _vencimiento; }
            set
            {
                if (_vencimiento != value)
                {
                    ChangeTracker.RecordOriginalValue("Vencimiento", _vencimiento);
                    _vencimiento = value;
                    OnPropertyChanged("Vencimiento");
                }
            }
        }
        private Nullable<System.DateTime> _vencimiento;
    
        /// <summary>
        /// Setting this marks the vale as used through Utilizado.
        /// </summary>
        [DataMember]
        public Nullable<System.DateTime> FechaUso
        {
            get { return _fechaUso; }
            set
            {
                if (_fechaUso != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaUso", _fechaUso);
                    _fechaUso = value;
                    OnPropertyChanged("FechaUso");
                }
            }
        }
        private Nullable<System.DateTime> _fechaUso;
    
        [DataMember]
        public long IDCliente
        {
            get { return _iDCliente; }
            set
            {
                if (_iDCliente != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCliente", _iDCliente);
                    // Outside deserialization, a loaded Cliente with a different key is dropped so
                    // that key and navigation never disagree; during deserialization the
                    // navigation is left as read. Setting Cliente to null runs FixupCliente, which
                    // removes this vale from the old Cliente.Vales but does not touch IDCliente,
                    // so the new key assigned next stays in place.
                    if (!IsDeserializing)
                    {
                        if (Cliente != null && Cliente.IDCliente != value)
                        {
                            Cliente = null;
                        }
                    }
                    _iDCliente = value;
                    OnPropertyChanged("IDCliente");
                }
            }
        }
        private long _iDCliente;
    
        [DataMember]
        public Nullable<long> IDUsuarioCancelacion
        {
            get { return _iDUsuarioCancelacion; }
            set
            {
                if (_iDUsuarioCancelacion != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUsuarioCancelacion", _iDUsuarioCancelacion);
                    if (!IsDeserializing)
                    {
                        // Clearing UsuarioCancelacion runs FixupUsuarioCancelacion without
                        // skipKeys, which re-enters this setter with null. Trace from key 3 to 5:
                        // the old value 3 is recorded, the nested call sets the field to null,
                        // then the outer call assigns 5, so 5 is the final value.
                        if (UsuarioCancelacion != null && UsuarioCancelacion.IDUsuario != value)
                        {
                            UsuarioCancelacion = null;
                        }
                    }
                    _iDUsuarioCancelacion = value;
                    OnPropertyChanged("IDUsuarioCancelacion");
                }
            }
        }
        private Nullable<long> _iDUsuarioCancelacion;
    
        /// <summary>
        /// Setting this marks the vale as cancelled through Cancelado.
        /// </summary>
        [DataMember]
        public Nullable<System.DateTime> FechaCancelacion
        {
            get { return _fechaCancelacion; }
            set
            {
                if (_fechaCancelacion != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaCancelacion", _fechaCancelacion);
                    _fechaCancelacion = value;
                    OnPropertyChanged("FechaCancelacion");
                }
            }
        }
        private Nullable<System.DateTime> _fechaCancelacion;
    
        [DataMember]
        public string ComentariosCancelacion
        {
            get { return _comentariosCancelacion; }
            set
            {
                // String != compares content ordinally, so assigning equal text from another
                // instance records no change.
                if (_comentariosCancelacion != value)
                {
                    ChangeTracker.RecordOriginalValue("ComentariosCancelacion", _comentariosCancelacion);
                    _comentariosCancelacion = value;
                    OnPropertyChanged("ComentariosCancelacion");
                }
            }
        }
        private string _comentariosCancelacion;
    
        [DataMember]
        public string Comentarios
        {
            get { return _comentarios; }
            set
            {
                if (_comentarios != value)
                {
                    ChangeTracker.RecordOriginalValue("Comentarios", _comentarios);
                    _comentarios = value;
                    OnPropertyChanged("Comentarios");
                }
            }
        }
        private string _comentarios;
    
        /// <summary>
        /// Feeds PrecioUnitario, ImporteLinea and MontoImpuestos.
        /// </summary>
        [DataMember]
        public decimal MontoSinIVA
        {
            get { return _montoSinIVA; }
            set
            {
                if (_montoSinIVA != value)
                {
                    ChangeTracker.RecordOriginalValue("MontoSinIVA", _montoSinIVA);
                    _montoSinIVA = value;
                    OnPropertyChanged("MontoSinIVA");
                }
            }
        }
        private decimal _montoSinIVA;
    
        [DataMember]
        public Nullable<long> IDFacturaMedioPagoUso
        {
            get { return _iDFacturaMedioPagoUso; }
            set
            {
                if (_iDFacturaMedioPagoUso != value)
                {
                    ChangeTracker.RecordOriginalValue("IDFacturaMedioPagoUso", _iDFacturaMedioPagoUso);
                    if (!IsDeserializing)
                    {
                        // Same pattern as IDUsuarioCancelacion: clearing the mismatched
                        // FacturaMedioPagoUso runs its fixup, which nulls this key re-entrantly
                        // before the outer call assigns the requested value.
                        if (FacturaMedioPagoUso != null && FacturaMedioPagoUso.IDFacturaMediopago != value)
                        {
                            FacturaMedioPagoUso = null;
                        }
                    }
                    _iDFacturaMedioPagoUso = value;
                    OnPropertyChanged("IDFacturaMedioPagoUso");
                }
            }
        }
        private Nullable<long> _iDFacturaMedioPagoUso;
    
        /// <summary>
        /// Tracked like the other scalars; Clone does not copy it.
        /// </summary>
        [DataMember]
        public string CodigoGiftCard
        {
            get { return _codigoGiftCard; }
            set
            {
                if (_codigoGiftCard != value)
                {
                    ChangeTracker.RecordOriginalValue("CodigoGiftCard", _codigoGiftCard);
                    _codigoGiftCard = value;
                    OnPropertyChanged("CodigoGiftCard");
                }
            }
        }
        private string _codigoGiftCard;

        #endregion
    
        #region Navigation Properties
    
        [DataMember]
        public Cliente Cliente
        {
            get { return _cliente; }
            set
            {
                // Compares by reference. While ManualPropertySet is true, only the field changes:
                // previousValue stays null, and neither the fixup nor the notification runs.
                // Otherwise FixupCliente updates Cliente.Vales and IDCliente before
                // OnNavigationPropertyChanged is raised.
                if (!ReferenceEquals(_cliente, value))
                {
                    Cliente previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _cliente;
                    _cliente = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupCliente(previousValue);
                        OnNavigationPropertyChanged("Cliente");
                    }
                }
            }
        }
        private Cliente _cliente;
    
        [DataMember]
        public TrackableCollection<Factura> FacturasAutoGenerado
        {
            get
            {
                // Created lazily and subscribed at once, so the getter never returns null and
                // additions always reach the fixup handler.
                if (_facturasAutoGenerado == null)
                {
                    _facturasAutoGenerado = new TrackableCollection<Factura>();
                    _facturasAutoGenerado.CollectionChanged += FixupFacturasAutoGenerado;
                }
                return _facturasAutoGenerado;
            }
            set
            {
                if (!ReferenceEquals(_facturasAutoGenerado, value))
                {
                    // Replacing the collection is allowed only while change tracking is off or
                    // ManualPropertySet is true; otherwise it throws.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.ManualPropertySet == false)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

    	            // The handler moves from the old collection to the new one, so only the
    	            // current collection drives fixup. Items already in an assigned collection
    	            // raise no CollectionChanged and therefore get no back-reference.
    	            if (_facturasAutoGenerado != null)
                    {
                        _facturasAutoGenerado.CollectionChanged -= FixupFacturasAutoGenerado;
                    }
                    _facturasAutoGenerado = value;
                    if (_facturasAutoGenerado != null)
                    {
                        _facturasAutoGenerado.CollectionChanged += FixupFacturasAutoGenerado;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("FacturasAutoGenerado");
                }
            }
        }
        private TrackableCollection<Factura> _facturasAutoGenerado;
    
        [DataMember]
        public TrackableCollection<Factura> FacturasVendido
        {
            get
            {
                if (_facturasVendido == null)
                {
                    _facturasVendido = new TrackableCollection<Factura>();
                    _facturasVendido.CollectionChanged += FixupFacturasVendido;
                }
                return _facturasVendido;
            }
            set
            {
                // Same replacement rules as FacturasAutoGenerado; added items get ValeVendido
                // instead.
                if (!ReferenceEquals(_facturasVendido, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.ManualPropertySet == false)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

    	            if (_facturasVendido != null)
                    {
                        _facturasVendido.CollectionChanged -= FixupFacturasVendido;
                    }
                    _facturasVendido = value;
                    if (_facturasVendido != null)
                    {
                        _facturasVendido.CollectionChanged += FixupFacturasVendido;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("FacturasVendido");
                }
            }
        }
        private TrackableCollection<Factura> _facturasVendido;
    
        [DataMember]
        public Usuario UsuarioCancelacion
        {
            get { return _usuarioCancelacion; }
            set
            {
                // Same guard as Cliente. The fixup also nulls IDUsuarioCancelacion when the
                // reference is cleared.
                if (!ReferenceEquals(_usuarioCancelacion, value))
                {
                    Usuario previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _usuarioCancelacion;
                    _usuarioCancelacion = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUsuarioCancelacion(previousValue);
                        OnNavigationPropertyChanged("UsuarioCancelacion");
                    }
                }
            }
        }
        private Usuario _usuarioCancelacion;
    
        [DataMember]
        public TrackableCollection<FacturaMedioPago> FacturaMediosPagoUso
        {
            // Collection counterpart of FacturaMedioPagoUso: its items get their Vale set to this
            // instance, whereas the single reference below registers this vale in that payment's
            // ValesUso.
            get
            {
                if (_facturaMediosPagoUso == null)
                {
                    _facturaMediosPagoUso = new TrackableCollection<FacturaMedioPago>();
                    _facturaMediosPagoUso.CollectionChanged += FixupFacturaMediosPagoUso;
                }
                return _facturaMediosPagoUso;
            }
            set
            {
                if (!ReferenceEquals(_facturaMediosPagoUso, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.ManualPropertySet == false)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

    	            if (_facturaMediosPagoUso != null)
                    {
                        _facturaMediosPagoUso.CollectionChanged -= FixupFacturaMediosPagoUso;
                    }
                    _facturaMediosPagoUso = value;
                    if (_facturaMediosPagoUso != null)
                    {
                        _facturaMediosPagoUso.CollectionChanged += FixupFacturaMediosPagoUso;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("FacturaMediosPagoUso");
                }
            }
        }
        private TrackableCollection<FacturaMedioPago> _facturaMediosPagoUso;
    
        [DataMember]
        public FacturaMedioPago FacturaMedioPagoUso
        {
            get { return _facturaMedioPagoUso; }
            set
            {
                // Same pattern as UsuarioCancelacion; the inverse collection is
                // FacturaMedioPagoUso.ValesUso.
                if (!ReferenceEquals(_facturaMedioPagoUso, value))
                {
                    FacturaMedioPago previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _facturaMedioPagoUso;
                    _facturaMedioPagoUso = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupFacturaMedioPagoUso(previousValue);
                        OnNavigationPropertyChanged("FacturaMedioPagoUso");
                    }
                }
            }
        }
        private FacturaMedioPago _facturaMedioPagoUso;
    
        [DataMember]
        public TrackableCollection<ReciboMedioPago> Recibo_Medio_Pago
        {
            // Lazily created like the other collections; its items get their Vale set to this
            // instance.
            get
            {
                if (_recibo_Medio_Pago == null)
                {
                    _recibo_Medio_Pago = new TrackableCollection<ReciboMedioPago>();
                    _recibo_Medio_Pago.CollectionChanged += FixupRecibo_Medio_Pago;
                }
                return _recibo_Medio_Pago;
            }
            set
            {
                if (!ReferenceEquals(_recibo_Medio_Pago, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.ManualPropertySet == false)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

    	            if (_recibo_Medio_Pago != null)
                    {
                        _recibo_Medio_Pago.CollectionChanged -= FixupRecibo_Medio_Pago;
                    }
                    _recibo_Medio_Pago = value;
                    if (_recibo_Medio_Pago != null)
                    {
                        _recibo_Medio_Pago.CollectionChanged += FixupRecibo_Medio_Pago;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Recibo_Medio_Pago");
                }
            }
        }
        private TrackableCollection<ReciboMedioPago> _recibo_Medio_Pago;

        #endregion

        protected override void ClearNavigationProperties()
        {
            // Base navigations are cleared first. Setting the references to null runs their
            // fixups, which detach this vale from the other side. The IDUsuarioCancelacion and
            // IDFacturaMedioPagoUso keys also become null, while IDCliente keeps its value.
            base.ClearNavigationProperties();
            Cliente = null;
            FacturasAutoGenerado.Clear();
            FacturasVendido.Clear();
            UsuarioCancelacion = null;
            FacturaMediosPagoUso.Clear();
            FacturaMedioPagoUso = null;
            Recibo_Medio_Pago.Clear();
        }

        #region Association Fixup
    
        private void FixupCliente(Cliente previousValue)
        {
            // Nothing is synchronized while deserializing, because both sides arrive from the
            // stream already linked.
            if (IsDeserializing)
            {
                return;
            }
            
            // Removes this vale from the previous Cliente's inverse collection; it leaves that
            // collection alone if it no longer contains the vale.
            if (previousValue != null && previousValue.Vales.Contains(this))
            {
                previousValue.Vales.Remove(this);
            }
    
            // Adds this vale to the new Cliente.Vales only once and copies the Cliente key into
            // IDCliente. When Cliente is null, IDCliente is left unchanged.
            if (Cliente != null)
            {
                if (!Cliente.Vales.Contains(this))
                {
                    Cliente.Vales.Add(this);
                }
                if (IDCliente != Cliente.IDCliente)
                {
                    IDCliente = Cliente.IDCliente;
                }
            }
            
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // The entry is dropped when the reference returns to the recorded original
                // (compared by reference), so setting a value and then restoring it leaves no
                // pending change; in any other case previousValue is recorded.
                if (ChangeTracker.OriginalValues.ContainsKey("Cliente")
                    && ChangeTracker.OriginalValues["Cliente"] == Cliente)
                {
                    ChangeTracker.OriginalValues.Remove("Cliente");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Cliente", previousValue);
                }
                // The newly attached Cliente starts tracking, so its own changes are captured
                // along with this vale.
                if (Cliente != null && !Cliente.ChangeTracker.ChangeTrackingEnabled)
                {
                    Cliente.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// The only call in this class uses the default skipKeys = false, so clearing
        /// UsuarioCancelacion always nulls IDUsuarioCancelacion.
        /// </summary>
        private void FixupUsuarioCancelacion(Usuario previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            // Same sequence as FixupCliente, using ValesCancelacion as the inverse collection and
            // IDUsuario as the key.
            if (previousValue != null && previousValue.ValesCancelacion.Contains(this))
            {
                previousValue.ValesCancelacion.Remove(this);
            }
    
            if (UsuarioCancelacion != null)
            {
                if (!UsuarioCancelacion.ValesCancelacion.Contains(this))
                {
                    UsuarioCancelacion.ValesCancelacion.Add(this);
                }
                if (IDUsuarioCancelacion != UsuarioCancelacion.IDUsuario)
                {
                    IDUsuarioCancelacion = UsuarioCancelacion.IDUsuario;
                }
            }
            else if (!skipKeys)
            {
                IDUsuarioCancelacion = null;
            }
            
            // Original-value bookkeeping works as in FixupCliente: a return to the recorded
            // original removes the entry, and any other change records previousValue.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UsuarioCancelacion")
                    && ChangeTracker.OriginalValues["UsuarioCancelacion"] == UsuarioCancelacion)
                {
                    ChangeTracker.OriginalValues.Remove("UsuarioCancelacion");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UsuarioCancelacion", previousValue);
                }
                if (UsuarioCancelacion != null && !UsuarioCancelacion.ChangeTracker.ChangeTrackingEnabled)
                {
                    UsuarioCancelacion.StartTracking();
                }
            }
        }
    
        private void FixupFacturaMedioPagoUso(FacturaMedioPago previousValue, bool skipKeys = false)
        {
            // Mirrors FixupUsuarioCancelacion, using ValesUso and IDFacturaMediopago; a null
            // reference also nulls IDFacturaMedioPagoUso.
            if (IsDeserializing)
            {
                return;
            }
            
            if (previousValue != null && previousValue.ValesUso.Contains(this))
            {
                previousValue.ValesUso.Remove(this);
            }
    
            if (FacturaMedioPagoUso != null)
            {
                if (!FacturaMedioPagoUso.ValesUso.Contains(this))
                {
                    FacturaMedioPagoUso.ValesUso.Add(this);
                }
                if (IDFacturaMedioPagoUso != FacturaMedioPagoUso.IDFacturaMediopago)
                {
                    IDFacturaMedioPagoUso = FacturaMedioPagoUso.IDFacturaMediopago;
                }
            }
            else if (!skipKeys)
            {
                IDFacturaMedioPagoUso = null;
            }
            
            // Starting tracking on the attached payment makes its later edits visible to change
            // tracking.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("FacturaMedioPagoUso")
                    && ChangeTracker.OriginalValues["FacturaMedioPagoUso"] == FacturaMedioPagoUso)
                {
                    ChangeTracker.OriginalValues.Remove("FacturaMedioPagoUso");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("FacturaMedioPagoUso", previousValue);
                }
                if (FacturaMedioPagoUso != null && !FacturaMedioPagoUso.ChangeTracker.ChangeTrackingEnabled)
                {
                    FacturaMedioPagoUso.StartTracking();
                }
            }
        }
    
        private void FixupFacturasAutoGenerado(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            // Each added Factura points back to this vale. When tracking is on, it starts tracking
            // and the addition is recorded under the collection name.
            if (e.NewItems != null)
            {
                foreach (Factura item in e.NewItems)
                {
                    item.ValeAutoGenerado = this;
                    
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("FacturasAutoGenerado", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Factura item in e.OldItems)
                {
                    // The back-reference is cleared only if it still points here, so a Factura
                    // already moved to another vale is not detached from it.
                    if (ReferenceEquals(item.ValeAutoGenerado, this))
                    {
                        item.ValeAutoGenerado = null;
                    }
                    
                    // Removals are recorded even when the back-reference was not cleared.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("FacturasAutoGenerado", item);
                    }
                }
            }
        }
    
        private void FixupFacturasVendido(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (e.NewItems != null)
            {
                // Mirrors FixupFacturasAutoGenerado, using ValeVendido as the back-reference.
                foreach (Factura item in e.NewItems)
                {
                    item.ValeVendido = this;
                    
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("FacturasVendido", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Factura item in e.OldItems)
                {
                    // As above, ValeVendido is cleared only when it still refers to this instance.
                    if (ReferenceEquals(item.ValeVendido, this))
                    {
                        item.ValeVendido = null;
                    }
                    
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("FacturasVendido", item);
                    }
                }
            }
        }
    
        private void FixupFacturaMediosPagoUso(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (e.NewItems != null)
            {
                // Added payments point their Vale back here, and with tracking on they start
                // tracking and are recorded as additions.
                foreach (FacturaMedioPago item in e.NewItems)
                {
                    item.Vale = this;
                    
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("FacturaMediosPagoUso", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (FacturaMedioPago item in e.OldItems)
                {
                    // The removal clears Vale only if it still refers to this instance, then
                    // records the removal when tracking is on.
                    if (ReferenceEquals(item.Vale, this))
                    {
                        item.Vale = null;
                    }
                    
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("FacturaMediosPagoUso", item);
                    }
                }
            }
        }
    
        private void FixupRecibo_Medio_Pago(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (e.NewItems != null)
            {
                // Same handling for receipt payment items: back-reference set on add, recorded
                // when tracking is on.
                foreach (ReciboMedioPago item in e.NewItems)
                {
                    item.Vale = this;
                    
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Recibo_Medio_Pago", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ReciboMedioPago item in e.OldItems)
                {
                    // A removed receipt payment loses its Vale only while that still points here.
                    if (ReferenceEquals(item.Vale, this))
                    {
                        item.Vale = null;
                    }
                    
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Recibo_Medio_Pago", item);
                    }
                }
            }
        }

        #endregion

        public override int GetHashCode()
        {
            // A saved vale (ID > 0) hashes by its ID cast to int, so two instances with the same
            // ID hash alike. An unsaved vale uses the base hash, so an instance's hash changes
            // once it receives an ID.
            if (ID > 0)
                return (int)ID;

            return base.GetHashCode();
        }
    }
}
