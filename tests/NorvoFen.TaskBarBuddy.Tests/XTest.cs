using System.Runtime.InteropServices;

namespace NorvoFen.TaskBarBuddy.Tests;

/// <summary>A click of the mouse on the X display the tests run on (Xvfb), through the XTEST extension.</summary>
internal static class XTest
{
    [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(IntPtr name);
    [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);
    [DllImport("libX11.so.6")] private static extern int XDefaultScreen(IntPtr display);
    [DllImport("libX11.so.6")] private static extern int XDisplayWidth(IntPtr display, int screen);
    [DllImport("libX11.so.6")] private static extern int XDisplayHeight(IntPtr display, int screen);
    [DllImport("libX11.so.6")] private static extern int XFlush(IntPtr display);
    [DllImport("libXtst.so.6")] private static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, ulong delay);
    [DllImport("libXtst.so.6")] private static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool isPress, ulong delay);

    /// <summary>Clicks at the point given from the lower right corner of the screen.</summary>
    public static void ClickFromLowerRight(int fromRight, int fromBottom)
    {
        var display = XOpenDisplay(IntPtr.Zero);
        if (display == IntPtr.Zero) throw new InvalidOperationException("No X display (DISPLAY).");
        try
        {
            var screen = XDefaultScreen(display);
            int x = XDisplayWidth(display, screen) - fromRight, y = XDisplayHeight(display, screen) - fromBottom;
            // Moved there in two steps, so the window sees the pointer arrive and move over it.
            XTestFakeMotionEvent(display, screen, x - 5, y - 5, 0);
            XFlush(display);
            Thread.Sleep(300);
            XTestFakeMotionEvent(display, screen, x, y, 0);
            XFlush(display);
            Thread.Sleep(300);
            XTestFakeButtonEvent(display, 1, true, 0);
            XFlush(display);
            Thread.Sleep(100);
            XTestFakeButtonEvent(display, 1, false, 0);
            XFlush(display);
        }
        finally
        {
            XCloseDisplay(display);
        }
    }
}
