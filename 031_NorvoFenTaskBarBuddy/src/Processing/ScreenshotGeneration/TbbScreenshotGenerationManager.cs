/*
 * Runs screenshot generation for monitored web projects on a background thread, at most once per
 * server-supplied interval. CheckStartGenerating rejects overlapping or too-early runs, fetching
 * the interval through checkGetPollIntervalFromServerAsync, then queues doStartGeneratingAsync.
 * That method narrows the monitored project paths to existing directories that want a screenshot.
 * It processes them one at a time with a TbbScreenshotGenerationController, sharing a Cancelable
 * that stops on _wantStop or application exit. The static flags are reset when each run finishes,
 * whatever its outcome.
 */
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Screenshots;
using NorvoFen.RuntimeTaskBarBuddy;
using NorvoFen.TaskBarBuddy.AppHost;
using NorvoFen.TaskBarBuddy.DesktopNotifications;
using NorvoFen.TaskBarBuddy.WebAccess;
using NorvoFen.TaskBarBuddy.WebAccess.Models;

namespace NorvoFen.TaskBarBuddy.Processing.ScreenshotGeneration;

public static class TbbScreenshotGenerationManager
{
    /// <summary>
    /// True from queuing until the queued generation completes, so later calls return without
    /// starting a second run. It is a plain static bool with no locking.
    /// </summary>
    private static bool _started = false;
    /// <summary>
    /// Read by the Cancelable in doStartGeneratingAsync; it is cleared before a run starts and
    /// again after it ends.
    /// </summary>
    private static bool _wantStop = false;
    private static int? _pollIntervalSeconds = null;
    /// <summary>
    /// Starts one year in the past so the first call is never held back by the interval.
    /// </summary>
    private static DateTime _lastScanFinished = DateTime.Now.AddYears(-1);
    private const int DefaultScreenshotGeneratingIntervalSeconds = 300;

    public static async Task CheckStartGenerating()
    {
        LogAndTraceHelper.LogInfo("Entering 'TbbScreenshotGenerationManager.CheckStartGenerating()'.");

        try
        {
            if (_started)
            {
                LogAndTraceHelper.LogInfo("Already started. Leaving screenshot generation.");
                return;
            }

            if (TaskBarBuddyHost.Current.IsExiting)
            {
                LogAndTraceHelper.LogInfo("Currently exiting TBB. Leaving screenshot generation.");
                return;
            }

            await checkGetPollIntervalFromServerAsync();

            var intervalSeconds = _pollIntervalSeconds;

            // Null only after a pause or cancellation during the fetch. The default is used for
            // this call only and is not cached, so the next call asks the server again.
            if (intervalSeconds == null)
            {
                LogAndTraceHelper.LogInfo("No screenshot generating poll interval. Using default.");
                intervalSeconds = DefaultScreenshotGeneratingIntervalSeconds;
            }

            // Example: with 300 seconds and the last scan finished at T, a call at T + 120 s
            // leaves here.
            if (_lastScanFinished.AddSeconds(intervalSeconds.Value) > DateTime.Now)
            {
                LogAndTraceHelper.LogInfo($"Last screenshot checking at „{_lastScanFinished:g}“ too young for poll interval of {intervalSeconds} seconds. Leaving.");
                return;
            }

            _wantStop = false;
            _started = true;

            LogAndTraceHelper.LogInfo("Enqueuing screenshot generation.");

            // Because the delegate is async, the work item returns at the first incomplete await.
            // The catch and finally blocks run only when generation completes, so _started stays
            // true for the whole run.
            ThreadPool.QueueUserWorkItem
            (
                async delegate (object? _)
                {
                    try
                    {
                        await doStartGeneratingAsync().ConfigureAwait(false);
                        return;
                    }
                    catch (TbbWantPauseException)
                    {
                        TaskBarBuddyHost.Current.CheckTerminate();
                        return;
                    }
                    catch (OperationCanceledException)
                    {
                        TaskBarBuddyHost.Current.CheckTerminate();
                        return;
                    }
                    catch (Exception ex)
                    {
                        LogAndTraceHelper.LogError(ex);
                        TaskBarBuddyHost.Current.NotifyAboutException(ex);
                        return;
                    }
                    finally
                    {
                        _started = false;
                        _lastScanFinished = DateTime.Now;
                        _wantStop = false;
                    }
                }
            );
        }
        finally
        {
            LogAndTraceHelper.LogInfo("Leaving 'TbbScreenshotGenerationManager.CheckStartGenerating()'.");
        }
    }

    private static async Task doStartGeneratingAsync()
    {
        LogAndTraceHelper.LogInfo("Starting screenshot generating.");

        try
        {
            // ToArray takes a snapshot for this run; when the property is null, every later stage
            // stays null and logs a count of 0.
            var existingProjectRoots = TbbWebProjectHelper.AllProjectsToMonitor?.ToArray();

            LogAndTraceHelper.LogInfo($"Found {existingProjectRoots?.Length ?? 0} projects to monitor.");

            if (existingProjectRoots != null)
            {
                var index = 0;

                foreach (var existingProjectRoot in existingProjectRoots)
                {
                    // CheckTerminate is called for each entry, as in the later loops, so the host
                    // can act on a termination request between projects.
                    TaskBarBuddyHost.Current?.CheckTerminate();

                    index++;

                    LogAndTraceHelper.LogInfo($"    [{index}/{existingProjectRoots.Length}] Project '{existingProjectRoot}'.");
                }
            }

            // Keeps only paths whose directory currently exists.
            var existingProjects = existingProjectRoots?.Select(p => new DirectoryInfo(p)).Where(p => p.Exists).ToArray();

            LogAndTraceHelper.LogInfo($"Found {existingProjects?.Length ?? 0} existing projects to monitor.");

            if (existingProjects != null)
            {
                var index = 0;

                foreach (var existingProject in existingProjects)
                {
                    TaskBarBuddyHost.Current?.CheckTerminate();

                    index++;

                    LogAndTraceHelper.LogInfo($"    [{index}/{existingProjects.Length}] Existing project '{existingProject.FullName}'.");
                }
            }

            // Keeps projects for which GetWantScreenshot returns a non-null value.
            var projects = existingProjects?.Where(p => WebProjectScreenshotHelper.GetWantScreenshot(p) != null).ToArray();

            LogAndTraceHelper.LogInfo($"Found {projects?.Length ?? 0} projects to generate screenshots for.");

            // The callback is evaluated on each check, so setting _wantStop or starting to exit
            // cancels at the next check in this loop or inside a controller.
            var cancelable = new Cancelable(delegate
            {
                return (_wantStop || TaskBarBuddyHost.Current.IsExiting) ? CancelMode.Cancel : CancelMode.Continue;
            });

            if (projects != null)
            {
                var index = 0;

                foreach (var project in projects)
                {
                    // Zero-based index logged one-based: the first of three projects prints as
                    // [1/3].
                    var projectIndex = index++;

                    cancelable.CheckThrowCancel(null);

                    LogAndTraceHelper.LogInfo($"[{projectIndex + 1}/{projects.Length}] Generating screenshot for project '{project.FullName}'.");

                    TaskBarBuddyHost.Current?.CheckTerminate();

                    // A new controller per project, all sharing one Cancelable. Each is awaited
                    // before the next starts, and ConfigureAwait(false) lets the continuation run
                    // on a pool thread.
                    var controller = new TbbScreenshotGenerationController(cancelable);

                    await controller.ProcessAsync(project).ConfigureAwait(false);

                    LogAndTraceHelper.LogInfo($"[{projectIndex + 1}/{projects.Length}] Finished generating screenshot for project '{project.FullName}'.");
                }
            }
        }
        finally
        {
            LogAndTraceHelper.LogInfo("Finished screenshot generating.");
        }
    }

    /// <summary>
    /// Asks the server once. On pause or cancellation the field stays null and the next call
    /// retries. On any other error the default is cached and the server is not asked again.
    /// </summary>
    private static async Task checkGetPollIntervalFromServerAsync()
    {
        if (_pollIntervalSeconds != null)
        {
            return;
        }

        try
        {
            var rest = new NorvoFenBuddyCommunicationRestAccess();
            var result = await rest.CallFunctionAsync
            (
                new()
                {
                    Data = [new() { Name = "Function", Value = "GetScreenshotGeneratingInterval" }],
                    EnvironmentInfo = SafeEnviornmentHelper.GetSafeApplicationEnvironmentInformation()
                }
            );

            // A missing or unparsable value falls back to 300 through the ToInt32 default, and
            // zero or negative values are replaced as well, so the cached interval is always
            // positive.
            var i = result.Data.GetValue("ScreenshotGeneratingIntervalSeconds").ToInt32(DefaultScreenshotGeneratingIntervalSeconds);

            if (i <= 0)
            {
                i = DefaultScreenshotGeneratingIntervalSeconds;
            }

            _pollIntervalSeconds = i;
        }
        catch (TbbWantPauseException)
        {
            TaskBarBuddyHost.Current.CheckTerminate();
        }
        catch (OperationCanceledException)
        {
            TaskBarBuddyHost.Current.CheckTerminate();
        }
        catch (Exception ex)
        {
            LogAndTraceHelper.LogError(ex);

            _pollIntervalSeconds = DefaultScreenshotGeneratingIntervalSeconds;

            TaskBarBuddyHost.Current.NotifyAboutException(ex);
        }
    }
}
