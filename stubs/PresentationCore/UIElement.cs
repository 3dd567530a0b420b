// Stand-in for WPF's UIElement (PresentationCore), which Mono lacks: only so that classes with a
// UIElement-typed member (CreditValidatorParams.MainControl, GadgetBase.Container) load when the tests
// run under Mono. It keeps its visibility; with no visual tree, a visible element is shown.
namespace System.Windows
{
    public class UIElement
    {
        public Visibility Visibility { get; set; }
        public bool IsVisible { get { return Visibility == Visibility.Visible; } }
    }
}
