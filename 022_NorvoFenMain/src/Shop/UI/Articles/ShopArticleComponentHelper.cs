/*
 * Opens the article editor as a Blazored modal with the article and related settings as
 * parameters, waits for it to close, and hands back the component's result only when the modal was
 * confirmed.
 */
using System;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.Main.Shop.UI.Articles;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using Microsoft.AspNetCore.Components;

namespace NorvoFen.Main.Shop.UI.Articles;

public sealed class ShopArticleComponentResult
{
    public bool SavedChanges { get; set; }
}

public static class ShopArticleComponentHelper
{
    /// <summary>
    /// Returns null when the modal is cancelled or yields no result.
    /// </summary>
    public static async Task<ShopArticleComponentResult?> ShowShopArticleComponent(
        this Blazored.Modal.Services.IModalService modal, ShopArticleModel article, bool isNewModel = false, string? caption = null, ShopCategoryModel? initialCategory = null)
    {

        var result = await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            var options = new ModalOptions { UseCustomLayout = true };
            // Keys must match parameter names on ShopArticleComponent, since Blazored.Modal
            // assigns them by name.
            var parameters = new ModalParameters
                {
                 {"Article", article },
                 {"IsNewModel", isNewModel },
                 {"Caption", caption },
                 {"InitialCategory", initialCategory }            
            };

            var modalRef = modal.Show<ShopArticleComponent>(string.Empty, parameters, options);
            var formResult = await modalRef.Result;
            return formResult;
        });

        // The property pattern also rejects a null result; a confirmed close reads its data as
        // ShopArticleComponentResult.
        return result is { Confirmed: true } 
            ? result.GetData<ShopArticleComponentResult>()
            : null;
    }
}
