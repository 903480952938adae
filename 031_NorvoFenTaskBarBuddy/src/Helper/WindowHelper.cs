using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace NorvoFen.TaskBarBuddy.Helper
{
    /// <summary>
    /// Brings another program's main window to the front (restored when minimized).
    /// </summary>
    public static class WindowHelper
    {
        private const int SwRestore = 9;

        [DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        private static extern bool IsIconic(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        public static void BringProcessToFront(Process process)
        {
            // Only Windows has these window functions; elsewhere the program's window stays where it is.
            if (process == null || Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return;
            }

            var handle = process.MainWindowHandle;
            if (handle == IntPtr.Zero)
            {
                return;
            }

            if (IsIconic(handle))
            {
                ShowWindowAsync(handle, SwRestore);
            }

            SetForegroundWindow(handle);
        }
    }
}
