/*
 * Opens the edit modal for the project folder behind a tree node and, when it is confirmed,
 * refreshes that node on the idle queue. The folder is looked up from the node's ID for the access
 * check and the dialog. It is looked up again inside the queued work, using the ID the dialog
 * returned.
 */
using Blazored.Modal.Services;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.Components.Pages.ProjectFolderEditing;
using NorvoFen.Main.MainMaui.Components.Pages.Operations.Page;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.MainMaui.Components.Pages.Operations.Page.Edit;

public sealed class MainMauiTreeEditProjectFolderController
{
    private PageTree _pageTree;
    private IModalService _modal;

    // ------------------------------------------------
    public MainMauiTreeEditProjectFolderController(PageTree pageTree, IModalService modal)
    {
        _pageTree = pageTree;
        _modal = modal;
    }

    // ------------------------------------------------
    public async Task EditProjectFolder(
        PageTreePropertiesClickedEventArgs args)
    {
        // Null if the node's ID matches no folder. The dialog then receives 0.
        WebProjectFolder projectFolderReal 
            = MainHost.Instance.Project.PageManager.GetProjectFolderByID(args.Page.Id);

        using var aTicket = MainHost.Instance.Project.AccessControlCentral.Check(
            AccessOperation.Edit, projectFolderReal as WebPage);

        // Projektordner öffnen
        var aResult = await ProjectFolderEditComponentHelper.ShowProjectFolderEditComponent(
            _modal, projectFolderReal?.ID ?? 0);

        // Without node info the result is ignored, even when confirmed.
        if (aResult.Confirmed && args.NodeInfo != null)
        {
            var aData = aResult.GetData<ProjectFolderEditComponentResult>();
            // The node's view-model ID is overwritten with the folder ID the dialog returned, or
            // with 0 when the result carries no data.
            args.Page.Id = aData?.ProjectFolderId ?? 0;

            MainHost.Instance.IdleQueueProcessor.AddAsync($"Projektordner '{args.Page.Id}' im Baum aktualisieren.",
                async () =>
                {
                    // Reloaded when the queued work runs, so the tree receives the folder as
                    // stored after the edit.
                    projectFolderReal = MainHost.Instance.Project.PageManager.GetProjectFolderByID(args.Page.Id);

                    if (_pageTree != null)
                        await _pageTree.UpdateChildPage(projectFolderReal,
                            PageTree.UpdateKind.FromEdit);
                });
        }

        await Task.CompletedTask;
    }
}
