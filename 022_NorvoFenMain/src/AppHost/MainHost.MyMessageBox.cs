using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;

namespace NorvoFen.Main.AppHost
{
    public sealed partial class MainHost
    {
        /// <summary>
        /// The WinForms dialogs build their questions as the skinned message box's information and show it through the
        /// host, like the component message boxes: with a safe owner, on the UI thread, over a hidden splash screen, and
        /// answered by default without a GUI.
        /// </summary>
        public DialogResult MessageBoxShow(MyMessageBoxInformation information)
        {
            var result = DialogResult.None;
            information.Owner = getSafeMessageBoxOwner(information.Owner);
            invokeMessageBoxOnUiThread(information.Owner, () =>
            {
                Tools.Splash.SplashScreenController.HideSplashScreen();

                result = IsNonblockingGui
                    ? calculateMessageBoxDialogResult(information.Buttons, information.DefaultButton)
                    : MyMessageBox.MessageBoxShow(information);
            });

            return result;
        }
    }
}
