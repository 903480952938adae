/*
 * Ends the application at once after telling the host it is exiting, falling back to the active
 * form when no parent form is given. An optional Yes/No confirmation step can come first, and it
 * is controlled by wantConfirmExit.
 */
namespace NorvoFen.Main.BuildPublish.UserInformation;

using System.Windows.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Properties;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.RuntimeBase.Configuration;

public static class ImmediateQuitter
{
    static bool wantConfirmExit => false;

    public static void DoQuit(Form parent)
    {
        if (parent == null)
        {
            parent = (Form)MainHost.GetIntelligentActiveForm();
        }

        if (wantConfirmExit)
        {
            MainHost instance = MainHost.Instance;
            MessageBoxComponentInformation messageBoxInformation = new MessageBoxComponentInformation();
            messageBoxInformation.Owner = parent;
            messageBoxInformation.Text = Resources.Str_ErrorForm_ConfirmQuit;
            messageBoxInformation.Caption = RuntimeBaseConfiguration.ApplicationTitle;
            messageBoxInformation.Buttons = MessageBoxButtons.YesNo;
            messageBoxInformation.Icon = MessageBoxIcon.Question;
            messageBoxInformation.DefaultButton = MessageBoxDefaultButton.Button2;
            _ = messageBoxInformation.SetButtonText(DialogResult.Yes, Resources.SR_QuitApplication)
                .SetButtonText(DialogResult.No, Resources.SR_Cancel);

            if (instance.MessageBoxShow(messageBoxInformation) == DialogResult.Yes)
            {
                MainHost.Instance.NotifyIsExiting();
                Environment.Exit(-1234);
                parent?.Close();
                return;
            }

            if (parent != null)
            {
                // On No, resetting DialogResult to None keeps a modal parent form open instead of
                // letting it close with the result it was given.
                parent.DialogResult = DialogResult.None;
            }

            return;
        }

        // NotifyIsExiting runs before Environment.Exit because the process ends inside that call.
        MainHost.Instance.NotifyIsExiting();
        Environment.Exit(-1234);
        parent?.Close();
    }
}
