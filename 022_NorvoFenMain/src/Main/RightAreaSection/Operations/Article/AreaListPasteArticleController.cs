/*
 * Pastes articles into an area list, optionally as symlinks, at the position chosen by the same
 * selection rules the add controller uses.
 */
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.Main.ContentOperations.Article.Add;
using NorvoFen.Main.Main.ContentOperations.Article.Paste;
using NorvoFen.Main.Main.RightAreaSection.Combined;

namespace NorvoFen.Main.Main.RightAreaSection.Operations.Article
{
	internal sealed class AreaListPasteArticleController
	{
		private AreaArticleListUserControl owner;

		public AreaListPasteArticleController(AreaArticleListUserControl owner)
		{
			this.owner = owner;
		}

		public void PasteArticles(bool asSymlink)
		{
			var info = AreaListAddArticleController.CreateAddInformation(owner);
			info.AsSymlink = asSymlink;
			ArticlePasteController controller = new ArticlePasteController(owner);
			if(controller.PasteArticle(info))
			{
				// When the request targets the same page, RefillAll is called; otherwise only this
				// list is refilled. A failed paste refills nothing.
				if(info.IsOnSamePage())
				{
					owner.RefillAll(null);
				}
				else
				{
					owner.Refill(null);
				}
			}
		}
	}
}
