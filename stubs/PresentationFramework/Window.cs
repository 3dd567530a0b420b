// Stand-in for WPF's element classes (PresentationFramework), which Mono lacks: only so that the
// classes deriving from them or holding them in fields (wait windows, the date picker, Commons'
// PopupNonTopmost, the DevExpress stand-in's editors) load under Mono when the tests run, and so that
// the methods naming their members compile. Nothing here runs: a member that is called says so.
using System.Windows.Input;

namespace System.Windows
{
    public class FrameworkElement : UIElement
    {
        protected static Exception NoWpf() { return new NotSupportedException("WPF does not run under Mono."); }
        public Cursor Cursor { get { throw NoWpf(); } set { throw NoWpf(); } }
        public bool ForceCursor { get { throw NoWpf(); } set { throw NoWpf(); } }
        public double Width { get { throw NoWpf(); } set { throw NoWpf(); } }
        public double Height { get { throw NoWpf(); } set { throw NoWpf(); } }
        public VerticalAlignment VerticalAlignment { get { throw NoWpf(); } set { throw NoWpf(); } }
        public HorizontalAlignment HorizontalAlignment { get { throw NoWpf(); } set { throw NoWpf(); } }
    }

    public enum MessageBoxResult { None = 0, OK = 1, Cancel = 2, Yes = 6, No = 7 }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText) { throw new NotSupportedException("WPF does not run under Mono."); }
    }

    public class Window : Controls.ContentControl
    {
        public Window() { throw NoWpf(); }
        public bool? ShowDialog() { throw NoWpf(); }
    }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement { }
    public class ContentControl : Control
    {
        public object Content { get { throw NoWpf(); } set { throw NoWpf(); } }
    }
    public class UserControl : ContentControl { }
    public class Button : ContentControl { }
    public class TextBox : Control { }
    public class DatePicker : Control { }
    public class ProgressBar : Control { }
}

namespace System.Windows.Controls.Primitives
{
    public class Popup : FrameworkElement
    {
        protected virtual void OnOpened(EventArgs e) { throw NoWpf(); }
    }
}
