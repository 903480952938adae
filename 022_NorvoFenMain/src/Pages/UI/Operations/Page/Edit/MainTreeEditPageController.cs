/*
 * Opens the edit dialogs for pages and project folders from the page tree. When a dialog reports a
 * change, it queues a refresh of the edited node on the idle queue. The node's view model supplies
 * the ID going in and receives the ID from the dialog result, and the queued work loads the object
 * again by that ID before updating the tree. A page edit also asks the command engine to show the
 * page in the preview when a preview build has succeeded.
 */
using Blazored.Modal.Services;
using System;
using System.Threading.Tasks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Pages.UI.PageEditing;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;

namespace NorvoFen.Main.Pages.UI.Operations.Page.Edit
{

    internal sealed class MainTreeEditPageController
    {
        private readonly PageTree? _pageTree;
        private readonly IModalService _modal;

        public MainTreeEditPageController(PageTree? pageTree, IModalService modal)
        {
            _pageTree = pageTree;
            _modal = modal;
        }

        public async Task EditPage(PageTreePropertiesClickedEventArgs args)
        {
            var project = MainHost.Instance.Project;

            // The real page is loaded only for the access check; the dialog itself gets the tree
            // node's ID.
            var pageReal = project.PageManager.GetPageByID(args.Page.Id);

            using var _ = project.AccessControlCentral.Check(AccessOperation.Edit, pageReal);

            var editResult = await PageEditCentralUiController.EditPage(
                    _modal,
                    args.Page.Id);

            // A null result means no refresh is queued and the node keeps its ID.
            if (editResult != null)
            {
                // The ID from the dialog result replaces the node's ID, and the queued lookup
                // below uses the new value.
                args.Page.Id = editResult.PageId;

                MainHost.Instance.IdleQueueProcessor.AddAsync(
                $"Seite #{args.Page.Id} '{args.Page.VisualNameForTreeNode}' im Baum aktualisieren.",
                    async () =>
                    {
                        // Reloaded inside the work item, so the tree update and the preview check
                        // see the page as it is when the queue runs.
                        pageReal = project.PageManager.GetPageByID(args.Page.Id);

                        if (_pageTree != null)
                        {
                            await _pageTree.UpdateChildPage(
                                pageReal,
                                PageTree.UpdateKind.FromEdit);
                        }

                        // A successful build in either the normal or the delayed preview state is
                        // enough. The command runs only if the engine reports it as enabled.
                        if (pageReal.PreviewBuildState == RuntimeBusinessLogic.Webbing.Pages.PageBuildState.BuildSuccessful ||
                            pageReal.PreviewDelayedBuildState == RuntimeBusinessLogic.Webbing.Pages.PageBuildState.BuildSuccessful)
                        {
                            CommandRouting.Core.UICommandRoutingEngine.Current
                                .ExecuteCommandIfEnabled(
                                    CommandRouting.AppCommandTypes.ShowPageInPreview,
                                    new CommandRouting.Core.UICommandArgs().SetValue(
                                        "page",
                                        pageReal
                                    )
                                );
                        }
                    });
            }
        }
    }

    public sealed class MainTreeEditProjectFolderController
    {
        private readonly PageTree? _pageTree;
        private readonly IModalService _modal;

        public MainTreeEditProjectFolderController(
            PageTree? pageTree,
            IModalService modal)
        {
            _pageTree = pageTree;
            _modal = modal;
        }

        public async Task EditProjectFolder(
            PageTreePropertiesClickedEventArgs args)
        {
            var projectFolderReal = MainHost.Instance.Project.PageManager.GetProjectFolderByID(args.Page.Id);

            using var _ = MainHost.Instance.Project.AccessControlCentral.Check(
                AccessOperation.Edit,
                projectFolderReal);

            // A folder that was not found opens the dialog with ID 0.
            var m = await ProjectFolderEditing.ProjectFolderEditComponentHelper
                .ShowProjectFolderEditComponent(
                    _modal,
                    projectFolderReal?.ID ?? 0);

            if (m.Confirmed)
            {
                // The refresh needs NodeInfo on the arguments. Without it, a confirmed edit leaves
                // the tree node untouched.
                if (args.NodeInfo != null)
                {
                    // A missing result payload sets the ID to 0, and the queued lookup then runs
                    // with 0.
                    args.Page.Id = m.GetData<ProjectFolderEditing.ProjectFolderEditComponentResult>()?.ProjectFolderId ?? 0;

                    MainHost.Instance.IdleQueueProcessor.AddAsync(
                        $"Projektordner '{args.Page.Id}' im Baum aktualisieren.",
                        async () =>
                        {
                            projectFolderReal = MainHost.Instance.Project.PageManager.GetProjectFolderByID(args.Page.Id);

                            if (_pageTree != null)
                            {
                                await _pageTree.UpdateChildPage(
                                    projectFolderReal,
                                    PageTree.UpdateKind.FromEdit);
                            }
                        });
                }
            }

            await Task.CompletedTask;
        }
    }
}
