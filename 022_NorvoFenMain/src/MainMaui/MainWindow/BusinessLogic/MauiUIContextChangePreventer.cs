/*
 * Guards against losing unsaved page edits in the main window. It reads and writes the
 * ChangeAllowed flag on the form's PagesAndPreview context. When a change is not allowed, it asks
 * the user on the UI thread whether to discard the edits. If the user agrees, the guard clears the
 * flag. If the user declines, it either returns false or throws a SilentException, depending on
 * the caller's choice.
 */
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.MainMaui.MainWindow.BusinessLogic;

public sealed class MauiUIContextChangePreventer
{
  /// <summary>
  /// The main form whose context holds the flag and on whose UI thread the dialog is shown.
  /// </summary>
  MauiMainForm err;

  public MauiUIContextChangePreventer(MauiMainForm mainForm)
  {
    err = mainForm;
  }

  public bool ChangeAllowed
  {
    get
    {
      return err.Context.PagesAndPreview.ChangeAllowed;
    }
  }
  public void SetChangeAllowed(bool changeAllowed)
  {
    err.Context.PagesAndPreview.ChangeAllowed = changeAllowed;
    // The UI refresh is queued on the idle processor instead of running immediately, so the form
    // updates later to show the new state.
    MainHost.Instance.IdleQueueProcessor.Add(
      "UIContextChangePreventer.SetChangeAllowed",
      () => { err.PerformUpdateUI(null); });
  }

  /// <summary>
  /// Returns true straight away when changes are allowed. Otherwise it asks the user. With
  /// throwIfCannot true, a refusal throws SilentException instead of returning false.
  /// </summary>
  public bool CheckNotifyChangeAllowed(bool throwIfCannot = true)
  {
    if (ChangeAllowed) return true;

    // Starts as Yes, so any result other than No is treated as consent to discard.
    DialogResult dr = DialogResult.Yes;
    // The blocking invoke shows the box on the UI thread and finishes before dr is read by the
    // switch below.
    err.InvokeBlockingOnUiThread(() =>
    {
      dr = MainHost.Instance.MessageBoxShow(
        new MyMessageBoxInformation()
        {
          Owner = err,
          Text = "Sie haben nicht gespeicherte Änderungen. Möchten Sie diese wirklich verwerfen?",
          Caption = RuntimeBase.Configuration.RuntimeBaseConfiguration.ApplicationTitle,
          Buttons = MessageBoxButtons.YesNo,
          Icon = MessageBoxIcon.Question,
          DefaultButton = MessageBoxDefaultButton.Button2,
        }.SetButtonText(DialogResult.Yes, "Änderungen verwerfen")
        .SetButtonText(
          DialogResult.No, "Abbrechen"));
    });
    switch (dr)
    {
      case DialogResult.No:
        if (!throwIfCannot) return false;
        throw new RuntimeBase.Sys.SilentException("Verwerfen der Änderungen wurde abgebrochen.");
      default:
        // Confirming sets the flag directly, so later checks pass without asking again. Unlike
        // SetChangeAllowed, this path queues no UI refresh.
        err.Context.PagesAndPreview.ChangeAllowed = true;
        return true;
    }
  }
}
