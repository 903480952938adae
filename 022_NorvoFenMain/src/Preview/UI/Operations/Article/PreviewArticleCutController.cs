/*
 * Cuts one article chosen by ID. It also provides CheckArticleExists, which the other preview
 * article controllers call before acting on a looked-up article.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.App;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.Main.Properties;

using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.ContentOperations.Article.Cut;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.Preview.UI.Operations.Article
{
    internal sealed class PreviewArticleCutController
    {
        public PreviewArticleCutController(IUpdateUI owner)
        {
        }

        public void CutArticle(int articleID)
        {
            var project = MainHost.Instance.Project;
            var selectedArticle = project.ArticleManager.GetArticleByID(articleID);
            CheckArticleExists(articleID, selectedArticle);

            new ArticleCutController().CutArticles([selectedArticle]);
        }

        /// <summary>
        /// Throws a ZpMainException carrying the localized not-found message, formatted with the
        /// ID, when EmptyHelper finds the article null or empty. Otherwise it returns without
        /// effect.
        /// </summary>
        internal static void CheckArticleExists(int articleID, WebArticle? article)
        {
            if (EmptyHelper.IsNullOrEmpty(article))
            {
                throw new ZpMainException(string.Format(Resources.ArticleNotFound, articleID));
            }
        }
    }
}
