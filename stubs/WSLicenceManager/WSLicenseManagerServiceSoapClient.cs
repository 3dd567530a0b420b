// Stand-in for the client of the maker's licence web service, which can't be had here.
// A licence server stand-in always refuses: CheckLicence answers false for every request.
namespace MileLio.Commons.WSLicenceManager
{
    public class WSLicenseManagerServiceSoapClient
    {
        public bool CheckLicence(string codigoEmpresa, string codigoSucursal, string cpuId, string nombrePC, string usuarioWindows, string nombreAplicacion)
        {
            return false;
        }
    }
}
