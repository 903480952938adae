/*
 * Pastes paragraph columns at a position taken from the tree selection.
 * ColumnViewAddParagraphColumnController builds the placement record, the record is marked with
 * asSymlink, and a ParagraphColumnPasteController built on the column-view model's MainIndex
 * receives it, returning its boolean result.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ContentOperations.ParagraphColumn.Paste;
using NorvoFen.Main.PageContent.UI.ColumnView.Content;

namespace NorvoFen.Main.PageContent.UI.ColumnView.Operations.ParagraphColumn
{

  internal sealed class ColumnViewPasteParagraphColumnController
  {
    private PageContentOneColumnComponentModel _columnInfo;
    private PageContentColumnViewComponentModel _model;
    private int _pageId;

    public ColumnViewPasteParagraphColumnController(PageContentOneColumnComponentModel columnInfo, PageContentColumnViewComponentModel model, int pageId)
    {
      _columnInfo = columnInfo;
      _model = model;
      _pageId = pageId;
    }

    public bool PasteParagraphColumns(bool asSymlink)
    {
      // A null column model yields an empty tree and therefore an area context. A selection of an
      // unrecognised entity type makes CreateAddInformation throw ArgumentOutOfRangeException out
      // of this method.
      ParagraphColumnAddInformation addInfo = ColumnViewAddParagraphColumnController.CreateAddInformation(
        _columnInfo?.TreeDataSource ?? [],
        _columnInfo?.CurrentlySelectedModel,
        _columnInfo?.AreaInfo?.Name ?? string.Empty,
        MainHost.Instance.Project.PageManager.GetPageByID(_pageId));
      addInfo.AsSymlink = asSymlink;

      // _model is dereferenced without a check, so it must be non-null.
      ParagraphColumnPasteController sectionPasteController = new ParagraphColumnPasteController(_model.MainIndex);
      return sectionPasteController.PasteParagraphColumn(addInfo);
    }
  }

}
