// Stand-in for WPF's BeginStoryboard (PresentationFramework), which Mono lacks (tests under Mono only):
// the loading animation's generated code names it.
namespace System.Windows.Media.Animation
{
    public class BeginStoryboard { }
}
