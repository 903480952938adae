using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Main.ContentOperations.Article.Paste;

namespace NorvoFen.Main.Main.RightPreviewing.Operations.Article;

/// <summary>
/// Pastes the articles on the clipboard where the preview asks for it; the page is rebuilt only
/// after a paste that reports success.
/// </summary>
internal sealed class PreviewArticlePasteController
{
  private readonly IUpdateUI _owner;

  public PreviewArticlePasteController(IUpdateUI owner)
  {
    _owner = owner;
  }

  public void PasteArticle(ArticleAddInformation addInformation)
  {
    if (new ArticlePasteController(_owner).PasteArticle(addInformation))
    {
      UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildWebsiteCurrentPage, UICommandArgs.Empty);
      _owner.PerformUpdateUI(null);
    }
  }
}
