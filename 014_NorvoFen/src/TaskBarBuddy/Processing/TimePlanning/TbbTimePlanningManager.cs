/*
 * Runs the periodic background scan for due time planning reminders across all monitored project
 * folders, and shows one desktop notification per project that has some. CheckStartReminders is
 * the entry point: it asks the server for the poll interval once, and returns early while a scan
 * runs, while the host is exiting, or while the last scan is younger than the interval. Otherwise
 * it queues doStartScanning on the thread pool. The scan runs TbbTimePlanningController on each
 * existing folder, collects the results, and only then posts notifications to the UI thread.
 * Static fields carry the running flag, stop request, last finish time and interval between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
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
using FSM = Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper;

namespace NorvoFen.TaskBarBuddy.Processing.TimePlanning;

public static class TbbTimePlanningManager
{
    /// <summary>
    /// Pairs a project folder with the notify items found there; Dump reports a missing item array
    /// as 0 items.
    /// </summary>
    sealed class ProjectResults
    {
        public DirectoryInfo ProjectFolderPath { get; init; }

        public TimePlanningUserNotifiedModel[] Items { get; init; }

        public string Dump() => $"Project = „{this.ProjectFolderPath}“, {Items?.Length ?? 0} notify items.";
    }

    /// <summary>
    /// Set when the type's static fields are initialised, so the first scan also waits one full
    /// poll interval unless forced; afterwards it is updated when each scan worker ends.
    /// </summary>
    private static DateTime _lastScanFinished = DateTime.Now;
    /// <summary>
    /// True from queuing a scan until its worker's finally block runs; while it is set,
    /// CheckStartReminders returns at once.
    /// </summary>
    private static bool _started;
    /// <summary>
    /// Read by the scan's Cancelable; when true, the next cancel check throws and ends the scan. It
    /// is reset to false before and after each scan.
    /// </summary>
    private static bool _wantStop;
    /// <summary>
    /// Null until the server call queued by checkGetPollIntervalFromServer stores a value; it stays
    /// null when that call ends with a pause or cancel exception, so a later entry retries.
    /// </summary>
    private static int? _pollIntervalSeconds;

    // default poll interval, can be greatly adjusted at runtime; however, this is the initial value: 15 minutes
    private const int DefaultTimePlanningCheckIntervalSeconds = 15 * 60;

    public static void CheckStartReminders()
    {
        LogCentral.SafeLogInfo("Entering 'TbbTimePlanningManager.CheckStartReminders()'.");

        // time planning scan currently in progress?
        if (_started)
        {
            LogCentral.SafeLogInfo("Already started. Leaving time planning.");
            return;
        }

        // TBB currently being exited? do not start: (do not use cancelable, because it may be not initialized at this time)
        if (TaskBarBuddyHost.Current.IsExiting)
        {
            LogCentral.SafeLogInfo("Currently exiting TBB. Leaving time planning.");
            return;
        }

        // get poll interval from server, once
        checkGetPollIntervalFromServer();

        // still no poll interval available?
        if (_pollIntervalSeconds == null)
        {
            // checkGetPollIntervalFromServer only queues the server call, so on the first entry
            // the value is normally still null and this branch is taken; scanning begins on a
            // later entry once the worker has stored a value.
            LogCentral.SafeLogInfo("No time planning poll interval. Leaving.");
            return;
        }

        // check time of last check
        if (_lastScanFinished.AddSeconds(_pollIntervalSeconds.Value) > DateTime.Now
            && !ConvertHelper.ToBoolean(FSM.RestoreValue("tbb.forceTimePlanningCheck")))
        {
            // Example: with a 900-second interval and the last scan ending at time T, a call at
            // T+600 s lands here and returns, while a call at T+900 s or later proceeds. A stored
            // tbb.forceTimePlanningCheck value that converts to true skips this wait.
            LogCentral.SafeLogInfo($"Last time planning scan at „{_lastScanFinished:g}“ too young for poll interval of {_pollIntervalSeconds} seconds. Leaving.");
            return;
        }

        // init
        _wantStop = false;
        // Set before queuing, so calls arriving while the worker still waits in the pool are
        // turned away.
        _started = true;

        // queue worker
        LogCentral.SafeLogInfo("Enqueuing time planning scan.");
        ThreadPool.QueueUserWorkItem(_ =>
        {
            try
            {
                doStartScanning();
            }
            catch (TbbWantPauseException)
            {
                // Pause and cancel end the scan quietly: only the host's terminate check runs,
                // with no error log and no user notification.
                TaskBarBuddyHost.Current.CheckTerminate();
            }
            catch (OperationCanceledException)
            {
                TaskBarBuddyHost.Current.CheckTerminate();
            }
            catch (Exception x)
            {
                LogCentral.SafeLogError(x);
                // usually show errors to user.
                TaskBarBuddyHost.Current.NotifyAboutException(x);
            }
            finally
            {
                // Runs for success, cancel and error alike, so even a failed scan waits a full
                // interval before the next one unless forced.
                _started = false;
                _lastScanFinished = DateTime.Now;
                _wantStop = false;
            }
        });
    }

    /// <summary>
    /// Folders from AllProjectsToMonitor that do not exist are filtered out before the loop, so a
    /// missing folder is skipped without a log entry.
    /// </summary>
    private static void doStartScanning()
    {
        LogCentral.SafeLogInfo("Starting time planning scan.");

        // build all projects to check
        var allProjects = NorvoFen.RuntimeTaskBarBuddy.TbbWebProjectHelper.AllProjectsToMonitor.Select(p => new DirectoryInfo(p)).Where(p => p.Exists).ToArray();

        // cancelable for operation stop
        Cancelable cancelable = new(_ => _wantStop || TaskBarBuddyHost.Current.IsExiting ? CancelMode.Terminate : CancelMode.None);

        // stores potential notify items by project folder
        List<ProjectResults> projectResultsToHandle = new();

        // iterate, with multiple cancel options
        foreach (var projectFolder in allProjects)
        {
            // cancel handling
            cancelable.CheckThrowCancel();
            // Any exception from these checks or from Process leaves the loop before
            // checkHandleShowResults, so results gathered for earlier folders are not shown in
            // this scan.
            projectFolder.CheckThrowTbbProjectMonitoringPaused();

            // debug log
            LogCentral.SafeLogInfo($"Processing time planning scan for project „{projectFolder}“.");

            // perform actual controller work
            var controller = new TbbTimePlanningController(cancelable);
            var results = controller.Process(projectFolder);

            // debug log
            if (results != null && results.Any())
            {
                LogCentral.SafeLogInfo($"Got {results.Length} time planning notify results from „{projectFolder}“.");
                // Only folders with at least one item are kept, so each kept entry leads to
                // exactly one notification attempt.
                projectResultsToHandle.Add(new ProjectResults { ProjectFolderPath = projectFolder, Items = results });
            }
            else
            {
                LogCentral.SafeLogInfo($"Got no time planning notify results from „{projectFolder}“.");
            }
        }

        // handle results (after project worker threads have exited, to avoid bad application interop options
        checkHandleShowResults(projectResultsToHandle);
    }

    /// <summary>
    /// Posts one notification per project to the UI thread through BeginInvoke and returns without
    /// waiting for them. The exit check runs here and again inside each posted callback, because
    /// the host may start exiting between posting and running.
    /// </summary>
    private static void checkHandleShowResults(IEnumerable<ProjectResults> results)
    {
        foreach (var result in results)
        {
            // debug log
            LogCentral.SafeLogInfo($"Processing time planning result „{result.Dump()}“.");

            // terminate?
            if (TaskBarBuddyHost.Current.IsExiting)
            {
                LogCentral.SafeLogInfo("TBB requested to exit. Leaving.");
                return;
            }

            // invoke
            TaskBarBuddyHost.GetIntelligentActiveForm().BeginInvoke((MethodInvoker)(() =>
            {
                // immediate local copy
                var path = result;

                // terminate?
                if (TaskBarBuddyHost.Current.IsExiting)
                {
                    LogCentral.SafeLogInfo("TBB requested to exit. Leaving.");
                    return;
                }

                // debug log
                LogCentral.SafeLogInfo($"Zeitplanungs-Checker-Benachrichtigung „{path.Dump()}“ wird versucht anzuzeigen.");

                // notify user
                DesktopNotificationInformation notificationInfo = new()
                {
                    ShowCloseButton = true,
                    ShowNorvoFenLogoImage = true,
                    UniqueID = path.ProjectFolderPath.FullName.ToLowerInvariant(),
                    Title = "Aktive Erinnerungen",
                    Text = $"Im Projekt \"{path.ProjectFolderPath.Name}\" sind Erinnerungen für Sie vorhanden. Jetzt anzeigen",
                    Footer = RuntimeBaseConfiguration.ApplicationTitle,
                    Url = "",
                    Timer = -1,
                    CloseAction = (_, closeReason) =>
                    {
                        switch (closeReason)
                        {
                            // For these three close reasons the items are recorded as notified;
                            // any other close reason stores nothing.
                            case DesktopNotificationCloseReason.CloseReached:
                            case DesktopNotificationCloseReason.UrlClicked:
                            case DesktopNotificationCloseReason.ResumeReached:
                                // store notification entries
                                new TimePlanningUserNotifyController(path.ProjectFolderPath).StoreNotified(path.Items);
                                break;
                        }
                    },
                    UrlClickAction = _ =>
                    {
                        // start and show Producer (either new instance or existing one)
                        ProducerMainAppStarter.OpenExistingOrNewNorvoFenInstanceForProject(path.ProjectFolderPath.FullName, "show-time-planning-dialog", null);
                    },
                };
                // The unique ID is the lower-cased full folder path, so results for the same
                // folder that differ only in letter case share one notification. A false result is
                // logged as the notification already being shown.
                bool notifyResult = new DesktopNotificationManager().CheckShowNotification(notificationInfo);

                if (!notifyResult) LogCentral.SafeLogInfo($"Zeitplanungs-Checker-Benachrichtigung „{result.Dump()}“ wird nicht erneut angezeigt, weil sie zurzeit schon angezeigt wird.");
            }));
        }
    }

    /// <summary>
    /// Queues a server request only while no interval is known; the caller does not wait for it to
    /// finish.
    /// </summary>
    private static void checkGetPollIntervalFromServer()
    {
        if (_pollIntervalSeconds == null)
        {
            // retrieve once
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    var ws = WebServiceManager.Current.BuddyCommunicationWS;
                    var param = new ServiceReferenceBuddyCommunication.NorvoFenBuddyFunctionCallInput
                    {
                        Data = [new() { Name = "Function", Value = "GetTimePlanningCheckInterval" }],
                        EnvironmentInfo = SafeEnviornmentHelper.GetSafeApplicationEnvironmentInformation(),
                    };
                    var result = ws.CallFunction(param);

                    // Example: a missing or unconvertible value yields the 900-second default
                    // passed as the fallback argument, and a server value of 0 or -30 is also
                    // replaced by 900 on the next line.
                    int pollIntervalSeconds = ConvertHelper.ToInt32(result.Data.GetValue("TimePlanningCheckIntervalSeconds"), DefaultTimePlanningCheckIntervalSeconds);
                    if (pollIntervalSeconds <= 0) pollIntervalSeconds = DefaultTimePlanningCheckIntervalSeconds;
                    _pollIntervalSeconds = pollIntervalSeconds;
                }
                catch (TbbWantPauseException)
                {
                    TaskBarBuddyHost.Current.CheckTerminate();
                }
                catch (OperationCanceledException)
                {
                    TaskBarBuddyHost.Current.CheckTerminate();
                }
                catch (Exception x)
                {
                    LogCentral.SafeLogError(x);
                    // Any other failure falls back to the default, so scanning is not held back by
                    // an unreachable server; the exception is still shown to the user.
                    _pollIntervalSeconds = DefaultTimePlanningCheckIntervalSeconds;
                    // persistently show exception to user
                    TaskBarBuddyHost.Current.NotifyAboutException(x);
                }
            });
        }
    }
}
