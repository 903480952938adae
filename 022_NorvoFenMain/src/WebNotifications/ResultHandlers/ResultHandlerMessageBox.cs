/*
 * Shows a standard message box for server results whose resultType is messageBox, taking text,
 * buttons, icon and default button from the result values. The three mapping helpers lowercase
 * their input, treat null as empty and use a default for any unknown word. A malformed result
 * therefore still shows an OK box with the information icon and the first button preselected. The
 * user's choice is not read.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.WebAccess.MiscCommunicationModels;
using NorvoFen.RuntimeBase.Configuration;
using ZetaShortPaths;
using System;
using System.Windows.Forms;

namespace NorvoFen.Main.WebNotifications.ResultHandlers
{
    internal sealed class ResultHandlerMessageBox : ResultHandlerBase
    {
        public override bool CanHandle(InfoValue[] resultValues)
        {
            return resultValues.GetValue("resultType").EqualsNoCase("messageBox");
        }
        public override bool DoHandle(InfoValue[] infoValues, InfoValue[] resultValues)
        {
            Enqueue(nameof(ResultHandlerMessageBox) + "." + nameof(DoHandle), () =>
            {
                // MessageBoxShow returns the user's choice, so the CheckEnqueueExit call that
                // follows runs only after the box is dismissed.
                MainHost.Instance.MessageBoxShow(
                    new MessageBoxComponentInformation
                    {
                        Owner = MainHost.GetIntelligentActiveForm(),
                        Caption = RuntimeBaseConfiguration.ApplicationTitle,
                        Text = resultValues.GetValue("text"),
                        Buttons = getButtons(resultValues.GetValue("buttons")),
                        Icon = getIcon(resultValues.GetValue("icon")),
                        DefaultButton = getDefaultButton(resultValues.GetValue("defaultButton"))
                    });

                CheckEnqueueExit(resultValues);
            });
            return true;
        }
        private static MessageBoxButtons getButtons(string raw)
        {
            // Example: "YesNo" becomes "yesno" and maps to YesNo, while "Retry" matches no case
            // and yields OK.
            switch ((raw ?? string.Empty).ToLowerInvariant())
            {
                case "abortretryignore": return MessageBoxButtons.AbortRetryIgnore;
                case "ok": return MessageBoxButtons.OK;
                case "okcancel": return MessageBoxButtons.OKCancel;
                case "retrycancel": return MessageBoxButtons.RetryCancel;
                case "yesno": return MessageBoxButtons.YesNo;
                case "yesnocancel": return MessageBoxButtons.YesNoCancel;
            }

            return MessageBoxButtons.OK;
        }
        private static MessageBoxIcon getIcon(string raw)
        {
            switch ((raw ?? string.Empty).ToLowerInvariant())
            {
                case "asterisk": return MessageBoxIcon.Asterisk;
                case "error": return MessageBoxIcon.Error;
                case "exclamation": return MessageBoxIcon.Exclamation;
                // hand and stop are aliases that share the Error icon.
                case "hand": return MessageBoxIcon.Error;
                case "information": return MessageBoxIcon.Information;
                case "question": return MessageBoxIcon.Question;
                case "stop": return MessageBoxIcon.Error;
                case "warning": return MessageBoxIcon.Warning;
            }

            return MessageBoxIcon.Information;
        }
        private static MessageBoxDefaultButton getDefaultButton(string raw)
        {
            switch ((raw ?? string.Empty).ToLowerInvariant())
            {
                // Button positions arrive as the strings 1, 2 or 3; anything else, null included,
                // selects the first button.
                case "1": return MessageBoxDefaultButton.Button1;
                case "2": return MessageBoxDefaultButton.Button2;
                case "3": return MessageBoxDefaultButton.Button3;
            }

            return MessageBoxDefaultButton.Button1;
        }
    }
}
