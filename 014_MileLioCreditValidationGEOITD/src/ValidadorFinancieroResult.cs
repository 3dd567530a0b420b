namespace MileLio.CreditValidation.GEOITD
{
    /// <summary>
    /// Operation codes of CreditValidatorResult.Operacion as the validators fill it.
    /// </summary>
    public class ValidadorFinancieroResult
    {
        public static class TipoOperacion
        {
            public const int VENTA = 0;
            public const int CANCELACION = 1;
        }
    }
}
