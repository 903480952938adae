/*
 * Asks the user to confirm a delete when the items being deleted are link targets, so that links
 * pointing at them would also be removed. The caller's check runs through LongProgressHelper with
 * cancellation turned off. The confirmation box is shown only when that check reports link
 * targets. The result is Continue or Cancel, and the caller decides from it whether to go on
 * deleting.
 */
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.ContentOperations.General;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeGui.Progress;

namespace NorvoFen.Main.MainMaui.ContentOperations.Symlink.Delete;

static class SymlinkDeleteTargetsWarner
{
  /// <summary>
  /// count only picks singular or plural wording. A null checkHasLinkTargets leaves the flag false,
  /// so the method returns Continue without asking.
  /// </summary>
  public static SymlinkDeleteWarnResult CheckWarnDeleteTarget(
    IWin32Window owner, int count, Func<bool> checkHasLinkTargets)
  {
    bool has = false;
    // The callback writes the flag and the code after Process reads it. The operation cannot be
    // cancelled, so the result comes only from the check itself.
    LongProgressHelper.Process(owner as Control,
      (Cancelable a) =>
      {
        if (checkHasLinkTargets?.Invoke() ?? false)
        {
          has = true;
        }
      },
      BackgroundWorkerLongProgressCancellationMode.NotPossible);
    if (has)
    {
      // The second button, the No button relabelled with the cancel resource, is the default.
      // Pressing Enter therefore keeps the items.
      DialogResult dr =
        MainHost.Instance.MessageBoxShow(
          new MyMessageBoxInformation()
          {
            Owner = owner,
            Text = count == 1
            ? "Es sind verknüpfte Artikel enthalten. " +
              "Wenn Sie das Element jetzt löschen, werden " +
              "alle Verknüpfungen auf die Artikel " +
              "ebenfalls gelöscht." + Environment.NewLine +
              Environment.NewLine + "Möchten Sie das Element wirklich löschen?"
            : "Es sind verknüpfte Artikel enthalten. " +
              "Wenn Sie die Elemente jetzt löschen, " +
              "werden alle Verknüpfungen auf die Artikel " +
              "ebenfalls gelöscht." + Environment.NewLine +
              Environment.NewLine + "Möchten Sie die Elemente wirklich löschen?",
            Caption = RuntimeBaseConfiguration.ApplicationTitle,
            Buttons = MessageBoxButtons.YesNo,
            Icon = MessageBoxIcon.Question,
            DefaultButton = MessageBoxDefaultButton.Button2,
          }.SetButtonText(DialogResult.Yes, "Trotzdem löschen").
          SetButtonText(DialogResult.No, Resources.SR_Cancel));
      switch (dr)
      {
        case DialogResult.Yes: return SymlinkDeleteWarnResult.Continue;
        // No, or any other dialog result such as closing the box, aborts the delete.
        default: return SymlinkDeleteWarnResult.Cancel;
      }
    }
    return SymlinkDeleteWarnResult.Continue;
  }
}
