/*
 * Hosts the Blazor WebView of the main form and sets up its WebView2 core once that core has
 * finished initializing. Connect stores the form, builds the script-call dispatcher and subscribes
 * to the initialization event. On success it creates the connector, turns off autofill, password
 * saving and zoom, and hooks the navigation, frame, DOM, error and context-menu events. It also
 * routes key presses to the shortcut helper. A navigation start outside the app:, chrome-devtools:
 * and chrome-extension: schemes posts a page-tree sync message through the idle queue while the
 * control is visible. Script calls made before the page can run scripts are kept in a list and
 * replayed in order after a DOMContentLoaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using Zeta.VoyagerLibrary.Core.Logging;
using Microsoft.AspNetCore.Components.WebView.WindowsForms;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Html.WebView2;
using NorvoFen.Main.MainMaui.Components.Preview.InlineEditing;
using NorvoFen.Main.MainMaui.MainWindow.BusinessLogic;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.MainMaui.MainWindow.WebView.ContextMenuManagement;
using NorvoFen.Main.MainMaui.MainWindow.WebView.ShortcutManagement;
using NorvoFen.Main.MainMaui.MainWindow.WebViewScriptCommunication;
using NorvoFen.Main.WebAccess;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using ZetaAsync;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.Main.MainMaui.MainWindow.WebViewScriptCommunication.Models;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using System.Windows.Forms;

namespace NorvoFen.Main.MainMaui.MainWindow.WebView
{
    public sealed class MauiBlazorWebView : BlazorWebView
    {
        private MauiMainForm _mainForm;
        /// <summary>
        /// Created only in the successful initialization handler, so it stays null if WebView2
        /// fails to start; NotifyDomReady uses a null-conditional call for that reason.
        /// </summary>
        private WebView2Connector _connector;
        /// <summary>
        /// Null until Connect runs; OnNonVisualCommunicationWebApiCall returns null while it is
        /// unset.
        /// </summary>
        private MauiInternalPreviewGetSetScriptCommunicator _apiCallDispatcher;

        /// <summary>
        /// Counts top-level DOMContentLoaded events and is only used to number the log lines, e.g.
        /// the third load logs #3.
        /// </summary>
        private int _domContentLoadedCount;

        /// <summary>
        /// Deferred script calls, each a function name with its arguments, in the order they were
        /// requested. The flush swaps in a new list instead of clearing this one.
        /// </summary>
        private List<System.Tuple<string/*method name*/, object[]>> _preInitMethodCalls = new();

        public MauiMainForm MainForm
        {
            get { return _mainForm; }
        }

        public void Connect(MauiMainForm mainForm)
        {
            _mainForm = mainForm;

            // The modal service is looked up from the control's Services provider; if it is not
            // registered, GetService returns null and that null is passed on to the dispatcher.
            _apiCallDispatcher = new MauiInternalPreviewGetSetScriptCommunicator(_mainForm, (Blazored.Modal.Services.IModalService)Services.GetService(typeof(Blazored.Modal.Services.IModalService)), this.WebView);
            // Lets web API calls that arrive through the form's communication channel reach the
            // same dispatcher that the connector is given.
            _mainForm.Context.Communication.CheckBindNonVisualCommunicationWebApiCall(OnNonVisualCommunicationWebApiCall);

            WebView.CoreWebView2InitializationCompleted += (_, a) =>
            {
                // On failure nothing below is wired, so _isBrowserInitialized stays false and
                // every later script call is only queued.
                if (a.IsSuccess)
                {
                    // The connector needs the live core, so it can only be built here, after
                    // initialization has succeeded.
                    _connector = new WebView2Connector(_apiCallDispatcher, WebView);
                    _connector.Connect();

                    WebView.CoreWebView2.Settings.IsGeneralAutofillEnabled = false;
                    WebView.CoreWebView2.Settings.IsPasswordAutosaveEnabled = false;
                    WebView.CoreWebView2.Settings.IsZoomControlEnabled = false;
                    WebView.CoreWebView2.Settings.IsPinchZoomEnabled = false;
                    WebView.CoreWebView2.Settings.AreDevToolsEnabled = DevToolsUIController.IsF12DevToolsEnabledIntelli;

                    WebView.CoreWebView2.DOMContentLoaded += OnDomContentLoaded;
                    WebView.CoreWebView2.NavigationStarting += OnNavigationStarting;
                    WebView.CoreWebView2.FrameCreated += OnFrameCreated;
                    WebView.CoreWebView2.ProcessFailed += OnLoadError;
                    WebView.CoreWebView2.ContentLoading += OnContentLoading;
                    WebView.CoreWebView2.ServerCertificateErrorDetected += OnServerCertificateErrorDetected;
                    WebView.CoreWebView2.ContextMenuRequested += (sender, args) =>
                        new BrowserContextMenuHandler(this, true).OnBeforeContextMenu((CoreWebView2)sender, args);

                    // Sets the first of the flags that canInvokeScriptRightNow requires; queued
                    // calls still wait for a DOMContentLoaded.
                    OnIsBrowserInitializedChanged();

                    // ModifierKeys is read at the time of each key press, so the helper sees the
                    // Shift, Control and Alt state of that press.
                    WebView.KeyDown += (_, args) =>
                        WebView2KeyboardHelper.CheckHandleKeyDown(args, ModifierKeys, WebView.CoreWebView2);

                    // A persisted setting, converted to bool, opens the developer tools right
                    // after startup.
                    if (ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue("alwaysOpenMauiDevTools")))
                        DevToolsUIController.ShowDeveloperTools(WebView);
                }
            };
        }

        private void OnServerCertificateErrorDetected(object sender, CoreWebView2ServerCertificateErrorDetectedEventArgs e)
        {
            LogAndTraceHelper.LogInfo($"[CEF] Server certificate error detected: „{e.RequestUri}“, error code: „{e.ErrorStatus}“.");
        }

        private void OnContentLoading(object sender, CoreWebView2ContentLoadingEventArgs e)
        {
            LogAndTraceHelper.LogInfo($"[CEF] Content loading state changed. Navigation ID: „{e.NavigationId}“, " +
                $"current URL: '{this.WebView.Source}', is error page: '{e.IsErrorPage}'.");
        }

        /// <summary>
        /// Logs the message and awaits the dispatcher's result; returns null if Connect has not run
        /// yet.
        /// </summary>
        private async Task<object> OnNonVisualCommunicationWebApiCall(string message, object data)
        {
            LogAndTraceHelper.LogInfo("Received OnNonVisualCommunicationWebApiCall from Web API controller: '" + message + "'.");
            return _apiCallDispatcher is null ? null : await _apiCallDispatcher.DispatchScriptCall(message, data);
        }

        /// <summary>
        /// Before initialization has succeeded there is no connector, so only the flag is set and
        /// nothing is forwarded.
        /// </summary>
        public void NotifyDomReady()
        {
            _isDomReady = true;
            _connector?.NotifyDomReady();
        }

        /// <summary>
        /// Every top-level load sets _didLoad, the last condition of canInvokeScriptRightNow, and
        /// then replays the queued script calls.
        /// </summary>
        private void OnDomContentLoaded(object sender, CoreWebView2DOMContentLoadedEventArgs args)
        {
            _domContentLoadedCount++;

            LogAndTraceHelper.LogInfo($"[CEF] Loading state changed #{_domContentLoadedCount}. Navigation ID: „{args.NavigationId}“, " +
                $"current URL: '{this.WebView.Source}'.");

            _didLoad = true;
            checkHandlePreInitSafeInvokeScripts();
        }

        private void OnLoadError(object sender, CoreWebView2ProcessFailedEventArgs args)
        {
            LogAndTraceHelper.LogWarn($"[CEF] Browser load error: „{args.Reason}“ ({args.ExitCode}), process: „{args.ProcessDescription}“.");
        }

        private void OnFrameCreated(object sender, CoreWebView2FrameCreatedEventArgs args)
        {
            LogAndTraceHelper.LogInfo($"[CEF] Browser FRAME created: „{args.Frame.Name}“.");

            // IsDestroyed returns an int; zero means the frame is still alive, and only such
            // frames get navigation and DOM handlers.
            if (args.Frame.IsDestroyed() == 0)
            {
                LogAndTraceHelper.LogInfo("[CEF] Browser FRAME is NOT destroyed. Binding events.");
                args.Frame.NavigationStarting += OnFrameNavigationStarting;
                args.Frame.DOMContentLoaded += OnDOMContentLoaded;
            }
            else
                LogAndTraceHelper.LogInfo("[CEF] Browser FRAME is destroyed. Not binding events.");
        }

        private void OnDOMContentLoaded(object sender, CoreWebView2DOMContentLoadedEventArgs e)
        {
            LogAndTraceHelper.LogInfo($"[CEF] Frame DOM content loaded. Navigation ID: „{e.NavigationId}“, " +
                $"current URL: '{this.WebView.Source}'.");
        }

        private bool _needFollowLinksIntoTree = true;

        /// <summary>
        /// Frame navigations pass the frame name and mark the call as inside a frame with a parent,
        /// but leave the parent name null.
        /// </summary>
        private void OnFrameNavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs args)
        {
            LogAndTraceHelper.LogInfo($"[CEF] Browser FRAME address changed: „{args.Uri}“.");
            var frame = (CoreWebView2Frame)sender;
            LogAndTraceHelper.LogInfo($"[CEF] Browser FRAME „{frame?.Name}“ address changed to „{args.Uri}“.");

            CheckOnStartNavigate(args.Uri, frame?.Name, true, true, null);
        }

        /// <summary>
        /// Queues a PreviewCheckSyncPageTree message on the idle queue only while the control is
        /// visible and the URL is not an app:, chrome-devtools: or chrome-extension: address.
        /// Returns true only for such URLs that contain page-id. A hidden control or an app: URL
        /// gives false without queuing anything.
        /// </summary>
        private bool CheckOnStartNavigate(string url, string frame = null, bool isInsideFrame = false, bool hasParentFrame = false, string parentFrame = null)
        {
            LogAndTraceHelper.LogInfo("Check on start navigate with URL '" + url + "'.");

            bool ret = false;
            if (this.Visible &&
                !url.StartsWith("app:") &&
                !url.StartsWith("chrome-devtools:") &&
                !url.StartsWith("chrome-extension:"))
            {
                LogAndTraceHelper.LogInfo("Before async on start navigate with URL '" + url + "'.");
                MainHost.Instance.IdleQueueProcessor.AddAsync(
                    "Start navigate to URL '" + url + "'.",
                    async () =>
                    {
                        if (_mainForm != null)
                            await _mainForm.Context.Communication.OnMessageFromWinForms.InvokeAsync(
                                new MessageFromWinFormsModel()
                                {
                                    Message = "PreviewCheckSyncPageTree",
                                    Payload = new PreviewCheckSyncPageTreeModel()
                                    {
                                        Url = url,
                                        Frame = frame,
                                        IsInsideFrame = isInsideFrame,
                                        HasParentFrame = hasParentFrame,
                                        ParentFrame = parentFrame
                                    }
                                });
                    });

                if (url.Contains("page-id"))
                    ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Top-level navigations go through the same check with no frame name and the frame flags
        /// left false.
        /// </summary>
        private void OnNavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs args)
        {
            LogAndTraceHelper.LogInfo($"[CEF] Browser address changed: „{args.Uri}“.");
            CheckOnStartNavigate(args.Uri, null);
        }

        /// <summary>
        /// Runs the named page function now when canInvokeScriptRightNow allows it, otherwise
        /// appends it to _preInitMethodCalls. In both cases the parameters are logged as indented
        /// JSON, or as (null) when parameters.None() is true.
        /// </summary>
        private void SafeInvokeScript(string methodName, params object[] parameters)
        {
            if (canInvokeScriptRightNow())
            {
                var sb = new StringBuilder();
                sb.AppendLine("[SIS] -----");
                sb.AppendLine($"[SIS] Safe invoking browser script method '{methodName}' with parameters:");
                sb.AppendLine(Logger.IndentText(!parameters.None() ? "[SIS] " + JsonConvert.SerializeObject(parameters, formatting: Formatting.Indented) : "[SIS] (null)", "    "));
                sb.AppendLine("[SIS] -----");
                LogAndTraceHelper.LogInfo(sb.ToString());

                // WebView2 must be used on its UI thread, so a call from a background thread is
                // posted there without blocking. Either way the script runs fire-and-forget, and
                // the caller does not wait for it.
                if (System.Threading.Thread.CurrentThread.IsBackground)
                    FormHelper.InvokeNonBlockingOnUiThread(this,
                        () => AsyncHelper.RunSyncFireAndForgetSimple(() => WebView2Helper.ExecuteScriptFunctionAsync(WebView, methodName, parameters)));
                else
                    AsyncHelper.RunSyncFireAndForgetSimple(() => WebView2Helper.ExecuteScriptFunctionAsync(WebView, methodName, parameters));
            }
            else
            {
                _preInitMethodCalls.Add(new Tuple<string, object[]>(methodName, parameters));

                var sb = new StringBuilder();
                sb.AppendLine("[SIS] -----");
                sb.AppendLine("[SIS] NOT safe invoking browser script method, " +
                    $"because browser not yet initialized or cannot execute. Collecting for later. Script method '{methodName}' with parameters:");
                sb.AppendLine(Logger.IndentText(!parameters.None() ? "[SIS] " + JsonConvert.SerializeObject(parameters, formatting: Formatting.Indented) : "[SIS] (null)", "    "));
                sb.AppendLine("[SIS] -----");
                LogAndTraceHelper.LogInfo(sb.ToString());
            }
        }

        private bool _isBrowserInitialized;
        private bool _didLoad;
        private bool _isDomReady;

        /// <summary>
        /// All four must hold: the core finished initializing, WebView exists, its Source is not
        /// about:blank, and a DOMContentLoaded has been seen.
        /// </summary>
        private bool canInvokeScriptRightNow()
        {
            return _isBrowserInitialized && WebView != null &&
                WebView?.Source.ToString() != "about:blank" &&
                _didLoad;
        }

        private void OnIsBrowserInitializedChanged()
        {
            _isBrowserInitialized = true;
        }

        /// <summary>
        /// The list is swapped before the loop, so a replayed call that finds the gate closed again
        /// is appended to the new list. This avoids changing the list being enumerated, because a
        /// foreach over a modified List throws.
        /// </summary>
        private void checkHandlePreInitSafeInvokeScripts()
        {
            if (canInvokeScriptRightNow() && _preInitMethodCalls.Any())
            {
                var preInitMethodCalls = _preInitMethodCalls;
                _preInitMethodCalls = new List<Tuple<string, object[]>>();

                foreach (var one in preInitMethodCalls)
                    SafeInvokeScript(one.Item1, one.Item2);
            }
        }
    }
}
