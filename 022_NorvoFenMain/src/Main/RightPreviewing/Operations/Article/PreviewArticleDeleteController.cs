using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.Main.RightAreaSection.Combined;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Delete;
using PreviewArticleCutController = NorvoFen.Main.Preview.UI.Operations.Article.PreviewArticleCutController;

namespace NorvoFen.Main.Main.RightPreviewing.Operations.Article;

/// <summary>
/// Deletes a single article chosen in the preview, after the delete dialog; the page is rebuilt
/// unless the user cancelled, and "go to" selects the article in the page tree instead.
/// </summary>
internal sealed class PreviewArticleDeleteController
{
  private readonly IUpdateUI _owner;

  public PreviewArticleDeleteController(IUpdateUI owner)
  {
    _owner = owner;
  }

  public void DeleteArticle(int articleID)
  {
    var article = MainHost.Instance.Project.ArticleManager.GetArticleByID(articleID);

    // Throws for an unknown ID, so the dialog never receives a missing article.
    PreviewArticleCutController.CheckArticleExists(articleID, article);

    var deleteResult = new ArticleDeleteController().DeleteArticles([article]);
    switch (deleteResult.DeleteResult)
    {
      case ArticleDeleteResult.WasDeleted:
        UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildWebsiteCurrentPage, UICommandArgs.Empty);
        _owner.PerformUpdateUI(null);
        break;

      case ArticleDeleteResult.WantGoto:
        TreeGotoController.Goto(new SelectInfo
        {
          PageID = deleteResult.PageID,
          ID = deleteResult.ArticleID,
          Type = AreaNodeType.Article
        });
        break;
    }
  }
}
