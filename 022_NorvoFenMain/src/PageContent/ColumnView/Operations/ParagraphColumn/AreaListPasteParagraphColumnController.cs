/*
 * Pastes paragraph columns at the position AreaListAddParagraphColumnController works out from
 * this list's selection, then refreshes the lists.
 */
using NorvoFen.Main.MainMaui.ContentOperations.ParagraphColumn.Paste;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.PageContent.ColumnView.Operations.ParagraphColumn;

internal sealed class AreaListPasteParagraphColumnController {
    private readonly AreaArticleListUserControl _owner;
    private readonly WebPage? _page;

    public AreaListPasteParagraphColumnController(AreaArticleListUserControl owner, WebPage? page) {
        _owner = owner;
        _page = page;
    }

    /// <summary>
    /// asSymlink is set on the request before pasting. Building the target may select the first
    /// row. Nothing is refreshed when PasteParagraphColumn returns false.
    /// </summary>
    public void PasteParagraphColumns(bool asSymlink) {
        ParagraphColumnAddInformation addInfo = AreaListAddParagraphColumnController.CreateAddInformation(_owner, _page);
        addInfo.AsSymlink = asSymlink;
        ParagraphColumnPasteController controller = new ParagraphColumnPasteController(_owner);
        if (controller.PasteParagraphColumn(addInfo)) {
            // A same-page paste leads to RefillAll; otherwise only this list is refilled.
            if (addInfo.IsOnSamePage()) {
                _owner.RefillAll();
            } else {
                _owner.Refill();
            }
        }
    }
}
