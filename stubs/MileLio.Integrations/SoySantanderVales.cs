// Stand-in for the Soy Santander voucher payment integration (see PagoQR); its credential is assertion.
using MileLio.Commons.Interfaces;

namespace MileLio.Integrations.SantanderSoy
{
    public class SoySantanderVales : PagoQR
    {
        public SoySantanderVales(ApiPagosParams parametros) : base(parametros, "assertion") { }
    }
}
