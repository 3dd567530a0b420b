/*
 * These methods serve the billing manager's card, cheque and post-invoice work, all through the
 * shared Context and the manager's company, branch and user. One counts card payments whose
 * promotional tax refund is still pending, and another merges unused received cheques from
 * invoices and receipts into one report list. Others compute when a card payment is to be
 * collected and load a receipt's card payment with its related data. ExecuteAfterFactura runs the
 * configured external interface after an invoice, saves its response on the invoice, and on any
 * failure logs the error, mails support and rethrows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Objects;
using System.Data.SqlClient;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Common.BL.ParamObjects;
using MileLio.Common.Utils;
using MileLio.Entities;
using System.Resources;
using Microsoft.Extensions.Logging;

namespace MileLio.Common.BL
{
    public partial class FacturacionCommonMgr : BLManager
    {

        /// <summary>
        /// Returns true when the company has at least one payment on a non-suspended invoice with a
        /// positive card statement discount amount, a promotion with a positive absorption
        /// percentage, and no refund document yet. The invoices are those of the given opening, or
        /// of every opening when the ID resolves to -1.
        /// </summary>
        internal bool ExistenDevolucionesIVAPromoPendientes(EntityID<ArqueoCaja> aperturaID)
        {
            // A null opening gives -1, and the query's first clause then matches every invoice of
            // the company instead of one cash opening.
            long idArqueoCaja = aperturaID.GetIDOrMenos1IfNull();

            //Obtengo mediospago con ajusteporIVA pendiente
            IQueryable<FacturaMedioPago> fmpPendientesQuery = Context.EmptyFacturaMedioPagoSet
                .Where(fmp => (idArqueoCaja == -1 || fmp.Factura.IDArqueoApertura == idArqueoCaja) &&
                    fmp.Factura.Suspendida == false &&
                    fmp.Factura.Empresa.IDEmpresa == Empresa.ID &&
                            fmp.TarjetaCreditoIDDocDevIVAPromo == null &&
                            fmp.TarjetaCreditoMontoDtoEstadoCta > 0 &&
                            fmp.TarjetaCreditoPromocionFinanciera.PorcentajeAbosrcionPromo > 0);
            // Count is evaluated by the database, so no rows are loaded; zero matches yields false
            // and any positive count yields true.
            var a = fmpPendientesQuery.Count() > 0;

            return a;
        }



        /// <summary>
        /// Obtiene la información para el reporte consulta de recibos.
        /// </summary>
        internal List<ConsultaMediosPagoData> GetChequesRecibidos(DateTime FechaDesde, DateTime FechaHasta,
                                                                                   EntityID<Caja> caja,
                                                                                   EntityID<Moneda> moneda,
                                                                                   EntityID<Cliente> cliente)
        {
            // Each null argument becomes -1, and every filter below is paired with an "== -1"
            // alternative, so passing null for caja, moneda or cliente drops that filter rather
            // than matching nothing.
            long idCaja = caja.GetIDOrMenos1IfNull();
            long idMoneda = moneda.GetIDOrMenos1IfNull();
            long idCliente = cliente.GetIDOrMenos1IfNull();

            //Obtengo mediospago correspondiente a facturas
            List<ChequeRecibido> chequesRecFromFacturas = Context.ChequesRecibidosSet
                .Include(x => x.FacturaMedioPagoRecepcion)
                .Include(x => x.FacturaMedioPagoRecepcion)
                .Include(x => x.FacturaMedioPagoRecepcion.TipoMedioPago)
                .Include(x => x.FacturaMedioPagoRecepcion.Factura)
                .Include(x => x.FacturaMedioPagoRecepcion.Factura.Moneda)
                .Include(x => x.FacturaMedioPagoRecepcion.Factura.Sucursal)
                .Include(x => x.FacturaMedioPagoRecepcion.Factura.POS)
                .Include(x => x.FacturaMedioPagoRecepcion.Factura.POS.CajaAcumula)
                .Include(x => x.FacturaMedioPagoRecepcion.ChequeBanco)
                .Include(x => x.FacturaMedioPagoRecepcion.Moneda)
                .Where(x => x.IDFacturaCompra == null && x.IDMovimientoCaja == null && x.Dato4 == null) //NO TIENEN QUE ESTAR USADOS
                      .Where(t => t.FacturaMedioPagoRecepcion != null
                                        && (t.FacturaMedioPagoRecepcion.Factura.POS.IDCajaAcumula == idCaja || idCaja == -1)
                                        && (t.FacturaMedioPagoRecepcion.IDMoneda == idMoneda || idMoneda == -1)
                                        && t.FechaCreacion >= FechaDesde
                                        && t.FechaCreacion <= FechaHasta
                                        && (idCliente == -1 || t.FacturaMedioPagoRecepcion.Factura.IDCliente == idCliente))
                .ToList();

            //Obtengo mediospago correspondiente a recibos
            List<ChequeRecibido> chequesRecFromRecibos = Context.ChequesRecibidosSet
                .Include(x => x.ReciboMedioPagoRecepcion)
                .Include(x => x.ReciboMedioPagoRecepcion.Recibo)
                .Include(x => x.ReciboMedioPagoRecepcion.TipoMedioPago)
                .Include(x => x.ReciboMedioPagoRecepcion.Recibo.Moneda)
                .Include(x => x.ReciboMedioPagoRecepcion.Recibo.Sucursal)
                .Include(x => x.ReciboMedioPagoRecepcion.Recibo.POS)
                .Include(x => x.ReciboMedioPagoRecepcion.Recibo.POS.CajaAcumula)
                .Include(x => x.ReciboMedioPagoRecepcion.ChequeBanco)
                .Include(x => x.ReciboMedioPagoRecepcion.Moneda)
                .Where(x => x.IDFacturaCompra == null && x.IDMovimientoCaja == null && x.Dato4 == null) //NO TIENEN QUE ESTAR USADOS
                      .Where(t => t.ReciboMedioPagoRecepcion != null
                                        && (t.ReciboMedioPagoRecepcion.Recibo.POS.IDCajaAcumula == idCaja || idCaja == -1)
                                        && (t.ReciboMedioPagoRecepcion.IDMoneda == idMoneda || idMoneda == -1)
                                        && t.FechaCreacion >= FechaDesde
                                        && t.FechaCreacion <= FechaHasta
                                        && (idCliente == -1 || t.ReciboMedioPagoRecepcion.Recibo.IDCliente == idCliente))
                .ToList();

            //Convierto cheques de facturas a data
            var fromFacturaslist = chequesRecFromFacturas.Select(fmp => new ConsultaMediosPagoData()
            {
                EsFactura = true,
                IDFacturaMedioPago = fmp.FacturaMedioPagoRecepcion.IDFacturaMediopago,
                IDDocumento = fmp.FacturaMedioPagoRecepcion.Factura.IDDocumento,
                DocumentoNro = fmp.FacturaMedioPagoRecepcion.Factura.NumeroInterno,
                DocumentoSerie = fmp.FacturaMedioPagoRecepcion.Factura.SerieInterna,
                Sucursal = fmp.FacturaMedioPagoRecepcion.Factura.Sucursal.Nombre,
                IDSucursal = fmp.FacturaMedioPagoRecepcion.Factura.IDSucursal,
                Caja = fmp.FacturaMedioPagoRecepcion.Factura.POS.CajaAcumula.NombreCaja,
                Moneda = fmp.FacturaMedioPagoRecepcion.Moneda.Simbolo,
                TipoMedioPago = fmp.FacturaMedioPagoRecepcion.TipoMedioPago.Nombre,
                TipoMedioPagoTipo = (TipoMPago)fmp.FacturaMedioPagoRecepcion.TipoMedioPago.tMedioPago,
                VentaSinSigno = fmp.FacturaMedioPagoRecepcion.Monto,
                Fecha = fmp.FacturaMedioPagoRecepcion.Factura.FechaDocumento,
                IDMoneda = fmp.FacturaMedioPagoRecepcion.IDMoneda.Value,

                ChequeVencimiento = fmp.ChequeFecha.Value,
                ChequeNumero = fmp.ChequeNumero,
                ChequeSerie = fmp.ChequeSerie,
                ChequeTitular = fmp.ChequeTitular,
                IDBancoCheque = fmp.ChequeIDBanco.Value,
                ChequeBancoNombre = fmp.FacturaMedioPagoRecepcion.ChequeBanco.Nombre
            }).ToList();

            //Convierto cheques a data
            var fromRecibolist = chequesRecFromRecibos.Select(fmp => new ConsultaMediosPagoData()
            {
                EsFactura = false,
                IDFacturaMedioPago = fmp.ReciboMedioPagoRecepcion.IDReciboMedioPago,
                IDDocumento = fmp.ReciboMedioPagoRecepcion.Recibo.IDDocumento,
                DocumentoNro = fmp.ReciboMedioPagoRecepcion.Recibo.NumeroInterno,
                DocumentoSerie = fmp.ReciboMedioPagoRecepcion.Recibo.SerieInterna,
                Sucursal = fmp.ReciboMedioPagoRecepcion.Recibo.Sucursal.Nombre,
                IDSucursal = fmp.ReciboMedioPagoRecepcion.Recibo.IDSucursal,
                Caja = fmp.ReciboMedioPagoRecepcion.Recibo.POS.CajaAcumula.NombreCaja,
                Moneda = fmp.ReciboMedioPagoRecepcion.Moneda.Simbolo,
                TipoMedioPago = fmp.ReciboMedioPagoRecepcion.TipoMedioPago.Nombre,
                TipoMedioPagoTipo = (TipoMPago)fmp.ReciboMedioPagoRecepcion.TipoMedioPago.tMedioPago,
                VentaSinSigno = fmp.ReciboMedioPagoRecepcion.Monto,Fecha = fmp.ReciboMedioPagoRecepcion.Recibo.FechaDocumento,
                IDMoneda = fmp.ReciboMedioPagoRecepcion.IDMoneda.Value,

                ChequeVencimiento = fmp.ChequeFecha.Value,
                ChequeNumero = fmp.ChequeNumero,
                ChequeSerie = fmp.ChequeSerie,
                ChequeTitular = fmp.ChequeTitular,
                IDBancoCheque = fmp.ChequeIDBanco.Value,
                ChequeBancoNombre = fmp.ReciboMedioPagoRecepcion.ChequeBanco.Nombre
            }).ToList();

            // Invoice rows come first and receipt rows follow in the same list. Both queries skip
            // cheques linked to a purchase invoice, a cash movement or Dato4, so only unused
            // cheques appear. The date range is inclusive at both ends and tests the cheque's
            // FechaCreacion, not the document date.
            fromFacturaslist.AddRange(fromRecibolist);
            return fromFacturaslist;
        }

        /// <summary>
        /// Obtengo FacturaMedioPago cuando lo tengo que cobrar, segun sea plan pago temp, plan pago o promofinanciera
        /// </summary>
        /// <param name="fmp"></param>
        /// <returns></returns>
        internal DateTime GetFechaCobroMedioPagoTarjeta(FacturaMedioPago fmp)
        {
            // The temporary plan takes priority over the stored card plan when both exist.
            var pp = fmp.PlanPagosTemp ?? fmp.TarjetaCreditoPlanPagos;
            int dias = 0;

            // With no plan at all, support is notified with the payment and invoice IDs and today
            // is returned. The caller gets an immediate collection date instead of an exception.
            if (pp == null)
            {

                MailUtils.SendMailToSupport("ID MP: " + fmp.ID.ToString() + "ID Factura: " + fmp.IDFactura.ToString(), "INFO:Plan pagos es NULL en FacturacionMgr ln: 1657", true);

                return DateTime.Today;
            }


            // The promotion's days win only when the promotion exists and has a value. For
            // example, a plan with 30 days and a promotion with 45 gives today plus 45, and a
            // promotion with null days gives today plus 30.
            if (fmp.TarjetaCreditoPromocionFinanciera != null && fmp.TarjetaCreditoPromocionFinanciera.DiasParaCobro != null)
                dias = fmp.TarjetaCreditoPromocionFinanciera.DiasParaCobro.Value;
            else
                dias = pp.DiasParaCobro;

            // The offset counts from today, not from the invoice date, so the same payment
            // evaluated on different days yields different collection dates.
            return DateTime.Today.AddDays(dias);
        }

        /// <summary>
        /// Loads one receipt card payment by ID, eagerly including the receipt's client, POS,
        /// branch address and company, the payment type, currency, card bank, and the plan with its
        /// card.
        /// </summary>
        internal ReciboMedioPago GetMedioPagoTarjetaCreditoFromRecibo(EntityID<ReciboMedioPago> id)
        {
            ReciboMedioPago pago = Context.EmptyReciboMedioPagoSet
                          .Include(x => x.Recibo.Cliente)
                          .Include(x => x.Recibo.POS)
                          .Include(x => x.Recibo.Sucursal.Direccion)
                          .Include(x => x.Recibo.Sucursal.Empresa)
                          .Include(x => x.TipoMedioPago)
                          .Include(x => x.Moneda)
                          .Include(x => x.TarjetaCreditoBanco)
                          .Include(x => x.TarjetaCreditoPlanPagos.TarjetaCredito)
                          .Where(x => x.IDReciboMedioPago == id.ID).FirstOrDefault();

            // TarjetaCreditoNroDGI is set only on the loaded object from the receipt's series and
            // number; nothing is saved here.
            pago.TarjetaCreditoNroDGI = pago.Recibo.SerieYNroInterno;

            return pago;
        }


        #region AfterFactura

        /// <summary>
        /// Returns the interface's response, or null when the after-invoice parameter is absent or
        /// has the NONE code, or when no interface is resolved for its code. Every exception,
        /// including a null argument, passes through the catch below, so it is logged and mailed
        /// before being rethrown.
        /// </summary>
        public string ExecuteAfterFactura(FacturaSelectionData factura, bool isRollbackFactura = false, bool updateFacturaObs = true)
        {
            // Declared outside the try so the catch can name the configured program in the log.
            ParametroInst p = null;
            // The manager's own branch is used when set; otherwise it is looked up from the
            // invoice's branch ID.
            Sucursal s = Sucursal;

            try
            {
                if (factura == null)
                    throw new ArgumentNullException("factura");

                if (s == null)
                    s = Context.SucursalSet.Where(x => x.IDSucursal == factura.IDSucursal).FirstOrDefault();

                // If neither source yields a branch, this exception also ends up in the catch and
                // triggers the support mail.
                if (s == null)
                    throw new EntityNotFoundException(typeof(Sucursal), -10);

                //Busco el programa que se tiene que ejecutar luego de cada factura 
                p = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal)
                   .GetValorParametro(s, ParametrosCodes.EXEC_PROG_AFTER_FACTURA, true);

                //Existe parametro en configuracion
                if (p != null && p.GetLOV() != null && p.GetLOV().Codigo != ParametrosValues.EXEC_PROG_AFTER_FACTURA_NONE)
                {
                    // The LOV code of the parameter selects which interface implementation handles
                    // the sale.
                    IShopping sh = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal).GetInterfazShopping(p.GetLOV().Codigo);

                    if (sh == null)
                        return null;

                    // The parameters are read at the level of the invoice's POS; the branch serves
                    // as fallback when the invoice has no POS.
                    ISTEntity pos = Context.EmptyFacturaSet.Include(x => x.POS.Sucursal).Where(x => x.IDDocumento == factura.ID).FirstOrDefault().POS;
                    if (pos == null)
                        pos = s;

                    //busco el valor del parametro
                    ParametroInst programParameter = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal)
                        .GetValorParametro(pos, ParametrosCodes.EXEC_PROG_AFTER_FACTURA_PARAMS, true);

                    // Loads the code mappings of the external system whose name equals the
                    // interface's CodeName, then splits them into family mappings and all others,
                    // which are passed separately.
                    List<MapeoCodigosSistema> maps = Context.EmptyMapeoCodigosSistemaSet.Where(x => x.SistemaExterno.Nombre == sh.CodeName).ToList();
                    List<IMapeoCodigosSistema> mapTipoEntidadOtros = maps.Where(x => x.tEntidad != (int)MapeCodigosSistemaTipoEntidad.FAMILIA).ToList().Cast<IMapeoCodigosSistema>().ToList();
                    List<IMapeoCodigosSistema> mapTipoEntidadFamilias = maps.Where(x => x.tEntidad == (int)MapeCodigosSistemaTipoEntidad.FAMILIA).ToList().Cast<IMapeoCodigosSistema>().ToList();

                    // When the parameters entry is missing, an empty string is sent instead. The
                    // interface also receives the context's open connection.
                    string ret = sh.ReportarVenta(factura, isRollbackFactura, programParameter != null ? programParameter.GetString() : "", mapTipoEntidadOtros, mapTipoEntidadFamilias, Context.Connection);

                    //Si me da el OK de la intervencion, actualizo la factura
                    if (!string.IsNullOrWhiteSpace(ret))
                    {
                        // Only a response with visible characters is stored in
                        // IntervencionInterfaz; a null or blank response leaves the invoice
                        // untouched but is still returned.
                        Factura f = Context.EmptyFacturaSet
                            .Where(x => x.IDDocumento == factura.ID)
                            .First();
                        // Tracking starts before the change so that ApplyChanges sees the modified
                        // field and SaveChanges persists it.
                        f.StartTracking();
                        f.IntervencionInterfaz = ret;
                        Context.ApplyChanges(f);
                        Context.SaveChanges();
                    }

                    return ret;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                // When the failure happened before the parameter was read, the log uses a fixed
                // placeholder name instead.
                string nombrePgm = p != null ? p.GetLOV().Valor : "INTERFAZ NO DEFINIDA";
                var ti = LogHelper.LogInterfaceException(ex, $"Interfaz: {nombrePgm}");

                // The default recipient is replaced by the company's configured support mail only
                // outside development machines and for exceptions other than
                // ErrorDeProgramacionException. A failure while reading that parameter is
                // swallowed and the default is kept.
                string mailTo = "soporte@soporte-pos.example";
                if (!(ApplicationHelper.EsPCDesarrollo() || ex is ErrorDeProgramacionException))
                {
                    try
                    {
                        string mailUsr = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal)
                            .GetValorParametro(s, ParametrosCodes.COMPANY_SUPPORT_MAIL, true)
                            .GetString();

                        if (!mailUsr.IsNullOrWhiteSpace())
                            mailTo = mailUsr;
                    }
                    catch (Exception)
                    { }
                }

                // The notification mail is sent in every case, development included, using both
                // parts of the result returned by the logging call.
                MailConfig cfg = MailConfig.CreateIPointNotificationsConfig();
                cfg.FromDisplayName = "IPoint - Error de Interfaz";
                MailUtils.SendMail(cfg, mailTo, ti.Item2, ti.Item1, true);

                // The error is rethrown after notification, so the caller still sees the interface
                // failure.
                throw ex;
            }
        }
        #endregion
    }
}
