/*
 * Wraps the caught exception as the inner exception under a fixed resource message, typed ERROR.
 */
using MileLio.Commons.Exceptions;

namespace MileLio.Commons.Exceptions
{
    public class ServiceUnavaibleException : BusinessException
    {
        public ServiceUnavaibleException(System.Exception ex) : base(Properties.ExceptionsMsgs.ServiceUnavailable, ex, ExceptionType.ERROR)
        {
        }
    }
}
