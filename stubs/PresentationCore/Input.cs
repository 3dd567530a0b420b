// Stand-in for WPF's cursor types (PresentationCore), which Mono lacks: only so that methods naming
// them (a wait window's arrow cursor) compile under Mono's JIT when the tests run; nothing here runs.
namespace System.Windows.Input
{
    public class Cursor { }

    public static class Cursors
    {
        public static Cursor Arrow { get { throw new NotSupportedException("WPF does not run under Mono."); } }
    }

    public static class Mouse
    {
        public static Cursor OverrideCursor { get { throw new NotSupportedException("WPF does not run under Mono."); } set { throw new NotSupportedException("WPF does not run under Mono."); } }
    }
}
