/*
 * Switches the shop on or off by setting the online-shop flag and the active flag of each article
 * whose non-deprecated style lies in the shop zone. It then invalidates the memory and SQL caches,
 * refills the widget selection cache and marks website and shop as dirty for preview. Deactivation
 * additionally clears render and publish caches and regenerates shop files and render jobs for
 * every output flavor.
 */
using System.Linq;
using MoreLinq;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Rendering;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.Main.BuildPublish.GuiBinding;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.Main.Shop.Filling
{
  internal sealed class ShopSimpleActivatorOrDeactivator
  {
    #region Initialzation

    public ShopSimpleActivatorOrDeactivator(ShopContext shopContext)
    {
      m_shopContext = shopContext;
    }

    #endregion
    #region Methods

    public void ActivateOrDeactivate(bool wantActivate)
    {
      // The order differs by direction: activation sets the setting before activating articles,
      // while deactivation deactivates articles and regenerates output before clearing the
      // setting.
      if (wantActivate) {
        ShopSettingsController controller = new ShopSettingsController(m_shopContext);

        controller.WantOnlineShop = true;

        coreDoHandleWantActivate();
      }
      else {
        coreDoHandleWantDeactivate();

        ShopSettingsController controller = new ShopSettingsController(m_shopContext);
        controller.WantOnlineShop = false;
      }

      // Prepare cache to write dirty state to a data storage which is visible by the Asp.Net runtime.
      m_shopContext.Project.Context.CachingEnvironment.MemCacheManager.InvalidateData();
      m_shopContext.Project.Context.CachingEnvironment.SqlCacheManager.InvalidateData();
      
      // Prepare roots for render
      m_shopContext.Project.WidgetSelectionCacheManager.Refill();
      
      // Set all related dirty stuffs to dirty!
      ShopDirtyController dirtyController = new ShopDirtyController(m_shopContext, true);
      string message = wantActivate ? "Shop wurde aktiviert und gefüllt." : "Shop wurde deaktiviert.";
      // The same message is recorded for both dirty items, both in the Preview flavor.
      dirtyController.SetDirty(OutputFlavor.Preview, true, ShopDirtyItem.Website, message);
      dirtyController.SetDirty(OutputFlavor.Preview, true, ShopDirtyItem.Shop, message);
    }

    private void coreDoHandleWantActivate()
    {
      // Null, deprecated and non-shop-zone styles are skipped; only articles whose active state
      // actually has to change are selected.
      var accessibleArticleStylesList = m_shopContext.Project.StyleManager.GetAllArticleStyles().Where(style => style != null && !style.IsDeprecated && style.Zone == StyleZone.Shop);

      var toActivateArticlesList = accessibleArticleStylesList.
        SelectMany(st => m_shopContext.Project.ArticleManager.GetArticlesByArticleStyleName(st.Name)).
        Where(article => !article.IsActive);

      // The query is lazy and runs here, storing each article right after its flag changes.
      toActivateArticlesList.ForEach(article =>
      {
        article.IsActive = true;
        article.Store();
      });
    }

    private void coreDoHandleWantDeactivate()
    {
      var accessibleArticleStylesList = m_shopContext.Project.StyleManager.GetAllArticleStyles().Where(style => style != null && !style.IsDeprecated && style.Zone == StyleZone.Shop);

      var toDeactivateArticlesList = accessibleArticleStylesList.
        SelectMany(st => m_shopContext.Project.ArticleManager.GetArticlesByArticleStyleName(st.Name)).
        Where(article => article.IsActive);

      toDeactivateArticlesList.ForEach(article =>
      {
        article.IsActive = false;
        article.Store();
      });

      // Remove all shop related files! Keep all other files!
      RenderFileOperationManager.ClearCacheAll(m_shopContext.Project);
      PublishFileOperationManager.ClearCacheAll(m_shopContext.Project);

      // Generate empty files for all flavors.
      foreach (OutputFlavor flavor in StoreInformation.All.OutputFlavorArray) {
        StoreInformation storeInfo = new StoreInformation(flavor);

        MainBuildParameterInfo shopParameterInfo = new MainBuildParameterInfo(m_shopContext.Project, storeInfo, true);

        // Call generate directly
        ShopGenerator shopGenerator = new ShopGenerator(new MySimplyShopDummyRenderingCentral(m_shopContext, flavor), flavor, shopParameterInfo);
        shopGenerator.CheckGenerate(true);

        // Store all files
        shopParameterInfo.JobsToCopy.ForEach(job => { job.Store(); });

        // To be sure that no gap in information ...
        ShopRenderJobCreationController shopController = new ShopRenderJobCreationController(m_shopContext);
        var allJobInfos = shopController.GenerateJobs(null, storeInfo, true);
        allJobInfos.ForEach(job => job.Store());
      }
    }

    #endregion
    #region Fields

    /// <summary>
    /// Shop context given at construction; every controller and generator created here is built
    /// from it.
    /// </summary>
    private ShopContext m_shopContext;

    #endregion
  }
}
