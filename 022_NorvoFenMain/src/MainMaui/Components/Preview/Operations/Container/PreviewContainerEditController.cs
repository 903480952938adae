/*
 * Edits the container holding a given article. It walks from the article to its paragraph and then
 * to that paragraph's container, and hands both to ContainerEditController. Only when the edit
 * reports success does it rebuild the current page and refresh the owner's UI.
 */
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.MainMaui.ContentOperations.Container.Edit;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.MainMaui.Components.Preview.Operations.Container;

/// <summary>
/// Preview container edit controller.
/// </summary>
internal sealed class PreviewContainerEditController
{
    #region Fields

    private readonly IUpdateUI owner;

    #endregion


    #region Constructors

    /// <summary>
    /// Initializes a new instance.
    /// </summary>
    /// <param name="owner">The owner.</param>
    public PreviewContainerEditController(IUpdateUI owner)
    {
        this.owner = owner;
    }

    #endregion


    #region Other

    /// <summary>
    /// Edits the container.
    /// </summary>
    /// <param name="articleID">The article ID.</param>
    public async Task EditContainerForArticle(int articleID)
    {
        var project = MainHost.Instance.Project;
        var article = project.ArticleManager.GetArticleByID(articleID);
        // The null-conditional chain means an unknown article ID gives a null paragraph and
        // container. Both are passed on as null, because this method runs no existence check like
        // cut or delete do.
        var paragraph = article?.Paragraph;
        var container = paragraph?.Container;

        var editResult = await new ContainerEditController(this.owner).EditContainer(container, paragraph);

        if (editResult)
        {
            // Rebuild page / current article...
            var commandRoutingEngine = UICommandRoutingEngine.Current;
            // The rebuild runs directly on the calling path rather than being queued on the idle
            // queue, so it finishes before the UI refresh below.
            commandRoutingEngine.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage, UICommandArgs.Empty);

            this.owner.PerformUpdateUI(null);
        }
    }

    #endregion
}
