// Stand-in for WPF's VerticalAlignment (PresentationFramework), which Mono lacks (tests under Mono only).
namespace System.Windows
{
    public enum VerticalAlignment { Top, Center, Bottom, Stretch }
}
