/*
 * Manages discount coupons, which are CuponPromo records. It keeps a list of coupon IDs reserved
 * during a sale, stamps them as used against an invoice, and checks whether any of them were
 * already used. It also creates new coupons of several kinds, saves them through the context and
 * renders each into a DevExpress report built from a stored layout. The reserved list is static,
 * so every CuponesMgr instance in the process shares it: ReservarCupon fills it, and
 * MarcarCuponesUsados or ClearCuponesNoUsados empty it. A rendered coupon can then be mailed with
 * EnviarCuponMail.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Common.Utils;
using MileLio.Common.BL.Model;
using MileLio.Common.BL.ParamObjects;
using MileLio.Entities;
using MileLio.Reports;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text;

namespace MileLio.Common.BL
{
    /// <summary>
    /// Esta clase se encarga de administrar la generación de cupones o vales
    /// de descuento.
    /// Cada tipo de cupon es gestionado por su propio metodo.
    /// </summary>
    public class CuponesMgr : BLManager
    {
        /// <summary>
        /// Used only by the image-file branch of EnviarCuponMail to name the exported PNG.
        /// </summary>
        private const string FileNamePrefix = "Cupon_";

        /// <summary>
        /// Static, so reservations made through one manager are seen and cleared by all others. It
        /// stays null until the first ReservarCupon call.
        /// </summary>
        private static List<EntityID<CuponPromo>> CuponesReservados;

        public CuponesMgr(MileLioEntities context, Usuario callerUser, Empresa empresa, Sucursal sucursal)
            : base(context, callerUser, empresa, sucursal)
        {
        }

        /// <summary>
        /// Agrega un cupon a los cupones reservados durante la venta
        /// </summary>
        /// <param name="IDCUpon"></param>
        public void ReservarCupon(EntityID<CuponPromo> IDCUpon)
        {
            // Created lazily here, which is why the other methods treat null as "nothing
            // reserved".
            if (CuponesReservados == null)
                CuponesReservados = new List<EntityID<CuponPromo>>();
            // Duplicates are skipped using EntityID's Contains equality, so reserving the same
            // coupon twice keeps a single entry.
            if (!CuponesReservados.Contains(IDCUpon))
                CuponesReservados.Add(IDCUpon);
        }

        /// <summary>
        /// Recupero el cupón de la BD para inicializarlo
        /// </summary>
        /// <param name="codCupon"></param>
        /// <returns></returns>
        public CuponPromo ObtenerCuponPromo(string codCupon)
        {
            // The numeric key is derived from the coupon code by CuponPromo.GetIDFromCodigo. The
            // query returns null when no row has that key.
            long id = CuponPromo.GetIDFromCodigo(codCupon);

            CuponPromo cuponPromo =  (from x in Context.EmptyCUPON_PROMO
                     where x.IDCuponPromo == id
                     select x).FirstOrDefault();

            return cuponPromo;

        }

        /// <summary>
        /// Stamps every reserved coupon with the current time and the invoice ID, then forgets the
        /// reservations. Changes are only queued with ApplyChanges and not saved here, so the
        /// caller's SaveChanges commits them together with the invoice.
        /// </summary>
        public void MarcarCuponesUsados(EntityID<Factura> IdFactura)
        {
            if (CuponesReservados == null || CuponesReservados.Count == 0)
                return;
            foreach(var cp in CuponesReservados)
            {
                var cupon = (from x in Context.EmptyCUPON_PROMO
                             where x.IDCuponPromo == cp.ID
                             select x).FirstOrDefault();
                cupon.FechaUso = DateTime.Now;
                cupon.IDDocumentoUso = IdFactura.ID;
                Context.ApplyChanges(cupon);
            }
            // Clearing after the loop keeps these reservations from being stamped again onto a
            // later invoice.
            CuponesReservados.Clear();
        }

        /// <summary>
        /// Esta metodo se fija en la BD que no se halla usado ningún cupón de los reservados en esta operación.
        /// </summary>
        /// <returns></returns>
        public List<CuponPromo> CheckVigenciaCuponesReservados()
        {
            // Returns null, not an empty list, when nothing was ever reserved. After a clear it
            // returns an empty list instead.
            if (CuponesReservados == null)
                return null;

            var Cupones = new List<CuponPromo>();
            foreach (var cp in CuponesReservados)
            {
                var cupon = (from x in Context.EmptyCUPON_PROMO
                             where x.IDCuponPromo == cp.ID
                             select x).FirstOrDefault();
                // A coupon counts as already used if either the use date or the use document is
                // set. Reserved IDs with no matching row are ignored.
                if (cupon != null && (cupon.FechaUso != null || cupon.IDDocumentoUso != null))
                    Cupones.Add(cupon);
            }
            return Cupones;
        }

        /// <summary>
        /// Drops all reservations without touching the database.
        /// </summary>
        public void ClearCuponesNoUsados()
        {
            if (CuponesReservados == null || CuponesReservados.Count == 0)
                return;
            CuponesReservados.Clear();
        }

        /// <summary>
        /// Finds the client's most recent coupon printed with the mail-change layout and renders it
        /// again. It returns null when the layout parameter is unset or no coupon matches.
        /// </summary>
        public Tuple<CuponPromo, XtraReport> GetUltimoCupon(EntityID<Cliente> IDCliente, string MailCliente)
        {
            if (IDCliente == null)
                throw new ArgumentNullException("IDCliente");
            ConfiguracionCommonMgr configMgr = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal);
            // The cast gives both operands of ?? a common type, so the branch's setting is used
            // when there is a branch and the company's otherwise.
            ParametroInst param = configMgr.GetValorParametro((ISTEntity)Sucursal ?? Empresa, ParametrosCodes.CUPON_CAMBIO_MAIL_REPORTE, true);
            if (param == null)
                return null;
            long? reporteID = param.GetIDEntidad();
            // Both null and 0 mean no layout is configured.
            if (reporteID == null || reporteID == 0) //En cliente hay una comparación igual para que la aplicación no se trabe en la comparacion
                return null;//Si no esta configurado no tenemos que generar el ticket
            var layoutReport = (from x in Context.EmptyReporteLayoutSet
                                where x.IDReporteLayout == reporteID.Value
                                select x).FirstOrDefault();
            // A configured but missing layout is an error, not a silent null.
            if (layoutReport == null)
                throw new EntityNotFoundException(typeof(ReporteLayout), reporteID.Value);

            //Se busca la ultima vez que se envio el cupon para este cliente. 
            CuponPromo cupon = (from x in Context.EmptyCUPON_PROMO
                               where (x.IDCliente == IDCliente.ID || x.MailEnviado.Equals(MailCliente) )&&
                               x.IDReporteLayout == reporteID.Value
                               orderby x.IDCuponPromo descending
                               select x).FirstOrDefault();
            if (cupon == null)
                return null;//Si no hay ninguno no tiene el mail cargado o no habia hecho nunca una compra
            XtraReport report = GenerateReporteCupon(cupon, layoutReport);
            return new Tuple<CuponPromo, XtraReport>(cupon, report);
        }

        /// <summary>
        /// Creates and saves a new coupon for a client who updated their mail. Its terms come from
        /// branch or company parameters, and the coupon is returned with its rendered report.
        /// </summary>
        public Tuple<CuponPromo, XtraReport> GenerarCuponDescuentoActualizacionMail(ClienteFinalRetail cliente)
        {
            if (cliente == null)
                throw new ArgumentNullException("cliente");
            ConfiguracionCommonMgr configMgr = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal);
            ParametroInst param = configMgr.GetValorParametro((ISTEntity)Sucursal ?? Empresa, ParametrosCodes.CUPON_CAMBIO_MAIL_REPORTE, true);
            if (param == null)
                return null;
            long? reporteID = param.GetIDEntidad();
            if (reporteID == null || reporteID == 0) //En cliente hay una comparación igual para que la aplicación no se trabe en la comparacion
                return null;//Si no esta configurado no tenemos que generar el ticket
            var layoutReport = (from x in Context.EmptyReporteLayoutSet
                                where x.IDReporteLayout == reporteID.Value
                                select x).FirstOrDefault();
            if (layoutReport == null)
                throw new EntityNotFoundException(typeof(ReporteLayout), reporteID.Value);
            CuponPromo cupon = new CuponPromo();
            ParametroInst paramVig = configMgr.GetValorParametro((ISTEntity)Sucursal ?? Empresa,
                ParametrosCodes.CUPON_CAMBIO_MAIL_VIGENCIA, true);
            // Each optional parameter is applied only when present; otherwise the field keeps its
            // default. For example, a validity of 30 gives an expiry 30 days after today.
            if (paramVig != null)
                cupon.Vencimiento = DateTime.Today.AddDays(paramVig.GetInt());
            ParametroInst paramDto = configMgr.GetValorParametro((ISTEntity)Sucursal ?? Empresa,
                ParametrosCodes.CUPON_CAMBIO_MAIL_DTO, true);
            if (paramDto != null)
                cupon.ValorDto = (double)paramDto.GetDecimal();
            ParametroInst paramImporte = configMgr.GetValorParametro((ISTEntity)Sucursal ?? Empresa,
               ParametrosCodes.CUPON_CAMBIO_MAIL_IMPORTE, true);
            if (paramImporte != null)
                cupon.ValorImporte = paramImporte.GetDecimal();
            cupon.TextoCupon = configMgr.GetValorParametro((ISTEntity)Sucursal ?? Empresa, ParametrosCodes.CUPON_CAMBIO_MAIL_TEXTO_CUPON, true).GetString();

            // The same layout ID that selected layoutReport, so GetUltimoCupon can later find this
            // coupon.
            cupon.IDReporteLayout = param.GetIDEntidad();
            cupon.MailEnviado = cliente.Email;
            cupon.IDUsuarioGeneracion = CallerUser.ID;
            cupon.IDCliente = cliente.ID;
            cupon.IDSucursalEmision = Sucursal?.ID;
            // Unlike MarcarCuponesUsados, this saves immediately, so the coupon is persisted
            // before its report is built.
            Context.ApplyChanges(cupon);
            Context.SaveChanges();
            XtraReport report = GenerateReporteCupon(cupon, layoutReport);
            return new Tuple<CuponPromo, XtraReport>(cupon, report);
        }

        /// <summary>
        /// Loads the serialized layout into a fresh report and binds a one-item list so the report
        /// shows just this coupon. CreateDocument builds the pages so the report can be exported or
        /// mailed at once.
        /// </summary>
        private XtraReport GenerateReporteCupon(CuponPromo cupon, ReporteLayout reporteLayout)
        {
            if (reporteLayout == null)
                throw new ArgumentNullException("reporteLayout");

            XtraReport report = new XtraReport();

            ReportsUtils.LoadLayout(reporteLayout.Layout, report);
            List<object> cupones = new List<object>();
            cupones.Add(cupon);
            report.DataSource = cupones;
            report.CreateDocument();
            return report;
        }

        /// <summary>
        /// Returns false without sending when the coupon or report is null, or when the coupon has
        /// no mail address. True means the send was handed to MailUtils, possibly asynchronously
        /// with asyncCompleted as callback.
        /// </summary>
        public bool EnviarCuponMail(CuponPromo cupon, XtraReport reporteCupon,
            MailConfig mailConfig,
                MailUtils.AsyncMailSendCompleted asyncCompleted = null)
        {
            if (cupon == null || reporteCupon == null)
                return false;

            if (StringUtils.IsNullOrWhiteSpace(cupon.MailEnviado))
                return false;

            bool sendMailWithAttachment = true;
            if (sendMailWithAttachment)
            {
                // The report is exported into a mail message from the configured sender address to
                // the coupon's recipient.
                MailMessage msg = reporteCupon.ExportToMail(mailConfig.Address, cupon.MailEnviado,
                    cupon.TextoCupon);
                MailUtils.SendMail(mailConfig, msg, true, asyncCompleted);
            }
            else
            {
                // For example, coupon 42 at millisecond 317 gives "Cupon_42_317.png" in the
                // mails-to-send folder.
                string ticketImage = Path.Combine(ApplicationHelper.GetMailsToSendFolder(), 
                    FileNamePrefix + StringUtils.FormatString("{0}_{1}", cupon.IDCuponPromo,
                    DateTime.Now.Millisecond.ToString() + ".png"));
                var imgOptions = reporteCupon.ExportOptions.Image;
                imgOptions.Format = DevExpress.Drawing.DXImageFormat.Png;
                reporteCupon.ExportToImage(ticketImage, (ImageExportOptions)null);
                
                MailUtils.SendMail(mailConfig, cupon.MailEnviado, cupon.TextoCupon,
                    "Adjuntamos tu cupón de descuento.", true,
                    ticketImage, asyncCompleted, null);
            }
            return true;
        }

        /// <summary>
        /// Creates a gift-cheque coupon for an invoice. The layout and the preprinted-number
        /// numerator come from the local printer mapping, and the coupon is saved before its report
        /// is returned.
        /// </summary>
        public Tuple<CuponPromo, XtraReport> GenerarCuponChequeObsequio(
            FacturaSelectionData factura,
            MapeoImpresoraLocal mapeo,
            decimal montoCupon,
            EntityID<POS> pos)
        {
            ConfiguracionCommonMgr configMgr = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal);
            DocumentoCommonMgr docMgr = new DocumentoCommonMgr(Context, CallerUser, Empresa, Sucursal);
            ReporteLayout layoutReport = (from x in Context.EmptyReporteLayoutSet
                                            where x.IDReporteLayout == mapeo.IDReporteLayout
                                            select x).FirstOrDefault();
            if (layoutReport == null)
                throw new EntityNotFoundException(typeof(ReporteLayout), mapeo.IDReporteLayout.Value);
            CuponPromo cupon = new CuponPromo();
            // Expiry is fixed: a cheque made today expires 120 days later.
            cupon.Vencimiento = DateTime.Today.AddDays(120);//120 dias para cheque obsequio
            cupon.ValorImporte = montoCupon;
            cupon.IDMonedaImporte = Empresa.IDMonedaLocal; //Cheque obsequio hace referencia a pesos                           
            cupon.TextoCupon = "Cheque Obsequio";                
            cupon.IDReporteLayout = layoutReport.ID;
            cupon.MailEnviado = null;
            cupon.IDUsuarioGeneracion = CallerUser.ID;
            cupon.IDCliente = factura.IDCliente;
            cupon.IDSucursalEmision = Sucursal?.ID;
            // The numerator ID is the mapping's virtual printer ID. If no number comes back, Dato4
            // is an empty string.
            SerieNumero nroPreImpreso = docMgr.GetSiguienteNumeroPreimpreso(
                new EntityID<FormularioNumerador>(mapeo.IDImpresoraVirtual.Value), false, true); 
            cupon.Dato4 = nroPreImpreso?.ToString() ?? "";
            // The invoice ID is stored as a double in Dato1.
            cupon.Dato1 = (double)factura.ID;
            // Dato5 is written only when the invoice carries a client string.
            if (factura.ClienteString != null)
            {
                cupon.Dato5 = factura.ClienteString;
            }

            Context.ApplyChanges(cupon);
            Context.SaveChanges();
            XtraReport report = GenerateReporteCupon(cupon, layoutReport);
            return new Tuple<CuponPromo, XtraReport>(cupon, report);
        }


        /// <summary>
        /// Creates and saves one coupon with a fixed amount, not linked to a client or mail
        /// address, and renders no report.
        /// </summary>
        public void GenerarCupononesPorMonto(
            string TextoCupon,
            DateTime FechaVencimiento,
            EntityID<Moneda> idMoneda,
            decimal montoCupon,
            EntityID<ReporteLayout> idReporteImpresion)
        {
            CuponPromo cupon = new CuponPromo();
            cupon.Vencimiento = FechaVencimiento;
            cupon.ValorImporte = montoCupon;
            cupon.IDMonedaImporte = idMoneda.ID;
            cupon.TextoCupon = TextoCupon;
            // GetIDOrNull leaves the layout unset when none is given.
            cupon.IDReporteLayout = idReporteImpresion.GetIDOrNull();
            cupon.MailEnviado = null;
            cupon.IDUsuarioGeneracion = CallerUser.ID;
            cupon.IDCliente = null;
            cupon.IDSucursalEmision = Sucursal?.ID;
            Context.ApplyChanges(cupon);
            Context.SaveChanges();
        }
    }
}
