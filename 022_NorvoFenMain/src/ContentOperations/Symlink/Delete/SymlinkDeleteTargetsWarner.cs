/*
 * Warns before deleting items that are targets of symlinks. The caller's synchronous check runs
 * inside a shell progress runner. Only if it reports link targets is a Yes/No warning shown,
 * through the caller's async confirm function or the main host's message box. The answer is mapped
 * to Continue or Cancel.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.Main.Properties;

namespace NorvoFen.Main.ContentOperations.Symlink.Delete;

/// <summary>
/// Gemeinsame Warnlogik vor Löschung von Elementen mit eingehenden Symlinks (Shell + Seiten-Hierarchie).
/// </summary>
internal static class SymlinkDeleteTargetsWarner {
    /// <param name="owner">Fenster für MessageBox</param>
    /// <param name="count">Anzahl der zu löschenden Elemente</param>
    /// <param name="checkHasLinkTargets">
    /// Synchrone Prüfung auf eingehende Symlinks (Blockier-Phase im UI-Thread, daher sync).
    /// </param>
    /// <param name="confirmAsync">Optional: Bestätigung über den globalen Modaler-MessageBox-Host (Shell-Mixin / Seiten-Explorer). Ohne: <see cref="MainHost.MessageBoxShow"/>.</param>
    public static async Task<SymlinkDeleteWarnResult> CheckWarnDeleteTargetAsync(
        IWin32Window owner,
        int count,
        Func<bool> checkHasLinkTargets,
        Func<MessageBoxComponentInformation, Task<DialogResult>> confirmAsync = null
    ) {
        // Captured by the check lambda and read only after the runner has been awaited.
        bool has = false;
        await ShellLongProgressRunner.RunAsync(_ => {
            // A null check function counts as no link targets, so deletion continues without a
            // dialog.
            if (checkHasLinkTargets?.Invoke() == true) {
                has = true;
            }

            return Task.CompletedTask;
        }, "Prüfe Verknüpfungen…");
        if (!has) {
            return SymlinkDeleteWarnResult.Continue;
        }

        // ConfigureAwait(true) resumes on the captured context, so the dialog is shown from the UI
        // thread.
        return await showWarnDeleteTargetAsync(owner, count, confirmAsync).ConfigureAwait(true);
    }

    private static async Task<SymlinkDeleteWarnResult> showWarnDeleteTargetAsync(
        IWin32Window owner,
        int count,
        Func<MessageBoxComponentInformation, Task<DialogResult>> confirmAsync
    ) {
        // A count of 1 gets singular wording, any other count plural. Button2, relabelled with the
        // cancel text, is the default, so pressing Enter does not delete.
        MessageBoxComponentInformation mb = new MessageBoxComponentInformation {
            Owner = owner,
            Text = count == 1
                ? "Es sind verknüpfte Artikel enthalten. Wenn Sie das Element jetzt löschen, werden alle Verknüpfungen auf die Artikel ebenfalls gelöscht." + System.Environment.NewLine + System.Environment.NewLine + "Möchten Sie das Element wirklich löschen?" 
                : "Es sind verknüpfte Artikel enthalten. Wenn Sie die Elemente jetzt löschen, werden alle Verknüpfungen auf die Artikel ebenfalls gelöscht." + System.Environment.NewLine + System.Environment.NewLine + "Möchten Sie die Elemente wirklich löschen?",
            Caption = RuntimeBaseConfiguration.ApplicationTitle,
            Buttons = MessageBoxButtons.YesNo,
            Icon = MessageBoxIcon.Warning,
            DefaultButton = MessageBoxDefaultButton.Button2
        }.SetButtonText(DialogResult.Yes, "Trotzdem löschen")
            .SetButtonText(DialogResult.No, Resources.SR_Cancel);
        // The async confirm function takes precedence when supplied.
        DialogResult answer = confirmAsync != null
            ? await confirmAsync(mb).ConfigureAwait(true)
            : MainHost.Instance.MessageBoxShow(mb);
        // Only Yes continues; any other answer, such as closing the dialog, cancels.
        return answer == DialogResult.Yes ? SymlinkDeleteWarnResult.Continue : SymlinkDeleteWarnResult.Cancel;
    }
}
