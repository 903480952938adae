/*
 * Coordinates navigation and script calls between the host and a WebView2 page, holding work back
 * until the browser can take it. Connect must run before WebView2 initialization completes. On
 * success it exposes a script-callable object, hooks DOMContentLoaded, marks the browser
 * initialized and performs any pending navigation. Each DOMContentLoaded sets DidLoad and replays
 * queued script calls in their original order. A script call runs only when the browser is
 * initialized, a load has finished, and the page is not about:blank; otherwise it is appended to
 * the queue.
 */
using System.Text;

using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

using Newtonsoft.Json;

using Zeta.VoyagerLibrary.Core.WinForms.Common;

using ZetaAsync;

using NorvoFen.CommonInterfaces;
using NorvoFen.Main.MainMaui.Components.Preview.InlineEditing;
using NorvoFen.Main.WebAccess;

namespace NorvoFen.Main.MainMaui.MainWindow.WebViewScriptCommunication;

public sealed class WebView2Connector
{
    /// <summary>
    /// Wrapped in a WebViewGetSetScriptCommunicator when the browser initializes, and reached by
    /// page scripts through that wrapper.
    /// </summary>
    private readonly MauiInternalPreviewGetSetScriptCommunicator _communicator;
    private readonly WebView2 _browser;

    /// <summary>
    /// Consumed once by checkHandlePreInitText, which clears it before navigating.
    /// </summary>
    private string? _preInitNavigateTo;
    /// <summary>
    /// Swapped for a new list before replay, so any call queued again during replay goes into the
    /// new list instead of the one being iterated.
    /// </summary>
    private List<Tuple<string, object[]>> _preInitMethodCalls;
    /// <summary>
    /// Set only in the successful-initialization handler. It decides between Navigate and assigning
    /// Source, and gates every script call.
    /// </summary>
    private bool _isBrowserInitialized;

    // A counter to see how often the "DOMContentLoaded" event is fired.
    private int _domContentLoadedCount = 0;

    // Will be set to `true` when about:blank is navigated to, so that the next DOM content loaded event must be ignored.
    private bool _aboutBlankPending = false;

    /// <summary>
    /// Only stores references; no events are hooked until Connect is called.
    /// </summary>
    public WebView2Connector(MauiInternalPreviewGetSetScriptCommunicator communicator, WebView2 browser)
    {
        _communicator = communicator;
        _browser = browser;

        _preInitMethodCalls = [];
    }

    // -----

    public void Connect()
    {
        // With a null browser nothing is subscribed. Each call adds another handler, which would
        // register the host object and the DOMContentLoaded hook again.
        _browser?.CoreWebView2InitializationCompleted +=
            (_, args) =>
            {
                // If initialization fails, the flag stays false and every script call keeps
                // queueing.
                if (args.IsSuccess)
                {
                    var communicator = new WebViewGetSetScriptCommunicator(_communicator);

                    // Page scripts reach DispatchMessageScriptCall under this name.
                    _browser.CoreWebView2.AddHostObjectToScript(
                        "norvoFenCallerAsync",
                        communicator);

                    _browser.CoreWebView2.DOMContentLoaded += OnDomContentLoaded;

                    _isBrowserInitialized = true;

                    // Navigate is usable only from this point on, so any URL remembered earlier is
                    // loaded now.
                    checkHandlePreInitText();
                }
            };
    }

    private void OnDomContentLoaded(object? sender, CoreWebView2DOMContentLoadedEventArgs args)
    {
        // The count feeds only the log line below.
        _domContentLoadedCount++;

        LogAndTraceHelper.LogInfo("[CEF] Loading state changed #" + _domContentLoadedCount + ". " +
            "Navigation ID: „" + args.NavigationId + "“, " +
            "current URL: '" + _browser?.Source + "', " +
            "_aboutBlankPending = " +  _aboutBlankPending + ".");

        // The flag clears only when a load finishes with the source actually at about:blank. Even
        // then, canInvokeScriptRightNow stays false while that page is shown, because it also
        // checks the source.
        if (_aboutBlankPending)
        {
            if (_browser != null && _browser.Source.ToString() == "about:blank")
            {
                _aboutBlankPending = false;
            }
        }

        // Set on every load, including about:blank; the replay below is still gated by the source
        // check.
        DidLoad = true;

        checkHandlePreInitSafeInvokeScripts();
    }

    // -----

    private void checkHandlePreInitText()
    {
        // An empty string is treated the same as no pending URL.
        if (_isBrowserInitialized && !string.IsNullOrEmpty(_preInitNavigateTo))
        {
            var url = _preInitNavigateTo;
            _preInitNavigateTo = null;

            doLoad(url);
        }
    }

    private void checkHandlePreInitSafeInvokeScripts()
    {
        if (canInvokeScriptRightNow() && _preInitMethodCalls.Any())
        {
            var collected = _preInitMethodCalls;
            _preInitMethodCalls = [];

            foreach (var item in collected)
            {
                // Replays go through SafeInvokeScript, so they are logged again and marshalled if
                // on a background thread. Calls queued by SafeInvokeScriptAsync are therefore
                // replayed without anyone awaiting them.
                SafeInvokeScript(item.Item1, item.Item2);
            }
        }
    }

    // -----

    public bool DidLoad { get; private set; }

    /// <summary>
    /// Set only by NotifyDomReady and reset on each post-initialization navigation; script gating
    /// does not consult it.
    /// </summary>
    public bool IsDomReady { get; private set; }

    // -----

    private void doLoad(string url)
    {
        LogAndTraceHelper.LogInfo("Do load of URL '" + url + "'.");

        // Recomputed on every load, so navigating to any other URL clears a pending about:blank.
        _aboutBlankPending = url == "about:blank";

        if (_aboutBlankPending)
        {
            LogAndTraceHelper.LogInfo("About to load 'about:blank' (_aboutBlankPending = true).");
        }

        // After initialization, both readiness flags are reset before Navigate, so script calls
        // queue until the next DOMContentLoaded. Before initialization, Source is assigned
        // instead, which WebView2 accepts before its core exists.
        if (_isBrowserInitialized)
        {
            IsDomReady = false;
            DidLoad = false;
            _browser?.CoreWebView2?.Navigate(url);
            _preInitNavigateTo = null;
        }
        else
        {
            if (_browser != null)
            {
                _browser.Source = new Uri(url ?? string.Empty);
            }
        }
    }

    /// <summary>
    /// Fire-and-forget: when the browser is ready it starts the script and returns without waiting
    /// for it; otherwise the call is queued for the next completed load.
    /// </summary>
    public void SafeInvokeScript(string methodName, params object[] parameters)
    {
        if (canInvokeScriptRightNow())
        {
            var sb = new StringBuilder();
            sb.AppendLine("[SIS] -----");
            sb.AppendLine($"[SIS] Safe invoking browser script method '{methodName}' with " +
                "parameters:");
            sb.AppendLine(!parameters.Any() ? "[SIS] (null)" : "[SIS] " +
                JsonConvert.SerializeObject(parameters, Formatting.Indented));
            sb.AppendLine("[SIS] -----");
            LogAndTraceHelper.LogInfo(sb.ToString());

            if (_browser != null)
            {
                // Background threads hand the work to the UI thread without blocking; any other
                // thread starts the script directly.
                if (Thread.CurrentThread.IsBackground)
                {
                    _browser.InvokeNonBlockingOnUiThread(() =>
                    {
                        // If on background thread, push, i.e. do not wait for JS (another thread) here, else deadlock!
                        AsyncHelper.RunSyncFireAndForgetSimple(() =>
                            WebView2Helper.ExecuteScriptFunctionAsync(
                                _browser,
                                methodName,
                                parameters));
                    });
                }
                else
                {
                    AsyncHelper.RunSyncFireAndForgetSimple(() =>
                        WebView2Helper.ExecuteScriptFunctionAsync(
                            _browser,
                            methodName,
                            parameters));
                }
            }
        }
        else
        {
            // The original argument array is queued as is and replayed in arrival order.
            _preInitMethodCalls.Add(new(methodName, parameters));

            var sb = new StringBuilder();
            sb.AppendLine("[SIS] -----");
            sb.AppendLine($"[SIS] NOT safe invoking browser script method, because browser " +
                "not yet initialized or cannot execute. Collecting for later. Script method '" +
                methodName + "' with parameters:");
            sb.AppendLine(!parameters.Any() ? "[SIS] (null)" : "[SIS] " +
                JsonConvert.SerializeObject(parameters, Formatting.Indented));
            sb.AppendLine("[SIS] -----");
            LogAndTraceHelper.LogInfo(sb.ToString());
        }
    }

    /// <summary>
    /// When the browser is ready, this awaits the script's completion. When it is not, the call is
    /// queued and the task completes immediately, so finishing the await does not mean the script
    /// ran. Both thread branches await the same call.
    /// </summary>
    public async Task SafeInvokeScriptAsync(string methodName, params object[] parameters)
    {
        if (canInvokeScriptRightNow())
        {
            var sb = new StringBuilder();
            sb.AppendLine("[SIS] -----");
            sb.AppendLine($"[SIS] Safe invoking browser script method '{methodName}' with " +
                "parameters:");
            sb.AppendLine(!parameters.Any() ? "[SIS] (null)" : "[SIS] " +
                JsonConvert.SerializeObject(parameters, Formatting.Indented));
            sb.AppendLine("[SIS] -----");
            LogAndTraceHelper.LogInfo(sb.ToString());

            if (_browser != null)
            {
                if (Thread.CurrentThread.IsBackground)
                {
                    await WebView2Helper.ExecuteScriptFunctionAsync(
                        _browser,
                        methodName,
                        parameters);
                }
                else
                {
                    await WebView2Helper.ExecuteScriptFunctionAsync(
                        _browser,
                        methodName,
                        parameters);
                }
            }
        }
        else
        {
            _preInitMethodCalls.Add(new(methodName, parameters));

            var sb = new StringBuilder();
            sb.AppendLine("[SIS] -----");
            sb.AppendLine($"[SIS] NOT safe invoking browser script method, because browser " +
                "not yet initialized or cannot execute. Collecting for later. Script method '" +
                methodName + "' with parameters:");
            sb.AppendLine(!parameters.Any() ? "[SIS] (null)" : "[SIS] " +
                JsonConvert.SerializeObject(parameters, Formatting.Indented));
            sb.AppendLine("[SIS] -----");
            LogAndTraceHelper.LogInfo(sb.ToString());
        }
    }

    private bool canInvokeScriptRightNow()
    {
        // All conditions must hold. For example, right after a post-initialization load begins,
        // DidLoad is false, so calls queue until DOMContentLoaded fires.
        return _isBrowserInitialized &&
               !_aboutBlankPending &&
               _browser != null &&
               _browser.Source.ToString() != "about:blank" &&
               DidLoad;
    }

    // -----

    public void NotifyDomReady()
    {
        // Called from outside; the flag is reset to false on the next post-initialization
        // navigation.
        IsDomReady = true;
    }
}
