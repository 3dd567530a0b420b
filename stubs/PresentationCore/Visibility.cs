// Stand-in for WPF's Visibility (PresentationCore), which Mono lacks (tests under Mono only).
namespace System.Windows
{
    public enum Visibility { Visible, Hidden, Collapsed }
}
