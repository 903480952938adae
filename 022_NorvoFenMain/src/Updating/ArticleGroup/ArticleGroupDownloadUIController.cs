/*
 * Decides whether an article group needs a check or download and, if so, runs
 * ArticleGroupDownloadController inside a cancellable long-progress host with a status text. A
 * group qualifies when forced, already downloaded or incomplete. It then still needs force, an
 * elapsed 24-hour window stored per group in the project's dynamic settings, or incompleteness.
 * The window timestamp is saved and persisted when the window test passes, before the download
 * runs.
 */
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Updating.ArticleGroup;

using ArticleGroup = NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ArticleGroup;

internal static class ArticleGroupDownloadUIController
{
    /// <param name="runLongProgressAsync">Optional: Host-Strategie für Download mit Abbrechen.</param>
    public static async Task CheckDownloadArticleGroupAsync(
        WebProject webProject,
        ArticleGroup articleGroup,
        Action? finishedDownloadAction = null,
        bool force = false,
        Func<Func<CancellationToken, Task>, string, Task<ShellLongProgressResult>>? runLongProgressAsync = null)
    {
        if (webProject == null) throw new ArgumentNullException("webProject");
        if (articleGroup == null) throw new ArgumentNullException("articleGroup");

        // Outer gate: a group that was never downloaded and is complete is skipped unless forced.
        // In the inner gate, || short-circuits, so checkNeedDownloadArticleGroup runs only without
        // force. A forced call therefore never updates the stored timestamp.
        if (force
            || articleGroup.WasDownloaded
            || IncompleteArticleGroupHelper.IsArticleGroupIncomplete(articleGroup))
        {
            if (force
                || checkNeedDownloadArticleGroup(webProject, articleGroup)
                || IncompleteArticleGroupHelper.IsArticleGroupIncomplete(articleGroup))
            {
                // Without a host strategy, ShellLongProgressRunner.RunAsync is used. The
                // ShellLongProgressResult it returns is not inspected.
                var effectiveRunLongProgressAsync = runLongProgressAsync
                    ?? (static (worker, text) =>
                        ShellLongProgressRunner.RunAsync(worker, text));

                await effectiveRunLongProgressAsync(
                    ct =>
                    {
                        // The host's token is converted once. The same object is passed to the
                        // controller directly and through the cancel callback.
                        var cancelable = ct.ToCancelable();

                        ArticleGroupDownloadController.CheckDownloadArticleGroup(
                            cancelable,
                            webProject,
                            articleGroup,
                            () => cancelable.CheckThrowCancel(),
                            null,
                            force: force);

                        // Reached only if the controller returns without throwing. The worker is
                        // synchronous and hands back an already completed task.
                        finishedDownloadAction?.Invoke();
                        return Task.CompletedTask;
                    },
                    "Prüfe/downloade Widget „" + articleGroup.UINameIntelligent + "“…");
            }
        }
    }

    private static readonly TimeSpan CheckSpan = new TimeSpan(hours: 24, minutes: 0, seconds: 0);

    private static bool checkNeedDownloadArticleGroup(WebProject webProject, ArticleGroup articleGroup)
    {
        var key = "ArticleGroupDownloadCheck-" + articleGroup.FolderNameIntelligent;
        var lastCheck = webProject.SettingsDynamic[key].ToDateTime();

        var now = DateTime.Now;
        // Uses local time. For example, a last check yesterday at 09:00 with now today at 10:00
        // gives 09:00 + 24h ≤ 10:00, so the method returns true and stores 10:00 as the new last
        // check.
        if (lastCheck.Add(CheckSpan) <= now)
        {
            webProject.SettingsDynamic[key] = now;

            webProject.SettingsDynamic.Flush();
            webProject.SettingsDynamic.Persist();
            return true;
        }

        return false;
    }
}
