/*
 * Adds the developer-mode configuration step that BuildWebsiteDeveloperMode calls on its parameter
 * object before template jobs are added.
 */
#nullable disable

using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using NorvoFen.Scheduler.App;

namespace NorvoFen.Scheduler.Build
{
    internal static class MainBuildParameterInfoDeveloperModeExtensions
    {
        public static void AutoConfigureForDeveloperModeBuild(this SchedulerBuildParameterInfo bpi,
            IGlobalFolderEnvironment globalFolderEnvironment,
            ProgressGuiMode progressGuiMode, params FileOperationOriginalType[] originalTypes)
        {
            // Turns on both copy and non-copy job processing; nothing else on bpi is changed here.
            bpi.WantProcessCopyJobs = true;
            bpi.WantProcessNonCopyJobs = true;
        }
    }
}
