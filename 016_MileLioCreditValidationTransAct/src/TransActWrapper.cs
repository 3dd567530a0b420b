/*
 * Wraps the TransAct card-payment component behind MileLio's CreditValidator contract. The
 * constructor checks the store, branch and till codes, then builds two-way lookups that translate
 * MileLio card and currency codes to the component's numeric codes and back. DoQuery sets the
 * component up for a sale or a refund, runs the query and converts the returned codes into a
 * CreditValidatorResult. ConfirmTransaction then copies the confirmed authorization onto that
 * result. Every operation goes through the single component field that InitComponent creates and
 * ReleaseComponent discards. DoQuery and ConfirmTransaction append a plain-text trace to a daily
 * log file.
 */
using System; 
using System.Collections.Generic;
using System.IO;
using System.Resources;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Exceptions.CreditValidation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.CreditValidations;
using MileLio.Commons.Utils;
using MileLio.Common.Utils;
using TransActLibVS2010;

namespace MileLio.CreditValidation.TransAct
{
    /// <summary>
    /// Each instance holds one TransAct component plus the code maps built from its configuration,
    /// so the maps always reflect the config passed to the constructor.
    /// </summary>
    public class TransActWrapper : CreditValidator
    {
        /// <summary>
        /// Created and configured in InitComponent and set back to null in ReleaseComponent; every
        /// card operation below reads and writes this one component's properties.
        /// </summary>
        private TransActLIB ISOTransAct;
        /// <summary>
        /// Kept so GenerateMapping can read ListaMapeos; assigned in the constructor before the
        /// mapping is built.
        /// </summary>
        private CreditValidatorConfig creditConfig;

        /// <summary>
        /// The "Key" dictionaries map an upper-cased MileLio code to the terminal code, and the
        /// "Value" dictionaries hold the reverse; both pairs are rebuilt from scratch by
        /// GenerateMapping.
        /// </summary>
        public Dictionary<string, string> MapeoMonedasKey { get; set; }
        public Dictionary<string, string> MapeoMonedasValue { get; set; }
        public Dictionary<string, string> MapeoTarjetasCreditoValue { get; set; }
        public Dictionary<string, string> MapeoTarjetasCreditoKey { get; set; }

        public TransActWrapper(CreditValidatorConfig config)
            :base(config)
        {
            // A null, empty or whitespace code for the company, branch or till stops construction
            // with a BusinessException, since InitComponent passes these three values straight to
            // the component.
            if (config.Empresa.IsNullOrWhiteSpace())
                throw new BusinessException("No está configurado el código de validación T.C. para la Empresa. Comuníquese con el administrador del sistema");

            if (config.Sucursal.IsNullOrWhiteSpace())
                throw new BusinessException("No está configurado el código de validación T.C. para la Sucursal. Comuníquese con el administrador del sistema");

            if (config.Caja.IsNullOrWhiteSpace())
                throw new BusinessException("No está configurado el código de validación T.C. para la Caja. Comuníquese con el administrador del sistema");

            // The config must be stored before GenerateMapping runs, because that method reads
            // creditConfig.ListaMapeos.
            creditConfig = config;
            GenerateMapping();
        }

        /// <summary>
        /// Builds two lookups per entity: MileLio code (trimmed, upper case) to terminal code, and
        /// terminal code back to MileLio code. Entries with a blank MileLio code are skipped.
        /// </summary>
        protected override void GenerateMapping()
        {
            // New dictionaries on each call, so rebuilding never keeps entries from an earlier
            // configuration.
            this.MapeoMonedasKey = new Dictionary<string, string>();
            this.MapeoMonedasValue = new Dictionary<string, string>();
            this.MapeoTarjetasCreditoKey = new Dictionary<string, string>();
            this.MapeoTarjetasCreditoValue = new Dictionary<string, string>();

            foreach (IMapeoCodigosSistema mapeo in creditConfig.ListaMapeos)
            {
                // Terminal codes are trimmed but keep their case, while MileLio codes are also
                // upper-cased when stored, so MileLio lookups are case-insensitive and terminal
                // lookups are exact.
                var valueFromCoreSystem = mapeo.CodigoExterno.TrimOrEmpty();
                var keyFromMilelio = mapeo.CodigoMileLio.TrimOrEmpty();

                // Mappings with no MileLio code are dropped entirely, so their terminal codes
                // cannot be looked up in either direction.
                if (keyFromMilelio.IsNullOrWhiteSpace())
                    continue;

                if (mapeo.Entidad == MapeCodigosSistemaTipoEntidad.Tarjetacredito)
                {
                    // A repeated MileLio code makes Dictionary.Add throw, so a duplicate key
                    // fails here, before the check for a repeated terminal code.
                    MapeoTarjetasCreditoKey.Add(keyFromMilelio.ToUpper(), valueFromCoreSystem);
                    // Two MileLio cards sharing one terminal code would make the reverse lookup
                    // ambiguous, so the configuration is rejected with the name of the card
                    // already holding that code.
                    if (MapeoTarjetasCreditoValue.ContainsKey(valueFromCoreSystem))
                        throw new BusinessException(StringUtils.FormatString(
                            "El código {0} de la tarjeta {1} se encuentra repetido con el de {2}.",
                            valueFromCoreSystem,
                            keyFromMilelio,
                            MapeoTarjetasCreditoValue[valueFromCoreSystem]), ExceptionType.MappingConfig);
                    // Terminal card codes are stored exactly as configured, so a debit card must
                    // be mapped with the "(D)" suffix, e.g. "5(D)", to be found by
                    // ConvertToCodTarjetaMilelio.
                    MapeoTarjetasCreditoValue.Add(valueFromCoreSystem, keyFromMilelio.ToUpper());
                }
                // Mappings for any entity other than a card or a currency fall through both
                // branches and are ignored.
                if (mapeo.Entidad == MapeCodigosSistemaTipoEntidad.Moneda)
                {
                    MapeoMonedasKey.Add(keyFromMilelio.ToUpper(), valueFromCoreSystem);
                    // Two MileLio currencies cannot share one terminal code, because results from
                    // the terminal are mapped back through this reverse lookup.
                    if (MapeoMonedasValue.ContainsKey(valueFromCoreSystem))
                        throw new BusinessException(StringUtils.FormatString(
                            "El codigo {0} de la moneda {1} ya es utilizado para la moneda {2}",
                            valueFromCoreSystem,
                            keyFromMilelio,
                            MapeoMonedasValue[valueFromCoreSystem]),ExceptionType.MappingConfig);
                    // The reverse key is the terminal code exactly as configured, so
                    // ConvertToCodMonedaMilelio only finds it if it matches Int16.ToString output;
                    // for example "32" matches the terminal value 32, but "032" does not.
                    MapeoMonedasValue.Add(valueFromCoreSystem, keyFromMilelio.ToUpper());
                }
            }
        }

        /// <summary>
        /// Converts a MileLio currency code to the terminal's numeric code. The mapped value must
        /// parse as Int16; otherwise a CreditValidationException is thrown, as it is for an unknown
        /// currency.
        /// </summary>
        private Int16 ConvertFromMonedaMilelio(string MileLioMonedaCode)
        {
            // Input is normalised the same way as the stored keys: " ab" becomes "AB". A null code
            // becomes an empty string, which never matches because blank MileLio codes are skipped
            // when mapping.
            MileLioMonedaCode = MileLioMonedaCode.TrimOrEmpty().ToUpper();
            if (this.MapeoMonedasKey.ContainsKey(MileLioMonedaCode))
            {
                Int16 retValue;
                // The mapped terminal code must be a valid Int16. A mapping of "32" returns 32,
                // while a non-numeric or out-of-range value such as "40000" throws.
                if (Int16.TryParse(this.MapeoMonedasKey[MileLioMonedaCode], out retValue))
                    return retValue;
                else
                    throw new CreditValidationException(String.Format("Código de Moneda con errores al definirla en el Mapeo de Códigos de Sistema\n." +
                        "Se esperaba un número y se obtuvo string ({0}).", MileLioMonedaCode));
            }
            else
                throw new CreditValidationException("Moneda " + MileLioMonedaCode + " no definida.");
        }

        /// <summary>
        /// Reverse lookup for a currency returned by the terminal. It throws
        /// CreditValidationException when the number has no mapping, which aborts ReadCard or
        /// DoQuery.
        /// </summary>
        private String ConvertToCodMonedaMilelio(Int16 moneda)
        {
            if (this.MapeoMonedasValue.ContainsKey(moneda.ToString()))
                return this.MapeoMonedasValue[moneda.ToString()];
            else
                throw new CreditValidationException("Moneda " + moneda.ToString() + " no definida.");
        }

        private String ConvertToCodTarjetaMilelio(Int16 idTarjeta, Boolean esDebito)
        {
            // Debit cards are looked up under the id plus "(D)". Id 5 with esDebito true searches
            // for "5(D)" and with false searches for "5", so the credit and debit variants can map
            // to different MileLio cards.
            String keyAbuscar = idTarjeta.ToString();
            if (esDebito)
                keyAbuscar += "(D)";
            if (this.MapeoTarjetasCreditoValue.ContainsKey(keyAbuscar))
                return this.MapeoTarjetasCreditoValue[keyAbuscar];
            else
                throw new TarjetaCreditoNotFoundException("Tarjeta ID:" + idTarjeta.ToString() + " en TransAct no definida en MileLio. Es débito: " + esDebito);
        }

        /// <summary>
        /// Inverse of ConvertToCodTarjetaMilelio. A MileLio card mapped to "5(D)" yields 5, because
        /// the component receives only the numeric id.
        /// </summary>
        private Int16 ConvertFromCodTarjetaMilelio(string codTarjetaMilelio)
        {
            codTarjetaMilelio = codTarjetaMilelio.TrimOrEmpty().ToUpper();
            if (this.MapeoTarjetasCreditoKey.ContainsKey(codTarjetaMilelio))
            {
                var keyFromCoreSystem = this.MapeoTarjetasCreditoKey[codTarjetaMilelio];
                // Replace removes every "(D)" in the value, not just the trailing one, before the
                // Int16 parse.
                if (keyFromCoreSystem.EndsWith("(D)"))
                    keyFromCoreSystem = keyFromCoreSystem.Replace("(D)", "");
                Int16 retValue;
                if (Int16.TryParse(keyFromCoreSystem,out retValue))
                    return retValue;
                else
                    throw new CreditValidationException(String.Format("Codigo de tarjeta con errores al definirlo en el Mapeo de Códigos de Sistema.\nSe esperaba un número y se obtuvo string ({0})", keyFromCoreSystem));
            }
            else
                throw new TarjetaCreditoNotFoundException("Código de Tarjeta:" + codTarjetaMilelio + " en MileLio no definido en TransAct.");
        }

        /// <summary>
        /// Any failure, whether creating the component or setting its properties, is rethrown as a
        /// CreditValidationException that carries only the original message.
        /// </summary>
        protected override void InitComponent( CreditValidatorConfig config)
        {
            try
            {
                // A fresh component is created on every call, replacing any earlier instance in
                // the field.
                ISOTransAct = new TransActLIB();

                ISOTransAct.DireccionIP = config.DireccionIPServidorCentral;
                ISOTransAct.RutaUDL = config.ParametrosWrapper;
                ISOTransAct.Imprime = config.ImrimirTransaccion;

                // Printer type, model and receipt header values are only set when printing is
                // enabled. Enum values not listed in a switch leave that component property
                // untouched.
                if (config.ImrimirTransaccion)
                {
                    switch (config.TipoImpresora)
                    {
                        case CreditValidatorConfig.TipoConexionImpresora.Local:
                            ISOTransAct.TipoImpresora = 0;
                            break;
                        case CreditValidatorConfig.TipoConexionImpresora.Red:
                            ISOTransAct.TipoImpresora = 1;
                            break;
                        case CreditValidatorConfig.TipoConexionImpresora.Unknow:
                            ISOTransAct.TipoImpresora = 2;
                            break;
                    }
                    switch (config.ModeloImpresora)
                    {
                        case CreditValidatorConfig.ModeloFisicoImpresora.BematechMp20Mi:
                            ISOTransAct.ModeloImpresora = 1;
                            break;
                        case CreditValidatorConfig.ModeloFisicoImpresora.BematechMp25Fi:
                            ISOTransAct.ModeloImpresora = 2;
                            break;
                        case CreditValidatorConfig.ModeloFisicoImpresora.BematechMp25Ti:
                             ISOTransAct.ModeloImpresora = 10;
                             break;
                    }
                    ISOTransAct.NombreImpresora = config.NombreImpresora;
                    ISOTransAct.Copias = config.CopiasImpresion;
                    ISOTransAct.RucComercio = config.NroRegistroImpositivo;
                    ISOTransAct.Comercio = config.NombreComercio;
                    ISOTransAct.DirTel = config.DirTelImpresion;
                }

                // The branch code goes to the component's Deposito property; these three values
                // were already checked as non-blank in the constructor.
                ISOTransAct.Empresa = config.Empresa;
                ISOTransAct.Deposito = config.Sucursal;
                ISOTransAct.Caja = config.Caja;
                // HabConfig and SiempreVisible are fixed here and do not depend on the
                // configuration.
                ISOTransAct.HabConfig = false;
                ISOTransAct.SiempreVisible = true;
                ISOTransAct.ModificarMonto = config.ModificarMonto;
                ISOTransAct.ModificarMoneda = config.ModificarMoneda;
                ISOTransAct.ModificarOperacion = config.ModificarOperacion;
                ISOTransAct.ModificarPlan = config.ModificarPlan;
                ISOTransAct.ModificarCuota = config.ModificarPlan;

                // IniciarComponente runs only after every property above is set, so the component
                // starts with the full configuration.
                ISOTransAct.IniciarComponente();
            }
            catch (Exception ex)
            {
                throw new CreditValidationException("Error al Iniciar el Cliente TransAct. Compruebe que esté instalado adecuadamente." + Environment.NewLine +
                    "Información Adicional:" + ex.Message);
            }
        }

        /// <summary>
        /// After this call the field is null, so the wrapper has no component until InitComponent
        /// runs again.
        /// </summary>
        protected override void ReleaseComponent()
        {
            ISOTransAct.Liberar();
            ISOTransAct = null;
        }

        /// <summary>
        /// Runs the component's close process and returns its Respuesta text as the result.
        /// </summary>
        public override string DoCloseOfTransactions()
        {
            ISOTransAct.ProcesarCierre();
            return ISOTransAct.Respuesta;
        }

        /// <summary>
        /// Reads a card without charging it. A card id of 0 or less leaves the MileLio card code
        /// unset; the currency is always mapped back and throws if the terminal's currency is not
        /// mapped.
        /// </summary>
        public override CreditValidatorResult ReadCard(CreditValidatorParams param)
        {
            // Any exception, including an unmapped card or currency code, is rethrown as a
            // CreditValidationException with the original message appended.
            try
            {
                CreditValidatorResult credResult = new CreditValidatorResult();

                // Aprobado holds the boolean result of LeerTarjeta; the card details below are
                // copied from the component's properties regardless of that result.
                credResult.Aprobado = ISOTransAct.LeerTarjeta();

                if (ISOTransAct == null)
                {
                    credResult.ErrorInterno = true;
                    return credResult;
                }

                
                credResult.LecturaManual = ISOTransAct.LecturaManual;
                credResult.EsDebito = ISOTransAct.Debito;
                // An IdTarjeta of 0 or below means no mappable card, so MileLioTarjetaCode stays
                // unset instead of triggering TarjetaCreditoNotFoundException.
                if (ISOTransAct.IdTarjeta > 0)
                    credResult.MileLioTarjetaCode = ConvertToCodTarjetaMilelio(ISOTransAct.IdTarjeta, ISOTransAct.Debito);
                credResult.MileLioMonedaCode = ConvertToCodMonedaMilelio(ISOTransAct.Moneda);
                credResult.Tarjeta = ISOTransAct.Tarjeta;
                credResult.NroTarjeta = ISOTransAct.NroTarjeta;
                credResult.TitularTarjeta = ISOTransAct.Titular;
                credResult.VencimientoTarjeta = ISOTransAct.Vencimiento;
                credResult.Respuesta = ISOTransAct.Respuesta;

                // This wrapper never fills in a bank code or BIN; these fields are always returned
                // as null and empty.
                credResult.MileLioBancoCode = null;
                credResult.TarjetaBin = "";

                return credResult;
            }
            catch (Exception ex)
            {
                throw new CreditValidationException("Error al LeerTarjeta" + Environment.NewLine +
                    "Información Adicional:" + ex.Message );
            }
        }

        /// <summary>
        /// Only parameter validation, code conversion and the component call can fail; each failure
        /// is logged and rethrown unchanged. With editable set, the component may let the operator
        /// change amount, currency and card instead of requiring them up front.
        /// </summary>
        public override CreditValidatorResult DoQuery(CreditValidatorParams CreditValidatorParams, Boolean editable = false)
        {
            string strLog = "";
            try
            {
                // Math.Round on a decimal uses banker's rounding: 10.545 becomes 10.54 and 10.555
                // becomes 10.56. The rounded value is both logged and sent to the component.
                decimal decMonto = System.Math.Round(CreditValidatorParams.Monto, 2);
                // The log header is built first, so the finally block writes the request
                // parameters even if a later step throws.
                strLog = Environment.NewLine + StringUtils.FormatString("{0:dd/MM/yyyy HH:mm:ss}: DO QUERY:", DateTime.Now) + Environment.NewLine +
                                "\tParámetros:" + Environment.NewLine +
                                "\t\tEditable = " + editable + Environment.NewLine +
                                "\t\tOperación = " + CreditValidatorParams.Operacion + Environment.NewLine +
                                "\t\tMonto = " + decMonto + Environment.NewLine +
                                "\t\tMoneda = " + CreditValidatorParams.MileLioMonedaCode + Environment.NewLine +
                                "\t\tNro Doc Original = " + CreditValidatorParams.NroDocOriginal + Environment.NewLine +
                                "\t\tNro Fanfold = " + CreditValidatorParams.NroDGI + Environment.NewLine +
                                "\t\tCuotas = " + CreditValidatorParams.Cuotas + Environment.NewLine +
                                "\t\tConsumidorFinal = " + CreditValidatorParams.ConsumidorFinal + Environment.NewLine +
                                "\t\tTarjeta = " + CreditValidatorParams.TarjetaCod;

                // Sales map to operation 0; cancellations and returns both map to 1 and take the
                // extra checks below.
                switch (CreditValidatorParams.Operacion)
                {
                    case CreditValidatorParams.TipoOperacion.Venta:
                        ISOTransAct.Operacion = 0;
                        break;
                    case CreditValidatorParams.TipoOperacion.Cancelacion:
                    case CreditValidatorParams.TipoOperacion.Devolucion:
                        ISOTransAct.Operacion = 1;
                        break;
                }
                // A refund needs the original document number, and unless editable it also needs a
                // non-zero instalment count. A missing value throws before anything is sent to the
                // component.
                if (ISOTransAct.Operacion == 1)
                {
                    if (string.IsNullOrEmpty(CreditValidatorParams.NroDocOriginal))
                        throw new CreditValidationException("No se ha ingresado el Numero de Documento");
                    if (!editable && CreditValidatorParams.Cuotas == 0)
                        throw new CreditValidationException("No se setearon las cuotas");
                    ISOTransAct.NroDocOriginal = CreditValidatorParams.NroDocOriginal;
                    ISOTransAct.ModificarMonto = editable;
                    ISOTransAct.ModificarCuota = editable;
                }

                ISOTransAct.Monto = decMonto;
                // ModificarMonto is set from editable for every operation, so the constructor-time
                // setting from config is overwritten on each query.
                ISOTransAct.ModificarMonto = editable;
                // In editable mode the currency and card are only sent when given, so blank codes
                // leave the choice to the component. Otherwise both are required: a blank card
                // code matches no mapping and throws TarjetaCreditoNotFoundException.
                if (editable)
                {
                    if(!string.IsNullOrWhiteSpace(CreditValidatorParams.MileLioMonedaCode))
                        ISOTransAct.Moneda = ConvertFromMonedaMilelio(CreditValidatorParams.MileLioMonedaCode);
                    if (!String.IsNullOrWhiteSpace(CreditValidatorParams.TarjetaCod))
                    {
                        ISOTransAct.IdTarjeta = ConvertFromCodTarjetaMilelio(CreditValidatorParams.TarjetaCod);
                    }
                }
                else
                {
                    ISOTransAct.Moneda = ConvertFromMonedaMilelio(CreditValidatorParams.MileLioMonedaCode);
                    ISOTransAct.IdTarjeta = ConvertFromCodTarjetaMilelio(CreditValidatorParams.TarjetaCod);
                }
                ISOTransAct.Cuotas = CreditValidatorParams.Cuotas;
                ISOTransAct.Plan = 0;
                // true is sent as 1 and false as 2; a null value leaves the component's current
                // ConsumidorFinal unchanged.
                if (CreditValidatorParams.ConsumidorFinal.HasValue)
                    ISOTransAct.ConsumidorFinal = CreditValidatorParams.ConsumidorFinal.Value ? 1 : 2;
                ISOTransAct.TipoImpresion = 1;
                // The fiscal document number is reduced to its numeric part, for example "A-1234"
                // becomes "1234", before being sent.
                ISOTransAct.NroFanFold = GetNumberOnly( CreditValidatorParams.NroDGI);
                // All inputs must be set before RealizarConsulta; the result is read back from the
                // same component properties afterwards.
                ISOTransAct.RealizarConsulta();

                strLog += Environment.NewLine + "\tRetorno:";
                CreditValidatorResult credResult = new CreditValidatorResult();
                if (ISOTransAct == null)
                {
                    strLog += Environment.NewLine + "\t\tError Interno";
                    credResult.ErrorInterno = true;
                    return credResult;
                }
                // A rejected query returns a result with only Aprobado set; the component's
                // Respuesta is logged but not copied.
                credResult.Aprobado = ISOTransAct.Aprobado;
                if (credResult.Aprobado)
                {
                    // The card number is masked in the log, so "123456789" is written as
                    // "*****6789".
                    strLog += Environment.NewLine + "\t\tAprobado = " + ISOTransAct.Aprobado +
                                    Environment.NewLine + "\t\tLecturaManual = " + ISOTransAct.LecturaManual +
                                    Environment.NewLine + "\t\tAutorizacion = " + ISOTransAct.Autorizacion +
                                    Environment.NewLine + "\t\tAutorizacionManual = " + ISOTransAct.AutorizacionManual +
                                    Environment.NewLine + "\t\tTarjeta = " + ISOTransAct.Tarjeta +
                                    Environment.NewLine + "\t\tNroTarjeta = " + MaskCardNumber(ISOTransAct.NroTarjeta) +
                                    Environment.NewLine + "\t\tTitular " + ISOTransAct.Titular +
                                    Environment.NewLine + "\t\tVencimiento = " + ISOTransAct.Vencimiento +
                                    Environment.NewLine + "\t\tLote = " + ISOTransAct.Lote +
                                    Environment.NewLine + "\t\tTicket = " + ISOTransAct.Ticket +
                                    Environment.NewLine + "\t\tCodComercio = " + ISOTransAct.CodComercio +
                                    Environment.NewLine + "\t\tIDTerminal = " + ISOTransAct.IDTerminal +
                                    Environment.NewLine + "\t\tOperacion = " + (ISOTransAct.Operacion == 0 ? "Venta" : ISOTransAct.Operacion == 1 ? "Anulación" : "-") +
                                    Environment.NewLine + "\t\tDevIVAText = " + ISOTransAct.DevIVATexto +
                                    Environment.NewLine + "\t\tDebito = " + ISOTransAct.Debito +
                                    Environment.NewLine + "\t\tCuotas = " + ISOTransAct.Cuotas +
                                    Environment.NewLine + "\t\tMonto = " + ISOTransAct.Monto +
                                    Environment.NewLine + "\t\tCI = " + ISOTransAct.CI +
                                    Environment.NewLine + "\t\tNroDocOriginal = " + ISOTransAct.NroDocOriginal +
                                    Environment.NewLine + "\t\tBancoCodigo = " + ISOTransAct.BancoCodigo +
                                    Environment.NewLine + "\t\tRespuesta = " + ISOTransAct.Respuesta + Environment.NewLine;
                    credResult.LecturaManual = ISOTransAct.LecturaManual;
                    credResult.NroAutorizacion = ISOTransAct.Autorizacion;
                    credResult.AutorizacionManual = ISOTransAct.AutorizacionManual;
                    // The returned card and currency are mapped back to MileLio codes. An unmapped
                    // terminal code throws here even though the terminal approved, and the error
                    // is logged and rethrown.
                    credResult.MileLioTarjetaCode = ConvertToCodTarjetaMilelio(ISOTransAct.IdTarjeta, ISOTransAct.Debito);
                    credResult.MileLioMonedaCode = ConvertToCodMonedaMilelio(ISOTransAct.Moneda);
                    credResult.Tarjeta = ISOTransAct.Tarjeta;
                    credResult.NroTarjeta = ISOTransAct.NroTarjeta;
                    credResult.TitularTarjeta = ISOTransAct.Titular;
                    credResult.VencimientoTarjeta = ISOTransAct.Vencimiento;
                    credResult.Lote = ISOTransAct.Lote;
                    credResult.NroTicket = ISOTransAct.Ticket;
                    // An empty ticket number from the component is stored as "0".
                    if (credResult.NroTicket == "")
                        credResult.NroTicket = "0";
                    credResult.CodComercio = ISOTransAct.CodComercio;
                    credResult.IDTerminal = ISOTransAct.IDTerminal;
                    credResult.Operacion = ISOTransAct.Operacion;
                    credResult.DevIVATexto = ISOTransAct.DevIVATexto;
                    credResult.EsDebito = ISOTransAct.Debito;
                    credResult.Cuotas = ISOTransAct.Cuotas;
                    credResult.Monto = ISOTransAct.Monto;
                    credResult.DocumentoIdentidad = ISOTransAct.CI;
                    credResult.MileLioBancoCode = null;
                    credResult.NroDocOriginal = ISOTransAct.NroDocOriginal;
                    credResult.TarjetaBin = "";
                    // The tax refund amount is always stored as a positive number, whatever sign
                    // the component reports.
                    credResult.MontoReintegroImp = Math.Abs(ISOTransAct.MontoImp);
                    credResult.TextoReintegroImp = ISOTransAct.MontoImpTexto;
                    credResult.TipoCuenta = ISOTransAct.TipoCuenta;
                    credResult.Respuesta = ISOTransAct.Respuesta;
                    // The summary text is appended after the component's own Respuesta, so callers
                    // see both.
                    credResult.Respuesta += "Transaccion Aprobada " + ISOTransAct.Autorizacion + " Nro Tarjeta " + ISOTransAct.NroTarjeta;
                    credResult.Respuesta += " Cod. Comercio " + ISOTransAct.CodComercio + " IdTerminal " + ISOTransAct.IDTerminal;
                }
                else
                {
                    strLog += Environment.NewLine + "\t\tAprobado = " + ISOTransAct.Aprobado +
                                    Environment.NewLine + "\t\tRespuesta = " + ISOTransAct.Respuesta + Environment.NewLine;
                }
                return credResult;

            }
            catch (Exception ex)
            {
                // The error and stack trace are appended to the log, and the original exception is
                // rethrown with its stack intact.
                strLog += Environment.NewLine + "\tERROR: " + ex.Message + Environment.NewLine + "\t\t" + ex.StackTrace;
                throw;
            }
            finally
            {
                // Runs on success, failure and early return, so every query leaves one log entry.
                LogAction(strLog);
            }
        }

        /// <summary>
        /// Numbers of four characters or fewer, or null or empty values, are returned unmasked;
        /// longer ones keep only their last four characters visible.
        /// </summary>
        private static string MaskCardNumber(string nroTarjeta)
        {
            if (String.IsNullOrEmpty(nroTarjeta) || nroTarjeta.Length <= 4)
                return nroTarjeta;
            return new String('*', nroTarjeta.Length - 4) + nroTarjeta.Substring(nroTarjeta.Length - 4);
        }

        /// <summary>
        /// Returns blank input unchanged. A value that already parses as Int64 is also returned
        /// unchanged, so "-5" stays "-5".
        /// </summary>
        string GetNumberOnly(string p)
        {
            if (p.IsNullOrWhiteSpace())
                return p;
            Int64 numericValue;
            if (Int64.TryParse(p, out numericValue))
                return p;
            // Only a value with exactly one hyphen and a numeric second part is reduced. "A-123"
            // gives "123", while "A-1-2" or "A-B" fall through.
            var split = p.Split('-');
            if (split.Length == 2)
            {
                if (Int64.TryParse(split[1], out numericValue))
                    return split[1];
            }
            // When no numeric part is found, support is emailed and the original text is still
            // returned, so the query goes ahead with the unreduced value.
            MailUtils.SendMailToSupport(StringUtils.FormatString("No se pudo Obtener la parte numérica de {0}", p)
                , "INFO: Numero de Factura en Transact: no se pudo obtener", true);
            return p;

        }

        /// <summary>
        /// Updates the passed-in queryResult in place. On success it sets authorization, batch and
        /// response; on failure only the response is changed.
        /// </summary>
        public override Boolean ConfirmTransaction(String documentNumber, CreditValidatorResult queryResult)
        {
            string strLog = "";
            try
            {
                strLog = Environment.NewLine + StringUtils.FormatString("{0:dd/MM/yyyy HH:mm:ss}: CONFIRM TRANSACTION:", DateTime.Now) + Environment.NewLine +
                                "\tParametros:" + Environment.NewLine +
                                "\t\tDocumentNumber = " + documentNumber;
                // The boolean result of ConfirmarTransaccion is returned unchanged to the caller;
                // exceptions are logged and rethrown.
                if (ISOTransAct.ConfirmarTransaccion(documentNumber))
                {
                    queryResult.NroAutorizacion = ISOTransAct.Autorizacion;
                    queryResult.Lote = ISOTransAct.Lote;
                    queryResult.Respuesta = ISOTransAct.Respuesta;
                    strLog += Environment.NewLine + "\tRespuesta:" + Environment.NewLine +
                                "\t\tRetorno = true" + Environment.NewLine +
                                "\t\tAutorizacion = " + ISOTransAct.Autorizacion + Environment.NewLine +
                                "\t\tLote = " + ISOTransAct.Lote + Environment.NewLine +
                                "\t\tRespuesta = " + ISOTransAct.Respuesta;
                    return true;
                }
                else
                {
                    queryResult.Respuesta = ISOTransAct.Respuesta;
                    strLog += Environment.NewLine + "\tRespuesta:" + Environment.NewLine +
                                "\t\tRetorno = false" + Environment.NewLine +
                                "\t\tRespuesta = " + ISOTransAct.Respuesta;
                    return false;
                }
            }
            catch (Exception ex)
            {
                strLog += Environment.NewLine + "\tERROR: " + ex.Message + Environment.NewLine + "\t\t" + ex.StackTrace;
                throw;
            }
            finally
            {
                LogAction(strLog);
            }
        }

        public override Boolean PrintTransaction()
        {
            return ISOTransAct.ImprimirTransaccion();
        }

        /// <summary>
        /// Appends to one file per day under the logs folder's TransAct subfolder, creating that
        /// folder the first time. Entries carry their own leading newlines, so consecutive calls
        /// stay separated.
        /// </summary>
        private static void LogAction(String msg)
        {
            String directory = ApplicationHelper.GetLogsFolder() + "\\TransAct";
            if (!Directory.Exists(directory))
                Directory.CreateDirectory(directory);
            // The file name comes from the current local date, so a query and its confirmation
            // logged after midnight land in different files.
            String filePath = StringUtils.FormatString("TC_{0:yyyyMMdd}.txt", DateTime.Now);
            File.AppendAllText(directory + "\\" + filePath, msg);
        }

        /// <summary>
        /// Returns the same fixed set of flags on every call, whatever parametros holds.
        /// </summary>
        public static CreditValidatorBehaviour GetCreditValidatorBehaviour(String[] parametros)
        {
            return new CreditValidatorBehaviour()
                {
                    HasOwnGUI = true,
                    AllowReprintAnyTransaction = true,
                    AutomaticSelfPrintTransactions = false,
                    ImplementsReadCard = true,
                    RequiresPOSCode = true
                };
        }
    }
}
