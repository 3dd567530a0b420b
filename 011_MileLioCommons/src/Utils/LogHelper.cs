/*
 * Every public method passes its text to Write with a kind name, which becomes the log file's
 * prefix, so each kind gets its own file per day. The exception methods go through LogException.
 * It builds one report with the context, then machine, user and application, then every exception
 * of the inner chain. It writes that report and returns it with a short subject.
 */
using MileLio.Commons.Exceptions;
using System;
using System.IO;
using System.Text;

namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Writes the application logs, one file per kind and day in ApplicationHelper.GetLogsFolder().
    /// The exception logs return the report to mail to support: Item1 the body, Item2 the subject.
    /// </summary>
    public static class LogHelper
    {
        public static void LogMessage(string message)
        {
            Write("General", message);
        }

        public static void LogFacturacionMessage(string message)
        {
            Write("Facturacion", message);
        }

        public static void LogLogin(long idUsuario, string nombreUsuario)
        {
            Write("Login", StringUtils.FormatString("{0} ({1}) en {2}", nombreUsuario, idUsuario, Environment.MachineName));
        }

        public static void LogBusinesException(BusinessException ex, string additionalInfo = null)
        {
            Write("Business", StringUtils.FormatString("{0}: {1} {2}", ex.ExceptionType, ex.Message, additionalInfo));
        }

        public static Tuple<string, string> LogInterfaceException(Exception ex, string context = null)
        {
            return LogException("Interfaces", ex, context);
        }

        public static Tuple<string, string> LogUnhandledException(this Exception ex, string context = null)
        {
            return LogException("Errores", ex, context);
        }

        private static Tuple<string, string> LogException(string kind, Exception ex, string context)
        {
            var body = new StringBuilder();
            if (context != null)
                body.AppendLine(context);
            body.AppendLine(StringUtils.FormatString("{0} {1} {2}", Environment.MachineName, Environment.UserName, ApplicationHelper.GetCurrentApplication()));
            // Walks from the outer exception down each InnerException, adding type, message and
            // stack trace, so the root cause comes last.
            for (var e = ex; e != null; e = e.InnerException)
                body.AppendLine(e.GetType().FullName + ": " + e.Message).AppendLine(e.StackTrace);
            Write(kind, body.ToString());
            // The subject names only the outer exception, prefixed by its kind, for example
            // "Errores InvalidOperationException: ..." for an unhandled error.
            return Tuple.Create(body.ToString(), StringUtils.FormatString("{0} {1}: {2}", kind, ex.GetType().Name, ex.Message));
        }

        private static void Write(string kind, string text)
        {
            // The name is the kind plus today's date as yyyyMMdd, so a new file starts each day;
            // only the first line of a multi-line entry carries the time.
            var file = Path.Combine(ApplicationHelper.GetLogsFolder(), kind + "_" + DateTime.Today.ToString("yyyyMMdd") + ".log");
            // The lock on the type keeps concurrent callers in this process from appending to the
            // same file at once.
            lock (typeof(LogHelper))
                File.AppendAllText(file, DateTime.Now.ToString("HH:mm:ss.fff ") + text + Environment.NewLine);
        }
    }
}
