// Stand-in for WPF's FrameworkElement (PresentationFramework), which Mono lacks (tests under Mono only).
namespace System.Windows
{
    public class FrameworkElement : UIElement
    {
        public VerticalAlignment VerticalAlignment { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
    }
}
