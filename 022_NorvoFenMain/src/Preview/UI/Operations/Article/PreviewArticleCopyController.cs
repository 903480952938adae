/*
 * Copies one article by ID. It looks the article up in the current project, lets
 * CheckArticleExists throw for a missing one, and passes it as a one-element array to the shared
 * copy controller.
 */
using NorvoFen.Main.AppHost;

using NorvoFen.Main.ContentOperations.Article.Copy;

namespace NorvoFen.Main.Preview.UI.Operations.Article
{
    internal sealed class PreviewArticleCopyController
    {
        public void CopyArticle(int articleID)
        {
            var project = MainHost.Instance.Project;
            var selectedArticle = project.ArticleManager.GetArticleByID(articleID);
            PreviewArticleCutController.CheckArticleExists(articleID, selectedArticle);

            new ArticleCopyController().CopyArticles([selectedArticle]);
        }
    }
}
