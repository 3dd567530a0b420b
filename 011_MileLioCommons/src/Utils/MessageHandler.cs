/*
 * Every message goes through Show. It suspends the caller's wait cursor and puts the box over the
 * given owner, or else over the active window, or over no window when none is active. In its
 * finally block it restores the cursor, even if the box throws. Every box carries the same fixed
 * caption.
 */
using System.Linq;
using System.Windows;

namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Message boxes over the active window; the wait cursor is suspended while one is open.
    /// </summary>
    public static class MessageHandler
    {
        public static Window GetActiveWindow()
        {
            // Null when there is no WPF Application or no window is active; Show then opens an
            // unowned box.
            return Application.Current?.Windows.OfType<Window>().FirstOrDefault(x => x.IsActive);
        }

        public static void ShowErrorMessage(Window owner, string message, WaitCursorHelper wait = null)
        {
            Show(owner, message, MessageBoxButton.OK, MessageBoxImage.Error, wait);
        }

        public static void ShowInformationMessage(Window owner, string message, WaitCursorHelper wait = null)
        {
            Show(owner, message, MessageBoxButton.OK, MessageBoxImage.Information, wait);
        }

        /// <summary>
        /// The three captions stand for yes, no and cancel.
        /// </summary>
        public static MessageConfirmationResult ShowConfirmationMessageCancel(Window owner, string message, WaitCursorHelper wait, string yes, string no, string cancel)
        {
            // The three captions are written into the text after a blank line, since the standard
            // box keeps its own button texts.
            switch (Show(owner, message + "\n\n" + yes + " / " + no + " / " + cancel, MessageBoxButton.YesNoCancel, MessageBoxImage.Question, wait))
            {
                case MessageBoxResult.Yes: return MessageConfirmationResult.YES;
                case MessageBoxResult.No: return MessageConfirmationResult.NO;
                // Cancel and any other result, such as a box closed without a choice, map to
                // CANCEL.
                default: return MessageConfirmationResult.CANCEL;
            }
        }

        private static MessageBoxResult Show(Window owner, string message, MessageBoxButton buttons, MessageBoxImage image, WaitCursorHelper wait)
        {
            // Suspended before the box opens, so the user doesn't see a busy cursor while the box
            // waits for an answer.
            wait?.TemporaryDispose();
            try
            {
                owner = owner ?? GetActiveWindow();
                return owner == null ? MessageBox.Show(message, "MileLio", buttons, image) : MessageBox.Show(owner, message, "MileLio", buttons, image);
            }
            finally
            {
                // Restored in finally, so the wait cursor comes back however the box ends.
                wait?.TemporaryUnDispose();
            }
        }
    }
}
