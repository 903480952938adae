/*
 * Opens the page tree reorder dialog for the currently selected page after taking an edit access
 * ticket on it, and returns the dialog's boolean result.
 */
using System.Threading.Tasks;
using Blazored.Modal.Services;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Pages.UI.Reordering;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Pages.UI.Operations.Page.MoveUpDown;

internal sealed class MainTreeReorderController
{
    private readonly MainFormContext owner;

    public MainTreeReorderController(MainFormContext owner)
    {
        this.owner = owner;
    }

    public async Task<bool> Reorder(IModalService modal)
    {
        WebPage page = owner.PagesAndPreview.TreeSelectionInformation?.Page;
        WebProject project = MainHost.Instance.Project;
        using WebAccessControlTicket ticket = project.AccessControlCentral.Check(AccessOperation.Edit, page);
        // With no selection the dialog gets ID 0; the ticket stays held until the awaited dialog
        // finishes and the method returns.
        bool result = await PageTreeReorderComponentHelper.ShowPageTreeReorderComponentIntelli(modal, page?.ID ?? 0);

        return result;
    }
}
