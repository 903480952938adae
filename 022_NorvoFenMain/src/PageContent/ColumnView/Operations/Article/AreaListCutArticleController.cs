using System.Collections.Generic;
using System.Linq;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Cut;
using NorvoFen.Main.PageContent.ColumnView.Implementation;

namespace NorvoFen.Main.PageContent.ColumnView.Operations.Article
{
    /// <summary>
    /// Controller class for the list cut article operations.
    /// </summary>
    internal sealed class AreaListCutArticleController
    {
        private readonly AreaArticleListUserControl _owner;

        /// <summary>
        /// Initializes a new instance of the <see cref="AreaListCutArticleController"/> class.
        /// </summary>
        /// <param name="owner">Owner user control.</param>
        public AreaListCutArticleController(AreaArticleListUserControl owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Cuts the specified articles.
        /// </summary>
        /// <param name="articles">The articles to cut.</param>
        public void CutArticles(IEnumerable<RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticle> articles)
        {
            // The wait cursor is restored when the using block ends, including when the cut
            // throws.
            using (new Zeta.VoyagerLibrary.Core.WinForms.Common.WaitCursor(_owner))
            {
                // The articles are materialized before cutting so the cut works on a fixed set
                // even if the source sequence is based on the list it changes.
                new ArticleCutController().CutArticles(articles.ToArray());
            }
        }
    }
}
