/*
 * Turns the movements of one cash-register closing into accounting entry lines, and adds lines for
 * receipts deleted during it. AgregarLineasMovimientosDeCaja first loads document,
 * purchase-invoice and receipt data for every referenced document ID. It then adds lines to the
 * shared `asientos` dictionary, keyed "DOC_<id>" per document or "MOV_<day>" per day, or to its
 * first entry when the mode limits entries. The payment-method account is chosen by kind: credit
 * card, voucher (split into a net line and a VAT line) or any other type.
 * GenerarLineasRecibosEliminados rebuilds deleted receipts from the XML in Dato6 and adds one
 * customer line for each through GenerarLineaCliente.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Entities;
using MileLio.Entities.Utils;
using MileLio.AsientosCommon;
using System.Data.Entity;
using MileLio.Common.BL;

namespace MileLio.Common.BL
{
    internal partial class AsientosMgr : BLManager
    {
        /// <summary>
        /// Fills `asientos` in place. In any mode other than NoLimitarAsientos the dictionary must
        /// already hold an entry, because `First()` is taken and throws on an empty dictionary. A
        /// missing account configuration throws BusinessException partway through, so lines added
        /// for earlier movements stay in the dictionary.
        /// </summary>
        private void AgregarLineasMovimientosDeCaja(
            Dictionary<string, AsientoContable> asientos,
            List<MovimientoCaja> allMovimientosCaja,
            List<ConfiguracionContableTarjetaCredito> confContTC,
            List<ConfiguracionContableVale> confContVale,
            List<TipoMedioPagoEmpresa> confContTipoMedioPago,
            List<TipoMovimientoCajaEmpresa> confContMovCaja,
            List<ImpuestoEmpresa> confContImpuesto,
            ConfiguracionContableEmpresa confContEmpresa,
            Impuesto ImpuestoIvaLocal,
            ArqueoCaja cierreCaja,
            TipoAsientoGenerar generarUnicoAsientoPorCierre)
        {
            // Only movements that carry a document contribute IDs. Distinct keeps each document to
            // one entry in the IN-list of the queries below.
            var idsDocumentos = allMovimientosCaja.Where(x => x.IDDocumento.HasValue).Select(y => y.IDDocumento.Value).Distinct().ToList();

            // Keeps only the document fields that later build the entry and its comments: the
            // type, which marks a receipt; the series and number; and Dato5, shown as the web
            // order.
            var docsData = Context.EmptyDocumentoSet
                .Where(x => idsDocumentos.Contains(x.IDDocumento))
                .ToDictionary(
                    x => (long)x.IDDocumento,
                    x => new DocumentoData()
                    {
                        tTipo = x.TipoDocumento.tTipo,
                        NumeroInterno = x.NumeroInterno,
                        SerieInterna = x.SerieInterna,
                        OrdenWeb = x.Dato5
                    });
            // The issuer company of a purchase invoice is the first choice for the name prefix of
            // a document line's comment.
            var facCompras = Context.EmptyFacturaCompraSet.Where(x => idsDocumentos.Contains(x.IDDocumento)).ToDictionary(x => (long)x.IDDocumento, x => x.EmisorEmpresa);
            // This is still an unexecuted query; it runs once, in the projection below.
            var recibos = Context.EmptyReciboSet.Where(x => idsDocumentos.Contains(x.IDDocumento));

            // The query is materialized with ToList before ToDictionary, so only the ID and the
            // two names are loaded. Either name may be null when the receipt has no customer or no
            // supplier.
            var recibosObjs = recibos.Select(x => new
            {
                IDDocumento = x.IDDocumento,
                Proveedor = x.Proveedor.Nombre,
                Cliente = x.Cliente.Nombre
            }).ToList().ToDictionary(x => x.IDDocumento);


            // Checking this up front means `docsData[...]` lookups further down cannot miss.
            // Example: if IDs 7 and 9 are referenced and only 7 exists, the method throws listing
            // "9" before any line is added.
            var idsInvalidos = idsDocumentos.Except(docsData.Keys.ToList());
            if (idsInvalidos.Any())
            {
                throw new BusinessException(StringUtils.FormatString("Los siguientes ID_Documento en movimientos de caja no se encontraron en la tabla DOCUMENTO.\r\n{0}", StringUtils.Flatten(idsInvalidos, ",")), ExceptionType.NotImplemented);
            }

            foreach (var mov in allMovimientosCaja)
            {
                if (mov.TipoMovimientoCaja.Codigo == "REMESA") //la remesa se genera contablemente por separado
                    continue;
                // A zero amount would only produce empty lines, so it is dropped before any
                // lookup.
                if (mov.Monto == 0)
                    continue;
                // Together with the check before the payment-method block, this mode lets only the
                // no-document block add lines. A positive movement with a document is therefore
                // dropped entirely.
                if (generarUnicoAsientoPorCierre == TipoAsientoGenerar.AsientoUnicoPorDia && mov.TipoMovimientoCaja.Signo == Signo.Positivo && mov.TipoMovimientoCaja.Codigo != "DIF_CAJA") //solo generamos movimientos debito
                    continue;
                // A movement with no document is kept only if it is manual, is the cash difference
                // or carries a deleted receipt (Dato6: the receipt's own movement or its reversal).
                // Any other movement without a document is dropped before it reaches either path
                // below.
                if (!mov.IDDocumento.HasValue && !mov.Manual && mov.TipoMovimientoCaja.Codigo != "DIF_CAJA" && string.IsNullOrWhiteSpace(mov.Dato6)) //si no es manual es el que cubre la diferencia de caja
                    continue;
                
                // Movements without a document, other than those of a deleted receipt, get a line
                // for their own movement-type account. If they are not excluded by the one-per-day
                // mode, they fall through to the block below and also get the payment-method line;
                // a deleted receipt's movement gets only that one, against its customer line
                // (GenerarLineasRecibosEliminados).
                if (!mov.IDDocumento.HasValue && string.IsNullOrWhiteSpace(mov.Dato6))
                {
                    //si esta manual existe los movimientos de efectivo de apertura/cierre de caja
                    //generamos los asientos contables de estos movimientos de forma simple
                    var aux = new AsientoContableLN();

                    // The account is matched by movement type and currency; the first match wins.
                    var confContEmpr = confContMovCaja.Where(x => x.IDTipoMovimientoCaja == mov.IDTipoMovimientoCaja && x.IDMoneda == mov.IDMoneda).FirstOrDefault();
                    if (confContEmpr == null || confContEmpr.CuentaContable == null)
                        throw new BusinessException("No se encontró la cuenta contable para el Tipo de Movimiento de Caja " + mov.TipoMovimientoCaja + " en Moneda " + mov.Moneda, ExceptionType.Business);
                    SetCuentaToAsientoLinea(aux, cierreCaja.Caja.Sucursal, confContEmpr.CuentaContable, confContEmpresa.NombreAuxiliarSucursales);
                    aux.Comentarios = string.Format("{0} - {1}", mov.Descripcion, mov.TipoMovimientoCaja.Nombre);
                    // This side is the opposite of the payment-method line below, which is debit
                    // when MontoConSigno > 0. Example: a signed amount of -500 gives this line
                    // debit 500 and the payment-method line credit 500.
                    aux.EsDebe = mov.MontoConSigno < 0;
                    aux.CodMoneda = mov.Moneda.Codigo;
                    aux.ImporteMO = Math.Abs(mov.Monto); //el tipo de movimiento esta en la cuenta auxiliar
                    // The local amount is the absolute amount times the rate. Example: 100 at a
                    // rate of 40 gives ImporteML 4000.
                    aux.ImporteML = aux.ImporteMO * mov.Cotizacion;
                   
                    //agregar asiento
                    AsientoContable asiento = null;
                    // The pattern is year, day, month, so all no-document movements of one
                    // calendar day share a key and one entry. This is the same key the
                    // payment-method block builds, so both lines of a movement end up in the same
                    // entry.
                    string key = "MOV_" + mov.FechaHora.ToString("yyddMM");
                    // In both limited modes every line goes to whichever entry the dictionary
                    // yields first, whatever the key.
                    if (generarUnicoAsientoPorCierre != TipoAsientoGenerar.NoLimitarAsientos)
                        asiento = asientos.First().Value;
                    else if (!asientos.TryGetValue(key, out asiento))
                    {
                        asiento = new AsientoContable(cierreCaja.ID, mov.FechaHora, cierreCaja.Caja.Sucursal.Codigo, TipoAsiento.MovimientosCaja);
                        asientos.Add(key, asiento);
                    }

                    //Por ejemplo los "Ingresos de remesas" son visualizados en el arqueo como negativos porque afectan en forma negativa los arqueos de cajas,
                    //pero los asientos son positivos porque incrementan el saldo de Remesas por Depositar. Entonces no necesitamos los asientos negativos porque ya
                    //los tenemos los positivos. Por eso los ignoro.
                    if (generarUnicoAsientoPorCierre != TipoAsientoGenerar.NoLimitarAsientos && aux.ImporteMO < 0)
                        continue;

                    asiento.Lineas.Add(aux);
                }

                // The payment-method line is added in every mode except AsientoUnicoPorDia. For a
                // no-document movement it is the counterpart of the line added just above.
                if (generarUnicoAsientoPorCierre != TipoAsientoGenerar.AsientoUnicoPorDia)
                {
                    //agregar asiento
                    AsientoContable asiento = null;
                    string key = null;
                    // All movements of one document share one entry, so a receipt paid with
                    // several payment methods becomes a single entry with several lines.
                    if (mov.IDDocumento.HasValue)
                        key = "DOC_" + mov.IDDocumento.ToString();
                    else
                        key = "MOV_" + mov.FechaHora.ToString("yyddMM");

                    if (generarUnicoAsientoPorCierre != TipoAsientoGenerar.NoLimitarAsientos)
                        asiento = asientos.First().Value;
                    else
                    {
                        if (!asientos.TryGetValue(key, out asiento))
                        {
                            if (mov.IDDocumento.HasValue)
                            {
                                // This lookup cannot fail, because unknown IDs were rejected
                                // before the loop.
                                var docData = docsData[mov.IDDocumento.Value];
                                //Esto se agrego pq las remesas ahora no generan su documento REMESA, se hacen directamente, entonces hay que tratarlas como movimientos normales y no documentos
                                var esDocumentoReal = docData.tTipo == (int)TipoDoc.ReciboNo || docData.tTipo == (int)TipoDoc.ReciboSi;
                                asiento = new AsientoContable(cierreCaja.ID, mov.IDDocumento.Value, mov.FechaHora, cierreCaja.Caja.Sucursal.Codigo, esDocumentoReal);
                            }
                            else
                                asiento = new AsientoContable(cierreCaja.ID, mov.FechaHora, cierreCaja.Caja.Sucursal.Codigo, TipoAsiento.MovimientosCaja);
                            asientos.Add(key, asiento);
                        }
                    }

                    // The line is added before its fields are set. Later assignments still show in
                    // the entry, because the same object is referenced.
                    AsientoContableLN aux = new AsientoContableLN();
                    asiento.Lineas.Add(aux);
                    aux.EsDebe = mov.MontoConSigno > 0;
                    aux.CodMoneda = mov.Moneda.Codigo;
                    aux.ImporteMO = Math.Abs(mov.Monto);
                    // The absolute value is taken of the product, where the no-document line
                    // multiplies an already absolute amount. For a positive rate both give the
                    // same figure.
                    aux.ImporteML = Math.Abs(mov.Monto * mov.Cotizacion);

                    #region Comentarios

                    // `d` stays null for a no-document movement, which later keeps the web-order
                    // suffix off its comment.
                    DocumentoData d = null;
                    if (mov.IDDocumento.HasValue)
                    {
                        string cliOPro = null;
                        d = docsData[mov.IDDocumento.Value];
                        // The name is chosen in this order: purchase-invoice issuer, then the
                        // receipt's customer, then the receipt's supplier. With no match, cliOPro
                        // stays null.
                        if (!facCompras.TryGetValue(mov.IDDocumento.Value, out cliOPro))
                        {
                            dynamic cliOProObj = null;
                            if (recibosObjs.ContainsKey(mov.IDDocumento.Value))
                            {
                                cliOProObj = recibosObjs[mov.IDDocumento.Value];
                                cliOPro = cliOProObj.Cliente ?? cliOProObj.Proveedor;
                            }
                        }
                        aux.Comentarios += StringUtils.FormatString("{0}{1}-{2}", cliOPro, d.SerieInterna, d.NumeroInterno);
                    }
                    else
                    {
                        aux.Comentarios += mov.Descripcion + " ";
                    }

                    #endregion

                    CuentaContable movCC = null;
                    // The payment type decides which configured account the line is posted to.
                    // Every branch throws when the account for the movement's currency is missing.
                    switch (mov.TipoMedioPago.TipoMPago)
                    {
                        case TipoMPago.TARJETA_CREDITO:
                            // A card movement needs a payment plan. Its account is found through
                            // the plan's card and the movement's currency, and the plan name ends
                            // the comment.
                            if (mov.PlanPagos == null)
                                throw new BusinessException(StringUtils.FormatString("El movimiento [{0}] no tiene IDPlanPagos", mov.ID), ExceptionType.Business);
                            var confContTar = confContTC.Where(x => x.IDTarjetaCredito == mov.PlanPagos.IDTarjetaCredito && x.IDMoneda == mov.IDMoneda).FirstOrDefault();
                            if (confContTar == null || confContTar.CuentaContable == null)
                                throw new BusinessException(StringUtils.FormatString("No se definió la cuenta contable para la Tarjeta de Crédito {0} en Moneda {1}", mov.PlanPagos.TarjetaCredito.Nombre, mov.Moneda), ExceptionType.Business);
                            aux.Comentarios += mov.PlanPagos.Nombre;
                            movCC = confContTar.CuentaContable;
                            SetCuentaToAsientoLinea(aux, cierreCaja.Caja.Sucursal, confContTar.CuentaContable, confContEmpresa.NombreAuxiliarSucursales);
                            break;
                        case TipoMPago.VALE:
                            // The voucher configuration is matched by the voucher's document type
                            // and currency, and its collection account is used.
                            var conta = confContVale.Where(x => x.IDTipoDocumento == mov.IDTipoDocVale && x.IDMoneda == mov.IDMoneda).FirstOrDefault();
                            if (conta == null || conta.CuentaCobro == null)
                                throw new BusinessException(StringUtils.FormatString("No se definió  la cuenta contable de cobro para el Tipo de Documento {0} en Moneda {1}", mov.TipoMedioPago, mov.Moneda), ExceptionType.Business);
                            aux.Comentarios += "PAGO VALE";
                            movCC = conta.CuentaCobro;
                            SetCuentaToAsientoLinea(aux, cierreCaja.Caja.Sucursal, conta.CuentaCobro, confContEmpresa.NombreAuxiliarSucursales);

                            var imp = confContImpuesto.FirstOrDefault(x => x.IDMoneda == mov.IDMoneda && x.IDImpuesto == ImpuestoIvaLocal.ID);
                            // The gross voucher amount is reduced to its net base. Example: gross
                            // 122 with a rate of 22 gives 122 / 1.22 = 100.
                            aux.ImporteMO = aux.ImporteMO / (1 + ((decimal)ImpuestoIvaLocal.Tasa / 100)); // la base imponible ya esta en la confContVale
                            aux.ImporteML = aux.ImporteML / (1 + ((decimal)ImpuestoIvaLocal.Tasa / 100)); // la base imponible ya esta en la confContVale

                            var aux2 = new AsientoContableLN();
                            asiento.Lineas.Add(aux2);
                            aux2.Comentarios = "IVA PAGO VALE";
                            aux2.CodMoneda = mov.Moneda.Codigo;
                            aux2.EsDebe = aux.EsDebe;
                            // The VAT line is on the same side as the net line and holds the tax
                            // on the net. Continuing the example, 100 * 22 / 100 = 22, so the two
                            // lines add back to the gross 122.
                            aux2.ImporteMO = aux.ImporteMO * (decimal)ImpuestoIvaLocal.Tasa / 100;
                            aux2.ImporteML = aux.ImporteML * (decimal)ImpuestoIvaLocal.Tasa / 100;
                            if (imp == null)
                                throw new BusinessException(StringUtils.FormatString("No se definió la cuenta contable para el impuesto {0} y la moneda {1}", ImpuestoIvaLocal.Nombre, mov.Moneda.Nombre), ExceptionType.Business);

                            // For vouchers movCC ends on the tax account, so the ORDEN_WEB check
                            // below tests that account and not the collection account.
                            movCC = imp.CuentaContable;
                            SetCuentaToAsientoLinea(aux2, cierreCaja.Caja.Sucursal, imp.CuentaContable, confContEmpresa.NombreAuxiliarSucursales);
                            break;

                        default:
                            // Any other payment type uses the account configured for that type and
                            // currency, and its name ends the comment.
                            aux.Comentarios += mov.TipoMedioPago.Nombre;
                            var confContEmprTipoMedioPago = confContTipoMedioPago.Where(x => x.IDTipoMedioPago == mov.IDTipoMedioPago && x.IDMoneda == mov.IDMoneda).FirstOrDefault();
                            if (confContEmprTipoMedioPago == null || confContEmprTipoMedioPago.CuentaContable == null)
                                throw new BusinessException(StringUtils.FormatString("No se definió  la cuenta contable para el Medio de Pago {0} en Moneda {1}", mov.TipoMedioPago, mov.Moneda), ExceptionType.Business);
                            movCC = confContEmprTipoMedioPago.CuentaContable;
                            SetCuentaToAsientoLinea(aux, cierreCaja.Caja.Sucursal, confContEmprTipoMedioPago.CuentaContable, confContEmpresa.NombreAuxiliarSucursales);
                            break;
                    }

                    // An account whose Dato4 is "ORDEN_WEB" gets the document's web order and the
                    // card collection date appended to the comment. Each part is left out when its
                    // value is absent.
                    if (movCC != null && movCC.Dato4 == "ORDEN_WEB")
                    {
                        if (d != null)
                            aux.Comentarios += StringUtils.FormatString(" {0} {1}",
                                StringUtils.IsNullOrWhiteSpace(d.OrdenWeb) ? "" : "Web:" + d.OrdenWeb + ".",
                                mov.FacturaMedioPago?.TarjetaCreditoFechaCobro.HasValue == true ? string.Format("Vto:{0:dd/MM/yyyy}.", mov.FacturaMedioPago.TarjetaCreditoFechaCobro.Value) : "");
                    }
                }
            }
        }

        /// <summary>
        /// Every line goes into the one entry passed in; no new entries are created here. Only
        /// movements whose Dato6 holds a serialized receipt take part.
        /// </summary>
        private void GenerarLineasRecibosEliminados(
            List<Moneda> Monedas,
            ConfiguracionContableEmpresa confContEmpresa, 
            List<ConfContableEmpresaGen> confContEmpresaGen, 
            ArqueoCaja cierreCaja, 
            AsientoContable asiento, 
            List<MovimientoCaja> allMovCaja)
        {
            var movRecibos = allMovCaja.Where(x => !string.IsNullOrWhiteSpace(x.Dato6)).ToList();
            var recibosEliminados = new List<ReciboXML>();
            foreach (var mov in movRecibos)
            {
                try
                {
                    // A receipt that fails to deserialize is skipped without an error. A break
                    // into the debugger happens only when one is attached.
                    var recibo = ReciboXML.XmlDeserializeFromString(mov.Dato6);
                    // The movement's exchange rate is stored on the receipt and later turns
                    // MontoTotal into the local amount.
                    recibo.ValorCotizacion = mov.Cotizacion;
                    //Se usa el total de encabezado (FacturaPago), para grabar informacion correcta en las lineas
                    //Si se borran todos los medios de pago de un recibo, hay que mostrar claramente que se borro ese recibo pesos (sin importar las monedas).
                    recibo.MontoTotal = recibo.MontoTotal;

                    // A negative signed amount marks the movement as the deletion of the receipt,
                    // not its issue.
                    recibo.EsMovimientoEliminacion = mov.MontoConSigno < 0;
                    // Duplicates are dropped according to ReciboXML's own equality.
                    if (!recibosEliminados.Contains(recibo))
                        recibosEliminados.Add(recibo);
                }
                catch
                {
                    if (System.Diagnostics.Debugger.IsAttached)
                        System.Diagnostics.Debugger.Break();
                }
            }

            // Wholesale-customer and employee rows are loaded once for all receipts and keyed by
            // customer ID, so GenerarLineaCliente can classify each customer without a query.
            var idsClientesRecibosElim = recibosEliminados.Select(x => x.IDCliente).Distinct().ToList();
            var clientesMayoristaRecibosElim = Context.EmptyClienteMayoristaSet.Where(x => idsClientesRecibosElim.Contains(x.IDCliente)).ToDictionary(x => (long)x.IDCliente);
            var empleadosRecibosElim = Context.EmptyEmpleadoSet.Where(x => idsClientesRecibosElim.Contains(x.IDCliente)).ToDictionary(x => (long)x.IDCliente);

            foreach (var recibo in recibosEliminados)
            {
                // `First()` throws when the receipt's currency is not in Monedas.
                var moneda = Monedas.Where(x => x.IDMoneda == recibo.IDMoneda).First();
                // A deletion reverses the receipt, so it goes to the debit side, and an issued
                // receipt goes to the credit side. The local amount is the receipt total times
                // the movement's exchange rate.
                asiento.Lineas.Add(GenerarLineaCliente(confContEmpresa, confContEmpresaGen, cierreCaja, moneda, recibo.IDCliente, clientesMayoristaRecibosElim, empleadosRecibosElim,
                    (recibo.EsMovimientoEliminacion ? "ELIMINACION Recibo " : "(Recibo) ") + Documento.GetSerieYNumero(recibo.SerieInterna, recibo.NumeroInterno),
                    recibo.EsMovimientoEliminacion, recibo.MontoTotal, recibo.MontoTotal * recibo.ValorCotizacion));
            }
        }

        /// <summary>
        /// A line on the customer's general account by the customer's kind, with the given side,
        /// amounts and comment (followed by the wholesale customer's company or CLIENTE RETAIL).
        /// </summary>
        private AsientoContableLN GenerarLineaCliente(ConfiguracionContableEmpresa confContEmpresa, List<ConfContableEmpresaGen> confContEmpresaGen, ArqueoCaja cierreCaja, Moneda moneda,
            long idCliente, Dictionary<long, ClienteMayorista> clientesMayoristasRecibos, Dictionary<long, Empleado> empleadosRecibos, string comentarios, bool esDebe, decimal importeMO, decimal importeML)
        {
            AsientoContableLN lineaDebe;
            // Wholesale is tested first, so a customer found in both dictionaries counts as
            // wholesale. A customer found in neither is a counter customer.
            var tipoCtaGen = TipoCuentaContableGeneral.ClientesMostrador;
            ClienteMayorista clienteMayorista = null;
            Empleado empleado = null;
            if (clientesMayoristasRecibos.TryGetValue(idCliente, out clienteMayorista))
                tipoCtaGen = TipoCuentaContableGeneral.ClientesMayoristas;
            else if (empleadosRecibos.TryGetValue(idCliente, out empleado))
                tipoCtaGen = TipoCuentaContableGeneral.Empleados;
            else
                tipoCtaGen = TipoCuentaContableGeneral.ClientesMostrador;

            lineaDebe = new AsientoContableLN();
            var cuentaContable = GetCuentaGen(confContEmpresaGen, tipoCtaGen, moneda, true);
            SetCuentaToAsientoLinea(lineaDebe, cierreCaja.Caja.Sucursal, cuentaContable, confContEmpresa.NombreAuxiliarSucursales);
            // A cost-center number of "SIN_APERTURA" on the account means no breakdown, so CC is
            // blanked. Otherwise CC is the wholesale customer's accounting number or the employee
            // number; for a counter customer it keeps whatever SetCuentaToAsientoLinea set.
            if (StringUtils.EqualsIgnoreCaseTrimmed(cuentaContable.NumeroCentroCostos, "SIN_APERTURA"))
                lineaDebe.CC = "";
            else
            {
                if (clienteMayorista != null)
                    lineaDebe.CC = clienteMayorista.NroClienteContabilidad;
                else if (empleado != null)
                    lineaDebe.CC = empleado.NumeroEmpleado.ToString() ?? "";
            }
            // The comment always names the customer's company for wholesale customers. Employees
            // and counter customers are both labelled CLIENTE RETAIL.
            lineaDebe.Comentarios = comentarios + " " + (clienteMayorista != null ? clienteMayorista.EmpresaCliente : "CLIENTE RETAIL");
            lineaDebe.EsDebe = esDebe;
            lineaDebe.CodMoneda = moneda.Codigo;
            lineaDebe.ImporteMO = importeMO;
            lineaDebe.ImporteML = importeML;
            return lineaDebe;
        }
    }
}
