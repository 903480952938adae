/*
 * Creates a website project from a name and template and then runs a web-font check on it. The
 * "upgrade" module download and a server availability check run in parallel, and a connection is
 * required before creation starts. The creation controller gets a context whose progress callback
 * also checks for cancellation, plus information carrying an upgrade callback bound to the window
 * handle and a finish action that registers the project for monitoring. The created project is
 * then quick-loaded, checked and fully closed.
 */
using Microsoft.AspNetCore.Razor.TagHelpers;
using System;
using System.Threading;
using System.Threading.Tasks;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Websites;
using NorvoFen.Main.Websites.UI.Creation;
using NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;
using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create;
using NorvoFen.RuntimeTaskBarBuddy;
using static NorvoFen.Main.DynamicModules.DynamicModulesHelper;
using static NorvoFen.Main.ProjectUpgrading.HighLevelUpgradeWithLinkedDllHelper;
using NorvoFen.Main.WebAccess;
using NorvoFen.Main.ProjectUpgrading;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.Main.Websites.UI.Creation.BusinessLogic
{
    public sealed class WebsiteCreateHighLevelManager
    {
        public sealed class CreateResult
        {
            public required WebProjectCreateResult Result { get; init; }
        }

        /// <summary>
        /// The handle is used only by the upgrade callback, and progressAction receives each
        /// creation message after a cancellation check.
        /// </summary>
        public async Task<CreateResult> CreateWebsite(
            string name,
            ProjectTemplate projectTemplate,
            nint handle,
            Action<CreateNotifyInfo> progressAction,
            CancellationToken cancellationToken
        )
        {
            var ca = new Cancelable(cancellationToken);

            var taskWaitForDeviceCodeUrl = Task.Factory.StartNew(() =>
            {
                return CheckAndDownloadModule(
                    moduleName: "upgrade"
                );
            }, cancellationToken);

            var taskWaitForInternetConnected = Task.Factory.StartNew(() =>
             {
                 return InternetConnectionChecker.IsZetaWebServerAvailable(false, true);
             }, cancellationToken);

            // Both tasks must finish before either result is read, so a slow server check also
            // delays the module download result.
            await Task.WhenAll(taskWaitForInternetConnected, taskWaitForDeviceCodeUrl);

            // This runs before the connection check, so a cancelled call ends in cancellation
            // rather than in the missing-connection exception.
            await Task.Factory.StartNew(() =>
            {
                CancelHelper.CheckThrowCancel(ca);
            }, cancellationToken);

            var deviceCodeUrl = taskWaitForDeviceCodeUrl.Result;

            if (!taskWaitForInternetConnected.Result) throw new MustHaveInternetConnectionException("Zum Anlegen einer Website ist eine Verbindung zum NorvoFen-Server notwendig.");

            var ctx = new WebProjectCreateContext
            {
                Context = MainHost.Instance.NewWebProjectContext(),
                ProgressAction = message =>
                {
                    // Checking here lets a cancellation abort creation at the controller's next
                    // progress report, before the caller's callback sees the message.
                    CancelHelper.CheckThrowCancel(ca);
                    progressAction(message);
                },
                BackupEnvironment = MainHost.Instance
            };

            var information = new WebProjectCreateInformation2
            {
                WebName = name,
                ProjectTemplate = projectTemplate,
                UpgradeWithLinkedDll = x => NorvoFen.Main.ProjectUpgrading.HighLevelUpgradeWithLinkedDllHelper.Upgrade(x, handle),
                FinishAction = project =>
                {
                    // The folder path may be null here because of the null-conditional access.
                    TbbWebProjectHelper.EnsureProjectMonitored(project.BaseFolderPath?.FullName);
                }
            };

            // Because of ConfigureAwait(false), the steps after this await may run on a
            // thread-pool thread instead of the caller's context.
            var createResult = await new WebProjectCreationController(ctx).CreateProjectAsync(information, cancellationToken).ConfigureAwait(false);

            // Cancellation after creation skips the web-font check, although the project
            // already exists on disk.
            CancelHelper.CheckThrowCancel(ca);

            // The project is loaded only so the web-font check can run. It is then fully closed,
            // leaving the caller to open it.
            var wp = new WebProject(MainHost.Instance.NewWebProjectContext(), ReadOnlyMode.None);
            // This handler marks the open check as successful, so it always passes when the
            // project is loaded below.
            wp.Events.CheckOpen.Add((_, f) => { f.Success = true; }, true);
            wp.QuickLoad(createResult.ProjectFileOrFolderPath);

            new WebFontsAfterLayoutEditorCloseHandler(wp).CheckHandleNewWebsiteCreatedOrImported();
            WebProjectCloseAndOpenController.FullyCloseWebProject(wp, null);

            return new CreateResult()
            {
                Result = createResult
            };
        }
    }
}
