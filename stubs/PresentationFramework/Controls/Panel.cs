// Stand-in for WPF's panels (PresentationFramework), which Mono lacks (tests under Mono only): a panel
// holds its children.
namespace System.Windows.Controls
{
    public abstract class Panel : FrameworkElement
    {
        public UIElementCollection Children { get; } = new UIElementCollection();
    }

    public class Grid : Panel { }

    public class Canvas : Panel { }
}
