/*
 * Adapts card sales, voids and refunds to the remote IPOSInterfaceService, and also builds a text
 * summary of batch closes. DoQuery is the entry point: it logs its input and routes a sale to
 * RealizarVenta, and a void or auxiliary operation to RealizarAnulacion, which picks a same-day
 * void or a past-date refund. Each operation runs its service calls on a BackgroundWorker while a
 * modal popup is shown. The caller then reads the shared purchaseQueryResponse and
 * mensajeErrorWorker fields to build the result. Card and currency codes are translated through
 * dictionaries that the constructor fills.
 */
using MileLio.Commons.CreditValidations;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Exceptions.CreditValidation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.CreditValidation.GEOITD.GEOITDReference;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Linq;
using System.IO;
using System.Threading;

namespace MileLio.CreditValidation.GEOITD
{
    /// <summary>
    /// A validator that never reads the card itself, since ReadCard throws. The terminal reads the
    /// card during the purchase. State for the operation in progress lives in instance fields: the
    /// worker thread writes them, and the method that showed the popup reads them after the dialog
    /// returns.
    /// </summary>
    public class GEOITDWrapperSinLectura : CreditValidator
    {
        #region atributos

        /// <summary>
        /// Created lazily as a POSInterfaceServiceClient by DoCloseOfTransactions, RealizarVenta,
        /// RealizarAnulacion and ConfirmPurchaseTransaction. The workers and helpers use it without
        /// a null check, so they rely on one of those methods having created it first.
        /// </summary>
        private IPOSInterfaceService service;
        /// <summary>
        /// Supplies Caja, Empresa and Sucursal, which are copied into every request, and
        /// ListaMapeos, which GenerateMapping reads.
        /// </summary>
        private CreditValidatorConfig configData;
        /// <summary>
        /// Set before each worker starts. The void and refund workers are started without an
        /// argument and read the operation's parameters only from this field.
        /// </summary>
        private CreditValidatorParams creditValidatorParams;

        /// <summary>
        /// Assigned by GenerateTransaction. CancelTransaction copies Branch, ClientAppId, UserId
        /// and the timestamp from the request object passed to it.
        /// </summary>
        private PurchaseRequest purchaseRequest;
        private PurchaseResponse purchaseResponse;
        /// <summary>
        /// The last status returned by the polling query. Worker code writes it, and the Realizar
        /// methods read it after the dialog closes to decide approval. A null value means no query
        /// result has been stored.
        /// </summary>
        private PurchaseQueryResponse purchaseQueryResponse;

        /// <summary>
        /// Static, so it is shared by every instance. Each operation replaces it with a fresh
        /// worker and attaches its handlers to that new object, so handlers never pile up on one
        /// worker.
        /// </summary>
        private static BackgroundWorker _backgroundWorker;
        /// <summary>
        /// Shown modally on the UI thread while the worker runs. _backgroundWorker_ProgressChanged
        /// changes its text, and _backgroundWorker_RunWorkerCompleted sets its DialogResult and
        /// closes it.
        /// </summary>
        private ValidacionFinancieraPopup mensaje;
        /// <summary>
        /// The currency pair of lookup tables. The Key dictionary maps an upper-cased internal code
        /// to an external code, and the Value dictionary maps the other way. GenerateMapping fills
        /// both.
        /// </summary>
        public Dictionary<string, string> MapeoMonedasKey { get; set; }
        public Dictionary<string, string> MapeoMonedasValue { get; set; }
        /// <summary>
        /// The card-type pair of lookup tables, with the same direction convention as the currency
        /// pair. The Key dictionary is used for outgoing requests, and the Value dictionary for
        /// translating codes that the service returns.
        /// </summary>
        public Dictionary<string, string> MapeoTarjetasCreditoValue { get; set; }
        public Dictionary<string, string> MapeoTarjetasCreditoKey { get; set; }
        /// <summary>
        /// Holds the message of the exception that ended the last worker. It becomes
        /// result.Respuesta when an operation is not approved.
        /// </summary>
        private string mensajeErrorWorker = "";
        /// <summary>
        /// The exit flag of the polling loop in ReadCardTransaction. It is reset at the start of
        /// each call and set when the query returns code 12.
        /// </summary>
        private Boolean tarjetaLeidaOKGeoITDOK = false;

        MileLio.Commons.CreditValidations.CreditValidatorResult result;

        /// <summary>
        /// Sent as both ClientAppId and UserId in every purchase, query, void, refund and confirm
        /// request built here.
        /// </summary>
        private const string NRO_USUARIO = "01";
        /// <summary>
        /// Sent as Plan in the purchase, confirm and refund requests.
        /// </summary>
        private const int NRO_PLAN = 0;

        private const string NRO_CAJA = "01";

        /// <summary>
        /// Static, so it applies to all instances. GetCreditValidatorBehaviour sets it to the
        /// inverse of SELF_PRINT, and DoCloseOfTransactions builds batch data only when it is true.
        /// </summary>
        private static bool ManualPrint { get; set; }
        /// <summary>
        /// Static flag set from DATE_PICKER by GetCreditValidatorBehaviour. When it is true,
        /// DoCloseOfTransactions asks the user for a date range before querying.
        /// </summary>
        private static bool DatePickerEnabled { get; set; }
        #endregion

        /// <summary>
        /// The constructor requires a non-blank Sucursal, because that value is sent as Branch and
        /// reported as CodComercio. It then builds the code maps once, so every later conversion
        /// depends on the configuration given here.
        /// </summary>
        public GEOITDWrapperSinLectura(CreditValidatorConfig config) : base(config)
        {
           

            // This check fails before any mapping is built, so a misconfigured branch stops
            // construction entirely.
            if (config.Sucursal.IsNullOrWhiteSpace())
                throw new BusinessException("No está configurado el código de validación T.C. para la Sucursal. (Código Meramente Informativo. Ej: Código de la sucursal). Comuníquese con el administrador del sistema", ExceptionType.Configuración);

            // Must be assigned before GenerateMapping runs, because GenerateMapping reads
            // configData.ListaMapeos.
            configData = config;
            GenerateMapping();
        }

        /// <summary>
        /// Builds the two dictionary pairs from the configured mappings, with both codes trimmed
        /// and upper-cased. For example, an internal card code "vi" mapped to external " 01" stores
        /// Key["VI"]="01" and Value["01"]="VI". A repeated internal code makes Dictionary.Add throw
        /// ArgumentException. A repeated external code is reported as a BusinessException naming
        /// both codes.
        /// </summary>
        protected override void GenerateMapping()
        {
            // The dictionaries are recreated on each call, so entries from a previous run are not
            // kept.
            MapeoMonedasKey = new Dictionary<string, string>();
            MapeoMonedasValue = new Dictionary<string, string>();

            MapeoTarjetasCreditoKey = new Dictionary<string, string>();
            MapeoTarjetasCreditoValue = new Dictionary<string, string>();

            foreach (IMapeoCodigosSistema cod in configData.ListaMapeos)
            {
                string itdcode = cod.CodigoExterno.TrimOrEmpty().ToUpper();
                string ipointcode = cod.CodigoMileLio.TrimOrEmpty().ToUpper();

                // A mapping with a blank internal code is skipped even when its external code is
                // set. A blank external code is still stored, as an empty string.
                if (!ipointcode.IsNullOrWhiteSpace())
                {
                    if (cod.Entidad == MapeCodigosSistemaTipoEntidad.TipoTarjetaCredito)
                    {
                        // The Key entry is added before the duplicate check on the external code.
                        // A repeated internal code therefore fails here, with the standard
                        // Dictionary exception.
                        MapeoTarjetasCreditoKey.Add(ipointcode.ToUpper(), itdcode);

                        // Two card types sharing one external code would make the reverse lookup
                        // ambiguous, so the second one is rejected. The message names the code and
                        // both card types.
                        if (MapeoTarjetasCreditoValue.ContainsKey(itdcode))
                            throw new BusinessException($"El código {itdcode} de la tarjeta {ipointcode} se encuentra repetido con el de {MapeoTarjetasCreditoValue[itdcode]}.", ExceptionType.Información);

                        MapeoTarjetasCreditoValue.Add(itdcode, ipointcode.ToUpper());
                    }

                    // Currencies follow the same two-direction pattern as cards. A mapping of any
                    // other entity type adds nothing.
                    if (cod.Entidad == MapeCodigosSistemaTipoEntidad.Moneda)
                    {
                        MapeoMonedasKey.Add(ipointcode.ToUpper(), itdcode);

                        // Rejects a second currency that uses an external code already taken by
                        // another currency.
                        if (MapeoMonedasValue.ContainsKey(itdcode))
                            throw new BusinessException($"El codigo {itdcode} de la moneda {ipointcode} ya es utilizado para la moneda {MapeoMonedasValue[itdcode]}", ExceptionType.Información);

                        MapeoMonedasValue.Add(itdcode, ipointcode.ToUpper());
                    }
                }
            }
        }

        /// <summary>
        /// Convierto de código IPointmoneda a código GEOITD
        /// </summary>
        /// <param name="MileLioMonedaCode"></param>
        /// <returns></returns>
        private string ConvertFromMonedaMilelio(string MileLioMonedaCode)
        {
            // The input is upper-cased but not trimmed, so the caller must pass the code without
            // surrounding spaces. A null code throws NullReferenceException.
            string monedaCode = MileLioMonedaCode.ToUpper();

            // An unmapped currency raises CreditValidationException. DoQuery calls this while
            // building its log text, so an unmapped currency stops DoQuery before any service
            // call.
            if (MapeoMonedasKey.ContainsKey(monedaCode))
                return MapeoMonedasKey[monedaCode];
            else
                throw new CreditValidationException($"Moneda {MileLioMonedaCode} no definida.");
        }

        /// <summary>
        /// Convierto de código GEOITD a codigo MileLio . En el caso que no encuentre en 
        /// el diccionario creado intenta sacar los 2 primeros
        /// y los 2 ultimos
        /// 
        /// </summary>
        /// <param name="idTarjeta"></param>
        /// <returns></returns>
        protected string ConvertToCodTarjetaMilelio(string idTarjeta)
        {
            // AAAABBBBCCCC
            // AAAA -> Lector magnetico
            // BBBB -> Srv GeoITD(tarjeta)
            // CCCC -> Srv GeoITD(host autorizador)
            string tarj = (int.Parse(idTarjeta)).ToString() ?? "";

            // Cuando leo la tarjeta el host autorizador devuelve un codigo que es 16
            // eso trae inconvenientes para ArmarCodTarjeta, por eso si es 16 se reverenacia a 15
            // Por ende el controller de tarjetaCred tiene el codigo del tipo de tarjeta 15, en este caso.
            if (tarj.Equals("16"))
            {
                // By this point int.Parse has stripped leading zeros, and it throws
                // FormatException on non-numeric input. The value "16" is turned into "15", and
                // idTarjeta is overwritten too. The later fallback steps therefore work on "15",
                // not on the raw input.
                tarj = "15";
                idTarjeta = tarj;
            }

            // The first lookup uses the number without leading zeros. For example, "0005" becomes
            // "5" and matches only if "5" is a mapped external code.
            if (MapeoTarjetasCreditoValue.ContainsKey(tarj))
                return MapeoTarjetasCreditoValue[tarj];
            else
            {
                // The second lookup applies to 4-character input and keeps the last two
                // characters. For example, "1203" parses to "1203", which is not found, and then
                // "03" is tried.
                tarj = idTarjeta.ToUpper();
                if (tarj.Length.Equals(4))
                    tarj = tarj.Substring(2, 2);
                if (MapeoTarjetasCreditoValue.ContainsKey(tarj))
                    return MapeoTarjetasCreditoValue[tarj];
                else
                {
                    // The last lookup uses a 2-character input exactly as given. For example, "07"
                    // fails as "7" in the first lookup, is not 4 characters long, and then matches
                    // here as "07".
                    tarj = idTarjeta.ToUpper();
                    if (tarj.Length.Equals(2))
                        if (MapeoTarjetasCreditoValue.ContainsKey(tarj))
                            return MapeoTarjetasCreditoValue[tarj];
                    // This is reached when none of the three lookups finds the code in
                    // MapeoTarjetasCreditoValue.
                    throw new TarjetaCreditoNotFoundException("Tarjeta Código: " + idTarjeta + "en GeoITD no definida en MileLio");
                }
            }
        }

        /// <summary>
        /// Convierto de código MILELIO tarjeta Credito a GEOITD
        /// </summary>
        /// <param name="codTarjetaMilelio"></param>
        /// <returns></returns>
        protected string ConvertFromCodTarjetaMilelio(string codTarjetaMilelio)
        {
            // Trimmed and upper-cased so the input matches the form in which GenerateMapping
            // stored the keys.
            codTarjetaMilelio = codTarjetaMilelio.TrimOrEmpty().ToUpper();
            // An unmapped card raises TarjetaCreditoNotFoundException. DoQuery's log text and the
            // sale request both call this, so an unmapped card stops DoQuery before any service
            // call.
            if (MapeoTarjetasCreditoKey.ContainsKey(codTarjetaMilelio))
            {
                //Retorno el cod de la tarjeta GEOITD
                string mapped = MapeoTarjetasCreditoKey[codTarjetaMilelio];
                return mapped;
            }
            else
                throw new TarjetaCreditoNotFoundException("Código de Tarjeta:" + codTarjetaMilelio + " en MileLio no definido en GeoITD.");
        }

        /// <summary>
        /// Para la impresora fiscal de GEOITD el monto lo devuelve
        /// concatenando los ultimos 2 numeros al resultado, para esto tomo
        /// dos decimales fijos y luego saco la coma redondeando el número.
        /// </summary>
        /// <param name="amount"></param>
        /// <returns></returns>
        private String GetNumberForGeoITDFormat(decimal amount)
        {
            // Converts the amount to whole hundredths as a digit string. For example, 123.456 ×
            // 100 = 12345.6, which rounds to "12346". Math.Round uses banker's rounding by
            // default, so 0.125 gives 12.5, which rounds to "12". A negative amount keeps its
            // minus sign.
            return (Math.Round((amount * 100), 0).ToString() ?? "");
        }

        /// <summary>
        /// Does nothing. The service client is created on demand by the methods that need it.
        /// </summary>
        protected override void InitComponent(CreditValidatorConfig config)
        {
        }

        protected override void ReleaseComponent()
        {
        }

        /// <summary>
        /// Builds the batch-close text only when ManualPrint is set. It returns "" when the service
        /// reports no acquirers, and throws when none of them has totals. Otherwise it joins one
        /// block per acquirer, each followed by "!!", and adds a fixed trailing marker. For
        /// example, two acquirers give "A!!B!!" followed by the marker.
        /// </summary>
        public override string DoCloseOfTransactions()
        {
            if (ManualPrint)
            {
                string startDate = "";
                string endDate = "";

                // The optional date range comes from a modal DatePicker window. Without it, both
                // ends of the range are sent empty.
                if (DatePickerEnabled)
                {
                        System.Windows.Window datePicker = new System.Windows.Window();
                        var datePickerpage = new DatePicker();
                        datePicker.Content = datePickerpage;

                        datePicker.Cursor = System.Windows.Input.Cursors.Arrow;
                        // The cursor is forced to the arrow while the dialog is open and reset to
                        // null afterwards, so the application's normal cursor handling comes back.
                        System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;

                        datePicker.ForceCursor = true;
                        datePicker.Width = 370;
                        datePicker.Height = 150;

                        // ShowDialog blocks until the user closes the window, so StartDate and
                        // EndDate are read only after the user has picked them.
                        datePicker.ShowDialog();

                        System.Windows.Input.Mouse.OverrideCursor = null;

                    // An unset date (default(DateTime)) becomes "", which leaves that end of the
                    // range open. A set date is sent as 14 digits in the form yyyyMMddHHmmss.
                    startDate = datePickerpage.StartDate != default(DateTime) ? datePickerpage.StartDate.ToString("yyyyMMddHHmmss") : "";
                    endDate = datePickerpage.EndDate != default(DateTime) ? datePickerpage.EndDate.ToString("yyyyMMddHHmmss") : "";
                }


                // Asks for only the most recent close (LastNCloseReg = 1) of this terminal,
                // limited by the optional dates.
                QueryLastNCloseRequest qCloseTransReq = new QueryLastNCloseRequest
                {
                    TerminalNum = configData.Caja,//Geo no tiene usuario configurado
                    SystemId = configData.Empresa,
                    LastNCloseReg = 1,
                    FromDateyyyyMMddHHmmss = startDate,
                    ToDateyyyyMMddHHmmss = endDate
                };

                if (service == null)
                    service = new POSInterfaceServiceClient();

                QueryLastNCloseResponse qCloseTransResp = service.processQueryLastNClose(qCloseTransReq);

                // A null acquirer list is treated as nothing to print, and the method returns an
                // empty string.
                if (qCloseTransResp.Acquirers == null)
                {
                    return "";
                }
                else
                {
                    // Looks only at the first AcquirersClose entry of each acquirer. At least one
                    // acquirer must have some totals, or an informational BusinessException is
                    // raised.
                    if (!qCloseTransResp.Acquirers.ToList().Any(x => x.AcquirersClose[0].CloseTotals.Length > 0))
                    {
                        throw new BusinessException("No se encontraron Cierres de Lote para imprimir", ExceptionType.Información);
                    }
                    else
                    {
                        var totalStr = "";
                        foreach (var qCloseTrans in qCloseTransResp.Acquirers)
                        {
                            // Each acquirer block has the form
                            // "sum::pos::acquirer::batch::date::transactions";
                            // GenerateUnparsedBatchData shows the exact format.
                            var cierreXAdquirente = GenerateUnparsedBatchData(qCloseTrans, configData.Caja);
                            totalStr += cierreXAdquirente;
                            if (cierreXAdquirente != "")
                            {
                                totalStr += "!!";
                            }
                        }
                        // The marker is appended after the last separator, so the result always
                        // ends with it, even though every block is also followed by "!!".
                        totalStr += "GEOITDUNPARSEDDATA";
                        return totalStr;
                    }
                }
            }
            else
            {
                // With self-printing configured, the close has to be done on the terminal, so this
                // always throws.
                throw new BusinessException("Realice el cierre de lote desde la terminal", ExceptionType.Información);
            }
        }

        public override CreditValidatorResult ReadCard(CreditValidatorParams param)
        {
            // Matches ImplementsReadCard = false in GetCreditValidatorBehaviour. Card reading
            // happens on the terminal during the purchase.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Por documentación de GeoITD 
        /// Codigo de respuesta en la terminal no es estandar
        /// </summary>
        /// <param name="posResponseCode"></param>
        /// <returns></returns>
        private bool CheckPosResponseCode(string posResponseCode)
        {
            // Used by RealizarVenta and by the same-day void to accept a result. This list also
            // contains "OF", "Y1" and "Y2", which the lists in EndPurhaseTransaction and
            // _backgroundWorker_DoWorkVenta do not. The refund path accepts only "00".
            var accepted_response_codes = new List<string>() { "00", "08", "10", "11", "OF", "Y1", "Y2", "85" };
            return accepted_response_codes.Contains(posResponseCode);
        }

        /// <summary>
        /// Sends a fixed purchase: currency code 858, one installment, TaxRefound 1, and the same
        /// amount as Amount and InvoiceAmount, in hundredths. The request is kept in the
        /// purchaseRequest field, so CancelTransaction can reuse its branch, user and timestamp.
        /// </summary>
        private PurchaseResponse GenerateTransaction(IPOSInterfaceService service, CreditValidatorParams cParams)
        {

            string ITDMonedaCode = "858";
            decimal newMonto = (cParams.Monto);

            purchaseRequest = new PurchaseRequest
            {
                PosID = configData.Caja,
                SystemId = configData.Empresa,
                Branch = configData.Sucursal,
                ClientAppId = NRO_USUARIO,
                UserId = NRO_USUARIO,
                TransactionDateTimeyyyyMMddHHmmssSSS = DateTime.Now.ToString("yyyyMMddHHmmss"),
                Plan = NRO_PLAN,
                Amount = GetNumberForGeoITDFormat(newMonto),
                Quotas = 1,
                Currency = ITDMonedaCode,
                TaxRefound = 1,
                InvoiceAmount = GetNumberForGeoITDFormat(newMonto),
                NeedToReadCard = true
            };

            // The returned TransacctionId is what CheckTransactionState and ReadCardTransaction
            // poll on.
            return service.processFinancialPurchase(purchaseRequest);
        }

        /// <summary>
        /// Polls the query every 1500 ms, up to 10 times, until the status is 12. Status 999 throws
        /// immediately. If the limit is reached, the transaction is cancelled and a
        /// BusinessException gives the elapsed seconds. The esAnulacion flag decides whether the id
        /// comes from the purchase response or the refund response.
        /// </summary>
        PurchaseQueryResponse ReadCardTransaction(PurchaseResponse purchaseResponse, PurchaseRefundResponse purchaseRefundResponse, Boolean esAnulacion)
        {
            PurchaseQueryRequest purchaseQueryResquest;
            if (esAnulacion)
                purchaseQueryResquest = new PurchaseQueryRequest { TransacctionId = purchaseRefundResponse.TransacctionId, PosID = configData.Caja, SystemId = configData.Empresa };
            else
                purchaseQueryResquest = new PurchaseQueryRequest { TransacctionId = purchaseResponse.TransacctionId, PosID = configData.Caja, SystemId = configData.Empresa };
            // Replaced by the first query result, because the loop always runs at least once.
            PurchaseQueryResponse purchaseQueryResponse = new PurchaseQueryResponse();

            int cantVecesConsultado = 0;
            int paso = 1500;
            tarjetaLeidaOKGeoITDOK = false;
            int maxVecesAConsultar = 10;
            // The loop sleeps before every query, including the first one, so the service has time
            // to move the transaction forward.
            while (!tarjetaLeidaOKGeoITDOK && cantVecesConsultado != maxVecesAConsultar)
            {
                //Una como un segundo entre conexiones
                Thread.Sleep(paso);
                purchaseQueryResponse = service.processFinancialPurchaseQuery(purchaseQueryResquest);
                // Status 999 ends the wait at once with a processing error, without cancelling.
                if (purchaseQueryResponse.ResponseCode == 999)
                    throw new CreditValidationException(Messages.Transaction_ErrorAlProcesar);
                if (purchaseQueryResponse.ResponseCode == 12)//Si esta lista la transacción casi listo
                {
                    tarjetaLeidaOKGeoITDOK = true;
                }
                cantVecesConsultado++;
            }

            // The counter equals the maximum only after the 10th poll. The transaction is
            // cancelled on the service before the timeout is reported.
            if (cantVecesConsultado == maxVecesAConsultar)
            {
                if (esAnulacion)
                    CancelTransaction(purchaseRefundResponse.TransacctionId, configData, purchaseRequest);
                else
                    CancelTransaction(purchaseResponse.TransacctionId, configData, purchaseRequest);
                // Worked example: 10 polls × 1500 ms = 15000 ms, and 15000 / 1000 = 15, so the
                // message shows "(15s.)".
                throw new BusinessException(StringUtils.FormatString("Se ha superado el tiempo de espera para Leer la Tarjeta ({0}s.)", (cantVecesConsultado * paso) / 1000), ExceptionType.Información);
            }

            return purchaseQueryResponse;
        }

        /// <summary>
        /// Confirms the transaction whose id the caller stored in data.TransactionId. Amounts are
        /// sent in hundredths, and TaxRefound is 0 when the invoice carries a RUT and 1 otherwise.
        /// InvoiceNumber keeps only digits, so "A-001234" becomes "001234". The currency must be
        /// mapped, or ConvertFromMonedaMilelio throws.
        /// </summary>
        private void ConfirmPurchaseTransaction(CreditValidatorParams data)
        {
            if (service == null)
                service = new POSInterfaceServiceClient();

            ConfirmPurchaseRequest newConfirmPurchaseRequest = new ConfirmPurchaseRequest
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
                Currency = ConvertFromMonedaMilelio(data.MileLioMonedaCode),
                TaxRefound = data.FacturaTieneRUT ? 0 : 1,
                InvoiceAmount = GetNumberForGeoITDFormat(data.TotalFacturaIVAInc),
                InvoiceNumber = Regex.Replace(data.NroDGI, @"\D", "")
            };

            ConfirmPurchaseResponse confirmPurchaseResponse = service.processConfirmFinancialPurchase(newConfirmPurchaseRequest);

            // Any non-zero response code raises a plain Exception. In the refund worker, this ends
            // the operation through e.Error.
            if (confirmPurchaseResponse.ResponseCode != 0)
                throw new Exception(Messages.Transaction_TiempoDeEsperaAgotado);
        }


        /* Manejo de los respones codes del procesado */
        private PurchaseQueryResponse EndPurhaseTransaction(CreditValidatorParams data)
        {
            PurchaseQueryResponse purchaseQueryResponse = new PurchaseQueryResponse();

            Boolean finProcesado = false;
            int cant_intentos = 0;

            while (!finProcesado)
            {
                Thread.Sleep(1500);

                PurchaseQueryRequest newPurchaseRequest = new PurchaseQueryRequest
                {
                    TransacctionId = data.TransactionId,
                    PosID = configData.Caja, 
                    SystemId = configData.Empresa
                };

                purchaseQueryResponse = service.processFinancialPurchaseQuery(newPurchaseRequest);

                switch (purchaseQueryResponse.ResponseCode)
                {
                    case 0:
                        finProcesado = true;
                        break;
                    case 11:
                        throw new CreditValidationException(Messages.Transaction_TiempoDeEsperaAgotado);
                    case 999:
                        CancelTransaction(data.TransactionId, configData, purchaseRequest);
                        throw new CreditValidationException(Messages.Transaction_ErrorAlProcesar);
                    case 10://La transacción se esta iniciando
                    case 12://Esperando que lean la tarjeta
                        break;
                    default:
                        cant_intentos++;
                        break;
                }
                // Worked example: the statuses 5, 10, 7, 3, 9 count 5, 7, 3 and 9, and the 10 is
                // ignored. The counter reaches 4 on the fifth poll, so the timeout is thrown
                // there, with 9 as the reported code.
                if (cant_intentos == 4)
                    throw new CreditValidationException(StringUtils.FormatString("Time Out. Response Code {0}", purchaseQueryResponse.ResponseCode));
            }

            //Si el codigo de respuesta de la pos es satisfactorio lo retorno si no doy una excepcion.
            var acceptedCodes = new string[] { "00", "08", "10", "11", "85" };
            // Only these terminal codes return the response. Any other code becomes a
            // CreditValidationException, through the switch below.
            if (acceptedCodes.Contains(purchaseQueryResponse.PosResponseCode))
            {
                return purchaseQueryResponse;
            }
            else
            {
                //Si no fue satisfactorio según los codigos que enviamos arriba, FIJARSE bv devuelve lo que no es estándar
                //tiro una excepción.
                switch (purchaseQueryResponse.PosResponseCode)
                {
                    // Known codes map to specific messages. "51" and "05" share one message, and
                    // "53" and "14" share another. An unknown code reports both the status and the
                    // terminal code.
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
                        throw new CreditValidationException("Error en la transacción Code: " + purchaseQueryResponse.ResponseCode + "|| " + purchaseQueryResponse.PosResponseCode);
                }
            }
        }

        /// <summary>
        /// Según documentación
        /// Si la lectura de la tarjeta fue correcta a este metodo se ingresa con estado 10 (pagar/procesar)
        /// A veces el processFinancialQuery da respuesta intercambiada por ende con el tiempo de sleep
        /// podemos asegurarnos de que se quede esperando al procesado correcto.
        /// 
        /// Aquí lo que hago es asegurarme que a veces que no llegue al estado 10 infinitamente ya que 
        /// LO PUEDE CAUSAR EL QUERY (no se sabe) . Hago hasta 10 request pendientes con un sleep de 1500
        /// </summary>
        /// <param name="purchaseResponse"></param>
        /// <param name="purchaseRefundResponse"></param>
        /// <param name="esAnulacion"></param>
        private void CheckTransactionState(PurchaseResponse purchaseResponse, PurchaseRefundResponse purchaseRefundResponse, bool esAnulacion)
        {
            PurchaseQueryResponse purchaseQueryResponse = new PurchaseQueryResponse();
            PurchaseQueryRequest purchaseQueryResquest;
            if (esAnulacion)
            {
                purchaseQueryResquest = new PurchaseQueryRequest
                {

                    TransacctionId = purchaseRefundResponse.TransacctionId,
                    PosID = configData.Caja,
                    SystemId = configData.Empresa
                };
            }
            else
            {
                purchaseQueryResquest = new PurchaseQueryRequest
                {

                    TransacctionId = purchaseResponse.TransacctionId,
                    PosID = configData.Caja,
                    SystemId = configData.Empresa
                };
            }
            Boolean finProcesado = false;
            int cant_intentos = 0;

            // Worked example: at most 10 polls × 1500 ms = 15 s before the limit cancels the
            // transaction.
            while (!finProcesado && cant_intentos != 10)
            {
                Thread.Sleep(1500);

                purchaseQueryResponse = service.processFinancialPurchaseQuery(purchaseQueryResquest);
                if (purchaseQueryResponse.ResponseCode == 12)//Esta esperando leer la tarjeta
                {
                    // The cancel here uses purchaseResponse.TransacctionId, whatever the value of
                    // esAnulacion.
                    CancelTransaction(purchaseResponse.TransacctionId, configData, purchaseRequest);
                    throw new CreditValidationException(Messages.Transaction_EstadoInvalido);
                }

                if (purchaseQueryResponse.ResponseCode == 999)
                    throw new CreditValidationException(Messages.Transaction_ErrorAlProcesar);

                if (purchaseQueryResponse.ResponseCode == 10)
                    finProcesado = true;
                cant_intentos++;
            }

            // Reaching the limit cancels the transaction but throws nothing. The caller goes on,
            // and only later polling shows the cancelled state.
            if (cant_intentos.Equals(10))
            {
                if (esAnulacion)
                    CancelTransaction(purchaseRefundResponse.TransacctionId, configData, purchaseRequest);
                else
                    CancelTransaction(purchaseResponse.TransacctionId, configData, purchaseRequest);
            }
        }

        /// <summary>
        /// Cancels a transaction by id. Caja and Empresa come from the configuration, and Branch,
        /// ClientAppId, UserId and the timestamp are copied from purchaseRequest, which therefore
        /// must not be null. Any non-zero response code raises a plain Exception.
        /// </summary>
        private void CancelTransaction(long TransactionId, CreditValidatorConfig configData, PurchaseRequest purchaseRequest)
        {
            CancelPurchaseRequest cancelPurchaseRequest = new CancelPurchaseRequest
            {

                TransacctionId = TransactionId,
                PosID = configData.Caja,
                SystemId = configData.Empresa,
                Branch = purchaseRequest.Branch,
                ClientAppId = purchaseRequest.ClientAppId,
                UserId = purchaseRequest.UserId,
                TransactionDateTimeyyyyMMddHHmmssSSS = purchaseRequest.TransactionDateTimeyyyyMMddHHmmssSSS
            };

            CancelPurchaseResponse cancelPurchaseResponse = service.cancelFinancialPurchase(cancelPurchaseRequest);
            if (cancelPurchaseResponse.ResponseCode != 0)
            {
                throw new System.Exception(Messages.Transaction_ErrorAlCancelarTrans);
            }
        }

        /// <summary>
        /// Reviso que sea de una venta "actual" si lo es se hace anulación común, con el ticket.
        /// Si no es de una "venta actual" es decir, de un lote pasado la realizo con la fecha y el número de lote
        /// ya que necesito la confirmación de la transacción para poder ejecutar correctamente una 
        /// devolución.
        /// </summary>
        /// <param name="CreditValidatorParams"></param>
        /// <param name="editable"></param>
        /// <returns></returns>
        public override CreditValidatorResult DoQuery(CreditValidatorParams CreditValidatorParams, bool editable = false)
        {
            string log_info = "";

            #region Validaciones

            // Both arguments are checked before anything else, so these ArgumentNullExceptions are
            // thrown outside the try and are not logged.
            if (CreditValidatorParams == null)
                throw new ArgumentNullException("CreditValidatorParams");

            if (CreditValidatorParams.MainControl == null)
                throw new ArgumentNullException("CreditValidatorParams.MainControl");

            #endregion

            try
            {
                // Rounded to 2 decimals only for the log line. The requests use the unrounded
                // Monto.
                decimal montoParaMostrar = Math.Round(CreditValidatorParams.Monto, 2);

                #region log apt
                // Building this text calls both converters. An unmapped currency or card therefore
                // throws here, before any service call, and the catch below logs it.
                log_info = Environment.NewLine + StringUtils.FormatString("{0:dd/MM/yyyy HH:mm:ss}: DO QUERY:", DateTime.Now) + Environment.NewLine
                    + "\tParametros:" + Environment.NewLine
                    + "\t\tEditable = " + editable.ToString() + Environment.NewLine
                    + "\t\tOperacion = " + CreditValidatorParams.Operacion.ToString() + Environment.NewLine
                    + "\t\tMonto = " + montoParaMostrar.ToString() + Environment.NewLine
                    + "\t\tMoneda = " + ConvertFromMonedaMilelio(CreditValidatorParams.MileLioMonedaCode) + Environment.NewLine
                    + "\t\tNro Doc Original = " + CreditValidatorParams.NroDocOriginal + Environment.NewLine
                    + "\t\tCuotas = " + CreditValidatorParams.Cuotas.ToString() + Environment.NewLine
                    + "\t\tTarjeta = " + ConvertFromCodTarjetaMilelio(CreditValidatorParams.TarjetaCod);
                #endregion

                CreditValidatorResult result = null;
                Boolean online = CreditValidatorParams.Online;
                Tuple<CreditValidatorResult, Boolean> resultTuple = null;
                switch (CreditValidatorParams.Operacion)
                {
                    case CreditValidatorParams.TipoOperacion.Venta:
                        resultTuple = RealizarVenta(CreditValidatorParams, online);
                        break;
                    case CreditValidatorParams.TipoOperacion.Anulacion:
                    case CreditValidatorParams.TipoOperacion.CartaAuxiliar_Mutuo:
                        resultTuple = RealizarAnulacion(CreditValidatorParams, CreditValidatorParams.Operacion, online);
                        break;
                }
                // Only the result is used. Item2, which is true when the result is not approved,
                // is ignored here.
                result = resultTuple.Item1;

                #region log apt
                log_info += Environment.NewLine
                    + "\tRetorno:";

                // An approved result gets a full field dump in the log. A rejected one logs only
                // Aprobado, CodRespuesta and Respuesta.
                if (result.Aprobado)
                {
                    log_info += Environment.NewLine
                        + "\t\tAprobado = " + result.Aprobado.ToString() + Environment.NewLine
                        + "\t\tLecturaManual = " + result.LecturaManual.ToString() + Environment.NewLine
                        + "\t\tAutorizacion = " + result.NroAutorizacion + Environment.NewLine
                        + "\t\tAutorizacionManual = " + result.AutorizacionManual.ToString() + Environment.NewLine
                        + "\t\tTarjeta = " + result.Tarjeta + Environment.NewLine
                        + "\t\tNroTarjeta = " + result.NroTarjeta + Environment.NewLine
                        + "\t\tTitular " + result.TitularTarjeta + Environment.NewLine
                        + "\t\tVencimiento = " + result.VencimientoTarjeta + Environment.NewLine
                        + "\t\tLote = " + result.Lote + Environment.NewLine
                        + "\t\tTicket = " + result.NroTicket + Environment.NewLine
                        + "\t\tCodComercio = " + result.CodComercio + Environment.NewLine
                        + "\t\tIDTerminal = " + result.IDTerminal + Environment.NewLine
                        + "\t\tOperacion = " + (result.Operacion == 0 ? "Venta" : result.Operacion == 1 ? "Anulación" : "-") + Environment.NewLine
                        + "\t\tDevIVAText = " + result.DevIVATexto + Environment.NewLine
                        + "\t\tDebito = " + result.EsDebito.ToString() + Environment.NewLine
                        + "\t\tCuotas = " + result.Cuotas.ToString() + Environment.NewLine
                        + "\t\tMonto = " + result.Monto.ToString() + Environment.NewLine
                        + "\t\tCI = " + result.DocumentoIdentidad + Environment.NewLine
                        + "\t\tNroDocOriginal = " + result.NroDocOriginal + Environment.NewLine
                        + "\t\tBancoCodigo = " + result.MileLioBancoCode + Environment.NewLine
                        + "\t\tCodRespuesta = " + result.CodRespuesta + Environment.NewLine
                        + "\t\tRespuesta = " + result.Respuesta + Environment.NewLine;
                    
                    result.Respuesta = result.Respuesta;
                    // The summary is appended straight after the terminal code that the Realizar
                    // method stored. For example, Respuesta "00" becomes "00Transaccion Aprobada "
                    // followed by the authorization number.
                    result.Respuesta += "Transaccion Aprobada " + result.NroAutorizacion + " Nro Tarjeta " + result.NroTarjeta;
                    result.Respuesta += " Cod. Comercio " + result.CodComercio + " IdTerminal " + result.IDTerminal;
                }
                else
                {
                    log_info += Environment.NewLine
                        + "\t\tAprobado = " + result.Aprobado.ToString() + Environment.NewLine
                        + "\t\tCodRespuesta = " + result.CodRespuesta + Environment.NewLine
                        + "\t\tRespuesta = " + result.Respuesta + Environment.NewLine;
                }
                // The return sits inside try, so the finally block still writes the log before the
                // result reaches the caller.
                return result;
                #endregion
            }
            catch (Exception e)
            {
                // The error and stack trace are appended, and then `throw;` rethrows the original
                // exception unchanged.
                log_info += Environment.NewLine + "\tERROR: " + e.Message + Environment.NewLine + "\t\t" + e.StackTrace;
                throw;
            }
            finally
            {
                // Runs on success, on failure and on early return, so each DoQuery call adds one
                // entry to the daily log.
                LogAction(log_info);
            }
        }

        /// <summary>
        /// Starts the sale worker and blocks on the popup until the worker completes. Approval
        /// requires the dialog result to be true, a stored query response with ResponseCode 0, and
        /// a terminal code accepted by CheckPosResponseCode. Any exception here is rethrown as a
        /// plain Exception whose message has a fixed prefix.
        /// </summary>
        private Tuple<CreditValidatorResult, Boolean> RealizarVenta(CreditValidatorParams data, bool online)
        {
            try
            {
                if (service == null)
                    service = new POSInterfaceServiceClient();

                // Stored for consistency with the other paths. The sale worker itself receives
                // data as its RunWorkerAsync argument.
                creditValidatorParams = data;
                mensaje = new ValidacionFinancieraPopup();
                _backgroundWorker = new BackgroundWorker();
                _backgroundWorker.WorkerReportsProgress = true;

                _backgroundWorker.DoWork += _backgroundWorker_DoWorkVenta;
                _backgroundWorker.ProgressChanged += _backgroundWorker_ProgressChanged;
                _backgroundWorker.RunWorkerCompleted += _backgroundWorker_RunWorkerCompleted;
                // The worker starts before ShowDialog. BackgroundWorker raises ProgressChanged and
                // RunWorkerCompleted on the thread that called RunWorkerAsync when that thread has
                // a synchronization context, so these events run on the UI thread inside the
                // dialog's message loop.
                _backgroundWorker.RunWorkerAsync(data);

                var result = new CreditValidatorResult();
                if (mensaje.ShowDialog().Value)
                {
                    //Si el confirmar finalizo correctamente lo guardo
                    if (purchaseQueryResponse != null && purchaseQueryResponse.ResponseCode == 0 && CheckPosResponseCode(purchaseQueryResponse.PosResponseCode))
                    {
                        // Values the caller needs come from the query response. TitularTarjeta
                        // receives the Ci field, and CodComercio is the configured Sucursal.
                        result.Aprobado = true;
                        result.NroAutorizacion = purchaseQueryResponse.AuthorizationCode;
                        result.NroTicket = purchaseQueryResponse.Ticket;
                        result.CodRespuesta = purchaseQueryResponse.ResponseCode.ToString();
                        result.Lote = purchaseQueryResponse.Batch;
                        result.TitularTarjeta = purchaseQueryResponse.Ci;
                        result.Respuesta = purchaseQueryResponse.PosResponseCode;
                        // A transaction counts as manually authorized exactly when the parameters
                        // say it was not online.
                        result.AutorizacionManual = !data.Online;
                        result.CodComercio = configData.Sucursal;
                        result.Cuotas = data.Cuotas;
                        result.DevIVATexto = "";
                        result.DocumentoIdentidad = "";
                        result.EsDebito = data.EsDebito;
                        result.MileLioMonedaCode = data.MileLioMonedaCode;
                        result.MileLioTarjetaCode = data.TarjetaCod;
                        result.LecturaManual = false;
                        result.Monto = data.Monto;
                        result.NroTarjeta = purchaseQueryResponse.CardNumber;
                    }
                    else
                    {
                        result.Aprobado = false;
                        // The worker's error text comes first. It is followed by either a note
                        // that no query response exists or the last ResponseCode.
                        result.Respuesta = mensajeErrorWorker + (purchaseQueryResponse == null ? "Error de Inicialización de la Interfaz. purchaseQueryResponse=null" : "Response Code " + purchaseQueryResponse.ResponseCode.ToString());
                    }
                }
                else
                {
                    // The dialog result is false only when the completion handler saw a worker
                    // exception, and in that case mensajeErrorWorker holds its message.
                    result.Aprobado = false;
                    result.Respuesta = mensajeErrorWorker;
                }

                // The second item is true when the result is not approved.
                return Tuple.Create(result, !result.Aprobado);
            }
            catch (Exception exp)
            {
                
                // The original exception type is lost; only its message survives, after the fixed
                // prefix.
                throw new Exception("Error Realizar Venta." + exp.Message);
            }
        }

        /// <summary>
        /// Chooses the path by the original document's date. Same-day documents are voided by
        /// ticket, and older ones are refunded through the batch-close path.
        /// </summary>
        private Tuple<CreditValidatorResult, Boolean> RealizarAnulacion(CreditValidatorParams data, CreditValidatorParams.TipoOperacion tipoOperacion, bool online)
        {
            if (service == null)
                service = new POSInterfaceServiceClient();

            Boolean hayQueDevolucionPorCierreDeLote = CheckCierreLote(data,service);

            if (!hayQueDevolucionPorCierreDeLote)
                return RealizarAnulacion(data, service);
            else
                return RealizarDevolucionPorCierreDeLote(data, service);
        }

        /// <summary>
        /// Same-day void by ticket. The worker gets no argument and reads the ticket from
        /// creditValidatorParams, which is set first. Approval uses the same checks as a sale.
        /// Comparing `true == siOrNo` also treats a null dialog result as not approved.
        /// </summary>
        private Tuple<CreditValidatorResult, Boolean> RealizarAnulacion(CreditValidatorParams data, IPOSInterfaceService service)
        {
            creditValidatorParams = data;
            mensaje = new ValidacionFinancieraPopup();
            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.WorkerReportsProgress = true;

            _backgroundWorker.DoWork += _backgroundWorker_DoWorkDevolucion;
            _backgroundWorker.ProgressChanged += _backgroundWorker_ProgressChanged;
            _backgroundWorker.RunWorkerCompleted += _backgroundWorker_RunWorkerCompleted;
            _backgroundWorker.RunWorkerAsync();
            bool? siOrNo = mensaje.ShowDialog();
            CreditValidatorResult result = new CreditValidatorResult();

            // All four conditions must hold. If any fails, the result carries only the worker's
            // error text, which may be empty when the worker ended without an exception.
            if (true == siOrNo && purchaseQueryResponse != null && purchaseQueryResponse.ResponseCode.Equals(0) && CheckPosResponseCode(purchaseQueryResponse.PosResponseCode))
            {
                result.Aprobado = true;
                result.NroAutorizacion = purchaseQueryResponse.AuthorizationCode;
                result.NroTicket = purchaseQueryResponse.Ticket;
                result.CodRespuesta = purchaseQueryResponse.ResponseCode.ToString();
                result.TitularTarjeta = purchaseQueryResponse.Ci;
                result.Respuesta = purchaseQueryResponse.PosResponseCode;
                result.AutorizacionManual = !data.Online;
                result.CodComercio = configData.Sucursal;
                result.Cuotas = data.Cuotas;
                result.DevIVATexto = "";
                result.DocumentoIdentidad = "";
                result.EsDebito = data.EsDebito;
                result.MileLioMonedaCode = data.MileLioMonedaCode;
                result.MileLioTarjetaCode = data.TarjetaCod;
                result.LecturaManual = false;
                result.Monto = data.Monto;
                result.NroTarjeta = purchaseQueryResponse.CardNumber;
                result.Lote = purchaseQueryResponse.Batch;
            }
            else
            {
                result.Aprobado = false;
                result.Respuesta = mensajeErrorWorker;
            }

            return Tuple.Create(result, !result.Aprobado);
        }

        /// <summary>
        /// Refund of a past-date transaction, which also confirms the refund inside the worker.
        /// Approval is stricter here: the terminal code must be exactly "00", not any code accepted
        /// by CheckPosResponseCode.
        /// </summary>
        private Tuple<CreditValidatorResult, Boolean> RealizarDevolucionPorCierreDeLote(CreditValidatorParams data, IPOSInterfaceService service)
        {
            creditValidatorParams = data;
            mensaje = new ValidacionFinancieraPopup();
            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.WorkerReportsProgress = true;

            _backgroundWorker.DoWork += _backgroundWorker_DoWorkDevolucionPorCierreDeLote;
            _backgroundWorker.ProgressChanged += _backgroundWorker_ProgressChanged;
            _backgroundWorker.RunWorkerCompleted += _backgroundWorker_RunWorkerCompleted;
            _backgroundWorker.RunWorkerAsync();
            bool? siOrNo = mensaje.ShowDialog();
            CreditValidatorResult result = new CreditValidatorResult();
            // A refund is approved only when the last query shows ResponseCode 0 and terminal code
            // "00".
            if (true == siOrNo && purchaseQueryResponse != null && purchaseQueryResponse.ResponseCode.Equals(0) && purchaseQueryResponse.PosResponseCode.Equals("00"))
            {
                result.Aprobado = true;
                result.NroAutorizacion = purchaseQueryResponse.AuthorizationCode;
                result.NroTicket = purchaseQueryResponse.Ticket;
                result.CodRespuesta = purchaseQueryResponse.ResponseCode.ToString();
                result.TitularTarjeta = purchaseQueryResponse.Ci;
                result.Respuesta = purchaseQueryResponse.PosResponseCode;
                result.AutorizacionManual = !data.Online;
                result.CodComercio = configData.Sucursal;
                result.Cuotas = data.Cuotas;
                result.DevIVATexto = "";
                result.DocumentoIdentidad = "";
                result.EsDebito = data.EsDebito;
                result.MileLioMonedaCode = data.MileLioMonedaCode;
                result.MileLioTarjetaCode = data.TarjetaCod;
                result.LecturaManual = false;
                result.Monto = data.Monto;
                result.NroTarjeta = purchaseQueryResponse.CardNumber;
                result.Lote = purchaseQueryResponse.Batch;
            }
            else
            {
                result.Aprobado = false;
                result.Respuesta = mensajeErrorWorker;
            }

            return Tuple.Create(result, !result.Aprobado);
        }
        /// <summary>
        /// Compares only the date part of FechaDocOriginal with today's local date. Any other day,
        /// past or future, returns true and leads to a refund. For example, an original at 23:50
        /// the previous day returns true, and one at 08:00 today returns false.
        /// </summary>
        private Boolean CheckCierreLote(CreditValidatorParams data, IPOSInterfaceService service)
        {
            DateTime newDate = data.FechaDocOriginal;
            newDate = newDate.Date;
            if (newDate.CompareTo(DateTime.Now.Date)==0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public override bool ConfirmTransaction(string documentNumber, CreditValidatorResult queryResult)
        {
            // Always succeeds without calling the service. The only confirm request is the one
            // sent inside the refund worker.
            return true;
        }

        public override bool PrintTransaction()
        {
            // Matches AutomaticSelfPrintTransactions in GetCreditValidatorBehaviour: printing is
            // not done through this method.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Runs when a worker ends. Exceptions from DoWork arrive here as e.Error and never reach
        /// the Realizar methods, which see a failure only as a false dialog result and
        /// mensajeErrorWorker. Errors from setting DialogResult are swallowed, so the Close in
        /// finally is always reached.
        /// </summary>
        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //always close
            try
            {
                if (e.Error != null)
                {
                    //error
                    try { mensaje.DialogResult = false; } catch { }
                    // The message is kept so the Realizar method can report it after ShowDialog
                    // returns.
                    mensajeErrorWorker = e.Error.Message;
                }
                else
                {
                    //success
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
                // Closes the popup in every case, so the ShowDialog call that is blocking the
                // caller returns.
                mensaje.Close();
            }
        }

        private void _backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Maps progress values to popup messages: 10 means the transaction is being generated,
            // 30 asks for the card, 60 reports the card as read, and 90 points the user to the
            // terminal. The value 100 and any other value leave the text unchanged.
            switch (e.ProgressPercentage)
            {
                case 10:
                    this.mensaje.SetMessage(Messages.ProgressMessage_GenerandoTransaccion);
                    break;
                case 30:
                    this.mensaje.SetMessage(Messages.ProgressMessage_PasarTarjeta);
                    break;
                case 60:
                    this.mensaje.SetMessage(Messages.ProgressMessage_TarjetaOK);
                    break;
                case 90:
                    this.mensaje.SetMessage(Messages.ProgressMessage_IntruccionesPOS);
                    break;
                case 100:
                    break;
            }
        }

        /// <summary>
        /// Runs a generic purchase (GenerateTransaction), waits 200 ms, and checks that the status
        /// reaches 10 (CheckTransactionState). It then waits for the card-read status 12
        /// (ReadCardTransaction) and reports progress at each step. Both shared response fields are
        /// written here.
        /// </summary>
        private void _backgroundWorker_DoWorkReadCard(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker TestBackgroundWorker = sender as BackgroundWorker;
            CreditValidatorParams cParams = (CreditValidatorParams)e.Argument;
            try
            {
                purchaseResponse = new PurchaseResponse();
                purchaseQueryResponse = new PurchaseQueryResponse();

                TestBackgroundWorker.ReportProgress(10);

                purchaseResponse = new PurchaseResponse();
                purchaseResponse = GenerateTransaction(service, cParams);
                Thread.Sleep(200);
                CheckTransactionState(purchaseResponse, null, false);

                TestBackgroundWorker.ReportProgress(30);

                purchaseQueryResponse = ReadCardTransaction(purchaseResponse, null, false);

                TestBackgroundWorker.ReportProgress(60);

                Thread.Sleep(200);

                TestBackgroundWorker.ReportProgress(100);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Sale worker. It sends the purchase with the mapped card type as Issuer, and then polls
        /// the query through two phases: waiting for status 12, then waiting for 0. Finally it
        /// checks the terminal code. If the purchase is not accepted, or the first query is not 10,
        /// it returns without error. The dialog then closes as true, and RealizarVenta decides from
        /// purchaseQueryResponse.
        /// </summary>
        private void _backgroundWorker_DoWorkVenta(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker TestBackgroundWorker = sender as BackgroundWorker;
                CreditValidatorParams data = (CreditValidatorParams)e.Argument;

                TestBackgroundWorker.ReportProgress(10);

                Thread.Sleep(300);

                PurchaseRequest purchaseRequest;

                // A blank invoice number is replaced by "1" before the digits-only cleanup.
                if (data.NroDGI.IsNullOrWhiteSpace())
                    data.NroDGI = "1";

                // Keeps only digits, so "A-0012" becomes "0012".
                string numeroDGI = Regex.Replace(data.NroDGI, @"\D", "");

                //Realizar la venta soft
                purchaseRequest = new PurchaseRequest
                {
                    PosID = configData.Caja,
                    SystemId = configData.Empresa,
                    Branch = configData.Sucursal,
                    ClientAppId = NRO_USUARIO,
                    UserId = NRO_USUARIO,
                    TransactionDateTimeyyyyMMddHHmmssSSS = DateTime.Now.ToString("yyyyMMddHHmmss"),
                    Plan = NRO_PLAN,
                    Amount = GetNumberForGeoITDFormat(data.Monto),
                    Quotas = data.Cuotas,
                    Currency = ConvertFromMonedaMilelio(data.MileLioMonedaCode),
                    TaxRefound = data.FacturaTieneRUT ? 0 : 1,
                    TaxAmount = GetNumberForGeoITDFormat(data.TotalFacturaSinIVA),
                    InvoiceAmount = GetNumberForGeoITDFormat(data.TotalFacturaIVAInc),
                    InvoiceNumber = numeroDGI,
                    NeedToReadCard = true,
                    Issuer = ConvertFromCodTarjetaMilelio(data.TarjetaCod),
                };

                // Stored in a local variable. The purchaseResponse field is not updated on this
                // path.
                var purchaseResponse = service.processFinancialPurchase(purchaseRequest);

                // When this code is not 0, purchaseQueryResponse is not assigned during this run
                // and keeps the value it already had.
                if (purchaseResponse.ResponseCode == 0)
                {
                    PurchaseQueryRequest purchaseQueryRequest = new PurchaseQueryRequest
                    {
                        PosID = configData.Caja,
                        SystemId = configData.Empresa,
                        Branch = configData.Sucursal,
                        ClientAppId = NRO_USUARIO,
                        UserId = NRO_USUARIO,
                        TransactionDateTimeyyyyMMddHHmmssSSS = DateTime.Now.ToString("yyyyMMddHHmmss"),
                        TransacctionId = purchaseResponse.TransacctionId
                    };

                    purchaseQueryResponse = service.processFinancialPurchaseQuery(purchaseQueryRequest);

                    // Polling continues only when the first query reports 10, meaning the
                    // transaction is starting.
                    if (purchaseQueryResponse.ResponseCode == 10)
                    {
                        TestBackgroundWorker.ReportProgress(30);

                        int contador = 0;
                        int maxVecesConsultar = 20;

                        // Queries first and then sleeps 1 s, up to 20 times, waiting for status
                        // 12. After 20 tries it moves on whether or not 12 was seen.
                        while (purchaseQueryResponse.ResponseCode != 12 && contador != maxVecesConsultar)
                        {
                            purchaseQueryResponse = service.processFinancialPurchaseQuery(purchaseQueryRequest);
                            Thread.Sleep(1000);
                            contador++;
                        }


                        // After this point the popup tells the user to follow the terminal's
                        // instructions.
                        TestBackgroundWorker.ReportProgress(90); //mostrar la pantalla de que el cliente tiene que revisar la terminal

                        int i = 0;

                        // Sleeps 1 s before each query, waiting for status 0. The 50th query
                        // without 0 throws a timeout, about 50 s after this loop began.
                        while (purchaseQueryResponse.ResponseCode != 0)
                        {
                            Thread.Sleep(1000);
                            purchaseQueryResponse = service.processFinancialPurchaseQuery(purchaseQueryRequest);
                            i++;
                            if (i == 50)
                            {
                                throw new CreditValidationException(StringUtils.FormatString("Time Out. Response Code {0}", purchaseQueryResponse.ResponseCode));
                            }
                        }

                        //Si el codigo de respuesta de la pos es satisfactorio termino si no doy una excepcion.
                        var acceptedCodes = new string[] { "00", "08", "10", "11", "85" };
                        // This list lacks "OF", "Y1" and "Y2". A response with those codes throws
                        // here, even though RealizarVenta's own check would accept them.
                        if (acceptedCodes.Contains(purchaseQueryResponse.PosResponseCode))
                        {
                            TestBackgroundWorker.ReportProgress(100);
                        }
                        else
                        {
                            //Si no fue satisfactorio según los codigos que enviamos arriba, FIJARSE bv devuelve lo que no es estándar
                            //tiro una excepción.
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
                                // This case exists only on the sale path. Its message names the
                                // card code that was chosen, asking the user to pick the card
                                // actually used.
                                case "57":
                                    throw new CreditValidationException(StringUtils.FormatString("La transacción no fue realizada para la tarjeta con código: {0}, elija correctamente la tarjeta a utilizar", data.TarjetaCod));
                                case "05":
                                    throw new CreditValidationException(Messages.Transaction_SaldoInsuficiente);
                                case "14":
                                    throw new CreditValidationException(Messages.Transaction_CuentaInexistente);
                                default:
                                    throw new CreditValidationException("Error en la transacción Code: " + purchaseQueryResponse.ResponseCode + "|| " + purchaseQueryResponse.PosResponseCode);
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // The exception reaches _backgroundWorker_RunWorkerCompleted as e.Error, where it
                // becomes mensajeErrorWorker.
                throw exp;
            }
        }

        /// <summary>
        /// Voids by the original ticket number. It then waits for status 12 and after that for
        /// status 0 on the void's transaction id. If the void is not accepted, or the first query
        /// is not 10, it returns without error, and RealizarAnulacion decides from
        /// purchaseQueryResponse.
        /// </summary>
        private void _backgroundWorker_DoWorkDevolucion(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker TestBackgroundWorker = sender as BackgroundWorker;
            TestBackgroundWorker.ReportProgress(10);

            Thread.Sleep(300);

            PurchaseVoidRequest purchaseVoidRequest;

            purchaseVoidRequest = new PurchaseVoidRequest
            {
                PosID = configData.Caja,
                SystemId = configData.Empresa,
                Branch = configData.Sucursal,
                ClientAppId = NRO_USUARIO,
                UserId = NRO_USUARIO,
                TransactionDateTimeyyyyMMddHHmmssSSS = DateTime.Now.ToString("yyyyMMddHHmmss"),
                TicketNumber = creditValidatorParams.NroTicketOriginal,
            };

            // The ticket comes from creditValidatorParams.NroTicketOriginal, which
            // RealizarAnulacion stored before starting the worker.
            var purchaseVoidResponse = service.processFinancialPurchaseVoidByTicket(purchaseVoidRequest);

            if (purchaseVoidResponse.ResponseCode.Equals(0))
            {
                PurchaseQueryRequest purchaseQueryRequest = new PurchaseQueryRequest
                {
                    PosID = configData.Caja,
                    SystemId = configData.Empresa,
                    Branch = configData.Sucursal,
                    ClientAppId = NRO_USUARIO,
                    UserId = NRO_USUARIO,
                    TransactionDateTimeyyyyMMddHHmmssSSS = DateTime.Now.ToString("yyyyMMddHHmmss"),
                    TransacctionId = purchaseVoidResponse.TransacctionId
                };

                purchaseQueryResponse = service.processFinancialPurchaseQuery(purchaseQueryRequest);

                if (purchaseQueryResponse.ResponseCode.Equals(10))
                {
                    TestBackgroundWorker.ReportProgress(30);

                    // Waits for status 12. The queries in these two loops have no sleep between
                    // them.
                    while (purchaseQueryResponse.ResponseCode != 12)
                        purchaseQueryResponse = service.processFinancialPurchaseQuery(purchaseQueryRequest);

                    TestBackgroundWorker.ReportProgress(90);

                    // Waits until the service reports the final status 0.
                    while (purchaseQueryResponse.ResponseCode != 0)
                    {
                        purchaseQueryResponse = service.processFinancialPurchaseQuery(purchaseQueryRequest);
                    }

                    TestBackgroundWorker.ReportProgress(100);
                }
            }
        }

        /// <summary>
        /// Refunds by ticket and original date. It waits up to 15 s for status 12, confirms the
        /// refund with ConfirmPurchaseTransaction, and then waits for status 0. As with the void,
        /// it returns without error when the refund is not accepted or the first query is not 10.
        /// </summary>
        private void _backgroundWorker_DoWorkDevolucionPorCierreDeLote(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker TestBackgroundWorker = sender as BackgroundWorker;
            TestBackgroundWorker.ReportProgress(10);

            // The original date is sent as six digits (yyMMdd), and the amounts are in hundredths.
            // TaxRefund is always 0 here, and the currency must be mapped or the worker throws.
            PurchaseRefundRequest purchaseRefundRequest = new PurchaseRefundRequest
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
                TaxRefund = 0,
                InvoiceAmount = GetNumberForGeoITDFormat(creditValidatorParams.TotalFacturaIVAInc),
                NeedToReadCard = true
            };

            PurchaseRefundResponse purchaseRefundResponse = service.processFinancialPurchaseRefund(purchaseRefundRequest);

            if (purchaseRefundResponse.ResponseCode.Equals(0))
            {
                PurchaseQueryRequest purchaseQueryRequest = new PurchaseQueryRequest
                {
                    PosID = configData.Caja,
                    SystemId = configData.Empresa,
                    Branch = configData.Sucursal,
                    ClientAppId = NRO_USUARIO,
                    UserId = NRO_USUARIO,
                    TransactionDateTimeyyyyMMddHHmmssSSS = DateTime.Now.ToString("yyyyMMddHHmmss"),
                    TransacctionId = purchaseRefundResponse.TransacctionId
                };

                purchaseQueryResponse = service.processFinancialPurchaseQuery(purchaseQueryRequest);

                if (purchaseQueryResponse.ResponseCode.Equals(10))
                {
                    TestBackgroundWorker.ReportProgress(30);

                    int contador = 0;

                    // Sleeps 1500 ms before each query, up to 10 times, so it waits at most 15 s
                    // for status 12 and then goes on.
                    while (purchaseQueryResponse.ResponseCode != 12 && contador != 10)
                    {
                        Thread.Sleep(1500);
                        purchaseQueryResponse = service.processFinancialPurchaseQuery(purchaseQueryRequest);
                        contador++;
                    }

                    // ConfirmPurchaseTransaction reads the id from the parameters, so the refund's
                    // transaction id is copied there before the call.
                    creditValidatorParams.TransactionId = purchaseQueryRequest.TransacctionId;

                    // If the confirm fails, it throws a plain Exception. That ends the worker with
                    // an error, and the popup result becomes false.
                    ConfirmPurchaseTransaction(creditValidatorParams);

                    contador = 0;

                    TestBackgroundWorker.ReportProgress(90);
                    // Waits until the service reports the final status 0.
                    while (purchaseQueryResponse.ResponseCode != 0)
                    {
                        purchaseQueryResponse = service.processFinancialPurchaseQuery(purchaseQueryRequest);
                        contador++;
                    }

                    TestBackgroundWorker.ReportProgress(100);
                }
            }
        }

        /// <summary>
        /// Appends the text to one file per day, named "TC_" plus an 8-digit yyyyMMdd date plus
        /// ".txt", in a GEOITD subfolder of the logs folder. No line break is added, because each
        /// DoQuery entry starts with its own.
        /// </summary>
        private static void LogAction(string msg)
        {

            var path_Root_Folder = ApplicationHelper.GetLogsFolder() + "\\GEOITD";

            // Creates the folder on first use, so the append below does not fail on a missing
            // directory.
            if (!Directory.Exists(path_Root_Folder))
                Directory.CreateDirectory(path_Root_Folder);

            var archivoNombre = StringUtils.FormatString("TC_{0:yyyyMMdd}.txt", DateTime.Now);

            // File.AppendAllText creates the file if it does not exist and otherwise appends to
            // the end.
            File.AppendAllText(path_Root_Folder + "\\" + archivoNombre, msg);
        }

        /// <summary>
        /// Formats one acquirer as "sum::pos::acquirer::batch::closeDate::transactions" from its
        /// first AcquirersClose entry only. The sum is "--" when there are no totals. With one
        /// currency, it is a symbol plus the total. With mixed currencies, it is "$" plus the 858
        /// total followed by "US$" plus the rest. For example, 100 in 858 and 50 in another
        /// currency give "$100US$50".
        /// </summary>
        private string GenerateUnparsedBatchData(Acquirer qCloseTrans, string posId)
        {
            string result = "";
            AcquirerClose acqClose = qCloseTrans.AcquirersClose[0];
            string batchSum = "";
            if (acqClose.CloseTotals.Count() == 0)
            {
                batchSum = "--";
            }
            if (acqClose.CloseTotals.Count() > 0)
            {
                // True when every total uses the same currency as the first one.
                if (!acqClose.CloseTotals.ToList().Exists(x => x.Currency != acqClose.CloseTotals[0].Currency))
                {
                    // In the single-currency case, "$ " has a trailing space, and any currency
                    // other than 858 is labeled "US$".
                    var currencySymbol1 = acqClose.CloseTotals[0].Currency == "858" ? "$ " : "US$";
                    batchSum = currencySymbol1 + acqClose.CloseTotals.ToList().Sum(x => x.TotalAmount);
                }
                else
                {
                    // In the mixed case, "$" has no space, and every currency other than 858 is
                    // added into the "US$" figure.
                    var currencySymbol1 = "$";
                    //"858" == UYU
                    batchSum = currencySymbol1 + acqClose.CloseTotals.Where(x => x.Currency == "858").Sum(x => x.TotalAmount);
                    var currencySymbol2 = "US$";
                    //"840" == USD
                    batchSum += currencySymbol2 + acqClose.CloseTotals.Where(x => x.Currency != "858").Sum(x => x.TotalAmount);
                }
            }
            // The fields are joined with "::" in a fixed order, and the transaction list is
            // appended last with no trailing separator.
            result += batchSum + "::";
            result += posId + "::";
            result += qCloseTrans.AcquirerCode + "::";
            result += acqClose.Batch + "::";
            result += acqClose.CloseDate + "::";
            result += UnparsedTransactions(acqClose.CloseTotals);
            return result;
        }
        private string UnparsedTransactions(CloseTotal[] closeTotals)
        {
            string stringToReturn = "";
            for (int idx = 0; idx < closeTotals.Length; idx++)
            {
                var lastString = "&&";
                if (idx == closeTotals.Length - 1)
                {
                    lastString = "";
                }

                stringToReturn += closeTotals[idx].TotalAmount.ToString() + "@@";
                stringToReturn += closeTotals[idx].TotalTaxRefundAmount.ToString() + "@@";
                stringToReturn += closeTotals[idx].TransactionsCount.ToString() + "@@";
                stringToReturn += closeTotals[idx].Issuer + "@@";
                stringToReturn += closeTotals[idx].Currency;
                stringToReturn += lastString;

            }
            // The placeholders keep the same five fields, so a reader of this text can split an
            // acquirer with no totals the same way.
            if (closeTotals.Length == 0)
            {
                stringToReturn += "---@@";
                stringToReturn += "---@@";
                stringToReturn += "---@@";
                stringToReturn += "---@@";
                stringToReturn += "---";
            }
            return stringToReturn;
        }

        /// <summary>
        /// Reads the first "SELF_PRINT=" and "DATE_PICKER=" entries, sets the static ManualPrint
        /// and DatePickerEnabled flags, and returns the behaviour flags. A missing SELF_PRINT means
        /// self-printing, so ManualPrint stays false. bool.Parse accepts "true" or "false" in any
        /// letter case. An unparseable value becomes a configuration BusinessException whose
        /// message quotes the SELF_PRINT value.
        /// </summary>
        public static CreditValidatorBehaviour GetCreditValidatorBehaviour(string[] parametros)
        {
            bool selfPrint = true;
            string selfPrintConfig = parametros.FirstOrDefault(x => x.StartsWith("SELF_PRINT="));
            string datePickerConfig = parametros.FirstOrDefault(x => x.StartsWith("DATE_PICKER="));
            // Both static flags are reset before parsing, so values from an earlier call do not
            // survive when a parameter is absent.
            ManualPrint = false;
            DatePickerEnabled = false;
            try
            {
                if (selfPrintConfig != null)
                {
                    selfPrint = bool.Parse(selfPrintConfig.Replace("SELF_PRINT=", ""));
                    // Manual printing is the opposite of self-printing. For example,
                    // "SELF_PRINT=false" gives ManualPrint = true, which enables
                    // DoCloseOfTransactions.
                    ManualPrint = !selfPrint;
                }

                if (datePickerConfig != null)
                {
                    DatePickerEnabled = bool.Parse(datePickerConfig.Replace("DATE_PICKER=", ""));
                }
            }
            catch
            {
                throw new BusinessException($"Error al leer el parámetro SELF_PRINT. No se puede convertir a bool el paráemtro: {selfPrintConfig.Replace("SELF_PRINT=", "")}", ExceptionType.Configuración);
            }
            // Reprinting any transaction is allowed only when the validator does not print by
            // itself. ImplementsReadCard is false, matching ReadCard, which throws.
            var result = new CreditValidatorBehaviour()
            {
                AllowReprintAnyTransaction = !selfPrint,
                AutomaticSelfPrintTransactions = selfPrint,
                HasOwnGUI = false,
                ImplementsReadCard = false,
                RequiresPOSCode = true
            };
            return result;
        }
    }
}
