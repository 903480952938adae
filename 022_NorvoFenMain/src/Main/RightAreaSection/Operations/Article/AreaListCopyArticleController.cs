/*
 * Hands articles of an area list to the shared article copy controller, either the given articles
 * while a wait cursor is held, or the URLs of the selected articles.
 */
using System.Collections.Generic;
using System.Linq;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.Main.ContentOperations.Article.Copy;
using NorvoFen.Main.Main.RightAreaSection.Combined;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.Main.RightAreaSection.Operations.Article
{
	internal sealed class AreaListCopyArticleController
	{
		private AreaArticleListUserControl owner;

		public AreaListCopyArticleController(AreaArticleListUserControl owner)
		{
			this.owner = owner;
		}

		public void CopyArticles(IEnumerable<WebArticle> articles)
		{
			using(new WaitCursor(owner))
			{
				ArticleCopyController controller = new ArticleCopyController(owner);
				controller.CopyArticles(articles.ToArray());
			}
		}

		public void CopyArticleUrls()
		{
			ArticleCopyController controller = new ArticleCopyController(owner);
			// The articles come from the list's current selection, read in UnwindAll mode, rather
			// than from a parameter.
			controller.CopyArticleUrls(owner.ListViewControl.SelectedItems.TypedSelection(TypedSelectionMode.UnwindAll).Articles);
		}
	}
}
