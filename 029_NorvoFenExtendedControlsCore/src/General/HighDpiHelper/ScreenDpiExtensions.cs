using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace NorvoFen.ExtendedControls.Core.General.HighDpiHelper
{
    /// <summary>
    /// DPI of a screen (its monitor) of the given kind, through GetDpiForMonitor. Where that is not
    /// available (before Windows 8.1, or not on Windows), the DPI of the screen's display context
    /// is given for every kind.
    /// </summary>
    internal static class ScreenDpiExtensions
    {
        private const int MonitorDefaultToNearest = 2;

        [DllImport("user32.dll")]
        private static extern IntPtr MonitorFromPoint(Point pt, int flags);

        [DllImport("shcore.dll")]
        private static extern int GetDpiForMonitor(IntPtr hmonitor, HighDpiType dpiType, out uint dpiX, out uint dpiY);

        public static void GetDpi(this Screen screen, HighDpiType dpiType, out uint dpiX, out uint dpiY)
        {
            try
            {
                // The centre of the screen picks its monitor.
                var center = new Point(screen.Bounds.Left + screen.Bounds.Width / 2, screen.Bounds.Top + screen.Bounds.Height / 2);
                var monitor = MonitorFromPoint(center, MonitorDefaultToNearest);
                if (GetDpiForMonitor(monitor, dpiType, out dpiX, out dpiY) == 0)
                {
                    return;
                }
            }
            catch (Exception x) when (x is DllNotFoundException or EntryPointNotFoundException)
            {
                // Falls through to the display context below.
            }

            using var g = Graphics.FromHwnd(IntPtr.Zero);
            dpiX = (uint)g.DpiX;
            dpiY = (uint)g.DpiY;
        }
    }
}
