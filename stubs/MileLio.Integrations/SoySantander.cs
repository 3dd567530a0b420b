// Stand-in for the Soy Santander QR payment integration (see PagoQR); its credential is assertion.
using MileLio.Commons.Interfaces;

namespace MileLio.Integrations.SantanderSoy
{
    public class SoySantander : PagoQR
    {
        public SoySantander(ApiPagosParams parametros) : base(parametros, "assertion") { }
    }
}
