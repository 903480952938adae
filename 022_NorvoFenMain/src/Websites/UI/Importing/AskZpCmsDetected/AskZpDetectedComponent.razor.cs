/*
 * Shows a fixed-size popup saying the selected website seems to have been made with NorvoFen, and
 * lets the user either open the existing project or continue the import. Each footer button calls
 * HidePopupOK, which stores the choice in the shared results object and closes the Blazored modal
 * with that object as its Ok data. The didOkOrCancel flag records that the modal has already been
 * closed, so the popup's Closed callback and DisposeAsync cancel the modal only when no button
 * closed it first. The info link does not run its online command during the click; it queues the
 * command on the host's idle queue.
 */
using System;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBase.Configuration;

namespace NorvoFen.Main.Websites.UI.Importing.AskZpCmsDetected
{
    /// <summary>
    /// Modal dialog for the NorvoFen-CMS-detected prompt.
    /// </summary>
    public sealed class AskZpDetectedComponent : RalvenorComponentBase, IAsyncDisposable
    {

        [Inject] private MainFormContext Context { get; set; }

        [CascadingParameter] private BlazoredModalInstance BlazoredModal { get; set; }

        [Parameter]
        public AskZpDetectedComponentInformation Information { get; set; } = new();

        /// <summary>
        /// One instance for the component's lifetime; HidePopupOK sets Decision on it before
        /// handing it to the modal as result data.
        /// </summary>
        private readonly AskZpDetectedComponentResult results = new();
        /// <summary>
        /// Set before any close or cancel call, so the Closed event and disposal that follow a
        /// close do not close the modal a second time.
        /// </summary>
        private bool didOkOrCancel;

        private void updateUi() { }

        private Task initiallyFill()
        {
            return Task.CompletedTask;
        }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            await initiallyFill();
            updateUi();
        }

        private async Task HidePopupOK(AskZpDetectedDecision askZpDetectedDecision)
        {
            results.Decision = askZpDetectedDecision;
            // Set before awaiting CloseAsync, so a Closed event or DisposeAsync that runs while
            // the modal closes sees the flag and does nothing.
            didOkOrCancel = true;
            await BlazoredModal.CloseAsync(ModalResult.Ok(results));
        }

        private async Task HidePopupCancel()
        {
            // Set before cancelling, so a call from OnPopupClosed or DisposeAsync cannot start
            // another cancel while this one is in progress.
            didOkOrCancel = true;
            await BlazoredModal.SafeCancelAsync();
        }

        private async Task OnPopupClosed()
        {
            // The header close button, outside click and Escape are all disabled, so this runs
            // only when the popup hides without either footer button having been used.
            if (!didOkOrCancel)
            {
                await HidePopupCancel();
            }
        }

        public async ValueTask DisposeAsync()
        {
            // Covers the component being torn down while still open; the modal is then cancelled,
            // and the helper reads a cancelled result as OpenExistingProject.
            if (!didOkOrCancel)
            {
                await HidePopupCancel();
            }
        }

        private void InfoProjektuebernahme()
        {
            // The first argument is a description for the queued item; the online command runs
            // later from the idle queue, not inside the click event.
            AppHost.MainHost.Instance.IdleQueueProcessor.Add("Online-Command 'projektuebernahme'.", () =>
            {
                AppHost.MainHost.Instance.ExecuteOnlineCommand("projektuebernahme");
            });
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers continue across the header, body and footer templates (15, 17-27,
            // 29-39) and must stay the same on every render so the renderer can diff correctly.
            builder.OpenComponent<RalvenorDxPopup>(0);
            builder.AddComponentParameter(1, "AllowResize", false);
            // Always visible; the dialog is hidden only by closing or cancelling the surrounding
            // Blazored modal.
            builder.AddComponentParameter(2, "Visible", true);
            builder.AddComponentParameter(3, "ShowHeader", true);
            builder.AddComponentParameter(4, "ShowFooter", true);
            builder.AddComponentParameter(5, "ShowCloseButton", false);
            builder.AddComponentParameter(6, "Width", "540px");
            builder.AddComponentParameter(7, "Height", "440px");
            builder.AddComponentParameter(8, "AllowDrag", true);
            builder.AddComponentParameter(9, "Scrollable", true);
            builder.AddComponentParameter(10, "CloseOnOutsideClick", false);
            builder.AddComponentParameter(11, "CloseOnEscape", false);
            builder.AddComponentParameter(12, "BodyCssClass", "zp-popup-form");
            // Routes every hide of the popup through OnPopupClosed, which cancels unless a button
            // already closed the modal.
            builder.AddComponentParameter(13, "Closed",
                EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));

            // The IPopupElementInfo argument is ignored; the header shows only the application
            // title.
            RenderFragment<IPopupElementInfo> headerTemplate = _ => header =>
            {
                header.AddContent(15, RuntimeBaseConfiguration.ApplicationTitle);
            };
            builder.AddAttribute(14, "HeaderContentTemplate", headerTemplate);

            RenderFragment<IPopupElementInfo> bodyTemplate = _ => body =>
            {
                body.OpenElement(17, "div");
                body.AddAttribute(18, "class", "h-100 p-3");
                body.AddMarkupContent(19, "<div class=\"pb-2\"><h3>NorvoFen-Website erkannt</h3></div>\r\n\r\n\t\t\t");
                body.AddMarkupContent(20, "<p>Die ausgewählte Website wurde anscheinend mit NorvoFen erstellt.</p>\r\n\t\t\t");
                body.AddMarkupContent(21, "<p>Wenn Sie Ihre Website mit NorvoFen bearbeiten wollen, brechen Sie diesen Import jetzt ab und öffnen das Projekt direkt.</p>\r\n\t\t\t");

                body.OpenElement(22, "p");
                body.AddAttribute(23, "class", "mt-3");
                body.OpenElement(24, "a");
                // This href keeps the link from navigating, so a click only runs the onclick
                // callback.
                body.AddAttribute(25, "href", "javascript:void(0)");
                body.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, InfoProjektuebernahme));
                body.AddMarkupContent(27, "Informationen zur Projektübernahme");
                body.CloseElement();
                body.CloseElement();

                body.CloseElement();
            };
            builder.AddAttribute(16, "BodyContentTemplate", bodyTemplate);

            RenderFragment<IPopupElementInfo> footerTemplate = _ => footer =>
            {
                footer.OpenElement(29, "button");
                footer.AddAttribute(30, "type", "button");
                footer.AddAttribute(31, "class", "btn btn-primary");
                footer.AddAttribute(32, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                    () => HidePopupOK(AskZpDetectedDecision.OpenExistingProject)));
                footer.AddMarkupContent(33, "Vorhandenes Projekt öffnen");
                footer.CloseElement();

                footer.AddMarkupContent(34, "\r\n\t\t");

                footer.OpenElement(35, "button");
                footer.AddAttribute(36, "type", "button");
                footer.AddAttribute(37, "class", "btn btn-secondary");
                // Secondary button: the only way to get ContinueImport.
                footer.AddAttribute(38, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                    () => HidePopupOK(AskZpDetectedDecision.ContinueImport)));
                footer.AddContent(39, "Import fortsetzen");
                footer.CloseElement();
            };
            builder.AddAttribute(28, "FooterContentTemplate", footerTemplate);

            builder.CloseComponent();
        }
    }
}
