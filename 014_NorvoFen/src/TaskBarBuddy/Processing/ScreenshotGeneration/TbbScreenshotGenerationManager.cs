/*
 * Runs periodic screenshot passes over the monitored projects on thread-pool threads.
 * CheckStartGenerating is the entry point: it skips while a pass is running or the host is
 * exiting. Otherwise it waits until the poll interval has passed since the last pass ended, and
 * then queues doStartGenerating. That method lists the monitored project folders that exist and
 * have screenshot settings, and runs a TbbScreenshotGenerationController for each in turn. The
 * interval is fetched from a web service in the background, and 300 seconds is used until it
 * arrives.
 */
using Zeta.VoyagerLibrary.Core;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ProjectLocking;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Screenshots;
using NorvoFen.RuntimeTaskBarBuddy;
using NorvoFen.TaskBarBuddy.AppHost;
using NorvoFen.TaskBarBuddy.WebAccess;

namespace NorvoFen.TaskBarBuddy.Processing.ScreenshotGeneration;
/// <summary>
/// Manages screenshot generation.
/// </summary>
public static class TbbScreenshotGenerationManager
{
    /// <summary>
    /// True from queuing a pass until that pass's finally block, which keeps a second pass from
    /// being queued.
    /// </summary>
    static bool _started;
    /// <summary>
    /// Starts a year back, so the first call is never held back by the interval.
    /// </summary>
    static DateTime _lastScanFinished = DateTime.Now.AddYears (-1);

    const int DefaultScreenshotGeneratingIntervalSeconds = 300;

    /// <summary>
    /// Read by the cancel delegate in doStartGenerating; it is reset to false when a pass is queued
    /// and when it ends.
    /// </summary>
    static bool _wantStop;
    /// <summary>
    /// Null until the background fetch stores a server value or the default.
    /// </summary>
    static int? _pollIntervalSeconds;

    /// <summary>
    /// Checks, whether to start screenshot generation.
    /// </summary>
    public static void CheckStartGenerating()
    {
        LogCentral.SafeLogInfo ($"Entering '{nameof (TbbScreenshotGenerationManager)}.{nameof (CheckStartGenerating)}()'.");

        try
        {
            if (_started)
            {
                LogCentral.SafeLogInfo ("Already started. Leaving screenshot generation.");
                return;
            }

            if (TaskBarBuddyHost.Current.IsExiting)
            {
                LogCentral.SafeLogInfo ("Currently exiting TBB. Leaving screenshot generation.");
                return;
            }

            // The fetch runs on another thread, so the first call usually still reads null here
            // and falls back to 300 seconds.
            checkGetPollIntervalFromServer ();
            var pollIntervalSeconds_ = _pollIntervalSeconds;
            if (pollIntervalSeconds_ is null)
            {
                LogCentral.SafeLogInfo ("No screenshot generating poll interval. Using default.");
                pollIntervalSeconds_ = DefaultScreenshotGeneratingIntervalSeconds;
            }

            // wait for time interval until next scan
            if (_lastScanFinished.AddSeconds (pollIntervalSeconds_.Value) > DateTime.Now)
            {
                LogCentral.SafeLogInfo ($"Last screenshot checking at „{_lastScanFinished:g}“ too young for poll interval of {pollIntervalSeconds_} seconds. Leaving.");
                return; // too young
            }

            // Both flags are set before queuing, so a call that arrives while the work item is
            // still waiting already sees _started.
            _wantStop = false;
            _started = true;

            LogCentral.SafeLogInfo ("Enqueuing screenshot generation.");
            ThreadPool.QueueUserWorkItem (c =>
            {
                try
                {
                    doStartGenerating ();
                }
                catch (TbbWantPauseException)
                {
                    TaskBarBuddyHost.Current.CheckTerminate ();
                }
                catch (OperationCanceledException)
                {
                    TaskBarBuddyHost.Current.CheckTerminate ();
                }
                catch (Exception ex_)
                {
                    LogCentral.SafeLogError (ex_);
                    TaskBarBuddyHost.Current.NotifyAboutException (ex_);
                }
                finally
                {
                    // Runs on every outcome, so the next pass waits a full interval even after a
                    // failure.
                    _started = false;
                    _lastScanFinished = DateTime.Now;
                    _wantStop = false;
                }
            });
        }
        finally
        {
            LogCentral.SafeLogInfo ($"Leaving '{nameof (TbbScreenshotGenerationManager)}.{nameof (CheckStartGenerating)}()'.");
        }
    }

    static void doStartGenerating ()
    {
        LogCentral.SafeLogInfo ("Starting screenshot generating.");
        try
        {

            // list project for the controller
            var projectsToMonitor_ = TbbWebProjectHelper.AllProjectsToMonitor?
                .ToArray ();
            LogCentral.SafeLogInfo ($"Found {projectsToMonitor_?.Length ?? 0} projects to monitor.");
            if (projectsToMonitor_ != null)
            {
                int count = 0;

                foreach (var project_ in projectsToMonitor_)
                {
                    count++;

                    LogCentral.SafeLogInfo ($"    [{count}/{projectsToMonitor_.Length}] Project '{project_}'.");
                }
            }
            var projectDirs_ = projectsToMonitor_?
                .Select (p => new DirectoryInfo (p))
                .Where (p =>
                {
                    return p.Exists;
                })
                .ToArray ();
            LogCentral.SafeLogInfo ($"Found {projectDirs_?.Length ?? 0} existing projects to monitor.");
            if (projectDirs_ != null)
            {
                int count = 0;

                foreach (var project_ in projectDirs_)
                {
                    count++;

                    LogCentral.SafeLogInfo ($"    [{count}/{projectDirs_.Length}] Existing project '{project_.FullName}'.");
                }
            }

            // Keeps folders whose screenshot settings exist at all; whether they actually ask for
            // a screenshot is decided by the controller.
            var projectDirsToProcess_ = projectDirs_?
                .Where (p => WebProjectScreenshotHelper.GetWantScreenshot (p) != null).ToArray ();

            LogCentral.SafeLogInfo ($"Found {projectDirsToProcess_?.Length ?? 0} projects to generate screenshots for.");

            // One delegate is shared by every controller of this pass; it answers CancelNow when
            // _wantStop is set or the host is exiting.
            var cancelable_ = new Cancelable (_ =>
            {
                return _wantStop || TaskBarBuddyHost.Current.IsExiting ? CancelMode.CancelNow : CancelMode.ContinueExecute;
            });

            if (projectDirsToProcess_ != null)
            {
                int count = 0;

                foreach (var dir in projectDirsToProcess_)
                {
                    count++;
                    // Checked before each project, so a stop takes effect between projects.
                    CancelHelper.CheckThrowCancel (cancelable_);
                    LogCentral.SafeLogInfo ($"[{count}/{projectDirsToProcess_.Length}] Generating screenshot for project '{dir.FullName}'.");
                    var controller_ = new TbbScreenshotGenerationController (cancelable_);
                    // An exception from Process is not caught here, so it ends the pass and leaves
                    // later projects for the next pass.
                    controller_.Process (dir);
                    LogCentral.SafeLogInfo ($"[{count}/{projectDirsToProcess_.Length}] Finished generating screenshot for project '{dir.FullName}'.");
                }
            }
        }
        finally
        {
            LogCentral.SafeLogInfo ("Finished screenshot generating.");
        }
    }

    /// <summary>
    /// Checks, and if necessary gets,the poll interval from the server.
    /// </summary>
    static void checkGetPollIntervalFromServer ()
    {
        // Queues a request only while no interval is stored. A non-null value, whether from the
        // server or the default, is kept from then on.
        if (_pollIntervalSeconds is null)
        {
            ThreadPool.QueueUserWorkItem (c =>
            {
                try
                {
                    var ws_ = WebServiceManager.Current.BuddyCommunicationWS;
                    var response_ = ws_.CallFunction (new ()
                    {
                        Data =
                        [
                            new ()
                            {
                                Name = "Function",
                                Value = "GetScreenshotGeneratingInterval",
                            },
                        ],
                        EnvironmentInfo = SafeEnviornmentHelper.GetSafeApplicationEnvironmentInformation (),
                    });
                    // ToInt32 gets 300 as its fallback, and values of 0 or below are replaced too,
                    // so -5 becomes 300 while 600 stays.
                    _pollIntervalSeconds = response_.Data.GetValue ("ScreenshotGeneratingIntervalSeconds").ToInt32 (DefaultScreenshotGeneratingIntervalSeconds);
                    if (_pollIntervalSeconds <= 0)
                    {
                        _pollIntervalSeconds = DefaultScreenshotGeneratingIntervalSeconds;
                    }
                }
                catch (TbbWantPauseException)
                {
                    TaskBarBuddyHost.Current.CheckTerminate ();
                }
                catch (OperationCanceledException)
                {
                    TaskBarBuddyHost.Current.CheckTerminate ();
                }
                catch (Exception ex_)
                {
                    LogCentral.SafeLogError (ex_);

                    // Any other failure stores the default, which stops further requests.
                    _pollIntervalSeconds = DefaultScreenshotGeneratingIntervalSeconds;
                    TaskBarBuddyHost.Current.NotifyAboutException (ex_);
                }
            });
        }
    }
}
