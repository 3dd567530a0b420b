// Stand-in for WPF's Style (PresentationFramework), which Mono lacks (tests under Mono only).
namespace System.Windows
{
    public class Style { }
}
