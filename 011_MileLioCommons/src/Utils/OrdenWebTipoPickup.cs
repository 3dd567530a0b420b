/*
 * PICKUP is 0 and DELIVERY 1; Pickup is an alias of PICKUP.
 */
namespace MileLio.Commons.Utils
{
    public enum OrdenWebTipoPickup
    {
        PICKUP,
        DELIVERY,
        Pickup = PICKUP,
    }
}
