using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlCefSharp
{
    /// <summary>
    /// Finds the browser's inner render window ("Chrome_RenderWidgetHostHWND"), the child window that
    /// gets the mouse and keyboard messages of the page; it appears some time after the browser is
    /// initialized.
    /// </summary>
    internal static class ChromeWidgetHandleFinder
    {
        private const string RenderWidgetHostClassName = "Chrome_RenderWidgetHostHWND";

        private delegate bool EnumWindowProc(IntPtr hwnd, IntPtr lParam);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool EnumChildWindows(IntPtr window, EnumWindowProc callback, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

        /// <summary>False while the browser (whose window handle is given) has no render window yet.</summary>
        public static bool TryFindHandle(IntPtr browserHandle, out IntPtr chromeWidgetHandle)
        {
            var found = IntPtr.Zero;
            if (browserHandle != IntPtr.Zero)
            {
                EnumChildWindows(browserHandle, (hwnd, _) =>
                {
                    var className = new StringBuilder(128);
                    GetClassName(hwnd, className, className.Capacity);
                    if (className.ToString() != RenderWidgetHostClassName) return true;

                    found = hwnd;
                    return false;
                }, IntPtr.Zero);
            }

            chromeWidgetHandle = found;
            return found != IntPtr.Zero;
        }
    }

    /// <summary>
    /// Listens to the messages of the browser's render window (see <see cref="ChromeWidgetHandleFinder"/>)
    /// and hands each one on, after the window has handled it; the window is let go when the browser
    /// control's handle goes.
    /// </summary>
    internal sealed class ChromeWidgetMessageInterceptor : NativeWindow
    {
        private readonly Control _browser;
        private readonly Action<Message> _forwardAction;

        public ChromeWidgetMessageInterceptor(Control browser, IntPtr chromeWidgetHandle, Action<Message> forwardAction)
        {
            _browser = browser;
            _forwardAction = forwardAction;

            AssignHandle(chromeWidgetHandle);
            _browser.HandleDestroyed += browser_HandleDestroyed;
        }

        private void browser_HandleDestroyed(object sender, EventArgs e)
        {
            _browser.HandleDestroyed -= browser_HandleDestroyed;
            ReleaseHandle();
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            _forwardAction?.Invoke(m);
        }
    }
}
