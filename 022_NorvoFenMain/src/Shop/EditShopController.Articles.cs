using System.Windows.Forms;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop;

internal static partial class EditShopController
{
    /// <summary>
    /// Opens the articles and categories manager from a WinForms window (the manager is the main
    /// window's modal, so it needs no owner), with an article preselected.
    /// </summary>
    internal static void ShowShopArticles(ShopArticleModel initialArticleToSelect = null, bool wantBuildIfModified = true, IWin32Window owner = null)
    {
        ShowShopArticlesFromBlazor(initialArticleToSelect, wantBuildIfModified);
    }
}
