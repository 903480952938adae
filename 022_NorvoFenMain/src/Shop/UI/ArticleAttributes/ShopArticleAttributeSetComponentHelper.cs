/*
 * Opens the attribute-set editor as a Blazored modal through an IModalService extension method. It
 * passes the set, the new-model flag and the caption as named parameters, and runs the dialog
 * inside ModalRefCountGuard.GuardCallAsync. The dialog's outcome becomes a result object or null.
 */
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.UI.ArticleAttributes;

public static class ShopArticleAttributeSetComponentHelper
{
    public static async Task<ShopArticleAttributeSetComponentResult?>
        ShowShopArticleAttributeSetComponent(
            this IModalService modal,
            ShopArticleAttributeSetModel attributeSet,
            bool isNewModel = false,
            string? caption = null)
    {
        var result = await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            var options = new ModalOptions { UseCustomLayout = true };
            // The keys must match the component's parameter names, because Blazored assigns modal
            // parameters by name.
            var parameters = new ModalParameters
            {
                { "AttributeSet", attributeSet },
                { "IsNewModel", isNewModel },
                { "Caption", caption }
            };

            var dlg = modal.Show<ShopArticleAttributeSetComponent>(
                string.Empty, parameters, options);
            var r = await dlg.Result;
            return r;
        });

        // A cancelled or dismissed dialog gives null. Only a confirmed close returns its data,
        // such as SavedChanges set to true.
        return !result.Confirmed
            ? null
            : result.GetData<ShopArticleAttributeSetComponentResult>();
    }
}

public sealed class ShopArticleAttributeSetComponentResult
{
    public bool SavedChanges { get; init; }
}
