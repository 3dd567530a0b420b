// Stand-in for WPF's UIElement (PresentationCore), which Mono lacks: only so that classes with a
// UIElement-typed member (CreditValidatorParams.MainControl) load when the tests run under Mono.
namespace System.Windows
{
    public class UIElement { }
}
