/*
 * Shows the WPF wait cursor on an element, or on the main window when none is given, and as the
 * global mouse override while an instance lives; Dispose restores the earlier cursor. The
 * ChangeCursor flag gates that restore, SuspendDispose parks the flag, and TemporaryUnDispose
 * reapplies what TemporaryDispose recorded.
 */
using MileLio.Commons.Utils;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MileLio.Commons.Utils
{
    public class WaitCursorHelper : IDisposable
    {
        private Cursor _oldCursor;
        private FrameworkElement window;
        private bool ChangeCursor = false;

        public WaitCursorHelper(FrameworkElement w)
        {
            if (w != null)
                window = w;
            else
                window = Application.Current.MainWindow;

            if (window != null)
            {
                _oldCursor = window.Cursor;

                // Only a helper that actually switched to Wait restores on Dispose, so a helper
                // created while Wait is already showing leaves the cursor for the outer helper to
                // restore.
                if (_oldCursor != Cursors.Wait)
                {
                    ChangeCursor = true;
                    window.Cursor = Cursors.Wait;
                    Mouse.OverrideCursor = Cursors.Wait;
                }
            }
        }
        public void Dispose()
        {
            if (ChangeCursor)
            {
                if (window != null)
                    window.Cursor = _oldCursor;
                Mouse.OverrideCursor = _oldCursor;
            }
        }
        private Cursor _WindowTempCursor;
        private Cursor _MouseTempCursor;
        /// <summary>
        /// Records the element's cursor, or the mouse override when that is null, before restoring,
        /// so a later TemporaryUnDispose can put it back on both the element and the mouse
        /// override.
        /// </summary>
        public void TemporaryDispose()
        {
            Cursor tempCursor = window.Cursor ?? Mouse.OverrideCursor;

            _WindowTempCursor = _MouseTempCursor = tempCursor;
            Dispose();
        }
        public void TemporaryUnDispose()
        {
            window.Cursor = Mouse.OverrideCursor = _MouseTempCursor;
        }
        
        /// <summary>
        /// Forces the arrow whether or not a helper is live, so a later Dispose may still set that
        /// helper's saved cursor.
        /// </summary>
        public static void ResetCursor(Control w)
        {
            if (w != null)
                w.Cursor = Cursors.Arrow;
            Mouse.OverrideCursor = Cursors.Arrow;
        }
        /// <summary>
        /// Deshabilita el Dispose del WaitCursorHelper hasta el UnSuspendDispose, útil cuando se abre una nueva ventana con el WaitCursor.
        /// </summary>
        public void SuspendDispose()
        {
            // Saves the flag for UnSuspendDispose to bring back; until then Dispose changes
            // nothing.
            OldChangeCursor = ChangeCursor;
            ChangeCursor = false;
        }
        /// <summary>
        /// Vuelve a habilitar el Dispose aunque no se llame dentro del WaitCursorHelper
        /// </summary>
        public void UnSuspendDispose()
        {
            ChangeCursor = OldChangeCursor;
        }
        bool OldChangeCursor;
    }
    public static class WaitCursorHelperExt
    {
        /// <summary>
        /// Si el WaitCursorHelper no es null, invoca Dispoce()
        /// </summary>
        /// <param name="wait"></param>
        public static void DisposeIfNotNull(this WaitCursorHelper wait)
        {
            if (wait != null)
                wait.Dispose();
        }
    }
}
