/*
 * Charge and refund contract. DevolucionOrden defaults to amount 0, an empty currency code and no
 * cancel; both calls return InterfacePagosResult.
 */
namespace MileLio.Commons.Interfaces
{
    public interface InterfacePagos
    {
        InterfacePagosResult Cobrar(decimal amount, decimal amountPending, string mileLioMonedaCod, string NumeroDocumento = null);
        InterfacePagosResult DevolucionOrden(string transactionInfo, decimal amount = 0, string mileLioMonedaCod = "", bool cancel = false);
    }
}
