/*
 * Runs a cumulated update check off the caller's thread and then acts on the returned flags. After
 * two connectivity checks, it hands the current project to
 * CoreCumulatedDownloadController.PerformAsync. If NeedApplyLayout is set, template modifications
 * are reapplied through the main form's actions controller. If MustRebuild is set, a website
 * rebuild is signalled. When the smoke fixture is enabled, it records a resource check, waits 150
 * ms and returns a result with only DidCheck set, without touching the network.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Program.AutomaticBackgroundUpdating;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.MainWindow.BusinessLogic;
using NorvoFen.Main.Updating.Widget;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Program.ManualUpdating.Logic;

public sealed class ManualCumulatedUpdateCheckingProcessor(MainFormContext context)
{
    #region starting

    public async Task<ManualCumulatedUpdateCheckingProcessorResult> StartProcessingAsync
    (
        [NotNull] CancellationToken ct,
        [CanBeNull] Func<string?, CancellationToken, Task> onProgress
    )
    {
        // Task.Run moves the whole check onto a thread-pool thread, and passing ct also cancels
        // the work if the token is already cancelled before it is scheduled.
        ManualCumulatedUpdateCheckingProcessorResult output = await Task.Run(() => StartProcessingInternal(ct, onProgress), ct);
        return output;
    }

    private async Task<ManualCumulatedUpdateCheckingProcessorResult> StartProcessingInternal
    (
        [NotNull] CancellationToken ct,
        [CanBeNull] Func<string?, CancellationToken, Task> onProgress
    )
    {
        ct.ThrowIfCancellationRequested();
        ManualCumulatedUpdateCheckingProcessorResult result = new ManualCumulatedUpdateCheckingProcessorResult();
        if (ProgramUpdateSmokeFixture.Enabled)
        {
            ProgramUpdateSmokeFixture.RecordResourceCheck();
            await Task.Delay(150, ct);
            result.FinishedInfo = new FinishedCumulatedUpdateInfo
            {
                DidCheck = true
            };
            return result;
        }

        // Connectivity is checked first against the internet and then against the backend web
        // server, both before any download starts.
        InternetConnectionCheckerHelper.CheckOrThrowIfNotConnected(
            "Für die Update-Prüfung müssen Sie mit dem Internet verbunden sein.",
            true,
            false
        );
        InternetConnectionCheckerHelper.CheckOrThrowZetaWebServerNotAvailable(
            "Für die Update-Prüfung müssen Sie mit dem Internet verbunden sein.",
            true,
            false
        );

        WebProject? project = MainHost.Instance.Project;
        result.FinishedInfo = await CoreCumulatedDownloadController.PerformAsync(
                project: project,
                actionAfterFinished: null, cancelable: null, cancellationToken: ct
            );

        if (result.FinishedInfo.NeedApplyLayout)
        {
            // The project is read again from MainHost after the download instead of reusing the
            // earlier reference, and templates are reapplied only if that project is loaded.
            project = MainHost.Instance.Project;
            if (project.IsLoaded)
            {
                // Throws if either ApplicationContext or its MainForm is null, so layout
                // reapplication needs a live main window.
                MainShellForm? form = MainHost.Instance.ApplicationContext?.MainForm ?? throw new Exception("Hauptfenster ist NULL.");

                ShellWebViewPreviewActionsController actionsController = new(form);
                actionsController.HighLevelApplyTemplateModificationsToWebProject(project, false, "Dateien wurde vom NorvoFen-Backend-Server aktualisiert.");
            }
        }
        // This flag is checked independently of NeedApplyLayout, so one download can trigger both
        // reapplying templates and a rebuild notice.
        if (result.FinishedInfo.MustRebuild)
        {
            WidgetDownloadController.NotifyNeedRebuildWebsite(
                reason: "Notifying to need rebuild website after cumulated update downloading."
            );
        }
        await Task.CompletedTask;

        return result;
    }
    #endregion starting
}

public sealed class ManualCumulatedUpdateCheckingProcessorResult
{
    public FinishedCumulatedUpdateInfo FinishedInfo { get; set; } = null!;
}
