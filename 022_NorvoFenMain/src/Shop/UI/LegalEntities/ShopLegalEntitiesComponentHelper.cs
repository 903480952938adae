using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Shop.UI.LegalEntities;

/// <summary>
/// Provides extension methods for showing the Shop legal entities popup.
/// </summary>
public static class ShopLegalEntitiesComponentHelper
{
    /// <summary>
    /// Shows the Shop legal entities popup.
    /// </summary>
    /// <param name="modal">The injected modal service.</param>
    /// <param name="caption">The popup title.</param>
    public static async Task<ShopLegalEntitiesComponentResult?> ShowShopLegalEntitiesComponent(this IModalService modal, string? caption = null)
    {
        // The guard wraps the whole show-and-await sequence, so the popup is counted as open until
        // its result arrives.
        ModalResult result = await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            ModalOptions options = new()
            {
                UseCustomLayout = true
            };

            ModalParameters parameters = new()
            {
                { nameof(ShopLegalEntitiesComponent.Caption), caption }
            };

            // The title is passed as an empty string because the component renders its own caption
            // from the Caption parameter under the custom layout.
            IModalReference modalRef = modal.Show<ShopLegalEntitiesComponent>(string.Empty, parameters, options);
            ModalResult modalResult = await modalRef.Result;
            return modalResult;
        });

        // A cancelled or dismissed popup yields null rather than a result with SavedChanges set to
        // false.
        return result.Confirmed ? result.GetData<ShopLegalEntitiesComponentResult>() : null;
    }
}
