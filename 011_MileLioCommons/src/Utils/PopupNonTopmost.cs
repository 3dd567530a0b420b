using System;
using System.Runtime.InteropServices;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;

namespace MileLio.Commons.Utils
{
    /// <summary>
    /// A popup that stays over its own application's windows but, unlike Popup, not over other
    /// applications' unless IsTopmost is set.
    /// </summary>
    public class PopupNonTopmost : Popup
    {
        public bool IsTopmost { get; set; }

        protected override void OnOpened(EventArgs e)
        {
            base.OnOpened(e);
            var source = Child == null ? null : System.Windows.PresentationSource.FromVisual(Child) as HwndSource;
            if (source != null)
                SetWindowPos(source.Handle, IsTopmost ? new IntPtr(-1) : new IntPtr(-2), 0, 0, 0, 0, 0x0001 | 0x0002 | 0x0010 | 0x0400);
        }

        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint flags);
    }
}
