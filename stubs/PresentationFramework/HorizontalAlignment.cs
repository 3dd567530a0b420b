// Stand-in for WPF's HorizontalAlignment (PresentationFramework), which Mono lacks (tests under Mono only).
namespace System.Windows
{
    public enum HorizontalAlignment { Left, Center, Right, Stretch }
}
