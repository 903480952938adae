/*
 * Opens the symlink page-assignment dialog from the idle queue. Once the user has saved, it may
 * rebuild the current page, and it reports the outcome in a message box. The dialog runs through
 * the main form's WinForms-to-web message channel, which hands the queued action a main context
 * with Modal and Swal services. The finish text is built from the added, removed and maximum
 * counts, then extended with a list of pages that could not receive the element. The warning icon
 * appears when nothing changed or when some elements could not be added.
 */
using System;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ContentOperations.Symlink.Show;
using NorvoFen.Main.PageContent.UI.Symlink.CopyToPages;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.UI.MessageBoxes;
using Blazored.Modal.Services;
using System.Windows.Forms;
using CurrieTechnologies.Razor.SweetAlert2;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AppCommandTypes = NorvoFen.Main.CommandRouting.AppCommandTypes;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.RuntimeBase.Configuration;

namespace NorvoFen.Main.PageContent.Symlink;

internal static class SymlinkCopyToPagesUIController
{
    /// <summary>
    /// Returns at once, because the work runs later on the idle queue. onMustRebuildAction
    /// therefore fires only after the dialog closes with saved changes that need a rebuild.
    /// </summary>
    public static void ShowBlazorDialog(SymlinkShowInformation information, Action? onMustRebuildAction)
    {
        MainHost.Instance.IdleQueueProcessor.AddAsync("Symlink-Seitenzuordnung öffnen.", async () =>
        {
            var appContext = MainHost.Instance.ApplicationContext;
            // Without an application context or a main form, the request is dropped and no message
            // is shown.
            if (appContext?.MainForm == null)
                return;

            var op = appContext.MainForm.Context.Communication.OnAsyncActionMessageFromWinForms;
            await op.InvokeAsync(new AsyncActionMessageFromWinFormsModel()
            {
                Description = "Symlink-Seitenzuordnung öffnen.",
                Action = async (main) =>
                {
                    var result = await main.Modal.ShowSymlinkCopyToPagesComponent(information);
                    // A null result, or one without saved changes, ends here with no rebuild and
                    // no message.
                    if (result?.SavedChanges == true)
                    {
                        if (result.MustRebuildPage)
                        {
                            // The rebuild command runs only if it is currently enabled. The
                            // callback is invoked either way.
                            UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage);
                            onMustRebuildAction?.Invoke();
                        }

                        await showFinishMessage(main.Modal, main.Swal, result);
                    }
                }
            });
        });
    }

    private static async Task showFinishMessage(IModalService modal, IAsyncSweetAlertService swal, SymlinkCopyToPagesComponentResult result)
    {
        string text = makeFinishText(result.AddedCount, result.RemovedCount, result.MaxToAdd,
            out string textCore,
            out bool isWarning);

        // details is empty when no not-copied items were reported. The message then stays as
        // built, and the dialog height below is 0 instead of 460.
        string details = makeNotAddedDetails(textCore, result.NotCopiedInfos);
        if (!string.IsNullOrWhiteSpace(details))
            text += Environment.NewLine + Environment.NewLine + details;

        await MessageBoxComponentHelper.ShowMessageBox(modal, swal, new MessageBoxComponentInformation()
        {
            Text = text,
            Icon = isWarning ? MessageBoxIcon.Warning : MessageBoxIcon.Information,
            Caption = RuntimeBaseConfiguration.ApplicationTitle,
            Buttons = MessageBoxButtons.OK,
            DefaultButton = MessageBoxDefaultButton.Button1,
            DialogHeight = string.IsNullOrWhiteSpace(details) ? 0 : 460,
        });
    }

    /// <summary>
    /// Returns empty for null or empty input. Otherwise it returns the given lead text, a heading,
    /// and one arrow line per page with its name and ID.
    /// </summary>
    private static string makeNotAddedDetails(string text, IEnumerable<EntitySymlinkMassCopyToPagesNotCopiedResultItem>? ncis)
    {
        if (ncis == null || !ncis.Any())
            return string.Empty;

        string ret = string.Empty;

        ret += text?.Trim();
        ret += Environment.NewLine;
        ret += Environment.NewLine;

        ret += "Seiten, auf denen nicht eingefügt werden konnte:";
        ret += Environment.NewLine;
        ret += Environment.NewLine;
        if (ncis != null)
        {
            foreach (var nci in ncis)
            {
                ret += $"→ Seite „{nci.PageName}“, ID {nci.PageID}";
                ret += Environment.NewLine;
            }
        }

        // Trim removes the final newline. When the lead text is null or empty, it also removes the
        // blank lines before the heading.
        return ret.Trim();
    }

    /// <summary>
    /// Builds the summary sentence from the added and removed counts, using the singular wording
    /// when a count is exactly one.
    /// </summary>
    private static string makeFinishText(int addedCount, int removedCount, int maxToAdd, out string textCore, out bool isWarning)
    {
        isWarning = false;

        string text;

        // Example: added 3 and removed 1 gives "Es wurde ein Element auf 3 Seiten ergänzt, und von
        // 1 Seite entfernt."
        if (addedCount > 0)
        {
            if (removedCount > 0)
            {
                string textAdded = addedCount == 1 ? "Es wurde ein Element auf 1 Seite ergänzt" : $"Es wurde ein Element auf {addedCount} Seiten ergänzt";
                string textRemoved = removedCount == 1 ? "von 1 Seite entfernt" : $"von {removedCount} Seiten entfernt";
                text = $"{textAdded}, und {textRemoved}.";
            }
            else
                text = addedCount == 1 ? $"Es wurde ein Element auf 1 Seite ergänzt." : $"Es wurde ein Element auf {addedCount} Seiten ergänzt.";
        }
        else
        {
            if (removedCount > 0)
                text = removedCount == 1 ? $"Es wurde ein Element von 1 Seite entfernt." : $"Es wurde ein Element von {removedCount} Seiten entfernt.";
            else
            {
                // Zero added and zero removed counts as a warning on its own.
                text = $"Es wurden keine Elemente geändert.";
                isWarning = true;
            }
        }

        // maxToAdd is the number of insertions attempted. Example: maxToAdd 5 with 3 added gives 2
        // not added, which sets the warning and uses the plural paragraph. A difference of zero or
        // less adds nothing.
        int notAddedCount = maxToAdd - addedCount;
        bool showNotAddedMessage = notAddedCount > 0;
        if (showNotAddedMessage)
        {
            isWarning = true;
            text += Environment.NewLine;
            text += Environment.NewLine;

            if (notAddedCount == 1)
                text += "Ein Element konnte nicht eingefügt werden, weil die maximale Anzahl an Elementen desselben Typs auf der Seite bereits erreicht war.";
            else
                text += $"{notAddedCount} Elemente konnten nicht eingefügt werden, " +
                        "weil die maximale Anzahl an Elementen desselben Typs auf den jeweiligen Seiten bereits erreicht war.";

            // textCore is set only here. It holds the whole trimmed message, summary plus the
            // not-added paragraph, and stays empty otherwise.
            textCore = text.Trim();
        }
        else
            textCore = string.Empty;

        return text;
    }
}
