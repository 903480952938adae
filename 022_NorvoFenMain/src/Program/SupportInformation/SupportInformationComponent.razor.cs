/*
 * Displays the collected support information in a modal popup and lets the user copy it to the
 * clipboard. On initialisation, SupportInformationCollector builds the plain text, which is kept
 * in msg for copying and converted to HTML for display. Until that HTML exists, the body shows a
 * loading indicator. Copying closes the modal with an OK result. The Close button, the popup's
 * Closed event and disposal cancel it, with didOkOrCancel stopping later paths from cancelling
 * again. ShowSupportInformationComponent opens the dialog through the modal service and returns
 * the result.
 */
using System;
using Blazored.Modal;
using Blazored.Toast;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBase.Html;
using static Microsoft.AspNetCore.Razor.TagHelpers.TagHelperOutput;
using System.Threading.Tasks;
using NorvoFen.Main.UI.Modals;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Helper;

namespace NorvoFen.Main.Program.SupportInformation;

public class SupportInformationComponent : RalvenorComponentBase, IAsyncDisposable
{
    /// <summary>
    /// HTML form of msg. It stays null until OnInitializedAsync finishes, and the body uses that to
    /// choose the loading view.
    /// </summary>
    private string supportInformationHtml;
    /// <summary>
    /// The text exactly as collected. This, not the HTML, is what goes to the clipboard.
    /// </summary>
    private string msg;
    private bool didOkOrCancel = false;

    [CascadingParameter] BlazoredModalInstance BlazoredModal { get; set; } = default!;

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        // The collector runs synchronously here, so the text describes the state at the moment the
        // dialog opens.
        msg = new SupportInformationCollector(MainHost.Instance).GetText();
        // The same text is converted for display, while msg keeps the original for copying.
        supportInformationHtml = HtmlPlainTextHelper.PlainTextToHtml(msg);
    }

    private async Task HidePopupCancel()
    {
        didOkOrCancel = true;
        await this.BlazoredModal.SafeCancelAsync();
    }

    private async Task CopyToClipboard()
    {
        // Clipboard and Toast are not declared here and come from the base component.
        await this.Clipboard.WriteTextAsync(msg);
        Toast.ShowSuccess("Support-Informationen erfolgreich in Zwischenablage kopiert.");

        // The flag is set before closing so the Closed event and disposal that follow do not turn
        // this OK into a cancel.
        didOkOrCancel = true;
        // Ok(true) lets the caller tell a successful copy apart from a cancelled close.
        await BlazoredModal.CloseAsync(ModalResult.Ok(true));
    }

    private async Task OnPopupClosed()
    {
        if (!didOkOrCancel)
        {
            await HidePopupCancel();
        }
    }

    public async ValueTask DisposeAsync()
    {
        if (!didOkOrCancel)
        {
            await HidePopupCancel();
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<RalvenorDxPopup>(0);
        builder.AddComponentParameter(1, "AllowResize", true);
        builder.AddComponentParameter(2, "Visible", true);
        builder.AddComponentParameter(3, "ShowHeader", true);
        builder.AddComponentParameter(4, "ShowFooter", true);
        builder.AddComponentParameter(5, "ShowCloseButton", true);
        builder.AddComponentParameter(6, "MinWidth", "var(--zp-popup-min-width)");
        builder.AddComponentParameter(7, "MinHeight", "var(--zp-popup-min-height)");
        builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
        builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
        builder.AddComponentParameter(10, "Width", "var(--zp-popup-min-width)");
        builder.AddComponentParameter(11, "Height", "var(--zp-popup-max-height)");
        builder.AddComponentParameter(12, "AllowDrag", true);
        builder.AddComponentParameter(13, "Scrollable", true);
        builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
        builder.AddComponentParameter(15, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, new Func<Task>(OnPopupClosed)));

        builder.AddAttribute(16, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(context => headerBuilder =>
        {
            headerBuilder.AddMarkupContent(17, "Support-Informationen");
        }));

        builder.AddAttribute(18, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(context => bodyBuilder =>
        {
            bodyBuilder.OpenElement(19, "div");
            bodyBuilder.AddAttribute(20, "class", "h-100");
            // Null or empty HTML means the text is not ready yet, so the Loading component with
            // its message is shown instead.
            if (string.IsNullOrEmpty(supportInformationHtml))
            {
                bodyBuilder.OpenComponent<Loading>(21);
                bodyBuilder.AddComponentParameter(22, "AlternativeText", "Support-Informationen werden gesammelt…");
                bodyBuilder.CloseComponent();
            }
            else
            {
                bodyBuilder.OpenElement(23, "div");
                // Inserted as raw markup, so the output of PlainTextToHtml reaches the page
                // without further escaping.
                bodyBuilder.AddContent(24, new MarkupString(supportInformationHtml));
                bodyBuilder.CloseElement();
            }
            bodyBuilder.CloseElement();
        }));

        builder.AddAttribute(25, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(context => footerBuilder =>
        {
            footerBuilder.OpenElement(26, "button");
            footerBuilder.AddAttribute(27, "class", "btn btn-primary");
            // The copy button copies msg, shows a toast and closes the modal with OK.
            footerBuilder.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(CopyToClipboard)));
            footerBuilder.AddMarkupContent(29, "<i class=\"bi bi-clipboard\"></i>Kopieren");
            footerBuilder.CloseElement();
            footerBuilder.AddMarkupContent(30, " ");
            footerBuilder.OpenElement(31, "button");
            footerBuilder.AddAttribute(32, "class", "btn btn-primary");
            // The second button cancels the modal through the same path as the popup's Closed
            // event.
            footerBuilder.AddAttribute(33, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(HidePopupCancel)));
            footerBuilder.AddMarkupContent(34, "Schließen");
            footerBuilder.CloseElement();
        }));

        builder.CloseComponent();
    }
}

public static class SupportInformationComponentHelper
{
    public static async Task<ModalResult> ShowSupportInformationComponent(this IModalService modal)
    {
        return await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            // Custom layout, because the component draws its own popup. No parameters are passed,
            // since the component gathers its text itself.
            var options = new ModalOptions { UseCustomLayout = true};
            var parameters = new ModalParameters();
            var modalRef = modal.Show<SupportInformationComponent>(string.Empty, parameters, options);
            // Completes when the component closes: Ok(true) after copying, cancelled on any other
            // close.
            var result = await modalRef.Result;
            return result;
        });
    }
}
