/*
 * Edits an article for an area list through the shared edit controller and refills the list only
 * when that controller returns true.
 */
using NorvoFen.Main.Main.ContentOperations.Article.Edit;
using NorvoFen.Main.Main.RightAreaSection.Combined;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.Main.RightAreaSection.Operations.Article
{
	internal sealed class AreaListEditArticleController
	{
		private AreaArticleListUserControl owner;

		public AreaListEditArticleController(AreaArticleListUserControl owner)
		{
			this.owner = owner;
		}

		public void EditArticle(WebArticle article)
		{
			// Without a selected list item nothing is edited, even though an article is passed in.
			if(owner.ListViewControl.SelectedItemCount <= 0)
			{
				return;
			}
			var controller = new ArticleEditController(owner);
			bool aOut = controller.EditArticle(article);
			if(aOut)
			{
				owner.Refill(null);
			}
		}
	}
}
