/*
 * Defines the contract a card payment validator implements and the objects passed into and out of
 * it. A validator is built from a CreditValidatorConfig, which the base constructor hands straight
 * to InitComponent, and Dispose hands control to ReleaseComponent. Callers fill a
 * CreditValidatorParams, which starts online, and pass it to ReadCard or DoQuery. Both return a
 * CreditValidatorResult that starts unapproved, and ConfirmTransaction takes a document number
 * together with such a result. Printing, mapping setup and closing transactions are further
 * abstract steps that each implementation supplies.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Commons.CreditValidations
{
    public abstract class CreditValidator : IDisposable
    {
        #region "GERNERAL"

        public const string DebitoKey = "(D)";

        /// <summary>
        /// Calls the abstract InitComponent from the base constructor, so the override runs before
        /// the derived class's own constructor body; it can rely only on the config argument and on
        /// field initializers, not on state the derived constructor assigns.
        /// </summary>
        public CreditValidator(CreditValidatorConfig CreditValidatorConfig)
        {
            InitComponent(CreditValidatorConfig);
        }

        protected abstract void InitComponent(CreditValidatorConfig CreditValidatorConfig);


        protected abstract void ReleaseComponent();


        /// <summary>
        /// There is no disposed flag, so every call runs ReleaseComponent again and an override
        /// sees one call per Dispose.
        /// </summary>
        public void Dispose()
        {
            ReleaseComponent();
        }
        #endregion


        #region "USADO POR CONTROLLER"

        public abstract CreditValidatorResult ReadCard(CreditValidatorParams param);


        /// <summary>
        /// Returns the same result type as ReadCard, so either outcome can be passed on to
        /// ConfirmTransaction.
        /// </summary>
        public abstract CreditValidatorResult DoQuery(CreditValidatorParams validatorParams, bool editable = false);


        public abstract bool ConfirmTransaction(string documentNumber, CreditValidatorResult queryResult);


        public abstract bool PrintTransaction();
        #endregion


        #region "USADO EN EL MAPEO INICIAL" 
        protected abstract void GenerateMapping();
        #endregion


        #region "USADO POR EL VIEW MODEL" 
        public abstract string DoCloseOfTransactions();


        #endregion

    }

    public class CreditValidatorParams
    {
        /// <summary>
        /// Several names alias one value: VENTA equals Venta (0), ANULACION and Cancelacion equal
        /// Anulacion (1), and NC and Devolucion equal DEVOLUCION (4). A switch therefore can't list
        /// two aliases of one value as separate cases.
        /// </summary>
        public enum TipoOperacion
        {
            Venta = 0,
            Anulacion = 1,
            ReversoLuegoDeCierre = 2,
            COBRO = 3,
            DEVOLUCION = 4,
            REIMPRESION_ANULACION = 5,
            AnulacionVentaDebito = 6,
            AnulacionVentaCredito = 7,
            CartaAuxiliar_Mutuo = 8,
            VENTA = Venta,
            NC = DEVOLUCION,
            ANULACION = Anulacion,
            Cancelacion = Anulacion,
            Devolucion = DEVOLUCION,
        }

        /// <summary>
        /// Only Online is set here, so a fresh instance has Operacion Venta (0), Monto 0, Cuotas 0,
        /// null strings and ConsumidorFinal null.
        /// </summary>
        public CreditValidatorParams()
        {
            this.Online = true;
        }

        /// <summary>
        /// This is a public field rather than a property, so reflection over properties and WPF
        /// bindings skip it.
        /// </summary>
        public bool FacturaTieneRUT = false;

        public bool Online { get; set; }
        public decimal Monto { get; set; }
        public string MileLioMonedaCode { get; set; }
        public string NroDocOriginal { get; set; }
        public DateTime FechaDocOriginal { get; set; }
        public TipoOperacion Operacion { get; set; }
        public short Cuotas { get; set; }
        public string TarjetaCod { get; set; }
        public bool EsDebito { get; set; }
        public string NroDocumento { get; set; }
        public UIElement MainControl { get; set; }
        public string NroTicketOriginal { get; set; }
        /// <summary>
        /// Nullable, so an unknown state (null) stays distinct from true and false.
        /// </summary>
        public bool? ConsumidorFinal { get; set; }
        public string NroDGI { get; set; }
        public long TransactionId { get; set; }
        public decimal TotalFacturaIVAInc { get; set; }
        public decimal TotalFacturaSinIVA { get; set; }
        public decimal FacturaMontoGravado { get; set; }
        public decimal Propina { get; set; }
        public string PaymentID { get; set; }
        public decimal CotizacionConversionFacturaEnMonedaMP { get; set; }
    }

    public class CreditValidatorResult
    {
        /// <summary>
        /// Aprobado starts false, so a result counts as unapproved until an implementation sets it.
        /// </summary>
        public CreditValidatorResult()
        {
            this.Aprobado = false;
        }

        public decimal Monto { get; set; }
        public bool Aprobado { get; set; }
        public string NroAutorizacion { get; set; }
        public string MileLioTarjetaCode { get; set; }
        public string MileLioMonedaCode { get; set; }
        public string Tarjeta { get; set; }
        public string NroTarjeta { get; set; }
        public string TarjetaBin { get; set; }
        public string TitularTarjeta { get; set; }
        public string DocumentoIdentidad { get; set; }
        public string CodComercio { get; set; }
        public string IDTerminal { get; set; }
        /// <summary>
        /// A plain int rather than TipoOperacion: storing (int)TipoOperacion.DEVOLUCION gives 4,
        /// and comparing against the enum needs a cast back.
        /// </summary>
        public int Operacion { get; set; }
        public string Respuesta { get; set; }
        public string CodRespuesta { get; set; }
        public string Lote { get; set; }
        public string DevIVATexto { get; set; }
        public string NroTicket { get; set; }
        public string NroDocOriginal { get; set; }
        public bool LecturaManual { get; set; }
        public bool AutorizacionManual { get; set; }
        public short Cuotas { get; set; }
        public string VencimientoTarjeta { get; set; }
        public bool EsDebito { get; set; }
        public string MileLioBancoCode { get; set; }
        public bool ErrorInterno { get; set; }
        public decimal MontoReintegroImp { get; set; }
        public string TextoReintegroImp { get; set; }
        public string TipoCuenta { get; set; }
        public long TransactionId { get; set; }
        public Boolean QRInput { get; set; }   //True si QR-input, False si Card-input
    }

    public class CreditValidatorConfig
    {
        /// <summary>
        /// Defaults are no transaction printing, a Windows connection (2), two copies and model
        /// ESPunRoyo (0); ListaMapeos and all strings stay null, and the Modificar flags stay
        /// false.
        /// </summary>
        public CreditValidatorConfig()
        {
            this.ImrimirTransaccion = false;
            this.TipoImpresora = TipoConexionImpresora.Windows;
            this.CopiasImpresion = 2;
            this.ModeloImpresora = ModeloFisicoImpresora.ESPunRoyo;
        }

        /// <summary>
        /// Local is an alias of Windows, and both have the value 2.
        /// </summary>
        public enum TipoConexionImpresora
        {
            Serial = 0,
            Paralela = 1,
            Windows = 2,
            Red = 3,
            Unknow = 4,
            Local = Windows,
        }

        public enum ModeloFisicoImpresora
        {
            ESPunRoyo = 0,
            ESPDosRoyo = 1,
            Estandar = 2,
            BematechMp20Mi = 3,
            BematechMp25Fi = 4,
            BematechMp25Ti = 5,
        }

        public string Empresa { get; set; }
        public string Sucursal { get; set; }
        public string Caja { get; set; }
        public string DireccionIPServidorCentral { get; set; }
        public string ParametrosWrapper { get; set; }
        public bool ModificarMonto { get; set; }
        public bool ModificarCuota { get; set; }
        public bool ModificarMoneda { get; set; }
        public bool ModificarOperacion { get; set; }
        public bool ModificarPlan { get; set; }

        public TipoConexionImpresora TipoImpresora { get; set; }

        public bool ImrimirTransaccion { get; set; }

        public ModeloFisicoImpresora ModeloImpresora { get; set; }
        public string NombreImpresora { get; set; }
        public short CopiasImpresion { get; set; }

        public string NombreComercio { get; set; }
        public string NroRegistroImpositivo { get; set; }
        public string DirTelImpresion { get; set; }

        /// <summary>
        /// The constructor does not create this list, so assign it before iterating.
        /// </summary>
        public List<MileLio.Commons.Interfaces.IMapeoCodigosSistema> ListaMapeos { get; set; }
    }


    /// <summary>
    /// Capability flags, all of them false on a new instance.
    /// </summary>
    public class CreditValidatorBehaviour
    {
        public bool HasOwnGUI { get; set; }
        public bool AutomaticSelfPrintTransactions { get; set; }
        public bool AllowReprintAnyTransaction { get; set; }
        public bool ImplementsReadCard { get; set; }
        public bool RequiresPOSCode { get; set; }
    }

}
