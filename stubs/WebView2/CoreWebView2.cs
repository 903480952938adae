// Stand-in for WebView2's CoreWebView2 (Microsoft.Web.WebView2.Core): Navigate checks that the
// address answers and raises NavigationCompleted on the caller's thread; CapturePreviewAsync has
// Debian's headless Chromium load the page and take the picture; where the address did not answer,
// the picture is of the error page the browser control shows then. Scripts are not run: the
// headless browser keeps no page open between calls (its screenshots draw no scrollbars).

using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Microsoft.Web.WebView2.Core;

public sealed class CoreWebView2NavigationCompletedEventArgs : EventArgs
{
    internal CoreWebView2NavigationCompletedEventArgs(bool isSuccess, CoreWebView2WebErrorStatus webErrorStatus)
    {
        IsSuccess = isSuccess;
        WebErrorStatus = webErrorStatus;
    }

    public bool IsSuccess { get; }

    public CoreWebView2WebErrorStatus WebErrorStatus { get; }
}

public sealed class CoreWebView2
{
    private const int NavigationTimeoutMilliseconds = 30000;
    private const int CaptureTimeoutMilliseconds = 60000;

    private readonly CoreWebView2Environment _environment;
    private Process _browser;
    private CoreWebView2WebErrorStatus? _navigationError;

    internal CoreWebView2(CoreWebView2Environment environment)
    {
        _environment = environment;
    }

    internal CoreWebView2Controller Controller { get; set; }

    public string Source { get; private set; } = "about:blank";

    public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

    public void Navigate(string uri)
    {
        if (!Uri.TryCreate(uri, UriKind.Absolute, out var address))
            throw new ArgumentException("Value does not fall within the expected range.", nameof(uri));

        Source = address.AbsoluteUri;
        var context = SynchronizationContext.Current;
        Task.Run(() =>
        {
            var status = probe(address);
            _navigationError = status;
            var args = new CoreWebView2NavigationCompletedEventArgs(status == null, status ?? CoreWebView2WebErrorStatus.Unknown);
            if (context != null)
                context.Post(_ => NavigationCompleted?.Invoke(this, args), null);
            else
                NavigationCompleted?.Invoke(this, args);
        });
    }

    /// <summary>
    /// Null when the page loaded, otherwise the reason it did not.
    /// </summary>
    private static CoreWebView2WebErrorStatus? probe(Uri address)
    {
        if (address.IsFile)
            return File.Exists(address.LocalPath) ? null : CoreWebView2WebErrorStatus.Unknown;
        if (address.Scheme != Uri.UriSchemeHttp && address.Scheme != Uri.UriSchemeHttps)
            return null;

        try
        {
            var request = (HttpWebRequest)WebRequest.Create(address);
            request.Timeout = NavigationTimeoutMilliseconds;
            using var response = (HttpWebResponse)request.GetResponse();
            return null;
        }
        catch (WebException exception)
        {
            return exception.Status switch
            {
                WebExceptionStatus.ConnectFailure => CoreWebView2WebErrorStatus.CannotConnect,
                WebExceptionStatus.NameResolutionFailure => CoreWebView2WebErrorStatus.HostNameNotResolved,
                WebExceptionStatus.Timeout => CoreWebView2WebErrorStatus.Timeout,
                WebExceptionStatus.ConnectionClosed => CoreWebView2WebErrorStatus.ConnectionAborted,
                WebExceptionStatus.ReceiveFailure => CoreWebView2WebErrorStatus.ConnectionReset,
                WebExceptionStatus.TrustFailure => CoreWebView2WebErrorStatus.CertificateIsInvalid,
                WebExceptionStatus.ServerProtocolViolation => CoreWebView2WebErrorStatus.ErrorHttpInvalidServerResponse,
                _ => CoreWebView2WebErrorStatus.Unknown
            };
        }
    }

    public Task<string> ExecuteScriptAsync(string javaScript)
    {
        // The result of a script whose value is undefined.
        return Task.FromResult("null");
    }

    public async Task CapturePreviewAsync(CoreWebView2CapturePreviewImageFormat imageFormat, Stream imageStream)
    {
        if (imageFormat != CoreWebView2CapturePreviewImageFormat.Png)
            throw new NotSupportedException("Only PNG captures are made by this stand-in.");

        var bounds = Controller?.Bounds ?? default;
        var folder = Path.Combine(Path.GetTempPath(), "webview2-" + Guid.NewGuid().ToString("N"));
        var profileFolder = Path.Combine(folder, "profile");
        var pngPath = Path.Combine(folder, "capture.png");
        Directory.CreateDirectory(profileFolder);
        try
        {
            var failure = await capture(Source, profileFolder, pngPath, bounds);
            if (failure != null && _navigationError is { } navigationError)
            {
                // Where the address did not answer, the browser control shows its error page.
                var errorPagePath = Path.Combine(folder, "error.html");
                File.WriteAllText(errorPagePath,
                    "<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>Error</title></head>" +
                    "<body style=\"font-family:sans-serif;margin:48px;color:#333\"><h1>This page can't be reached</h1>" +
                    $"<p>{WebUtility.HtmlEncode(Source)}</p><p>{navigationError}</p></body></html>");
                failure = await capture(new Uri(errorPagePath).AbsoluteUri, profileFolder, pngPath, bounds);
            }
            if (failure != null)
                throw new InvalidOperationException(failure);

            using var file = File.OpenRead(pngPath);
            await file.CopyToAsync(imageStream);
        }
        finally
        {
            try
            {
                Directory.Delete(folder, true);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }

    /// <summary>
    /// Has the browser write the picture of the address; null when it did, otherwise why not.
    /// </summary>
    private async Task<string> capture(string address, string profileFolder, string pngPath, System.Drawing.Rectangle bounds)
    {
        var startInfo = new ProcessStartInfo
        {
            FileName = _environment.BrowserExecutablePath,
            Arguments = "--headless --no-sandbox --disable-gpu --disable-quic --no-first-run " +
                        "--disable-background-networking --disable-component-update --disable-sync " +
                        $"--user-data-dir=\"{profileFolder}\" --screenshot=\"{pngPath}\" " +
                        $"--window-size={Math.Max(1, bounds.Width)},{Math.Max(1, bounds.Height)} \"{address}\"",
            UseShellExecute = false,
            CreateNoWindow = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true
        };

        using var browser = new Process { StartInfo = startInfo };
        _browser = browser;
        browser.Start();
        var output = browser.StandardOutput.ReadToEndAsync();
        var error = browser.StandardError.ReadToEndAsync();
        var exited = await Task.Run(() => browser.WaitForExit(CaptureTimeoutMilliseconds));
        _browser = null;
        if (!exited)
        {
            browser.Kill();
            throw new TimeoutException($"The browser took longer than {CaptureTimeoutMilliseconds} ms for '{address}'.");
        }
        return File.Exists(pngPath)
            ? null
            : $"The browser wrote no capture for '{address}' (exit code {browser.ExitCode}): {await error}{await output}";
    }

    internal void Close()
    {
        var browser = _browser;
        _browser = null;
        try
        {
            if (browser is { HasExited: false })
                browser.Kill();
        }
        catch (InvalidOperationException)
        {
        }
    }
}
