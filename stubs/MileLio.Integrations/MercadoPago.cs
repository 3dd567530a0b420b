// Stand-in for the MercadoPago QR payment integration (see PagoQR); its credential is tokenMP.
using MileLio.Commons.Interfaces;

namespace MileLio.Integrations.MercadoPago
{
    public class MercadoPago : PagoQR
    {
        public MercadoPago(ApiPagosParams parametros) : base(parametros, "tokenMP") { }
    }
}
