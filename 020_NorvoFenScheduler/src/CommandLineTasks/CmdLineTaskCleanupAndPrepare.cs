/*
 * Command-line task that goes through the active, visible project folders of the given project and
 * passes each page found for each folder to the keyword updater, logging before and after. It does
 * all of its work synchronously and returns an already completed task.
 */
using System.Threading;
using System.Threading.Tasks;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Scheduler.CommandLineTasks.Base;

namespace NorvoFen.Scheduler.CommandLineTasks
{
    internal sealed class CmdLineTaskCleanupAndPrepare : CmdLineTaskBase
    {
        public override string CmdName => "cleanup-and-prepare";

        public override Task PerformAsync(ProducerCommandLineInfo cmdLineInfo, WebProject project, CancellationToken cancellationToken = default)
        {
            // Cancellation is checked only here, once before the loop, not between folders or
            // pages.
            cancellationToken.ThrowIfCancellationRequested();

            LogAndTraceHelper.LogInfo($"Räume Projekt „{project?.SettingsGeneral.Title}“ auf...");

            // For each folder, its ID selects active pages, dirty and clean alike, and each of
            // those pages goes through WebPageKeywordsHelper.UpdateKeywords.
            project?.PageManager.GetAllProjectFolders(PageActiveMode.Active, PageVisibleMode.OnlyVisible).ForEach(pf =>
            {
                project.PageManager.GetAllProjectFolderPagesDeep(pf.ID, PageActiveMode.Active, PageDirtyMode.DirtyAndClean, StoreInformation.All)
                    .ForEach(WebPageKeywordsHelper.UpdateKeywords);
            });

            LogAndTraceHelper.LogInfo($"Projekt „{project.SettingsGeneral.Title}“ erfolgreich aufgeräumt.");

            return Task.CompletedTask;
        }
    }
}
