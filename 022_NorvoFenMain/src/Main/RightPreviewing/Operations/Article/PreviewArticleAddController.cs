using System.Threading.Tasks;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Main.ContentOperations.Article.Add;
using NorvoFen.Main.Main.MainWindow.Core;

namespace NorvoFen.Main.Main.RightPreviewing.Operations.Article;

/// <summary>
/// Adds an article (or an article group) where the preview asks for it, on the page selected in
/// the page tree; the page is rebuilt after an add.
/// </summary>
internal sealed class PreviewArticleAddController
{
  private readonly IUpdateUI _owner;

  public PreviewArticleAddController(IUpdateUI owner)
  {
    _owner = owner;
  }

  /// <summary>Reads the preview's add request (see the preview operations) for the selected page.</summary>
  public static ArticleAddInformation Parse(StringStringDictionary parameters)
  {
    var mainForm = (MainForm)(System.Windows.Forms.Form)MainHost.Instance.ApplicationContext.MainForm;

    return NorvoFen.Main.Preview.UI.Operations.Article.PreviewArticleAddController.Parse(
      mainForm.PageTreeControl.TreeView.SelectedPage, parameters);
  }

  /// <summary>Null when nothing was added (the user cancelled the selection).</summary>
  public async Task<ArticleAddResult?> AddArticle(ArticleAddInformation addInformation)
  {
    var result = await new ArticleAddController(_owner).AddArticle(addInformation);
    if (result != null)
    {
      UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildWebsiteCurrentPage, UICommandArgs.Empty);
      _owner.PerformUpdateUI(null);
    }

    return result;
  }
}
