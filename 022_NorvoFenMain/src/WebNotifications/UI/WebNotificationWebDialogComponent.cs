/*
 * Blazor modal that shows a web notification page in a frame, sized from the notification info,
 * after first probing the URL to see whether the page loads and allows framing. While it is alive,
 * it registers its URL with the bridge and listens to the bridge's close and license events. The
 * ways out are a bridge close, a license request, the popup closing and disposal, and the
 * HidePopupCancel and license-request paths check and set one flag so the modal is cancelled only
 * once. DisposeAsync undoes the registration and the subscriptions.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.App;
using NorvoFen.Main.Tools.Licensing;
using NorvoFen.Main.Tools.Splash;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using ZetaShortPaths;

namespace NorvoFen.Main.WebNotifications.UI;

public sealed partial class WebNotificationWebDialogComponent : RalvenorComponentBase, IAsyncDisposable
{
    [Parameter]
    public WebNotifyFormInformation Info { get; set; }

    [CascadingParameter]
    private BlazoredModalInstance BlazoredModal { get; set; }

    /// <summary>
    /// Handle from RegisterActiveUrl that keeps this URL's origin bound for the bridge; it is
    /// released in DisposeAsync.
    /// </summary>
    private IDisposable _bridgeRegistration;

    private string FrameUrl
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(Info.Url))
            {
                return Info.Url;
            }

            return null;
        }
    }

    private string PopupWidth
    {
        get { return resolveSize(Info.Width, Info.SizeInPercentage, "520px", "vw"); }
    }

    private string PopupHeight
    {
        get { return resolveSize(Info.Height, Info.SizeInPercentage, "520px", "vh"); }
    }

    private string MaxWidth
    {
        get
        {
            if (!Info.SizeInPercentage)
            {
                return "96vw";
            }

            return "96vw";
        }
    }

    private string MaxHeight
    {
        get
        {
            if (!Info.SizeInPercentage)
            {
                return "96vh";
            }

            return "96vh";
        }
    }

    /// <summary>
    /// Set by the first close path; later paths see it and do nothing, which prevents cancelling
    /// the modal twice.
    /// </summary>
    bool _didOkOrCancel;

    /// <summary>
    /// True while the URL probe in OnInitializedAsync is running.
    /// </summary>
    private bool isCheckingFrameUrl;

    /// <summary>
    /// Result of the probe; it stays false for an empty URL or a failed probe.
    /// </summary>
    private bool canShowFrameUrl;

    private bool CanOpenFrameUrlInBrowser
    {
        get
        {
            // A relative or empty FrameUrl yields false here.
            return Uri.TryCreate(FrameUrl, UriKind.Absolute, out _);
        }
    }

    protected override void OnInitialized()
    {
        base.OnInitialized();
        // Info.Url is passed even when blank; the bridge then returns a registration whose Dispose
        // does nothing.
        _bridgeRegistration = WebNotificationWebDialogBridge.RegisterActiveUrl(Info.Url);
        // These are static events, so the handlers must be removed in DisposeAsync; otherwise the
        // bridge keeps this component reachable and keeps calling it.
        WebNotificationWebDialogBridge.CloseRequested += OnBridgeCloseRequested;
        WebNotificationWebDialogBridge.LicenseDialogRequested += OnBridgeLicenseDialogRequested;
    }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();

        if (string.IsNullOrWhiteSpace(FrameUrl))
        {
            this.canShowFrameUrl = false;
            return;
        }

        this.isCheckingFrameUrl = true;

        // Awaiting here lets Blazor render once with isCheckingFrameUrl true before the probe
        // finishes.
        this.canShowFrameUrl = await canLoadFrameUrl(FrameUrl);

        this.isCheckingFrameUrl = false;
    }

    private void OpenFrameUrlInBrowser()
    {
        if (string.IsNullOrWhiteSpace(FrameUrl))
        {
            return;
        }

        if (Uri.TryCreate(FrameUrl, UriKind.Absolute, out var uri) &&
            (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(uri.AbsoluteUri)
            {
                UseShellExecute = true,
            });
        }
    }

    private void OnBridgeCloseRequested()
    {
        // Bridge events arrive from script calls, so the work is marshalled onto the component's
        // dispatcher.
        InvokeAsync(HidePopupCancel);
    }

    private void OnBridgeLicenseDialogRequested()
    {
        InvokeAsync(async () =>
        {
            if (_didOkOrCancel)
            {
                return;
            }

            _didOkOrCancel = true;
            // Passes true where HidePopupCancel passes nothing; the helper opens the license
            // dialog when the modal result's data reads as true.
            await this.BlazoredModal.SafeCancelAsync(true);
        });
    }

    private async Task HidePopupCancel()
    {
        if (_didOkOrCancel)
        {
            return;
        }

        _didOkOrCancel = true;
        await this.BlazoredModal.SafeCancelAsync();
    }

    /// <summary>
    /// Covers the popup closing itself; if another path has already closed it, nothing is left to
    /// do.
    /// </summary>
    private async Task OnPopupClosed()
    {
        if (!_didOkOrCancel)
        {
            await HidePopupCancel();
        }
    }

    public async ValueTask DisposeAsync()
    {
        WebNotificationWebDialogBridge.CloseRequested -= OnBridgeCloseRequested;
        WebNotificationWebDialogBridge.LicenseDialogRequested -= OnBridgeLicenseDialogRequested;
        _bridgeRegistration?.Dispose();
        _bridgeRegistration = null;

        // A disposal with no earlier close still cancels the modal, once.
        if (!_didOkOrCancel)
        {
            await HidePopupCancel();
        }
    }

    private static string resolveSize(
        int value,
        bool percentage,
        string fallback,
        string percentageUnit)
    {
        // Examples: 0 gives the 520px fallback; 300 without percentage gives 300px; 120 as a
        // percentage clamps to 96 and gives 96vw, and 5 gives 10vw.
        if (value <= 0)
        {
            return fallback;
        }

        if (!percentage)
        {
            return value + "px";
        }

        var percentageValue = Math.Clamp(value, 10, 96);
        return percentageValue + percentageUnit;
    }

    private static async Task<bool> canLoadFrameUrl(string url)
    {
        if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri))
        {
            return false;
        }

        // Absolute URLs with other schemes are accepted without a network probe.
        if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
        {
            return true;
        }

        try
        {
            // The 8-second token bounds the whole request; a timeout lands in the catch and hides
            // the frame.
            using var cts = new System.Threading.CancellationTokenSource(TimeSpan.FromSeconds(8));
            using HttpClient client = new HttpClient();

			// Only the headers are awaited (ResponseHeadersRead), because the decision needs the
			// framing headers and the status code, not the body.
			using var request = new HttpRequestMessage(HttpMethod.Get, uri);

			using HttpResponseMessage response = await client.SendAsync(
                request,
                HttpCompletionOption.ResponseHeadersRead,
                cts.Token);

            // Checked before the status code, so a successful response that forbids framing still
            // returns false.
            if (hasFrameBlockingHeaders(response))
            {
                $"WebNotification-URL '{response.RequestMessage?.RequestUri ?? uri}' darf nicht in einem IFrame angezeigt werden.".LogInfo();
                return false;
            }

            // A non-success status such as 404 also hides the frame.
            return response.IsSuccessStatusCode;
        }
        catch (Exception x)
        {
            x.LogWarn("WebNotification-URL '" + url + "' konnte vor dem Anzeigen nicht geladen werden.");
            return false;
        }
    }

    private static bool hasFrameBlockingHeaders(HttpResponseMessage response)
    {
        return hasBlockingXFrameOptions(response) || hasBlockingContentSecurityPolicy(response);
    }

    private static bool hasBlockingXFrameOptions(HttpResponseMessage response)
    {
        if (!response.Headers.TryGetValues("X-Frame-Options", out var values))
        {
            return false;
        }

        // A comma-separated value such as "DENY, SAMEORIGIN" is split and each token is checked;
        // any one of the three forms blocks embedding here.
        return values
            .SelectMany(value => value.Split(','))
            .Select(value => value.Trim())
            .Any(value =>
                value.EqualsNoCase("DENY") ||
                value.EqualsNoCase("SAMEORIGIN") ||
                value.StartsWithNoCase("ALLOW-FROM"));
    }

    private static bool hasBlockingContentSecurityPolicy(HttpResponseMessage response)
    {
        if (!response.Headers.TryGetValues("Content-Security-Policy", out var policies))
        {
            return false;
        }

        foreach (string policy in policies)
        {
            // Example: "frame-ancestors 'self' https:" is allowed by the https: source, while
            // "frame-ancestors 'self'" returns true; directives other than frame-ancestors are
            // skipped.
            foreach (string directive in policy.Split(';'))
            {
                string[] parts = directive
                    .Split([' ', '\t', '\r', '\n'], StringSplitOptions.RemoveEmptyEntries)
                    .Select(part => part.Trim())
                    .ToArray();

                if (parts.Length == 0 || !parts[0].EqualsNoCase("frame-ancestors"))
                {
                    continue;
                }

                bool allowsAnyParent = parts
                    .Skip(1)
                    .Any(part =>
                        part.Equals("*", StringComparison.Ordinal) ||
                        part.EqualsNoCase("http:") ||
                        part.EqualsNoCase("https:"));

                // A single frame-ancestors directive without a wildcard source blocks embedding,
                // even if another policy allows any parent.
                if (!allowsAnyParent)
                {
                    return true;
                }
            }
        }

        return false;
    }
}
