/*
 * Throws a MessageBoxException carrying a German warning when a shop element may not be edited,
 * and returns normally otherwise. The shop setting is checked first. The user's permission is
 * checked only when general settings exist and user management is turned on.
 */
using System.Windows.Forms;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.Main.ErrorHandling;
using NorvoFen.RuntimeGui.MiscTools;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.Shop
{
    internal static class ShopArticleEditGuard
    {
        public static void CheckThrowCannotEdit()
        {
            ShopContext shopContext = MainHost.Instance.ShopContext;
            ShopSettingsController shopSettings = new ShopSettingsController(shopContext);
            if (!shopSettings.WantOnlineShop)
            {
                throw new MessageBoxException("Sie können das Element nicht bearbeiten, weil der Shop zurzeit deaktiviert ist.",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            var project = MainHost.Instance.Project;
            var settingsGeneral = project.SettingsGeneral;
            // Without general settings, or with user management disabled, every user may edit.
            if (settingsGeneral is not null && !settingsGeneral.UserManagementDisabled)
            {
                var user = settingsGeneral.CurrentUser;
                // A missing current user also passes; only a known user who is neither shop master
                // nor administrator is refused.
                if (user is not null && !user.IsShopMaster && !user.IsAdministrator)
                {
                    throw new MessageBoxException(
                        "Sie können das Element nicht bearbeiten, weil Sie keine Berechtigung haben.",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
    }
}
