/*
 * Credit validation failure that is always typed ERROR and takes its message text verbatim.
 */
namespace MileLio.Commons.Exceptions.CreditValidation
{
    public class CreditValidationException : BusinessException
    {
        public CreditValidationException(string message)
            : base(message, ExceptionType.ERROR)
        {
        }
    }
}
