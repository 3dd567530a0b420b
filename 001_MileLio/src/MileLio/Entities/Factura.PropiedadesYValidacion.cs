/*
 * Adds the business side of the invoice entity on top of its tracked persistent properties:
 * derived totals, discount and tax arithmetic, validation before saving, cloning, print-facing
 * accessors and the hooks that the promotion and commission rule engine calls. Most getters
 * compute on demand from Lineas, MediosPago, TerminosPago and the two vouchers, so nothing is
 * cached and each read reflects the current collections. LineasReales is the shared view for rule
 * evaluation and tax totals, and reading it also writes TotalLinea onto the vouchers it includes.
 * Validate normalizes text fields first and then enforces references, ranges and payment balance,
 * which expects the stored totals to be filled beforehand.
 */
using MileLio.CommisionsEngine;
using MileLio.Common.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.ParserReglas;
using Brilania.PromocionesCommons.Interfaces;
using System;
using System.Collections.Generic;
using MileLio.Entities;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Windows;
using System.Windows.Media;
using Factura = MileLio.Entities.Factura;



namespace MileLio.Entities
{
    public partial class Factura : ISTAuditableEntity, IFactura, IInvoice,IRuleBusinessObject
    {
        
        /// <summary>
        /// Exposes the stored integer tTipo as the TipoFactura enum; the casts do no range check,
        /// so an integer with no matching enum member still reads back as that numeric enum value
        /// instead of failing.
        /// </summary>
        public TipoFactura TipoFactura
        {
            get { return (TipoFactura)this.tTipo; }
            set { tTipo = (int)value; }
        }

        /// <summary>
        /// Maps the nullable integer tMotivoNoRegistroCliente to the enum and back, keeping null as
        /// null in both directions instead of turning it into the enum's zero value.
        /// </summary>
        public MotivoNoRegistroCliente? MotivoNoRegistroCliente
        {
            get { return tMotivoNoRegistroCliente.HasValue ? (MotivoNoRegistroCliente?)tMotivoNoRegistroCliente.Value : null; }
            set { tMotivoNoRegistroCliente = value.HasValue ? (int?)value.Value : null;  }
        }
        /// <summary>
        /// Adds up Cantidad over Lineas only, so the vouchers and voucher payments that
        /// LineasReales adds are not counted; lines of 2.5 and 1 give 3.5, and an invoice with no
        /// lines gives 0.
        /// </summary>
        public Double TotalArticulos
        {
            get
            {
                Double total = 0;
                foreach (var linea in this.Lineas)
                    total += linea.Cantidad;

                return total;
            }
        }

        public decimal SumaArticulos
        {
            get
            {
                decimal total = 0;
                foreach (var linea in Lineas)
                    total += linea.TotalLinea;
                return total;
            }
        }

        /// <summary>
        /// Filters MediosPago to credit-card payments into a new list on every call, so callers may
        /// change the returned list without touching the tracked collection.
        /// </summary>
        public List<FacturaMedioPago> GetMediosPagoTarjeta()
        {
            return this.MediosPago.Where(x => x.TipoMPago == TipoMPago.CreditCard).ToList();
        }

        public decimal SumaMontoDtoPromoFinancierasIVAInc
        {
            get
            {
                // Sums the invoice discount amount of each credit-card payment; a payment whose
                // amount is null adds nothing to the total.
                return GetMediosPagoTarjeta().Sum(x => x.TarjetaCreditoMontoDtoFactura) ?? 0;
            }
        }

        public decimal SumaMontoDtoPromoFinancierasIVAIncEnEstadoCuenta
        {
            get
            {
                // Same filter as SumaMontoDtoPromoFinancierasIVAInc but over the account-statement
                // discount amount, so the two sums can differ for the same card payments.
                return GetMediosPagoTarjeta().Sum(x => x.TarjetaCreditoMontoDtoEstadoCta) ?? 0;
            }
        }

        public decimal TotalFinalSinIVA
        {
            // Net total derived from stored values, not from the lines: with TotalFinalIVAIncl 122
            // and TotalImpuestos 22 it returns 100. Both values must already have been set by
            // whatever computed the totals.
            get { return TotalFinalIVAIncl - TotalImpuestos; }
        }

        public decimal TotalSinRedondear
        {
            // Takes the stored rounding adjustment out of the final total: TotalFinalIVAIncl 100
            // with Redondeo 0.4 gives 99.6, and a negative Redondeo raises the result instead.
            get { return TotalFinalIVAIncl - Redondeo; }
        }

        #region Reales

        public override int CantLineas
        {
            // Counts the entries of Lineas only, so vouchers and voucher payments that appear in
            // LineasReales do not raise it.
            get { return Lineas.Count; }
        }

        public double CantArticulos
        {
            // Returns the same sum as TotalArticulos, written with LINQ; 0 when Lineas is empty.
            get { return Lineas.Sum(x => x.Cantidad); }
        }

        public List<IFacturaLinea> LineasReales
        {
            get
            {
                List<IFacturaLinea> _LineasReales = new List<IFacturaLinea>();
                // Ordinary invoice lines are copied first, so they keep their relative order at
                // the start of the list.
                Lineas.ToList().ForEach(x => _LineasReales.Add(x));

                if (ValeVendido != null)
                {
                    // El Monto que se evalúa en las reglas de comisiones es por Linea
                    // Si no actualizamos el TotalLinea no funciona la regla basada en el 
                    // MontoLinea del ValeVendido
                    ValeVendido.TotalLinea = ValeVendido.MontoIVAInc;
                    _LineasReales.Add(ValeVendido);
                }
                if (ValeAutoGenerado != null)
                {
                    ValeAutoGenerado.TotalLinea = ValeAutoGenerado.MontoIVAInc;
                    _LineasReales.Add(ValeAutoGenerado);
                    ValeAutoGenerado.IsValeAutoGenerado = true;
                }
                foreach (var mpago in this.MediosPago)
                {
                    // Voucher payments join the list as lines themselves, FacturaMedioPago being
                    // accepted as an IFacturaLinea here; unlike the two vouchers above, their
                    // TotalLinea is not rewritten.
                    if (mpago.TipoMPago == TipoMPago.Vale)
                        _LineasReales.Add(mpago);
                }
                return _LineasReales;
            }
        }


        #endregion

        #region Clientes

        public ClienteRetail ClienteRetail
        {
            // Returns the client only when it is a ClienteRetail; with no client or a client of
            // another type it returns null, which ClienteNroDocumento, ClienteRetailApellido,
            // ClienteIDTipoDocIdentidad and ClienteCondicionIVA rely on to fall back.
            get
            {
                if (Cliente == null)
                    return null;
                if (Cliente is ClienteRetail)
                    return Cliente as ClienteRetail;
                return null;
            }
        }

        public ClienteMayorista ClienteMayorista
        {
            // Same pattern as ClienteRetail for wholesale clients: null when there is no client or
            // the client is of another type.
            get
            {
                if (Cliente == null)
                    return null;
                if (Cliente is ClienteMayorista)
                    return Cliente as ClienteMayorista;
                return null;
            }
        }

        #endregion

        #region ComandosImpresoras

        /// <summary>
        /// Appends a line unless the very same object is already in Lineas. A repeated add is not
        /// thrown as an error: MailUtils.SendMailToSupport receives a message with the current line
        /// count and the branch name, empty when Sucursal is not loaded, and the line is left out.
        /// Passing raisePropChanged false lets a caller add many lines without a LineasReales
        /// notification for each one.
        /// </summary>
        public void AddLinea(FacturaLinea linea, Boolean raisePropChanged = true)
        {
            if (this.Lineas.Contains(linea))
            {
                string nombreSucursal = this.Sucursal != null ? this.Sucursal.Nombre : "";
                MailUtils.SendMailToSupport( StringUtils.FormatString("Se está agregando la misma linea 2 veces. Total Lineas: {0}. CoddeLine: {1}",this.Lineas.Count,"Entities.Factura # 121"),nombreSucursal,true); }
            else
            {
                // Adding to the tracked collection fires FixupLineas, which points linea.Factura
                // at this invoice and records the addition when change tracking is on.
                this.Lineas.Add(linea);
                if (raisePropChanged) OnPropertyChanged("LineasReales");
            }
        }

        #endregion
        #region PersistenciaBD

        public override void Validate()
        {
            // Normalizes before it checks: base validation first, then text cleanup, blank company
            // and tax numbers turned to null, the branch key filled and compared, required
            // references and percentage ranges checked, and last the payment balance. Every
            // failure throws, so a caller that catches the exception may find the text fields
            // already rewritten.
            base.Validate(); //ISTEntity
            // Each free-text field goes through TrimOrEmpty and then FixTildesInvertidos, and the
            // result is written back through the tracked property, so a changed value is recorded
            // by the change tracker like any user edit.
            this.Mensaje = StringUtils.FixTildesInvertidos(StringUtils.TrimOrEmpty(this.Mensaje));
            this.Observaciones = StringUtils.FixTildesInvertidos(StringUtils.TrimOrEmpty(this.Observaciones));
            this.CometariosPendiente = StringUtils.FixTildesInvertidos(StringUtils.TrimOrEmpty(this.CometariosPendiente));
            this.NumRegImpositivo = StringUtils.FixTildesInvertidos(StringUtils.TrimOrEmpty(this.NumRegImpositivo));
            this.EmpresaCliente = StringUtils.FixTildesInvertidos(StringUtils.TrimOrEmpty(this.EmpresaCliente));

            // Runs after normalization, so a value that was only spaces ends as null rather than
            // an empty string; the NumRegImpositivo and EmpresaCliente checks further down then
            // treat it as absent.
            if (StringUtils.IsNullOrWhiteSpace(this.EmpresaCliente)) this.EmpresaCliente = null;
            if (StringUtils.IsNullOrWhiteSpace(this.NumRegImpositivo)) this.NumRegImpositivo = null;

            // An unset IDSucursalFactura (0) is taken from the Sucursal reference; a non-zero
            // value must equal that reference's key, so a document stamped for one branch and
            // later pointed at another fails here with ErrorDeProgramacionException.
            if (IDSucursalFactura == 0) IDSucursalFactura = IDsHelper.ReferenceID<Factura, Entities.Sucursal>(this, x => x.Sucursal);
            if (IDSucursalFactura != IDsHelper.ReferenceID<Factura, Entities.Sucursal>(this, x => x.Sucursal)) throw new ErrorDeProgramacionException("El IDSucursalFactura es distinto a la Sucursal real del Documento");

            // Each required reference passes when either the foreign key is non-zero or the
            // navigation object is set, so an invoice whose related entities are attached but
            // carry no key yet still validates.
            if (IDMoneda == 0 && Moneda == null) throw new InvalidPropertyValueException(this, "Moneda");
            if (IDCajero == 0 && Cajero == null) throw new InvalidPropertyValueException(this, "Cajero");
            if (IDVendedor == 0 && Vendedor == null) throw new InvalidPropertyValueException(this, "Vendedor");
            if (IDPOS == 0 && POS == null) throw new InvalidPropertyValueException(this, "POS");
            // Percentages are inclusive at both ends: 0 and 100 pass, while -0.01 or 100.5 throw
            // with the offending value and the [0..100] range in the exception.
            if (Descuento < 0 || Descuento > 100) throw new InvalidPropertyValueException(this, "Descuento", Descuento, "[0..100]");
            if (DescuentoTotalPorcentaje < 0 || DescuentoTotalPorcentaje > 100) throw new InvalidPropertyValueException(this, "DescuentoTotalPorcentaje", DescuentoTotalPorcentaje, "[0..100]");
            if (DescuentoPromoReglas < 0 || DescuentoPromoReglas > 100) throw new InvalidPropertyValueException(this, "DescuentoPromoReglas", DescuentoPromoReglas, "[0..100]");
            // Only negative amounts are rejected; zero passes even though the exception text reads
            // [>0].
            if (DescuentoTotalPromoFinancierasIVAInc < 0) throw new InvalidPropertyValueException(this, "DescuentoTotalPromoFinancierasIVAInc", DescuentoTotalPromoFinancierasIVAInc, "[>0]");
            
            // A tax registration number requires a company name; because blank names were turned
            // into null above, a company name of only spaces fails here.
            if (!string.IsNullOrEmpty(NumRegImpositivo) && string.IsNullOrEmpty(EmpresaCliente)) throw new InvalidPropertyValueException(this, "EmpresaCliente");
            // The exchange rate must be strictly positive, so a freshly constructed invoice with
            // the default 0 fails until it is set. The same rate multiplies the total in
            // SumPagosIgualTotalFinal.
            if (this.ValorCotizacion <= 0) throw new InvalidPropertyValueException(this, "ValorCotizacion", this.ValorCotizacion, ">0");
            // DescuentoTotalPuntosIVAInc is nullable: a null value compares false against 0 and
            // passes; only a negative amount throws.
            if (this.DescuentoTotalPuntosIVAInc < 0) throw new InvalidPropertyValueException(this, "DescuentoTotalPuntosIVAInc", this.DescuentoTotalPuntosIVAInc, ">0");
            // POS is checked a second time through ReferenceNulleableID; the invoice passes only
            // when that helper yields a key for the POS reference.
            var pos = IDsHelper.ReferenceNulleableID<Factura, Entities.POS>(this, x => x.POS);
            if (!pos.HasValue) throw new InvalidPropertyValueException(this, "POS");
            
            // A non-blank export clause is stored upper-cased and trimmed; null or blank values
            // are left as they are.
            if (!StringUtils.IsNullOrWhiteSpace(this.ExpoClausulaVenta))
                this.ExpoClausulaVenta = this.ExpoClausulaVenta.ToUpper().Trim();

            // Suspended invoices skip the address and payment-balance checks. A non-suspended
            // invoice with no lines, no payments and no terms skips them as well, so an empty
            // draft validates.
            if (!this.Suspendida)
            {
                if (Lineas.Count > 0 || MediosPago.Count > 0 || TerminosPago.Count > 0)
                {
                    // A tax registration number also requires the invoice's own Direccion, but
                    // only once the invoice carries lines, payments or terms.
                    if (!string.IsNullOrEmpty(NumRegImpositivo) && string.IsNullOrEmpty(this.Direccion)) 
                        throw new InvalidPropertyValueException(this, "Direccion");
                    // Payments plus terms must match the total within the 0.8 tolerance of
                    // SumPagosIgualTotalFinal; the exception carries SumaPagosConCotizacion and
                    // the expected TotalFinalIVAIncl.
                    if (!this.SumPagosIgualTotalFinal)
                        throw new InvalidPropertyValueException(this, "SumaMediosPago", SumaPagosConCotizacion, "TotalFinal = " + TotalFinalIVAIncl);
                }
            }
        }

        /// <summary>
        /// Builds a new Factura from this one. Scalars are copied and each reference becomes a key
        /// obtained through IDsHelper; only when cloneWithNavigations is true are the referenced
        /// objects assigned as well. Lines, forms and payment terms are rebuilt as new child
        /// objects, and payments and applied promotions go through their own Clone, so the copy's
        /// children can be edited apart from the source's. Properties and collections such as
        /// Remitos, Vencimientos or AsuntosCliente are not copied.
        /// </summary>
        public Factura Clone(Boolean cloneWithNavigations = false)
        {
            Factura oFactura = this;
            Factura newFactura = new Factura();
            newFactura.IDDocumento = oFactura.IDDocumento;
            newFactura.IDSucursalVenta = oFactura.IDSucursalVenta;
            newFactura.VersionApp = oFactura.VersionApp;
            // Keys come from IDsHelper.ReferenceID rather than from the source's foreign-key
            // properties, and nullable references use ReferenceNulleableID; the CanalVenta result
            // is cast to int? because IDCanalVenta is an int key.
            newFactura.IDArqueoApertura = IDsHelper.ReferenceID<Factura, ArqueoCaja>(oFactura, x => x.ArqueoApertura);
            newFactura.IDCanalVenta = (int?)IDsHelper.ReferenceNulleableID<Factura, CanalVenta>(oFactura, x => x.CanalVenta);
            newFactura.PeriodoFacturacion = oFactura.PeriodoFacturacion;

            // With navigations on, assigning a reference runs that property's Fixup, which also
            // adds the clone to the shared parent's inverse collection, here
            // ArqueoCaja.FacturasApertura; the same happens for Cajero, Cliente and every other
            // reference assigned this way below.
            if (cloneWithNavigations) newFactura.ArqueoApertura = oFactura.ArqueoApertura;
            newFactura.Extornada = oFactura.Extornada;
            newFactura.IDCajero = IDsHelper.ReferenceID<Factura, Usuario>(oFactura, x => x.Cajero);
            if (cloneWithNavigations) newFactura.Cajero = oFactura.Cajero;
            newFactura.IDCliente = IDsHelper.ReferenceNulleableID<Factura, Cliente>(oFactura, x => x.Cliente);
            if (cloneWithNavigations) newFactura.Cliente = oFactura.Cliente;
            newFactura.CometariosPendiente = oFactura.CometariosPendiente;
            newFactura.ComienzoFactura = oFactura.ComienzoFactura;
            newFactura.ComisionVendedor = oFactura.ComisionVendedor;
            newFactura.ComisionVendedorColor = oFactura.ComisionVendedorColor;
            newFactura.IDTipoEmpleadoVendedor = IDsHelper.ReferenceNulleableID<Factura, Entities.TipoEmpleado>(oFactura, x => x.TipoEmpleadoVendedor);
            newFactura.Dato1 = oFactura.Dato1;
            newFactura.Dato2 = oFactura.Dato2;
            newFactura.Dato3 = oFactura.Dato3;
            newFactura.Dato4 = oFactura.Dato4;
            newFactura.Dato5 = oFactura.Dato5;
            newFactura.Dato6 = oFactura.Dato6;
            newFactura.CodigoDescuento = oFactura.CodigoDescuento;
            newFactura.Descuento = oFactura.Descuento;
            newFactura.DescuentoTotalPuntosIVAInc= oFactura.DescuentoTotalPuntosIVAInc;
            newFactura.DescuentoPromoReglas = oFactura.DescuentoPromoReglas;
            newFactura.DescuentoTotalPorcentaje = oFactura.DescuentoTotalPorcentaje;
            newFactura.DescuentoTotalPromoFinancierasIVAInc = oFactura.DescuentoTotalPromoFinancierasIVAInc;
            newFactura.DescuentoTotalPromoReglasIVAInc = oFactura.DescuentoTotalPromoReglasIVAInc;
            newFactura.DescuentoTotalPromoReglasSinIVA = oFactura.DescuentoTotalPromoReglasSinIVA;
            newFactura.DescuentoTotalUsuarioSinIVA = oFactura.DescuentoTotalUsuarioSinIVA;
            newFactura.Direccion = oFactura.Direccion;
            newFactura.IDEmpresa = IDsHelper.ReferenceID<Factura, Entities.Empresa>(oFactura, x => x.Empresa);
            if (cloneWithNavigations) newFactura.Empresa = oFactura.Empresa;
            newFactura.EmpresaCliente = oFactura.EmpresaCliente;
            newFactura.IDFacturaAnulacion = oFactura.IDFacturaAnulacion;
            if (cloneWithNavigations) newFactura.FacturaAnulacion = oFactura.FacturaAnulacion;
            newFactura.SerieFacturaAnulacion = oFactura.SerieFacturaAnulacion;
            newFactura.NumeroFacturaAnulacion = oFactura.NumeroFacturaAnulacion;
            newFactura.tMotivoNoRegistroCliente = oFactura.tMotivoNoRegistroCliente;
            newFactura.ExpoClausulaVenta = oFactura.ExpoClausulaVenta;
            newFactura.ExpoViaTransporte = oFactura.ExpoViaTransporte;
            newFactura.ExpoModoVenta = oFactura.ExpoModoVenta;
            
            // DatosSecundarios is copied into a new object so the clone owns its own instance;
            // when the source has none, the clone keeps none.
            if (oFactura.DatosSecundarios != null)
            {
                newFactura.DatosSecundarios = new DocumentoDatosSecundarios();
                newFactura.DatosSecundarios.LugarEntrega = oFactura.DatosSecundarios.LugarEntrega;
                newFactura.DatosSecundarios.Dato1 = oFactura.DatosSecundarios.Dato1;
                newFactura.DatosSecundarios.Dato2 = oFactura.DatosSecundarios.Dato2;
                newFactura.DatosSecundarios.Dato3 = oFactura.DatosSecundarios.Dato3;
                newFactura.DatosSecundarios.Dato4 = oFactura.DatosSecundarios.Dato4;
                newFactura.DatosSecundarios.Dato5 = oFactura.DatosSecundarios.Dato5;
                newFactura.DatosSecundarios.Dato6 = oFactura.DatosSecundarios.Dato6;
            }
            // EnvioVenta is rebuilt the same way, copying its data fields, state, estimated
            // delivery, date and notes; its two addresses get the handling below.
            if (oFactura.EnvioVenta != null)
            {
                newFactura.EnvioVenta = new EnvioVenta();
                newFactura.EnvioVenta.Dato1 = oFactura.EnvioVenta.Dato1;
                newFactura.EnvioVenta.Dato2 = oFactura.EnvioVenta.Dato2;
                newFactura.EnvioVenta.Dato3 = oFactura.EnvioVenta.Dato3;
                newFactura.EnvioVenta.Dato4 = oFactura.EnvioVenta.Dato4;
                newFactura.EnvioVenta.Dato5 = oFactura.EnvioVenta.Dato5;
                newFactura.EnvioVenta.Dato6 = oFactura.EnvioVenta.Dato6;
                newFactura.EnvioVenta.EstadoEnvioVenta = oFactura.EnvioVenta.EstadoEnvioVenta;
                newFactura.EnvioVenta.EstimadoEntrega = oFactura.EnvioVenta.EstimadoEntrega;
                newFactura.EnvioVenta.Fecha = oFactura.EnvioVenta.Fecha;
                newFactura.EnvioVenta.Notas = oFactura.EnvioVenta.Notas;
                if (oFactura.EnvioVenta.DireccionEnvio != null)
                {
                    // An address that is still new is copied field by field into a new Direccion,
                    // since there is no key to point to yet; a saved address is linked through its
                    // key and, with navigations on, by the same object.
                    if (oFactura.EnvioVenta.DireccionEnvio.IsNewEntity())
                    {
                        newFactura.EnvioVenta.DireccionEnvio = new Entities.Direccion();
                        newFactura.EnvioVenta.DireccionEnvio.Apartamento = oFactura.EnvioVenta.DireccionEnvio.Apartamento;
                        newFactura.EnvioVenta.DireccionEnvio.Calle = oFactura.EnvioVenta.DireccionEnvio.Calle;
                        newFactura.EnvioVenta.DireccionEnvio.Ciudad = oFactura.EnvioVenta.DireccionEnvio.Ciudad;
                        newFactura.EnvioVenta.DireccionEnvio.CodigoPostal = oFactura.EnvioVenta.DireccionEnvio.CodigoPostal;
                        newFactura.EnvioVenta.DireccionEnvio.Dato1 = oFactura.EnvioVenta.DireccionEnvio.Dato1;
                        newFactura.EnvioVenta.DireccionEnvio.Dato2 = oFactura.EnvioVenta.DireccionEnvio.Dato2;
                        newFactura.EnvioVenta.DireccionEnvio.Dato3 = oFactura.EnvioVenta.DireccionEnvio.Dato3;
                        newFactura.EnvioVenta.DireccionEnvio.Dato4 = oFactura.EnvioVenta.DireccionEnvio.Dato4;
                        newFactura.EnvioVenta.DireccionEnvio.Dato5 = oFactura.EnvioVenta.DireccionEnvio.Dato5;
                        newFactura.EnvioVenta.DireccionEnvio.Dato6 = oFactura.EnvioVenta.DireccionEnvio.Dato6;
                        newFactura.EnvioVenta.DireccionEnvio.Estado = oFactura.EnvioVenta.DireccionEnvio.Estado;
                        newFactura.EnvioVenta.DireccionEnvio.Localidad = oFactura.EnvioVenta.DireccionEnvio.Localidad;
                        newFactura.EnvioVenta.DireccionEnvio.Numero = oFactura.EnvioVenta.DireccionEnvio.Numero;
                        newFactura.EnvioVenta.DireccionEnvio.Pais = oFactura.EnvioVenta.DireccionEnvio.Pais;
                    }
                    else
                    {
                        newFactura.EnvioVenta.IDDireccionEnvio = IDsHelper.ReferenceID<EnvioVenta, Entities.Direccion>(oFactura.EnvioVenta, x => x.DireccionEnvio);
                        if (cloneWithNavigations) newFactura.EnvioVenta.DireccionEnvio = oFactura.EnvioVenta.DireccionEnvio;
                    }
                }
                if (oFactura.EnvioVenta.DireccionFacturacion != null)
                {
                    // The billing address follows the same rule as the delivery address, except
                    // that its key is read with ReferenceNulleableID because
                    // IDDireccionFacturacion is nullable.
                    if (oFactura.EnvioVenta.DireccionFacturacion.IsNewEntity())
                    {
                        newFactura.EnvioVenta.DireccionFacturacion = new Entities.Direccion();
                        newFactura.EnvioVenta.DireccionFacturacion.Apartamento = oFactura.EnvioVenta.DireccionFacturacion.Apartamento;
                        newFactura.EnvioVenta.DireccionFacturacion.Calle = oFactura.EnvioVenta.DireccionFacturacion.Calle;
                        newFactura.EnvioVenta.DireccionFacturacion.Ciudad = oFactura.EnvioVenta.DireccionFacturacion.Ciudad;
                        newFactura.EnvioVenta.DireccionFacturacion.CodigoPostal = oFactura.EnvioVenta.DireccionFacturacion.CodigoPostal;
                        newFactura.EnvioVenta.DireccionFacturacion.Dato1 = oFactura.EnvioVenta.DireccionFacturacion.Dato1;
                        newFactura.EnvioVenta.DireccionFacturacion.Dato2 = oFactura.EnvioVenta.DireccionFacturacion.Dato2;
                        newFactura.EnvioVenta.DireccionFacturacion.Dato3 = oFactura.EnvioVenta.DireccionFacturacion.Dato3;
                        newFactura.EnvioVenta.DireccionFacturacion.Dato4 = oFactura.EnvioVenta.DireccionFacturacion.Dato4;
                        newFactura.EnvioVenta.DireccionFacturacion.Dato5 = oFactura.EnvioVenta.DireccionFacturacion.Dato5;
                        newFactura.EnvioVenta.DireccionFacturacion.Dato6 = oFactura.EnvioVenta.DireccionFacturacion.Dato6;
                        newFactura.EnvioVenta.DireccionFacturacion.Estado = oFactura.EnvioVenta.DireccionFacturacion.Estado;
                        newFactura.EnvioVenta.DireccionFacturacion.Localidad = oFactura.EnvioVenta.DireccionFacturacion.Localidad;
                        newFactura.EnvioVenta.DireccionFacturacion.Numero = oFactura.EnvioVenta.DireccionFacturacion.Numero;
                        newFactura.EnvioVenta.DireccionFacturacion.Pais = oFactura.EnvioVenta.DireccionFacturacion.Pais;
                    }
                    else
                    {
                        newFactura.EnvioVenta.IDDireccionFacturacion = IDsHelper.ReferenceNulleableID<EnvioVenta, Entities.Direccion>(oFactura.EnvioVenta, x => x.DireccionFacturacion);
                        if (cloneWithNavigations) newFactura.EnvioVenta.DireccionFacturacion = oFactura.EnvioVenta.DireccionFacturacion;
                    }
                }
                
            }
            newFactura.FechaDocumento = oFactura.FechaDocumento;
            newFactura.FechaImpresion = oFactura.FechaImpresion;
            newFactura.FechaVencimiento = oFactura.FechaVencimiento;
            newFactura.IDFidelizacionCliente = IDsHelper.ReferenceNulleableID<Factura, FidelizacionCliente>(oFactura, x => x.FidelizacionCliente);
            if (cloneWithNavigations) newFactura.FidelizacionCliente = oFactura.FidelizacionCliente;
            // Each form is rebuilt with its values and the IDFormulario key; no form navigation
            // object is assigned, whatever cloneWithNavigations says.
            foreach (var doc2 in oFactura.Formularios)
            {
                var oDocForm = new DocumentoFormulario();
                oDocForm.Dato1 = doc2.Dato1;
                oDocForm.Dato2 = doc2.Dato2;
                oDocForm.Dato3 = doc2.Dato3;
                oDocForm.Dato4 = doc2.Dato4;
                oDocForm.Dato5 = doc2.Dato5;
                oDocForm.Dato6 = doc2.Dato6;
                oDocForm.NroHoja = doc2.NroHoja;
                oDocForm.NroVia = doc2.NroVia;
                oDocForm.NumeroPreImp = doc2.NumeroPreImp;
                oDocForm.SeriePreImp = doc2.SeriePreImp;
                oDocForm.TotalMonto = doc2.TotalMonto;
                oDocForm.IDFormulario = doc2.IDFormulario;
                newFactura.Formularios.Add(oDocForm);
            }
            
            newFactura.IDImpuestoIVA = IDsHelper.ReferenceNulleableID<Factura, Impuesto>(oFactura, x => x.ImpuestoIVA);
            if (cloneWithNavigations) newFactura.ImpuestoIVA = oFactura.ImpuestoIVA;
            newFactura.IngresoManual = oFactura.IngresoManual;
            // Each line becomes a new FacturaLinea. Its references are copied as keys, with the
            // objects added only when navigations are on, while ProductoPropiedades, the image
            // fields and AutorizacionesPendientes are assigned by reference.
            foreach (var line in oFactura.Lineas)
            {
                var oLine = new FacturaLinea();
                oLine.Cantidad = line.Cantidad;
                oLine.Comentario = line.Comentario;
                oLine.Dato1 = line.Dato1;
                oLine.Dato2 = line.Dato2;
                oLine.Dato3 = line.Dato3;
                oLine.Dato4 = line.Dato4;
                oLine.Dato5 = line.Dato5;
                oLine.Dato6 = line.Dato6;
                oLine.Descuento = line.Descuento;
                oLine.DescuentoPromoReglas = line.DescuentoPromoReglas;
                oLine.EsSaldo = line.EsSaldo;
                oLine.IDFacturaOrigenVenta = line.IDFacturaOrigenVenta;
                oLine.Impuesto = line.Impuesto;
                oLine.IDImpuestoIVA = line.IDImpuestoIVA;
                if (cloneWithNavigations) oLine.ImpuestoIVA = line.ImpuestoIVA;
                oLine.Index = line.Index;
                oLine.PrecioManual = line.PrecioManual;
                oLine.PrecioOriginalTemp = line.PrecioOriginalTemp;
                oLine.PrecioUnitario = line.PrecioUnitario;
                oLine.IDSKUEmpresa = IDsHelper.ReferenceID<FacturaLinea, SKUEmpresa>(line, x => x.SKUEmpresa);
                if (cloneWithNavigations) oLine.SKUEmpresa = line.SKUEmpresa;
                oLine.TextoLinea = line.TextoLinea;
                oLine.TextoLote = line.TextoLote;
                oLine.TotalLinea = line.TotalLinea;
                oLine.IDUnidadVenta = IDsHelper.ReferenceID<FacturaLinea, Entities.Unidad>(line, x => x.UnidadVenta);
                if (cloneWithNavigations) oLine.UnidadVenta = line.UnidadVenta;
                oLine.CostoSKU = line.CostoSKU;
                oLine.PrecioUnitarioLista = line.PrecioUnitarioLista;
                oLine.AutorizacionesPendientes = line.AutorizacionesPendientes;
                if (line.Properties != null)
                    oLine.Properties = line.Properties.ToDictionary(x => x.Key, x => x.Value);
                               
                oLine.StockActual = line.StockActual;
                foreach (var proma in line.PromocionesAplicadas)
                    oLine.PromocionesAplicadas.Add(proma.Clone(cloneWithNavigations));

                oLine.ProductoPropiedades = line.ProductoPropiedades;
                oLine.CodigoEscaneado = line.CodigoEscaneado;
                oLine.ImagenPrincipal = line.ImagenPrincipal;
                oLine.ImgURL = line.ImgURL;
                // Adding to the clone's Lineas fires FixupLineas on the clone, which sets
                // oLine.Factura to the clone.
                newFactura.Lineas.Add(oLine);
            }
            newFactura.IDListaPrecio = IDsHelper.ReferenceNulleableID<Factura, Entities.ListaPrecio>(oFactura, x => x.ListaPrecio);
            if (cloneWithNavigations) newFactura.ListaPrecio = oFactura.ListaPrecio;
            foreach (var mp in oFactura.MediosPago)
            {
                // Payments are copied through FacturaMedioPago.Clone with the same flag; adding
                // them fires FixupMediosPago, which points each copy at the clone.
                newFactura.MediosPago.Add(mp.Clone(cloneWithNavigations));
            }
            newFactura.Mensaje = oFactura.Mensaje;
            newFactura.IDMoneda = IDsHelper.ReferenceNulleableID<Factura, Entities.Moneda>(oFactura, x => x.Moneda);
            if (cloneWithNavigations) newFactura.Moneda = oFactura.Moneda;
            newFactura.Monto = oFactura.Monto;
            newFactura.NumeroInterno = oFactura.NumeroInterno;
            newFactura.NumRegImpositivo = oFactura.NumRegImpositivo;
            newFactura.Observaciones = oFactura.Observaciones;
            newFactura.OrdenCompraCliente = oFactura.OrdenCompraCliente;
            newFactura.IDPOS = IDsHelper.ReferenceNulleableID<Factura, Entities.POS>(oFactura, x => x.POS);
            if (cloneWithNavigations) newFactura.POS = oFactura.POS;
            newFactura.Redondeo = oFactura.Redondeo;
            newFactura.Recargo = oFactura.Recargo;
            newFactura.SerieInterna = oFactura.SerieInterna;
            // IDSucursal is resolved from the reference while IDSucursalFactura is copied as
            // stored, so the comparison in Validate gives the clone the same outcome as the
            // source.
            newFactura.IDSucursal = IDsHelper.ReferenceID<Factura, Entities.Sucursal>(oFactura, x => x.Sucursal);
            newFactura.ActiveForReplication = oFactura.ActiveForReplication;
            newFactura.IDSucursalFactura = oFactura.IDSucursalFactura;
            if (cloneWithNavigations) newFactura.Sucursal = oFactura.Sucursal;
            newFactura.Suspendida = oFactura.Suspendida;
            // Payment terms are rebuilt including their creation and modification audit fields,
            // with Moneda and TerminoPago copied as keys and, with navigations on, as objects.
            foreach (var terminos in oFactura.TerminosPago)
            {
                var oTerminos = new FacturaTerminoPago();
                oTerminos.Descripcion = terminos.Descripcion;
                oTerminos.Dato1 = terminos.Dato1;
                oTerminos.Dato2 = terminos.Dato2;
                oTerminos.Dato3 = terminos.Dato3;
                oTerminos.Dato4 = terminos.Dato4;
                oTerminos.Dato5 = terminos.Dato5;
                oTerminos.Dato6 = terminos.Dato6;
                oTerminos.FechaCreacion = terminos.FechaCreacion;
                oTerminos.FechaModificacion = terminos.FechaModificacion;
                oTerminos.IDMoneda = IDsHelper.ReferenceID<FacturaTerminoPago, Moneda>(terminos, x => x.Moneda);
                if (cloneWithNavigations) oTerminos.Moneda = terminos.Moneda;
                oTerminos.Monto = terminos.Monto;
                oTerminos.IDTerminoPago = IDsHelper.ReferenceID<FacturaTerminoPago, Entities.TerminoPago>(terminos, x => x.TerminoPago);
                if (cloneWithNavigations) oTerminos.TerminoPago = terminos.TerminoPago;
                oTerminos.UsrCreacion = terminos.UsrCreacion;
                oTerminos.UsrModificacion = terminos.UsrModificacion;
                oTerminos.ValorCotizacion = terminos.ValorCotizacion;
                newFactura.TerminosPago.Add(oTerminos);
            }
            newFactura.TeimpoOperativo = oFactura.TeimpoOperativo;
            newFactura.IDTipoDocumento = IDsHelper.ReferenceID<Factura, Entities.TipoDocumento>(oFactura, x => x.TipoDocumento);
            if (cloneWithNavigations) newFactura.TipoDocumento = oFactura.TipoDocumento;
            newFactura.TipoFactura = oFactura.TipoFactura;
            newFactura.TotalDescuentos = oFactura.TotalDescuentos;
            newFactura.TotalImpuestos = oFactura.TotalImpuestos;
            newFactura.TotalFinalIVAIncl = oFactura.TotalFinalIVAIncl;
            newFactura.TotalNeto = oFactura.TotalNeto;
            if (oFactura.ValeVendido != null)
            {
                // A sold voucher that is still new is cloned, so the copy gets a voucher of its
                // own; a saved one is shared by reference only with navigations on, and otherwise
                // the clone has no sold voucher.
                if (oFactura.ValeVendido.IsNewEntity())
                {
                    var oVale = oFactura.ValeVendido.Clone(cloneWithNavigations);
                    newFactura.ValeVendido = oVale;
                }
                else
                {
                    if (cloneWithNavigations) newFactura.ValeVendido = oFactura.ValeVendido;
                }
            }
            newFactura.IDVendedor = IDsHelper.ReferenceID<Factura, Entities.Usuario>(oFactura, x => x.Vendedor);
            if (cloneWithNavigations) newFactura.Vendedor = oFactura.Vendedor;
            newFactura.ValorCotizacion = oFactura.ValorCotizacion;
            newFactura.CotizacionUSD = oFactura.CotizacionUSD;
            newFactura.AutorizacionesPendientes = oFactura.AutorizacionesPendientes;
            foreach (var prom in oFactura.PromocionesAplicadas)
                newFactura.PromocionesAplicadas.Add(prom.Clone(cloneWithNavigations));

            return newFactura;
        }

        #endregion

        public string CanalVentaNombre
        {
            // Returns an empty string, not null, when no sales channel is loaded;
            // SucursalVentaNombre below has the same fallback.
            get { return this.CanalVenta == null ? "" : this.CanalVenta.Nombre; }
        }

        public string SucursalVentaNombre
        {
            get { return this.SucursalVenta != null ? this.SucursalVenta.Nombre : ""; }
        }

        /// <summary>
        /// Exposes the entity ID under the name Referencia.
        /// </summary>
        public long Referencia { get { return this.ID; } }
        
        public List<IFacturaMedioPago> IFacturaMediosPagoSinVales
        { get { return this.MediosPago.Where(x => x.TipoMPago != TipoMPago.Vale).Cast<IFacturaMedioPago>().ToList(); } }

        public List<IFacturaTerminoPago> IFacturaTerminosPagos
        { get { return this.TerminosPago.Cast<IFacturaTerminoPago>().ToList(); } }

        public string ClienteString
        {
            // Null when no client is loaded; otherwise the client's FullNombre, whatever its
            // subtype.
            get { return this.Cliente != null ? this.Cliente.FullNombre : null; }
        }

        public string ClienteNroDocumento
        {
            // These accessors read only retail clients, so for a wholesale client they return
            // null, just as they do with no client at all.
            get { return this.ClienteRetail != null ? this.ClienteRetail.DocumentoIdentidad : null; }
        }

        public string ClienteRetailApellido
        {
            get { return this.ClienteRetail != null ? this.ClienteRetail.Apellido : null; }
        }

        public Int64? ClienteIDTipoDocIdentidad
        {
            get { return this.ClienteRetail != null ? this.ClienteRetail.IDTipoDocIdentidad : (Int64?)null; }
        }

        public CondicionIVA TipoDocumentoCondicionIVA
        {
            // Falls back to Exento when no TipoDocumento is loaded; ClienteCondicionIVA below uses
            // the same fallback for any client that is not retail.
            get { return this.TipoDocumento != null ? this.TipoDocumento.CondicionIVA : CondicionIVA.Exento; }
        }

        public CondicionIVA ClienteCondicionIVA
        {
            get { return this.ClienteRetail != null ? this.ClienteRetail.CondicionIVA : CondicionIVA.Exento; }
        }

        public string SucursalNombre
        {
            // SucursalNombre, EmpresaNombre, NroRegImpositivoSucursal and
            // SucursalCodigoValidacionTC read through the reference with no null check, so
            // Sucursal or Empresa must be loaded before they are read.
            get { return this.Sucursal.Nombre; }
        }

        public string EmpresaNombre
        {
            get { return this.Empresa.Nombre; }
        }

        public string NroRegImpositivoSucursal
        {
            get { return this.Empresa.NroRegImpositivo; }
        }

        public string SucursalDireccion
        {
            // Guarded variant: an empty string without a Sucursal, otherwise the branch address
            // text through ToStringOrEmpty.
            get { return this.Sucursal == null ? "" : this.Sucursal.Direccion.ToStringOrEmpty(); }
        }

        public string SucursalNroRegistroImpositivo
        {
            // Reads the registration number from Empresa, not from Sucursal, and returns an empty
            // string when Empresa is not loaded.
            get { return this.Empresa == null ? "" : this.Empresa.NroRegImpositivo; }
        }

        public String SucursalCodigoValidacionTC
        {
            get { return this.Sucursal.CodigoValidacionTC; }
        }

        //TIP # 000524, faltaba nro teléfono en toda la impresión de Factura
        public String SucursalTelefonos
        {
            get { return this.Sucursal == null ? "" : this.Sucursal.Telefonos; }
        }

        #region Cajero Vendedor

        public long CajeroNumero
        {
            // Returns 0 when either the cashier or its Empleado is missing; CajeroNombre returns
            // null in the same cases.
            get { return Cajero != null && Cajero.Empleado != null ? Cajero.Empleado.NumeroEmpleado : 0; }
        }
        public string CajeroNombre
        {
            get { return Cajero != null && Cajero.Empleado != null ? Cajero.Empleado.FullNombre : null; }
        }

        public long VendedorNumero
        {
            // Unlike the cashier accessors, the seller number and name read Vendedor.Empleado with
            // no check, so both must be loaded.
            get { return this.Vendedor.Empleado.NumeroEmpleado; }
        }

        public string VendedorNombreUsuario
        {
            get { return this.Vendedor.Empleado.FullNombre; }
        }

        #endregion

        public int POSNumero
        {
            // POS must be loaded; there is no fallback value.
            get { return this.POS.Numero; }
        }

        public string SerieYNroPreimpreso
        {
            get
            {
                // Only the first form is used; with no forms the result is null.
                if (!this.Formularios.Any()) return null;
                return this.Formularios.First().SerieYNroPreimpreso;
            }
        }

        #region Vale Autogenerado

        public Boolean HasValeAutoGenerado
        {
            get { return this.ValeAutoGenerado != null; }
        }

        public string ValeAutogeneradoSimboloMoneda
        {
            get
            {
                // When a voucher exists, its Moneda must be loaded; without a voucher the symbol
                // is null.
                if (HasValeAutoGenerado)
                    return this.ValeAutoGenerado.Moneda.Simbolo;
                return null;
            }
        }

        public decimal ValeAutogeneradoMonto
        {
            get
            {
                if (HasValeAutoGenerado)
                    return this.ValeAutoGenerado.MontoIVAInc;
                return 0;
            }
        }

        #endregion Vale Autogenerado

        #region Vales Vendidos

        public Boolean HasValeVendido
        {
            get { return this.ValeVendido != null; }
        }

        public string ValeVendidoSimboloMoneda
        {
            get
            {
                if (HasValeVendido)
                    return this.ValeVendido.Moneda.Simbolo;
                return null;
            }
        }

        public decimal ValeVendidoMonto
        {
            get
            {
                if (HasValeVendido)
                    return this.ValeVendido.MontoIVAInc;
                return 0;
            }
        }
        
        public String ValeVendidoComentarios
        {
            get
            {
                if (this.ValeVendido != null)
                    return this.ValeVendido.Comentarios;
                return null;
            }
        }

        bool IFactura.HasMedioPagoVale
        {
            // Explicit IFactura member: true when any payment is a voucher payment.
            get { return this.MediosPago.Where(x => x.TipoMPago == TipoMPago.Vale).Any(); }
        }

        public long? ValeAutogeneradoID
        {
            // Reads the navigation, so it is null when no voucher object is loaded even if
            // IDValeAutoGenerado holds a key; ValeVendidoID works the same way.
            get { return ValeAutoGenerado == null ? (long?)null : this.ValeAutoGenerado.ID; }
        }

        public long? ValeVendidoID
        {
            get { return ValeVendido == null ? (long?)null : this.ValeVendido.ID; }
        }

        #endregion Vales Vendidos

        #region TarjetaFidelizacion
        public Boolean HasTarjetaFidelizacion
        {
            get { return this.FidelizacionCliente != null; }
        }

        public string TarjetaFidelizacionNombre
        {
            // The loyalty accessors read FidelizacionCliente with no null check, so
            // HasTarjetaFidelizacion is the test to make first; TarjetaFidelizacionNombre also
            // needs TarjetaFidelizacion loaded.
            get { return this.FidelizacionCliente.TarjetaFidelizacion.Nombre; }
        }

        public Decimal TarjetaFidelizacionPuntos
        {
            get { return this.FidelizacionCliente.Puntos; }
        }

        public DateTime? TarjetaFidelizacionVencimientoPuntos
        {
            get { return this.FidelizacionCliente.Vencimiento; }
        }

        public string ClienteDireccion
        {
            get { return this.Direccion; }
        }

        #endregion TarjetaFidelizacion

        #region ND / NC

        public string SerieYNumeroFacturaAnulacion
        {
            get
            {
                // Only the number decides: when NumeroFacturaAnulacion has a value, series and
                // number go to GetSerieYNumero even if the series is null; without a number the
                // result is an empty string.
                if (this.NumeroFacturaAnulacion.HasValue) return GetSerieYNumero(SerieFacturaAnulacion, this.NumeroFacturaAnulacion);
                return "";
            }
        }

        #endregion ND / NC

        #region Moneda

        public string MonedaCodigo
        {
            get { return this.Moneda != null ? this.Moneda.Codigo : null; }
        }

        public string MonedaNombre
        {
            get { return this.Moneda != null ? this.Moneda.Nombre : null; }
        }

        public string MonedaSimbolo
        {
            get { return this.Moneda != null ? this.Moneda.Simbolo : null; }
        }

        #endregion Moneda

        #region NuevoEticket

        public string FormaPago
        {
            // Same text as MediosPagoString.
            get { return MediosPagoString; }
        }

        public Int32 TipoDocCFE
        {
            // 0 when no CFEData is attached, otherwise its TipoCFE.
            get { return this.CFEData == null ? 0: this.CFEData.TipoCFE; }
        }

        public Boolean HasValeAutogeneradoOrMedioPago
        {
            get
            {
                return HasValeAutoGenerado || this.MediosPago.Any(x => x.TipoMPago == TipoMPago.Vale);
            }
        }

        public Decimal MontoMenosTotalNeto
        {
            get
            {
                // Difference between the stored Monto and TotalNeto; both are stored values and
                // nothing is recomputed from the lines.
                return Monto - TotalNeto;
            }
        }

        string IFactura.NroFacturaAnulacion
        {
            get
            {
                // Reads the loaded FacturaAnulacion, so it is null when only the key
                // IDFacturaAnulacion is set.
                if (FacturaAnulacion == null) return null;
                return FacturaAnulacion.SerieYNroInterno;
            }
        }

        #endregion NuevoEticket

        #region IFactura

        public decimal DescuentoUsuarioYPromoReglas
        {
            get
            {
                // Combines the user discount and the rule-promotion discount as successive
                // percentages: 10 and 20 give 28, not 30. Both are doubles converted to decimal
                // first.
                return MultipicarDescuentos((decimal)Descuento, (decimal)DescuentoPromoReglas);
            }
        }

        public decimal DtoTarjetas
        {
            get
            {
                // Expresses the card-promotion discount as a percentage of the amount before that
                // discount, taking the final total without Recargo and adding the discount back.
                // Final 900, Recargo 0 and discount 100 give 100 / 1000 * 100 = 10. A base of zero
                // or less returns 0 instead of dividing, and the result is rounded to 8 decimals.
                if ((TotalFinalIVAIncl - Recargo + DescuentoTotalPromoFinancierasIVAInc) > 0)
                    return Math.Round(DescuentoTotalPromoFinancierasIVAInc /
                    (TotalFinalIVAIncl - Recargo + DescuentoTotalPromoFinancierasIVAInc) * 100, 8);
                else
                    return 0;
            }
        }

        public decimal DescuentoUsuarioYPromoReglasYPromosFinancieras
        {
            get
            {
                // Stacks the card percentage on top of the user-plus-rules figure: 28 combined
                // with 10 gives 28 + 10 - 2.8 = 35.2.
                return MultipicarDescuentos(DescuentoUsuarioYPromoReglas, DtoTarjetas);
            }
        }

        double IFactura.DescuentoTotalPorcentajeSinConsiderarVales
        {
            // Same value as DescuentoUsuarioYPromoReglasYPromosFinancieras, converted to double
            // for the interface.
            get { return (double)DescuentoUsuarioYPromoReglasYPromosFinancieras; }
        }

        /// <summary>
        /// Combines two percentage discounts applied one after the other: each becomes a fraction
        /// and their overlap is subtracted once. 10 and 20 give (0.1 + 0.2 - 0.02) * 100 = 28. A 0
        /// leaves the other value unchanged, and 100 with anything gives 100.
        /// </summary>
        public static decimal MultipicarDescuentos(decimal desc1, decimal desc2)
        {
            decimal d1 = desc1 / 100;
            decimal d2 = desc2 / 100;
            return (d1 + d2 - d1 * d2) * 100;
        }

        public static decimal MultipicarDescuentos(decimal desc1, decimal desc2, decimal desc3)
        {
            // Folds the third discount onto the first two: 10, 20 and 50 give 28, then 28 + 50 -
            // 14 = 64.
            var suma12 = MultipicarDescuentos(desc1, desc2);
            return MultipicarDescuentos(suma12, desc3);
        }
        
        public decimal SumaPreciosLineasConDtoIvaInc
        {
            get
            {
                // Goes through LineasReales, so it includes vouchers and voucher payments and, as
                // a side effect, rewrites the vouchers' TotalLinea before adding.
                return LineasReales.SumIfAny(x => x.TotalLinea);
            }
        }

        public decimal SumaImporteLineasSinDtoSinIVA
        {
            get 
            {
                // Gross amount before discounts: unit price times quantity for every entry of
                // LineasReales, with the double quantity converted to decimal.
                return LineasReales.SumIfAny(x => x.PrecioUnitario * (decimal)x.Cantidad);
            }

        }

        /// <summary>
        /// Plain auto-property held only in memory: unlike the tracked properties it has no backing
        /// field, change recording or notification, and Clone does not copy it.
        /// </summary>
        public decimal DescuentoTotalPromoFinancierasSinIVA { get; set; }


        /// <summary>
        /// Tax for one rate. It sums TotalImpuesto over LineasReales at that rate, scales the sum
        /// by the invoice-wide percentage discount and, for the company's own rate, adds the tax
        /// share of Recargo and Redondeo. At 22%: line tax 220 with a 10% discount gives 198;
        /// Recargo 122 adds 0.22 * 122 / 1.22 = 22, so 220. The figure is rounded to
        /// CIFRAS_REDONDEO decimals.
        /// </summary>
        public decimal GetTotalIVA(decimal ptajeImpuesto)
        {
            var total = LineasReales.Where(x => x.Impuesto == ptajeImpuesto).SumIfAny(x => x.TotalImpuesto);

            decimal factorDescuento = total * (1 - (decimal)(this.DescuentoTotalPorcentaje / 100));

            decimal result = factorDescuento;

            // Recargo and Redondeo are taken as amounts with tax included, so only their tax part
            // is added: amount * rate / (1 + rate). This applies only when the requested rate
            // equals ImpuestoEmpresaTasa; other rates get no share of them.
            if (ptajeImpuesto == (decimal)ImpuestoEmpresaTasa && Recargo != 0)
                result += (ptajeImpuesto / 100) * Recargo / (1 + ptajeImpuesto / 100);

            if (ptajeImpuesto == (decimal)ImpuestoEmpresaTasa && Redondeo != 0)
                result += (ptajeImpuesto / 100) * Redondeo / (1 + ptajeImpuesto / 100);

            result = Math.Round(result, CIFRAS_REDONDEO);

            // When some entry of LineasReales has another rate, the computed figure is returned.
            // When every entry has this rate, the stored TotalImpuestos is returned instead, after
            // WindowExtensions.BreakIntoDebugger is called if the two differ by more than 0.5.
            if (LineasReales.Any(x => x.Impuesto != ptajeImpuesto))
            {
                // Chequear que las lineas que no están ligadas al IVA que el IVA solo sea un redondeo... si no no compensa
            }
            else
            {
                decimal dif = Math.Abs(result - TotalImpuestos);
                if (dif > 0.5M)
                    WindowExtensions.BreakIntoDebugger();

                result = TotalImpuestos;
            }
            
            return result;
        }

        /// <summary>
        /// Gravado
        /// </summary>
        public decimal MontoGravado
        {
            // Taxed base: the net total minus the base at rate 0. With TotalFinalSinIVA 1000 and a
            // 0% base of 200 it gives 800; when every entry is at 0%, GetTotalMontoGravado(0)
            // returns TotalFinalSinIVA itself and this gives 0.
            get { return this.TotalFinalSinIVA - GetTotalMontoGravado(0); }
        }


        /// <summary>
        /// Net base for one rate, mirroring GetTotalIVA: TotalLinea minus TotalImpuesto over
        /// LineasReales at that rate, scaled by the invoice discount, plus the net part of Recargo
        /// and Redondeo for the company rate. At 22%: net 1000 with a 10% discount gives 900;
        /// Recargo 122 adds 122 / 1.22 = 100, so 1000, rounded to CIFRAS_REDONDEO decimals.
        /// </summary>
        public decimal GetTotalMontoGravado(decimal ptajeImpuesto)
        {

            var total = LineasReales.Where(x => x.Impuesto == ptajeImpuesto).SumIfAny(x => x.TotalLinea - x.TotalImpuesto);

            decimal factorDescuento = total * (1 - (decimal)(this.DescuentoTotalPorcentaje / 100));

            decimal result = factorDescuento;

            if (ptajeImpuesto == (decimal)ImpuestoEmpresaTasa && Recargo != 0)
                result += Recargo / (1 + ptajeImpuesto / 100);

            if (ptajeImpuesto == (decimal)ImpuestoEmpresaTasa && Redondeo != 0)
                result += Redondeo/(1+ptajeImpuesto/100);

            result = Math.Round(result, CIFRAS_REDONDEO);

            // With mixed rates the computed base is returned; with every entry at this rate the
            // stored TotalFinalSinIVA is returned, after comparing the computed base with its
            // absolute value and calling WindowExtensions.BreakIntoDebugger on a gap above 0.5.
            if (LineasReales.Any(x => x.Impuesto != ptajeImpuesto))
            {
                // Chequear que las lineas que no están ligadas al IVA que el IVA solo sea un redondeo... si no no compensa
            }
            else
            {
                decimal dif = Math.Abs(result - Math.Abs(this.TotalFinalSinIVA));
                if (dif > 0.5M)
                    WindowExtensions.BreakIntoDebugger();


                result = this.TotalFinalSinIVA;
            }

            return result;
        }


        /// <summary>
        /// Returns the first voucher payment whose voucher is marked Utilizado and has no
        /// FacturaMedioPagoUso, or null when none matches. Each voucher payment must have its Vale
        /// loaded, since it is read without a null check.
        /// </summary>
        public FacturaMedioPago GetMedioPagoValeManual()
        {
            foreach (var mp in this.MediosPago)
            {
                if (mp.TipoMPago == TipoMPago.Vale)
                {
                    if (mp.Vale.Utilizado && mp.Vale.FacturaMedioPagoUso == null) //vale manual
                        return mp;
                }
            }
            return null;
        }

        public decimal GetTotalRecargoAbsEmpresa()
        {
            // Adds the company interest amount over the payments that carry one; payments with a
            // null amount are filtered out before summing.
            return MediosPago.Where(x => x.TarjetaCreditoMontoAbsInteresEmpresa.HasValue).SumIfAny(x => x.TarjetaCreditoMontoAbsInteresEmpresa.Value);
        }

        public decimal GetTotalInteresesPlanesPago()
        {
            // Same as GetTotalRecargoAbsEmpresa but over TarjetaCreditoMontoInteres.
            return MediosPago.Where(x => x.TarjetaCreditoMontoInteres.HasValue).SumIfAny(x => x.TarjetaCreditoMontoInteres.Value);
        }

        #endregion

        public string InvoiceNumber
        {
            // InvoiceNumber and SerieNumero both expose SerieYNroInterno for the interfaces.
            get { return SerieYNroInterno; }
        }

        public string SerieNumero { get { return SerieYNroInterno; } }

        /// <summary>
        /// Generic key lookup for any reference of this invoice, delegated to GetReferenceEntityID.
        /// </summary>
        public EntityID<T> ReferenceID<T>(Expression<Func<Factura, T>> property) where T : ISTEntity { return this.GetReferenceEntityID(property); }

        public string BranchID
        {
            get { return Sucursal!=null ? Sucursal.Codigo : null; }
        }

        public string SellerID
        {
            // Prefers the seller's employee NombreApellido, falls back to the user's NombreUsuario
            // when there is no Empleado, and returns null without a seller.
            get { return Vendedor!=null? (Vendedor.Empleado != null ? Vendedor.Empleado.NombreApellido : Vendedor.NombreUsuario) : null; }
        }

        public List<IInvoiceArticle> Articles
        {
            // Only Lineas are exposed as articles; the vouchers and voucher payments of
            // LineasReales are not.
            get { return this.Lineas.Cast<IInvoiceArticle>().ToList(); }
        }

        public string Client
        {
            get { return Cliente != null ? Cliente.FullNombre : null; }
        }

        public DateTime Date
        {
            get { return this.FechaDocumento; }
        }

        public decimal Total
        {
            get { return this.TotalFinalIVAIncl; }
        }

        public string ClienteTipoDocIdentidad
        {
            get { return ClienteRetail != null && ClienteRetail.TipoDocIdentidad != null ? ClienteRetail.TipoDocIdentidad.Nombre : null; }
        }

        #region Propiedades Externas

        /// <summary>
        /// External properties keyed by name; the dictionary stays null until the first
        /// AddPropiedadExterna or an assignment to Properties, and Clone does not copy it.
        /// </summary>
        private Dictionary<String, object> _properties;
        public Dictionary<String, object> Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }

        public List<PropiedadExternaFactura> PropiedadesFactura
        {
            // Returns null, not an empty list, when nothing was added. Each stored value is cast
            // to PropiedadExternaFactura, so a value of another type placed through the Properties
            // setter makes this throw InvalidCastException.
            get { return _properties == null ? null : _properties.Values.Cast<PropiedadExternaFactura>().ToList(); }
        }

        public void AddPropiedadExterna(PropiedadExternaFactura prop)
        {
            // The dictionary is created on first use with room for 10 entries; a second property
            // with the same Key is rejected with a BusinessException rather than replacing the
            // first.
            if (_properties == null) _properties = new Dictionary<string, object>(10);
            string key = prop.Key;
            if (!_properties.ContainsKey(key)) _properties.Add(key, prop);
            else
                throw new BusinessException("Propiedad " + key + " ya agregada", ExceptionType.Message);
        }

        public void RemovePropiedadExterna(String key)
        {
            // Removing from an invoice that never had external properties returns quietly, while a
            // missing key in an existing dictionary throws.
            if (_properties == null) return;
            if (_properties.ContainsKey(key)) _properties.Remove(key);
            else
                throw new BusinessException("Propiedad " + key + " no encontrada", ExceptionType.Message);
        }

        public PropiedadExternaFactura ValorPropiedadExterna(String nombreSistema, String nombrePropiedad)
        {
            if (_properties == null) return null;
            // The key is built as system name, a dot and property name, so only entries whose Key
            // has that form are found; a missing entry, or one of another type, yields null.
            String key = nombreSistema + "." + nombrePropiedad;
            if (_properties.ContainsKey(key)) return _properties[key] as PropiedadExternaFactura;
            else
                return null;

        }
        #endregion Propiedades Externas

        #region PromocionesCommons

        public List<FacturaMedioPago> MediosPagoTarjeta
        {
            // Same filter as GetMediosPagoTarjeta, exposed as a property.
            get { return this.MediosPago.Where(x => x.TipoMPago == TipoMPago.CreditCard).ToList(); }
        }
        public List<FacturaMedioPago> MediosPagoSinVale
        {
            // Non-voucher payments as FacturaMedioPago objects; SumaPagosConCotizacion adds over
            // this list.
            get { return this.MediosPago.Where(x => x.TipoMPago != TipoMPago.Vale).ToList(); }
        }

        /// <summary>
        /// Sum of a rule expression over the lines that meet a rule condition: for each entry of
        /// LineasReales it builds a rule context for this invoice, evaluates condicionLineas and,
        /// on a match, evaluates propiedadASumar and adds it. Walking LineasReales makes vouchers
        /// and voucher payments candidates too.
        /// </summary>
        public decimal SumaLineas(NodoArbol propiedadASumar, NodoArbol condicionLineas)
        {
            decimal total = 0;
            foreach (var line in LineasReales)
            {
                // A new context per line keeps one line's values out of the next evaluation, and
                // the line is set under both Line and Linea so conditions written with either name
                // find it.
                ContenedorObjetos coMontoFactura = ProcesadorReglas.getInstance().CreateContenedorObjetos(this);
                coMontoFactura.setProperty("Line",line);
                coMontoFactura.setProperty("Linea",line);
                var excecutorCond = new NodoArbolExcecutor(condicionLineas, coMontoFactura );
                if (excecutorCond.Excecute())
                {
                    var excecutor = new NodoArbolExcecutor(propiedadASumar, coMontoFactura);
                    // The value goes through ToString and Decimal.Parse with the current culture,
                    // so a null or non-numeric result throws instead of being skipped.
                    decimal mt = Decimal.Parse(excecutor.GetValorNodoNoPrincipal().ToString());
                    total += mt;
                    
                }
            }
            return total;
        }


        /// <summary>
        /// Same per-line context as SumaLineas, but it returns true at the first line that meets
        /// the condition and false when none does, including when LineasReales is empty.
        /// </summary>
        public bool ExisteArticulo(NodoArbol condicionLineas)
        {
            foreach (var line in LineasReales)
            {
                ContenedorObjetos coMontoFactura = ProcesadorReglas.getInstance().CreateContenedorObjetos(this);
                coMontoFactura.setProperty("Line", line);
                coMontoFactura.setProperty("Linea", line);
                var excecutorCond = new NodoArbolExcecutor(condicionLineas, coMontoFactura);

                if (excecutorCond.Excecute())
                {
                    return true;
                }
            }
            return false;
        }

       

        public void RemoveAllPromociones(TipoPromocionComision tipoPromocionComision)
        {
            // The matches are copied with ToList before removing, since removing while enumerating
            // PromocionesAplicadas itself would fail; each Remove fires FixupPromocionesAplicadas,
            // which detaches the promotion from this invoice.
            var toremove = PromocionesAplicadas.Where(x => x.GetTipoPromocionComision() == tipoPromocionComision).ToList();
            foreach (var x in toremove)
                PromocionesAplicadas.Remove(x);
            toremove = null;
        }

        #endregion PromocionesCommons

        //Para editor de reglas (Rule Editor)
        public decimal TotalFinalIVAIncConSigno
        {
            get
            {
                // Return documents (TipoDocumentoEsDevolucion) give the total a negative sign;
                // with no TipoDocumento the sign stays positive.
                return TotalFinalIVAIncl * (TipoDocumentoEsDevolucion ? -1 : 1);
            }
        }

        public decimal SumaPagosConCotizacion
        {
            get
            {
                // Converts each payment and term to the invoice scale by multiplying its amount by
                // its own rate, leaving voucher payments out. Cash 60 at rate 1 plus 1 unit at
                // 39.5 gives 99.5.
                var sum = MediosPagoSinVale.Sum(x => x.Monto * x.ValorCotizacion);
                sum += TerminosPago.Sum(x => x.Monto * x.ValorCotizacion);
                return sum;
            }
        }

        public Boolean SumPagosIgualTotalFinal
        {
            // Balance test used by Validate: converted payments and TotalFinalIVAIncl times the
            // invoice rate must differ by less than 0.8. A total of 100 at rate 1 with payments of
            // 99.5 passes (gap 0.5); 99.1 fails (gap 0.9).
            get { return Math.Abs(this.SumaPagosConCotizacion - TotalFinalIVAIncl*this.ValorCotizacion) < 0.8M; }
        }

        public void AddObservaciones(string txt)
        {
            // Blank text is ignored; otherwise the text replaces blank Observaciones or is
            // appended on a new line, so repeated calls build a multi-line note.
            if (StringUtils.IsNullOrWhiteSpace(txt)) return;
            if (StringUtils.IsNullOrWhiteSpace(this.Observaciones))
                this.Observaciones = txt;
            else
                this.Observaciones = this.Observaciones + Environment.NewLine + txt;
        }

        public string MediosPagoString
        {
            get
            {
                // Payment description for printing. When every payment is Monedero, the Monedero
                // label is printed; a single card payment prints card name and installments, a
                // single cash payment its description, and any other single payment its type
                // label. Several payments lead to a voucher label or one of two combined labels
                // depending on whether vouchers are present.
                if (this.MediosPago.Any())
                {
                    if (MediosPago.All(x => x.TipoMPago == TipoMPago.Monedero))
                        return ((MileLio.Commons.Utils.EnumLabelConverter)new MileLio.Commons.Utils.TipoMPagoLabelConverter()).Convert(TipoMPago.Monedero, null, null, null).ToString();
                    else if (MediosPago.Count() == 1)
                    {
                        var mpago = MediosPago.First();
                        if (mpago.TipoMPago == TipoMPago.CreditCard) return mpago.TarjetaCreditoNombre + " " + mpago.TarjetaCreditoCuotas.ToString();
                        else if (mpago.TipoMPago == TipoMPago.Cash) return mpago.TipoMedioPagoDesc;
                        else return ((MileLio.Commons.Utils.EnumLabelConverter)new MileLio.Commons.Utils.TipoMPagoLabelConverter()).Convert(mpago.TipoMedioPago, null, null, null).ToString();
                    }
                    else if(MediosPago.Where(x=> this.Monto > 0.5M).All(x => x.TipoMPago == TipoMPago.Vale))
                        return ((MileLio.Commons.Utils.EnumLabelConverter)new MileLio.Commons.Utils.TipoMPagoLabelConverter()).Convert(TipoMPago.Vale, null, null, null).ToString();
                    else if (MediosPago.Select(x => x.TipoMPago).Distinct().Any(x => x == TipoMPago.Vale))
                        return EntitiesFields.Factura_MedioPagoCombinadoVale;
                    else
                        return EntitiesFields.Factura_MedioPagoCombinado;
                }
                else if (this.TerminosPago.Any())
                {
                    // With no payments, the names of the payment terms are passed to Flatten with
                    // a comma separator, so each term's TerminoPago must be loaded; no payments
                    // and no terms give an empty string.
                    return this.TerminosPago.Select(x => x.TerminoPago.Nombre).Flatten(", ");
                }

                return "";
            }
        }

        /// <summary>
        /// In-memory start time of the invoice, copied by Clone but without change tracking.
        /// </summary>
        public DateTime? ComienzoFactura { get; set; }

        public decimal TotalPagoVales
        {
            get
            {
                // Sum of the voucher payment amounts only, the part SumaPagosConCotizacion leaves
                // out.
                return this.MediosPago.Where(x => x.TipoMPago == TipoMPago.Vale).SumIfAny(x => x.Monto);
            }
        }

        /// <summary>
        /// Starts true, so when the constructor assigns true to ActiveForReplication the setter
        /// finds an equal value and neither records an original value nor raises a notification.
        /// </summary>
        private bool _activeForReplication = true;

        #region Propiedades no persistidas en base

        /// <summary>
        /// Not persisted; the constructor creates it empty, and Clone hands the same list object to
        /// the copy instead of a new one.
        /// </summary>
        public List<Autorizacion> AutorizacionesPendientes { get; set; }

        public string TipoDocumentoNombre
        {
            get { return this.TipoDocumento == null ? null : this.TipoDocumento.Nombre; }
        }

        public bool TipoDocumentoEsManual
        {
            get { return this.TipoDocumento == null ? false : this.TipoDocumento.Manual; }
        }

        public bool TipoDocumentoEsDevolucion
        {
            // False when no TipoDocumento is loaded, which keeps TotalFinalIVAIncConSigno
            // positive.
            get { return this.TipoDocumento == null ? false : this.TipoDocumento.EsDevolucion; }
        }

        public ModoTipoDocumento TipoDocumentoModo
        {
            // Normal when no TipoDocumento is loaded.
            get { return this.TipoDocumento == null ? ModoTipoDocumento.Normal : this.TipoDocumento.Modo; }
        }
        

        #endregion Propiedades no persistidas en base

        /// <summary>
        /// Sets the defaults a new invoice needs: a points factor of 1 instead of the field's 0, an
        /// empty list for pending authorizations, and replication turned on.
        /// </summary>
        public Factura()
        {
            this.FactorPuntosGeneradosPromociones = 1;
            this.AutorizacionesPendientes = new List<Autorizacion>();
            this.ActiveForReplication = true;
        }

        public long ImpuestoEmpresaID
        { get { return this.Empresa != null ? this.Empresa.IDImpuestoIVA : 0; } }

        public Double ImpuestoEmpresaTasa
        { get { return this.Empresa != null && this.Empresa.ImpuestoIVA != null ? this.Empresa.ImpuestoIVA.Tasa : 0.0; } }

        /// <summary>
        /// Turns ComisionVendedorColor into a brush. Three semicolon-separated parts give RGB, as
        /// in 255;0;0 for red, and four give ARGB, as in 128;0;0;255. Anything else, including null
        /// or blank, gives black, and a part that is not a number from 0 to 255 makes byte.Parse
        /// throw.
        /// </summary>
        public Brush ComisionVendedorColorReal
        {
            get
            {
                if (!StringUtils.IsNullOrWhiteSpace(ComisionVendedorColor))
                {
                    // RemoveEmptyEntries drops the empty pieces left by a trailing or doubled
                    // semicolon, so 255;0;0; still counts as three parts.
                    var rgb = ComisionVendedorColor.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                    if (rgb.Length == 3)
                        return new SolidColorBrush(Color.FromRgb(byte.Parse(rgb[0]), byte.Parse(rgb[1]), byte.Parse(rgb[2])));
                    if (rgb.Length == 4)
                        return new SolidColorBrush(Color.FromArgb(byte.Parse(rgb[0]), byte.Parse(rgb[1]), byte.Parse(rgb[2]), byte.Parse(rgb[3])));
                }
                return Brushes.Black;
            }
        }

    }
}
