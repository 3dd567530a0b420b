namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Web order fulfilment type. The value is stored, so keep the member order.
    /// </summary>
    public enum OrdenWebTipoPickup
    {
        PICKUP,
        DELIVERY,
        // Names the callers use; an alias takes the value of the member it means.
        Pickup = PICKUP,
    }
}
