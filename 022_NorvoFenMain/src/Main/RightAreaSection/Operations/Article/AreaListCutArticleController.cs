/*
 * Cuts the given articles of an area list by passing them as an array to the shared article cut
 * controller while a wait cursor is held for the duration of the call.
 */
using System.Collections.Generic;
using System.Linq;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.Main.ContentOperations.Article.Cut;
using NorvoFen.Main.Main.RightAreaSection.Combined;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.Main.RightAreaSection.Operations.Article
{
	internal sealed class AreaListCutArticleController
	{
		private AreaArticleListUserControl owner;

		public AreaListCutArticleController(AreaArticleListUserControl owner)
		{
			this.owner = owner;
		}

		public void CutArticles(IEnumerable<WebArticle> articles)
		{
			using(new WaitCursor(owner))
			{
				ArticleCutController controller = new ArticleCutController(owner);
				controller.CutArticles(articles.ToArray());
			}
		}
	}
}
