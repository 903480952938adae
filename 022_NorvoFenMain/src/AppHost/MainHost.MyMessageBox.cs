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

        /// <summary>A question whose two buttons carry texts of their own (e.g. "Schlüssel generieren" for OK).</summary>
        public DialogResult MessageBoxShow(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton, DialogResult button1, string button1Text, DialogResult button2, string button2Text)
        {
            var information = new MyMessageBoxInformation
            {
                Owner = owner,
                Text = text,
                Caption = caption,
                Buttons = buttons,
                Icon = icon,
                DefaultButton = defaultButton,
            };
            information.SetButtonText(button1, button1Text);
            information.SetButtonText(button2, button2Text);
            return MessageBoxShow(information);
        }
    }
}
