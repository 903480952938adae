/*
 * Cuts articles. Access is checked on the first article's page and then on each article; only
 * after that are the IDs put on the application clipboard with the flag set to false, and command
 * state is marked dirty.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Clipboard;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;

namespace NorvoFen.Main.MainMaui.ContentOperations.Article.Cut;

internal sealed class ArticleCutController
{
    public ArticleCutController()
    {
    }

    public void CutArticles(WebArticle[] articles)
    {
        if (articles.Length > 0)
        {
            // The project comes from the first article only; a null first entry makes the whole
            // call do nothing.
            var webProject = articles[0]?.WebProject;
            if (null == webProject)
            {
                return;
            }

            // The returned ticket is disposed at once; the call is made only for its page-level
            // check.
            using (webProject.AccessControlCentral.Check(PageAccessOperation.EditArticle, articles[0]?.Page))
            {
            }
            foreach (var article in articles)
            {
                // Each ticket is disposed at the end of its iteration, before the clipboard is
                // touched.
                using var ticketInner = webProject.AccessControlCentral.Check(AccessOperation.Edit, article);
            }
            ProducerClipboard.PutArticlesOnClipboard(articles.Where(a => a != null).Select(s => s.ID).ToIntCollection(), false, null);
            UICommandRoutingEngine.Current.NotifyStateDirty();
        }
    }
}
