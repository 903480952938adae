using System.Collections.Generic;
using System.Linq;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Copy;
using NorvoFen.Main.PageContent.ColumnView.Implementation;

namespace NorvoFen.Main.PageContent.ColumnView.Operations.Article
{
    /// <summary>
    /// Controller class for the list copy article operations.
    /// </summary>
    internal sealed class AreaListCopyArticleController
    {
        private readonly AreaArticleListUserControl _owner;

        /// <summary>
        /// Initializes a new instance of the <see cref="AreaListCopyArticleController"/> class.
        /// </summary>
        /// <param name="owner">Owner user control.</param>
        public AreaListCopyArticleController(AreaArticleListUserControl owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Copies the specified articles.
        /// </summary>
        /// <param name="articles">The articles to copy.</param>
        public void CopyArticles(IEnumerable<RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticle> articles)
        {
            // The wait cursor is shown for the whole copy and goes back when the using block
            // disposes it, even if the copy throws.
            using (new Zeta.VoyagerLibrary.Core.WinForms.Common.WaitCursor(_owner))
            {
                var controller = new ArticleCopyController();
                // The sequence is materialized once so the copy controller receives a fixed array
                // rather than a lazy enumeration.
                controller.CopyArticles(articles.ToArray());
            }
        }

        /// <summary>
        /// Copies the URLs of the selected articles.
        /// </summary>
        public void CopyArticleUrls()
        {
            var controller = new ArticleCopyController();
            // UnwindAll expands the selection so that articles reached through other selected
            // items are included, not only the directly selected rows.
            var articles = _owner.ListViewControl.SelectedItems.TypedSelection(TypedSelectionMode.UnwindAll).Articles;
            controller.CopyArticleUrls(articles);
        }
    }
}
