// Stand-in for WPF's Window (PresentationFramework), which Mono lacks (tests under Mono only): the
// exception handler takes an owner window.
namespace System.Windows
{
    public class Window : FrameworkElement { }
}
