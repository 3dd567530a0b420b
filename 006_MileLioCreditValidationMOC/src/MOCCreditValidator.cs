/*
 * Answers card reads, queries and confirmations with fixed approved results, without calling any
 * external service, while still translating card and currency codes through the configured code
 * mappings. The constructor stores the configuration and builds four dictionaries, two per entity
 * type, one for each direction, and every later conversion reads only those dictionaries. DoQuery
 * converts the incoming currency and card codes to external numbers for its log text, so an
 * unmapped code fails the query. Its fixed result, like ReadCard's, needs external card 1 and
 * external currency 1 to map back to MileLio codes. DoQuery and ConfirmTransaction append their
 * log text to a daily file from a finally block, so an entry is written whether the call returns
 * or throws.
 */
using MileLio.Commons.CreditValidations;
using MileLio.Commons.Exceptions.CreditValidation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System.Collections.Generic;
using System;
using StringUtils = MileLio.Commons.Utils.StringUtils;
using ApplicationHelper = MileLio.Commons.Utils.ApplicationHelper;
using System.IO;
using MileLio.Commons.Exceptions;
using MileLio.Common.Utils;

namespace MileLio.CreditValidation.MOC
{
    /// <summary>
    /// The overrides return fixed values, but the code conversions depend on real mapping
    /// configuration, so a missing mapping still makes reads and queries throw.
    /// </summary>
    public class MOCCreditValidator : MileLio.Commons.CreditValidations.CreditValidator
    {
        /// <summary>
        /// Kept so GenerateMapping can read ListaMapeos; the constructor assigns it before building
        /// the maps.
        /// </summary>
        private CreditValidatorConfig creditConfig;

        /// <summary>
        /// MileLio code, upper-cased when stored, to external currency code. Lookups use the
        /// default case-sensitive comparer, so callers must pass upper-case codes.
        /// </summary>
        public Dictionary<string, string> MapeoMonedasKey { get; set; }
        /// <summary>
        /// External currency code, stored as written in the configuration, to upper-cased MileLio
        /// code.
        /// </summary>
        public Dictionary<string, string> MapeoMonedasValue { get; set; }
        /// <summary>
        /// External card code to upper-cased MileLio code; debit entries carry a "(D)" suffix in
        /// the external code.
        /// </summary>
        public Dictionary<string, string> MapeoTarjetasCreditoValue { get; set; }
        /// <summary>
        /// Upper-cased MileLio card code to external code, which may end in "(D)".
        /// </summary>
        public Dictionary<string, string> MapeoTarjetasCreditoKey { get; set; }

        public MOCCreditValidator(CreditValidatorConfig config)
            : base(config)
        {
            // Must come before GenerateMapping, which reads ListaMapeos through this field;
            // swapping the two lines would dereference null.
            this.creditConfig = config;
            GenerateMapping();
        }

        /// <summary>
        /// Turns a MileLio currency code into the numeric external code; an unmapped code or a
        /// non-numeric mapped value throws.
        /// </summary>
        private short ConvertFromMonedaMilelio(string MileLioMonedaCode)
        {
            // Keys were stored upper-cased, so only an upper-case code is found. A mapped value
            // such as "2" parses to 2, while letters or anything above 32767 fail TryParse and
            // throw.
            if (MapeoMonedasKey.ContainsKey(MileLioMonedaCode))
            {
                short res;

                if (short.TryParse(this.MapeoMonedasKey[MileLioMonedaCode], out res))
                    return res;
                else
                    throw new CreditValidationException(String.Format("Código de Moneda con errores al definirla en el Mapeo de Códigos de Sistema\n.Se esperaba un número y se obtuvo string ({0}).", MileLioMonedaCode));
            }
            else
                throw new CreditValidationException("Moneda " + MileLioMonedaCode + " no definida.");
        }


        /// <summary>
        /// The short is turned back into its decimal string, so 1 looks up "1"; an entry configured
        /// as "01" is not found.
        /// </summary>
        private string ConvertToCodMonedaMilelio(short moneda)
        {
            if (MapeoMonedasValue.ContainsKey(moneda.ToString()))
                return MapeoMonedasValue[moneda.ToString()];
            else
                throw new CreditValidationException("Moneda " + moneda.ToString() + " no definida.");
        }

        /// <summary>
        /// Debit and credit cards share ids but are told apart by the key: id 5 with esDebito true
        /// looks up "5(D)", with false it looks up "5".
        /// </summary>
        private string ConvertToCodTarjetaMilelio(short idTarjeta, bool esDebito)
        {
            string tarjeta = idTarjeta.ToString();
            if (esDebito)
                tarjeta = tarjeta + "(D)";

            if (MapeoTarjetasCreditoValue.ContainsKey(tarjeta))
                return MapeoTarjetasCreditoValue[tarjeta];
            else
                throw new TarjetaCreditoNotFoundException("Tarjeta ID:" + idTarjeta.ToString() + "en TransAct no definida en MileLio");
        }

        private short ConvertFromCodTarjetaMilelio(string codTarjetaMilelio)
        {
            if (this.MapeoTarjetasCreditoKey.ContainsKey(codTarjetaMilelio))
            {
                string TarjetaMileLio = this.MapeoTarjetasCreditoKey[codTarjetaMilelio];
                // Strips the debit suffix so "5(D)" parses to 5; the debit flag is not returned,
                // so callers get the same number for both variants.
                if (TarjetaMileLio.EndsWith("(D)"))
                    TarjetaMileLio = TarjetaMileLio.Replace("(D)", "");

                short res;
                if (short.TryParse(TarjetaMileLio, out res))
                    return res;
                else
                    throw new CreditValidationException(string.Format("Codigo de tarjeta con errores al definirlo en el Mapeo de Códigos de Sistema. Se esperaba un número y se obtuvo string {0}.", TarjetaMileLio));
            }
            else
                throw new TarjetaCreditoNotFoundException("Código de Tarjeta:" + codTarjetaMilelio + " en MileLio no definido en TransAct.");
        }


        /// <summary>
        /// Rebuilds all four maps from the configuration on each call.
        /// </summary>
        protected override void GenerateMapping()
        {
            // Fresh dictionaries drop any entries left from an earlier call before the loop
            // refills them.
            this.MapeoMonedasKey = new Dictionary<string, string>();
            this.MapeoMonedasValue = new Dictionary<string, string>();
            this.MapeoTarjetasCreditoValue = new Dictionary<string, string>();
            this.MapeoTarjetasCreditoKey = new Dictionary<string, string>();

            // Each mapping fills two dictionaries, one per direction. A repeated external code
            // throws an administrative BusinessException, but a repeated MileLio code throws from
            // Dictionary.Add before that check, after nothing else of that entry was stored.
            foreach (IMapeoCodigosSistema mapeo in this.creditConfig.ListaMapeos)
            {
                // Mappings with a blank MileLio code are skipped entirely, so they never reach
                // either direction of the card or currency maps.
                if (!mapeo.CodigoMileLio.IsNullOrWhiteSpace())
                {

                    //TARJETA CREDITO
                    if (mapeo.Entidad == MapeCodigosSistemaTipoEntidad.CODIGO_TARJETA_CREDITO)
                    {
                        //MileLio -> Transact
                        this.MapeoTarjetasCreditoKey.Add(mapeo.CodigoMileLio.ToUpper(), mapeo.CodigoExterno);
                        //Transact -> MileLio
                        if (MapeoTarjetasCreditoValue.ContainsKey(mapeo.CodigoExterno))
                            throw new BusinessException(
                                StringUtils.FormatString(
                                    	"El código {0} de la tarjeta {1} se encuentra repetido con el de {2}.",
                                        mapeo.CodigoExterno, mapeo.CodigoMileLio, this.MapeoTarjetasCreditoValue[mapeo.CodigoExterno]),
                                        MileLio.Commons.Exceptions.ExceptionType.ADMINISTRATIVA
                                );

                        // The value side is upper-cased like the key side, so a reverse lookup
                        // returns the same form that ConvertFromCodTarjetaMilelio expects.
                        this.MapeoTarjetasCreditoValue.Add(mapeo.CodigoExterno, mapeo.CodigoMileLio.ToUpper());
                    }
                    //MONEDA
                    if (mapeo.Entidad == MapeCodigosSistemaTipoEntidad.CODIGO_MONEDA)
                    {
                        //MileLio > Transact
                        this.MapeoMonedasKey.Add(mapeo.CodigoMileLio.ToUpper(), mapeo.CodigoExterno);
                        // Transact > MileLio
                        if (MapeoMonedasValue.ContainsKey(mapeo.CodigoExterno))
                            throw new BusinessException(StringUtils.FormatString(
                                    				"El codigo {0} de la moneda {1} ya es utilizado para la moneda {2}",
                                                    mapeo.CodigoExterno, mapeo.CodigoMileLio, this.MapeoMonedasValue[mapeo.CodigoExterno]),
                                                    MileLio.Commons.Exceptions.ExceptionType.ADMINISTRATIVA);

                        // Mappings whose entity is neither card nor currency fall through both
                        // branches and are ignored.
                        this.MapeoMonedasValue.Add(mapeo.CodigoExterno, mapeo.CodigoMileLio.ToUpper());
                    }
                }
            }
        }
         

        /// <summary>
        /// Returns a fixed success text without closing anything.
        /// </summary>
        public override string DoCloseOfTransactions()
        {
            return "Cierre Correcto";
        }


        /// <summary>
        /// Both conversions need external card "1" (non-debit) and currency "1" in the mapping; if
        /// either is missing, the catch below wraps the error.
        /// </summary>
        public override CreditValidatorResult ReadCard(CreditValidatorParams param)
        {
            try
            {
                CreditValidatorResult res = new CreditValidatorResult();
                res.Aprobado = true;
                res.Respuesta = "Aprobado";

                res.LecturaManual = true;

                res.MileLioTarjetaCode = ConvertToCodTarjetaMilelio(1, false);
                res.MileLioMonedaCode = ConvertToCodMonedaMilelio(1);

                res.Tarjeta = "VISA";
                res.NroTarjeta = "************1234";
                res.TitularTarjeta = "MOC TEST";
                res.VencimientoTarjeta = "10/12";
                res.MileLioBancoCode = "SANTANDER_UY"; // Banco Code MileLio
                res.EsDebito = true;

                return res;
            }
            catch (Exception ex)
            {
                // Only the message of the caught exception is kept, so a
                // TarjetaCreditoNotFoundException reaches callers as a plain
                // CreditValidationException.
                throw new CreditValidationException("Error al LeerTarjeta" + Environment.NewLine + "Información Adicional:" + ex.Message);
            }
        }

        /// <summary>
        /// The editable flag is only written to the log; it does not change the result.
        /// </summary>
        public override CreditValidatorResult DoQuery(CreditValidatorParams CreditValidatorParams, bool editable = false)
        {
            String logString = "";
            try
            {
                // Math.Round on a decimal uses banker's rounding by default, so 10.125 becomes
                // 10.12 and 10.135 becomes 10.14.
                decimal monto = Math.Round(CreditValidatorParams.Monto, 2);

                // Invoice total including VAT, converted with the payment currency rate, rounded
                // to cents, then cast to double for logging; for example 100 × 40.5 gives 4050.
                double montoCotizado = (double)Math.Round(CreditValidatorParams.TotalFacturaIVAInc * CreditValidatorParams.CotizacionConversionFacturaEnMonedaMP, 2);
                double totalFacturaMontoGravado = (double)Math.Round(CreditValidatorParams.FacturaMontoGravado * CreditValidatorParams.CotizacionConversionFacturaEnMonedaMP, 2);
                // VAT is the difference between the totals with and without VAT, converted the
                // same way: (122 − 100) × 40 gives 880.
                double totalFacturaMontoIVA = (double)Math.Round((CreditValidatorParams.TotalFacturaIVAInc - CreditValidatorParams.TotalFacturaSinIVA) * CreditValidatorParams.CotizacionConversionFacturaEnMonedaMP, 2);

                // Built before the result, so the currency and card conversions here throw for
                // unmapped or upper/lower-case mismatched codes, and the catch appends that error
                // to the log. GetNumberOnly may also send a support mail while this string is
                // assembled.
                logString = Environment.NewLine + StringUtils.FormatString("{0:dd/MM/yyyy HH:mm:ss}: DO QUERY:", DateTime.Now) +
                            Environment.NewLine + "\tParámetros:" +
                            Environment.NewLine + "\t\tEditable = " + editable.ToString() +
                            Environment.NewLine + "\t\tOperación = " + CreditValidatorParams.Operacion.ToString() +
                            Environment.NewLine + "\t\tMonto = " + monto.ToString() +
                            Environment.NewLine + "\t\tMoneda = " + ConvertFromMonedaMilelio(CreditValidatorParams.MileLioMonedaCode).ToString() +
                            Environment.NewLine + "\t\tNro Doc Original = " + CreditValidatorParams.NroDocOriginal +
                            Environment.NewLine + "\t\tFacturaNro = " + GetNumberOnly(CreditValidatorParams.NroDGI).ToString() +
                            Environment.NewLine + "\t\tCuotas = " + CreditValidatorParams.Cuotas.ToString() +
                            Environment.NewLine + "\t\tConsumidorFinal = " + CreditValidatorParams.ConsumidorFinal.ToString() +
                            Environment.NewLine + "\t\tTarjeta = " + ConvertFromCodTarjetaMilelio(CreditValidatorParams.TarjetaCod).ToString() +
                            Environment.NewLine + "\t\tFacturaMonto = " + montoCotizado.ToString() +
                            Environment.NewLine + "\t\tFacturaMontoGravado = " + totalFacturaMontoGravado.ToString() +
                            Environment.NewLine + "\t\tFacturaMontoIVA = " + totalFacturaMontoIVA.ToString();


                CreditValidatorResult res = new CreditValidatorResult();
                res.Aprobado = true;

                if (res.Aprobado)
                {
                    res.LecturaManual = true;
                    res.NroAutorizacion = "123";
                    res.AutorizacionManual = false;

                    // Same fixed lookups as ReadCard: external card 1 as non-debit and currency 1
                    // must be mapped.
                    res.MileLioTarjetaCode = ConvertToCodTarjetaMilelio(1, false);
                    res.MileLioMonedaCode = ConvertToCodMonedaMilelio(1);

                    res.Tarjeta = "VISA";
                    res.NroTarjeta = "************1234";
                    res.TitularTarjeta = "MOC TEST";
                    res.VencimientoTarjeta = "10/12";
                    res.EsDebito = false;

                    res.Lote = "123";
                    res.NroTicket = "6545";
                    res.CodComercio = "XX3216";
                    res.IDTerminal = "123";
                    res.Cuotas = CreditValidatorParams.Cuotas;
                    // Echoes the requested amount unrounded, while the refund below uses the
                    // rounded amount.
                    res.Monto = CreditValidatorParams.Monto;

                    res.DocumentoIdentidad = "1.234.567-8";

                    res.MileLioBancoCode = "SANTANDER_UY"; // Banco Code MileLio

                    res.DevIVATexto = "APLICA Dev. IVA-Ley 19210|SIN No. Factura NO Dev. IVA";

                    // 18% of the rounded amount: 100.00 gives 18.00.
                    res.MontoReintegroImp = monto * 0.18m;
                    res.TextoReintegroImp = "Desc.Ley.18910";

                    res.TipoCuenta = "C.A. $";

                    res.Respuesta = "OK";
                    // The authorization and card numbers are appended right after "OK" with no
                    // separator.
                    res.Respuesta += "Transaccion Aprobada " + res.NroAutorizacion + " Nro Tarjeta " + res.NroTarjeta;
                    res.Respuesta += " Cod. Comercio " + res.CodComercio + " IdTerminal " + res.IDTerminal;
                }
                return res;
            }
            catch (Exception ex)
            {
                // The error text and stack trace join the parameter log; a plain throw rethrows
                // the original exception with its stack intact.
                logString = logString +
                            Environment.NewLine + "\tERROR: " + ex.Message +
                            Environment.NewLine + "\t\t" + ex.StackTrace;

                throw;
            }
            finally
            {
                // Runs on success and failure alike; if writing the log throws, that exception
                // replaces any exception already propagating.
                LogAction(logString);
            }
        }


        /// <summary>
        /// Mutates the passed result in place; documentNumber is only logged.
        /// </summary>
        public override bool ConfirmTransaction(string documentNumber, CreditValidatorResult queryResult)
        {
            String logString = "";
            try
            {
                logString = Environment.NewLine + StringUtils.FormatString("{0:dd/MM/yyyy HH:mm:ss}: CONFIRM TRANSACTION:", DateTime.Now) +
                            Environment.NewLine + "\tParametros:" +
                            Environment.NewLine + "\t\tDocumentNumber = " + documentNumber;

                bool ok = true;

                if (ok)
                {
                    // Overwrites the authorization number set by DoQuery.
                    queryResult.NroAutorizacion = "AUT-35448";
                    queryResult.Lote = "123";

                    queryResult.Respuesta = "CONFIRMADO";

                    logString = logString +
                                Environment.NewLine + "\tRespuesta:" +
                                Environment.NewLine + "\t\tRetorno = true" +
                                Environment.NewLine + "\t\tAutorizacion = " + queryResult.NroAutorizacion +
                                Environment.NewLine + "\t\tLote = " + queryResult.Lote +
                                Environment.NewLine + "\t\tRespuesta = " + queryResult.Respuesta;
                    return true;
                }
                else
                {
                    queryResult.Respuesta = "NO CONFIRMADA";

                    logString = logString +
                                Environment.NewLine + "\tRespuesta:" +
                                Environment.NewLine + "\t\tRetorno = false" +
                                Environment.NewLine + "\t\tRespuesta = " + queryResult.Respuesta;
                    return false;
                }
            }
            catch (Exception ex)
            {
                // A null queryResult throws here and is logged with its stack trace before being
                // rethrown.
                logString = logString +
                            Environment.NewLine + "\tERROR: " + ex.Message +
                            Environment.NewLine + "\t\t" + ex.StackTrace;

                throw;
            }
            finally
            {
                LogAction(logString);
            }
        }

        /// <summary>
        /// Reports success without printing.
        /// </summary>
        public override bool PrintTransaction()
        {
            return true;
        }


        /// <summary>
        /// Static and shared by every instance; each call appends one block to the current day's
        /// file.
        /// </summary>
        private static void LogAction(String msg)
        {
            // The folder and file paths are joined with a backslash, so the layout assumes
            // Windows-style separators.
            String logFolder = ApplicationHelper.GetLogsFolder() + "\\TransAct";
            // CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(logFolder))
                Directory.CreateDirectory(logFolder);
            // One file per calendar day, named from the current date in yyyyMMdd form, so entries
            // from a session crossing midnight split across two files.
            String logFileName = StringUtils.FormatString("TC_{0:yyyyMMdd}.txt", DateTime.Now);
            // AppendAllText creates the file when it is missing and adds nothing between entries;
            // each message starts with its own newline.
            File.AppendAllText(logFolder + "\\" + logFileName, msg);
        }


        /// <summary>
        /// Does nothing; the mapping dictionaries are built by the constructor instead.
        /// </summary>
        protected override void InitComponent(CreditValidatorConfig CreditValidatorConfig)
        {

        }

        /// <summary>
        /// Returns the whole text as a number if it parses, otherwise the part after a single
        /// hyphen, so "A-1234" gives 1234. Blank input gives 0 with no mail; "A-B-12" splits into
        /// three parts, sends a support mail and gives 0. Parsing uses the current culture.
        /// </summary>
        private double GetNumberOnly(String p)
        {
            if (p.IsNullOrWhiteSpace())
                return 0;

            double res;

            if (double.TryParse(p, out res))
                return res;

            string[] parts = p.Split('-');
            if (parts.Length == 2)
            {
                if (double.TryParse(parts[1], out res))
                    return res;
            }

            // A support mail is sent on every call whose text cannot be parsed, and DoQuery calls
            // this once per query.
            MailUtils.SendMailToSupport(StringUtils.FormatString("No se pudo Obtener la parte numérica de {0}",p),
                "INFO: Numero de Factura en Transact: no se pudo obtener", true);

            return 0;

        }

        /// <summary>
        /// Does nothing; the instance holds no resources beyond the dictionaries.
        /// </summary>
        protected override void ReleaseComponent()
        {

        }

        /// <summary>
        /// Static and ignores its parameters. ImplementsReadCard is true to match the ReadCard
        /// override, and HasOwnGUI and RequiresPOSCode are set independently of any configuration.
        /// </summary>
        public static CreditValidatorBehaviour GetCreditValidatorBehaviour(String[] parametros)
        {
            return new CreditValidatorBehaviour() { AllowReprintAnyTransaction = true, AutomaticSelfPrintTransactions = false, HasOwnGUI = true, ImplementsReadCard = true, RequiresPOSCode = true };
        }
    }
}
