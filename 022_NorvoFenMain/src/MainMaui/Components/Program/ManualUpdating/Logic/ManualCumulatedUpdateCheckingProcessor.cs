/*
 * Runs the cumulated (content) update on a thread-pool thread and reports what it finished. The
 * flow first checks internet and server availability, then hands the host's current project to
 * CoreCumulatedDownloadController.Perform. It then acts on two flags in the returned FinishedInfo.
 * With NeedApplyLayout, it applies template modifications through the main form's preview
 * controller. With MustRebuild, it notifies that the website needs a rebuild. Any exception,
 * including cancellation, propagates to the awaiting caller.
 */
using Zeta.VoyagerLibrary.Core.EventsSupport.Miscellaneous;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.MainWindow;
using NorvoFen.Main.MainMaui.MainWindow.BusinessLogic;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.Updating.Widget;
using NorvoFen.Main.WebAccess;
using NorvoFen.Main.Updating.Cumulated;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.MainMaui.Components.Program.ManualUpdating.Logic;

public sealed class ManualCumulatedUpdateCheckingProcessor
{
    public ManualCumulatedUpdateCheckingProcessor(MainFormContext context)
    {
    }

    public async Task<ManualCumulatedUpdateCheckingProcessorResult> StartProcessingAsync(
        CancellationToken ct,
        Func<string, CancellationToken, Task> onProgress)
    {
        // Task.Run unwraps the inner task. If the token is already cancelled before the work
        // starts, the await throws OperationCanceledException without running it.
        var result = await Task.Run(() => StartProcessingInternal(ct, onProgress), ct);
        return result;
    }

    private async Task<ManualCumulatedUpdateCheckingProcessorResult> StartProcessingInternal(
        CancellationToken ct,
        Func<string, CancellationToken, Task> onProgress)
    {
        // Cancellation is honoured only here, before any network work. After this point the token
        // reaches only Perform.
        ct.ThrowIfCancellationRequested();

        ManualCumulatedUpdateCheckingProcessorResult result = new ManualCumulatedUpdateCheckingProcessorResult();

        // Both checks throw with the given message when they fail, so the download is never
        // attempted offline.
        InternetConnectionCheckerHelper.CheckOrThrowIfNotConnected(
            "Für die Update-Prüfung müssen Sie mit dem Internet verbunden sein.", true, false);
        InternetConnectionCheckerHelper.CheckOrThrowZetaWebServerNotAvailable(
            "Für die Update-Prüfung müssen Sie mit dem Internet verbunden sein.", true, false);

        WebProject? webProject = MainHost.Instance.Project;

        // Perform runs synchronously on this background thread. Its result drives both follow-up
        // steps below.
        result.FinishedInfo = CoreCumulatedDownloadController.Perform(webProject, null, null, ct);

        if (result.FinishedInfo.NeedApplyLayout)
        {
            // The project is read from MainHost again after the download, not taken from the
            // earlier reference, so the apply step works on whatever project the host holds now.
            webProject = MainHost.Instance.Project;
            if (webProject.IsLoaded)
            {
                // A missing main form aborts the whole operation with an exception rather than
                // skipping the apply step.
                MauiMainForm? mf = MainHost.Instance.ApplicationContext?.MainForm;
                if (mf == null)
                    throw new Exception($"Hauptfenster ist NULL.");

                MauiBlazorWebViewPreviewActionsController c =
                    new MauiBlazorWebViewPreviewActionsController(mf);
                c.HighLevelApplyTemplateModificationsToWebProject(
                    webProject, false, "Dateien wurde vom NorvoFen-Backend-Server aktualisiert.");
            }
        }

        // This flag is evaluated separately from the layout branch, so a single run can both apply
        // templates and request a rebuild.
        if (result.FinishedInfo.MustRebuild)
            WidgetDownloadController.NotifyNeedRebuildWebsite(
                "Notifying to need rebuild website after cumulated update downloading.");

        await Task.CompletedTask;

        return result;
    }
}
