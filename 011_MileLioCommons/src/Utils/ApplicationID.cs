/*
 * Values run 0 to 4 in declaration order and WinControlPrecios is set to 5. Sales, SALES_MANAGER
 * and BackOffice are aliases; the last two equal 0.
 */
namespace MileLio.Commons.Utils
{
    public enum ApplicationID
    {
        MileLioManager = 0,
        MileLioSales,
        Promociones,
        RegistroHoras,
        Unknown,
        WinControlPrecios = 5,
        Sales = MileLioSales,
        SALES_MANAGER = MileLioManager,
        BackOffice = MileLioManager,
    }
}
