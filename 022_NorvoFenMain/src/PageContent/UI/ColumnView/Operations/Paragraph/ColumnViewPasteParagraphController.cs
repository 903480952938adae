/*
 * Pastes paragraphs relative to the column's current tree selection.
 * ColumnViewAddParagraphController builds the placement record, the record is marked with
 * asSymlink, and a ParagraphPasteController built on the column-view model's MainIndex receives
 * it; that controller's boolean result is returned.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ContentOperations.Paragraph.Paste;
using NorvoFen.Main.PageContent.UI.ColumnView.Content;

namespace NorvoFen.Main.PageContent.UI.ColumnView.Operations.Paragraph
{

  internal sealed class ColumnViewPasteParagraphController
  {
    private PageContentOneColumnComponentModel _columnInfo;
    private PageContentColumnViewComponentModel _model;
    private int _pageId;

    public ColumnViewPasteParagraphController(PageContentOneColumnComponentModel columnInfo, PageContentColumnViewComponentModel model, int pageId)
    {
      _columnInfo = columnInfo;
      _model = model;
      _pageId = pageId;
    }

    public bool PasteParagraphs(bool asSymlink)
    {
      // With a null column model, the tree is empty, the selection is null and the area name is
      // empty. Together these produce an area context with ContextID 0.
      ParagraphAddInformation addInfo = ColumnViewAddParagraphController.CreateAddInformation(
        _columnInfo?.TreeDataSource ?? [],
        _columnInfo?.CurrentlySelectedModel,
        _columnInfo?.AreaInfo?.Name ?? string.Empty,
        MainHost.Instance.Project.PageManager.GetPageByID(_pageId));
      addInfo.AsSymlink = asSymlink;

      // _model has no null check, so it must be set before this call.
      ParagraphPasteController sectionPasteController = new ParagraphPasteController(_model.MainIndex);
      return sectionPasteController.PasteParagraph(addInfo);
    }
  }


}
