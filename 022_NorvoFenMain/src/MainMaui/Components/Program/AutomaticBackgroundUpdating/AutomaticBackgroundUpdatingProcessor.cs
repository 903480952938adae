/*
 * Runs an update check on a worker thread. It quits early if a check is already running, if the
 * check is neither enforced nor due, or if there is no internet connection. Otherwise it stores
 * the check date, asks the update web service whether a program update exists, downloads cumulated
 * updates, applies layout changes to a loaded web project, signals a website rebuild when needed,
 * and passes the result to onFinished. The context's Updating.IsRunning flag is shared state that
 * keeps runs from overlapping, and the finally block clears it. The settings and the last check
 * date are read from PersistanceHelper storage on every access.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using NorvoFen.CommonInterfaces;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.MainWindow.BusinessLogic;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.Updating.Cumulated;
using NorvoFen.Main.Updating.Widget;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeTaskBarBuddy;

namespace NorvoFen.Main.MainMaui.Components.Program.AutomaticBackgroundUpdating
{
    /// <summary>
    /// Processes the automatic backgound updating.
    /// </summary>
    internal sealed class AutomaticBackgroundUpdatingProcessor
    {
        /// <summary>
        /// Context that supplies the shared Updating state and the main form used for proxy
        /// handling.
        /// </summary>
        private MainFormContext fen;

        /// <summary>
        /// With 1, a check last done Monday at 10:00 is due again from Tuesday at 10:00.
        /// </summary>
        private const int AutomaticUpdateCheckIntervalDays = 1;


        public AutomaticBackgroundUpdatingProcessor(MainFormContext context)
        {
            this.fen = context;
        }

        /// <summary>
        /// Starts the processing of the automatic update.
        /// </summary>
        public void StartProcessingAsync(
            CancellationToken ct,
            Func<string, CancellationToken, Task> onProgress,
            Func<AutomaticBackgroundUpdatingProcessorResult, Task> onFinished
            )
        {
            // The returned task is not kept, so the caller does not wait. If ct is already
            // cancelled, Task.Run does not start the work.
            Task.Run(async () => await this.StartProcessingInternal(ct, onProgress, onFinished), ct);
        }

        /// <summary>
        /// Starts the processing of the automatic backgound updating in a nonblocking way.
        /// </summary>
        private async Task StartProcessingInternal(
            CancellationToken ct,
            Func<string, CancellationToken, Task> onProgress,
            Func<AutomaticBackgroundUpdatingProcessorResult, Task> onFinished
            )
        {
            LogAndTraceHelper.LogInfo("Starte Hintergrund-Update-Prüfung.");

            // Tested before any stored value is touched, so a second call leaves the running check
            // and its date alone.
            if (this.fen.Updating.IsRunning)
            {
                LogAndTraceHelper.LogWarn("Die Update-Prüfung läuft bereits. Beende Hintergrund-Update-Prüfung.");
                return;
            }

            if (!needCheckForUpdates)
            {
                LogAndTraceHelper.LogInfo("Keine Update-Prüfung notwendig. Beende Hintergrund-Update-Prüfung.");
                return;
            }

            if (!InternetConnectionChecker.IsConnectedToInternet(false))
            {
                LogAndTraceHelper.LogWarn("Keine Internetverbindung vorhanden. Beende Hintergrund-Update-Prüfung.");
                return;
            }

            // Stored before the check itself, so a failed or cancelled check still counts as done
            // and the next one waits a full interval unless enforced.
            lastUpdateCheckDate = DateTime.Now;

            // Set only after all early returns, so none of them can leave the flag set; the
            // finally block resets it.
            this.fen.Updating.IsRunning = true;

            try
            {
                ct.ThrowIfCancellationRequested();

                AutomaticBackgroundUpdatingProcessorResult result = new AutomaticBackgroundUpdatingProcessorResult();

                // If these throw, the catch below logs the exception and the finally clears the
                // running flag.
                InternetConnectionCheckerHelper.CheckOrThrowIfNotConnected("Für die Update-Prüfung müssen Sie mit dem Internet verbunden sein.", true, false);
                InternetConnectionCheckerHelper.CheckOrThrowZetaWebServerNotAvailable("Für die Update-Prüfung müssen Sie mit dem Internet verbunden sein.", true, false);

                ServiceReferenceCheckUpdate.CheckUpdateClient ws = WebServiceManager.Current.CheckUpdateWS;

                // A failed service call does not end the run: the failure action records IsPresent
                // = false, so the download and onFinished still follow.
                WebServiceManager.GuardWebServiceCall(
                    action: () =>
                    {
                        ProxyProtect.DoProxyProtect(ws, this.fen.MainForm, () =>
                        {
                            result.CheckResult = ws.IsUpdatePresent(
                                Program.ManualUpdating.Logic.ManualProgramUpdateCheckingProcessor.getUpdateCheckInfoAll()
                            );
                        });
                    },
                    failureAction: a =>
                    {
                        result.CheckResult = new ServiceReferenceCheckUpdate.UpdatePresentCheckResult() { IsPresent = false };
                    },
                    successAction: () =>
                    {
                    }
                );

                // A second cancellation point, between the service check and the download.
                ct.ThrowIfCancellationRequested();

                RuntimeBusinessLogic.Webbing.Projects.WebProject webProject = MainHost.Instance.Project;
                // The download's info decides the two follow-up steps: applying the layout and
                // signalling a rebuild.
                result.FinishedInfo = CoreCumulatedDownloadController.Perform(webProject, null, null, ct);

                if (result.FinishedInfo.NeedApplyLayout)
                {
                    // The project is read again after the download, and template modifications go
                    // only to the project the host holds now, if it is loaded.
                    webProject = MainHost.Instance.Project;
                    if (webProject?.IsLoaded == true)
                    {
                        // A missing main form throws here, which skips the rebuild notice and
                        // onFinished; the catch below logs it.
                        var mw = MainHost.Instance.ApplicationContext?.MainForm ?? throw new Exception("Hauptfenster ist NULL.");
                        var ctl = new MauiBlazorWebViewPreviewActionsController(mw);
                        ctl.HighLevelApplyTemplateModificationsToWebProject(webProject, false, "Dateien wurde vom NorvoFen-Backend-Server aktualisiert.");
                    }
                }

                if (result.FinishedInfo.MustRebuild)
                {
                    WidgetDownloadController.NotifyNeedRebuildWebsite("Notifying to need rebuild website after cumulated update downloading.");
                }

                // onFinished runs only when every step succeeds; cancellation and errors skip it.
                await onFinished(result);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                // Cancellation is swallowed silently above, while other errors are logged and not
                // rethrown.
                LogAndTraceHelper.LogError(ex);
            }
            finally
            {
                this.fen.Updating.IsRunning = false;
                LogAndTraceHelper.LogInfo("Beende Hintergrund-Update-Prüfung.");
            }
        }

        private static bool UseAutomaticUpdateCheck
        {
            get
            {
                // true is passed as the fallback to the conversion, so checking stays on unless
                // the stored setting says otherwise.
                object value = PersistanceHelper.RestoreValue(nameof(UseAutomaticUpdateCheck));
                return ConvertHelper.ToBoolean(value, true);
            }
        }

        private static bool needCheckForUpdates
        {
            get
            {
                // The stored "enforceAutomaticUpdateCheck" flag bypasses both the user setting and
                // the interval.
                bool enforce = ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue("enforceAutomaticUpdateCheck"));
                if (enforce)
                    return true;

                if (UseAutomaticUpdateCheck)
                {
                    // A never-stored date reads as DateTime.MinValue, so the first run is always
                    // due.
                    return lastUpdateCheckDate.AddDays(AutomaticUpdateCheckIntervalDays) <= DateTime.Now;
                }
                else
                {
                    return false;
                }
            }
        }

        private static DateTime lastUpdateCheckDate
        {
            get
            {
                // The DateTime.MinValue fallback covers a missing or unconvertible stored value.
                return ConvertHelper.ToDateTime(PersistanceHelper.RestoreValue("LastUpdateCheckDate"), DateTime.MinValue);
            }
            set
            {
                PersistanceHelper.SaveValue("LastUpdateCheckDate", value);
            }
        }
    }

    /// <summary>
    /// Collects the results of one run: CheckResult comes from the service or from the failure
    /// fallback, and FinishedInfo comes from the download.
    /// </summary>
    internal sealed class AutomaticBackgroundUpdatingProcessorResult
    {
        public ServiceReferenceCheckUpdate.UpdatePresentCheckResult CheckResult { get; set; }
        public FinishedCumulatedUpdateInfo FinishedInfo { get; set; }
    }
}
