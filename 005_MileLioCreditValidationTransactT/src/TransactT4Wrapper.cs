/*
 * Connects the CreditValidator base to the TransAct v4 card API so the point of sale can read
 * cards, run sales and refunds, confirm them and close batches. The constructor checks Empresa and
 * Caja, then builds code lookups from the configured mappings. InitComponent creates the single
 * API object. Every other method then drives its Transaccion and CierreLote parts, so that object
 * holds state from one call to the next. ConfirmTransaction confirms the TransaccionId left in
 * Respuesta by the last processed transaction, so it has to follow DoQuery. Internal card,
 * currency and bank codes are translated through the dictionaries, and each operation appends a
 * trace to a daily log file.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using TransActV4.API.NET.Tarjetas;

using MileLio.Commons.CreditValidations;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Exceptions.CreditValidation;
using MileLio.Common.Utils;
using MileLio.Commons.Consts;
using MileLio.Commons.Interfaces;

namespace MileLio.CreditValidation.TransactT4Api
{
    /// <summary>
    /// Validator for the TransAct v4 card API; one instance keeps one API object and one set of
    /// code maps for its whole life.
    /// </summary>
    public class TransactT4Wrapper : CreditValidator
    {
        #region Propiedades

        /// <summary>
        /// One API instance, reused by every call; its Transaccion keeps Operacion, amounts and the
        /// last Respuesta between calls until they are set again.
        /// </summary>
        private ITransActAPI_Tarjetas_v400 TransActT4Tarjetas;
        /// <summary>
        /// Kept so GenerateMapping can read ListaMapeos after the constructor stores it.
        /// </summary>
        CreditValidatorConfig creditConfig;


        //MileLio - Tarjeta de credito
        public Dictionary<string, string> MapeoMonedasKey { get; set; } //MILELIO - API
        public Dictionary<string, string> MapeoMonedasValue { get; set; } //API- MILELIO
        /// <summary>
        /// Card values may carry a "(D)" suffix to tell a debit card from a credit card with the
        /// same numeric API id, for example "5(D)" against "5".
        /// </summary>
        public Dictionary<string, string> MapeoTarjetasCreditoValue { get; set; } //API - MILELIO
        public Dictionary<string, string> MapeoTarjetasCreditoKey { get; set; }//MILELIO - API
        public Dictionary<string, string> MapeoBancosValue { get; set; }//API- MILELIO

        #endregion

        #region Constructores

        /// <summary>
        /// Rejects blank Empresa or Caja before anything else. The API cannot pick a merchant or
        /// terminal without them.
        /// </summary>
        public TransactT4Wrapper(CreditValidatorConfig config) : base(config)
        {
            if (StringUtils.IsNullOrWhiteSpace(config.Empresa))
                throw new BusinessException("No está configurado el código de validación T.C. para la Empresa. Comuníquese con el administrador del sistema");
            if (StringUtils.IsNullOrWhiteSpace(config.Caja))
                throw new BusinessException("No está configurado el código de validación T.C. para la Caja (Código de Terminal). Comuníquese con el administrador del sistema");
            // Must be assigned before GenerateMapping, which iterates creditConfig.ListaMapeos.
            creditConfig = config;
            GenerateMapping();
        }

        #endregion

        #region Metodos de Inicialización y Cierre

        /// <summary>
        /// Creates the API object and copies printing, behaviour, merchant and terminal settings
        /// into it. Any failure, including the configuration errors thrown inside, is rewrapped as
        /// a CreditValidationException that carries the inner message.
        /// </summary>
        protected override void InitComponent(CreditValidatorConfig config)
        {
            try
            {
                // Other methods dereference this field, so none of them can work until this
                // assignment has run.
                this.TransActT4Tarjetas = new TransActAPI_Tarjetas_v400();
                //está NUEVO un objeto de la transaccion por lo que ya quedará creado
                this.TransActT4Tarjetas.Transaccion.NuevaTransaccion();

                //SETEA SEGUN LA CONFIGURACION
                this.TransActT4Tarjetas.Configuracion.Impresion.ImpresionTipo = config.ImrimirTransaccion ? 0/*INTERFAZ_PROPIA_IMPRESION*/ : 9/*SIN_COMPROBANTES*/;
                // The printer type and name matter only when receipts are printed by the API
                // itself.
                if (config.ImrimirTransaccion)
                {
                    this.TransActT4Tarjetas.Configuracion.Impresion.ImpresionTipoImpresora = 0; //IMPRESORA_32_COLUMNAS
                    TransActT4Tarjetas.Configuracion.Impresion.ImpresionNombreImpresora = config.NombreImpresora; 
                }

                //Configuración de Lectura/Confirmación Manual 
                this.TransActT4Tarjetas.Transaccion.Comportamiento.ModificarCuotas = config.ModificarCuota;
                // These are the configured defaults; DoQuery overwrites ModificarCuotas and
                // ModificarMontos with its editable argument on each call.
                this.TransActT4Tarjetas.Transaccion.Comportamiento.ModificarPlan = config.ModificarPlan;
                this.TransActT4Tarjetas.Transaccion.Comportamiento.ModificarMontos = config.ModificarMonto;

                // Valores por defecto para la transaccion

                // dependiendo de si se conecta por particular o comun se pone el par IdCaja o solo el IDCaja;
                string[] p = config.Caja.RemoveAllWhiteSpace().Split('|');
                if (p.Length == 0 || p.Length > 2)
                    throw new BusinessException("Error de configuración de CAJA. Ingrese TERM_COD | IP en el código de validación de TC en Mto sucursales: POS. Si esta configurado como BRIDGE (conexión USB) solo ingrese TERM_COD");

                // The first part is always the terminal code, whatever the connection type.
                string TermCod = p[0];

                // A second part is used verbatim as the POS address, with no format check.
                if (p.Length == 2)
                {
                    this.TransActT4Tarjetas.Configuracion.POSTipoCnx = 1; //IP
                    this.TransActT4Tarjetas.Configuracion.POSDireccionIP = p[1];
                }
                else if (p.Length == 1)
                {
                    this.TransActT4Tarjetas.Configuracion.POSTipoCnx = 0; //USB
                }

                // Sales and batch closes are both tagged with the same merchant and terminal, so
                // batch closes apply to the terminal that processed the sales.
                this.TransActT4Tarjetas.Transaccion.EmpCod = config.Empresa;
                this.TransActT4Tarjetas.Transaccion.TermCod = TermCod;

                this.TransActT4Tarjetas.CierreLote.EmpCod = config.Empresa;
                this.TransActT4Tarjetas.CierreLote.TermCod = TermCod;

            }
            catch (Exception ex)
            {
                // The original exception type and stack are dropped; only its message survives in
                // the new text.
                throw new CreditValidationException("Error al Iniciar el Cliente TransActT4. Compruebe que esté instalado adecuadamente." + Environment.NewLine + "Información Adicional:" + ex.Message);
            }
        }

        protected override void ReleaseComponent()
        {
        }

        #endregion

        #region Metodos Extendidos

       
        /// <summary>
        /// Asks the API to close the pending batch and then polls until it finishes. Returns the
        /// API's status text on success. Every failure, including the ones thrown inside the try,
        /// leaves as a CreditValidationException with the prefix "Error Cerrando Lotes:".
        /// </summary>
        public override string DoCloseOfTransactions()
        {

            try
            {
                // ProcesadorId 0 is passed as is to the close request.
                TransActT4Tarjetas.CierreLote.ProcesadorId = 0;
                TransActT4Tarjetas.CierreLote.ProcesarCierre();

                // A close that finishes at once is treated as success only when its status says no
                // closes are pending; any other immediate finish is an error.
                if (TransActT4Tarjetas.CierreLote.Respuesta.Finalizado)
                {
                    // Matched case-insensitively by uppercasing the status and searching for the
                    // phrase.
                    if (TransActT4Tarjetas.CierreLote.Respuesta.Estado.ToUpper().Contains("NO HAY CIERRES PENDIENTES"))
                        return TransActT4Tarjetas.CierreLote.Respuesta.Estado;
                    throw new CreditValidationException("Error Cerrando Lotes:  " + TransActT4Tarjetas.CierreLote.Respuesta.Estado);
                }

                // recuperamos el token para consultar sobre el estado del cierre 
                string strTokenCierre = TransActT4Tarjetas.CierreLote.Respuesta.TokenCierre;
                // Stays false if the loop body never runs, but Finalizado was already false when
                // the check above passed, so at least one status query is made.
                bool TransActRetVal = false;

                // Waits as long as the response keeps reporting not finished, with a five-second
                // pause before each query.
                while (!TransActT4Tarjetas.CierreLote.Respuesta.Finalizado)
                {

                    //consultamos el estado de cada cierre, le pasamos como parametro el token recibido en la operacion anterior
                    System.Threading.Thread.Sleep(5000);//Espera 5 segundos para chequear el resultado
                    TransActRetVal = TransActT4Tarjetas.CierreLote.ConsultarEstadoCierre(strTokenCierre);

                    // A failed query is fatal only once the close is reported finished; a failed
                    // query on an unfinished close just leads to another poll.
                    if (!TransActRetVal && TransActT4Tarjetas.CierreLote.Respuesta.Finalizado)
                    {
                        throw new CreditValidationException("Error Cerrando Lotes:  " + TransActT4Tarjetas.CierreLote.Respuesta.Estado);
                    }
                }

                // The last query's return value decides the outcome once Finalizado turns true.
                if (!TransActRetVal)
                {
                    throw new CreditValidationException("Error Cerrando Lotes:  " + TransActT4Tarjetas.CierreLote.Respuesta.Estado);
                }
                else
                {
                    return TransActT4Tarjetas.CierreLote.Respuesta.Estado;
                }

            }
            catch (Exception ex)
            {
                // This also rewraps the exceptions thrown above, so their messages carry the
                // prefix twice.
                throw new CreditValidationException("Error Cerrando Lotes:" + Environment.NewLine + "Información Adicional:" + ex.Message);
            }
        }

        /// <summary>
        /// Loads card data from the terminal without charging it. Fills debit flag, card and bank
        /// codes, last four digits and BIN on success, or the error message otherwise. The
        /// operation, amount and currency written here stay on the shared Transaccion.
        /// </summary>
        public override CreditValidatorResult ReadCard(CreditValidatorParams param)
        {
            try
            {
                CreditValidatorResult queryResult = new CreditValidatorResult();

                //la leyenda de cobro o devolucion no la imprime las funciones de Transact de COBRO o DEVOLUCION, 
                //sino las de CARGAR_DATOS_TARJETA, por eso la diferenciacion
                switch (param.Operacion)
                {
                    // Sets VTA or DEV so the terminal shows the matching charge or refund text
                    // while reading the card.
                    case CreditValidatorParams.TipoOperacion.COBRO:
                        TransActT4Tarjetas.Transaccion.Operacion = "VTA";
                        break;
                    case CreditValidatorParams.TipoOperacion.DEVOLUCION:
                    case CreditValidatorParams.TipoOperacion.REIMPRESION_ANULACION:
                        TransActT4Tarjetas.Transaccion.Operacion = "DEV";
                        break;
                    // Other operation types leave Operacion as the previous call set it.
                    default:
                        break;
                }

                // Se deja en cero para que la transaccion sea completa
                TransActT4Tarjetas.Transaccion.TarjetaId = 0;
                TransActT4Tarjetas.Transaccion.EmisorId = 0;
                // Amounts go to the API in cents without rounding, so 12.34 becomes 1234.
                TransActT4Tarjetas.Transaccion.Monto = (double)param.Monto * 100;
                TransActT4Tarjetas.Transaccion.MontoTAP = (double)param.Monto * 100;

                // A blank currency falls back to the mapping for "UYU", which throws if that code
                // is not mapped.
                if (StringUtils.IsNullOrWhiteSpace(param.MileLioMonedaCode))
                {
                    TransActT4Tarjetas.Transaccion.MonedaISO = ConvertFromMonedaMilelio("UYU");
                }
                else
                    TransActT4Tarjetas.Transaccion.MonedaISO = ConvertFromMonedaMilelio(param.MileLioMonedaCode);

                // Only the return value of CargarDatosTarjeta decides Aprobado here;
                // Respuesta.Aprobada is not consulted.
                queryResult.Aprobado = TransActT4Tarjetas.Transaccion.CargarDatosTarjeta();
                if (queryResult.Aprobado)
                {
                    queryResult.LecturaManual = false;
                    // The card counts as debit only when TarjetaTipo is exactly "DEB".
                    queryResult.EsDebito = TransActT4Tarjetas.Transaccion.DatosTarjeta.TarjetaTipo == "DEB";
                    // The card code is mapped only for a positive TarjetaId; otherwise
                    // MileLioTarjetaCode is left unset.
                    if (TransActT4Tarjetas.Transaccion.DatosTarjeta.TarjetaId > 0)
                        queryResult.MileLioTarjetaCode = ConvertToCodTarjetaMilelio(TransActT4Tarjetas.Transaccion.DatosTarjeta.TarjetaId, queryResult.EsDebito);
                    queryResult.MileLioMonedaCode = param.MileLioMonedaCode;
                    queryResult.NroTarjeta = TransActT4Tarjetas.Transaccion.DatosTarjeta.TarjetaUlt4;
                    // The BIN, uppercased, is the bank lookup key, and an unmapped BIN gives a
                    // null bank code rather than an error.
                    queryResult.MileLioBancoCode = ConvertToCodBancoMilelio(TransActT4Tarjetas.Transaccion.DatosTarjeta.TarjetaIIN ?? "");
                    queryResult.TarjetaBin = TransActT4Tarjetas.Transaccion.DatosTarjeta.TarjetaIIN;
                    LogAction(Environment.NewLine + string.Format("Lectura Tarjeta: {0}, BIN:{1} EmisorTransact: {2} BancoiPointCode {3} ",
                                                                                    TransActT4Tarjetas.Transaccion.DatosTarjeta.TarjetaId, TransActT4Tarjetas.Transaccion.DatosTarjeta.TarjetaIIN,
                                                                                    TransActT4Tarjetas.Transaccion.DatosTarjeta.EmisorId, queryResult.MileLioBancoCode));
                }
                else
                {
                    // A refused read is reported through ErrorInterno and the API message, without
                    // throwing.
                    queryResult.ErrorInterno = true;
                    queryResult.Respuesta = TransActT4Tarjetas.Transaccion.Respuesta.MsgRespuesta;
                }

                return queryResult;
            }
            catch (Exception ex)
            {
                throw new CreditValidationException("Error al LeerTarjeta" + Environment.NewLine + "Información Adicional:" + ex.Message);
            }
        }

        /// <summary>
        /// Confirms the transaction the API last processed, fills authorization and batch on
        /// success, and returns the API's result. The trace is logged whether the call succeeds or
        /// throws.
        /// </summary>
        public override bool ConfirmTransaction(string documentNumber, CreditValidatorResult queryResult)
        {
            string track = string.Empty;
            try
            {
                track = Environment.NewLine + StringUtils.FormatString("{0:dd/MM/yyyy HH:mm:ss}: CONFIRM TRANSACTION:", DateTime.Now) + Environment.NewLine +
                                     "\tParametros:" + Environment.NewLine +
                                     "\t\tDocumentNumber = " + documentNumber;

                // The id comes from the shared Respuesta, so this confirms whatever transaction
                // DoQuery last ran; documentNumber is only logged.
                double TransactionId = TransActT4Tarjetas.Transaccion.Respuesta.TransaccionId;
                bool TransActRetValue = TransActT4Tarjetas.Transaccion.ConfirmarTransaccion(TransactionId);

                // The message is copied even on failure, so the caller can show why the
                // confirmation failed.
                queryResult.Respuesta = TransActT4Tarjetas.Transaccion.Respuesta.MsgRespuesta;
                
                 
                // Authorization and batch are read only when the confirmation succeeded.
                if (TransActRetValue)
                {
                    //si no salio con error la llamada, armo el resultado para llenar las variables Autorizacion y Lote del POS
                    queryResult.NroAutorizacion = TransActT4Tarjetas.Transaccion.Respuesta.NroAutorizacion;
                    queryResult.Lote = TransActT4Tarjetas.Transaccion.Respuesta.Lote.ToString();

                    track += Environment.NewLine +
                                              "\tRespuesta:" + Environment.NewLine +
                                              "\t\tRetorno = true" + Environment.NewLine +
                                              "\t\tAutorizacion = " + queryResult.NroAutorizacion + Environment.NewLine +
                                              "\t\tLote = " + queryResult.Lote + Environment.NewLine +
                                              "\t\tRespuesta = " + queryResult.Respuesta;
                }
                else
                {
                    track += Environment.NewLine +
                                          "\tRespuesta:" + Environment.NewLine +
                                          "\t\tRetorno = false" + Environment.NewLine +
                                          "\t\tRespuesta = " + queryResult.Respuesta;
                }

                return TransActRetValue;
            }
            catch (Exception err)
            {
                track += Environment.NewLine + "\tERROR: " + err.Message + Environment.NewLine + "\t\t" + err.StackTrace;
                // A bare throw keeps the original stack, after the error has been added to the
                // trace.
                throw;
            }
            finally
            {
                // Runs on success and on failure, so every attempt leaves a log entry.
                LogAction(track);
            }

        }

        /// <summary>
        /// Runs one sale or refund on the terminal. Fills the shared Transaccion with cents
        /// amounts, currency, card, installments and invoice data, processes it, then maps the
        /// response back to internal codes. When editable is true the operator may change
        /// installments and amounts on the terminal, and a blank currency or card is left as set
        /// before.
        /// </summary>
        public override CreditValidatorResult DoQuery(CreditValidatorParams CreditValidatorParams, Boolean editable = false)
        {
            string track = String.Empty;

            try
            {
                // Decimal rounding uses the midpoint-to-even default, so 2.345 becomes 2.34 and
                // 2.355 becomes 2.36.
                decimal monto = Math.Round(CreditValidatorParams.Monto, 2);
                // Invoice totals are converted into the payment currency before rounding. For
                // example, 100 with a rate of 40.5 gives 4050, sent later as 405000 cents.
                double facturaMonto = (double)Math.Round((CreditValidatorParams.TotalFacturaIVAInc) * CreditValidatorParams.CotizacionConversionFacturaEnMonedaMP, 2);
                double facturaMontoGravado = (double)Math.Round((CreditValidatorParams.FacturaMontoGravado) * CreditValidatorParams.CotizacionConversionFacturaEnMonedaMP, 2);
                // The tax figure is the difference of the two invoice totals, so 122 and 100 at
                // rate 1 give 22, or 2200 cents.
                double facturaMontoIVA = (double)Math.Round(((CreditValidatorParams.TotalFacturaIVAInc - CreditValidatorParams.TotalFacturaSinIVA)) * CreditValidatorParams.CotizacionConversionFacturaEnMonedaMP, 2);

                // Built before any API call, so a mapping error in the conversions below is logged
                // with these parameters.
                track = Environment.NewLine +
                               StringUtils.FormatString("{0:dd/MM/yyyy HH:mm:ss}: DO QUERY:", DateTime.Now) + Environment.NewLine +
                               "\tParámetros:" + Environment.NewLine +
                               "\t\tEditable = " + editable.ToString() + Environment.NewLine +
                               "\t\tOperación = " + CreditValidatorParams.Operacion.ToString() + Environment.NewLine +
                               "\t\tMonto = " + monto.ToString() + Environment.NewLine +
                               "\t\tMoneda = " + (string.IsNullOrWhiteSpace(CreditValidatorParams.MileLioMonedaCode) ? "" : ConvertFromMonedaMilelio(CreditValidatorParams.MileLioMonedaCode)) + Environment.NewLine +
                               "\t\tNro Doc Original = " + CreditValidatorParams.NroDocOriginal + Environment.NewLine +
                               "\t\tFacturaNro = " + GetNumberOnly(CreditValidatorParams.NroDGI) + Environment.NewLine +
                               "\t\tCuotas = " + CreditValidatorParams.Cuotas + Environment.NewLine +
                               "\t\tConsumidorFinal = " + CreditValidatorParams.ConsumidorFinal + Environment.NewLine +
                               "\t\tTarjeta = " + (string.IsNullOrWhiteSpace(CreditValidatorParams.TarjetaCod) ? "" : ConvertFromCodTarjetaMilelio(CreditValidatorParams.TarjetaCod).ToString()) + Environment.NewLine +
                               "\t\tFacturaMonto = " + facturaMonto + Environment.NewLine +
                               "\t\tFacturaMontoGravado = " + facturaMontoGravado + Environment.NewLine +
                               "\t\tFacturaMontoIVA = " + facturaMontoIVA;

                switch (CreditValidatorParams.Operacion)
                {
                    case CreditValidatorParams.TipoOperacion.COBRO:
                        TransActT4Tarjetas.Transaccion.Operacion = "VTA";
                        break;
                    case CreditValidatorParams.TipoOperacion.DEVOLUCION:
                    case CreditValidatorParams.TipoOperacion.REIMPRESION_ANULACION:
                        TransActT4Tarjetas.Transaccion.Operacion = "DEV";
                        break;
                    default:
                        break;
                }

                //Especifica que operacion se ingrese la cuota (si o no segun lo que se espera que se mande, ver props)
                TransActT4Tarjetas.Transaccion.Comportamiento.ModificarCuotas = editable;
                // Overrides the ModificarMontos value InitComponent took from the configuration,
                // and ModificarCuotas gets the same treatment on the line above.
                TransActT4Tarjetas.Transaccion.Comportamiento.ModificarMontos = editable;
                // The tip is split out of the charged amount. Monto 100.00 with a tip of 10.00
                // sends 9000 here and 1000 as MontoPropina.
                TransActT4Tarjetas.Transaccion.Monto = Convert.ToDouble((monto - CreditValidatorParams.Propina) * 100); // en centavos
                TransActT4Tarjetas.Transaccion.MontoPropina = Convert.ToDouble(CreditValidatorParams.Propina * 100); // en centavos
                TransActT4Tarjetas.Transaccion.MontoTAP = Convert.ToDouble((monto - CreditValidatorParams.Propina) * 100);
                // In editable mode a blank currency or card keeps whatever the Transaccion already
                // holds, for example from ReadCard.
                if (editable)
                {
                    if (!string.IsNullOrWhiteSpace(CreditValidatorParams.MileLioMonedaCode))
                        TransActT4Tarjetas.Transaccion.MonedaISO = ConvertFromMonedaMilelio(CreditValidatorParams.MileLioMonedaCode);
                    if (!string.IsNullOrWhiteSpace(CreditValidatorParams.TarjetaCod))
                    {
                        if (TransActT4Tarjetas.Transaccion.Respuesta.TarjetaTipo == "DEB")
                            TransActT4Tarjetas.Transaccion.TarjetaId = ConvertFromCodTarjetaMilelio(CreditValidatorParams.TarjetaCod);
                        TransActT4Tarjetas.Transaccion.TarjetaId = ConvertFromCodTarjetaMilelio(CreditValidatorParams.TarjetaCod);
                    }
                }
                else
                {
                    // Here both codes must map, so a blank or unknown currency or card throws
                    // before the terminal is contacted.
                    TransActT4Tarjetas.Transaccion.MonedaISO = ConvertFromMonedaMilelio(CreditValidatorParams.MileLioMonedaCode);
                    TransActT4Tarjetas.Transaccion.TarjetaId = ConvertFromCodTarjetaMilelio(CreditValidatorParams.TarjetaCod);
                }
                TransActT4Tarjetas.Transaccion.Extendida.Cuotas = (int)CreditValidatorParams.Cuotas; // para extendida
                // The invoice number goes in as a number; see GetNumberOnly for how text such as
                // "A-1234" is reduced.
                TransActT4Tarjetas.Transaccion.FacturaNro = GetNumberOnly(CreditValidatorParams.NroDGI);
                TransActT4Tarjetas.Transaccion.FacturaMonto = facturaMonto * 100; // en centavos
                TransActT4Tarjetas.Transaccion.FacturaMontoGravado = facturaMontoGravado * 100; // en centavos
                TransActT4Tarjetas.Transaccion.FacturaMontoIVA = facturaMontoIVA * 100; // en centavos
                // A null ConsumidorFinal defaults to true.
                TransActT4Tarjetas.Transaccion.FacturaConsumidorFinal =
                    CreditValidatorParams.ConsumidorFinal.HasValue ? CreditValidatorParams.ConsumidorFinal.Value : true;

                track += Environment.NewLine + "\tRetorno:";

                CreditValidatorResult queryResult = new CreditValidatorResult();
                // Only DEVOLUCION gets these checks and the ticket lookup; REIMPRESION_ANULACION
                // also sends DEV but skips them.
                if (CreditValidatorParams.Operacion == CreditValidatorParams.TipoOperacion.DEVOLUCION)
                {
                    if (string.IsNullOrEmpty(CreditValidatorParams.NroDocOriginal))
                        throw new CreditValidationException("No se ha ingresado el Numero de Documento");

                    // Installments are required only when the operator cannot enter them on the
                    // terminal.
                    if (!editable && CreditValidatorParams.Cuotas == 0)
                        throw new CreditValidationException("No se setearon las cuotas");

                    // The original ticket must be set before the card is read so the refund refers
                    // to that sale; the read's result is not checked here.
                    TransActT4Tarjetas.Transaccion.TicketOriginal = Convert.ToInt32(CreditValidatorParams.NroTicketOriginal);
                    TransActT4Tarjetas.Transaccion.CargarDatosTarjeta();
                }


                // Approval is taken from Respuesta.Aprobada after processing, not from this call's
                // return value.
                TransActT4Tarjetas.Transaccion.ProcesarTransaccion();
                queryResult.Aprobado = TransActT4Tarjetas.Transaccion.Respuesta.Aprobada;
                queryResult.Respuesta = TransActT4Tarjetas.Transaccion.Respuesta.MsgRespuesta;
  
                // On approval the card number, holder, expiry and document are logged masked,
                // while queryResult receives them unmasked.
                if (queryResult.Aprobado)
                {
                    track +=
                        Environment.NewLine + "\t\tAprobado = " + TransActT4Tarjetas.Transaccion.Respuesta.Aprobada.ToString() + Environment.NewLine +
                        "\t\tLecturaManual = " + Environment.NewLine +
                        "\t\tAutorizacion = " + TransActT4Tarjetas.Transaccion.Respuesta.NroAutorizacion + Environment.NewLine +
                        "\t\tAutorizacionManual = " + Environment.NewLine +
                        "\t\tTarjeta = " + Environment.NewLine +
                        "\t\tNroTarjeta = " + MaskValue(TransActT4Tarjetas.Transaccion.DatosTarjeta.TarjetaNro, 4) + Environment.NewLine +
                        "\t\tTitular " + MaskValue(TransActT4Tarjetas.Transaccion.Respuesta.DatosTransaccion.Extendida.TarjetaTitular, 0) + Environment.NewLine +
                        "\t\tVencimiento = " + MaskValue(TransActT4Tarjetas.Transaccion.Respuesta.DatosTransaccion.Extendida.TarjetaVencimiento, 0) + Environment.NewLine +
                        "\t\tLote = " + TransActT4Tarjetas.Transaccion.Respuesta.Lote.ToString() + Environment.NewLine +
                        "\t\tTicket = " + TransActT4Tarjetas.Transaccion.Respuesta.Ticket.ToString() + Environment.NewLine +
                        "\t\tCodComercio = " + Environment.NewLine +
                        "\t\tIDTerminal = " + TransActT4Tarjetas.Transaccion.Respuesta.DatosTransaccion.Extendida.TerminalID + Environment.NewLine +
                        "\t\tOperacion = " + TransActT4Tarjetas.Transaccion.Respuesta.DatosTransaccion.Operacion + Environment.NewLine +
                        "\t\tDevIVAText = " + Environment.NewLine +
                        "\t\tDebito = " + (TransActT4Tarjetas.Transaccion.Respuesta.TarjetaTipo == "DEB").ToString() + Environment.NewLine +
                        "\t\tCuotas = " + TransActT4Tarjetas.Transaccion.Respuesta.DatosTransaccion.Cuotas + Environment.NewLine +
                        "\t\tMonto = " + TransActT4Tarjetas.Transaccion.Respuesta.DatosTransaccion.Monto + Environment.NewLine +
                        "\t\tCI = " + MaskValue(TransActT4Tarjetas.Transaccion.Respuesta.DatosTransaccion.Extendida.TarjetaDocIdentidad, 0) + Environment.NewLine +
                        "\t\tNroDocOriginal = " + TransActT4Tarjetas.Transaccion.Respuesta.DatosTransaccion.Extendida.FacturaNro + Environment.NewLine +
                        "\t\tBancoCodigo = " + TransActT4Tarjetas.Transaccion.Respuesta.DatosTransaccion.EmisorId + Environment.NewLine +
                        "\t\tRespuesta = " + TransActT4Tarjetas.Transaccion.Respuesta.MsgRespuesta + Environment.NewLine;

                    queryResult.LecturaManual = false;
                    queryResult.NroAutorizacion = TransActT4Tarjetas.Transaccion.Respuesta.NroAutorizacion;
                    queryResult.AutorizacionManual = false;
                    // The debit flag from Respuesta picks the "(D)" key, so an unmapped card id
                    // throws even after approval.
                    queryResult.MileLioTarjetaCode = ConvertToCodTarjetaMilelio(TransActT4Tarjetas.Transaccion.DatosTarjeta.TarjetaId, TransActT4Tarjetas.Transaccion.Respuesta.TarjetaTipo == "DEB");
                    queryResult.MileLioMonedaCode = ConvertToCodMonedaMilelio(TransActT4Tarjetas.Transaccion.Respuesta.DatosTransaccion.MonedaISO);
                    // Bank codes here are looked up by the emitter id rather than by the BIN used
                    // in ReadCard, so the bank map needs keys for whichever value each path sends.
                    queryResult.MileLioBancoCode = ConvertToCodBancoMilelio(TransActT4Tarjetas.Transaccion.DatosTarjeta.EmisorId.ToString() ?? "");

                    queryResult.Tarjeta = TransActT4Tarjetas.Transaccion.Respuesta.DatosTransaccion.Extendida.TarjetaNombre;
                    queryResult.NroTarjeta = TransActT4Tarjetas.Transaccion.DatosTarjeta.TarjetaNro;
                    queryResult.TitularTarjeta = TransActT4Tarjetas.Transaccion.Respuesta.DatosTransaccion.Extendida.TarjetaTitular;
                    queryResult.VencimientoTarjeta = TransActT4Tarjetas.Transaccion.Respuesta.DatosTransaccion.Extendida.TarjetaVencimiento;

                    queryResult.Lote = TransActT4Tarjetas.Transaccion.Respuesta.Lote.ToString();
                    queryResult.NroTicket = TransActT4Tarjetas.Transaccion.Respuesta.Ticket.ToString();
                    // An empty ticket text is stored as "0".
                    if(queryResult.NroTicket == "")
                        queryResult.NroTicket = "0";

                    queryResult.IDTerminal = TransActT4Tarjetas.Transaccion.Respuesta.DatosTransaccion.Extendida.TerminalID;

                    // Any operation text other than VTA or DEV is reported as a tax refund.
                    switch (TransActT4Tarjetas.Transaccion.Respuesta.DatosTransaccion.Operacion)
                    {
                        case "VTA":
                            queryResult.Operacion = MileLioOperacionTipo.COBRO;
                            break;
                        case "DEV":
                            queryResult.Operacion = MileLioOperacionTipo.DEVOLUCION;
                            break;
                        default:
                            queryResult.Operacion = MileLioOperacionTipo.DEVOLUCION_IVA;
                            break;
                    }
                    // The comparison already yields the boolean; the 1/0 round trip does not
                    // change it.
                    queryResult.EsDebito = (TransActT4Tarjetas.Transaccion.Respuesta.TarjetaTipo == "DEB" ? 1 : 0) != 0;
                    queryResult.Cuotas = Convert.ToInt16(TransActT4Tarjetas.Transaccion.Respuesta.DatosTransaccion.Cuotas);
                    // The API amount is in cents, so 1234 is reported as 12.34.
                    queryResult.Monto = Convert.ToDecimal(TransActT4Tarjetas.Transaccion.Respuesta.DatosTransaccion.Monto / 100); //centavos to whole number

                    queryResult.DocumentoIdentidad = TransActT4Tarjetas.Transaccion.Respuesta.DatosTransaccion.Extendida.TarjetaDocIdentidad;
                    queryResult.NroDocOriginal = TransActT4Tarjetas.Transaccion.Respuesta.DatosTransaccion.Extendida.FacturaNro.ToString();
                    queryResult.TarjetaBin = TransActT4Tarjetas.Transaccion.Respuesta.DatosTransaccion.TarjetaIIN;
                    // The decree amount is reported in whole units and as a positive value
                    // whatever sign the API gives it.
                    queryResult.MontoReintegroImp = Math.Abs(((decimal)TransActT4Tarjetas.Transaccion.Respuesta.DatosTransaccion.DecretoLeyMonto / 100));
                    queryResult.TextoReintegroImp = "Ley " + TransActT4Tarjetas.Transaccion.Respuesta.DatosTransaccion.DecretoLeyNro;
                    queryResult.TipoCuenta = TransActT4Tarjetas.Transaccion.Respuesta.DatosTransaccion.Extendida.TipoCuentaNombre;
                 

                    //Armo Respuesta para mostrar en Ventana de MileLio
                    queryResult.Respuesta += "Transaccion Aprobada " + queryResult.NroAutorizacion + " Nro Tarjeta " + queryResult.NroTarjeta;
                    // Appended after the API message, so the operator sees both in one text.
                    queryResult.Respuesta += " Cod. Comercio   IdTerminal " + queryResult.IDTerminal;
                }
                else
                {
                    track +=
                    Environment.NewLine + "\t\tAprobado = " + TransActT4Tarjetas.Transaccion.Respuesta.Aprobada.ToString() + Environment.NewLine +
                    "\t\tRespuesta = " + TransActT4Tarjetas.Transaccion.Respuesta.MsgRespuesta + Environment.NewLine;

               
                }

                return queryResult;
            }
            catch (Exception err)
            {
                track += Environment.NewLine + "\tERROR: " + err.Message + Environment.NewLine + "\t\t" + err.StackTrace;
                // The trace keeps the error and stack before the exception goes on unchanged.
                throw;
            }
            finally
            {
                LogAction(track);
            }
        }

        /// <summary>
        /// Reports success without calling the API; any receipt comes from the printing mode set in
        /// InitComponent.
        /// </summary>
        public override bool PrintTransaction()
        {
            return true;
        }

        /// <summary>
        /// Builds the code lookups from ListaMapeos, skipping items with a blank MileLio code.
        /// MileLio codes are trimmed and uppercased; external codes are only trimmed. A repeated
        /// MileLio code makes Dictionary.Add throw, and a repeated external code throws a
        /// BusinessException naming both entries.
        /// </summary>
        protected override void GenerateMapping()
        {
            #region map codigos tarjetas
            MapeoMonedasKey = new Dictionary<string, string>();
            MapeoMonedasValue = new Dictionary<string, string>();

            MapeoBancosValue = new Dictionary<string, string>();

            MapeoTarjetasCreditoKey = new Dictionary<string, string>();
            MapeoTarjetasCreditoValue = new Dictionary<string, string>();

            // Entity types other than cards, currencies and banks are ignored.
            foreach (IMapeoCodigosSistema item in creditConfig.ListaMapeos)
            {
                string ExternoMileLio = StringUtils.TrimOrEmpty(item.CodigoExterno);
                // Only internal codes are uppercased, so ConvertFromCodTarjetaMilelio and
                // ConvertFromMonedaMilelio uppercase their input to match.
                string MileLioCode = StringUtils.TrimOrEmpty(item.CodigoMileLio).ToUpper();

                if (!StringUtils.IsNullOrWhiteSpace(MileLioCode))
                {
                    if (item.Entidad == MapeCodigosSistemaTipoEntidad.TARJETAS_DEBITO_CREDITO)
                    {
                        MapeoTarjetasCreditoKey.Add(MileLioCode, ExternoMileLio);
                        if (MapeoTarjetasCreditoValue.ContainsKey(ExternoMileLio))
                            throw new BusinessException(StringUtils.FormatString("El código {0} de la tarjeta {1} se encuentra repetido con el de {2}.",
                                                                                   ExternoMileLio, MileLioCode, MapeoTarjetasCreditoValue[ExternoMileLio]), ExceptionType.WITH_ACTION);
                        MapeoTarjetasCreditoValue.Add(ExternoMileLio, MileLioCode);
                    }
                    if (item.Entidad == MapeCodigosSistemaTipoEntidad.MONEDA)
                    {
                        MapeoMonedasKey.Add(MileLioCode, ExternoMileLio);
                        if (MapeoMonedasValue.ContainsKey(ExternoMileLio))
                            throw new BusinessException(StringUtils.FormatString("El codigo {0} de la moneda {1} ya es utilizado para la moneda {2}",
                                                                                   ExternoMileLio, MileLioCode, MapeoMonedasValue[ExternoMileLio]), ExceptionType.WITH_ACTION);
                        MapeoMonedasValue.Add(ExternoMileLio, MileLioCode);
                    }
                    // Banks are mapped only from API to MileLio; there is no reverse lookup.
                    if (item.Entidad == MapeCodigosSistemaTipoEntidad.BANCO)
                    {
                        // Banks differ from cards and currencies: a repeated internal bank code is
                        // allowed, and only a repeated external code throws.
                        if (MapeoBancosValue.ContainsKey(ExternoMileLio))
                            throw new BusinessException(StringUtils.FormatString("El codigo {0} del banco {1} ya es utilizado para el banco {2}",
                                                                                   ExternoMileLio, MileLioCode, MapeoBancosValue[ExternoMileLio]), ExceptionType.WITH_ACTION);
                        MapeoBancosValue.Add(ExternoMileLio, MileLioCode);
                    }

                }
            }
            #endregion
        }

        #endregion

        #region Auxiliares

        /// <summary>
        /// Builds the API key from the numeric id, adding "(D)" for debit, so id 5 on a debit card
        /// looks up "5(D)". A missing key throws TarjetaCreditoNotFoundException.
        /// </summary>
        private string ConvertToCodTarjetaMilelio(int idTarjeta, bool esDebito)
        {
            var key = idTarjeta.ToString();
            if (esDebito)
                key += "(D)";
            if (MapeoTarjetasCreditoValue.ContainsKey(key))
                return MapeoTarjetasCreditoValue[key];
            else
                throw new TarjetaCreditoNotFoundException("Tarjeta ID:" + idTarjeta.ToString() + " en TransAct no definida en MileLio. Es débito: " + esDebito.ToString());
        }

        /// <summary>
        /// Maps an internal card code to the numeric API id. The code is trimmed and uppercased
        /// first, and any "(D)" suffix is dropped before parsing, so "5(D)" yields 5. An unknown
        /// code or non-numeric value throws.
        /// </summary>
        private short ConvertFromCodTarjetaMilelio(string codTarjetaMilelio)
        {
            codTarjetaMilelio = StringUtils.TrimOrEmpty(codTarjetaMilelio).ToUpper();
            if (MapeoTarjetasCreditoKey.ContainsKey(codTarjetaMilelio))
            {
                var retStr = MapeoTarjetasCreditoKey[codTarjetaMilelio];
                if (retStr.EndsWith("(D)"))
                    retStr = retStr.Replace("(D)", "");
                short ret;
                // short.TryParse fails for text such as "VISA" or for values outside the short
                // range, and both cases throw.
                if (short.TryParse(retStr, out ret))
                    return ret;
                else
                    throw new CreditValidationException(string.Format("Codigo de tarjeta con errores al definirlo en el Mapeo de Códigos de Sistema.\nSe esperaba un número y se obtuvo string ({0})", retStr));
            }
            throw new TarjetaCreditoNotFoundException("Código de Tarjeta:" + codTarjetaMilelio + " en MileLio no definido en TransAct.");
        }

        /// <summary>
        /// Trims and uppercases the internal currency code before lookup; blank codes are never
        /// stored by GenerateMapping, so a blank argument always throws.
        /// </summary>
        private string ConvertFromMonedaMilelio(string MileLioMonedaCode)
        {
            MileLioMonedaCode = StringUtils.TrimOrEmpty(MileLioMonedaCode).ToUpper();
            if (MapeoMonedasKey.ContainsKey(MileLioMonedaCode))
            {
                return MapeoMonedasKey[MileLioMonedaCode];
            }
            else
                throw new CreditValidationException("Moneda " + MileLioMonedaCode + " no definida.");
        }

        /// <summary>
        /// Uses the API's ISO value exactly as received, with no trimming or case change.
        /// </summary>
        private string ConvertToCodMonedaMilelio(string moneda)
        {
            if (MapeoMonedasValue.ContainsKey(moneda))
                return MapeoMonedasValue[moneda];
            else
                throw new CreditValidationException("Moneda " + moneda + " no definida.");
        }

        /// <summary>
        /// Unlike the card and currency lookups, an unknown bank yields null instead of throwing.
        /// </summary>
        private string ConvertToCodBancoMilelio(string banco)
        {
            // Keys are uppercased to match, so callers pass "" rather than null to keep
            // ContainsKey from receiving null.
            if (banco != null) banco = banco.ToUpper();
            if (MapeoBancosValue.ContainsKey(banco))
                return MapeoBancosValue[banco];
            else
                return null;
        }

        /// <summary>
        /// Replaces all but the last visibleEnd characters with asterisks. "1234567890123456" with
        /// 4 gives twelve asterisks then "3456", and a value no longer than visibleEnd is fully
        /// masked. Null and empty values are returned unchanged.
        /// </summary>
        private static string MaskValue(object value, int visibleEnd)
        {
            string s = Convert.ToString(value);
            if (string.IsNullOrEmpty(s))
                return s;
            if (s.Length <= visibleEnd)
                return new string('*', s.Length);
            return new string('*', s.Length - visibleEnd) + s.Substring(s.Length - visibleEnd);
        }

        /// <summary>
        /// Appends the text to a per-day file under the logs folder's TransAct subfolder, creating
        /// the folder on first use.
        /// </summary>
        private static void LogAction(string msg)
        {
            var dir = ApplicationHelper.GetLogsFolder() + "\\TransAct";
            if (!System.IO.Directory.Exists(dir))
                System.IO.Directory.CreateDirectory(dir);

            // The file name changes each day, so each day's traces go to their own file.
            string file = StringUtils.FormatString("TC_{0:yyyyMMdd}.txt", DateTime.Now);

            System.IO.File.AppendAllText(dir + "\\" + file, msg);
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Returns fixed capability flags for this validator type.
        /// </summary>
        public static CreditValidatorBehaviour GetCreditValidatorBehaviour(string[] parametros)
        {
            return new CreditValidatorBehaviour()
            {
                AllowReprintAnyTransaction = true,
                AutomaticSelfPrintTransactions = true,
                HasOwnGUI = true,
                ImplementsReadCard = true,
                RequiresPOSCode = true
            };
        }

        #endregion

        #region Configuracion
        /// <summary>
        /// Turns an invoice number into a double for the API. Whole numbers parse directly, so
        /// "12345" becomes 12345. Text with exactly one hyphen uses the part after it, so "A-1234"
        /// becomes 1234. Anything else mails support and returns 0, and blank input returns 0
        /// without mailing.
        /// </summary>
        private double GetNumberOnly(string p)
        {
            if (StringUtils.IsNullOrWhiteSpace(p))
                return 0;
            double ret;
            if (double.TryParse(p, out ret))
                return ret;
            else
            {
                // Split on '-' gives two parts only for a single hyphen; "A-B-1" has three and
                // falls through to the mail.
                var arr = p.Split('-');
                if (arr.Length == 2)
                {
                    if (double.TryParse(arr[1], out ret))
                        return ret;
                }
                // The mail is sent during the transaction call, before 0 is returned.
                MailUtils.SendMailToSupport(StringUtils.FormatString("No se pudo Obtener la parte numérica de {0}", p), "INFO: Numero de Factura en Transact: no se pudo obtener", true);
                return 0;
            }
        }
        #endregion
    }
}
