/*
 * Guards actions that would discard unsaved inline-editing changes. If the project already allows
 * changes it returns true at once; otherwise it asks the user on the UI thread, blocking until the
 * answer, whether to discard them. Discarding marks the project as allowing changes, so later
 * calls in the same state skip the question. Declining returns false or throws a SilentException,
 * depending on the caller's choice.
 */
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Sys;

namespace NorvoFen.Main.MainMaui.Components.Main.BusinessLogic;

public static class UIContextChangePreventer
{
    #region CheckNotifyChangeAllowed ---------

    public static bool CheckNotifyChangeAllowed(this MainFormContext context, bool throwIfCannot = true)
    {
        if (context.Project.InlineEditingAllowsChanges)
        {
            return true;
        }

        // Starts as Yes, so only an explicit No from the dialog stops the change.
        var dr = DialogResult.Yes;

        // Blocks the calling thread until the dialog closes, so dr holds the answer when it is
        // checked below.
        FormHelper.InvokeBlockingOnUiThread(context.MainForm, () =>
        {
            dr = MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
            {
                Owner = context.MainForm,
                Text = "Sie haben nicht gespeicherte Änderungen. Möchten Sie diese wirklich verwerfen?",
                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                Buttons = MessageBoxButtons.YesNo,
                Icon = MessageBoxIcon.Question,
                DefaultButton = MessageBoxDefaultButton.Button2,
            }.SetButtonText(DialogResult.Yes, "Änderungen verwerfen").SetButtonText(DialogResult.No, "Abbrechen"));
        });

        if (dr == DialogResult.No)
        {
            if (throwIfCannot == false)
            {
                return false;
            }

            // Thrown when throwIfCannot is true, its default.
            throw new SilentException("Verwerfen der Änderungen wurde abgebrochen.");
        }

        // Remembers the decision so the next check returns true without asking again.
        context.Project.InlineEditingAllowsChanges = true;

        return true;
    }

    #endregion
}
