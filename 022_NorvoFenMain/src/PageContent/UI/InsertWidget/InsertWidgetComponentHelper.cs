/*
 * Shows the insert-widget dialog as a modal with a custom layout, passing it the target page, area
 * name and marked-item flag, and waits for the result it yields on closing. The whole
 * show-and-wait sequence runs inside ModalRefCountGuard.GuardCallAsync.
 */
using Blazored.Modal;
using Blazored.Modal.Services;

using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.PageContent.UI.InsertWidget
{
    public static class InsertWidgetComponentHelper
    {
        public static async Task<ModalResult> ShowInsertWidgetComponent(this IModalService modal, WebPage page, string areaName, bool ignoreMarked)
        {
            var value = await ModalRefCountGuard.GuardCallAsync(async () =>
            {
                ModalOptions options = new()
                {
                    UseCustomLayout = true
                };

                // The parameter keys come from the model's property names through nameof, so
                // renaming a property there changes the key the component receives.
                ModalParameters parameters = new();
                parameters.Add(nameof(InsertWidgetComponentModel.Page), page);
                parameters.Add(nameof(InsertWidgetComponentModel.AreaName), areaName);
                parameters.Add(nameof(InsertWidgetComponentModel.IgnoreMarked), ignoreMarked);

                var modalRef = modal.Show<InsertWidgetComponent>(string.Empty, parameters, options);
                var r = await modalRef.Result;

                return r;
            });

            return value!;
        }
    }
}
