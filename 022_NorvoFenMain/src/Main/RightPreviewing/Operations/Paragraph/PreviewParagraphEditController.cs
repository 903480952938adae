using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Main.ContentOperations.Paragraph.Edit;

namespace NorvoFen.Main.Main.RightPreviewing.Operations.Paragraph;

/// <summary>
/// Edits the paragraph (row) of an article chosen in the preview; the page is rebuilt after OK.
/// </summary>
internal sealed class PreviewParagraphEditController
{
  private readonly IUpdateUI _owner;

  public PreviewParagraphEditController(IUpdateUI owner)
  {
    _owner = owner;
  }

  public void EditParagraphForArticle(int articleID)
  {
    // An unknown article gives no paragraph, which the edit refuses with its message.
    var paragraph = MainHost.Instance.Project.ArticleManager.GetArticleByID(articleID)?.Paragraph;

    if (new ParagraphEditController(_owner).EditParagraph(paragraph))
    {
      // The rebuild and the refresh run in one idle step, so the refresh comes after the build.
      MainHost.Instance.IdleQueueProcessor.Add("BuildWebsiteCurrentPage", () =>
      {
        UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage, UICommandArgs.Empty);
        _owner.PerformUpdateUI(null);
      });
    }
  }
}
