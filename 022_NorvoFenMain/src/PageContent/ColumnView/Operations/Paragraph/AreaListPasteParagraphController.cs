/*
 * Pastes paragraphs at the position given by AreaListAddParagraphController.CreateAddInformation
 * for this list and page, then refreshes the lists.
 */
using NorvoFen.Main.MainMaui.ContentOperations.Paragraph.Paste;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.PageContent.ColumnView.Operations.Paragraph;

internal sealed class AreaListPasteParagraphController {
    private readonly AreaArticleListUserControl _owner;
    private readonly WebPage? _page;

    public AreaListPasteParagraphController(AreaArticleListUserControl owner, WebPage? page) {
        _owner = owner;
        _page = page;
    }

    /// <summary>
    /// asSymlink is set on the request before pasting. Nothing is refreshed when PasteParagraph
    /// returns false.
    /// </summary>
    public void PasteParagraphs(bool asSymlink) {
        ParagraphAddInformation addInfo = AreaListAddParagraphController.CreateAddInformation(_owner, _page);
        addInfo.AsSymlink = asSymlink;
        ParagraphPasteController controller = new ParagraphPasteController(_owner);
        if (controller.PasteParagraph(addInfo)) {
            // A same-page paste leads to RefillAll; otherwise only this list is refilled.
            if (addInfo.IsOnSamePage()) {
                _owner.RefillAll();
            } else {
                _owner.Refill();
            }
        }
    }
}
