/*
 * Opens the container editor for the paragraph that holds a given article. When the editor reports
 * a change, it rebuilds the current page and then refreshes the owner UI.
 */
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Main.ContentOperations.Container.Edit;

namespace NorvoFen.Main.Main.RightPreviewing.Operations.Container;

internal sealed class PreviewContainerEditController
{
  private readonly IUpdateUI _owner;

  public PreviewContainerEditController(IUpdateUI owner)
  {
    _owner = owner;
  }

  public async Task EditContainerForArticle(int articleID)
  {
    var paragraph = MainHost.Instance.Project.ArticleManager.GetArticleByID(articleID).Paragraph;
    // A null paragraph leaves container null as well, and both are passed to EditContainer
    // unchanged.
    var container = paragraph?.Container;

    if (await new ContainerEditController(_owner).EditContainer(container, paragraph))
    {
      UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildWebsiteCurrentPage,
        UICommandArgs.Empty);

      _owner.PerformUpdateUI(null);
    }
  }
}
