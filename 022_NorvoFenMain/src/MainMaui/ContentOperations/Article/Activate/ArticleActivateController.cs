/*
 * Flips the active state of a batch of articles, then rebuilds the current page and refreshes the
 * owning UI. Each article is handled inside the disposable scopes that AccessControlCentral.Check
 * returns for its page and for the article itself. These scopes are nested in an outer scope for
 * the first article's page. Inactive articles with a shop style are left unchanged while the shop
 * settings do not want an online shop. After the loop, symlinks are refreshed once, starting from
 * the first article.
 */
using System.Linq;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.MainMaui.ContentOperations.Article.Activate;

internal sealed class ArticleActivateController
{
    #region Поля и свойства

    /// <summary>
    /// UI owner from the constructor; PerformUpdateUI is called on it once after the articles are
    /// toggled.
    /// </summary>
    private IUpdateUI esd;

    private static WebProject? webProject
    {
        get { return MainHost.Instance.Project; }
    }

    #endregion Поля и свойства

    #region Конструкторы

    public ArticleActivateController(IUpdateUI owner)
    {
        esd = owner;
    }

    #endregion Конструкторы

    #region Методы

    /// <summary>
    /// A null or empty array does nothing, not even the page build or UI refresh.
    /// </summary>
    public void ToggleArticlesActiveState(WebArticle[]? articles)
    {
        if (articles?.Length > 0)
        {
            using (
                MainHost.Instance.Project.AccessControlCentral.Check(
                    PageAccessOperation.EditArticle,
                    articles.FirstOrDefault()?.Page
                )
            )
            {
                foreach (WebArticle? article in articles)
                {
                    using (
                        webProject.AccessControlCentral.Check(PageAccessOperation.EditArticle, article?.Page)
                    )
                    using (webProject.AccessControlCentral.Check(AccessOperation.Edit, article))
                    {
                        // Only activation can be blocked: an inactive article whose style is in
                        // the shop zone is skipped while WantOnlineShop is false. For example, an
                        // inactive article with Zone ShopAvailable stays inactive and is not
                        // stored, while an active one is still deactivated.
                        if (
                            article is { IsActive: false }
                            && !new ShopSettingsController(MainHost.Instance.ShopContext).WantOnlineShop
                        )
                        {
                            var style = article.GetStyle();
                            // When the article has no style object, the shop check falls back to
                            // its StyleName.
                            if (
                                (style == null && ShopStyleHelper.IsShopStyle(webProject, article.StyleName))
                                || (style != null && style.Zone == StyleZone.ShopAvailable)
                            )
                            {
                                continue;
                            }
                        }

                        article?.IsActive = !article.IsActive;
                        article?.Store();
                    }
                }

                var storeInformation = StoreInformation.All.Clone();
                new EntitySymlinkUpToDateEnsurer(webProject).EnsurePossibleSymlinksUpToDate(
                    storeInformation,
                    articles.First()
                );
            }

            // Runs after the access scopes are disposed, and only if the command is enabled.
            UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage);
            esd.PerformUpdateUI();
        }
    }

    #endregion Методы
}
