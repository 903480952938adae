/*
 * Shows HtmlPagePropertiesComponent through Blazored.Modal inside
 * ModalRefCountGuard.GuardCallAsync, passing the URL under the name "Url" and awaiting the modal's
 * result.
 */
using System;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Html.UI.PageProperties
{
    public static class HtmlPagePropertiesComponentHelper
    {
        public async static Task ShowHtmlPagePropertiesComponent(this IModalService modal, string url)
        {
            await ModalRefCountGuard.GuardCallAsync(async () =>
            {
                // With UseCustomLayout, Blazored.Modal leaves out its own frame, so the
                // component's popup supplies header, body and footer.
                ModalOptions options = new ModalOptions()
                {
                    UseCustomLayout = true,
                };

                ModalParameters parameters = new ModalParameters();
                // Null becomes an empty string, which the component treats as blank by disabling
                // its open button.
                parameters.Add("Url", url ?? string.Empty);

                var r = modal.Show<HtmlPagePropertiesComponent>(string.Empty, parameters, options);
                var result = await r.Result;
                return result;
            });
        }
    }
}
