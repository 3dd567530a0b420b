// Stand-in for WPF's TextAlignment (PresentationCore), which Mono lacks (tests under Mono only).
namespace System.Windows
{
    public enum TextAlignment { Left, Right, Center, Justify }
}
