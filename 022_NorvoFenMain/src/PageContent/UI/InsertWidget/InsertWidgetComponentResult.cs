/*
 * Carries the insert-widget dialog's outcome as one optional insertable item, which may be null.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.PageContent.UI.InsertWidget
{
    public sealed class InsertWidgetComponentResult
    {
        public IOnPageInsertable? ArticleStyleToInsert { get; set; }
    }
}
