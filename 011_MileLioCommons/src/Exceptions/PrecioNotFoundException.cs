/*
 * Missing price errors typed ENTITY_NOT_FOUND. One constructor includes the client in its message,
 * and the other omits it and uses a different resource.
 */
using MileLio.Commons.Exceptions;

namespace MileLio.Commons.Exceptions
{
    public class PrecioNotFoundException : BusinessException
    {
        /// <summary>
        /// Format arguments go in this order: product name, SKU code, client.
        /// </summary>
        public PrecioNotFoundException(string nombreProducto, string coidgoSKU, string cliente)
            : base(string.Format(Properties.Messages.Precio_PrecioForClienteNotFound, nombreProducto, coidgoSKU, cliente), ExceptionType.ENTITY_NOT_FOUND)
        {
        }

        public PrecioNotFoundException(string nombreProducto, string coidgoSKU)
            : base(string.Format(Properties.Messages.Precios_PrecioNotFound, nombreProducto, coidgoSKU), ExceptionType.ENTITY_NOT_FOUND)
        {
        }
    }
}
