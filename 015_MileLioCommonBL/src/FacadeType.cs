/*
 * Names the facade kinds; Branch and SERVER are aliases equal to BranchFacade and ServerFacade.
 */
namespace MileLio.Common.BL
{
    public enum FacadeType
    {
        ServerFacade = 0,
        BranchFacade = 1,
        CommonFacade = 2,
        Branch = BranchFacade,
        SERVER = ServerFacade
    }
}
