/*
 * Adds the hand-written half of the purchase or return invoice entity: read-only derived values,
 * the views the invoice interfaces expose, validation before saving, and a factory that builds a
 * purchase invoice from a sale invoice. The derived properties only read the stored fields and
 * child collections from the generated half, so they reflect whatever those hold at the moment of
 * the call. CreateFromFacturaVenta copies the header first, then converts each form, payment, line
 * and due date through the private converters, each of which links the new child back to the new
 * invoice; the caller's parameters are applied last and override copied values. Validate
 * normalises text, recomputes the combined discount, checks required references and ranges, and
 * requires payments and due dates to match the final total within one unit.
 */
#pragma warning disable 1591

namespace MileLio.Entities {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Data.Objects.DataClasses;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Runtime.Serialization;
    using MileLio.Commons;
    using MileLio.Commons.Exceptions.Validation;
    using MileLio.Commons.Interfaces;
    using MileLio.Commons.Utils;
    using Brilania.PromocionesCommons.Interfaces;
    using MileLio.Entities.PresentationModelDefinitions;

    /// <summary>
    /// Define una factura de compra o devolución 
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(ArqueoCaja))]
    [KnownType(typeof(Cliente))]
    [KnownType(typeof(Documento))]
    [KnownType(typeof(FacturaCompraLinea))]
    [KnownType(typeof(FacturaCompraMedioPago))]
    [KnownType(typeof(FacturaCompraVencimiento))]
    [KnownType(typeof(Orden))]
    [KnownType(typeof(Proveedor))]
    [KnownType(typeof(Sucursal))]
    [KnownType(typeof(TerminoPago))]
    [KnownType(typeof(Usuario))]
    [KnownType(typeof(Costo))]
    [KnownType(typeof(ChequeRecibido))]
    [KnownType(typeof(OrdenEntregaParcial))]
    public partial class FacturaCompra : Documento, ISTEntity, IFactura, IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity
    {
        /// <summary>
        /// Nombre del Tipo de Documento que determina la condición de IVA del cliente
        /// </summary>
        public string ClienteTipoDocIdentidad
        {
            get
            {
                // Returns null when there is no client, when the client is not a retail client, or
                // when the retail client has no identity document type.
                if (ClienteRetail != null && ClienteRetail.TipoDocIdentidad != null)
                        return ClienteRetail.TipoDocIdentidad.Nombre;
                return null;
            }
        }
        /// <summary>
        /// True sí el tipo de documento es de devolución.
        /// </summary>
        public bool TipoDocumentoEsDevolucion
        {
            // A missing document type is treated as not a return, so TotalFinalIVAIncConSigno
            // keeps a positive sign in that case.
            get { return TipoDocumento == null ? false : TipoDocumento.EsDevolucion; }
        }

        /// <summary>
        /// Clase sino null.
        /// </summary>
        public ClienteRetail ClienteRetail
        {
            // The as-cast already yields null for any client that is not a ClienteRetail, so
            // wholesale clients also give null here.
            get { return Cliente == null ? null : Cliente as ClienteRetail;}
        }

        /// <summary>
        /// Clase sino null.
        /// </summary>
        public ClienteMayorista ClienteMayorista
        {
            // Gives null for retail clients and for no client, because the as-cast fails or the
            // source is null.
            get { return Cliente == null ? null : Cliente as ClienteMayorista; }
        }

        /// <summary>
        /// LINQ Sum over line quantities; an invoice with no lines gives 0.
        /// </summary>
        public double CantArticulos { get { return Lineas.Sum(x => x.Cantidad); } }

        public decimal SumaArticulos
        {
            get
            {
                // Accumulates each line's stored TotalLinea in decimal; no lines gives 0, and the
                // line totals are not recomputed here.
                decimal suma = 0;
                foreach (FacturaCompraLinea line in this.Lineas)
                {
                    suma += line.TotalLinea;
                }
                return suma;
            }
        }

        public double TotalArticulos
        {
            get
            {
                // Accumulates line quantities as double, so fractional quantities such as 1.5 kg
                // are kept; no lines gives 0.
                double suma = 0;
                foreach (FacturaCompraLinea line in this.Lineas)
                {
                    suma += line.Cantidad;
                }
                return suma;
            }
        }

        /// <summary>
        /// Devuelve el código de la moneda o null.
        /// </summary>
        public string MonedaCodigo
        {
            get { return Moneda != null ? Moneda.Codigo : null; }
        }

        /// <summary>
        /// Devuelve el nombre de la moneda o null.
        /// </summary>
        public string MonedaNombre
        {
            get { return Moneda != null ? Moneda.Nombre : null; }
        }

        /// <summary>
        /// Devuelve el símbolo de la moneda o null.
        /// </summary>
        public string MonedaSimbolo
        {
            get { return Moneda != null ? Moneda.Simbolo : null; }
        }

        /// <summary>
        /// Devuelve la cantidad de líneas.
        /// </summary>
        public override int CantLineas
        {
            // Counts lines in the tracked collection, including lines added but not yet saved.
            get { return this.Lineas.Count; }
        }

        /// <summary>
        /// Suma (const) el total de las líneas (TotalLinea=PrecioNeto*Cantidad) con descuento con IVA incluido.
        /// </summary>
        public decimal SumaPreciosLineasConDtoIvaInc
        {
            // Relies on the SumIfAny helper over each line's stored TotalLinea, so line totals
            // must already be calculated.
            get { return Lineas.SumIfAny(x => x.TotalLinea); }
        }

        /// <summary>
        /// Suma (const) el total de las líneas (PrecioUltimaCompra*Cantidad) sin descuento y sin IVA.
        /// </summary>
        public decimal SumaImporteLineasSinDtoSinIVA
        {
            // Per line multiplies PrecioUnitario by Cantidad cast from double to decimal: price
            // 12.50 with quantity 3 adds 37.50.
            get { return Lineas.SumIfAny(x => x.PrecioUnitario * (decimal)x.Cantidad); }
        }

        /// <summary>
        /// Obtiene el importe gravado (libre de IVA) afectado por el descuento total.
        /// </summary>
        public decimal MontoGravado
        {
            // Net amount is total minus taxes: a total of 1220 with 220 in taxes gives 1000.
            get { return this.TotalFinalIvaIncl - this.TotalImpuestos; }
        }

        /// <summary>
        /// Porsentaje de descuentos totales aplicados.
        /// </summary>
        public decimal DescuentoTotalPorcentaje
        {
            // PtajeTotalDto is recomputed by Validate from the three discounts, so before Validate
            // runs this returns whatever value was last stored.
            get { return (decimal)this.PtajeTotalDto; }
        }

        /// <summary>
        /// Devuelve el Total Final sin redondear, si es negativo el valor es absoluto.
        /// </summary>
        public decimal TotalSinRedondear
        {
            // Subtracts the stored rounding: total 100.00 with Redondeo 0.30 gives 99.70, and a
            // negative Redondeo raises the result.
            get { return TotalFinalIvaIncl - Redondeo; }
        }

        /// <summary>
        /// Valor del TotalFinalIVAInc pero con suyo negativo en caso de que el tipo de documento es de devolución.
        /// </summary>
        public decimal TotalFinalIVAIncConSigno
        {
            // A return multiplies by -1, so a total of 500 is reported as -500; any other document
            // type keeps 500.
            get { return TotalFinalIvaIncl * (TipoDocumentoEsDevolucion ? -1 : 1); }
        }

        #region IInvoice Gestión de Reglas

        /// <summary>
        /// Devuelve el InvoiceNumber (SerieYNroInterno)
        /// </summary>
        public string InvoiceNumber
        {
            get { return SerieYNroInterno; }
        }

        /// <summary>
        /// Devuelve el BranchID (Codigo de la Sucursal)
        /// </summary>
        public string BranchID
        {
            // Null when no Sucursal object is loaded, even if IDSucursal holds a key.
            get { return this.Sucursal != null ? this.Sucursal.Codigo : null; }
        }

        /// <summary>
        /// Devuelve la lista de artículos
        /// </summary>
        public List<IInvoiceArticle> Articles
        {
            // Builds a new list on each read, so adding or removing items in it does not change
            // Lineas.
            get { return Lineas.Cast<IInvoiceArticle>().ToList(); }
        }

        /// <summary>
        /// Devuelve el FullName del cliente
        /// </summary>
        public string Client
        {
            // Null when no Cliente object is loaded, even if IDCliente holds a key.
            get { return Cliente != null ? Cliente.FullNombre : null; }
        }

        /// <summary>
        /// Devuelve la FechaDocumento
        /// </summary>
        public DateTime Date
        {
            get { return FechaDocumento; }
        }

        /// <summary>
        /// Valida la factura de compra.
        /// </summary>
        public override void Validate()
        {
            // Base validation runs first, then this method normalises fields and checks
            // invoice-specific rules.
            base.Validate();

            // Text fields are cleaned before the emptiness checks below, so whitespace-only values
            // can be turned into null afterwards.
            Observaciones = Observaciones.TrimOrEmpty().FixTildesInvertidos();
            EmisorNumRegImpositivo = EmisorNumRegImpositivo.TrimOrEmpty().FixTildesInvertidos();
            EmisorEmpresa = EmisorEmpresa.TrimOrEmpty().FixTildesInvertidos();
            EmisorDireccion = EmisorDireccion.TrimOrEmpty().FixTildesInvertidos();

            // The three cascaded discounts are combined by Factura.MultipicarDescuentos on every
            // validation, so any previously stored PtajeTotalDto is replaced here.
            PtajeTotalDto = (double)Factura.MultipicarDescuentos((decimal)Descuento1, (decimal)Descuento2, (decimal)Descuento3);
            // Blank issuer company and tax number are stored as null rather than as empty strings.
            if (EmisorEmpresa.IsNullOrWhiteSpace())
                EmisorEmpresa = null;
            if (EmisorNumRegImpositivo.IsNullOrWhiteSpace())
                EmisorNumRegImpositivo = null;
            // With no imputation branch set, the branch defaults to the document's own branch; the
            // next check then throws a programming error for any imputation branch that differs
            // from Sucursal.
            if (this.IDSucursalImputacion == 0 || this.SucursalImputacion == null)
                IDSucursalImputacion = IDsHelper.ReferenceID<FacturaCompra, Sucursal>(this, x => x.Sucursal);
            if (this.IDSucursalImputacion != IDsHelper.ReferenceID<FacturaCompra, Sucursal>(this, x => x.Sucursal))
                throw new Commons.Exceptions.ErrorDeProgramacionException("El IDSucursalFactura es distinto a la Sucursal real del Documento");

            // Each required reference passes when either its ID is non-zero or its navigation
            // object is present.
            if (this.IDMoneda == 0 && this.Moneda == null)
                throw new InvalidPropertyValueException(this, "Moneda");
            if (this.IDUsuarioCajero == 0 && this.Cajero == null)
                throw new InvalidPropertyValueException(this, "Cajero");
            if (this.IDPOS == 0 && this.POS == null)
                throw new InvalidPropertyValueException(this, "POS");
            // Each cascaded discount must lie in 0..100 inclusive; for example 100.5 throws with
            // the offending value and the range in the message.
            if (this.Descuento1 < 0.00 || this.Descuento1 > 100.00)
                throw new InvalidPropertyValueException(this, "Descuento", this.Descuento1, "[0..100]");
            if (this.Descuento2 < 0.00 || this.Descuento2 > 100.00)
                throw new InvalidPropertyValueException(this, "Descuento", this.Descuento2, "[0..100]");
            if (this.Descuento3 < 0.00 || this.Descuento3 > 100.00)
                throw new InvalidPropertyValueException(this, "Descuento", this.Descuento3, "[0..100]");
            // A tax registration number without an issuer company name is rejected; a name without
            // a number is allowed.
            if (!string.IsNullOrEmpty(EmisorNumRegImpositivo) && string.IsNullOrEmpty(EmisorEmpresa))
                throw new InvalidPropertyValueException(this, "EmisorEmpresa");
            // A second POS check on the ID that IDsHelper resolves from the POS reference; a null
            // result is rejected.
            var POSid = IDsHelper.ReferenceNulleableID<FacturaCompra, POS>(this, x => x.POS);
            if (POSid == null)
                throw new InvalidPropertyValueException(this, "POS");
            // Payments are compared only when there are both lines and payments. Each payment is
            // converted by its own rate and compared with the total times the invoice rate; a gap
            // over 1 throws. Example: total 100 at rate 1 with payments 60 and 40.5 at rate 1 sums
            // to 100.5, within tolerance.
            if (Lineas.Count != 0 && MediosPago.Count != 0)
            {
                decimal medios = 0;
                // A zero invoice rate is replaced by 1 before the comparison, and the replacement
                // stays stored on the entity.
                if (this.ValorCotizacion == decimal.Zero)
                {
                    this.ValorCotizacion = decimal.One;
                }
                if (MediosPago.Count > 0)
                    medios = MediosPago.Sum(x => x.Monto * x.ValorCotizacion);
                if (System.Math.Abs(medios - (TotalFinalIvaIncl * ValorCotizacion)) > 1)
                {
                  throw new InvalidPropertyValueException(this, "SumaMediosPago", medios, "TotalFinal = " + TotalFinalIvaIncl);
                }
            }
            // Due dates are summed in the invoice currency without any rate conversion and must be
            // within 1 of the final total; with no lines or no due dates nothing is checked.
            if (Lineas.Count != 0 && Vencimientos.Count != 0)
            {
                decimal pagos = 0;
                if (Vencimientos.Count > 0)
                    pagos += Vencimientos.Sum(x => x.Monto);
                if (Math.Abs(pagos - TotalFinalIvaIncl) > 1)
                {
                    throw new InvalidPropertyValueException(this, "SumanVencimientos", pagos, "TotalFinal = " + TotalFinalIvaIncl);
                }
            }

        }


        /// <summary>
        /// Obtiene la lista de UniqueConstraint para evitar repeticiones.
        /// </summary>
        /// <returns>La lista de UniqueConstraints definidos.</returns>
        public override List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // A single constraint: supplier ID, internal series and internal number together must
            // not repeat; the first constructor argument is passed as null.
            var uniqueContraints = new List<UniqueConstraint>();
            uniqueContraints.Add(new UniqueConstraint<FacturaCompra>(null, f => f.IDProveedor,
                                                                           f => f.SerieInterna,
                                                                           f => f.NumeroInterno));
            return uniqueContraints;
        }
        #endregion

        #region métodos de creación
        /// <summary>
        /// Crean una nueva Factura Compra desde una Factura Venta
        /// </summary>
        /// <param name="fOriginal">Fsactura Original</param>
        /// <param name="parametro">Información del Presentation Model</param>
        /// <param name="transferirNavegaciones">indica si se copian todas las entidades relacionadas a la Factura Original</param>
        /// <returns></returns>
        public static FacturaCompra CreateFromFacturaVenta(Factura fOriginal, FacturaCompraParams parametro, bool transferirNavegaciones = false)
        {
            // The new purchase invoice reuses the sale invoice's IDDocumento; reference keys are
            // always copied, while the navigation objects themselves are shared only when
            // transferirNavegaciones is true.
            FacturaCompra fCompra = new FacturaCompra
            {
                IDDocumento = fOriginal.IDDocumento,
                
                IDArqueoApertura = IDsHelper.ReferenceID<Factura, ArqueoCaja>(fOriginal, f1 => f1.ArqueoApertura),
                IDUsuarioCajero = IDsHelper.ReferenceID<Factura, Usuario>(fOriginal, f1 => f1.Cajero)
            };
            if (transferirNavegaciones)
            {
                fCompra.Cajero = fOriginal.Cajero;
            } 
            fCompra.IDCliente = IDsHelper.ReferenceNulleableID<Factura, Cliente>(fOriginal, f1 => f1.Cliente);
            if (transferirNavegaciones)
            {
                fCompra.Cliente = fOriginal.Cliente;
            } 
            fCompra.Dato1 = fOriginal.Dato1;
            fCompra.Dato2 = fOriginal.Dato2;
            fCompra.Dato3 = fOriginal.Dato3;
            fCompra.Dato4 = fOriginal.Dato4;
            fCompra.Dato5 = fOriginal.Dato5;
            fCompra.Dato6 = fOriginal.Dato6;
            // These sale discounts are overwritten further down by the discounts from parametro.
            fCompra.Descuento1 = fOriginal.Descuento;
            fCompra.Descuento2 = fOriginal.DescuentoPromoReglas;
            fCompra.IDEmpresa = IDsHelper.ReferenceID<Factura, Empresa>(fOriginal, f1 => f1.Empresa);
            if (transferirNavegaciones)
            {
                fCompra.Empresa = fOriginal.Empresa;
            } 
            fCompra.FechaDocumento = fOriginal.FechaDocumento;
            fCompra.FechaImpresion = fOriginal.FechaImpresion;
            fCompra.FechaVencimiento = fOriginal.FechaVencimiento;
            fCompra.IDImpuestoIVA = IDsHelper.ReferenceNulleableID<Factura, Impuesto>(fOriginal, f1 => f1.ImpuestoIVA);
            if (transferirNavegaciones)
            {
                fCompra.ImpuestoIVA = fOriginal.ImpuestoIVA;
            } 
            fCompra.IDMoneda = IDsHelper.ReferenceNulleableID<Factura, Moneda>(fOriginal, f1 => f1.Moneda);
            if (transferirNavegaciones)
            {
                fCompra.Moneda = fOriginal.Moneda;
            } 
            fCompra.Monto = fOriginal.Monto;
            fCompra.NumeroInterno = fOriginal.NumeroInterno;
            fCompra.Observaciones = fOriginal.Observaciones;
            fCompra.OrdenCompraCliente = fOriginal.OrdenCompraCliente;
            fCompra.IDPOS = IDsHelper.ReferenceNulleableID<Factura, POS>(fOriginal, f1 => f1.POS);
            if (transferirNavegaciones)
            {
                fCompra.POS = fOriginal.POS;
            } 
            fCompra.Redondeo = fOriginal.Redondeo;
            fCompra.Recargo = fOriginal.Recargo;
            fCompra.SerieInterna = fOriginal.SerieInterna;
            fCompra.IDSucursal = IDsHelper.ReferenceID<Factura, Sucursal>(fOriginal, f1 => f1.Sucursal);
            // The imputation branch is set equal to the branch, which satisfies the matching check
            // in Validate.
            fCompra.IDSucursalImputacion = fCompra.IDSucursal;
            fCompra.ActiveForReplication = fOriginal.ActiveForReplication;
            if (transferirNavegaciones)
            {
                fCompra.Sucursal = fOriginal.Sucursal;
            } 
            fCompra.IDTipoDocumento = IDsHelper.ReferenceID<Factura, TipoDocumento>(fOriginal, f1 => f1.TipoDocumento);
            if (transferirNavegaciones)
            {
                fCompra.TipoDocumento = fOriginal.TipoDocumento;
            } 
            fCompra.TotalDescuentos = fOriginal.TotalDescuentos;
            fCompra.TotalImpuestos = fOriginal.TotalImpuestos;
            fCompra.TotalFinalIvaIncl = fOriginal.TotalFinalIVAIncl;
            fCompra.ImportePendiente = fOriginal.ImportePendiente;
            fCompra.ValorCotizacion = fOriginal.ValorCotizacion;
            fCompra.CotizacionUSD = fOriginal.CotizacionUSD;
            // Forms are copied field by field into new DocumentoFormulario objects; no key or
            // owner is copied from the original.
            foreach (DocumentoFormulario original in fOriginal.Formularios)
            {
                DocumentoFormulario fcForm = new DocumentoFormulario();
                fcForm.Dato1 = original.Dato1;
                fcForm.Dato2 = original.Dato2;
                fcForm.Dato3 = original.Dato3;
                fcForm.Dato4 = original.Dato4;
                fcForm.Dato5 = original.Dato5;
                fcForm.Dato6 = original.Dato6;
                fcForm.NroHoja = original.NroHoja;
                fcForm.NroVia = original.NroVia;
                fcForm.NumeroPreImp = original.NumeroPreImp;
                fcForm.SeriePreImp = original.SeriePreImp;
                fcForm.TotalMonto = original.TotalMonto;
                fcForm.IDFormulario = original.IDFormulario;
                fCompra.Formularios.Add(fcForm);
            }
            foreach (FacturaMedioPago facMedio in fOriginal.MediosPago)
            {
                // Payment conversion is always called with false, so payment type and currency
                // objects are never shared, only their keys.
                fCompra.MediosPago.Add(ConvertFacturaMedioPagoToFacturaCompraMedioPago(facMedio, fCompra, false));
            }
            foreach (FacturaLinea facLinea in fOriginal.Lineas)
            {
                fCompra.Lineas.Add(ConvertFacturaLineaToFacturaCompraLinea(facLinea, fCompra, transferirNavegaciones));
            }
            // Only the first payment term's ID is kept; with no terms IDTerminoPago is left as it
            // was.
            if (fOriginal.TerminosPago.Any())
            {
                fCompra.IDTerminoPago = fOriginal.TerminosPago.First().IDTerminoPago;
            }
            foreach (FacturaVencimiento facVencimiento in fOriginal.Vencimientos)
            {
                fCompra.Vencimientos.Add(ConvertFacturaVencimientoToFacturaCompraVencimiento(facVencimiento, fCompra));
            }
            //NUEVOS CAMPOS
            fCompra.Descuento1 = (double)parametro.Descuento1;
            // Together with the line above, the discounts from parametro replace the ones copied
            // from the sale invoice.
            fCompra.Descuento2 = (double)parametro.Descuento2;
            fCompra.Descuento3 = (double)parametro.Descuento3;
            decimal rcp;
            // RatioCostoPlaza arrives as text and is parsed with the current culture; if parsing
            // fails the field keeps its previous value.
            if (decimal.TryParse(parametro.RatioCostoPlaza, out rcp))
            {
                fCompra.RatioCostoPlaza = rcp;
            } 
            if (transferirNavegaciones)
            {
                fCompra.Proveedor = parametro.ProveedorActual;
            }
            // Set after Proveedor, so when this ID differs from ProveedorActual's ID the
            // IDProveedor setter clears the Proveedor object again.
            fCompra.IDProveedor = parametro.IDProveedor;
            // The manually entered issuer fields come from parametro; Validate later trims them
            // and turns blanks into null.
            fCompra.EmisorEmpresa = parametro.NombreEmpresaProveedorManual;
            fCompra.EmisorNumRegImpositivo = parametro.RUTProveedorManual;
            fCompra.EmisorDireccion = parametro.DireccionProveedorManual;
            return fCompra;
        }

        /// <summary>
        /// Covierte la FacturaLinea en FacturaCompraLinea
        /// </summary>
        /// <param name="linea"></param>
        /// <param name="facturaCompra"></param>
        /// <param name="transferirNavegaciones"></param>
        /// <returns></returns>
        private static FacturaCompraLinea ConvertFacturaLineaToFacturaCompraLinea(FacturaLinea linea, FacturaCompra facturaCompra, bool transferirNavegaciones = false)
        {
            // Each line is linked to the new invoice by object and by IDFacturaCompra, which at
            // this point holds whatever ID the unsaved invoice has; the Impuesto object is shared,
            // not copied.
            FacturaCompraLinea flcString = new FacturaCompraLinea
            {
                Cantidad = linea.Cantidad,
                Comentario = linea.Comentario,
                Dato1 = linea.Dato1,
                Dato2 = linea.Dato2,
                Dato3 = linea.Dato3,
                Dato4 = linea.Dato4,
                Dato5 = linea.Dato5,
                Dato6 = linea.Dato6,
                Descuento1 = (double)linea.Descuento,
                Descuento2 = linea.DescuentoPromoReglas,
                
                FacturaCompra = facturaCompra,
                IDFacturaCompra = facturaCompra.ID,       

                Impuesto = linea.Impuesto,
                PrecioManual = linea.PrecioManual,
                PrecioUnitario = linea.PrecioUnitario
            };
            // The SKU key is always copied; the SKU object is shared only when
            // transferirNavegaciones is true.
            flcString.IDSKUEmpresa = IDsHelper.ReferenceID<FacturaLinea, SKUEmpresa>(linea, x => x.SKUEmpresa);
            if (transferirNavegaciones)
            {
                flcString.SKUEmpresa = linea.SKUEmpresa;
            }
            flcString.TextoLinea = linea.TextoLinea;
            flcString.TextoLote = linea.TextoLote;
            // TotalLinea is copied as stored from the sale line, not recalculated from price,
            // quantity and discounts.
            flcString.TotalLinea = linea.TotalLinea;
            flcString.IDUnidadVenta = IDsHelper.ReferenceID<FacturaLinea, Unidad>(linea, x => x.UnidadVenta);
            flcString.PrecioUnitarioLista = linea.PrecioUnitarioLista;
            flcString.TextoLinea = linea.TextoLinea;
            flcString.CodigoEscaneado = linea.CodigoEscaneado;

            // Reads through linea.SKUEmpresa directly, so the sale line's SKU object must be
            // loaded whatever transferirNavegaciones says.
            flcString.IDSKUProductoTMP = linea.SKUEmpresa.IDProductoEmpresa;

            return flcString;
        }

        /// <summary>
        /// Convierte el FacturaVenciemiento en FacturaCompraVencimiento
        /// </summary>
        /// <param name="vencimiento"></param>
        /// <param name="facturaCompra"></param>
        /// <returns></returns>
        private static FacturaCompraVencimiento ConvertFacturaVencimientoToFacturaCompraVencimiento(FacturaVencimiento vencimiento, FacturaCompra facturaCompra)
        {
            // Copies the due date with its audit fields and RowVersion; IDSucursalImputacion comes
            // from the invoice, which CreateFromFacturaVenta sets before it converts due dates.
            FacturaCompraVencimiento fcv = new FacturaCompraVencimiento
            {
                IDSucursalImputacion = facturaCompra.IDSucursalImputacion,

                ActiveForReplication = vencimiento.ActiveForReplication,

                Cuota = vencimiento.Cuota,
                Dato1 = vencimiento.Dato1,
                Dato2 = vencimiento.Dato2,
                Dato3 = vencimiento.Dato3,
                Dato4 = vencimiento.Dato4,
                Dato5 = vencimiento.Dato5,
                Dato6 = vencimiento.Dato6,
                FechaCreacion = vencimiento.FechaCreacion,
                FechaModificacion = vencimiento.FechaModificacion,
                FechaSaldado = vencimiento.FechaSaldado,
                FechaVencimiento = vencimiento.FechaVencimiento,
                IDFacturaCompra = facturaCompra.ID,
                FacturaCompra = facturaCompra,
                Monto = vencimiento.Monto,
                MontoPago = vencimiento.MontoPago,
                RowVersion = vencimiento.RowVersion,
                TotalCuotas = vencimiento.TotalCuotas,
                UsrCreacion = vencimiento.UsrCreacion,
                UsrModificacion = vencimiento.UsrModificacion,

            };
            return fcv;

        }

        /// <summary>
        /// Convierte el FacturaMedio en FacturaCompraMedioPago
        /// </summary>
        /// <param name="medio"></param>
        /// <param name="fCompra"></param>
        /// <param name="transferirNavegaciones"></param>
        /// <returns></returns>
        private static FacturaCompraMedioPago ConvertFacturaMedioPagoToFacturaCompraMedioPago(FacturaMedioPago medio, FacturaCompra fCompra, bool transferirNavegaciones = false)
        {
            // Cheque and card fields map between differently named properties, for example
            // IDChequeBanco into ChequeIDBanco and IDTarjetaCreditoBanco into IDTarjetaCredito.
            FacturaCompraMedioPago fcmp = new FacturaCompraMedioPago
            {

                FacturaCompra = fCompra,
                IDFacturaCompra = fCompra.ID,

                Dato1 = medio.Dato1,
                Dato2 = medio.Dato2,
                Dato3 = medio.Dato3,
                Dato4 = medio.Dato4,
                Dato5 = medio.Dato5,
                Dato6 = medio.Dato6,
                FechaCreacion = medio.FechaCreacion,
                FechaModificacion = medio.FechaModificacion,
                UsrCreacion = medio.UsrCreacion,
                UsrModificacion = medio.UsrModificacion,
                ChequeFecha = medio.ChequeFecha,
                ChequeIDBanco = medio.IDChequeBanco,
                ChequeNumero = medio.ChequeNumero,
                ChequeSerie = medio.ChequeSerie,
                ChequeTitular = medio.ChequeTitular,
                IDTarjetaCredito = medio.IDTarjetaCreditoBanco,
                TarjetaCreditoNumero = medio.TarjetaCreditoNumero,
                TarjetaCreditoTitular = medio.TarjetaCreditoTitular,

            };
            // Payment type and currency keys are always copied; their objects are copied only when
            // transferirNavegaciones is true.
            fcmp.IDTipoMedioPago = IDsHelper.ReferenceID<FacturaMedioPago, TipoMedioPago>(medio, x => x.TipoMedioPago);
            fcmp.TipoMPago = medio.TipoMPago;
            if (transferirNavegaciones)
            {
                fcmp.TipoMedioPago = medio.TipoMedioPago;
            }
            fcmp.Descripcion = medio.Descripcion;
            fcmp.IDMoneda = IDsHelper.ReferenceID<FacturaMedioPago, Moneda>(medio, x => x.Moneda);
            if (transferirNavegaciones)
            {
                fcmp.Moneda = medio.Moneda;
            }
            fcmp.Monto = medio.Monto;
            // Each payment keeps its own rate, which Validate multiplies by Monto when it checks
            // the payment total.
            fcmp.ValorCotizacion = medio.ValorCotizacion;

            return fcmp;

        }
        #endregion
        
        #region IFactura
        /// <summary>
        /// Líneas reales de la FacturaCompra.
        /// </summary>
        public List<IFacturaLinea> LineasReales
        {
            // Builds a new list on each read over all lines, so changes to the list do not reach
            // Lineas.
            get { return Lineas.Cast<IFacturaLinea>().ToList(); }
        }

        /// <summary>
        /// Lista de Medios de Pago sin Vales.
        /// </summary>
        public List<IFacturaMedioPago> IFacturaMediosPagoSinVales
        {
            // Returns every payment record cast to the interface, in a new list on each read.
            get { return MediosPago.Cast<IFacturaMedioPago>().ToList(); }
        }

        public decimal TotalFinalIVAIncl
        {
            // Exposes the stored TotalFinalIvaIncl under the casing the interface requires.
            get { return TotalFinalIvaIncl; }
        }
        #endregion
    }
}
#pragma warning restore 1591
