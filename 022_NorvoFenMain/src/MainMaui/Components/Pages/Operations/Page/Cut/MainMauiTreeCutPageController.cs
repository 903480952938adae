/*
 * Puts the selected page on the application clipboard as a cut. The access check asks for Delete
 * rights rather than Edit.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.CommandRouting.Core; 
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;

namespace NorvoFen.Main.MainMaui.Components.Pages.Operations.Page.Cut;

internal sealed class MainMauiTreeCutPageController
{
    private MainFormContext _owner;

    // ------------------------------------------------
    public MainMauiTreeCutPageController(MainFormContext owner,
        PageTree pageTree)
    {
        _owner = owner;
    }

    // ------------------------------------------------
    public void CutPage()
    {
        var aPage = _owner.PagesAndPreview.TreeSelectionInformation?.Page;

        using var aTicket = MainHost.Instance.Project.AccessControlCentral.Check(
            AccessOperation.Delete, aPage);

        if (aPage == null)
            throw new Exception("A page must be selected.");

        // false marks a cut rather than a copy. Nothing is removed here: the page only goes on the
        // clipboard.
        ProducerClipboard.PutPageOnClipboard(aPage.ID, false);

        UICommandRoutingEngine.Current.NotifyStateDirty();
    }
}
