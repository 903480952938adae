/*
 * Runs one project's screenshot pass. Process loads the project read-only into
 * TaskBarBuddyHost.Current, sets up the page URL lookup and the preview servers, and then runs
 * CoreScreenshotGenerator if the project's options ask for it. Between these steps it checks
 * whether monitoring is paused. Its finally block closes the project and tears the host state down
 * again, so the host holds this project only while Process runs. The private Cancelable property
 * gives the generator a delegate that also stops work when no public HTTP is reachable or another
 * party locks the project folder.
 */
using System.Diagnostics;
using System.IO;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ProjectLocking;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Screenshots;
using NorvoFen.TaskBarBuddy.AppHost;
using NorvoFen.TaskBarBuddy.PreviewingWebServer.ApacheWebServer;
using NorvoFen.TaskBarBuddy.Processing.HyperLinkChecking;
using NorvoFen.TaskBarBuddy.WebAccess;

#pragma warning disable CA1510

namespace NorvoFen.TaskBarBuddy.Processing.ScreenshotGeneration;

/// <summary>
/// The controller for TBB screenshot generation.
/// </summary>
public sealed class TbbScreenshotGenerationController
{
    /// <summary>
    /// Set at the start of Process and cleared in its finally, so the delegate from Cancelable sees
    /// a folder only while Process runs.
    /// </summary>
    DirectoryInfo? _projectBaseFolderPath;
    /// <summary>
    /// The caller's cancel delegate; it is treated as absent when null and is read only by the
    /// Cancelable property.
    /// </summary>
    Cancelable _cancelable;

    /// <summary>
    /// Initializes a new <see cref="TbbScreenshotGenerationController"/>.
    /// </summary>
    public TbbScreenshotGenerationController (Cancelable cancelable)
    {
        _cancelable = cancelable;
    }

    /// <summary>
    /// Processes the screenshot generation for the project.
    /// </summary>
    public bool Process (DirectoryInfo projectBaseFolderPath)
    {
        LogCentral.SafeLogInfo ($"Starting pot. screenshot generation for project at „{projectBaseFolderPath}“.");
        _projectBaseFolderPath = projectBaseFolderPath;

        var failed_ = false;
        try
        {
            var project_ = TaskBarBuddyHost.Current.NewWebProject (ReadOnlyMode.ReadOnly);
            // Host state is set before loading, and the inner finally resets it, also when Load or
            // a later check throws.
            TaskBarBuddyHost.Current.Project = project_;
            try
            {
                project_.Load (new (projectBaseFolderPath));

                project_.CheckThrowTbbProjectMonitoringPaused ();

                TaskBarBuddyHost.Current.PageUrlLookup.InitializeAndRefill (project_, TaskBarBuddyHost.Current.InternalPreviewBaseFullAbsoluteUrl, TaskBarBuddyHost.Current.ExternalPreviewBaseFullAbsoluteUrl);

                project_.CheckThrowTbbProjectMonitoringPaused ();

                TaskBarBuddyHost.Current.PreviewWebServer.Initialize (project_);

                if (ApacheWebServerProcessController.WantRunApache)
                {
                    TaskBarBuddyHost.Current.ApacheWebServer.Initialize (project_);
                }

                project_.CheckThrowTbbProjectMonitoringPaused ();

                // A project that needs an upgrade, like one whose options don't ask for a
                // screenshot, returns true: skipping is not a failure, and the finished message is
                // still logged.
                if (TbbHyperLinkCheckingController.MustBeUpgraded (project_))
                {
                    LogCentral.SafeLogInfo ($"Not doing screenshot generating for project at „{projectBaseFolderPath}“, because the project needs to be upgraded by the main NorvoFen application, first.");
                    return true;
                }

                var options_ = project_.GetWantScreenshot ()!;
                if (options_ is null || !options_.Want)
                {
                    LogCentral.SafeLogInfo ($"Not doing screenshot generating for project at „{projectBaseFolderPath}“, because not indicated.");
                    return true;
                }
                else
                {
                    LogCentral.SafeLogInfo ($"Starting screenshot generating for project at „{projectBaseFolderPath}“, because it is indicated to do so.");
                }

                // The Cancelable property is read once here, so the caller's delegate is consulted
                // only at this moment.
                bool success_ = new CoreScreenshotGenerator (project_, options_, Cancelable).Generate ();

                // Runs whether Generate returned true or false.
                project_.SetWantNoScreenshot ();

                return success_;
            }
            finally
            {
                // Runs after a return as well as after a throw. Both preview servers are
                // uninitialized with a reason naming the project folder, and the Apache server's
                // Uninitialize runs without checking WantRunApache.
                project_.FullyCloseWebProject ();

                TaskBarBuddyHost.Current.Project = null;
                TaskBarBuddyHost.Current.PageUrlLookup.Uninitialize ();

                string uninitializeReason_ = $"Projekt '{projectBaseFolderPath.Name}' wurde geschlossen.";

                TaskBarBuddyHost.Current.PreviewWebServer.Uninitialize (uninitializeReason_);
                TaskBarBuddyHost.Current.ApacheWebServer.Uninitialize (uninitializeReason_);
            }
        }
        catch
        {
            // Marks the failure and rethrows unchanged, so the finished message in the outer
            // finally is logged only for normal returns.
            failed_ = true;
            throw;
        }
        finally
        {
            _projectBaseFolderPath = null;
            if (!failed_)
            {
                LogCentral.SafeLogInfo ($"Finished pot. screenshot generation for project at „{projectBaseFolderPath}“.");
            }
        }
    }

    Cancelable Cancelable
    {
        get
        {
            // If the caller already wants to stop, a delegate that always answers CancelNow is
            // returned instead.
            if (this._cancelable is not null && this._cancelable (null) == CancelMode.CancelNow)
            {
                return new Cancelable (c =>
                {
                    return CancelMode.CancelNow;
                });
            }

            return new Cancelable (c =>
            {
                _projectBaseFolderPath.CheckThrowTbbProjectMonitoringPaused ();

                // Once Process has cleared the field, the delegate lets work continue.
                if (_projectBaseFolderPath == null)
                {
                    return CancelMode.ContinueExecute;
                }

                // internet connection check
                if (!InternetConnectionChecker.IsAnyPublicHttpAvailable (wantRecheckAlways: false))
                {
                    return CancelMode.CancelNow;
                }

                // project locking check
                if (new ProjectLockManager (null, _projectBaseFolderPath).IsLockedByOther ())
                {
                    return CancelMode.CancelNow;
                }

                return CancelMode.ContinueExecute;
            });
        }
    }
}
