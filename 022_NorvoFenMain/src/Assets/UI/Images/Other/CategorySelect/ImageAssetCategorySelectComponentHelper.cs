/*
 * Opens the image asset category selector as a Blazored modal with a custom layout and gives back
 * the chosen category, or null if the user cancels. The private method passes in the category to
 * preselect and the category to block, then awaits the modal's result inside
 * ModalRefCountGuard.GuardCallAsync. The public extension then reads that result's data.
 */
using Microsoft.AspNetCore.Components;

using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Modals;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.Assets.UI.Images.Main.Models;

namespace NorvoFen.Main.Assets.UI.Images.Other.CategorySelect;

public static class ImageAssetCategorySelectComponentHelper
{
    public static async Task<ImageAssetCategorySelectComponentResult?> ShowImageAssetCategorySelectComponentIntelli(this IModalService modal, int categoryIdToSelectInitially, int ignoreCategoryID)
    {
        var result = await modal.ShowImageAssetCategorySelectComponent(categoryIdToSelectInitially, ignoreCategoryID);

        // A cancelled modal gives null instead of data, so callers must check for null before they
        // read SelectedCategoryId.
        if (result.Cancelled)
        {
            return null;
        }

        ImageAssetCategorySelectComponentResult data = result.GetData<ImageAssetCategorySelectComponentResult>();
        return data;
    }

    private static async Task<ModalResult> ShowImageAssetCategorySelectComponent(this IModalService modal, int categoryIdToSelectInitially, int ignoreCategoryID)
        => await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            var parameters = new ModalParameters();

            var opts = new ModalOptions()
            {
                UseCustomLayout = true,
            };
            // set some parameters
            parameters.Add("CategoryIdToSelectInitially", categoryIdToSelectInitially);
            // These key strings must match the component's parameter property names.
            parameters.Add("UnselectableCategoryId", ignoreCategoryID);

            var modalRef = modal.Show<ImageAssetCategorySelectComponent>(string.Empty, parameters, opts);
            var result = await modalRef.Result;

            return result;
        });
}
