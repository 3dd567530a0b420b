// Stand-in for WPF's TextWrapping (PresentationCore), which Mono lacks (tests under Mono only).
namespace System.Windows
{
    public enum TextWrapping { WrapWithOverflow, NoWrap, Wrap }
}
