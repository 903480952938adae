/*
 * Command-line task that creates a publish file operation manager for the project, using all store
 * information, and deletes all of its entries.
 */
using System.Threading;
using System.Threading.Tasks;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Scheduler.CommandLineTasks.Base;

namespace NorvoFen.Scheduler.CommandLineTasks
{
    internal sealed class CmdLineTaskClearInternalLists : CmdLineTaskBase
    {
        public override string CmdName => "clear-internal-lists";

        public override Task PerformAsync(ProducerCommandLineInfo cmdLineInfo, WebProject project, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();

            using PublishFileOperationManager publishFileOperationManager = new(project, StoreInformation.All);
            // The using declaration disposes the manager when the method returns, after the
            // delete.
            publishFileOperationManager.DeleteAll();

            return Task.CompletedTask;
        }
    }
}
