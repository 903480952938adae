using System.Diagnostics;
using System.Windows.Forms;

namespace NorvoFen.Main.Tools.Splash
{
    /// <summary>
    /// Shows the splash screen while the program starts and hides it once the main window or a
    /// dialog comes up.
    /// </summary>
    public static class SplashScreenController
    {
        private static SplashScreenForm _splash;

        public static bool IsSplashScreenShown => _splash is { IsDisposed: false, Visible: true };

        public static void ShowSplashScreen()
        {
            if (_splash is { IsDisposed: false }) return;

            _splash = new SplashScreenForm();
            _splash.Show();
            _splash.Update();
        }

        /// <summary>
        /// The splash screen stays above the main window while that is being built.
        /// </summary>
        public static void SetSplashOwner(Form owner)
        {
            var splash = _splash;
            if (splash is not { IsDisposed: false }) return;

            invoke(splash, () => splash.Owner = owner);
        }

        public static void HideSplashScreen()
        {
            var splash = _splash;
            _splash = null;
            if (splash is not { IsDisposed: false }) return;

            invoke(splash, () =>
            {
                splash.Close();
                splash.Dispose();
            });
        }

        /// <summary>
        /// For code that shows a window that the splash screen must not cover.
        /// </summary>
        [Conditional("DEBUG")]
        public static void AssertSplashScreenHidden()
        {
            Debug.Assert(!IsSplashScreenShown, "The splash screen is still shown.");
        }

        private static void invoke(Control control, MethodInvoker action)
        {
            if (control.InvokeRequired) control.Invoke(action);
            else action();
        }
    }
}
