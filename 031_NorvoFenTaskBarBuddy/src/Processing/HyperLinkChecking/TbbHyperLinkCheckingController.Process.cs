using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking;
using NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking.Persisting;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.TaskBarBuddy.AppHost;
using System.Linq;
using System.IO;
using System.Threading.Tasks;

namespace NorvoFen.TaskBarBuddy.Processing.HyperLinkChecking
{
    // The background link check of one monitored project (TbbHyperLinkCheckingManager): internal and
    // external links, the results persisted for the main program's wizard.
    public sealed partial class TbbHyperLinkCheckingController
    {
        public const string LastScanGeneratorName = "TaskBarBuddy";

        /// <summary>False when the check failed (the reason is logged) or found broken links.</summary>
        public async Task<bool> Process(DirectoryInfo projectBaseFolderPath)
        {
            LogAndTraceHelper.LogInfo($"Starting hyperlink checking for project at „{projectBaseFolderPath}“.");

            _projectBaseFolderPath = projectBaseFolderPath;
            try
            {
                var project = TaskBarBuddyHost.Current.NewWebProject(ReadOnlyMode.ReadOnly);
                try
                {
                    project.Load(new ZetaShortPaths.ZspFileOrDirectoryInfo(projectBaseFolderPath));
                    project.CheckThrowTbbProjectMonitoringPaused();

                    if (MustBeUpgraded(project))
                    {
                        LogAndTraceHelper.LogInfo($"Not checking hyperlinks for project at „{projectBaseFolderPath}“, because the project needs to be upgraded by the main NorvoFen application, first.");
                        return true;
                    }

                    var previous = new LinkCheckingPersistanceManager(project.BaseFolderPath).TryRestore(false);
                    var result = await new LinkCheckingController(this, project).Process(new LinkCheckingProcessInformation
                    {
                        CheckInternalHyperLinks = true,
                        CheckExternalHyperLinks = true,
                        CacheForLastScanResults = previous?.LastScanResults?.ToList(),
                    }).ConfigureAwait(false);

                    if (result.Exception != null)
                    {
                        LogAndTraceHelper.LogError(result.Exception, $"Hyperlink checking for project at „{projectBaseFolderPath}“ failed.");
                        return false;
                    }

                    new LinkCheckingPersistanceManager(project.BaseFolderPath).Persist(new LinkCheckingPersistanceData
                    {
                        LastScanGenerator = LastScanGeneratorName,
                        IsCompleted = true,
                        LastScanResults = result.ResultItems.ToArray(),
                    });
                    return result.ResultItems.Count == 0;
                }
                finally
                {
                    WebProjectCloseAndOpenController.FullyCloseWebProject(project);
                }
            }
            finally
            {
                _projectBaseFolderPath = null;
            }
        }
    }
}
