using System;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Edit;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.PageContent.ColumnView.Operations.Article
{
    /// <summary>
    /// Controller for the list-level edit article operation.
    /// </summary>
    internal sealed class AreaListEditArticleController
    {
        private readonly AreaArticleListUserControl _owner;

        /// <summary>
        /// Initializes a new instance of the <see cref="AreaListEditArticleController"/> class.
        /// </summary>
        /// <param name="owner">Owner user control.</param>
        public AreaListEditArticleController(AreaArticleListUserControl owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Edits the specified article.
        /// </summary>
        /// <param name="article">The article to edit.</param>
        public void EditArticle(WebArticle article)
        {
            // Nothing is edited unless the list has at least one selected item, even when an
            // article is passed in.
            if (_owner.ListViewControl.SelectedItemCount > 0)
            {
                var controller = new ArticleEditController(_owner);
                // The list is refilled only when EditArticle returns true, so a cancelled or
                // failed edit leaves the list as it is.
                if (controller.EditArticle(article, 0L))
                {
                    _owner.Refill((Action<MyTreeList>)null, true);
                }
            }
        }
    }
}
