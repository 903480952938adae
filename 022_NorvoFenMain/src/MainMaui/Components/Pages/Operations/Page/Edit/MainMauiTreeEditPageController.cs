/*
 * Opens the page edit dialog for a page clicked in the tree and, once the user confirms, queues a
 * refresh of the tree and preview. EditPage looks up the real page in the project and holds an
 * edit access check while the modal dialog is open. It writes the returned page ID back into the
 * event arguments and passes the refresh to the idle queue, which runs it later against a freshly
 * looked-up page.
 */
#nullable disable

using Blazored.Modal.Services;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.Components.Pages.PageEditing;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.MainMaui.Components.Pages.Operations.Page.Edit
{
    internal sealed class MainMauiTreeEditPageController
    {
        /// <summary>
        /// The page tree may be null; the queued refresh checks for it before updating nodes.
        /// </summary>
        public MainMauiTreeEditPageController(PageTree pageTree, IModalService modal)
        {
            tree = pageTree;
            modalService = modal;
        }

        public async Task EditPage(PageTreePropertiesClickedEventArgs args)
        {
            var project = MainHost.Instance.Project;
            var pageReal = project.PageManager.GetPageByID(args.Page.Id);

            using (project.AccessControlCentral.Check(
                AccessOperation.Edit, pageReal))
            {
                var res = await PageEditCentralUiController.EditPage(modalService, args.Page.Id);

                if (res.Confirmed)
                {
                    // A confirmed result without PageEditComponentResult data sets the ID to 0,
                    // and the queued work then looks up page 0.
                    args.Page.Id = res.GetData<PageEditComponentResult>()?.PageId ?? 0;

                    MainHost.Instance.IdleQueueProcessor.AddAsync(
                        $"Seite #{args.Page.Id} '{args.Page.VisualNameForTreeNode}' im Baum aktualisieren.",
                        async () =>
                        {
                            // Looks the page up again by the ID the dialog returned, rather than
                            // reusing the object fetched before the dialog opened.
                            pageReal = project.PageManager.GetPageByID(args.Page.Id);

                            if (tree != null)
                            {
                                await tree.UpdateChildPage(pageReal, PageTree.UpdateKind.FromEdit);
                            }

                            // A preview is requested only when the normal or the delayed preview
                            // is already built, and ExecuteCommandIfEnabled runs it only if the
                            // command is enabled.
                            if (pageReal.PreviewBuildState == PageBuildState.Built ||
                                pageReal.PreviewDelayedBuildState == PageBuildState.Built)
                            {
                                CommandRouting.Core.UICommandRoutingEngine.Current
                                    .ExecuteCommandIfEnabled(CommandRouting.AppCommandTypes.ShowPageInPreview,
                                        new CommandRouting.Core.UICommandArgs().SetValue("page", pageReal));
                            }
                        });
                }
            }
        }

        private PageTree tree;
        private IModalService modalService;
    }
}
