/*
 * Shows a server-backend error as an information message box owned by the given window, with OK as
 * its only button. The box has a Details drop-down action that opens the exception's trace message
 * in a text view.
 */
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ErrorHandling.UI.TextView;
using NorvoFen.Main.Properties;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBase.Configuration;

namespace NorvoFen.Main.ServerBackend;

public static class ServerBackendUIHelper
{
    internal static void CoreShowExceptionInfo(
        string text,
        IWin32Window window,
        Exception exception)
    {
        var mainHost = MainHost.Instance;
        mainHost.MessageBoxShow(new MessageBoxComponentInformation
        {
            Owner = window,
            Caption = RuntimeBaseConfiguration.ApplicationTitle,
            Text = text,
            Buttons = MessageBoxButtons.OK,
            Icon = MessageBoxIcon.Information,
            DropDownActions = new[]
            {
                new MessageBoxComponentInformation.DropDownAction
                {
                    Name = "Details",
                    Click = a =>
                    {
                        // The trace message is built only when Details is clicked, from the
                        // exception captured by this lambda. It is then passed to a queued text
                        // view titled with the error-message resource.
                        var module = Logger.MakeTraceMessage(exception);
                        TextViewComponentHelper.QueueShowTextViewComponentFromWinForms(
                            module, Resources.SR_ErrorMessage, 80, true, "Text anzeigen.");
                    }
                }
            }
        });
    }
}
