/*
 * Drives a LaPOS payment terminal over a serial port through the vpiCSharpWrapper library for
 * sales, voids, refunds, batch close and ticket printing. On construction it reads the port from a
 * NAME=VALUE config file. It also builds two-way maps between MileLio and terminal codes for cards
 * and currencies from the configured mapping list. DoQuery shows a progress popup and dispatches
 * to RealizarVenta or RealizarAnulacion. On a communication error it loops, letting the user retry
 * online, switch offline or cancel. Each terminal call opens its own disposable connection through
 * CreateInstance, and every query appends an entry to a daily text log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using vpiCSharpWrapper;
using MileLio.Commons.CreditValidations;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions.CreditValidation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Exceptions;
using static vpiCSharpWrapper.vpiFunctions;
using System.Windows;
using System.IO;

namespace MileLio.CreditValidation.LAPOS
{
    /// <summary>
    /// Neither the Verifone nor the Ingenico variant adds anything to the generic wrapper, so both
    /// behave identically and differ only by type.
    /// </summary>
    public class LAPOSWrapperVerifone : LAPOSWrapperGeneric
    {
        public LAPOSWrapperVerifone(CreditValidatorConfig config) : base(config) { }
    }
    public class LAPOSWrapperIngenico : LAPOSWrapperGeneric
    {
        public LAPOSWrapperIngenico(CreditValidatorConfig config) : base(config) { }
    }
    public class LAPOSWrapperGeneric : CreditValidator
    {
        /// <summary>
        /// Port number set by ReadConfigFile; CreateInstance turns it into a port name such as
        /// "COM3".
        /// </summary>
        int comPort;
        CreditValidatorConfig configData;

        /// <summary>
        /// Fixed serial line settings passed on every connection: 19200 baud, 8 data bits, no
        /// parity, 1 stop bit.
        /// </summary>
        private const ushort speeed = 19200;
        private const ushort byteSize = 8;
        private const char paridad = 'N';
        private const ushort bitParada = 1;
        /// <summary>
        /// The Key dictionaries map a MileLio code to the terminal code, and the Value dictionaries
        /// map the terminal code back to MileLio, for both currencies and cards. GenerateMapping
        /// upper-cases every key and value.
        /// </summary>
        public Dictionary<string, string> MapeoMonedasKey { get; set; }
        public Dictionary<string, string> MapeoMonedasValue { get; set; }
        public Dictionary<string, string> MapeoTarjetasCreditoValue { get; set; }
        public Dictionary<string, string> MapeoTarjetasCreditoKey { get; set; }
        /// <summary>
        /// Order matters: configData must be stored before ReadConfigFile and GenerateMapping,
        /// which both read it. A blank Sucursal is rejected first because it is sent to the
        /// terminal as the merchant code on sales and refunds.
        /// </summary>
        public LAPOSWrapperGeneric(CreditValidatorConfig config) : base(config)
        {
            if (StringUtils.IsNullOrWhiteSpace(config.Sucursal))
                throw new BusinessException("No está configurado el código de validación T.C. para la Sucursal (Código de Comercio). Comuníquese con el administrador del sistema", ExceptionType.Business);
            this.configData = config;
            ReadConfigFile();
            GenerateMapping();
        }

        /// <summary>
        /// Parses the file named by ParametrosWrapper line by line, skipping blank lines and lines
        /// starting with #. Any name other than the port aliases throws BusinessException, so the
        /// file may hold only the port setting.
        /// </summary>
        private void ReadConfigFile()
        {
            var iniFile = System.IO.File.ReadAllLines(configData.ParametrosWrapper);
            foreach (var line in iniFile)
            {
                if (StringUtils.IsNullOrWhiteSpace(line) || line.StartsWith("#"))
                {
                    continue;
                }
                // All whitespace is removed before splitting at the first "=", so "Port = com 3"
                // becomes title "PORT" and value "COM3".
                var linea = StringUtils.RemoveAllWhiteSpace(line);
                var lineTitulo = linea.Substring(0, linea.IndexOf("=")).Trim().ToUpper();
                var lineValor = linea.Substring(linea.IndexOf("=") + 1).Trim().ToUpper();

                switch (lineTitulo)
                {
                    case "PUERTO":
                    case "COMPORT":
                    case "COM_PORT":
                    case "PORT":
                        // Strips the COM prefix: "COM3" parses to 3, and a bare "3" works too,
                        // while "COMX" fails and throws. A later port line overwrites an earlier
                        // one.
                        var isOk = int.TryParse(lineValor.Replace("COM", ""), out comPort);
                        if (!isOk) throw new BusinessException(string.Format("Error en archivo de configuración {0}. Formato de Número de puerto inválido ({1})", configData.ParametrosWrapper, lineValor), ExceptionType.Business);
                        break;

                    default:
                        throw new BusinessException(string.Format("Error en archivo de configuración {0}. No se reconoce la configuración \"{1}\"", configData.ParametrosWrapper, lineTitulo), ExceptionType.Business);
                }


            }
        }



        /// <summary>
        /// Rebuilds all four dictionaries from configData.ListaMapeos. Entries with a blank MileLio
        /// code are skipped, and entity types other than card and currency are ignored.
        /// </summary>
        protected override void GenerateMapping()
        {
            MapeoMonedasKey = new Dictionary<string, string>();
            MapeoMonedasValue = new Dictionary<string, string>();

            MapeoTarjetasCreditoKey = new Dictionary<string, string>();
            MapeoTarjetasCreditoValue = new Dictionary<string, string>();
            foreach (IMapeoCodigosSistema cam in configData.ListaMapeos)
            {
                // Note the crossing: cod holds the external (terminal) code and codExt holds the
                // MileLio code.
                string cod = StringUtils.TrimOrEmpty(cam.CodigoExterno).ToUpper();
                string codExt = StringUtils.TrimOrEmpty(cam.CodigoMileLio).ToUpper();
                if (!StringUtils.IsNullOrWhiteSpace(codExt))
                    switch (cam.Entidad)
                    {
                        case MapeCodigosSistemaTipoEntidad.TarjetaCredito:
                            //Continúo esperando que el plan parcial si puede existir (debe estar como [COD TARJETA]@[PLAN]) pero el completo esté definido como COD TARJETA(D)
                            MapeoTarjetasCreditoKey.Add(codExt.ToUpper(), cod);
                            // A repeated terminal code throws BusinessException naming both
                            // MileLio codes. A repeated MileLio code instead makes the
                            // Dictionary.Add just above throw ArgumentException.
                            if (MapeoTarjetasCreditoValue.ContainsKey(cod)) throw new BusinessException(StringUtils.FormatString("El código {0} de la tarjeta {1} se encuentra repetido con el de {2}.", cod, codExt, MapeoTarjetasCreditoValue[cod]), ExceptionType.Analyzed);
                            MapeoTarjetasCreditoValue.Add(cod, codExt.ToUpper());
                            break;
                        case MapeCodigosSistemaTipoEntidad.Moneda:
                            MapeoMonedasKey.Add(codExt.ToUpper(), cod);
                            if (MapeoMonedasValue.ContainsKey(cod)) throw new BusinessException(StringUtils.FormatString("El codigo {0} de la moneda {1} ya es utilizado para la moneda {2}", cod, codExt, MapeoMonedasValue[cod]), ExceptionType.Analyzed);
                            MapeoMonedasValue.Add(cod, codExt.ToUpper());
                            break;
                        default:
                            break;
                    }
            }
        }

        /// <summary>
        /// Upper-cases the MileLio currency code and looks it up in MapeoMonedasKey; an unknown
        /// code throws CreditValidationException.
        /// </summary>
        private string ConvertFromMonedaMilelio(string MileLioMonedaCode)
        {
            var MileLioMonedaCodeAup = MileLioMonedaCode.ToUpper();
            if (MapeoMonedasKey.ContainsKey(MileLioMonedaCodeAup))
                return MapeoMonedasKey[MileLioMonedaCodeAup];
            else throw new CreditValidationException("Moneda " + MileLioMonedaCode + " no definida.");
        }
        private string ConvertToCodMonedaMilelio(string moneda)
        {
            moneda = moneda.ToUpper();
            if (MapeoMonedasValue.ContainsKey(moneda))
                return MapeoMonedasValue[moneda];
            else throw new CreditValidationException("Moneda " + moneda + " no definida.");
        }

        /// <summary>
        /// Maps a terminal card id back to a MileLio code. If the exact id is not mapped, it
        /// retries with "(D)" appended, so terminal id "12" also matches an external code
        /// configured as "12(D)".
        /// </summary>
        protected string ConvertToCodTarjetaMilelio(string idTarjeta)
        {
            var idTarjetaPOS = idTarjeta.ToUpper();
            if (MapeoTarjetasCreditoValue.ContainsKey(idTarjetaPOS))
                return MapeoTarjetasCreditoValue[idTarjetaPOS];
            else
            {//Intento con la D
                idTarjetaPOS = idTarjetaPOS + "(D)";
                if (MapeoTarjetasCreditoValue.ContainsKey(idTarjetaPOS))
                    return MapeoTarjetasCreditoValue[idTarjetaPOS];
                else throw new TarjetaCreditoNotFoundException("Tarjeta ID:" + idTarjeta + "en TransAct no definida en MileLio");
            }
        }


        /// <summary>
        /// Inverse lookup used before every terminal request. A mapped external code "12(D)" is
        /// sent as "12", so the suffix exists only on the configuration side. Null input becomes
        /// empty through TrimOrEmpty and then fails the lookup.
        /// </summary>
        protected string ConvertFromCodTarjetaMilelio(string codTarjetaMilelio)
        {
            codTarjetaMilelio = StringUtils.TrimOrEmpty(codTarjetaMilelio).ToUpper();
            if (MapeoTarjetasCreditoKey.ContainsKey(codTarjetaMilelio))
            {
                var resultado = MapeoTarjetasCreditoKey[codTarjetaMilelio];
                if (resultado.EndsWith("(D)")) resultado = resultado.Replace("(D)", "");
                return resultado;
            }
            else throw new TarjetaCreditoNotFoundException("Código de Tarjeta:" + codTarjetaMilelio + " en MileLio no definido en LaPOS.");
        }

        /// <summary>
        /// There is no persistent connection to set up or tear down, because every operation opens
        /// and disposes its own through CreateInstance.
        /// </summary>
        protected override void InitComponent(CreditValidatorConfig config)
        {
        }

        protected override void ReleaseComponent()
        {
        }
        
        /// <summary>
        /// Closes the terminal batch and returns the library's return code as text, not as a
        /// success flag.
        /// </summary>
        public override string DoCloseOfTransactions()
        {
            using (var instance = CreateInstance())
            {
                var result = instance.Instance.BatchCloseWrapper();

                return result.ToString();
            }
        }

        /// <summary>
        /// In line with ImplementsReadCard = false in GetCreditValidatorBehaviour.
        /// </summary>
        public override CreditValidatorResult ReadCard(CreditValidatorParams param)
        {
            throw new NotSupportedException("La lectura de tarjeta no está soportada por LaPOS.");
        }


        /// <summary>
        /// Runs one sale, debit void or credit refund and returns the terminal's result; editable
        /// is only written to the log. The popup opens before the try, so the finally always closes
        /// it and writes the log, and exceptions are logged and rethrown.
        /// </summary>
        public override CreditValidatorResult DoQuery(CreditValidatorParams CreditValidatorParams, bool editable = false)
        {

            string logAction = "";

            if (CreditValidatorParams == null) throw new ArgumentNullException("CreditValidatorParams");
            if (CreditValidatorParams.MainControl == null) throw new ArgumentNullException("CreditValidatorParams.MainControl");

            
            // The popup is built and shown before the terminal call. UpdateLayout brings its
            // layout up to date, since the calls below run synchronously in this method.
            PopupNonTopmost popup = new PopupNonTopmost();
            ValidacionFinancieraPopup contenido = new ValidacionFinancieraPopup(CreditValidatorParams.MileLioMonedaCode, CreditValidatorParams.Monto, CreditValidatorParams.Cuotas, CreditValidatorParams.Online);
            popup.Child = contenido;
            popup.PlacementTarget = CreditValidatorParams.MainControl;
            popup.Placement = System.Windows.Controls.Primitives.PlacementMode.Center;
            popup.StaysOpen = true;
            popup.IsTopmost = true;
            popup.PopupAnimation = System.Windows.Controls.Primitives.PopupAnimation.None;
            popup.AllowsTransparency = true;
            popup.IsOpen = true;
            popup.MinHeight = popup.MinWidth = 400;
            popup.Visibility = Visibility.Visible;
            CreditValidatorParams.MainControl.UpdateLayout();
            try
            {
                // The rounded amount is only logged; RealizarVenta and RealizarAnulacion send the
                // unrounded Monto to the terminal.
                decimal mMontoRedondeado = Math.Round(CreditValidatorParams.Monto, 2);


                // Building this text converts the currency and card codes. An unmapped code
                // therefore throws here, before any terminal call, and the catch logs it.
                logAction = Environment.NewLine + StringUtils.FormatString("{0:dd/MM/yyyy HH:mm:ss}: DO QUERY:", DateTime.Now) + Environment.NewLine +
                    "\tParametros:" + Environment.NewLine +
                    "\t\tEditable = " + editable.ToString() + Environment.NewLine +
                    "\t\tOperacion = " + CreditValidatorParams.Operacion.ToString() + Environment.NewLine +
                    "\t\tMonto = " + mMontoRedondeado.ToString() + Environment.NewLine +
                    "\t\tMoneda = " + ConvertFromMonedaMilelio(CreditValidatorParams.MileLioMonedaCode) + Environment.NewLine +
                    "\t\tNro Doc Original = " + CreditValidatorParams.NroDocOriginal + Environment.NewLine +
                    "\t\tCuotas = " + CreditValidatorParams.Cuotas.ToString() + Environment.NewLine +
                    "\t\tTarjeta = " + ConvertFromCodTarjetaMilelio(CreditValidatorParams.TarjetaCod);

                CreditValidatorResult result = null;
                // online starts from the request but can switch to false inside the loop, and
                // SetOnline then shows the offline marker in the popup.
                bool online = CreditValidatorParams.Online;
                Tuple<CreditValidatorResult, bool> transOperationResult = null;

                //Ciclo Online/Offline hasta que no haya error de comunicación o se cancele
                while (true)
                {
                    contenido.SetOnline(online);
                    CreditValidatorParams.MainControl.UpdateLayout();
                    transOperationResult = null;
                    switch (CreditValidatorParams.Operacion)
                    {
                        case CreditValidatorParams.TipoOperacion.Venta:
                            transOperationResult = RealizarVenta(CreditValidatorParams, online);
                            break;
                        case CreditValidatorParams.TipoOperacion.AnulacionVentaDebito:
                        case CreditValidatorParams.TipoOperacion.AnulacionVentaCredito:
                            transOperationResult = RealizarAnulacion(CreditValidatorParams, CreditValidatorParams.Operacion, online);
                            break;
                    }
                    if (transOperationResult.Item2)
                    {
                        MessageConfirmationResult resp = MessageHandler.ShowConfirmationMessageCancel(null, "¿Error de comunicación, desea realizar la operación Off-line?", null, "Reintentar On-Line", "Off-Line", "Cancelar");
                        bool salir = false;
                        switch (resp)
                        {
                            case MessageConfirmationResult.Yes:
                                continue;
                            case MessageConfirmationResult.No:
                                online = false;
                                break;
                            case MessageConfirmationResult.Cancel:
                            default:
                                salir = true;
                                break;
                        }
                        if (salir) break;
                    }
                    else
                    {
                        break;
                    }
                }
                // After a cancel, the returned result is the last failed attempt with Aprobado
                // false, not an exception.
                result = transOperationResult.Item1;

                logAction = logAction + Environment.NewLine +
                            "\tRetorno:";

                return result;
            }
            catch (Exception ex)
            {
                logAction = logAction + Environment.NewLine +
                            "\tERROR: " + ex.Message + Environment.NewLine +
                            "\t\t" + ex.StackTrace;
                throw;
            }
            finally
            {
                // Written in finally, so successful, declined and thrown queries all leave a log
                // entry.
                LogAction(logAction);
                if (popup != null)
                {
                    popup.IsOpen = false;
                    popup.Child = null;
                }
            }
        }

        /// <summary>
        /// Sends one purchase and turns the library output into a CreditValidatorResult. On success
        /// it copies the authorization, ticket, batch, terminal and card data; on failure it keeps
        /// only the return code name. The tuple's bool tells DoQuery whether a communication retry
        /// is possible.
        /// </summary>
        private Tuple<CreditValidatorResult, bool> RealizarVenta(CreditValidatorParams data, bool online)
        {
            using (var instance = CreateInstance())
            {
                var purchaseResult = instance.Instance.PurchaseWrapper(
                                                        data.Monto, 
                                                        data.NroDocumento, 
                                                        data.Cuotas, 
                                                        ConvertFromCodTarjetaMilelio(data.TarjetaCod), 
                                                        "1", //por ahora dejamos fijo venta 
                                                        decimal.Zero, //propina ahora dejamos fijo en 0 
                                                        configData.Sucursal, 
                                                        configData.NombreComercio, 
                                                        configData.NroRegistroImpositivo, 
                                                        online
                                                        );

                var cvResult = new CreditValidatorResult();
                if (purchaseResult.Item1 == vpiReturn.VPI_RET_SUCCESS)
                {
                    cvResult.Aprobado = true;
                    cvResult.NroAutorizacion = purchaseResult.Item2.authCode;
                    cvResult.NroTicket = purchaseResult.Item2.ticketNumber;
                    cvResult.CodRespuesta = purchaseResult.Item2.hostRespCode;
                    cvResult.Lote = purchaseResult.Item2.batchNumber;
                    cvResult.TitularTarjeta = purchaseResult.Item2.customerName;                  
                    cvResult.IDTerminal = purchaseResult.Item2.terminalID;                    
                    cvResult.Respuesta = purchaseResult.Item2.hostMessage;
                    // Uses the requested data.Online, not the online argument, so this flag does
                    // not change when DoQuery's loop switches the sale to offline.
                    cvResult.AutorizacionManual = !data.Online;

                    cvResult.CodComercio = configData.Sucursal;
                    cvResult.Cuotas = data.Cuotas;
                    cvResult.DevIVATexto = "";
                    cvResult.DocumentoIdentidad = "";
                    cvResult.EsDebito = data.EsDebito;
                    cvResult.MileLioMonedaCode = data.MileLioMonedaCode;
                    cvResult.MileLioTarjetaCode = data.TarjetaCod;
                    cvResult.LecturaManual = false;
                    cvResult.Monto = data.Monto;
                    // Only the last four and first six digits of the card number are taken from
                    // the terminal output.
                    cvResult.NroTarjeta = purchaseResult.Item2.panLast4;
                    cvResult.TarjetaBin = purchaseResult.Item2.panFirst6;

                }
                else
                {
                    cvResult.Aprobado = false;
                    cvResult.Respuesta = purchaseResult.Item1.ToString();
                }
            return Tuple.Create(cvResult, purchaseResult.Item1 == vpiReturn.VPI_RET_COMMS); //Puede reintentar en error de comunicaciones (301)
            }
        }

        /// <summary>
        /// Chooses the terminal operation by type. A debit annulment goes through VoidWrapper with
        /// only the original ticket, card code and merchant data, and no online flag. A credit
        /// annulment is sent as a refund through RefundWrapper with amount, installments, original
        /// ticket and date. The result is mapped the same way as in RealizarVenta.
        /// </summary>
        private Tuple<CreditValidatorResult, bool> RealizarAnulacion(CreditValidatorParams data, CreditValidatorParams.TipoOperacion tipoOperacion, bool online)
        {
            using (var instance = CreateInstance())
            {
                Tuple<vpiReturn, vpiTrxOut_t> response;
                switch (tipoOperacion)
                {
                    case CreditValidatorParams.TipoOperacion.AnulacionVentaDebito:
                        response = instance.Instance.VoidWrapper(
                                                                    data.NroTicketOriginal, 
                                                                    ConvertFromCodTarjetaMilelio(data.TarjetaCod),
                                                                    configData.NombreComercio, 
                                                                    configData.NroRegistroImpositivo
                                                                );
                    break;
                    case CreditValidatorParams.TipoOperacion.AnulacionVentaCredito:
                    response = instance.Instance.RefundWrapper(
                                                                    data.Monto,
                                                                    data.NroDocumento,
                                                                    data.Cuotas,
                                                                    ConvertFromCodTarjetaMilelio(data.TarjetaCod),
                                                                    "1",
                                                                    configData.Sucursal,
                                                                    configData.NombreComercio,
                                                                    configData.NroRegistroImpositivo,
                                                                    online,
                                                                    data.NroTicketOriginal,
                                                                    data.FechaDocOriginal
                                                                );
                        break;
                    default:
                        // DoQuery reaches this method only with the two annulment types.
                        throw new ErrorDeProgramacionException("Mal definido el tipo de operación al RealizarAnulación: " + tipoOperacion.ToString());
                }


                var cvResult = new CreditValidatorResult();
                if (response.Item1 == vpiReturn.VPI_RET_SUCCESS)
                {
                    cvResult.Aprobado = true;
                    cvResult.NroAutorizacion = response.Item2.authCode;
                    cvResult.NroTicket = response.Item2.ticketNumber;
                    cvResult.CodRespuesta = response.Item2.hostRespCode;
                    cvResult.Lote = response.Item2.batchNumber;
                    cvResult.TitularTarjeta = response.Item2.customerName;
                    cvResult.IDTerminal = response.Item2.terminalID;
                    cvResult.Respuesta = response.Item2.hostMessage;
                    cvResult.AutorizacionManual = !data.Online;

                    cvResult.CodComercio = configData.Sucursal;
                    cvResult.Cuotas = data.Cuotas;
                    cvResult.DevIVATexto = "";
                    cvResult.DocumentoIdentidad = "";
                    cvResult.EsDebito = data.EsDebito;
                    cvResult.MileLioMonedaCode = data.MileLioMonedaCode;
                    cvResult.MileLioTarjetaCode = data.TarjetaCod;
                    cvResult.LecturaManual = false;
                    cvResult.Monto = data.Monto;
                    cvResult.NroTarjeta = response.Item2.panLast4;
                    cvResult.TarjetaBin = response.Item2.panFirst6;
                }
                else
                {
                    cvResult.Aprobado = false;
                    cvResult.Respuesta = response.Item1.ToString();
                }
                return Tuple.Create(cvResult, response.Item1 == vpiReturn.VPI_RET_COMMS); //Puede reintentar en error de comunicaciones (301)
            }
        }

        /// <summary>
        /// Nothing is sent to the terminal here; confirmation always reports success.
        /// </summary>
        public override bool ConfirmTransaction(string documentNumber, CreditValidatorResult queryResult)
        {
            return true;
        }

        /// <summary>
        /// Asks the terminal to print the ticket; any return other than VPI_RET_SUCCESS yields
        /// false.
        /// </summary>
        public override bool PrintTransaction()
        {
            using (var instance = CreateInstance())
            {
                var result = instance.Instance.PrintTicketWrapper();
                if (result == vpiReturn.VPI_RET_SUCCESS) return true;

                return false;
            }
        }

        /// <summary>
        /// Builds a new connection on the configured port for each call. Every caller wraps it in
        /// using, so the port is released after each operation.
        /// </summary>
        private VPIDisposableWrapper CreateInstance()
        {
            return new VPIDisposableWrapper("COM" + comPort.ToString(), speeed, byteSize, paridad, bitParada);
        }
        #region Logging

        /// <summary>
        /// Appends to LAPOS\TC_yyyyMMdd.txt under the logs folder, one file per day, and creates
        /// the folder on first use. Entries start with a newline, which keeps consecutive queries
        /// apart.
        /// </summary>
        private static void LogAction(string msg)
        {
            var dir = ApplicationHelper.GetLogsFolder() + "\\LAPOS";
            if (!System.IO.Directory.Exists(dir)) System.IO.Directory.CreateDirectory(dir);
            var filename = StringUtils.FormatString("TC_{0:yyyyMMdd}.txt", DateTime.Now);
            System.IO.File.AppendAllText(dir + "\\" + filename, msg);
        }

        #endregion
        /// <summary>
        /// Static capability flags for this validator; the parameters do not affect them.
        /// </summary>
        public static CreditValidatorBehaviour GetCreditValidatorBehaviour(string[] parametros)
        {
            return new CreditValidatorBehaviour()
            {
                AllowReprintAnyTransaction = false,
                AutomaticSelfPrintTransactions = true,
                HasOwnGUI = false,
                ImplementsReadCard = false,
                RequiresPOSCode = false
            };
        }
    }
}
