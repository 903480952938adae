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

namespace NorvoFen.Main.Websites.UI.Creation.BusinessLogic
{
    public sealed class WebsiteCreateHighLevelManager
    {
        public sealed class CreateResult
        {
            public required WebProjectCreateResult Result { get; init; }
        }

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
                    , modulePathOverride: null
                );
            }, cancellationToken);

            var taskWaitForInternetConnected = Task.Factory.StartNew(() =>
             {
                 return InternetConnectionChecker.IsZetaWebServerAvailable(false, true);
             }, cancellationToken);

            // Module download and server check run in parallel; both must finish before the cancel
            // check, so neither is left running unobserved when cancellation throws.
            await Task.WhenAll(taskWaitForInternetConnected, taskWaitForDeviceCodeUrl);

            // The cancel check runs on a pool task so an OperationCanceledException surfaces
            // through the awaited task rather than synchronously.
            await Task.Factory.StartNew(() =>
            {
                CancelHelper.CheckThrowCancel(ca);
            }, cancellationToken);

            var deviceCodeUrl = taskWaitForDeviceCodeUrl.Result;

            // Throws when the web server is unreachable, after the module result is already read,
            // so creation never starts offline.
            taskWaitForInternetConnected.Result.CheckIsZetaWebServerAvailableOrThrow();

            var ctx = new WebProjectCreateContext(
                name: name
                , projectTemplate: projectTemplate
                , handle: handle
                , deviceCodeUrl: deviceCodeUrl
                , progressCallback: message =>
                {
                    // Every progress report doubles as a cancel point, so cancelling aborts
                    // creation at its next progress message.
                    CancelHelper.CheckThrowCancel(ca);
                    progressAction(message);
                }
                , upgradeCallback: x =>
                {
                    return NorvoFen.Main.ProjectUpgrading.HighLevelUpgradeWithLinkedDllHelper.Upgrade(x, handle);
                }
            );

            var createResult = await NorvoFen.RuntimeBusinessLogic.WebbingStuffCreateDotCs.Create(ctx).ConfigureAwait(false);

            // Cancellation after creation skips port reservation and opening, although the project
            // already exists on disk.
            CancelHelper.CheckThrowCancel(ca);

            // The port is reserved whenever creation reports one, even when a post-template error
            // follows, so a partly created project still holds its port.
            if (createResult.OpenPort is not null)
            {
                WebProject.EnsureBackendPortReserved(createResult.OpenPort.Value);
            }

            var hasCrash = createResult.PostInitialTemplateError is not null;

            // Only a project without a post-initial template error is remembered, opened and
            // monitored; the result is returned in both cases.
            if (!hasCrash)
            {
                var wp = WebProject.FromIWebUpgradeContextNew(
                    context: createResult.UpgradeContext
                    , openInVisualStudioCallback: project =>
                    {
                        TbbWebProjectHelper.EnsureProjectMonitored(project.BaseFolderPath?.FullName);
                    }
                );

                SolutionFileForOpenHolder.SetFullName(name: wp.SolutionFileName);

                WebProjectHelper.OpenGsmMasonry(
                    wp: wp
                    , checkOpen: (a, f) => { f.Success = true; }
                    , ensureWebServerInstalledIfNeeded: true
                );
            }

            return new CreateResult()
            {
                Result = createResult
            };
        }
    }
}
