/*
 * Toggles one article's active state from the preview: the ID is resolved through the project's
 * article manager, passed to the article cut controller's existence check, and handed to the
 * shared activation controller.
 */
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.ContentOperations.Article.Activate;
using PreviewArticleCutController = NorvoFen.Main.Preview.UI.Operations.Article.PreviewArticleCutController;

namespace NorvoFen.Main.Main.RightPreviewing.Operations.Article;

internal sealed class PreviewArticleActivateController
{
  private readonly IUpdateUI _owner;

  public PreviewArticleActivateController(IUpdateUI owner)
  {
    _owner = owner;
  }

  /// <summary>
  /// Schaltet den Article aktiv oder inaktiv.
  /// </summary>
  public void ToggleArticleActiveState(int articleID)
  {
    var article = MainHost.Instance.Project.ArticleManager.GetArticleByID(articleID);

    PreviewArticleCutController.CheckArticleExists(articleID, article);

    // Only a found article is toggled, wrapped in a one-element collection for
    // ToggleArticlesActiveState.
    if (article != null)
    {
      new ArticleActivateController(_owner).ToggleArticlesActiveState(
      [
        article
      ]);
    }
  }
}
