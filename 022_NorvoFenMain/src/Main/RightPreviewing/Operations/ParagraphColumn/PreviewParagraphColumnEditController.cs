/*
 * Opens the paragraph column editor for the column that holds a given article. When the editor
 * returns true, it rebuilds the current page and refreshes the owner UI; unlike the container
 * edit, this runs synchronously.
 */
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Main.ContentOperations.ParagraphColumn.Edit;

namespace NorvoFen.Main.Main.RightPreviewing.Operations.ParagraphColumn;

internal sealed class PreviewParagraphColumnEditController
{
  private readonly IUpdateUI _owner;

  public PreviewParagraphColumnEditController(IUpdateUI owner)
  {
    _owner = owner;
  }

  public void EditParagraphColumnForArticle(int articleID)
  {
    var paragraphColumn = MainHost.Instance.Project.ArticleManager.GetArticleByID(articleID).ParagraphColumn;

    if (new ParagraphColumnEditController(_owner).EditParagraphColumn(paragraphColumn))
    {
      UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildWebsiteCurrentPage,
        UICommandArgs.Empty);

      _owner.PerformUpdateUI(null);
    }
  }
}
