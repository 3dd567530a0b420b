/*
 * Missing exchange rate error typed ENTITY_NOT_FOUND, with the currency and branch formatted into
 * the resource message.
 */
using MileLio.Commons.Exceptions;

namespace MileLio.Commons.Exceptions
{
    public class CotizacionMonedaNotFoundException : BusinessException
    {
        public CotizacionMonedaNotFoundException(string moneda, string sucursal)
            : base(string.Format(Properties.Messages.Moneda_CotizacionNotFound,moneda,sucursal), ExceptionType.ENTITY_NOT_FOUND)
        {
        }
    }
}
