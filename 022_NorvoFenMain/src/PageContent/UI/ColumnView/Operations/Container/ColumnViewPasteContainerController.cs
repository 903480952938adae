/*
 * Pastes containers at a position taken from the column's tree selection.
 * ColumnViewAddContainerController builds the placement record, the record is marked with
 * asSymlink, and a ContainerPasteController built on the column-view model's MainIndex receives
 * it; that controller's boolean result is returned.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ContentOperations.Container.Paste;
using NorvoFen.Main.PageContent.UI.ColumnView.Content;

namespace NorvoFen.Main.PageContent.UI.ColumnView.Operations.Container
{

  internal sealed class ColumnViewPasteContainerController
  {
    private PageContentOneColumnComponentModel _columnInfo;
    private PageContentColumnViewComponentModel _model;
    private int _pageId;

    public ColumnViewPasteContainerController(PageContentOneColumnComponentModel columnInfo, PageContentColumnViewComponentModel model, int pageId)
    {
      _columnInfo = columnInfo;
      _model = model;
      _pageId = pageId;
    }

    public bool PasteContainers(bool asSymlink)
    {
      // A null column model gives an empty tree, no selection and an empty area name. That
      // combination yields an area context with ContextID 0.
      ContainerAddInformation addInfo = ColumnViewAddContainerController.CreateAddInformation(
        _columnInfo?.TreeDataSource ?? [],
        _columnInfo?.CurrentlySelectedModel,
        _columnInfo?.AreaInfo?.Name ?? string.Empty,
        MainHost.Instance.Project.PageManager.GetPageByID(_pageId));
      addInfo.AsSymlink = asSymlink;

      // _model must be non-null here, because it is dereferenced without a check.
      ContainerPasteController sectionPasteController = new ContainerPasteController(_model.MainIndex);
      return sectionPasteController.PasteContainer(addInfo);
    }
  }

}
