using Blazored.Modal;
using Blazored.Modal.Services;

using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.UI.Categories;

/// <summary>
/// Helper methods for showing the shop category modal.
/// </summary>
public static class ShopCategoryComponentHelper
{
    /// <summary>
    /// Shows the shop category modal and returns the result.
    /// </summary>
    /// <param name="modal">Modal service.</param>
    /// <param name="category">Category data.</param>
    /// <param name="isNewModel">Indicates whether this is a new category.</param>
    /// <param name="caption">Optional caption override.</param>
    /// <returns>Modal result data.</returns>
    public static async Task<ShopCategoryComponentResult?> ShowShopCategoryComponent(
        this IModalService modal,
        ShopCategoryModel category,
        bool isNewModel,
        string? caption = null)
    {
        ModalResult result = await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            ModalOptions options = new ModalOptions
            {
                UseCustomLayout = true
            };

            // Parameter keys must match the component's property names exactly, or the values are
            // not bound.
            ModalParameters parameters = new()
            {
                { "Category", category },
                { "IsNewModel", isNewModel },
                { "Caption", caption }
            };

            // The title is passed empty because the custom layout lets the component draw its own
            // caption from the Caption parameter.
            IModalReference dialog = modal.Show<ShopCategoryComponent>(string.Empty, parameters, options);
            ModalResult modalResult = await dialog.Result;
            return modalResult;
        });

        // A dismissed or cancelled dialog yields null rather than a result, so callers must treat
        // null as "nothing saved"; GetData is only read when the result was confirmed.
        return result.Confirmed ? result.GetData<ShopCategoryComponentResult>() : null;
    }
}
