/*
 * Connects a point-of-sale card flow to the TransAct T4 web services for card reads, sales,
 * returns and batch closes. Card, currency and bank codes are translated between MileLio and
 * TransAct through dictionaries built from the configured code mappings. Each remote operation
 * posts a request and then polls the returned token until the service reports it finished or 45
 * polls pass. That work runs on a BackgroundWorker while a modal popup blocks the caller; the
 * completion handler records any error and closes the popup, and the calling method then rethrows
 * it. DoQuery fills the shared RespConsulta field, which ConfirmTransaction only reads, so a query
 * must come before confirmation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using MileLio.Commons.CreditValidations;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Exceptions.CreditValidation;
using MileLio.Commons.Utils;
using MileLio.Common.Utils;


namespace MileLio.CreditValidation.TransactT4WS
{
    /// <summary>
    /// CreditValidator whose request objects are created once in InitComponent and then reused and
    /// changed by every operation, so a field set by one call stays on the request until another
    /// call overwrites it.
    /// </summary>
    public class TransactT4WSWrapper : CreditValidator
    {
        #region Variables
        // Objetos referentes a las transacciones
        private TransactT4_TransaccionReference.ITarjetasTransaccion_400 TransActWS;
        /// <summary>
        /// Single sale and return request, built once with its configuration, behaviour and
        /// extended sub-objects, and refilled by DoQuery before each post.
        /// </summary>
        private TransactT4_TransaccionReference.ITarjetasTransaccion_400Transaccion TransActTransaccion;
        /// <summary>
        /// Card-read request sent by LeerTarjeta; it carries only the company code, hash and
        /// terminal code set in InitComponent.
        /// </summary>
        private TransactT4_TransaccionReference.ITarjetasTransaccion_400ConsultaTarjeta ConsultaTarjeta;
        /// <summary>
        /// Last transaction status polled in the confirm worker; DoQuery and ConfirmTransaction
        /// both read it after that worker has finished.
        /// </summary>
        private TransactT4_TransaccionReference.ITarjetasTransaccion_400RespuestaConsultarTransaccion RespConsulta;

        // Objetos referentes al cierre
        private TransactT4_CierreReference.ITarjetasCierre_400 TransactCierreWS;
        /// <summary>
        /// Batch-close request; it carries the same credentials as the transaction request plus
        /// ProcesadorId 0.
        /// </summary>
        private TransactT4_CierreReference.ITarjetasCierre_400Cierre TransactTarjetasCierre;

        /// <summary>
        /// Each operation creates a new worker and stores it here; because the field is static, all
        /// instances of this class share it.
        /// </summary>
        private static BackgroundWorker _backgroundWorker;
        /// <summary>
        /// Filled by the card-read worker handlers; ReadCard returns it, while DoQuery returns its
        /// own queryResult instead.
        /// </summary>
        private CreditValidatorResult result;
        /// <summary>
        /// Modal popup shown while a worker runs; progress messages are written to it and the
        /// completion handler closes it.
        /// </summary>
        private LecturaTarjetaPopUp popupMensaje;
        /// <summary>
        /// Set by RunWorkerCompleted on every run, so it is null after a successful run even if an
        /// earlier run failed.
        /// </summary>
        private Exception workerError;

        /// <summary>
        /// Kept so GenerateMapping can read ListaMapeos from it.
        /// </summary>
        private CreditValidatorConfig creditConfig;

        /// <summary>
        /// Both currency dictionaries are filled together by GenerateMapping, with MileLio codes
        /// upper-cased on both sides.
        /// </summary>
        public Dictionary<string, string> MapeoMonedasKey { get; set; }         // key: MileLio value: TransAct
        public Dictionary<string, string> MapeoMonedasValue { get; set; }       // key: TransAct value: MileLio

        /// <summary>
        /// TransAct card codes may end in "(D)" to mark a debit card, so one TransAct id can map to
        /// two different MileLio codes.
        /// </summary>
        public Dictionary<string, string> MapeoTarjetasCreditoValue { get; set; } // key: CodTransAct, value: CodiPoint 
        public Dictionary<string, string> MapeoTarjetasCreditoKey { get; set; } // key: CodiPoint, value: CodTransAct 

        /// <summary>
        /// Queried by issuer id in DoQuery and by card IIN in the card-read worker; a missing key
        /// yields null rather than an exception.
        /// </summary>
        public Dictionary<string, string> MapeoBancosValue { get; set; } // key: TransAct, value: MileLio
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="config"></param>
        public TransactT4WSWrapper(CreditValidatorConfig config)
            : base(config)
        {
            // Both Empresa and Caja must be non-blank here; the format of Caja is checked later,
            // in InitComponent.
            if (StringUtils.IsNullOrWhiteSpace(config.Empresa))
                throw new BusinessException("No está configurado el código de validación T.C. para la Empresa. Comuníquese con el administrador del sistema", ExceptionType.ImmediateValidation);
            if (StringUtils.IsNullOrWhiteSpace(config.Caja))
                throw new BusinessException("No está configurado el código de validación T.C. para la Caja (Código de Terminal). Comuníquese con el administrador del sistema", ExceptionType.ImmediateValidation);

            // Assigned before GenerateMapping runs, because that method reads ListaMapeos from
            // this field.
            this.creditConfig = config;
            GenerateMapping();
        }

        /// <summary>
        /// Creates the two service clients and their request objects, then copies the company code
        /// and the terminal code and hash parsed from Caja into all three requests. Any failure,
        /// including the format check below, is rethrown as a CreditValidationException whose text
        /// ends with the original message, so the BusinessException type of that check does not
        /// reach the caller.
        /// </summary>
        protected override void InitComponent(CreditValidatorConfig config)
        {
            try
            {
                //creo el puerto del web services y asigno servicio
                this.TransActWS = new TransactT4_TransaccionReference.TarjetasTransaccion_400Client();

                /* Para datos de la transaccion */
                this.TransActTransaccion = new TransactT4_TransaccionReference.ITarjetasTransaccion_400Transaccion();
                this.ConsultaTarjeta = new TransactT4_TransaccionReference.ITarjetasTransaccion_400ConsultaTarjeta();

                this.TransActTransaccion.Configuracion = new TransactT4_TransaccionReference.ITarjetasTransaccion_400Configuracion();
                this.TransActTransaccion.Comportamiento = new TransactT4_TransaccionReference.ITarjetasTransaccion_400Comportamiento();
                this.TransActTransaccion.Extendida = new TransactT4_TransaccionReference.ITarjetasTransaccion_400TransaccionExtendida();


                //instancio el servicio de cierres
                this.TransactCierreWS = new TransactT4_CierreReference.TarjetasCierre_400Client();
                this.TransactTarjetasCierre = new TransactT4_CierreReference.ITarjetasCierre_400Cierre();
                this.TransactTarjetasCierre.Configuracion = new TransactT4_CierreReference.ITarjetasCierre_400Configuracion();
                this.TransactTarjetasCierre.Comportamiento = new TransactT4_CierreReference.ITarjetasCierre_400Comportamiento();


                // Caja must hold exactly two pipe-separated parts, terminal code first and hash
                // second. For example "T1 | H1" gives TermCod "T1" and hash "H1" after trimming,
                // while "T1" or "T1|H1|X" is rejected.
                string[] str = config.Caja.Split('|');

                if (str.Length == 0 || str.Length != 2)
                    throw new BusinessException("Error de configuración de CAJA. Ingrese TERM_COD | HASH en el código de validación de TC en Mto sucursales: POS.", ExceptionType.ImmediateValidation);

                var TermCod = str[0].Trim();
                var HasdCod = str[1].Trim();

                this.ConsultaTarjeta.EmpCod = config.Empresa;
                this.ConsultaTarjeta.EmpHASH = HasdCod;
                this.ConsultaTarjeta.TermCod = TermCod;

                this.TransActTransaccion.EmpCod = config.Empresa;
                this.TransActTransaccion.EmpHASH = HasdCod;
                this.TransActTransaccion.TermCod = TermCod;


                this.TransactTarjetasCierre.EmpCod = config.Empresa;
                this.TransactTarjetasCierre.EmpHASH = HasdCod;
                this.TransactTarjetasCierre.TermCod = TermCod;
                // ProcesadorId 0 is sent on every close request.
                this.TransactTarjetasCierre.ProcesadorId = 0;

            }
            catch (System.Exception ex)
            {
                throw new CreditValidationException("Error al Iniciar el Cliente TransActT4. " +
                    "Compruebe que esté instalado adecuadamente." + Environment.NewLine +
                    "Información Adicional:" + ex.Message);
            }
        }

        /// <summary>
        /// Reads a card without charging it. It sets the operation code, runs the card-read worker
        /// behind the popup and returns the result that worker filled in. Worker errors and any
        /// other failure come back as a CreditValidationException prefixed with "Error al
        /// LeerTarjeta".
        /// </summary>
        public override CreditValidatorResult ReadCard(CreditValidatorParams param)
        {
            try
            {
                // Must exist before the worker starts, because the DoWork handler writes into this
                // field.
                result = new CreditValidatorResult();

                // Sales send "VTA", and both returns and voids send "DEV"; any other operation
                // leaves the code from the previous call.
                switch (param.Operacion)
                {
                    case CreditValidatorParams.TipoOperacion.VENTA:
                        this.TransActTransaccion.Operacion = "VTA";
                        break;
                    case CreditValidatorParams.TipoOperacion.DEVOLUCION:
                    case CreditValidatorParams.TipoOperacion.ANULACION:
                        this.TransActTransaccion.Operacion = "DEV";
                        break;
                }

                // All three handlers must be attached before RunWorkerAsync; param reaches the
                // DoWork handler as e.Argument.
                _backgroundWorker = new BackgroundWorker();

                _backgroundWorker.WorkerReportsProgress = true;
                _backgroundWorker.RunWorkerCompleted += _backgroundWorker_RunWorkerCompleted;
                _backgroundWorker.DoWork += _backgroundWorker_DoWorkReadCard;
                _backgroundWorker.ProgressChanged += _backgroundWorker_ProgressChanged;
                _backgroundWorker.RunWorkerAsync(param);

                // ShowDialog blocks here until the completion handler closes the popup. When this
                // runs on a UI thread, BackgroundWorker raises its progress and completion events
                // on that thread, and the dialog's message loop keeps serving them.
                popupMensaje = new LecturaTarjetaPopUp();
                popupMensaje.ShowDialog();
                // workerError is known only once the dialog has closed, so this check must follow
                // ShowDialog.
                ThrowIfWorkerFailed();



                return result;
            }
            catch (System.Exception ex)
            {
                throw new CreditValidationException("Error al LeerTarjeta" + Environment.NewLine +
            "Información Adicional:" + ex.Message);
            }
        }

        /// <summary>
        /// Builds the sale or return request from the parameters, runs a card read first for
        /// returns, then posts the transaction, polls it and maps the final status into a new
        /// result. When editable is true the terminal may change amounts and installments, and the
        /// currency and card codes are sent only if given. The log text grows through each step and
        /// is written in the finally block, so a failed query is logged together with its
        /// exception.
        /// </summary>
        public override CreditValidatorResult DoQuery(CreditValidatorParams CreditValidatorParams, bool editable = false)
        {
            string logMessage = "";
            try
            {
                CreditValidatorResult queryResult = new CreditValidatorResult();

                // The three invoice values below are rounded to two decimals only for the log; the
                // request fields for the invoice are computed from the same inputs without
                // rounding.
                decimal montoRound = Math.Round(CreditValidatorParams.Monto, 2);
                // Obtenemos factura
                double FacturaMonto = (double)(Math.Round(CreditValidatorParams.TotalFacturaIVAInc * CreditValidatorParams.CotizacionConversionFacturaEnMonedaMP, 2));
                double FacturaMontoGravado = (double)(Math.Round(CreditValidatorParams.FacturaMontoGravado * CreditValidatorParams.CotizacionConversionFacturaEnMonedaMP, 2));
                // Invoice amounts are converted to the payment currency with
                // CotizacionConversionFacturaEnMonedaMP. For example, TotalFacturaIVAInc 122.00
                // and TotalFacturaSinIVA 100.00 at rate 1 give FacturaMontoIVA 22.00.
                double FacturaMontoIVA = (double)(Math.Round((CreditValidatorParams.TotalFacturaIVAInc - CreditValidatorParams.TotalFacturaSinIVA) * CreditValidatorParams.CotizacionConversionFacturaEnMonedaMP, 2));


                #region Logueo Parametros
                // The log lines call the currency and card converters, so an unmapped non-blank
                // code throws here, before any request field is set or any service is called.
                logMessage = Environment.NewLine + StringUtils.FormatString("{0:dd/MM/yyyy HH:mm:ss}: DO QUERY:", DateTime.Now) +
                          Environment.NewLine + "\tParámetros:" +
                          Environment.NewLine + "\t\tEditable = " + editable.ToString() +
                          Environment.NewLine + "\t\tOperación = " + CreditValidatorParams.Operacion.ToString() +
                          Environment.NewLine + "\t\tMonto = " + montoRound.ToString() +
                          Environment.NewLine + "\t\tMoneda = " + (string.IsNullOrWhiteSpace(CreditValidatorParams.MileLioMonedaCode) ? "" : ConvertFromMonedaMilelio(CreditValidatorParams.MileLioMonedaCode)) +
                          Environment.NewLine + "\t\tNro Doc Original = " + CreditValidatorParams.NroDocOriginal +
                          Environment.NewLine + "\t\tFacturaNro = " + GetNumberOnly(CreditValidatorParams.NroDGI).ToString() +
                          Environment.NewLine + "\t\tCuotas = " + CreditValidatorParams.Cuotas.ToString() +
                          Environment.NewLine + "\t\tConsumidorFinal = " + CreditValidatorParams.ConsumidorFinal.ToString() +
                          Environment.NewLine + "\t\tTarjeta = " + (string.IsNullOrWhiteSpace(CreditValidatorParams.TarjetaCod) ? "" : ConvertFromCodTarjetaMilelio(CreditValidatorParams.TarjetaCod).ToString()) +
                          Environment.NewLine + "\t\tFacturaMonto = " + FacturaMonto.ToString() +
                          Environment.NewLine + "\t\tFacturaMontoGravado = " + FacturaMontoGravado.ToString() +
                          Environment.NewLine + "\t\tFacturaMontoIVA = " + FacturaMontoIVA.ToString();
                #endregion


                switch (CreditValidatorParams.Operacion)
                {
                    case CreditValidatorParams.TipoOperacion.VENTA:
                        this.TransActTransaccion.Operacion = "VTA";
                        break;
                    case CreditValidatorParams.TipoOperacion.DEVOLUCION:
                    case CreditValidatorParams.TipoOperacion.ANULACION:
                        this.TransActTransaccion.Operacion = "DEV";
                        break;
                }

                // The request object is shared across calls, so both ids are reset here before the
                // optional card assignment below; EmisorId is set nowhere else.
                this.TransActTransaccion.TarjetaId = 0;
                this.TransActTransaccion.EmisorId = 0;
                // Both flags follow editable, so the terminal may change installments and amounts
                // only in editable mode.
                this.TransActTransaccion.Comportamiento.ModificarCuotas = editable;
                this.TransActTransaccion.Comportamiento.ModificarMontos = editable;
                // Monto is sent in cents with the tip subtracted first, e.g. Monto 150.00 and
                // Propina 10.00 give (150.00 - 10.00) * 100 = 14000. Propina is sent in cents too.
                this.TransActTransaccion.Monto = System.Convert.ToDouble((montoRound - CreditValidatorParams.Propina) * (decimal)100);
                this.TransActTransaccion.MontoPropina = (double?)(CreditValidatorParams.Propina * (decimal)100);
                this.TransActTransaccion.Extendida.Cuotas = (int?)(CreditValidatorParams.Cuotas);
                this.TransActTransaccion.FacturaNro = (double?)(GetNumberOnly(CreditValidatorParams.NroDGI));
                // Invoice amounts are sent in cents after currency conversion; for example,
                // TotalFacturaIVAInc 122.00 at rate 1.00 gives 12200.
                this.TransActTransaccion.FacturaMonto = (double)CreditValidatorParams.TotalFacturaIVAInc * 100d * (double)CreditValidatorParams.CotizacionConversionFacturaEnMonedaMP;
                this.TransActTransaccion.FacturaMontoGravado = (double)CreditValidatorParams.FacturaMontoGravado * 100d * (double)CreditValidatorParams.CotizacionConversionFacturaEnMonedaMP;
                this.TransActTransaccion.FacturaMontoIVA = (double)(CreditValidatorParams.TotalFacturaIVAInc - CreditValidatorParams.TotalFacturaSinIVA) * 100d * (double)CreditValidatorParams.CotizacionConversionFacturaEnMonedaMP;
                // A null ConsumidorFinal is sent as true.
                this.TransActTransaccion.FacturaConsumidorFinal = CreditValidatorParams.ConsumidorFinal.HasValue ? CreditValidatorParams.ConsumidorFinal.Value : true;

                // In editable mode, a blank card code leaves TarjetaId at the 0 assigned above,
                // and a blank currency code leaves MonedaISO as it already was on the request.
                if (editable)
                {
                    //en caso de que nos hayan cambiado la moneda
                    if (!string.IsNullOrWhiteSpace(CreditValidatorParams.MileLioMonedaCode))
                        this.TransActTransaccion.MonedaISO = ConvertFromMonedaMilelio(CreditValidatorParams.MileLioMonedaCode);

                    //en caso de que nos hayan cambiado la tarjeta
                    if (!string.IsNullOrWhiteSpace(CreditValidatorParams.TarjetaCod))
                    {
                        // The "(D)" suffix marks debit cards in the mapping;
                        // ConvertFromCodTarjetaMilelio strips it from the TransAct side before
                        // parsing to a short, so debit and credit codes are looked up alike.
                        this.TransActTransaccion.TarjetaId = (int?)(ConvertFromCodTarjetaMilelio(CreditValidatorParams.TarjetaCod));
                    }
                }
                else
                {
                    // Without editable, both codes are required; a blank or unmapped code throws
                    // from its converter.
                    this.TransActTransaccion.MonedaISO = ConvertFromMonedaMilelio(CreditValidatorParams.MileLioMonedaCode);
                    this.TransActTransaccion.TarjetaId = (int?)(ConvertFromCodTarjetaMilelio(CreditValidatorParams.TarjetaCod));
                }

                // Only returns get the card-read step and these checks; voids go straight to the
                // post below with operation "DEV".
                if (CreditValidatorParams.Operacion == CreditValidatorParams.TipoOperacion.DEVOLUCION)
                {
                    if (string.IsNullOrEmpty(CreditValidatorParams.NroDocOriginal))
                        throw new CreditValidationException("No se ha ingresado el Numero de Documento");

                    // Zero installments are accepted in editable mode, where ModificarCuotas lets
                    // the terminal change them.
                    if (!editable && CreditValidatorParams.Cuotas == 0)
                        throw new CreditValidationException("No se setearon las cuotas");

                    //TicketOriginal: Número de ticket de la transacción original.
                    this.TransActTransaccion.TicketOriginal = System.Convert.ToInt32(CreditValidatorParams.NroTicketOriginal);

                    // This card read uses a fresh result and reports progress 10. An exception
                    // from it stops DoQuery through ThrowIfWorkerFailed; an unfinished read only
                    // sets result.ErrorInterno, and the query goes on to the post.
                    result = new CreditValidatorResult();
                    _backgroundWorker = new BackgroundWorker();

                    _backgroundWorker.WorkerReportsProgress = true;
                    _backgroundWorker.RunWorkerCompleted += _backgroundWorker_RunWorkerCompleted;
                    _backgroundWorker.DoWork += _backgroundWorker_DoWorkDevolucionReadCard;
                    _backgroundWorker.ProgressChanged += _backgroundWorker_ProgressChanged;
                    _backgroundWorker.RunWorkerAsync(CreditValidatorParams);

                    popupMensaje = new LecturaTarjetaPopUp();
                    popupMensaje.ShowDialog();
                    ThrowIfWorkerFailed();
                }

                // A new empty status replaces the one from any previous query before the post
                // runs.
                RespConsulta = new TransactT4_TransaccionReference.ITarjetasTransaccion_400RespuestaConsultarTransaccion();


                // Posts TransActTransaccion and polls it on the worker; the polled status is
                // stored in RespConsulta, which the code below reads.
                _backgroundWorker = new BackgroundWorker();

                _backgroundWorker.WorkerReportsProgress = true;
                _backgroundWorker.RunWorkerCompleted += _backgroundWorker_RunWorkerCompleted;
                _backgroundWorker.DoWork += _backgroundWorker_DoWorkConfirmarTransaccion;
                _backgroundWorker.ProgressChanged += _backgroundWorker_ProgressChanged;
                _backgroundWorker.RunWorkerAsync(CreditValidatorParams);

                popupMensaje = new LecturaTarjetaPopUp();
                popupMensaje.ShowDialog();
                ThrowIfWorkerFailed();



                // If the post returned a non-zero code other than 9, RespConsulta is still the
                // empty instance created above, so Aprobada reads as its default.
                queryResult.Aprobado = RespConsulta.Aprobada;
                queryResult.Respuesta = RespConsulta.MsgRespuesta;


                // Only an approved status is mapped in full; a declined one returns just Aprobado
                // and Respuesta.
                if (queryResult.Aprobado)
                {
                    #region Logueo Resultado DoQuery
                    // The card number is logged with only its last four characters visible, and
                    // the holder name, expiry and identity document are fully masked.
                    logMessage += Environment.NewLine +
                           "\t\tAprobado = " + RespConsulta.Aprobada.ToString() +
                           Environment.NewLine + "\t\tLecturaManual = " +
                           Environment.NewLine + "\t\tAutorizacion = " + RespConsulta.NroAutorizacion +
                           Environment.NewLine + "\t\tAutorizacionManual = " +
                           Environment.NewLine + "\t\tTarjeta = " +
                           Environment.NewLine + "\t\tNroTarjeta = " + MaskValue(RespConsulta.DatosTransaccion.TarjetaNro, 4) +
                           Environment.NewLine + "\t\tTitular " + MaskValue(RespConsulta.DatosTransaccion.Extendida.TarjetaTitular, 0) +
                           Environment.NewLine + "\t\tVencimiento = " + MaskValue(RespConsulta.DatosTransaccion.Extendida.TarjetaVencimiento, 0) +
                           Environment.NewLine + "\t\tLote = " + RespConsulta.Lote.ToString() +
                           Environment.NewLine + "\t\tTicket = " + RespConsulta.Ticket.ToString() +
                           Environment.NewLine + "\t\tCodComercio = " +
                           Environment.NewLine + "\t\tIDTerminal = " + RespConsulta.DatosTransaccion.Extendida.TerminalID +
                           Environment.NewLine + "\t\tOperacion = " + RespConsulta.DatosTransaccion.Operacion +
                           Environment.NewLine + "\t\tDevIVAText = " +
                           Environment.NewLine + "\t\tDebito = " + (RespConsulta.TarjetaTipo == "DEB").ToString() +
                           Environment.NewLine + "\t\tCuotas = " + RespConsulta.DatosTransaccion.Cuotas.ToString() +
                           Environment.NewLine + "\t\tMonto = " + RespConsulta.DatosTransaccion.Monto.ToString() +
                           Environment.NewLine + "\t\tCI = " + MaskValue(RespConsulta.DatosTransaccion.Extendida.TarjetaDocIdentidad, 0) +
                           Environment.NewLine + "\t\tNroDocOriginal = " + RespConsulta.DatosTransaccion.Extendida.FacturaNro.ToString() +
                           Environment.NewLine + "\t\tBancoCodigo = " + RespConsulta.DatosTransaccion.EmisorId.ToString() +
                           Environment.NewLine + "\t\tRespuesta = " + RespConsulta.MsgRespuesta + Environment.NewLine;
                    #endregion

                    // Manual entry and manual authorisation are reported as false for every
                    // approved transaction here.
                    queryResult.LecturaManual = false;
                    queryResult.NroAutorizacion = RespConsulta.NroAutorizacion;
                    queryResult.AutorizacionManual = false;
                    // Throws when the card id and debit flag have no MileLio mapping, even though
                    // the transaction was approved.
                    queryResult.MileLioTarjetaCode = ConvertToCodTarjetaMilelio(RespConsulta.TarjetaId, RespConsulta.TarjetaTipo == "DEB");
                    queryResult.MileLioMonedaCode = ConvertToCodMonedaMilelio(RespConsulta.DatosTransaccion.MonedaISO);
                    // The issuer id is looked up in the bank dictionary; an unmapped id gives a
                    // null bank code rather than an error.
                    queryResult.MileLioBancoCode = ConvertToCodBancoMilelio(RespConsulta.DatosTransaccion.EmisorId.ToString() ?? "");
                    queryResult.Tarjeta = RespConsulta.DatosTransaccion.Extendida.TarjetaNombre;
                    queryResult.NroTarjeta = RespConsulta.DatosTransaccion.TarjetaNro;
                    queryResult.TitularTarjeta = RespConsulta.DatosTransaccion.Extendida.TarjetaTitular;
                    queryResult.VencimientoTarjeta = RespConsulta.DatosTransaccion.Extendida.TarjetaVencimiento;
                    queryResult.Lote = RespConsulta.Lote.ToString();
                    queryResult.NroTicket = RespConsulta.Ticket.ToString();
                    if (queryResult.NroTicket == "") queryResult.NroTicket = "0";
                    queryResult.IDTerminal = RespConsulta.DatosTransaccion.Extendida.TerminalID;
                    // "VTA" maps to 0, "DEV" to 1 and any other code to 2.
                    queryResult.Operacion = RespConsulta.DatosTransaccion.Operacion == "VTA" ? 0 : (RespConsulta.DatosTransaccion.Operacion == "DEV" ? 1 : 2);
                    queryResult.EsDebito = ((RespConsulta.TarjetaTipo == "DEB") ? 1 : 0) != 0;
                    queryResult.Cuotas = System.Convert.ToInt16(RespConsulta.DatosTransaccion.Cuotas);
                    // Monto comes back in cents; for example, 14000 becomes 140.00.
                    queryResult.Monto = System.Convert.ToDecimal(RespConsulta.DatosTransaccion.Monto / 100.0);
                    queryResult.DocumentoIdentidad = RespConsulta.DatosTransaccion.Extendida.TarjetaDocIdentidad;
                    queryResult.NroDocOriginal = RespConsulta.DatosTransaccion.Extendida.FacturaNro.ToString();
                    queryResult.TarjetaBin = RespConsulta.DatosTransaccion.TarjetaIIN;
                    // Taken as an absolute value in currency units; for example, DecretoLeyMonto
                    // -1800 gives 18.00.
                    queryResult.MontoReintegroImp = Math.Abs((decimal)RespConsulta.DatosTransaccion.DecretoLeyMonto / (decimal)100);
                    queryResult.TextoReintegroImp = "Ley " + RespConsulta.DatosTransaccion.DecretoLeyNro;
                    queryResult.TipoCuenta = RespConsulta.DatosTransaccion.Extendida.TipoCuentaNombre;

                    // Appends to the service message copied above without a separator.
                    queryResult.Respuesta += "Transaccion Aprobada " + queryResult.NroAutorizacion + " Nro Tarjeta " + queryResult.NroTarjeta;
                    queryResult.Respuesta += " Cod. Comercio   IdTerminal " + queryResult.IDTerminal;
                }
                else
                {
                    #region Logueo Resultado DoQuery Aprobado False
                    logMessage += Environment.NewLine +
                          "\t\tAprobado = " + RespConsulta.Aprobada.ToString() +
                          Environment.NewLine + "\t\tRespuesta = " + RespConsulta.MsgRespuesta + Environment.NewLine;
                    #endregion
                }

                return queryResult;
            }
            catch (Exception ex)
            {
                // The bare throw keeps the original exception and its stack trace, and the finally
                // block still writes the log.
                logMessage += Environment.NewLine + "\tERROR: " + ex.Message +
                          Environment.NewLine + "\t\t" + ex.StackTrace;
                throw;
            }
            finally
            {
                LogAction(logMessage);
            }
        }

        /// <summary>
        /// Runs the batch-close worker behind the popup. Any worker error, including a close that
        /// did not finish within 45 polls, is thrown from ThrowIfWorkerFailed as a
        /// CreditValidationException; otherwise a fixed completion message is returned.
        /// </summary>
        public override string DoCloseOfTransactions()
        {
            _backgroundWorker = new BackgroundWorker();

            _backgroundWorker.WorkerReportsProgress = true;
            _backgroundWorker.RunWorkerCompleted += _backgroundWorker_RunWorkerCompleted;
            _backgroundWorker.DoWork += _backgroundWorker_DoWorkCierreLote;
            _backgroundWorker.ProgressChanged += _backgroundWorker_ProgressChanged;
            _backgroundWorker.RunWorkerAsync();

            popupMensaje = new LecturaTarjetaPopUp();
            popupMensaje.ShowDialog();
            ThrowIfWorkerFailed();



            return "Cierre Completado";
        }

        /// <summary>
        /// Reports success without contacting the service.
        /// </summary>
        public override bool PrintTransaction()
        {
            return true;
        }

        /// <summary>
        /// Does not call the service. It copies the message, authorisation and batch from the
        /// RespConsulta left by the last DoQuery into queryResult and returns that status's
        /// Aprobada, and documentNumber is only written to the log. If no DoQuery has run on this
        /// instance, RespConsulta is null and the first access throws, which is still logged.
        /// </summary>
        public override bool ConfirmTransaction(string documentNumber, CreditValidatorResult queryResult)
        {
            string logMessage = "";

            try
            {

                logMessage = Environment.NewLine + StringUtils.FormatString(
                 "{0:dd/MM/yyyy HH:mm:ss}: CONFIRM TRANSACTION:", DateTime.Now) +
                 Environment.NewLine + "\tParametros:" +
                 Environment.NewLine + "\t\tDocumentNumber = " + documentNumber;

                // The service message is copied even when the transaction was declined.
                queryResult.Respuesta = RespConsulta.MsgRespuesta;

                if (RespConsulta.Aprobada == true)
                {
                    queryResult.NroAutorizacion = RespConsulta.NroAutorizacion;
                    queryResult.Lote = RespConsulta.Lote.ToString();

                    logMessage += Environment.NewLine + "\tRespuesta:" + RespConsulta.MsgRespuesta +
                    Environment.NewLine + "\t\tRetorno = true" +
                    Environment.NewLine + "\t\tAutorizacion = " + queryResult.NroAutorizacion +
                    Environment.NewLine + "\t\tLote = " + queryResult.Lote +
                    Environment.NewLine + "\t\tRespuesta = " + queryResult.Respuesta;
                }
                else
                {
                    logMessage += Environment.NewLine + "\tRespuesta:" + RespConsulta.MsgRespuesta +
                    Environment.NewLine + "\t\tRetorno = false" +
                    Environment.NewLine + "\t\tRespuesta = " + queryResult.Respuesta;
                }

                return RespConsulta.Aprobada;
            }
            catch (Exception ex)
            {
                logMessage += Environment.NewLine + "\tERROR: " + ex.Message +
                              Environment.NewLine + "\t\t" + ex.StackTrace;
                throw;
            }
            finally
            {
                LogAction(logMessage);
            }
        }


        protected override void ReleaseComponent()
        {

        }

        /// <summary>
        /// Rebuilds all five dictionaries from ListaMapeos, replacing any earlier ones. If an entry
        /// throws part-way through, the dictionaries keep only the entries added before it.
        /// </summary>
        protected override void GenerateMapping()
        {
            this.MapeoMonedasKey = new Dictionary<string, string>();
            this.MapeoMonedasValue = new Dictionary<string, string>();
            this.MapeoBancosValue = new Dictionary<string, string>();
            this.MapeoTarjetasCreditoKey = new Dictionary<string, string>();
            this.MapeoTarjetasCreditoValue = new Dictionary<string, string>();


            // Entries with a blank MileLio code are skipped. MileLio codes are upper-cased so
            // lookups are case-insensitive on that side, while external codes are only trimmed.
            foreach (Commons.Interfaces.IMapeoCodigosSistema item in creditConfig.ListaMapeos)
            {
                string codigoExterno = StringUtils.TrimOrEmpty(item.CodigoExterno);
                string codigoMilelio = StringUtils.TrimOrEmpty(item.CodigoMileLio);

                if (!StringUtils.IsNullOrWhiteSpace(codigoMilelio))
                {
                    switch (item.Entidad)
                    {
                        case MapeCodigosSistemaTipoEntidad.TarjetasCredito:
                            // A duplicate MileLio code makes Dictionary.Add throw an
                            // ArgumentException, not the BusinessException used for a duplicate
                            // external code.
                            this.MapeoTarjetasCreditoKey.Add(codigoMilelio.ToUpper(), codigoExterno);
                            if (this.MapeoTarjetasCreditoValue.ContainsKey(codigoExterno))
                                throw new BusinessException(
                                    StringUtils.FormatString(
                                        "El código {0} de la tarjeta {1} se encuentra repetido con el de {2}.",
                                        codigoExterno, codigoMilelio, this.MapeoTarjetasCreditoValue[codigoExterno]),
                                    ExceptionType.ConfigurationValidation);

                            this.MapeoTarjetasCreditoValue.Add(codigoExterno, codigoMilelio.ToUpper());
                            break;

                        case MapeCodigosSistemaTipoEntidad.Monedas:
                            // As with cards, the MileLio-side entry is added before the external
                            // code is checked, so a repeated MileLio currency code fails in
                            // Dictionary.Add with an ArgumentException.
                            this.MapeoMonedasKey.Add(codigoMilelio.ToUpper(), codigoExterno);
                            if (this.MapeoMonedasValue.ContainsKey(codigoExterno))
                                throw new BusinessException(
                                    StringUtils.FormatString(
                                        "El codigo {0} de la moneda {1} ya es utilizado para la moneda {2}",
                                        codigoExterno, codigoMilelio, this.MapeoMonedasValue[codigoExterno]),
                                    ExceptionType.ConfigurationValidation);

                            this.MapeoMonedasValue.Add(codigoExterno, codigoMilelio.ToUpper());
                            break;

                        case MapeCodigosSistemaTipoEntidad.Bancos:
                            // Banks are mapped only from external code to MileLio code; there is
                            // no reverse dictionary.
                            if (this.MapeoBancosValue.ContainsKey(codigoExterno))
                                throw new BusinessException(
                                    StringUtils.FormatString(
                                        "El codigo {0} del banco {1} ya es utilizado para el banco {2}",
                                        codigoExterno, codigoMilelio, this.MapeoBancosValue[codigoExterno]),
                                    ExceptionType.ConfigurationValidation);

                            this.MapeoBancosValue.Add(codigoExterno, codigoMilelio.ToUpper());
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Convierte el codigo Moneda Milelio a código Moneda CreditValidator 
        /// </summary>
        /// <param name="MileLioMonedaCode"></param>
        /// <returns></returns>
        private string ConvertFromMonedaMilelio(string MileLioMonedaCode)
        {
            // Trims and upper-cases the code to match the upper-cased keys; for example, " abc "
            // is looked up as "ABC".
            MileLioMonedaCode = StringUtils.TrimOrEmpty(MileLioMonedaCode).ToUpper();
            if (this.MapeoMonedasKey.ContainsKey(MileLioMonedaCode))
            {
                return MapeoMonedasKey[MileLioMonedaCode];
            }
            else
                throw new CreditValidationException("Moneda " + MileLioMonedaCode + " no definida.");
        }

        private string ConvertToCodTarjetaMilelio(int idTarjeta, bool esDebito)
        {
            // Debit cards are looked up under the id with a "(D)" suffix, e.g. id 5 as debit
            // becomes key "5(D)", so credit and debit can map to different MileLio codes.
            string key = idTarjeta.ToString();
            if (esDebito) key += "(D)";

            if (this.MapeoTarjetasCreditoValue.ContainsKey(key))
                return this.MapeoTarjetasCreditoValue[key];
            else throw new TarjetaCreditoNotFoundException("Tarjeta ID:" + idTarjeta.ToString() + " en TransAct no definida en MileLio. Es débito: " + esDebito.ToString());
        }

        private string ConvertToCodMonedaMilelio(string moneda)
        {
            // Unlike ConvertFromMonedaMilelio, the ISO code is not trimmed or upper-cased before
            // lookup.
            if (this.MapeoMonedasValue.ContainsKey(moneda))
                return this.MapeoMonedasValue[moneda];
            else
                throw new CreditValidationException("Moneda " + moneda + " no definida.");
        }

        /// <summary>
        /// Returns null rather than throwing for an unmapped code, so callers receive a null bank
        /// code.
        /// </summary>
        private string ConvertToCodBancoMilelio(string banco)
        {

            if (this.MapeoBancosValue.ContainsKey(banco))
                return this.MapeoBancosValue[banco];
            else return null;
        }


        /// <summary>
        /// Returns the numeric TransAct card id for a MileLio card code; for example, a mapping to
        /// "12(D)" yields 12. The value must fit in a short, so an id above 32767 or a non-numeric
        /// code throws a CreditValidationException, and an unmapped code throws
        /// TarjetaCreditoNotFoundException.
        /// </summary>
        private short ConvertFromCodTarjetaMilelio(string codTarjetaMilelio)
        {
            codTarjetaMilelio = StringUtils.TrimOrEmpty(codTarjetaMilelio).ToUpper();

            if (this.MapeoTarjetasCreditoKey.ContainsKey(codTarjetaMilelio))
            {
                string codTransact = this.MapeoTarjetasCreditoKey[codTarjetaMilelio];
                // Replace removes every "(D)" in the code, not only the trailing one.
                if (codTransact.EndsWith("(D)"))
                    codTransact = codTransact.Replace("(D)", "");

                short result;
                if (short.TryParse(codTransact, out result))
                    return result;
                else
                    throw new CreditValidationException(string.Format("Codigo de tarjeta con errores al definirlo en el Mapeo de Códigos de Sistema.\nSe esperaba un número y se obtuvo string ({0})", codTransact));
            }

            throw new TarjetaCreditoNotFoundException("Código de Tarjeta:" + codTarjetaMilelio + " en MileLio no definido en TransAct.");
        }

        /// <summary>
        /// Starts a card read on the terminal and waits for it. The post returns a token, which is
        /// queried once right away, then again after TokenSegundosConsultar seconds, and up to 45
        /// times in all, sleeping Resp_TokenSegundosReConsultar seconds after each unfinished
        /// answer. With 2 and 2 seconds the wait can reach about 2 + 45 × 2 = 92 seconds. The last
        /// answer is returned even if it is still unfinished, so callers check
        /// Resp_TransaccionFinalizada.
        /// </summary>
        private TransactT4_TransaccionReference.ITarjetasTransaccion_400RespuestaConsultarDatosTarjeta LeerTarjeta()
        {
            try
            {
                TransactT4_TransaccionReference.ITarjetasTransaccion_400RespuestaPostearConsultaDatosTarjeta respPostear = TransActWS.PostearConsultaDatosTarjeta(ConsultaTarjeta);
                TransactT4_TransaccionReference.ITarjetasTransaccion_400RespuestaConsultarDatosTarjeta RespCancelacion = TransActWS.ConsultarDatosTarjeta(respPostear.TokenNro);

                int intentos = 0;
                int cantIntentos = 45;
                bool Finalizada = false;


                // The first answer is checked only for an error code; even if it already reports
                // the read as finished, the method still sleeps and polls.
                if (RespCancelacion.Resp_CodigoRespuesta != 0)
                {
                    throw new CreditValidationException("Error" + Environment.NewLine + "Información Adicional:" + RespCancelacion.Resp_MensajeError);
                }
                else
                {
                    int intervalo = (respPostear.TokenSegundosConsultar * 1000);
                    System.Threading.Thread.Sleep(intervalo);

                    // Any non-zero response code in a poll ends the read with an exception.
                    while ((!Finalizada) && (intentos != cantIntentos))
                    {
                        RespCancelacion = TransActWS.ConsultarDatosTarjeta(respPostear.TokenNro);
                        if (RespCancelacion.Resp_CodigoRespuesta != 0)
                        {
                            throw new CreditValidationException("Error" + Environment.NewLine + "Información Adicional:" + RespCancelacion.Resp_MensajeError);
                        }

                        Finalizada = RespCancelacion.Resp_TransaccionFinalizada;
                        if (!Finalizada)
                        {
                            intervalo = (RespCancelacion.Resp_TokenSegundosReConsultar * 1000);
                            System.Threading.Thread.Sleep(intervalo);
                        }

                        intentos++;
                    }
                }

                return RespCancelacion;
            }
            catch (System.Exception ex)
            {
                // Every failure, including the CreditValidationExceptions thrown above, is wrapped
                // again with the "Error al LeerTarjeta" prefix.
                throw new CreditValidationException("Error al LeerTarjeta" + Environment.NewLine +
                    "Información Adicional:" + ex.Message);
            }
        }

        /// <summary>
        /// Extracts the invoice number as a double. A plain number parses directly, so "1234" gives
        /// 1234, and a value with exactly one hyphen uses the part after it, so "A-1234" gives
        /// 1234. Anything else sends a support mail and returns 0, while blank input returns 0
        /// without a mail. DoQuery calls this twice per query, once for the log and once for the
        /// request.
        /// </summary>
        private double GetNumberOnly(string p)
        {
            if (StringUtils.IsNullOrWhiteSpace(p))
                return 0;

            double number;
            // double.TryParse reads separators according to the current culture.
            if (double.TryParse(p, out number))
                return number;
            else
            {
                string[] partes = p.Split('-');
                if (partes.Length == 2)
                    if (double.TryParse(partes[1], out number))
                        return number;

                MailUtils.SendMailToSupport(StringUtils.FormatString("No se pudo Obtener la parte numérica de {0}", p), "INFO: Numero de Factura en Transact: no se pudo obtener", true);

                return 0;
            }
        }

        /// <summary>
        /// Turns the error stored by the completion handler into a CreditValidationException that
        /// carries only its message.
        /// </summary>
        private void ThrowIfWorkerFailed()
        {
            if (workerError != null)
                throw new CreditValidationException(workerError.Message);
        }

        /// <summary>
        /// Replaces all but the last visible characters with asterisks; for example, "123456" with
        /// 4 gives "**3456". A visible count of zero or less, or a value no longer than visible, is
        /// masked completely, and an empty value is returned as is.
        /// </summary>
        private static string MaskValue(object value, int visible)
        {
            string s = System.Convert.ToString(value);
            if (string.IsNullOrEmpty(s)) return s;
            if (s.Length <= visible || visible <= 0) return new string('*', s.Length);
            return new string('*', s.Length - visible) + s.Substring(s.Length - visible);
        }

        /// <summary>
        /// Appends to one file per day, named TC_ plus the date as yyyyMMdd, inside a TransAct
        /// folder under the application's logs folder, creating the folder on first use. Nothing is
        /// added between entries, so each message starts with its own newline.
        /// </summary>
        private static void LogAction(string msg)
        {
            string FolderPath = ApplicationHelper.GetLogsFolder() + @"\TransAct";
            if (!System.IO.Directory.Exists(FolderPath))
                System.IO.Directory.CreateDirectory(FolderPath);

            string filename = StringUtils.FormatString("TC_{0:yyyyMMdd}.txt", DateTime.Now);

            System.IO.File.AppendAllText(FolderPath + @"\" + filename, msg);
        }


        #region BackgroundWorker
        /// <summary>
        /// Runs when DoWork ends. It stores the error or null, sets the popup's dialog result to
        /// false on error and true on success, and always closes the popup, which releases the
        /// ShowDialog call in the operation that started the worker. Failures while setting the
        /// dialog result are swallowed so that the close in the finally block still runs.
        /// </summary>
        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                workerError = e.Error;
                if (e.Error != null)
                {
                    try
                    {

                        this.popupMensaje.DialogResult = false;
                    }
                    catch { }
                }
                else
                {
                    try
                    {
                        if (this.popupMensaje != null)
                        {
                            this.popupMensaje.DialogResult = true;
                        }
                    }
                    catch { }

                }
            }
            finally
            {
                this.popupMensaje.Close();
            }


        }

        /// <summary>
        /// Switches the popup text by progress value. The workers report 10 for card reads, 30 for
        /// the transaction post and 60 for the batch close; 90 clears the text and 100 changes
        /// nothing.
        /// </summary>
        private void _backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

            switch (e.ProgressPercentage)
            {
                case 10:
                    popupMensaje.SetMessage(Mensajes.ProgressMessage_PasarTarjeta);
                    break;
                case 30:
                    popupMensaje.SetMessage(Mensajes.ProgressMessage_IntruccionesPOS);
                    break;
                case 60:
                    popupMensaje.SetMessage(Mensajes.ProgressMessage_CierreLote);
                    break;
                case 90:
                    popupMensaje.SetMessage("");
                    break;
                case 100:
                    break;
            }

        }

        /// <summary>
        /// Runs LeerTarjeta and copies a finished read into the shared result, marking it approved.
        /// A read still unfinished after all polls sets ErrorInterno with the service's error
        /// message instead. Exceptions reach RunWorkerCompleted as e.Error.
        /// </summary>
        private void _backgroundWorker_DoWorkReadCard(object sender, DoWorkEventArgs e)
        {

            BackgroundWorker worker = sender as BackgroundWorker;
            CreditValidatorParams p = (CreditValidatorParams)e.Argument;
            try
            {

                worker.ReportProgress(10);
                TransactT4_TransaccionReference.ITarjetasTransaccion_400RespuestaConsultarDatosTarjeta RespCancelacion = LeerTarjeta();

                if (RespCancelacion.Resp_TransaccionFinalizada == true)
                {
                    result.LecturaManual = false;
                    result.Aprobado = true;
                    result.EsDebito = (RespCancelacion.TarjetaTipo == "DEB");
                    // TarjetaId 0 or below means no card type was identified, and
                    // MileLioTarjetaCode is left unset.
                    if (RespCancelacion.TarjetaId > 0)
                        result.MileLioTarjetaCode = ConvertToCodTarjetaMilelio(RespCancelacion.TarjetaId, result.EsDebito);
                    // The currency is copied from the request parameters, not read from the
                    // terminal.
                    result.MileLioMonedaCode = p.MileLioMonedaCode;
                    // Only the last four card digits are returned.
                    result.NroTarjeta = RespCancelacion.TarjetaUlt4;
                    // The bank is looked up by card IIN; an unmapped IIN leaves MileLioBancoCode
                    // null.
                    result.MileLioBancoCode = ConvertToCodBancoMilelio(RespCancelacion.TarjetaIIN);

                    result.TarjetaBin = RespCancelacion.TarjetaIIN;
                }
                else
                {
                    result.ErrorInterno = true;
                    result.Respuesta = RespCancelacion.Resp_MensajeError;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads the card before a return but keeps none of its data. An unfinished read sets
        /// ErrorInterno and the service message on the shared result, and exceptions reach
        /// RunWorkerCompleted as e.Error.
        /// </summary>
        private void _backgroundWorker_DoWorkDevolucionReadCard(object sender, DoWorkEventArgs e)
        {

            BackgroundWorker worker = sender as BackgroundWorker;
            CreditValidatorParams p = (CreditValidatorParams)e.Argument;
            try
            {

                worker.ReportProgress(10);
                TransactT4_TransaccionReference.ITarjetasTransaccion_400RespuestaConsultarDatosTarjeta RespCancelacion = LeerTarjeta();

                if (RespCancelacion.Resp_TransaccionFinalizada != true)
                {
                    result.ErrorInterno = true;
                    result.Respuesta = RespCancelacion.Resp_MensajeError;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Posts the prepared request and, once it is accepted, polls its status into RespConsulta.
        /// Response code 9 cancels the transaction by token and always ends in an exception,
        /// whether or not the cancel succeeds. Any other non-zero code returns without an error and
        /// leaves RespConsulta unchanged.
        /// </summary>
        private void _backgroundWorker_DoWorkConfirmarTransaccion(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            CreditValidatorParams cp = (CreditValidatorParams)e.Argument;

            try
            {
                worker.ReportProgress(30);

                TransactT4_TransaccionReference.ITarjetasTransaccion_400RespuestaPostearTransaccion Resp;

                Resp = TransActWS.PostearTransaccion(this.TransActTransaccion);

                if (Resp.Resp_CodigoRespuesta != 0)
                {
                    if (Resp.Resp_CodigoRespuesta == 9)
                    {
                        TransactT4_TransaccionReference.ITarjetasTransaccion_400RespuestaCancelarTransaccion resp = TransActWS.CancelarTransaccion(Resp.TokenNro);

                        if (resp.Resp_CodigoRespuesta != 0)
                        {
                            throw new CreditValidationException("Error" + Environment.NewLine + "Información Adicional:" + resp.Resp_MensajeError);
                        }
                        else
                        {
                            throw new CreditValidationException(" Transacción Cancelada" + Environment.NewLine + "Información Adicional:" + Resp.TokenNro);
                        }
                    }
                }
                else
                {

                    // Waits TokenSegundosConsultar seconds before the first poll, then polls up to
                    // 45 times, sleeping Resp_TokenSegundosReConsultar seconds after each
                    // unfinished answer. Unlike the card read, poll responses are not checked for
                    // an error code, and a transaction still unfinished after 45 polls stays in
                    // RespConsulta as it is.
                    int intervalo = (Resp.TokenSegundosConsultar * 1000);
                    System.Threading.Thread.Sleep(intervalo);



                    bool Finalizada = false;
                    int intentos = 0;
                    int cantIntentos = 45;

                    while ((!Finalizada) && (intentos != cantIntentos))
                    {
                        RespConsulta = TransActWS.ConsultarTransaccion(Resp.TokenNro);
                        Finalizada = RespConsulta.Resp_TransaccionFinalizada;
                        if (!Finalizada)
                        {
                            intervalo = (RespConsulta.Resp_TokenSegundosReConsultar * 1000);
                            System.Threading.Thread.Sleep(intervalo);
                        }
                        intentos++;
                    }

                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Posts the batch-close request. A non-zero response code fails at once; otherwise the
        /// token is polled like the other operations until Resp_CierreFinalizado is set.
        /// </summary>
        private void _backgroundWorker_DoWorkCierreLote(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            try
            {
                worker.ReportProgress(60);


                TransactT4_CierreReference.ITarjetasCierre_400RespuestaPostearCierre Resp;

                Resp = TransactCierreWS.PostearCierre(this.TransactTarjetasCierre);

                if (Resp.Resp_CodigoRespuesta != 0)
                {
                    throw new CreditValidationException("Error" + Environment.NewLine + "Información Adicional:" + Resp.Resp_MensajeError);
                }
                else
                {

                    int intervalo = (Resp.TokenSegundosConsultar * 1000);
                    TransactT4_CierreReference.ITarjetasCierre_400RespuestaConsultarCierre RespCancelacion =
                        new TransactT4_CierreReference.ITarjetasCierre_400RespuestaConsultarCierre();


                    System.Threading.Thread.Sleep(intervalo);



                    bool Finalizada = false;
                    int intentos = 0;
                    int cantIntentos = 45;

                    // The close is polled up to 45 times; a close that has not finished by then
                    // is reported as an error.
                    while ((!Finalizada) && (intentos != cantIntentos))
                    {
                        RespCancelacion = TransactCierreWS.ConsultarCierre(Resp.TokenNro);
                        Finalizada = RespCancelacion.Resp_CierreFinalizado;
                        if (!Finalizada)
                        {
                            intervalo = (RespCancelacion.Resp_TokenSegundosReConsultar * 1000);
                            System.Threading.Thread.Sleep(intervalo);
                        }
                        intentos++;
                    }

                    if (!Finalizada)
                        throw new CreditValidationException("Error" + Environment.NewLine + "Información Adicional: el cierre de lote no finalizó.");

                }


            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        #endregion


        /// <summary>
        /// Devuelve el comportamiento soportado por el Medio de Pago.
        /// </summary>
        /// <param name="parametros">Parámetros del Medio de Pago.</param>
        /// <returns>Comportamiento.</returns>
        public static CreditValidatorBehaviour GetCreditValidatorBehaviour(string[] parametros)
        {
            // Returns fixed capabilities without reading parametros: this validator has its own
            // GUI, implements card reading, requires a POS code and allows reprinting any
            // transaction.
            return new CreditValidatorBehaviour()
            {
                AllowReprintAnyTransaction = true,
                AutomaticSelfPrintTransactions = true,
                HasOwnGUI = true,
                ImplementsReadCard = true,
                RequiresPOSCode = true
            };
        }
    }
}
