using MileLio.Commons.Exceptions;
using System;
using System.Windows;

namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Shows an exception to the user: a business exception as a message, anything else in the
    /// ExceptionMessageBox, which reports it to support.
    /// </summary>
    public static class ExceptionHandler
    {
        public static void HandleException(Exception ex, FrameworkElement owner)
        {
            HandleException(ex, Window.GetWindow(owner));
        }

        public static void HandleException(Exception ex, Window owner = null)
        {
            var business = ex as BusinessException ?? ex?.InnerException as BusinessException;
            if (business != null)
            {
                MessageHandler.ShowErrorMessage(owner, business.Message);
                return;
            }
            var box = new ExceptionMessageBox(ex?.ToString(), Guid.NewGuid().ToString("N").Substring(0, 8), false);
            box.Owner = owner ?? MessageHandler.GetActiveWindow();
            box.ShowDialog();
        }
    }
}
