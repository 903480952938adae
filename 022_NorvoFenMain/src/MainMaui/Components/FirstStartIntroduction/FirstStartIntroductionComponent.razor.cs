/*
 * Shows a web-hosted introduction page in an iframe inside a draggable popup hosted as a Blazored
 * modal, and lets that page send commands back to the app. The render emits a script defining a
 * message listener. After the first render the component registers itself with that listener
 * through JS interop, passing the origin of the page URL. Only window messages from that origin
 * with the expected action reach JsMessageReceived, where they close the popup, set the title,
 * open a URL, log or resize. didOkOrCancel stops close and disposal from cancelling again.
 */
using System;
using System.Threading.Tasks;
using Blazored.Modal;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeApp.AppHost;
using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.FirstStartIntroduction
{
    public sealed class FirstStartIntroductionComponent : RalvenorComponentBase, IAsyncDisposable
    {
        /// <summary>
        /// Rendered as raw markup ahead of the popup so the function exists when OnAfterRenderAsync
        /// calls it. With a null expectedOrigin the listener falls back to the host page's own
        /// origin and drops messages from any other origin.
        /// </summary>
        private const string ScriptMarkup =
            "<script>\n" +
            "\t// Diese Funktion wird in Blazor registriert und hört auf Nachrichten vom IFRAME\n" +
            "\tfunction registerCallFirstStartIntroductionMethod(dotNetHelper, expectedOrigin) {\n" +
            "\t\tconst allowedOrigin = expectedOrigin || window.location.origin;\n" +
            "\t\twindow.addEventListener('message', function (event) {\n" +
            "\t\t\tif (event.origin !== allowedOrigin) {\n" +
            "\t\t\t\treturn;\n" +
            "\t\t\t}\n" +
            "\t\t\tif (event.data.action === \"notifyHostFromFirstStartIntroductionForm\") {\n" +
            "\t\t\t\tconst message = event.data.message;\n" +
            "\t\t\t\tconst data = event.data.data;\n" +
            "\t\t\t\tdotNetHelper.invokeMethodAsync('JsMessageReceived', message, data);\n" +
            "\t\t\t}\n" +
            "\t\t});\n" +
            "\t}\n" +
            "</script>\n\n";

        [CascadingParameter]
        private BlazoredModalInstance BlazoredModal { get; set; }
        private bool didOkOrCancel;
        [Inject] private MainFormContext Context { get; set; }
        private string url;
        string title = "Einführung";
        string width = "710px";
        string height = "700px";

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            url = FirstStartIntroductionComponentHelper.GetUrl();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);
            // Registers only on the first render, because each call would add another listener in
            // the page and every message would then be forwarded once per listener.
            if (firstRender)
            {
                await JSRuntime.InvokeVoidAsync("registerCallFirstStartIntroductionMethod", DotNetObjectReference.Create(this), GetUrlOrigin(url));
            }
        }

        /// <summary>
        /// Reduces an absolute http or https URL to scheme, host and port, the form the browser
        /// puts in event.origin, and drops path and query. Null, relative or other-scheme input
        /// yields null, and the script then uses the page's own origin.
        /// </summary>
        private static string GetUrlOrigin(string value)
        {
            return Uri.TryCreate(value, UriKind.Absolute, out var uri) &&
                   (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                ? uri.GetLeftPart(UriPartial.Authority)
                : null;
        }

        /// <summary>
        /// Sequence numbers are fixed literals, as the render tree diff expects, so keep them
        /// unique and increasing when adding parameters. The popup is always visible, has a fixed
        /// size, ignores outside clicks and reports closing to OnPopupClosed.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, ScriptMarkup);
            builder.OpenComponent<RalvenorDxPopup>(1);
            builder.AddComponentParameter(2, "AllowResize", false);
            builder.AddComponentParameter(3, "Visible", true);
            builder.AddComponentParameter(4, "ShowHeader", true);
            builder.AddComponentParameter(5, "ShowFooter", false);
            builder.AddComponentParameter(6, "ShowCloseButton", true);
            builder.AddComponentParameter(7, "Width", "700px");
            builder.AddComponentParameter(8, "Height", "685px");
            builder.AddComponentParameter(9, "AllowDrag", true);
            builder.AddComponentParameter(10, "Scrollable", false);
            builder.AddComponentParameter(11, "CloseOnOutsideClick", false);
            builder.AddComponentParameter(12, "BodyCssClass", "zp-popup-body");
            builder.AddComponentParameter(13, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
            builder.AddAttribute(14, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(context => header =>
            {
                header.AddContent(15, title);
            }));
            builder.AddAttribute(16, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(context => body =>
            {
                body.OpenElement(17, "iframe");
                body.AddAttribute(18, "src", url);
                body.AddAttribute(19, "style", "width: 100%; height: 100%; border: none;");
                body.CloseElement();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Shape of a ResizeWindow payload, for example {"Width":"800px","Height":"600px"}.
        /// </summary>
        private sealed class WindowSize
        {
            public string Width { get; set; }
            public string Height { get; set; }
        }

        /// <summary>
        /// Message names are compared ignoring case. Updates go through
        /// InvokeAsync(StateHasChanged) so the rerender is dispatched to the component's context.
        /// </summary>
        [JSInvokable("JsMessageReceived")]
        public void JsMessageReceived(string message, string data)
        {
            if (message.EqualsNoCase("Close"))
            {
                // The cancel task is not awaited, so the method returns at once while the cancel
                // runs.
                HidePopupCancel();
                return;
            }
            if (message.EqualsNoCase("SetTitle"))
            {
                title = data ?? "Einführung";
                InvokeAsync(StateHasChanged);
            }
            else if (message.EqualsNoCase("OpenUrl"))
            {
                MainHost.Instance.ShellExecute(data);
            }
            else if (message.EqualsNoCase("Log"))
            {
                LogAndTraceHelper.LogInfo("[FirstStartIntroductionForm] [Log] " + data);
            }
            else if (message.EqualsNoCase("ResizeWindow"))
            {
                // JSON text null gives null and leaves the size unchanged, while malformed JSON
                // throws out of this method.
                var x = JsonConvert.DeserializeObject<WindowSize>(data);
                if (x != null)
                {
                    width = x.Width;
                    height = x.Height;
                    InvokeAsync(StateHasChanged);
                }
            }
            else
            {
                LogAndTraceHelper.LogWarn($"[FirstStartIntroductionComponent] Unknown message '{message}' received from JavaScript with data '{data}'.");
            }
        }

        /// <summary>
        /// The flag is set before the cancel is awaited. A Closed event or disposal triggered by
        /// the cancel itself therefore finds it set and does not cancel again.
        /// </summary>
        private async Task HidePopupCancel()
        {

            didOkOrCancel = true;
            await BlazoredModal.SafeCancelAsync();
        }

        private async Task OnPopupClosed()
        {
            if (!didOkOrCancel)
                await HidePopupCancel();
        }

        /// <summary>
        /// Cancels the modal if nothing has done so yet, which covers teardown without a close.
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            if (!didOkOrCancel)
                await HidePopupCancel();
        }



    }
}
