/*
 * Deletes articles from an area list through the shared delete controller, refills the list, and
 * navigates the page tree to an article when the controller's result asks for it.
 */
using System.Collections.Generic;
using System.Linq;
using NorvoFen.Main.Main.ContentOperations.Article.Delete;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.Main.RightAreaSection.Combined;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.Main.RightAreaSection.Operations.Article
{
	internal sealed class AreaListDeleteArticleController
	{
		private AreaArticleListUserControl owner;

		public AreaListDeleteArticleController(AreaArticleListUserControl owner)
		{
			this.owner = owner;
		}

		public ArticleDeleteResult DeleteArticles(IEnumerable<WebArticle> articles, ArticleDeleteInformation? info = null)
		{
			WebArticle[] artsArray = articles.ToArray();
			// Empty input returns None at once, without calling the controller or refilling.
			if(!artsArray.Any())
			{
				return ArticleDeleteResult.None;
			}

			ArticleDeleteController controller = new ArticleDeleteController(owner);
			var resinfo = controller.DeleteArticles(artsArray, info);
			// The list is refilled for every result, before any navigation happens.
			owner.Refill(null);
			switch(resinfo.DeleteResult)
			{
				case ArticleDeleteResult.None:
					break;
				case ArticleDeleteResult.Deleted:
					break;
				// WantGoto jumps to the page and article IDs the controller returned.
				case ArticleDeleteResult.WantGoto:
					TreeGotoController.Goto(new SelectInfo()
					{
						PageID = resinfo.PageID,
						ID = resinfo.ArticleID,
						Type = Main.RightAreaSection.Combined.AreaNodeType.Article
					});
					break;
				default:
					// A result value other than the three handled ones throws.
					throw new System.ArgumentOutOfRangeException();
			}
			return resinfo.DeleteResult;
		}
	}
}
