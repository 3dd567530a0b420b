/*
 * Card-not-found variant that inherits the ERROR type and the verbatim message.
 */
namespace MileLio.Commons.Exceptions.CreditValidation
{
    public class TarjetaCreditoNotFoundException : CreditValidationException
    {
        public TarjetaCreditoNotFoundException(string message) : base(message)
        {
        }
    }
}
