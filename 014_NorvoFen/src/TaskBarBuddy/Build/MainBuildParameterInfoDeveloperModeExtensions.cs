/*
 * An extension that prepares a TaskBarBuddyBuildParameterInfo for developer-mode builds by turning
 * on both copy and non-copy job processing.
 */
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.RuntimeBase.Logging;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using NorvoFen.TaskBarBuddy.App;

namespace NorvoFen.TaskBarBuddy.Build
{
    internal static class MainBuildParameterInfoDeveloperModeExtensions
    {
        public static void AutoConfigureForDeveloperModeBuild(
            this TaskBarBuddyBuildParameterInfo bpi, IGlobalFolderEnvironment globalFolderEnvironment,
            ProgressGuiMode progressGuiMode, params FileOperationOriginalType[] originalTypes)
        {
            // Both flags are set to true whatever their earlier values, so the developer build
            // processes both kinds of job.
            bpi.WantProcessCopyJobs = true;
            bpi.WantProcessNonCopyJobs = true;
        }
    }
}
