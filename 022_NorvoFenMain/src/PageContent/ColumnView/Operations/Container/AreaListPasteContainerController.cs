/*
 * Pastes a container at the position derived from the area list's selection, then refreshes either
 * all lists or only this one.
 */
using NorvoFen.Main.MainMaui.ContentOperations.Container.Paste;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.PageContent.ColumnView.Operations.Container;

internal sealed class AreaListPasteContainerController {
    private readonly AreaArticleListUserControl _owner;
    private readonly WebPage? _page;

    public AreaListPasteContainerController(AreaArticleListUserControl owner, WebPage? page) {
        _owner = owner;
        _page = page;
    }

    /// <summary>
    /// asSymlink is copied onto the request before pasting. When PasteContainer returns false,
    /// nothing is refreshed.
    /// </summary>
    public void PasteContainer(bool asSymlink) {
        // Building the target can change the list's selection, because it selects the first row
        // when none is selected.
        ContainerAddInformation addInfo = AreaListAddContainerController.CreateAddInformation(_owner, _page);
        addInfo.AsSymlink = asSymlink;
        ContainerPasteController controller = new ContainerPasteController(_owner);
        if (controller.PasteContainer(addInfo)) {
            // A paste on the same page leads to RefillAll; any other paste refills only this list.
            if (addInfo.IsOnSamePage()) {
                _owner.RefillAll();
            } else {
                _owner.Refill();
            }
        }
    }
}
