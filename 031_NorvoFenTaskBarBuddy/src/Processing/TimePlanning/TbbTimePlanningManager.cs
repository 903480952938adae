/*
 * Periodically scans all monitored projects for time-planning reminders and shows one desktop
 * notification per project that has any. CheckStartReminders is the entry point: it fetches and
 * caches the poll interval from the server, skips when a scan is running, the host is exiting or
 * the last scan finished too recently, and otherwise queues doStartScanning on the thread pool.
 * The scan collects results per project, then checkHandleShowResults posts each notification to
 * the UI thread. The static flags _started, _wantStop and _lastScanFinished are shared between the
 * caller and the worker and are reset in the worker's finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.UserNotify;
using NorvoFen.RuntimeTaskBarBuddy;
using NorvoFen.TaskBarBuddy.App;
using NorvoFen.TaskBarBuddy.AppHost;
using NorvoFen.TaskBarBuddy.DesktopNotifications;
using NorvoFen.TaskBarBuddy.WebAccess;
using NorvoFen.TaskBarBuddy.WebAccess.Models;

using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.TaskBarBuddy.Processing.TimePlanning
{
    public static class TbbTimePlanningManager
    {
        /// <summary>
        /// _started guards against a second concurrent scan; _wantStop is read by the scan's
        /// cancelable to abort between projects.
        /// </summary>
        private static bool _started;
        private static bool _wantStop;

        /// <summary>
        /// Null until the server call succeeds or fails with an ordinary exception. A pause or
        /// cancellation leaves it null, so CheckStartReminders leaves and the fetch is retried on
        /// the next call.
        /// </summary>
        private static int? _pollIntervalSeconds = null;
        private const int DefaultTimePlanningCheckIntervalSeconds = 15 * 60;
        /// <summary>
        /// Starts at the time of type initialization, so the first scan waits a full poll interval
        /// unless the persisted force flag is set.
        /// </summary>
        private static DateTime _lastScanFinished = DateTime.Now;

        public static async Task CheckStartReminders()
        {
            LogAndTraceHelper.LogInfo($"[TBB Time Planning] Entering '{nameof(TbbTimePlanningManager)}.{nameof(CheckStartReminders)}()'.");

            // Actually do not start, when already started ..
            if (_started)
            {
                LogAndTraceHelper.LogInfo($"[TBB Time Planning] Already started. Leaving time planning.");
                return;
            }

            // Actually do not start, when already exiting ..
            if (TaskBarBuddyHost.Current.IsExiting)
            {
                LogAndTraceHelper.LogInfo($"[TBB Time Planning] Currently exiting TBB. Leaving time planning.");
                return;
            }

            await checkGetPollIntervalFromServerAsync().ConfigureAwait(false);

            if (_pollIntervalSeconds == null)
            {
                LogAndTraceHelper.LogInfo($"[TBB Time Planning] No time planning poll interval. Leaving.");
                return;
            }

            // A scan runs only when the interval has elapsed or the persisted value
            // tbb.forceTimePlanningCheck converts to true. Example: with an interval of 900
            // seconds and the last scan finished 600 seconds ago, finish plus 900 lies 300 seconds
            // in the future, so without the flag it leaves.
            if ((_lastScanFinished.AddSeconds(_pollIntervalSeconds!.Value) > DateTime.Now) &&
                    !ConvertHelper.ToBoolean(Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.RestoreValue("tbb.forceTimePlanningCheck")))
            {
                LogAndTraceHelper.LogInfo($"[TBB Time Planning] Last time planning scan at „{_lastScanFinished:g}“ too young for poll interval of {_pollIntervalSeconds} seconds. Leaving.");
                return;
            }

            // Flags are set before queueing, so a call arriving while the work item still waits
            // already sees the scan as started.
            _wantStop = false;
            _started = true;

            LogAndTraceHelper.LogInfo($"[TBB Time Planning] Enqueuing time planning scan.");
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    doStartScanning();
                }
                catch (System.Exception e) when
                    (e is TbbWantPauseException or OperationCanceledException)
                {
                    // Pause and cancellation are expected exits and only call the host's
                    // CheckTerminate; other errors are logged and reported.
                    TaskBarBuddyHost.Current.CheckTerminate();
                }
                catch (System.Exception e)
                {
                    LogAndTraceHelper.LogError(e);
                    TaskBarBuddyHost.Current.NotifyAboutException(e);
                }
                finally
                {
                    // Runs after success, cancellation and failure alike, so even a failed scan
                    // pushes the next one out by a full interval.
                    _started = false;
                    _lastScanFinished = DateTime.Now;
                    _wantStop = false;
                }
            });
        }

        /// <summary>
        /// Reminder items found for one project; only projects with at least one item are stored.
        /// </summary>
        private sealed class ProjectResults
        {
            public DirectoryInfo ProjectFolderPath { get; init; }
            public TimePlanningUserNotifiedModel[] Items { get; init; }

            public string Dump()
            {
                return $"Project = „{this.ProjectFolderPath}“, {this.Items?.Length ?? 0} notify items.";
            }
        }

        /// <summary>
        /// Scans every monitored folder that exists on disk, in order, and shows nothing until all
        /// are done. A cancel, pause or exception in any project aborts the whole scan, which drops
        /// the results already gathered as well.
        /// </summary>
        private static void doStartScanning()
        {
            LogAndTraceHelper.LogInfo($"[TBB Time Planning] Starting time planning scan.");

            var projectFolderPaths = TbbWebProjectHelper.AllProjectsToMonitor.
                Select(p => new DirectoryInfo(p)).
                Where(p => p.Exists).
                ToArray();

            // Reports Canceled once _wantStop is set or the host starts exiting; it is checked
            // before each project and handed to each TbbTimePlanningController.
            var cancelable = new Cancelable(_ => (_wantStop || TaskBarBuddyHost.Current.IsExiting) ? CancelMode.Canceled : CancelMode.None);

            var resultsForAllProjects = new List<ProjectResults>();
            foreach (var projectFolderPath in projectFolderPaths)
            {
                cancelable.CheckThrowCancel();

                projectFolderPath.CheckThrowTbbProjectMonitoringPaused();

                LogAndTraceHelper.LogInfo($"[TBB Time Planning] Processing time planning scan for project „{projectFolderPath}“.");

                TaskBarBuddyHost.Current?.CheckTerminate();

                var controller = new TbbTimePlanningController(cancelable);
                var notifyItems = controller.Process(projectFolderPath);

                // Null and empty results are treated alike and only logged.
                if (notifyItems != null &&
                        notifyItems.Any())
                {
                    LogAndTraceHelper.LogInfo($"[TBB Time Planning] Got {notifyItems.Length} time planning notify results from „{projectFolderPath}“.");

                    resultsForAllProjects.Add(new ProjectResults()
                    {
                        ProjectFolderPath = projectFolderPath,
                        Items = notifyItems
                    });
                }
                else
                {
                    LogAndTraceHelper.LogInfo($"[TBB Time Planning] Got no time planning notify results from „{projectFolderPath}“.");
                }
            }

            // if everything is alright, trigger showing the results ..
            checkHandleShowResults(resultsForAllProjects);
        }

        /// <summary>
        /// Posts one notification per result to the active form's UI thread; if no form is found,
        /// the null-conditional call skips that result silently. Exiting is checked both before
        /// posting and inside the posted delegate, because BeginInvoke runs the delegate later.
        /// </summary>
        private static void checkHandleShowResults(IEnumerable<ProjectResults> results)
        {
            foreach (var result in results)
            {
                LogAndTraceHelper.LogInfo("[TBB Time Planning] Processing time planning result „" + result.Dump() + "“.");

                if (TaskBarBuddyHost.Current.IsExiting)
                {
                    LogAndTraceHelper.LogInfo($"[TBB Time Planning] TBB requested to exit. Leaving.");
                    return;
                }

                TaskBarBuddyHost.Current?.CheckTerminate();
                TaskBarBuddyHost.GetIntelligentActiveForm()?.BeginInvoke(new MethodInvoker(() =>
                {
                    var localResult = result;

                    if (TaskBarBuddyHost.Current.IsExiting)
                    {
                        LogAndTraceHelper.LogInfo($"[TBB Time Planning] TBB requested to exit. Leaving.");
                        return;
                    }

                    LogAndTraceHelper.LogInfo("[TBB Time Planning] Zeitplanungs-Checker-Benachrichtigung „" + localResult.Dump() + "“ wird versucht anzuzeigen.");
                    var manager = new DesktopNotificationManager();
                    // The lowercased full path serves as unique ID, so two paths differing only in
                    // case map to the same notification. A false return is logged as the
                    // notification already being shown.
                    if (!manager.CheckShowNotification(new DesktopNotificationInformation()
                    {
                        ShowCloseButton = true,

                        ShowNorvoFenLogoImage = true,

                        UniqueID = localResult.ProjectFolderPath.FullName.ToLowerInvariant(),
                        Title = $"Aktive Erinnerungen",
                        Text = $"Im Projekt \"{localResult.ProjectFolderPath.Name}\" sind Erinnerungen für Sie vorhanden. Jetzt anzeigen",
                        Footer = RuntimeBaseConfiguration.ApplicationTitle,
                        Url = string.Empty,
                        Timer = -1,
                        CloseAction = (_, closeReason) =>
                        {
                            // Only a timer close or the close button records the items as
                            // notified; any other close reason leaves them unrecorded.
                            switch (closeReason)
                            {
                                case DesktopNotificationCloseReason.Timer:
                                case DesktopNotificationCloseReason.UserClickedOnCloseButton:
                                    {
                                        new TimePlanningUserNotifyController(localResult.ProjectFolderPath).StoreNotified(localResult.Items);
                                        break;
                                    }
                            }
                        },
                        UrlClickAction = _ =>
                        {
                            // Clicking opens the project in an existing or new main application
                            // instance with the show-time-planning-dialog argument.
                            ProducerMainAppStarter.OpenExistingOrNewNorvoFenInstanceForProject(localResult.ProjectFolderPath.FullName, "show-time-planning-dialog");
                        }
                    }))
                    {
                        LogAndTraceHelper.LogInfo("[TBB Time Planning] Zeitplanungs-Checker-Benachrichtigung „" + result.Dump() + "“ wird nicht erneut angezeigt, weil sie zurzeit schon angezeigt wird.");
                    }
                }));
            }
        }

        /// <summary>
        /// Asks the server for the poll interval only while no value is cached, then keeps the
        /// result in the static field.
        /// </summary>
        private static async Task checkGetPollIntervalFromServerAsync()
        {
            if (_pollIntervalSeconds != null)
            {
                return;
            }
            try
            {
                var proxy = new NorvoFenBuddyCommunicationRestAccess();

                var input = new NorvoFenBuddyFunctionCallInput()
                {
                    Data = new[]
                    {
                            new NorvoFenBuddyPair()
                            {
                                Name = "Function",
                                Value = "GetTimePlanningCheckInterval"
                            }
                        },
                    EnvironmentInfo = SafeEnviornmentHelper.GetSafeApplicationEnvironmentInformation()
                };

                var result = await proxy.CallFunctionAsync(input).ConfigureAwait(false);

                // The fallback passed to ToInt32 and the check below both use 900 seconds (15 *
                // 60), so a server value of -5 or 0 becomes 900.
                var val = ConvertHelper.ToInt32(result.Data.GetValue("TimePlanningCheckIntervalSeconds"), DefaultTimePlanningCheckIntervalSeconds);
                if (val <= 0)
                {
                    val = DefaultTimePlanningCheckIntervalSeconds;
                }

                _pollIntervalSeconds = val;
            }
            catch (TbbWantPauseException)
            {
                // Pause and cancellation leave _pollIntervalSeconds null, so the next call asks
                // the server again.
                TaskBarBuddyHost.Current.CheckTerminate();
            }
            catch (OperationCanceledException)
            {
                TaskBarBuddyHost.Current.CheckTerminate();
            }
            catch (System.Exception ex)
            {
                LogAndTraceHelper.LogError(ex);
                // Any other failure caches the 900-second default, so the server is not asked
                // again while the process runs; the exception is still reported.
                _pollIntervalSeconds = DefaultTimePlanningCheckIntervalSeconds;
                TaskBarBuddyHost.Current.NotifyAboutException(ex);
            }
        }
    }
}
