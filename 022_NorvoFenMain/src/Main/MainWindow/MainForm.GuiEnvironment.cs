/*
 * Gives dialogs the main application form's icon and lets them hide the splash screen through the
 * GUI environment interface.
 */
namespace NorvoFen.Main.Main.MainWindow
{
    internal sealed class SimpleGuiEnvironment : ExtendedControls.Core.General.IGuiEnvironment
    {
        #region Implementation of IGuiEnvironment

        System.Drawing.Icon ExtendedControls.Core.General.IGuiEnvironment.GetIconForDialogs()
        {
            // Yields null when the application context is not a MainApplicationContext or has no
            // main form yet.
            return (NorvoFen.Main.AppHost.MainHost.Instance.ApplicationContext
              as NorvoFen.Main.AppHost.MainApplicationContext)?.MainForm?.Icon;
        }

        void ExtendedControls.Core.General.IGuiEnvironment.HideSplash()
        {
            Tools.Splash.SplashScreenController.HideSplashScreen();
        }

        #endregion Implementation of IGuiEnvironment
    }
}
