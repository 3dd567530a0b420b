/*
 * Connects the point-of-sale card flow to a POS interface service client. Card codes and
 * currencies are translated between internal and external codes, amounts are sent as whole cents,
 * and each operation sends a request and then polls a transaction query until the response code
 * reaches the expected value. ReadCard opens a purchase and waits for the card. After that,
 * DoQuery with a sale confirms and completes that same transaction, and DoQuery with an annulment
 * either voids by ticket (same day) or refunds (earlier day). Each long step runs on a
 * BackgroundWorker while a modal popup shows progress; the worker writes results into shared
 * fields that the UI thread reads once the popup closes. DoCloseOfTransactions builds a delimited
 * batch-close report whose availability depends on static flags set by
 * GetCreditValidatorBehaviour.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using MileLio.Commons.CreditValidations;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Exceptions.CreditValidation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.CreditValidation.GEOITD.GEOITDReference;

namespace MileLio.CreditValidation.GEOITD
{
    /// <summary>
    /// One instance carries state across calls: the service client, the stored purchase request and
    /// the latest responses. A cancel issued during a sale therefore reuses values stored when
    /// ReadCard ran on the same instance.
    /// </summary>
    public class GEOITDWrapper : CreditValidator
    {
        #region Feature propierties and variables
        /// <summary>
        /// Created lazily by ReadCard, DoCloseOfTransactions and RealizarAnulacion. The sale path
        /// (RealizarVenta, ConfirmPurchaseTransaction, EndPurhaseTransaction) uses it without
        /// creating it, so a sale relies on one of those having run first on this instance.
        /// </summary>
        IPOSInterfaceService service;
        CreditValidatorConfig configData;
        /// <summary>
        /// Parameters of the operation in progress, set by RealizarVenta and the annulment methods
        /// so that the parameterless worker handlers can read them.
        /// </summary>
        CreditValidatorParams creditValidatorParams;
        /// <summary>
        /// Set only by GenerateTransaction. CancelTransaction copies branch, client, user and
        /// timestamp from it, so cancels issued during a later sale reuse the values from the
        /// ReadCard purchase.
        /// </summary>
        PurchaseRequest purchaseRequest;

        /// <summary>
        /// Written on the worker thread and read on the UI thread after the popup closes. It holds
        /// the transaction id returned when the purchase was opened.
        /// </summary>
        PurchaseResponse purchaseResponse;
        /// <summary>
        /// Last polled transaction state. The sale, void and refund paths judge approval from its
        /// ResponseCode and PosResponseCode.
        /// </summary>
        PurchaseQueryResponse purchaseQueryResponse;

        /// <summary>
        /// Static, so every instance shares it. Each operation replaces it with a new worker and
        /// attaches fresh handlers.
        /// </summary>
        private static BackgroundWorker _backgroundWorker;

        /// <summary>
        /// Modal progress popup. Its DialogResult, set in the completion handler, tells the calling
        /// method whether the worker finished without an exception.
        /// </summary>
        ValidacionFinancieraPopup mensaje;
        /// <summary>
        /// Loop flag for ReadCardTransaction; it becomes true when a poll returns response code 12.
        /// </summary>
        bool tarjetaLeidaOKGeoITDOK;

        CreditValidatorResult result;

        /// <summary>
        /// Message of the most recent worker exception. It is assigned only in the completion
        /// handler and copied into failed results.
        /// </summary>
        private string mensajeErrorWorker = "";

        /// <summary>
        /// Built by GenerateMapping. The Key dictionaries map an upper-cased internal code to its
        /// external code, and the Value dictionaries map the external code back to the internal
        /// code.
        /// </summary>
        public Dictionary<string, string> MapeoMonedasKey { get; set; }
        public Dictionary<string, string> MapeoMonedasValue { get; set; }
        public Dictionary<string, string> MapeoTarjetasCreditoValue { get; set; }
        public Dictionary<string, string> MapeoTarjetasCreditoKey { get; set; }

        /// <summary>
        /// Sent as both ClientAppId and UserId on every request built here.
        /// </summary>
        private const string NRO_USUARIO = "01";
        /// <summary>
        /// Static flags set by GetCreditValidatorBehaviour and read by DoCloseOfTransactions. They
        /// stay false until that method has parsed its parameters.
        /// </summary>
        private static bool ManualPrint { get; set; }
        private static bool DatePickerEnabled { get; set; }
        /// <summary>
        /// Plan value sent on purchase, confirm and refund requests.
        /// </summary>
        private const int NRO_PLAN = 0;
        private const string NRO_CAJA = "01";
        #endregion

        #region Configuracion Metodo
        /// <summary>
        /// Rejects a configuration whose Sucursal is blank. It stores the config before building
        /// the mappings, because GenerateMapping reads configData.
        /// </summary>
        public GEOITDWrapper(CreditValidatorConfig config)
            : base(config)
        {
            if (StringUtils.IsNullOrWhiteSpace(config.Sucursal))
                throw new BusinessException("No está configurado el código de validación T.C. para la Sucursal. (Código Meramente Informativo. Ej: Código de la sucursal). Comuníquese con el administrador del sistema", ExceptionType.Error);

            this.configData = config;
            GenerateMapping();
        }

        /// <summary>
        /// Rebuilds all four dictionaries from configData.ListaMapeos. Both codes are trimmed and
        /// upper-cased, entries with a blank internal code are skipped, and entries whose Entidad
        /// is neither TARJETA nor MONEDA are ignored. Example: internal ' abc ' with external ' 07
        /// ' stores Key['ABC'] = '07' and Value['07'] = 'ABC'.
        /// </summary>
        protected override void GenerateMapping()
        {
            MapeoMonedasKey = new Dictionary<string, string>();
            MapeoMonedasValue = new Dictionary<string, string>();
            MapeoTarjetasCreditoKey = new Dictionary<string, string>();
            MapeoTarjetasCreditoValue = new Dictionary<string, string>();
            foreach (IMapeoCodigosSistema item in configData.ListaMapeos)
            {
                string tarjMonExternaCOD = StringUtils.TrimOrEmpty(item.CodigoExterno).ToUpper();
                string tarjMonMileLio = StringUtils.TrimOrEmpty(item.CodigoMileLio).ToUpper();

                if (StringUtils.IsNullOrWhiteSpace(tarjMonMileLio)) continue;

                if (item.Entidad == MapeCodigosSistemaTipoEntidad.TARJETA)
                {
                    // The internal-to-external entry is added before the reverse check. A repeated
                    // internal code therefore fails here in Dictionary.Add with an
                    // ArgumentException, while a repeated external code raises the warning below,
                    // which names both internal codes.
                    MapeoTarjetasCreditoKey.Add(tarjMonMileLio.ToUpper(), tarjMonExternaCOD);
                    if (MapeoTarjetasCreditoValue.ContainsKey(tarjMonExternaCOD))
                        throw new BusinessException(StringUtils.FormatString("El código {0} de la tarjeta {1} se encuentra repetido con el de {2}.", tarjMonExternaCOD, tarjMonMileLio, MapeoTarjetasCreditoValue[tarjMonExternaCOD]), ExceptionType.Warning);

                    MapeoTarjetasCreditoValue.Add(tarjMonExternaCOD, tarjMonMileLio.ToUpper());
                }

                if (item.Entidad == MapeCodigosSistemaTipoEntidad.MONEDA)
                {
                    MapeoMonedasKey.Add(tarjMonMileLio.ToUpper(), tarjMonExternaCOD);
                    if (MapeoMonedasValue.ContainsKey(tarjMonExternaCOD))
                        throw new BusinessException(StringUtils.FormatString("El codigo {0} de la moneda {1} ya es utilizado para la moneda {2}", tarjMonExternaCOD, tarjMonMileLio, MapeoMonedasValue[tarjMonExternaCOD]), ExceptionType.Warning);

                    MapeoMonedasValue.Add(tarjMonExternaCOD, tarjMonMileLio.ToUpper());
                }
            }
        }

        /// <summary>
        /// Maps an internal currency code, compared upper-case, to its external code; an unmapped
        /// code raises CreditValidationException. Unlike the mapping keys and
        /// ConvertFromCodTarjetaMilelio, the input is not trimmed here.
        /// </summary>
        private string ConvertFromMonedaMilelio(string MileLioMonedaCode)
        {
            string MilelioMoneda = MileLioMonedaCode.ToUpper();
            if (MapeoMonedasKey.ContainsKey(MilelioMoneda))
                return MapeoMonedasKey[MilelioMoneda];
            else
                throw new CreditValidationException("Moneda " + MileLioMonedaCode + " no definida.");
        }

        /// <summary>
        /// Looks up the external card code in MapeoTarjetasCreditoValue in three tries: first the
        /// numeric value without leading zeros, then the last two characters of a four-character
        /// code, then the code as given if it has two characters. Otherwise it throws
        /// TarjetaCreditoNotFoundException. Int32.Parse throws FormatException on an empty or
        /// non-numeric code. Example: '0105' tries '105', then '05', then throws.
        /// </summary>
        protected string ConvertToCodTarjetaMilelio(string idTarjeta)
        {
            string cod = (Int32.Parse(idTarjeta)).ToString() ?? "";
            // A parsed value of 16 is looked up as 15. idTarjeta is rewritten as well, so the
            // fallback lookups also use '15'.
            if (cod.Equals("16"))
            {
                idTarjeta = cod = "15";
            }

            if (MapeoTarjetasCreditoValue.ContainsKey(cod))
                return MapeoTarjetasCreditoValue[cod];
            else
            {
                cod = idTarjeta.ToUpper();
                if (cod.Length.Equals(4))
                    cod = cod.Substring(2, 2);
                if (MapeoTarjetasCreditoValue.ContainsKey(cod))
                    return MapeoTarjetasCreditoValue[cod];
                else
                {
                    cod = idTarjeta.ToUpper();
                    if (cod.Length.Equals(2))
                        if (MapeoTarjetasCreditoValue.ContainsKey(cod))
                            return MapeoTarjetasCreditoValue[cod];
                    
                    throw new TarjetaCreditoNotFoundException("Tarjeta Código: " + idTarjeta + "en GeoITD no definida en MileLio");
                }
            }
        }

        /// <summary>
        /// Trims and upper-cases the internal card code, then returns its external code from
        /// MapeoTarjetasCreditoKey, or throws TarjetaCreditoNotFoundException when it has no
        /// mapping.
        /// </summary>
        protected string ConvertFromCodTarjetaMilelio(string codTarjetaMilelio)
        {
            codTarjetaMilelio = StringUtils.TrimOrEmpty(codTarjetaMilelio).ToUpper();
            if (MapeoTarjetasCreditoKey.ContainsKey(codTarjetaMilelio))
            {
                string id = MapeoTarjetasCreditoKey[codTarjetaMilelio];
                return id;
            }

            throw new TarjetaCreditoNotFoundException("Código de Tarjeta:" + codTarjetaMilelio + " en MileLio no definido en GeoITD.");
        }

        /// <summary>
        /// Converts an amount to whole cents. It multiplies by 100 and rounds to no decimals with
        /// Math.Round's default to-even rule, so 10.50 gives '1050' and 12.345 gives 1234.5,
        /// rounded to '1234'.
        /// </summary>
        private string GetNumberForGeoITDFormat(decimal amount)
        {
            return (Math.Round(amount * 100, 0)).ToString() ?? "";
        }

        #endregion

        #region GEOITD Métodos
        /// <summary>
        /// No setup happens here; the service client is created on first use by the methods that
        /// need it.
        /// </summary>
        protected override void InitComponent(CreditValidatorConfig config)
        {
        }

        protected override void ReleaseComponent()
        {
        }
        #endregion

        #region CreditValidator Métodos

        /// <summary>
        /// With ManualPrint off, the close is refused with a warning to close the batch at the
        /// terminal. With ManualPrint on, the last close (LastNCloseReg = 1) is queried, optionally
        /// bounded by dates picked in a dialog. Each acquirer's close is serialized by
        /// GenerateUnparsedBatchData, each non-empty block is followed by '!!', and the whole
        /// string ends with the marker GEOITDUNPARSEDDATA.
        /// </summary>
        public override string DoCloseOfTransactions()
        {
            if (ManualPrint)
            {
                string UnpdesdeDate = "";
                string UnpHatsDate = "";
                if (DatePickerEnabled)
                {
                    // The picker window is modal. The cursor is forced to an arrow while it is
                    // open and the override is cleared afterwards. Dates left at default(DateTime)
                    // are sent as empty strings.
                    Window window = new Window();
                    DatePicker dateOption = new DatePicker();
                    window.Content = dateOption;
                    window.Cursor = Cursors.Arrow;
                    Mouse.OverrideCursor = Cursors.Arrow;
                    window.ForceCursor = true;
                    window.Width = 370;
                    window.Height = 150;
                    window.ShowDialog();
                    Mouse.OverrideCursor = null;
                    UnpdesdeDate = dateOption.StartDate == default(DateTime) ? "" : dateOption.StartDate.ToString("yyyyMMddHHmmss");
                    UnpHatsDate = dateOption.EndDate == default(DateTime) ? "" : dateOption.EndDate.ToString("yyyyMMddHHmmss");
                }

                QueryLastNCloseRequest QLCRequest = new QueryLastNCloseRequest
                {
                    TerminalNum = configData.Caja,
                    SystemId = configData.Empresa,
                    LastNCloseReg = 1,
                    FromDateyyyyMMddHHmmss = UnpdesdeDate,
                    ToDateyyyyMMddHHmmss = UnpHatsDate,
                };

                // QUERY
                if (service == null)
                    service = new POSInterfaceServiceClient();
                // The query needs no open transaction; it uses only the terminal, the system and
                // the optional date range.
                QueryLastNCloseResponse qryCloseResponse = service.processQueryLastNClose(QLCRequest);
                // A response without acquirers yields an empty string instead of an error.
                if (qryCloseResponse.Acquirers == null)
                {
                    return "";
                }

                // Each acquirer's first AcquirersClose entry is indexed directly, so the response
                // must carry at least one close per acquirer. When no acquirer's first close has
                // any totals, a warning is raised instead of a report.
                if (qryCloseResponse.Acquirers.ToList().Any(x => x.AcquirersClose[0].CloseTotals.Length != 0))
                {
                    string UNPds = "";
                    foreach (Acquirer qCloseTrans in qryCloseResponse.Acquirers)
                    {
                        string unparsedBatchData = GenerateUnparsedBatchData(qCloseTrans, configData.Caja);
                        UNPds += unparsedBatchData;
                        // Empty blocks get no separator. Example: two acquirers where only the
                        // first has totals give 'block1!!GEOITDUNPARSEDDATA'.
                        if (unparsedBatchData != "")
                        {
                            UNPds += "!!";
                        }
                    }

                    UNPds += "GEOITDUNPARSEDDATA";
                    return UNPds;
                }
                else
                    throw new BusinessException("No se encontraron Cierres de Lote para imprimir", ExceptionType.Warning);
            }
            throw new BusinessException("Realice el cierre de lote desde la terminal", ExceptionType.Warning);
        }

        /// <summary>
        /// Opens a purchase for param.Monto and waits for the card on the worker, while this thread
        /// blocks in the popup's ShowDialog until the completion handler closes it. On success the
        /// result carries the transaction id, the internal card code mapped from the queried
        /// Issuer, and AcquirerId as the bin. Any exception raised on this thread, including a
        /// failed card-code mapping, is returned as ErrorInterno with its message instead of being
        /// thrown.
        /// </summary>
        public override CreditValidatorResult ReadCard(CreditValidatorParams param)
        {
            try
            {
                if (service == null)
                    service = new POSInterfaceServiceClient();

                mensaje = new ValidacionFinancieraPopup();
                // Background Worker
                _backgroundWorker = new BackgroundWorker();
                _backgroundWorker.WorkerReportsProgress = true;
                _backgroundWorker.RunWorkerCompleted += _backgroundWorker_RunWorkerCompleted;
                _backgroundWorker.DoWork += _backgroundWorker_DoWorkReadCard;
                _backgroundWorker.ProgressChanged += _backgroundWorker_ProgressChanged;
                // The params travel as RunWorkerAsync's argument here, whereas the sale and
                // annulment handlers read the creditValidatorParams field.
                _backgroundWorker.RunWorkerAsync(param);

                // ShowDialog returns the DialogResult set by the completion handler: true when the
                // worker finished without an exception, false otherwise.
                if (mensaje.ShowDialog().Value)
                {
                    if (purchaseResponse == null || purchaseQueryResponse == null)
                    {
                        result.ErrorInterno = true;
                        return result;
                    }

                    return new CreditValidatorResult
                    {
                        Aprobado = true,
                        TransactionId = purchaseResponse.TransacctionId,
                        MileLioTarjetaCode = ConvertToCodTarjetaMilelio(purchaseQueryResponse.Issuer ?? ""),
                        TarjetaBin = purchaseQueryResponse.AcquirerId,
                        EsDebito = true
                    };
                }
                else
                {
                    // Falls back to a generic message when the worker left no error text.
                    if (StringUtils.IsNullOrWhiteSpace(mensajeErrorWorker))
                        mensajeErrorWorker = Messages.GEOITD_Error;

                    return new CreditValidatorResult
                    {
                        ErrorInterno = true,
                        Respuesta = mensajeErrorWorker
                    };
                }
            }
            catch (Exception e)
            {
                return new CreditValidatorResult
                {
                    ErrorInterno = true,
                    Respuesta = e.Message
                };
            }

        }


        /// <summary>
        /// Opens a purchase that asks the terminal to read the card. It sends one quota, TaxRefound
        /// 1, a fixed currency, and the amount in cents as both Amount and InvoiceAmount. The
        /// request is kept in purchaseRequest for later cancels; the final quotas, currency and
        /// invoice total are sent afterwards by ConfirmPurchaseTransaction.
        /// </summary>
        private PurchaseResponse GenerateTransaction(IPOSInterfaceService service, CreditValidatorParams cParams)
        {
            string currency = "858";
            decimal amount = cParams.Monto;
            purchaseRequest = new PurchaseRequest()
            {
                PosID = configData.Caja,
                SystemId = configData.Empresa,
                Branch = configData.Sucursal,
                ClientAppId = NRO_USUARIO,
                UserId = NRO_USUARIO,
                TransactionDateTimeyyyyMMddHHmmssSSS = DateTime.Now.ToString("yyyyMMddHHmmss"),
                Plan = NRO_PLAN,
                Amount = GetNumberForGeoITDFormat(amount),
                Quotas = 1,
                Currency = currency,
                TaxRefound = 1,
                InvoiceAmount = GetNumberForGeoITDFormat(amount),
                NeedToReadCard = true
            };

            return service.processFinancialPurchase(purchaseRequest);
        }

        /// <summary>
        /// Polls the purchase, or the refund when esAnulacion is set, every 1500 ms up to maxCount
        /// times until response code 12. Code 999 throws at once. In this class only the ReadCard
        /// worker calls it, with a null refund response.
        /// </summary>
        private PurchaseQueryResponse ReadCardTransaction(PurchaseResponse purchaseResponse, PurchaseRefundResponse purchaseRefundResponse, bool esAnulacion)
        {
            PurchaseQueryRequest purchaseQueryRequest;
            if (esAnulacion)
                purchaseQueryRequest = new PurchaseQueryRequest()
                {
                    TransacctionId = purchaseRefundResponse.TransacctionId,
                    PosID = configData.Caja,
                    SystemId = configData.Empresa
                };
            else
                purchaseQueryRequest = new PurchaseQueryRequest()
                {
                    TransacctionId = purchaseResponse.TransacctionId,
                    PosID = configData.Caja,
                    SystemId = configData.Empresa
                };

            PurchaseQueryResponse purchaseQueryResponse = new PurchaseQueryResponse();
            int i = 0;
            int sleepTime = 1500; //(en ms) debe ser mayor a 300
            tarjetaLeidaOKGeoITDOK = false;
            int maxCount = 10;
            while (!tarjetaLeidaOKGeoITDOK && i != maxCount)
            {
                Thread.Sleep(sleepTime);
                purchaseQueryResponse = service.processFinancialPurchaseQuery(purchaseQueryRequest);
                if (purchaseQueryResponse.ResponseCode == 999)
                    throw new CreditValidationException(Messages.Transaction_ErrorAlProcesar);
                if (purchaseQueryResponse.ResponseCode == 12)
                    tarjetaLeidaOKGeoITDOK = true;
                i++;
            }
            // When the counter reaches maxCount, the transaction is cancelled and a warning
            // reports (10 × 1500) / 1000 = 15 seconds. If the cancel itself fails, its exception
            // is thrown instead.
            if (i == maxCount)
            {
                if (esAnulacion)
                    CancelTransaction(purchaseRefundResponse.TransacctionId, configData, purchaseRequest);
                else
                    CancelTransaction(purchaseResponse.TransacctionId, configData, purchaseRequest);

                throw new BusinessException(StringUtils.FormatString("Se ha superado el tiempo de espera para Leer la Tarjeta ({0}s.)", (i * sleepTime) / 1000), ExceptionType.Warning);
            }
            return purchaseQueryResponse;
        }

        /// <summary>
        /// Confirms the open transaction data.TransactionId with the final values: quotas, mapped
        /// currency, amount and invoice total in cents, and an invoice number made of the digits of
        /// NroDGI. Any nonzero response code raises a plain Exception carrying the timeout message,
        /// which the worker reports as its error.
        /// </summary>
        private void ConfirmPurchaseTransaction(CreditValidatorParams data)
        {
            // A blank NroDGI is replaced by '1' on the params object itself. Non-digits are then
            // stripped, so 'A-0123' becomes '0123'.
            if (StringUtils.IsNullOrWhiteSpace(data.NroDGI))
                data.NroDGI = "1";
            string nrodgi = System.Text.RegularExpressions.Regex.Replace(data.NroDGI, @"\D", "");
            string currencyNum = ConvertFromMonedaMilelio(data.MileLioMonedaCode);
            ConfirmPurchaseRequest confirmPurchaseRequest = new ConfirmPurchaseRequest()
            {
                PosID = configData.Caja,
                SystemId = configData.Empresa,
                Branch = configData.Sucursal,
                ClientAppId = NRO_USUARIO,
                UserId = NRO_USUARIO,
                TransactionDateTimeyyyyMMddHHmmssSSS = DateTime.Now.ToString("yyyyMMddHHmmss"),
                TransacctionId = data.TransactionId,
                Plan = NRO_PLAN,
                Amount = GetNumberForGeoITDFormat(data.Monto),
                Quotas = data.Cuotas,
                Currency = currencyNum,
                TaxRefound = data.FacturaTieneRUT ? 0 : 1, // 0 == CON RUT - 1 == SIN RUT
                InvoiceAmount = GetNumberForGeoITDFormat(data.TotalFacturaIVAInc),
                InvoiceNumber = nrodgi
            };

            ConfirmPurchaseResponse purchaseConfirmResponse = service.processConfirmFinancialPurchase(confirmPurchaseRequest);
            // Used by both the sale and the earlier-day refund, so this check covers both.
            if (purchaseConfirmResponse.ResponseCode != 0)
                throw new Exception(Messages.Transaction_TiempoDeEsperaAgotado);
        }

        /// <summary>
        /// Polls every 1500 ms until response code 0. Codes 10 and 12 keep waiting with no limit,
        /// 11 throws, and 999 cancels the transaction and throws. Any other code counts as a miss,
        /// and the fourth miss throws a timeout. Misses need not be consecutive, because the
        /// counter is never reset inside the loop.
        /// </summary>
        private PurchaseQueryResponse EndPurhaseTransaction(CreditValidatorParams data)
        {
            PurchaseQueryResponse purchaseQueryResponse = new PurchaseQueryResponse();
            bool isTransactionEnded = false;

            // intentos
            int i = 0;
            while (!isTransactionEnded)
            {
                Thread.Sleep(1500);
                PurchaseQueryRequest purchaseQueryRequest = new PurchaseQueryRequest()
                {
                    TransacctionId = data.TransactionId,
                    PosID = configData.Caja,
                    SystemId = configData.Empresa
                };
                purchaseQueryResponse = service.processFinancialPurchaseQuery(purchaseQueryRequest);
                switch (purchaseQueryResponse.ResponseCode)
                {
                    case 0:
                        isTransactionEnded = true;
                        break;
                    case 11:
                        throw new CreditValidationException(Messages.Transaction_TiempoDeEsperaAgotado);
                    case 999:
                        // The cancel reuses purchaseRequest stored when ReadCard opened the
                        // purchase.
                        CancelTransaction(data.TransactionId, configData, purchaseRequest);
                        throw new CreditValidationException(Messages.Transaction_ErrorAlProcesar);
                    case 12:
                    case 10:
                        break;
                    default:
                        i++;
                        break;
                }

                if (i == 4)
                    throw new CreditValidationException(StringUtils.FormatString("Time Out. Response Code {0}", purchaseQueryResponse.ResponseCode));
            }

            // After code 0, the POS code decides the outcome. These codes return the response, the
            // known refusals below map to specific messages, and anything else throws with both
            // codes, e.g. 'Error en la transacción Code: 0|| XX'.
            var TSocketResponseCodes = new[] { "00", "08", "10", "11", "85" };

            // This list differs from CheckPosResponseCode. '85' returns here, but RealizarVenta
            // approves only codes in that other list. 'OF', 'Y1' and 'Y2' reach the default error
            // here before RealizarVenta sees them.
            if (TSocketResponseCodes.Contains(purchaseQueryResponse.PosResponseCode))
                return purchaseQueryResponse;


            switch (purchaseQueryResponse.PosResponseCode)
            {
                case "CT":
                    throw new CreditValidationException(Messages.Transaction_CanceladaPorUsuario);
                case "EI":
                    throw new CreditValidationException(Messages.Transaction_ErrorDatosPinPad);
                case "TO":
                    throw new CreditValidationException(Messages.Transaction_TiempoDeEsperaAgotado);
                case "51":
                    throw new CreditValidationException(Messages.Transaction_SaldoInsuficiente);
                case "53":
                    throw new CreditValidationException(Messages.Transaction_CuentaInexistente);
                case "05":
                    throw new CreditValidationException(Messages.Transaction_SaldoInsuficiente);
                case "14":
                    throw new CreditValidationException(Messages.Transaction_CuentaInexistente);
                default:
                    throw new CreditValidationException("Error en la transacción Code: " + purchaseQueryResponse.ResponseCode.ToString() + "|| " + purchaseQueryResponse.PosResponseCode.ToString());
            }
        }

        /// <summary>
        /// Polls up to ten times, 1500 ms apart, for response code 10 before the card-read stage.
        /// Code 12 at this point cancels the purchase and throws EstadoInvalido, and 999 throws. If
        /// ten polls pass without code 10, the transaction is cancelled but no exception follows,
        /// so the worker moves on to ReadCardTransaction.
        /// </summary>
        private void CheckTransactionState(PurchaseResponse purchaseResponse, PurchaseRefundResponse purchaseRefundResponse, bool esAnulacion)
        {
            PurchaseQueryResponse purchaseQueryResponse = new PurchaseQueryResponse();
            PurchaseQueryRequest purchaseQueryRequest;
            if (esAnulacion)
            {
                purchaseQueryRequest = new PurchaseQueryRequest()
                {
                    TransacctionId = purchaseRefundResponse.TransacctionId,
                    PosID = configData.Caja,
                    SystemId = configData.Empresa
                };
            }
            else
            {
                purchaseQueryRequest = new PurchaseQueryRequest()
                {
                    TransacctionId = purchaseResponse.TransacctionId,
                    PosID = configData.Caja,
                    SystemId = configData.Empresa
                };
            }

            bool checkComplete = false;
            int i = 0;
            while (!checkComplete && i != 10)
            {
                Thread.Sleep(1500);
                purchaseQueryResponse = service.processFinancialPurchaseQuery(purchaseQueryRequest);
                if (purchaseQueryResponse.ResponseCode == 12)
                {
                    CancelTransaction(purchaseResponse.TransacctionId, configData, purchaseRequest);
                    throw new CreditValidationException(Messages.Transaction_EstadoInvalido);
                }
                if (purchaseQueryResponse.ResponseCode == 999)
                    throw new CreditValidationException(Messages.Transaction_ErrorAlProcesar);
                if (purchaseQueryResponse.ResponseCode == 10)
                    checkComplete = true;
                i++;
            }

            if (i.Equals(10))
            {
                if (esAnulacion)
                    CancelTransaction(purchaseRefundResponse.TransacctionId, configData, purchaseRequest);
                else
                    CancelTransaction(purchaseResponse.TransacctionId, configData, purchaseRequest);
            }
        }

        /// <summary>
        /// Cancels TransactionId using the terminal and system from config, and the branch, client,
        /// user and timestamp copied from purchaseRequest, so GenerateTransaction must have run
        /// first. A nonzero response raises a plain Exception that replaces whatever the calling
        /// loop was about to throw.
        /// </summary>
        private void CancelTransaction(long TransactionId, CreditValidatorConfig configData, PurchaseRequest purchaseRequest)
        {
            CancelPurchaseRequest cancelPurchaseRequest = new CancelPurchaseRequest()
            {
                TransacctionId = TransactionId,
                PosID = configData.Caja,
                SystemId = configData.Empresa,
                Branch = purchaseRequest.Branch,
                ClientAppId = purchaseRequest.ClientAppId,
                UserId = purchaseRequest.UserId,
                TransactionDateTimeyyyyMMddHHmmssSSS = purchaseRequest.TransactionDateTimeyyyyMMddHHmmssSSS
            };

            CancelPurchaseResponse cancelReponse = service.cancelFinancialPurchase(cancelPurchaseRequest);

            if (cancelReponse.ResponseCode != 0)
            {
                throw new Exception(Messages.Transaction_ErrorAlCancelarTrans);
            }
        }

        /// <summary>
        /// Validates input, runs the sale or the annulment, and writes a log entry in every case,
        /// failures included. NC and ANULACION share RealizarAnulacion. The tuple's second item is
        /// not read here.
        /// </summary>
        public override CreditValidatorResult DoQuery(CreditValidatorParams CreditValidatorParams, bool editable = false)
        {
            string LogMsg = "";
            if (CreditValidatorParams == null)
                throw new ArgumentNullException("CreditValidatorParams");
            if (CreditValidatorParams.MainControl == null)
                throw new ArgumentNullException("CreditValidatorParams.MainControl");

            try
            {
                // Rounded to two decimals for the log only; the operations send the unrounded
                // Monto, converted to cents by GetNumberForGeoITDFormat.
                decimal monto = Math.Round(CreditValidatorParams.Monto, 2);

                // Building this text calls ConvertFromMonedaMilelio and
                // ConvertFromCodTarjetaMilelio, so an unmapped currency or card makes the query
                // fail before any service call.
                LogMsg = Environment.NewLine + StringUtils.FormatString("{0:dd/MM/yyyy HH:mm:ss}: DO QUERY:", DateTime.Now) + Environment.NewLine +
                            "\tParametros:" + Environment.NewLine +
                               "\t\tEditable = " + editable.ToString() + Environment.NewLine +
                               "\t\tOperacion = " + CreditValidatorParams.Operacion.ToString() + Environment.NewLine +
                               "\t\tMonto = " + monto.ToString() + Environment.NewLine +
                               "\t\tMoneda = " + ConvertFromMonedaMilelio(CreditValidatorParams.MileLioMonedaCode) + Environment.NewLine +
                               "\t\tNro Doc Original = " + CreditValidatorParams.NroDocOriginal + Environment.NewLine +
                               "\t\tCuotas = " + CreditValidatorParams.Cuotas.ToString() + Environment.NewLine +
                               "\t\tTarjeta = " + ConvertFromCodTarjetaMilelio(CreditValidatorParams.TarjetaCod);

                CreditValidatorResult creditValidatorResult = null;
                bool online = CreditValidatorParams.Online;

                Tuple<CreditValidatorResult, bool> respuestaVenta = null;
                switch (CreditValidatorParams.Operacion)
                {
                    case CreditValidatorParams.TipoOperacion.VENTA:
                        respuestaVenta = RealizarVenta(CreditValidatorParams, online);
                        break;
                    case CreditValidatorParams.TipoOperacion.NC:
                    case CreditValidatorParams.TipoOperacion.ANULACION:
                        respuestaVenta = RealizarAnulacion(CreditValidatorParams, CreditValidatorParams.Operacion, online);
                        break;
                    default:
                        break;
                }
                creditValidatorResult = respuestaVenta.Item1;

                LogMsg += Environment.NewLine + "\tRetorno:";
                if (creditValidatorResult.Aprobado)
                {
                    LogMsg += Environment.NewLine +
                                "\t\tAprobado = " + creditValidatorResult.Aprobado.ToString() + Environment.NewLine +
                                "\t\tLecturaManual = " + creditValidatorResult.LecturaManual.ToString() + Environment.NewLine +
                                "\t\tAutorizacion = " + creditValidatorResult.NroAutorizacion + Environment.NewLine +
                                "\t\tAutorizacionManual = " + creditValidatorResult.AutorizacionManual.ToString() + Environment.NewLine +
                                "\t\tTarjeta = " + creditValidatorResult.Tarjeta + Environment.NewLine +
                                "\t\tNroTarjeta = " + creditValidatorResult.NroTarjeta + Environment.NewLine +
                                "\t\tTitular " + creditValidatorResult.TitularTarjeta + Environment.NewLine +
                                "\t\tVencimiento = " + creditValidatorResult.VencimientoTarjeta + Environment.NewLine +
                                "\t\tLote = " + creditValidatorResult.Lote + Environment.NewLine +
                                "\t\tTicket = " + creditValidatorResult.NroTicket + Environment.NewLine +
                                "\t\tCodComercio = " + creditValidatorResult.CodComercio + Environment.NewLine +
                                "\t\tIDTerminal = " + creditValidatorResult.IDTerminal + Environment.NewLine +
                                "\t\tOperacion = " + (creditValidatorResult.Operacion == ValidadorFinancieroResult.TipoOperacion.VENTA ? "Venta" : creditValidatorResult.Operacion == ValidadorFinancieroResult.TipoOperacion.CANCELACION ? "Anulación" : "-") + Environment.NewLine +
                                "\t\tDevIVAText = " + creditValidatorResult.DevIVATexto + Environment.NewLine +
                                "\t\tDebito = " + creditValidatorResult.EsDebito.ToString() + Environment.NewLine +
                                "\t\tCuotas = " + creditValidatorResult.Cuotas.ToString() + Environment.NewLine +
                                "\t\tMonto = " + creditValidatorResult.Monto.ToString() + Environment.NewLine +
                                "\t\tCI = " + creditValidatorResult.DocumentoIdentidad + Environment.NewLine +
                                "\t\tNroDocOriginal = " + creditValidatorResult.NroDocOriginal + Environment.NewLine +
                                "\t\tBancoCodigo = " + creditValidatorResult.MileLioBancoCode + Environment.NewLine +
                                "\t\tCodRespuesta = " + creditValidatorResult.CodRespuesta + Environment.NewLine +
                                "\t\tRespuesta = " + creditValidatorResult.Respuesta + Environment.NewLine;

                    // Respuesta already holds the POS response code, so this text follows it
                    // directly, e.g. '00Transaccion Aprobada 123456 Nro Tarjeta ...'.
                    creditValidatorResult.Respuesta += "Transaccion Aprobada " + creditValidatorResult.NroAutorizacion + " Nro Tarjeta " + creditValidatorResult.NroTarjeta;
                    creditValidatorResult.Respuesta += " Cod. Comercio " + creditValidatorResult.CodComercio + " IdTerminal " + creditValidatorResult.IDTerminal;
                }
                else
                {
                    LogMsg += Environment.NewLine +
                              "\t\tAprobado = " + creditValidatorResult.Aprobado.ToString() + Environment.NewLine +
                              "\t\tCodRespuesta = " + creditValidatorResult.CodRespuesta + Environment.NewLine +
                                "\t\tRespuesta = " + creditValidatorResult.Respuesta + Environment.NewLine;
                }


                return creditValidatorResult;
            }
            catch (Exception e)
            {
                // The error and stack trace are added to the log before rethrowing; the finally
                // block writes the log whether or not an error occurred.
                LogMsg += Environment.NewLine + "\tERROR: " + e.Message + Environment.NewLine +
                          "\t\t" + e.StackTrace;
                throw;
            }
            finally
            {
                LogAction(LogMsg);
            }
        }

        /// <summary>
        /// Runs ConfirmPurchaseTransaction and EndPurhaseTransaction on the worker for the
        /// transaction opened by ReadCard, whose id arrives in data.TransactionId. Approval needs a
        /// true dialog, response code 0 and a POS code accepted by CheckPosResponseCode. A true
        /// dialog without those leaves a default, unapproved result. Exceptions on this thread are
        /// rethrown with 'Error Realizar Venta.' joined directly to the message.
        /// </summary>
        private Tuple<CreditValidatorResult, bool> RealizarVenta(CreditValidatorParams data, bool online)
        {
            try
            {
                creditValidatorParams = data;
                // Diálogo Mensajes
                mensaje = new ValidacionFinancieraPopup();
                // Background Worker
                _backgroundWorker = new BackgroundWorker();
                _backgroundWorker.WorkerReportsProgress = true;
                _backgroundWorker.DoWork += _backgroundWorker_DoWorkVenta;
                _backgroundWorker.ProgressChanged += _backgroundWorker_ProgressChanged;
                _backgroundWorker.RunWorkerCompleted += _backgroundWorker_RunWorkerCompleted;
                _backgroundWorker.RunWorkerAsync();

                CreditValidatorResult respuesta = new CreditValidatorResult();

                if (mensaje.ShowDialog().Value)
                {
                    if (purchaseQueryResponse.ResponseCode == 0 && CheckPosResponseCode(purchaseQueryResponse.PosResponseCode))
                    {
                        // Aprueba
                        respuesta.Aprobado = true;
                        respuesta.NroAutorizacion = purchaseQueryResponse.AuthorizationCode;
                        respuesta.NroTicket = purchaseQueryResponse.Ticket;
                        respuesta.CodRespuesta = purchaseQueryResponse.ResponseCode.ToString();
                        respuesta.Lote = purchaseQueryResponse.Batch;
                        respuesta.TitularTarjeta = purchaseQueryResponse.Ci;
                        respuesta.Respuesta = purchaseQueryResponse.PosResponseCode;

                        //Lo que no parece relevante mapear
                        respuesta.AutorizacionManual = !data.Online;
                        // The configured branch code is reported as the merchant code.
                        respuesta.CodComercio = configData.Sucursal;
                        respuesta.Cuotas = data.Cuotas;
                        respuesta.DevIVATexto = "";
                        respuesta.DocumentoIdentidad = "";
                        respuesta.EsDebito = data.EsDebito;
                        respuesta.MileLioMonedaCode = data.MileLioMonedaCode;
                        respuesta.MileLioTarjetaCode = data.TarjetaCod;
                        respuesta.LecturaManual = false;
                        respuesta.Monto = data.Monto;
                        respuesta.NroTarjeta = purchaseQueryResponse.CardNumber;
                    }
                }
                else
                {
                    respuesta.Aprobado = false;
                    respuesta.Respuesta = mensajeErrorWorker;
                }
                return new Tuple<CreditValidatorResult, bool>(respuesta, !respuesta.Aprobado);
            }
            catch (Exception exx)
            {
                throw new Exception("Error Realizar Venta." + exx.Message);
            }
        }

        /// <summary>
        /// Shared by the sale and the same-day void; the refund path instead requires exactly '00'.
        /// </summary>
        private bool CheckPosResponseCode(string posResponseCode)
        {
            List<string> TSocketResponseCodes = new List<string>() { "00", "08", "10", "11", "OF", "Y1", "Y2" };
            return TSocketResponseCodes.Contains(posResponseCode);
        }

        /// <summary>
        /// Chooses the flow from the original document date alone: a document dated today is voided
        /// by ticket, and any other date goes through a refund (see CheckCierreLote).
        /// </summary>
        private Tuple<CreditValidatorResult, bool> RealizarAnulacion(CreditValidatorParams data, CreditValidatorParams.TipoOperacion tipoOperacion, bool online)
        {
            if (service == null)
                service = new POSInterfaceServiceClient();
            bool isDevCierreDeLote = CheckCierreLote(data);
            if (isDevCierreDeLote)
                return RealizarDevolucionPorCierreDeLote(data, service);
            else
                return RealizarAnulacion(data, service);

        }

        /// <summary>
        /// Same-day void run by _backgroundWorker_DoWorkDevolucion. Approval needs a true dialog,
        /// code 0 and a POS code in CheckPosResponseCode's list.
        /// </summary>
        private Tuple<CreditValidatorResult, bool> RealizarAnulacion(CreditValidatorParams data, IPOSInterfaceService service)
        {
            creditValidatorParams = data;
            // Diálogo Mensajes
            mensaje = new ValidacionFinancieraPopup();
            // Background Worker
            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.WorkerReportsProgress = true;
            _backgroundWorker.DoWork += _backgroundWorker_DoWorkDevolucion;
            _backgroundWorker.ProgressChanged += _backgroundWorker_ProgressChanged;
            _backgroundWorker.RunWorkerCompleted += _backgroundWorker_RunWorkerCompleted;
            _backgroundWorker.RunWorkerAsync();

            CreditValidatorResult respuesta = new CreditValidatorResult();

            bool? returnWindowDialog = mensaje.ShowDialog();
            // Short-circuit order keeps purchaseQueryResponse from being read when the dialog
            // returned false.
            if (returnWindowDialog == true && purchaseQueryResponse.ResponseCode == 0 && CheckPosResponseCode(purchaseQueryResponse.PosResponseCode))
            {
                // Aprueba
                respuesta.Aprobado = true;
                respuesta.NroAutorizacion = purchaseQueryResponse.AuthorizationCode;
                respuesta.NroTicket = purchaseQueryResponse.Ticket;
                respuesta.CodRespuesta = purchaseQueryResponse.ResponseCode.ToString();
                respuesta.TitularTarjeta = purchaseQueryResponse.Ci;
                respuesta.Respuesta = purchaseQueryResponse.PosResponseCode;

                //Lo que no parece relevante mapear
                respuesta.AutorizacionManual = !data.Online;
                respuesta.CodComercio = configData.Sucursal;
                respuesta.Cuotas = data.Cuotas;
                respuesta.DevIVATexto = "";
                respuesta.DocumentoIdentidad = "";
                respuesta.EsDebito = data.EsDebito;
                respuesta.MileLioMonedaCode = data.MileLioMonedaCode;
                respuesta.MileLioTarjetaCode = data.TarjetaCod;
                respuesta.LecturaManual = false;
                respuesta.Monto = data.Monto;
                respuesta.NroTarjeta = purchaseQueryResponse.CardNumber;
                respuesta.Lote = purchaseQueryResponse.Batch;

            }
            else
            {
                respuesta.Aprobado = false;
                respuesta.Respuesta = mensajeErrorWorker;
            }

            return new Tuple<CreditValidatorResult, bool>(respuesta, !respuesta.Aprobado);
        }

        /// <summary>
        /// Refund of a transaction from another day, run by
        /// _backgroundWorker_DoWorkDevolucionPorCierreDeLote. Approval here requires the POS code
        /// to be exactly '00', stricter than the void and sale paths.
        /// </summary>
        private Tuple<CreditValidatorResult, bool> RealizarDevolucionPorCierreDeLote(CreditValidatorParams data, IPOSInterfaceService service)
        {
            creditValidatorParams = data;
            // Diálogo Mensajes
            mensaje = new ValidacionFinancieraPopup();
            // Background Worker
            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.WorkerReportsProgress = true;
            _backgroundWorker.DoWork += _backgroundWorker_DoWorkDevolucionPorCierreDeLote;
            _backgroundWorker.ProgressChanged += _backgroundWorker_ProgressChanged;
            _backgroundWorker.RunWorkerCompleted += _backgroundWorker_RunWorkerCompleted;
            _backgroundWorker.RunWorkerAsync();

            bool? returnWindowDialog = mensaje.ShowDialog();
            CreditValidatorResult respuesta = new CreditValidatorResult();

            if (returnWindowDialog == true && purchaseQueryResponse.ResponseCode.Equals(0) && purchaseQueryResponse.PosResponseCode.Equals("00"))
            {
                // Aprueba
                respuesta.Aprobado = true;
                respuesta.NroAutorizacion = purchaseQueryResponse.AuthorizationCode;
                respuesta.NroTicket = purchaseQueryResponse.Ticket;
                respuesta.CodRespuesta = purchaseQueryResponse.ResponseCode.ToString();
                respuesta.TitularTarjeta = purchaseQueryResponse.Ci;
                respuesta.Respuesta = purchaseQueryResponse.PosResponseCode;

                //Lo que no parece relevante mapear
                respuesta.AutorizacionManual = !data.Online;
                respuesta.CodComercio = configData.Sucursal;
                respuesta.Cuotas = data.Cuotas;
                respuesta.DevIVATexto = "";
                respuesta.DocumentoIdentidad = "";
                respuesta.EsDebito = data.EsDebito;
                respuesta.MileLioMonedaCode = data.MileLioMonedaCode;
                respuesta.MileLioTarjetaCode = data.TarjetaCod;
                respuesta.LecturaManual = false;
                respuesta.Monto = data.Monto;
                respuesta.NroTarjeta = purchaseQueryResponse.CardNumber;
                respuesta.Lote = purchaseQueryResponse.Batch;
            }
            else
            {
                respuesta.Aprobado = false;
                respuesta.Respuesta = mensajeErrorWorker;
            }

            return new Tuple<CreditValidatorResult, bool>(respuesta, !respuesta.Aprobado);
        }

        /// <summary>
        /// Returns false only when FechaDocOriginal falls on today's date, ignoring the time. A
        /// document from yesterday, or from any other day including a later one, returns true and
        /// selects the refund path.
        /// </summary>
        private bool CheckCierreLote(CreditValidatorParams data)
        {
            if (data.FechaDocOriginal.Date.CompareTo(DateTime.Now.Date) == 0)
                return false;

            return true;
        }

        /// <summary>
        /// Returns true without contacting the service; the sale is confirmed inside DoQuery's
        /// worker instead.
        /// </summary>
        public override Boolean ConfirmTransaction(string documentNumber, CreditValidatorResult queryResult)
        {
            return true;
        }

        /// <summary>
        /// Serializes one acquirer's first close as
        /// 'total::posId::acquirerCode::batch::closeDate::' followed by UnparsedTransactions. A
        /// close without totals yields an empty string, which the caller skips.
        /// </summary>
        private string GenerateUnparsedBatchData(Acquirer qCloseTrans, string posId)
        {
            string unparsedBatchData = "";
            AcquirerClose acqClose = qCloseTrans.AcquirersClose[0];
            string unparsedBatchTotal = "";

            if (acqClose.CloseTotals.Count() == 0)
            {
                return "";
            }

            if (acqClose.CloseTotals.Count() > 0)
            {
                // When all totals share one currency, the prefix is '$ ' for '858' and 'US$'
                // otherwise; e.g. 100 and 50 in '858' give '$ 150'. With mixed currencies the
                // total is '$' plus the '858' sum, followed by 'US$' plus the sum of all other
                // totals, e.g. '$100US$20'.
                if (!acqClose.CloseTotals.ToList().Exists(x => x.Currency != acqClose.CloseTotals[0].Currency))
                {
                    string moneda;
                    moneda = acqClose.CloseTotals[0].Currency == "858" ? "$ " : "US$";
                    unparsedBatchTotal = moneda + acqClose.CloseTotals.ToList().Sum(x => x.TotalAmount).ToString(); //mismo tipo de moneda;
                }
                else
                {
                    //distinta moneda
                    unparsedBatchTotal = "$" + acqClose.CloseTotals.ToList().Where(x => x.Currency == "858").Sum(x => x.TotalAmount).ToString();
                    unparsedBatchTotal += "US$" + acqClose.CloseTotals.ToList().Where(x => x.Currency != "858").Sum(x => x.TotalAmount).ToString();
                }
                //Total de Lote
            }

            //diario de cierre
            unparsedBatchData = unparsedBatchData + unparsedBatchTotal + "::";
            unparsedBatchData = unparsedBatchData + posId + "::";
            unparsedBatchData = unparsedBatchData + qCloseTrans.AcquirerCode + "::";
            unparsedBatchData = unparsedBatchData + acqClose.Batch + "::";
            unparsedBatchData = unparsedBatchData + acqClose.CloseDate + "::";

            unparsedBatchData += UnparsedTransactions(acqClose.CloseTotals);

            return unparsedBatchData;
        }

        private string UnparsedTransactions(CloseTotal[] closeTotals)
        {
            string unparsedTransaction = "";

            for (int i = 0; i < closeTotals.Length; i++)
            {
                string div = "&&";
                if (i == closeTotals.Length - 1)
                {
                    div = "";
                }
                unparsedTransaction = unparsedTransaction + closeTotals[i].TotalAmount.ToString() + "@@";
                unparsedTransaction = unparsedTransaction + closeTotals[i].TotalTaxRefundAmount.ToString() + "@@";
                unparsedTransaction = unparsedTransaction + closeTotals[i].TransactionsCount.ToString() + "@@";
                unparsedTransaction = unparsedTransaction + closeTotals[i].Issuer + "@@";
                unparsedTransaction += closeTotals[i].Currency;
                unparsedTransaction += div;
            }
            if (closeTotals.Length == 0)
            {
                unparsedTransaction += "---@@";
                unparsedTransaction += "---@@";
                unparsedTransaction += "---@@";
                unparsedTransaction += "---@@";
                unparsedTransaction += "---";
            }
            return unparsedTransaction;
        }

        /// <summary>
        /// Printing is not provided by this validator; callers get NotSupportedException.
        /// </summary>
        public override bool PrintTransaction()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Runs on the UI thread through the synchronization context captured when RunWorkerAsync
        /// was called, so it executes while ShowDialog is processing messages. An error closes the
        /// popup with false and saves the message for the caller; success closes it with true.
        /// Setting DialogResult throws InvalidOperationException if the window is not shown as a
        /// dialog, hence the inner try blocks. The final Close dismisses the popup either way.
        /// </summary>
        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    try
                    {
                        mensaje.DialogResult = false;
                    }
                    catch { }

                    mensajeErrorWorker = e.Error.Message;
                }
                else
                {
                    try
                    {
                        if (mensaje != null)
                        {
                            mensaje.DialogResult = true;
                        }
                    }
                    catch { }
                }
            }
            finally
            {
                mensaje.Close();
            }
        }

        /// <summary>
        /// Maps the worker's progress values to popup texts: 10 creating the transaction, 30 swipe
        /// the card, 60 card read, 90 follow the POS instructions. 100 and any other value change
        /// nothing.
        /// </summary>
        private void _backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            switch (e.ProgressPercentage)
            {
                case 10:
                    mensaje.SetMessage(Messages.ProgressMessage_GenerandoTransaccion);
                    break;
                case 30:
                    mensaje.SetMessage(Messages.ProgressMessage_PasarTarjeta);
                    break;
                case 60:
                    mensaje.SetMessage(Messages.ProgressMessage_TarjetaOK);
                    break;
                case 90:
                    mensaje.SetMessage(Messages.ProgressMessage_IntruccionesPOS);
                    break;
                case 100:
                default:
                    break;
            }
        }

        /// <summary>
        /// Order matters: open the purchase, wait for code 10 in CheckTransactionState, then poll
        /// for code 12 in ReadCardTransaction. Exceptions leave DoWork, and the worker hands them
        /// to the completion handler as e.Error.
        /// </summary>
        private void _backgroundWorker_DoWorkReadCard(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            CreditValidatorParams cParams = (CreditValidatorParams)e.Argument;
            try
            {
                purchaseResponse = new PurchaseResponse();
                purchaseQueryResponse = new PurchaseQueryResponse();

                worker.ReportProgress(10);
                purchaseResponse = new PurchaseResponse();
                purchaseResponse = GenerateTransaction(service, cParams);
                Thread.Sleep(200);
                CheckTransactionState(purchaseResponse, null, false);

                worker.ReportProgress(30);
                purchaseQueryResponse = ReadCardTransaction(purchaseResponse, null, false);

                worker.ReportProgress(60);
                Thread.Sleep(200);

                worker.ReportProgress(100);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Confirms the transaction opened by ReadCard with the sale's final values, then polls it
        /// to completion. The final query result is what RealizarVenta inspects.
        /// </summary>
        private void _backgroundWorker_DoWorkVenta(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker worker = sender as BackgroundWorker;

                ConfirmPurchaseTransaction(creditValidatorParams);

                worker.ReportProgress(90);
                purchaseQueryResponse = EndPurhaseTransaction(creditValidatorParams);

                worker.ReportProgress(100);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Voids the original sale by NroTicketOriginal. Polling happens only when the void returns
        /// 0 and the first query returns 10. It then queries repeatedly, with no delay and no
        /// attempt limit, first until code 12 and then until code 0. Otherwise the worker ends
        /// without error, and the caller judges whatever purchaseQueryResponse holds.
        /// </summary>
        private void _backgroundWorker_DoWorkDevolucion(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            worker.ReportProgress(10);
            Thread.Sleep(300);
            // This local hides the purchaseRequest field, which stays as GenerateTransaction left
            // it.
            PurchaseVoidRequest purchaseRequest = new PurchaseVoidRequest()
            {
                PosID = configData.Caja,
                SystemId = configData.Empresa,
                Branch = configData.Sucursal,
                ClientAppId = NRO_USUARIO,
                UserId = NRO_USUARIO,
                TransactionDateTimeyyyyMMddHHmmssSSS = DateTime.Now.ToString("yyyyMMddHHmmss"),
                TicketNumber = creditValidatorParams.NroTicketOriginal
            };

            PurchaseVoidResponse purchaseResponse = service.processFinancialPurchaseVoidByTicket(purchaseRequest);
            if (purchaseResponse.ResponseCode.Equals(0))
            {
                PurchaseQueryRequest request = new PurchaseQueryRequest()
                {
                    PosID = configData.Caja,
                    SystemId = configData.Empresa,
                    Branch = configData.Sucursal,
                    ClientAppId = NRO_USUARIO,
                    UserId = NRO_USUARIO,
                    TransactionDateTimeyyyyMMddHHmmssSSS = DateTime.Now.ToString("yyyyMMddHHmmss"),
                    TransacctionId = purchaseResponse.TransacctionId
                };

                purchaseQueryResponse = service.processFinancialPurchaseQuery(request);
                if (purchaseQueryResponse.ResponseCode.Equals(10))
                {
                    worker.ReportProgress(30);
                    // Each iteration queries again immediately; the loop ends only when the
                    // service returns 12.
                    while (purchaseQueryResponse.ResponseCode != 12)
                        purchaseQueryResponse = service.processFinancialPurchaseQuery(request);

                    worker.ReportProgress(90);

                    while (purchaseQueryResponse.ResponseCode != 0)
                    {
                        purchaseQueryResponse = service.processFinancialPurchaseQuery(request);
                    }
                    worker.ReportProgress(100);
                }
            }
        }

        /// <summary>
        /// Refunds the original sale by ticket and original date, sending the amount and invoice
        /// total in cents and the mapped currency. If the refund returns 0 and the first query
        /// returns 10, it polls for code 12, then confirms the refund through
        /// ConfirmPurchaseTransaction (the same call a sale uses), then polls until code 0.
        /// </summary>
        private void _backgroundWorker_DoWorkDevolucionPorCierreDeLote(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            worker.ReportProgress(10);
            PurchaseRefundRequest purchaseRequest = new PurchaseRefundRequest()
            {
                PosID = configData.Caja,
                SystemId = configData.Empresa,
                Branch = configData.Sucursal,
                ClientAppId = NRO_USUARIO,
                UserId = NRO_USUARIO,
                TransactionDateTimeyyyyMMddHHmmssSSS = DateTime.Now.ToString("yyyyMMddHHmmss"),
                TicketNumber = creditValidatorParams.NroTicketOriginal,
                OriginalTransactionDateyyMMdd = creditValidatorParams.FechaDocOriginal.ToString("yyMMdd"),
                Plan = NRO_PLAN,
                Amount = GetNumberForGeoITDFormat(creditValidatorParams.Monto),
                Currency = ConvertFromMonedaMilelio(creditValidatorParams.MileLioMonedaCode),
                Quotas = creditValidatorParams.Cuotas,
                TaxRefund = 0, // Anulación por la noche requiere que tenga 0 en TaxRefund (Siempre que sea por control de lote)
                InvoiceAmount = GetNumberForGeoITDFormat(creditValidatorParams.TotalFacturaIVAInc),
                NeedToReadCard = true // false por defecto, por las dudas lo pongo explícitamente
            };
            PurchaseRefundResponse purchaseResponse = service.processFinancialPurchaseRefund(purchaseRequest);
            if (purchaseResponse.ResponseCode.Equals(0))
            {
                PurchaseQueryRequest request = new PurchaseQueryRequest()
                {
                    PosID = configData.Caja,
                    SystemId = configData.Empresa,
                    Branch = configData.Sucursal,
                    ClientAppId = NRO_USUARIO,
                    UserId = NRO_USUARIO,
                    TransactionDateTimeyyyyMMddHHmmssSSS = DateTime.Now.ToString("yyyyMMddHHmmss"),
                    TransacctionId = purchaseResponse.TransacctionId
                };
                purchaseQueryResponse = service.processFinancialPurchaseQuery(request);
                if (purchaseQueryResponse.ResponseCode.Equals(10))
                {
                    worker.ReportProgress(30);

                    // Leer tarjeta: Intentos
                    int counter = 0;
                    // Leer tarjeta: Loop
                    while (purchaseQueryResponse.ResponseCode != 12 && counter != 10)
                    {
                        // At most ten polls, 1500 ms apart. After the tenth, the code continues to
                        // confirmation whatever the last response was.
                        Thread.Sleep(1500);
                        purchaseQueryResponse = service.processFinancialPurchaseQuery(request);
                        counter++;
                    }

                    // The refund's transaction id is copied onto the shared params, so
                    // ConfirmPurchaseTransaction confirms this refund and not the original sale.
                    creditValidatorParams.TransactionId = request.TransacctionId;

                    ConfirmPurchaseTransaction(creditValidatorParams);

                    // Confirm CL: Intentos
                    counter = 0;

                    worker.ReportProgress(90);

                    // Confirm CL: Loop
                    while (purchaseQueryResponse.ResponseCode != 0)
                    {
                        // Polls until code 0, with no delay between queries.
                        purchaseQueryResponse = service.processFinancialPurchaseQuery(request);
                        counter++;
                    }

                    worker.ReportProgress(100);
                }
            }
        }
        /// <summary>
        /// Appends to one file per day, TC_yyyyMMdd.txt, in a GEOITD subfolder of the application's
        /// log folder, creating the folder first if needed. No separator is added, so each message
        /// supplies its own leading newline, as DoQuery's does.
        /// </summary>
        private static void LogAction(string msg)
        {
            //Por si no existe el directorio
            string folder = ApplicationHelper.GetLogsFolder() + @"\GEOITD";
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);

            string fileName = StringUtils.FormatString("TC_{0:yyyyMMdd}.txt", DateTime.Now);
            File.AppendAllText(folder + @"\" + fileName, msg);
        }

        /// <summary>
        /// Reads the first 'SELF_PRINT=' and 'DATE_PICKER=' entries from parametros. The static
        /// flags are reset before parsing, so a call without these entries turns manual close
        /// printing off. SELF_PRINT defaults to true. Example: ['SELF_PRINT=false',
        /// 'DATE_PICKER=true'] sets ManualPrint and DatePickerEnabled to true, and the returned
        /// behaviour allows reprints without automatic self-print.
        /// </summary>
        public static CreditValidatorBehaviour GetCreditValidatorBehaviour(string[] parametros)
        {
            Boolean SelfPrint = true;
            string SelfPrintParam = parametros.FirstOrDefault(x => x.StartsWith("SELF_PRINT="));
            string DatePickerParam = parametros.FirstOrDefault(x => x.StartsWith("DATE_PICKER="));
            ManualPrint = false;
            DatePickerEnabled = false;
            try
            {
                if (SelfPrintParam != null)
                {
                    // Only the prefix is removed. bool.Parse ignores case and surrounding spaces,
                    // so 'SELF_PRINT= True ' parses as true, while any other word raises the
                    // BusinessException below quoting the value.
                    SelfPrint = bool.Parse(SelfPrintParam.Replace("SELF_PRINT=", ""));
                    ManualPrint = !SelfPrint;
                }
                if (DatePickerParam != null)
                {
                    DatePickerEnabled = bool.Parse(DatePickerParam.Replace("DATE_PICKER=", ""));
                }
            }
            catch
            {
                throw new BusinessException(StringUtils.FormatString("Error al leer el parámetro SELF_PRINT. No se puede convertir a bool el paráemtro: {0}", SelfPrintParam.Replace("SELF_PRINT=", "")), ExceptionType.Error);
            }

            CreditValidatorBehaviour behaviour = new CreditValidatorBehaviour
            {
                AllowReprintAnyTransaction = !SelfPrint,
                AutomaticSelfPrintTransactions = SelfPrint,
                HasOwnGUI = false,
                ImplementsReadCard = true,
                RequiresPOSCode = true
            };

            return behaviour;
        }

        #endregion
    }
}
