/*
 * Puts selected articles on the producer clipboard by ID, or puts their object ID strings on the
 * Windows text clipboard. Both methods return at once for an empty array.
 */
using System.Linq;
using System.Windows.Forms;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Clipboard;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.ContentOperations.Article.Copy
{
    internal sealed class ArticleCopyController
    {
        public void CopyArticles(WebArticle[] articles)
        {
            if (articles.Length == 0)
            {
                return;
            }

            // Null articles and zero IDs are dropped, so articles with IDs 5, 0 and 9 yield the
            // collection 5, 9.
            ProducerClipboard.PutArticlesOnClipboard(
                articles.Where(a => a != null).
                    Select(s => s?.ID ?? 0).
                    Where(i => i != 0).
                    ToIntCollection(),
                    true,
                    null);

            // must be done to get Cut/Copy menu items to disabled
            UICommandRoutingEngine.Current.NotifyStateDirty();
        }

        public void CopyArticleUrls(WebArticle[] articles)
        {
            if (articles.Length == 0)
            {
                return;
            }

            // Each article gives one line. TrimEnd strips the trailing newline, and if the result
            // is empty the system clipboard is left unchanged.
            string articleUrls = articles.
                Select(WebHelper.BuildObjectIDString).
                Aggregate(string.Empty, (current, url) => current + url + System.Environment.NewLine).
                TrimEnd();

            if (!string.IsNullOrEmpty(articleUrls))
            {
                System.Windows.Forms.Clipboard.SetText(articleUrls);
            }
        }
    }
}
