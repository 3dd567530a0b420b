/*
 * SERVER, BRANCH and BOTH take the implicit values 0, 1 and 2, and the later names alias them.
 */
namespace MileLio.Commons.Interfaces
{
    public enum GadgetType
    {
        SERVER,
        BRANCH,
        BOTH,
        Cotizaciones = 3,
        Dashboard = 4,
        Vertical = 5,
        Branch = BRANCH,
        All = BOTH,
        Sucursal = BRANCH,
        GADGET_SERVER = SERVER,
        GADGET_BRANCH = BRANCH,
        GADGET_COMMON = BOTH,
    }
}
