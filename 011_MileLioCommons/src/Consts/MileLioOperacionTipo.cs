namespace MileLio.Commons.Consts
{
    /// <summary>
    /// Kind of card operation recorded in CreditValidatorResult.Operacion: 0 a sale charge, 1 a
    /// refund (as CreditValidatorParams.TipoOperacion Venta and Anulacion), 2 a tax (IVA) refund.
    /// </summary>
    public static class MileLioOperacionTipo
    {
        public const int COBRO = 0;
        public const int DEVOLUCION = 1;
        public const int DEVOLUCION_IVA = 2;
    }
}
