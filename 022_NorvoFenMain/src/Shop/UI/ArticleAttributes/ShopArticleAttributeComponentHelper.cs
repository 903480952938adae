/*
 * Shows the article attribute editor as a modal dialog, passing the attribute set, the attribute,
 * a new-model flag and a caption, and waits for it to close. It then turns the dialog's outcome
 * into a typed result, or null when nothing was confirmed.
 */
using Blazored.Modal;
using Blazored.Modal.Services;

using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;

using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.UI.ArticleAttributes
{
    public static class ShopArticleAttributeComponentHelper
    {
        public static async Task<ShopArticleAttributeComponentResult?> ShowShopArticleAttributeComponent(
            this IModalService modal,
            ShopArticleAttributeSetModel attributeSet,
            ShopArticleAttributeModel attribute,
            bool isNewModel = false,
            string? caption = null
        )
        {
            // The build, show and await steps all run inside ModalRefCountGuard.GuardCallAsync,
            // and the value it returns is taken as the dialog's result.
            var modelResult = await ModalRefCountGuard.GuardCallAsync(async () =>
            {
                // Keys come from nameof, so they always match the component's parameter property
                // names, even after one is renamed.
                var modalParams = new ModalParameters {
                    { nameof(ShopArticleAttributeComponent.AttributeSet), attributeSet },
                    { nameof(ShopArticleAttributeComponent.Attribute),    attribute },
                    { nameof(ShopArticleAttributeComponent.IsNewModel),   isNewModel },
                    { nameof(ShopArticleAttributeComponent.Caption),      caption },
                };

                var options = new ModalOptions { UseCustomLayout = true };

                var reference = modal.Show<ShopArticleAttributeComponent>(
                    string.Empty,
                    modalParams,
                    options
                );
                return await reference.Result;
            });

            // A dialog closed without confirmation yields null; only a confirmed one has its data
            // read as ShopArticleAttributeComponentResult.
            return modelResult.Confirmed
                ? modelResult.GetData<ShopArticleAttributeComponentResult>()
                : null;
        }
    }
}
