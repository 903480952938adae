/*
 * Declares Win32 imports for getting and setting the foreground window, animating a window, and
 * building a rounded-rectangle region.
 */
namespace NorvoFen.TaskBarBuddy.DesktopNotifications.Impl.OwnerDrawn
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// The native methods.
  /// </summary>
  internal static class NativeMethods
  {
    [DllImport("user32", CallingConvention = CallingConvention.StdCall)]
    internal static extern System.IntPtr GetForegroundWindow();

    [DllImport("user32", CallingConvention = CallingConvention.StdCall)]
    internal static extern bool SetForegroundWindow(System.IntPtr hWnd);

    [DllImport("user32", CallingConvention = CallingConvention.StdCall)]
    internal static extern bool AnimateWindow(System.IntPtr hWnd, int dwTime, int dwFlags);

    /// <summary>
    /// Returns zero on failure; the region handle must be freed unless passed to SetWindowRgn.
    /// </summary>
    [DllImport("Gdi32.dll")]
    internal static extern System.IntPtr CreateRoundRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect, int nWidthEllipse, int nHeightEllipse);
  }
}
