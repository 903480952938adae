/*
 * Puts articles on the clipboard in one of two forms. CopyArticles places their IDs on the
 * application's own clipboard and then tells command routing that command state must be
 * re-evaluated. CopyArticleUrls places plain text on the Windows clipboard, with one object ID
 * string per line.
 */
using System.Windows.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Clipboard;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.MainMaui.ContentOperations.Article.Copy;

internal sealed class ArticleCopyController
{
    public void CopyArticles(WebArticle[] articles)
    {
        if (articles.Length > 0)
        {
            // Null entries and IDs of zero are dropped. The flag is true here, where the cut path
            // passes false.
            ProducerClipboard.PutArticlesOnClipboard(articles.Where(a => a != null).Select(s => s?.ID ?? 0).Where(i => i != 0).ToIntCollection(), true, null);
            UICommandRoutingEngine.Current.NotifyStateDirty();
        }
    }

    public void CopyArticleUrls(WebArticle[] articles)
    {
        if (articles.Length > 0)
        {
            // Each string gets a newline appended, so two articles give "a⏎b⏎". TrimEnd then
            // removes the trailing newline, and any trailing whitespace, before the text is
            // placed.
            var strArticles = articles.Select(WebHelper.BuildObjectIDString).Aggregate(string.Empty, (current, url) => current + (url + Environment.NewLine));
            strArticles = strArticles.TrimEnd();
            // If every string was empty, the clipboard is left untouched.
            if (!string.IsNullOrEmpty(strArticles))
            {
                System.Windows.Forms.Clipboard.SetText(strArticles);
            }
        }
    }
}
