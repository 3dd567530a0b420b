// Stand-in for WPF's UserControl (PresentationFramework), which Mono lacks (tests under Mono only).
namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement { }
}
