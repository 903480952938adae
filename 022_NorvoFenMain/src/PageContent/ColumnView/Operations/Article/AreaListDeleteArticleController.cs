/*
 * Deletes a batch of articles from an area's article list, refreshes the owning list, and
 * navigates the main tree to an article when the delete step asks for it. The input is turned into
 * an array once and passed to ArticleDeleteController with the optional delete information. The
 * returned result then decides the follow-up. Empty input skips all of this and reports None.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Delete;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.PageContent.ColumnView.Operations.Article
{
    /// <summary>
    /// Controller for list-level article deletion operations.
    /// </summary>
    internal sealed class AreaListDeleteArticleController
    {
        private readonly AreaArticleListUserControl _owner;

        /// <summary>
        /// Initializes a new instance of the <see cref="AreaListDeleteArticleController"/> class.
        /// </summary>
        /// <param name="owner">Owner user control.</param>
        public AreaListDeleteArticleController(AreaArticleListUserControl owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Deletes the specified articles.
        /// </summary>
        /// <param name="articles">The articles to delete.</param>
        /// <param name="info">Optional delete information.</param>
        /// <returns>Returns the result of the deletion.</returns>
        public ArticleDeleteResult DeleteArticles(IEnumerable<WebArticle> articles, ArticleDeleteInformation info = null)
        {
            // Building the array once means the emptiness check and the delete call see the same
            // items.
            var array = articles.ToArray();
            if (array.Any())
            {
                var deleteResult = new ArticleDeleteController().DeleteArticles(array, info);

                // The list is refilled after every non-empty delete, before any navigation,
                // whatever result came back.
                _owner.Refill((Action<MyTreeList>)null, true);
                switch (deleteResult.DeleteResult)
                {
                    case ArticleDeleteResult.None:
                    case ArticleDeleteResult.Reload:
                        break;

                    // WantGoto selects the article node named by the returned page and article IDs
                    // in the main tree.
                    case ArticleDeleteResult.WantGoto:
                        MainTreeGotoController.Goto(new GotoSelectInfo
                        {
                            PageID = deleteResult.PageID,
                            ID = deleteResult.ArticleID,
                            Type = AreaNodeType.Article
                        });
                        break;

                    // Any other result value raises ArgumentOutOfRangeException, so a new result
                    // kind needs its own case here.
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                return deleteResult.DeleteResult;
            }

            // With empty input nothing is deleted or refilled.
            return ArticleDeleteResult.None;
        }
    }
}
