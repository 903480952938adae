/*
 * Command-line task that applies a branch file or folder, named by the "branch" command-line
 * value, to the project. It validates the path and imports the branch content with clearing
 * enabled. It then imports the logo in a separate call without clearing. Finally it runs the
 * cleanup-and-prepare task on the same project, so the keyword update covers the imported pages.
 */
using System.Threading;
using System.Threading.Tasks;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.Branches;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Header;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Scheduler.App;
using NorvoFen.Scheduler.CommandLineTasks.Base;
using ZetaShortPaths;

namespace NorvoFen.Scheduler.CommandLineTasks
{
    internal sealed class CmdLineTaskReApplyBranch : CmdLineTaskBase
    {
        public override string CmdName => "re-apply-branch";

        public override async Task PerformAsync(ProducerCommandLineInfo cmdLineInfo, WebProject project, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();

            // File path macros in the value are expanded; if that yields null, the path becomes an
            // empty string, which the check below rejects.
            string filePath = LogCentral.ExpandFilePathMacros(cmdLineInfo.GetValue("branch", null)) ?? string.Empty;
            ZspFileOrDirectoryInfo branchFileOrFolderPath = new(filePath);

            // Both checks throw ZpSchedulerException with a German message, stopping the task
            // before any import happens.
            if (string.IsNullOrEmpty(filePath))
            {
                throw new ZpSchedulerException("Branchen-Datei oder -Ordner in Befehlszeile nicht angegeben.");
            }

            if (!branchFileOrFolderPath.Exists)
            {
                throw new ZpSchedulerException($"Branchen-Datei oder -Ordner „{branchFileOrFolderPath}“ ist nicht vorhanden.");
            }

            LogAndTraceHelper.LogInfo($"Wende Branche „{branchFileOrFolderPath}“ auf Projekt „{project.SettingsGeneral.Title}“ an...");

            // ClearAllBefore is set for this first import; header article images get a default
            // HeaderArticleImageScalingInformation.
            BranchContentImportController.Import(new BranchContentImportInformation
            {
                SourcePath = branchFileOrFolderPath,
                WebProject = project,
                ClearAllBefore = true,
                HeaderArticleImageScalingInformation = new HeaderArticleImageScalingInformation()
            });

            // The second call imports only the logo, with ClearAllBefore false, so the content
            // from the first import is not cleared again.
            BranchContentImportController.ImportLogoOnly(new BranchContentImportInformation
            {
                SourcePath = branchFileOrFolderPath,
                WebProject = project,
                ClearAllBefore = false
            });

            // The cleanup task is reused with the same command line, project and cancellation
            // token, and it is awaited before the success message.
            await new CmdLineTaskCleanupAndPrepare().PerformAsync(cmdLineInfo, project, cancellationToken).ConfigureAwait(false);

            LogAndTraceHelper.LogInfo($"Branche „{branchFileOrFolderPath}“ erfolgreich auf Projekt „{project.SettingsGeneral.Title}“ angewendet.");
        }
    }
}
