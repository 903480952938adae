/*
 * Opens one project folder read-only in the TaskBarBuddy host and brings up the preview web
 * server, the page URL lookup and, optionally, Apache for it. It runs a screenshot through
 * CoreScreenshotGenerator only when the project asks for one and needs no upgrade. The host's
 * current project and servers are shared global state, so ProcessAsync sets them up in order and
 * tears them all down in a finally block whatever the outcome. The folder path is kept in a field
 * for the duration of the call, and the private Cancelable property reads it when building its
 * cancellation check.
 */
using System;
using System.IO;
using System.Threading.Tasks;

using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Preview;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ProjectLocking;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Screenshots;
using NorvoFen.TaskBarBuddy.AppHost;
using NorvoFen.TaskBarBuddy.PreviewingWebServer.ApacheWebServer;
using NorvoFen.TaskBarBuddy.Processing.HyperLinkChecking;
using NorvoFen.TaskBarBuddy.WebAccess;

using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.TaskBarBuddy.Processing.ScreenshotGeneration
{
    public sealed class TbbScreenshotGenerationController
    {
        private readonly Cancelable _cancelable;
        private DirectoryInfo _projectBaseFolderPath;

        public TbbScreenshotGenerationController(Cancelable cancelable)
        {
            _cancelable = cancelable;
        }

        /// <summary>
        /// Returns true when the screenshot was skipped (upgrade needed or no request) or
        /// succeeded, and false when generation failed. Exceptions from loading, initialization or
        /// the pause checks propagate after cleanup and skip the final log line.
        /// </summary>
        public async Task<bool> ProcessAsync(DirectoryInfo projectBaseFolderPath)
        {
            LogAndTraceHelper.LogInfo($"Starting pot. screenshot generation for project at „{projectBaseFolderPath}“.");

            this._projectBaseFolderPath = projectBaseFolderPath;

            bool result;
            try
            {
                var project = TaskBarBuddyHost.Current.NewWebProject(ReadOnlyMode.ReadOnly);
                // Set on the host before loading and cleared to null in the finally block, so the
                // host never keeps a closed project as its current one.
                TaskBarBuddyHost.Current.Project = project;
                try
                {
                    project.Load(new ZetaShortPaths.ZspFileOrDirectoryInfo(projectBaseFolderPath));

                    // could happen as exception from above ..
                    project.CheckThrowTbbProjectMonitoringPaused();

                    TaskBarBuddyHost.Current.PreviewWebServer.Initialize(project);

                    TaskBarBuddyHost.Current.PageUrlLookup.InitializeAndRefill(project, ((IPreviewOutputWebServerEnvironment)TaskBarBuddyHost.Current).InternalPreviewBaseFullAbsoluteUrl, ((IPreviewOutputWebServerEnvironment)TaskBarBuddyHost.Current).ExternalPreviewBaseFullAbsoluteUrl);

                    // could happen as exception from above ..
                    project.CheckThrowTbbProjectMonitoringPaused();

                    // Apache is initialized only when wanted, but the finally block uninitializes
                    // it unconditionally.
                    if (ApacheWebServerProcessController.WantRunApache)
                    {
                        TaskBarBuddyHost.Current.ApacheWebServer.Initialize(project);
                    }

                    // could happen as exception from above ..
                    project.CheckThrowTbbProjectMonitoringPaused();

                    // attention! first check, if need to upgrade the project. otherwise could cause 'ProjectDirtyStateException' reactivations ..
                    if (TbbHyperLinkCheckingController.MustBeUpgraded(project))
                    {
                        LogAndTraceHelper.LogInfo($"Not doing screenshot generating for project at „{projectBaseFolderPath}“, because the project needs to be upgraded by the main NorvoFen application, first.");
                        result = true;
                    }
                    else if (project.GetWantScreenshot() is not WantScreenshotOptions options ||
                        !options.Want)
                    {
                        LogAndTraceHelper.LogInfo($"Not doing screenshot generating for project at „{projectBaseFolderPath}“, because not indicated.");
                        result = true;
                    }
                    else
                    {
                        LogAndTraceHelper.LogInfo($"Starting screenshot generating for project at „{projectBaseFolderPath}“, because it is indicated to do so.");

                        var generator = new CoreScreenshotGenerator(project, options);
                        result = await generator.GenerateAsync().ConfigureAwait(false);

                        // The request is cleared after the attempt even when GenerateAsync
                        // returned false, so a failed attempt does not leave the screenshot
                        // request set.
                        project.SetWantNoScreenshot();
                    }
                }
                finally
                {
                    // Teardown order: close the project, clear the host's current project, then
                    // uninitialize the URL lookup, the preview server and Apache with a shared
                    // reason text naming the folder.
                    WebProjectCloseAndOpenController.FullyCloseWebProject(project);

                    TaskBarBuddyHost.Current.Project = null;

                    TaskBarBuddyHost.Current.PageUrlLookup.Uninitialize();
                    var reason = $"Projekt '{projectBaseFolderPath.Name}' wurde geschlossen.";
                    TaskBarBuddyHost.Current.PreviewWebServer.Uninitialize(reason);
                    TaskBarBuddyHost.Current.ApacheWebServer.Uninitialize(reason);
                }
            }
            finally
            {
                this._projectBaseFolderPath = null;
            }

            LogAndTraceHelper.LogInfo($"Finished pot. screenshot generation for project at „{projectBaseFolderPath}“.");
            return result;
        }

        /// <summary>
        /// Builds a cancellation check. If the wrapped cancelable already reports Canceled, it
        /// returns one that always cancels. Otherwise each invocation throws when monitoring of the
        /// folder is paused, reports None once the folder field is null, and reports Canceled when
        /// no public HTTP connection is available or when the project lock is held by another.
        /// </summary>
        private Cancelable Cancelable
        {
            get
            {
                if (this._cancelable != null &&
                    this._cancelable.Invoke(null) == CancelMode.Canceled)
                {
                    return new Cancelable(_ => CancelMode.Canceled);
                }

                return new Cancelable(_ =>
                {
                    _projectBaseFolderPath.CheckThrowTbbProjectMonitoringPaused();

                    if (_projectBaseFolderPath == null)
                        return CancelMode.None;

                    if (!InternetConnectionChecker.IsAnyPublicHttpAvailable(false, false))
                    {
                        return CancelMode.Canceled;
                    }

                    var pm = new ProjectLockManager(null, _projectBaseFolderPath);
                    if (pm.IsLockedByOther())
                    {
                        return CancelMode.Canceled;
                    }

                    return CancelMode.None;
                });
            }
        }
    }
}
