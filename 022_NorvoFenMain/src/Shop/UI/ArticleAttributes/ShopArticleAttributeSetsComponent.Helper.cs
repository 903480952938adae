/*
 * Extension on IModalService that opens ShopArticleAttributeSetsComponent as a custom-layout
 * modal, passing the optional caption and initial attribute set as component parameters. It awaits
 * the modal's result inside ModalRefCountGuard.GuardCallAsync and returns the component's result
 * data only when the dialog was confirmed.
 */
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;
using Blazored.Modal;
using Blazored.Modal.Services;

namespace NorvoFen.Main.Shop.UI.ArticleAttributes;

public static class ShopArticleAttributeSetsComponentHelper
{
    public static async Task<ShopArticleAttributeSetsComponentResult?> ShowShopArticleAttributeSetsComponent(
        this IModalService modal,
        string? caption = null,
        ShopArticleAttributeSetModel? initialAttributeSet = null)
    {
        var result = await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            var options = new ModalOptions { UseCustomLayout = true };
            var parameters = new ModalParameters();
            parameters.Add(nameof(ShopArticleAttributeSetsComponent.Caption), caption);
            parameters.Add(nameof(ShopArticleAttributeSetsComponent.InitialAttributeSet), initialAttributeSet);

            // The title is empty because the caption goes to the component as a parameter and the
            // custom layout is used.
            var modalReference = modal.Show<ShopArticleAttributeSetsComponent>(string.Empty, parameters, options);
            return await modalReference.Result;
        });

        // A null result or an unconfirmed dialog both yield null, so callers only see a value
        // after confirmation.
        return result?.Confirmed == true
            ? result.GetData<ShopArticleAttributeSetsComponentResult>()
            : null;
    }
}
