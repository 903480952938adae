/*
 * Opens ShopCategoriesAndArticlesComponent in a Blazored modal and turns how it closes into a
 * typed result. The general method builds the modal parameters and awaits the modal's result
 * inside ModalRefCountGuard.GuardCallAsync. It then returns the component's data only when the
 * modal was confirmed. The two select methods call it with a fixed caption, a select mode and just
 * one initial value.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Shop.UI.CategoriesAndArticles;

/// <summary>
/// Extension methods to simplify displaying the component inside a Blazored modal.
/// </summary>
public static class ShopCategoriesAndArticlesComponentHelper
{
    public static async Task<ShopCategoriesAndArticlesComponentResult?> ShowShopCategoriesAndArticlesComponent(
        this IModalService modal,
        string? caption = null,
        ShopArticleModel? initialArticle = null,
        ShopCategoryModel? initialCategory = null,
        ShopCategoriesAndArticlesComponentMode mode = ShopCategoriesAndArticlesComponentMode.Manage)
    {
        // Both showing the modal and awaiting its result run inside GuardCallAsync, and the
        // ModalResult it returns is what gets checked below.
        var modalResult = await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            var options = new ModalOptions { UseCustomLayout = true };

            // Blazored assigns these values to the component's parameters by name, so each key
            // must match a parameter property name.
            var parameters = new ModalParameters
            {
                { "Caption", caption },
                { "InitialArticle", initialArticle },
                { "InitialCategory", initialCategory },
                { "Mode", mode }
            };

            // The title is empty because the options ask for a custom layout, so the component
            // draws its own frame and caption.
            IModalReference reference = modal.Show<ShopCategoriesAndArticlesComponent>(string.Empty, parameters, options);
            return await reference.Result;
        });

        // A modal that is cancelled or dismissed returns null, so callers only receive data after
        // a confirm.
        return modalResult.Confirmed ? modalResult.GetData<ShopCategoriesAndArticlesComponentResult>() : null;
    }

    /// <summary>
    /// The other initial value is passed as null, so only one kind of item is preselected.
    /// </summary>
    public static Task<ShopCategoriesAndArticlesComponentResult?> ShowShopArticleSelectComponent(
        this IModalService modal,
        ShopArticleModel? initialArticle = null)
    {
        return modal.ShowShopCategoriesAndArticlesComponent(
            caption: "Artikel auswählen",
            initialArticle: initialArticle,
            initialCategory: null,
            mode: ShopCategoriesAndArticlesComponentMode.SelectArticle);
    }

    public static Task<ShopCategoriesAndArticlesComponentResult?> ShowShopCategorySelectComponent(
        this IModalService modal,
        ShopCategoryModel? initialCategory = null)
    {
        return modal.ShowShopCategoriesAndArticlesComponent(
            caption: "Kategorie auswählen",
            initialArticle: null,
            initialCategory: initialCategory,
            mode: ShopCategoriesAndArticlesComponentMode.SelectCategory);
    }
}
