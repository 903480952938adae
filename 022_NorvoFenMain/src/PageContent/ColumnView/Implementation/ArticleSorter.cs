/*
 * Compares ListView rows by the WebArticle in each row's Tag, ordering by paragraph position, then
 * column position, then the article's own position.
 */
using System.Collections;
using System.Windows.Forms;

namespace NorvoFen.Main.PageContent.ColumnView.Implementation;

internal class ArticleSorter : IComparer
{
    public int Compare(object x, object y)
    {
        // Null sorts before any item, and two nulls compare equal.
        if (x is null)
        {
            return y is null ? 0 : -1;
        }
        
        if (y is null)
        {
            return 1;
        }

        // Non-null arguments must be ListViewItems whose Tag is a WebArticle, or the casts throw.
        var a = (ListViewItem) x;
        var b = (ListViewItem) y;

        var s1 = (NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticle) a.Tag;
        var s2 = (NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticle) b.Tag;

        return DoCompare(s1, s2);
    }

    internal static int DoCompare(NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticle x, NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticle y)
    {
        var np = x.Paragraph;
        var op = y.Paragraph;
        // A missing paragraph or column counts as position 0; paragraphs at 2 and 2 with columns 1
        // and 3 compare by column and return a negative value.
        var nop = np?.OrderPosition ?? 0;
        var oop = op?.OrderPosition ?? 0;

        if (nop == oop)
        {
            var nc = x.ParagraphColumn;
            var oc = y.ParagraphColumn;
            var noc = nc?.OrderPosition ?? 0;
            var ooc = oc?.OrderPosition ?? 0;

            if (noc != ooc)
            {
                return noc.CompareTo(ooc);
            }

            return x.OrderPosition.CompareTo(y.OrderPosition);
        }

        return nop.CompareTo(oop);
    }
}
