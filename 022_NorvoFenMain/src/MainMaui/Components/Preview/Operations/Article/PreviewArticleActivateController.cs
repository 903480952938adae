using NorvoFen.RuntimeBase.Sys;
using NorvoFen.Main.AppHost;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Activate;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.MainMaui.Components.Preview.Operations.Article;

/// <summary>
/// Preview article activate controller.
/// </summary>
internal sealed class PreviewArticleActivateController
{
    #region Fields

    private readonly IUpdateUI owner;

    #endregion


    #region Constructors

    /// <summary>
    /// Initializes a new instance.
    /// </summary>
    /// <param name="owner">The owner.</param>
    public PreviewArticleActivateController(IUpdateUI owner)
    {
        this.owner = owner;
    }

    #endregion


    #region Other

    /// <summary>
    /// Toggles the article active state.
    /// </summary>
    /// <param name="articleID">The article ID.</param>
    public void ToggleArticleActiveState(int articleID)
    {
        var project = MainHost.Instance.Project;
        var article = project.ArticleManager.GetArticleByID(articleID);

        // Throws when the article is missing; the null check below guards only the call.
        PreviewArticleCutController.CheckArticleExists(articleID, article);

        if (article is not null)
        {
            // The toggle API takes a collection, so the single article is passed as a one-element
            // collection.
            new ArticleActivateController(this.owner).ToggleArticlesActiveState([article]);
        }
    }

    #endregion
}
