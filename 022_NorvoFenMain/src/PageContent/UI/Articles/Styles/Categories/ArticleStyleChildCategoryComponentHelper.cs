/*
 * Shows the child style category editor as a Blazored modal with a custom layout, waits for it to
 * close, and returns its typed result only when confirmed. The show-and-await call runs inside
 * ModalRefCountGuard.GuardCallAsync.
 */
using System.Threading.Tasks;

using Blazored.Modal;
using Blazored.Modal.Services;

using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;

namespace NorvoFen.Main.PageContent.UI.Articles.Styles.Categories
{
    public static class ArticleStyleChildCategoryComponentHelper
    {

        public static async Task<ArticleStyleChildCategoryComponentResult?> ShowArticleStyleChildCategoryComponent(this IModalService modal, WebStyleChildCategory category)
        {
            var modalResult = await ModalRefCountGuard.GuardCallAsync(async () =>
            {


                var options = new ModalOptions()
                {
                    UseCustomLayout = true
                };

                // The key "Category" has to match the component's parameter name for the value to
                // be bound.
                var parameters = new ModalParameters()
                    .Add("Category", category);

                IModalReference dialog = modal.Show<ArticleStyleChildCategoryComponent>(string.Empty, parameters, options);
                var result = await dialog.Result;
                return result;
            });

            // A cancelled dialog yields null, so callers must check before reading Category.
            return modalResult.Confirmed ? modalResult.GetData<ArticleStyleChildCategoryComponentResult>() : null;
        }
    }



    /// <summary>
    /// Holds the data the dialog passes back; Category is required, so every instance carries one.
    /// </summary>
    public sealed class ArticleStyleChildCategoryComponentResult
    {
        public required WebStyleChildCategory Category { get; init; }
    }


}
