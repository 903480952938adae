using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace NorvoFen.ExtendedControls.Core.General
{
    /// <summary>
    /// Routes wheel messages to the window under the cursor instead of the focused control.
    /// </summary>
    public sealed class MouseWheelMessageFilter : IMessageFilter
    {
        private const int WM_MOUSEWHEEL = 0x020A;

        [DllImport("user32.dll")]
        private static extern IntPtr WindowFromPoint(Point pt);

        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

        #region IMessageFilter Members

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == WM_MOUSEWHEEL)
            {
                // Find the control under the mouse
                var lParam = unchecked((int)m.LParam.ToInt64());
                var wHnd = WindowFromPoint(new Point(unchecked((short)(lParam & 0xFFFF)), unchecked((short)(lParam >> 16))));
                // Only redirected to other windows belonging to this process's WinForms controls;
                // the window already receiving the message is left alone to avoid posting it back
                // in a loop.
                if (wHnd != IntPtr.Zero && wHnd != m.HWnd && Control.FromHandle(wHnd) != null)
                {
                    // Send the message to that control
                    PostMessage(wHnd, m.Msg, m.WParam, m.LParam);
                    // Prevent this message from being dispatched to ActiveControl
                    return true;
                }
            }

            // Allow the message to go to the appropriate control
            return false;
        }

        #endregion
    }
}
