/*
 * Cuts articles to the producer clipboard after access checks. The first article's project
 * supplies the access control for every article in the array. If the first article or its project
 * is null, the cut ends without doing anything.
 */
using System.Linq;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.ContentOperations.Article.Cut
{
    internal sealed class ArticleCutController
    {
        public void CutArticles(WebArticle[] articles)
        {
            if (articles.Length == 0)
            {
                return;
            }

            var webProject = articles[0]?.WebProject;
            if (webProject == null)
            {
                return;
            }

            // Page edit rights on the first article's page are checked first, then edit rights on
            // each article. All checks run before the clipboard is touched, and each check's scope
            // is disposed at once.
            using (webProject.AccessControlCentral.Check(
                PageAccessOperation.EditArticle,
                articles[0]?.Page))
            {
            }

            foreach (var a in articles)
            {
                using (webProject.AccessControlCentral.Check(AccessOperation.Edit, a))
                {
                }
            }

            ProducerClipboard.PutArticlesOnClipboard(
                articles.Where(a => a != null).Select(s => s.ID).ToIntCollection(),
                false,
                null);

            // must be done to get Cut/Copy menu items to disable
            UICommandRoutingEngine.Current.NotifyStateDirty();
        }
    }
}
