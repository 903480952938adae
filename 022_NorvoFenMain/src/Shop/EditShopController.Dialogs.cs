using System.Windows.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.Articles;
using NorvoFen.Main.Shop.Categories;
using NorvoFen.Main.Shop.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop;

internal static partial class EditShopController
{
    /// <summary>
    /// Edits one category in its WinForms dialog (from the WinForms article editors); OK stores the category and its
    /// articles as the category list does.
    /// </summary>
    internal static void ShowShopCategory(ShopCategoryModel category, IWin32Window owner = null)
    {
        if (category == null) return;
        var shopContext = MainHost.Instance.ShopContext;

        using var form = new ShopCategoryEditForm();
        form.Initialize(category);
        if (form.ShowDialog(owner ?? MainHost.GetIntelligentActiveForm()) != DialogResult.OK) return;

        var articles = form.GetArticleIds();
        ShopStoreHelper.ProtectStore(() =>
        {
            new ShopCategoryController(shopContext).Store(category);
            new ShopArticleController(shopContext).SetArticlesForCategory(category, articles);
        });
    }

    /// <summary>
    /// Shows the shop's categories in their WinForms dialog (from the WinForms article editors), the given one
    /// selected; in selection mode the category checked on OK is returned, else (and when cancelled) null. With
    /// <paramref name="wantBuildIfModified"/> changed shop items are built afterwards.
    /// </summary>
    internal static ShopCategoryModel ShowShopCategories(ShopCategoryModel initialCategoryToSelect, bool selectMode, bool wantBuildIfModified, IWin32Window owner = null)
    {
        using var form = new ShopCategoriesForm();
        form.Initialize(initialCategoryToSelect, selectMode);
        var confirmed = form.ShowDialog(owner ?? MainHost.GetIntelligentActiveForm()) == DialogResult.OK;
        if (wantBuildIfModified) BuildIfModified();
        return confirmed && selectMode ? form.GetSelectedCategory() : null;
    }

    /// <summary>
    /// Edits one article in its WinForms dialog (from the WinForms article editors); true when it was changed and
    /// stored (OK).
    /// </summary>
    internal static bool ShowShopArticle(ShopArticleModel article, IWin32Window owner)
    {
        if (article == null) return false;
        var shopContext = MainHost.Instance.ShopContext;

        using var form = new ShopArticleEditForm();
        form.Initialize(article);
        if (form.ShowDialog(owner ?? MainHost.GetIntelligentActiveForm()) != DialogResult.OK) return false;

        ShopStoreHelper.ProtectStore(() => new ShopArticleController(shopContext).Store(article));
        return true;
    }
}
