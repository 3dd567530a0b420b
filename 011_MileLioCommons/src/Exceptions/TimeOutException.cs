/*
 * Typed ERROR. Additional info is appended right after the resource message with no separator, and
 * null adds nothing.
 */
using MileLio.Commons.Exceptions.CreditValidation;

namespace MileLio.Commons.Exceptions
{
    public class TimeOutException : BusinessException
    {
        public TimeOutException(System.Exception inner, string additionalInfo = null) 
            : base(Properties.ExceptionsMsgs.TimeOut_Exception + additionalInfo, inner, ExceptionType.ERROR)
        {
        }
    }
}
