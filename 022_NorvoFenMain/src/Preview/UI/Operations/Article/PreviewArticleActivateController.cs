/*
 * Toggles the active state of a single article, chosen by ID, from the preview. It looks the
 * article up in the current project, lets CheckArticleExists reject a missing one, and passes it
 * as a one-element array to the shared activate controller together with the UI owner.
 */
using NorvoFen.Main.AppHost;

using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.ContentOperations.Article.Activate;

namespace NorvoFen.Main.Preview.UI.Operations.Article
{
    internal sealed class PreviewArticleActivateController
    {
        private IUpdateUI _owner;

        public PreviewArticleActivateController(IUpdateUI owner)
        {
            _owner = owner;
        }

        public void ToggleArticleActiveState(int articleID)
        {
            var project = MainHost.Instance.Project;
            var selectedArticle = project.ArticleManager.GetArticleByID(articleID);
            PreviewArticleCutController.CheckArticleExists(articleID, selectedArticle);

            if (selectedArticle != null)
            {
                new ArticleActivateController(_owner).ToggleArticlesActiveState([selectedArticle]);
            }
        }
    }
}
