using System.Diagnostics;

namespace System.Windows
{
    /// <summary>
    /// Stops in the debugger where the code meets a state it should never reach.
    /// </summary>
    public static class WindowExtensions
    {
        public static void BreakIntoDebugger()
        {
            if (Debugger.IsAttached) Debugger.Break();
        }
    }
}
