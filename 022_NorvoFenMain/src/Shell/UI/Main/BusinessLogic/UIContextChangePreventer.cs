/*
 * Asks whether unsaved changes may be discarded, unless the project already allows changes. A "No"
 * returns false or throws SilentException, depending on throwIfCannot. A "Yes" sets the flag, so
 * later calls skip the prompt.
 */
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.MessageBoxes;
namespace NorvoFen.Main.Shell.UI.Main.BusinessLogic;

public static class UIContextChangePreventer
{
public static bool CheckNotifyChangeAllowed(this MainFormContext context, bool throwIfCannot = true)
{
if (context.Project.InlineEditingAllowsChanges == true)
{
return true;
}
// Starts as Yes, so any result other than No lets the change go ahead.
var dr = DialogResult.Yes;
// Blocks until the dialog closes, so dr is set before it is read.
FormHelper.InvokeBlockingOnUiThread((Control)context.MainForm, () =>
{
dr = MainHost.Instance.MessageBoxShow(new MessageBoxComponentInformation
{
Owner = context.MainForm,
Text = "Sie haben nicht gespeicherte Änderungen. Möchten Sie diese wirklich verwerfen?",
Caption = NorvoFen.RuntimeBase.Configuration.RuntimeBaseConfiguration.ApplicationTitle,
Buttons = MessageBoxButtons.YesNo,
Icon = MessageBoxIcon.Question,
DefaultButton = MessageBoxDefaultButton.Button2
}
.SetButtonText(DialogResult.Yes, "Änderungen verwerfen")
.SetButtonText(DialogResult.No, "Abbrechen"));
});
if (dr == DialogResult.No)
{
if (throwIfCannot == false) return false;
throw new SilentException("Verwerfen der Änderungen wurde abgebrochen.");
}
context.Project.InlineEditingAllowsChanges = true;
return true;
}
}
