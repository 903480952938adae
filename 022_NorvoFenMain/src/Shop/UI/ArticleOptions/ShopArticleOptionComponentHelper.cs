/*
 * Opens ShopArticleOptionComponent as a custom-layout modal for one article and option, and hands
 * back the component's result data. The article, option, new-model flag and caption are passed in
 * as parameters. Showing the modal and awaiting it both happen inside
 * ModalRefCountGuard.GuardCallAsync.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.UI.ArticleOptions;

public static class ShopArticleOptionComponentHelper
{
    public static async Task<ShopArticleOptionComponentResult?>
        ShowShopArticleOptionComponent(
            this IModalService modal, ShopArticleModel article,
            ShopArticleOptionModel option, bool isNewModel = false,
            string? caption = null)
    {
        ModalResult modalResult = await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            ModalOptions options = new()
            {
                UseCustomLayout = true
            };

            ModalParameters parameterCollection = new();
            // Keys come from nameof, so they always match the component's parameter property
            // names, even after a rename.
            parameterCollection.Add(nameof(ShopArticleOptionComponent.Article),
                article);
            parameterCollection.Add(nameof(ShopArticleOptionComponent.Option),
                option);
            parameterCollection.Add(nameof(ShopArticleOptionComponent.IsNewModel),
                isNewModel);
            parameterCollection.Add(nameof(ShopArticleOptionComponent.Caption),
                caption);

            IModalReference modalReference = modal
                .Show<ShopArticleOptionComponent>(string.Empty,
                    parameterCollection, options);
            ModalResult result = await modalReference.Result;

            return result;
        });

        // An unconfirmed close yields null rather than a result object, so callers must check for
        // null before reading SavedChanges.
        return !modalResult.Confirmed
            ? null
            : modalResult.GetData<ShopArticleOptionComponentResult>();
    }
}
