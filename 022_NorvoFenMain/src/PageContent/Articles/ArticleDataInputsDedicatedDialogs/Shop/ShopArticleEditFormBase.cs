/*
 * Stops a shop-article edit form from being built when editing is not allowed. Construction runs a
 * static check that throws a MessageBoxException with a warning when the online shop is switched
 * off or the current user lacks shop rights. Callers can also run the same check before creating a
 * form.
 */
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.PageContent.Articles.ArticleEditing;
using NorvoFen.Main.PageContent.Articles.ContentPanels;
using NorvoFen.Main.PageContent.Articles.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Elements.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.Collections;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;
using NorvoFen.RuntimeGui.MiscTools;
using NorvoFen.Main.AppHost;


namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.Shop
{
    public class ShopArticleEditFormBase : ArticleEditFormBase
    {
        /// <summary>
        /// The check is skipped while the designer hosts the form. At runtime a failing check
        /// throws out of the constructor, so the caller never receives a form instance.
        /// </summary>
        protected ShopArticleEditFormBase()
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                CheckThrowCannotEdit();
            }
        }

        public static void CheckThrowCannotEdit()
        {
            // The shop-enabled test runs before any user test, so a disabled shop yields that
            // message even for administrators.
            var shopSettingsController = new ShopSettingsController(MainHost.Instance.ShopContext);

            if (!shopSettingsController.WantOnlineShop)
            {
                throw new MessageBoxException("Sie können das Element nicht bearbeiten, weil der Shop zurzeit deaktiviert ist.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            var project = MainHost.Instance.Project;
            
            var settingsGeneral = project.SettingsGeneral;
            // The permission test applies only when general settings exist, user management is
            // enabled and a current user is set. If any of these is missing, editing is allowed.
            // Otherwise only shop masters and administrators pass.
            if (settingsGeneral != null)
            {
                if (!settingsGeneral.UserManagementDisabled)
                {
                    var currentUser = settingsGeneral.CurrentUser;
                    if (currentUser != null)
                    {
                        if (!currentUser.IsShopMaster && !currentUser.IsAdministrator)
                        {
                            throw new MessageBoxException("Sie können das Element nicht bearbeiten, weil Sie keine Berechtigung haben.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
            }
        }
    }
}
