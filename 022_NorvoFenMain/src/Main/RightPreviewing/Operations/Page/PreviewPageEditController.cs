/*
 * Opens the page values editor from the preview, either for the page that owns an article or for a
 * page given by ID. Both paths pass the page to PageEditController. When it returns true, they
 * rebuild the current page and then refresh the owner UI.
 */
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Main.ContentOperations.Page.Edit;

namespace NorvoFen.Main.Main.RightPreviewing.Operations.Page;

internal sealed class PreviewPageEditController
{
  private readonly IUpdateUI _owner;

  public PreviewPageEditController(IUpdateUI owner)
  {
    _owner = owner;
  }

  public async Task EditPageValuesForArticle(int articleID)
  {
    var page = MainHost.Instance.Project.ArticleManager.GetArticleByID(articleID).Page;

    if (await new PageEditController(_owner).EditPageValues(page))
    {
      UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildWebsiteCurrentPage,
        UICommandArgs.Empty);

      _owner.PerformUpdateUI(null);
    }
  }

  public async Task EditPageValuesForPage(int pageID)
  {
    // The page ID is resolved directly through the page manager, without going through an article.
    var page = MainHost.Instance.Project.PageManager.GetPageByID(pageID);

    if (await new PageEditController(_owner).EditPageValues(page))
    {
      UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildWebsiteCurrentPage,
        UICommandArgs.Empty);

      _owner.PerformUpdateUI(null);
    }
  }


}
