/*
 * Flips the active flag of a batch of articles under access checks and stores each one. It then
 * refreshes symlinked copies, rebuilds the current page and asks the owner to update its UI. When
 * the shop settings want no online shop, an inactive article with a shop style is skipped, so it
 * cannot be activated.
 */
using System.Linq;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

namespace NorvoFen.Main.Main.ContentOperations.Article.Activate
{
	internal sealed class ArticleActivateController
	{
		public ArticleActivateController(IUpdateUI owner)
		{
			this.owner=owner;
		}

		private static WebProject webProject => MainHost.Instance.Project;

		public void ToggleArticlesActiveState(WebArticle[] articles)
		{
			if(articles!=null && articles.Length>0)
			{
				// The outer check uses the first article's page for the whole batch. The inner
				// checks cover each article's own page and the article itself.
				using(MainHost.Instance.Project.AccessControlCentral.Check(PageAccessOperation.EditArticle,articles.First().Page))
				{
					foreach(var webArticle in articles)
					{
						using var innerAccess=webProject.AccessControlCentral.Check(PageAccessOperation.EditArticle,webArticle.Page);
						using var accessContunue=webProject.AccessControlCentral.Check(AccessOperation.Edit,webArticle);

						if(!webArticle.IsActive)
						{
							var shopSettR=new ShopSettingsController(MainHost.Instance.ShopContext);
							if(!shopSettR.WantOnlineShop)
							{
								var style=webArticle.GetStyle();
								// Without a resolved style the shop test goes by the style name.
								// Otherwise it goes by the style's zone.
								if(style==null && ShopStyleHelper.IsShopStyle(webProject,webArticle.StyleName)
									|| style!=null && style.Zone==NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StyleZone.Shop)
								{
									continue;
								}
							}
						}

						webArticle.IsActive=!webArticle.IsActive;
						webArticle.Store();
					}

					var info=StoreInformation.All.Clone();
					// Runs synchronously, passing only the first article.
					new EntitySymlinkUpToDateEnsurer(webProject).EnsurePossibleSymlinksUpToDate(info,articles.First(),ThreadPoolUsage.DontUseThreadPool,true);
				}

				// Runs after the access scopes are disposed. A null or empty array skips the
				// rebuild and the UI update as well.
				UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildWebsiteCurrentPage);
				owner.PerformUpdateUI(null);
			}
		}

		private readonly IUpdateUI owner;
	}
}
