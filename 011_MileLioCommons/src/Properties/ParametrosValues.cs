/*
 * Holds the fixed codes that stored parameter values are compared against. Each constant's prefix
 * names the parameter it belongs to: the card credit validator, the balance transfer at cash
 * close, or the program run after a close or an invoice.
 */
namespace MileLio.Commons.Properties
{
    /// <summary>
    /// Codes of the list values (LOV) of the parameters in ParametrosCodes, as the database holds
    /// them; the credit validators follow the MOC_CREDIT_VALIDATOR pattern.
    /// </summary>
    public static class ParametrosValues
    {
        /// <summary>
        /// The same "NONE" text also serves both EXEC_PROG parameters, so a value can only be told
        /// apart within its own parameter.
        /// </summary>
        public const string VALIDADOR_TX_CREDITO_NONE = "NONE";
        public const string VALIDADOR_TX_CREDITO_TransAct = "TRANSACT_CREDIT_VALIDATOR";
        public const string VALIDADOR_TX_CREDITO_TransActT4API = "TRANSACT_T4_API_CREDIT_VALIDATOR";
        public const string VALIDADOR_TX_CREDITO_TransActT4WS = "TRANSACT_T4_WS_CREDIT_VALIDATOR";
        public const string VALIDADOR_TX_CREDITO_GEOITD = "GEOITD_CREDIT_VALIDATOR";
        public const string VALIDADOR_TX_CREDITO_GEOITD_SIN_LECTURA = "GEOITD_SIN_LECTURA_CREDIT_VALIDATOR";
        public const string VALIDADOR_TX_CREDITO_LAPOS_INGENICO = "LAPOS_INGENICO_CREDIT_VALIDATOR";
        public const string VALIDADOR_TX_CREDITO_LAPOS_VERIFONE = "LAPOS_VERIFONE_CREDIT_VALIDATOR";
        public const string VALIDADOR_TX_CREDITO_Resonance = "RESONANCE_CREDIT_VALIDATOR";
        public const string VALIDADOR_TX_CREDITO_PosNet = "POSNET_CREDIT_VALIDATOR";
        public const string VALIDADOR_TX_CREDITO_Prisma = "PRISMA_CREDIT_VALIDATOR";
        /// <summary>
        /// These three are the possible values of the cash-close balance transfer parameter.
        /// </summary>
        public const string TRANSF_SALDO_CIERRE_CAJA_Transfiere = "TRANSFIERE";
        public const string TRANSF_SALDO_CIERRE_CAJA_Todo_Efectivo = "TODO_EFECTIVO";
        public const string TRANSF_SALDO_CIERRE_CAJA_Solo_Fondo_Fijo = "SOLO_FONDO_FIJO";
        /// <summary>
        /// Both program-run parameters use "NONE" to mean that no program is set.
        /// </summary>
        public const string EXEC_PROG_AFTER_CIERRE_NONE = "NONE";
        public const string EXEC_PROG_AFTER_FACTURA_NONE = "NONE";
    }
}
