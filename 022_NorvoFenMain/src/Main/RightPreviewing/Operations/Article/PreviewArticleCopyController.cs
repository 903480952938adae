using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ContentOperations.Article.Copy;
using PreviewArticleCutController = NorvoFen.Main.Preview.UI.Operations.Article.PreviewArticleCutController;

namespace NorvoFen.Main.Main.RightPreviewing.Operations.Article;

/// <summary>
/// Copies a single article chosen in the preview. Nothing is rebuilt, since copying leaves the page
/// unchanged.
/// </summary>
internal sealed class PreviewArticleCopyController
{
  private readonly IUpdateUI _owner;

  public PreviewArticleCopyController(IUpdateUI owner)
  {
    _owner = owner;
  }

  public void CopyArticle(int articleID)
  {
    var article = MainHost.Instance.Project.ArticleManager.GetArticleByID(articleID);

    // Throws for an unknown ID, so the copy never receives a missing article.
    PreviewArticleCutController.CheckArticleExists(articleID, article);

    new ArticleCopyController().CopyArticles([article]);
  }
}
