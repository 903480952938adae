/*
 * Activates or deactivates the shop only when the stored online-shop setting differs from the
 * wanted state, or when forced. After a switch it triggers the simple website build command.
 * Activation is refused while no local shop database file exists.
 */
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.LocalStorage;
using ZetaShortPaths;

namespace NorvoFen.Main.Shop.Filling
{
  public sealed class ShopHighLevelActivatorOrDeactivator
  {
    #region Initialzation

    public ShopHighLevelActivatorOrDeactivator(ShopContext shopContext)
    {
      m_shopContext = shopContext;
    }

    #endregion
    #region Methods

    /// <summary>
    /// Returns null when nothing was done and false when activation was refused for lack of a
    /// database. Returns true after switching and triggering the build. force skips only the
    /// unchanged-state check, not the database check.
    /// </summary>
    public bool? ActivateOrDeactivate(bool wantActivate, bool force = false)
    {
      ShopSettingsController controller = new ShopSettingsController(m_shopContext);

      // Is allrady in correct condition?
      if (controller.WantOnlineShop == wantActivate && !force)
        return null;

      // Is activation?
      if (wantActivate && !doesShopDBAlreadyExist) {
        return false;
      }

      ShopSimpleActivatorOrDeactivator activator = new ShopSimpleActivatorOrDeactivator(m_shopContext);
      activator.ActivateOrDeactivate(wantActivate);

      // Generate all pagers!
      UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteSimple);

      return true;
    }

    #endregion
    #region Helpers

    private bool doesShopDBAlreadyExist => new ShopLocalStorageController(m_shopContext).GetDbFilePath().SafeExists();
    #endregion
    #region Fields

    private ShopContext m_shopContext;

    #endregion
  }
}
