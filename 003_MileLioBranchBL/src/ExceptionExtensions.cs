/*
 * Lets branch business-layer code pass any exception to the common handler in one chained call and
 * get back whatever that handler returns.
 */
using System;
using MileLio.Common.BL.Utils;

namespace MileLio.Branch.BL
{
    internal static class ExceptionExtensions
    {
        /// <summary>
        /// ex.HandleException() is BLExceptionHandler.HandleException(ex).
        /// </summary>
        internal static Exception HandleException(this Exception ex)
        {
            return BLExceptionHandler.HandleException(ex);
        }
    }
}
