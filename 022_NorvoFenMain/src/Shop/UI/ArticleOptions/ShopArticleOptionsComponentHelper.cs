/*
 * Opens ShopArticleOptionsComponent as a custom-layout modal with the article, caption and initial
 * option as parameters, and awaits its closing inside ModalRefCountGuard.GuardCallAsync. A
 * confirmed modal yields the component's result object, and a cancelled one yields null.
 */
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;


namespace NorvoFen.Main.Shop.UI.ArticleOptions;


public static class ShopArticleOptionsComponentHelper
{
    public static async Task<ShopArticleOptionsComponentResult?> ShowShopArticleOptionsComponent(
        this IModalService modal,
        ShopArticleModel article,
        string? caption = null,
        ShopArticleOptionModel? initialOption = null)
    {
        var resultObject = await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            var options = new ModalOptions { UseCustomLayout = true };
            var param = new ModalParameters();

            // These keys must match the component's parameter names, because Blazored.Modal
            // assigns parameters by name.
            param.Add("Article", article);
            param.Add("Caption", caption);
            param.Add("InitialOption", initialOption);

            var modalResultTask = modal.Show<ShopArticleOptionsComponent>(string.Empty, param, options);
            var result = await modalResultTask.Result;

            return result;
        });

        // GetData casts the modal's returned data to the result type.
        return resultObject.Confirmed ? resultObject.GetData<ShopArticleOptionsComponentResult>() : null;
    }
}
