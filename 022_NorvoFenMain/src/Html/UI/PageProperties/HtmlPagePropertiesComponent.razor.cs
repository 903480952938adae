/*
 * Renders a modal popup that shows one URL read-only and lets the user either close it or open the
 * URL through the shell. Blazored.Modal hosts the popup and cascades the BlazoredModalInstance
 * that closes or cancels it; the URL arrives as the Url parameter. Four paths can end the dialog:
 * the two footer buttons, the popup's own Closed event and disposal. The didOkOrCancel flag, set
 * by either button, makes the Closed and disposal paths skip cancelling once a button has already
 * ended the modal.
 */
using System;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace NorvoFen.Main.Html.UI.PageProperties
{
    public sealed partial class HtmlPagePropertiesComponent : RalvenorComponentBase, IAsyncDisposable
    {
        /// <summary>
        /// Filled by name: the helper passes a parameter called "Url", so renaming this property
        /// breaks the hand-off. Render reads it both to fill the memo and to decide whether the
        /// open button is disabled.
        /// </summary>
        [Parameter]
        public string Url { get; set; }

        /// <summary>
        /// Supplied by Blazored.Modal to the component it shows; every close or cancel in this
        /// class goes through it.
        /// </summary>
        [CascadingParameter]
        BlazoredModalInstance BlazoredModal { get; set; }

        /// <summary>
        /// Set by both buttons before the modal is closed or cancelled, so OnPopupClosed and
        /// DisposeAsync do not cancel a modal that a button already ended.
        /// </summary>
        bool didOkOrCancel = false;

        async Task OpenUrl()
        {
            // The URL is copied to a local and the flag is set first. The modal is closed with an
            // Ok result, and only after that close has completed is the URL handed to the shell.
            var url = this.Url;
            didOkOrCancel = true;
            await BlazoredModal.CloseAsync(ModalResult.Ok());
            if (!string.IsNullOrWhiteSpace(url))
                MainHost.Instance.ShellExecute(url);
        }

        /// <summary>
        /// Sets the flag before cancelling, so a Closed event or a disposal that follows finds it
        /// set and does nothing more.
        /// </summary>
        async Task HidePopupCancel()
        {
            didOkOrCancel = true;
            await BlazoredModal.SafeCancelAsync();
        }

        /// <summary>
        /// Handles a close that did not come from a footer button, for example the header close
        /// button enabled in render. In that case the modal is cancelled here.
        /// </summary>
        async Task OnPopupClosed()
        {
            if (!didOkOrCancel)
            {
                await HidePopupCancel();
            }
        }

        /// <summary>
        /// Last fallback: if the component goes away before any button or Closed handler has ended
        /// the dialog, the modal is still cancelled.
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            if (!didOkOrCancel)
            {
                await HidePopupCancel();
            }
        }

        /// <summary>
        /// Builds a DevExpress popup that is visible at once, resizable and draggable, 520 by 260
        /// pixels with a 220 pixel minimum height and other limits taken from CSS variables.
        /// Outside clicks are ignored, so the dialog ends only through a button, the close button
        /// or disposal.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
#pragma warning disable 1998
            __builder.OpenComponent<NorvoFen.Main.UI.Base.RalvenorDxPopup>(0);
            __builder.AddComponentParameter(1, "AllowResize", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
            __builder.AddComponentParameter(2, "Visible", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
            __builder.AddComponentParameter(3, "ShowHeader", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
            __builder.AddComponentParameter(4, "ShowFooter", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
            __builder.AddComponentParameter(5, "ShowCloseButton", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
            __builder.AddComponentParameter(6, "MinWidth", "var(--zp-popup-min-width)");
            __builder.AddComponentParameter(7, "MinHeight", "220px");
            __builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
            __builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
            __builder.AddComponentParameter(10, "Width", "520px");
            __builder.AddComponentParameter(11, "Height", "260px");
            __builder.AddComponentParameter(12, "AllowDrag", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
            __builder.AddComponentParameter(13, "Scrollable", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(false));
            __builder.AddComponentParameter(14, "CloseOnOutsideClick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(false));
            __builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-form");
            // Routes the popup's Closed event to OnPopupClosed. This is how a close that bypasses
            // the footer buttons still cancels the modal.
            __builder.AddComponentParameter(16, "Closed", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<DevExpress.Blazor.PopupClosedEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<DevExpress.Blazor.PopupClosedEventArgs>(this, new System.Func<System.Threading.Tasks.Task>(OnPopupClosed))));
            __builder.AddAttribute(17, "HeaderContentTemplate", new RenderFragment<DevExpress.Blazor.IPopupElementInfo>((context) => (__builder2) =>
            {
                __builder2.AddMarkupContent(18, "\r\n\t\tURL\r\n\t");
            }
            ));
            __builder.AddAttribute(19, "BodyContentTemplate", new RenderFragment<DevExpress.Blazor.IPopupElementInfo>((context) => (__builder2) =>
            {
                __builder2.OpenElement(20, "div");
                __builder2.AddAttribute(21, "class", "h-100");
                __builder2.OpenComponent<DevExpress.Blazor.DxMemo>(22);
                // The URL is shown in a read-only, non-resizable memo that fills the whole body.
                __builder2.AddComponentParameter(23, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Url));
                __builder2.AddComponentParameter(24, "ReadOnly", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
                __builder2.AddComponentParameter(25, "CssClass", "w-100 h-100");
                __builder2.AddComponentParameter(26, "ResizeMode", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<DevExpress.Blazor.MemoResizeMode>(DevExpress.Blazor.MemoResizeMode.Disabled));
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }
            ));
            __builder.AddAttribute(27, "FooterContentTemplate", new RenderFragment<DevExpress.Blazor.IPopupElementInfo>((context) => (__builder2) =>
            {
                __builder2.OpenElement(28, "button");
                __builder2.AddAttribute(29, "type", "button");
                __builder2.AddAttribute(30, "class", "btn btn-secondary");
                __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(31, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (System.Func<System.Threading.Tasks.Task>)(
async () =>
{
    // Close button: cancels the modal without opening anything.
    await HidePopupCancel();
}
)));
                __builder2.AddMarkupContent(32, "Schließen");
                __builder2.CloseElement();
                __builder2.AddMarkupContent(33, "\r\n\t\t");
                __builder2.OpenElement(34, "button");
                __builder2.AddAttribute(35, "type", "button");
                __builder2.AddAttribute(36, "class", "btn btn-primary");
                // Disabled for a blank or whitespace URL, the same test OpenUrl makes before
                // calling ShellExecute. The helper turns a null URL into an empty string, so a
                // null also ends up here.
                __builder2.AddAttribute(37, "disabled", string.IsNullOrWhiteSpace(Url));
                __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(38, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (System.Func<System.Threading.Tasks.Task>)(
async () =>
{
    await OpenUrl();
}
)));
                __builder2.AddMarkupContent(39, "URL öffnen");
                __builder2.CloseElement();
            }
            ));
            __builder.CloseComponent();
#pragma warning restore 1998
        }
    }
}
