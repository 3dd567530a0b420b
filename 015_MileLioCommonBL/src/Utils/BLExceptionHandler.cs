/*
 * Turns exceptions raised in the business layer into the exception a caller should rethrow,
 * logging most of them. HandleExceptionPrivate checks in a fixed order: connection-failure
 * messages on the exception or its inner exception, then optimistic concurrency, then business
 * exceptions, then an inner SqlException by error number and class, and finally anything else. The
 * public overloads differ only in which optional context they pass: an entity or type name for
 * concurrency errors, or extra text appended to messages.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using MileLio.Commons.Exceptions;
using System.Data;
using System.Data.Objects;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;

namespace MileLio.Common.BL.Utils
{
    public class BLExceptionHandler
    {
        public static Exception HandleException(Exception ex)
        {
            return HandleExceptionPrivate(ex);
        }

        public static Exception HandleExceptionInfo(Exception ex, string additionalInfo)
        {
            return HandleExceptionPrivate(ex, additionalInfo: additionalInfo);
        }

        public static Exception HandleException(Exception ex, ISTEntity entity)
        {
            return HandleExceptionPrivate(ex, entity: entity);
        }

        public static Exception HandleException(Exception ex, string entityTypeName)
        {
            return HandleExceptionPrivate(ex, entityTypeName: entityTypeName);
        }

        private static Exception HandleExceptionPrivate(Exception ex, ISTEntity entity = null, string entityTypeName = null, string additionalInfo = null)
        {
            // Appended to several messages; e.g. "ID 5" becomes a new line reading Additional
            // Info: ID 5, while null or blank text adds nothing.
            string additionalInfoText = StringUtils.IsNullOrWhiteSpace(additionalInfo) ? "" : "\nAdditional Info: " + additionalInfo;

            // These connection-failure cases return before any logging, as a DataBaseException
            // that keeps the original exception as inner.
            if (ex.Message != null && (ex.Message.Contains("A network-related or instance-specific error")
                                || ex.Message.Contains("Calling 'Read' when the data reader is closed")
                                || ex.Message.Contains("A transport-level error has occurred")
                                || ex.Message.Contains("The underlying provider failed on Open")
                                || ex.Message.Contains("The results, if any, should be discarded")
                                )
                || ex.Message.Contains("ExecuteReader requires an open and available Connection"))
            {
                return new BusinessException(ExceptionsMsgs.DataBase_Error + additionalInfoText, ex, ExceptionType.DataBaseException);
            }
            else if (ex.InnerException != null
                && ex.InnerException.Message != null
                && (ex.InnerException.Message.Contains("A network-related or instance-specific error")
                        || ex.InnerException.Message.Contains("Calling 'Read' when the data reader is closed")
                        || ex.InnerException.Message.Contains("A transport-level error has occurred")
                        || ex.InnerException.Message.Contains("The underlying provider failed on Open")
                        || ex.InnerException.Message.Contains("The results, if any, should be discarded")
                        || ex.InnerException.Message.Contains("ExecuteReader requires an open and available Connection")
                        ))
            {
                return new BusinessException(ExceptionsMsgs.DataBase_Error + additionalInfoText, ex, ExceptionType.DataBaseException);
            }

            // Replaces ex, so the checks below see the ConcurrencyException; the entity is
            // preferred, then the type name.
            if (ex is OptimisticConcurrencyException)
            {
                if (entity != null)
                    ex = new ConcurrencyException(entity, ex);
                else if (entityTypeName != null)
                    ex = new ConcurrencyException(entityTypeName, ex);
                else
                    ex = new ConcurrencyException(ex);
            }

            // A business exception, direct or one level down, is logged and returned as is; deeper
            // nesting is not searched.
            if (ex is BusinessException)
            {
                LogHelper.LogBusinesException(ex as BusinessException, additionalInfo);
                return ex;
            }
            else if (ex.InnerException != null && ex.InnerException is BusinessException)
            {
                LogHelper.LogBusinesException(ex.InnerException as BusinessException, additionalInfo);
                return ex.InnerException;
            }
            else if (ex.InnerException != null && ex.InnerException is SqlException)
            {
                // Only a SqlException that is the inner exception reaches this branch; one passed
                // in directly ends in the generic branch at the end.
                SqlException sqlex = ex.InnerException as SqlException;

                // 8152 and 2627 become normal business exceptions; the duplicate-key message has
                // the SQL text formatted into it.
                if (sqlex.Number == 8152)   // Codigo del SQL Server para ERROR_DATA_RIGHT_TRUNCATION
                {
                    string msg = ExceptionsMsgs.SQLException_ValueTooLong;
                    return new BusinessException(msg + additionalInfoText, sqlex, ExceptionType.Normal);
                }
                else if (sqlex.Number == 2627)  // Codigo del SQL Server para 	Cannot insert duplicate row
                {
                    string msg = string.Format(ExceptionsMsgs.SQLException_UniqueKeyDuplicated, sqlex.Message);

                    return new BusinessException(msg + additionalInfoText, sqlex, ExceptionType.Normal);
                }
                else if (sqlex.Class == 16 || (sqlex.Number > 60000 && sqlex.Number < 61000)) // si se produce un error que hayA SIDO GENERADO POR UN RAISERROR.
                {
                    // Severity class 16 or numbers 60001 to 60999 are surfaced as user messages,
                    // with the trigger-abort sentence stripped from the text.
                    return new BusinessException(sqlex.Message.Replace("The transaction ended in the trigger. The batch has been aborted.", "") + additionalInfoText, sqlex, ExceptionType.Normal);
                }
                else
                {
                    // Error 547 gets special handling only when its message mentions DELETE;
                    // otherwise it falls through to the timeout check.
                    if (sqlex.Number == 547)
                    {
                        if (sqlex.Message.Contains("DELETE"))
                        {
                            Tuple<string, string> aMandar = LogHelper.LogUnhandledException(ex, null);

                            // Support mail is skipped on development machines; the two strings
                            // returned by the logger are passed on as the mail content.
                            if (!ApplicationHelper.EsPCDesarrollo())
                                MileLio.Common.Utils.MailUtils.SendMailToSupport(aMandar.Item1, aMandar.Item2 + " INFO MAIL", true); //No es error inesperado.

                            return new BusinessException("Error al intentar eliminar la entidad " + additionalInfoText, sqlex, ExceptionType.Normal);
                        }
                    }

                    if (sqlex.Message.Contains("Timeout"))
                    {
                        LogHelper.LogUnhandledException(ex, additionalInfo);
                        return new TimeOutException(sqlex, additionalInfoText);
                    }

                    // Any other SQL error is returned unwrapped and unlogged.
                    return sqlex;
                }
            }
            else
            {
                // Fallback: logged and wrapped in a plain Exception that keeps ex as inner.
                LogHelper.LogUnhandledException(ex, additionalInfo);
                return new Exception(ex.Message + additionalInfoText, ex);
            }
        }
    }
}
